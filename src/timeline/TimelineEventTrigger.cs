/*
 * Fires callbacks when a PlayableDirector's time passes set moments. Checking is called repeatedly
 * by its owner. It compares the director time with the time seen on the previous call and invokes
 * each event whose trigger time lies in between. PreviousTimeUpdate lets the owner resync after
 * moving the time, so events that were skipped over do not fire.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Events;

namespace timeline
{
    /// <summary>
    /// 时间轴事件
    /// </summary>
    [System.Serializable]
    public class TimelineEvent
    {
        public double    triggerTime;
        public UnityAction onTrigger;

        public TimelineEvent(double triggerTime, UnityAction action = null)
        {
            this.triggerTime = triggerTime;
            this.onTrigger   = action;
        }
    }

    /// <summary>
    /// <para>
    /// 会再使用是重置previousTime
    /// </para>
    /// </summary>
    public class TimelineEventTrigger
    {
        public PlayableDirector director;

        /// <summary>
        /// 按时间顺序应添加
        /// </summary>
        public List<TimelineEvent> events;

        /// <summary>
        /// 上一次的时间
        /// </summary>
        private double previousTime;

        public TimelineEventTrigger(PlayableDirector director)
        {
            this.director  = director;
            events         = new List<TimelineEvent>();
            // Starting at -1 lets an event at time 0 fire on the first check.
            previousTime = -1;
        }

        /// <summary>
        /// 将上一次的时间更新为当前时间
        /// </summary>
        public void PreviousTimeUpdate()
        {
            previousTime = director.time;
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        public void AddEvent(TimelineEvent newEvent)
        {
            events.Add(newEvent);
        }

        /// <summary>
        /// 检查事件是否触发
        /// </summary>
        public void Checking()
        {
            // While the director is paused or stopped, previousTime is not advanced, so the next
            // check covers the whole gap.
            if (null == director || director.state != PlayState.Playing) return;

            double currentTime = director.time;

            foreach (var Event in events)
            {
                // The window is open below and closed above: with previous 4 and current 6, events
                // at 5 and 6 fire but one at 4 does not. A jump backwards fires nothing, and later
                // checks fire those events again.
                if (previousTime < Event.triggerTime && currentTime >= Event.triggerTime)
                {
                    // Callbacks must not add events, because List's enumerator throws if the list
                    // changes during foreach.
                    Event.onTrigger?.Invoke();
                }
            }
            previousTime = currentTime;
        }
    }
}
