/*
 * Drives a Parabola on a MonoBehaviour's transform: StartMove places it at the start point, then
 * hands Mono_Extend.WaitExecute isDownReached as the condition and a step that writes each Update
 * position.
 */
using UnityEngine;

namespace other {
    /// <summary>
    /// 用于协程控制的抛物线控制器
    /// </summary>
    public class ParabolaMono : Parabola {

        Transform transform;
        MonoBehaviour mono;
        bool isRunning;

        public ParabolaMono() : base() { }

        public void StartMove(MonoBehaviour mono) {
            this.mono = mono;
            this.transform = mono.transform;
            transform.position = shootPoint;
            Mono_Extend.WaitExecute(mono, () => isDownReached, null, () => { transform.position = Update(); });
        }
    }
}
