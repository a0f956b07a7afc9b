/*
 * Replays the child position and scale tweens each time this object is enabled, and rewinds them
 * on disable so the next enable starts from the beginning again.
 */
using UnityEngine;

public class UIRestart : MonoBehaviour {

    TweenPosition _TwPos;
    TweenScale _TwScale;



    private void Awake()
    {
        _TwPos = GetComponentInChildren<TweenPosition>();
        _TwScale = GetComponentInChildren<TweenScale>();
    }

    private void OnEnable()
    {
        _TwPos = GetComponentInChildren<TweenPosition>();
        _TwScale = GetComponentInChildren<TweenScale>();

        _TwPos.enabled = true;
        _TwPos.PlayForward();

        _TwScale.enabled = true;
        _TwScale.PlayForward();



    }

    public void FinishTween()
    {
    }

    public void OnDisable()
    {
        _TwPos.ResetToBeginning();
        _TwScale.ResetToBeginning();

    }
}
