/*
 * Posts OnPlayerDropitem when the chosen jump type is dropped, then turns off raycasts on its
 * Image so it no longer receives pointer input.
 */
using UnityEngine;
using UnityEngine.UI;
public class UITutorialJumpTypeChoosed : MonoBehaviour
{

    private Image _MyImage;
    // Use this for initialization
    void Start()
    {
        _MyImage = GetComponent<Image>();

    }
    public void PostEventIsDroped()
    {
        this.PostEvent(EventID.OnPlayerDropitem);
        _MyImage.raycastTarget = false;
        print("PostEven drop item");
    }

}
