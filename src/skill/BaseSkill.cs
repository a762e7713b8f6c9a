/*
 * Base skill model. A skill registers with its Skillable owner, loads its data by its own type
 * name, and moves between the Ready, Checking, Cooling and Disable states, driven by a TimeThing
 * timer on the owner's game object. Init must run first: it builds the timer and events, registers
 * the skill, then SetUp loads data, creates Cd and calls the DataInit hook. UseSkill runs
 * SkillTakeEffect and then CheckSkillUse, which starts the timer. The timer's start, tick and end
 * listeners move the state to Cooling and back to Ready and raise the three SkillEvents.
 */
using System;
using other;
using UnityEngine;
using UnityEngine.Events;
using data;
using game;
using game.manager;
using hero;
using plug;
using so;

namespace skill
{
    
    /// <summary>
    /// 技能事件
    /// </summary>
    public class SkillEvent : UnityEvent<BaseSkill>
    {
    }
    public abstract class BaseSkill
    {
	    /// <summary>
	    /// Set once in Init; AGOwner and the timer's game object both come from it.
	    /// </summary>
	    protected Skillable Owner;

	    /// <summary>
	    /// The type name is also the key SetUp uses to look up SkillData, so renaming a skill class
	    /// changes which data it gets.
	    /// </summary>
	    public override string ToString() {
		    return GetType().Name;
	    }
	    
        /// <summary>
        /// 技能使用事件
        /// </summary>
        public SkillEvent OnSkillUse { get; private set; }

        /// <summary>
        /// 技能更新
        /// </summary>
        public SkillEvent OnSkillUpdate { get; private set; }

        /// <summary>
        /// 技能完成
        /// </summary>
        public SkillEvent OnSkillComplete { get; private set; }

        /// <summary>
        /// 技能使用者
        /// </summary>
        public ASGo AGOwner => Owner.go;

        /// <summary>
        /// 技能本体
        /// </summary>
        public SkillData skillData { get; private set; }

        /// <summary>
        /// 技能参数
        /// </summary>
        public SkillParameter Parameter => skillData.SkillParameter;

        protected TimeThing timeThing { get; private set; }

        /// <summary>
        /// Reading this while Cd is null, as it is when SetUp found no data, throws.
        /// </summary>
        public virtual float CdValue => Cd.FinalValue;

        /// <summary>
        /// Cd
        /// </summary>
        public buff.EventExtraFloat Cd { get; set; }

        public SkillState skillState { protected set; get; }

        /// <summary>
        /// 技能是否可用
        /// </summary>
        public virtual bool IsSkillCanUse => SkillCanUse;

        /// <summary>
        /// 是否可以释放技能
        /// </summary>
        protected virtual bool SkillCanUse
        {
            get
            {
                // A skill whose owner is inactive is never usable. Checking counts as usable so
                // that a skill in its aiming step can still fire.
                if (AGOwner.IsActive)
                {
                    var fAGOwner = skillState;
                    return fAGOwner == SkillState.Ready || fAGOwner == SkillState.Checking;
                }

                return false;
            }
        }

        protected BaseSkill()
        {
        }

        /// <summary>
        /// 技能初始化添加
        /// </summary>
        public virtual BaseSkill Init(Skillable parent)
        {
            // Order matters. Owner must be set before AGOwner is read for the timer. The events
            // and the Ready state must exist before AddSkill raises OnAddSkill and before SetUp
            // may switch to Disable. AddSkill stores the skill by its concrete type, so a second
            // Init of the same skill type on one owner throws from Dictionary.Add.
            Owner                 = parent;
            timeThing                   = new TimeThing(AGOwner.gameObject);
            timeThing.TimeStartAddListener(TimeStart);
            timeThing.EachTimeAddListener(TimeUpdate);
            timeThing.TimeOverAddListener(TimeOver);
            OnSkillUse                = new SkillEvent();
            OnSkillUpdate             = new SkillEvent();
            OnSkillComplete           = new SkillEvent();
            skillState = SkillState.Ready; //可使用
            Owner.AddSkill(this);
            this.SetUp();
            return this;
        }


        /// <summary>
        /// SetUp
        /// </summary>
        private void SetUp()
        {
            skillData = ResourcesDataManager.Instance.GetSkillData(ToString());
            // When no data matches, the skill stays registered but Disabled, and both Cd creation
            // and DataInit are skipped.
            if (skillData == null)
            {
                skillState = SkillState.Disable;
                return;
            }

            Cd = new buff.EventExtraFloat(Parameter.Cd);
            DataInit();
        }

        /// <summary>
        /// 用于不同子类实例化不同技能
        /// </summary>
        protected virtual void DataInit()
        {
        }

        /// <summary>
        /// Hands the condition and a test for the Disable state to Mono_Extend.WaitJudgeExecute on
        /// the owner, with the parameterless UseSkill as the action.
        /// </summary>
        public virtual void UseSkill(Func<bool> useCondition)
        {
            //技能不可用
            Mono_Extend.WaitJudgeExecute(AGOwner, useCondition, 
                () => this.skillState == SkillState.Disable, UseSkill, null);
        }


        public virtual void UseSkill()
        {
            // SkillCanUse is virtual, so subclasses add conditions here, such as HeroSkill's
            // remaining charges.
            if (!SkillCanUse)
            {
                return;
            }

            // The effect is applied before CheckSkillUse starts the cooldown.
            this.SkillTakeEffect();
            this.CheckSkillUse();
        }

        protected virtual void Checking()
        {
            // Passed as a callback by EnterCheck; subclasses override it, as HeroMove_Skill does
            // to follow the cursor.
            this.skillState = SkillState.Checking;
        }

        /// <summary>
        /// 启用checker 鼠标控制释放技能
        /// </summary>
        public virtual void EnterCheck()
        {
            // The wait on the owner lasts until the state leaves Checking, whoever changes it, and
            // then calls CheckingComplete; Checking is handed along as the last callback.
            skillState = SkillState.Checking;
            Mono_Extend.WaitFixedExecute(AGOwner, 
                () => !(skillState == SkillState.Checking), CheckingComplete, Checking);
        }

        protected virtual void CheckingComplete()
        {
            
        }

        public virtual void CancelSkill()
        {
            // Only a skill in its aiming step is cancelled; in any other state the call does
            // nothing.
            if (skillState == SkillState.Checking)
            {
                skillState = SkillState.Ready;
                Mono_Singleton<SkillChecker>.Instance.QuitCheck();
            }
        }

        protected virtual void SkillTakeEffect()
        {
        }

        /// <summary>
        /// 技能使用
        /// </summary>
        protected virtual void TimeStart()
        {
            // OnSkillUse is raised before the state changes, so its listeners still see the
            // previous state.
            this.OnSkillUse?.Invoke( this);
            skillState = SkillState.Cooling;
        }

        protected virtual void TimeUpdate()
        {
            // Cooling is set again on every tick.
            this.skillState = SkillState.Cooling;
            this.OnSkillUpdate?.Invoke( this);
        }

        private void TimeOver()
        {
            // When the owner is inactive the state stays Cooling and no completion hooks run.
            if(!this.AGOwner.IsActive) {
                return;
            }
            // Ready is set before SkillComplete and OnSkillComplete, so their handlers see the
            // skill as ready.
            this.skillState = SkillState.Ready;
            this.SkillComplete();
            OnSkillComplete?.Invoke(this);
        }

        protected virtual void SkillComplete()
        {
        }


        protected virtual void CheckSkillUse()
        {
            // Both timer arguments are the cooldown here; HeroSkill replaces this step with its
            // charge logic.
            timeThing.InitWaitTime(CdValue, CdValue);
            timeThing.Start();
        }
    }
}
