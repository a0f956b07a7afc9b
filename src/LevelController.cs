/*
 * Sets the player's luc force from the stored force level. It uses the LevelUpdate entry at index
 * stored level minus one, and level 0 also maps to index 0.
 */
using Assets.Scripts.Singleton;
using UnityEngine;

[System.Serializable]
public class LevelUpdate
{
    public int Level;
    public float force;
}
public class LevelController : MonoBehaviour
{
    PlayerController _PlayerCtrl;
    public LevelUpdate[] _ListLevelUp = new LevelUpdate[10];
    // Start is called before the first frame update
    void Start()
    {
        _PlayerCtrl = GetComponent<PlayerController>();
        setonStart();
    }
    public void PlayerForceUpdateAdd()
    {
        
        int forceLevel = Singleton<StorageLocal>.Instance.GetLevelForce();
        // Stored 3 reads index 2; stored 1 or 0 both read index 0.
        if (forceLevel > 0)
        {
            forceLevel--;
        }
        // Leaves luc unchanged when the index is past the end of the table.
        if(forceLevel< _ListLevelUp.Length)
        _PlayerCtrl.luc = _ListLevelUp[forceLevel].force;

    }

    public void PlayerForceUpdateSub()
    {

        int forceLevel = Singleton<StorageLocal>.Instance.GetLevelForce();
        // Only acts when the stored level is above 0, so level 0 leaves luc unchanged.
        if (forceLevel > 0)
        {
            forceLevel--;
            _PlayerCtrl.luc = _ListLevelUp[forceLevel].force;
        }
    }

    public void setonStart()
    {
        int forceLevel = Singleton<StorageLocal>.Instance.GetLevelForce();

        if (forceLevel > 0)
        {
            forceLevel--;
        }

        // Indexes without a length check, so the stored level must fit the array.
        if (_ListLevelUp[forceLevel] != null)
        {
            _PlayerCtrl = GetComponent<PlayerController>();
        
            _PlayerCtrl.luc = _ListLevelUp[forceLevel].force;
        }
    }
}
