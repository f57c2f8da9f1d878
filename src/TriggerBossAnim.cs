using UnityEngine;

public class TriggerBossAnim : MonoBehaviour
{
    public bool activate;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Latches on the first player contact. Nothing in this class resets it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            if (activate == false)
            {
                activate = true;
            }
        }
    }
}
