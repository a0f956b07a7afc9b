using UnityEngine;

// Stands in for the tutorial banner's animation event: in the editor the banner animation calls
// UITutorial_TopPn.Next to show the queued text; here every Update does.
public class TopPanelEvent : MonoBehaviour
{
    void Update()
    {
        GetComponent<UITutorial_TopPn>().Next();
    }
}
