// Stand-in for the NGUI widgets (UIWidget, UIBasicSprite, UISprite, UI2DSprite, UILabel): they keep
// what the game sets (colour, alpha, sprite name, fill, text); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    // The alpha is the colour's own alpha, so the two always agree.
    public float alpha {
        get { return color.a; }
        set { color = new Color(color.r, color.g, color.b, value); }
    }
}

public class UIBasicSprite : UIWidget
{
    float mFillAmount = 1f;

    public float fillAmount {
        get { return mFillAmount; }
        set { mFillAmount = System.Math.Clamp(value, 0f, 1f); }
    }
}

public class UISprite : UIBasicSprite
{
    public string spriteName;
}

public class UI2DSprite : UIBasicSprite
{
}

public class UILabel : UIWidget
{
    public string text = "";
}
