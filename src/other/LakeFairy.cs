/*
 * Runs the lake fairy, a scene unit that stays dormant until three altars are unlocked and then
 * attacks on its own. UnlockAlter counts altar activations and switches to Active at exactly
 * three. From then on Update starts an attack whenever the damager allows it, and attacks
 * alternate left and right because each finished attack flips isAtkLeft and returns to the
 * opposite idle. Attack positions are captured from the damager's target when an attack state is
 * entered and refreshed in FairySward, which plays the sword effect and applies range damage after
 * a delay.
 */
using System.Collections;
using System.Collections.Generic;
using data;
using game;
using game.manager;
using item;
using plug;
using so;
using soldier;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class LakeFairy : SceneGo, game.Other.IAnimatorController, IPlug
    {
        /// <summary>
        /// Set in Awake, so the last fairy to wake is the one that LakeFairyAlter reports to.
        /// </summary>
        public static LakeFairy Instance { get; private set; }

        [SerializeField] private DamagerParameter damagerParameter;
        [SerializeField] private SpriteRenderer lakeSpriteRender;
        [SerializeField] private Sprite lakeSprite;
        
        private List<Damageable> attackedEnemies;
        private LakeFairAnimController animController;
        private int unlockAlterCount;
        private Vector3 skillPos;
        private Vector3 feetPos;

        public LakeFairState curState
        {
            get => animController.CurState;
            set
            {
                // The state is read back from the controller after SetAnim rather than taken from
                // value, so isAtkLeft follows the state that was actually set.
                animController.SetAnim(value);
                
                if (animController.CurState == LakeFairState.AtkLeft)
                {
                    isAtkLeft = true;
                }
                else if (animController.CurState == LakeFairState.AtkRight)
                {
                    isAtkLeft = false;
                }
                
            }
        }

        private Item_LakeFairy_Damager damager;

        private bool isAtkLeft;

        protected override void Awake()
        {
            Instance = this;
            base.Awake();
            attackedEnemies = new List<Damageable>();
            animController = new LakeFairAnimController(this);
            curState = LakeFairState.Inactive;
            unlockAlterCount = 0;
            DamagerRealize damagerRealize = new DamagerRealize(this,  damagerParameter);
            damager = new Item_LakeFairy_Damager(damagerRealize ,this);
            isAtkLeft = true;
            

        }

        public void UnlockAlter()
        {
            unlockAlterCount++;
            // The equality check makes the transformation fire once: a fourth unlock skips it, and
            // so does any state other than Inactive.
            if (unlockAlterCount == 3 && curState == LakeFairState.Inactive)
            {
                lakeSpriteRender.sprite = lakeSprite;
                so.SingletonSo<data.EggAudioFxSo>.Instance.Level_1_4_FairyBianShengFx.PlayClip();
                curState = LakeFairState.Active;
            }
        }

        private void PlayAtkAudio()
        {
            so.SingletonSo<data.EggAudioFxSo>.Instance.Level_1_4_FairySwordDropFx.PlayClip();
        }

        private void PlaySwordAtkAudio()
        {
            so.SingletonSo<data.EggAudioFxSo>.Instance.Level_1_4_FairyAtkFx.PlayClip();
        }
        
        private void AttackTrigger()
        {
            FairySward();
        }
        
        public void SetState(LakeFairState state)
        {
            curState = state;
        }


        private void FindEnemyAttack()
        {
            StartCoroutine(CheckEnemyAtk(damager.Damageables));
        }

        private void FairySward()
        {
            if (damager.target != null)
            {
                // With no target, the previous skillPos and feetPos are reused.
                skillPos = damager.targetEnemy.FindPathHitPos(1f);
                feetPos = damager.targetEnemy.GetFeetExpectPos(1f);
            }

            item.FxPlayer.PlayFx("Fx_FairySword", feetPos + new Vector3(0,-0.1f,0));
            Mono_Extend.DelayExecute(this, 0.6f, () =>
            {
                // skillPos is a field, so the lambda reads it when the 0.6 s delay ends; a new
                // target chosen in between moves the hit point.
                damager.CauseRangeDamage(damager.normalCauseDamager, 2.4f, skillPos);
            });
           
        }

        private void Update()
        {
            // Unlike UnlockAlter this uses >=, so attacks keep running for any count of three or
            // more until the game state is Over.
            if (unlockAlterCount >= 3 && GameManager.GameState != GameState.Over)
            {
                if (damager.CanPlayAtkAnim)
                {
                    curState = isAtkLeft ? LakeFairState.AtkLeft : LakeFairState.AtkRight;
                }
            }
        }

        
        #region 动画组件

        public void AnimatorStateEnter()
        {
            switch (curState)
            {
                case LakeFairState.AtkLeft:
                case LakeFairState.AtkRight: 
                    damager.EnterAttackState();
                    skillPos = damager.targetEnemy.FindPathHitPos(1f);
                    feetPos = damager.targetEnemy.GetFeetExpectPos(1f);
                    break;
            }
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case LakeFairState.AtkLeft:
                    isAtkLeft = false;
                    // Finishing a left attack idles right and sets the next attack to the right;
                    // AtkRight mirrors this, so attacks alternate left, right, left.
                    curState = LakeFairState.IdleRight;
                    break;
                case LakeFairState.AtkRight:
                    isAtkLeft = true;
                    curState = LakeFairState.IdleLeft;
                    break;
                case LakeFairState.Active:
                    curState = LakeFairState.IdleLeft;
                    break;
            }
        }

        #endregion

        private void ShakeCamera()
        {
            CameraShake.Instance.ShakeCamera(1.5f,2.87f, null );
        }

        private IEnumerator CheckEnemyAtk(List<Damageable> enemies)
        {
            attackedEnemies.Clear();
            // Stops at the end of the list or after MaxTargetNum indices, re-reading Count on each
            // pass; with 5 distinct enemies and MaxTargetNum 3, hits land at 0, 0.15 and 0.3 s.
            for (int i = 0; i < enemies.Count && i < damager.normalCauseDamager.Parameter.MaxTargetNum; i++)
            {
                if (!attackedEnemies.Contains(enemies[i]))
                {
                    attackedEnemies.Add(enemies[i]);
                    // The hit effect is flipped when the attack goes to the right.
                    FxPlayer.PlayFx("Fx_LakeFairy_Hit", enemies[i].go.CenterPos).FlipX(!isAtkLeft);
                    damager.NormalCauseDamage(enemies[i]);
                    yield return new WaitForSeconds(0.15f);
                }
              
            }

        }
    }
}
