using UnityEngine;

/// <summary>
/// Buys the two paid trap stocks from the store. A completed purchase writes the bought sentinels
/// and the buy logo flags that MainMenuScene reads; a failed one writes nothing.
/// </summary>
public class PurchaserScript : MonoBehaviour {

    public static PurchaserScript Purchase_Instance;

    void Awake(){
        Purchase_Instance = this;
    }

    public void BuyBlastTrapStock() {

        if (AppStore.Purchase("BlastTrapStock")){

            PlayerPrefs.SetInt("BlastTrapStock_Bought", 8);
            PlayerPrefs.SetInt("ForDestroyLogoBuy1", 1);
        }
    }

    public void BuyDragonTrapStock() {

        if (AppStore.Purchase("DragonTrapStock")){

            PlayerPrefs.SetInt("DragonTrapStock_Bought", 6);
            PlayerPrefs.SetInt("ForDestroyLogoBuy2", 2);
        }
    }
}
