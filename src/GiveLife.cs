/*
 * A pickup that adds a life when an object tagged TrapStock1 enters it. It may play a sound,
 * destroys that object, hides its sprite and removes itself after 0.5 s.
 */
using UnityEngine;

public class GiveLife : MonoBehaviour
{
    private LifeManagerPause lifeManager;

    public AudioSource audio_PowerUp;

    public SpriteRenderer sr;

    /// <summary>
    /// Blocks a second trap from granting another life during the 0.5 s before removal.
    /// </summary>
    private bool oneTime = true;
    private int isSoundOn;

    
    private void Start()
    {
        // The sound plays only when "Song" is exactly 1, its default.
        isSoundOn = PlayerPrefs.GetInt("Song", 1);


        GameObject lifeSystem = GameObject.Find("Life_System");

        if(lifeSystem != null)
        {
            lifeManager = lifeSystem.GetComponent<LifeManagerPause>();
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("TrapStock1") && oneTime)
        {
            if (isSoundOn == 1)
            {
                audio_PowerUp.Play();
            }

            lifeManager.GiveLife();
            
            Destroy(col.gameObject);
            oneTime = false;
            sr.enabled = false;

            Destroy(gameObject, 0.5f);
        }
    }
}
