using Enemy;
using game;
using so;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The boss's entrance in the 3-5 challenge. The level turns it on once the wave flag has been
    /// clicked; it plays its show clip (Trigger), at whose end the boss hatches at spawnPoint, the
    /// camera goes back to the player and the level brings its panels back (PathFlagShow). Then it
    /// turns itself off.
    /// </summary>
    public class Map_3_Boss_Show : MonoBehaviour
    {
        [SerializeField] private EnemyData enemyData;
        [SerializeField] private Transform spawnPoint;

        private Animator animator;

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        private void OnEnable()
        {
            animator.PlayAnim(AnimaHash.state_Trigger, ShowComplete);
        }

        private void ShowComplete()
        {
            EnemyManager.Instance.LoadEnemy(enemyData).InitEnemy(spawnPoint.position);
            CameraManager.Instance.ResetCameraToPlayer(1.5f);
            Level_3_5_Challenge_GameShow.Map_3_5_Challenge_GameShow.PathFlagShow();
            gameObject.SetActive(false);
        }
    }
}
