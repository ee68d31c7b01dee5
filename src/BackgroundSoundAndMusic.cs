/*
 * Keeps one music object alive across scene loads. It stops the background music in build index 1
 * and elsewhere restarts it each frame unless the "Music" preference is 0. It also offers a
 * guarded button click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackgroundSoundAndMusic : MonoBehaviour
{
    public static BackgroundSoundAndMusic instance = null;

    public AudioSource music_Background;

    public AudioSource button_Sound;

    private void Awake()
    {
        // Marked persistent before the duplicate check; a later copy sees two objects of this type
        // and destroys itself, leaving the first as instance.
        DontDestroyOnLoad(gameObject);
        if (instance == null)
        {
            instance = this;
        }
        if(FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            if (music_Background.isPlaying)
            {
                music_Background.Stop();
            }
        }
        else
        {
            // Read every frame with a default of 1; a value of 0 only keeps stopped music from
            // restarting and does not stop music already playing.
            int valueOfMusic = PlayerPrefs.GetInt("Music", 1);

            if (!music_Background.isPlaying && valueOfMusic != 0)
            {
                music_Background.Play();
            }
        }
    }

    public void PlayButtonSound()
    {
        // Plays only when a source is assigned and is active and enabled.
        if(button_Sound != null)
        {
            if (button_Sound.isActiveAndEnabled)
            {
                button_Sound.Play();
            }
        }
    }

}
