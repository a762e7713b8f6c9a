/*
 * Manages a hero that dispatches fairy units from other.Fairy toward enemies near the player,
 * around towers, or at an enemy the player is grabbing. SetDamager reads stored skill levels to
 * raise the range, damage and attack speed of the base damager. It also sets star chance, star
 * damage and star type count, then builds a separate StartDamager for stars. OnUpdate first sends
 * the main fairy, then any extra fairies, skipping towers listed in usedTowerPickableKeeper.
 * GetRandomAttack rolls which star type, if any, an attack uses. ComponentInit clears the static
 * fairy slots and enables the hero after 0.2 s.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using plug;
using item;
using game;


namespace hero {
    public class Hero_Fairy : BaseHero
    {
        #region tryValue
        /// <summary>
        /// 額外小精靈量, 在技能時才會用到
        /// </summary>
        public int extraCount = 0;

        /// <summary>
        /// 基本星星量
        /// </summary>
        private int baseStartRate;

        /// <summary>
        /// 額外星星量
        /// </summary>
        private int extraStarRate = 0;

        /// <summary>
        /// 星星攻擊時額外傷害
        /// </summary>
        private int startExtraDamage = 0;

        /// <summary>
        /// Skill levels cached from stored hero data by CheckTalent and read by the fairy searches
        /// and star roll.
        /// </summary>
        private int Skill_1_level = 0;
        private int Skill_2_level = 0;
        private int Skill_3_level = 0;
        /// <summary>
        /// Number of star types, set to 1 in CheckSkill_2 and raised to 2 or 3 at higher skill-2
        /// levels.
        /// </summary>
        private int startTypeCount = 0;

        #endregion

        #region 物件

        #region normal
        /// <summary>
        /// Reads the interval from the damager, so the skill-1 reduction is included.
        /// </summary>
        public float attackInterval => damager.normalCauseDamager.Parameter.AtkInterval;

        /// <summary>
        /// One base fairy plus extraCount.
        /// </summary>
        public int fairyCount => baseCount + extraCount;

        public int baseCount => 1;

        #endregion

        #region StartHero
        /// <summary>
        /// Towers already served; both fairy searches skip keepers in this list.
        /// </summary>
        public List<TowerPickableKeeper> usedTowerPickableKeeper { get; private set; }

        /// <summary>
        /// 星星施放者
        /// </summary>
        public SkillCauseDamager StartDamager { get; private set; }

        /// <summary>
        /// 星星出現機率
        /// </summary>
        public int StarRate => baseStartRate + extraStarRate;

        /// <summary>
        /// 角色是否進入技能
        /// </summary>
        public bool in_Skill_3 { get; set; } = false;

        #endregion

        #region otherRef

        /// <summary>
        /// Read from the player controller each time it is used.
        /// </summary>
        private bool isGrabing => Player.PlayerController.Instance.isGrab;

        #endregion
        #endregion


        #region 小精靈生成

        /// <summary>
        /// The keeper list is created before base initialisation runs. The move skill icon is
        /// hidden and the icons are randomly rotated. The static fairy slots are cleared, so no
        /// fairy reference left in them counts as active.
        /// </summary>
        protected override void ComponentInit()
        {
            usedTowerPickableKeeper = new List<item.TowerPickableKeeper>();

            base.ComponentInit();

            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.MoveSkillIconShow(false);
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.RandomRotaIcon();

            this.DelayExecute(0.2f, () => 
            {
                Enable = true;
            });

            other.Fairy.PlayerBaseFairy = null;
            other.Fairy.PlayerRangeFairy = null;
            other.Fairy.PlayerGrabFairy = null;
            other.Fairy.ExtraFairyList = new List<other.Fairy>();
        }


        /// <summary>
        /// 天賦初始化
        /// </summary>
        private void CheckTalent()
        {
            // Both skill checks adjust tempParameter, so they must run before base.SetDamager
            // reads it.
            CheckSkill_1();

            CheckSkill_2();


            // The skill-3 level is only cached here and read in GetRandomAttack.
            Skill_3_level = global::data.LocalHeroDataDic.GetHeroData(data.Name).skill_Level[2];


            //設定玩家抓取敵人事件
            BaseEvent<SceneEventCenter>.Instance.AddListener< Enemy.BaseEnemy>("PlayerGrabEnemy", PlayerGrabEnemy);
        }

        /// <summary>
        /// Talents run first so the base damager is built from the boosted parameters. The star
        /// damager then takes those parameters with startExtraDamage added to both min and max
        /// attack.
        /// </summary>
        protected override void SetDamager()
        {
            //啟動天賦
            CheckTalent();

            //基本角色攻擊
            base.SetDamager();

            //設定小精靈發射的星星
            DamagerParameter parameter = tempParameter.damagerParameter;

            parameter.MinAtk += startExtraDamage;
            parameter.MaxAtk += startExtraDamage;

            StartDamager = new SkillCauseDamager(parameter);
        }

        /// <summary>
        /// Each level above a threshold stacks with the ones below. For example level 5 applies
        /// Level_1 range, Level_2 damage, Level_3 interval cut, Level_4 range and Level_5 damage. A
        /// level above 5 also unlocks the player-range fairy in the search methods.
        /// </summary>
        private void CheckSkill_1()
        {
            Skill_1_level = global::data.LocalHeroDataDic.GetHeroData(data.Name).skill_Level[0];
            var _data = (other.Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Fairy_1")) as so.Skill_Hero_Fairy_1_Data;

            if (Skill_1_level > 0)
            {
                tempParameter.damagerParameter.AtkRange += _data.Level_1.extraRange;
            }

            if (Skill_1_level > 1)
            {
                tempParameter.damagerParameter.MinAtk += _data.Level_2.ExtraDamageValue;
                tempParameter.damagerParameter.MaxAtk += _data.Level_2.ExtraDamageValue;
            }

            if (Skill_1_level > 2)
            {
                tempParameter.damagerParameter.AtkInterval -= _data.Level_3.extraAtkInterval;
            }

            if (Skill_1_level > 3)
            {
                tempParameter.damagerParameter.AtkRange += _data.Level_4.extraRange;
            }

            if (Skill_1_level > 4)
            {
                tempParameter.damagerParameter.MinAtk += _data.Level_5.ExtraDamageValue;
                tempParameter.damagerParameter.MaxAtk += _data.Level_5.ExtraDamageValue;
            }
        }

        /// <summary>
        /// Defaults are one star type, a rate of 15 and 20 extra damage. Levels above 2 and above 5
        /// each add one type, so a level of 6 gives three types.
        /// </summary>
        private void CheckSkill_2()
        {
            Skill_2_level = global::data.LocalHeroDataDic.GetHeroData(data.Name).skill_Level[1];
            var _data = (other.Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Fairy_2")) as so.Skill_Hero_Fairy_2_Data;
            startTypeCount = 1;
            baseStartRate = 15;
            extraStarRate = 0;
            startExtraDamage = 20;

            if (Skill_2_level > 0)
            {
                startExtraDamage += _data.Level_1.ExtraDamageValue;
            }

            if (Skill_2_level > 1)
            {
                extraStarRate += _data.Level_2.extraRate;
            }

            if (Skill_2_level > 2)
            {
                startTypeCount += 1;
            }

            if (Skill_2_level > 3)
            {
                startExtraDamage += _data.Level_4.ExtraDamageValue;
            }

            if (Skill_2_level > 4)
            {
                extraStarRate += _data.Level_5.extraRate;
            }

            if (Skill_2_level > 5)
            {
                startTypeCount += 1;
            }
        }
        #endregion

        /// <summary>
        /// The chance is 100 when Buff_Hero_Fairy_3 is active and Skill_3_level is above 5, and
        /// StarRate × startTypeCount otherwise. For example, a rate of 15 with 2 types gives a 30%
        /// chance. On success it returns 1 or 2 (Random.Range excludes the upper bound); on failure
        /// it returns 0.
        /// </summary>
        public int GetRandomAttack() =>
            (Extend.RandomBy100Percent(
                buffable.HadUnstackableBuff<buff.Buff_Hero_Fairy_3>() && Skill_3_level > 5 ? 
                100 : StarRate * startTypeCount)) ?
            UnityEngine.Random.Range(1, startTypeCount + 1) : 0;

        /// <summary>
        /// A negative count lowers the extra fairy total.
        /// </summary>
        public void ExtraCountChange(int count) => extraCount += count;

        /// <summary>
        /// 檢查是否有在List內
        /// </summary>
        /// <param name="keeper"></param>
        /// <returns></returns>
        public bool CheckContainKeeper(TowerPickableKeeper keeper) => 
            usedTowerPickableKeeper.Contains(keeper);

        /// <summary>
        /// Skips duplicates, so each keeper appears at most once.
        /// </summary>
        public void AddUsedTowerPickableKeeper(TowerPickableKeeper keeper)
        {
            if (usedTowerPickableKeeper.Contains(keeper))
                return;

            usedTowerPickableKeeper.Add(keeper);
        }

        /// <summary>
        /// Does nothing for a keeper not in the list.
        /// </summary>
        public void RemoveUsedTowerPickableKeeper(TowerPickableKeeper keeper)
        {
            if (!usedTowerPickableKeeper.Contains(keeper))
                return;
            usedTowerPickableKeeper.Remove(keeper);
        }



        /// <summary>
        /// The main fairy is placed before the extras each frame.
        /// </summary>
        protected override void OnUpdate()
        {
            PlayerBaseFairyFind();
            ExtraFairyFind();
        }

        /// <summary>
        /// 玩家抓取敵人時派出小精靈攻擊
        /// 否則對角色及塔範圍內的敵人派出小精靈
        /// </summary>
        protected void PlayerBaseFairyFind()
        {
            //有抓取物件
            if (isGrabing &&
                other.Fairy.PlayerGrabFairy == null)
            {
                other.Fairy.Load().PlayerFairyGrabAttack(Player.PlayerController.Instance.GrabEnemy);

                return;
            }

            // Once a main fairy is out, no further main search runs.
            if (other.Fairy.PlayerBaseFairy != null)
                return;

            //角色範圍內攻擊
            if (other.Fairy.PlayerRangeFairy == null && !isGrabing &&
                Skill_1_level > 5 /*可以跨區射星星*/)
            {
                var damageables = damager.normalCauseDamager.FindAttackTargets(Player.PlayerController.Instance.CenterPos);
                if (damageables.Count > 0)
                {
                    other.Fairy.Load().PlayerFairyRangeAttack(Player.PlayerController.Instance, damageables);
                }
            }

            //找到所有物件找到最佳物件
            if (other.Fairy.PlayerBaseFairy == null)
            {
                // Towers are visited in AllPickableKeepers order; each unused tower with targets
                // gets a Load call until PlayerBaseFairy becomes non-null.
                foreach (var item in TowerPickableKeeper.AllPickableKeepers)
                {
                    //如果沒包含以及有塔存在
                    if(!CheckContainKeeper(item) && item.HadTower)
                    {
                        var damageables = damager.normalCauseDamager.FindAttackTargets(item.pickable.go.CenterPos);
                        if (damageables.Count > 0)
                        {
                            other.Fairy.Load().PlayerFairyTowerAttack(item, damageables);

                            if (other.Fairy.PlayerBaseFairy != null)
                                return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 額外的小精靈會自動搜尋
        /// </summary>
        protected void ExtraFairyFind()
        {
            // Exits when there are no extras or all are already out; with extraCount 2 and one
            // fairy in the list, the search continues.
            if (extraCount <= 0 || other.Fairy.ExtraFairyList.Count >= extraCount)
                return;

            //先找角色
            if (other.Fairy.PlayerRangeFairy == null && Skill_1_level > 5)
            {
                var damageables = damager.normalCauseDamager.FindAttackTargets(Player.PlayerController.Instance.CenterPos);
                if (damageables.Count > 0)
                {
                    other.Fairy.Load().ExtraFairyPlayerRangeAttack(Player.PlayerController.Instance, damageables);
                }
            }


            //找到所有物件找到最佳物件
            if (other.Fairy.ExtraFairyList.Count < extraCount)
            {
                foreach (var item in TowerPickableKeeper.AllPickableKeepers)
                {
                    //如果沒包含以及有塔存在
                    if(!CheckContainKeeper(item) && item.HadTower)
                    {
                        var damageables = damager.normalCauseDamager.FindAttackTargets(item.pickable.go.CenterPos);
                        if (damageables.Count>0)
                        {
                            other.Fairy.Load().ExtraFairyTowerAttack(item, damageables);


                            // Stops once the extra list reaches extraCount; otherwise later towers
                            // may receive more fairies.
                            if (other.Fairy.ExtraFairyList.Count >= extraCount)
                                return;
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Acts only when the event passes null, i.e. no grabbed enemy, and a grab fairy exists;
        /// non-null enemies are ignored here.
        /// </summary>
        private void PlayerGrabEnemy(Enemy.BaseEnemy enemy)
        {
            if (enemy == null && other.Fairy.PlayerGrabFairy != null)
            {
                other.Fairy.PlayerGrabFairy.RemoveMelee();
            }
        }

        #region 動畫

        /// <summary>
        /// Born only slides the skill panel in and calls LockNormalSkill(true); no birth sound or
        /// effect is played here.
        /// </summary>
        public override void AnimatorStateEnter()
        {
            if(heroState == HeroState.Born)
            {
                ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.SkillPanelMove(true);

                skillManager.LockNormalSkill(true);
            }
        }


        /// <summary>
        /// Ranged_Atk and other states fall to default and are left unchanged; skill states and
        /// TeleIn clear duringSkill and return to Idle.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch(heroState)
            {
                case HeroState.Born:
                    duringSkill = false;
                    Enable = true;
                    heroState = HeroState.Idle;
                    break;

                case HeroState.TeleOut:
                    heroState = HeroState.TeleIn;
                    break;

                case HeroState.Skill_1:
                case HeroState.Skill_2:
                case HeroState.Skill_3:
                case HeroState.TeleIn:
                    duringSkill = false;
                    heroState = HeroState.Idle;
                    break;

                default:
                    break;
            }
        }



        #endregion

        /// <summary>
        /// Empty overrides, so no detail is shown or hidden for this hero.
        /// </summary>
        protected override void AsGoShowDetail() { }

        protected override void AsGoHideDetail() { }
    }
}
