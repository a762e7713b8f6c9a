// Part of the stand-in's engine: what the start's "show" command prints in place of a screen:
// the active hierarchy, each object with its position and what its components show; a canvas
// that is switched off draws nothing, so what it holds is left out.
using System.Text;

namespace UnityEngine
{
    public static class HostView
    {
        public static string Show()
        {
            var sb = new StringBuilder();
            foreach (GameObject root in Engine.AllRoots())
                if (root.activeInHierarchy && Drawn(root)) Write(root, 0, sb);
            return sb.ToString();
        }

        static void Write(GameObject go, int depth, StringBuilder sb)
        {
            Vector3 p = go.transform.position;
            sb.Append(' ', depth * 2).Append(go.name).Append(' ').Append($"({p.x:0.##}, {p.y:0.##})");
            foreach (Component c in go.components)
            {
                string d = c.Describe();
                if (d != null) sb.Append(' ').Append(d);
            }
            sb.Append('\n');
            foreach (Transform child in go.transform.children)
                if (child.gameObject.activeSelf && Drawn(child.gameObject)) Write(child.gameObject, depth + 1, sb);
        }

        /// <summary>False for an object whose Canvas is switched off: neither it nor what it holds is drawn or clicked.</summary>
        internal static bool Drawn(GameObject go)
        {
            Canvas canvas = go.GetComponent<Canvas>();
            return canvas == null || canvas.enabled;
        }
    }
}
