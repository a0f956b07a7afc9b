/*
 * Steps the tutorial through three help panels chosen by the static State. State 0 shows the first
 * panel and blocks jump target 3; 1 shows the second, locks the start button and unblocks target
 * 3; 2 shows the third. Each target-hit event reveals the next target in TargetsPnHelp1 or, past
 * the last, advances State, and the new panel appears only when Start is called again. Disabling
 * or destroying the panel resets State to 0.
 */
using UnityEngine;

public class UITutorial_Controller : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it and it outlives this object; OnDisable and OnDestroy put
    /// it back to 0.
    /// </summary>
    public static int State = 0;
    public GameObject pnHelp1;
    public GameObject pnHelp2;
    public GameObject pnHelp3;

    public GameObject TutorialPucharse;
    bool isready;
    public GameObject[] TargetsPnHelp1;
    public int CountTarget = 0;
    private UIGameController _Ui;
    private GameController _GameCtr;
    private string DescriptionBuyItem = "Let's buy some items!";

    void Awake()
    {

        _Ui = GetComponent<UIGameController>();
        _GameCtr = GetComponent<GameController>();
        this.RegisterListener(EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
        this.RegisterListener(EventID.OnPlayerClickXChoosseJump, OnPlayerClickXChoosseJumpEvent);
        this.RegisterListener(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);

        foreach (GameObject obj in TargetsPnHelp1)
        {
            obj.gameObject.SetActive(false);
        }
        // Requires at least one target; only the first starts visible.
        TargetsPnHelp1[0].SetActive(true);
        CountTarget = 0;
    }
    private void UICheckSize()
    {
        float rateScreen = (Screen.width * 1f) / Screen.height;
        if (1.65f < rateScreen && rateScreen < 1.8f)
        {
        }
        else if (1.8f <= rateScreen && rateScreen < 2f)
        {
        }
        else if (rateScreen > 2f)
        {
        }
        else
        {
        }
    }
    private void OnPlayerPointerUpEvent(object obj)
    {
        gameObject.SetActive(false);
    }
    private void OnPlayerClickXChoosseJumpEvent(object obj)
    {
        State = 2;
        // Start is called by hand to apply the new State at once.
        Start();
    }
    private void OnPlayerCollisionTargetHelp1Event(object obj)
    {
        this.PostEvent(EventID.OnPlayerPlayIsGoodjob, true);
        // Payload is the hit count: with three targets, 1 shows index 1 and 3 moves State from 0
        // to 1; earlier targets stay visible.
        CountTarget = (int)obj;
        if (CountTarget < TargetsPnHelp1.Length)
        {
            TargetsPnHelp1[CountTarget].SetActive(true);
        }
        else
        {
            State++;
        }
    }
    /// <summary>
    /// Public so State changes can be applied outside Unity's single Start call; a State above 2
    /// leaves every panel as it is.
    /// </summary>
    public void Start()
    {

        if (State == 0)
        {
            pnHelp1.SetActive(true); ;
            pnHelp2.SetActive(false);
            pnHelp3.SetActive(false);
            this.PostEvent(EventID.OnPlayerBlockBtnJump3, true);
        }
        else if (State == 1)
        {
            pnHelp1.SetActive(false);
            pnHelp2.SetActive(true);
            pnHelp3.SetActive(false);
            this.PostEvent(EventID.OnPlayerNeedLockBtnStart, false);
            this.PostEvent(EventID.OnPlayerBlockBtnJump3, false); //mo target 3
        }
        else if (State == 2)
        {
            pnHelp1.SetActive(false);
            pnHelp2.SetActive(false);
            pnHelp3.SetActive(true);
        }
    }
    public void SetEnableChildObjectHelp1(bool isState)
    {
        UITutorial_PnHelp1_Child childObject = pnHelp1.GetComponent<UITutorial_PnHelp1_Child>();
        childObject._ChildHelp1.SetActive(isState);
    }
    public void OkHelp2_Click()
    {
        this.PostEvent(EventID.OnPlayerClickHelp2, DescriptionBuyItem);
        TutorialPucharse.SetActive(true);
        // Deactivating triggers OnDisable, which resets State to 0.
        gameObject.SetActive(false);
    }
    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
        this.RemoveEvent(EventID.OnPlayerClickXChoosseJump, OnPlayerClickXChoosseJumpEvent);
        this.RemoveEvent(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
        State = 0;
    }
    private void OnDisable()
    {
        State = 0;
    }
}
