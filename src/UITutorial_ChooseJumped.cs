/*
 * When it starts, shows a help image and posts OnPlayerNeedLockBtnStart with false to lock the
 * start button, then hides itself on the next pointer-up.
 */
using UnityEngine;

public class UITutorial_ChooseJumped : MonoBehaviour
{
    public GameObject UITutorialImgHelp;
    // Use this for initialization
    void Start()
    {
        UITutorialImgHelp.SetActive(true);
        this.PostEvent(EventID.OnPlayerNeedLockBtnStart, false);

        // Registered in Start, so pointer-ups before Start are not handled here.
        this.RegisterListener(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);

    }
    private void OnPlayerPointerUpEvent(object obj)
    {
        gameObject.SetActive(false);
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
    }
}
