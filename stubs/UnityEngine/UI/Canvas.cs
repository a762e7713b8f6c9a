// Stand-in for Unity's Canvas (UnityEngine.UIModule): keeps its render mode; nothing is drawn.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public sealed class Canvas : Behaviour
    {
        [SerializeField] RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;

        public RenderMode renderMode
        {
            get => m_RenderMode;
            set => m_RenderMode = value;
        }
    }
}
