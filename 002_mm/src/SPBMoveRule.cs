/*
 * A movement rule that returns a Vector2 from moveProc, copies itself through logicCopy, and
 * reports X and Y scale.
 */
using UnityEngine;

public interface SPBMoveRule
{
	bool isNowMove();
	Vector2 moveProc();
	SPBMoveRule logicCopy();
	float getScaleX();
	float getScaleY();
}
