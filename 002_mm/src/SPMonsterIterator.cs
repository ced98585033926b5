/*
 * Collects the enemies from the battle manager's list that lack the DEAD flag when it is
 * constructed, then walks them in that order. HasNext and GetNext share one cursor. Reset only
 * rewinds the cursor and does not filter the list again, so an enemy that dies later is still
 * returned.
 */
using System.Collections;
using System.Collections.Generic;

public class SPMonsterIterator
{
	private List<BattleObject> mEnemyList;
	private int mIndex, mMax;

	//--------------------
	//  厳選してMonsterIteratorを作る
	//--------------------
	public SPMonsterIterator()
	{
		// 死んでいないMonsterをリスト化する
		mEnemyList = new List<BattleObject>();
		ArrayList enemyList = BattleManager.GetBattleManager.EnemyList;
		for( int i = 0 ; i <  enemyList.Count ; ++i ) {
			BattleObject enemy = enemyList[i] as BattleObject;
			if( !enemy.IsFlag( BattleObject.eFlag.DEAD ) ) {
				mEnemyList.Add( enemy );
			}
		}
		mIndex = 0;
		mMax = mEnemyList.Count;
	}

	//  ----------------------
	//  要素数
	//  ----------------------
	public int Max {
		get { return mMax; }
	}
	
	//--------------------
	//  次の要素を得る
	//--------------------
	public BattleObject GetNext {
		get {
			BattleObject ret = null;
			if( mIndex < mMax ) {
				ret = mEnemyList[ mIndex ];
				mIndex++;
			}
			// After the last enemy this returns null, so a caller can stop on null or check
			// HasNext first.
			return ret;
		}
	}
	//---------------------
	//  次の要素があるか
	//---------------------
	public bool HasNext {
		get { return( mIndex < mMax ); }
	}
	//  ----------------------------
	//  リセット
	//  ---------------------------
	public void Reset()
	{
		mIndex = 0;
	}
}
