using data;
using game;
using item;
using other;
using skill;
using so;
using ui;
using UnityEngine;

namespace hero
{
    /// <summary>
    /// Hero that fights on the road as its soldier, Soldier_Fighter. Its first move brings the
    /// soldier in at the road point chosen; later moves send the soldier there. The soldier's
    /// kills and blocks and skill 2 gather JiYi points (3 at most, 5 from skill 2 level 3), shown on
    /// skill 2's slot, which skills 1 and 3 spend. When the soldier dies the skills rest and the
    /// move skill counts down resumeTime, then the soldier comes back where it fell.
    /// </summary>
    public class Hero_Fighter : Hero_Soldier
    {
        /// <summary>
        /// The fighter hero of the level now.
        /// </summary>
        public static Hero_Fighter hero_Fighter;

        [SerializeField]
        private SoldierData soldierData;

        /// <summary>
        /// Seconds from the soldier's death to its return.
        /// </summary>
        public float resumeTime = 20;

        /// <summary>
        /// The soldier on the road; null before the first move and while it is dead.
        /// </summary>
        public Soldier_Fighter soldier { get; private set; }

        public bool HadSoldier => soldier != null;

        public int JiYiPoint { get; private set; }

        private int maxPoint;

        public bool isMaxPoint => JiYiPoint >= maxPoint;

        private Hero_Fighter_Move_Skill moveSkill;

        private SkillUi pointUi => SingletonPanel<GameUi_HeroSkill_Panel>.Instance.GetSkillUi(1);

        /// <summary>
        /// Before the first move the hero may move while nothing else holds it; afterwards only
        /// while its soldier lives and takes move orders.
        /// </summary>
        public override bool heroCanMove => base.heroCanMove && (HadSoldier ? soldier.CanMove : firstMove);

        protected override void ComponentInit()
        {
            hero_Fighter = this;
            Talent_2_Check();
            base.ComponentInit();
            moveSkill = skillable.GetSkill<Hero_Fighter_Move_Skill>();
            pointUi.InitJiYiPointPanel(maxPoint);
            pointUi.UpdateJiYiPointPanel(JiYiPoint);
        }

        /// <summary>
        /// Skill 2 level 3 raises the points the hero can hold.
        /// </summary>
        private void Talent_2_Check()
        {
            maxPoint = 3;
            int skillLevel = LocalHeroDataDic.GetHeroData(data.Name).skill_Level[1];
            Skill_Hero_Fighter_2_Data skillData = Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Fighter_2") as Skill_Hero_Fighter_2_Data;
            if (skillLevel > 2)
            {
                maxPoint += skillData.Level_3.extraPoint;
            }
        }

        #region 记忆点

        public void AddJiYiPoint(int point)
        {
            JiYiPoint = Mathf.Clamp(JiYiPoint + point, 0, maxPoint);
            pointUi.UpdateJiYiPointPanel(JiYiPoint);
        }

        public void UseJiYiPoint(int point)
        {
            JiYiPoint = Mathf.Clamp(JiYiPoint - point, 0, maxPoint);
            pointUi.UpdateJiYiPointPanel(JiYiPoint);
        }

        #endregion

        #region 士兵

        /// <summary>
        /// The first move: the soldier is born at the road point the move skill chose (the tower
        /// place is not used).
        /// </summary>
        public override void HeroTeleport(TowerPickableKeeper place)
        {
            firstMove = false;
            heroState = HeroState.Born;
            Mono_Singleton<MarkPoint>.Instance.RemoveHeroPickable();
            soldier = Soldier_Fighter.Load_Fighter(soldierData);
            soldier.BornToPoint(moveSkill.TargetPos);
        }

        /// <summary>
        /// The soldier died: the skills rest, the skill bar hides and the move skill counts down to
        /// the soldier's return.
        /// </summary>
        public void HeroDead()
        {
            // Aiming is left while the hero is still enabled, since a disabled hero's skills ignore
            // their cancel.
            skillManager.CancelSkill();
            soldier = null;
            Enable = false;
            SingletonPanel<GameUi_HeroSkill_Panel>.Instance.HeroResume(false);
            moveSkill.RunCd();
            this.DelayExecute(resumeTime, Resume);
        }

        /// <summary>
        /// The soldier comes back where it fell.
        /// </summary>
        private void Resume()
        {
            soldier = Soldier_Fighter.Load_Fighter(soldierData);
            soldier.Resume();
            Enable = true;
            SingletonPanel<GameUi_HeroSkill_Panel>.Instance.HeroResume(true);
        }

        #endregion
    }
}
