// Stand-in for Unity's UnityEngine.ParticleSystem (UnityEngine.ParticleSystemModule): no particles
// are made; the play state is kept: playOnAwake starts it when it becomes active, its time follows
// the frames (game time), and a system that does not loop stops once its duration has passed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        static readonly List<ParticleSystem> running = new List<ParticleSystem>();

        // Settings, as a prefab gives them (Unity keeps them in the main module).
        [SerializeField] float duration = 5f;
        [SerializeField] bool loop = true;
        [SerializeField] bool playOnAwake = true;

        [NonSerialized] bool playing;
        [NonSerialized] bool paused;
        [NonSerialized] float elapsed;

        static ParticleSystem()
        {
            Engine.Updated += Tick;
            Engine.ResetDone += running.Clear;
        }

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem ps in Family(withChildren))
            {
                if (!ps.paused) ps.elapsed = 0;
                ps.playing = true;
                ps.paused = false;
                if (!running.Contains(ps)) running.Add(ps);
            }
        }

        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem ps in Family(withChildren)) ps.Halt();
        }

        internal override string Describe() => playing ? "particles playing" : null;

        internal override void OnEngineActiveChanged(bool active)
        {
            if (active && playOnAwake) Play(false);
            else if (!active) Halt();
        }

        IEnumerable<ParticleSystem> Family(bool withChildren)
        {
            if (!withChildren || gameObject == null) return new[] { this };
            return gameObject.GetComponentsInChildren<ParticleSystem>(true);
        }

        void Halt()
        {
            playing = paused = false;
            elapsed = 0;
            running.Remove(this);
        }

        static void Tick()
        {
            foreach (ParticleSystem ps in running.ToArray())
            {
                if (!Object.IsAlive(ps))
                {
                    running.Remove(ps);
                    continue;
                }
                ps.elapsed += Time.deltaTime;
                if (ps.elapsed < ps.duration) continue;
                if (ps.loop) ps.elapsed %= Math.Max(ps.duration, 0.0001f);
                else ps.Halt();
            }
        }
    }
}
