using UnityEngine;

/// <summary>
/// Shown while zoomed out: lets the player drag the camera target around, and only then.
/// </summary>
public class DragCameraControl : MonoBehaviour
{
    public GameObject Target;
    public Vector3 StartTarget;
    DragCamera _DragCamera;

    /// <summary>
    /// Runs on the first showing, before the target has been dragged, so StartTarget is where the
    /// target sits in the scene.
    /// </summary>
    void Awake()
    {
        _DragCamera = Target.GetComponent<DragCamera>();
        StartTarget = Target.transform.position;
    }

    void OnEnable()
    {
        _DragCamera.isDrag = true;
    }

    void OnDisable()
    {
        _DragCamera.isDrag = false;
    }

    void Update()
    {
        _DragCamera.BeginDrag();
    }
}
