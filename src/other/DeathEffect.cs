/*
 * Plays a pooled death cutscene for a character as a chain of timed steps. SetDeadFxWithCamera
 * shows the curtain, kills all enemies, pauses the timeline and copies the character's sprite and
 * position. It then starts explosions and a camera glide to the character's center. When the glide
 * ends, a white copy of the sprite fades in, DeathLine plays and a circle grows. The camera then
 * returns to the player, the curtain lifts, the circle fades and the object goes back to the pool,
 * with GameOver called 2.2 s after CircleFadeOut starts.
 */
using data;
using DG.Tweening;
using Enemy;
using game;
using item;
using so;
using System.Collections.Generic;

using timeline;

using ui;

using UnityEngine;

namespace other
{
    public class DeathEffect : MonoBehaviour, INormalPoolObj
    {
        #region 初始化
        /// <summary>
        /// Takes a DeathEffect from the pool under its type name, passing this prefab path for when
        /// one must be loaded.
        /// </summary>
        public static DeathEffect Load()
        {
            string prefabPath = "Prefab/Other/Items/DeathEffect";
            DeathEffect effectObj = PoolManager.Instance.PopObj<DeathEffect>(nameof(DeathEffect), prefabPath, 1);
            return effectObj;
        }
        #endregion

        #region ui

        [SerializeField] SpriteRenderer bodySp;
        [SerializeField] SpriteRenderer whiteSp;
        [SerializeField] SpriteRenderer circleSp;
        [SerializeField] DeathLine DeathLine;
        [SerializeField] Transform cameraFollow;
        #endregion

        #region data
        [SerializeField] FxAudioSourceClip deathFx;
        [SerializeField] List<FxData> explodesFx;
        [SerializeField] List<FxData> bloodsFx;
        /// <summary>
        /// Duration in seconds of both the camera focus and the cameraFollow move.
        /// </summary>
        float time = 1;
        #endregion

        /// <summary>
        /// Burst sizes: step one spawns its counts once, and step two spawns its counts on each
        /// repeat.
        /// </summary>
        [SerializeField] int stepFirstExpCount = 10;
        [SerializeField] int stepFirstBloodCount = 8;
        [SerializeField] int stepTwoExpCount = 3;
        [SerializeField] int stepTwoBloodCount = 2;

        Vector3 centerPos;

        Vector3 circleScale;
        protected void Awake()
        {
            DeathLine.Init();
            // Cached so that each new run can undo the scale of 99 that CircleZoom leaves on the
            // circle.
            circleScale = circleSp.transform.localScale;
        }

        #region action
        public void SetDeadFxWithCamera(BaseCharacter baseCharacter)
        {
            deathFx.PlayClip();
            SingletonPanel<GameUi_Curtain_Panel>.Instance.ShowCurtain(0.5f);
            // Enemies are cleared and the timeline is paused before any of the cutscene starts.
            Mono_Singleton<EnemyManager>.Instance.KillAllEnemy();
            TimelineManager.Pause();
            bodySp.gameObject.SetActive(true);
            circleSp.gameObject.SetActive(false);
            // Restores the circle's scale, which a previous run left at 99.
            circleSp.transform.localScale = circleScale;

            SpriteRenderer charactorImg = baseCharacter.transform.Find("Body").GetComponent<SpriteRenderer>();
            centerPos =baseCharacter.CenterPos;

            transform.position = charactorImg.transform.position;
            // cameraFollow starts at the UI camera's position and is moved to the character's
            // center, giving CameraFocus a target to track.
            cameraFollow.position = CameraManager.Instance.uiCamera.transform.position;
            DeathLine.transform.position = centerPos;
            // The circle is placed at the center converted through
            // GetMousePos.CameraWorldPosChange, while DeathLine uses the world position directly.
            circleSp.transform.position = GetMousePos.CameraWorldPosChange(centerPos);
            bodySp.sprite = charactorImg.sprite;
            whiteSp.sprite = charactorImg.sprite;
            // The white copy starts fully transparent so that WhiteSpFadeIn can fade it to opaque.
            whiteSp.color = new Color(1, 1, 1, 0);

            SingletonPanel<GameUi_HeroSkill_Panel>.Instance.SkillPanelHide(1);
            SingletonPanel<GameUi_GameDataPanel>.Instance.PanelHide(1);

            MoveCamera(centerPos);
        }

        void MoveCamera(Vector3 pos)
        {
            DeathExplosion();
            // Shakes the body for 5 s; SetUpdate(true) makes the tween run on unscaled time.
            bodySp.transform.DOShakePosition(5, 0.2f, 20, 90, false, true).SetUpdate(true);
            CameraManager.Instance.CameraFocus(cameraFollow, 4, time);
            // WhiteSpFadeIn is chained to the end of this move. The timeline is: move 1 s, wait
            // 0.5 s, fade 0.8 s, then LineShot at about 2.3 s, CircleZoom at about 4.3 s and
            // CircleFadeOut at about 6.1 s.
            cameraFollow.DOMove(pos, time).onComplete = WhiteSpFadeIn;
        }


        private void WhiteSpFadeIn()
        {
            Mono_Extend.DelayExecute(this, 0.5f, () =>
            {
                whiteSp.DOFade(1, 0.8f).onComplete = LineShot;
            });
        }

        private void LineShot()
        {
            DeathLine.PlayRandom();

            Mono_Extend.DelayExecute(this, 2f, CircleZoom);
        }
        #endregion


        #region FX
        private void DeathExplosion()
        {
            DeathExplosionStep_1();
        }

        //强烈爆炸
        private void DeathExplosionStep_1()
        {
            for (int i = 0; i < stepFirstExpCount; i++)
            {
                // Explosions land within radius 5 of the center and blood within radius 3.
                // Random.insideUnitCircle supplies only x and y, so z stays at centerPos.z.
                Vector3 pos = centerPos + (Vector3)Random.insideUnitCircle * 5;
                // explodesFx and bloodsFx must not be empty, because Random.Range(0, 0) returns 0
                // and indexing an empty list throws.
                FxPlayer.PlayFx(explodesFx[Random.Range(0, explodesFx.Count)], pos);
            }

            for (int i = 0; i < stepFirstBloodCount; i++)
            {
                Vector3 pos = centerPos + (Vector3)Random.insideUnitCircle * 3;
                FxPlayer.PlayFx(bloodsFx[Random.Range(0, bloodsFx.Count)], pos);
            }

            // Schedules DeathExplosionStep_2 through LoopDelayExecute with 0.5 and 6, stretching
            // the burst out after the first strong blast.
            Mono_Extend.LoopDelayExecute(this, 0.5f, 6, _=> { DeathExplosionStep_2(); });
        }

        private void DeathExplosionStep_2()
        {
            for (int i = 0; i < stepTwoExpCount; i++)
            {
                Vector3 pos = centerPos + (Vector3)Random.insideUnitCircle * 5;
                // Each position is rolled and captured before its random 0–0.8 s delay, so the
                // delayed effect still lands where it was rolled.
                Mono_Extend.DelayExecute(this, Random.Range(0f, 0.8f), () => { FxPlayer.PlayFx(explodesFx[Random.Range(0, explodesFx.Count)], pos); });
            }

            for (int i = 0; i < stepTwoBloodCount; i++)
            {
                Vector3 pos = centerPos + (Vector3)Random.insideUnitCircle * 3;
                Mono_Extend.DelayExecute(this, Random.Range(0f, 0.8f), () => { FxPlayer.PlayFx(bloodsFx[Random.Range(0, bloodsFx.Count)], pos); });
            }
        }

        private void CircleZoom()
        {
            circleSp.gameObject.SetActive(true);
            circleSp.color = new Color(1, 1, 1, 1);

            // Grows the circle to scale 99 over 1 s; CircleFadeOut follows 1.8 s later.
            circleSp.transform.DOScale(99, 1);
            Mono_Extend.DelayExecute(this, 1.8f, CircleFadeOut);
        }

        #endregion

        #region tool
        private void CircleFadeOut()
        {
            DeathLine.gameObject.SetActive(false);
            bodySp.gameObject.SetActive(false);
           
            CameraManager.Instance.ResetCameraToPlayer(0.4f);
            SingletonPanel<GameUi_Curtain_Panel>.Instance.HideCurtain(0.5f);
            Mono_Extend.DelayExecute(this, 1.2f, () =>
            {
                // ReleaseObj runs when the 2 s fade ends, returning the object to the pool about
                // 3.2 s after CircleFadeOut starts.
                circleSp.DOFade(0, 2).onComplete = ReleaseObj;
            });
            // GameOver is scheduled on GameShowController.Instance at 2.2 s, before the circle
            // fade finishes at 3.2 s.
            Mono_Extend.DelayExecute(GameShowController.Instance, 2.2f, GameShowController.Instance.GameOver);
        }
        #endregion

        #region IPoolObj
        /// <summary>
        /// The pool key is the runtime type name, which matches the string Load passes through
        /// nameof(DeathEffect).
        /// </summary>
        public string poolId => GetType().Name;
        public bool isInPool { get; set; }

        public GameObject GetObj()
        {
            return gameObject;
        }

        public void ReleaseObj()
        {
            PoolManager.Instance.PushObj(poolId, this);
        }

        public void OnPopObj()
        {
        }

        public void OnPushObj()
        {
        }

        public void DestroyObj()
        {
        }


        #endregion
    }
}
