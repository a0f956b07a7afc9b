/*
 * Button handler that posts OnPlayerClickOutMenu with no payload.
 */
using UnityEngine;

public class UIMenuClick : MonoBehaviour {
    public void OnClick() {
        EventDispatcher.Instance.PostEvent(EventID.OnPlayerClickOutMenu, null);
    }
}
