/*
 * Turns a sprite about its z axis toward a target at a capped speed, but holds still while both
 * the aim angle and the current angle lie inside AngleRange. Awake stores the starting angle that
 * ResumeRota tweens back to.
 */
using DG.Tweening;
using plug;
using UnityEngine;

namespace hero
{
    public class Hero_Asuka_Gun : MonoBehaviour
    {
        [SerializeField]
        private Vector2 AngleRange = new Vector2(40, 320);

        [SerializeField]
        private float rotaSpeed = 100;

        private float rotaOffset;

        private float oriRota;

        private void Awake()
        {
            oriRota = transform.eulerAngles.z;
            // Unflipped sprites take a -180 offset. Example: a target straight to the right gives
            // Atan2 0, then -180, then 180 after wrapping.
            rotaOffset = transform.GetComponent<SpriteRenderer>().flipX ? 0 : -180;
        }

        public void UpdateRota(Transform target)
        {
            var dir = target.position - transform.position;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + rotaOffset;
            if (angle < 0)
                angle += 360;
            if (angle > AngleRange.x && angle < AngleRange.y && transform.eulerAngles.z > AngleRange.x &&
                transform.eulerAngles.z < AngleRange.y)
            {
                return;
            }

            var quat = Quaternion.Euler(new Vector3(0, 0, angle));
            transform.rotation =
                Quaternion.RotateTowards(transform.rotation, quat, rotaSpeed * Time.deltaTime);
        }

        public void ResumeRota()
        {
            transform.DORotateQuaternion(Quaternion.Euler(0, 0, oriRota), 1);
        }
    }
}
