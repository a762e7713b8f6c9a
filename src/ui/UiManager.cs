/*
 * Base class for the scene UI singletons. Subclasses extend InitPanel, which first loads the debug
 * panel if none exists. On destruction, the shared LayerPanel loses its default panel and fonts.
 */
using cfg;
using plug;
using UnityEngine;

namespace ui
{
    /// <summary>
    ///   用于管理两个地图场景上的UI ： 主页ui 和 游戏ui
    ///   挂在场景ui的对象下
    /// </summary>
    public class UiManager<T> : other.Mono_Singleton<T> where T : UiManager<T>
    {
        public void ShowDamagerDetail(Damager damager)
        {
        }

        protected override void OnMonoDestroy()
        {
            base.OnMonoDestroy();
            LayerPanel.Instance.SetDefaultPanel(null);
            LayerPanel.Instance.RemoveAllFont();
        }

        protected virtual void InitPanel()
        {
            if (Debug_Panel.Instance == null)
                Debug_Panel.Load();
        }

        /// <summary>
        /// Finds a child by panel name plus type name; for example, GetTrans&lt;Foo&gt;() looks up
        /// "HidePanel/Foo".
        /// </summary>
        protected Transform GetTrans<T0>(string panel = "HidePanel")
        {
            return transform.Find(panel + "/" + typeof(T0).Name);
        }
    }
}
