/*
 * Fades a sprite, and an optional child sprite, from opaque to fully transparent. Start hides both
 * by zeroing alpha and disables the child. SetonStart sets both to alpha 1, re-enables the child
 * and raises issubColor. Update then lowers alpha each frame until the main sprite is clear, when
 * it disables the child and drops the flag, so issubColor is the switch shared with callers.
 */
using UnityEngine;
public class ChangeColor : MonoBehaviour
{
    private SpriteRenderer _Sprite;
    public SpriteRenderer _ChildSprite;
    private Color _Color;
    private Color _Color2;

    public bool issubColor = true;

    public void Start()
    {
        _Sprite = GetComponent<SpriteRenderer>();
        if (_ChildSprite != null)
        {
            _ChildSprite.enabled = false;
            _Color2 = _ChildSprite.color;
            _ChildSprite.color = new Color(_Color2.r, _Color2.g, _Color2.b, 0);
        }

        _Color = _Sprite.color;
        _Sprite.color = new Color(_Color.r, _Color.g, _Color.b, 0);

        // Clears the inspector default so nothing fades until SetonStart is called.
        issubColor = false;
    }

    public void SetonStart()
    {
        _Sprite = GetComponent<SpriteRenderer>();
        _Color = _Sprite.color;
        _Sprite.color = new Color(_Color.r, _Color.g, _Color.b, 1);

        issubColor = true;
        if (_ChildSprite != null)
        {
            _Color2 = _ChildSprite.color;
            _ChildSprite.color = new Color(_Color2.r, _Color2.g, _Color2.b, 1);
            _ChildSprite.enabled = true;
        }
    }

    private void Update()
    {
        if (issubColor)
        {
            if (_Sprite != null)
            {
                if (_Sprite.color.a > 0)
                {
                    _Color = _Sprite.color;
                    // At 1.5 per second an alpha of 1 reaches zero in about 0.67 s; the child
                    // fades by the same step and stops when the main sprite does.
                    _Color.a -= Time.deltaTime * 1.5f;
                    _Sprite.color = _Color;
                    if (_ChildSprite != null)
                    {
                        _Color2 = _ChildSprite.color;
                        _Color2.a -= Time.deltaTime * 1.5f;
                        _ChildSprite.color = _Color2;
                    }
                }
                else
                {
                    if (_ChildSprite != null)
                    {
                        _ChildSprite.enabled = false;
                    }
                    issubColor = false;
                }
            }
            else
            {
                print(name);
            }
        }
    }
}
