/*
 * A floor piece that, on PlayAnim, shakes the camera and waits 3 s. It then plays its breaking
 * animation with an explosion sound and settles into After_Idle when that animation completes. The
 * state lives in a BreakingTileAnimController, and CurState exposes it read-only.
 */
using data;
using game;
using game.Other;
using item;
using tool;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    /// <summary>
    /// 地图5Boss6 使用的碎裂地板
    /// </summary>
    public class BreakingTile : MonoBehaviour, IAnimatorController, IPlug
    {
        [SerializeField]
        private FxAudioSourceClip explosionClip;
     
        /// <summary>
        /// Set in Awake, so the last tile to wake is the one reachable here.
        /// </summary>
        public static BreakingTile Instance;
        
        private BreakingTileAnimController breakingTileAnimController; 

        public BreakingTileState CurState => curState;
        private BreakingTileState curState
        {
            get => breakingTileAnimController.CurState;
            set => breakingTileAnimController.SetAnim(value);
        }

        private void Awake()
        {
            Instance = this;
            breakingTileAnimController = new BreakingTileAnimController(this);
            
        }
        
        public void PlayAnim()
        {
            CameraShake.Instance.ShakeCamera(5f);
            
            this.DelayExecute(3f, () =>
            {
                //播放动画
                curState = BreakingTileState.Play;
                
                // The explosion sound runs through LoopDelayExecute with a 0.1 s step and a count
                // of 3.
                this.LoopDelayExecute(0.1f, 3, index =>
                {
                    explosionClip.PlayClip();
                });
            });
        }

        #region IAnimatorController接口部分

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            // Moves on only from Play; completions in other states are ignored.
            if (curState == BreakingTileState.Play)
            {
                curState = BreakingTileState.After_Idle;
            }
        }

        #endregion
    }
}
