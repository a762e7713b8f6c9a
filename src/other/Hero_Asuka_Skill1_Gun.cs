/*
 * Implements Asuka's first purchasable weapon, a gun that levels from 0 to 7 with coins and fires
 * at up to a talent-set number of enemies in range. SetHero wires it up: it finds the three gun
 * models, applies talent bonuses before building the damager, prepares skill UI slot 0 and
 * subscribes to coin updates. LevelUp spends coins and updates the damage rate, stage, visible
 * models, target count and icon, and it enables the trap at max level. OnUpdate fires when the
 * damager allows it and switches the animation controller between Ranged_Atk and Idle, which
 * starts or stops the looping gun sound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using game.Other;
using so;
using UnityEngine;

namespace other
{
    public class Hero_Asuka_Skill1_Gun : Hero_Asuka_Weapon, IAnimatorController, IPlug
    {
        [SerializeField] 
        private Sprite level1Image;
        [SerializeField] 
        private Sprite level2Image;
        [SerializeField] 
        private Sprite level3Image;
        [SerializeField]
        private List<float> damageRateList = new List<float>() { 0, 1, 2, 3, 4, 5, 6, 7 };
        [SerializeField]
        private Hero_Asuka_Trap trap;
        [SerializeField]
        private plug.DamagerParameter damagerParameter;
        
        private GameObject gun_1;
        private GameObject gun_2;
        private GameObject gun_3;

        public int Stage { get; private set; }
        
        private Vector3 stage_1_pos;
        
        private Vector3 stage_2_pos_1;
        private Vector3 stage_2_pos_2;

        private Vector3 stage_3_pos_1;
        private Vector3 stage_3_pos_2;
        private Vector3 stage_3_pos_3;

        private hero.Hero_Asuka_Gun[] gunList;

        /// <summary>
        /// Target counts used at stages 1 and 2. They stay 1 unless talent level 3 or higher
        /// replaces them.
        /// </summary>
        private int level4TargetCount;
        private int level7TargetCount;
        private int currentTargetCount;


        public int currentLevel { get; private set; }
        public int maxLevel = 7;

        public int coinCost = 120;
        /// <summary>
        /// CanUpgrade adds the max-level check, which CheckCoinEnough does not make.
        /// </summary>
        public bool CanUpgrade => CoinEnough && !isMaxLevel;
        public bool isMaxLevel => currentLevel >= maxLevel;
        public bool CoinEnough => Class_Singleton<game.manager.CoinManager>.Instance.CurrentCoin >= coinCost;

        public plug.Hero_Damager gunDamager { get; private set; }

        private int skillLevel;

        private Asuka_Weapon_AnimController animController;

        public hero.HeroState CurState
        {
            get => animController.CurState;
            set => animController.SetAnim(value);
        }
        
        
        public override void SetHero(hero.Hero_Asuka asuka)
        {
            base.SetHero(asuka);
            
            gun_1 = transform.Find("Gun_Level_1").gameObject;
            gun_2 = transform.Find("Gun_Level_2").gameObject;
            gun_3 = transform.Find("Gun_Level_3").gameObject;
            animController = new Asuka_Weapon_AnimController(this);
            gunList = transform.GetComponents<hero.Hero_Asuka_Gun>();
            
            // ChangeOutLook needs the gun objects found above. Talent_1_Check must run before the
            // DamagerRealize below so the added AtkRange is part of it.
            ChangeOutLook();
            Talent_1_Check();
            
            soldier.DamagerRealize  damageRealize = new soldier.DamagerRealize(asuka, damagerParameter);
            
            currentTargetCount = 1;
            gunDamager = new plug.Hero_Damager(damageRealize,asuka, transform.Find("Check2DRange"));
            
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.GetSkillUi(0).SetPrice(coinCost);
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.GetSkillUi(0).SetLevel(0);
            
            trap.SetHero(asuka);
            
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("LevelCoinUpdate",CoinUpdate);
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("LevelCoinUpdate",CoinUpdate);
        }

        public override void WeaponDisable()
        {
            base.WeaponDisable();
            trap.WeaponDisable();
        }

        private void Talent_1_Check()
        {
            level4TargetCount = 1;
            level7TargetCount = 1;
            skillLevel = data.LocalHeroDataDic.GetHeroData(asuka.data.Name).skill_Level[0];
            Skill_Hero_Asuka_1_Data skillData = Class_Singleton<game.ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Asuka_1") as Skill_Hero_Asuka_1_Data;
            // Talent bonuses stack by level. Skill level 4, for example, applies both coin
            // reductions, the Level_2 range bonus and the new target counts, but not the Level_5
            // range bonus.
            if (skillLevel > 0)
            {
                coinCost -= skillData.Level_1.Coin;
            }

            if (skillLevel > 1)
            {
                damagerParameter.AtkRange += skillData.Level_2.ExtraAtkRange;
            }

            if (skillLevel > 2)
            {
                level4TargetCount = skillData.Level_3.level4ExtraAtkNum;
                level7TargetCount = skillData.Level_3.level7ExtraAtkNum;
            }

            if (skillLevel > 3)
            {
                coinCost -= skillData.Level_4.Coin;
            }

            if (skillLevel > 4)
            {
                damagerParameter.AtkRange += skillData.Level_5.ExtraAtkRange;
            }
        }

        public void LevelUp()
        {
            Sprite sprite = level1Image;
            Class_Singleton<game.manager.CoinManager>.Instance.CoinConsume(coinCost);
            currentLevel++;
            
            // Example: upgrading from level 2 to 3 sets the extra rate to damageRateList[3], which
            // is 3 by default.
            gunDamager.normalCauseDamager.Atk.ExtraRate = damageRateList[currentLevel];

            ChangeOutLook();
            // Levels 1 and 2 are stage 0, levels 3 to 5 are stage 1, and levels 6 and 7 are stage
            // 2. The target count grows only when talent level 3 or higher is present.
            if (currentLevel < 3)
            {
                Stage = 0;
                sprite = level1Image;
                currentTargetCount = 1;
            }
            else if(currentLevel < 6)
            {
                Stage = 1;
                sprite = level2Image;
                currentTargetCount = skillLevel > 2 ? level4TargetCount : 1;
            }
            else
            {
                Stage = 2;
                sprite = level3Image;
                currentTargetCount = skillLevel > 2 ? level7TargetCount :1;
            }

            // The trap turns on only when the last upgrade is bought.
            if (currentLevel == maxLevel)
            {
                trap.WeaponEnable();
            }
            
            hero.Hero_Audio_Asuka.Instance.Hero_Asuka_Upgrade_Fx.PlayClip();
            
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.GetSkillUi(0).ChangeSkillIcon(sprite);
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.GetSkillUi(0).SetLevel(currentLevel);
        }

        private void CoinUpdate(int coin)
        {
            CheckCoinEnough();
        }

        public void CheckCoinEnough()
        {
            ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.GetSkillUi(0).EnableSkill(Class_Singleton<game.manager.CoinManager>.Instance.CurrentCoin >= coinCost);
        }
        
        private void ChangeOutLook()
        {
            gun_1.SetActive(true);
            // The base gun always shows. The second appears from level 3 and the third from level
            // 6, matching the stage thresholds in LevelUp.
            gun_2.SetActive(currentLevel >= 3);
            gun_3.SetActive(currentLevel >= 6);
        }

        protected override void OnUpdate()
        {
            if (gunDamager.CanPlayAtkAnim)
            {
                GunCauseDamage();
            }

            // While attacking, the guns track the first target; once no enemy is being attacked,
            // they rotate back.
            if (CurState == hero.HeroState.Ranged_Atk)
            {
                if (gunDamager.isAttackEnemy)
                {
                    UpdateGunRota();
                }
                else
                {
                    CheckGunComplete();
                }
            }

            // Setting the state every frame keeps the controller in Ranged_Atk exactly while the
            // damager reports an attacked enemy.
            CurState = gunDamager.isAttackEnemy ? hero.HeroState.Ranged_Atk : hero.HeroState.Idle;
        }

        private void GunCauseDamage()
        {
            gunDamager.EnterAttackState();

            // Hits the first currentTargetCount enemies in the damager list, counting down. With 5
            // enemies and a count of 3 it damages indices 2, 1 and 0; with no enemies the loop
            // does not run.
            for (int i = Mathf.Min(gunDamager.Damageables.Count, currentTargetCount) - 1; i >= 0; i--)
            {
                if (gunDamager.Damageables.Count >= i)
                {
                    // The integer Random.Range(1,3) returns 1 or 2, choosing between two attack
                    // effects.
                    item.FxPlayer.PlayFx($"Fx_Machinegun_Attack_{UnityEngine.Random.Range(1,3)}", gunDamager.Damageables[i].go.CenterPos)?.RandomFlipX();
                    gunDamager.NormalCauseDamage(gunDamager.Damageables[i]);
                }
            }
        }
        
        private void UpdateGunRota()
        {
            if (!gunDamager.isAttackEnemy)
            {
                return;
            }
            foreach (var gun in gunList)
            {
                gun.UpdateRota(gunDamager.Damageables[0].go.Center);
            }
        }

        private void CheckGunComplete()
        {
            foreach (var gun in gunList)
            {
                gun.ResumeRota();
            }
        }

        #region Anim

        public void AnimatorStateEnter()
        {
            // The looping gun sound follows the animation state: it starts on Ranged_Atk and stops
            // on Idle.
            switch (CurState)
            {
                case hero.HeroState.Idle:
                    hero.Hero_Audio_Asuka.Instance.Hero_Asuka_Gun_Loop_Fx.StopClip();
                    break;
                case hero.HeroState.Ranged_Atk:
                    hero.Hero_Audio_Asuka.Instance.Hero_Asuka_Gun_Loop_Fx.PlayClip();
                    break;
            }
        }

        public void AnimatorStateComplete()
        {
            
        }

        #endregion
    }
}
