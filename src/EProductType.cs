/*
 * Shop products: bear costumes 0 to 6, coin items 7 to 10, and no_ads as 11.
 */
using UnityEngine;

public enum EProductType{
	bear_normal = 0,
	bear_panda,
	bear_halfmoon,
	bear_white,
	bear_doll,
	bear_blue,
	bear_robot,	
	coin_s,
	coin_m,
	coin_l,
	coin_free,
	no_ads,	
}
