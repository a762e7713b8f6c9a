namespace data
{
    /// <summary>
    /// The numbers of one hero: the cooldown of its move skill and its damager parameters.
    /// </summary>
    [System.Serializable]
    public class HeroParameter : BaseParameter
    {
        /// <summary>
        /// 行动cd
        /// </summary>
        public float MoveCD;

        public plug.DamagerParameter damagerParameter;

        /// <summary>
        /// Copies only the references, so the new instance shares its damager parameter with this
        /// one.
        /// </summary>
        public HeroParameter CreateParameter()
        {
            return new HeroParameter
            {
                Name = Name,
                MoveCD = MoveCD,
                damagerParameter = damagerParameter
            };
        }
    }
}
