/*
 * Runs a drag-driven ability that plays a warp-in effect, keeps the player moving to the drag
 * point while the gauge drains, then plays a warp-out effect and ends. Each effect state waits for
 * its effect sprite to become inactive before moving on. IsWarpEnd stops UpdateMove from changing
 * the position once WarpWait exits.
 */
using UnityEngine;

public class Invisble : PsychicsBase
{
	/// <summary>
	/// 4/60 s; UpdateMove hides the player and follows the drag only after the player's StateFrame
	/// reaches this.
	/// </summary>
	private const float			cInvisbleStartFrame			= (4.0f/60.0f);	//!< feedで使用する何かを変更するフレーム数

	public Invisble( BattleBadge inParentBadge ) : base( "Invisble", inParentBadge )
	{
		// アクションタイプの設定
		PsychicAction = BattleBadge.eActionType.PSYCHICS_INVISBLE;

		// リソースパックの作成
		SpritePrefab		lPrefab				= BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo	lPrefabInfo	= lPrefab.AddSpritePrefab("DragAttack", "Player/psychics/BtlPsy_DragAttack" );
		ParentBadge.CreateBadgeSprite( lPrefabInfo );

		// 参照を保持しておく
		BattleEffectObject				= BattleEffectManager.GetBattleEffectManager;
		BattleCameraObject				= BattleCamera.GetBattleCamera;

		// 状態遷移関数を追加
		State.Add( new StateFuncs.StateFuncBase( "WarpIn", Func_WarpIn, Func_WarpInInit ) );
		State.Add( new StateFuncs.StateFuncBase( "WarpWait", Func_WarpWait, null ) );
		State.Add( new StateFuncs.StateFuncBase( "WarpOut", Func_WarpOut, Func_WarpOutInit ) );
	}

	private BattleCamera		BattleCameraObject					{ get; set; }	//!<カメラ参照
	private BattleEffectManager	BattleEffectObject					{ get; set; }	//!<エフェクト参照
	private AnimSprite			EffectSprite						{ get; set; }	//!<エフェクトスプライト
	private bool				IsWarpEnd							{ get; set; }	//!<ワープをwaitで終了したかどうか

	/**
	* @brief	テクスチャ破棄
	*/
	public override void ReleaseTexture()
	{
	}

	private void Func_WarpInInit()
	{
		// The effect is drawn at the screen position shifted by ZOffset on y, and flipped 180
		// degrees when the player faces left; WarpOut uses the same placement.
		Vector2				lDrawPos;
		lDrawPos			= PlayerObject.ScreenPosition;
		lDrawPos.y			-= PlayerObject.ZOffset;
		float	lFlipY		= 0.0f;
		if( PlayerObject.Dir == BattleObject.eBattleObjectDir.LEFT )
		{
			lFlipY			= 180.0f;
		}

		EffectSprite		= BattleEffectObject.EntryEffect( BattleEffectManager.eEffectType.WARPIN, lDrawPos, 47.0f, lFlipY );
	}

	private void Func_WarpIn()
	{
		if( EffectSprite.IsActive() == false )
		{
			State.SetState( "WarpWait" );
		}
	}

	private void Func_WarpWait()
	{
		// 使う前にキャンセルチェックさせないと、変なタイミングで消えて一回しか使えなくなるときがある。（大雑把）
		ParentBadge.UseFlash();

		//なぞる事をやめたら || 全停止used中にキャンセルされたら || 全停止がなくなったら
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG || PlayerObject.GetIsCancelPsychics() || ParentBadge.UsePsychics( (60.0f) * Time.deltaTime ) == 0 )
		{
			IsWarpEnd = true;
			State.SetState( "WarpOut" );
		}
	}

	private void Func_WarpOutInit()
	{
		Vector2				lDrawPos;
		lDrawPos			= PlayerObject.ScreenPosition;
		lDrawPos.y			-= PlayerObject.ZOffset;
		float	lFlipY		= 0.0f;
		if( PlayerObject.Dir == BattleObject.eBattleObjectDir.LEFT )
		{
			lFlipY			= 180.0f;
		}

		EffectSprite		= BattleEffectObject.EntryEffect( BattleEffectManager.eEffectType.WARPOUT, lDrawPos, 47.0f, lFlipY );
	}

	private void Func_WarpOut()
	{
		if( EffectSprite.IsActive() == false )
		{
            RemoveTask();
		}
	}

	/**
		@brief ドラッグ時の座標修正処理
	*/
	public void UpdateMove()
	{
		if( IsWarpEnd == true )
		{
			return ;
		}

		// DragMovePos is updated on every call, even during the first 4/60 s, but the player and
		// camera only move after that.
		PlayerObject.DragMovePos					= PlayerObject.BattleTouch.ClipPos;

		if( PlayerObject.StateFrame < cInvisbleStartFrame )
		{
			return ;
		}
		
		// Hides the player object once; later calls see the sprite hidden and skip this.
		if( PlayerObject.NekuSprite.IsShow() == true )
		{
			PlayerObject.EnableObject( false, false );
		}

		PlayerObject.SetLookDir( PlayerObject.DragMovePos );
		PlayerObject.ScreenPosition					= PlayerObject.DragMovePos;
		BattleCameraObject.AimCamera( PlayerObject.ScreenPosition );
	}
	/**
	* @brief ステージ発動の判定
	* @param inIsBoot			起動可能かのフラグ
	* @return	true : 起動可能,false : 起動不可能
	*/
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		// Needs a ReviseMove of at least 100 and a slide gesture.
		if( PlayerObject.ReviseMove < 100 )
		{
			return false;
		}
		if( PsychicUtility.IsBootSlide( PlayerObject ) == false )
		{
			return false;
		}
		return true;
	}

	public override void UpdateTask()
	{
		State.Update();
	}

	public override void DoInitTask()
	{
		PlayerObject.Psychics		= this;
		PsychicsHandle				= PlayerObject.SetUsePsychics();

		IsWarpEnd					= false;

		State.SetState( "WarpIn" );
	}

	public override void DoFinishTask()
	{
		EffectSprite					= null;

		// Calls EnableObject with the second argument true, the counterpart of the (false, false)
		// call in UpdateMove, then releases the use handle.
		PlayerObject.EnableObject( false, true );
		
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
	}
	
	public bool IsEndPsyschics()
	{
		// True once the player no longer reports this task's handle as in use, for example after
		// DoFinishTask.
		return !(PlayerObject.GetIsUsePsychics(this.PsychicsHandle));
	}
}
