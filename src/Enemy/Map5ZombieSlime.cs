using UnityEngine;
using so;
using game;

namespace Enemy
{
    /// <summary>
    /// Shadow enemy that sinks to 2.55 units; OnPopObj resets the death effect and ground shadow,
    /// as the other shadow zombies do.
    /// </summary>
    public class Map5ZombieSlime : InfantryEnemy, IShadowEnemy, IPlayerLight
    {
        public BaseEnemy SinkEnemy => this;

        public float sinkHeight => 2.55f;
        public EnemyShadow EnemyShadow { get; set; }

        SpriteRenderer bodySp;
        SpriteRenderer shadowSp;

        /// <summary>
        /// The shadow is initialised before its sprite is looked up, but both must exist before
        /// OnPopObj.
        /// </summary>
        protected override void ComponentInit()
        {
            base.ComponentInit();
            EnemyShadow = transform.Find("Body").Find("Map_5_Shadow").GetComponent<ZombieSlimeShadow>();
            EnemyShadow.InitShadow(this);
            bodySp = transform.Find("Body").GetComponent<SpriteRenderer>();
            shadowSp = EnemyShadow.transform.Find("Body").GetComponent<SpriteRenderer>();
        }
        protected override void SetAnimator()
        {
            animator = new Map_5_Enemy_AnimController(this);
        }
        /// <summary>
        /// The masks, the death effect and the shadow set by EnemySink are all reset on reuse.
        /// </summary>
        public override void OnPopObj()
        {
            base.OnPopObj();
            bodySp.maskInteraction = SpriteMaskInteraction.None;
            shadowSp.maskInteraction = SpriteMaskInteraction.None;
            bodySize.DisableDeadFx(false);
            bodySize.SetShadow(true);
            EnemyShadow.OnPop();
        }
        public void ShadowBreak()
        {
            EnemyShadow.ShadowDisappear();
        }
        public void ShadowResume()
        {
            EnemyShadow.ShadowResume();

        }

        /// <summary>
        /// Hides the sprites outside the mask and turns off the death effect and ground shadow
        /// while sinking.
        /// </summary>
        public void EnemySink()
        {
            bodySize.DisableDeadFx(true);
            bodySize.SetShadow(false);

            bodySp.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
            shadowSp.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        }
    }
}
