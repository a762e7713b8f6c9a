/*
 * Tracks one cooldown timer. Start pushes it onto a shared queue and has the owner object subtract
 * frame time each tick until the time reaches zero or below. It then dequeues the queue's front
 * and reports completion. Decrease and SetTime change the remaining time while the timer runs.
 */
using data;
using other;
using skill;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace skill
{
    public class SkillCd
    {
        private ASGo go;
        public float time;
        public Queue<SkillCd> timeQueue;
        private UnityAction<SkillCd> completeAction;

        public SkillCd(float cd, ASGo go, Queue<SkillCd> timeQueue, UnityAction<SkillCd> completeAction = null)
        {
            time = cd;
            this.timeQueue = timeQueue;
            this.go = go;
            this.completeAction = completeAction;
        }

        public void Decrease(float decreaseTimes)
        {
            time -= decreaseTimes;
        }
        public void SetTime(float time)
        {
            this.time = time;
        }

        public void Start()
        {
            timeQueue.Enqueue(this);
            go.WaitExecute(() => { return time <= 0; }, Complete, Update);
        }

        private void Update()
        {
            time -= Time.deltaTime;
        }

        private void Complete()
        {
            // Dequeue removes the oldest entry, which is not necessarily this one, so the queue
            // matches only while timers finish in start order.
            timeQueue.Dequeue();
            completeAction?.Invoke(this);
        }
    }
}
