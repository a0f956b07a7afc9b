/*
 * Places a tutorial hint by the screen's aspect ratio in Awake and hides it once OnPlayerpressed
 * arrives.
 */
using UnityEngine;

public class UITutorialListenPlayerPress : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        this.RegisterListener(EventID.OnPlayerpressed, OnPlayerPressedEvent);
        CheckSizeScreen();
	}
    private void OnPlayerPressedEvent(object obj)
    {
        gameObject.SetActive(false);
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerpressed, OnPlayerPressedEvent);
    }
    public void CheckSizeScreen()
    {
        // Width over height: 1920x1080 gives 1.78 and the first position, and 2340x1080 gives 2.17
        // and the third. Exactly 2 falls to the last branch, and 1.8 up to below 2 keeps the
        // current position.
        float rateScreen = (Screen.width * 1f) / Screen.height;
        if (1.65f < rateScreen && rateScreen < 1.8f)
        {
            transform.localPosition = new Vector3(616, -132f);
        }
        else if (1.8f <= rateScreen && rateScreen < 2f)
        {

        }
        else if (rateScreen > 2f)
        {
            transform.localPosition = new Vector3(776, -61f);

        }
        else
        {
            transform.localPosition = new Vector3(539, -202);

        }
    }

}
