/*
 * Shows a pooled mark that follows an enemy, displays up to five stack pips and deals a skill hit
 * when triggered. Load takes an instance from the pool. Awake reads Alice's second skill level
 * once to set bonus damage and a magic defence reduction, then hides the object. AddToEnemy
 * attaches it, SetState shows the pips, CauseDamage clears them and enables the animator, and
 * Trigger applies the hit with the defence cut in place only for that call. OnPushObj clears pips
 * and target when the object returns to the pool.
 */
using System.Collections.Generic;
using hero;
using so;
using UnityEngine;

namespace other
{
    public class Hero_Alice_Skill2_Trigger : MonoPoolObj
    {
        private static readonly string Name = "Hero_Alice_Skill2_Trigger";
        private static readonly string Path = "Prefab/Other/Items/" + Name;
        
        [SerializeField]
        private plug.DamagerParameter damagerParameter;
        private plug.Damageable enemy;
        private Animator animator;
        private List<GameObject> markList;

        /// <summary>
        /// Reads the enemy's centre while the enemy is alive and keeps the last value afterwards,
        /// so the mark stays at the last known position once the enemy is gone.
        /// </summary>
        private Vector3 targetPos
        {
            get
            {
                if (enemy != null && enemy.isAlive)
                {
                    _targetPos = enemy.go.CenterPos;
                }

                return _targetPos;
            }
        }
        private Vector3 _targetPos;

        private int defRate;
        private Skill_Hero_Alice_2_Data skillData;
        private plug.SkillCauseDamager skillCauseDamager;

        public static Hero_Alice_Skill2_Trigger Load()
        {
            return Mono_Singleton<PoolManager>.Instance.PopObj<Hero_Alice_Skill2_Trigger>(Name, Path);
        }
        

        private void Awake()
        {
            markList = new List<GameObject>();
            animator = GetComponent<Animator>();
            
            // Children Mark_1 to Mark_5 fill markList in order, giving five pips at indices 0 to
            // 4.
            for (int i = 1; i < 6; i++)
            {
                var traMark = transform.Find("Mark_" + i);
                markList.Add(traMark.gameObject);
            }

            skillCauseDamager = new plug.SkillCauseDamager(damagerParameter);
            int level = data.LocalHeroDataDic.GetHeroData(hero.BaseHero.Hero.data.Name).skill_Level[1];
            skillData = Class_Singleton<game.ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Alice_2") as Skill_Hero_Alice_2_Data;
            
            defRate = 0;
            
            // Skill tiers stack. Level 3 and above adds extra damage, and level 6 and above also
            // sets the magic defence reduction. For example, level 4 gets only the damage bonus.
            if (level > 2)
            {
                skillCauseDamager.Atk.ExtraValue += skillData.Level_3.ExtraDamage;
            }

            if (level > 5)
            {
                defRate = skillData.Level_6.MagicDefDownRate;
            }
            // Starts hidden; AddToEnemy is what shows it.
            gameObject.SetActive(false);
        }

        public void AddToEnemy(plug.Damageable damageable)
        {
            enemy = damageable;
            // Turning the object off and on again re-enables it even if it was already active. The
            // animator stays off until CauseDamage.
            gameObject.SetActive(false);
            gameObject.SetActive(true);
            animator.enabled = false;
        }

        public void SetState(int level)
        {
            // Shows the first level pips: level 3 activates indices 0, 1 and 2, and level 0 hides
            // all five.
            for (int i = 0; i < markList.Count; i++)
            {
                markList[i].SetActive(i < level);
            }
        }

        private void Update()
        {
            transform.position = targetPos;
        }

        public void CauseDamage()
        {
            SetState(0);
            animator.enabled = true;
        }

        public void BuffComplete()
        {
            ReleaseObj();
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            SetState(0);
            enemy = null;
        }

        private void Trigger()
        {
            if (enemy == null) return;
            // The reduction is subtracted just before the hit and added back right after, so it
            // affects only this damage call.
            enemy.mDef.ExtraValue -= defRate;
            hero.Hero_Alice.alice.damager.CauseDamage(skillCauseDamager, enemy);
            enemy.mDef.ExtraValue += defRate;
            item.FxPlayer.PlayFx("Fx_Hero_Alice_Skill2_Trigger", enemy.go.CenterPos);
            hero.Hero_Audio_Alice.Instance.Hero_Alice_ExtraDamage_HitFx.PlayClip();
        }
    }
}
