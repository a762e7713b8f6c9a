/*
 * Pooled effect object that stands in for a killed enemy. Init plays the attack sound, turns off
 * the enemy's death effect and matches its own position and facing to the toilet soldier. It then
 * copies the enemy's body sprite and facing into two child renderers and kills the enemy without a
 * death animation. Complete returns the object to the pool under its type name.
 */
using data;

using Enemy;

using game.manager;

using so;

using UnityEngine;

using other;

namespace soldier
{
    public class Soldier_Toilet_Attack : MonoBehaviour, INormalPoolObj
    {
        [SerializeField]
        private FxAudioSourceClip attackAudioFx;
        private SpriteRenderer enemySpriteRenderer;
        private SpriteRenderer enemy_StandSpriteRenderer;

        private Vector3 enemyCenterPos;

        public static Soldier_Toilet_Attack Load()
        {
            // The pool key is the class name, the same key ReleaseObj pushes under for this type.
            string name = nameof(Soldier_Toilet_Attack);
            string path = "Prefab/Other/Items/Soldier_Toilet_Attack";
            var temp = PoolManager.Instance.PopObj<Soldier_Toilet_Attack>(name, path);
            return temp;
        }

        private void Awake()
        {
            // Needs the prefab layout Body/Enemy_Stand and Body/FightPoint/Enemy; a missing child
            // makes Find return null and GetComponent throw.
            enemy_StandSpriteRenderer = transform.Find("Body").Find("Enemy_Stand").GetComponent<SpriteRenderer>();
            enemySpriteRenderer = transform.Find("Body").Find("FightPoint").Find("Enemy").GetComponent<SpriteRenderer>();
        }

        public void Init(Soldier_Pray_Toilet toilet, BaseEnemy enemy)
        {
            attackAudioFx.PlayClip();
            // Called before the enemy is killed at the end of Init.
            enemy.bodySize.DisableDeadFx(true);

            transform.position = toilet.transform.position;
            // An X scale of 1 or -1 mirrors the whole object to the toilet's facing, while the two
            // enemy renderers below take the enemy's own facing.
            transform.localScale = new Vector3(toilet.soldierMove.faceDirable.isFaceToRight ? 1 : -1, 1, 1);
            enemySpriteRenderer.transform.localScale = new Vector3(enemy.enemyMoveable.faceDirable.isFaceToRight ? 1 : -1, 1, 1);
            enemy_StandSpriteRenderer.transform.localScale = new Vector3(enemy.enemyMoveable.faceDirable.isFaceToRight ? 1 : -1, 1, 1);
            enemySpriteRenderer.sprite = enemy.transform.Find("Body").GetComponent<SpriteRenderer>().sprite;
            enemy_StandSpriteRenderer.sprite = enemySpriteRenderer.sprite;
            // The standing copy goes to the enemy's Body in world space. The fight copy is offset
            // by the negated Center local position relative to FightPoint.
            enemy_StandSpriteRenderer.transform.position = enemy.transform.Find("Body").position;
            enemySpriteRenderer.transform.localPosition = -enemy.Center.localPosition;
            // Must come last, because the sprite, position and facing are read from the enemy
            // before it is killed.
            enemy.DieWithOutDeadAnim();
        }

        public void Trigger()
        {

        }

        private void Complete()
        {
            ReleaseObj();
        }

        #region INormalPoolObj

        public bool isInPool { get; set; }

        public GameObject GetObj()
        {
            return gameObject;
        }

        public virtual void ReleaseObj()
        {
            // The key is the runtime type name, so a subclass is pooled under its own name.
            PoolManager.Instance.PushObj(GetType().Name, this);
        }

        public void OnPopObj()
        {
            // Each pop puts the object under GameManager.GameStuffs.
            transform.SetParent(GameManager.Instance.GameStuffs);
        }

        public void OnPushObj()
        {
        }

        public void DestroyObj()
        {
            Destroy(gameObject);
        }

        #endregion
    }
}
