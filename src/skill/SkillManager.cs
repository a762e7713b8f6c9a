/*
 * A singleton that maps skill id strings to types in the skill namespace of this assembly and
 * caches each lookup. On init it also subscribes to the scene's enemy spawn event.
 */
using Enemy;
using game.manager;
using hero;
using other;
using so;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Rendering.Universal;
using UnityEngine.Events;

namespace skill
{
    public class SkillManager : Class_Singleton<SkillManager>
    {
        private Dictionary<string, System.Type> skillTypeDic;
        protected override void Init()
        {
            base.Init();
            skillTypeDic = new Dictionary<string, System.Type>();
            BaseEvent<SceneEventCenter>.Instance.AddListener<Enemy.BaseEnemy>
            ("OnEnemySpawn", AddDifficultySkill, false);
        }

        public static System.Type GetSkillType(string skillId)
        {
            if (!Instance.skillTypeDic.ContainsKey(skillId))
            {
                // Example: the id Skill_Hero_Witch_1 resolves to the type
                // skill.Skill_Hero_Witch_1, so an id must match the class name exactly.
                System.Type skillType = typeof(SkillManager).Assembly.GetType($"skill.{skillId}");
                if (skillType != null)
                {
                    Instance.skillTypeDic.Add(skillId, skillType);
                }
                else
                {
                    // An unknown id throws and is not cached, so a later call tries the lookup
                    // again.
                    throw new System.NullReferenceException($"找不到该 {skillId} 类型Skill");
                }
            }
            return Instance.skillTypeDic[skillId];
        }

        private void AddDifficultySkill(BaseEnemy enemy)
        {
            ScriptableObject so = GameManager.LevelScriptObj;
        }

    }
}
