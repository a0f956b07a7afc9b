/*
 * Keeps the first component of type T alive across scene loads and destroys the game object of any
 * later duplicate; InitInAwake runs only for the instance that is kept.
 */
using UnityEngine;

namespace DevOne.Patterns
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance;

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = gameObject.GetComponent<T>();
                DontDestroyOnLoad(gameObject);

                InitInAwake();
            }
            else
            {
                if (Instance != gameObject.GetComponent<T>())
                {
                    Destroy(gameObject);
                }
            }
        }

        public abstract void InitInAwake();
    }
}
