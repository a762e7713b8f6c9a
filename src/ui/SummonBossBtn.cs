/*
 * Button that summons the boss. It loads from a prefab and hides itself in Awake until Show is
 * called. SetPos places it on the tower UI panel. A click calls SummonBoss on the level challenge
 * instance, then hides the button and plays the flag-disappear effect at its position.
 */
using DG.Tweening;
using game.Detail;
using game.manager;
using game.Other;
using item;
using plug;
using so;
using timeline;
using UnityEngine;
using UnityEngine.UI;
using other;

namespace ui
{
    public class SummonBossBtn : ClickUpDownButton
    {
        private Image image;

        protected override void Awake()
        {
            base.Awake();
            image = GetComponent<Image>();
            gameObject.SetActive(false);
        }

        public static new SummonBossBtn Lode()
        {
            return Loader.ResourceLoadGameObj<SummonBossBtn>("Prefab/Other/Items/SummonBossBtn");
        }

        public void SetPos(Vector3 pos)
        {
            transform.SetParent(Mono_Singleton<GameWorldUiManager>.Instance.Tower_Ui_Panel);
            transform.position = pos;
        }

        protected override void OnCursorClick()
        {
            base.OnCursorClick();
            Level_1_5_GameShow_Challenge.Level15GameShowChallengeInstance.SummonBoss();
            // Raycasts stay off until Show turns them back on.
            image.raycastTarget = false;
            gameObject.SetActive(false);
            FxPlayer.PlayFx("Fx_WaveFlagDisappear", rectTransform.transform.position);
         
        }

        public void Show()
        {
            gameObject.SetActive(true);
            image.raycastTarget = true;
        }
    }
}
