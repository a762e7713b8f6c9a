/*
 * Compile-time path constants grouped by asset category. Each class appends a shared folder
 * segment to fixed roots, which gives Assets-rooted project paths and Resources-relative Re_ paths
 * (the form Resources.Load takes). Each category's Luban-generated JSON file sits under
 * Assets/Resources/Json/LubanGenerate.
 */
namespace data
{
    public static class Audio_Path
    {
        /// <summary>
        /// Unlike the other roots, this one has no leading Assets/ segment, so FxFolder resolves to
        /// Resources/Audio/Fx.
        /// </summary>
        public const string AudioFolder = "Resources/Audio";
        public const string FxFolder = AudioFolder + "/Fx";
        public const string MusicFolder = AudioFolder + "/Music";
        public const string AmbientFolder = AudioFolder + "/Ambient";
    }

    public static class Buff_Path
    {
        /// <summary>
        /// Shared segment with a leading slash: SoPath becomes Assets/Resources/SO/Buff and
        /// Re_SoPath becomes SO/Buff, so editing it moves every derived path together.
        /// </summary>
        private const string Buff = "/Buff";
        public const string SoPath = "Assets/Resources/SO" + Buff;
        public const string ScriptsPath = "Assets/Scripts" + Buff;
        /// <summary>
        /// Written out in full rather than built from the segment, so changing Buff leaves this
        /// path unchanged.
        /// </summary>
        public const string JsonPath = "Assets/Resources/Json/LubanGenerate/buff_parameter_json.json";
        public const string Re_SoPath = "SO" + Buff;
    }

    public static class Bullet_Path
    {
        public const string PrefabPath = "Assets/Resources/Prefab/Bullet";
        public const string SoPath = "Assets/Resources/SO/Bullet";
    }

    public static class Enemy_Path
    {
        /// <summary>
        /// Same pattern as Buff_Path: As_SoPath is Assets/Resources/SO/Enemy and Re_SoPath is
        /// SO/Enemy.
        /// </summary>
        private const string enemy = "/Enemy";
        public const string As_SoPath = "Assets/Resources/SO" + enemy;
        public const string As_PrefabPath = "Assets/Resources/Prefab" + enemy;
        /// <summary>
        /// Lies under Assets/Animater rather than a Resources folder, so Resources.Load cannot
        /// reach it.
        /// </summary>
        public const string As_AnimatorControllerPath = "Assets/Animater" + enemy;
        public const string JsonPath = "Assets/Resources/Json/LubanGenerate/enemy_parameter_json.json";
        public const string As_IconPath = "Assets/Resources/Ui/Icon" + enemy;
        public const string Re_SoPath = "SO" + enemy;
    }

    public static class Excel_Path
    {
        /// <summary>
        /// These paths have no Assets root; file APIs resolve them against the current working
        /// directory, e.g. Luban/Config/Datas.
        /// </summary>
        public const string LubanPath = "Luban";
        public const string excelPath = LubanPath + "/Config/Datas";
        public const string tempExcelPath = LubanPath + "/Config/Temp_Datas";
        /// <summary>
        /// Each category's JsonPath points into this folder; for example, Tower_Path.JsonPath ends
        /// in tower_parameter_json.json here.
        /// </summary>
        public const string jsonPath = "Assets/Resources/Json/LubanGenerate";
    }

    public static class Fx_Path
    {
        private const string Fx = "/Fx";
        /// <summary>
        /// PrefabPath is Assets/Resources/Fx, while FxPrefabPath is the separate folder
        /// Assets/Resources/Other/Fx.
        /// </summary>
        public const string PrefabPath = "Assets/Resources" + Fx;
        public const string FxPrefabPath = "Assets/Resources/Other" + Fx;
        public const string SoPath = "Assets/Resources/SO" + Fx;
        public const string FxAnimFolder = "Assets/Animater" + Fx;
        /// <summary>
        /// Expands to Assets/Animater/Fx/BaseFx/OverrideFx.overrideController, an animator override
        /// controller asset.
        /// </summary>
        public const string defaultFxAnim = FxAnimFolder + "/BaseFx/OverrideFx.overrideController";
        public const string FxAnimControllerFolder = FxAnimFolder + "/Controller";
        public const string FxAnimClipFolder = FxAnimFolder + "/Clip";
    }

    public static class Hero_Path
    {
        private const string hero = "/Hero";
        public const string As_SoPath = "Assets/Resources/SO" + hero;
        public const string As_PrefabPath = "Assets/Resources/Prefab" + hero;
        public const string As_IconPath = "Assets/Resources/Ui/Icon" + hero;
        public const string As_AnimatorControllerPath = "Assets/Animater" + hero;
        public const string JsonPath = "Assets/Resources/Json/LubanGenerate/hero_parameter_json.json";
        /// <summary>
        /// Same value as As_IconPath: Assets/Resources/Ui/Icon/Hero.
        /// </summary>
        public const string IconPath = "Assets/Resources/Ui/Icon" + hero;
        public const string Re_SoPath = "SO" + hero;
        /// <summary>
        /// Resources-relative Prefab/Hero; Hero_Path is the only class here that defines a Re_
        /// prefab path.
        /// </summary>
        public const string Re_PrefabPath = "Prefab" + hero;
    }

    public static class Skill_Path
    {
        private const string Skill = "/Skill";
        public const string SoPath = "Assets/Resources/SO" + Skill;
        /// <summary>
        /// Expands to Assets/Scripts/Skill, parallel to Buff_Path.ScriptsPath.
        /// </summary>
        public const string ScriptsPath = "Assets/Scripts" + Skill;
        public const string JsonPath = "Assets/Resources/Json/LubanGenerate/skill_parameter_json.json";
        public const string Re_SoPath = "SO" + Skill;
    }

    public static class Soldier_Path
    {
        private const string soldier = "/Soldier";
        public const string As_SoPath = "Assets/Resources/SO" + soldier;
        public const string As_PrefabPath = "Assets/Resources/Prefab" + soldier;
        public const string As_IconPath = "Assets/Resources/Ui/Icon" + soldier;
        public const string As_AnimatorControllerPath = "Assets/Animater" + soldier;
        public const string JsonPath = "Assets/Resources/Json/LubanGenerate/soldier_parameter_json.json";
        public const string Re_SoPath = "SO" + soldier;
    }

    public static class Tower_Path
    {
        private const string tower = "/Tower";
        /// <summary>
        /// Tower paths follow the Enemy and Soldier pattern: SO, Prefab, Animater and Ui/Icon roots
        /// plus the /Tower segment.
        /// </summary>
        public const string As_SoPath = "Assets/Resources/SO" + tower;
        public const string As_PrefabPath = "Assets/Resources/Prefab" + tower;
        public const string As_AnimatorControllerPath = "Assets/Animater" + tower;
        public const string As_IconPath = "Assets/Resources/Ui/Icon" + tower;
        public const string JsonPath = "Assets/Resources/Json/LubanGenerate/tower_parameter_json.json";
        public const string Re_SoPath = "SO" + tower;
    }
}
