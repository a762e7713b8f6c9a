using data;
using game;
using game.manager;
using other;
using plug;
using Player;
using so;
using ui;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 祭坛: where the player builds and sells towers. It brings the choose-tower ring and the sell
    /// prompt into the level (RefrenceSO's prefabs), both of which stand at it. The player walking
    /// onto it with empty hands opens the ring; with a tower in hand, the sell prompt. Selling
    /// ("ChooseSellTower" from the prompt) pays the tower's sell price and empties the player's
    /// hands.
    /// </summary>
    public class Sell_Altar : Mono_Singleton<Sell_Altar>, ITouchPlayer
    {
        /// <summary>
        /// The trigger the player touches.
        /// </summary>
        private Collider2D touchCollider;

        protected override void Init()
        {
            base.Init();
            touchCollider = GetComponentInChildren<Collider2D>();
            Object.Instantiate(SingletonSo<RefrenceSO>.Instance.GameUi_ChooseTowerPanelObj);
            Object.Instantiate(SingletonSo<RefrenceSO>.Instance.GameUi_SellTowerPanelObj);
            BaseEvent<SceneEventCenter>.Instance.AddListener<BaseTower>("ChooseSellTower", SellTower, false);
        }

        protected override void OnMonoDestroy()
        {
            base.OnMonoDestroy();
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<BaseTower>("ChooseSellTower", SellTower);
        }

        public void OnPlayerEnter()
        {
            var boxController = PlayerController.Instance.boxController;
            if (boxController.PickCanSell)
            {
                GameUi_SellTower_Panel.Instance.SetPanel();
            }
            else if (!boxController.Picking)
            {
                GameUi_ChooseTower_Panel.Instance.Show();
            }
        }

        public void OnPlayerExit()
        {
            if (!GameUi_ChooseTower_Panel.Instance.IsHide)
            {
                GameUi_ChooseTower_Panel.Instance.Hide();
            }
            GameUi_SellTower_Panel.Instance.Hide();
        }

        /// <summary>
        /// A tower has been bought at the altar.
        /// </summary>
        public void Enhance()
        {
            SceneFxManager.Instance.Fx_Enhance.Play(transform.position);
        }

        /// <summary>
        /// Switches the trigger off and on, so a player standing on the altar touches it anew at the
        /// next physics step (after a throw has emptied his hands, the ring opens again).
        /// </summary>
        public void ColliderReactive()
        {
            touchCollider.enabled = false;
            touchCollider.enabled = true;
        }

        /// <summary>
        /// The tower goes back to its pool with the box (PlayerController.DestroyPickable); the
        /// prompt has played the sell sound.
        /// </summary>
        private void SellTower(BaseTower tower)
        {
            Class_Singleton<CoinManager>.Instance.AddCoin(tower.SellPrice);
            PlayerController.Instance.DestroyPickable();
            ColliderReactive();
        }
    }
}
