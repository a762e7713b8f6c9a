/*
 * Shows a sword on the player's back while the companion sword is inactive, playing idle or walk
 * according to the player's state. InitSword links the companion, parents this object to the
 * player's body, places the stand point the companion walks to, and subscribes to
 * PlayerStateChange. OnDestroy unsubscribes.
 */
using game;
using UnityEngine;
namespace other
{
    public class Map4_SwordBack : MonoBehaviour
    {
        private Animator animator;
        public Transform point;
        private Map4_PlayerSword playerSword;
        
        public void InitSword(Map4_PlayerSword playerSword)
        {
            this.playerSword = playerSword;
            transform.SetParent(Player.PlayerController.Instance.Body);
            transform.localScale = Vector3.one;
            transform.localPosition = new Vector3(-0.1f,0.75f,0f);
            // Two units along this object's local -x; the companion sword walks to this point.
            point.localPosition = new Vector3(-2,0,0);
            animator = GetComponent<Animator>();
            BaseEvent<SceneEventCenter>.Instance.AddListener<Player.PlayerState>("PlayerStateChange", PlayerStateChange);
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<Player.PlayerState>("PlayerStateChange", PlayerStateChange);
        }
        
        private void PlayerStateChange(Player.PlayerState playerState)
        {
            // While the companion sword is active, the back sword is hidden.
            if (playerSword.isSwordActive)
            {
                gameObject.SetActive(false);
                return;
            }
            // Run states play walk, idle, pick-idle and throw play idle, and any other state hides
            // the back sword.
            switch (playerState)
            {
                case Player.PlayerState.Run:
                case Player.PlayerState.PickRun:
                    gameObject.SetActive(true);
                    animator.Play(AnimaHash.state_Walk);
                    break;
                case Player.PlayerState.Idle:
                case Player.PlayerState.PickIdle:
                case Player.PlayerState.Throw:
                    gameObject.SetActive(true);
                    animator.Play(AnimaHash.state_Idle);
                    break;
                default:
                    gameObject.SetActive(false);
                    break;
            }
        }
    }
}
