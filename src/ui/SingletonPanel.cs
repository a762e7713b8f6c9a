/*
 * Base for panels that keep one live instance per panel type T. Create clones a prefab, names it
 * after T and builds T through reflection, storing it in Instance until DestroyPanel clears it.
 * Show and Hide move the panel between layers through LayerPanel. When a CanvasGroup exists,
 * hiding fades its alpha to 0 before the panel moves to the hidden layer.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    public class SingletonPanel<T> : StaticPanel where T : StaticPanel
    {
        protected readonly CanvasGroup group;

        Image blockImg;

        float fadeTime = 0.3f;

        protected SingletonPanel(Transform trans) : base(trans)
        {
            group = trans.GetComponent<CanvasGroup>();
            if (trans.Find("BlockImg") != null)
            {
                blockImg = trans.Find("BlockImg").GetComponent<Image>();
            }
        }

        public static T Instance { get; private set; }

        protected static T Create(GameObject obj)
        {
            GameObject panelObj = GameObject.Instantiate(obj);
            panelObj.name = typeof(T).Name;
            // Activator.CreateInstance with arguments binds only public constructors, so T needs a
            // public constructor taking a Transform.
            Instance = (T)System.Activator.CreateInstance(typeof(T), new object[] { panelObj.transform });
            return Instance;
        }

        public override void DestroyPanel()
        {
            Instance = null;
            base.DestroyPanel();
        }

        public void ChangeFadeTime(float time)
        {
            fadeTime = time;
        }

        public override void Show()
        {
            if (!CanShow) return;
            CurLayerType = TargetLayerType;
            LayerPanel.Instance.ShowPanel(this);
            OnShowAction();
            if (group != null)
            {
                // Killing the group's tweens stops a running fade-out, so its completion cannot
                // move the re-shown panel to the hidden layer.
                group.DOKill();
                group.alpha = 1f;
            }
            if (blockImg != null)
            {
                blockImg.raycastTarget = false;
            }
        }

        public override void Hide()
        {
            if (!CanHide) return;
            if (group == null)
            {
                CurLayerType = LayerType.Hide;
                LayerPanel.Instance.HidePanel(this);
                OnHideAction();
            }
            else
            {
                FadeHide();
            }
            // Every hide also closes the shared pin tooltip.
            PinTextMeshPro.HidePanel();
            if (blockImg != null)
            {
                blockImg.raycastTarget = true;
            }
        }

        /// <summary>
        /// ui渐隐隐藏
        /// </summary>
        protected void FadeHide()
        {
            CurLayerType = LayerType.Hide;
            LayerPanel.Instance.FadeHidePanel(this);
            OnHideAction();
            // SetUpdate(true) runs the fade on unscaled time, so it also finishes when
            // Time.timeScale is 0; the move to the hidden layer waits for completion.
            group.DOFade(0, fadeTime).SetUpdate(true).onComplete += HidePanel;
        }

        private void HidePanel()
        {
            LayerPanel.Instance.MoveToHide(this);
        }

        public void FadeOutHide()
        {
            // Fades on scaled time and then calls Hide, which with a group starts FadeHide from
            // the already faded alpha; group must not be null.
            group.DOFade(0, fadeTime).onComplete += Hide;
        }
    }
}
