/*
 * Turns raw damage into damage taken after a percentage reduction; the physical and magic branches
 * do the same arithmetic.
 */
using UnityEngine;
using UnityEngine.UI;

namespace other
{
    public class DefThing
    {

        /// <summary>
        /// Negative raw damage is clamped to 0 before the reduction is applied.
        /// </summary>
        public static int GetDamage(int damage, int defRate, bool isMagic)
        {
            damage = damage < 0 ? 0 : damage;

            return isMagic ? GetMagicDmg(damage, defRate) : GetPhyDmg(damage, defRate);
        }
        public static int GetPhyDmg(int damage, int defRate)
        {
            // Passes 100 - defRate to AfterPercent (for example 70 when defRate is 30). The result
            // is clamped to 0 on the next line in case it comes back negative.
            damage = damage.AfterPercent(100 - defRate);

            damage = damage < 0 ? 0 : damage;
            return damage;
        }
        public static int GetMagicDmg(int damage, int defRate)
        {
            damage = damage.AfterPercent(100 - defRate);

            damage = damage < 0 ? 0 : damage;
            return damage;
        }
    }
}
