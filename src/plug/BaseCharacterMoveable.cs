/*
 * Spawns a repeating fast-run effect at a character's feet once its movement speed reaches a
 * threshold. SpeedChange starts the effect loop, and the isFastRun flag keeps a second loop from
 * starting until FastRunComplete clears it.
 */
using Enemy;
using game;
using hero;
using item;
using other;
using Player;
using UnityEngine;

namespace plug
{
    public class BaseCharacterMoveable : Moveable
    {
        /// <summary>
        /// Static, so one threshold applies to every character mover.
        /// </summary>
        protected static float fastRun = 2.5f;
        private BaseCharacter character;
        private bool isFastRun;
        private Vector3 offset;
        public BaseCharacterMoveable(MoveableParameter move, BaseCharacter go)
            : base(move, go)
        {
            character = go;
            // Places the effect half a unit left of the feet position.
            offset = new Vector3(-.5f, 0);
            isFastRun = false;
        }

        protected override void SpeedChange()
        {
            // A loop starts only when Speed is at least fastRun; for example, Speed 3 starts one,
            // Speed 2 does not.
            if (!isFastRun)
            {
                if (!CanFastRun())
                {
                    isFastRun = true;
                    // The loop is given CanFastRun, FastRunFx and FastRunComplete with a 0.4
                    // second delay; only FastRunComplete resets isFastRun.
                    character.LoopDelayExecute(0.4f, CanFastRun, FastRunFx, FastRunComplete);

                }
            }

        }
        private bool CanFastRun()
        {
            return Speed < fastRun;
        }

        private void FastRunFx()
        {
            FxPlayer.PlayFx("Fx_FastRun", character.FeetPos + offset).FlipX(faceDirable.isFaceToRight);
        }

        private void FastRunComplete()
        {
            isFastRun = false;
        }
    }
}
