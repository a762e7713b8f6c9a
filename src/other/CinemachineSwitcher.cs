using game;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The virtual cameras of the game (CinemachineType) and the brain that moves the main camera
    /// after the live one. Cinemachine is not here, so this keeps what the live virtual camera
    /// holds (the transform it follows, its orthographic size, its noise) and moves CameraManager's
    /// MainCamera as the brain would: onto the followed target, kept inside the map's confiner,
    /// plus the noise while CameraShake shakes it. With nothing followed the camera stands at the
    /// map's centre (the full views: the level map's CM_Level_1920, a level at full zoom out).
    /// </summary>
    public class CinemachineSwitcher : Mono_Singleton<CinemachineSwitcher>
    {
        /// <summary>
        /// Half the width and height of the confiner around the map's centre, the numbers of
        /// CameraManager's zoom limits: at the largest size (13.5) the view fills it.
        /// </summary>
        [SerializeField] private Vector2 confinerHalfSize = new Vector2(24, 13.5f);

        /// <summary>
        /// The noise profile's frequency, which a shake without one keeps.
        /// </summary>
        [SerializeField] private float defaultFrequencyGain = 1;

        /// <summary>
        /// World units the camera moves per unit of amplitude gain.
        /// </summary>
        [SerializeField] private float noiseScale = 0.1f;

        private float amplitudeGain;
        private float frequencyGain = 1;
        private float shakeLeftTime;

        public Transform followed { get; private set; }

        private Camera mainCamera => Mono_Singleton<CameraManager>.Instance.mainCamera;

        public float CurrentCameraOrthographicSize
        {
            get => mainCamera.orthographicSize;
            set => mainCamera.orthographicSize = value;
        }

        public void SetFollow(Transform target)
        {
            followed = target;
        }

        /// <summary>
        /// The level map's fixed 1920 view goes live: nothing followed.
        /// </summary>
        public static void LoadCM_Level_1920()
        {
            Instance.followed = null;
        }

        /// <summary>
        /// The live camera's noise at the gains (the profile's frequency when none is given) for
        /// time seconds, then still again; a new shake replaces one still running.
        /// </summary>
        public void Shake(float amplitude, float? frequency, float time)
        {
            amplitudeGain = amplitude;
            frequencyGain = frequency ?? defaultFrequencyGain;
            shakeLeftTime = time;
        }

        private void LateUpdate()
        {
            Vector3 pos = Vector3.zero;
            float size = CurrentCameraOrthographicSize;
            if (followed != null)
            {
                float maxX = Mathf.Max(0, confinerHalfSize.x - size * mainCamera.aspect);
                float maxY = Mathf.Max(0, confinerHalfSize.y - size);
                pos = new Vector3(Mathf.Clamp(followed.position.x, -maxX, maxX), Mathf.Clamp(followed.position.y, -maxY, maxY));
            }

            if (shakeLeftTime > 0)
            {
                shakeLeftTime -= Time.deltaTime;
                pos += Noise();
            }
            else
            {
                amplitudeGain = 0;
                frequencyGain = defaultFrequencyGain;
            }

            Transform cameraTrans = mainCamera.transform;
            cameraTrans.position = new Vector3(pos.x, pos.y, cameraTrans.position.z);
        }

        private Vector3 Noise()
        {
            float t = Time.time * frequencyGain * 10;
            float x = Mathf.PerlinNoise(t, 0) * 2 - 1;
            float y = Mathf.PerlinNoise(0, t) * 2 - 1;
            return new Vector3(x, y) * amplitudeGain * noiseScale;
        }
    }
}
