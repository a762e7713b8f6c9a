/*
 * Implements Asuka's second purchasable weapon, a missile launcher that levels from 0 to 7 and
 * plays bursts of attack animations that launch homing missiles. SetHero builds the animation
 * controller and target list, applies talent bonuses before building the damager, prepares skill
 * UI slot 1, sets up the bomb and subscribes to coin updates. OnUpdate starts a burst when the
 * damager allows it, and each completed attack animation requests another until animTimes runs
 * out. FindEnemy spreads missiles over untargeted enemies first and uses BeforeDie to drop dead
 * ones from its list. Reaching max level enables the bomb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using data;
using game.Bullet;
using game.Other;
using hero;
using plug;
using so;
using UnityEngine;

namespace other
{
    public class Hero_Asuka_Skill2_Missile : Hero_Asuka_Weapon, IAnimatorController, IPlug
    {
        [SerializeField]
        public Hero_Asuka_Skill2_Bomb skill_2_Bomb;
        [SerializeField] 
        private Sprite level1Image;
        [SerializeField] 
        private Sprite level2Image;
        [SerializeField] 
        private Sprite level3Image;
        [SerializeField]
        private FxAudioSourceClip levelUpClip;
        [SerializeField]
        private BulletData missile_1;
        [SerializeField]
        private BulletData missile_2;
        [SerializeField]
        private BulletData missile_3;
        [SerializeField]
        private DamagerParameter damagerParameter;
        
        public int maxLevel = 7;
        public int coinCost = 150;
        public bool isMaxLevel => currentLevel >= maxLevel;
        public bool CanUpgrade => CoinEnough && !isMaxLevel;
        public bool CoinEnough => Class_Singleton<game.manager.CoinManager>.Instance.CurrentCoin >= coinCost;

        /// <summary>
        /// (currentLevel + 1) * 2 gives 2 at level 0 and 16 at level 7.
        /// </summary>
        public int missileTimes => (currentLevel + 1) * 2;
        public int Stage { get; set; }

        /// <summary>
        /// Repeats left in the current burst. OnUpdate only starts a new burst when this is 0.
        /// </summary>
        public int animTimes { get; set; }
        public int currentLevel { get; set; }

        /// <summary>
        /// Enemies already targeted in the current burst; the list is cleared when a burst starts.
        /// </summary>
        private List<Damageable> attackedTargets;
        
        private Asuka_Weapon_AnimController animController;
        
        public HeroState CurState
        {
            get => animController.CurState;
            set => animController.SetAnim(value);
        }
        
        private Transform shotPoint;

        private float cdTime = 20f;
        /// <summary>
        /// Attack intervals for stages 1 and 2. They start as the base AtkInterval and change only
        /// with talent level 3 or higher.
        /// </summary>
        private float level4Interval;
        private float level7Interval;

        public Hero_Damager missileDamager;

        public override void SetHero(Hero_Asuka asuka)
        {
            base.SetHero(asuka);
            animController = new Asuka_Weapon_AnimController(this);
            attackedTargets = new List<Damageable>();
            // Talent_2_Check must run before the DamagerRealize below so the damager is built from
            // the adjusted range.
            Talent_2_Check();

            shotPoint = transform.Find("ShotPoint");
            
            soldier.DamagerRealize damageRealize = new soldier.DamagerRealize(asuka, damagerParameter);
            
            missileDamager = new Hero_Damager(damageRealize,asuka, transform.Find("Check2DRange"));
            
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.GetSkillUi(1).SetPrice(coinCost);
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.GetSkillUi(1).SetLevel(0);

            skill_2_Bomb.SetHero(asuka);
            
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("LevelCoinUpdate",CoinUpdate);
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("LevelCoinUpdate",CoinUpdate);
        }

        private void CoinUpdate(int coin)
        {
            CheckCoinEnough();
        }

        public void CheckCoinEnough()
        {
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.GetSkillUi(1).EnableSkill(Class_Singleton<game.manager.CoinManager>.Instance.CurrentCoin >= coinCost);
        }

        private void Talent_2_Check()
        {
            // Reads the skill level through hero.BaseHero.Hero rather than the asuka field. Tiers
            // stack as in the gun: level 2, for example, gives the Level_1 coin cut and the
            // Level_2 range bonus.
            int level = data.LocalHeroDataDic.GetHeroData(hero.BaseHero.Hero.data.Name).skill_Level[1];
            level4Interval = level7Interval = damagerParameter.AtkInterval;
            Skill_Hero_Asuka_2_Data skillData = Class_Singleton<game.ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Asuka_2") as Skill_Hero_Asuka_2_Data;
            if (level > 0)
            {
                coinCost -= skillData.Level_1.Coin;
            }

            if (level > 1)
            {
                damagerParameter.AtkRange += skillData.Level_2.ExtraAtkRange;
            }

            if (level > 2)
            {
                level4Interval = skillData.Level_3.level4SkillTime;
                level7Interval = skillData.Level_3.level7SkillTime;
            }

            if (level > 3)
            {
                coinCost -= skillData.Level_4.Coin;
            }

            if (level > 4)
            {
                damagerParameter.AtkRange += skillData.Level_5.ExtraAtkRange;
            }
        }

        public override void WeaponDisable()
        {
            base.WeaponDisable();
            skill_2_Bomb.WeaponDisable();
        }

        public void LevelUp()
        {
            Sprite sprite = level1Image;
            Class_Singleton<game.manager.CoinManager>.Instance.CoinConsume(coinCost);
            currentLevel++;
            // Stage thresholds match the gun: levels 1 and 2 are stage 0, levels 3 to 5 are stage
            // 1 with level4Interval, and levels 6 and 7 are stage 2 with level7Interval.
            if(currentLevel < 3)
            {
                Stage = 0;
                sprite = level1Image;
            }
            else if(currentLevel < 6)
            {
                Stage = 1;
                sprite = level2Image;
                missileDamager.normalCauseDamager.Parameter.AtkInterval = level4Interval;
            }
            else
            {
                Stage = 2;
                sprite = level3Image;
                missileDamager.normalCauseDamager.Parameter.AtkInterval = level7Interval;
            }

            if (currentLevel == maxLevel)
            {
                skill_2_Bomb.WeaponEnable();
            }
            
            // Passing the stage, 0 to 2, keeps the controller's three-entry clip arrays in range
            // and selects the matching idle and attack clips.
            animController.SetLevel(Stage);
            
            levelUpClip.PlayClip();
            
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.GetSkillUi(1).ChangeSkillIcon(sprite);
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.GetSkillUi(1).SetLevel(currentLevel);
        }
        
        protected override void OnUpdate()
        {
            // A burst requests the attack animation currentLevel + 1 times, with animTimes
            // counting the repeats left. For example, level 3 gives 3 repeats after the first, 4
            // in all.
            if (missileDamager.CanPlayAtkAnim && animTimes == 0)
            {
                animTimes = currentLevel;
                attackedTargets.Clear();
                CurState = HeroState.Ranged_Atk;
                asuka.SetHeroState(HeroState.Ranged_Atk);
            }
        }

        private Damageable FindEnemy()
        {
            // Prefers the first enemy in sorted order not yet hit this burst. When all have been
            // hit, a random earlier target is reused, and null means nothing can be shot.
            missileDamager.SortEnemy();
            foreach (var enemy in missileDamager.Damageables)
            {
                if (!attackedTargets.Contains(enemy))
                {
                    attackedTargets.Add(enemy);
                    // The before-die hook keeps attackedTargets free of dying enemies, so the
                    // random fallback does not return them.
                    enemy.AddBeforeDieEvent(BeforeDie);
                    return enemy;
                }
            }

            if (attackedTargets.Count >= 1)
            {
                return attackedTargets[UnityEngine.Random.Range(0, attackedTargets.Count)];
            }

            return null;
        }
        
        private void PlayShotAudio()
        {
            hero.Hero_Audio_Asuka.Instance.Hero_Asuka_Missile_ShotFx.PlayClip();
        }

        private void AttackTrigger()
        {
            Attack();
        }
        
        private void Attack()
        {
            Damageable enemy = FindEnemy();

            if (enemy == null)
            {
                return;
            }
            
            Vector3 centerPos = enemy.go.CenterPos;

            // The bullet data follows the stage: missile_1, missile_2 or missile_3.
            if (Stage == 0)
            {
                BulletManager.Instance.ShotBullet<TargetBullet>(missile_1, shotPoint.position, centerPos, enemy, missileDamager);
            }
            else if (Stage == 1)
            {
                BulletManager.Instance.ShotBullet<TargetBullet>(missile_2, shotPoint.position, centerPos, enemy, missileDamager);
            }
            else
            {
                BulletManager.Instance.ShotBullet<TargetBullet>(missile_3, shotPoint.position, centerPos, enemy, missileDamager);
            }
        }
        
        private void BeforeDie(Damageable damageable)
        {
            if (attackedTargets.Contains(damageable))
            {
                damageable.RemoveBeforeDieEvent(BeforeDie);
                attackedTargets.Remove(damageable);
            }
        }
        
        #region Anim
        
        public void AnimatorStateEnter()
        {
            // The damager's attack state begins when the attack animation actually enters, not
            // when OnUpdate requests it.
            if (CurState == HeroState.Ranged_Atk)
            {
                animController.SetAnim(HeroState.Ranged_Atk);
                missileDamager.EnterAttackState();
            }
        }

        public void AnimatorStateComplete()
        {
            if (CurState == HeroState.Ranged_Atk)
            {
                CurState = HeroState.Idle;
                asuka.SetHeroState(HeroState.Idle);
                // Each completion returns to Idle first, then requests Ranged_Atk again while
                // repeats remain.
                if (animTimes > 0)
                {
                    animTimes--;
                    CurState = HeroState.Ranged_Atk;
                    asuka.SetHeroState(HeroState.Ranged_Atk);
                }
            }
        }
        
        #endregion
    }
}
