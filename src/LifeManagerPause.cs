/*
 * Tracks lives between 0 and 6 from a start of 3, showing one icon per life; losing the last life
 * calls InstantiateAll's GameOver.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LifeManagerPause : MonoBehaviour
{
    public GameObject[] life;

    [HideInInspector]
    public int lifeCounter; 

    //Aici se playseaza valoarea de start a vietilor.
    private int startingLifes = 3;
    
    private void Start()
    {
        lifeCounter = startingLifes;
    }

    public void GiveLife()
    {
        // Tops out at 6, so life needs at least six icons; icons 0 to lifeCounter - 1 are shown.
        if (lifeCounter <= 5)
        {
            lifeCounter++;
            for (int i = 0; i < lifeCounter; i++)
            {
                life[i].gameObject.SetActive(true);
            }
        }
    }

    public void TakeLife()
    {
        if (lifeCounter > 0)
        {
            lifeCounter--;
        }

        // GameOver is called on every call made at zero lives, not only the one that reaches zero.
        if (lifeCounter <= 0)
        {
            InstantiateAll.instance.GameOver();
        }

        if (lifeCounter >= 0)
        {
            // Hides icons from lifeCounter onward; e.g. dropping to 2 hides icons 2 to the end.
            for(int i = lifeCounter; i < life.Length; i++)
            {
                life[i].gameObject.SetActive(false);
            }
        }

    }
}
