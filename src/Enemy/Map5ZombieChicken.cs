/*
 * Shadow infantry enemy that can sink out of sight. ComponentInit finds the Map_5_Shadow child,
 * caches the body and shadow sprite renderers and links the shadow to this enemy. ShadowBreak and
 * ShadowResume forward to that shadow, and EnemySink hides the death effect and ground shadow and
 * makes both sprites visible only inside a sprite mask. OnPopObj undoes each of those settings.
 */
using UnityEngine;
using data;

namespace Enemy
{
    public class Map5ZombieChicken : InfantryEnemy, IShadowEnemySink, IPlayerLight
    {
        public BaseEnemy SinkEnemy => this;

        public EnemyShadow EnemyShadow { get; set; }

        SpriteRenderer bodySp;
        SpriteRenderer shadowSp;

        public float sinkHeight => 0.95f;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            EnemyShadow = transform.Find("Body").Find("Map_5_Shadow")
                .GetComponent<ZombieChickenShadow>();
            bodySp = transform.Find("Body").GetComponent<SpriteRenderer>();
            shadowSp = EnemyShadow.transform.Find("Body").GetComponent<SpriteRenderer>();
            EnemyShadow.InitShadow(this);
        }
        protected override void SetAnimator()
        {
            animator = new Map_5_Enemy_AnimController(this);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            EnemyShadow.OnPop();
            // Without this reset, a sunk enemy would stay clipped by the mask.
            bodySp.maskInteraction = SpriteMaskInteraction.None;
            shadowSp.maskInteraction = SpriteMaskInteraction.None;
            bodySize.DisableDeadFx(false);
            bodySize.SetShadow(true);
        }
        public void ShadowBreak()
        {
            EnemyShadow.ShadowDisappear();
        }
        public void ShadowResume()
        {
            EnemyShadow.ShadowResume();
        }

        public void EnemySink()
        {
            bodySize.DisableDeadFx(true);
            bodySize.SetShadow(false);
            bodySp.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
            shadowSp.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        }
    }
}
