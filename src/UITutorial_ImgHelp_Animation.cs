/*
 * Drives a help animation and a clock during the jump step. A jump-click event sets the Help1
 * bool, restarts the clock's Animator from its defaults with Rebind, shows the clock and unlocks
 * the start button. The next pointer-up posts OnPlayerCompletedTutorial and hides both.
 */
using UnityEngine;

public class UITutorial_ImgHelp_Animation : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so the jump-click handler needs Start to have run first.
    /// </summary>
    private Animator _MyAnim;
    public GameObject Clock;
    void Awake()
    {      
        this.RegisterListener(EventID.OnPlayerClickTichJump, OnPlayerClickTichJumpEvent);
        this.RegisterListener(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
    }
    private void OnPlayerPointerUpEvent(object obj)
    {
        this.PostEvent(EventID.OnPlayerCompletedTutorial, true);
        Clock.SetActive(false);
        gameObject.SetActive(false);
    }
    private void OnPlayerClickTichJumpEvent(object obj)
    {
        _MyAnim.SetBool("Help1", true);
        Clock.GetComponent<Animator>().Rebind();
        Clock.SetActive(true);
        this.PostEvent(EventID.OnPlayerNeedLockBtnStart, true);
    } // Use this for initialization
    void Start()
    {
        _MyAnim = GetComponent<Animator>();
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerClickTichJump, OnPlayerClickTichJumpEvent);
        this.RemoveEvent(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
    }
}
