/*
 * Sets up a unit's shadow and plays its death effect. Awake finds the SpriteRenderer at
 * Body/Shadow and gives it the sprite picked by shadowSize from the shared reference asset.
 * SetShadow only toggles that renderer. OnDead plays a randomly named death effect at the given
 * position unless DisableDeadFx was called first. Each OnDead clears the flag, so one disable
 * covers one death.
 */
using data;
using item;
using UnityEngine;

namespace other
{
    public class BodySize : MonoBehaviour
    {
        public Size shadowSize;
        public Size deadFxSize;

        private SpriteRenderer shadowRenderer;

        [HideInInspector] public bool isDisableDeadFx = false;

        public static Sprite GetShadowSprite(Size size)
        {
            // The Size value is used as an array index, so the enum order must match the asset's
            // shadow array.
            return so.SingletonSo<RefrenceSO>.Instance.shadow[(int)size];
        }

        public static so.FxData GetDeadFxData(Size size)
        {
            return so.SingletonSo<RefrenceSO>.Instance.deadFx[(int)size];
        }

        public string RandomDeadFxData()
        {
            // The int overload of Random.Range excludes its upper bound, so the suffix is 1, 2 or
            // 3.
            return $"Fx_Random_Dead_L_{Random.Range(1, 4)}";
        }

        void Awake()
        {
            shadowRenderer = transform.Find("Body").Find("Shadow").GetComponent<SpriteRenderer>();
            shadowRenderer.sprite = GetShadowSprite(shadowSize);
        }

        /// <summary>
        /// 禁用死亡特效
        /// </summary>
        public void DisableDeadFx(bool isDisable = true)
        {
            isDisableDeadFx = isDisable;
        }

        public void OnDead(Transform deadTrans)
        {
            if (!isDisableDeadFx)
            {
                //播放死亡动画特效
                FxPlayer.PlayFx(RandomDeadFxData(), deadTrans.position);
            }

            //每次调用消耗禁用状态
            isDisableDeadFx = false;
        }

        public void SetShadow(bool isShow)
        {
            shadowRenderer.enabled = isShow;
        }
    }
}
