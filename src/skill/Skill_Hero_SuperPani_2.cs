/*
 * Automatic magic volley for SuperPani. Once loaded, it waits until SkillCanUse holds (a soldier
 * in Idle with an enemy within findRange) and casts itself; each cast waits again for the next.
 * Skill_CauseDamage fires one curved bullet from each of the soldier's direction points, dealing
 * magic damage that ignores defence and stunning each target hit.
 */
using buff;
using data;
using Enemy;
using game.Bullet;
using hero;
using other;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;
using item;
using soldier;

namespace skill
{
    public class Skill_Hero_SuperPani_2 : Skill_Hero_SuperPani<Skill_Hero_SuperPani_2_Data>
    {
        private DamagerSkillParameter damagerSkillParameter;
        private SkillCauseDamager skillCauseDamager;

        private float stunTime = 1f;
        protected float findRange = 8;
        protected float attackRange = 10;
        /// <summary>
        /// Overwritten on every cast with the number of direction points.
        /// </summary>
        public int bulletCount = 10;

        protected override bool SkillCanUse => base.SkillCanUse && tHero.HadSoldier && 
                                               tHero.soldier.soldierState is SoldierState.Idle &&
                                               HadEnemy();

        protected override void LoadThing()
        {
            damagerSkillParameter = skillData.Damager;
            skillCauseDamager = new SkillCauseDamager(damagerSkillParameter.damagerParameter);
            skillCauseDamager.Parameter.IsAtkFloat = true;
            skillCauseDamager.isIgnoreDef = true;
            skillCauseDamager.Parameter.IsMagic = true;
            stunTime = 1;
            // Starts the automatic cast loop; SkillTakeEffect rearms it after each cast.
            tHero.WaitExecute(()=> SkillCanUse,UseSkill);
            
        }

        bool HadEnemy()
        {
            // Uses the smaller findRange, while the volley itself picks targets within the larger
            // attackRange.
            return skillCauseDamager.FindAttackTargets(tHero.soldier.CenterPos, findRange).Count > 0;
        }

        protected override void SkillTakeEffect()
        {
            Hero_Audio_SuperPani.Instance.Hero_SuperPani_Skill_2_Fx.PlayClip();
            tHero.soldier.Skill_2();

            // Bullets are fired 0.35 seconds after the animation starts.
            tHero.DelayExecute(0.35f, Skill_CauseDamage);
            
            tHero.WaitExecute(()=> SkillCanUse,UseSkill);
            
        }

        public void Skill_CauseDamage()
        {
            var list = skillCauseDamager.FindAttackTargets(tHero.soldier.CenterPos, attackRange);

            bulletCount = tHero.soldier.dirPoints.Count;
            // With no targets in range no bullets are fired.
            if (list.Count < 1) return;

            var queue = Shuffle.ShuffleListItem(list);

            // Shuffled passes over all targets are appended until there is one per bullet; two
            // targets and ten points give five passes of two each.
            while (queue.Count < bulletCount)
            {
                var queue1 = Shuffle.ShuffleListItem(list);
                while (queue1.Count > 0)
                {
                    queue.Enqueue(queue1.Dequeue());
                }
            }

            foreach (var pos in tHero.soldier.dirPoints)
            {
              var spawnPos= pos.parent;
              // Each bullet starts at the point's parent, and its curve angle comes from the
              // direction between the point and that parent, minus 90 degrees.
              var angle = GetAngle.Angle(pos.position, spawnPos.position)-90f;
                var sd = queue.Dequeue();
                (BulletManager.Instance.ShotBullet<TargetBullet>(tHero.soldier.bulletData, spawnPos.position,
                    sd.go.CenterPos, sd, tHero.soldier.meleeDamager, skillCauseDamager, OnHit)
                    as bullet.Bullet_Curve).SetCurve(angle);
            }
        }

        protected virtual void OnHit(Bullet bullet, Damageable damageable)
        {
            FxPlayer.PlayFx("Fx_Hero_Witch_Skill_2", damageable.go.CenterPos);
            RootEnemy(damageable);
        }

        void RootEnemy(Damageable enemy)
        {
            // Targets without a StatusContainer are skipped by the null-conditional call.
            enemy.go.GetAbComponent<StatusContainer>()?.AddAbnormal(StateType.Stun, stunTime);
        }
    }
}
