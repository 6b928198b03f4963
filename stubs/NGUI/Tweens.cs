// Stand-in for NGUI's tweens (TweenPosition, TweenAlpha, TweenScale): each moves its value from `from` to
// `to` over its duration, in unscaled time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    public float tweenFactor;
    int direction;

    public void PlayForward() => direction = 1;
    public void PlayReverse() => direction = -1;

    public void ResetToBeginning()
    {
        tweenFactor = 0;
        Apply(0);
    }

    void Update()
    {
        if (direction == 0) return;
        tweenFactor = Mathf.Clamp(tweenFactor + direction * Time.unscaledDeltaTime / duration, 0, 1);
        Apply(tweenFactor);
        if (tweenFactor == 0 || tweenFactor == 1) direction = 0;
    }

    protected abstract void Apply(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float factor) => transform.localPosition = from + (to - from) * factor;
}

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1, value = 1;
    /// <summary>
    /// This only stores the value and changes no widget's alpha, unlike NGUI's TweenAlpha, which
    /// applies the alpha to the widget it sits on.
    /// </summary>
    protected override void Apply(float factor) => value = from + (to - from) * factor;
}

public class TweenScale : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float factor) => transform.localScale = from + (to - from) * factor;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        var tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.tweenFactor = 0;
        tween.PlayForward();
        return tween;
    }
}
