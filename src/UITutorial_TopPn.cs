/*
 * Shows the tutorial's top instruction line, colored normal or aqua, and rewrites it as tutorial
 * events arrive. Handlers only store the next text in contents and rebind the Animator, and Next
 * copies contents into txtTop, so the text changes when Next is called. Pressing, releasing and
 * hitting a target turn the text aqua, while new instructions switch it back to the normal color.
 * OnEnable resets the text and color each time the panel is shown.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class UITutorial_TopPn : MonoBehaviour
{
    [SerializeField]
    private string contents;
    [SerializeField]
    private Text txtTop;
    private Animator _Anim;
    private int Count = 0;
    [SerializeField]
    private Color _normalColor;
    [SerializeField]
    private Color _AquaColor;
    private void Awake()
    {
        this.RegisterListener(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
        this.RegisterListener(EventID.OnPlayerpressed, OnPlayerpressedEvent);
        this.RegisterListener(EventID.OnPlayerRunInSlowmotion, OnPlayerRunInSlowmotionEvent);
        this.RegisterListener(EventID.OnPlayerClickTarget, OnPlayerClickTargetEvent);

        this.RegisterListener(EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
        this.RegisterListener(EventID.OnPlayerClickOKTutorial, OnPlayerClickOKTutorialEvent);

        this.RegisterListener(EventID.OnPlayerClickHelp2, OnPlayerClickHelp2Event);

        ChangeStateColor(false);
        contents = "Tap and hold to change the stickman's speed";
    }

    private void OnPlayerClickHelp2Event(object obj)
    {
        WhiteColor();
        // The payload must be a string, as OkHelp2_Click posts it with its buy-items description.
        contents = (string)obj;
        _Anim.Rebind();
    }

    private void OnPlayerClickOKTutorialEvent(object obj)
    {
        contents = "Tap and hold to change the stickman's speed";
        WhiteColor();
        _Anim.Rebind();
    }

    private void OnPlayerCollisionTargetHelp1Event(object obj)
    {
        SoundManager.PlaySFX(SoundManager.Load("SuccessTut"), false);
        // Payload is the hit count, so 2 gives the text ending in (2 / 3).
        int count = (int)obj;
        ChangeStateColor(true); 
        contents = "Jump to the RED AREA for 3 times(" + count + " / 3)";
        _Anim.Rebind();
    }

    private void OnPlayerRunInSlowmotionEvent(object obj)
    {
        contents = "Tap to change jump direction";
        // Re-enables an Animator that End may have switched off, then restarts it from its default
        // state.
        _Anim.enabled = true;
        _Anim.Rebind();
        ChangeStateColor(false);
    }
    private void OnPlayerClickTargetEvent(object obj)
    {
        ChangeStateColor(true);
    }
    private void OnPlayerpressedEvent(object obj)
    {
        SoundManager.PlaySFX(SoundManager.Load("SuccessTut"), false);
        ChangeStateColor(true);
    }
    public void WhiteColor()
    {
        ChangeStateColor(false);
    }
    private void ChangeStateColor(bool isAqua)
    {
        if (isAqua)
        {
            txtTop.color = _AquaColor;
        }
        else
        {
            txtTop.color = _normalColor;
        }
    }
    private void OnPlayerPointerUpEvent(object obj)
    {
        ChangeStateColor(true);
    }
    // Use this for initialization
    void Start()
    {
        _Anim = GetComponent<Animator>();
    }
    public void OnEnable()
    {
        contents = "Tap and hold to change the stickman's speed";
        ChangeStateColor(false);
        // OnEnable runs before Start, so the Animator is fetched here as well to be ready for
        // Rebind.
        _Anim = GetComponent<Animator>();
        _Anim.Rebind();
    }
    public void Next()
    {
        txtTop.text = contents;
    }
    public void End()
    {
        // Only the slow-motion handler turns it back on.
        _Anim.enabled = false;
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
        this.RemoveEvent(EventID.OnPlayerpressed, OnPlayerpressedEvent);
        this.RemoveEvent(EventID.OnPlayerRunInSlowmotion, OnPlayerRunInSlowmotionEvent);
        this.RemoveEvent(EventID.OnPlayerClickTarget, OnPlayerClickTargetEvent);

        this.RemoveEvent(EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
        this.RemoveEvent(EventID.OnPlayerClickOKTutorial, OnPlayerClickOKTutorialEvent);
        this.RemoveEvent(EventID.OnPlayerClickHelp2, OnPlayerClickHelp2Event);
    }
}
