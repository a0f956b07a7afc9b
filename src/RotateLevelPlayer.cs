/*
 * Maps the saved rotation upgrade level to an entry of _ListLevelUp and copies that entry's force
 * into PlayerController.speedRotate. Saved level L reads entry L-1, and levels 0 and 1 both read
 * entry 0; a saved 3, for example, reads _ListLevelUp[2].
 */
using Assets.Scripts.Singleton;
using UnityEngine;

/// <summary>
/// Sets the player's rotation speed from the saved rotation upgrade level, as LevelController does
/// for the jump force.
/// </summary>
public class RotateLevelPlayer : MonoBehaviour
{
    PlayerController _PlayerCtrl;
    public LevelUpdate[] _ListLevelUp = new LevelUpdate[10];

    void Start()
    {
        _PlayerCtrl = GetComponent<PlayerController>();
        setonStart();
    }

    public void LevelRotateUpdateAddforce()
    {
        int rotateLevel = Singleton<StorageLocal>.Instance.GetLevelRotate();
        if (rotateLevel > 0)
        {
            rotateLevel--;
        }
        // With ten entries, a saved 11 gives index 10, so this skips the copy and the speed stays
        // unchanged.
        if (rotateLevel < _ListLevelUp.Length)
        _PlayerCtrl.speedRotate = _ListLevelUp[rotateLevel].force;
    }

    public void LevelRotateUpdateSubforce()
    {
        // Reads the same entry as the Add method, but leaves the speed unchanged at saved level 0.
        int rotateLevel = Singleton<StorageLocal>.Instance.GetLevelRotate();
        if (rotateLevel > 0)
        {
            rotateLevel--;
            _PlayerCtrl.speedRotate = _ListLevelUp[rotateLevel].force;
        }
    }

    public void setonStart()
    {
        int rotateLevel = Singleton<StorageLocal>.Instance.GetLevelRotate();

        if (rotateLevel > 0)
        {
            rotateLevel--;
        }

        // A null entry leaves speedRotate as it is.
        if (_ListLevelUp[rotateLevel] != null)
        {
            _PlayerCtrl = GetComponent<PlayerController>();

            _PlayerCtrl.speedRotate = _ListLevelUp[rotateLevel].force;
        }
    }
}
