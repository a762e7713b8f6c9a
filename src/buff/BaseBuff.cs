using data;
using game;
using other;
using plug;
using so;
using UnityEngine;

namespace buff
{
    /// <summary>
    /// A buff on a Buffable, given by buffGiver. Init (from the Buffable's Add) takes a copy of
    /// the BuffData named after the buff's class (SO/Buff) and lets the buff change it
    /// (BuffDataChange); StartBuff applies its groups and starts its time; DestroyBuff takes them
    /// back and drops it from its owner.
    /// The groups of the data: defence (hadDefend: Extra_PDef and Extra_MDef on the owner's
    /// Damageable), attack (hadAtk: Extra_AtkRate on the rate of the owner's normal attack), move
    /// (a MoveBuffParameter Extra_Rate other than 0, in percent on the owner's speed) and damage (a
    /// DamagerBuffParameter MaxAtk above 0: every Frequency seconds the giver's Damager hits the
    /// owner for MinAtk to MaxAtk, magic when isMagic).
    /// The time: a parameter given by SetUp, else the data's groups: the longest Duration, the
    /// shortest Frequency (a group that isOnce ticks once, at its Duration), looping when one
    /// group isLoop. A buff with no time (no data, Duration 0) lasts until it is removed. Starting
    /// a running buff starts its time again.
    /// </summary>
    public abstract class BaseBuff
    {
        public Buffable buffOwner { get; private set; }

        public ASGo AGOwner => buffOwner.go;

        public ASGo buffGiver { get; private set; }

        /// <summary>
        /// This buff's own copy of its data; null when SO/Buff holds none for it.
        /// </summary>
        public BuffData buffData { get; private set; }

        public BuffState buffState { get; private set; } = BuffState.Stop;

        /// <summary>
        /// A buff that is not enabled does not start.
        /// </summary>
        public bool buffEnable { get; protected set; } = true;

        /// <summary>
        /// The time given by SetUp.
        /// </summary>
        protected BaseBuff_Parameter parameter;

        private TimeThing timeThing;
        private bool isLoop;

        private BuffCauseDamager dataCauseDamager;
        private Damageable effectDamageable;
        private Damager effectDamager;
        private Moveable effectMoveable;
        private int appliedPDef;
        private int appliedMDef;
        private float appliedAtkRate;
        private float appliedMoveRate;

        public override string ToString()
        {
            return GetType().Name;
        }

        public BaseBuff Init(Buffable owner, ASGo giver)
        {
            buffOwner = owner;
            buffGiver = giver;
            buffState = BuffState.Stop;
            timeThing = new TimeThing(AGOwner.gameObject);
            timeThing.EachTimeAddListener(EachTimsTakeEffect);
            timeThing.TimeOverAddListener(TimeOver);
            var data = ResourcesDataManager.Instance.GetBuffData(ToString());
            buffData = data != null ? Object.Instantiate(data) : null;
            PlugInit();
            BuffDataChange();
            return this;
        }

        /// <summary>
        /// Gives the buff its time (and, in subclasses, its numbers).
        /// </summary>
        public BaseBuff SetUp(BaseBuff_Parameter parameter)
        {
            this.parameter = parameter;
            BuffDataInit();
            return this;
        }

        /// <summary>
        /// Where a buff finds the component it works on, before BuffDataChange.
        /// </summary>
        protected virtual void PlugInit()
        {
        }

        /// <summary>
        /// Called after Init has taken the data: the buff changes its copy of the data and finds
        /// what it works on.
        /// </summary>
        protected virtual void BuffDataChange()
        {
        }

        /// <summary>
        /// Called by SetUp once the parameter is given.
        /// </summary>
        protected virtual void BuffDataInit()
        {
        }

        protected virtual void CheckBuffEnable()
        {
            buffEnable = true;
        }

        #region 流程

        public void StartBuff()
        {
            if (!buffEnable)
            {
                return;
            }
            if (buffState == BuffState.Running)
            {
                RefreshBuff();
                return;
            }
            buffState = BuffState.Running;
            ApplyData();
            OnStartBuff();
            if (buffState != BuffState.Running)
            {
                return;
            }
            StartTime();
        }

        /// <summary>
        /// Counts the time from 0 again.
        /// </summary>
        public void RefreshBuff()
        {
            timeThing.TimeClear();
        }

        /// <summary>
        /// Ends the buff (its groups taken back, OnStopBuff) and drops it from its owner.
        /// </summary>
        public void DestroyBuff()
        {
            StopBuff();
            RemoveFromOwner();
        }

        /// <summary>
        /// Takes the time again from the parameter or data, for a running buff from 0.
        /// </summary>
        public virtual void ResetParameter()
        {
            if (buffState == BuffState.Running)
            {
                StartTime();
            }
        }

        protected virtual void OnStartBuff()
        {
        }

        protected virtual void OnStopBuff()
        {
        }

        /// <summary>
        /// Every Frequency seconds while running; here the damage group's hit.
        /// </summary>
        protected virtual void EachTimsTakeEffect()
        {
            if (dataCauseDamager == null || effectDamageable == null)
            {
                return;
            }
            var giverDamager = buffGiver != null ? buffGiver.GetAbComponent<Damager>() : null;
            if (giverDamager != null)
            {
                giverDamager.CauseDamage(dataCauseDamager, effectDamageable);
            }
        }

        protected abstract void RemoveFromOwner();

        private void StopBuff()
        {
            if (buffState != BuffState.Running)
            {
                return;
            }
            buffState = BuffState.Stop;
            timeThing.Pause();
            RemoveData();
            OnStopBuff();
        }

        private void TimeOver()
        {
            if (!isLoop)
            {
                DestroyBuff();
            }
        }

        #endregion

        #region 时间

        private void StartTime()
        {
            timeThing.Pause();
            if (!GetTime(out float duration, out float frequency, out isLoop))
            {
                return;
            }
            timeThing.InitWaitTime(duration, frequency > 0 ? frequency : float.MaxValue);
            if (isLoop)
            {
                timeThing.RunLoop();
            }
            else
            {
                timeThing.Start();
            }
        }

        /// <summary>
        /// False when the buff has no time and lasts until removed.
        /// </summary>
        private bool GetTime(out float duration, out float frequency, out bool loop)
        {
            duration = 0;
            frequency = 0;
            loop = false;
            if (parameter != null)
            {
                AddTime(parameter, ref duration, ref frequency, ref loop);
            }
            else if (buffData != null)
            {
                bool any = false;
                if (HadDamagerGroup)
                {
                    AddTime(buffData.DamagerBuffParameter, ref duration, ref frequency, ref loop);
                    any = true;
                }
                if (buffData.hadDefend && buffData.DefendBuffParameter != null)
                {
                    AddTime(buffData.DefendBuffParameter, ref duration, ref frequency, ref loop);
                    any = true;
                }
                if (buffData.hadAtk && buffData.AtkBuffParameter != null)
                {
                    AddTime(buffData.AtkBuffParameter, ref duration, ref frequency, ref loop);
                    any = true;
                }
                if (HadMoveGroup)
                {
                    AddTime(buffData.MoveBuffParameter, ref duration, ref frequency, ref loop);
                    any = true;
                }
                if (!any)
                {
                    AddTime(buffData.DamagerBuffParameter, ref duration, ref frequency, ref loop);
                    AddTime(buffData.DefendBuffParameter, ref duration, ref frequency, ref loop);
                    AddTime(buffData.AtkBuffParameter, ref duration, ref frequency, ref loop);
                    AddTime(buffData.MoveBuffParameter, ref duration, ref frequency, ref loop);
                }
            }
            if (duration <= 0)
            {
                return false;
            }
            if (frequency <= 0)
            {
                frequency = duration;
            }
            return true;
        }

        private static void AddTime(BaseBuff_Parameter time, ref float duration, ref float frequency, ref bool loop)
        {
            if (time == null)
            {
                return;
            }
            float each = time.isOnce ? time.Duration : time.Frequency;
            duration = Mathf.Max(duration, time.Duration);
            if (each > 0 && (frequency <= 0 || each < frequency))
            {
                frequency = each;
            }
            loop |= time.isLoop;
        }

        #endregion

        #region 数据组

        private bool HadDamagerGroup => buffData.DamagerBuffParameter != null && buffData.DamagerBuffParameter.MaxAtk > 0;

        private bool HadMoveGroup => buffData.MoveBuffParameter != null && buffData.MoveBuffParameter.Extra_Rate != 0;

        private void ApplyData()
        {
            if (buffData == null)
            {
                return;
            }
            if (buffData.hadDefend && buffData.DefendBuffParameter != null)
            {
                effectDamageable = AGOwner.GetAbComponent<Damageable>();
                if (effectDamageable != null)
                {
                    appliedPDef = buffData.DefendBuffParameter.Extra_PDef;
                    appliedMDef = buffData.DefendBuffParameter.Extra_MDef;
                    effectDamageable.pDef.ExtraValue += appliedPDef;
                    effectDamageable.mDef.ExtraValue += appliedMDef;
                }
            }
            if (buffData.hadAtk && buffData.AtkBuffParameter != null)
            {
                effectDamager = AGOwner.GetAbComponent<Damager>();
                if (effectDamager != null)
                {
                    appliedAtkRate = buffData.AtkBuffParameter.Extra_AtkRate;
                    effectDamager.normalCauseDamager.Atk.ExtraRate += appliedAtkRate;
                }
            }
            if (HadMoveGroup)
            {
                effectMoveable = AGOwner.GetAbComponent<Moveable>();
                if (effectMoveable != null)
                {
                    appliedMoveRate = buffData.MoveBuffParameter.Extra_Rate.percent();
                    effectMoveable.moveSpeed.ExtraRate += appliedMoveRate;
                }
            }
            if (HadDamagerGroup)
            {
                effectDamageable = AGOwner.GetAbComponent<Damageable>();
                var damage = buffData.DamagerBuffParameter;
                dataCauseDamager = new BuffCauseDamager(new DamagerParameter
                {
                    MinAtk = damage.MinAtk,
                    MaxAtk = damage.MaxAtk,
                    IsMagic = damage.isMagic,
                    IsAtkFloat = true,
                    TagType = TagType.All
                });
            }
        }

        private void RemoveData()
        {
            if (effectDamageable != null)
            {
                effectDamageable.pDef.ExtraValue -= appliedPDef;
                effectDamageable.mDef.ExtraValue -= appliedMDef;
            }
            if (effectDamager != null)
            {
                effectDamager.normalCauseDamager.Atk.ExtraRate -= appliedAtkRate;
            }
            if (effectMoveable != null)
            {
                effectMoveable.moveSpeed.ExtraRate -= appliedMoveRate;
            }
            appliedPDef = 0;
            appliedMDef = 0;
            appliedAtkRate = 0;
            appliedMoveRate = 0;
            effectDamageable = null;
            effectDamager = null;
            effectMoveable = null;
            dataCauseDamager = null;
        }

        #endregion
    }
}
