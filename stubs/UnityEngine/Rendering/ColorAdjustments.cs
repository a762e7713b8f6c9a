// Stand-in for URP's ColorAdjustments override (com.unity.render-pipelines.universal,
// UnityEngine.Rendering.Universal): the colour filter the game fades; nothing is rendered.
namespace UnityEngine.Rendering.Universal
{
    public sealed class ColorAdjustments : VolumeComponent
    {
        public ColorParameter colorFilter = new ColorParameter(Color.white);
    }
}
