/*
 * Plays an audio clip the first time an object tagged Player enters this trigger, then destroys
 * this object 24 seconds later.
 */
using UnityEngine;

public class AudioTriggers : MonoBehaviour
{
    public bool On;
    [SerializeField]
    private AudioSource theAudio;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            if (On == false)
            {
                On = true;
                theAudio.Play();
                Invoke("eraseObj", 24f);
            }
        }
    }
    private void eraseObj()
    {
        Destroy(gameObject);
    }
}
