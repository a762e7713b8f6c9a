using System;

namespace plug
{
    /// <summary>
    /// The hit points and defences a damageable starts with. Defences are percentages: a physical
    /// defence of 30 takes 30 percent off every physical hit.
    /// </summary>
    [Serializable]
    public class DamageableParameter
    {
        public int Hp;

        public int PDef;

        public int MDef;

        /// <summary>
        /// A floating (flying) damageable is found and hit only by damagers with IsAtkFloat.
        /// </summary>
        public bool IsFloat;

        public DamageableParameter()
        {
        }

        public DamageableParameter(cfg.parameter.DamageableParameter parameter)
        {
            Hp = parameter.Hp;
            PDef = parameter.PDef;
            MDef = parameter.MDef;
            IsFloat = parameter.IsFloat;
        }
    }
}
