// Stand-in for DOTween (DG.Tweening.Plugins.Options, DOTween.dll): the options types that name a
// TweenerCore's kind of value; the game only names them, so they hold nothing.
namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
    }

    public struct NoOptions
    {
    }

    public struct ColorOptions
    {
    }

    public struct VectorOptions
    {
    }
}
