using UnityEngine;

/// <summary>
/// Hands the body from the run animation to physics at the jump.
/// </summary>
public class PlayerAnimatorCtrl : MonoBehaviour
{
    Animator _Anim;
    PlayerController _PlayerCtrl;

    void Awake()
    {
        _Anim = GetComponent<Animator>();
        _PlayerCtrl = GetComponent<PlayerController>();
    }

    public void _UpdateState()
    {
        _Anim.enabled = false;
        _PlayerCtrl.PlayersetupJump();
    }
}
