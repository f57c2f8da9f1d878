/*
 * Scene exit: when a Player or Player2 object enters, a transition object is shown and the music
 * optionally stops at once. Two seconds later, EnterSection loads the scene mapped from sceneID.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeSceneEvent : MonoBehaviour
{
    [SerializeField]
    private GameObject Transition1;
    public int sceneID;
    public bool stopMusic;
    MusicManager audioManager;
    void Awake()
    {
        // Needs an object tagged Audio with a MusicManager in the scene when this awakens.
        audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<MusicManager>();
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") || collision.gameObject.CompareTag("Player2"))
        {
            Transition1.SetActive(true);
            Invoke("EnterSection", 2f);

            if (stopMusic == true)
            {
                audioManager.musicSource.Stop();
            }
        }
    }

    private void EnterSection()
    {
        // sceneID values 1 through 5 each map to one scene name; any other value loads nothing.
        if (sceneID == 1)
        {
            SceneManager.LoadScene("S1D_secret");
        }
        if (sceneID == 2)
        {
            SceneManager.LoadScene("S1D_boss");
        }
        if (sceneID == 3)
        {
            SceneManager.LoadScene("S1R_boss");
        }
        if(sceneID == 4)
        {
            SceneManager.LoadScene("S2D_main");
        }
        if(sceneID == 5)
        {
            SceneManager.LoadScene("S2D_boss");
        }
    }
}
