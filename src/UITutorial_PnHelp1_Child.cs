using UnityEngine;

/// <summary>
/// Holds the child object that the tutorial controller shows or hides inside the first help panel.
/// </summary>
public class UITutorial_PnHelp1_Child : MonoBehaviour {
    public GameObject _ChildHelp1;
	// Use this for initialization
	void Start () {
		
	}
}
