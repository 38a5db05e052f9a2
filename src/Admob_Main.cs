/*
 * On scene start, asks the shared ad object to build a banner unless INAPP[4] is above zero.
 */
using UnityEngine;

public class Admob_Main : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {
            return;
        }

        FullAD_Ingame.instance.BannerMake();

    }
	
}
