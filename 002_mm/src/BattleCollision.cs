/*
 * Keeps collision shapes for battle objects in three groups (players; enemies, bullets and
 * obstacles; area enemies and items) and resolves overlaps on each UpdateCollision. EntryCollision
 * creates items asleep, and their owners place them with UpdateCollisoin. Each update copies every
 * group's ArrayList into an array snapshot, clears the hit flags and tests players against
 * players, enemies and items, then enemies against enemies. An overlapping pair gets equal and
 * opposite push vectors, read back through Result.
 */
using System.Collections;
using UnityEngine;

public class BattleCollision
{
	private const int cCollisionListMax = 3;

	public BattleCollision()
	{
		CollisionArray = new ArrayList[cCollisionListMax];
		CollisionArray[0] = new ArrayList();
		CollisionArray[1] = new ArrayList();
		CollisionArray[2] = new ArrayList();
		CollisionList0 = new CollisionItem[0];
		CollisionList1 = new CollisionItem[0];
		CollisionList2 = new CollisionItem[0];
	}


	public enum eCollisionType
	{
		NONE,
		PLAYER,
		ENEMY,
		BULLETE,
		OBSTACLE,
		AREAENEMY,
		ITEM,
	}


	private ArrayList[]				CollisionArray { get; set; }

	private CollisionItem[]			CollisionList0 { get; set; }
	private CollisionItem[]			CollisionList1 { get; set; }
	private CollisionItem[]			CollisionList2 { get; set; }


	/// <summary>
	/// A circle of radius Range on the x/y plane with a vertical reach Height along z. It starts
	/// asleep, which keeps it out of most tests until EnabelCollision.
	/// </summary>
	public class CollisionItem
	{
		public CollisionItem( eCollisionType inType, float inHeight, float inRange )
		{
			mType = inType;
			mHeight = inHeight;
			mRange = inRange;

			mPosition = Vector3.zero;
			mIsSleep = true;
			mIsHit = false;
			mResultVector = Vector2.zero;
			mIsLenghtCheck = false;
		}

		public eCollisionType	mType;
		private Vector3			mPosition;
		private float			mHeight;
		private float			mRange;
		private bool			mIsSleep;
		private bool			mIsLenghtCheck ;
		private bool			mIsHit;
		Vector2					mResultVector;

		public bool IsHit
		{
			get { return mIsHit; }
			set { mIsHit = value; }
		}

		public bool IsSleep
		{
			get { return mIsSleep; }
		}

		public Vector2 Result
		{
			get
			{
				if ( mIsHit )
				{
					return mResultVector;
				}
				return Vector2.zero;
			}
		}

		public Vector3 Position
		{
			get { return mPosition; }
		}

		public float Range
		{
			get { return mRange; }
		}

		public float Height
		{
			get { return mHeight; }
		}

		public eCollisionType Type
		{
			get { return mType;	}
		}

		public bool IsLenghtCheck
		{
			get { return mIsLenghtCheck;	}
			set { mIsLenghtCheck = value;	}
		}


		/// <summary>
		/// A box rejection comes first because it is cheap, then the exact circle test, then
		/// heights. Example: ranges 10 and 20, this item at (0,0) and the other at (12,16). The
		/// distance is 20 and the overlap 10, with direction (-0.6,-0.8), so this item gets (-6,-8)
		/// and the other (6,8), each pushed out by the full overlap.
		/// </summary>
		public void CalcCollision( CollisionItem inCheckItem )
		{
			Vector2 len = new Vector2( mPosition.x - inCheckItem.Position.x, mPosition.y - inCheckItem.Position.y );
			float sumRange = mRange + inCheckItem.Range;
			// 範囲が接触しないもの
			if ( Mathf.Abs(len.x) >= sumRange || Mathf.Abs(len.y) >= sumRange )
			{
				return;
			}

			// 円周半径
			if ( len.sqrMagnitude > sumRange * sumRange )
			{
				return;
			}

			// z is the negated offset; the pair only hits when the z gap is under this item's
			// Height one way and under the other item's Height the other way.
			float height = mPosition.z - inCheckItem.Position.z;
			// 高さチェック
			if ( height >= mHeight || -height >= inCheckItem.mHeight )
			{
				return;
			}

			float Padding = ( sumRange - len.magnitude );
			len.Normalize();
			SetHIt( len * Padding, inCheckItem.IsLenghtCheck );
			inCheckItem.SetHIt( len * ( -Padding ), false );
		}


		/// <summary>
		/// When the flag is true and the item was already hit this frame, the longer push is kept;
		/// otherwise the newest hit overwrites it. CalcCollision passes the other item's
		/// IsLenghtCheck for this side and false for the other side.
		/// </summary>
		public void SetHIt( Vector2 inResultVector, bool inIsCheckLength )
		{
			if ( mIsHit && inIsCheckLength == true )
			{
				if ( mResultVector.sqrMagnitude > inResultVector.sqrMagnitude )
				{
					return;
				}
			}

			mIsHit = true;
			mResultVector = inResultVector;
		}


		/// <summary>
		/// Doubling y makes vertical screen gaps count twice against the ranges.
		/// </summary>
		public void UpdateCollisoin( Vector2 inPosition, float inZOffset )
		{
			Vector3 position = Vector3.zero;
			position.x = inPosition.x;

			// 画面に奥行き感を出す為の補正
			position.y = inPosition.y * 2;

			position.z = -inZOffset;

			mPosition = position;
		}


		public void EnabelCollision()
		{
			mIsSleep = false;
		}

		public void DisableCollision()
		{
			mIsSleep = true;
		}
	}


	/// <summary>
	/// Hit flags are cleared before any pair is tested so results reflect this frame only; the
	/// array snapshots are rebuilt first if group contents changed.
	/// </summary>
	public void UpdateCollision()
	{
		CheckCollisionList();

		// Every item's flag is cleared, asleep or not, so Result reads zero for anything not hit
		// in the passes below.
		foreach ( CollisionItem item in CollisionList0 )
		{
			item.IsHit = false;
		}
		foreach ( CollisionItem item in CollisionList1 )
		{
			item.IsHit = false;
		}
		foreach ( CollisionItem item in CollisionList2 )
		{
			item.IsHit = false;
		}

		// プレイヤー同士
		CalcCollisionList( CollisionList0, CollisionList0, true );

		// プレイヤー対エネミー
		CalcCollisionList( CollisionList0, CollisionList1, true );

		// プレイヤー対アイテム
		CalcCollisionList( CollisionList0, CollisionList2, false );

		// エネミー同士
		CalcCollisionList( CollisionList1, CollisionList1, true );
	}


	/// <summary>
	/// Snapshots are rebuilt when a group's count or any of its items changes.
	/// </summary>
	private void CheckCollisionList()
	{
		// The count check runs first, so IsListChanged only runs on equal lengths and never
		// indexes past the ArrayList.
		if ( CollisionArray[0].Count != CollisionList0.Length || IsListChanged( CollisionArray[0], CollisionList0 ) )
		{
			CollisionList0 = new CollisionItem[CollisionArray[0].Count];

			int		i = 0;
			foreach ( CollisionItem item in CollisionArray[0] )
			{
				CollisionList0[i] = item;
				i++;
			}
		}

		if ( CollisionArray[1].Count != CollisionList1.Length || IsListChanged( CollisionArray[1], CollisionList1 ) )
		{
			CollisionList1 = new CollisionItem[CollisionArray[1].Count];

			int		i = 0;
			foreach ( CollisionItem item in CollisionArray[1] )
			{
				CollisionList1[i] = item;
				i++;
			}
		}

		if ( CollisionArray[2].Count != CollisionList2.Length || IsListChanged( CollisionArray[2], CollisionList2 ) )
		{
			CollisionList2 = new CollisionItem[CollisionArray[2].Count];

			int		i = 0;
			foreach ( CollisionItem item in CollisionArray[2] )
			{
				CollisionList2[i] = item;
				i++;
			}
		}
	}


	/// <summary>
	/// Compares slot by slot by reference; an empty snapshot reports no change.
	/// </summary>
	private static bool IsListChanged( ArrayList inArray, CollisionItem[] inList )
	{
		for ( int i = 0; i < inList.Length; i++ )
		{
			if ( inArray[i] != inList[i] )
			{
				return true;
			}
		}
		return false;
	}


	/// <summary>
	/// Items in group 2 get length checking so they keep their strongest push. NONE is put in no
	/// group, yet the item is still returned.
	/// </summary>
	public CollisionItem EntryCollision( eCollisionType inType, float inHeight, float inRange )
	{
		CollisionItem		Item = new CollisionItem( inType, inHeight, inRange );
		switch ( inType )
		{
		case eCollisionType.PLAYER:
			{
				ArrayList	array = CollisionArray[0];
				array.Add( Item );
			}
			break;

		case eCollisionType.ENEMY:
		case eCollisionType.BULLETE:
		case eCollisionType.OBSTACLE:
			{
				ArrayList	array = CollisionArray[1];
				array.Add( Item );
			}
			break;

		case eCollisionType.AREAENEMY:
		case eCollisionType.ITEM:
			{
				ArrayList	array = CollisionArray[2];
				Item.IsLenghtCheck = true;
				array.Add( Item );
			}
			break;
		}
		return Item;
	}


	/// <summary>
	/// Source sleep is only checked when asked; the player-versus-item pass skips it, so sleeping
	/// players still test against items. An item never tests itself, and within one list each pair
	/// is visited in both orders.
	/// </summary>
	private void CalcCollisionList( CollisionItem[] inSrcList, CollisionItem[] inDstList , bool inIsSrcCheckSleep )
	{
		foreach ( CollisionItem srcItem in inSrcList )
		{
			if ( srcItem.IsSleep && inIsSrcCheckSleep )
			{
				continue;
			}

			foreach ( CollisionItem check in inDstList )
			{
				if ( srcItem == check )
				{
					continue;
				}

				if ( check.IsSleep )
				{
					continue;
				}

				srcItem.CalcCollision( check );
			}
		}
	}


	public void RemoveCollisionItem( CollisionItem inCollisionInfo )
	{
		// NONE and every enemy-side type fall to group 1, as in EntryCollision; an absent item is
		// ignored, and the snapshot follows on the next UpdateCollision.
		ArrayList array = CollisionArray[1];
		switch ( inCollisionInfo.Type )
		{
		case eCollisionType.PLAYER:
			array = CollisionArray[0];
			break;

		case eCollisionType.AREAENEMY:
		case eCollisionType.ITEM:
			array = CollisionArray[2];
			break;
		}

		if ( array.Contains( inCollisionInfo ) )
		{
			array.Remove( inCollisionInfo );
		}
	}


	public void RemoveCollision( eCollisionType inType )
	{
		ArrayList array = CollisionArray[1];
		switch ( inType )
		{
		case eCollisionType.PLAYER:
			array = CollisionArray[0];
			break;

		case eCollisionType.AREAENEMY:
		case eCollisionType.ITEM:
			array = CollisionArray[2];
			break;
		}

		// Matches are gathered first because an ArrayList must not change during its foreach.
		// Unfilled slots stay null, and removing null changes nothing since only created items are
		// stored.
		CollisionItem[] removeArrayInfo = new CollisionItem[array.Count];
		int		i = 0;

		foreach ( CollisionItem item in array )
		{
			if ( item.Type == inType )
			{
				removeArrayInfo[i] = item;
				i++;
			}
		}

		foreach ( CollisionItem item in removeArrayInfo )
		{
			array.Remove( item );
		}
	}


	public void RemoveCollisionAll()
	{
		RemoveCollision( eCollisionType.PLAYER );
		RemoveCollision( eCollisionType.OBSTACLE );
		RemoveCollision( eCollisionType.ENEMY );
		RemoveCollision( eCollisionType.BULLETE );
		RemoveCollision( eCollisionType.AREAENEMY );
		RemoveCollision( eCollisionType.ITEM );

		// The snapshots are emptied at once rather than waiting for the next UpdateCollision
		// rebuild.
		CollisionList0 = new CollisionItem[0];
		CollisionList1 = new CollisionItem[0];
		CollisionList2 = new CollisionItem[0];
	}
}
