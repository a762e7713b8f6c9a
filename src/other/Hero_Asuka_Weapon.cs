using hero;
using UnityEngine;

namespace other
{
    /// <summary>
    /// One of Asuka's weapons, a child of her prefab (gun, missiles, bomb, trap, laser). SetHero ties
    /// it to her; once WeaponEnable has run (after her birth, or at the level that arms it) it runs
    /// OnUpdate every fixed step while she is neither disabled nor pooled, until WeaponDisable.
    /// </summary>
    public class Hero_Asuka_Weapon : MonoBehaviour
    {
        protected Hero_Asuka asuka;

        protected bool isWeaponEnable;

        public virtual void SetHero(Hero_Asuka asuka)
        {
            this.asuka = asuka;
            isWeaponEnable = false;
        }

        public virtual void WeaponEnable()
        {
            isWeaponEnable = true;
        }

        public virtual void WeaponDisable()
        {
            isWeaponEnable = false;
        }

        private void FixedUpdate()
        {
            if (!isWeaponEnable || asuka.disableCharacter || asuka.isInPool) return;
            OnUpdate();
        }

        protected virtual void OnUpdate()
        {
        }
    }
}
