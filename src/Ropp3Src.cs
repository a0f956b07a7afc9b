/*
 * Keeps a set of linked transforms static until _OnAction makes their Rigidbody2Ds dynamic, and
 * restores them when OnResetRopladder is posted. Start records the root's pose and each link's
 * start position and rotation, index for index, and makes every link static. The reset puts each
 * link and the root back and makes the links static again.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ropp3Src : MonoBehaviour
{
    public Transform[] _ListTransForm;
    Vector3 mainPos;
    Quaternion mainRot;
    public List<Vector3> _ListStartPos = new List<Vector3>();
    public List<Quaternion> _ListStartQua = new List<Quaternion>();
    System.Action<object> _OnResetListener;
    private void Awake()
    {
        _OnResetListener = (param) => OnReset();
        // Registered in Awake while the start poses are recorded in Start, so OnReset depends on
        // Start having filled the lists.
        this.RegisterListener(EventID.OnResetRopladder, _OnResetListener);
    }
    void Start()
    {
        mainPos = transform.position;
        mainRot = transform.rotation;
        // Unassigned entries are dropped, so the start lists follow the array's indices.
        _ListTransForm = System.Array.FindAll(_ListTransForm, t => t != null);
        foreach (Transform t in _ListTransForm)
        {
            if (t != null)
            {
                _ListStartPos.Add(t.position);
                _ListStartQua.Add(t.rotation);
            }
        }
        for (int i = 0; i < _ListTransForm.Length; i++)
        {
            // Every remaining link must carry a Rigidbody2D; the same lookup is repeated on reset
            // and in _OnAction.
            _ListTransForm[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnResetRopladder, _OnResetListener);
    }
    private void OnReset()
    {
        print("reset");
        for (int i = 0; i < _ListTransForm.Length; i++)
        {
            _ListTransForm[i].position = _ListStartPos[i];
            _ListTransForm[i].rotation = _ListStartQua[i];
            _ListTransForm[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }
        GetComponent<Transform>().position = mainPos;
        GetComponent<Transform>().rotation = mainRot;
    }
    // Update is called once per frame
    void Update()
    {
    }

    public void _OnAction()
    {
        print("uuuuuuuuuuuuuuu");
        for (int i = 0; i < _ListTransForm.Length; i++)
        {
            _ListTransForm[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}
