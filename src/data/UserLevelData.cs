using so;

namespace data
{
    /// <summary>
    /// A level's user record as ResourcesDataManager builds it from the level's script.
    /// </summary>
    public class UserLevelData
    {
        public LevelScriptObj levelScriptObj;

        public UserLevelData(LevelScriptObj levelScriptObj)
        {
            this.levelScriptObj = levelScriptObj;
        }
    }
}
