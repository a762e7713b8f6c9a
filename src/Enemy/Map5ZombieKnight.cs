/*
 * Shadow infantry enemy that sinks to a depth of 1.75. ComponentInit finds the Map_5_Shadow child
 * under Body and links it to this enemy. ShadowBreak and ShadowResume forward to it, EnemySink
 * turns off the ground shadow and death effect and limits both sprites to inside a sprite mask,
 * and OnPopObj restores all of these.
 */
using UnityEngine;

namespace Enemy
{
    public class Map5ZombieKnight : InfantryEnemy, IShadowEnemySink, IPlayerLight
    {
        public BaseEnemy SinkEnemy => this;
        public float sinkHeight => 1.75f;
        public EnemyShadow EnemyShadow { get; set; }

        SpriteRenderer bodySp;
        SpriteRenderer shadowSp;
        protected override void ComponentInit()
        {
            base.ComponentInit();
            bodySp = transform.Find("Body").GetComponent<SpriteRenderer>();
            EnemyShadow = bodySp.transform.Find("Map_5_Shadow").GetComponent<ZombieKnightShadow>();
            shadowSp = EnemyShadow.transform.Find("Body").GetComponent<SpriteRenderer>();
            // InitShadow runs last, after both sprite renderers are cached.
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
            // Mask interaction goes back to None so a sunk instance shows fully again.
            bodySp.maskInteraction = SpriteMaskInteraction.None;
            shadowSp.maskInteraction = SpriteMaskInteraction.None;
            bodySize.SetShadow(true);
            bodySize.DisableDeadFx(false);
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
            bodySize.SetShadow(false);
            bodySize.DisableDeadFx(true);
            bodySp.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
            shadowSp.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        }
    }
}
