/*
 * Component that holds an entity's skills, at most one per concrete type, and raises events when
 * skills are added, removed or used. Skills enter through BaseSkill.Init, which calls the public
 * AddSkill. The type- and name-based AddSkill, and GetSkill when the type is missing, create the
 * skill and call Init, which registers it back here. TryToUseSkill checks the CantUseSkill flag
 * and the skill's own IsSkillCanUse before calling UseSkill.
 */
using System;
using System.Collections.Generic;

using plug;

using UnityEngine;
using UnityEngine.Events;

namespace skill {
    /// <summary>
    /// 技能事件
    /// </summary>
    [Serializable]
    public class SkillableEvent : UnityEvent<BaseSkill>
    {
    }

    /// <summary>
    /// 加载技能的组件
    /// </summary>
    public class Skillable : AbstractComponent 
    {
        /// <summary>
        /// When true, every TryToUseSkill call does nothing.
        /// </summary>
        public bool CantUseSkill;
        
        /// <summary>
        /// Keyed by the skill's runtime type, so each class can be present at most once.
        /// </summary>
        private Dictionary<Type, BaseSkill> SkillDic = new Dictionary<Type, BaseSkill>();
        public SkillableEvent OnAddSkill {get; private set;}
        
        public SkillableEvent OnRemoveSkill {get; private set;}
        
        public SkillableEvent OnSkillUse {get; private set;}
        
        public Skillable(other.SceneGo go) : base(go)
        {
            OnAddSkill = new SkillableEvent();
            OnRemoveSkill = new SkillableEvent();
            OnSkillUse = new SkillableEvent();
            
        }

        public override void OnPushGo()
        {
            // Clears the dictionary without raising OnRemoveSkill.
            this.SkillDic.Clear();
        }

        #region 技能获得 
        public bool HadSkill<T>() where T : BaseSkill
        {
            var skillType=typeof(T);
            return this.HadSkill(skillType);
        }
        
        public List<BaseSkill> GetAllSkills() 
        {
            // Returns a copy, so callers can add or remove skills while iterating it.
            return new List<BaseSkill>(SkillDic.Values);
        }

        private bool HadSkill(Type buffType)
        {
            if (this.SkillDic.ContainsKey(buffType))
            {
                return true;
            }

            return false;
        }
        
        //添加新技能
        public BaseSkill AddSkill(BaseSkill skill)
        {
            // Dictionary.Add throws on a second skill of the same type.
            this.SkillDic.Add(skill.GetType(), skill);
            OnAddSkill?.Invoke(skill);
            return skill;
        }
        
        //添加新技能
        private BaseSkill AddSkill(Type type)
        {
            // An existing skill is returned as it is. The type must be non-null, because
            // ContainsKey throws on null.
            if (this.HadSkill(type))
            {
                return this.SkillDic[type];
            }

            // Activator.CreateInstance needs a public parameterless constructor; a type that is
            // not a BaseSkill yields null and is logged.
            var skill = Activator.CreateInstance(type) as BaseSkill;
            if (skill == null)
            {
                Debug.LogError("not a skill type");
                return null;
            }
            // Init registers the skill through the public AddSkill and returns it.
            return skill.Init(this);
        }
        
        //添加新技能
        public T AddSkill<T>() where T : BaseSkill
        {
            var type = typeof(T);
            return this.AddSkill(type) as T;
        }

        //添加新技能
        public BaseSkill AddSkill(string skill)
        {
            // The name is resolved to a type by SkillManager.GetSkillType.
            var type = SkillManager.GetSkillType(skill);
            return this.AddSkill(type);
        }
        #endregion

        #region 技能移除
        public void RemoveSkill(BaseSkill skill)
        {
            // The entry is found by type, so whatever skill is stored under that type is the one
            // removed.
            var skillType = skill.GetType();
            //不存在
            if (!this.HadSkill(skillType))
            {
                return;
            }
            
            // Listeners see the skill while it is still registered.
            OnRemoveSkill?.Invoke(skill);
            this.SkillDic.Remove(skillType);
        }
        
        //移除技能
        private void RemoveSkill(Type type)
        {
            //不存在
            if (!this.HadSkill(type))
            {
                return;
            }
            OnRemoveSkill?.Invoke(SkillDic[type]);
            this.SkillDic.Remove(type);
        }

        //移除技能
        public void RemoveSkill<T>() where T : BaseSkill
        {
            var skillType = typeof(T);
            this.RemoveSkill(skillType);
        }

        #endregion

        #region 技能获取
        public T GetSkill<T>() where T : BaseSkill
        {
            var skillType = typeof(T);
            if (!this.HadSkill(skillType))
            {
                // A missing skill is created and initialised first, so callers get a new instance
                // instead of a failed lookup.
                this.AddSkill<T>();
            }
            return this.SkillDic[skillType] as T;
        }
        #endregion
        

        #region 尝试使用技能
        //使用技能
        private void TryToUseSkill( Type type)
        {
            // Unknown types are ignored; unlike GetSkill, nothing is created.
            if (!SkillDic.ContainsKey(type)) {
                return;
            }
            var skill = this.SkillDic[type];
            this.TryToUseSkill( skill);
        }
        

        //使用技能
        public void TryToUseSkill(BaseSkill skill)
        {
            if (CantUseSkill)
            {
                return;
            }
            // IsSkillCanUse is checked here and UseSkill checks SkillCanUse again; OnSkillUse
            // fires whenever this first check passed.
            if (skill.IsSkillCanUse)
            {
                skill.UseSkill();
                OnSkillUse?.Invoke(skill);
            }
        }

        //使用技能
        public void TryToUseSkill<T>()
        {
            // T has no constraint; a type that is not registered is simply ignored.
            var skillType = typeof(T);
            this.TryToUseSkill(skillType);
        }

        //使用技能
        public void TryToUseSkill( string skill)
        {
            var type = SkillManager.GetSkillType(skill);
            this.TryToUseSkill(type);
        }
        #endregion
    }
}
