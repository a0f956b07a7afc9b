// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _go;

        public GameObject gameObject
        {
            get { return _go; }
        }

        public Transform transform
        {
            get { return _go._transform; }
        }

        public override string name
        {
            get { return _go.name; }
            set { _go.name = value; }
        }

        public string tag
        {
            get { return _go.tag; }
            set { _go.tag = value; }
        }

        public bool CompareTag(string t)
        {
            return _go.tag == t;
        }

        public T GetComponent<T>()
        {
            return _go.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return _go.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return _go.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return _go.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return _go.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    if (this is MonoBehaviour m)
                    {
                        Engine.Refresh(m);
                    }
                }
            }
        }

    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _live;
        internal bool _started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal bool _done;
        internal int _frame;
        internal float _time = float.MinValue;
        internal float _realtime = float.MinValue;
        internal Coroutine _waitFor;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal float _seconds;

        public WaitForSecondsRealtime(float time)
        {
            _seconds = time;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone
        {
            // Always true here, since scenes load at once; Unity's AsyncOperation reports false
            // until loading completes.
            get { return true; }
        }

    }
}
