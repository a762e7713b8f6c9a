using Enemy;
using game;
using UnityEngine;

namespace other
{
    /// <summary>
    /// A light of map 5 (the player's lamp, the glowing hero of 5-3, the boss's portals): its
    /// trigger collider is the lit ground. A thing that hides in shadow (an IPlayerLight: the
    /// shadow enemies, Bayna, Blackhair, Placia, her summoned shadow) loses its shadow when it
    /// comes into the light (its ShadowBreak), unless it is keeping the light off for the moment
    /// (StateType.PlayerLightBlock). The light itself hears of each shadow it breaks through its
    /// own ShadowBreak, which a light may use to show it. Lights can be pooled (the portals).
    /// </summary>
    public class Map_5_PlayerLight : MonoPoolObj, INormalPoolObj
    {
        private void OnTriggerEnter2D(Collider2D col)
        {
            IPlayerLight target = col.GetComponentInParent<IPlayerLight>();
            if (target == null)
            {
                return;
            }

            if (target is BaseCharacter character && character.StatusContainer.HadState(StateType.PlayerLightBlock))
            {
                return;
            }

            target.ShadowBreak();
            ShadowBreak();
        }

        /// <summary>
        /// This light has just broken a shadow.
        /// </summary>
        public virtual void ShadowBreak()
        {
        }
    }
}
