using System;
using UnityEngine;

namespace other
{
    /// <summary>
    /// 技能瞄準: the mark of a skill being aimed, its icon at the aimed point, shown from
    /// EnterCheck to QuitCheck. It is tinted red while the skill's check says it cannot be used
    /// there.
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]
    public class SkillChecker : Mono_Singleton<SkillChecker>
    {
        private readonly Color canUseColor = Color.white;
        private readonly Color cannotUseColor = new Color(1, 0.3f, 0.3f, 0.6f);

        private SpriteRenderer iconRenderer;
        private Func<bool> canUse;

        /// <summary>
        /// Hidden until a skill aims.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            iconRenderer = GetComponent<SpriteRenderer>();
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Starts aiming with the skill's icon; canUse, when given, tells whether the skill can be
        /// used at the point aimed now (none: anywhere).
        /// </summary>
        public void EnterCheck(Sprite icon, Func<bool> canUse = null)
        {
            gameObject.SetActive(true);
            iconRenderer.sprite = icon;
            this.canUse = canUse;
            UpdateColor();
        }

        /// <summary>
        /// The mark to the cursor.
        /// </summary>
        public void FollowMouse()
        {
            transform.position = GameCursor.worldPosition;
            UpdateColor();
        }

        /// <summary>
        /// The hero's move lands on a cell, so the mark stands on the centre of the cell under
        /// the cursor.
        /// </summary>
        public void HeroMoveSkillFollow()
        {
            transform.position = GameCursor.worldPosition.Point().centerPos;
            UpdateColor();
        }

        public void QuitCheck()
        {
            canUse = null;
            gameObject.SetActive(false);
        }

        private void UpdateColor()
        {
            iconRenderer.color = canUse == null || canUse() ? canUseColor : cannotUseColor;
        }
    }
}
