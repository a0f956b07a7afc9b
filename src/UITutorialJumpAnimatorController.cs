/*
 * Steps a hand-pointer Animator through the jump-purchase tutorial by setting Animator bools as
 * buy, bought and drop events arrive. Start locks the X button by posting OnPlayerNeedUnLockbtnX
 * with false, and the drop step posts true to unlock it. Clicking X stops the animator and hides
 * the hand.
 */
using UnityEngine;
using UnityEngine.UI;
public class UITutorialJumpAnimatorController : MonoBehaviour
{
    /// <summary>
    /// Only assigned in Start, so every event handler depends on Start having run before its event
    /// is posted.
    /// </summary>
    private Animator _AnimatorHand;
    public GameObject ImageHand;
    void Awake()
    {
        this.RegisterListener(EventID.OnPlayerClickBuyJumpType, OnPlayerClickBuyEvent);
        this.RegisterListener(EventID.OnPlayerClickBuyedJumpType, OnPlayerClickBuyedEvent);
        this.RegisterListener(EventID.OnPlayerDropitem, OnPlayerDropItemEvent);
        this.RegisterListener(EventID.OnPlayerClickXChoosseJump, OnPlayerClickXchooseJumpEvent);

        ImageHand.SetActive(true);
    }

    private void OnPlayerClickXchooseJumpEvent(object obj)
    {
        _AnimatorHand.enabled = false;
        ImageHand.SetActive(false);
    }

    private void OnPlayerDropItemEvent(object obj)
    {
        SetHandleMove5();
    }

    private void OnPlayerClickBuyedEvent(object obj)
    {
        SetHandleMove3();
    }
    private void OnPlayerClickBuyEvent(object obj)
    {
        setHandleAnimation();
    }
    // Use this for initialization
    void Start()
    {
        _AnimatorHand = GetComponent<Animator>();
        this.PostEvent(EventID.OnPlayerNeedUnLockbtnX, false);

    }
    private void setHandleAnimation()
    {
        _AnimatorHand.SetBool("HandIdle1", false);
    }
    public void SetHandleIdle2()
    {
        _AnimatorHand.SetBool("HandIdle2", false);
    }
    public void SetHandleMove3()
    {
        _AnimatorHand.SetBool("HandMove3", true);
    }
    public void SetHandleMove5()
    {
        _AnimatorHand.SetBool("HandMove5", true);
        _AnimatorHand.SetBool("HandMove4", false);
        // Posting true here means the X button responds only after the drop step.
        this.PostEvent(EventID.OnPlayerNeedUnLockbtnX, true);
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerClickBuyJumpType, OnPlayerClickBuyEvent);
        this.RemoveEvent(EventID.OnPlayerClickBuyedJumpType, OnPlayerClickBuyedEvent);
        this.RemoveEvent(EventID.OnPlayerDropitem, OnPlayerDropItemEvent);
        this.RemoveEvent(EventID.OnPlayerClickXChoosseJump, OnPlayerClickXchooseJumpEvent);
    }
}
