/*
 * Base for the scene's bell figures. Awake caches the Animator so that SetAnim can restart a state
 * from its first frame. FindPath replaces this scene object with an enemy loaded through
 * EnemyManager.
 */
using UnityEngine;
using Enemy;
using so;
using UnityEngine.Events;
using game.manager;
using tool;

namespace other
{
    public class BellEnemy : MonoBehaviour
    {
        [SerializeField] private string pathName;
        [SerializeField] private Transform pathTransform;
        [SerializeField] private EnemyData enemyData;
        private Animator Animator;
        private void Awake()
        {
            Animator = GetComponent<Animator>();
        }

        public void SetAnim(int animHash)
        {
            Animator.Play(animHash, 0, 0);
        }

        public void FindPath()
        {
            var script = EnemyManager.Instance.LoadEnemy(enemyData);
            script.InitEnemy(pathName,  pathTransform.position, 6);
            // The loaded enemy is shifted by its "Body" child's local offset, so that the body,
            // not the root, lands where this figure stood.
            var offset = script.transform.Find("Body").localPosition;
            script.transform.position = transform.position - offset;
            script.SetTarget(pathTransform.position);
            // Hidden because the loaded enemy takes its place.
            gameObject.SetActive(false);
        }
    }
}
