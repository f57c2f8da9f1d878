using UnityEngine;

public class LevelInfo : MonoBehaviour
{
    //the stage's name, number, enemy count and par time, kept across the stage's scenes
    public string stageName;
    public int stageNum;
    public int maxEnemies;
    public float parTime;

    public static LevelInfo instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
