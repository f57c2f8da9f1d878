/*
 * Hidden debug panel. Update watches for the keys T, Y, L, E, M, O, N pressed in sequence, and
 * completing it turns the panel on. The public methods stop or restart GameManager's timer,
 * recolour the player sprite, raise the player's speed cap and pass -1 to the score.
 */
using UnityEngine;
using TMPro;

public class DebugUi : MonoBehaviour
{
    public bool debugActive;
    /// <summary>
    /// How many keys of the sequence have been matched so far, from 0 to 6.
    /// </summary>
    private int plainCode =0;
    private float frames = 0;
    [SerializeField] private TMP_Text FPStxt;
    [SerializeField] private GameObject panel;
    [SerializeField] private SpriteRenderer playerSprite;
    [SerializeField] private Movement player;
    private ScoreManager scoreManage;

    // Start is called before the first frame update
    void Start()
    {
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
    }

    public void pauseTimer()
    {
        GameManager.timerOn = false;
    }
    public void unpauseTimer()
    {
        GameManager.timerOn = true;
    }


    // Update is called once per frame
    void Update()
    {
        // Once unlocked, the panel is re-shown every frame, and holding V also shows and frees the
        // mouse cursor.
        if (debugActive == true)
        {
            panel.SetActive(true);

            if (Input.GetKey(KeyCode.V))
            {
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
            }
        }


        // T starts the sequence only from state 0.
        if (Input.GetKey(KeyCode.T) && plainCode == 0)
        {
            plainCode = 1;
        }
        // Each later key advances the state by one only when the previous key was matched, and
        // otherwise drops it back to 0. Example: T, Y, L and then M resets to 0, because M expects
        // state 4.
        if (Input.GetKey(KeyCode.Y))
        {
            if (plainCode == 1)
            {
                plainCode = 2;
            }
            else { plainCode = 0; }
        }
        if (Input.GetKey(KeyCode.L))
        {
            if (plainCode == 2)
            {
                plainCode = 3;
            }
            else { plainCode = 0; }
        }
        if (Input.GetKey(KeyCode.E))
        {
            if (plainCode == 3)
            {
                plainCode = 4;
            }
            else { plainCode = 0; }
        }
        if (Input.GetKey(KeyCode.M))
        {
            if (plainCode == 4)
            {
                plainCode = 5;
            }
            else { plainCode = 0; }
        }
        if (Input.GetKey(KeyCode.O))
        {
            if (plainCode == 5)
            {
                plainCode = 6;
            }
            else { plainCode = 0; }
        }
        // N completes the sequence only from state 6; at any other state it is ignored rather than
        // resetting.
        if (Input.GetKey(KeyCode.N))
        {
            if (plainCode == 6)
            {
                debugActive = true;
            }
        }
    }

    public void colorModulateTest(bool tog)
    {
        // tog is not read, so every call sets the sprite to red.
        playerSprite.color = Color.red;
    }

    public void reptileTest(bool tog)
    {
        playerSprite.color = Color.green;
    }

    public void speedtest(bool tog)
    {
        // Writes a fixed value of 100 into the referenced Movement's speedCap.
        player.speedCap = 100.00f;
    }

    public void subtractScore()
    {
        scoreManage.UpdateScore(-1);
    }
}
