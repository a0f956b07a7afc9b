/*
 * Spawns one randomly chosen enemy prefab at each spawn transform as a child of this object,
 * matching the spawn point's position, rotation and local scale. setonStart first deactivates
 * every enemy already in _ListEnemy, so calling it again hides the earlier set while the list
 * keeps growing.
 */
using Assets.Scripts.Singleton;
using System.Collections.Generic;
using UnityEngine;

public class MapControlInstantEnemy : MonoBehaviour
{
    public GameObject[] EnemyPref;
    public Transform[] ListTransformEnemy;
    public List<GameObject> _ListEnemy;
    public GameObject Boss;
    public Transform TranBoss;

    public bool active = true;
    // Start is called before the first frame update
    void Start()
    {
        
        if(active)
        {
            setonStart();
        }
    }
    public void setonStart()
    {
        foreach (GameObject e in _ListEnemy)
        {
            e.SetActive(false);
        }
        foreach (Transform transEnemy in ListTransformEnemy)
        {
            // The int overload of Random.Range excludes its upper bound, so with 3 prefabs the
            // index is 0, 1 or 2.
            int prefabIndex = Random.Range(0, EnemyPref.Length);

            GameObject enemyInstant = Instantiate(EnemyPref[prefabIndex], transEnemy.transform.position, transEnemy.transform.rotation);
            if (enemyInstant != null)
            {
                enemyInstant.transform.SetParent(this.transform);
                enemyInstant.transform.localScale = transEnemy.transform.localScale;
                _ListEnemy.Add(enemyInstant);
            }
        }
    }
}
