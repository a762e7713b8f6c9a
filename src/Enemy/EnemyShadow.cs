using game;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// The shadow a map 5 enemy carries (the child Map_5_Shadow of its body, with its own Animator
    /// and its sprite on the child Body). The shadow strikes when its enemy attacks or uses its
    /// skill and is idle otherwise. The player's light breaks it: it plays Disappear, its sprite
    /// goes, and CurState is Idle again once the clip is over; a shadow witch gives it back. Each
    /// time the enemy comes out of its pool it has its shadow.
    /// </summary>
    public class EnemyShadow : MonoBehaviour
    {
        public BaseEnemy enemy { get; private set; }

        public ShadowState CurState { get; private set; }

        /// <summary>
        /// False from the moment the shadow is broken until it is given back.
        /// </summary>
        public bool hadShadow { get; private set; } = true;

        private Animator animator;

        private GameObject body;

        public void InitShadow(BaseEnemy enemy)
        {
            this.enemy = enemy;
            animator = GetComponent<Animator>();
            body = transform.Find("Body").gameObject;
        }

        /// <summary>
        /// The enemy comes out of its pool: the shadow is there and idle.
        /// </summary>
        public void OnPop()
        {
            hadShadow = true;
            body.SetActive(true);
            PlayState(ShadowState.Idle);
        }

        /// <summary>
        /// Broken by the light: plays Disappear, then hides; a shadow already gone does nothing.
        /// </summary>
        public void ShadowDisappear()
        {
            if (!hadShadow)
            {
                return;
            }
            hadShadow = false;
            CurState = ShadowState.Disappear;
            animator.PlayAnim(AnimaHash.state_Disappear, DisappearComplete);
        }

        private void DisappearComplete()
        {
            if (hadShadow)
            {
                return;
            }
            body.SetActive(false);
            CurState = ShadowState.Idle;
        }

        /// <summary>
        /// Given back: the shadow shows again and takes up what its enemy is doing.
        /// </summary>
        public void ShadowResume()
        {
            if (hadShadow)
            {
                return;
            }
            hadShadow = true;
            body.SetActive(true);
            PlayState(ToShadowState(enemy.enemyState));
        }

        /// <summary>
        /// Called with each state the enemy plays; a broken shadow does not follow.
        /// </summary>
        public void EnemyStateChange(EnemyState state)
        {
            if (!hadShadow)
            {
                return;
            }
            ShadowState shadowState = ToShadowState(state);
            if (shadowState == CurState)
            {
                return;
            }
            PlayState(shadowState);
        }

        private static ShadowState ToShadowState(EnemyState state)
        {
            switch (state)
            {
                case EnemyState.Melee_Atk:
                case EnemyState.Ranged_Atk:
                case EnemyState.Skill:
                    return ShadowState.Attack;
                default:
                    return ShadowState.Idle;
            }
        }

        private void PlayState(ShadowState state)
        {
            CurState = state;
            int hash = state == ShadowState.Attack ? AnimaHash.state_Attack : AnimaHash.state_Idle;
            animator.Play(hash, 0, 0);
        }
    }
}
