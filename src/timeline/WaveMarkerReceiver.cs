/*
 * Acts only on WaveMarker notifications from the timeline. The last marker reports the end to
 * TimelineManager. Any other marker starts waiting for the wave whose index and base and extra
 * coin amounts its WaveDetail holds.
 */
using so;
using UnityEngine;
using UnityEngine.Playables;

namespace timeline
{
    /// <summary>
    /// Beside TimelineManager's director: hands each WaveMarker the director passes to
    /// TimelineManager.
    /// </summary>
    public class WaveMarkerReceiver : MonoBehaviour, INotificationReceiver
    {
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            if (!(notification is WaveMarker marker)) return;
            // The last-mark check comes first, so a final marker's waveDetail is never read.
            if (marker.lastMark)
            {
                TimelineManager.Instance.LastMarkPassed();
                return;
            }
            WaveDetail detail = marker.waveDetail;
            TimelineManager.Instance.StartWaitingWave(detail.waveIndex, detail.waveBaseCoin, detail.waveExtraCoin);
        }
    }
}
