/*
 * Parabola moves a point from a start to a target along an arc whose apex is set CurveHeight above
 * the higher of the two ends. Reset works out the rise and fall times under the given gravity,
 * then an initial vertical speed and a constant horizontal speed that covers the x gap over the
 * sum of those times. Update advances time by Time.deltaTime, samples GetPosition, and snaps to
 * the target once the total time is reached, firing OnReachTarget once. Reset must run before
 * Update, and again to reuse the object.
 */
using UnityEngine;
using UnityEngine.Events;

namespace other {
    /// <summary>
    /// 抛物线计算结果不超过目标值
    /// </summary>
    public class Parabola {
        /// <summary>
        /// 当前抛物线已运行时长
        /// </summary>
        private float currentTime;
        /// <summary>
        /// 抛物线总运行时长
        /// </summary>
        private float moveTime;
        /// <summary>
        /// 射击点
        /// </summary>
        protected Vector3 shootPoint;
        /// <summary>
        /// 击中点
        /// </summary>
        protected Vector3 hitPoint;
        /// <summary>
        /// 重力大小
        /// </summary>
        private float gravity;
        /// <summary>
        /// 水平分速度
        /// </summary>
        private float horizontalSpeed;
        /// <summary>
        /// 垂直分速度
        /// </summary>
        private float verticalSpeed;
        /// <summary>
        /// 水平方向与垂直方向的夹角(弧度)
        /// </summary>
        private float thetaRad;
        /// <summary>
        /// 到致击中点后执行的回调
        /// </summary>
        public UnityAction OnReachTarget;
        /// <summary>
        /// 抛物线总运行时长
        /// </summary>
        public float MoveTime => moveTime;
        /// <summary>
        /// 当前是否是下坠过程
        /// </summary>
        public bool IsDown => verticalSpeed - gravity * currentTime < 0;
        /// <summary>
        /// 是否已击中目标
        /// </summary>
        public bool hasReached { get; private set; }
        /// <summary>
        /// 在下坠的过程中击中的目标
        /// </summary>
        public bool isDownReached => IsDown && hasReached;

        /// <summary>
        /// Leaves every field at zero; until Reset runs, the first Update sees a moveTime of 0 and
        /// returns hitPoint, which is Vector3.zero.
        /// </summary>
        public Parabola() { }

        /// <summary>
        /// 初始化抛物线
        /// </summary>
        /// <param name="shootPoint">射击点</param>
        /// <param name="hitPoint">击中点</param>
        /// <param name="CurveHeight">抛物线最高点与射击点、击中点中较高者的高度差</param>
        public Parabola(Vector3 shootPoint, Vector3 hitPoint, float CurveHeight, float gravity) {
            Reset(shootPoint, hitPoint, CurveHeight, gravity);
        }

        /// <summary>
        /// 初始化抛物线
        /// </summary> 
        /// <param name="startPoint">起始运动点的坐标</param>
        /// <param name="targetPoint">目标点的坐标	</param>
        /// <param name="gravity">重力加速度, 设置小于0时默认为9.81</param>
        public void Reset(Vector3 startPoint, Vector3 targetPoint, float CurveHeight,
                         float gravity, UnityAction onReachTarget) {
            Reset(startPoint, targetPoint, CurveHeight, gravity);
            OnReachTarget = onReachTarget;
        }

        /// <summary>
        /// 初始化抛物线
        /// </summary> 
        /// <param name="startPoint">起始运动点的坐标</param>
        /// <param name="targetPoint">目标点的坐标	</param>
        /// <param name="gravity">重力加速度, 设置小于0时默认为9.81</param>
        public void Reset(Vector3 startPoint, Vector3 targetPoint, float CurveHeight,
                          float gravity) {
            shootPoint = startPoint;
            hitPoint = targetPoint;

            // Only negative gravity is replaced; zero is kept as given.
            if(gravity < 0) {
                this.gravity = 9.81f;
            } else {
                this.gravity = gravity;
            }

            currentTime = 0;
            float highestPoint = shootPoint.y > hitPoint.y ? shootPoint.y : hitPoint.y; //射击点与击中点最高者
            var _targetPoint = new Vector3((shootPoint.x + hitPoint.x) / 2, highestPoint + CurveHeight);

            float max_Horizontal_distance = Mathf.Abs(hitPoint.x - shootPoint.x);
            // These hold times, not lengths: t = sqrt(2h/g) for the rise from the start up to the
            // apex height and for the fall from there down to the target.
            float Up_Vertical_distance = Mathf.Sqrt(2 * Mathf.Abs(_targetPoint.y - shootPoint.y) / this.gravity);
            float Down_Vertical_distance = Mathf.Sqrt(2 * Mathf.Abs(_targetPoint.y - hitPoint.y) / this.gravity);

            // Example: start (0,0), target (10,0), CurveHeight 4.905 and gravity 9.81 give 1 s up
            // and 1 s down, so moveTime is 2, verticalSpeed 9.81 and horizontalSpeed 5, with y
            // peaking at 4.905 when t = 1.
            moveTime = Up_Vertical_distance + Down_Vertical_distance;
            // A vertical speed of g times the rise time makes the upward velocity reach zero
            // exactly at the end of the rise, at the apex height.
            verticalSpeed = this.gravity * Up_Vertical_distance;
            horizontalSpeed = max_Horizontal_distance / moveTime;

            // The horizontal speed was computed from the absolute gap, so the sign is restored
            // here for targets on the left.
            if(hitPoint.x < shootPoint.x) { horizontalSpeed = -horizontalSpeed; };

            hasReached = false;
        }

        /// <summary>
        /// 获取抛物线运行位置
        /// </summary> 
        /// <returns>运行的当前位置</returns>
        public Vector3 Update() {
            // After arrival every call returns the target without advancing time, so OnReachTarget
            // fires once per Reset.
            if(hasReached) { return hitPoint; }

            currentTime += Time.deltaTime;
            var finalPos = GetPosition(currentTime);

            // A frame step usually overshoots moveTime; snapping to hitPoint keeps the result from
            // passing the target, and also takes the target's z, which GetPosition otherwise keeps
            // at the start's z.
            if(currentTime >= moveTime) {
                finalPos = hitPoint;
                hasReached = true;
                OnReachTarget?.Invoke();
            }

            return finalPos;
        }

        /// <summary>
        /// 按时间获取抛物线运动轨迹
        /// </summary>
        /// <param name="t">运动时间</param>  
        /// <returns>抛物线在t时刻的位置</returns>
        private Vector3 GetPosition(float t) {
            Vector3 position = shootPoint;

            position.x += horizontalSpeed * t;
            // Projectile formula y = y0 + v*t - g*t*t/2, while x moves linearly with time.
            position.y += verticalSpeed * t - 0.5f * gravity * t * t;

            return position;
        }
    }
}
