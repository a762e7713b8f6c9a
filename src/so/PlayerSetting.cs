namespace so
{
    /// <summary>
    /// Settings of the player character, loaded from So/GameSetting/PlayerSetting.
    /// </summary>
    public class PlayerSetting : SingletonSo<PlayerSetting>
    {
        /// <summary>
        /// The arc of a throw (a tower or item from the player, a mushroom from the cauldron):
        /// the apex height above the higher end point, and the gravity the Parabola falls by (a
        /// negative value falls back to 9.81).
        /// </summary>
        public float curveHeight;
        public float curveSpeed;
    }
}
