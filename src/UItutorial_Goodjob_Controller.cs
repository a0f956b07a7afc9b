/*
 * Hides the good-job, again and completed panels in Start, so none shows until something activates
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UItutorial_Goodjob_Controller : MonoBehaviour
{
    public GameObject _GoodjobPn;
    public GameObject _AgainPn;
    public GameObject _CompletedPn;
    // Use this for initialization
    void Start()
    {
        _GoodjobPn.SetActive(false);
        _AgainPn.SetActive(false);
        _CompletedPn.SetActive(false);

    }
}
