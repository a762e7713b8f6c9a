/*
 * Pooled waypoint on an enemy path. It links itself to the neighbouring NavPoints among its
 * parent's children, turns its trigger gate to face along the path, and redirects matching enemies
 * that overlap it. InitNavPoint reads siblings by index to set previous, next, type, dir and
 * rotation, so the path's points must already be children of the same parent when it runs. An
 * enemy is redirected only if its layer is in the Enemy mask, its tag is Enemy and its PathID
 * equals this point's pathId.
 */
using UnityEngine;
using data;
using game;

namespace other {
    public class NavPoint : MonoPoolObj {
        public string pathId;
        public int Index;
        public NavPoint previous, next;
        public PointType type;
        Transform pathTransform;
        public LayerMask hittableLayers;
        public Vector2 dir { get; private set; }

        public static NavPoint Load() {
            string path = "Prefab/Other/Items/NavPoint";
            return PoolManager.Instance.PopObj<NavPoint>("NavPoint", path, 1);
        }

        public void InitNavPoint(string id, int index) {
            hittableLayers = LayerMask.GetMask("Enemy");
            this.pathId = id;
            this.pathTransform = transform.parent;
            // The index is taken as this point's sibling position; neighbours are fetched with
            // GetChild, so an index that does not match links the wrong points.
            SetOnIndex(index);

            if(type == PointType.End) {
                // The end point's next is itself, so its direction is taken from the incoming
                // segment instead.
                dir = (transform.position - previous.transform.position).normalized;
            } else {
                dir = (next.transform.position - transform.position).normalized;
            }

            RotaGate();
        }

        private void SetOnIndex(int index) {
            this.Index = index;
            gameObject.SetActive(true);

            // Index 0 is checked first and needs a second child to exist; a lone child at index 0
            // makes GetChild(1) fail.
            if(index == 0) {
                this.type = PointType.Start;
                this.previous = this;
                this.next = pathTransform.GetChild(1).GetComponent<NavPoint>();

            } else if(index == pathTransform.childCount - 1) {
                this.previous = pathTransform.GetChild(index - 1).GetComponent<NavPoint>();
                this.next = this;
                this.type = PointType.End;

            } else {
                this.type = PointType.Middle;
                this.previous = pathTransform.GetChild(index - 1).GetComponent<NavPoint>();
                this.next = pathTransform.GetChild(index + 1).GetComponent<NavPoint>();
            }

        }

        private void RotaGate() {
            float angle; //检测区的朝向
            if(type == PointType.End) {
                // Both end points add 90 to the angle toward their single neighbour, turning the
                // gate a quarter turn off that segment.
                angle = transform.position.Angle(previous.transform.position) + 90;

            } else if(type == PointType.Start) {
                angle = transform.position.Angle(next.transform.position) + 90;

            } else {
                var dirA = (previous.transform.position - transform.position).normalized;  //PreviousMeToDir
                var dirB = (next.transform.position - transform.position).normalized;      //MeToNextDir
                // Middle points instead align the gate with the corner: dirA is rotated by half
                // the angle from dirA to dirB, and the gate takes the direction that results.
                angle = VectorThing.GetDir1To2Angle(dirA, dirB);  //夹角
                var dir = VectorThing.Rota2DAxis(dirA, angle / 2); //PreviousMeToDir向dirB旋转
                angle = transform.position.Angle(transform.position + dir);
            }

            transform.rotation = Quaternion.Euler(0, 0, angle);
        }

        private void OnTriggerEnter2D(Collider2D other) {
            if(!Extend.IsInLayerMask(hittableLayers, other.gameObject.layer)) { return; }
            if(other.CompareTag("Enemy")) {
                TouchEnemy(other);
            }
        }

        /// <summary>
        /// Stay repeats the redirect on every physics step while an enemy overlaps the gate, not
        /// only when it enters.
        /// </summary>
        private void OnTriggerStay2D(Collider2D other) {
            if(!Extend.IsInLayerMask(hittableLayers, other.gameObject.layer)) { return; }
            if(other.CompareTag("Enemy")) {
                TouchEnemy(other);
            }
        }

        void TouchEnemy(Collider2D other) {
            var enemy = other.GetComponentInParent<Enemy.BaseEnemy>();
            // Enemies that follow another path pass through without being redirected.
            if(enemy == null || (!pathId.Equals(enemy.PathID))) { return; }
            enemy.ChangeMoveDir(this);
        }
    }
}
