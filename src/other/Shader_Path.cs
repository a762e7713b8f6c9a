namespace other
{
    /// <summary>
    /// The Resources paths of the VisualChanger materials, one for each VisualState from Default
    /// (0) to HitEffect (12), in the enum's order.
    /// </summary>
    public static class Shader_Path
    {
        public static readonly string[] shaderPaths =
        {
            "Material/VisualChanger/Default_Material",
            "Material/VisualChanger/Selected_Material",
            "Material/VisualChanger/Stone_Material",
            "Material/VisualChanger/Web_Material",
            "Material/VisualChanger/Outline_Ghost_Material",
            "Material/VisualChanger/Rainbow_Material",
            "Material/VisualChanger/Dark_Material",
            "Material/VisualChanger/Glow_Material",
            "Material/VisualChanger/Tower_Destroy_Material",
            "Material/VisualChanger/Ice_Material",
            "Material/VisualChanger/UIGlowOutline_Material",
            "Material/VisualChanger/Gray_Material",
            "Material/VisualChanger/HitEffect_Material",
        };
    }
}
