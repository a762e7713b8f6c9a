using data;
using UnityEngine;

namespace so
{
    /// <summary>
    /// One bullet kind, loaded from SO/Bullet and keyed by paramater.Name.
    /// </summary>
    [CreateAssetMenu(fileName = "BulletData", menuName = "Data/BulletData", order = 5)]
    public class BulletData : ScriptableObject
    {
        public BulletParameter paramater = new BulletParameter();

        /// <summary>
        /// Seconds between two flight effects.
        /// </summary>
        public float flyFxTimes;

        /// <summary>
        /// Where on the target the bullet aims.
        /// </summary>
        public BulletAimType AimPosition;

        /// <summary>
        /// 命中音效
        /// </summary>
        public FxAudioSourceClip HitClip = new FxAudioSourceClip();
    }
}
