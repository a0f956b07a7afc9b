/*
 * Controls game time and touch input during the tutorial in response to posted events. A
 * slow-motion event freezes time, starts the arrow animation and allows touch, while a target
 * click restores normal speed. A touch-change event swaps in the TouchScreen passed as payload. It
 * expects UIGameController and GameController on the same GameObject, fetched in Start.
 */
using UnityEngine;

public class UITutorialManager : MonoBehaviour
{
    public GameObject _TutorialPn;
    private UIGameController _UIGame;
    private GameController _GameCtr;
    // Use this for initialization
    void Awake()
    {
        this.RegisterListener(EventID.OnPlayerpressed, OnPlayerpressedEvent);
        this.RegisterListener(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
        this.RegisterListener(EventID.OnPlayerRunInSlowmotion, OnPlayerRunInSlowmotionEvent);
        this.RegisterListener(EventID.OnPlayerClickTarget, OnPlayerClickTargetEvent);
        this.RegisterListener(EventID.OnPlayerChangeTouchScreen, OnPlayerChangeTouchEvent);

    }
    void OnEnable()
    {

    }
    private void OnPlayerChangeTouchEvent(object obj)
    {
        // The payload must be a TouchScreen; it replaces the game UI's active touch handler and is
        // made touchable at once.
        _UIGame._Touch = (TouchScreen)obj;
        _UIGame._Touch.Cantouch = true;
    }
    private void OnPlayerClickTargetEvent(object obj)
    {
        Time.timeScale = 1f;
        // Keeps the physics step tied to time scale: at 1 it becomes 0.02 seconds, fifty steps per
        // second.
        Time.fixedDeltaTime = Time.timeScale * 0.02f;
    }

    private void OnPlayerRunInSlowmotionEvent(object obj)
    {
        _GameCtr.isactiveArrowed = true;
        _GameCtr.Arrow.GetComponent<Animator>().enabled = true;
        // A time scale of 0 pauses scaled time, and the next line then sets the physics step to 0
        // as well.
        Time.timeScale = 0f;
        Time.fixedDeltaTime = Time.timeScale * 0.02f;
        _UIGame._Touch.Cantouch = true;
    }

    public void SetonStart()
    {

    }

    private void OnPlayerPointerUpEvent(object obj)
    {
        setEnableTutorialPn(true);
    }

    private void OnPlayerpressedEvent(object obj)
    {

    }
    // Use this for initialization
    void Start()
    {
        _UIGame = GetComponent<UIGameController>();
        _GameCtr = GetComponent<GameController>();

    }
    public void setEnableTutorialPn(bool IsEnable)
    {
        UITutorial_Controller ctr = _TutorialPn.GetComponent<UITutorial_Controller>();
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerpressed, OnPlayerpressedEvent);
        this.RemoveEvent(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
        this.RemoveEvent(EventID.OnPlayerRunInSlowmotion, OnPlayerRunInSlowmotionEvent);
        this.RemoveEvent(EventID.OnPlayerClickTarget, OnPlayerClickTargetEvent);
        this.RemoveEvent(EventID.OnPlayerChangeTouchScreen, OnPlayerChangeTouchEvent);
    }
}
