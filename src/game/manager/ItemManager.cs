/*
 * Keeps level item objects as children of this object: LoadItem clears the old children, then
 * parents the level's item prefab here.
 */
using data;
using other;
using UnityEngine;
using UnityEngine.SceneManagement;

using Object = UnityEngine.Object;

namespace game.manager
{
    /// <summary>
    /// 道具管理
    /// </summary>
    public class ItemManager : EditorAction<ItemManager>
    {
        public void ClearItem()
        {
            // Runs from the last child down because each DestroyImmediate removes a child at once
            // and shifts the later indices.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(transform.GetChild(i).gameObject);
            }
        }
        public void LoadItem(LevelScriptObj levelScriptObj)
        {
            ClearItem();
            var level = Loader.ResourceLoadGameObj<GameObject>("Prefab/Other/Level_Items/LevelItem_" + levelScriptObj.LevelId);
            if (level == null) return;

            level.transform.SetParent(transform);
        }
    }
}
