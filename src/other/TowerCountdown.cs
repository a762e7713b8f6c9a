using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    /// <summary>
    /// The countdown shown on the 3-5 tower, as minutes and seconds (m:ss). SetCountdown sets and
    /// shows the start time; StartCountdown then takes one second off each second of game time,
    /// tells the remaining seconds to the tick action after each second, and runs the complete
    /// action when it reaches 0:00.
    /// </summary>
    public class TowerCountdown : MonoBehaviour
    {
        private TMP_Text timeText;

        /// <summary>
        /// Seconds left.
        /// </summary>
        private int remaining;

        private void Awake()
        {
            timeText = GetComponentInChildren<TMP_Text>(true);
        }

        /// <summary>
        /// Sets the start time, min minutes and sec seconds: (1, 5) is 65 seconds.
        /// </summary>
        public void SetCountdown(int min, int sec)
        {
            remaining = min * 60 + sec;
            ShowTime();
        }

        public void StartCountdown(UnityAction<int> countDown, UnityAction complete)
        {
            this.LoopDelayExecute(1f, remaining, index =>
            {
                remaining--;
                ShowTime();
                countDown?.Invoke(remaining);
            }, complete);
        }

        private void ShowTime()
        {
            timeText.text = $"{remaining / 60}:{remaining % 60:00}";
        }
    }
}
