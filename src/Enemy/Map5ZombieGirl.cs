/*
 * Shadow infantry enemy that sinks like the other zombies. If it is killed while its shadow is
 * intact and the core is not invincible, it spawns the shadowGirl enemy where it fell. ShadowBreak
 * removes the shadow, which switches death to the normal path with a death effect and no spawn.
 */
using UnityEngine;
using data;
using so;

namespace Enemy
{
    public class Map5ZombieGirl : InfantryEnemy, IShadowEnemySink, IPlayerLight
    {
        public BaseEnemy SinkEnemy => this;
        public float sinkHeight => 1.4f;
        public EnemyShadow EnemyShadow { get; set; }

        [SerializeField]
        EnemyData shadowGirl;

        SpriteRenderer bodySp;
        SpriteRenderer shadowSp;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            bodySp = transform.Find("Body").GetComponent<SpriteRenderer>();
            // The shadow is looked up under the Body object that carries bodySp.
            EnemyShadow = bodySp.transform.Find("Map_5_Shadow").GetComponent<ZombieGirlShadow>();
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
            bodySize.SetShadow(false);
            bodySize.DisableDeadFx(true);
            bodySp.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
            shadowSp.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        }

        protected override void DieWithOutAnim()
        {
            // While the shadow is present and the core can be hurt, the base DieWithOutAnim is
            // skipped.
            if (EnemyShadow.hadShadow && !game.CoreManager.CoreInvincible)
            {
                return;
            }
            base.DieWithOutAnim();
        }

        protected override void OnDeadAnimComplete()
        {
            // For example, if it is killed with the shadow still on and CoreInvincible false,
            // shadowGirl is loaded and starts from nextNav at this position before the base
            // completion runs.
            if (!game.CoreManager.CoreInvincible && EnemyShadow.hadShadow)
            {
                other.Mono_Singleton<EnemyManager>.Instance
                    .LoadEnemy(shadowGirl)
                    .InitEnemy(nextNav, transform.position);
            }
            base.OnDeadAnimComplete();
        }

        protected override void PlayDeadFx()
        {
            // No death effect while the shadow remains, whatever the core state.
            if (EnemyShadow.hadShadow)
            {
                return;
            }
            base.PlayDeadFx();
        }
    }
}
