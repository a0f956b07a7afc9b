// Stand-in for the UI tween plug-in's alpha tween: moves the alpha of the object's Image or
// SpriteRenderer (whichever it has) from `from` to `to`.
using UnityEngine;
using UnityEngine.UI;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Apply(float f)
    {
        float a = Mathf.Lerp(from, to, f);
        Image image = GetComponent<Image>();
        if (image != null)
        {
            Color c = image.color;
            c.a = a;
            image.color = c;
            return;
        }
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        if (sr != null)
        {
            Color c = sr.color;
            c.a = a;
            sr.color = c;
        }
    }
}
