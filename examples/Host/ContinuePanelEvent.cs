using UnityEngine;

// Stands in for the continue panel's animation event: in the editor the panel's show animation
// calls Coutin.ActiveResetPanel; here the panel's first Update after it is shown calls it
// (ActiveResetPanel hides the panel again).
public class ContinuePanelEvent : MonoBehaviour
{
    void Update()
    {
        GetComponent<Coutin>().ActiveResetPanel();
    }
}
