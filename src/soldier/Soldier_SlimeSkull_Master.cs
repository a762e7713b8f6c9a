/*
 * The top slime soldier, whose behaviour depends on the tower form read in
 * Soldier_SlimeSkull_Undergraduate. In form 2, its explosion parameters gain extra attack, and
 * after a delay its death kills the nearest other master slime in range. In form 3, the shot is
 * AoE, the attack range is widened, and the slime becomes a one-shot launcher that fires at its
 * first target and removes itself. DeadTrigger damages every target around its feet and passes
 * each one to OnDeadExpTakeDamage, which subclasses fill.
 */
using game.Bullet;
using item;
using other;
using plug;
using so;
using tool;
using tower;
using UnityEngine;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_SlimeSkull_Master : Soldier_SlimeSkull_Undergraduate
    {
        [SerializeField] BulletData bulletData;
        [SerializeField] SoldierData summonSoldier;
        [SerializeField] FxData shotFx;

        [SerializeField] protected DamagerParameter damagerParameter;
        protected SkillCauseDamager skillCauseDamager;
        
        [SerializeField] protected DamagerParameter shotParameter;
        protected SkillCauseDamager form_3_skillCauseDamager;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            skillCauseDamager = new SkillCauseDamager(damagerParameter);
            form_3_skillCauseDamager = new SkillCauseDamager(shotParameter);
        }
        
        protected override void SetByMode_2()
        {
            // This changes the serialized parameter in place, before ComponentInit builds
            // skillCauseDamager from it. For example, MinAtk 10 and MaxAtk 20 with an extra of 5
            // become 15 and 25.
            damagerParameter.MinAtk += SlimeTowerTalentAttacker.Form_2_ExtraDamage;
            damagerParameter.MaxAtk += SlimeTowerTalentAttacker.Form_2_ExtraDamage;
        }
        
        protected override void SetByMode_3()
        {
            shotParameter.IsAoe = true;
            TempParameter.damagerParameter.AtkRange = SlimeTowerTalentAttacker.Form_3_AtkRange;

        }
        
        protected override void CheckSoldierState()
        {
            if(form==3)
            {
                // In form 3, any damageable held by the damager makes the slime kill itself at
                // once and shoot; otherwise it acts as if idle in flag range.
                if (meleeDamager.Damageables.Count > 0)
                {
                    soldierDamageable.ImiDie();
                    ShotBullet();
                }
                else
                    InFlagRangeAndNotAtk();
            }
            else
                base.CheckSoldierState();
        }
        
        protected override void DeadTrigger()
        {
            foreach (Damageable damageable in skillCauseDamager.FindAttackTargets(FeetPos))
            {
                meleeDamager.CauseDamage(skillCauseDamager, damageable);
                OnDeadExpTakeDamage(damageable);
            }
            ChainReaction();
        }

        private void ChainReaction()
        {
            if(form!=2)
                return;

            // The position is captured now, so the delayed search is centred on where this slime
            // was when it exploded.
            var pos = CenterPos;

            other.Mono_Singleton<GameShowController>.Instance.DelayExecute(SlimeTowerTalentAttacker.Form_2_ExpDelay, () => 
            {

                // Searches within the explosion AtkRange for master slimes under "Soldier", sorted
                // nearest first, and kills only the nearest one that is not this slime.
                var targets = CauseDamager.FindInTargetsParent<Soldier_SlimeSkull_Master>(pos, damagerParameter.AtkRange, "Soldier");
                targets.SortByDis(pos);
                foreach (var item in targets)
                {
                    if (item != this)
                    {
                        item.soldierDamageable.ImiDie();
                        return;
                    }
                }
            });

        }

        protected virtual void OnDeadExpTakeDamage(Damageable damageable)
        {
        }

        private void ShotSlimeBullet()
        {

        }

        private void ShotBullet()
        {
            if(form==3)
            {
                meleeDamager.EnterAttackState();
                var target = meleeDamager.Damageables[0];
                var targetPos = target.go.FeetPos;
                var shotPos = CenterPos;
                // The effect is flipped when the target lies to the left of the shot position.
                item.FxPlayer.PlayFx(shotFx, FeetPos).FlipX(targetPos.x - shotPos.x < 0);
                
                
                // The bullet leaves 0.32 s later, after this soldier has already removed itself
                // below, and it uses the target and positions captured above.
                other.Mono_Singleton<GameShowController>.Instance.DelayExecute(0.32f, () =>
                {
                    Class_Singleton<game.Bullet.BulletManager>.Instance.ShotSkillBullet<TargetBullet>(bulletData, shotPos, targetPos, target, meleeDamager, form_3_skillCauseDamager, OnBulletHit)
                        .AddBulletComplete(OnBulletComplete);
                }); 
                DieWithOutDeadAnim();
            }
        }

        private void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            OnDeadExpTakeDamage(damageable);
        }

        private void OnBulletComplete(Bullet bullet)
        {
            // The bullet's end position becomes a new Flag built from the summonSoldier data.
            new Flag(bullet.transform.position, summonSoldier, 0f);
        }
    }
}
