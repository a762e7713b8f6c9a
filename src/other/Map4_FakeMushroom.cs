/*
 * A clickable hidden mushroom. A click plays its effect and sound and hides it at once; 2.8
 * seconds later the find is saved for the current level and coin is paid at fxPos. The delay runs
 * on Map4Thing.Instance, because this object is already inactive.
 */
using data;
using DG.Tweening;
using game;
using game.Detail;
using game.manager;
using item;
using so;
using UnityEngine;

namespace other
{
    public class Map4_FakeMushroom : ClickableItem
    {
        [SerializeField] private int coin = 50;

        [SerializeField] private Transform fxPos;

        protected override void OnCursorClick()
        {
            FxPlayer.PlayFx("Fx_FakeMushroom", fxPos);
            SingletonSo<AudioFxSo>.Instance.fakeMushClickFx.PlayClip();
            gameObject.SetActive(false);
            Mono_Extend.DelayExecute(Map4Thing.Instance, 2.8f, () =>
            {
                LocalLevelThing.GetDataHandler().Data.Map_4_FindFakeMushroom(
                    GameManager.LevelScriptObj.LevelId);
                CoinManager.Instance.GiveCoinWithFx(fxPos.position, coin);
            });
        }
    }
}
