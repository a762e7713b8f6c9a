/*
 * Runs a sword-pulling sequence at a fixed spot. Interacting walks the player to interactivePoint,
 * then hides the player, shows the heart bar and enables this object's Animator. Each ReduceHeart
 * spends the next heart and one point of max HP. Dropping to 1 HP or less plays a death animation
 * and ends the game after 2 s. Success is fixed at interaction time from current HP, and
 * CheckAudioFx picks a sound from that flag, the heart count and the death state.
 * UnsheathedComplete hands control back and attaches the sword to the player, and HpBarFade and
 * PaperShow replace the bar with the paper sprite for about 12 s.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using DG.Tweening;
using game;
using so;
using Player;

namespace other
{
    public class Map4_SwordPlace : InteractiveableTouchObj
    {
        [SerializeField] Transform heartBar;
        [SerializeField] SpriteRenderer paper;
        [SerializeField] Transform interactivePoint;

        /// <summary>
        /// Hearts in the order they sit under heartBar; index points at the next heart to spend and
        /// counts those already spent.
        /// </summary>
        List<Transform> heartList;
        [SerializeField] Map4_PlayerSword map4PlayerSword;

        Animator animator;

        bool isUnsheathed = false;
        int index = 0;
        bool canPickUp = false;
        bool isDead = false;

        /// <summary>
        /// Once UnsheathedComplete sets isUnsheathed, the spot can no longer be interacted with.
        /// </summary>
        public override bool CanInteravtive => base.CanInteravtive && !isUnsheathed;

        protected override void Awake()
        {
            base.Awake();
            isUnsheathed = false;
            heartList = new List<Transform>();
            for (int i = 0; i < heartBar.childCount; i++)
            {
                heartList.Add(heartBar.GetChild(i));
            }
            animator = GetComponent<Animator>();
            index = 0;
        }


        protected override void OnPlayerInteractive(InputAction.CallbackContext context)
        {
            // Both input maps stay off until UnsheathedComplete turns them back on.
            Class_Singleton<GamePlay_InputAction>.Instance.Enable(false);
            Class_Singleton<Map4_Skill_InputAction>.Instance.Enable(false);
            PlayerController.Instance.ChangeState(PlayerState.Run);
            Debug.Log("OnPlayerInteractive");
            PlayerController.Instance.PlayerWalkToTarget(interactivePoint.position, () =>
            {
                PlayerController.Instance.gameObject.SetActive(false);
                heartBar.gameObject.SetActive(true);
                animator.enabled = true;
            });
            // Read when the interaction starts, before any heart is spent: curHp 7 gives true, 6
            // gives false.
            canPickUp = CoreManager.Instance.curHp > 6;
        }

        void StartUnsheathed()
        {

        }
        void ReduceHeart()
        {
            heartList[index].GetComponent<Animator>().enabled = true;
            index++;
            CheckCorePoint();
        }
        void UnsheathedComplete()
        {
            isUnsheathed = true;
            Class_Singleton<GamePlay_InputAction>.Instance.Enable(true);
            Class_Singleton<Map4_Skill_InputAction>.Instance.Enable(true);
            PlayerController.Instance.gameObject.SetActive(true);
            PlayerController.Instance.ChangeState(PlayerState.Idle);
            map4PlayerSword.SetFollowPlayer();
            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_27);
        }


        void CheckCorePoint()
        {
            // With curHp 5, max HP drops by one and play goes on; at curHp 1 or below, the else
            // branch ends the game.
            if (CoreManager.Instance.curHp > 1)
            {
                CoreManager.Instance.ReduceMaxHp(1);
                isDead = false;
            }
            else
            {
                isDead = true;
                // Reports 0 HP to listeners at once, while the large max-HP cut and GameOver wait
                // 2 s after the death animation starts.
                BaseEvent<SceneEventCenter>.Instance.EventTrigger("CoreHpChange", 0);
                animator.Play(AnimaHash.state_Dead);
                this.DelayExecute(2, () =>
                {
                    CoreManager.Instance.ReduceMaxHp(99);
                    GameShowController.Instance.GameOver();
                });
            }
            CheckAudioFx();
        }

        void CheckAudioFx()
        {
            if (!canPickUp)
            {
                if (isDead)
                    Level_Audio_Level_4_2.Instance.Level_4_2_Unsheathe_Sward_Dead_Fx.PlayClip();
                else
                {
                    // curHp is read after CheckCorePoint's reduction, so the fail sound switches
                    // once 2 HP or less are left.
                    if (CoreManager.Instance.curHp <= 2)
                        Level_Audio_Level_4_2.Instance.Level_4_2_Unsheathe_Sward_Fail_1_Fx.PlayClip();
                    else
                        Level_Audio_Level_4_2.Instance.Level_4_2_Unsheathe_Sward_Fail_2_Fx.PlayClip();
                }
            }
            else
            {
                // 6 is checked first, so index 1–2 gives Success_1, 3–4 Success_2, and 5 (or above
                // 6) Success_3; the third heart spent plays Success_2.
                if (index == 6)
                    Level_Audio_Level_4_2.Instance.Level_4_2_Unsheathe_Sward_Success_Fx.PlayClip();
                else if (index <= 2)
                    Level_Audio_Level_4_2.Instance.Level_4_2_Unsheathe_Sward_Success_1_Fx.PlayClip();
                else if (index <= 4)
                    Level_Audio_Level_4_2.Instance.Level_4_2_Unsheathe_Sward_Success_2_Fx.PlayClip();
                else
                    Level_Audio_Level_4_2.Instance.Level_4_2_Unsheathe_Sward_Success_3_Fx.PlayClip();
            }
        }

        void HpBarFade()
        {
            foreach (Transform heart in heartList)
                heart.GetComponent<SpriteRenderer>().DOFade(0, 2f);
            // Each heart starts a 2 s fade, but PaperShow hides the whole bar 0.5 s in.
            this.DelayExecute(0.5f, PaperShow);
        }
        void PaperShow()
        {
            heartBar.gameObject.SetActive(false);
            paper.gameObject.SetActive(true);
            // Both delays count from this call: the paper starts its 2 s fade at 10 s and is
            // hidden at 12 s, when the fade ends.
            this.DelayExecute(10, () =>
            {
                paper.DOFade(0, 2f);
            });
            this.DelayExecute(12, () =>
            {
                paper.gameObject.SetActive(false);
            });
        }
    }
}
