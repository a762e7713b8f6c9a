/*
 * Drives a map cannon's animation through MapCannonAnimController: the component creates the
 * controller in Awake and, when a ranged-attack clip completes, switches back to idle. The
 * controller maps two state enums to animator hashes and plays them from the start.
 */
using game.Other;
using other;
using UnityEngine;

namespace ui
{
    public class WorldMap_Cannon : MonoBehaviour, game.Other.IAnimatorController,IPlug
    {
        private MapCannonAnimController mapCannonAnimController;
        /// <summary>
        /// Reads and writes go through the controller, so assigning this plays the mapped animation
        /// rather than just storing a value.
        /// </summary>
        private MapCannonState curState
        {
            get { return mapCannonAnimController.CurState; }
            set { mapCannonAnimController.SetAnim(value); }
        }

        private void Awake()
        {
            mapCannonAnimController = new MapCannonAnimController(this);
        }


        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            if (curState == MapCannonState.RangedAtk)
                curState = MapCannonState.Idle;
        }

    }

    public class MapCannonAnimController : SM_Animator
    {
        private System.Collections.Generic.Dictionary<MapCannonState, int> animStateHashDic;
        public MapCannonAnimController(MonoBehaviour mono) : base(mono) { }
        public MapCannonState CurState { get; private set; }
        /// <summary>
        /// Also starts at Idle, mirrors that into the base class's int curState, and registers
        /// RangedAtk with AddLockState.
        /// </summary>
        protected override void StateDic()
        {
            animStateHashDic = new System.Collections.Generic.Dictionary<MapCannonState, int>()
            {
                {MapCannonState.Idle,game.AnimaHash.state_Idle},
                {MapCannonState.RangedAtk,game.AnimaHash.state_RangedAtk},
                };
            CurState = MapCannonState.Idle;
            curState = (int)CurState;
            AddLockState((int)MapCannonState.RangedAtk);
        }

        public void SetAnim(MapCannonState state)
        {
            SetAnim((int)state);
        }
        /// <summary>
        /// Restarts the mapped clip on layer 0 at normalized time 0; a state absent from the
        /// dictionary throws KeyNotFoundException.
        /// </summary>
        protected override void ChangeAnimState(int state)
        {
            CurState = (MapCannonState)state;
            animator.Play(animStateHashDic[CurState], 0, 0f);
        }
    }
}
