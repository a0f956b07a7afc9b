/*
 * Floating image reached through the static instance. The first copy to run Awake claims instance,
 * and every copy hides itself in Awake until setOnOffImg(true) is called; the setters change its
 * sprite and screen position.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShowAvatarJumptype : MonoBehaviour
{

    public static UIShowAvatarJumptype instance = null;
    public Image _AvatarShow;

    // Use this for initialization
    void Awake()
    {

        if (instance == null)
        {
            instance = this;
        }
        _AvatarShow = GetComponent<Image>();

        gameObject.SetActive(false);
    }

    public void setImageShow(Sprite _Img)
    {
        _AvatarShow.sprite = _Img;
    }

    public void setPositionImg(Vector2 Pos)
    {

        // Keeps the current z so only x and y move.
        gameObject.transform.position = new Vector3(Pos.x, Pos.y, gameObject.transform.position.z);
    }

    public void setOnOffImg(bool isOn)
    {
        gameObject.SetActive(isOn);
    }
}
