/*
 * Pre-creates inactive copies of prefabs and hands out an inactive copy on request. Each
 * ObjectPooled entry names a prefab and how many copies Start instantiates; both GetObjectInPooled
 * overloads search by prefab name and return an inactive copy or null. Returned objects stay
 * inactive, so the caller must activate them or the same one is handed out again.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ObjectPooled
{
    public GameObject ObjectPrefbs;
    [HideInInspector] public List<GameObject> ListGameObjectPooleds;
    public int Count;
}

public class ObjectPool : MonoBehaviour
{
    public static ObjectPool instance;

    public List<ObjectPooled> ListObjects;

    private void Awake()
    {
        // Each Awake overwrites this, so the last pool to wake is the one used; pools stay empty
        // until Start, so earlier requests get null.
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        foreach (ObjectPooled o in ListObjects)
        {
            for (int i = 0; i < o.Count; i++)
            {
                GameObject obj = Instantiate(o.ObjectPrefbs);
                obj.SetActive(false);
                o.ListGameObjectPooleds.Add(obj);
            }
        }
    }
    public GameObject GetObjectInPooled(string namePref)
    {
        GameObject ReObj = null;

        foreach (ObjectPooled o in ListObjects)
        {
            if ((o.ObjectPrefbs).name == namePref)
            {
                foreach (GameObject obj in o.ListGameObjectPooleds)
                {
                    // The loop does not stop at a match, so with copies [active a, inactive b,
                    // inactive c] it returns c.
                    if (obj.activeSelf == false)
                    {
                        ReObj = obj;
                    }
                }
            }
        }
        return ReObj;
    }
    public GameObject GetObjectInPooled(int index)
    {
        GameObject ReObj = null;

        foreach (ObjectPooled o in ListObjects)
        {
            // Matches by the name of ListObjects[index]'s prefab, so every entry sharing that
            // prefab name is searched, not only the one at index.
            if ((o.ObjectPrefbs).name == (ListObjects[index].ObjectPrefbs).name)
            {
                foreach (GameObject obj in o.ListGameObjectPooleds)
                {
                    if ((obj.gameObject != null) && (obj.activeSelf == false))
                    {
                        ReObj = obj;
                    }
                }
            }
        }
        return ReObj;
    }
}
