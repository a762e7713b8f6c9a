/*
 * Drops a bomb near a random enemy on a repeating timer once Asuka's missile weapon reaches max
 * level, and stuns everything near the impact. SetHero builds the skill damager and applies the
 * talent cooldown. WeaponEnable starts SkillDelay, which schedules itself again after each drop.
 * The bullet carries the missile weapon's damager from asuka together with this class's skill
 * damager, and OnBulletHit applies the stun.
 */
using System.Collections.Generic;
using Enemy;
using game.Bullet;
using hero;
using so;
using UnityEngine;

namespace other
{
    public class Hero_Asuka_Skill2_Bomb : Hero_Asuka_Weapon
    {
        [SerializeField]
        private BulletData missile_3;
        [SerializeField] 
        private float Cd = 12;
        [SerializeField]
        private plug.DamagerParameter damagerParameter;

        private plug.SkillCauseDamager skillCauseDamager;
        private Vector3 dropPos;
        
        public override void SetHero(Hero_Asuka asuka)
        {
            base.SetHero(asuka);
            skillCauseDamager = new plug.SkillCauseDamager(damagerParameter);
            Talent_2_Check();
        }

        private void Talent_2_Check()
        {
            int level = data.LocalHeroDataDic.GetHeroData(asuka.data.Name).skill_Level[1];
            Skill_Hero_Asuka_2_Data skillData = Class_Singleton<game.ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Asuka_2") as Skill_Hero_Asuka_2_Data;
            // Only talent level 6 and above changes the cooldown; otherwise the serialized Cd is
            // kept.
            if (level > 5)
            {
                Cd = skillData.Level_6.Time;
            }
        }

        public override void WeaponEnable()
        {
            base.WeaponEnable();
            SkillDelay();
        }

        private void SkillDelay()
        {
            // Each cycle waits 3 seconds, then waits until an enemy can be found, drops the bomb,
            // and waits Cd - 3 before the next cycle. With Cd 12, drops are therefore at least 12
            // seconds apart.
            asuka.DelayExecute(3,()=>
            {
                asuka.WaitExecute(() => EnemyManager.Instance.HadCanFindEnemy, () =>
                {
                    // If no random enemy is available even though one can be found, the whole
                    // cycle restarts with a fresh 3-second delay.
                    if (EnemyManager.Instance.randomEnemy == null)
                    {
                        SkillDelay();
                        return;
                    }
                    
                    dropPos = EnemyManager.Instance.randomEnemy.FeetPos;
                    BulletManager.Instance.DropGravityBullet(missile_3,dropPos,asuka.skill_2_Missile.missileDamager,skillCauseDamager, OnBulletHit);
                    item.FxPlayer.PlayFx("Fx_Hero_Asuka_Missle_Warning", dropPos);
                    asuka.DelayExecute(Cd - 3, SkillDelay);
                });
            });
        }

        private void OnBulletHit(Bullet baseBullet, plug.Damageable damageable)
        {
            // Every target within 2.5 units of the bullet receives a stun of 2, but only targets
            // whose go is a BaseCharacter.
            List<plug.Damageable> stunPlList = skillCauseDamager
                .FindAttackTargets(baseBullet.transform.position, 2.5f);
            if (stunPlList.Count == 0) return;
            foreach (var stunPl in stunPlList)
            {
                (stunPl.go as game.BaseCharacter)?.StatusContainer.AddAbnormal(StateType.Stun,2);
            }
        }
    }
}
