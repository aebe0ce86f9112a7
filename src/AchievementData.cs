/*
 * Achievement keys numbered 0 to 11, with end equal to the count, 12. ShopCell clears the six
 * costume ("tommy") achievements.
 */
using UnityEngine;

public enum AchievementData
{
	achievement_eat_100_plates_of_food = 0,
	achievement_eat_300_plates_of_food,
	achievement_eat_500_plates_of_food,
	achievement_eat_1000_plates_of_food,
	achievement_eat_5000_plates_of_food,
	achievement_eat_10000_plates_of_food,
	achievement_panda_tommy,
	achievement_brown_tommy,
	achievement_polar_tommy,
	achievement_doll_tommy,
	achievement_blue_tommy,
	achievement_robot_tommy,
	end,
}
