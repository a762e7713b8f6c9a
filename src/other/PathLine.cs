/*
 * Holds an ordered list of level route points and, when isDraw is on, draws the route as gizmo
 * lines in the scene view.
 */
using System.Collections.Generic;
using UnityEngine;

namespace other {
    /// <summary>
    /// 关卡路线
    /// </summary>
    public class PathLine: MonoBehaviour {
        [SerializeField]
        bool isDraw;

        [SerializeField]
        private List<Transform> points;

        public List<Transform> Path => this.points;

        private void OnDrawGizmos() {
            if(!isDraw || points == null) { return; }
            // Joins each point to the next one; fewer than two points draw nothing.
            for(int i = 0; i < points.Count - 1; i++) {
                Gizmos.DrawLine(points[i].position, points[i + 1].position);
            }
        }
    }
}
