/*
 * Spawns EnemyPref under MapParrent at a random entry of ListPostion about every timeInSec seconds
 * of physics time, and destroys each spawn after 10 seconds.
 */
using UnityEngine;

public class UIInstanEnemyManager : MonoBehaviour {

    public GameObject EnemyPref;
    public Transform[] ListPostion;
    public Transform MapParrent;
    public float countime = 0;
    public float timeInSec = 0.5f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (countime >= timeInSec)
        {
            GameObject _Enemy = Instantiate(EnemyPref);
            // The upper bound is exclusive, so any index can be picked; ListPostion needs at least
            // one entry.
            int id = Random.Range(0, ListPostion.Length);
            _Enemy.transform.position = ListPostion[id].position;
            _Enemy.transform.SetParent(MapParrent);

            Destroy(_Enemy, 10f);
            countime = 0;
        }
        else
        {
            // In FixedUpdate deltaTime is the fixed step, and the spawning step adds nothing, so
            // with a 0.02 s step and 0.5 s the gap is roughly 26 steps.
            countime += Time.deltaTime;
        }
    }
}
