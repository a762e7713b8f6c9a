using DG.Tweening;
using data;
using other;
using so;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The map 4 potion bar: it shows the two mushrooms brewing in the cauldron ("Panel/Mushroom_1"
    /// and "Panel/Mushroom_2", each with one child per Map4_Mushroom colour, named after it) and
    /// plays its effect ("Panel/Fx") whenever they change. The map skill click drinks the potion
    /// (UseSkill) when the cauldron holds one and the player is free.
    /// </summary>
    public class GameUi_Map4_SkillPanel : SingletonPanel<GameUi_Map4_SkillPanel>
    {
        public override LayerType TargetLayerType => LayerType.StaticUi;

        /// <summary>
        /// How far the bar moves off the screen, downward.
        /// </summary>
        private readonly Vector2 hideOffset = new Vector2(0, -300);

        private readonly RectTransform panel;
        private readonly Vector2 showPos;
        private readonly Vector2 hidePos;

        private readonly Transform mushroom_1;
        private readonly Transform mushroom_2;
        private readonly GameObject fxObj;

        private Tween moveTween;

        public static GameUi_Map4_SkillPanel Load() => Create(SingletonSo<RefrenceSO>.Instance.GameUi_Map4_SkillPanelObj);

        public GameUi_Map4_SkillPanel(Transform trans) : base(trans)
        {
            panel = trans.Find("Panel") as RectTransform;
            showPos = panel.anchoredPosition;
            hidePos = showPos + hideOffset;

            mushroom_1 = panel.Find("Mushroom_1");
            mushroom_2 = panel.Find("Mushroom_2");
            fxObj = panel.Find("Fx").gameObject;
            fxObj.SetActive(false);

            UpdateMushroom_1(Map4_Mushroom.None);
            UpdateMushroom_2(Map4_Mushroom.None);
        }

        /// <summary>
        /// Drinks the brewed potion; nothing happens while the cauldron is empty or the player is
        /// busy.
        /// </summary>
        public void UseSkill()
        {
            if (!Map_4_Cauldron.Instance.CanUse)
            {
                return;
            }
            Map4Thing.Instance.UseSkill();
        }

        public void UpdateMushroom_1(Map4_Mushroom mushroom)
        {
            UpdateMushroom(mushroom_1, mushroom);
        }

        public void UpdateMushroom_2(Map4_Mushroom mushroom)
        {
            UpdateMushroom(mushroom_2, mushroom);
        }

        /// <summary>
        /// Shows the child named after the colour; None shows none.
        /// </summary>
        private static void UpdateMushroom(Transform slot, Map4_Mushroom mushroom)
        {
            for (int i = 0; i < slot.childCount; i++)
            {
                Transform child = slot.GetChild(i);
                child.gameObject.SetActive(child.name.Equals(mushroom.ToString()));
            }
        }

        /// <summary>
        /// Restarts the effect, even while it still plays.
        /// </summary>
        public void FxPlay()
        {
            fxObj.SetActive(false);
            fxObj.SetActive(true);
        }

        /// <summary>
        /// Brings the bar onto the screen over half a second.
        /// </summary>
        public void PanelShow()
        {
            Show();
            moveTween?.Kill();
            moveTween = panel.DOAnchorPos(showPos, 0.5f);
        }

        /// <summary>
        /// Puts the bar off the screen at once.
        /// </summary>
        public void PanelHide()
        {
            moveTween?.Kill();
            panel.anchoredPosition = hidePos;
        }
    }
}
