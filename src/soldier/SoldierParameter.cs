/*
 * Serializable bundle of a soldier's name and its damager, damageable and moveable parameters,
 * built from a Soldier_Parameter config entry.
 */
using data;

namespace soldier
{
    [System.Serializable]
    public class SoldierParameter : BaseParameter
    {
        public plug.DamagerParameter damagerParameter;
        public plug.DamageableParameter damageableParameter;
        public plug.MoveableParameter moveableParameter;

        public SoldierParameter(cfg.parameter.Soldier_Parameter parameter)
        {
            Init(parameter);
        }

        public void Init(cfg.parameter.Soldier_Parameter parameter)
        {
            // A null config leaves every field at its default value.
            if (parameter == null)
            {
                return;
            }
            Name = parameter.Name;
            // Each sub-parameter is built anew from the matching part of the config.
            damagerParameter = new plug.DamagerParameter(parameter.DamagerParameter);
            damageableParameter = new plug.DamageableParameter(parameter.DamageableParameter);
            moveableParameter = new plug.MoveableParameter(parameter.MoveableParameter);
        }

        public SoldierParameter()
        {
        }

        /// <summary>
        /// Assigns the name and the three sub-parameter fields to a new instance; nothing is read
        /// from config again.
        /// </summary>
        public SoldierParameter CreateParameter()
        {
            return new SoldierParameter
            {
                Name = Name,
                damagerParameter = damagerParameter,
                damageableParameter = damageableParameter,
                moveableParameter = moveableParameter
            };
        }
    }
}
