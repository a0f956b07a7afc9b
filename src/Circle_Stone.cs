/*
 * Keeps a stone as a static body at its start position and puts it back whenever OnResetRopladder
 * is posted, zeroing its velocity and making the body static again.
 */
using UnityEngine;

public class Circle_Stone : MonoBehaviour
{
    Vector3 _StonePos;
    System.Action<object> _OnResetListener;
    // Start is called before the first frame update
    void Start()
    {
        _StonePos = transform.position;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        // Kept in a field so the same delegate can be passed to RemoveEvent in OnDestroy.
        _OnResetListener = (param) => OnReset();
        this.RegisterListener(EventID.OnResetRopladder, _OnResetListener);
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnResetRopladder, _OnResetListener);
    }
    private void OnReset()
    {
        SetonStart();
    }
    // Update is called once per frame
    void Update()
    {

    }
    void SetonStart()
    {
        GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        transform.position = _StonePos;
    }
}
