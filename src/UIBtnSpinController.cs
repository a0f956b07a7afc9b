/*
 * Keeps the spin button matched to the spin count. Start reads the stored count from StorageLocal,
 * and each OnchangeNumberSpin event updates it; a count of 0 or less disables the button and shows
 * the lock image.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;

public class UIBtnSpinController : MonoBehaviour {
    public Image ImgLock;
    public Text txtSpin;
    public bool isLock;
    Button _btnSpin;
    private void Awake()
    {
        this.RegisterListener(EventID.OnchangeNumberSpin, OnchangeNumberSpinEvent);
    }

    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnchangeNumberSpin, OnchangeNumberSpinEvent);
    }
    // Use this for initialization
    void Start () {
        _btnSpin = GetComponent<Button>();
        SetonStart();
    }

    void OnchangeNumberSpinEvent(object obj)
    {
        // The event payload has to be a boxed int; any other type throws InvalidCastException.
        int _numberSpin = (int)obj;
        if (_numberSpin > 0)
        {
            isLock = false;
        }
        else
        {
            isLock = true;
        }

        if (isLock)
        {
            _btnSpin.enabled = false;
            ImgLock.enabled = true;
        }
        else
        {
            _btnSpin.enabled = true;
            ImgLock.enabled = false;
        }
        txtSpin.text = _numberSpin.ToString();
    }

    /// <summary>
    /// Works like the event handler but reads the count from StorageLocal; it needs _btnSpin, which
    /// Start assigns first.
    /// </summary>
    public void SetonStart()
    {
        int _numberSpin = Singleton<StorageLocal>.Instance.GetNumberSpinning();
        if (_numberSpin > 0)
        {
            isLock = false;
        }
        else
        {
            isLock = true;
        }

        if (isLock)
        {
            _btnSpin.enabled = false;
            ImgLock.enabled = true;
        }
        else
        {
            _btnSpin.enabled = true;
            ImgLock.enabled = false;
        }
        txtSpin.text = _numberSpin.ToString();
    }
}
