/*
 * Hero teleport skill. Entering the check step marks the hero as pickable, then either opens the
 * skill checker or switches the cursor to the teleport look. Using the skill teleports the hero to
 * the throw range's cursor point. Its cooldown comes from the hero's move cooldown and is cut
 * during the level's preparation phase.
 */
using game;
using game.Other;
using hero;
using other;
using timeline;
using UnityEngine;

namespace skill
{
	public class HeroMove_Skill : HeroSkill
	{
		private Vector3 targetPos;

		/// <summary>
		/// Uses HeroSkill's check without this class's canMove, plus heroCanMove; CanUse below
		/// includes canMove.
		/// </summary>
		public override bool IsSkillCanUse => base.SkillCanUse && this.hero.heroCanMove;

		public bool CanUse => SkillCanUse && this.hero.heroCanMove;

		protected override bool SkillCanUse => base.SkillCanUse && canMove;

		/// <summary>
		/// 根据请求判断hero是否可以移动
		/// </summary>
		/// <returns></returns>
		public virtual bool canMove => hero.HeroMoveable.CanMove && hero.HeroThrowRange.CanPut;

		protected override void DataInit()
		{
			base.DataInit();
			skillData.icon = hero.data.icon_Detail;
			// Replaces the data's cooldown with the hero's move cooldown; the line before
			// overwrites the data's icon with the hero's detail icon.
			Cd.Value = this.hero.tempParameter.MoveCD;
		}

		protected override void SkillTakeEffect()
		{
			this.hero.HeroTeleport(hero.HeroThrowRange.cursorKeeper);
		}

		protected override void CheckSkillUse()
		{
			// A disabled hero skips the cooldown step, so no charge is spent.
			if(!this.hero.Enable) return;
			
			// In the Prepare state the extra value is 1 minus the base, e.g. base 5 gives extra
			// -4; if the final value is their sum, the cooldown is 1.
			Cd.ExtraValue = TimelineManager.Instance.levelState == LevelState.Prepare ?  1 - Cd.Value : 0;
			base.CheckSkillUse();
		}

		public override void EnterCheck()
		{
			base.EnterCheck();
			//当可以使用时，flag显示
			MoveCheck();
		}

		public override void CancelSkill()
		{
			base.CancelSkill();
			//MarkPoint移除pickable
			Mono_Singleton<MarkPoint>.Instance.RemoveHeroPickable();
			// Quits the checker even when the base call did not, since the base only quits from
			// Checking.
			Mono_Singleton<SkillChecker>.Instance.QuitCheck();
			GameCursor.Instance.ChangeCursorState(CursorState.Normal_Idle);
		}

		protected virtual void MoveCheck()
		{
			Mono_Singleton<MarkPoint>.Instance.SetHeroPickable(hero.pickable);

			// Only a first move opens the skill checker with the icon and the placement test.
			if (this.hero.firstMove)
			{
				Mono_Singleton<SkillChecker>.Instance.EnterCheck(skillData.icon, CheckCanUse);
				return;
			}

			GameCursor.Instance.ChangeCursorState(CursorState.Teleport_Idle);
		}

		#region Checking

		/// <summary>
		/// This override does not call the base, so the state is not set to Checking again here.
		/// </summary>
		protected override void Checking()
		{
			Mono_Singleton<SkillChecker>.Instance.HeroMoveSkillFollow();
			//拖拽线条绘制
			targetPos = GameCursor.worldPosition;
		}

		protected virtual bool CheckCanUse()
		{
			return BaseHero.Hero.HeroThrowRange.CanPut;
		}
		#endregion
	}
}
