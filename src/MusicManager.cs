using UnityEngine;

public class MusicManager : MonoBehaviour
{
    // This script manages all music in the game, whether it be the background music or the fighting music, pulls music clips and plays them
    //basically a one off script


    [Header("Audio Source")]
    public AudioSource musicSource;
    [SerializeField] private AudioSource sfxSource;

    [Header("Audio Clip")]
    public AudioClip background;
    public AudioClip stage1;
    public AudioClip stage1r;
    public AudioClip stage2;
    public AudioClip stage2r;
    public AudioClip stage3;
    public AudioClip stage3r;
    public AudioClip stage4;
    public AudioClip stage4r;
    public AudioClip stage5;
    public AudioClip stage5r;
    public AudioClip stage6;
    public AudioClip stage6r;
    public AudioClip credits;
    public AudioClip UInav;


    /// <summary>
    /// The first instance becomes the singleton and survives scene loads; any later copy destroys
    /// itself, so only one music source stays.
    /// </summary>
    public static MusicManager instance;

    //if there is not one instance, make one
    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
        // Start is called before the first frame update
        void Start()
    {
        // Start runs once on the surviving instance, so this background clip is set only on first
        // load. Later changes go through musicSource.
        musicSource.clip = background; //starting music clip for all scenes
        musicSource.Play();
    }

    //plays the sound
    public void PlaySFX(AudioClip clip)
    {
        sfxSource.PlayOneShot(clip);
    }
}
