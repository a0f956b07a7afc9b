using UnityEngine;

/// <summary>
/// Keeps the maps of the chosen mode across scenes, so that the play scene's MapController gets
/// them. The first copy is kept; a later one destroys itself.
/// </summary>
public class AllMapLoaded : MonoBehaviour
{
    public static AllMapLoaded instance;

    public GameObject[] _ListAllMap;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void setListAllMap(GameObject[] maps)
    {
        _ListAllMap = maps;
    }
}
