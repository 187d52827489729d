// Stand-in for the UI kit's tweens (UITweener: TweenPosition, TweenScale, TweenRotation). A tween
// plays while enabled, moves its transform between from and to over duration seconds of real time,
// and at its end disables itself and raises onFinished, where a scene hangs its handlers.
using UnityEngine;
using UnityEngine.Events;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    public UnityEvent onFinished = new UnityEvent();
    /// <summary>0 at from, 1 at to.</summary>
    public float tweenFactor;
    int direction = 1;

    protected abstract void Sample(float factor);

    void Update()
    {
        tweenFactor += direction * (duration > 0 ? Time.unscaledDeltaTime / duration : 1);
        bool done = direction > 0 ? tweenFactor >= 1 : tweenFactor <= 0;
        tweenFactor = Mathf.Clamp01(tweenFactor);
        Sample(tweenFactor);
        if (!done) return;
        enabled = false;
        onFinished.Invoke();
    }

    void Play(int dir)
    {
        direction = dir;
        enabled = true;
    }

    public void PlayForward() { Play(1); }
    public void PlayReverse() { Play(-1); }

    /// <summary>Back to the start of the current direction.</summary>
    public void ResetToBeginning()
    {
        tweenFactor = direction > 0 ? 0 : 1;
        Sample(tweenFactor);
    }

    public void ResetAndPlay()
    {
        direction = 1;
        ResetToBeginning();
        PlayForward();
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) { transform.localPosition = Vector3.LerpUnclamped(from, to, f); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample(float f) { transform.localScale = Vector3.LerpUnclamped(from, to, f); }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) { transform.localEulerAngles = Vector3.LerpUnclamped(from, to, f); }
}
