/*
 * Keeps one camera rig alive across scenes and drives zoom, UI camera tracking and a screen colour
 * tint. Zoom is a DOTween tween over curOrthographicSize whose update hook pushes the value to the
 * current Cinemachine camera and the UI camera. Each zoom request is clamped to the range 3 to
 * 13.5 and replaces the running tween. Each LateUpdate refreshes the game cursor and moves the UI
 * camera to the followed target, clamped by bounds that shrink as the view zooms out. The tint
 * tweens the colorFilter of the ColorAdjustments in the Volume.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using game.manager;
using other;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace game
{
    public class CameraManager : KeepMonoSingleton<CameraManager>
    {
        float curOrthographicSize;
        float maxOrthographicSize = 13.5f;
        float minOrthographicSize = 3;
        float maxXSize = 24;
        float aspectRatio = 1.77f;

        [SerializeField] Volume volume;

        protected bool isMaxOrthographicSize
        {
            get
            {
                return curOrthographicSize >= maxOrthographicSize;
            }
        }

        public bool CameraLock { get; private set; }

        Vector3 targetPos;
        Vector3 lastPos;
        TweenerCore<float, float, FloatOptions> doTweenerCore;

        #region 相机速度设置
        [SerializeField]
        [Range(0.1f, 3f)]
        private float cameraSpeed;

        [SerializeField]
        [Range(0.1f, 10f)]
        private float zoomSpeed;

        private float ZoomSpeed
        {
            get { return zoomSpeed * 5f; }
        }
        #endregion

        #region 相机脚本
        Camera _mainCamera;
        /// <summary>
        /// Looks up the MainCamera child on first use and caches it. Because of Unity's null check,
        /// a destroyed camera is looked up again.
        /// </summary>
        public Camera mainCamera
        {
            get
            {
                if (_mainCamera == null)
                    _mainCamera = transform.Find("MainCamera").GetComponent<Camera>();
                return _mainCamera;
            }
        }

        Camera _uiCamera;
        public Camera uiCamera
        {
            get
            {
                if (_uiCamera == null)
                    _uiCamera = transform.Find("UiCamera").GetComponent<Camera>();
                return _uiCamera;
            }
        }
        #endregion

        #region 生命周期
        /// <summary>
        /// The zero-length tween only makes doTweenerCore non-null, because
        /// SmoothChangeOrthographicSize calls Kill on it before it creates the next tween.
        /// </summary>
        protected override void KeepInit()
        {
            //初始设置
            transform.position = Vector3.zero;
            //dotweenner控制缩放
            doTweenerCore = DOTween.To(() => curOrthographicSize, x => curOrthographicSize = x, maxOrthographicSize, 0f);
        }

        #endregion

        #region 鼠标控制Inputsystem
        public void MouseScroll(InputAction.CallbackContext context)
        {
        }

        public void ResetCamera(InputAction.CallbackContext context)
        {
            ResetCamera();
        }

        /// <summary>
        /// The move back to the origin and the zoom-out run at the same time, both over time
        /// seconds.
        /// </summary>
        public void ResetCamera(float time = 0.4f)
        {
            transform.DOLocalMove(Vector3.zero, time);
            SmoothChangeOrthographicSize(maxOrthographicSize, time);
        }

        public void ResetCameraToPlayer(float time = 0.4f)
        {
            SmoothChangeOrthographicSize(maxOrthographicSize, time);
            // The zoom-out runs first. Only after time seconds does the rig move home and the
            // follow target switch to the player.
            this.DelayExecute(time, () =>
            {
                transform.DOLocalMove(Vector3.zero, time);
                //改变对象
                CinemachineSwitcher.Instance.SetFollow(Player.PlayerController.Instance.transform);
            });
        }

        /// <summary>
        /// The requested size is still clamped to the range 3 to 13.5 by
        /// SmoothChangeOrthographicSize.
        /// </summary>
        public void CameraFocus(Transform target, float orthographicSize, float time)
        {
            CinemachineSwitcher.Instance.SetFollow(target);
            SetOrthographicSize(orthographicSize, time);
        }

        public void SetOrthographicSize(float value, float time)
        {
            SmoothChangeOrthographicSize(value, time);
        }

        #endregion

        #region ui正常显示
        private void LateUpdate()
        {
            // LateUpdate runs after every Update, so the cursor and the UI camera both read this
            // frame's movement.
            GameCursor.Instance.CursorUpdate();

            UpdateUiCameraPos();
        }

        /// <summary>
        /// Example: an endValue of 20 clamps to 13.5, and an endValue of 1 clamps to 3.
        /// </summary>
        private void SmoothChangeOrthographicSize(float endValue, float time)
        {
            //先运算出合理值
            float value = Mathf.Clamp(endValue, minOrthographicSize, maxOrthographicSize);

            //杀掉之前的再生成一个新DotweeenCore
            doTweenerCore.Kill();
            // Killing the old tween first stops two tweens from writing curOrthographicSize at
            // once. The new tween starts from the current value.
            doTweenerCore = DOTween.To(() => curOrthographicSize, x => curOrthographicSize = x, value, time);
            // Without this hook only the field would change, because the cameras receive the size
            // only through UpdateOrthographicSize.
            doTweenerCore.onUpdate = UpdateOrthographicSize;
        }

        private void UpdateOrthographicSize()
        {
            CinemachineSwitcher.Instance.CurrentCameraOrthographicSize = curOrthographicSize;
            uiCamera.orthographicSize = curOrthographicSize;
        }

        /// <summary>
        /// These are the half-ranges the UI camera may move from the origin at the current zoom.
        /// Example: a size of 10 gives minY 13.5 - 10 = 3.5 and minX 24 - 10 × 1.77 = 6.3.
        /// </summary>
        float minY { get { return maxOrthographicSize - curOrthographicSize; } }
        float minX { get { return maxXSize - curOrthographicSize * aspectRatio; } }
        private void UpdateUiCameraPos()
        {
            // Skipped while the camera is locked or outside the game scene, which leaves the UI
            // camera where it was.
            if (CameraLock || (!SceManager.isGameScene)) return;

            if (isMaxOrthographicSize)
            {
                // At full zoom-out the vertical bound reaches zero, so the UI camera is pinned to
                // the origin.
                uiCamera.transform.position = new Vector3(0, 0, -10);
            }
            else
            {
                if (CinemachineSwitcher.Instance.followed == null)
                {
                    return;
                }
                Vector3 endPos = CinemachineSwitcher.Instance.followed.position;
                // The target's x and y are clamped into the bounds above, and z is taken from the
                // main camera so the depth matches it.
                endPos = new Vector3(Mathf.Clamp(endPos.x, -minX, minX), Mathf.Clamp(endPos.y, -minY, minY), mainCamera.transform.position.z);

                uiCamera.transform.position = endPos;
            }
        }

        #endregion

        #region 上色效果

        public void EnableColorFilter(Color targetColor, float time)
        {
            // Does nothing if the profile has no ColorAdjustments override.
            if (volume.profile.TryGet(out ColorAdjustments ca))
            {
                ca.active = true;

                var startColor = ca.colorFilter.value;
                // On each tween step, Override sets the value and marks it as overridden.
                DOTween.To(() => ca.colorFilter.value, x => ca.colorFilter.Override(x), targetColor, time).SetEase(Ease.InQuad);
            }
        }

        public void DisableColorFilter(float time)
        {
            if (volume.profile.TryGet(out ColorAdjustments ca))
            {
                Color normal = Color.white;
                var startColor = ca.colorFilter.value;
                // The override is switched off only when the tween to white completes.
                DOTween.To(() => ca.colorFilter.value, x => ca.colorFilter.Override(x), normal, time).SetEase(Ease.Linear).onComplete = () =>
                {
                    ca.active = false;
                };
            }
        }
        #endregion

        #region 相机状态改变
        /// <summary>
        /// Within this class only UpdateUiCameraPos reads this lock, so zoom and follow changes
        /// still apply while it is locked.
        /// </summary>
        public void SetCameraLock(bool isLock)
        {
            CameraLock = isLock;
        }


        #endregion
    }
}
