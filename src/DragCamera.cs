/*
 * Moves this object by mouse drag while isDrag is set. BeginDrag stores the press position, and
 * Update eases toward the inverted viewport offset from it, scaled by dragSpeed, at a fixed z of
 * -10.
 */
using UnityEngine;

public class DragCamera : MonoBehaviour{

    private Vector3 dragOrigin;
    [HideInInspector]
    public bool isDrag;
    public float dragSpeed = 2f;



    void Update()
    {
        if(isDrag)
        {
            if (!Input.GetMouseButton(0)) return;

            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
            Vector3 move = new Vector3(-pos.x * dragSpeed, -pos.y * dragSpeed, -10);
            transform.position = Vector3.Lerp(transform.position, move, Time.deltaTime);
        }
    }
    public void BeginDrag()
    {
        if (isDrag)
        {
            dragOrigin = Vector2.zero;
            if (Input.GetMouseButtonDown(0))
            {
                dragOrigin = Input.mousePosition;
                return;
            }
        }
    }
}
