/*
 * Sends a charging particle from this object's position to a tower UI on each press, throttled by
 * a 0.2 s CdLocker.
 */
using ui;
using UnityEngine;

namespace other
{
    public class ChargingParticleManager : Mono_Singleton<ChargingParticleManager>
    {
        private CdLocker locker;
        
        protected override void Awake()
        {
            base.Awake();

            locker = new CdLocker(0.2f, this);
        }

        public void OnPress(BaseTowerUi ui)
        {
            // Presses during the cooldown are dropped, not queued.
            if(!locker.CheckPass())
                return;

            ChargingParticle.GetChargingParticle().SetTarget(transform.position, ui.transform.position);
        }
    }
}
