/*
 * Explodes once when hit hard enough. It spawns BoomEffect for 1 s, hides its sprite, turns its
 * box collider into a trigger and its body static, enables BoomCircle, and deactivates itself 0.5
 * s later. Start sets BoomCircle's circle collider radius to SizeDame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TNTBoom : MonoBehaviour
{
    public float SizeDame = 5;
    public float Force = 5;
    public GameObject BoomEffect;
    public GameObject BoomCircle;
    bool isboomed = false;
    // Start is called before the first frame update
    void Start()
    {
        BoomCircle.GetComponent<CircleCollider2D>().radius = SizeDame;
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!isboomed)
        {

            float force = collision.relativeVelocity.magnitude;          

            // Force is compared with the relative impact speed: with Force 5, a hit at 6 explodes,
            // while a hit at 4 does nothing and later hits are still checked.
            if (force > Force)
            {
                GameObject effect = Instantiate(BoomEffect, this.transform.position, Quaternion.identity);
                Destroy(effect, 1);
                GetComponent<SpriteRenderer>().enabled = false;

                GetComponent<BoxCollider2D>().isTrigger = true;
                GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;

                StartCoroutine(DelayBoom());
                isboomed = true;
            }
        }
    }
    IEnumerator DelayBoom()
    {

        BoomCircle.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        this.gameObject.SetActive(false);

    }
}
