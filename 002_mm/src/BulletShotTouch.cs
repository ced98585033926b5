/*
 * Runs a tap-started straight-shot psychic that keeps firing bullet tasks while the touch is held.
 * The constructor picks one parameter row by the badge's psychic rank, builds a fixed array of
 * reusable child bullet tasks and one muzzle-flash sprite, and registers the Start, Main and End
 * states. DoInitTask faces the touch point and enters Start. After that, UpdateTask checks for
 * cancel, runs the current state and then refreshes the muzzle flash. Each shot claims the first
 * idle tasks in the array and asks the badge whether use may continue; a zero answer moves to End,
 * which waits and then removes the task.
 */
using System;
using UnityEngine;

/*
 * 念動力：バレット
 */
public class BulletShotTouch : PsychicsBase {
	//setup---------------------------------------------------
	public class BulleteShotTouchParam {
		/// <summary>
		/// Stores one rank's settings: the bullet type for branded badges, the type for unbranded
		/// ones, whether it pierces, and bullets per shot.
		/// </summary>
		public BulleteShotTouchParam( BulleteShotChild.eBulleteType inType, BulleteShotChild.eBulleteType inNoBrandType, bool inIsThrough, int inShotNum ) {
			Type = inType;
			NoBrandType = inNoBrandType;
			IsThrough = inIsThrough;
			ShotNum = inShotNum;
		}
		//Enemyにヒットした時出現
		public BulleteShotChild.eBulleteType Type { get; set; }
		//ブランド時はこれは出ない
		public BulleteShotChild.eBulleteType NoBrandType { get; set; }
		//貫通するかどうか
		public bool IsThrough { get; set; }
		//一度に複数発でるタイプがあるため以下に
		public int ShotNum { get; set; }
	}
	
	/// <summary>
	/// Indexed by (int)PsychicsRank, so ranks must stay within the ten rows. The only row with
	/// ShotNum 4 fires four bullets per shot.
	/// </summary>
	private static BulleteShotTouchParam[] sBulleteShotTouchParamTable = new BulleteShotTouchParam[] {
		new BulleteShotTouchParam( BulleteShotChild.eBulleteType.STRAIGHT_WATER, BulleteShotChild.eBulleteType.STRAIGHT_N_WAVE_HIDDEN, false, 1 )
		, new BulleteShotTouchParam( BulleteShotChild.eBulleteType.STRAIGHT_N_WAVE, BulleteShotChild.eBulleteType.STRAIGHT_N_WAVE, false, 1 )
		, new BulleteShotTouchParam( BulleteShotChild.eBulleteType.STRAIGHT_FIRE, BulleteShotChild.eBulleteType.STRAIGHT_FIRE, false, 1 )
		, new BulleteShotTouchParam( BulleteShotChild.eBulleteType.STRAIGHT_N_ARROWHEAD, BulleteShotChild.eBulleteType.STRAIGHT_N_ARROWHEAD, true, 1 )
		, new BulleteShotTouchParam( BulleteShotChild.eBulleteType.STRAIGHT_N_ARROWHEAD, BulleteShotChild.eBulleteType.STRAIGHT_ICE, true, 1 )
		, new BulleteShotTouchParam( BulleteShotChild.eBulleteType.STRAIGHT_THUNDER, BulleteShotChild.eBulleteType.STRAIGHT_THUNDER, false, 1 )
		, new BulleteShotTouchParam( BulleteShotChild.eBulleteType.STRAIGHT_N_GIMLET, BulleteShotChild.eBulleteType.STRAIGHT_N_GIMLET, true, 4 )
		, new BulleteShotTouchParam( BulleteShotChild.eBulleteType.STRAIGHT_BOMB_T, BulleteShotChild.eBulleteType.STRAIGHT_BOMB_T, true, 1 )
		, new BulleteShotTouchParam( BulleteShotChild.eBulleteType.STRAIGHT_DARK_DEFDOWN, BulleteShotChild.eBulleteType.STRAIGHT_DARK_DEFDOWN, false, 1 )
		, new BulleteShotTouchParam( BulleteShotChild.eBulleteType.STRAIGHT_N_WAVE_BLACK, BulleteShotChild.eBulleteType.STRAIGHT_N_WAVE_BLACK, false, 1 )
	};
	
	/// <summary>
	/// Chosen once in the constructor and read by every shot.
	/// </summary>
	private BulleteShotTouchParam ShotParam { get; set; }
	//--------------------------------------------------------
	//base-----------------------------------------------------
	private const int cChildSpriteMax = 10;
	
	/// <summary>
	/// Delay in seconds before the first shot, counted down with Time.deltaTime.
	/// </summary>
	private const float cIntervalSetFrame = 0.083333333f;
	//撃ち終わった直後は、０．２秒後に送る
	private const float cEndSetFrame = 0.2f;
	//射撃中は、0.5秒おきにすることにしてみる
	private const float cWaitSetFrame = 0.5f;
	
	/// <summary>
	/// Screen position of the touch, captured at boot and refreshed while firing in Main.
	/// </summary>
	private Vector2 mTouchPos;
	private AnimSprite mMuzzleFlash;
	/// <summary>
	/// One countdown in seconds shared by all states: it is the first-shot delay in Start, the idle
	/// window in Main, and the wind-down in End.
	/// </summary>
	private float mIntervalFrame;
	/// <summary>
	/// Fixed set of reusable bullet tasks; a task is free when IsProcessIdle is true.
	/// </summary>
	private BulleteShotChild.BulletShotChildTask[] mChildTaskList;
	
	public BulletShotTouch( BattleBadge inParentBadge ) : base( "BulletShotTouch", inParentBadge ) {
		PsychicAction= BattleBadge.eActionType.PSYCHICS_SHOT;
		IsLandOnly   = true;

		SpritePrefab mSpritePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo Info = mSpritePrefab.AddSpritePrefab( "BulletShot", "Player/psychics/BtlPsy_ShockWave" );
		ParentBadge.CreateBadgeSprite( Info );
		
		// A rank outside the table throws here.
		ShotParam = sBulleteShotTouchParamTable[ (int)ParentBadge.Param.PsychicsRank ];
		
		BulleteShotChild.eBulleteType Type = BulleteShotChild.eBulleteType.None;
		// Branded badges use Type and others use NoBrandType. For example, unbranded rank 0 builds
		// STRAIGHT_N_WAVE_HIDDEN children.
		if( ParentBadge.Param.Brand!=PlayerParam.eBrandType.None ) {
			Type = ShotParam.Type;
		} else {
			Type = ShotParam.NoBrandType;
		}
		
		// Ten slots per bullet in a shot. For example, ShotNum 4 gives 40 tasks.
		int ChildMax = cChildSpriteMax * ShotParam.ShotNum;

		//サンダーの時はいくつか拡張して、総数の縛りを抜ける。
		if( Type== BulleteShotChild.eBulleteType.STRAIGHT_THUNDER ) {
			// Each thunder child spawns two more bullets through DelegateThunderFunc, so the array
			// is made four times larger, e.g. 10 becomes 40.
			ChildMax*= 4;
		}
		
		mChildTaskList = new BulleteShotChild.BulletShotChildTask[ ChildMax ];
		for( int i=0; i<mChildTaskList.Length; ++i ) {
			mChildTaskList[ i ] = new BulleteShotChild.BulletShotChildTask( this, Info, Type );
			if( Type == BulleteShotChild.eBulleteType.STRAIGHT_THUNDER ) {
				mChildTaskList[ i ].EtcDelegate = DelegateThunderFunc;
			}
		}
		
		// Stays hidden and inactive until SetMuzzleFire. It is registered in the time-stop list
		// here and unregistered in ReleaseTexture.
		mMuzzleFlash = new AnimSprite( Info.CreateSprite( Vector2.zero ) );
		mMuzzleFlash.Hide( true );
		mMuzzleFlash.SetActive( false );
		BattleUtility.AddTimeStopSprite( mMuzzleFlash.Sprite );
		
		// The state names must match the strings passed to State.SetState.
		State.Add( new StateFuncs.StateFuncBase( "Start", Func_Start, null ) );
		State.Add( new StateFuncs.StateFuncBase( "Main", Func_Main, null ) );
		State.Add( new StateFuncs.StateFuncBase( "End", Func_End, null ) );
	}
	
	/// <summary>
	/// Drops the sprite and the array, so UpdateTask or DoFinishTask must not run after this.
	/// </summary>
	public override void ReleaseTexture() {
		BattleUtility.RemoveTimeStopSprite( mMuzzleFlash.Sprite );
		mMuzzleFlash.DeleteSprite();
		mMuzzleFlash = null;
		
		for( int i=0; i<mChildTaskList.Length; ++i ) {
			mChildTaskList[ i ].ReleaseTexture();
		}
		mChildTaskList = null;
	}
	
	public override bool GetIsBootPsychic( bool inIsBoot ) {
		// Only a CLICK boots the psychic. When inIsBoot is false the call only checks and keeps
		// mTouchPos unchanged.
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.CLICK ) {
			return false;
		}
		if( inIsBoot ) {
			mTouchPos = PlayerObject.BattleTouch.TouchToScreenPos;
		}
		return true;
	}
	
	//射撃初弾を撃つまでの待機処理
	private void Func_Start() {
		mIntervalFrame -= Time.deltaTime;
		if( mIntervalFrame <= 0.0f ) {
			// If the badge refuses further use right after the first shot, the code skips Main and
			// goes straight to End.
			if( ShotProcess() == 0 ) {
				//もう撃てない
				mIntervalFrame = cEndSetFrame;
				State.SetState( "End" );
				return;
			} else {
				// Opens the 0.5 second window during which a held touch keeps firing.
				mIntervalFrame = cWaitSetFrame;
				State.SetState( "Main" );
			}
		}
	}
	
	/// <summary>
	/// Fires on every frame that the touch reports CLICK or REPEAT, and each shot resets the window
	/// to 0.5 s. The number of bullets in flight is limited only by idle tasks. If no touch arrives
	/// for 0.5 s, the task removes itself.
	/// </summary>
	private void Func_Main() {
		mIntervalFrame -= Time.deltaTime;
		//射撃終了判定
		if( mIntervalFrame <= 0.0f ) {
			RemoveTask();
		} else if( PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.CLICK ||
					PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.REPEAT ) {
			//範囲内で触れていれば射撃可
			mTouchPos = PlayerObject.BattleTouch.TouchToScreenPos;
			// Turns the player to face the current touch before the bullet is created, which keeps
			// the shot direction matched.
			PlayerObject.SetLookDir( mTouchPos );
			//射撃発射インターバル
			if( ShotProcess() == 0 ) {//射撃発射できずに0が返った時はエフェクトの終了待ちへ
				//もう撃てない
				mIntervalFrame = cEndSetFrame;
				State.SetState( "End" );
				return;
			} else {
				mIntervalFrame = cWaitSetFrame;
			}
		}
	}
	
	/// <summary>
	/// Waits for cEndSetFrame so effects already in flight can play out, then removes the task.
	/// </summary>
	private void Func_End() {
		mIntervalFrame -= Time.deltaTime;
		if( mIntervalFrame <= 0.0f ) {
			RemoveTask();
		}
	}
	
	//射撃発射チェック
	private int ShotProcess() {
		//射撃
		BulleteShotChild.BulletShotChildTask.BulletShotCreateParam CreateParam = 
			  BulleteShotChild.BulletShotChildTask.BulletShotCreateParam.TouchShotCreate( PlayerObject, ShotParam.Type, ShotParam.IsThrough );
		// Only the first bullet started in a shot plays its start sound. After that the flag is
		// cleared for the rest.
		CreateParam.IsInitSE = true;
		
		//タスクに値を入れる
		for( int i=0; i<ShotParam.ShotNum; ++i ) {
			// Each bullet takes the first idle task. When none is idle that bullet is silently
			// skipped, but the flash and UsePsychics still run.
			for( int j=0; j<mChildTaskList.Length; ++j ) {
				if( mChildTaskList[ j ].IsProcessIdle == true ) {
					mChildTaskList[ j ].ProcessStart( CreateParam );
					CreateParam.IsInitSE = false;
					break;//----
				}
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
		// Restarts the flash animation on every shot, even if it is still playing.
		mMuzzleFlash.PlayAnimation( BulleteShotChild.BulletShotChildTask.GetMuzzleAnimID(ShotParam.Type) , true );
		UpdateMuzzleFlashPos();
	}
	
	/**
	 * マズルの描画
	 */
	private void DrawMuzzleFire() {
		// Once the animation finishes the sprite is hidden; otherwise it keeps following the
		// player's muzzle point.
		if( mMuzzleFlash.IsAnimating() == false ) {
			mMuzzleFlash.SetShow( false );
			mMuzzleFlash.SetActive( false );
		} else {
			UpdateMuzzleFlashPos();
		}
	}
	
	private void UpdateMuzzleFlashPos() {
		Vector2 Pos = BulleteShotChild.BulletShotChildTask.BulletShotCreateParam.ShotSrcPosition( PlayerObject );
		// Uses a depth just 0.0001 off the player's priority so the flash sorts next to the
		// player.
		mMuzzleFlash.Position = CalcCamera.ScreenToGlobal( Pos, PlayerObject.Priority - 0.0001f );
		// When facing left, the flash is mirrored with a 180 degree turn about Y.
		if( PlayerObject.Dir==BattleObject.eBattleObjectDir.RIGHT ) {
			mMuzzleFlash.transform.rotation = Quaternion.Euler(0,0,0);
		} else {
			mMuzzleFlash.transform.rotation = Quaternion.Euler(0,180,0);
		}
	}
	
	/// <summary>
	/// Cancel is checked before the state update so that a cancelled psychic fires nothing more
	/// this frame.
	/// </summary>
	public override void UpdateTask() {
		//キャンセル判定
		if( GetIsCancelPsychics() == true ) {
			RemoveTask();
			return;
		}
		
		State.Update();
		
		//マズル更新
		DrawMuzzleFire();
	}
	
	public override void DoInitTask() {
		PlayerObject.SetLookDir( mTouchPos );
		// The handle is kept for UnSetUsePsychics in DoFinishTask.
		PsychicsHandle = PlayerObject.SetUsePsychics();
		//発射間隔を設定する
		mIntervalFrame = cIntervalSetFrame;
		State.SetState( "Start" );
	}
	
	/// <summary>
	/// Hides the flash in case the task ends mid-animation.
	/// </summary>
	public override void DoFinishTask() {
		mMuzzleFlash.SetShow( false );
		mMuzzleFlash.SetActive( false );
		
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
	}
	
	//サンダー専用処理
	private void DelegateThunderFunc( BulleteShotChild.BulletShotChildTask inSrcChild ) {
		//直進サンダー
		Vector2 Rot = Utility.Vector2AddRotate( inSrcChild.Vector, 33.75f );
		// Called by a thunder child to branch into two bullets at +33.75 and -33.75 degrees from
		// its direction. Each keeps the source's position, depth, pierce and type, and has Age
		// increased by one. Only the first bullet plays its start sound.
		BulleteShotChild.BulletShotChildTask.BulletShotCreateParam CreateParam = new BulleteShotChild.BulletShotChildTask.BulletShotCreateParam( inSrcChild.Position, inSrcChild.ZOffset, Rot, inSrcChild.Age+1, inSrcChild.IsThrough, 0.0f, inSrcChild.ShotType, true );
		
		// Shares the array with normal shots; if no task is idle the branch is dropped.
		for( int j=0; j<mChildTaskList.Length; ++j ) {
			if( mChildTaskList[ j ].IsProcessIdle == true ) {
				mChildTaskList[ j ].ProcessStart( CreateParam );
				break;//----
			}
		}
		
		//もう一個撃つ
		CreateParam.IsInitSE = false;
		// Reuses the same parameters, changing only the direction and muting the second start
		// sound.
		CreateParam.Vector = Utility.Vector2AddRotate( inSrcChild.Vector, -33.75f );

		for( int j=0; j<mChildTaskList.Length; ++j ) {
			if( mChildTaskList[ j ].IsProcessIdle == true ) {
				mChildTaskList[ j ].ProcessStart( CreateParam );
				break;//----
			}
		}
		
		// Plays at the source bullet's sprite position.
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_straightshot02_02, inSrcChild.BulleteSprite.Position );
	}
}
