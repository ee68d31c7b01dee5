/*
 * Every 300 s after a first 100 s, drops a life pickup at a random x and y 5, except during a
 * bonus round or when lifeCounter is exactly 6.
 */
using UnityEngine;

public class InstantiateLife : MonoBehaviour
{
    public GameObject life;
    public LifeManagerPause lifeManager;

    private bool isBonusRoundOn;

    void Start()
    {
        isBonusRoundOn = InstantiateAll.instance.Bonus_Stop;
        InvokeRepeating("InstantiateL", 100f, 300f);
    }

    private void InstantiateL()
    {
        isBonusRoundOn = InstantiateAll.instance.Bonus_Stop;
        if (!isBonusRoundOn)
        {
            // 6 is the most GiveLife allows, so no pickup appears at full lives.
            if (lifeManager.lifeCounter != 6)
            {
                float randomPos;
                randomPos = Random.Range(-2.02f, 2.06f);

                Instantiate(life, new Vector3(randomPos, 5, 0), Quaternion.Euler(0, 0, 180));
            }
        }
        
    }
}
