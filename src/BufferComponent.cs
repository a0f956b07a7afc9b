/*
 * Reacts to a 2D collision from an object on layer 8 or 9 whose CollisionControler links a
 * PlayerController. It calls ChangeDirectionGra(-1) on that player, then ChangeDirectionGra(1)
 * 0.25 s later, and pushes this object's own Rigidbody2D upward. Both coroutines start together,
 * and isForced blocks new triggers until DelayForce ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BufferComponent : MonoBehaviour
{
    bool isForced = false;
    public float force = 5000;
    void Start()
    {

    }

    void Update()
    {

    }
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

        p.ChangeDirectionGra(-1);
        yield return new WaitForSeconds(0.25f);
        p.ChangeDirectionGra(1);

    }
    IEnumerator DelayForce(float time)
    {
        yield return new WaitForSeconds(0.05f);

        // The upward force is applied 3 units left of this object's position, so the body is
        // turned as well as lifted.
        GetComponent<Rigidbody2D>().AddForceAtPosition(Vector2.up * (force), new Vector2(gameObject.transform.position.x - 3, gameObject.transform.position.y));

        // isForced clears 0.05 + 0.25 = 0.3 s after the hit, so a second contact inside that
        // window is ignored.
        yield return new WaitForSeconds(time);

        isForced = false;
    }
}
