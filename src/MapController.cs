/*
 * Loads the level stored in StorageLocal by instantiating its prefab from ListMap, which Start
 * replaces with AllMapLoaded's list when that exists. Each load first deactivates every active
 * Platform-tagged object. In killer mode, read once in Awake, it also spawns enemies through the
 * map's MapControlInstantEnemy and refreshes this object's killermode. LoadNextLevel also advances
 * the stored Level and updates per-level lock values.
 */
using Assets.Scripts.Singleton;
using UnityEngine;

public class MapController : MonoBehaviour
{
    //Map
    public GameObject[] ListMap;
    public int Level;
    bool iskillerMode;
    private void Awake()
    {
        iskillerMode = Singleton<StorageLocal>.Instance.iskillerMode;
    }
    void Start()
    {
        if (AllMapLoaded.instance != null)
        {
            ListMap = AllMapLoaded.instance._ListAllMap;
        }

        Level = Singleton<StorageLocal>.Instance.Level;
        LoadLevel(Level);
    }

    public void setonStart()
    {
        int level = Singleton<StorageLocal>.Instance.Level;
        LoadLevel(level);
    }

    //lOAD
    void LoadLevel(int idex)
    {
        Level = idex;
        // An index at or past the end of ListMap loads nothing and leaves the current map in
        // place.
        if (Level < ListMap.Length)
        {
            offAllPlatform();
            GameObject map = Instantiate(ListMap[Level]);
            map.SetActive(true);
            if (iskillerMode)
            {
                map.GetComponent<MapControlInstantEnemy>().setonStart();
                GetComponent<killermode>().setonStart();
            }

        }
    }
    public void LoadNextLevel()
    {
        // Lock values only move forward here: the finished level goes from 1 to 2 and the next one
        // from 0 to 1; any other value is left alone.
        if (Singleton<StorageLocal>.Instance.getLevelLock(Level) == 1)
        {
            Singleton<StorageLocal>.Instance.setLevelLock(Level, 2);
        }
        int level = Singleton<StorageLocal>.Instance.Level;
        Singleton<StorageLocal>.Instance.Level++;
        level = level + 1;
        // level is the new index: a stored Level of 3 becomes 4, so SetOverLevel5(1) is called.
        if (level >= 4)
        {
            Singleton<StorageLocal>.Instance.SetOverLevel5(1);
        }

        if (Singleton<StorageLocal>.Instance.getLevelLock(level) == 0)
        {
            Singleton<StorageLocal>.Instance.setLevelLock(level, 1);
        }
        if (level < ListMap.Length)
        {
            offAllPlatform();
            GameObject map = Instantiate(ListMap[level]);
            map.SetActive(true);
            if (iskillerMode)
            {
                map.GetComponent<MapControlInstantEnemy>().setonStart();
                GetComponent<killermode>().setonStart();
            }
        }
    }
    public void offAllPlatform()
    {
        GameObject[] ListGroundMap = GameObject.FindGameObjectsWithTag("Platform");
        foreach (GameObject e in ListGroundMap)
        {
            e.SetActive(false);
        }
    }
}
