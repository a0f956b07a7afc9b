/*
 * Holds a lock flag and shows it when ChangeStateMyButton is called: locked tints the image with
 * _ColorLock and disables the Button, unlocked sets it to white and enables the Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILockButton : MonoBehaviour
{
    [SerializeField]

    bool isLock = true;

    public Color _ColorNormal;
    public Color _ColorLock;

    public Image ImgButton;

    Button _btnClick;

    public bool GetisLock()
    {
        return isLock;
    }

    /// <summary>
    /// This only stores the flag; nothing changes on screen until ChangeStateMyButton runs, and
    /// that needs Start to have cached the Button first.
    /// </summary>
    public void setIsLock(bool _isLock)
    {
        isLock = _isLock;
    }

    // Use this for initialization
    void Start()
    {
        _btnClick = GetComponent<Button>();
    }

    public void ChangeStateMyButton()
    {
        if (isLock)
        {
            ImgButton.color = _ColorLock;
            _btnClick.enabled = false;
        }
        else
        {
            ImgButton.color = Color.white;
            _btnClick.enabled = true;
        }
    }

}
