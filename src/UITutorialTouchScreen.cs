/*
 * Turns a TouchScreen and its circle colliders off in Awake and switches them with
 * OnPlayerBlockBtnJump3: true blocks them and hides this object, false enables them. Both handlers
 * hand this TouchScreen to the UIGameController found in the scene, and the jump-click handler
 * also calls setonStart on it.
 */
using UnityEngine;

public class UITutorialTouchScreen : MonoBehaviour
{
    private UIGameController _UIGameController;
    private TouchScreen _Touch;
    private CircleCollider2D[] MyCircles;

    private void Awake()
    {
        this.RegisterListener(EventID.OnPlayerClickTichJump, OnPlayerClickTichJumpEvent);
        _UIGameController = FindObjectOfType<UIGameController>();
        _Touch = GetComponent<TouchScreen>();
        MyCircles = GetComponents<CircleCollider2D>();
        // If the object has no CircleCollider2D, the loop body never runs and the TouchScreen
        // keeps its enabled state.
        foreach (CircleCollider2D circle in MyCircles)
        {
            circle.enabled = false;
            _Touch.enabled = false;
        }
        this.RegisterListener(EventID.OnPlayerBlockBtnJump3, OnPlayerBlockBtnJump3Event);

    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerClickTichJump, OnPlayerClickTichJumpEvent);
        this.RemoveEvent(EventID.OnPlayerBlockBtnJump3, OnPlayerBlockBtnJump3Event);
    }
    private void OnPlayerClickTichJumpEvent(object obj)
    {
        _UIGameController._Touch = _Touch;
        _UIGameController._Touch.setonStart();
    }
    private void OnPlayerChangeTouchScreen2Event(object obj)
    {

    }

    private void OnPlayerBlockBtnJump3Event(object obj)
    {
        bool state = (bool)obj;

        foreach (CircleCollider2D circle in MyCircles)
        {
            circle.enabled = !state;
        }

        _Touch.enabled = !state;
        gameObject.SetActive(!state);
        _UIGameController._Touch = _Touch;
    }

    private void OnEnable()
    {
        // Awake runs before OnEnable, so _Touch is already set; each reactivation after a false
        // block event makes it touchable again.
        _Touch.Cantouch = true;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
