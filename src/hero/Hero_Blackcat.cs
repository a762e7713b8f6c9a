/*
 * Controls a hero that fires targeted bullets from randomly chosen shot points and summons a squad
 * of dog or cat soldiers at a flag. ComponentInit sets a base squad size of two, then reads stored
 * skill levels to enlarge the squad and set a cooldown-reduction time. OnUpdate fires when the
 * damager allows, taking shot points in shuffled rounds and sending the bullet after a short
 * delay. It also ticks the soldier spawner once that spawner exists. SummonSoldier creates the
 * flag and spawner on first use, then moves the flag and refills the squad. SwitchSoldier flips
 * the soldier type and refills an existing squad. Both briefly lock spawning and one skill slot.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using game;

namespace hero
{
    public class Hero_BlackCat : BaseHero
    {
        #region 角色資料
        /// <summary>
        /// 子彈初始:巡檢巡邏
        /// </summary>
        [SerializeField] private List<Transform> shotPointList = new List<Transform>();

        /// <summary>
        /// Soldier data used while isDog is true.
        /// </summary>
        [SerializeField] public so.SoldierData dog;

        /// <summary>
        /// Soldier data used while isDog is false.
        /// </summary>
        [SerializeField] public so.SoldierData cat;

        /// <summary>
        /// 技能特效
        /// </summary>
        [SerializeField] private Transform skill_1_Fx;

        /// <summary>
        /// 技能1援護時間(只有1是-1, 其他都是能減輕黑貓共感技能冷卻+3)
        /// </summary>
        protected float increassTime = -1;

        private float reBornCd;

        /// <summary>
        /// Selects dog or cat for squads; ComponentInit sets it to false and SwitchSoldier flips
        /// it.
        /// </summary>
        public bool isDog { get; private set; }


        /// <summary>
        /// Null until the first SummonSoldier, which creates it together with soldierSpawn in the
        /// same block; SwitchSoldier uses that null check to tell whether a squad exists.
        /// </summary>
        private global::item.Flag skill_1_Flag;

        /// <summary>
        /// Squad size: 2 from ComponentInit plus any bonus from Talent_1_Check.
        /// </summary>
        private int maxSoldier;

        /// <summary>
        /// 技能1對應點的生成器
        /// </summary>
        private other.SoldierSpawn soldierSpawn;

        /// <summary>
        /// Shot points left in the current shuffled round; it is refilled from shotPointList once
        /// empty.
        /// </summary>
        Queue<Transform> randomShotPointList = new Queue<Transform>();
        #endregion


        /// <summary>
        /// maxSoldier must be set before the talent checks, because Talent_1_Check adds to it. The
        /// skill range effect stays hidden until the first summon.
        /// </summary>
        protected override void ComponentInit()
        {
            base.ComponentInit();
            maxSoldier = 2;
            isDog = false;

            Talent_1_Check();
            Talent_2_Check();

            skill_1_Fx.gameObject.SetActive(false);
        }

        /// <summary>
        /// 如果技能達到3等時就加內容
        /// </summary>
        private void Talent_1_Check()
        {
            var heroData = global::data.LocalHeroDataDic.GetHeroData(data.Name);
            var skillData = (other.Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_BlackCat_1")) as so.Skill_Hero_BlackCat_1_Data;
            var skillLevel = heroData.skill_Level[0];
            
            // The bonus applies when skill_Level[0] is above 2; for example a value of 3 gives 2 +
            // Level_3.ExtraSoldierCount soldiers.
            if(skillLevel > 2)
            {
                maxSoldier += skillData.Level_3.ExtraSoldierCount;
            }
        }
        /// <summary>
        /// 如果技能達到6等時就加內容
        /// </summary>
        private void Talent_2_Check()
        {
            var heroData = global::data.LocalHeroDataDic.GetHeroData(data.Name);
            var skillData = (other.Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_BlackCat_2")) as so.Skill_Hero_BlackCat_2_Data;
            var skillLevel = heroData.skill_Level[0];

            // Above 5 the Level_6 time is used; otherwise -1, which SpawnRuntimeIncrease treats as
            // off.
            increassTime = skillLevel > 5 ? skillData.Level_6.Time : -1;
        }

        protected override void FaceToTarget()
        {
           
        }

        public override void ChangeHeroFace()
        {
            duringSkill = true;
        }

        protected override void OnUpdate()
        {
            // The bullet call casts damager to ColliderAttackEnemyDamager, so this hero's damager
            // must be of that type.
            if(damager.CanPlayAtkAnim)
            {
                damager.EnterAttackState();

                //取得一支手電筒
                if (randomShotPointList.Count < 1)
                    randomShotPointList = Shuffle.ShuffleListItem(shotPointList);

                // With three shot points, each is used once in shuffled order before any repeats;
                // if shotPointList were empty, the refilled queue would be empty and Dequeue would
                // throw.
                Transform ghostFire = randomShotPointList.Dequeue();

                Hero_Audio_BlackCat.Instance.Hero_BlackCat_AtkFx.PlayClip();

                //開啟貓貓特效
                ghostFire.gameObject.SetActive(true);

                // After 0.62 s the shot point is hidden and the bullet leaves from its position
                // toward damager.targetAttackPos as read at that moment, calling OnBulletHit on
                // hit.
                this.DelayExecute(0.62f, () =>
                {
                    ghostFire.gameObject.SetActive(false);
                    other.Class_Singleton<game.Bullet.BulletManager>.Instance.ShotTargetEnemy<game.Bullet.TargetBullet>(data.BulletData,
                        ghostFire.transform.position, damager.targetAttackPos, (plug.ColliderAttackEnemyDamager)damager, OnBulletHit);
                });

            }

            //soldierSpawn不為0則繼續進行
            if(soldierSpawn!= null)
            {
                // The spawner is ticked from here once SummonSoldier has created it.
                soldierSpawn.Update();
            }

            
        }

        /// <summary>
        /// Cuts the cooldown of skill slot 2 by increassTime, only when Talent_2_Check set it
        /// positive.
        /// </summary>
        public void SpawnRuntimeIncrease()
        {
            if(increassTime > 0)
                skillManager.HeroCdDecrease(2, increassTime);
        }

        /// <summary>
        /// Empty; attacks are driven from OnUpdate instead.
        /// </summary>
        protected override void Attack()
        {

        }

        /// <summary>
        /// After the base behaviour, plays the teleport-out effect flipped to the hero's facing.
        /// </summary>
        protected override void TeleOutStart()
        {
            base.TeleOutStart();
            item.FxPlayer.PlayFx("Fx_Hero_BlackCat_TeleOut", transform.position)
                .FlipX(HeroMoveable.faceDirable.isFaceToRight);
        }

        /// <summary>
        /// An enabled hero teleports (TeleOut); a hero not yet enabled is born at the keeper
        /// instead, with firstMove cleared. In both cases the mark point's hero pickable is
        /// removed.
        /// </summary>
        public override void HeroTeleport(item.TowerPickableKeeper place)
        {
            towerPickableKeeper = place;

            heroState = Enable ? HeroState.TeleOut : HeroState.Born;

            if (heroState == HeroState.Born)
            {
                //出生時會先把第一次走位關掉
                firstMove = false;
            }

            other.Mono_Singleton<game.MarkPoint>.Instance.RemoveHeroPickable();

        }



        /// <summary>
        /// Entering TeleOut switches straight to TeleIn, and entering TeleIn runs both TeleOutStart
        /// and TeleInStart. Skill_3 only plays its sound on entry.
        /// </summary>
        public override void AnimatorStateEnter()
        {
            switch(heroState)
            {
                case HeroState.TeleOut:
                    heroState = HeroState.TeleIn;
                    break;

                case HeroState.TeleIn:
                    TeleOutStart();
                    TeleInStart();
                    break;

                case HeroState.Born:
                    BaseHero_Audio.BaseHeroAudio.HeroBornFx.PlayClip();
                    ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.SkillPanelMove(true);

                    item.FxPlayer.PlayFx("Fx_HeroBorn", towerPickableKeeper.PutPosition - new Vector3(0f, 0.15f));

                    pickable.ImmediatePutDown(towerPickableKeeper);

                    duringSkill = true;
                    break;

                case HeroState.Skill_3:

                    Hero_Audio_BlackCat.Instance.Hero_BlackCat_Skill_3_Fx.PlayClip();
                    break;
            }
        }


        /// <summary>
        /// Born completion enables the hero; skill states and TeleIn clear duringSkill and return
        /// to Idle; TeleOut chains to TeleIn.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch(heroState)
            {
                case HeroState.TeleOut:
                    heroState = HeroState.TeleIn;
                    break;

                case HeroState.Born:
                    Enable = true;
                    duringSkill = false;
                    heroState = HeroState.Idle;
                    break;

                case HeroState.Skill_1:
                case HeroState.Skill_2:
                case HeroState.Skill_3:
                case HeroState.TeleIn:
                    duringSkill = false;
                    heroState = HeroState.Idle;
                    break;
            }
        }

        /// <summary>
        /// The first call creates the flag at the pool position with 30, and a spawner for
        /// maxSoldier whose refill callback reads isDog when it runs, so a later switch changes
        /// what it spawns. Each call then moves the flag, clears it and adds a full squad.
        /// </summary>
        public void SummonSoldier(Vector3 targetPos)
        {
            if(skill_1_Flag == null)
            {
                skill_1_Flag = new global::item.Flag(other.ObjPool.poolPos, 30);
                soldierSpawn = new other.SoldierSpawn(skill_1_Flag, maxSoldier, () =>
                {
                    skill_1_Flag.AddSoldier(isDog ? dog : cat);
                });

            }

            Hero_Audio_BlackCat.Instance.Hero_BlackCat_Skill_1_Fx.PlayClip();

            // Spawning is locked and slot 1 is passed false; both are reverted after 0.5 s.
            soldierSpawn.LockSpawn(true);
            skillManager.LockNormalSkill(1, false);
            this.DelayExecute(0.5f, () =>
            {
                soldierSpawn.LockSpawn(false);
                skillManager.LockNormalSkill(1, true);

            });

            // The flag moves to the point FindClosestPoint returns for targetPos with 3; the old
            // squad is cleared before the new one is added.
            skill_1_Flag.FlagResetPos(global::item.Flag.FindClosestPoint(targetPos, 3));
            skill_1_Flag.SoldierClear();
            skill_1_Flag.AddSoldier(isDog ? dog : cat, maxSoldier);

            if (isDog)
                Hero_Audio_BlackCat.Instance.Hero_BlackCat_Skill_2_Dog_Fx.PlayClip();
            else
                Hero_Audio_BlackCat.Instance.Hero_BlackCat_Skill_2_Cat_Fx.PlayClip();


            item.FxPlayer.PlayFx("Fx_BlackCat_Skill_1_Appear", skill_1_Flag.gatherPoint);

            //技能1待機範圍
            this.DelayExecute(0.54f, () =>
            {
                skill_1_Fx.position = skill_1_Flag.gatherPoint;
                skill_1_Fx.gameObject.SetActive(false);
                skill_1_Fx.gameObject.SetActive(true);
            });
        }

        public void SwitchSoldier()
        {
            // isDog flips even with no flag yet, so the next SummonSoldier uses the new type.
            isDog = !isDog;

            //沒有生成點不動
            if (skill_1_Flag == null)
                return;

            //如果有生成
            if (isDog)
                Hero_Audio_BlackCat.Instance.Hero_BlackCat_Skill_2_Dog_Fx.PlayClip();
            else
                Hero_Audio_BlackCat.Instance.Hero_BlackCat_Skill_2_Cat_Fx.PlayClip();


            // Same lock pattern as SummonSoldier, but on skill slot 0.
            soldierSpawn.LockSpawn(true);
            skillManager.LockNormalSkill(0, false);
            this.DelayExecute(0.5f, () => 
            {
                soldierSpawn.LockSpawn(false);
                skillManager.LockNormalSkill(0, true);
            });

            skill_1_Flag.SoldierClear();
            skill_1_Flag.AddSoldier(isDog ? dog : cat, maxSoldier);
        }

    }
}
