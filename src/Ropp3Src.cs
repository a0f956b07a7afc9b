using System.Collections.Generic;
using UnityEngine;

public class Ropp3Src : MonoBehaviour
{
    public Transform[] _ListTransForm;
    public Transform mainTrans;
    public List<Transform> _ListStartPos = new List<Transform>();
    private void Awake()
    {
        // Listens for resets from Awake onward, before Start has captured anything.
        this.RegisterListener(EventID.OnResetRopladder, (param) => OnReset());
    }
    void Start()
    {
        mainTrans = GetComponent<Transform>();
        foreach (Transform t in _ListTransForm)
        {
            if (t != null)
            {
                _ListStartPos.Add(t);
            }
        }
        for (int i = 0; i < _ListTransForm.Length; i++)
        {
            _ListStartPos[i] = _ListTransForm[i];
            // Every listed transform needs a Rigidbody2D, and all of them start static.
            _ListTransForm[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnResetRopladder, (param) => OnReset());
    }
    private void OnReset()
    {
        print("reset");
        for (int i = 0; i < _ListTransForm.Length; i++)
        {
            _ListTransForm[i] = _ListStartPos[i];
            // A reset makes every listed body static again.
            _ListTransForm[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }
        GetComponent<Transform>().position = mainTrans.position;
        GetComponent<Transform>().rotation = mainTrans.rotation;
    }
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Switches every listed body to dynamic so that physics takes over.
    /// </summary>
    public void _OnAction()
    {
        print("uuuuuuuuuuuuuuu");
        for (int i = 0; i < _ListTransForm.Length; i++)
        {
            _ListTransForm[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}
