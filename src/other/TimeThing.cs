using System.Collections;
using game.manager;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    /// <summary>
    /// Timer in game time. The running time counts up from 0 to the wait time: TimeStart fires on
    /// Start (and RunLoop), EachTime every eachTime seconds of running, and TimeOver when the
    /// running time reaches the wait time. A single run then stops and is complete; a loop starts
    /// over from 0 and keeps going. It ticks in a coroutine on a MonoBehaviour of the GameObject
    /// it was given, so it stops when that object is deactivated or destroyed; without one it
    /// ticks on Mono_Manager.
    /// </summary>
    public class TimeThing
    {
        private readonly GameObject hostObj;

        private UnityAction timeStart;
        private UnityAction eachTime;
        private UnityAction timeOver;

        private float waitTime;
        private float eachInterval;
        private float runningTime;
        private float eachRunningTime;

        private bool isLoop;
        private bool isRunning;

        /// <summary>
        /// Raised each time a coroutine is started or the timer is paused, so only the newest
        /// coroutine keeps counting.
        /// </summary>
        private int runId;

        /// <summary>
        /// Set when a single run reaches its wait time; cleared by Start, ReStart and RunLoop.
        /// </summary>
        public bool isComplete { get; private set; }

        public TimeThing()
        {
        }

        public TimeThing(GameObject go)
        {
            hostObj = go;
        }

        private MonoBehaviour Host
        {
            get
            {
                if (hostObj == null)
                {
                    return Mono_Singleton<Mono_Manager>.Instance;
                }

                return hostObj.GetComponent<MonoBehaviour>();
            }
        }

        public void TimeStartAddListener(UnityAction action)
        {
            timeStart += action;
        }

        public void EachTimeAddListener(UnityAction action)
        {
            eachTime += action;
        }

        public void TimeOverAddListener(UnityAction action)
        {
            timeOver += action;
        }

        /// <summary>
        /// Sets the wait time and the EachTime interval for the next run, or for the current one
        /// if it is running; the running time is kept.
        /// </summary>
        public void InitWaitTime(float waitTime, float eachTime)
        {
            this.waitTime = waitTime;
            eachInterval = eachTime;
        }

        /// <summary>
        /// A single run from 0.
        /// </summary>
        public void Start()
        {
            isLoop = false;
            Begin();
        }

        /// <summary>
        /// A looping run from 0: at the wait time TimeOver fires and the count starts again.
        /// </summary>
        public void RunLoop()
        {
            isLoop = true;
            Begin();
        }

        /// <summary>
        /// Counts again from 0 in the same mode, without a TimeStart.
        /// </summary>
        public void ReStart()
        {
            TimeClear();
            isComplete = false;
            Run();
        }

        /// <summary>
        /// Stops counting and keeps the running time.
        /// </summary>
        public void Pause()
        {
            isRunning = false;
            runId++;
        }

        /// <summary>
        /// Counts on from where Pause stopped; a completed single run stays complete.
        /// </summary>
        public void Resume()
        {
            if (isComplete) return;
            Run();
        }

        /// <summary>
        /// Back to 0 for both the wait and the EachTime interval, running or not.
        /// </summary>
        public void TimeClear()
        {
            runningTime = 0;
            eachRunningTime = 0;
        }

        public void SetRunningTime(float time)
        {
            runningTime = time;
        }

        /// <summary>
        /// Moves the count forward, so less of the wait is left.
        /// </summary>
        public void RunTimeIncrease(float time)
        {
            runningTime += time;
        }

        /// <summary>
        /// Moves the count back, so more of the wait is left.
        /// </summary>
        public void RunTimeDecrease(float time)
        {
            runningTime -= time;
        }

        private void Begin()
        {
            TimeClear();
            isComplete = false;
            Run();
            timeStart?.Invoke();
        }

        private void Run()
        {
            runId++;
            isRunning = true;
            Host.StartCoroutine(Timing(runId));
        }

        private IEnumerator Timing(int id)
        {
            while (true)
            {
                yield return null;
                if (id != runId || !isRunning) yield break;
                Tick(Time.deltaTime);
            }
        }

        /// <summary>
        /// EachTime comes before TimeOver when both fall in the same frame, so a listener that sets
        /// a state on each step is followed by the one that ends it.
        /// </summary>
        private void Tick(float deltaTime)
        {
            runningTime += deltaTime;
            eachRunningTime += deltaTime;
            if (eachRunningTime >= eachInterval)
            {
                eachRunningTime -= eachInterval;
                eachTime?.Invoke();
            }

            if (!isRunning || runningTime < waitTime) return;

            if (isLoop)
            {
                TimeClear();
            }
            else
            {
                isComplete = true;
                Pause();
            }

            timeOver?.Invoke();
        }
    }
}
