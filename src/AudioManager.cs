using UnityEngine;

public class AudioManager : MonoBehaviour
{
    //plays the sound effect numbered playSound: 1 key card and upgrade, 2 item, 3 medkit, 4 Millenium Eye,
    //5 secret portal, 8/9/10 enemy deaths
    public int playSound;
    [SerializeField] private AudioSource sfxSource;
    public AudioClip[] sounds = new AudioClip[11];

    public void PlaySFX()
    {
        sfxSource.PlayOneShot(sounds[playSound]);
    }
}
