/*
 * Shows a conversation one message at a time: OpenDialogue stores the message and actor arrays and
 * shows the first entry, and NextMessage advances until the array runs out, then closes the box,
 * unfreezes the game and restores time scale. Per-instance flags pick the closing effect, starting
 * boss audio or showing the stage-clear object. The static isActive lets Update and other scripts
 * know a conversation is open.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DialogueManager : MonoBehaviour
{
    public Image actorImage;
    public TMP_Text actorName;
    public TMP_Text messageText;
    public GameObject backgroundBox;
    
    public bool tpBoss;
    public bool endStage;

    [SerializeField] GameObject stageclear;
    [SerializeField] GameObject destroyObj;
    Message[] currentMessages;
    Actor[] currentActors;
    [SerializeField] AudioSource bossAudio;

    private MusicManager audioManager;

    int activeMessage = 0;
    public static bool isActive = false;

    private void Awake()
    {
        audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<MusicManager>();
    }

    /// <summary>
    /// Needs at least one message, since index 0 is shown at once.
    /// </summary>
    public void OpenDialogue(Message[] messages, Actor[] actors)
    {
        currentMessages = messages;
        currentActors = actors;
        activeMessage = 0;
        isActive = true;
        backgroundBox.SetActive(true);
        DisplayMessage();
    }

    void DisplayMessage()
    {
        Message messageToDisplay = currentMessages[activeMessage];
        messageText.text = messageToDisplay.message;

        // actorId indexes currentActors, so it must lie within that array's bounds.
        Actor actorToDisplay = currentActors[messageToDisplay.actorId];
        actorName.text = actorToDisplay.name;
        actorImage.sprite = actorToDisplay.sprite;
    }

    public void NextMessage()
    {
        activeMessage++;

        if (activeMessage < currentMessages.Length)
        {
            DisplayMessage();
        }
        else
        {
            Debug.Log("Convo ended");
            backgroundBox.SetActive(false);
            isActive = false;
            DialogueTrigger.gameIsFrozen = false;
            Time.timeScale = 1;
            if (tpBoss == true)
            {
                bossAudio.Play();
                audioManager.musicSource.Stop();
            }
            if (endStage == true)
            {
                stageclear.SetActive(true);
                Destroy(destroyObj);
            }

        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z) && isActive)
        {
            NextMessage();
        }
        // Held LeftAlt calls NextMessage every frame, skipping one message per frame.
        if (Input.GetKey(KeyCode.LeftAlt) && isActive)
        {
            NextMessage();
        }

        // Portrait goes to the left for these two names and to the right for every other speaker.
        if (actorName.text == "Deciro" || actorName.text == "Lazo")
        {
            actorImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(-465, 14);
        }
        else
        {
            actorImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(425.86f, 14f);
        }
    }

}
