/*
 * Records its start position and moves back there whenever OnResetRopladder is posted; rotation
 * and velocity are not reset.
 */
using UnityEngine;

public class boxScript : MonoBehaviour
{
    Vector3 thisPos;
    System.Action<object> _OnResetListener;
    // Start is called before the first frame update
    void Start()
    {
        thisPos = transform.position;
        _OnResetListener = (param) => OnReset();
        this.RegisterListener(EventID.OnResetRopladder, _OnResetListener);

    }
    private void OnReset()
    {
        transform.position = thisPos;
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnResetRopladder, _OnResetListener);
    }
}
