/*
 * Shows a short touch-point animation wherever a click or repeat click lands in battle, drawing
 * from a fixed pool of eight sprites. Each UpdateTask first calls EntryClick, which reads the
 * command BattleTouch set for the frame. It then hides sprites whose animation has ended, or all
 * shown sprites while a special is running. DoFinishTask deletes the pooled sprites.
 */
using UnityEngine;

/**
 *	タッチポイント表示タスク.
 */
public class ClickDrawTask : TaskBase
{
	/** アニメデータのインデックス */
	private enum	eAnimID
	{
		Btl_U_Guide_TouchBlue = 23,
		Btl_U_Guide_TouchGray = 24,
		Btl_U_Guide_TouchRed = 25,
	};
	/** コンボ表示数. */
	private const int		cClickSpriteNum		= 8;
	
	/** バトルで使用するタッチ用のカメラ取得用 */
	private BattleTouch		mBattleTouch;
	/** クリックのアニメーション */
	private AnimSprite[]	mClickList;
	
	/** タッチを表示するカメラ */
	private Camera TouchCamera { get; set; }
	
	/**
	 *	コンストラクタ.
	 */
	public ClickDrawTask( BattleTouch inBattleTouch ) : base( "ClickDrawTask" )
	{
		//タッチインスタンスの取得.
		mBattleTouch = inBattleTouch;
		
		//プレファブ取得.
		SpritePrefab	prefab	= BattleManager.GetBattleManager.BattlePrefab;
		
		//アニメ生成.
		SpritePrefab.PrefabInfo	_info	= prefab.FindSpritePrefab( "Touch" );
		
		//クリック.
		mClickList	= new AnimSprite[cClickSpriteNum];
		for( int i=0; i < cClickSpriteNum; i++ )
		{
			// The pool is built up front with every sprite hidden and inactive; IsActive is what
			// marks a slot as in use.
			mClickList[i]	= new AnimSprite( _info.CreateSprite( Vector3.zero ) );
			mClickList[i].Hide( true );
			mClickList[i].SetActive( false );
		}
		
		// バトルで使用するタッチ用のカメラ取得
		TouchCamera = BattleCamera.GetBattleCamera.GetTouchCamera();
	}
	
	/**
	 * 空いているクリックを探す
	 * このゲームのSpriteは消えているのか消されているのかよくわからないのでIsActive()
	 */
	private int GetHideSpriteIndex()
	{
		int ret = 0;
		
		foreach( AnimSprite sp in mClickList )
		{
			if( sp.IsActive() == false )
			{
				break;
			}
			ret++;
		}
		
		// When all eight are busy the first slot is reused and its animation restarts.
		if( ret >= mClickList.Length )
		{
			ret = 0;	//最初のやつ
		}
		
		return ret;
	}
	
	/**
	 *	クリックを登録.
	 */
	public void	EntryClick()
	{
		switch( mBattleTouch.TouchCommand )
		{
		case BattleTouch.eTouchCommand.CLICK:
		case BattleTouch.eTouchCommand.REPEAT:
			int		index	= GetHideSpriteIndex();
			mClickList[index].SetActive( true );
			mClickList[index].SetShow(true);
			// TouchPos is converted through the touch camera, and z is then forced to a fixed
			// depth.
			Vector3		position	= TouchCamera.ScreenToWorldPoint( mBattleTouch.TouchPos );
			position.z				= 45.0f;
			mClickList[index].transform.position	= position;
			// Colour follows the repeat chain. With RepeatCheckCount 5 the split is 5/3, about
			// 1.67, so counts 0 to 1 play blue, 2 to 4 gray, and 5 or more (REPEAT) red.
			if ( mBattleTouch.RepeatCount < mBattleTouch.RepeatCheckCount / 3f ) {
						mClickList[index].PlayAnimation( (int)eAnimID.Btl_U_Guide_TouchBlue, true );
			} else if ( mBattleTouch.RepeatCount < mBattleTouch.RepeatCheckCount ) {
						mClickList[index].PlayAnimation( (int)eAnimID.Btl_U_Guide_TouchGray, true );
			} else {
						mClickList[index].PlayAnimation( (int)eAnimID.Btl_U_Guide_TouchRed, true );
			}

			break;
		}
	}
	
	/**
	 *	更新処理.
	 */
	public override void UpdateTask()
	{
		//クリック.
		EntryClick();
		
		foreach( AnimSprite sprite in mClickList )
		{
			if( sprite.IsShow()==false )
			{
				continue;
			}
			
			if( sprite.IsAnimating()==false || BattleManager.GetBattleManager.IsSpecial() )
			{
				sprite.SetShow(false);
				sprite.SetActive(false);
			}
		}
	}
	
	/**
	 *	終了処理.
	 */
	public override void DoFinishTask()
	{
		if( mClickList == null )
		{
			return;
		}
		
		foreach( AnimSprite _sprite in mClickList  )
		{
			if( _sprite == null )
			{
				continue;
			}
			
			_sprite.DeleteSprite();
		}
		// Nulling the array makes a second call return early.
		mClickList  = null;
	}
}
