// Stand-in for Unity's UnityEngine.Camera and Screen (UnityEngine.CoreModule): no rendering; the
// camera's position, orthographic size and aspect convert between screen, viewport and world.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float aspect => (float)pixelWidth / pixelHeight;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        /// <summary>The first enabled camera tagged MainCamera in an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in cameras)
                    if (c && c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        internal override void OnEngineActiveChanged(bool active)
        {
            cameras.Remove(this);
            if (active) cameras.Add(this);
        }

        /// <summary>
        /// For a perspective camera this stub takes the half-height at a fixed ten units and
        /// ignores rotation. Unity uses the point's z as the depth and applies the camera's
        /// rotation.
        /// </summary>
        float HalfHeight => orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * 10f;

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float h = HalfHeight, w = h * aspect;
            return new Vector3(p.x + (position.x - 0.5f) * 2f * w, p.y + (position.y - 0.5f) * 2f * h, p.z + position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float h = HalfHeight, w = h * aspect;
            return new Vector3((position.x - p.x) / (2f * w) + 0.5f, (position.y - p.y) / (2f * h) + 0.5f, position.z - p.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
        public Vector3 ViewportToScreenPoint(Vector3 position) => new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));
        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() => $"{width} x {height} @ {refreshRate}Hz";
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1920 by 1080 here, while Unity reports the real window size.
        /// </summary>
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
    }
}
