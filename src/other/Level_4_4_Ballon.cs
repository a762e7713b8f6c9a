/*
 * Pooled balloon that flies along a list of points and goes back to the pool when it reaches the
 * end or is popped. Each time it leaves the pool it takes a random colour and matching sprite.
 * Popping it through DestoryBallon adds coins and plays effects before the same release.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using data;
using DG.Tweening;
using game;
using Player;
using so;
using timeline;
using tool;
using UnityEngine;

namespace other
{
    public class Level_4_4_Ballon : MonoBehaviour , IColliderPoolObj, IPoolObj
    {
        [SerializeField]
        public float speed = 2;
        [SerializeField] private int coin = 1;
        [SerializeField]
        private List<Sprite> sprites;
        [SerializeField]
        private SpriteRenderer sp;
        public int Color;
        private Vector3[] points;
        [SerializeField]
        private FxAudioSourceClip fxAudioSourceClip;

        public static Level_4_4_Ballon Load()
        {
            // The pool id passed here matches poolId, which is the type name, for this class.
            return  PoolManager.Instance.PopObj<Level_4_4_Ballon>("Level_4_4_Ballon","Prefab/Other/Items/Level_4_4_Ballon",1);
        }
        public void SetInit(List<Transform> PointList)
        {
            // Positions are copied once, so moving the point Transforms later does not change the
            // route. An empty list makes Move fail at points[0].
            points = new Vector3[PointList.Count];
            for (var i = 0; i < PointList.Count; i++)
            {
                points[i] = PointList[i].position;
            }
            Move();
        }

        private void Move()
        {
            transform.position = points[0];
            // ReleaseObj runs when the last point is reached.
            Transform_Extend.PointsMove(this,speed,points,ReleaseObj);
        }

        public void DestoryBallon()
        {
            fxAudioSourceClip.PlayClip();
            item.FxPlayer.PlayFx("Fx_Tombstone_Coin",transform.position);
            game.manager.CoinManager.Instance.AddCoin(coin);
            ReleaseObj();
        }

        public virtual string poolId { get { return GetType().Name; } }
        public bool isInPool { get; set; }
        public GameObject GetObj()
        {
            return gameObject;
        }

        public void ReleaseObj()
        {
            // The pop effect name follows the colour, for example Fx_Ballon_2.
            item.FxPlayer.PlayFx($"Fx_Ballon_{Color}",transform.position);
            PoolManager.Instance.PushObj(poolId, this);
            
        }

        public void DestroyObj()
        {
            Destroy(gameObject);
        }

        public virtual void OnPopObj()
        {
            
            // Integer Random.Range excludes the upper bound, so Color is 0 to 3 and sprites needs
            // at least four entries.
            Color = Random.Range(0, 4);
            sp.sprite = sprites[Color];
        }
        
        public virtual void OnPushObj()
        {
            
        }
    }
}
