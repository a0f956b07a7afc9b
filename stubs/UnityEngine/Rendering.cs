// Stand-in for the Unity engine's camera, sprite, animation and particle components. Nothing is drawn or played:
// each holds its values; the camera converts screen points to world points from its orthographic size, and to
// viewport points.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public enum AnimatorUpdateMode
    {
        Normal,
        UnscaledTime
    }

    /// <summary>Plays no clips: it keeps its parameters, and Rebind clears them.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        public AnimatorUpdateMode updateMode;

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        public void Rebind()
        {
            _bools.Clear();
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }
}
