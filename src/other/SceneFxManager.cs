namespace other
{
    /// <summary>
    /// 場景特效: the one-shot effects of the level scene that play in one place at a time (the
    /// player landing and picking up, a tower enhanced or blown up), each a SceneFxPlayer child of
    /// this object set in the scene.
    /// </summary>
    public class SceneFxManager : Mono_Singleton<SceneFxManager>
    {
        public SceneFxPlayer Fx_Player_Landing;
        public SceneFxPlayer Fx_Player_PickUp;
        public SceneFxPlayer Fx_Enhance;
        public SceneFxPlayer Fx_Tower_SmallExplode;
        public SceneFxPlayer Fx_Tower_BigExplode;
    }
}
