// Stand-in for the NGUI progress bar and slider: they keep a value between 0 and 1; nothing is drawn.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    float mValue = 1f;

    public float value {
        get { return mValue; }
        set { mValue = System.Math.Clamp(value, 0f, 1f); }
    }
}

public class UISlider : UIProgressBar
{
}
