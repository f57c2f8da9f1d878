/*
 * On load, stops the shared background music, destroys one object, and after one second plays this
 * screen's own track; Invoke uses scaled time, so the delay follows Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class GameOverScreen : MonoBehaviour
{
    [SerializeField] GameObject destroyObj;
    [SerializeField] AudioSource music;

    private MusicManager audioManager;

    void Awake()
    {
        audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<MusicManager>();
    }

    void Start()
    {
        audioManager.musicSource.Stop();
        Destroy(destroyObj);
        Invoke("playMusic", 1f);
    }

    void playMusic()
    {
        music.Play();
    }

    public void gotoResults()
    {
        SceneManager.LoadScene("Results");
    }
}
