/*
 * Flying bone enemy whose body drops to the ground when its bone breaks. The static vectors are
 * paired local positions for the flying and grounded pose of the UI anchor, the Center child and
 * the Head child. ComponentInit caches those children, BoneInit snaps them to one pose based on
 * hadBone, and BoneBreak tweens them from the flying pose to the grounded one.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using plug;

namespace Enemy
{
    public class Flyfish : UnstoppableBoneEnemy
    {
        /// <summary>
        /// Seconds each drop tween in BoneBreak takes; editable in the Inspector.
        /// </summary>
        [SerializeField]
        float time = 0.5f;

        static Vector3 flyUiPos
        {
            get
            {
                return new Vector3(-0.3f, 3f, 0f);
            }
        }
        static Vector3 floorUiPos
        {
            get
            {
                return new Vector3(-0.3f, 1f, 0f);
            }
        }

        static Vector3 centerFlyPos
        {
            get
            {
                return new Vector3(0.042f, 2.169f, 0);
            }
        }

        static Vector3 centerFloorUiPos
        {
            get
            {
                return new Vector3(0.042f, 0.736f, 0f);
            }
        }

        static Vector3 headFlyPos
        {
            get
            {
                return new Vector3(0.086f, 3.266f, 0f);
            }
        }

        static Vector3 headFloorUiPos
        {
            get
            {
                return new Vector3(0.042f, 1.833f, 0f);
            }
        }

        /// <summary>
        /// Children Body/Center and Body/Head, looked up once in ComponentInit; BoneInit, BoneBreak
        /// and PlayDeadFx need that to have run first.
        /// </summary>
        Transform center;
        Transform head;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            center = transform.Find("Body").Find("Center");
            head = transform.Find("Body").Find("Head");
        }
        public override void BoneBreak()
        {
            base.BoneBreak();
            // uiPoint and center are snapped to their flying spots before tweening, so their drop
            // always starts from the same place; head is tweened from wherever it currently sits.
            uiPoint.localPosition = flyUiPos;
            center.localPosition = centerFlyPos;
            // This is assigned, not added, so a repeated break leaves the same extra value of
            // -1.6.
            enemyMoveable.moveSpeed.ExtraValue = -1.6f;

            uiPoint.DOLocalMove(floorUiPos, time).SetEase(Ease.InOutQuad);
            center.DOLocalMove(centerFloorUiPos, time).SetEase(Ease.InOutQuad);
            head.DOLocalMove(headFloorUiPos, time).SetEase(Ease.InOutQuad);
            // Damage intake is off for 0.05 seconds after the break, then switched back on.
            enemyDamageable.Enable(false);
            this.DelayExecute(0.05f, () =>
            {
                enemyDamageable.Enable(true);
            });
        }

        public override void BoneInit()
        {
            if (hadBone)
            {
                center.localPosition = centerFlyPos;
                head.localPosition = headFlyPos;
                uiPoint.localPosition = flyUiPos;
            }
            else
            {
                center.localPosition = centerFloorUiPos;
                head.localPosition = headFloorUiPos;
                uiPoint.localPosition = floorUiPos;
            }
        }

        protected override void PlayDeadFx()
        {
            // No death effect is played when isTouchCore is set. Otherwise the part passed depends
            // on hadBone: the cached Center child with a bone, or the Center member without one.
            if (!isTouchCore)
            {
                if (hadBone)
                {
                    bodySize.OnDead(center);
                }
                else
                {
                    bodySize.OnDead(Center);
                }
            }
        }
    }
}
