// Stand-in for NGUI, the UI plug-in, in the global namespace as NGUI has it: labels, a progress bar,
// the button that was clicked, and tweens that move their transform in scaled time.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

public class UIButton : MonoBehaviour
{
    public static UIButton current;
}

public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1f;
    float _time;

    public void PlayForward() { enabled = true; }

    public void ResetToBeginning()
    {
        _time = 0f;
        Sample(0f);
    }

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.delay = 0f;
        tween._time = 0f;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        _time += Time.deltaTime;
        if (_time < delay) return;
        float factor = duration > 0f ? Mathf.Clamp01((_time - delay) / duration) : 1f;
        Sample(factor);
        if (factor >= 1f) enabled = false;
    }

    protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        var tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.position;
        tween.to = pos;
        return tween;
    }

    /// <summary>
    /// Moves the world position, while NGUI's TweenPosition by default tweens localPosition; the
    /// two agree only for a transform without a parent.
    /// </summary>
    protected override void Sample(float factor) { transform.position = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
    public Vector3 from, to = Vector3.one;

    protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        var tween = Begin<TweenRotation>(go, duration);
        tween.from = go.transform.rotation.eulerAngles;
        tween.to = rot.eulerAngles;
        return tween;
    }

    /// <summary>
    /// Sets the world rotation, where NGUI's TweenRotation sets localRotation.
    /// </summary>
    protected override void Sample(float factor) { transform.rotation = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}
