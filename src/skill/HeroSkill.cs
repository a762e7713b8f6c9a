/*
 * Charge-based hero skill. Each use spends one charge and starts a SkillCd that returns the charge
 * when it ends, while the shared timer drives the UI. Charges and the queue are set in Init before
 * BaseSkill.Init, because that call runs DataInit. SkillCanUse also requires a charge, and three
 * UI events mirror the timer's start, tick and end. RunCd and HeroCdDecrease let outside code
 * spend charges or shorten cooldowns.
 */
using System;
using System.Collections.Generic;
using hero;
using ui;
using UnityEngine;
using UnityEngine.Events;

namespace skill
{
    /// <summary>
    /// 英雄技能 用于计算技能CD
    /// </summary>
    public class HeroSkill : BaseSkill
    {
	    #region 属性
        public class HeroSkillEvent : UnityEvent<HeroSkill>
        {
        };
        /// <summary>
        /// 时间抽象类
        /// </summary>
        protected Queue<SkillCd>       timeQueue;

        protected hero.BaseHero hero;
        
        //可使用次数改变时
        public HeroSkillEvent OnSkillChargeTimesChange { get; private set; }
        
        public HeroSkillEvent HeroSkillUiUse { get; private set; }
        
        public HeroSkillEvent HeroOnSkillUiUpdate { get; private set; }
        
        public HeroSkillEvent HeroOnSkillUiComplete { get; private set; }

        protected override bool SkillCanUse => base.SkillCanUse && CurrentChargeTimes > 0;
        /// <summary>
        /// 技能最大可使用次数
        /// </summary>
        public int MaxChargeTimes { get; protected set; }

        private int currentChargeTimes;
        /// <summary>
        /// 当前技能剩余次数
        /// </summary>
        public int CurrentChargeTimes
        {
            get => currentChargeTimes;
            protected set
            {
                // Clamped to 0..MaxChargeTimes, so surplus returns are dropped: with one charge,
                // CdComplete at 1 stays 1. The change event fires even when the value is
                // unchanged.
                currentChargeTimes = Mathf.Clamp(value, 0, MaxChargeTimes);
                OnSkillChargeTimesChange?.Invoke(this);
            }
        }

        public int TimeQueueCount => timeQueue.Count;

        /// <summary>
        /// True once every charge is spent.
        /// </summary>
        public bool CanUpdateSkill => CurrentChargeTimes == 0;
        public float leftTime
        {
            get
            {
                // Remaining time of the head SkillCd, or 0 when none is queued.
                if (timeQueue.Count > 0)
                {
                    return timeQueue.Peek().time;
                }
                return 0;
            }
        }
        #endregion 
        
        public override BaseSkill Init(Skillable parent)
        {
            OnSkillChargeTimesChange = new HeroSkillEvent();
            HeroSkillUiUse = new HeroSkillEvent();
            HeroOnSkillUiUpdate = new HeroSkillEvent();
            HeroOnSkillUiComplete = new HeroSkillEvent();
            //设置此技能最大使用次数
            MaxChargeTimes = 1;
            CurrentChargeTimes = MaxChargeTimes;
            timeQueue = new Queue<SkillCd>();
            // Runs last because it calls DataInit and registers the skill, and both rely on the
            // fields above.
            return base.Init(parent);
        }

        protected override void DataInit()
        {
	        base.DataInit();
	        hero = AGOwner as hero.BaseHero;
        }

        #region Cd

        protected override void CheckSkillUse()
        {
            // Replaces the base cooldown start, so every use goes through the charge path.
            SkillUse();
        }

        protected override void TimeStart()
        {
            base.TimeStart();
            //英雄Ui技能开始
            HeroSkillUiUse.Invoke(this);
        }

        protected override void TimeUpdate()
        {
            base.TimeUpdate();
            //英雄Ui技能更新
            HeroOnSkillUiUpdate.Invoke(this);
        }

        protected override void SkillComplete()
        {
            //英雄Ui技能完成
            HeroOnSkillUiComplete.Invoke(this);
        }
        #endregion
        
        #region 外部调用
        /// <summary>
        /// Cd 更新
        /// </summary>
        public virtual void RunCd()
        {
            // With charges left, this spends one without applying the skill effect.
            if (CurrentChargeTimes > 0)
            {
                this.SkillUse();
            }
            else
            {
                // The no-charge branch restarts the UI timer and the head SkillCd at the full
                // cooldown. Queue.Peek throws on an empty queue, so a SkillCd must be pending
                // here.
                timeThing.SetRunningTime(0f);
                timeThing.InitWaitTime(CdValue, 0.05f);
                //计时开始
                timeQueue.Peek().SetTime(CdValue);
            }
        }
        #endregion
        #region 内部调用
        private void SkillUse()
        {
            CurrentChargeTimes--;
            // The SkillCd runs 0.05 longer than the cooldown and calls CdComplete to return the
            // charge.
            SkillCd skillCd = new SkillCd(CdValue+0.05f, AGOwner,timeQueue, CdComplete);
            skillCd.Start();
            //Ui显示
            if (CurrentChargeTimes == 0)
            {
                // When the last charge is spent, the UI timer covers the wait for the next charge:
                // the full cooldown with one charge, otherwise the head SkillCd's remaining time.
                // Example: one charge with cooldown 8 gives a timer of 8.
                float time = CdValue;
                if (MaxChargeTimes > 1)
                {
                    time = leftTime;
                }
                    
                timeThing.InitWaitTime(time, 0.05f);
                timeThing.Start();
            }
            else
            {
                // With charges left, a 1-second timer runs; its start and tick listeners set
                // Cooling, which blocks use until it ends.
                timeThing.InitWaitTime(1,0.05f);
                timeThing.Start();
            }
        }
        private void CdComplete(SkillCd skillCd)
        {
            CurrentChargeTimes++;
        }
        public void HeroCdDecrease(float decreaseTimes)
        {
            // The lambda captures decreaseTimes itself, so each step subtracts the head's time
            // before the decrease and later steps get only what is left. For example, 3 against a
            // head of 2 leaves 1. Every step works on the queue head, not on its index.
            Mono_Extend.LoopDelayExecute(AGOwner, 0.1f, timeQueue.Count, (index) =>
            {
                if (decreaseTimes <= 0)
                {
                    return;
                }
                float before = timeQueue.Peek().time;
                timeQueue.Peek().Decrease(decreaseTimes);
                decreaseTimes  -= before;
            });
            // The timer is advanced by decreaseTimes as it stands when this line runs.
            timeThing.RunTimeIncrease(decreaseTimes);
        }

        #endregion
    }
}
