/*
 * Shows a result caption when a target hit arrives. On OK it reapplies the tutorial controller's
 * State, restarts the game and brings the tutorial panel back. It posts OnPlayerClickOKTutorial
 * last, which resets the top instruction text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorial_Goodjob : MonoBehaviour
{
    public GameObject _Tutorialpn;
    public GameObject _GameController;
    private UITutorial_Controller _Ctrl;
    private GameController _GameCtrl;
    public Text _txtCaption;
    public bool isGoodJob = true;
    void Awake()
    {
        _Ctrl = _Tutorialpn.GetComponent<UITutorial_Controller>();
        // Needs a GameObject tagged GameController; without one the lookup returns null and
        // GetComponent throws.
        _GameCtrl = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        this.RegisterListener(EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
    }
    private void OnPlayerCollisionTargetHelp1Event(object obj)
    {
        if (isGoodJob)
        {
            _txtCaption.text = "WELL DONE !";
        }
        else
        {
            _txtCaption.text = "Again !";
        }
    }

    // Use this for initialization
    void Start()
    {

    }
    public void GoodJob_Ok_Click()
    {
        // Runs before the panel is shown, so the panel for the State reached by the hit count is
        // already selected.
        _Ctrl.Start();
        _GameCtrl.btnReStart_Click();

        _Tutorialpn.SetActive(true);
        gameObject.SetActive(false);
        this.PostEvent(EventID.OnPlayerClickOKTutorial);

    }
}
