using System.Collections.Generic;
using game.Detail;
using plug;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The abnormal states of a scene object (stun, root, burn, ice ...) and its special states
    /// (unstoppable ...). An abnormal state is either on or off, however often it was added; it
    /// may also be added for a time, and then goes by itself. Control states (root, freeze,
    /// suppress, stun, fear, dizzy, stone) are refused while the object is immune to control
    /// (SetImmunityControl or the Unstoppable special state), and every abnormal state while the
    /// controller is removed. Each change is told to all components of the object
    /// (AbstractComponent.OnAbnormalChange); stone and ice also show on the sprite.
    /// </summary>
    public class StatusContainer : AbstractComponent
    {
        private static readonly StateType[] controlStates =
        {
            StateType.Root, StateType.Freeze, StateType.Suppress, StateType.Stun, StateType.Fear,
            StateType.Dizzy, StateType.Stone,
        };

        private static readonly StateType[] cantMoveStates =
        {
            StateType.Root, StateType.Freeze, StateType.Suppress, StateType.Stun, StateType.Dizzy,
            StateType.Stone,
        };

        private static readonly StateType[] cantAttackStates =
        {
            StateType.Freeze, StateType.Suppress, StateType.Stun, StateType.Dizzy, StateType.Stone,
        };

        private readonly HashSet<StateType> abnormalStates = new HashSet<StateType>();

        /// <summary>
        /// States added for a time, with the game time they end at.
        /// </summary>
        private readonly Dictionary<StateType, float> timedStates = new Dictionary<StateType, float>();

        private readonly HashSet<StateType> specialStates = new HashSet<StateType>();

        private bool immunityControl;

        private bool isRemoveController;

        /// <summary>
        /// The sprite of the object that shows its visual states; null when it has none.
        /// </summary>
        public SpriteRendererVisualRender spriteRendererVisual { get; private set; }

        public bool ImmunityControl => immunityControl || specialStates.Contains(StateType.Unstoppable);

        public bool CantMove => HadAny(cantMoveStates);

        public bool CantAttack => HadAny(cantAttackStates);

        public bool IsFear => HadState(StateType.Fear);

        public StatusContainer(ASGo go) : base(go)
        {
            spriteRendererVisual = go.GetComponentInChildren<SpriteRendererVisualRender>(true);
        }

        #region 异常状态

        public void AddAbnormal(StateType state)
        {
            if (!CanAdd(state) || !abnormalStates.Add(state))
            {
                return;
            }
            OnChange();
        }

        /// <summary>
        /// The state for time seconds; a longer time added later lengthens it.
        /// </summary>
        public void AddAbnormal(StateType state, float time)
        {
            if (!CanAdd(state))
            {
                return;
            }
            float endTime = Time.time + time;
            bool isNew = !HadState(state);
            if (!timedStates.TryGetValue(state, out float oldEnd) || oldEnd < endTime)
            {
                timedStates[state] = endTime;
            }
            if (go.IsActive)
            {
                go.DelayExecute(time, () => TimeOver(state));
            }
            if (isNew)
            {
                OnChange();
            }
        }

        /// <summary>
        /// Takes the state off; a timed one of the same kind runs on.
        /// </summary>
        public void RemoveAbnormal(StateType state)
        {
            if (abnormalStates.Remove(state))
            {
                OnChange();
            }
        }

        /// <summary>
        /// Takes the state off, timed ones too.
        /// </summary>
        public void RemoveAllAbnormal(StateType state)
        {
            bool removed = abnormalStates.Remove(state);
            removed |= timedStates.Remove(state);
            if (removed)
            {
                OnChange();
            }
        }

        public bool HadState(StateType state)
        {
            return abnormalStates.Contains(state) || timedStates.ContainsKey(state) || specialStates.Contains(state);
        }

        private bool HadAny(StateType[] states)
        {
            foreach (var state in states)
            {
                if (HadState(state))
                {
                    return true;
                }
            }
            return false;
        }

        private bool CanAdd(StateType state)
        {
            if (isRemoveController)
            {
                return false;
            }
            return !(ImmunityControl && System.Array.IndexOf(controlStates, state) >= 0);
        }

        private void TimeOver(StateType state)
        {
            if (timedStates.TryGetValue(state, out float endTime) && endTime <= Time.time)
            {
                timedStates.Remove(state);
                OnChange();
            }
        }

        #endregion

        #region 特殊状态

        public void AddSpecialState(StateType state)
        {
            if (specialStates.Add(state))
            {
                OnChange();
            }
        }

        public void RemoveSpecialState(StateType state)
        {
            if (specialStates.Remove(state))
            {
                OnChange();
            }
        }

        #endregion

        #region 免疫

        /// <summary>
        /// Immune to control from now on, or not; becoming immune ends the control states held.
        /// </summary>
        public void SetImmunityControl(bool isImmunity)
        {
            immunityControl = isImmunity;
            if (isImmunity)
            {
                RemoveStates(controlStates);
            }
        }

        /// <summary>
        /// With true every abnormal state ends and none can be added until it is called with
        /// false.
        /// </summary>
        public void RemoveController(bool isRemove = false)
        {
            isRemoveController = isRemove;
            if (isRemove && (abnormalStates.Count > 0 || timedStates.Count > 0))
            {
                abnormalStates.Clear();
                timedStates.Clear();
                OnChange();
            }
        }

        /// <summary>
        /// Ends every state, abnormal and special.
        /// </summary>
        public void Clear()
        {
            abnormalStates.Clear();
            timedStates.Clear();
            specialStates.Clear();
            OnChange();
        }

        private void RemoveStates(StateType[] states)
        {
            bool removed = false;
            foreach (var state in states)
            {
                removed |= abnormalStates.Remove(state);
                removed |= timedStates.Remove(state);
            }
            if (removed)
            {
                OnChange();
            }
        }

        #endregion

        /// <summary>
        /// A pooled object comes back with no abnormal state; its immunities and special states,
        /// set up when it was made, stay.
        /// </summary>
        public override void OnPopGo()
        {
            abnormalStates.Clear();
            timedStates.Clear();
            OnChange();
        }

        public override void OnPushGo()
        {
            abnormalStates.Clear();
            timedStates.Clear();
        }

        /// <summary>
        /// Tells every component of the object, and shows stone and ice on the sprite.
        /// </summary>
        private void OnChange()
        {
            UpdateVisual();
            foreach (var component in go.AbstractComponents.ToArray())
            {
                component.OnAbnormalChange(this);
            }
        }

        private void UpdateVisual()
        {
            if (spriteRendererVisual == null)
            {
                return;
            }
            SetVisual(VisualState.Stone, HadState(StateType.Stone));
            SetVisual(VisualState.Ice, HadState(StateType.Ice) || HadState(StateType.PlayerIce));
        }

        private void SetVisual(VisualState visual, bool isOn)
        {
            if (isOn)
            {
                spriteRendererVisual.AddVisual(visual);
            }
            else
            {
                spriteRendererVisual.RemoveVisual(visual);
            }
        }
    }
}
