/*
 * Static helpers that convert between field coordinates (y grows downward) and world coordinates
 * through CalcCamera. They also turn a sort weight into a z value and step a value toward a
 * target.
 */
using UnityEngine;


public class EventUtility
{
	private const float cSortTop = 50.0f;
	/// <summary>
	/// Scale from the original screen's pixel to the event screen's field unit.
	/// </summary>
	public const float FIELD_WIDTH = 2.0f;

	public static float WgtToPri(EventDef.SORT inWgt)
	{
		// Example: weight 10 gives (50 - 10) * -1 = -40.
		return (cSortTop - (int)inWgt) * -1.0f;
	}

	public static Vector2 WorldToFieldPos(Vector3 inPos)
	{
		float tSize = CalcCamera.PixelSizeToWorldSize(1);
		return new Vector2(inPos.x/tSize, -(inPos.y/tSize));
	}

	public static Vector3 FieldToWorldPos(Vector2 inPos, float inZ)
	{
		return new Vector3(CalcCamera.PixelSizeToWorldSize((float)inPos.x), CalcCamera.PixelSizeToWorldSize(-1 * (float)inPos.y), inZ);
	}

	public static float SMOOTH_cnt(float inNow, float inAnim, int inCnt)
	{
		float tRatio = (inAnim - inNow);
		if(inCnt < 1)
		{
			inCnt = 1;
		}
		// Counts below 1 are clamped, so a count of 0 jumps straight to the target.
		tRatio /= inCnt;

		inNow += tRatio;
		return inNow;
	}

	public static float SMOOTH_cnt2(float inNow, float inAnim, int inCnt)
	{
		float tRatio = (inAnim - inNow);
		// Halving means counts 0 to 3 all give at least 1. Counts 2 and 3 both become 1 and reach
		// the target in one call.
		inCnt >>= 1;
		if(inCnt < 1)
		{
			inCnt = 1;
		}
		tRatio /= inCnt;

		inNow += tRatio;
		return inNow;
	}
}
