using plug;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The hp bar of a bone enemy. Its fill is hpMaskImage, sized to the share of hp left; while
    /// the enemy's bone stands it shows the bone in the bone colour, and once the bone breaks it
    /// shows the enemy's own hp in the base colour (BaseBarColor). It shows and hides as every
    /// world hp bar does.
    /// </summary>
    public class BoneEnemyBoneHpBar : WorldHpBar
    {
        [SerializeField] protected SpriteRenderer hpMaskImage;
        [SerializeField] protected Color boneColor = Color.white;
        [SerializeField] protected Color baseColor = Color.red;

        /// <summary>
        /// Width of the fill at full hp, read before the first change of size.
        /// </summary>
        private float maskWidth = -1;

        protected override float currentProgress
        {
            get => progress;
            set
            {
                progress = value;
                if (maskWidth < 0)
                {
                    maskWidth = hpMaskImage.size.x;
                }
                hpMaskImage.size = new Vector2(value * maskWidth, hpMaskImage.size.y);
            }
        }

        /// <summary>
        /// Shows damageableHandle, in the bone colour when it is the bone.
        /// </summary>
        public virtual void SetCharacter(DamageableHandle damageableHandle, bool hadBone)
        {
            hpMaskImage.color = hadBone ? boneColor : baseColor;
            SetCharacter(damageableHandle);
        }

        /// <summary>
        /// The fill back in the base colour, for the enemy's own hp.
        /// </summary>
        public void BaseBarColor()
        {
            hpMaskImage.color = baseColor;
        }

        public override void SetHpBarSpInvisible(bool isActive)
        {
            base.SetHpBarSpInvisible(isActive);
            hpMaskImage.enabled = isActive;
        }
    }
}
