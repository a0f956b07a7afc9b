// Stand-in for the ProCamera2D camera plug-in (Com.LuisPedroFonseca.ProCamera2D): only what the game calls.
// It follows the average position of its targets plus OverallOffset and sets the camera's orthographic size.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        public List<Transform> CameraTargets = new List<Transform>();
        public Vector2 OverallOffset;

        /// <summary>
        /// Influences, duration and offset are ignored, so every target counts the same; the
        /// plug-in weighs targets by their influence.
        /// </summary>
        public void AddCameraTarget(Transform targetTransform, float targetInfluenceH = 1f, float targetInfluenceV = 1f, float duration = 0f, Vector2 targetOffset = default(Vector2))
        {
            CameraTargets.Add(targetTransform);
        }

        public void RemoveAllCameraTargets(float duration = 0f)
        {
            CameraTargets.Clear();
        }

        public void Reset(bool centerOnTargets = true, bool resetSize = true, bool resetExtensions = true)
        {
            if (centerOnTargets)
            {
                MoveToTargets();
            }
        }

        /// <summary>
        /// Size changes at once, ignoring duration and ease, where the plug-in animates it.
        /// </summary>
        public void Zoom(float zoomAmount, float duration = 1f, EaseType easeType = EaseType.EaseOut)
        {
            Camera cam = GetComponent<Camera>();
            cam.orthographicSize = cam.orthographicSize + zoomAmount;
        }

        public void UpdateScreenSize(float newSize, float duration = 0f, EaseType easeType = EaseType.EaseOut)
        {
            GetComponent<Camera>().orthographicSize = newSize;
        }

        void LateUpdate()
        {
            MoveToTargets();
        }

        // Average of the live targets plus OverallOffset; z stays.
        void MoveToTargets()
        {
            Vector3 sum = Vector3.zero;
            int count = 0;
            foreach (Transform t in CameraTargets)
            {
                if (t == null)
                {
                    continue;
                }
                sum = sum + t.position;
                count++;
            }
            if (count == 0)
            {
                return;
            }
            Vector3 pos = transform.position;
            transform.position = new Vector3(sum.x / count + OverallOffset.x, sum.y / count + OverallOffset.y, pos.z);
        }
    }
}
