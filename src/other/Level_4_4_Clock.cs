/*
 * Progress clock for the big mushroom sequence. Awake hides it and sets both wave bounds to 99.
 * When the wave equals maxWave, it sets the big mushroom to PreAwake. One second after that wave's
 * timeline data ends, it pauses the timeline if the mushroom is still PreAwake, then shows the
 * hand arrow once only one enemy remains.
 */
using DG.Tweening;
using Enemy;
using UnityEngine;

namespace other
{
    public class Level_4_4_Clock : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer clock;
        [SerializeField] private float normalTime = 5;
        [SerializeField] private float finalTime = 30;
        private int maxWave;
        private int startWave;
        private float eachProgress;
        private Animator animator;
        private float _currentProgress;
        /// <summary>
        /// Setting progress resizes the bar: 0.5 gives a width of 1.3 at a fixed height of 0.4.
        /// </summary>
        private float currentProgress
        {
            get => _currentProgress;
            set
            {
                _currentProgress = value;
                clock.size = new Vector2(_currentProgress*2.6f, 0.4f);
            }
        }
        protected DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions> tween;
        private int curWave;

        public static Level_4_4_Clock Instance { get; private set; }
        public bool canActive { get; private set; }
        public bool isPuase { get; private set; }
        private void Awake()
        {
            Instance = this;
            animator = GetComponent<Animator>();
            currentProgress = 0;
            // The object starts inactive; Level_4_4_BigMushroom also hides it when shaken and when
            // it lands.
            gameObject.SetActive(false);
            // With both bounds at 99, the range check in WaveChange passes only for wave 99.
            maxWave = startWave = 99;
        }

        private void OnDestroy()
        {

        }

        private void Appear()
        {
            // GetComponents reads only the renderers on this object, not those on its children.
            var sprites = transform.GetComponents<SpriteRenderer>();
            foreach (var sp in sprites)
            {
                // Each renderer turns fully transparent at once, then fades in over 0.5 s after a
                // 0.1 s delay.
                sp.DOFade(0, 0);
                this.DelayExecute(0.1f,
                    () => { sp.DOFade(1, 0.5f); });
            }

        }

        private void WaveChange(int wave)
        {
            // Waves outside startWave..maxWave, bounds included, are ignored.
            if (wave > maxWave || wave< startWave)
            {
                return;
            }

            isPuase = false;
            curWave = wave;
            Debug.Log($"{wave}  {maxWave}");
            if (wave == maxWave)
            {
                CompleteClock();
                PauseTimeline(wave);
            }
        }


        private void CompleteClock()
        {
            isPuase = false;
            Level_4_4_BigMushroom.Instance.ChangeState(BigMushroomState.PreAwake);
        }

        private void PauseTimeline(int wave)
        {
            var data = Mono_Singleton<timeline.TimelineManager>.Instance.GetCurrentWaveData(wave);
            Debug.Log(data.Duration);
            // Works like the boss's checks, so Duration 12 gives a check 13 s after the wave
            // change. WaitEnemyDead only shows the arrow and does not resume the timeline.
            this.DelayExecute(data.Duration+1,
                () =>
                {
                    Debug.Log(Level_4_4_BigMushroom.Instance.CurState);
                    if (Level_4_4_BigMushroom.Instance.CurState == BigMushroomState.PreAwake)
                    {
                        timeline.TimelineManager.Pause();
                        WaitEnemyDead();
                    }
                });
        }

        private void WaitEnemyDead()
        {
            // Fires when exactly one enemy is left in the list.
            this.WaitExecute(() => Mono_Singleton<EnemyManager>.Instance.enemyList.Count == 1,
                () =>
                {
                    timeline.HandPoint.Instance.SetArrowWithColliderWithRota(new Vector2(-21.5f, 2f), 0, false);
                });
        }

        private void NormalPauseTimeline(int wave)
        {
            var data = Mono_Singleton<timeline.TimelineManager>.Instance.GetCurrentWaveData(wave);
            Debug.Log(data.Duration);
            this.DelayExecute(data.Duration+1,
                () =>
                {
                    Debug.Log(Level_4_4_BigMushroom.Instance.CurState);
                    // Pauses only while the big mushroom is in Dream and resumes play as soon as
                    // it leaves that state.
                    if (Level_4_4_BigMushroom.Instance.CurState == BigMushroomState.Dream)
                    {
                        timeline.TimelineManager.Pause();
                        this.WaitExecute(()=>Level_4_4_BigMushroom.Instance.CurState != BigMushroomState.Dream,timeline.TimelineManager.Play);
                    }
                });
        }
    }
}
