/*
 * On a collision from an object on layer 8 or 9 whose CollisionControler links a PlayerController,
 * calls ChangeDirectionGra2(-1) on that player and ChangeDirectionGra2(1) 0.25 s later. isForced
 * blocks new triggers until DelayForce clears it after the same 0.25 s; unlike BufferComponent, no
 * force is applied to any body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class buffer : MonoBehaviour
{
    bool isForced = false;
    float force = 2500;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.layer == 9 || collision.gameObject.layer == 8)
        {
            CollisionControler _collisionControl = collision.gameObject.GetComponent<CollisionControler>();
            if (_collisionControl == null)
            {
                return;
            }
            PlayerController _player = _collisionControl._PlayerControl;
            if (_player == null)
            {
                return;
            }
            if (!isForced)
            {
                isForced = true;
                StartCoroutine(DelayChangeDirec(_player));
                StartCoroutine(DelayForce(0.25f));
            }
        }
    }
    IEnumerator DelayChangeDirec(PlayerController p)
    {
        p.ChangeDirectionGra2(-1);
        yield return new WaitForSeconds(0.25f);
        p.ChangeDirectionGra2(1);
    }
    IEnumerator DelayForce(float time)
    {
        yield return new WaitForSeconds(time);
        
        isForced = false;
    }
}
