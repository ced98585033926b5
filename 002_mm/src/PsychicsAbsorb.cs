/*
 * Runs one absorb effect at a time, guarded by the static sInstance. EntryAbsorb makes this
 * instance the active one, stores the target point and callback, and registers the task. While it
 * is active, each EntryPsychicsAbsorption call may fire a burst: pooled particles start near the
 * player or touch point, the absorb callback runs, and the badge is consumed. Bursts are at most
 * one per cDelayFrame. Each particle flies toward the instance's ScreenPosition and ZOffset, and
 * on arrival, or once the parent task finishes, returns to the pool and fires the absorbed
 * callback. The pool is built once in the constructor and freed by ReleasePsychicsAbsorb.
 */
using System;
using UnityEngine;

// 吸収エフェクト.
public class PsychicsAbsorb : TaskBase
{
	/// <summary>
	/// Cooldown between bursts, 10/60 s; EntryEffect sets it and UpdateTask counts it down to 0.
	/// </summary>
	const float					cDelayFrame = 10.0f / 60.0f;
	/// <summary>
	/// Pool size; each burst starts up to cEffectNum/4 = 4 of these.
	/// </summary>
	const int					cEffectNum = 16;			
	
	///////////////////////////
	// クラス
	///////////////////////////
	public delegate void AbsorbDelegate();
	public delegate void AbsorbedDelegate();
	
	// エフェクトタスククラス
	public class AbsorbEffectTask : TaskBase
	{
		const int				cAnimMax = 5;
		
		/// <summary>
		/// Distance moved per 60 fps frame, scaled by delta time so it is 30 per frame at 30 fps.
		/// </summary>
		const float				cSpeed = 15.0f;

		enum eAnimID
		{
			/// <summary>
			/// Random.Range(0, cAnimMax) on ints excludes the top value, so each particle plays one
			/// of the animations numbered 2 to 6.
			/// </summary>
			AnimStartID	= 2,
		}
		
		
		////////////////////
		// メンバ変数.
		////////////////////
		// エフェクトスプライト.
		AnimSprite				EffectSprite{ get; set; }
		
		// フリー状態かどうか.
		public bool 			IsProcessIdle{ get; set; }
		
		// 親クラス.
		PsychicsAbsorb				ParentAbsorb{ get; set; }
		
		// 座標.
		Vector2					ScreenPosition { get; set; }
		float					ZOffset { get; set; }
		
		
		////////////////////////////
		// パブリック関数.
		////////////////////////////
		public AbsorbEffectTask( PsychicsAbsorb inParentAbsorb, SpritePrefab.PrefabInfo inPrefabInfo ) : base( "AbsorbEffectTask" )
		{
			IsProcessIdle	= true;
			ParentAbsorb	= inParentAbsorb;

			// エフェクト生成.
			EffectSprite	= new AnimSprite( inPrefabInfo.CreateSprite(Vector2.zero) );
			EffectSprite.Hide( true );
			EffectSprite.SetActive( false );
		}
		public void RemoveAbsorbEffectTask()
		{
			EffectSprite.DeleteSprite();
			EffectSprite = null;
		}
		public void ProcessStart( Vector2 inStartPosition )
		{
			// 移動開始.
			IsProcessIdle	= false;
			EffectSprite.SetActive( true );
			EffectSprite.SetShow( true );
			
			EffectSprite.PlayAnimation( (int)eAnimID.AnimStartID+UnityEngine.Random.Range(0,cAnimMax), true );
			
			Vector2 thSetPosition = Vector2.zero;
			// The integer Random.Range(-2,2) yields -2 to 1, so the start is scattered by -48,
			// -24, 0 or 24 units on each axis.
			thSetPosition.x = inStartPosition.x + UnityEngine.Random.Range(-2,2)*8*3;
			thSetPosition.y = inStartPosition.y + UnityEngine.Random.Range(-2,2)*8*3;
			
			ZOffset		= 3.0f;
			ScreenPosition	= thSetPosition;
			
			UpdatePosition();
		}
		
		////////////////////////////
		// プライベート関数.
		////////////////////////////
		public override void UpdateTask()
		{
			Vector3 thStartVector = new Vector3( ScreenPosition.x, ScreenPosition.y, ZOffset );
			Vector3 thTargetVector = new Vector3( ParentAbsorb.ScreenPosition.x, ParentAbsorb.ScreenPosition.y, ParentAbsorb.ZOffset );
			Vector3 thSetVector = thTargetVector - thStartVector;
			
			// A particle ends when it is within 15 units of the target or the parent absorb task
			// has finished.
			if( ParentAbsorb.IsFinish || thSetVector.sqrMagnitude < 15.0f*15.0f )
			{
				RemoveTask();
				return;
			}
			
			thSetVector = thSetVector.normalized;
			thSetVector = thSetVector*cSpeed*Time.deltaTime*60.0f;

			Vector2 thSetPosition;
			thSetPosition = ScreenPosition;
			thSetPosition.x += thSetVector.x;
			thSetPosition.y += thSetVector.y;
			ScreenPosition = thSetPosition;
			ZOffset += thSetVector.z;
			
			// 座標反映.
			UpdatePosition();
		}
		public override void DoFinishTask()
		{			
			IsProcessIdle = true;
			EffectSprite.SetShow( false );
			EffectSprite.SetActive( false );

			// Runs once per finishing particle, so a single burst can call it up to four times,
			// including when the parent ends early.
			if( ParentAbsorb.SetAbsorbedDelegate != null )
			{
				ParentAbsorb.SetAbsorbedDelegate();
			}
		}
		
		// 座標反映.
		void UpdatePosition()
		{
			Vector3 thPosition = new Vector3( 0, 0, 0 );
			
			// エフェクト座標
			Vector2 thSetPosition;
			thSetPosition = ScreenPosition;

			// A fixed depth is used for every particle, and height (ZOffset) is drawn by raising
			// the sprite on screen.
			float thPri = 46.9f;
			EffectSprite.Priority = thPri;
			thSetPosition.y -= ZOffset;
			thPosition = CalcCamera.ScreenToGlobal( thSetPosition, thPri );
			EffectSprite.transform.position = thPosition;
		}
    }      

	///////////////////////////
	// メンバ変数
	///////////////////////////
	BattleManager				BattleManagerObject{ get; set; }
	
	// 座標.
	public Vector2				ScreenPosition { get; set; }
	public float				ZOffset { get; set; }
	float						DelayFrame{ get; set; }
	
	// エフェクト.
	AbsorbEffectTask[]			AbsorbEffectTaskList;
	
	// 吸収呼出し.
	public AbsorbDelegate		SetAbsorbDelegate{ get; set; }
	public AbsorbedDelegate		SetAbsorbedDelegate{ get; set; }
	
	/// <summary>
	/// The active absorb; while it is set, EntryAbsorb on any instance returns without effect and
	/// EntryPsychicsAbsorption routes bursts here.
	/// </summary>
	static PsychicsAbsorb 				sInstance = null;
		
	///////////////////////////
	// パブリック関数.
	///////////////////////////
	public PsychicsAbsorb(): base("BindChildTask")
	{
		BattleManagerObject = BattleManager.GetBattleManager;

		DelayFrame		= 0;
		
		SetAbsorbDelegate = null;
		SetAbsorbedDelegate = null;
		
		// プレハブ参照
		SpritePrefab thSpritePrefab = BattleManager.GetBattleManager.BattlePrefab;
		
		// Registers the shared particle prefab under a fixed key; ReleasePsychicsAbsorb removes
		// that same key.
		SpritePrefab.PrefabInfo thAbsorbEffectPrefabInfo = thSpritePrefab.AddSpritePrefab(
			"PsychicsAbsorb",
			"Player/psychics/BtlPsy_AbsorbEffect"	);
		
		// エフェクト生成.
		AbsorbEffectTaskList = new AbsorbEffectTask[cEffectNum];
		for( int ii = 0; ii < cEffectNum; ii++ )
		{
			AbsorbEffectTaskList[ii] = new AbsorbEffectTask( this, thAbsorbEffectPrefabInfo );
		}
	}
	/// <summary>
	/// Does nothing if this instance has already been released; the shared slot is freed only
	/// when this instance holds it.
	/// </summary>
	public void ReleasePsychicsAbsorb()
	{
		if (AbsorbEffectTaskList == null)
		{
			return;
        }

		for( int ii = 0; ii < cEffectNum; ii++ )
		{
			AbsorbEffectTaskList[ii].RemoveAbsorbEffectTask();
		}
		// Nulling the list makes a second release call return early.
		AbsorbEffectTaskList = null;
		BattleManagerObject = null;
		
		SetAbsorbDelegate = null;
		
		SpritePrefab thSpritePrefab = BattleManager.GetBattleManager.BattlePrefab;
		thSpritePrefab.RemoveSpritePrefab("PsychicsAbsorb");

		if( this == sInstance )
		{
			sInstance = null;
		}
	}
	public override void UpdateTask()
	{
		DelayFrame -= Time.deltaTime;
		if( DelayFrame < 0 )
		{
			DelayFrame = 0;
		}
	}
	public override void DoFinishTask()
	{
		if( this == sInstance )
		{
			sInstance = null;
		}
	}
	/// <summary>
	/// Ignored while any absorb is active, including this same instance.
	/// </summary>
	public void EntryAbsorb( Vector2 inScreenPosition, float inZOffset, AbsorbDelegate inAbsorbDelegate )
	{
		if( sInstance != null )
		{
			return;
		}
		sInstance = this;
		
		ScreenPosition = inScreenPosition;
		ZOffset = inZOffset;

		DelayFrame = 0;

		SetAbsorbDelegate = inAbsorbDelegate;
		BattleManagerObject.PsychicsTaskManager.AddTask( this );
	}
	public void RemoveAbsorb()
	{
		RemoveTask();
	}
	
	/// <summary>
	/// Returns false during the cooldown. Otherwise it restarts the cooldown, starts as many idle
	/// particles as it finds (up to 4), calls the absorb callback and returns true, even if no
	/// particle was free.
	/// </summary>
	bool EntryEffect()
	{
		if( DelayFrame > 0 )
		{
			return false;
		}
		
		DelayFrame = cDelayFrame;
		
		Vector2 thEntryPosition = BattlePlayer.GetBattlePlayer.DrawPosition;
		
		// タッチ中は座標が違う.
		if( BattlePlayer.GetBattlePlayer.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.NONE )
		{
			// Any touch in progress makes particles start from the touch point rather than the
			// player's drawn position.
			thEntryPosition = BattlePlayer.GetBattlePlayer.BattleTouch.TouchToScreenPos;
		}
		
		for( int thCount = 0; thCount < ( cEffectNum/4 ); thCount++ )
		{
			// 空きを探して開始.
			for( int ii = 0; ii < cEffectNum; ii++ )
			{
				if( AbsorbEffectTaskList[ii].IsProcessIdle == true )
				{
					AbsorbEffectTaskList[ii].ProcessStart( thEntryPosition );
					
					// リスト追加.
					BattleManagerObject.PsychicsTaskManager.AddTask( AbsorbEffectTaskList[ii] );
					break;
				}
			}
		}
		
		// 吸収処理呼出し.
		if( SetAbsorbDelegate != null )
		{
			SetAbsorbDelegate();
		}
		
		return true;
	}
	
	public static bool IsPsychicsAbsorption()
	{
		if( sInstance != null )
		{
			return true;	
		}
		
		return false;
	}
	public static void EntryPsychicsAbsorption( BattleBadge inBadge )
	{
		if( IsPsychicsAbsorption() == false )
		{
			return;
		}
		
		// The badge is charged only when EntryEffect actually fired, so calls during the cooldown
		// cost nothing.
		PsychicsAbsorb thAbsorb = sInstance;
		
		// 派生クラス処理.
		if( thAbsorb.EntryEffect() == true )
		{
			// 発動して、数値を初期化.
			inBadge.UsePsychics();
			inBadge.UseFlash();
		}
	}
}
