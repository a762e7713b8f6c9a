/*
 * Ranged shadow enemy that immobilises towers. OnPopObj loads a ZombieMageWatch and schedules the
 * first attempt after firstUseCd. UseSkill_1 waits until an eligible tower keeper lies within 5
 * units, then plays the skill sound and enters Skill. SkillTrigger searches again and hands the
 * nearest eligible keeper to the watch, and the lock is released through the watch on death or
 * when the shadow breaks.
 */
using System.Collections.Generic;
using data;
using item;
using tower;
using UnityEngine;
using UnityEngine.Events;

namespace Enemy
{
    public class Map5ZombieMage : RangedEnemy, IShadowEnemy, IPlayerLight
    {
        [SerializeField]
        float firstUseCd = 6;
        [SerializeField]
        float skillCd = 18;
        /// <summary>
        /// Reading this runs FindPickableKeeper, which also overwrites towerPickableKeeper.
        /// </summary>
        bool isSkillCanUse {
            get
            {
                return FindPickableKeeper();
            }
        }

        other.ZombieMageWatch watchLock;

        public EnemyShadow EnemyShadow { get; set; }

        [SerializeField]
        FxAudioSourceClip skill_clip;



        TowerPickableKeeper towerPickableKeeper;



        protected override void ComponentInit()
        {
            base.ComponentInit();
            EnemyShadow = transform.Find("Body").Find("Map_5_Shadow").GetComponent<ZombieMageShadow>();
            EnemyShadow.InitShadow(this);
        }
        protected override void SetAnimator()
        {
            animator = new Map_5_Enemy_AnimController(this);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            this.DelayExecute(firstUseCd, UseSkill_1);
            watchLock = other.ZombieMageWatch.Load();
            EnemyShadow.OnPop();
        }

        /// <summary>
        /// No cooldown is queued here; the next attempt waits for a call to RunSkillCd.
        /// </summary>
        public override void UseSkill_1()
        {
            //延时一会
            this.WaitExecute(() => isSkillCanUse, () =>
            {
                skill_clip.PlayClip();
                enemyState = EnemyState.Skill;
            });
        }
        public void RunSkillCd()
        {
            this.DelayExecute(skillCd, UseSkill_1);
        }
        protected override void SkillTrigger()
        {
            // Searching again at trigger time picks whichever keeper is nearest and still free
            // now, not the one found when the wait ended.
            if (FindPickableKeeper())
            {
                watchLock.LockTower(this, towerPickableKeeper);
            }
        }
        bool FindPickableKeeper()
        {
            List<TowerPickableKeeper> listTowerKeeper = VectorThing.FindCircleAllCollider<TowerPickableKeeper>
                (FeetPos, 5, game.Other.StaticValue.Layer_SceneInteractive);

            // Sorted by distance, so the first keeper that passes the checks is the nearest.
            Extend.SortByDis<TowerPickableKeeper>(listTowerKeeper, FeetPos);
            foreach (var towerKeeper in listTowerKeeper)
            {
                if (towerKeeper.disable)
                {
                    continue;
                }
                if (!towerKeeper.HadTower)
                {
                    continue;
                }
                //已经是被定身的
                if (((BaseTower)towerKeeper.pickable.go).disableCharacter)
                {
                    continue;
                }
                // Stored as a side effect; a false result leaves the previous keeper in place.
                towerPickableKeeper = towerKeeper;
                return true;
            }
            return false;
        }

        public override void OnDie()
        {
            base.OnDie();
            watchLock.ShadowBreak();

        }
        public void ShadowBreak()
        {
            EnemyShadow.ShadowDisappear();
            //黑暗消失！定身取消
            watchLock.ShadowBreak();
        }
        public void ShadowResume()
        {
            EnemyShadow.ShadowResume();
        }
    }
}
