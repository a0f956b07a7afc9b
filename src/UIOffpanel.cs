/*
 * Closes pnOff and shows the map controller held by HUDGameControl again.
 */
using UnityEngine;

public class UIOffpanel : MonoBehaviour {

    public GameObject pnOff;

	// Use this for initialization
	void Start () {
		
	}
	
	public void OffPnClick () {

        pnOff.SetActive(false);
        HUDGameControl.instance.MapController.SetActive(true);

    }
}
