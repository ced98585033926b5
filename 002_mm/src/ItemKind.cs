/*
 * Seven item categories numbered 0 to 6; IK_MAX, valued 7, gives their count.
 */
using UnityEngine;

public enum ItemKind 
{
	IK_head,
	IK_upper,
	IK_down,
	IK_set,
	IK_leg,
	IK_acce,
	IK_food,

	IK_MAX
}
