// Stand-in for Unity's PlayableDirector (UnityEngine.DirectorModule): plays its TimelineAsset.
// Play builds the graph once (each clip's PlayableAsset.CreatePlayable(graph, the director's
// object)) and starts. The director updates after the scripts' Update calls (Engine.Updated):
// the first update after Play evaluates at the current time, each later one first adds the
// frame's game time (unscaled, or nothing, with the serialized "timeUpdateMode"
// UnscaledGameTime or Manual). An evaluation runs the clips: a clip's behaviour gets
// OnBehaviourPlay when the time enters [start, end), ProcessFrame while inside and
// OnBehaviourPause when it leaves (also on Pause; Play again inside the clip gives
// OnBehaviourPlay again). Then every marker that is an INotification and whose time was passed,
// in (previous time, new time], is sent once to the INotificationReceiver components on the
// director's object, in time order. Assigning playableAsset (even the same one again) stops the
// director and puts its time back to 0; from there markers at time 0 count as passed. Setting
// time jumps without sending the markers jumped over (nor one at exactly the new time), so a
// marker is reached only by playing through it. At the end the serialized "extrapolationMode"
// decides: Hold (the default) keeps the last time and stays Playing, Loop starts again from 0,
// None stops (time back to 0, Paused). Muted tracks play nothing. A disabled director, or one
// on an inactive object, stands still.
using System;
using System.Collections.Generic;
using UnityEngine.Timeline;

namespace UnityEngine.Playables
{
    internal enum DirectorWrapMode
    {
        Hold,
        Loop,
        None
    }

    internal enum DirectorUpdateMode
    {
        DSPClock,
        GameTime,
        UnscaledGameTime,
        Manual
    }

    public class PlayableDirector : Behaviour
    {
        [SerializeField] PlayableAsset m_PlayableAsset;
        [SerializeField] DirectorWrapMode extrapolationMode = DirectorWrapMode.Hold;
        [SerializeField] DirectorUpdateMode timeUpdateMode = DirectorUpdateMode.GameTime;

        [NonSerialized] double currentTime;
        [NonSerialized] double passedTime = -1;
        [NonSerialized] PlayState playState = PlayState.Paused;
        [NonSerialized] bool justStarted;
        [NonSerialized] List<ClipRun> graph;

        class ClipRun
        {
            public TimelineClip clip;
            public Playable playable;
            public bool playing;
        }

        static readonly List<PlayableDirector> running = new List<PlayableDirector>();

        static PlayableDirector()
        {
            Engine.Updated += StepAll;
            Engine.ResetDone += () => running.Clear();
        }

        public PlayableAsset playableAsset
        {
            get => m_PlayableAsset;
            set
            {
                Stop();
                m_PlayableAsset = value;
            }
        }

        public double time
        {
            get => currentTime;
            set
            {
                currentTime = value;
                passedTime = value;
            }
        }

        public PlayState state => playState;

        public void Play()
        {
            if (m_PlayableAsset == null || playState == PlayState.Playing) return;
            graph ??= BuildGraph();
            playState = PlayState.Playing;
            justStarted = true;
        }

        public void Pause()
        {
            if (playState != PlayState.Playing) return;
            playState = PlayState.Paused;
            PauseAll();
        }

        internal override void OnEngineActiveChanged(bool active)
        {
            if (active)
            {
                if (!running.Contains(this)) running.Add(this);
            }
            else
            {
                running.Remove(this);
            }
        }

        /// <summary>Back to the start: behaviours paused, graph dropped, time 0.</summary>
        void Stop()
        {
            PauseAll();
            graph = null;
            playState = PlayState.Paused;
            currentTime = 0;
            passedTime = -1;
        }

        List<ClipRun> BuildGraph()
        {
            var runs = new List<ClipRun>();
            if (!(m_PlayableAsset is TimelineAsset timeline)) return runs;
            var playableGraph = new PlayableGraph(this);
            foreach (TrackAsset track in timeline.GetRootTracks())
            {
                if (track.muted) continue;
                foreach (TimelineClip clip in track.clips)
                {
                    Playable playable = default;
                    try
                    {
                        if (clip.asset is PlayableAsset asset) playable = asset.CreatePlayable(playableGraph, gameObject);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                    if (playable.node != null) playable.node.duration = clip.duration;
                    runs.Add(new ClipRun { clip = clip, playable = playable });
                }
            }
            return runs;
        }

        static void StepAll()
        {
            foreach (PlayableDirector d in running.ToArray())
            {
                if (d.destroyed || !d.engineActive || d.playState != PlayState.Playing) continue;
                float dt = d.timeUpdateMode == DirectorUpdateMode.GameTime ? Time.deltaTime
                    : d.timeUpdateMode == DirectorUpdateMode.Manual ? 0f : Time.unscaledDeltaTime;
                try
                {
                    d.Step(dt);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        void Step(float dt)
        {
            if (justStarted) justStarted = false;
            else currentTime += dt;
            double length = m_PlayableAsset is TimelineAsset timeline ? timeline.Length : 0;
            if (Animator.Microseconds(currentTime) >= Animator.Microseconds(length))
            {
                switch (extrapolationMode)
                {
                    case DirectorWrapMode.Loop when length > 0:
                        double over = currentTime - length;
                        currentTime = length;
                        Evaluate();
                        if (playState != PlayState.Playing) return;
                        passedTime = -1;
                        currentTime = over % length;
                        break;
                    case DirectorWrapMode.None:
                        currentTime = length;
                        Evaluate();
                        if (playState == PlayState.Playing) Stop();
                        return;
                    default:
                        currentTime = length;
                        break;
                }
            }
            Evaluate();
        }

        /// <summary>Runs the clip behaviours at the current time, then sends the markers passed.</summary>
        void Evaluate()
        {
            double now = currentTime;
            foreach (ClipRun run in graph.ToArray())
            {
                if (playState != PlayState.Playing || graph == null || currentTime != now) return;
                PlayableBehaviour behaviour = run.playable.node?.behaviour;
                if (behaviour == null) continue;
                bool inside = Animator.Microseconds(now) >= Animator.Microseconds(run.clip.start) && Animator.Microseconds(now) < Animator.Microseconds(run.clip.end);
                run.playable.node.time = Math.Max(0, now - run.clip.start);
                if (inside && !run.playing)
                {
                    run.playing = true;
                    Call(() => behaviour.OnBehaviourPlay(run.playable, default));
                }
                if (inside && run.playing) Call(() => behaviour.ProcessFrame(run.playable, default, null));
                else if (!inside && run.playing)
                {
                    run.playing = false;
                    Call(() => behaviour.OnBehaviourPause(run.playable, default));
                }
            }
            double from = passedTime;
            passedTime = now;
            if (!(m_PlayableAsset is TimelineAsset timeline)) return;
            var due = new List<IMarker>();
            foreach (TrackAsset track in timeline.GetRootTracks())
            {
                if (track.muted) continue;
                foreach (IMarker m in track.markers)
                    if (m is INotification && Animator.Microseconds(m.time) > Animator.Microseconds(from) && Animator.Microseconds(m.time) <= Animator.Microseconds(now)) due.Add(m);
            }
            due.Sort((a, b) => a.time.CompareTo(b.time));
            var origin = new Playable(new PlayableNode { time = now });
            foreach (IMarker m in due)
            {
                if (destroyed || gameObject == null) return;
                foreach (INotificationReceiver receiver in gameObject.GetComponents<INotificationReceiver>())
                    Call(() => receiver.OnNotify(origin, (INotification)m, null));
            }
        }

        void PauseAll()
        {
            if (graph == null) return;
            foreach (ClipRun run in graph)
            {
                if (!run.playing) continue;
                run.playing = false;
                PlayableBehaviour behaviour = run.playable.node?.behaviour;
                if (behaviour != null) Call(() => behaviour.OnBehaviourPause(run.playable, default));
            }
        }

        static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
