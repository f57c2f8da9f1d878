/*
 * Fills an intro title with the current stage's name and number, read from a scene object named
 * "LevelInfo"; when that object is missing, placeholder text and 0 are shown, and EndTitle removes
 * the title object.
 */
using UnityEngine;
using TMPro;

public class StageIntro : MonoBehaviour
{
    [SerializeField]
    private TMP_Text stageName;

    [SerializeField]
    TMP_Text stageNum;

    LevelInfo levelInfo;

    /// <summary>
    /// The lookup is done in Awake so levelInfo is set before Start writes the text.
    /// </summary>
    private void Awake()
    {
        GameObject levelInfoObject = GameObject.Find("LevelInfo");
        if (levelInfoObject != null)
        {
            levelInfo = levelInfoObject.GetComponent<LevelInfo>();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        if (levelInfo == null)
        {
            stageName.text = "STAGE NOT FOUND";
            stageNum.text = "0";
        }
        else
        {
            stageName.text = levelInfo.stageName.ToString();
            stageNum.text = levelInfo.stageNum.ToString();
        }
    }

    public void EndTitle()
    {
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
