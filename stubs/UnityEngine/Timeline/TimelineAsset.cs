// Stand-in for Unity's Timeline package (UnityEngine.Timeline): the timeline asset with its
// tracks, clips and markers, read from src/Resources. Its plain data form:
//   {"type": "UnityEngine.Timeline.TimelineAsset",
//    "duration": 120,                    (optional; else the end of the last clip or marker)
//    "tracks": [
//      {"type": "UnityEngine.Timeline.MarkerTrack", "name": "Markers",
//       "markers": [{"type": "timeline.WaveMarker", "time": 3.0, ...the marker's fields}]},
//      {"type": "timeline.SpawnEnemyTrack", "name": "Wave 1", "muted": false,
//       "clips": [{"start": 5.0, "duration": 20.0, "displayName": "Wave 1",
//                  "asset": {"type": "timeline.SpawnEnemyClipAsset", "SpawnEnemy": {...}}}],
//       "markers": []}]}
// A track is given by its C# type (a TrackAsset subclass); a clip's "asset" is its PlayableAsset,
// inline by "type" with its fields (or a Resources path); a marker is an IMarker type (usually a
// Marker subclass that is also an INotification) with its "time" and fields. A muted track plays
// nothing. Fields follow the core's asset format (AssetReader).
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class TimelineAsset : PlayableAsset
    {
        [SerializeField] List<TrackAsset> rootTracks = new List<TrackAsset>();
        [SerializeField] double duration = -1;

        public IEnumerable<TrackAsset> GetRootTracks() => rootTracks.ToArray();

        /// <summary>The given "duration", else the end of the last clip or marker.</summary>
        internal double Length
        {
            get
            {
                if (duration >= 0) return duration;
                double end = 0;
                foreach (TrackAsset t in rootTracks)
                {
                    foreach (TimelineClip c in t.clips) end = Math.Max(end, c.end);
                    foreach (IMarker m in t.markers) end = Math.Max(end, m.time);
                }
                return end;
            }
        }

        /// <summary>Set by the asset reader from the "tracks" array of the data.</summary>
        JArray tracks
        {
            set
            {
                rootTracks.Clear();
                foreach (JToken token in value)
                    if (token is JObject json && ReadTrack(json) is TrackAsset track) rootTracks.Add(track);
            }
        }

        TrackAsset ReadTrack(JObject json)
        {
            var ctx = new AssetReader.Context(null, name);
            Type type = json["type"] == null ? null : AssetReader.FindType((string)json["type"]);
            if (type == null || !typeof(TrackAsset).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError($"Resources {name}: no track type {(string)json["type"]}");
                return null;
            }
            var track = (TrackAsset)SerializedFields.NewInstance(type);
            track.name = (string)json["name"] ?? type.Name;
            var fields = new JObject();
            foreach (JProperty p in json.Properties())
            {
                switch (p.Name)
                {
                    case "type":
                    case "name":
                        break;
                    case "muted":
                        track.muted = (bool)p.Value;
                        break;
                    case "clips":
                        foreach (JToken c in (JArray)p.Value)
                            if (c is JObject clip) track.clips.Add(ReadClip(clip, track, ctx));
                        break;
                    case "markers":
                        foreach (JToken m in (JArray)p.Value)
                            if (m is JObject marker && ReadMarker(marker, ctx) is IMarker read) track.markers.Add(read);
                        break;
                    default:
                        fields[p.Name] = p.Value;
                        break;
                }
            }
            if (fields.Count > 0) AssetReader.Fill(track, fields, ctx);
            track.markers.Sort((a, b) => a.time.CompareTo(b.time));
            ScriptableObject.Wake(track);
            return track;
        }

        TimelineClip ReadClip(JObject json, TrackAsset track, AssetReader.Context ctx)
        {
            var clip = new TimelineClip
            {
                start = json["start"] != null ? (double)json["start"] : 0,
                duration = json["duration"] != null ? (double)json["duration"] : 1,
                displayName = (string)json["displayName"],
                track = track
            };
            JToken asset = json["asset"];
            if (asset is JObject inline)
            {
                Type type = inline["type"] == null ? null : AssetReader.FindType((string)inline["type"]);
                if (type == null || !typeof(Object).IsAssignableFrom(type) || type.IsAbstract)
                {
                    Debug.LogError($"Resources {name}: no clip asset type {(string)inline["type"]}");
                }
                else
                {
                    var o = (Object)SerializedFields.NewInstance(type);
                    o.name = clip.displayName ?? type.Name;
                    AssetReader.Fill(o, inline, ctx);
                    if (o is ScriptableObject so) ScriptableObject.Wake(so);
                    clip.asset = o;
                }
            }
            else if (asset != null && asset.Type == JTokenType.String)
            {
                clip.asset = Resources.Load((string)asset, typeof(PlayableAsset));
            }
            clip.displayName ??= clip.asset != null ? clip.asset.name : "";
            return clip;
        }

        IMarker ReadMarker(JObject json, AssetReader.Context ctx)
        {
            Type type = json["type"] == null ? null : AssetReader.FindType((string)json["type"]);
            if (type == null || !typeof(IMarker).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError($"Resources {name}: no marker type {(string)json["type"]}");
                return null;
            }
            object marker = SerializedFields.NewInstance(type);
            AssetReader.Fill(marker, json, ctx);
            if (marker is ScriptableObject so) ScriptableObject.Wake(so);
            return (IMarker)marker;
        }
    }

    public abstract class TrackAsset : ScriptableObject
    {
        [SerializeField] internal bool muted;
        [SerializeField] internal List<TimelineClip> clips = new List<TimelineClip>();
        [SerializeField] internal List<IMarker> markers = new List<IMarker>();

        public IEnumerable<TimelineClip> GetClips() => clips.ToArray();

        public IEnumerable<IMarker> GetMarkers() => markers.ToArray();
    }

    /// <summary>The timeline's own track for markers.</summary>
    public class MarkerTrack : TrackAsset
    {
    }

    public class TimelineClip
    {
        internal double duration;
        internal string displayName;
        internal TrackAsset track;

        public double start { get; internal set; }
        public Object asset { get; internal set; }

        internal double end => start + duration;
    }

    public interface IMarker
    {
        double time { get; set; }
    }

    /// <summary>A point in time on a track; a subclass that is also an INotification is sent to the director's receivers.</summary>
    public abstract class Marker : ScriptableObject, IMarker
    {
        [SerializeField] double m_Time;

        public double time
        {
            get => m_Time;
            set => m_Time = value;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackColorAttribute : Attribute
    {
        public TrackColorAttribute(float r, float g, float b)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TrackClipTypeAttribute : Attribute
    {
        public TrackClipTypeAttribute(Type clipClass)
        {
        }
    }
}
