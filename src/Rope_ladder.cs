/*
 * Keeps a chain of child Rigidbody2D links without gravity until released, and puts them back on
 * reset. Awake records each link's pose by index, sets gravity to 0 and, for isTruckle, makes link
 * 1 static. OnPostEven releases every link with gravity 1 and makes link 0 static. The
 * OnResetRopladder event restores and freezes the non-static links. Reset pairs recorded poses
 * with links by array index, so the set and order of child bodies must not change after Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class Rope_ladder : MonoBehaviour
{
    [SerializeField]
    Rigidbody2D[] _ListRigi;
    public bool isTruckle = false;
    public List<Vector2> _Listpos = new List<Vector2>();
    public List<Quaternion> _ListQua = new List<Quaternion>();
    System.Action<object> _OnResetListener;
    private void Awake()
    {
        // GetComponentsInChildren also returns this object's own Rigidbody2D, if it has one, as
        // the first element.
        _ListRigi = GetComponentsInChildren<Rigidbody2D>();
        foreach (Rigidbody2D rigi in _ListRigi)
        {
            rigi.gravityScale = 0f;
            rigi.inertia = 1f;

            _Listpos.Add(rigi.transform.position);
            _ListQua.Add(rigi.transform.rotation);
        }
        if (_ListRigi.Length > 1 && _ListRigi[1] != null && isTruckle)
        {
            _ListRigi[1].bodyType = RigidbodyType2D.Static;
        }

        _OnResetListener = (param) => OnResetRopladder();
        this.RegisterListener(EventID.OnResetRopladder, _OnResetListener);
    }
    // Start is called before the first frame update
    public void Start()
    {
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnResetRopladder, _OnResetListener);
    }
    void OnResetRopladder()
    {
        _ListRigi = GetComponentsInChildren<Rigidbody2D>();
        for (int i = 0; i < _ListRigi.Length; i++)
        {
            _ListRigi[i].gravityScale = 0f;
            if (_ListRigi[i] != null)
            {
                if((_ListRigi[i]).bodyType != RigidbodyType2D.Static)
                {
                    _ListRigi[i].gameObject.transform.position = _Listpos[i];
                    _ListRigi[i].gameObject.transform.rotation = _ListQua[i];
                    _ListRigi[i].velocity = new Vector2(0, 0);
                    // Freezing position and rotation keeps reset links in place until OnPostEven
                    // clears the constraints.
                    _ListRigi[i].constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;     
                }
            }

        }
        if (isTruckle && _ListRigi.Length > 1)
        {
            _ListRigi[1].bodyType = RigidbodyType2D.Static;
        }
    }

    public void OnPostEven()
    {
        _ListRigi = GetComponentsInChildren<Rigidbody2D>();
        foreach (Rigidbody2D item in _ListRigi)
        {
            item.bodyType = RigidbodyType2D.Dynamic;
            item.constraints = RigidbodyConstraints2D.None;
            item.gravityScale = 1;
            
        }
        if(_ListRigi.Length > 1)
        {
            // Applied only when there are at least two bodies; a single body is left dynamic.
            _ListRigi[0].bodyType = RigidbodyType2D.Static;
        }
    }
    public void OnDisable()
    {
    }
}
