using System;
using game;
using so;

namespace data
{
    /// <summary>
    /// One tower in the slot: what the player has seen of it and the form it uses. Whether the
    /// tower and its forms are unlocked is not stored but read from the slot's passed levels: a
    /// starting tower is always unlocked, any other tower and each form 1 to 3 once the level that
    /// LevelUnlockThingDataDic names for it is passed. A new tag shows for what is unlocked and
    /// not yet seen.
    /// </summary>
    [Serializable]
    public class LocalTowerData
    {
        public string towerName;
        /// <summary>
        /// The form in use, 0 to 3; 0 is the form every tower has.
        /// </summary>
        public int towerFormType;
        /// <summary>
        /// The tower has been clicked in the tower panel.
        /// </summary>
        public bool isChecked;
        public bool newForm_1_TagChecked;
        public bool newForm_2_TagChecked;
        public bool newForm_3_TagChecked;

        public TowerData towerData => ResourcesDataManager.GetTowerData(towerName);

        public bool isUnLock => ResourcesDataManager.Instance.StartTowerList.Contains(towerName)
                                || IsLevelPassed(LocalUnlockThing.GetData().GetTowerLevel(towerName));

        public bool form_1_UnLock => IsFormUnLock(1);
        public bool form_2_UnLock => IsFormUnLock(2);
        public bool form_3_UnLock => IsFormUnLock(3);

        public bool showUnlockNewTag => isUnLock && !isChecked;
        public bool showNewForm1Tag => form_1_UnLock && !newForm_1_TagChecked;
        public bool showNewForm2Tag => form_2_UnLock && !newForm_2_TagChecked;
        public bool showNewForm3Tag => form_3_UnLock && !newForm_3_TagChecked;
        public bool showNewFormTag => showNewForm1Tag || showNewForm2Tag || showNewForm3Tag;
        /// <summary>
        /// The tag shows for a new tower or a new form; showNewFormTag tells which.
        /// </summary>
        public bool showNewTag => showUnlockNewTag || showNewFormTag;

        private bool IsFormUnLock(int form)
        {
            return IsLevelPassed(LocalUnlockThing.GetData().GetFormLevel(towerName, form.ToString()));
        }

        /// <summary>
        /// "Null" is the unlock data's answer for a thing no level unlocks.
        /// </summary>
        private static bool IsLevelPassed(string levelId)
        {
            return !levelId.Equals("Null") && LocalLevelThing.LocalLevelDataDic.Get(levelId).IsPassed;
        }
    }
}
