/*
 * Keeps the game paused while the help panel is open: Update sets timeScale to 0 each frame until
 * BtnOK_Click restores 1 and hides the panel and its parent. OnEnable clears the flag, so each
 * reopening pauses again.
 */
using UnityEngine;

public class UIHelppnScript : MonoBehaviour {

    bool isActived;
    public GameObject ParrentPanel;
	// Use this for initialization
	void Start () {
        isActived = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (!isActived)
        {
            Time.timeScale = 0.0f;
        }
    }

    void OnEnable ()
    {
        isActived = false;
    }

    public void BtnOK_Click()
    {
        isActived = true;
        Time.timeScale = 1.0f;
        gameObject.SetActive(false);
        ParrentPanel.SetActive(false);
    }

   
}
