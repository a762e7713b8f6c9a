using so;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace timeline
{
    /// <summary>
    /// A wave's mark on the wave timeline's marker track, one a wave in time order: passing it
    /// makes TimelineManager wait for that wave with its coins (waveDetail). The mark placed after
    /// the last wave's spawn clips (lastMark) tells it that every wave has come.
    /// </summary>
    public class WaveMarker : Marker, INotification
    {
        public WaveDetail waveDetail = new WaveDetail();

        public bool lastMark;
    }
}
