using UnityEngine;

// The area choice behind 8_Loading_toselectmap: each area button (1..5, the areas refStage to
// refStage_5 hold) sends its number here; the lobby battle reads it back in its Awake.
public class Select_Map_Script : MonoBehaviour {

    void toselect_map(int elemental_)
    {
        Singleton<DataManager>.Instance.gameData.NOW_STAGE_ELEMENTAL = elemental_;
        Singleton<DataManager>.Instance.SaveData();
        Application.LoadLevel("5_Loading_tolobby");
    }
}
