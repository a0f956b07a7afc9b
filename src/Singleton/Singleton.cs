using UnityEngine;

namespace Assets.Scripts.Singleton
{
    /// <summary>
    /// Instance is made on first use: the one in the scene, else a new GameObject carrying T. It is
    /// kept across scene loads; a destroyed instance counts as none.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }
    }
}
