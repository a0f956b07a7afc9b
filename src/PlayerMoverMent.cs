using UnityEngine;

/// <summary>
/// Sits on the player root and carries the whole ragdoll to the right while isrun is set.
/// </summary>
public class PlayerMoverMent : MonoBehaviour
{
    public bool isrun;
    public float moveSpeed = 10f;

    void Update()
    {
        if (isrun)
        {
            transform.position += Vector3.right * moveSpeed * Time.deltaTime;
        }
    }
}
