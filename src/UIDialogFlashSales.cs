/*
 * Flash-sale dialog that shows its two linked objects whenever it is enabled and hides them and
 * itself on the close button or an OnPlayerClickFs event.
 */
using UnityEngine;


public class UIDialogFlashSales : MonoBehaviour {


    public GameObject _t;
    public GameObject _t2;

    // Use this for initialization
    void Start()
    {
        this.RegisterListener(EventID.OnPlayerClickFs, OnPlayerClickFsEvent);
    }

    void OnPlayerClickFsEvent(object obj)
    {
        btnX_Click();
    }

    private void OnEnable()
    {
        _t.SetActive(true);
        _t2.SetActive(true);
    }

    public void btnX_Click()
    {
      _t.SetActive(false);
      _t2.SetActive(false);
      gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerClickFs, OnPlayerClickFsEvent);
        
    }

    
}
