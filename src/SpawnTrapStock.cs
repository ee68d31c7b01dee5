/*
 * Spawns the selected trap prefab on a left click that hits a Background collider below world y
 * 3.5, clamps the copy into a fixed rectangle, and plays a sound for two trap indices. The static
 * index, loaded from PlayerPrefs in Start, is shared by every instance.
 */
using UnityEngine;

public class SpawnTrapStock : MonoBehaviour {

    public GameObject[] TrapStock;
    /// <summary>
    /// Must be below TrapStock.Length, or the Instantiate call throws.
    /// </summary>
    public static int indexOf_TrapStock;
    public AudioManagerScript audioManager;

    private RaycastHit2D hit;
    private GameObject clone;

    void Start () {

        indexOf_TrapStock = PlayerPrefs.GetInt("IndexOfTrapStock", 0);
    }

    void Update () {

        if (Input.GetMouseButtonDown(0)){
          
            Vector3 wp = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 10f);

            // A ray with zero direction and zero distance only finds a collider at the clicked
            // point.
            hit = Physics2D.Raycast(wp, Vector2.zero, 0f);

            if (wp.y < 3.5f && hit.collider != null && hit.collider.gameObject.tag.Equals("Background")){
              
                InstantiateAll.instance.Stop_ForTutorial = true;

                clone = Instantiate(TrapStock[indexOf_TrapStock], hit.point, Quaternion.identity);

                // The copy spawns at the hit point and is then pulled into range; for example, a
                // hit at x 3.0 ends at x 2.01.
                DynamicClampXY();

                // The Blast and Dragon traps play their sound, like every effect only while "Song" is 1.
                if (PlayerPrefs.GetInt("Song", 1) == 1){

                    if (indexOf_TrapStock == 1){

                        audioManager.BlastTrapStockAudio();
                    }
                    else if (indexOf_TrapStock == 2){

                        audioManager.DragonTrapStockAudio();
                    }
                }
            }
        }
    }

    void DynamicClampXY()
    {
        Vector3 v3_temp = clone.gameObject.transform.position;

        v3_temp.x = Mathf.Clamp(clone.gameObject.transform.position.x , -2.05f , 2.01f); 
        v3_temp.y = Mathf.Clamp(clone.gameObject.transform.position.y , -2.58f , 2.89658f);  

        clone.gameObject.transform.position = v3_temp;
    }
}
