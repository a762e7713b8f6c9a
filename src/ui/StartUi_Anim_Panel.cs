using data;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The title screen's animated art, shown on the bottom layer, over the looping background,
    /// as soon as it loads.
    /// </summary>
    public class StartUi_Anim_Panel : SingletonPanel<StartUi_Anim_Panel>
    {
        public override LayerType TargetLayerType => LayerType.Buttom;

        public static StartUi_Anim_Panel Load()
        {
            StartUi_Anim_Panel panel = Create(RefrenceSO.Instance.StartUi_AnimPanelObj);
            panel.Show();
            return panel;
        }

        public StartUi_Anim_Panel(Transform trans) : base(trans)
        {
        }
    }
}
