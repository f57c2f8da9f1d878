/*
 * Starts a dialogue when the player enters this trigger. Message and Actor are plain serializable
 * records filled into arrays in the inspector. On entry the game is frozen through Time.timeScale,
 * and the arrays and the tpBoss flag go to the scene's DialogueManager. The background box then
 * appears, and the trigger destroys itself so it runs once.
 */
using UnityEngine;
[System.Serializable]
public class Message
{
    public int actorId;
    public string message;
}
[System.Serializable]
public class Actor
{
    public string name;
    public Sprite sprite;
}
public class DialogueTrigger : MonoBehaviour
{
    public Message[] messages;
    public Actor[] actors;
    public GameObject backgroundBox;
    Movement movement;
    public bool tpBoss;
    /// <summary>
    /// This flag is static, so every DialogueTrigger and any other reader share one frozen state.
    /// </summary>
    public static bool gameIsFrozen = false;
    // Start is called before the first frame update
    void Awake()
    {
        if (GameObject.Find("player") != null)
        {
            movement = GameObject.Find("player").GetComponent<Movement>();
        }
    }

    public void StartDialogue()
    {
        // Each FindObjectOfType call searches the scene; a DialogueManager must exist or these
        // calls throw a NullReferenceException.
        FindObjectOfType<DialogueManager>().OpenDialogue(messages, actors);
        backgroundBox.SetActive(true);
        if (tpBoss)
        {
            FindObjectOfType<DialogueManager>().tpBoss = true;
        }
        else
        {
            FindObjectOfType<DialogueManager>().tpBoss = false;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (tpBoss)
            {
                FindObjectOfType<DialogueManager>().tpBoss = true;
            }
            else
            {
                FindObjectOfType<DialogueManager>().tpBoss = false;
            }
            freezeScreen();
            StartDialogue();
            Destroy(gameObject);
        }
    }

    public void freezeScreen()
    {
        Time.timeScale = 0f;
        gameIsFrozen = true;
    }

    public void unfreezeScreen()
    {
        Time.timeScale = 1f;
        gameIsFrozen = false;
    }
}
