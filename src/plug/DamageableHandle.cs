using buff;
using ui;
using UnityEngine.Events;

namespace plug
{
    /// <summary>
    /// One pool of hit points with its defences and its world hp bar. A damageable has its base
    /// handle; some have more (a bone enemy's bone), and the one hits go to is the current one.
    /// </summary>
    public class DamageableHandle
    {
        public Damageable damageable { get; }

        /// <summary>
        /// May be null for a character whose prefab has no bar.
        /// </summary>
        public WorldHpBar worldHpBar { get; set; }

        /// <summary>
        /// Physical and magic defence in percent, with extra value and rate from buffs.
        /// </summary>
        public EventExtraInt pDef { get; } = new EventExtraInt(0);

        public EventExtraInt mDef { get; } = new EventExtraInt(0);

        public int FinalPDef => pDef.FinalValue;

        public int FinalMDef => mDef.FinalValue;

        public int MaxHp { get; private set; }

        public int CurHp { get; private set; }

        /// <summary>
        /// The hp before the last change.
        /// </summary>
        public int previousHp { get; private set; }

        public bool isAlive { get; private set; }

        public bool isMaxHp => CurHp >= MaxHp;

        public float HpRate => MaxHp > 0 ? (float)CurHp / MaxHp : 0;

        /// <summary>
        /// Heard after each change of hp.
        /// </summary>
        public UnityAction<DamageableHandle> onHpUpdate;

        public DamageableHandle(Damageable damageable, WorldHpBar worldHpBar)
        {
            this.damageable = damageable;
            this.worldHpBar = worldHpBar;
        }

        /// <summary>
        /// Alive at full hp with these defences, and the bar full.
        /// </summary>
        public void Init(int hp, int pDefValue, int mDefValue)
        {
            MaxHp = hp;
            CurHp = hp;
            previousHp = hp;
            pDef.Value = pDefValue;
            pDef.ExtraValue = 0;
            pDef.ExtraRate = 0;
            mDef.Value = mDefValue;
            mDef.ExtraValue = 0;
            mDef.ExtraRate = 0;
            isAlive = true;
            if (worldHpBar != null)
            {
                worldHpBar.SetCharacter(this);
            }
        }

        /// <summary>
        /// Sets the hp, kept from 0 to MaxHp, and tells the bar and the listeners.
        /// </summary>
        public void SetHp(int hp)
        {
            previousHp = CurHp;
            CurHp = hp < 0 ? 0 : (hp > MaxHp ? MaxHp : hp);
            UpdateHp();
        }

        /// <summary>
        /// Raises the maximum, and the current hp by as much.
        /// </summary>
        public void AddMaxHp(int hp)
        {
            previousHp = CurHp;
            MaxHp += hp;
            CurHp += hp;
            UpdateHp();
        }

        /// <summary>
        /// No hp left: the handle is dead and its bar empties.
        /// </summary>
        public void Dead()
        {
            previousHp = CurHp;
            CurHp = 0;
            isAlive = false;
            if (worldHpBar != null)
            {
                worldHpBar.DamageableDead();
            }
            onHpUpdate?.Invoke(this);
        }

        private void UpdateHp()
        {
            if (worldHpBar != null)
            {
                worldHpBar.UpdateHpBar();
            }
            onHpUpdate?.Invoke(this);
        }
    }
}
