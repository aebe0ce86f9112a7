/*
 * Google Play Games IDs as string constants: twelve achievements and one leaderboard. Each
 * achievement name matches one AchievementData member; only end has no constant. The constants
 * follow a different order from the enum, so pairing them with it has to go by name, not by
 * position.
 */
using UnityEngine;

public static class GPGSIds {
    public const string achievement_eat_5000_plates_of_food = "YOUR_ACHIEVEMENT_ID_EAT_5000";
    public const string achievement_eat_1000_plates_of_food = "YOUR_ACHIEVEMENT_ID_EAT_1000";
    public const string achievement_eat_100_plates_of_food = "YOUR_ACHIEVEMENT_ID_EAT_100";
    public const string achievement_polar_tommy = "YOUR_ACHIEVEMENT_ID_POLAR";
    public const string achievement_doll_tommy = "YOUR_ACHIEVEMENT_ID_DOLL";
    public const string achievement_blue_tommy = "YOUR_ACHIEVEMENT_ID_BLUE";
    public const string achievement_robot_tommy = "YOUR_ACHIEVEMENT_ID_ROBOT";
    public const string achievement_brown_tommy = "YOUR_ACHIEVEMENT_ID_BROWN";
    /// <summary>
    /// This is the single leaderboard ID. Every other constant is an achievement.
    /// </summary>
    public const string leaderboard_food_fighter = "YOUR_LEADERBOARD_ID_FOOD_FIGHTER";
    public const string achievement_eat_10000_plates_of_food = "YOUR_ACHIEVEMENT_ID_EAT_10000";
    public const string achievement_eat_500_plates_of_food = "YOUR_ACHIEVEMENT_ID_EAT_500";
    public const string achievement_panda_tommy = "YOUR_ACHIEVEMENT_ID_PANDA";
    public const string achievement_eat_300_plates_of_food = "YOUR_ACHIEVEMENT_ID_EAT_300";
}
