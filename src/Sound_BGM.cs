using UnityEngine;

/// <summary>
/// Only one value, 0. New tracks take 1 upward.
/// </summary>
public enum Sound_BGM
{
	basic = 0,
}
