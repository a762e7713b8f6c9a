// Stand-in for Unity's UnityEngine.Gizmos (UnityEngine.CoreModule): scene-view drawing, which does
// nothing here.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
