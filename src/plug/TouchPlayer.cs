/*
 * TouchPlayer is a MonoBehaviour base with an overridable Awake. EventTouchPlayer adds empty
 * virtual player enter and exit hooks for ITouchPlayer.
 */
using UnityEngine;

namespace plug
{
    public class TouchPlayer:MonoBehaviour
    {
        protected virtual void Awake()
        {
           
        }
    }
    public class EventTouchPlayer : TouchPlayer,ITouchPlayer
    {
        public virtual void OnPlayerEnter()
        {
        }

        public virtual void OnPlayerExit()
        {
        }
    }
}
