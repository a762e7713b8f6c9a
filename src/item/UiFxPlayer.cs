/*
 * FxPlayer variant for UI that animates an Image under a RectTransform. Static helpers look up
 * effect data by name, get an instance through Load and play it under a given parent.
 */
using data;
using DG.Tweening;
using game;
using game.Other;
using other;
using so;
using UnityEngine;

namespace item
{
    public class UiFxPlayer:FxPlayer
    {
        private RectTransform rectTransform;
        private UnityEngine.UI.Image image;
        /// <summary>
        /// base.Awake is not called. This builds its own FxAnimController and expects a Body child
        /// with an Image.
        /// </summary>
        protected override void Awake()
        {
            fxAnimator=new FxAnimController(this);
            rectTransform = GetComponent<RectTransform>();
            image = transform.Find("Body").GetComponent<UnityEngine.UI.Image>();
        }

        protected override void OnSetDataNull()
        {
            image.sprite = null;
        }


        /// <summary>
        /// Moves to the stored position and swaps in the effect data's animator controller in place
        /// of particle playback.
        /// </summary>
        protected override void PlayParticle()
        {
            transform.position = position;
            fxAnimator.ReloadAnimator(Data.AnimatorController);
        }

        public static UiFxPlayer PlayUiFx(string dataName,RectTransform parent)
        {
            // A null name returns null before any lookup. The two helpers differ only in calling
            // Play or PlayOnPos.
            if (dataName == null) return null;
            var data = ResourcesDataManager.Instance.GetFxData(dataName);
            UiFxPlayer player = Load<UiFxPlayer>();
            player.Play(data, parent);
            return player;
        }
        
        public static UiFxPlayer PlayUiFxOnPos(string dataName, RectTransform parent)
        {
            if (dataName == null) return null;
            var data = ResourcesDataManager.Instance.GetFxData(dataName);
            UiFxPlayer player = Load<UiFxPlayer>();
            player.PlayOnPos(data, parent);
            return player;
        }
    }
}
