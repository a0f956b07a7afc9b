/*
 * Fires a bullet from PointBullet each time the timer exceeds timeAttack, pushing it along the
 * line from PointBullet_after to PointBullet and destroying it after 5 s.
 */
using UnityEngine;

public class ShotgunBehaviourScript : MonoBehaviour
{
    public Transform PointBullet_after;
    public Transform PointBullet;

    public GameObject BulletPref;

    public float timeAttack;
    public float countTimeAttack;
    public float speedBullet = 500f;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (countTimeAttack > timeAttack)
        {
            GameObject bullet = Instantiate(BulletPref, PointBullet.position, Quaternion.identity);

            // Not normalized, so the force grows with the gap between the points: points 0.5 apart
            // at speed 500 give a force of 250.
            Vector3 direction = (PointBullet.position - PointBullet_after.position);
            bullet.GetComponent<Rigidbody2D>().AddForce(direction * speedBullet);

            Destroy(bullet, 5);
            countTimeAttack = 0;
        }
        else
        {
            countTimeAttack += Time.deltaTime;
        }
    }
}
