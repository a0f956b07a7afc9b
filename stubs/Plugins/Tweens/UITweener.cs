// Stand-in for the UI tween plug-in's shared tween base: a factor 0..1 that moves toward its end
// over `duration` seconds of unscaled time while enabled (the game pauses with timeScale 0).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float factor;

    bool forward = true;

    public void PlayForward()
    {
        forward = true;
        enabled = true;
    }

    public void PlayReverse()
    {
        forward = false;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = forward ? 0f : 1f;
        Apply(factor);
    }

    void Update()
    {
        float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
        factor = Mathf.Clamp01(factor + (forward ? step : -step));
        Apply(factor);
        if (factor == (forward ? 1f : 0f))
        {
            enabled = false;
        }
    }

    protected abstract void Apply(float f);
}
