// Stand-in for the UI tween plug-in's scale tween: moves transform.localScale from `from` to one.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;

    protected override void Apply(float f)
    {
        transform.localScale = Vector3.Lerp(from, Vector3.one, f);
    }
}
