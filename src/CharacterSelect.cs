/*
 * Drives the character-select screen: each frame it reads left/right input to cycle the character
 * index, then rewrites the portrait, name, colour, stats and the two bomb labels to match. The
 * stat text is set twice per frame, once by the character branch and again by the card branch, so
 * the card choice wins for characters 1 and 2. The card buttons and the start button only write
 * static GameManager fields and load a scene, so the choices made here reach the level through
 * those statics.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class CharacterSelect : MonoBehaviour
{
    [SerializeField] TMP_Text characterNames;
    [SerializeField] TMP_Text characterStats;
    [SerializeField] Image characterPortrait;
    [SerializeField] Button startBtn;
    [SerializeField] Button molbtn;
    /// <summary>
    /// Card choice from molBtn1 or molBtn2; Update reads it each frame to pick the stat line.
    /// </summary>
    public int molCard = 1;

    [SerializeField] TMP_Text bomb1Btn;
    [SerializeField] TMP_Text bomb2Btn;

    public Sprite deciro;
    public Sprite remed;

    /// <summary>
    /// 0 while the player is still choosing a character; Submit sets it to 1 and moves focus to the
    /// card button, after which the arrow-key branch below stops changing the character.
    /// </summary>
    private int selection = 0;

    /// <summary>
    /// Character index; the cycling below keeps it in 1..2, and startCampaign maps 1 to player 1
    /// and any other value to player 2.
    /// </summary>
    public int character = 1;

    private PlayerControls controls;

    private void OnEnable()
    {
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
    }

    private void Awake()
    {
        // Created in Awake because Unity runs Awake before OnEnable, which calls Enable on it.
        controls = new PlayerControls();
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Input-system path wraps within 1..2: Left at 1 gives 0, which becomes 2, and Right at 2
        // gives 3, which becomes 1. This path does not check selection.
        if (controls.Moving.Left.WasPressedThisFrame())
        {
            character--;
            if (character < 1)
            {
                character = 2;
            }
        }
        else if (controls.Moving.Right.WasPressedThisFrame())
        {
            character++;
            if (character > 2)
            {
                character = 1;
            }
        }

        // Legacy arrow keys do the same wrap, but only while selection is 0.
        if (Input.GetKeyDown(KeyCode.LeftArrow) && selection == 0)
        {
            character--;
            if (character < 1)
            {
                character = 2;
            }
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow) && selection == 0)
        {
            character++;
            if (character > 2)
            {
                character = 1;
            }
        }

        if (Input.GetButtonDown("Submit") && selection == 0)
        {
            selection = 1;
            molbtn.Select();
        }
        // Presentation is rebuilt every frame rather than on change, so any value set elsewhere on
        // these labels is overwritten on the next frame.
        if (character == 1)
        {
            characterPortrait.sprite = deciro;
            characterNames.text = "Deciro";
            characterNames.color = new Color32(0, 115, 12, 255);
            characterStats.text = "Speed - B\r\nRange - A\r\nStrength - A\r\nM.O.L Card Range - B";
            bomb1Btn.text = "Ace Burst";
            bomb2Btn.text = "Ace Flash";

        }
        else if (character == 2)
        {
            characterPortrait.sprite = remed;
            characterNames.text = "Lazo";
            characterNames.color = new Color32(222, 0, 28, 255);
            characterStats.text = "Speed - A\r\nRange - C\r\nStrength - A\r\nM.O.L Card Range - A";
            bomb1Btn.text = "Coal Impalement";
            bomb2Btn.text = "Coal Splash";
        }

        else if (character == 3)
        {
            characterNames.text = "Rogelio";
            characterNames.color = new Color32(36, 0, 115, 255);
            characterStats.text = "Speed - B\r\nRange - B\r\nStrength - A\r\nM.O.L Card Range - A";
            bomb1Btn.text = "Razor Shield";
            bomb2Btn.text = "Razor Bounce";
        }
        else if (character == 4)
        {
            characterPortrait.sprite = deciro;
            characterNames.text = "PI-TX";
            characterNames.color = new Color32(0, 115, 12, 255);
            characterStats.text = "Speed - B\r\nRange - A\r\nStrength - A\r\nM.O.L Card Range - B";
            bomb1Btn.text = "Ace Burst";
            bomb2Btn.text = "Ace Flash";
        }
        else if (character == 5)
        {
            characterPortrait.sprite = deciro;
            characterNames.text = "Lu-10A";
            characterNames.color = new Color32(0, 115, 12, 255);
            characterStats.text = "Speed - B\r\nRange - A\r\nStrength - A\r\nM.O.L Card Range - B";
            bomb1Btn.text = "Ace Burst";
            bomb2Btn.text = "Ace Flash";
        }
        else if (character == 6)
        {
            characterPortrait.sprite = deciro;
            characterNames.text = "Aaron";
            characterNames.color = new Color32(0, 115, 12, 255);
            characterStats.text = "Speed - A\r\nRange - A\r\nStrength - A\r\nM.O.L Card Range - D";
            bomb1Btn.text = "No MOL card";
            bomb2Btn.text = "No MOL card";
        }
        // Card 1 keeps the base stat lines; card 2 raises character 1's card range from B to A and
        // leaves character 2's text as it was.
        if (molCard == 1)
        {
            if (character == 1)
            {
                characterStats.text = "Speed - B\r\nRange - A\r\nStrength - A\r\nM.O.L Card Range - B";
            }
            else if (character == 2)
            {
                characterStats.text = "Speed - A\r\nRange - C\r\nStrength - A\r\nM.O.L Card Range - A";
            }
        }
        if (molCard == 2)
        {
            if (character == 1)
            {
                characterStats.text = "Speed - B\r\nRange - A\r\nStrength - A\r\nM.O.L Card Range - A";
            }
            else if (character == 2)
            {
                characterStats.text = "Speed - A\r\nRange - C\r\nStrength - A\r\nM.O.L Card Range - A";
            }
        }
        // -----------BUTTON-INPUTS-------START---//
        if (Input.GetButtonDown("Back"))
        {
            SceneManager.LoadScene("Difficulty");
        }
        // -----------BUTTON-INPUTS-------END---//
    }
    public void molBtn1()
    {
        molCard = 1;
        GameManager.bombType = 1;
    }

    public void molBtn2()
    {
        molCard = 2;
        GameManager.bombType = 2;
    }

    /// <summary>
    /// Anything other than character 1 takes the second player id and its stage scene.
    /// </summary>
    public void startCampaign()
    {
        if (character == 1)
        {
            GameManager.playerId = 1;
            SceneManager.LoadScene("S1D_main");
        }
        else
        {
            GameManager.playerId = 2;
            SceneManager.LoadScene("S1R_main");
        }
    }
}
