using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The enemies a special attack holds: each live enemy with the screen position it was caught at
/// and the work values the effect scenes keep for it.
/// </summary>
public class SPBattleFeat_Enm
{
	public class BtlFeat_Enm
	{
		public BattleObject enemyObje;
		public float saveScreenX;
		public float saveScreenY;
		public float wkU16a;
		public float wkS16a;
		public float wkS16b;
		public float wkS16c;
	}

	public delegate void FeatEnmFunc( BtlFeat_Enm enm );
	public delegate void FeatEnmFuncRef( ref BtlFeat_Enm enm );

	private List<BtlFeat_Enm> mEnemies = new List<BtlFeat_Enm>();

	public static void ScreenCovertWrap( BattleObject inObj, Vector2 inScreenPosition )
	{
		inObj.ScreenPosition = inScreenPosition;
	}

	// Holds every live enemy and the place it stands at.
	public void FeatEnm_CatchAll()
	{
		mEnemies.Clear();
		ArrayList list = BattleManager.GetBattleManager.EnemyList;
		for( int i = 0; i < list.Count; i++ )
		{
			BattleObject enm = list[i] as BattleObject;
			if( enm == null || enm.IsDead )
			{
				continue;
			}
			BtlFeat_Enm feat = new BtlFeat_Enm();
			feat.enemyObje = enm;
			feat.saveScreenX = enm.ScreenPosition.x;
			feat.saveScreenY = enm.ScreenPosition.y;
			mEnemies.Add( feat );
		}
	}

	public void FeatEnm_InvokeFunc( FeatEnmFunc inFunc )
	{
		for( int i = 0; i < mEnemies.Count; i++ )
		{
			inFunc( mEnemies[i] );
		}
	}

	public void FeatEnm_InvokeFuncRef( FeatEnmFuncRef inFunc )
	{
		for( int i = 0; i < mEnemies.Count; i++ )
		{
			BtlFeat_Enm feat = mEnemies[i];
			inFunc( ref feat );
			mEnemies[i] = feat;
		}
	}

	// Puts every held enemy back where it was caught and lets it go.
	public void FeatEnm_End()
	{
		for( int i = 0; i < mEnemies.Count; i++ )
		{
			BattleObject enm = mEnemies[i].enemyObje;
			if( enm != null && !enm.IsDead )
			{
				enm.ScreenPosition = new Vector2( mEnemies[i].saveScreenX, mEnemies[i].saveScreenY );
			}
		}
		mEnemies.Clear();
	}
}
