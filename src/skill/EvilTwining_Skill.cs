/*
 * A targeted area-damage skill. While the player aims, the checker icon follows the mouse and the
 * cursor's world position is stored. When the skill takes effect, damage lands at that stored
 * point, and each character it hits gets an unstackable EvilTwining buff from the owner.
 */
using System;
using buff;
using data;
using game;
using hero;
using other;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace skill
{
    [Serializable]
    public class EvilTwining_Skill : Damager_Skill
    {
        private Vector3 targetPos;

        protected override void SkillTakeEffect()
        {
            plug.SkillCauseRangeDamage(skillCauseDamager, targetPos);
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            SkillChecker.Instance.EnterCheck(skillData.icon);
            SkillChecker.Instance.FollowMouse();
            // Captures the cursor on entry, so an effect that fires before any Checking tick still
            // has a current target.
            targetPos = GameCursor.worldPosition;
        }

        protected override void Checking()
        {
            SkillChecker.Instance.FollowMouse();
            targetPos = GameCursor.worldPosition;
        }

        protected override void OnHit(Damageable damageable)
        {
            // Damageables that are not BaseCharacter are still damaged but get no buff.
            BaseCharacter go = damageable.go as BaseCharacter;
            if (go != null)
            {
                Debug.Log(go.name ?? "");
                go.buffable.AddUnstackableBuff<Buff_EvilTwining>(AGOwner).StartBuff();
            }
        }
    }
}
