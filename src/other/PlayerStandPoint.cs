using DG.Tweening;
using Player;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    /// <summary>
    /// Where the player lands when he falls into the level. PlayerFall drops him from above onto
    /// this point; once he has landed and stands, GamePlay input comes on and complete runs.
    /// </summary>
    public class PlayerStandPoint : Mono_Singleton<PlayerStandPoint>
    {
        /// <summary>
        /// How high above the point the fall starts, and how long it takes.
        /// </summary>
        [SerializeField] private float fallHeight = 10f;
        [SerializeField] private float fallTime = 0.6f;

        private static readonly PlayerState[] landingStates =
        {
            PlayerState.Landing,
            PlayerState.LandingPose_1,
            PlayerState.LandingPose_2,
            PlayerState.LandingPose_3,
            PlayerState.LandingPose_4,
        };

        public void PlayerFall(UnityAction complete)
        {
            PlayerController player = PlayerController.Instance;
            Class_Singleton<GamePlay_InputAction>.Instance.Enable(false);
            player.gameObject.SetActive(true);
            player.transform.position = transform.position + Vector3.up * fallHeight;
            player.ChangeState(PlayerState.AirBorne);
            player.transform.DOMove(transform.position, fallTime).SetEase(Ease.InQuad).OnComplete(() =>
            {
                // Each landing ends in PlayerResume, which leaves the player standing.
                player.ChangeState(landingStates[Random.Range(0, landingStates.Length)]);
                this.WaitExecute(() => player.PlayerState == PlayerState.Idle || player.PlayerState == PlayerState.PickIdle, () =>
                {
                    Class_Singleton<GamePlay_InputAction>.Instance.Enable(true);
                    complete?.Invoke();
                });
            });
        }
    }
}
