using UnityEngine;

public class FrameManager : MonoBehaviour
{
    public static FrameManager instance;

    // Indexed by the "fps" choice of Game_Option.Btn_Fps; 0, the choice of a fresh install, is 60.
    public int[] Frame_Rate = new int[] { 60, 30 };

    void Awake()
    {
        instance = this;
    }

    public void SetFrame()
    {
        Application.targetFrameRate = Frame_Rate[PlayerPrefs.GetInt("fps")];
    }
}
