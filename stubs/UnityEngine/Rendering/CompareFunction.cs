// Stand-in for Unity's UnityEngine.Rendering.CompareFunction (UnityEngine.CoreModule): the
// stencil and depth test kinds, by Unity's numbers; nothing is drawn.
namespace UnityEngine.Rendering
{
    public enum CompareFunction
    {
        Disabled,
        Never,
        Less,
        Equal,
        LessEqual,
        Greater,
        NotEqual,
        GreaterEqual,
        Always
    }
}
