/*
 * Decides what a click on the world does and tracks which character's detail view is open.
 * ConfirmUi is bound to an input action and gathers the colliders under the mouse. It then tries,
 * in order, scene clickables, the lock flags, towers and heroes, then any character, and finally
 * closes the open detail. ShowDetail, HideDetail and ClearCharacterDetail share the single
 * character field. BeforeSceneChange clears that field together with the three static lock flags,
 * so nothing carries across scenes.
 */
using System;
using ui;
using other;
using hero;
using game.Other;
using tower;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

namespace game.Detail
{
    /// <summary>
    /// 实现详情窗口的检测逻辑， 总拦截
    /// </summary>
    public class DetailManager : Class_Singleton<DetailManager>
    {
        
        //ui是否拦截
        public static bool uiLockDetail { get; set; }

        /// <summary>
        /// Each lowercase auto-property and its capitalized wrapper read and write the same value,
        /// so either name can be used.
        /// </summary>
        public static bool UiLockDetail
        {
            get { return uiLockDetail;}
            set { uiLockDetail = value; }
        }

        //player是否拦截
        public static bool playerLockDetail { get; set; }

        public static bool PlayerLockDetail
        {
            get { return playerLockDetail;}
            set { playerLockDetail = value; }
        }
        
        //鼠标是否拦截
        public static bool cursorHoverClick { get; set; }

        public static bool CursorHoverClick
        {
            get { return cursorHoverClick;}
            set { cursorHoverClick = value; }
        }

        //拦截
        public static bool LockDetail => UiLockDetail || PlayerLockDetail || CursorHoverClick;

        BaseCharacter character { get; set; }


        public override void BeforeSceneChange()
        {
            character = null;
            UiLockDetail = false;
            PlayerLockDetail = false;
            CursorHoverClick = false;
            
        }

        public void DebugThing()
        {
            Debug.Log($"ui {UiLockDetail}  player {PlayerLockDetail}  cursor {CursorHoverClick}  lock {LockDetail}");
        }

        public void ConfirmUi(InputAction.CallbackContext context)
        {

            if (context.phase != InputActionPhase.Started)
                return;
            
            // Only colliders on the click layer at the mouse point count, and the array order
            // decides which match wins in the checks below.
            var colliders = Physics2D.OverlapPointAll(GetMousePos.GetMousePosition(), Other.StaticValue.Layer_Click);
            
            
            // Scene clickables are checked before the lock, so they still respond while UI, player
            // or cursor hover blocks details.
            if (HadSceneObject(colliders)) return;

            if (LockDetail)
            {
                return;
            }

            // Towers and heroes take priority: with a tower and an enemy both under the cursor,
            // HadTowerUi shows the tower even if the enemy's collider came first.
            if (HadTowerUi(colliders)) return;
            if (HadDetail(colliders)) return;
            // Reached only when nothing under the cursor matched, so clicking empty ground closes
            // the current detail.
            this.HideDetail();

        }

        protected bool HadSceneObject(Collider2D[] colliders)
        {
            foreach (var collider in colliders)
            {
                var sceneItem = collider.gameObject.GetComponentInParent<SceneClickable>();
                if (sceneItem != null)
                {
                    sceneItem.SceneClick();
                    return true;
                }
            }
            return false;
        }

        protected bool HadTowerUi(Collider2D[] colliders)
        {
            foreach (var collider in colliders)
            {
                var character = collider.gameObject.GetComponentInParent<BaseCharacter>();
                if (character == null)
                    continue;
                if (character is BaseTower || character is BaseHero)
                {
                    ShowDetail(character);
                    return true;
                }
            }
            return false;
        }

        protected bool HadDetail(Collider2D[] colliders)
        {
            foreach (var collider in colliders)
            {
                var character = collider.gameObject.GetComponentInParent<BaseCharacter>();
                if (character == null)
                    continue;
                ShowDetail(character);
                return true;
            }
            return false;
        }
        
        public void ShowDetail(BaseCharacter other)
        {

            // Showing the same character again skips its HideDetail and just refreshes the panel
            // with its detail data.
            if (this.character != null && this.character!=other)
            {
                this.character.HideDetail();
            }

            this.character = other;
            this.character.ShowDetail();
      
            SingletonPanel<Detail_Panel>.Instance.ShowDetail(character.detailData);
            
        }

        
        
        void HideDetail()
        {
            if (this.character == null) return;

            this.character.HideDetail();
            SingletonPanel<Detail_Panel>.Instance.Hide();
            this.character = null;
        }
        /// <summary>
        /// Closes the panel only if the given character is the one shown. Unlike HideDetail, it
        /// does not call the character's own HideDetail.
        /// </summary>
        public void ClearCharacterDetail(BaseCharacter other)
        {

            // 有显示character和检测的character 相同 则移除， 否则说明已经被其他character更改了 ，不做处理
            if (this.character != null && this.character== other)
            {
                SingletonPanel<Detail_Panel>.Instance.Hide();
                this.character = null;
            }
            
        }
    }
}
