/*
 * A single shared table that gives the side-card positions for each battle turn and the number of
 * inverse cards for that turn. Turns are 1-based and pick a row of TurnVectors. Callers call
 * resetIndex and then hasNext and next to step through the current turn's positions. setFluc adds
 * a small random jitter to each position.
 */
using UnityEngine;

public class JoshuaTurnTable
{
	private const float mXOffset = 1f;

	private const float mYOffset = 1f;

	private static readonly Vector2[] cSideCardPos_Turn1 = new Vector2[3]
	{
		new Vector2(0f, -150f),
		new Vector2(-300f, 100f),
		new Vector2(300f, 100f)
	};

	private static readonly Vector2[] cSideCardPos_Turn2 = new Vector2[3]
	{
		new Vector2(0f, -150f),
		new Vector2(-300f, 100f),
		new Vector2(300f, 100f)
	};

	private static readonly Vector2[] cSideCardPos_Turn3 = new Vector2[4]
	{
		new Vector2(-340f, -100f),
		new Vector2(-230f, 210f),
		new Vector2(215f, 200f),
		new Vector2(340f, -80f)
	};

	private static readonly Vector2[] cSideCardPos_Turn4 = new Vector2[3]
	{
		new Vector2(0f, -150f),
		new Vector2(-300f, 100f),
		new Vector2(300f, 100f)
	};

	private static readonly Vector2[] cSideCardPos_Turn5 = new Vector2[5]
	{
		new Vector2(0f, -150f),
		new Vector2(-340f, -70f),
		new Vector2(-180f, 110f),
		new Vector2(180f, 110f),
		new Vector2(340f, -70f)
	};

	/// <summary>
	/// Row i holds the positions for turn i+1; MaxTurn is the row count, 5.
	/// </summary>
	private Vector2[][] TurnVectors = new Vector2[5][]
	{
		cSideCardPos_Turn1,
		cSideCardPos_Turn2,
		cSideCardPos_Turn3,
		cSideCardPos_Turn4,
		cSideCardPos_Turn5
	};

	/// <summary>
	/// Count of inverse cards for each turn, read at turn-1: turn 3 gives 1, turn 5 gives 2.
	/// </summary>
	private static readonly int[] cInversesCardsNum = new int[11]
	{
		0,
		0,
		1,
		0,
		2,
		2,
		2,
		2,
		2,
		2,
		2
	};

	/// <summary>
	/// 1-based; a value below 1 or above the row count makes the array lookups throw
	/// IndexOutOfRangeException.
	/// </summary>
	private int mCurrentTurn = 1;

	private bool fluc;

	private int index;

	/// <summary>
	/// Created once, eagerly; turn, index and fluc persist between all callers.
	/// </summary>
	private static JoshuaTurnTable instance = new JoshuaTurnTable();

	public int MaxTurn => TurnVectors.Length;

	public static JoshuaTurnTable getInstance()
	{
		return instance;
	}

	private JoshuaTurnTable()
	{
	}

	public void setCurrentTurn(int inTurnNum)
	{
		mCurrentTurn = inTurnNum;
	}

	public Vector2 getSideCardPosition(int cardIndex)
	{
		Vector2 result = TurnVectors[mCurrentTurn - 1][cardIndex];
		if (fluc)
		{
			float num = 0.5f;
			float num2 = 0.5f;
			// Each axis moves by at most half a unit either way, so the layout barely changes.
			result.x += Random.Range(0f - num, 0f + num);
			result.y += Random.Range(0f - num2, 0f + num2);
		}
		return result;
	}

	public void setIndex(int index)
	{
		this.index = index;
	}

	public void resetIndex()
	{
		index = 0;
	}

	public void setFluc(bool fluc)
	{
		this.fluc = fluc;
	}

	/// <summary>
	/// setCurrentTurn does not reset index, so resetIndex must be called before iterating over a
	/// new turn.
	/// </summary>
	public bool hasNext()
	{
		Vector2[] array = TurnVectors[mCurrentTurn - 1];
		return array.Length > index;
	}

	public Vector2 next()
	{
		Vector2 sideCardPosition = getSideCardPosition(index);
		index++;
		return sideCardPosition;
	}

	/// <summary>
	/// The largest card count of any turn, 5 for turn 5 here, which fits sizing a card pool for
	/// every turn.
	/// </summary>
	public int getMaxCardsLength()
	{
		int num = 0;
		for (int i = 0; i < TurnVectors.Length; i++)
		{
			if (num < TurnVectors[i].Length)
			{
				num = TurnVectors[i].Length;
			}
		}
		return num;
	}

	public int getCurrentTurnCardsLength()
	{
		return TurnVectors[mCurrentTurn - 1].Length;
	}

	public int getInverseCardsNum()
	{
		return cInversesCardsNum[mCurrentTurn - 1];
	}
}
