using System.Collections.Generic;
using Enemy;
using game.Other;
using other;
using plug;
using UnityEngine;

namespace game.Bullet
{
    /// <summary>
    /// Map_2_Boss's laser (a child of the boss): hidden until fired; SetLaser shows the beam from
    /// the laser's point to the target for the given time, and everything of the soldiers' side
    /// the beam crosses, width wide, takes the boss's laser damage once.
    /// </summary>
    public class BossLaser : MonoBehaviour
    {
        [SerializeField] private float width = 1f;

        private Map_2_Boss boss;

        public void InitLaser()
        {
            boss = GetComponentInParent<Map_2_Boss>();
            gameObject.SetActive(false);
        }

        public void SetLaser(Vector3 targetPos, float time)
        {
            Vector3 start = transform.position;
            Vector3 dir = targetPos - start;
            dir.z = 0;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            gameObject.SetActive(true);
            transform.rotation = Quaternion.Euler(0, 0, angle);

            var hits = new List<Damageable>();
            var colliders = Physics2D.OverlapBoxAll(start + dir / 2, new Vector2(dir.magnitude, width), angle,
                StaticValue.Layer_Damageable);
            foreach (var col in colliders)
            {
                if (!CauseDamager.IsTargetTag(col, TagType.Soldier)) continue;
                var damageable = CauseDamager.GetDamageable(col);
                if (damageable == null || hits.Contains(damageable)) continue;
                hits.Add(damageable);
                boss.CauseLaserDamage(damageable);
            }

            this.DelayExecute(time, () => gameObject.SetActive(false));
        }
    }
}
