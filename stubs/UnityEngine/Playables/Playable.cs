// Stand-in for Unity's playables (UnityEngine.Playables, UnityEngine.CoreModule): the asset that
// makes a playable, the playable and the graph it lives in, the script behaviour a playable runs,
// and the notification interfaces that timeline markers are sent through. The PlayableDirector
// drives them; nothing is rendered or mixed.
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused,
        Playing
    }

    /// <summary>The frame a callback is made for (no field the game reads).</summary>
    public struct FrameData
    {
    }

    /// <summary>The graph a director plays; a playable is made in it by PlayableAsset.CreatePlayable.</summary>
    public struct PlayableGraph
    {
        internal PlayableDirector director;

        internal PlayableGraph(PlayableDirector director)
        {
            this.director = director;
        }
    }

    /// <summary>The stand-in's own node behind a Playable: its behaviour and its time.</summary>
    internal class PlayableNode
    {
        public PlayableBehaviour behaviour;
        public double time;
        public double duration;
    }

    public struct Playable
    {
        internal readonly PlayableNode node;

        internal Playable(PlayableNode node)
        {
            this.node = node;
        }
    }

    public struct ScriptPlayable<T> where T : PlayableBehaviour, new()
    {
        readonly PlayableNode node;

        ScriptPlayable(PlayableNode node)
        {
            this.node = node;
        }

        /// <summary>A playable running a new behaviour with the template's serialized fields copied in.</summary>
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template)
        {
            var behaviour = new T();
            if (template != null)
            {
                SerializedFields.BeforeSerialize(template);
                Cloner.CopyFields(template, behaviour, new Dictionary<Object, Object>(System.Collections.Generic.ReferenceEqualityComparer.Instance));
                SerializedFields.AfterDeserialize(behaviour);
            }
            return new ScriptPlayable<T>(new PlayableNode { behaviour = behaviour });
        }

        public static implicit operator Playable(ScriptPlayable<T> playable) => new Playable(playable.node);
    }

    /// <summary>The script part of a playable: the director calls it as its clip plays.</summary>
    public abstract class PlayableBehaviour
    {
        /// <summary>When the director's time enters the clip, or the director plays again inside it.</summary>
        public virtual void OnBehaviourPlay(Playable playable, FrameData info)
        {
        }

        /// <summary>When the time leaves the clip, or the director is paused or stopped inside it.</summary>
        public virtual void OnBehaviourPause(Playable playable, FrameData info)
        {
        }

        /// <summary>Every frame the director plays inside the clip.</summary>
        public virtual void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
        }
    }

    /// <summary>An asset that makes a playable (a timeline, a timeline clip's asset).</summary>
    public abstract class PlayableAsset : ScriptableObject
    {
        public virtual Playable CreatePlayable(PlayableGraph graph, GameObject owner) => default;
    }

    /// <summary>What a timeline marker sends when the director's time passes it.</summary>
    public interface INotification
    {
    }

    /// <summary>A component on the director's object that receives the markers' notifications.</summary>
    public interface INotificationReceiver
    {
        void OnNotify(Playable origin, INotification notification, object context);
    }
}
