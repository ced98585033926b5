/*
 * Runs a hold-to-charge burst psychic: while the touch is held it gathers a converge effect and
 * fires one bullet every half second. When a bullet hits, it splits into 4 or 8 child bullets and
 * shows a hit effect. The constructor picks the rank row, derives the split bullet type and count,
 * and builds 5 main bullet tasks, 5 hit sprites, 5×SplitNum split tasks, a muzzle flash and a
 * converge effect task. Main runs until the touch is released or the badge refuses use; End then
 * waits 0.2 s and removes the task. UpdateTask also hides hit effects whose animation has ended.
 */
using System;
using UnityEngine;

/*
 * 念動力：バースト
 */
public class BurstShot : PsychicsBase {
	//setup---------------------------------------------------
	public class BurstShotParam {
		/// <summary>
		/// Holds a rank's main bullet type, pierce flag and converge animation ID.
		/// </summary>
		public BurstShotParam( BulleteShotChild.eBulleteType inType, bool inIsThrough, int inConvergeAnimID ) {
			Type = inType;
			IsThrough = inIsThrough;
			ConvergeAnimID = inConvergeAnimID;
		}
		//弾タイプ
		public BulleteShotChild.eBulleteType Type { get; set; }
		//貫通するかどうか
		public bool IsThrough { get; set; }
		//ザクザク集まるエフェクト
		public int ConvergeAnimID { get; set; }
	}
	
	/// <summary>
	/// Indexed by (int)PsychicsRank, so only ranks 0 to 4 are valid. BURST_ANOTHER_BIG is handled
	/// by the switches below but has no row here.
	/// </summary>
	private static BurstShotParam[] sBurstShotParamTable = new BurstShotParam[] {
		//撃つスピードが速すぎるため分岐用途以外を削除
		new BurstShotParam( BulleteShotChild.eBulleteType.BURST_SMALL			, false	, 61 )
		, new BurstShotParam( BulleteShotChild.eBulleteType.BURST_BIG			, false	, 61 )
		
		, new BurstShotParam( BulleteShotChild.eBulleteType.BURST_SMALL			, true	, 61 )
		, new BurstShotParam( BulleteShotChild.eBulleteType.BURST_BIG			, true	, 61 )
		, new BurstShotParam( BulleteShotChild.eBulleteType.BURST_ANOTHER_SMALL	, false	, 61 )
	};
	
	private BurstShotParam ShotParam { get; set; }
	
	/// <summary>
	/// Countdown between converge effect spawns, reset only to cConvergeFrame after the first one.
	/// </summary>
	private float ConvergeFrame { get; set; }
	//ヒット時分裂数
	private int SplitNum { get; set; }
	
	//SEフラグ
	private bool IsPlaySE { get; set; }
	//--------------------------------------------------------
	
	//base-----------------------------------------------------
	//子の生成最大数
	private const int cChildSpriteMax = 5;
	//集まる最大数
	private const int cConvergeMax = 8;
	
	private const float cIntervalSetFrame = 0.083333333f;
	//撃ちはや終わった直後は、０．２秒後に送る
	private const float cEndSetFrame = 0.2f;
	//射撃中は、0.5秒おきにすることにしてみる
	private const float cWaitSetFrame = 0.5f;

	//集まるフレーム操作
	private const float cConvergeFrameInit = 0.06666667f;
	private const float cConvergeFrame = 0.033333335f;

	//エフェクトを出す間隔
	private const float cConvergeIntervalFrame = 0.23333333f;

	//分裂姿勢
	private const float c4WayLength = 210.0f;
	/// <summary>
	/// Passed as the length setting of split bullets: 360 for the 8-way split and 210 for the 4-way
	/// split.
	/// </summary>
	private const float c8WayLength = 360.0f;
	
	private Vector2 mTouchPos;
	private AnimSprite mMuzzleFlash;
	private float mIntervalFrame;
	private BulleteShotChild.BulletShotChildTask[] mChildTaskList;
	/// <summary>
	/// Sized so that all five main bullets can split at once. For example, BURST_BIG gives 5×8=40
	/// tasks.
	/// </summary>
	private BulleteShotChild.BulletShotChildTask[] mSplitTaskList;
	/// <summary>
	/// Pairs with the main bullets by count; each hit claims the first inactive sprite.
	/// </summary>
	private AnimSprite[] mHitEffectList;
	private ConvergentEffectTask ConvergeTask;
	
	public BurstShot( BattleBadge inParentBadge ) : base( "BurstShot", inParentBadge ) {
		PsychicAction = BattleBadge.eActionType.PSYCHICS_SHOT;
		IsLandOnly    = true;

		SpritePrefab mSpritePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo Info = mSpritePrefab.AddSpritePrefab( "BulletShot", "Player/psychics/BtlPsy_ShockWave" );
		ParentBadge.CreateBadgeSprite( Info );
		
		ShotParam = sBurstShotParamTable[ (int)ParentBadge.Param.PsychicsRank ];
		
		// BaseType drives the main bullets and MissileType the split children. Both start equal,
		// and the switch then replaces MissileType.
		BulleteShotChild.eBulleteType BaseType = ShotParam.Type;
		BulleteShotChild.eBulleteType MissileType = ShotParam.Type;
		
		// Every table row matches a case. A type with no case would leave SplitNum at 0 and the
		// split array empty.
		switch( BaseType ) {
		case BulleteShotChild.eBulleteType.BURST_SMALL:
			MissileType = BulleteShotChild.eBulleteType.BURST_CHILD;
			SplitNum = 4;
			break;
		case BulleteShotChild.eBulleteType.BURST_ANOTHER_SMALL:
			MissileType = BulleteShotChild.eBulleteType.BURST_ANOTHER_CHILD;
			SplitNum = 4;
			break;
		case BulleteShotChild.eBulleteType.BURST_BIG:
			MissileType = BulleteShotChild.eBulleteType.BURST_CHILD;
			SplitNum = 8;
			break;
		case BulleteShotChild.eBulleteType.BURST_ANOTHER_BIG:
			MissileType = BulleteShotChild.eBulleteType.BURST_ANOTHER_CHILD;
			SplitNum = 8;
			break;
		}
		
		mChildTaskList = new BulleteShotChild.BulletShotChildTask[ cChildSpriteMax ];
		mHitEffectList = new AnimSprite[ cChildSpriteMax ];
		for( int i=0; i<mChildTaskList.Length; ++i ) {
			mChildTaskList[ i ]			= new BulleteShotChild.BulletShotChildTask( this, Info, BaseType );
			// Lets each main bullet report a hit back to DelegateHitFunc.
			mChildTaskList[ i ].HitDelegate	= DelegateHitFunc;
			mHitEffectList[ i ]			= new AnimSprite( Info.CreateSprite( Vector2.zero ) );
			mHitEffectList[ i ].Hide( true );
			mHitEffectList[ i ].SetActive( false );
			BattleUtility.AddTimeStopSprite( mHitEffectList[ i ].Sprite );
		}
		
		mSplitTaskList = new BulleteShotChild.BulletShotChildTask[ cChildSpriteMax * SplitNum ];
		for( int g=0; g<mSplitTaskList.Length; ++g ) {
			mSplitTaskList[ g ] = new BulleteShotChild.BulletShotChildTask( this, Info, MissileType );
		}
		
		mMuzzleFlash = new AnimSprite( Info.CreateSprite( Vector2.zero ) );
		mMuzzleFlash.Hide( true );
		mMuzzleFlash.SetActive( false );
		BattleUtility.AddTimeStopSprite( mMuzzleFlash.Sprite );
		
		// Built once here; EntryRequestTask and RemoveRequestTask turn it on and off per
		// activation.
		ConvergeTask = new ConvergentEffectTask( PlayerObject, Info, cConvergeMax, cConvergeMax*2 );
		
		State.Add( new StateFuncs.StateFuncBase( "Main", Func_Main, null ) );
		State.Add( new StateFuncs.StateFuncBase( "End", Func_End, null ) );
	}
	
	/// <summary>
	/// Frees every sprite and task, so nothing else on this object may run afterward.
	/// </summary>
	public override void ReleaseTexture() {
		BattleUtility.RemoveTimeStopSprite( mMuzzleFlash.Sprite );
		mMuzzleFlash.DeleteSprite();
		mMuzzleFlash = null;

		foreach( AnimSprite Sprite in mHitEffectList ) {
			BattleUtility.RemoveTimeStopSprite( Sprite.Sprite );
			Sprite.DeleteSprite();
		}
		mHitEffectList = null;
		
		for( int i=0; i<mChildTaskList.Length; ++i ) {
			mChildTaskList[ i ].ReleaseTexture();
		}
		mChildTaskList = null;
		
		for( int g=0; g<mSplitTaskList.Length; ++g ) {
			mSplitTaskList[ g ].ReleaseTexture();
		}
		mSplitTaskList = null;
		
		ConvergeTask.ReleaseTexture();
		ConvergeTask = null;
	}
	
	public override bool GetIsBootPsychic( bool inIsBoot ) {
		// Boots while PsychicUtility.CheckTouchPush reports a push; as in Main, releasing stops
		// it.
		if( PsychicUtility.CheckTouchPush(PlayerObject) == false ) {
			return false;
		}
		if( inIsBoot ) {
			mTouchPos = PlayerObject.BattleTouch.TouchToScreenPos;
		}
		return true;
	}
	
	private void Func_Main() {
		// Called on every Main frame, not only when a shot fires.
		ParentBadge.UseFlash();
		
		// 射撃間隔を更新
		mIntervalFrame -= Time.deltaTime;
		// 射撃インターバル
		if( PsychicUtility.CheckTouchPush(PlayerObject) == false ) {// 終了
			// Releasing the touch ends the burst even in the middle of a charge.
			mIntervalFrame = cEndSetFrame;
			State.SetState( "End" );
		} else {// 射撃可

			// 集まるエフェクトだけ先に出す
			if( mIntervalFrame >= cConvergeIntervalFrame ) {//指定時間内はフラグによって一度のみ実行
				// The converge phase runs only while at least cConvergeIntervalFrame of the 0.5 s
				// remains, i.e. about the first 0.27 s of each cycle. Its sound is played once per
				// activation, because IsPlaySE is reset only in DoInitTask.
				if( !IsPlaySE ) {
					BattleUtility.BattlePlaySE3D ( SoundManager.eSELabel.SE_psy_burstshot01_03, PlayerObject.NekuSprite.Position );
					IsPlaySE = true;
				}
				// The first effect spawns after 0.067 s, then about every 0.033 s, depending on
				// frame timing.
				ConvergeFrame -= Time.deltaTime;
				// 一定間隔ごとに発動
				if( ConvergeFrame <= 0.0f ) {
					// エフェクト生成
					SetConvergeEffect();
					// インターバルリセット
					ConvergeFrame = cConvergeFrame;
				}
			}
			
			// Fires on expiry and restarts a 0.5 s cycle; a zero from UsePsychics ends the burst
			// instead.
			if( mIntervalFrame <= 0.0f ) {
				if( ShotProcess() == 0 ) {//射撃発射できずに0が返った時はエフェクトの終了待ちへ
					//もう撃てない
					mIntervalFrame = cEndSetFrame;
					State.SetState( "End" );
					return;
				} else {
					mIntervalFrame = 0.5f;
				}
			}
		}
		
	}
	
	private void Func_End() {
		// エフェクトの処理終了を待つ
		mIntervalFrame -= Time.deltaTime;
		// Gives effects in flight 0.2 s to finish before removing the task.
		if( mIntervalFrame <= 0.0f ) {
			RemoveTask();
		}
	}
	
	//1発射ずつ威力・値などを設定する
	private int ShotProcess() {
		// Launches a single bullet into the first idle of the five tasks. If all are busy, no
		// bullet is fired, but the flash and UsePsychics still run.
		BulleteShotChild.BulletShotChildTask.BulletShotCreateParam CreateParam = 
				  BulleteShotChild.BulletShotChildTask.BulletShotCreateParam.TouchShotCreate( PlayerObject, ShotParam.Type, ShotParam.IsThrough );
		//タスクに値を入れる
		for( int i=0; i<mChildTaskList.Length; ++i ) {
			if( mChildTaskList[ i ].IsProcessIdle == true ) {
				mChildTaskList[ i ].ProcessStart( CreateParam );
				break;//----
			}
		}
		
		//マズルフラッシュ
		SetMuzzleFire();
		
		// フラッシュアピール
		ParentBadge.UseFlash();
		// リーク判定
		return ParentBadge.UsePsychics();
	}
	
	/**
	 * マズルの炎を出す
	 */
	private void SetMuzzleFire() {
		mMuzzleFlash.SetActive( true );
		mMuzzleFlash.SetShow( true );
		mMuzzleFlash.PlayAnimation( BulleteShotChild.BulletShotChildTask.GetMuzzleAnimID(ShotParam.Type) , true );
		UpdateMuzzleFlashPos();
	}
	
	/**
	 * マズルの描画
	 */
	private void DrawMuzzleFire() {
		if( mMuzzleFlash.IsAnimating() == false ) {
			mMuzzleFlash.SetShow( false );
			mMuzzleFlash.SetActive( false );
		} else {
			UpdateMuzzleFlashPos();
		}
	}
	
	private void UpdateMuzzleFlashPos() {
		Vector2 Pos = BulleteShotChild.BulletShotChildTask.BulletShotCreateParam.ShotSrcPosition( PlayerObject );
		mMuzzleFlash.Position = CalcCamera.ScreenToGlobal( Pos, PlayerObject.Priority - 0.0001f );
		if( PlayerObject.Dir==BattleObject.eBattleObjectDir.RIGHT ) {
			mMuzzleFlash.transform.rotation = Quaternion.Euler(0,0,0);
		} else {
			mMuzzleFlash.transform.rotation = Quaternion.Euler(0,180,0);
		}
	}
	
	/**
	 * 集まるエフェクトのセット
	 */
	private void SetConvergeEffect() {
		// Given as an offset from PlayerObject.DrawPosition rather than as a screen position.
		Vector2 Pos = BulleteShotChild.BulletShotChildTask.BulletShotCreateParam.ShotSrcPosition( PlayerObject ) - PlayerObject.DrawPosition;
		ConvergeTask.EntryConvergentEffect( ShotParam.ConvergeAnimID, Pos, -0.0001f );
	}

	public override void UpdateTask() {
		//キャンセル判定
		if( GetIsCancelPsychics() == true ) {
			RemoveTask();
			return;
		}
		
		State.Update();
		
		//マズル更新
		DrawMuzzleFire();
		
		//ヒットエフェクト更新
		foreach( AnimSprite Sprite in mHitEffectList ) {
			// Frees hit sprites whose animation has ended so later hits can reuse them.
			if( Sprite.IsActive() && Sprite.IsAnimating() == false ) {
				Sprite.SetShow( false );
				Sprite.SetActive( false );
			}
		}
	}
	
	public override void DoInitTask() {
		PlayerObject.SetLookDir( mTouchPos );
		PsychicsHandle = PlayerObject.SetUsePsychics();
		//発射間隔を設定する
		mIntervalFrame = 0.5f;
		ConvergeFrame = cConvergeFrameInit;
		// Paired with RemoveRequestTask in DoFinishTask.
		ConvergeTask.EntryRequestTask();
		IsPlaySE = false;//コンバージ処理フラグ初期化。毎回音を再生するのを防ぐ
		State.SetState( "Main" );
	}
	
	public override void DoFinishTask() {
		mMuzzleFlash.SetShow( false );
		mMuzzleFlash.SetActive( false );
		
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
		
		ConvergeTask.RemoveRequestTask();
	}
	
	//ヒット時の関数
	private void DelegateHitFunc( BulleteShotChild.BulletShotChildTask inSrcChild ) {
		//種別で分岐
		BulleteShotChild.eBulleteType MissileType = BulleteShotChild.eBulleteType.None;
		int Num = 0;
		// The source type picks the child type and the hit animation ID Num; any other type leaves
		// None and 0.
		switch( inSrcChild.ShotType ) {
		//ミサイルらしく撃つ
		case BulleteShotChild.eBulleteType.BURST_SMALL:
		case BulleteShotChild.eBulleteType.BURST_BIG:
			MissileType = BulleteShotChild.eBulleteType.BURST_CHILD;
			Num = 63;
			break;
		case BulleteShotChild.eBulleteType.BURST_ANOTHER_SMALL:
		case BulleteShotChild.eBulleteType.BURST_ANOTHER_BIG:
			MissileType = BulleteShotChild.eBulleteType.BURST_ANOTHER_CHILD;
			Num = 63 + 52;
			break;
		}
		
		float WayLength;
		float Begin;
		float Rotate;
		// A SplitNum of 8 uses the wide 8-way layout, and 4 uses the 4-way layout starting at a 45
		// degree offset.
		if( SplitNum>4 ) {
			WayLength = c8WayLength;
			Begin = 0.0f;
			Rotate = 45.0f;
		} else {
			WayLength = c4WayLength;
			Begin = 45.0f;
			Rotate = 90.0f;
		}
		//分裂部分
		BulleteShotChild.BulletShotChildTask.BulletShotCreateParam CreateParam 
					= new BulleteShotChild.BulletShotChildTask.BulletShotCreateParam( inSrcChild.Position, inSrcChild.ZOffset, new Vector2( 0.0f, 1.0f ), 0, inSrcChild.IsThrough, WayLength, MissileType, false );
		
		CreateParam.Vector = Utility.Vector2AddRotate( CreateParam.Vector, Begin );
		for( int i=0; i<SplitNum; ++i ) {
			// Adds Rotate*i to the running direction. In the 4-way case the headings start at 45
			// and then go 45, 135, 315 and 225; in the 8-way case they go 0, 45, 135, 270, 90,
			// 315, 225 and 180, so every direction is covered once.
			CreateParam.Vector = Utility.Vector2AddRotate( CreateParam.Vector, Rotate*i );
			for( int j=0; j<mSplitTaskList.Length; ++j ) {
				// Each split takes the first idle split task; if none is free, that direction is
				// skipped.
				if( mSplitTaskList[ j ].IsProcessIdle == true ) {
					mSplitTaskList[ j ].ProcessStart( CreateParam );
					break;//----
				}
			}
		}
		
		//ヒットエフェクト
		foreach( AnimSprite Sprite in mHitEffectList ) {
			if( Sprite.IsActive()==false ) {
				Vector2 Pos = inSrcChild.DispPosition;
				Sprite.SetActive( true );
				Sprite.PlayAnimation( Num, true );
				Sprite.SetShow( true );
				// Places the effect at the bullet's display position, with a depth just offset
				// from the priority of that spot.
				Sprite.transform.position = CalcCamera.ScreenToGlobal( Pos, BattleObject.CalcDrawPriority(inSrcChild.DispPosition)- 0.0001f );
				break;//-------
			}
		}
		
		// Plays at the hitting bullet's sprite position.
		BattleUtility.BattlePlaySE3D ( SoundManager.eSELabel.SE_psy_burstshot01_02, inSrcChild.BulleteSprite.Position );
	}
}
