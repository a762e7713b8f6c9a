/*
 * Game-specific player controller driven by animator callbacks. On every state enter it broadcasts
 * the new PlayerState through the scene event center, then starts that state's audio, sprite
 * sorting order or effects. On state completion it picks what happens next: it finishes box
 * handling, chains into another dance, reports drink or dig results, or falls back to
 * PlayerResume. Awake preloads the charging and landing clips that the enter handler plays later.
 * The small private methods play effects at FeetPos or relative to the Body transform, reading the
 * position at the moment they run.
 */
using System;
using data;
using DG.Tweening;
using game;
using game.manager;
using other;
using plug;
using soldier;
using so;
using ui;
using UnityEngine;
using UnityEngine.InputSystem;
using Random = UnityEngine.Random;

namespace Player
{
    public class Game_Player : PlayerController
    {
        /// <summary>
        /// The base setup runs first, then the two clips used by the Charging and landing cases of
        /// AnimatorStateEnter are preloaded.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            SingletonSo<TowerAudioFxSo>.Instance.ChargingFx.PreLoad();
            SingletonSo<AudioFxSo>.Instance.PlayerLandFx.PreLoad();
        }

        /// <summary>
        /// The attack sound and both ground effects are placed at the current feet position before
        /// the map-side BigHeadDamage call.
        /// </summary>
        private void BigHeadCauseDamage()
        {
            SingletonSo<AudioFxSo>.Instance.Map_4_Mush_BigHead_Atk.PlayClip();
            item.FadeFxPlayer.PlayFadeFx("Fx_RR_Ground_Fade", FeetPos);
            item.FxPlayer.PlayFx("Fx_RR_Ground_Stone", FeetPos);
            other.Map4Thing.Instance.BigHeadDamage();
        }

        private void PlaySlashFx()
        {
            // The slash is offset 0.06 right and 0.8 up from the Body position, and the offset is
            // not mirrored when the player faces the other way.
            item.FxPlayer.PlayFx("Fx_Player_Slash", Body.position + new Vector3(0.06f, 0.8f));
        }

        private void DrinkPoison()
        {
            item.FxPlayer.PlayFx("Fx_Player_Drink", FeetPos);
        }

        private void PlayerIceMoveFx()
        {
            Map4Thing.Instance.FreezeEnemy();
            item.FxPlayer.PlayFx("Fx_IceMode_Tail", FeetPos);
            // FeetPos is read again inside the delayed callback, so the ground effect appears
            // where the player stands 0.1 later, not where the tail effect started.
            this.DelayExecute(0.1f, () =>
            {
                item.FxPlayer.PlayFx("Fx_IceMode_Ground", FeetPos);
            });
        }

        private void PlayerSlapMush()
        {
            Level_4_4_BigMushroom.Instance.ChangeState(BigMushroomState.DreamEnd);
        }

        /// <summary>
        /// Picks a random dance from danceStateList that differs from the previous one, redrawing
        /// until it does. For example, with [Dance_1, Dance_2, Dance_3] and last Dance_2,
        /// Random.Range(0, 3) gives 0 to 2, and a roll of 1 is drawn again. The list must contain
        /// at least one state other than the last dance.
        /// </summary>
        private void PlayerDance()
        {
            PlayerState lastDanceState = danceState;
            danceState = danceStateList[Random.Range(0, danceStateList.Count)];
            while (danceState == lastDanceState)
            {
                danceState = danceStateList[Random.Range(0, danceStateList.Count)];
            }

            PlayerState = danceState;
        }

        public override void AnimatorStateEnter()
        {
            // The PlayerStateChange event fires for every state, before any of the state-specific
            // effects below.
            BaseEvent<SceneEventCenter>.Instance.EventTrigger<PlayerState>("PlayerStateChange", PlayerState);
            switch (PlayerState)
            {
                case PlayerState.CoinJump:
                    CoinManager.Instance.GiveCoinWithFx(transform.position + Vector3.up, 1);
                    break;
                case PlayerState.Roll:
                    // Roll lifts the body sprite to sorting order 100. Only the landing cases and
                    // FlapBack below set it back to 0.
                    bodySpriteRenderer.sortingOrder = 100;
                    break;
                case PlayerState.Sit:
                    Level_Audio_Level_2_4.Instance.Level_2_4_Chair_Sit_Fx.PlayClip();
                    break;
                case PlayerState.SitBack:
                    Level_Audio_Level_2_4.Instance.Level_2_4_Chair_SitBackFx.PlayClip();
                    break;
                case PlayerState.Charging:
                    SingletonSo<TowerAudioFxSo>.Instance.ChargingFx.PlayClip();
                    break;
                case PlayerState.ChargingRecover:
                    SingletonSo<TowerAudioFxSo>.Instance.ChargingFx.StopClip();
                    break;
                case PlayerState.Landing:
                case PlayerState.LandingPose_1:
                case PlayerState.LandingPose_2:
                case PlayerState.LandingPose_3:
                case PlayerState.LandingPose_4:
                    SingletonSo<AudioFxSo>.Instance.PlayerLandFx.PlayClip();
                    bodySpriteRenderer.sortingOrder = 0;
                    // Each landing re-reads playerHighlight from local settings, so a changed
                    // setting takes effect the next time the player lands.
                    var setting = LocalSettingThing.GetDataHandler().Data;
                    bool open = setting.playerHighlight;
                    SetPlayerHighlight(open);
                    SceneFxManager.Instance.Fx_Player_Landing.Play(FeetPos);
                    break;
                case PlayerState.Flap:
                    bodySpriteRenderer.sortingOrder = -1;
                    // FlapBack is forced by this timer, because AnimatorStateComplete leaves Flap
                    // unchanged. Within this file the timer is the only way out of Flap.
                    this.DelayExecute(1, () =>
                    {
                        PlayerState = PlayerState.FlapBack;
                    });
                    break;
                case PlayerState.FlapBack:
                    bodySpriteRenderer.sortingOrder = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Chooses the follow-up when the current state's animation finishes. Listed looping or
        /// externally ended states return without changes, and any unlisted state goes back to
        /// normal control through PlayerResume.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch (PlayerState)
            {
                case PlayerState.PickUp:
                case PlayerState.Throw:
                    // Both PickUp and Throw end through PickUpComplete, then PlayerCheckPickIdle
                    // selects the next state.
                    boxController.PickUpComplete();
                    PlayerCheckPickIdle();
                    break;
                case PlayerState.PutDown:
                    // PutDownComplete hands the item to the keeper and may already pick up an
                    // exchanged item before PlayerResume runs.
                    boxController.PutDownComplete();
                    PlayerResume();
                    break;
                case PlayerState.Dance_1:
                case PlayerState.Dance_2:
                case PlayerState.Dance_3:
                case PlayerState.Dance_4:
                case PlayerState.Dance_5:
                case PlayerState.Dance_6:
                case PlayerState.Dance_7:
                    // Each finished dance grants one coin just above the player and starts a
                    // different dance straight away, so dancing keeps going until other code sets
                    // a new state.
                    CoinManager.Instance.GiveCoinWithFx(transform.position + Vector3.up, 1);
                    PlayerDance();
                    break;
                case PlayerState.Drink:
                case PlayerState.Puke:
                case PlayerState.Muscle:
                    other.Map4Thing.Instance.DrinkComplete();
                    break;
                case PlayerState.Dig:
                    // PlayerResume runs first. DigComplete is called only if that left the player
                    // in Idle and an IDigThing is the closest interactive.
                    PlayerResume();
                    var digThing = PlayerTouchedInterActive.Instance.GetClosestInteractiveable<game.Detail.IDigThing>();
                    if (PlayerState == PlayerState.Idle && digThing != null) digThing.DigComplete();
                    break;
                case PlayerState.Disappear:
                    // Disappear resets the state to Idle, opens the world map panel and hides the
                    // child named Body, which must exist.
                    PlayerState = PlayerState.Idle;
                    ui.LayerPanel.Instance.ShowFontPanel(WorldMap_Panel.Instance);
                    transform.Find("Body").gameObject.SetActive(false);
                    break;
                // For these states finishing a cycle leaves PlayerState untouched.
                case PlayerState.PickIdle:
                case PlayerState.PickRun:
                case PlayerState.Charging:
                case PlayerState.Roll:
                case PlayerState.Surprise:
                case PlayerState.Bala_1:
                case PlayerState.Bala_2:
                case PlayerState.Bala_3:
                case PlayerState.Sit:
                case PlayerState.Flap:

                case PlayerState.Dance_Up:
                case PlayerState.Dance_Down:
                case PlayerState.Dance_Left:
                case PlayerState.Dance_Right:
                    break;
                case PlayerState.BigHead:
                case PlayerState.IceRun:
                case PlayerState.Mushroom:
                case PlayerState.Shake:
                case PlayerState.SunPose:
                    break;
                default:
                    // Any other state, for example Landing or CoinJump, returns to normal control
                    // here.
                    PlayerResume();
                    break;
            }
        }
    }
}
