/*
 * Game-loop states of the bear, and its body parts from Body to Foot_R.
 */
using UnityEngine;

internal enum BearState
{ 
	Ready = 0,
	Start,
	Idle,
	Eating,
	GameOver,
}

public enum BearPart
{
	Body = 0,
	Arm_L,
	Arm_R,
	Hand_L,
	Hand_R,
	Ear_L,
	Ear_R,
	Mouth_Up,
	Mouth_Down,
	Foot_L,
	Foot_R
}
