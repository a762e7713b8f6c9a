// Stand-in for Unity's RuntimeAnimatorController (UnityEngine.AnimationModule): the animator
// controller asset, loaded from src/Resources by path (a missing file is a blank placeholder).
// Its plain data form (every key optional):
//   {"type": "UnityEngine.RuntimeAnimatorController",
//    "defaultState": "Idle",                      (else the first listed state, else none)
//    "stateDefaults": {"length": 1, "loop": false, "speed": 1, "events": [...], "behaviours": [...]},
//    "states": [{"name": "Idle", "length": 1.0, "loop": true},
//               {"name": "Attack", "length": 0.5, "speed": 1,
//                "events": [{"time": 0.25, "functionName": "Hit"},
//                           {"normalizedTime": 1, "functionName": "AnimatorStateComplete"}],
//                "behaviours": ["other.PlayerAnimationStateController"]}],
//    "transitions": [{"from": "Attack", "to": "Idle", "exitTime": true},
//                    {"from": "Any", "to": "Hurt", "conditions": [{"trigger": "Hurt"}]},
//                    {"from": "Idle", "to": "Walk", "conditions": [{"bool": "Walking", "value": true}]},
//                    {"from": "Idle", "to": "Lv2", "conditions": [{"int": "Level", "equals": 2}]},
//                    {"from": "Walk", "to": "Idle", "conditions": [{"float": "Speed", "less": 0.1}]}]}
// - A state's "length" is its clip length in seconds; a state not listed here (or every state of
//   a placeholder) takes "stateDefaults", whose own defaults are 1 s, not looping, speed 1. A
//   listed state takes from "stateDefaults" what it doesn't give itself.
// - "events" are the clip's animation events: at "time" seconds into the clip (or at
//   "normalizedTime", a fraction of the length) the method "functionName" is sent, like
//   SendMessage, to the animator's object, with "intParameter", "floatParameter" or
//   "stringParameter" when given; looping states send them on every loop.
// - "behaviours" are StateMachineBehaviour classes by C# type name; each animator makes its own.
// - A transition leaves "from" ("Any" for any state) for "to" once all its conditions hold and,
//   with "exitTime" (true = 1, or a normalized time), once the state's normalized time reaches it.
//   Conditions: "trigger" (set, and consumed by the transition), "bool" with "value" (default
//   true), "int" / "float" with "equals", "notEqual", "greater" or "less". A transition with
//   neither conditions nor exit time leaves at the end of the clip.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        [SerializeField] string defaultState;
        [SerializeField] StateData stateDefaults;
        [SerializeField] List<StateData> states = new List<StateData>();
        [SerializeField] List<TransitionData> transitions = new List<TransitionData>();

        [NonSerialized] Dictionary<int, StateData> byHash;

        [Serializable]
        internal class StateData
        {
            public string name;
            public float? length;
            public bool? loop;
            public float? speed;
            public List<EventData> events;
            public List<string> behaviours;
        }

        [Serializable]
        internal class EventData
        {
            public float time;
            public float normalizedTime = -1f;
            public string functionName;
            public int? intParameter;
            public float? floatParameter;
            public string stringParameter;
        }

        [Serializable]
        internal class TransitionData
        {
            public string from;
            public string to;
            public object exitTime;
            public List<ConditionData> conditions;
        }

        [Serializable]
        internal class ConditionData
        {
            public string trigger;
            public string @bool;
            public bool value = true;
            public string @int;
            public string @float;
            public float? equals;
            public float? notEqual;
            public float? greater;
            public float? less;
        }

        /// <summary>One state as the animator plays it: the listed data merged with the defaults.</summary>
        internal class State
        {
            public int hash;
            public int fullPathHash;
            public string name;
            public float length = 1f;
            public bool loop;
            public float speed = 1f;
            public List<EventData> events = new List<EventData>();
            public List<string> behaviours = new List<string>();
        }

        internal const string LayerName = "Base Layer";

        Dictionary<int, StateData> Listed
        {
            get
            {
                if (byHash != null) return byHash;
                byHash = new Dictionary<int, StateData>();
                foreach (StateData s in states ?? new List<StateData>())
                {
                    if (string.IsNullOrEmpty(s.name)) continue;
                    byHash[Animator.StringToHash(s.name)] = s;
                    byHash[Animator.StringToHash(LayerName + "." + s.name)] = s;
                }
                return byHash;
            }
        }

        /// <summary>The state for a short-name or full-path hash; one not listed gets the defaults.</summary>
        internal State GetState(int hash)
        {
            Listed.TryGetValue(hash, out StateData data);
            string name = data?.name ?? Animator.NameOf(hash);
            if (name != null && name.StartsWith(LayerName + ".")) name = name.Substring(LayerName.Length + 1);
            var state = new State { name = name };
            state.hash = name != null ? Animator.StringToHash(name) : hash;
            state.fullPathHash = name != null ? Animator.StringToHash(LayerName + "." + name) : hash;
            foreach (StateData d in new[] { stateDefaults, data })
            {
                if (d == null) continue;
                if (d.length != null) state.length = d.length.Value;
                if (d.loop != null) state.loop = d.loop.Value;
                if (d.speed != null) state.speed = d.speed.Value;
                if (d.events != null) state.events = d.events;
                if (d.behaviours != null) state.behaviours = d.behaviours;
            }
            return state;
        }

        /// <summary>The state entered when the animator starts, or null when the data names none.</summary>
        internal State GetDefaultState()
        {
            string name = defaultState;
            if (string.IsNullOrEmpty(name) && states != null && states.Count > 0) name = states[0].name;
            return string.IsNullOrEmpty(name) ? null : GetState(Animator.StringToHash(name));
        }

        /// <summary>The first transition out of the state that may be taken now, or null.</summary>
        internal string FindTransition(Animator animator, State current, float normalizedTime, out List<string> consumedTriggers)
        {
            consumedTriggers = null;
            if (transitions == null) return null;
            foreach (TransitionData t in transitions)
            {
                if (string.IsNullOrEmpty(t.to)) continue;
                bool fromAny = string.Equals(t.from, "Any", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(t.from, "AnyState", StringComparison.OrdinalIgnoreCase);
                if (!fromAny && (current == null || t.from != current.name)) continue;
                bool hasConditions = t.conditions != null && t.conditions.Count > 0;
                float exit = ExitTime(t.exitTime, hasConditions);
                if (exit >= 0 && (current == null || Animator.Microseconds(normalizedTime) < Animator.Microseconds(exit))) continue;
                if (fromAny && current != null && current.name == t.to && (!hasConditions || t.conditions.TrueForAll(c => c.trigger == null))) continue;
                var triggers = new List<string>();
                bool ok = true;
                foreach (ConditionData c in t.conditions ?? new List<ConditionData>())
                {
                    if (!Holds(animator, c)) ok = false;
                    if (c.trigger != null) triggers.Add(c.trigger);
                }
                if (!ok) continue;
                consumedTriggers = triggers;
                return t.to;
            }
            return null;
        }

        static float ExitTime(object exitTime, bool hasConditions)
        {
            switch (exitTime)
            {
                case bool b:
                    return b ? 1f : -1f;
                case double d:
                    return (float)d;
                case long l:
                    return l;
                case string s when float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f):
                    return f;
                default:
                    return hasConditions ? -1f : 1f;
            }
        }

        static bool Holds(Animator animator, ConditionData c)
        {
            if (c.trigger != null) return animator.IsTriggerSet(Animator.StringToHash(c.trigger));
            if (c.@bool != null) return animator.GetBool(c.@bool) == c.value;
            float v;
            if (c.@int != null) v = animator.GetInteger(c.@int);
            else if (c.@float != null) v = animator.GetFloat(c.@float);
            else return true;
            if (c.equals != null && !(v == c.equals.Value)) return false;
            if (c.notEqual != null && !(v != c.notEqual.Value)) return false;
            if (c.greater != null && !(v > c.greater.Value)) return false;
            if (c.less != null && !(v < c.less.Value)) return false;
            return true;
        }
    }
}
