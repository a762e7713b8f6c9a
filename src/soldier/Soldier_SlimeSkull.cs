/*
 * A tower soldier that plays deadFx after the base death handling and provides an empty
 * DeadTrigger hook for subclasses.
 */
using data;
using plug;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_SlimeSkull : Tower_Soldier
    {
        [UnityEngine.SerializeField] protected FxAudioSourceClip deadFx;

        public override void OnDie()
        {
            base.OnDie();

            deadFx.PlayClip();
        }
        protected virtual void DeadTrigger() { }


    }
}
