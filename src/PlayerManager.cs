using UnityEngine;

/// <summary>
/// Makes a fresh player from the prefab at the start point for each new attempt.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public GameObject PlayerPref;
    public Transform StartPoint;

    public GameObject GetNewPlayer()
    {
        GameObject _player = Instantiate(PlayerPref, StartPoint.position, Quaternion.identity);
        _player.SetActive(true);
        return _player;
    }
}
