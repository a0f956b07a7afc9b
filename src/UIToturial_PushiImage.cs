/*
 * Tutorial push hint. An OnPlayerClickTichJump event, which ChooseJump posts when the chosen jump
 * slot holds an item, resets and restarts its Animator, and an OnPlayerpressed event stops it;
 * both empty the image's fill. The listeners are added in Awake and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIToturial_PushiImage : MonoBehaviour {

    Animator _Animator;
    Image _ImagePush;
    private void Awake()
    {
        _Animator = GetComponent<Animator>();
        _ImagePush = GetComponent<Image>();

        this.RegisterListener(EventID.OnPlayerpressed, OnPlayerpressedEvent);
        this.RegisterListener(EventID.OnPlayerClickTichJump, OnPlayerClickTichJumpEvent);
    }

    void OnPlayerClickTichJumpEvent(object obj)
    {
        _ImagePush.fillAmount = 0;
        // Rebind returns the Animator to its default state, so the animation replays from the
        // start.
        _Animator.Rebind();
        _Animator.enabled = true; ;
    }

    void OnPlayerpressedEvent(object obj)
    {
        _ImagePush.fillAmount = 0;
        _Animator.enabled = false;
    }

    // Use this for initialization
    void Start () {
		

	}

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerpressed, OnPlayerpressedEvent);
        this.RemoveEvent(EventID.OnPlayerClickTichJump, OnPlayerClickTichJumpEvent);
    }
}
