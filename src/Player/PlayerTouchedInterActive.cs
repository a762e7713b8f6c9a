/*
 * Keeps a list of interactive objects whose colliders overlap the player's trigger: trigger enter
 * adds them and trigger exit removes them. While an object stays in contact, its prompt is shown
 * if both the player and the object allow interaction; otherwise the key prompt is hidden. Enter
 * and exit also notify ITouchPlayer components, but enter is skipped while the player cannot
 * interact. Closest-object queries sort the shared list in place by distance from the player's
 * center.
 */
using game.Detail;
using other;
using plug;
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    public class PlayerTouchedInterActive : Mono_Singleton<PlayerTouchedInterActive>
    {
        /// <summary>
        /// Each object appears at most once, because adds check Contains first.
        /// </summary>
        private List<IInteractiveable> interactiveables = new List<IInteractiveable>();

        protected override void Awake()
        {
            base.Awake();

            interactiveables = new List<IInteractiveable>();
        }
        /// <summary>
        /// Removes the object without hiding the prompt or calling OnPlayerExit; an absent object
        /// is ignored.
        /// </summary>
        public void RemoveInteractiveable(IInteractiveable interactiveable)
        {
            if (interactiveables.Contains(interactiveable))
            {
                interactiveables.Remove(interactiveable);
            }
        }
        private void OnTriggerEnter2D(Collider2D other)
        {
            IInteractiveable it = other.GetComponentInParent<IInteractiveable>();
            if (it != null)
            {
                if (interactiveables.Contains(it) == false)
                {
                    interactiveables.Add(it);
                }
            }
                

            // The object was already added above, so it stays tracked while interaction is
            // disabled; only OnPlayerEnter is skipped.
            if (PlayerController.Instance.canInteractive == false)
            {
                return;
            }

            ITouchPlayer touchPlayer = other.GetComponentInParent<ITouchPlayer>();
            if (touchPlayer != default)
            {
                touchPlayer.OnPlayerEnter();
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            IInteractiveable it = other.GetComponentInParent<IInteractiveable>();
            if (it != null)
            {
                if (interactiveables.Contains(it))
                {
                    interactiveables.Remove(it);
                }

                // Hides the key prompt on any interactive exit, even if another one is still
                // overlapping.
                KeyPress.Instance.AutoHide();
            }
                

            ITouchPlayer touchPlayer = other.GetComponentInParent<ITouchPlayer>();
            if (touchPlayer != default)
            {
                touchPlayer.OnPlayerExit();
            }
        }

        private void OnTriggerStay2D(Collider2D other)
        {
            IInteractiveable it = other.GetComponentInParent<IInteractiveable>();
            if (it != null)
            {
                if (PlayerController.Instance.canInteractive && it.CanInteravtive)
                {
                    it.ShowPrompt();
                }
                else
                {
                    KeyPress.Instance.AutoHide();
                }
            }
        }

        public IInteractiveable GetClosestInteractiveable()
        {
            GetSortedList();

            if (interactiveables.Count > 0)
            {
                return interactiveables[0];
            }

            return null;
        }

        /// <summary>
        /// After sorting, the first element of type T is the nearest of that type; when none exists
        /// this returns default, which is null for reference types.
        /// </summary>
        public T GetClosestInteractiveable<T>()
        {
            GetSortedList();
            foreach (var inter in interactiveables)
            {
                if (inter is T tValue)
                {
                    return tValue;
                }
            }

            return default(T);
        }

        public List<IInteractiveable> GetSortedList()
        {
            // Reorders the shared list itself, nearest first; for distances 3 and 1, the one at 1
            // moves to index 0.
            interactiveables.Sort((a, b) =>
            {
                float distanceA = Vector2.Distance(PlayerController.Instance.CenterPos, a.interActiveTransform.position);
                float distanceB = Vector2.Distance(PlayerController.Instance.CenterPos, b.interActiveTransform.position);

                return distanceA.CompareTo(distanceB);
            });

            return interactiveables;
        }
    }
}
