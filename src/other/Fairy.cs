using System.Collections.Generic;
using Enemy;
using game;
using hero;
using item;
using plug;
using Player;
using so;
using UnityEngine;

namespace other
{
    /// <summary>
    /// One of the fairy hero's pooled fairies. Each keeps to the job it was sent on: the grab fairy
    /// hits the enemy the player holds until RemoveMelee; the base fairy and the extra fairies
    /// guard a tower place (marked used while they are there) or the player, hitting the enemies
    /// within the hero's attack range of it one after another, and leave once none is left or the
    /// tower is gone. A fairy sits on its target and hits it every attackInterval, either a normal
    /// hit or, by Hero_Fairy.GetRandomAttack, a star of type 1 to 3 through the hero's star
    /// damager: type 2 (skill 2 level 3) and type 3 (level 6) also jump to extraLink more enemies
    /// and quicken the fairy's hits by the level's SpeedRate for its SpeedTime.
    /// </summary>
    public class Fairy : MonoPoolObj
    {
        private static readonly string Name = "Fairy";
        private static readonly string Path = "Prefab/Other/Items/" + Name;

        /// <summary>
        /// The hero's own fairy, guarding a tower place.
        /// </summary>
        public static Fairy PlayerBaseFairy;

        /// <summary>
        /// The fairy guarding the player (skill 1 level 6).
        /// </summary>
        public static Fairy PlayerRangeFairy;

        /// <summary>
        /// The fairy hitting the enemy the player holds.
        /// </summary>
        public static Fairy PlayerGrabFairy;

        /// <summary>
        /// The extra fairies, at most Hero_Fairy.extraCount of them.
        /// </summary>
        public static List<Fairy> ExtraFairyList = new List<Fairy>();

        private Hero_Fairy hero => BaseHero.Hero as Hero_Fairy;

        /// <summary>
        /// The tower place guarded, or null.
        /// </summary>
        private TowerPickableKeeper keeper;

        /// <summary>
        /// What the fairy guards: the tower on keeper or the player; null for the grab fairy.
        /// </summary>
        private ASGo guardGo;

        private BaseEnemy grabEnemy;

        private Damageable target;

        private bool isExtra;

        private float atkTime;

        /// <summary>
        /// Share taken off the attack interval by a speed star, for speedTime seconds.
        /// </summary>
        private float speedRate;

        private float speedTime;

        public static Fairy Load()
        {
            return Mono_Singleton<PoolManager>.Instance.PopObj<Fairy>(Name, Path);
        }

        #region 派遣

        public void PlayerFairyGrabAttack(BaseEnemy enemy)
        {
            PlayerGrabFairy = this;
            grabEnemy = enemy;
            target = enemy.enemyDamageable;
            StartAttack();
        }

        public void PlayerFairyRangeAttack(PlayerController player, List<Damageable> damageables)
        {
            PlayerRangeFairy = this;
            Guard(player, null, damageables);
        }

        public void PlayerFairyTowerAttack(TowerPickableKeeper keeper, List<Damageable> damageables)
        {
            PlayerBaseFairy = this;
            Guard(keeper.pickable.go, keeper, damageables);
        }

        public void ExtraFairyPlayerRangeAttack(PlayerController player, List<Damageable> damageables)
        {
            PlayerRangeFairy = this;
            isExtra = true;
            ExtraFairyList.Add(this);
            Guard(player, null, damageables);
        }

        public void ExtraFairyTowerAttack(TowerPickableKeeper keeper, List<Damageable> damageables)
        {
            isExtra = true;
            ExtraFairyList.Add(this);
            Guard(keeper.pickable.go, keeper, damageables);
        }

        /// <summary>
        /// The player let go of the enemy: the grab fairy leaves.
        /// </summary>
        public void RemoveMelee()
        {
            Leave();
        }

        private void Guard(ASGo go, TowerPickableKeeper keeper, List<Damageable> damageables)
        {
            guardGo = go;
            this.keeper = keeper;
            if (keeper != null)
            {
                hero.AddUsedTowerPickableKeeper(keeper);
            }
            target = damageables[0];
            StartAttack();
        }

        /// <summary>
        /// The first hit lands at once.
        /// </summary>
        private void StartAttack()
        {
            atkTime = 0;
            speedRate = 0;
            speedTime = 0;
            transform.position = target.go.CenterPos;
        }

        #endregion

        #region 攻击

        private void Update()
        {
            // Extra fairies beyond the hero's extra count (its skill ended) leave.
            if (isExtra && ExtraFairyList.Count > hero.extraCount)
            {
                Leave();
                return;
            }

            if (!FindTarget())
            {
                Leave();
                return;
            }

            transform.position = target.go.CenterPos;

            if (speedTime > 0)
            {
                speedTime -= Time.deltaTime;
                if (speedTime <= 0)
                {
                    speedRate = 0;
                }
            }

            atkTime -= Time.deltaTime;
            if (atkTime > 0)
            {
                return;
            }

            atkTime = hero.attackInterval * (1 - speedRate);
            Attack();
        }

        /// <summary>
        /// The grab fairy keeps to the held enemy while it lives. A guard keeps its target while it
        /// lives within the hero's attack range of what it guards, else takes the nearest enemy
        /// there; a guard of a tower place that lost its tower has nothing left.
        /// </summary>
        private bool FindTarget()
        {
            if (grabEnemy != null)
            {
                return grabEnemy.enemyDamageable.isAlive;
            }

            if (keeper != null && !keeper.HadTower)
            {
                return false;
            }

            CauseDamager cause = hero.damager.normalCauseDamager;
            Vector3 guardPos = guardGo.CenterPos;
            if (target != null && target.isAlive &&
                !VectorThing.DisLongerThan(target.go.RealPos, guardPos, cause.FinalAtkRange))
            {
                return true;
            }

            List<Damageable> targets = cause.FindAttackTargets(guardPos);
            target = targets.Count > 0 ? targets[0] : null;
            return target != null;
        }

        private void Attack()
        {
            int starType = hero.GetRandomAttack();
            if (starType == 0)
            {
                hero.damager.NormalCauseDamage(target);
                return;
            }

            StarAttack(starType);
        }

        private void StarAttack(int starType)
        {
            Vector3 pos = target.go.CenterPos;
            FxPlayer.PlayFx("Fx_Hero_Fairy_Star", pos);
            hero.damager.CauseDamage(hero.StartDamager, target);
            if (starType < 2)
            {
                return;
            }

            Skill_Hero_Fairy_2_Data data = Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Fairy_2") as Skill_Hero_Fairy_2_Data;

            // The star jumps on to the enemies nearest the one it hit.
            int link = data.Level_3.extraLink;
            foreach (Damageable damageable in hero.StartDamager.FindAttackTargets(pos))
            {
                if (link <= 0)
                {
                    break;
                }
                if (damageable == target)
                {
                    continue;
                }
                FxPlayer.PlayFx("Fx_Hero_Fairy_Star", damageable.go.CenterPos);
                hero.damager.CauseDamage(hero.StartDamager, damageable);
                link--;
            }

            if (starType == 2)
            {
                speedRate = data.Level_3.ExtraSpeedRate;
                speedTime = data.Level_3.SpeedTime;
            }
            else
            {
                speedRate = data.Level_6.ExtraSpeedRate;
                speedTime = data.Level_6.SpeedTime;
            }
        }

        #endregion

        #region 离开

        /// <summary>
        /// Gives up its job and goes back to the pool.
        /// </summary>
        private void Leave()
        {
            ReleaseObj();
        }

        /// <summary>
        /// Frees whatever slot and tower place the fairy held.
        /// </summary>
        public override void OnPushObj()
        {
            base.OnPushObj();
            if (PlayerBaseFairy == this)
            {
                PlayerBaseFairy = null;
            }
            if (PlayerRangeFairy == this)
            {
                PlayerRangeFairy = null;
            }
            if (PlayerGrabFairy == this)
            {
                PlayerGrabFairy = null;
            }
            ExtraFairyList.Remove(this);
            if (keeper != null)
            {
                hero.RemoveUsedTowerPickableKeeper(keeper);
            }

            keeper = null;
            guardGo = null;
            grabEnemy = null;
            target = null;
            isExtra = false;
        }

        #endregion
    }
}
