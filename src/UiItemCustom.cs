using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
/// <summary>
/// Shows one wheel slot's icon and keeps its spin item data.
/// </summary>
public class UiItemCustom : MonoBehaviour
{
	public ItemSpinObjectableScript itemSpinObj;
	
	public Image _iconInstant;
    // Use this for initialization
    void Start () {
		
    }

    /// <summary>
    /// _itemSpinObj must not be null; its Icon is read right away.
    /// </summary>
    public void setOnStart(ItemSpinObjectableScript _itemSpinObj)
    {
        itemSpinObj = _itemSpinObj;
        _iconInstant.sprite = _itemSpinObj.Icon;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
