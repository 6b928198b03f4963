// Stand-in for NGUI's widgets (UILabel, UISprite, UIProgressBar, UIButton, NGUITools): they hold
// their values; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public float fillAmount = 1;
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
    public string normalSprite;
}

public static class NGUITools
{
    public static float soundVolume = 1;
}
