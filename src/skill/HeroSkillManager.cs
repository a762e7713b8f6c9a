using System;
using System.Collections.Generic;
using hero;
using other;
using so;
using ui;

namespace skill
{
    /// <summary>
    /// The hero's three skills and its move skill: makes them on the hero, binds each to its keys
    /// (HeroSkill_InputAction) and to its slot on the skill bar, and casts them. Skill i (from 1)
    /// of hero data "Hero_X" is the skill type Skill_Hero_X_i; the move skill is the hero's own
    /// "Hero_X_..._Move_Skill" when there is one, else HeroMove_Skill.
    /// </summary>
    public class HeroSkillManager
    {
        private readonly BaseHero hero;

        private readonly List<HeroSkill> skills = new List<HeroSkill>();

        private readonly List<Hero_SkillAction> skillActions = new List<Hero_SkillAction>();

        private readonly HeroSkill moveSkill;

        private readonly Hero_Move_SkillAction moveAction;

        /// <summary>
        /// Every action, the move skill's last.
        /// </summary>
        private IEnumerable<Hero_SkillAction> AllActions
        {
            get
            {
                foreach (var action in skillActions)
                {
                    yield return action;
                }
                yield return moveAction;
            }
        }

        public HeroSkillManager(BaseHero hero)
        {
            this.hero = hero;
            var input = HeroSkill_InputAction.Instance;
            var panel = SingletonPanel<GameUi_HeroSkill_Panel>.Instance;
            panel.SetHero(hero.data);
            for (int i = 0; i < 3; i++)
            {
                var skill = hero.skillable.AddSkill($"Skill_{hero.data.Name}_{i + 1}") as HeroSkill;
                skills.Add(skill);
                var action = new Hero_SkillAction(hero, skill, input.SkillPress(i), input.SkillExecute(i), input.SkillCancel(i));
                skillActions.Add(action);
                panel.AddSkill(i, action);
            }
            moveSkill = hero.skillable.AddSkill(MoveSkillName(hero.data.Name)) as HeroSkill;
            moveAction = new Hero_Move_SkillAction(hero, moveSkill, input.MovePress, input.SkillExecute(3), input.SkillCancel(3));
            panel.SetHeroMoveUi(moveAction);
        }

        /// <summary>
        /// The hero's own move skill type, the one named exactly "Hero_X_Move_Skill" first.
        /// </summary>
        private static string MoveSkillName(string heroName)
        {
            string exact = $"{heroName}_Move_Skill";
            string found = nameof(HeroMove_Skill);
            foreach (Type type in typeof(HeroMove_Skill).Assembly.GetTypes())
            {
                if (type.Namespace != "skill" || !type.IsSubclassOf(typeof(HeroMove_Skill)))
                {
                    continue;
                }
                if (type.Name == exact)
                {
                    return exact;
                }
                if (type.Name.StartsWith(heroName + "_") && type.Name.EndsWith("_Move_Skill"))
                {
                    found = type.Name;
                }
            }
            return found;
        }

        /// <summary>
        /// Skill index (0 to 2).
        /// </summary>
        public HeroSkill GetSkill(int index)
        {
            return skills[index];
        }

        /// <summary>
        /// A skill aims: the others take no input until it is cast or cancelled.
        /// </summary>
        public void DisableOtherSkill(SkillAction skillAction)
        {
            foreach (var action in AllActions)
            {
                if (action != skillAction)
                {
                    action.SkillEnable(false);
                }
            }
        }

        public void EnableOtherSkill(SkillAction skillAction)
        {
            foreach (var action in AllActions)
            {
                if (action != skillAction)
                {
                    action.SkillEnable(true);
                }
            }
        }

        /// <summary>
        /// Turns the input of skill index on or off.
        /// </summary>
        public void LockNormalSkill(int index, bool enable)
        {
            skillActions[index].SkillEnable(enable);
        }

        /// <summary>
        /// Turns the input of the three skills on or off.
        /// </summary>
        public void LockNormalSkill(bool enable)
        {
            foreach (var action in skillActions)
            {
                action.SkillEnable(enable);
            }
        }

        /// <summary>
        /// Casts an aimed skill: the aim's icon goes, the skill takes effect (first, since some
        /// skills ask whether the hero is free to act), the hero turns and plays its animation.
        /// </summary>
        public void PlaySkillAnim(HeroSkill skill)
        {
            Mono_Singleton<SkillChecker>.Instance.QuitCheck();
            skill.UseSkill();
            hero.ChangeHeroFace();
            hero.HeroSkillState(SkillAnimState(skill));
        }

        /// <summary>
        /// Casts a skill that needs no aim.
        /// </summary>
        public void PlayImmediateSkillAnim(HeroSkill skill)
        {
            skill.UseSkill();
            hero.HeroSkillState(SkillAnimState(skill));
        }

        /// <summary>
        /// Moves the hero, then leaves the aim (cursor, MarkPoint, SkillChecker), whether the move
        /// started a cooldown or, as the first move (its birth), none.
        /// </summary>
        public void UseMoveSkill(HeroSkill skill)
        {
            skill.UseSkill();
            skill.CancelSkill();
        }

        private HeroState SkillAnimState(HeroSkill skill)
        {
            return HeroState.Skill_1 + skills.IndexOf(skill);
        }

        /// <summary>
        /// Takes time seconds off the cooldown of skill index.
        /// </summary>
        public void HeroCdDecrease(int index, float time)
        {
            skills[index].HeroCdDecrease(time);
        }

        /// <summary>
        /// Takes time seconds off the cooldowns of the three skills.
        /// </summary>
        public void HeroSkillPassed(float time)
        {
            foreach (var skill in skills)
            {
                skill.HeroCdDecrease(time);
            }
        }

        /// <summary>
        /// Leaves the aiming of any skill.
        /// </summary>
        public void CancelSkill()
        {
            foreach (var action in AllActions)
            {
                if (action.skill.skillState == SkillState.Checking)
                {
                    action.QuitSkillCheck();
                }
            }
        }
    }
}
