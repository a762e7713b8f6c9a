// Stand-in for Unity's UnityEngine.Cursor (UnityEngine.CoreModule): there is no system cursor; the
// flag keeps what the game sets.
namespace UnityEngine
{
    public static class Cursor
    {
        static bool shown = true;

        static Cursor()
        {
            Engine.ResetDone += () => shown = true;
        }

        public static bool visible
        {
            get => shown;
            set => shown = value;
        }
    }
}
