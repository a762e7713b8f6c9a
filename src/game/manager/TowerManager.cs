/*
 * Creates towers from pooled objects and keeps a list of towers for group actions. Load takes a
 * tower from the pool, parents it under GameManager's GameStuffs and shows its pick icon on the
 * player's box. GivePlayerATower uses Load to put a tower straight into the player's hands. The
 * list is emptied on Init and after each scene change and is changed through AddTower and
 * RemoveTower; the freeze and disable methods walk it.
 */
using other;
using Player;
using ui;
using System;
using System.Collections.Generic;
using UnityEngine;

using so;

using Object = UnityEngine.Object;
using tower;
using game.manager;

namespace game.manager
{
    /// <summary>
    ///塔管理
    /// </summary>
    public class TowerManager : Mono_Singleton<TowerManager>
    {
        public List<BaseTower> towerList { get; private set; }
        protected override void Init()
        {
            base.Init();
            towerList = new List<BaseTower>();
        }
        public override void AfterSceneChange()
        {
            // Each scene starts with an empty list.
            towerList = new List<BaseTower>();
        }


        public static BaseTower Load(TowerData data)
        {
            var temp = Mono_Singleton<PoolManager>.Instance.PopObj<BaseTower>(data.Name, data.Path);
            // 設定父物件
            temp.transform.SetParent(Mono_Singleton<GameManager>.Instance.GameStuffs);

            PlayerController.Instance.boxController.ChangeIcon(temp.pickable.pickIcon);

            return temp;
        }
        /// <summary>
        ///  載入塔
        /// </summary>
        /// <param name="name"></param>
        public static BaseTower Load(string name)
        {
            var tempData = ResourcesDataManager.GetTowerData(name);
            return Load(tempData);
        }
        /// <summary>
        /// 給玩家一個塔
        /// </summary>
        /// <param name="towerId"></param>
        public void GivePlayerATower(string towerId)
        {
            var tempData = ResourcesDataManager.GetTowerData(towerId);
            // Whatever the player is holding is destroyed first, so the new tower takes its place.
            PlayerController.Instance.DestroyPickable();
            var tower = Load(tempData);
            PlayerController.Instance.PickUpWithoutAnim(tower.pickable);
        }

        public void AddTower(BaseTower tower) => towerList.Add(tower);

        public void RemoveTower(BaseTower tower) => towerList.Remove(tower);
        /// <summary>
        /// 暫停所有塔
        /// </summary>
        /// <param name="isFreeze"></param>
        public void FreezeAllTower(bool isFreeze)
        {
            foreach (var tower in towerList)
            {
                tower.DisablePauseCharacter(isFreeze);
            }
        }
        public void DisableAllTower()
        {
            foreach (var tower in towerList)
            {
                tower.DisableCharacter(true);
            }
        }
    }
}
