/*
 * Locks or unlocks a start button image when a bool arrives with EventID.OnPlayerNeedLockBtnStart.
 * True hides the lock overlay and lets the image take clicks; false shows the overlay and blocks
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorialIsLockBtnStart : MonoBehaviour
{
    public Image ImgLock;
    private Image MyImage;
    void Start()
    {
        MyImage = GetComponent<Image>();
        this.RegisterListener(EventID.OnPlayerNeedLockBtnStart, OnPlayerNeedLockBtnStartEvent);
    }
    private void OnPlayerNeedLockBtnStartEvent(object obj)
    {
        bool state = (bool)obj;
        setIsLockBtn(state);
    }
    public void setIsLockBtn(bool isUnLock)
    {
        ImgLock.enabled = !isUnLock;
        MyImage.raycastTarget = isUnLock;
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerNeedLockBtnStart, OnPlayerNeedLockBtnStartEvent);
    }
}
