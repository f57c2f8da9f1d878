/*
 * Picks the scene's music on Start. It finds the object tagged "Audio", takes its MusicManager,
 * swaps musicSource's clip by musicID and restarts playback.
 */
using UnityEngine;

public class MusicChanger : MonoBehaviour
{
    private MusicManager musicManager;
    public int musicID;

    private void Start()
    {
        // FindGameObjectWithTag returns null when nothing carries the tag, and GetComponent would
        // then throw, so that object must exist.
        musicManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<MusicManager>();

        // Even IDs 2–10 choose stage id/2, and odd IDs 3–11 choose the "r" clip of stage (id−1)/2,
        // e.g. 7 → stage3r; 1 picks background.
        switch (musicID)
        {
            case 1:
                musicManager.musicSource.clip = musicManager.background;
                break;
            case 2:
                musicManager.musicSource.clip = musicManager.stage1;
                break;
            case 3:
                musicManager.musicSource.clip = musicManager.stage1r;
                break;
            case 4:
                musicManager.musicSource.clip = musicManager.stage2;
                break;
            case 5:
                musicManager.musicSource.clip = musicManager.stage2r;
                break;
            case 6:
                musicManager.musicSource.clip = musicManager.stage3;
                break;
            case 7:
                musicManager.musicSource.clip = musicManager.stage3r;
                break;
            case 8:
                musicManager.musicSource.clip = musicManager.stage4;
                break;
            case 9:
                musicManager.musicSource.clip = musicManager.stage4r;
                break;
            case 10:
                musicManager.musicSource.clip = musicManager.stage5;
                break;
            case 11:
                musicManager.musicSource.clip = musicManager.stage5r;
                break;
            // 0, negatives and 12 or above fall back to background.
            default:
                musicManager.musicSource.clip = musicManager.background;
                break;
        }

        // Play starts the chosen clip from the beginning, even when it is the clip already
        // playing.
        musicManager.musicSource.Play();
    }
}
