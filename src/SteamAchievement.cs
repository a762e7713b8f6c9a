using UnityEngine;

/// <summary>
/// Stands in for the Steam achievement service (Steamworks' SteamUserStats, which needs the Steam
/// client): there is no platform here, so an unlocked achievement is recorded on this machine in
/// PlayerPrefs, under its name with the value 1, and logged.
/// </summary>
public static class SteamAchievement
{
    /// <summary>
    /// The achievements the game unlocks; a name is its id on the platform.
    /// </summary>
    public enum ACHIEVEMENT
    {
        ACHIEVEMENT_3,
        ACHIEVEMENT_4,
        ACHIEVEMENT_8,
        ACHIEVEMENT_10,
        ACHIEVEMENT_11,
        ACHIEVEMENT_12,
        ACHIEVEMENT_15,
        ACHIEVEMENT_16,
        ACHIEVEMENT_18,
        ACHIEVEMENT_19,
        ACHIEVEMENT_22,
        ACHIEVEMENT_23,
        ACHIEVEMENT_24,
        ACHIEVEMENT_25,
        ACHIEVEMENT_26,
        ACHIEVEMENT_27,
        ACHIEVEMENT_28,
        ACHIEVEMENT_29,
        ACHIEVEMENT_31,
        ACHIEVEMENT_33,
        ACHIEVEMENT_34,
        ACHIEVEMENT_35,
        ACHIEVEMENT_36,
        ACHIEVEMENT_37,
        ACHIEVEMENT_38,
        ACHIEVEMENT_39,
        ACHIEVEMENT_40,
        ACHIEVEMENT_41,
    }

    /// <summary>
    /// Unlocking is done once; an achievement already unlocked stays as it is.
    /// </summary>
    public static void UnlockAchievement(ACHIEVEMENT achievement)
    {
        string id = achievement.ToString();
        if (PlayerPrefs.GetInt(id) == 1) return;

        PlayerPrefs.SetInt(id, 1);
        PlayerPrefs.Save();
        Debug.Log($"Achievement unlocked : {id}");
    }
}
