/*
 * Enables or disables the X Button with OnPlayerNeedUnLockbtnX: the jump animator posts false in
 * its Start and true after the drop step. The bool is logged before it is applied.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorial_btnXChoosJump : MonoBehaviour
{
    private Button MyButton;
    void Awake()
    {
        MyButton = GetComponent<Button>();
        this.RegisterListener(EventID.OnPlayerNeedUnLockbtnX, OnPlayerNeedUnLockbtnXEvent);
    }
    void Start()
    {

    }
    private void OnPlayerNeedUnLockbtnXEvent(object obj)
    {
        bool state = (bool)obj;
        print("state:" + state);
        setIsLockBtn(state);
    }
    public void setIsLockBtn(bool isUnLock)
    {
        MyButton.enabled = isUnLock;
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerNeedUnLockbtnX, OnPlayerNeedUnLockbtnXEvent);
    }
}
