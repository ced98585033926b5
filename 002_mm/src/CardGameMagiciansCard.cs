/*
 * Lets callers size, rotate, position and flip a card, and check whether it exists.
 */
using UnityEngine;

public interface CardGameMagiciansCard
{
	float getMagicCardWidth();

	void tranceformMagicEulerAngles(Vector3 eulerAngle);

	void setMagicActualPosition(Vector2 vec);

	Vector2 getMagicActualPosition();

	void changeMagicCardFace();

	bool IsExistMagicCard();	// カードが存在するかどうか
}
