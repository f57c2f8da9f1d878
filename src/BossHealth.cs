using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class BossHealth : MonoBehaviour
{
    //This script manages the boss health of it's current health value, lives and timer.

    public Slider healthbar;
    [SerializeField] private TMP_Text bossLives;
    [SerializeField] private TMP_Text timerText;
    public int timerValue = 60;

    //find the the score manager in other scenes
    private ScoreManager scoreManage;
    
    public int health;
    public int lives;

    private float timeCD = 300;
    private int countdownNum = 1;
    
    [SerializeField] private AudioSource damageSound;

    //assigns value
    private void Awake()
    {
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
    }
    //max health of boss
    void Start()
    {
        healthbar.maxValue = health;
        
    }

    //Takes damage from the player
    public void TakeDamage(int damage)
    {
        health -= damage;
        // Every hit awards 10 points, whatever the damage amount.
        scoreManage.UpdateScore(10);
        damageSound.Play();
        if (health <= 0)
        {
            lives--;
            // Adding 100 instead of setting it carries overkill into the next life: at health 5, a
            // 12 point hit leaves -7, so the next life starts at 93.
            health += 100;
        }
    }
    
    void Update()
    {
        healthbar.value = health;
        bossLives.text = string.Format("{0}", lives);
        
        //shows the timer value
        timerText.text = string.Format("{0}", timerValue);

        if(PauseUi.gameIsPaused == true)
        {
            countdownNum = 0;
        }
        else
        {
            countdownNum = 1;
        }

        //second timer goes down
        timeCD -= countdownNum * 300 * Time.deltaTime;
        if (timeCD <= 0)
        {
            timeCD = 300;
            timerValue -= 1;
        }
    }
}
