// Stand-in for Unity's Animator (UnityEngine.AnimationModule): plays the states of its
// RuntimeAnimatorController (see that file for the data) on one layer, "Base Layer". StringToHash
// is the CRC-32 of the UTF-8 name. Play (by name or hash) takes effect at the animator's next update, which runs each frame after the scripts' Update
// calls (Engine.Updated; at the fixed step for AnimatePhysics), or, for a Play made after that
// update, after the LateUpdate calls, so that the end of the frame sees the state played: the state is entered at the given
// normalized time (or 0; Play of the current state without a time changes nothing), its time
// grows by the frame's delta time (unscaled for UnscaledTime) times speed, the clip events passed
// are sent, and the controller's transitions are taken. A state the controller doesn't list (any
// state with no controller or a placeholder one) plays with the default length. State behaviours
// get OnStateExit of the state left, then OnStateEnter of the state entered. Play on a disabled
// animator, or one on an inactive object, is ignored and its time stands still; when it is
// enabled again it starts over from the default state with its parameters cleared, as Unity
// does. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorUpdateMode
    {
        Normal,
        AnimatePhysics,
        UnscaledTime
    }

    public struct AnimatorStateInfo
    {
        readonly int shortHash;
        readonly float normalized;
        readonly float stateLength;
        readonly bool looping;

        internal AnimatorStateInfo(int shortHash, float normalized, float length, bool loop)
        {
            this.shortHash = shortHash;
            stateLength = length;
            looping = loop;
            this.normalized = normalized;
        }

        public int shortNameHash => shortHash;
        public float normalizedTime => normalized;
        public float length => stateLength;
        public bool loop => looping;
    }

    public class Animator : Behaviour
    {
        [SerializeField] RuntimeAnimatorController m_Controller;
        [SerializeField] float m_Speed = 1f;
        [SerializeField] AnimatorUpdateMode m_UpdateMode;

        [NonSerialized] RuntimeAnimatorController.State current;
        [NonSerialized] float stateTime;
        [NonSerialized] bool entered;
        [NonSerialized] bool started;
        [NonSerialized] bool hasPending;
        [NonSerialized] int pendingHash;
        [NonSerialized] float pendingNormalizedTime;
        [NonSerialized] Dictionary<int, object> parameters = new Dictionary<int, object>();
        [NonSerialized] HashSet<int> triggers = new HashSet<int>();
        [NonSerialized] Dictionary<string, StateMachineBehaviour> behaviourInstances = new Dictionary<string, StateMachineBehaviour>();

        /// <summary>What the start's "show" command prints: the state the animator plays, when it has a name.</summary>
        internal override string Describe() => current?.name != null ? "anim " + current.name : null;

        static readonly List<Animator> running = new List<Animator>();
        static readonly Dictionary<int, string> hashedNames = new Dictionary<int, string>();
        static readonly uint[] crcTable = MakeCrcTable();

        static Animator()
        {
            Engine.Updated += () => StepAll(false);
            Engine.FixedStep += () => StepAll(true);
            Engine.LateUpdated += TakeAllPending;
            Engine.ResetDone += () => running.Clear();
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set
            {
                if (ReferenceEquals(m_Controller, value)) return;
                m_Controller = value;
                started = false;
                behaviourInstances.Clear();
            }
        }

        public float speed
        {
            get => m_Speed;
            set => m_Speed = value;
        }

        // Hashes ------------------------------------------------------------------------------

        /// <summary>The CRC-32 of the name's UTF-8 bytes, so a hash is the same on every run.</summary>
        public static int StringToHash(string name)
        {
            name ??= "";
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name)) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            int hash = (int)(crc ^ 0xFFFFFFFFu);
            lock (hashedNames) hashedNames[hash] = name;
            return hash;
        }

        /// <summary>The name a hash was made from by StringToHash, or null.</summary>
        internal static string NameOf(int hash)
        {
            lock (hashedNames) return hashedNames.TryGetValue(hash, out string name) ? name : null;
        }

        static uint[] MakeCrcTable()
        {
            var table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                table[i] = c;
            }
            return table;
        }

        // Playing states ----------------------------------------------------------------------

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            Play(StringToHash(stateName), layer, normalizedTime);
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            if (!isActiveAndEnabled) return;
            hasPending = true;
            pendingHash = stateNameHash;
            pendingNormalizedTime = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (current == null) return default;
            float length = Mathf.Max(current.length, 0.0001f);
            float stateSpeed = current.speed == 0 ? 1f : Mathf.Abs(current.speed);
            return new AnimatorStateInfo(current.hash, stateTime / length, length / stateSpeed, current.loop);
        }

        // Parameters --------------------------------------------------------------------------

        public bool GetBool(string name) => GetBool(StringToHash(name));
        public bool GetBool(int id) => parameters.TryGetValue(id, out object v) && v is bool b && b;

        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public float GetFloat(int id) => parameters.TryGetValue(id, out object v) && v is float f ? f : 0f;

        public void SetInteger(int id, int value) => parameters[id] = value;
        public int GetInteger(string name) => GetInteger(StringToHash(name));
        public int GetInteger(int id) => parameters.TryGetValue(id, out object v) && v is int i ? i : 0;

        public void SetTrigger(string name) => triggers.Add(StringToHash(name));
        public void SetTrigger(int id) => triggers.Add(id);

        internal bool IsTriggerSet(int id) => triggers.Contains(id);

        // The update --------------------------------------------------------------------------

        internal override void OnEngineActiveChanged(bool active)
        {
            if (active)
            {
                if (!running.Contains(this)) running.Add(this);
                StartOver();
            }
            else
            {
                running.Remove(this);
                started = false;
                hasPending = false;
                parameters.Clear();
                triggers.Clear();
            }
        }

        RuntimeAnimatorController Controller => m_Controller != null ? m_Controller : blank ??= new RuntimeAnimatorController();

        static RuntimeAnimatorController blank;

        /// <summary>Back to the controller's default state, not yet entered (its OnStateEnter comes at the update).</summary>
        void StartOver()
        {
            started = true;
            current = Controller.GetDefaultState();
            stateTime = 0f;
            entered = false;
        }

        static void StepAll(bool fixedStep)
        {
            foreach (Animator a in running.ToArray())
            {
                if (a.destroyed || !a.engineActive) continue;
                if ((a.m_UpdateMode == AnimatorUpdateMode.AnimatePhysics) != fixedStep) continue;
                float dt = fixedStep ? Time.fixedDeltaTime : a.m_UpdateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
                try
                {
                    a.Step(dt * a.m_Speed);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        /// <summary>
        /// A Play made after the animator's update in a frame (from another animator's clip event,
        /// say) is taken before the end of the frame, as Unity's animation update would have taken
        /// it, so what the animator reports then is the state played; it is entered at the next update.
        /// </summary>
        static void TakeAllPending()
        {
            foreach (Animator a in running.ToArray())
            {
                if (a.hasPending && !a.destroyed && a.engineActive) a.TakePending();
            }
        }

        void TakePending()
        {
            if (!started) StartOver();
            if (hasPending)
            {
                hasPending = false;
                RuntimeAnimatorController.State target = Controller.GetState(pendingHash);
                bool same = current != null && current.hash == target.hash;
                if (!(same && float.IsNegativeInfinity(pendingNormalizedTime)))
                {
                    float start = float.IsNegativeInfinity(pendingNormalizedTime) ? 0f : pendingNormalizedTime * target.length;
                    SwitchTo(target, start);
                }
            }
        }

        void Step(float dt)
        {
            TakePending();
            if (current == null) return;
            bool first = !entered;
            if (first)
            {
                entered = true;
                CallBehaviours(current, true);
                if (!engineActive || current == null || !entered) return;
            }
            float from = stateTime;
            stateTime += dt * (current.speed == 0 ? 1f : current.speed);
            SendEvents(current, from, stateTime, first);
            if (!engineActive || current == null || !entered) return;
            string next = Controller.FindTransition(this, current, stateTime / Mathf.Max(current.length, 0.0001f), out List<string> used);
            if (next != null)
            {
                foreach (string t in used) triggers.Remove(StringToHash(t));
                SwitchTo(Controller.GetState(StringToHash(next)), 0f);
                entered = true;
                CallBehaviours(current, true);
            }
        }

        /// <summary>Leaves the current state (OnStateExit when it was entered) for the target, not yet entered.</summary>
        void SwitchTo(RuntimeAnimatorController.State target, float time)
        {
            RuntimeAnimatorController.State old = current;
            if (old != null && entered) CallBehaviours(old, false);
            current = target;
            stateTime = time;
            entered = false;
        }

        /// <summary>OnStateEnter (enter true) or OnStateExit of the state's behaviours.</summary>
        void CallBehaviours(RuntimeAnimatorController.State state, bool enter)
        {
            if (state.behaviours.Count == 0) return;
            float length = Mathf.Max(state.length, 0.0001f);
            float stateSpeed = state.speed == 0 ? 1f : Mathf.Abs(state.speed);
            var info = new AnimatorStateInfo(state.hash, (state == current ? stateTime : 0f) / length, length / stateSpeed, state.loop);
            foreach (string typeName in state.behaviours)
            {
                StateMachineBehaviour b = Behaviour(state.name + "/" + typeName, typeName);
                if (b == null) continue;
                try
                {
                    if (enter) b.OnStateEnter(this, info, 0);
                    else b.OnStateExit(this, info, 0);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        /// <summary>The animator's own instance of a behaviour type for one state.</summary>
        StateMachineBehaviour Behaviour(string key, string typeName)
        {
            if (behaviourInstances.TryGetValue(key, out StateMachineBehaviour b)) return b;
            Type type = AssetReader.FindType(typeName);
            if (type == null || !typeof(StateMachineBehaviour).IsAssignableFrom(type) || type.IsAbstract)
                Debug.LogWarning($"Animator on {name}: no StateMachineBehaviour type {typeName}");
            else
                b = (StateMachineBehaviour)ScriptableObject.CreateInstance(type);
            behaviourInstances[key] = b;
            return b;
        }

        /// <summary>A time in microseconds, so that the frames' summed float steps still reach 1.0 exactly.</summary>
        internal static long Microseconds(double seconds) => (long)Math.Round(seconds * 1e6);

        /// <summary>Sends the clip events whose time lies in (from, to], or [from, to] on the state's first update.</summary>
        void SendEvents(RuntimeAnimatorController.State state, float from, float to, bool inclusive)
        {
            if (state.events.Count == 0 || to < from) return;
            float length = Mathf.Max(state.length, 0.0001f);
            var due = new List<KeyValuePair<float, RuntimeAnimatorController.EventData>>();
            foreach (RuntimeAnimatorController.EventData e in state.events)
            {
                if (string.IsNullOrEmpty(e.functionName)) continue;
                float at = e.normalizedTime >= 0 ? e.normalizedTime * length : e.time;
                int firstLoop = state.loop ? (int)Math.Floor(from / length) : 0;
                int lastLoop = state.loop ? (int)Math.Floor(to / length) : 0;
                for (int k = firstLoop; k <= lastLoop; k++)
                {
                    float t = k * length + at;
                    if ((Microseconds(t) > Microseconds(from) || (inclusive && Microseconds(t) == Microseconds(from))) && Microseconds(t) <= Microseconds(to)) due.Add(new KeyValuePair<float, RuntimeAnimatorController.EventData>(t, e));
                }
            }
            due.Sort((x, y) => x.Key.CompareTo(y.Key));
            foreach (var pair in due)
            {
                if (!engineActive || current != state) return;
                RuntimeAnimatorController.EventData e = pair.Value;
                object value = e.stringParameter ?? (object)e.floatParameter ?? e.intParameter;
                gameObject.SendMessage(e.functionName, value, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
