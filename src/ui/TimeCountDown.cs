using DG.Tweening;
using game.Detail;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// Cooldown overlay: the mask fill follows the time left, then a short white flash marks the
    /// end.
    /// </summary>
    public class TimeCountDown : MonoBehaviour
    {
        
        //是否在结束后隐藏
        public bool isDisableOnEnd=true;
        
        public bool isUseSimple;
        //倒计时图片
        private Image image;

        private float fillAmount
        {
            get=>image.fillAmount;
            set => image.fillAmount = value;
        }

        //mask遮罩整体
        private GameObject maskObj;
        //进入套装时指示蒙版
        private Image flashObj;
        //初始值与目标值
        private static Color flashStartColor=new Color(1,1,1,0.8f);
        private static Color flashEndColor=new Color(1,1,1,0);
        private static float flashTime=0.2f;

        /// <summary>
        /// Init must run before any other method, because every field is looked up here.
        /// </summary>
        public void Init()
        {
            flashObj=transform.Find("BgFlash").GetComponent<Image>();
            maskObj = transform.Find("CdMask").gameObject;
            image = maskObj.transform.Find("Colding").GetComponent<Image>();
            fillAmount = 0;
        }

        public void EnterCd(float totalTime)
        {
            flashObj.gameObject.SetActive(false);
            maskObj.SetActive(true);
            // The mask starts full; after that, OnCd sets the fill directly.
            image.fillAmount = 1;
        }

        public void OnCd(float leftTime, float targetTime)
        {
            // The fill is the fraction left, e.g. 3 of 12 seconds gives 0.25. A targetTime of 0
            // gives infinity or NaN rather than an exception.
            fillAmount = leftTime /targetTime;
        }

        public void QuitCd(float totalTime)
        {
            maskObj.SetActive(false);
            fillAmount = 0;
            flashObj.gameObject.SetActive(true);
            flashObj.color = flashStartColor;
            // Fades the flash alpha from 0.8 to 0 over 0.2 s, then hides the flash object.
            flashObj.DOColor(flashEndColor, flashTime).onComplete = () =>
            {
                flashObj.gameObject.SetActive(false);
            };

        }

    }
}
