/*
 * Runs the player character in battle as a state machine of named states registered in DoStart,
 * each with an optional init function and a per-frame update function. Update runs every frame in
 * a fixed order: input and the command queue first, then pending requests such as damage, blow,
 * death or level-up that can force a state, then the current state, then status, synchro timer,
 * physics, regen, voice cooldowns, position and drawing. Idle, PreIdle, Move and stunned Damage
 * ask the battle manager which badge action has started and jump into the matching Psychics state.
 * Those states cast mPsychics to the type they expect and usually finish by releasing the handle
 * from SetUsePsychics. DoStart must run before BattleInitPlayer, which uses the sprites, touch
 * object and shadow that DoStart creates.
 */
using UnityEngine;
using System.Collections;

//------------------------------------------------------------
/// <sumay>
/// BattlePlayerクラス
/// </summary>
//------------------------------------------------------------
public class BattlePlayer : BattleObject
{
	// シングルトンへのアクセサ
	static BattlePlayer sBattlePlayer = null;
	public static BattlePlayer GetBattlePlayer { get { return sBattlePlayer; } }
	
	/// <summary>
	/// These values are passed to NekuSprite.PlayAnimation as ints, so each member's number is its
	/// position in this list; inserting or reordering members changes the index sent for every
	/// member after it.
	/// </summary>
	public enum eAnimID
	{
		PC0_U_03_0,
		PC0_U_03_1,
		PC0_U_03_2,
		PC0_U_13_0,
		PC0_U_13_1,
		PC0_U_13_2,
		PC0_U_13_3,
		PC0_U_13_4,
		PC0_U_14_0,
		PC0_U_15_0,
		PC0_U_16_0,
		PC0_U_16_1,
		PC0_U_16_2,
		PC0_U_16_3,
		PC0_U_16_4,
		PC0_U_17_0,
		PC0_U_17_1,
		PC0_U_17_2,
		PC0_U_17_3,
		PC0_U_18_0,
		PC0_U_18_1,
		PC0_U_18_2,
		PC0_U_20_0,
		PC0_U_20_1,
		PC0_U_20_2,
		PC0_U_22_0,
		PC0_U_50_0,
		PC0_U_00_0,
		PC0_U_00_1,
		PC0_U_00_2,
		PC0_U_00_3,
		PC0_U_01_0,
		PC0_U_02_0,
		PC0_U_02_1,
		PC0_U_02_2,
		PC0_U_02_3,
		PC0_U_02_4,
		PC0_U_02_5,
		PC0_U_02_6,
		PC0_U_02_7,
		PC0_U_02_8,
		PC0_U_02_9,
		PC0_U_02_10,
		PC0_U_04_0,
		PC0_U_04_1,
		PC0_U_05_0,
		PC0_U_05_1,
		PC0_U_05_2,
		PC0_U_06_0,
		PC0_U_06_1,
		PC0_U_06_2,
		PC0_U_08_0,
		PC0_U_08_1,
		PC0_U_08_2,
		PC0_U_10_0,
		PC0_U_10_1,
		PC0_U_11_0,
		PC0_U_11_1,
		PC0_U_11_2,
		PC0_U_11_3,
		PC0_U_11_4,
		PC0_U_11_5,
		PC0_U_12_0,
		PC0_U_12_1,
	}
	
	/// <summary>
	/// Created in DoStart and dropped in RemoveObject; most states move to their next phase by
	/// polling its IsAnimating.
	/// </summary>
	public AnimSprite		NekuSprite	{ get; private set; } 
	/// <summary>
	/// Its legacy Animation component plays the named slash clips in Func_PsychicsSlashInit, and
	/// AnimaionPosition reads its local position only while a clip is playing.
	/// </summary>
	public GameObject		mAnimationObject;
	
	/// <summary>
	/// Created in DoStart and updated once per frame in Update before any state runs, so states
	/// always read this frame's touch.
	/// </summary>
	private BattleTouch		mBattleTouch;
	
	/// <summary>
	/// Assigned from outside through the Psychics setter; each Psychics state casts it to one
	/// concrete type, so a mismatched assignment throws InvalidCastException at that cast.
	/// </summary>
	private PsychicsBase	mPsychics;
	/// <summary>
	/// Idle clears this queue, and combo states take commands from it with GetCommand to chain
	/// another hit.
	/// </summary>
	private CommandReserve	mCommandReserve;
	
	/// <summary>
	/// The command that started or continued the current slash; Func_PsychicsSlashInit reads its
	/// Value to pick the slash type.
	/// </summary>
	private CommandReserve.CommandItem	mCommandItem;

	private BattleCamera		BattleCameraObject	{ get; set; }
	private BattleEffectManager 	BattleEffectObject { get; set; }
	
	/// <summary>
	/// Together with PsychicsHandleCount, this flag lets only the holder of the newest handle clear
	/// it; UpdateRequest clears it directly when a hit, death or level-up arrives.
	/// </summary>
	private bool IsUsePsychics	{ get; set; }
	private int  PsychicsHandleCount	{ get; set; }
	
	/// <summary>
	/// The step within the current state; update functions switch on it, and init functions that
	/// use steps reset it to 0.
	/// </summary>
	public int Phase	{ get; set; }
	/// <summary>
	/// Spin, Spiral and Tackle add Time.deltaTime to this value each frame, while Recover stores
	/// the StateFrame value at which the heal effect is spawned.
	/// </summary>
	public float PhaseTime	{ get; set; }
	
	/// <summary>
	/// Touch marker drawn at DragMovePos while mIsBecounDraw is true; UpdateDrawSet makes its
	/// visibility follow that flag.
	/// </summary>
	private AnimSprite	mBecoun;
	private bool		mIsBecounDraw;

	/// <summary>
	/// Screen point the player walks or slides toward; Move, Slide and Tackle refresh it from the
	/// touch clip position while a drag continues.
	/// </summary>
	public Vector2 DragMovePos	{ get; set; }
	
	/// <summary>
	/// Glow shown by UpdateAbilityInvincible only while a synchro is running and all five
	/// synchro-invincible abilities are on.
	/// </summary>
	private AnimSprite	SynchroInvEffect	{ get; set; }
	
	/// <summary>
	/// While true, UpdatePosition skips collision push-back, field clipping and the collision
	/// update, so scripted movement can place the player anywhere; Blow also stays in its last
	/// step.
	/// </summary>
	private bool IsDirectMove	{ get; set; }

	/// <summary>
	/// Created in DoStart; the LevelUp state starts it and leaves the state once its IsFinish turns
	/// true.
	/// </summary>
	private LevelUpTask	LevelUpObject	{ get; set; }

	public delegate void UpdateDrawSetDelegate( BattlePlayer inPlayer );
	/// <summary>
	/// Called at the end of UpdateDrawSet with this player; DoStart and BattleInitPlayer reset it
	/// to null.
	/// </summary>
	public UpdateDrawSetDelegate	UpdateDrawSetCallBack	{ get; set; }

	/// <summary>
	/// Movement percentage: 100 normally, 30 with the heavy-move ability, 0 while Boss05BindDirect
	/// binds. Move scales walking speed by it and only allows Slide at 100 or more.
	/// </summary>
	public int	ReviseMove		{ get; set; }
	/// <summary>
	/// Copy of ReviseMove taken by Boss05BindDirect just before it sets ReviseMove to 0.
	/// </summary>
	public int	PrevReviseMove	{ get; set; }

	/// <summary>
	/// True only for the enemy set checked in BattleInitPlayer; it switches idle and walk
	/// animations to the floating set and makes Preparation and Idle bob the screen Y around
	/// DogFightBaseScreenY.
	/// </summary>
	private bool	IsDogFight			{ get; set; }
	/// <summary>
	/// While true, Blow and StandUp treat the player as landed even when ZOffset is still above 0.
	/// </summary>
	public bool		IsBind				{ get; set; }
	/// <summary>
	/// Set by Boss00DisableDirect; while true, SpecialObject returns at once and changes nothing.
	/// </summary>
	private bool	IsBatDisable		{ get; set; }
	/// <summary>
	/// Screen Y that the dog-fight bobbing moves around; captured when Preparation starts, or when
	/// Idle phase 0 first sees ZOffset at 0.
	/// </summary>
	private float	DogFightBaseScreenY	{ get; set; }
	/// <summary>
	/// While true, Update stops after input handling, so no request, state, physics or drawing is
	/// processed.
	/// </summary>
	public bool		IsDisable			{ get; set; }

	public void Awake()
	{
		// Registered before base.Awake so the singleton and BattleDamage can reach this object as
		// early as possible; IsFootPlay gets two entries here because Func_Move indexes both.
		sBattlePlayer = this;
		BattleDamage.BattlePlayerObject = this;
		this.IsFootPlay = new bool[2];
		base.Awake();
	}
	
	/// <summary>
	/// NONE is only a reset value: it never comes out of GetIdleState, so the first Idle frame
	/// always sees a change and picks an animation.
	/// </summary>
	public enum eIdleState
	{
		NONE,
		ALERT,
		DYING,
		CALM,
	}
	/// <summary>
	/// Mood from the previous Idle frame; Func_Idle compares the new mood with it and restarts the
	/// animation only when it changes.
	/// </summary>
	private eIdleState mIdleState;
	
	public BattleTouch BattleTouch { get { return mBattleTouch; } }
	
	public CommandReserve CommandReserve { get { return mCommandReserve; } }
	
	public PsychicsBase Psychics { set { mPsychics = value; } }
	
	public Vector3 AnimaionPosition
	{
		get
		{
			// Returns zero when no clip is playing, so a caller can add the result as an offset
			// without checking first.
			if(mAnimationObject.animation.isPlaying){
				return mAnimationObject.transform.localPosition;
			}
			return Vector3.zero;
		}
	}
	
	public bool IsAnimationPlaying
	{
		get
		{
			return mAnimationObject.animation.isPlaying;
		}
	}
	
	/// <summary>
	/// True while the finger keeps dragging during Slide or Tackle; once the drag ends it stays
	/// false, freezing DragMovePos for the rest of the move.
	/// </summary>
	private bool mIsActiveSlide;

	/// <summary>
	/// SetHitStop casts each entry to SwordEffect while iterating, so an entry of any other type
	/// throws InvalidCastException there.
	/// </summary>
	private ArrayList mSwordEffectList;
	
	public ArrayList SwordEffectList
	{
		get { return mSwordEffectList; }
	}
	
	/// <summary>
	/// Minimum drag length before Move starts; GetIsBootMove compares squared lengths, so the limit
	/// is 8*8 = 64.
	/// </summary>
	private const float cMoveBootScreenLength = 8f;	// 起動指定範囲
	
	/// <summary>
	/// Offset from the player used by GetShotOffsetPosition: X is applied toward the target's side,
	/// and Y moves the point up the screen.
	/// </summary>
	private const float cShotOffsetX = 72f;
	private const float cShotOffsetY = -117f;
	
	/// <summary>
	/// Cooldowns in seconds for non-finishing voices; SetDamageVoice and SetAttackVoice load them
	/// into SEDamageFrame and SEAttackFrame.
	/// </summary>
	private const float cIdleDamageVoice = 0.75f;
	private const float cIdleAttackVoice = 0.75f;
	
	/// <summary>
	/// Base length of the synchro window in seconds; AddSyncCounter adds SynchroCalcAddFrame to it.
	/// </summary>
	private const float cSynchroBaseFrame = 1f;	// シンクロ基本フレーム数

	/// <summary>
	/// オフセットされた座標を計算
	/// </summary>
	public Vector2 CalcAttackOffset( float inOffsetX )
	{
		// Shifts X forward along the facing direction and leaves Y as is: at x 400 with an offset
		// of 50, facing RIGHT gives 450 and facing LEFT gives 350.
		Vector2 calcPosition = ScreenPosition;
		if( Dir == eBattleObjectDir.RIGHT ){
			calcPosition.x += inOffsetX;
		}else{
			calcPosition.x -= inOffsetX;
		}
		return calcPosition;
	}

	/// <summary>
	/// サイコロ中断可能なアクションか調べる
	/// </summary>
	public bool GetIsCancelPsychics()
	{
		// The result depends only on these flags, not on the current state.
		if( IsFlag( eFlag.BLOW | eFlag.DEAD ) ){
			return true;
		}
		return false;
	}

	/// <summary>
	/// サイコロ使用指定
	/// </summary>
	/// <returns>サイコロハンドル</returns>
	public int SetUsePsychics()
	{
		// Each call issues a new handle and marks a skill as in use; the counter runs 1, 2 … 1000,
		// then wraps so the call after 1000 returns 0.
		IsUsePsychics = true;
		
		PsychicsHandleCount ++;
		if( PsychicsHandleCount > 1000 ){
			PsychicsHandleCount = 0;
		}
		
		return PsychicsHandleCount;
	}

	/// <summary>
	/// サイコロ使用指定解除
	/// </summary>
	/// <param name="inPsychicsHandle">サイコロハンドル</param>
	public void UnSetUsePsychics( int inPsychicsHandle )
	{
		// Only the newest handle can clear the flag, so a skill that ends late cannot cancel a
		// skill that started after it.
		if( PsychicsHandleCount == inPsychicsHandle ){
			IsUsePsychics = false;
		}
	}

	public bool GetIsUsePsychics( int inPsychicsHandle )
	{
		// A stale handle always reads false, even while a newer skill holds the flag.
		if( PsychicsHandleCount != inPsychicsHandle ){
			return false;
		}
		return IsUsePsychics;
	}
	
	/// <summary>
	/// 攻撃時補正リクエスト座標を取得する
	/// </summary>
	public Vector2 GetShotOffsetPosition( Vector2 inTargetPosition )
	{
		// X moves 72 toward the target's side, and Y moves up by 117 plus the height above ground:
		// a player at (480, 320) with ZOffset 0 and a target to the left gives (408, 203).
		Vector2 offsetPosition = ScreenPosition;
		
		if( inTargetPosition.x < offsetPosition.x ){
			offsetPosition.x -= cShotOffsetX;
		}else{
			offsetPosition.x += cShotOffsetX;
		}
		
		offsetPosition.y += cShotOffsetY;
		offsetPosition.y -= ZOffset;
		
		return offsetPosition;
	}
	
	public void EntryDashEffect()
	{
		// Priority minus 0.1 draws the smoke just behind the player; a 180 rotation when facing
		// RIGHT mirrors it.
		float entryPriority = Priority - 0.1f;
		float rotate = 0f;
		if( Dir == eBattleObjectDir.RIGHT ){
			rotate = 180f;
		}
		BattleEffectObject.EntryEffect( BattleEffectManager.eEffectType.SMOKE, ScreenPosition, entryPriority, rotate );
	}

	/// <summary>
	/// テレポート処理実行
	/// </summary>
	/// <param name="inTargetScreenPos">移動ターゲット座標</param>
	/// <param name="inTargetOffsetZ">Zターゲットオフセット</param>
	public void ProcessTeleport( Vector2 inTargetScreenPos, float inTargetOffsetZ )
	{
		// Warp-in is placed at the old drawn spot, which is the screen position raised by ZOffset.
		Vector2 warpInPosition = ScreenPosition;
		warpInPosition.y -= ZOffset;
		
		// 先行して向き更新
		SetLookDir( inTargetScreenPos );
		
		float rotate = 0f;
		if( Dir == eBattleObjectDir.RIGHT ){
			rotate = 180f;
		}
		
		// ワープIN
		BattleEffectObject.EntryEffect( BattleEffectManager.eEffectType.WARPIN, warpInPosition, 47f, rotate );
		
		// 位置更新
		ScreenPosition = inTargetScreenPos;
		ZOffset = inTargetOffsetZ;
		BattleCameraObject.AimCamera( ScreenPosition );
		// Clearing inertia stops leftover momentum from carrying the player away from the landing
		// point.
		InertiaVector = Vector2.zero;
		
		// ワープOUT
		warpInPosition = ScreenPosition;
		warpInPosition.y -= ZOffset;
		BattleEffectObject.EntryEffect( BattleEffectManager.eEffectType.WARPOUT, warpInPosition, 47f, rotate );
	}

	/// <summary>
	/// 施設戻り時にはじめに行う
	/// </summary>
	private void Func_PreparationInit()
	{
		// The dog-fight base Y is captured here so that bobbing in Preparation has a reference
		// point.
		if( IsDogFight ){
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_04_0);
			DogFightBaseScreenY = ScreenPosition.y;
		}else{
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_00_1);
		}
		
		mIdleState = eIdleState.CALM;
	}
	
	/// <summary>
	/// 戻り中
	/// </summary>
	private void Func_Preparation()
	{
		// Waits until the battle manager leaves preparation, then enters Idle; while waiting, the
		// dog-fight player keeps bobbing.
		if( !BattleManagerObject.IsPreparation ){
			State.SetState("Idle");
			if( IsDogFight ){
				// Phase is set after SetState so that, in dog-fight, Idle bobs straight away
				// instead of first waiting in phase 0 for ZOffset to reach 0.
				Phase = 1;
			}
		}else{
			if( IsDogFight ){
				UpdateFloatOffset( false );
			}
		}
	}

	/// <summary>
	/// 体力状態から待機状態の判定を行う
	/// </summary>
	private eIdleState GetIdleState()
	{
		// MaxHP/4 uses integer division: with MaxHP 100, HP 25 or less is DYING and HP 26 is not.
		// Time only matters above that: more than 4 seconds in the state gives CALM, otherwise
		// ALERT.
		if( HP <= (MaxHP/4) ){
			return eIdleState.DYING;
		}
		if( State.Timer > 4f ){
			return eIdleState.CALM;
		}
		return eIdleState.ALERT;
	}

	/// <summary>
	/// 待機状態開始処理
	/// </summary>
	private void Func_IdleInit()
	{
		// NONE forces a mood change on the first Idle frame, and clearing the queue drops commands
		// left over from the previous action.
		mIdleState = eIdleState.NONE;
		mCommandReserve.ClearCommand();
		Phase = 0;
		mIsBecounDraw = false;
	}

	/// <summary>
	/// 待機状態更新処理
	/// </summary>
	private void Func_Idle()
	{
		eIdleState prevIdleState = mIdleState;
		mIdleState = GetIdleState();
		
		// In dog-fight the float loop is requested every frame; phase 0 waits for the player to be
		// on the ground before capturing the base Y and starting to bob.
		if( IsDogFight ){
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_04_0);
			switch( Phase ){
			case 0:
				if( ZOffset == 0f ){
					DogFightBaseScreenY = ScreenPosition.y;
					Phase = 1;
				}
				break;
			case 1:
				UpdateFloatOffset( false );
				break;
			}
		}else{
			// The mood animation restarts only when the mood changes, so the clip is not restarted
			// every frame.
			if( mIdleState != prevIdleState ){
				switch( mIdleState ){
				case eIdleState.ALERT:
					NekuSprite.PlayAnimation((int)eAnimID.PC0_U_00_0);
					break;
				case eIdleState.CALM:
					NekuSprite.PlayAnimation((int)eAnimID.PC0_U_00_2);
					break;
				case eIdleState.DYING:
					NekuSprite.PlayAnimation((int)eAnimID.PC0_U_00_3);
					break;
				}
			}

			// Once the CALM clip has ended, the same PC0_U_00_1 loop that PreparationInit uses
			// takes over.
			if( mIdleState == eIdleState.CALM && !NekuSprite.IsAnimating() ){
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_00_1);
			}
		}
		
		// The camera follows the ground position, not the drawn position.
		BattleCameraObject.AimCamera( ScreenPosition );
		
		// Badge actions take priority over walking: when a badge starts a skill state this frame,
		// Move is not entered.
		if( GetIsBootActoin() ){
			return;
		}
		
		if( GetIsBootMove() ){
			State.SetState("Move");
		}
	}

	/// <summary>
	/// サイコロ中断先の待機状態
	/// </summary>
	private void Func_PreIdle()
	{
		// Entered after skills that end on a closing clip, such as Float, Upper, FallAttack, Shot
		// and Burst; the player may act or walk right away and returns to Idle once the clip ends.
		if( GetIsBootActoin() ){
			return;
		}
		
		if( GetIsBootMove() ){
			State.SetState("Move");
			return;
		}
		
		if( NekuSprite.IsAnimating() ){
			BattleCameraObject.AimCamera( ScreenPosition );
		}else{
			State.SetState("Idle");
		}
	}
	
	/// <summary>
	/// レベルアップ開始処理
	/// </summary>
	private void Func_LevelUpInit()
	{
		// Gravity starts at -6, and phase 0 sets it to 0 once it becomes positive; SetFlashSprite
		// receives 0.3*1000 = 300.
		Phase = 0;
		Gravity = -6f;
		
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_50_0);
		SetFlashSprite( 0.3f*1000f );
		
		// Collision stays off until LevelUpObject reports IsFinish, so the player cannot be hit
		// during the level-up.
		CollisionInfo.DisableCollision();
		
		LevelUpObject.EntryLevelUpTask();
	}

	
	/// <summary>
	/// レベルアップアニメーション中
	/// </summary>
	private void Func_LevelUp()
	{
		switch( Phase )
		{
		case 0:
			// 重力リセット
			if( Gravity > 0f ){
				Gravity = 0f;
			}
			// 落下アニメ
			if( !NekuSprite.IsAnimating() ){
				ResetFlashSprite();
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_00_2);
				Phase = 1;
			}
			break;
			
		case 1:
			// Clears the IGNORE flag that SetLevelUP set before sending the request.
			if( LevelUpObject.IsFinish ){
				DeleteFlag(eFlag.IGNORE);
				CollisionInfo.EnabelCollision();
				State.SetState("Idle");
			}
			break;
		}
		
		// Aims at DrawPosition, which includes height, so the camera follows the player up and
		// down.
		BattleCameraObject.AimCamera( DrawPosition );
	}

	/// <summary>
	/// 死亡処理開始
	/// </summary>
	private void Func_DeadInit()
	{
		// When a battle result is already set, the death is ignored so the first result stands.
		if( BattleManagerObject.IsSetBattleEndResult() ){
			return;
		}
		
		// Hit stop of 1/30 second, about 0.033.
		BattleManagerObject.HitStopFrame = 1f/30f;
		
		CollisionInfo.DisableCollision();
		
		// エピローグ処理
		if( BattleParam.GetBattleParam.ID != BattleParam.eBattleID.B6_SPB_01 ){
			SetFlag( eFlag.DEAD | eFlag.IGNORE );
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_02_1);
			BattleManagerObject.SetBattleEndResult( BattleManager.eEndResult.Lose );
		} else {
			BattleManagerObject.BossList.Clear();
			BattleManagerObject.SetBattleEndResult ( BattleManager.eEndResult.Suspend );		
		}
		
	}
	
	/// <summary>
	/// 移動初期化
	/// </summary>
	private void Func_MoveInit()
	{
		// Targeting starts at the current touch point, and both footstep flags reset so the first
		// step sound can play.
		DragMovePos = mBattleTouch.ClipPos;
		
		mIsBecounDraw = true;
		IsFootPlay[0] = false;
		IsFootPlay[1] = false;
	}
	
	/// <summary>
	/// 移動更新
	/// </summary>
	private void Func_Move()
	{
		if( GetIsBootActoin() ){
			return;
		}
		
		
		// Move ends as soon as the touch no longer counts as touching the player.
		if( !mBattleTouch.GetIsTouchPlayer() ){
			State.SetState("Idle");
			return;
		}
		// タッチ座標の更新
		if( mBattleTouch.TouchCommand == BattleTouch.eTouchCommand.DRAG ){
			DragMovePos = mBattleTouch.ClipPos;
		}
		// 向きと移動設定
		Vector2 searchVector = this.ScreenPosition - DragMovePos;
		float len = searchVector.sqrMagnitude;
		if( ( len > (240f*240f) ) && ( ReviseMove >= 100 ) ){
			State.SetState( "Slide" );
			return;
		} else if( len > ( 24f*24f ) ){
			SetLookDir( DragMovePos );
			int revise = ReviseMove;
			if( revise < 0 ){ revise = 0; }
			// ReviseMove 100 gives 2.8*1*3*60 = 504 and 30 gives 151.2; a negative value counts as
			// 0, so the player does not move.
			float moveLength = 2.8f*(revise/100f)*3f*60f;
			ScreenPosition += CalcMoveVector( DragMovePos, moveLength );
			
			// カメラ更新
			BattleCameraObject.AimCamera( ScreenPosition );
			if( IsDogFight ){
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_20_1);
			}else{
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_01_0);
			}
		}else if( mBattleTouch.TouchCommand == BattleTouch.eTouchCommand.DRAG ){
			if( IsDogFight ){
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_20_1);
			}else{
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_01_0);
			}
		} else {
			State.SetState( "Idle" );
			return;
		}

		// 足音の再生
		if( NekuSprite.CurAnimIndex == (int)eAnimID.PC0_U_01_0 ){
			// 足踏みインデックス取得
			AnimationInstance playAnim = ((AutoSpriteBase)NekuSprite.Sprite).GetCurAnim();
			int foot = playAnim.GetCurPosition();
			// The first step sounds at position 4 or later, the second at 20 or later, and both
			// flags re-arm when the position wraps back to 3 or below, so each loop plays each
			// step once.
			if( !IsFootPlay[ 0 ] ){
				// SND_foot_01
				if( foot >= 4 ){
					BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_foot01, NekuSprite.Position );
					IsFootPlay[ 0 ] = true;
				}
			} else if( !IsFootPlay[ 1 ] ) {
				// SND_foot_02
				if( foot >= 20 ){
					BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_foot02, NekuSprite.Position );
					IsFootPlay[ 1 ] = true;
				}
			} else { 
				if( foot <= 3 ){
					IsFootPlay[ 0 ] = IsFootPlay[ 1 ] = false;
				}
			}
		}
	}
	
	/// <summary>
	/// 移動スライド初期化
	/// </summary>
	private void Func_SlideInit()
	{
		// Collision is off and IGNORE is set for the whole slide; phase 2 restores both when the
		// closing clip ends.
		Phase = 0;
		mIsActiveSlide = true;
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_05_0);
		CollisionInfo.DisableCollision();
		SetFlag( eFlag.IGNORE );
	}
	
	/// <summary>
	/// 移動スライド
	/// </summary>
	private void Func_Slide()
	{
		Vector2 slideTargetPos = mBattleTouch.ClipPos;
		// スライド中のタッチ指定あり
		if( mIsActiveSlide && mBattleTouch.TouchCommand == BattleTouch.eTouchCommand.DRAG){
			SetLookDir( slideTargetPos );
		}
		
		switch( Phase )
		{
		case 0:	// 黒いエフェクトアニメ
			if( !NekuSprite.IsAnimating() ){
				Phase = 1;
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_05_1);
			}
			break;
			
		case 1:	// 黒いエフェクト滑走
			if( mIsActiveSlide ){
				if( mBattleTouch.TouchCommand == BattleTouch.eTouchCommand.DRAG ){
					DragMovePos = slideTargetPos;
				} else {
					mIsActiveSlide = false;
				}
			}
			if( !NekuSprite.IsAnimating() ){
				Phase = 2;
			}
			
			// Each axis moves by the remaining distance times about 7.5 per second, capped at 24
			// per frame: at 60 fps, 100 units away moves 12.5 and 200 units away moves 24.
			Vector2 length = DragMovePos - ScreenPosition;
			length = length*7.4999995f*Time.deltaTime;
			
			float limit = 24f;
			length.x = Mathf.Clamp( length.x, -limit, limit );
			length.y = Mathf.Clamp( length.y, -limit, limit );
			ScreenPosition = ScreenPosition + length;
			
			SetLookDir( DragMovePos );
			// The camera aims at the slide target rather than the player, so it leads the motion.
			BattleCameraObject.AimCamera( DragMovePos );
			break;
				
		case 2:	// 終了
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_05_2);
			// The slide ends only after the closing clip finishes; then collision and the IGNORE
			// flag are restored.
			if( !NekuSprite.IsAnimating() ){
				CollisionInfo.EnabelCollision();
				DeleteFlag(eFlag.IGNORE);
				State.SetState("Idle");
			}
			break;
		}
	}
	
	/// <summary>
	/// サイコロ浮遊初期化(モーション再生)
	/// </summary>
	private void Func_PsychicsFloatInit()
	{
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_04_1);
		Phase = 0;
	}
	
	/// <summary>
	/// サイコロ浮遊(行動終了)
	/// </summary>
	private void Func_PsychicsFloat()
	{
		// Waits for the lift-off clip, then loops the float clip until the skill clears
		// IsUsePsychics, then plays the landing clip and goes to PreIdle. It reads the flag
		// directly, not through a handle.
		switch( Phase )
		{
		case 0:	// モーション終了待ち
			if( !NekuSprite.IsAnimating() ){
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_04_0);
				Phase ++;
			}
			break;
			
		case 1:	// サイコロコマンド終了待ち
			if( !IsUsePsychics ){
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_04_1);
				State.SetState("PreIdle");
			}
			break;
		}
		
		// Zオフセット更新
		UpdateFloatOffset( true );
	}
	
	/// <summary>
	/// Z座標更新
	/// </summary>
	private void UpdateFloatOffset( bool IsZOffset )
	{
		// Gravity is zeroed so physics does not pull the floating player down. The target is 24 +
		// 12*sin(timer), which ranges from 12 to 36.
		Gravity = 0f;
		if( IsZOffset ){
			// Zオフセット更新
			float offsetZ = 24f + Mathf.Sin( State.Timer ) * 12f;
			// Moves toward the target by the remaining gap times deltaTime: at timer 0 the target
			// is 24, so from ZOffset 0 at 60 fps the first step is 0.4.
			offsetZ -= ZOffset;
			ZOffset += offsetZ*Time.deltaTime;
		}else{

			// SCREEN Y更新
			Vector2 screenPos = ScreenPosition;
			float offsetScreenY = 24f + Mathf.Sin( State.Timer ) * 12f;
			// Dog-fight mode applies the same easing to screen Y, measured from
			// DogFightBaseScreenY instead of ZOffset.
			offsetScreenY -= screenPos.y - DogFightBaseScreenY;
			screenPos.y += offsetScreenY*Time.deltaTime;
			ScreenPosition = screenPos;
		}

		
		// The float sound plays whenever StateCount is a multiple of 60, including 0.
		if( ( StateCount%60 ) == 0 ){
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_boy_float, NekuSprite.Position );
		}
	}
	
	/// <summary>
	/// 衝撃波初期化
	/// </summary>
	private void Func_PsychicsSlashInit()
	{
		ShockWave psychics = (ShockWave)mPsychics;
		SwordEffect.eEffectType effectType = SwordEffect.eEffectType.None;
		
		// A hit that finishes the combo always gets a finishing voice; other hits use the voice
		// cooldown.
		SetAttackVoice( psychics.GetIsComboFinish() );
		
		// The command value picks the clip, sprite animation, sound and effect type; a value that
		// matches no case leaves the effect type as None and plays none of them.
		switch( (ShockWave.eSlashType)mCommandItem.Value )
		{
		case ShockWave.eSlashType.SLIDE:
			effectType = SwordEffect.eEffectType.ShockWaveSide;
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_11_0,true);
			mAnimationObject.animation.Play("SlashSlide");
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_boy_swishA,NekuSprite.Position );
			break;
		case ShockWave.eSlashType.UPPER:
			effectType = SwordEffect.eEffectType.ShockWaveUp;
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_12_0,true);
			mAnimationObject.animation.Play("SlashUpper");
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_boy_swishB,NekuSprite.Position );
			break;
		case ShockWave.eSlashType.LOWER:
			effectType = SwordEffect.eEffectType.ShockWaveDown;
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_10_0,true);
			mAnimationObject.animation.Play("SlashLower");
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_boy_swishB,NekuSprite.Position );
			break;
		}
		
		SwordEffect.EntrySwordEffect( effectType, psychics.GetEffectSprite() );
		
		// 輪エフェクト処理
		mPsychics.ParentBadge.UseFlash();
		mPsychics.ParentBadge.UsePsychics();
	}
	
	/// <summary>
	/// 衝撃波
	/// </summary>
	private void Func_PsychicsSlash()
	{
		ShockWave shockWave = (ShockWave)mPsychics;
		
		// Correction runs before the attack update, so the attack is judged from the corrected
		// position and target.
		shockWave.UpdateMotionCorrection();
		shockWave.UpdateTargetCorrection( true );
		shockWave.UpdateAttack();
		
		// Inside the combo cancel window, a queued command becomes the next slash: the combo count
		// rises and PsychicsSlash is set again with the new command.
		if( !shockWave.GetIsComboFinish() && shockWave.GetIsComboCancel() ){
			CommandReserve.CommandItem reserve = mCommandReserve.GetCommand();
			if( reserve != null ){
				mCommandItem = reserve;
				shockWave.ComboInc();
				State.SetState( "PsychicsSlash" );
				return;
			}
		}
		
		// The handle taken at the start of the skill is released before Idle, so a newer skill's
		// flag is left alone.
		if( shockWave.IsEndPsyschics() ){
			UnSetUsePsychics( shockWave.PsychicsHandle );
			State.SetState("Idle");
		}
	}
	
	/// <summary>
	/// ランスチャージ初期化
	/// </summary>
	private void Func_PsychicsThrustInit()
	{
		ThrustLance psychics = (ThrustLance)mPsychics; 
		
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_13_0,true);
		
		// Dash smoke is spawned behind the player as the charge starts.
		EntryDashEffect();
		
		SwordEffect.EntrySwordEffect( SwordEffect.eEffectType.Thrust, psychics.GetEffectSprite() );
		
		SetAttackVoice( false );
		
		// 輪エフェクト処理
		mPsychics.ParentBadge.UseFlash();
		mPsychics.ParentBadge.UsePsychics();
	}
	
	/// <summary>
	/// ランスチャージ
	/// </summary>
	private void Func_PsychicsThrust()
	{
		ThrustLance psychics = (ThrustLance)mPsychics;
		
		psychics.UpdateTargetCorrection( false );
		psychics.UpdateAttack();
		
		if( psychics.IsEndPsyschics() ){
			UnSetUsePsychics( psychics.PsychicsHandle );
			State.SetState("Idle");
		}
	}
	
	/// <summary>
	/// 刺突初期化
	/// </summary>
	private void Func_PsychicsPierceInit()
	{
		StrikeSpear psychics = (StrikeSpear)mPsychics;
		
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_13_4,true);
		// Faces the skill's target before the thrust effect is spawned, so the effect points
		// toward it.
		SetLookDir( psychics.TargetPosition );
		
		SwordEffect.EntrySwordEffect( SwordEffect.eEffectType.Pierce, psychics.GetEffectSprite() );

		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_piercestab_stab01_01, NekuSprite.Position );
		
		SetAttackVoice( false );
		
		// 輪エフェクト処理
		mPsychics.ParentBadge.UseFlash();
		mPsychics.ParentBadge.UsePsychics();
	}
	
	/// <summary>
	/// 刺突価値
	/// </summary>
	private void Func_PsychicsPierce()
	{
		StrikeSpear psychics = (StrikeSpear)mPsychics;

		psychics.UpdateMove();
		psychics.UpdateAttack();
		
		if( psychics.IsEndPsyschics() ){
			UnSetUsePsychics( psychics.PsychicsHandle );
			State.SetState("Idle");
		}
	}
	
	/// <summary>
	/// アッパー初期化
	/// </summary>
	private void Func_PsychicsUpperInit()
	{
		VolcanicUpper psychics = (VolcanicUpper)mPsychics;
		
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_14_0,true);
		SwordEffect.EntrySwordEffect( SwordEffect.eEffectType.Upper, psychics.GetEffectSprite() );
		
		SetAttackVoice( false );
		
		BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_shouryuuken01, NekuSprite.Position);
		
		// 輪エフェクト処理
		mPsychics.ParentBadge.UseFlash();
		mPsychics.ParentBadge.UsePsychics();
	}
	
	/// <summary>
	/// アッパー
	/// </summary>
	private void Func_PsychicsUpper()
	{
		VolcanicUpper psychics = (VolcanicUpper)mPsychics;
		
		psychics.UpdateMove();
		psychics.UpdateAttack();
		
		if( psychics.IsEndPsyschics() ){
			UnSetUsePsychics( psychics.PsychicsHandle );
			// Ends through PreIdle, so the player can act while the closing clip plays.
			State.SetState( "PreIdle" );
		}
	}
	
	/// <summary>
	/// ラピュタ初期化
	/// </summary>
	private void Func_PsychicsRushInit()
	{
		// Only the dash clip and badge flash start here; the voice, effect and sound wait until
		// the dash clip ends in phase 0.
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_18_0,true);
		
		Phase = 0;
		
		// 輪エフェクト処理
		mPsychics.ParentBadge.UseFlash();
		mPsychics.ParentBadge.UsePsychics();
	}
	
	/// <summary>
	/// ラピュタ
	/// </summary>
	private void Func_PsychicsRush()
	{
		StardustRapier psychics = (StardustRapier)mPsychics;
		
		// Phase 0 moves during the dash, phase 1 attacks, and phase 2 waits for the closing clip
		// before releasing the handle.
		switch( Phase )
		{
		case 0:	// ダッシュ
			psychics.UpdateMove();
			if( !NekuSprite.IsAnimating() ){
				
				SetAttackVoice( false );
				
				SwordEffect.EntrySwordEffect( SwordEffect.eEffectType.Rush, psychics.GetEffectSprite() );

				BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_beat_stab01_01, NekuSprite.Position);
				
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_18_1);
				Phase = 1;

				// 輪エフェクト処理
				mPsychics.ParentBadge.UseFlash();
				mPsychics.ParentBadge.UsePsychics();
			}
			break;
			
		case 1:	// 斬撃中
			psychics.UpdateAttack();
			if( !NekuSprite.IsAnimating() ){
				CommandReserve.CommandItem reserve = mCommandReserve.GetCommand();
				bool finish = true;
				if( (reserve != null) ){
					// A queued command with Value 0 replays the stab and flashes the badge again;
					// no command, or any other value, plays the closing clip.
					if( reserve.Value == 0 ){
						NekuSprite.PlayAnimation((int)eAnimID.PC0_U_18_1,true);

						// 輪エフェクト処理
						mPsychics.ParentBadge.UseFlash();
						mPsychics.ParentBadge.UsePsychics();
						finish = false;
					}
				}
				
				if( finish ){
					NekuSprite.PlayAnimation((int)eAnimID.PC0_U_18_2);
					Phase = 2;
				}
				
			}
			break;
			
		case 2:	// 終了
			if( !NekuSprite.IsAnimating() ){
				UnSetUsePsychics( psychics.PsychicsHandle );
				State.SetState("Idle");
			}
			break;
		}
	}
	
	/// <summary>
	/// タイタン初期化
	/// </summary>
	private void Func_PsychicsSmashChargeInit()
	{
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_22_0,true);
	}
	
	/// <summary>
	/// タイタン
	/// </summary>
	private void Func_PsychicsSmashCharge()
	{
		// Moves to PsychicsSmash only while the skill flag is set and a command is queued; the
		// command taken here is not stored.
		if( IsUsePsychics ){
			CommandReserve.CommandItem reserve = mCommandReserve.GetCommand();
			if( reserve != null ){
				State.SetState("PsychicsSmash");
			}
		}
	}
	
	/// <summary>
	/// パンツァーファウスト初期化
	/// </summary>
	private void Func_PsychicsSmashInit()
	{
		MassiveSmash psychics = (MassiveSmash)mPsychics;
		
		// The charge voice stream starts together with the smash clip.
		SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_neku_btl_fb_tame01);
		
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_16_0,true);
		
		SwordEffect.EntrySwordEffect( SwordEffect.eEffectType.Smash, psychics.GetEffectSprite() );

		BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_hvsword_swish01_01, NekuSprite.Position);
		
		// 輪エフェクト処理
		mPsychics.ParentBadge.UseFlash();
		mPsychics.ParentBadge.UsePsychics();
	}
	
	/// <summary>
	/// パンツァーファウスト
	/// </summary>
	private void Func_PsychicsSmash()
	{
		MassiveSmash psychics = (MassiveSmash)mPsychics;
		
		psychics.UpdateMove();
		psychics.UpdateAttack();
		
		if( psychics.IsEndPsyschics() ){
			UnSetUsePsychics( psychics.PsychicsHandle );
			State.SetState("Idle");
		}
	}
	
	/// <summary>
	/// 墓標初期化
	/// </summary>
	private void Func_PsychicsFallAttackInit()
	{
		GraveMarker psychics = (GraveMarker)mPsychics;

		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_15_0,true);
		
		SwordEffect.EntrySwordEffect( SwordEffect.eEffectType.Fall, psychics.GetEffectSprite() );
		
		
		// The player appears above the target: the target's ZOffset plus the skill's
		// TargetOffsetZ, so a grounded target and 200 put them at height 200, and that height is
		// stored on the skill.
		Vector2 targetScreenPos = psychics.TargetObject.ScreenPosition;
		float   targetOffsetZ   = psychics.TargetObject.ZOffset + psychics.TargetOffsetZ;
		ProcessTeleport( targetScreenPos, targetOffsetZ );
		psychics.StartOffsetZ = targetOffsetZ;
		
		SetAttackVoice( false );
		
		BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_downstab_stab01_01, NekuSprite.Position);
		
		// 輪エフェクト処理
		mPsychics.ParentBadge.UseFlash();
		mPsychics.ParentBadge.UsePsychics();
	}
	
	/// <summary>
	/// 墓標
	/// </summary>
	private void Func_PsychicsFallAttack()
	{
		GraveMarker psychics = (GraveMarker)mPsychics;
		
		psychics.UpdateMove();
		psychics.UpdateAttack();
		
		if( psychics.IsEndPsyschics() ){
			UnSetUsePsychics( psychics.PsychicsHandle );
			State.SetState( "PreIdle" );
		}
	}
	
	/// <summary>
	/// 団扇初期化
	/// </summary>
	private void Func_PsychicsSpinInit()
	{
		// No clip starts here; phase 0 waits for the first queued command.
		Phase = 0;
	}
	
	/// <summary>
	/// 団扇
	/// </summary>
	private void Func_PsychicsSpin()
	{
		VortexSaberCircle psychics = (VortexSaberCircle)mPsychics;
		
		switch( Phase )
		{
		case 0:	// 入力待ち
			CommandReserve.CommandItem reserve = mCommandReserve.GetCommand();
			if( reserve != null ){
				// Value 1 starts the spin; any other queued value leaves for Idle straight away.
				if( reserve.Value == 1 ){
					NekuSprite.PlayAnimation((int)eAnimID.PC0_U_11_3,true);
					Phase = 1;
				}else{
					State.SetState("Idle");
				}
			}
			break;
			
		case 1:	// 回転始動
			if( !NekuSprite.IsAnimating() ){
				SetAttackVoice( false );
				Phase = 2;
				PhaseTime = 0;
				
				SwordEffect.EntrySwordEffect( SwordEffect.eEffectType.Spin, psychics.GetEffectSprite() );
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_11_4);
			}
			break;
			
		case 2:	//浮遊回転中
			// PhaseTime is reset when phase 2 starts, so this check plays the cut sound on the
			// first frame of that phase.
			if( PhaseTime == 0f ){
				BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_rollingcut_cut01_01, NekuSprite.Position);
			}
			PhaseTime += Time.deltaTime;
			psychics.UpdateAttack();
			// Phase 2 ends when the skill reports it is finished, not when a clip ends.
			if( psychics.IsEndPsyschics() ){
				Phase = 3;
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_11_5);
			}
			break;
			
		case 3:	//終了
			if( !NekuSprite.IsAnimating() ){
				UnSetUsePsychics( psychics.PsychicsHandle );
				State.SetState("Idle");
			}
			break;
		}
	}
	
	/// <summary>
	/// 鋸初期化
	/// </summary>
	private void Func_PsychicsSpiralInit()
	{
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_11_3,true);
		Phase = 0;
	}
	
	/// <summary>
	/// 鋸
	/// </summary>
	private void Func_PsychicsSpiral()
	{
		VortexSaberMike psychics = (VortexSaberMike)mPsychics;
		
		switch( Phase )
		{
		case 0:	// 回転開始
			if( !NekuSprite.IsAnimating() ){
				
				SetAttackVoice( false );
				
				NekuSprite.PlayAnimation((int)eAnimID.PC0_U_11_4);
				
				SwordEffect.EntrySwordEffect( SwordEffect.eEffectType.Spin, psychics.GetEffectSprite() );

				PhaseTime = 0;
				Phase = 1;
				
				// 輪エフェクト処理
				mPsychics.ParentBadge.UseFlash();
				mPsychics.ParentBadge.UsePsychics();
			}
			break;
			
		case 1:	// 回転移動
			if( PhaseTime == 0f ){
				BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_rollingcut_cut01_01, NekuSprite.Position);
			}
			PhaseTime += Time.deltaTime;
			psychics.UpdateAttack();
			if( !NekuSprite.IsAnimating() ){
				CommandReserve.CommandItem reserve = mCommandReserve.GetCommand();				
				bool finish = true;
				// Any queued command restarts the spin with a new sound, effect and badge flash;
				// with nothing queued the closing clip plays.
				if( reserve != null ){
					BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_rollingcut_cut01_01, NekuSprite.Position);
					NekuSprite.PlayAnimation((int)eAnimID.PC0_U_11_4,true);
					
					SwordEffect.EntrySwordEffect( SwordEffect.eEffectType.Spin, psychics.GetEffectSprite() );

					PhaseTime = 0;
					
					// 輪エフェクト処理
					mPsychics.ParentBadge.UseFlash();
					mPsychics.ParentBadge.UsePsychics();
					
					finish = false;
				}
				
				if( finish ){
					NekuSprite.PlayAnimation((int)eAnimID.PC0_U_11_5);
					Phase = 2;
				}
			}
			break;
			
		case 2:	// 真横で行動終了待ち
			if( !NekuSprite.IsAnimating() ){
				UnSetUsePsychics( psychics.PsychicsHandle );
				State.SetState("Idle");
			}
			break;
		}
	}
	
	/// <summary>
	/// 落雷蹴り初期化
	/// </summary>
	private void Func_PsychicsTackleInit()
	{
		Phase = 0;
		mIsActiveSlide = true;
		NekuSprite.PlayAnimation((int)eAnimID.PC0_U_20_0);
		CollisionInfo.DisableCollision();
		SetFlag( eFlag.IGNORE );
		
		// 向き開始
		Vector2 skillTarget = mBattleTouch.ClipPos;
		SetLookDir( skillTarget );
		DragMovePos = skillTarget;
	}
	
	/// <summary>
	/// 落雷蹴り
	/// </summary>
	private void Func_PsychicsTackle()
	{
		VelocityBase psychics = (VelocityBase)mPsychics;

		Vector2 skillTarget = mBattleTouch.ClipPos;
		// Facing follows the finger only while the kick is still steered by a drag.
		if( mIsActiveSlide && mBattleTouch.TouchCommand == BattleTouch.eTouchCommand.DRAG){
			SetLookDir( skillTarget );
		}
		
		switch( Phase )
		{
		case 0:	// 蹴りアニメ開始
			if( !NekuSprite.IsAnimating() ){
				NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_20_1 );
				Phase = 1;
				PhaseTime = 0f;
			}
			break;
			
		case 1:	// 蹴り動作
			if( mIsActiveSlide ){
				if( mBattleTouch.TouchCommand == BattleTouch.eTouchCommand.DRAG ){
					DragMovePos = skillTarget;
				} else {
					mIsActiveSlide = false;
				}
			}
			
			Vector2 length = DragMovePos - ScreenPosition;
			// Compared with Slide, this moves at double the rate (about 15 per second) with a
			// higher cap of 42 per frame; phase 1 ends after 0.4 s of play instead of at a clip's
			// end.
			length = length*14.999999f*Time.deltaTime;
			
			float limit = 42f;
			length.x = Mathf.Clamp( length.x, -limit, limit );
			length.y = Mathf.Clamp( length.y, -limit, limit );
			ScreenPosition = ScreenPosition + length;
			
			SetLookDir( DragMovePos );
			BattleCameraObject.AimCamera( DragMovePos );
			
			PhaseTime += Time.deltaTime;
			if( PhaseTime >= 0.4f ){
				NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_20_2 );
				Phase = 2;
			}
			break;
			
		case 2:	// 終了
			if( !NekuSprite.IsAnimating() ){
				UnSetUsePsychics( psychics.PsychicsHandle );
				CollisionInfo.EnabelCollision();
				DeleteFlag(eFlag.IGNORE);
				State.SetState("Idle");
			}
			break;
		}
	}
	
	/// <summary>
	/// 隠密行動初期化
	/// </summary>
	private void Func_PsychicsInvisbleInit()
	{
		Phase = 0;
		// The touch marker is shown while the player is hidden and cannot be hit.
		mIsBecounDraw = true;
		
		CollisionInfo.DisableCollision();
		
		BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_teleport01_01, NekuSprite.Position);
		
		SetFlag(eFlag.IGNORE);
	}
	
	/// <summary>
	/// 隠密行動
	/// </summary>
	private void Func_PsychicsInvisble()
	{
		Invisble psychics = (Invisble)mPsychics;
		// Movement is done by the skill; the state only waits for it to finish, then restores
		// collision, the flag and the marker.
		psychics.UpdateMove();
		
		// 終了
		if( psychics.IsEndPsyschics() ){
			BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_teleport01_02, NekuSprite.Position);
			mIsBecounDraw = false;
			CollisionInfo.EnabelCollision();
			DeleteFlag(eFlag.IGNORE);
			State.SetState("Idle");
		}
	}
	
	/// <summary>
	/// 癒し初期化
	/// </summary>
	private void Func_PsychicsRecoverInit()
	{
		PsychicsRecovery psychics = (PsychicsRecovery)mPsychics;
		
		// RankValue[1] picks the tier: 2 uses 0.15 and 1 uses 0.35 as the StateFrame time for the
		// heal effect, and any other value uses 8.5/15, about 0.567.
		switch((int)psychics.RankParam.RankValue[1])
		{
		case 2:	//ギガ回復
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_03_2);
			PhaseTime = 0.15f;
			break;
			
		case 1:	//スーパー回復
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_03_1);
			PhaseTime = 0.35f;
			break;
			
		case 0:	//通常回復
		default:
			NekuSprite.PlayAnimation((int)eAnimID.PC0_U_03_0);
			PhaseTime = 8.5f/15f;
			break;
		}
		
		Phase = 0;
		
		BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_boy_recover_drink, NekuSprite.Position);
	}
	
	/// <summary>
	/// 癒し
	/// </summary>
	private void Func_PsychicsRecover()
	{
		PsychicsRecovery psychics = (PsychicsRecovery)mPsychics;
		
		if( Phase == 0 ){
			// The heal effect spawns once, when StateFrame first reaches the time chosen in the
			// init.
			if( PhaseTime <= StateFrame ){
				psychics.EntryRecoveryEffect();
				Phase ++;
			}
		}
		
		if( !NekuSprite.IsAnimating() ){
			// Heals MaxHP * RankValue[0] / 100, truncated, and RECOVER_UP adds its percent of
			// that: MaxHP 300 with 30 gives 90, and RECOVER_UP 50 raises it to 135.
			int recoverValue = (int)((float)(MaxHP)*psychics.RankParam.RankValue[0]/100f);
			
			if( BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.RECOVER_UP ) ){
				recoverValue += (int)((float)recoverValue*BattleAbility.GetBattleAbility.GetAbilityParam( AbilityParam.eExecuteType.RECOVER_UP )/100f);
			}
			
			BattleManagerObject.GainPlayerHP( recoverValue );
			PopNumberTask.EntryPlayerRecovery( this, recoverValue );
			
			// 癒しでの状態異常クリア処理
			if( psychics.IsCheckStatusAilments() ){
				ClearStatusAilments();
			}
			
			psychics.UsePsychic();
			State.SetState( "Idle" );
		}
	}
	
	/// <summary>
	/// 魔弾初期化
	/// </summary>
	private void Func_PsychicsShotInit()
	{
		NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_06_1 );
		Phase = 0;
	}
	
	/// <summary>
	/// 魔弾
	/// </summary>
	private void Func_PsychicsShot()
	{
		// Waits for the wind-up clip, holds the aim loop until the skill clears IsUsePsychics,
		// then plays the closing clip and goes to PreIdle.
		switch( Phase )
		{
		case 0:	// 構え待ち
			if( !NekuSprite.IsAnimating() ){
				NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_06_0 );
				Phase = 1;
			}
			break;
			
		case 1:	// 魔弾
			if( !IsUsePsychics ){
				NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_06_2 );
				State.SetState("PreIdle");
			}
			break;
		}
	}
	
	/// <summary>
	/// 波動初期化
	/// </summary>
	private void Func_PsychicsBurstInit()
	{
		NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_08_1 );
		Phase = 0;
	}
	
	/// <summary>
	/// 波動
	/// </summary>
	private void Func_PsychicsBurst()
	{
		// Same flow as Shot with the burst clips: wind-up, hold until the skill flag clears, then
		// the closing clip and PreIdle.
		switch( Phase )
		{
		case 0:	// 構え待ち
			if( !NekuSprite.IsAnimating() ){
				NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_08_0 );
				Phase = 1;
			}
			break;
			
		case 1:	// 波動
			if( !IsUsePsychics ){
				NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_08_2 );
				State.SetState("PreIdle");
			}
			break;
		}
	}
	
	/// <summary>
	/// ダメージ初期化
	/// </summary>
	private void Func_DamageInit()
	{
		// Turns to face where the hit came from; the damage voice uses the cooldown.
		SetLookDir( DamageSrcPos );
		
		Phase = 0;
		
		SetDamageVoice( false );
	}
	
	/// <summary>
	/// ダメージ
	/// </summary>
	private void Func_Damage()
	{
		// スタン状態の動けなくなり処理
		if( AilmentsStatus == eAilmentsType.Stun ){
			if( GetIsBootActoin() ){
				return;
			}
		}
		
		switch( Phase )
		{
		case 0:	//起き上がり
			// DAMAGE is set and collision turned off for the whole hit reaction; phase 3 restores
			// both before Idle.
			SetFlag( eFlag.DAMAGE );
			CollisionInfo.DisableCollision();
			NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_02_0, true );
			Phase = 1;
			break;
			
		case 1:	//ダメージ
			if( !NekuSprite.IsAnimating() ){
				NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_02_9 );
				Phase = 2;
			}
			break;
			
		case 2:	//ダメージモーション後処理
			// 非スタンまではループさせる
			if( PainFrame <= 0f && AilmentsStatus != eAilmentsType.Stun ){
				NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_02_10 );
				Phase = 3;
			}
			break;
			
		case 3:	//終了
			if( !NekuSprite.IsAnimating() ){
				DeleteFlag( eFlag.DAMAGE );
				CollisionInfo.EnabelCollision();
				State.SetState( "Idle" );
			}
			break;
		}
		
	}
	
	/// <summary>
	/// 吹き飛び初期化
	/// </summary>
	private void Func_BlowInit()
	{
		// PASTWALL is set together with BLOW; the blow voice always plays, with no cooldown.
		SetFlag( (eFlag.BLOW | eFlag.PASTWALL) );
		SetLookDir( DamageSrcPos );
		
		NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_02_2 ,true);
		Phase = 0;
		
		SetDamageVoice( true );
	}
	
	/// <summary>
	/// 吹き飛び
	/// </summary>
	private void Func_Blow()
	{
		switch( Phase )
		{
		case 0:	//吹き飛び演出待ち
			if( !NekuSprite.IsAnimating() ){
				NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_02_3 );
				Phase = 1;
			}
			break;
			
		case 1:	//受け身演出チェック
			// A recovery roll skips the landing when the hit is not SURE_BLOW, common touch is
			// active and the item count for 707 is above zero.
			if( !IsFlag(eFlag.SURE_BLOW) && BattleManagerObject.IsCommonTouch && (ParameterUtility.GetItemNum(707) > 0) ){
				DeleteFlag( eFlag.BLOW | eFlag.PASTWALL );
				SetFlag( eFlag.IGNORE );
				State.SetState("StandUp");
			}else{
				// Landing happens when ZOffset reaches 0 or while bound.
				if( ( ZOffset <= 0f ) || ( IsBind ) ){
					SetFlag( eFlag.IGNORE );
					DeleteFlag( eFlag.BLOW | eFlag.PASTWALL );
					NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_02_4 );
					Phase = 2;
				}
			}
			break;
			
		case 2:	//着地後処理
			if( !NekuSprite.IsAnimating() ){
				NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_02_5 );
				Phase = 3;
			}
			break;
			
		case 3:	//倒れ終了待ち
			// While IsDirectMove is set, this step does nothing, so the player stays down until
			// other code sets a state.
			if( IsDirectMove ){
				//ボス5直舞用特別処理
			}else{
				if( !NekuSprite.IsAnimating() ){
					NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_02_6 );
					
					// Plays a partner voice for the three listed partner types; any other partner
					// plays none.
					switch (BattleManagerObject.BattlePartner){
					case PlayerParam.ePartnerType.Joshua:
						BattleUtility.BattlePlayVoicePartner( SoundManager.eStreamLabel.STRM_yoshua_btl_kizukai01, false );
						break;
					case PlayerParam.ePartnerType.Shiki:
						BattleUtility.BattlePlayVoicePartner( SoundManager.eStreamLabel.STRM_shiki_btl_kizukai01, false );
						break;
					case PlayerParam.ePartnerType.Beat:
						BattleUtility.BattlePlayVoicePartner( SoundManager.eStreamLabel.STRM_biito_btl_kizukai01, false );
						break;
					}
					
					Phase = 4;
				}
			}
			break;
			
		case 4:	//スタンド待ち
			if( !NekuSprite.IsAnimating() ){
				State.SetState("StandUp");
			}
			break;
		}
		
		BattleCameraObject.AimCamera( ScreenPosition );
	}
	
	/// <summary>
	/// 受け身初期化
	/// </summary>
	private void Func_StandUpInit()
	{
		NekuSprite.PlayAnimation( (int)eAnimID.PC0_U_02_8 );
		// Gravity comes from SetCountGravity with 17 and GravityCof, which DoStart sets to 0.75.
		Gravity = SetCountGravity( 17, GravityCof );
		Phase = 0;
	}
	
	/// <summary>
	/// 受け身
	/// </summary>
	private void Func_StandUp()
	{
		// Returns to Idle once on the ground or bound, clearing the IGNORE flag set during Blow.
		if( ( ZOffset <= 0f ) || ( IsBind ) ){
			DeleteFlag( eFlag.IGNORE );
			State.SetState("Idle");
		}
		
		BattleCameraObject.AimCamera( ScreenPosition );
	}
	
	/// <summary>
	/// 移動操作チェック
	/// </summary>
	private bool GetIsBootMove()
	{
		// Only a drag that is still on the player can start walking.
		if( ( !mBattleTouch.GetIsTouchPlayer() ) 
			|| ( mBattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG ) ){
			return false;
		}
		
		// A trigger vector of (5, 6) has squared length 61, below 64, so it does not start Move.
		if( mBattleTouch.TriggerScreenVector.sqrMagnitude < (cMoveBootScreenLength*cMoveBootScreenLength) ){
			return false;
		}
		
		
		return true;
	}
	
	private bool GetIsBootActoin()
	{
		// Asks the battle manager which badge action started and sets the matching state. It
		// returns true when a skill state was entered, so callers stop; TELEPORT sets Idle yet
		// returns false, so the caller goes on to its move check in the same frame.
		bool isActionBoot = false;
		BattleManager battleManager = BattleManagerObject;
		if( battleManager != null ){
			BattleBadge.eActionType boot = battleManager.CheckBootBadge();		
			switch(boot)
			{
			case BattleBadge.eActionType.PSYCHICS_FLOAT:
				State.SetState("PsychicsFloat");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_SLASH:
				// The command is stored now because Func_PsychicsSlashInit reads its Value.
				mCommandItem = mCommandReserve.GetCommand();
				State.SetState("PsychicsSlash");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_STAB:
				State.SetState("PsychicsThrust");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_PIERCE:
				State.SetState("PsychicsPierce");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_UPPER:
				State.SetState("PsychicsUpper");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_RUSH:
				State.SetState("PsychicsRush");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_SMASH:
				State.SetState("PsychicsSmashCharge");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_FALL:
				State.SetState("PsychicsFallAttack");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_SPIN:
				State.SetState("PsychicsSpin");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_SPIRAL:
				State.SetState("PsychicsSpiral");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_TACKLE:
				State.SetState("PsychicsTackle");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_INVISBLE:
				State.SetState("PsychicsInvisble");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_TELEPORT:
				State.SetState("Idle");
				break;
				
			case BattleBadge.eActionType.PSYCHICS_SHOT:
				State.SetState("PsychicsShot");
				isActionBoot = true;
				break;
				
			case BattleBadge.eActionType.PSYCHICS_BURST:
				State.SetState("PsychicsBurst");
				isActionBoot = true;
				break;
				
				
			case BattleBadge.eActionType.PSYCHICS_RECOVER:
				State.SetState("PsychicsRecover");
				isActionBoot = true;
				break;
				
			default:
				//何もしない
				break;
			}
		}		
		return isActionBoot;
	}
	
	/// <summary>
	/// バトルオブジェクトの座標を更新
	/// </summary>
	private void UpdatePosition()
	{
		if( !IsDirectMove ){
			//衝突補正
			if( CollisionInfo.IsHit ){
				// Applies half of the collision push-back each frame, then keeps the position 24
				// units inside the field.
				ScreenPosition += CollisionInfo.Result*0.5f;
			}
			ScreenPosition = BattleField.GetBattleField.ClipObjectPosition( ScreenPosition, new Vector2( 24f, 24f ) );
			CollisionInfo.UpdateCollisoin( ScreenPosition, ZOffset );
		}
		
		// 表示の更新
		Vector2 calcDrawPosition = ScreenPosition;  
		// Priority is taken from the ground position before height is subtracted, so rising does
		// not change the draw order.
		Priority = BattleObject.CalcDrawPriority( calcDrawPosition );
		calcDrawPosition.y -= ZOffset;
		DrawPosition = calcDrawPosition;
		this.transform.position = CalcCamera.ScreenToGlobal( calcDrawPosition, Priority );
	}
	
	/// <summary>
	/// 描画系の更新
	/// </summary>
	protected override void UpdateDrawSet()
	{
		base.UpdateDrawSet();

		// The marker is only toggled on a mismatch, so its animation is not reset every frame.
		if( mIsBecounDraw != mBecoun.IsShow() ){
			mBecoun.SetActive( mIsBecounDraw );
			mBecoun.SetShow( mIsBecounDraw );
		}
		
		if( mIsBecounDraw ){
			mBecoun.transform.position = CalcCamera.ScreenToGlobal( DragMovePos, mBecoun.Priority );
		}
		
		if( UpdateDrawSetCallBack != null ){
			UpdateDrawSetCallBack( this );
		}
	}
	
	private void UpdateRequest()
	{
		switch( GetRequest() )
		{
		// Each request clears IsUsePsychics directly, ending any skill. With BLOW_EVERY on either
		// side, a plain hit becomes a blow with Gravity -10.5.
		case eRequestType.DAMAGE:
			IsUsePsychics = false;
			if( BattleAbility.GetBattleAbility.IsEnableAbilityNeku( AbilityParam.eExecuteType.BLOW_EVERY ) 
				|| BattleAbility.GetBattleAbility.IsEnableAbilityPartner( AbilityParam.eExecuteType.BLOW_EVERY ) ){
				Gravity = -10.5f;
				State.SetState( "Blow" );
			}else{
				State.SetState( "Damage" );
			}
			break;
			
		case eRequestType.BLOW:
			IsUsePsychics = false;
			bool checkBlowResist = false;
			if( BattleAbility.GetBattleAbility.IsEnableAbilityNeku( AbilityParam.eExecuteType.BLOW_RESIST ) 
				|| BattleAbility.GetBattleAbility.IsEnableAbilityPartner( AbilityParam.eExecuteType.BLOW_RESIST ) ){
				checkBlowResist = true;
			}
			
			// With BLOW_RESIST, a blow becomes a plain hit with Gravity 0, unless IsFlag reports
			// SURE_BLOW | PASTWALL.
			if( checkBlowResist && !IsFlag(eFlag.SURE_BLOW | eFlag.PASTWALL ) ){
				Gravity = 0;
				State.SetState( "Damage" );
			}else{
				State.SetState( "Blow" );
			}
			break;
			
		case eRequestType.DEAD:
			IsUsePsychics = false;
			State.SetState( "Dead" );
			break;
			
		case BattleObject.eRequestType.LEVELUP:
			IsUsePsychics = false;
			State.SetState( "LevelUp" );
			break;
		}
	}
	
	/// <summary>
	/// ネクオブジェクトの初期処理
	/// </summary>
	public override void DoStart()
	{
		// The camera and effect singletons must exist before this runs; process and touch objects,
		// sprites and the shadow are created here, so BattleInitPlayer must come later.
		BattleCameraObject		= BattleCamera.GetBattleCamera;
		BattleEffectObject		= BattleEffectManager.GetBattleEffectManager;
		
		Type = eBattleObjectType.PLAYER;
		
		MarkOffset = new Vector2( 0f, -96f );
		Height = 120f;
		Thick = 15f;
		
		GravityCof = 0.75f;
		
		Priority = 0f;
		
		mBattleTouch = new BattleTouch();
		
		mCommandReserve = new CommandReserve();
		
		mSwordEffectList = new ArrayList();
		
		LevelUpObject = new LevelUpTask();
		
		RegenFrame = 0f;
		
		UpdateDrawSetCallBack = null;
		
		// スプライト作成
		PackedSprite sprite = PackedSprite.LoadFromResource("Prefabs/Player/NEKU");
		// The character prefab is loaded from resources and instantiated at the origin;
		// UpdatePosition places it later.
		NekuSprite = new AnimSprite( PackedSprite.Instantiate( sprite, Vector3.zero, Quaternion.identity ) );
		NekuSprite.Sprite.CalcCamera = CalcCamera.GetCamera;
		SetReferenceSprite( NekuSprite );
		
		SpritePrefab battlePrefab = BattleManagerObject.BattlePrefab;
		
		// The touch marker and the synchro glow both come from the "Touch" sprite and stay hidden
		// and inactive until needed; priorities are 45 and 52.
		mBecoun = new AnimSprite( battlePrefab.CreateSprite( "Touch",Vector3.zero ) );
		mBecoun.Priority = 45f;
		mBecoun.Sprite.CalcCamera = CalcCamera.GetCamera;
		mBecoun.PlayAnimation( "Target_New", true );
		mBecoun.Hide(true);
		mBecoun.SetActive( false );
		
		SynchroInvEffect = new AnimSprite( battlePrefab.CreateSprite( "Touch",Vector3.zero ) );
		SynchroInvEffect.Priority = 52f;
		SynchroInvEffect.Sprite.CalcCamera = CalcCamera.GetCamera;
		SynchroInvEffect.PlayAnimation( "Target_New", true );
		SynchroInvEffect.Hide(true);
		SynchroInvEffect.SetActive( false );
		
		Shadow = new ObjectShadow( ObjectShadow.GetObjectShadowSize( this ) );
		Shadow.SetShow( true );
		
		// State names registered here must match the strings passed to SetState; Dead has no
		// update function and PreIdle has no init.
		State.Add( new StateFuncs.StateFuncBase( "Preparation"		, Func_Preparation		, Func_PreparationInit ) );
		
		State.Add( new StateFuncs.StateFuncBase( "Idle"				, Func_Idle				, Func_IdleInit ) );
		State.Add( new StateFuncs.StateFuncBase( "Move"				, Func_Move				, Func_MoveInit ) );
		State.Add( new StateFuncs.StateFuncBase( "Slide"			, Func_Slide			, Func_SlideInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PreIdle"			, Func_PreIdle			, null ) );
		
		State.Add( new StateFuncs.StateFuncBase( "LevelUp"			, Func_LevelUp			, Func_LevelUpInit ) );
		State.Add( new StateFuncs.StateFuncBase( "Dead"				, null					, Func_DeadInit ) );
		
		State.Add( new StateFuncs.StateFuncBase( "PsychicsFloat"	,Func_PsychicsFloat		,Func_PsychicsFloatInit ) );
		
		State.Add( new StateFuncs.StateFuncBase( "PsychicsShot"		,Func_PsychicsShot		,Func_PsychicsShotInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsBurst"	,Func_PsychicsBurst		,Func_PsychicsBurstInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsRecover"	,Func_PsychicsRecover	,Func_PsychicsRecoverInit ) );
		
		State.Add( new StateFuncs.StateFuncBase( "PsychicsSlash"	,Func_PsychicsSlash		,Func_PsychicsSlashInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsThrust"	,Func_PsychicsThrust	,Func_PsychicsThrustInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsPierce"	,Func_PsychicsPierce	,Func_PsychicsPierceInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsUpper"	,Func_PsychicsUpper		,Func_PsychicsUpperInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsRush"		,Func_PsychicsRush		,Func_PsychicsRushInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsSmashCharge"	,Func_PsychicsSmashCharge		,Func_PsychicsSmashChargeInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsSmash"	,Func_PsychicsSmash		,Func_PsychicsSmashInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsFallAttack"	,Func_PsychicsFallAttack		,Func_PsychicsFallAttackInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsSpin"		,Func_PsychicsSpin		,Func_PsychicsSpinInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsSpiral"	,Func_PsychicsSpiral	,Func_PsychicsSpiralInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsTackle"	,Func_PsychicsTackle	,Func_PsychicsTackleInit ) );
		State.Add( new StateFuncs.StateFuncBase( "PsychicsInvisble"	,Func_PsychicsInvisble	,Func_PsychicsInvisbleInit ) );
		
		State.Add( new StateFuncs.StateFuncBase( "Damage"			,Func_Damage			,Func_DamageInit ) );
		State.Add( new StateFuncs.StateFuncBase( "Blow"				,Func_Blow				,Func_BlowInit ) );
		State.Add( new StateFuncs.StateFuncBase( "StandUp"			,Func_StandUp			,Func_StandUpInit ) );
	}
	
	public override void RemoveObject()
	{
		// 参照解除
		NekuSprite = null;
		// The two helper sprites are deleted before the base removal, while the character sprite
		// reference is only dropped.
		mBecoun.DeleteSprite();
		mBecoun = null;
		SynchroInvEffect.DeleteSprite();
		SynchroInvEffect = null;
		
		LevelUpObject.ReleaseTexture();
		
		base.RemoveObject();
	}
	
	/// <summary>
	/// ネクの更新処理
	/// </summary>
	public void Update()
	{
		// 読込中は何もしない
		if(IsSceneLoading){ return; }
		
		// The synchro bonus is refreshed even during special scenes, which return right after.
		UpdateAddSynchroFrame();
		
		if( BattleManagerObject.IsSpecial() ){ return; }
		
		// The command queue and touch keep updating during hit stop, so input is not lost; only
		// the flash sprite moves then.
		mCommandReserve.UpdateCheckList();
		
		mBattleTouch.Update();
		
		if( IsHitStop ){
			// ヒットストップ時に輪の更新
			UpdateFlashSprite();
			return;
		}
		
		if( IsDisable ){ return; }
		
		// バッジのチェック
		BattleManagerObject.CheckBootPartnerBadge();
		
		// Requests are handled before the state update, so a hit replaces the current state in the
		// same frame; UpdatePosition runs after physics so drawing uses the final position.
		UpdateRequest();
		State.Update();
		UpdateStatus();
		UpdateSynchroState();
		UpdatePhysics();
		UpdateAbilityRegen();
		UpdateAbilityInvincible();
		UpdateSEFrame();
		UpdatePosition();
		UpdateDrawSet();
	}
	
	/// <summary>
	/// ヒットストップフラグをオブジェクトに設定
	/// </summary>
	public override void SetHitStop( bool inIsHitStop )
	{
		// Pauses or resumes the character animation and every sword effect together; when the
		// manager is stopped, the material's shader goes back to BaseShader.
		base.SetHitStop( inIsHitStop );
		if( inIsHitStop ){
			NekuSprite.Sprite.SuperPauseAnim();
		}else{
			NekuSprite.Sprite.SuperUnpauseAnim();
		}
		foreach( SwordEffect item in mSwordEffectList )
		{
			item.SetHitStop( inIsHitStop );
		}
		if( BattleManagerObject.IsStop ){
			TempMaterial.shader = BaseShader;
		}
	}
	
	/// <summary>
	/// 演出モードへとオブジェクトを変更
	/// </summary>
	public override void SpecialObject( bool inIsSpecial )
	{
		if( IsBatDisable ){ return; }
		// Entering a special scene removes all process tasks and hides the player; leaving clears
		// the hit-related flags and re-enables, which restarts Preparation through EnableObject.
		if( inIsSpecial ){
			ResetFlashSprite();
			BattleManagerObject.PsychicsTaskManager.DeleteAllTask();
			EnableObject( false, false );
		}else{
			DeleteFlag( eFlag.BLOW | eFlag.DEAD | eFlag.IGNORE | eFlag.SIDE | eFlag.PASTWALL );
			EnableObject( true, true );
		}
	}
	
	/// <summary>
	/// オブジェクトの有効状態を設定する
	/// </summary>
	public override void EnableObject( bool inIsEnable, bool inIsShow )
	{
		base.EnableObject( inIsEnable, inIsShow );
		NekuSprite.SetShow( inIsShow );
		// The marker and glow are hidden in both cases; UpdateDrawSet and UpdateAbilityInvincible
		// show them again when needed.
		mBecoun.SetShow( false );
		mBecoun.SetActive( false );
		SynchroInvEffect.SetShow( false );
		SynchroInvEffect.SetActive( false );
		if( inIsEnable ){
			State.SetState("Preparation");
		}
	}
	
	// 表示状態を変更する
	public override void SetShow( bool inIsShow )
	{
		base.SetShow( inIsShow );
		
		//モーションは付け足しだけなのでここで設定する
		mBecoun.SetShow( false );
		mBecoun.SetActive( false );
		SynchroInvEffect.SetShow( false );
		SynchroInvEffect.SetActive( false );
	}
	
	/// <summary>
	/// タッチ処理禁止
	/// </summary>
	public void InitTouchEnable()
	{
		// The null check matters because mBattleTouch only exists after DoStart.
		if( mBattleTouch != null ){
			mBattleTouch.ResetTouchEnable();
		}
	}
	
	/// <summary>
	/// タッチ処理有効へ戻す
	/// </summary>
	public void RestoreTouchEnable()
	{
		if( mBattleTouch != null ){
			mBattleTouch.RestoreTouchEnable();
		}
	}
	
	/// <summary>
	/// バトル開始設定
	/// </summary>
	public void BattleInitPlayer( bool inIsFirstBattle )
	{
		// 攻撃力の調整
		BaseAttack = ParameterUtility.GetNekuBattleBaseParam( true );
		// Attack is the base value plus the ATK_UP amount.
		if( BattleAbility.GetBattleAbility.IsEnableAbilityNeku( AbilityParam.eExecuteType.ATK_UP ) ){
			BaseAttack += (int)BattleAbility.GetBattleAbility.GetAbilityParamNeku( AbilityParam.eExecuteType.ATK_UP );
		}
		
		// 防御力の加算
		BaseDefence = ParameterUtility.GetNekuBattleBaseParam( false );
		// Defence adds base values and DEF_UP for both the player and the partner, then halves
		// with integer division and floors at 0: 40 + 10 + 30 + 0 = 80 gives 40.
		if( BattleAbility.GetBattleAbility.IsEnableAbilityNeku( AbilityParam.eExecuteType.DEF_UP ) ){
			BaseDefence += (int)BattleAbility.GetBattleAbility.GetAbilityParamNeku( AbilityParam.eExecuteType.DEF_UP );
		}
		BaseDefence += ParameterUtility.GetPartnerBattleBaseParam( BattleManagerObject.BattlePartner, false );
		if( BattleAbility.GetBattleAbility.IsEnableAbilityPartner( AbilityParam.eExecuteType.DEF_UP ) ){
			BaseDefence += (int)BattleAbility.GetBattleAbility.GetAbilityParamPartner( AbilityParam.eExecuteType.DEF_UP );
		}
		
		// パートナーの防御力は防御力に含める
		BaseDefence /= 2;
		if( BaseDefence < 0 ){ BaseDefence = 0; }
		
		// バッジ効果
		ReviseMove = 100;
		// HEAVY_MOVE lowers ReviseMove to 30, which also blocks Slide in Move.
		if( BattleManagerObject.AbilityManager.IsEnableAbility( AbilityParam.eExecuteType.HEAVY_MOVE ) ){
			ReviseMove = 30;
		}
		if( BattleManagerObject.AbilityManager.IsEnableAbility( AbilityParam.eExecuteType.ESCAPE_OK ) ){
			BattleParam.SetBattleFlag( BattleParam.eBattleFlag.FREE_ESCAPE );
		}
		
		BattlePrize.BattleLuck = BattleParam.GetBattleParam.Luck;
		if( BattleManagerObject.AbilityManager.IsEnableAbility( AbilityParam.eExecuteType.LUCK_UP ) ){
			BattlePrize.BattleLuck += (int)BattleManagerObject.AbilityManager.GetAbilityParam( AbilityParam.eExecuteType.LUCK_UP );
		}
		BattlePrize.PartnerBouns = 0;
		if( BattleManagerObject.AbilityManager.IsEnableAbilityPartner( AbilityParam.eExecuteType.DROPBOUNS ) ){
			BattlePrize.PartnerBouns = (int)BattleManagerObject.AbilityManager.GetAbilityParamPartner( AbilityParam.eExecuteType.DROPBOUNS );
		}
		
		BattlePrize.SpecialBouns = 0f;

		// HP is reset only on the first battle. MORTAL_START on the player sets a quarter; on the
		// partner it sets a quarter, or 1 when HP is already a quarter. With MaxHP 400: one source
		// gives 100, both give 1.
		if( inIsFirstBattle ){
			HP = MaxHP = GetCalcMaxHP();
			if( BattleManagerObject.AbilityManager.IsEnableAbilityNeku( AbilityParam.eExecuteType.MORTAL_START )){
				HP = MaxHP/4;
			}
			if( BattleManagerObject.AbilityManager.IsEnableAbilityPartner( AbilityParam.eExecuteType.MORTAL_START )){
				if(HP == MaxHP/4){
					HP = 1;
				}else{
					HP = MaxHP/4;
				}
			}
		}
		
		// 当たり初期化
		CollisionInfo = BattleManagerObject.CollisionManager.EntryCollision
			( BattleCollision.eCollisionType.PLAYER, 12f, 48f );
		// A fresh collision entry is registered with the manager and enabled for each battle.
		CollisionInfo.EnabelCollision();
		
		// Every battle starts facing left, on the ground, at (480, 320).
		Dir = eBattleObjectDir.LEFT;
		
		// 待機状態
		mIdleState = eIdleState.NONE;
		
		// スクリーン座標
		ScreenPosition = new Vector2( 480f, 320f );
		ZOffset = 0f;
		
		// フラグチェック
		ClearFlag();
		
		// SE
		SEAttackFrame = 0f;
		SEDamageFrame = 0f;
		
		// 状態異常処理
		ClearStatusAilments();
		
		// 直移動
		IsDirectMove = false;
		
		// タッチ
		mIsBecounDraw = false;
		mBecoun.SetShow( false );
		mBecoun.SetActive( false );
		SynchroInvEffect.SetShow( false );
		SynchroInvEffect.SetActive( false );
		
		UpdateDrawSetCallBack = null;
		
		// DrawPosition is seeded, then position and drawing are updated at once so the sprite
		// appears in place on the first frame.
		DrawPosition = ScreenPosition;
		UpdatePosition();
		UpdateDrawSet();
		
		SynchroStateFrame = 0f;
		SynchroCounter = 0;
		SynchroCalcAddFrame = 0f;
		
		// タッチ表示初期化
		mBattleTouch.IsEnable = true;
		TouchDrawTask touchTask = new TouchDrawTask( mBattleTouch );
		BattleManagerObject.BattleTaskManager.AddTask( touchTask );
		ClickDrawTask clickTask = new ClickDrawTask( mBattleTouch );
		BattleManagerObject.BattleTaskManager.AddTask( clickTask );
		SlashDrawTask slashTask = new SlashDrawTask( mBattleTouch );
		BattleManagerObject.BattleTaskManager.AddTask( slashTask );
		
		IsDisable = false;
		
		DeleteFlag( eFlag.IGNORE );
		
		IsBind = false;
		
		IsBatDisable = false;

		IsDogFight = false;		
		// The dog-fight flag is set only for this enemy set, and its shadow is released and set to
		// null.
		if( BattleManagerObject.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_02_01 ){
			IsDogFight = true;
			Shadow.ReleaseShadow();
			Shadow = null;
		}
		
		State.SetState("Preparation");
	}
	
	private float RegenFrame	{ get; set; }
	private void UpdateAbilityRegen()
	{
		// Regen pauses during preparation and post-processing.
		if( BattleManagerObject.IsPreparation 
			|| BattleManagerObject.IsPostProcessing ){
			return;
		}
		
		if( !BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.REGENE ) ){
			return;
		}
		
		RegenFrame += Time.deltaTime;
		// After more than 5 seconds it heals MaxHP times the REGENE percent, truncated: MaxHP 250
		// at 4 gives 10. A negative result becomes 1, and the timer restarts from 0.
		if( RegenFrame > 5f ){
			RegenFrame = 0f;
			int recoverValue = (int)((float)MaxHP*BattleAbility.GetBattleAbility.GetAbilityParam( AbilityParam.eExecuteType.REGENE )/100f);
			if( recoverValue < 0 ){
				recoverValue = 1;
			}
			BattleManagerObject.GainPlayerHP( recoverValue );
			PopNumberTask.EntryPlayerRecovery( this, recoverValue );
		}
	}
	
	private void UpdateAbilityInvincible()
	{
		BattleParam param = BattleParam.GetBattleParam;
		// Does nothing unless the battle's IsBadgeInvincibleFive is set.
		if( !param.IsBadgeInvincibleFive ){
			return;
		}
		
		// シンクロ状態のチェック
		if( SynchroStateFrame <= 0f ){
			if( SynchroInvEffect.IsShow() ){
				SynchroInvEffect.Hide( true );
				SynchroInvEffect.SetActive( false );
			}
			return;
		}
		
		BattleAbility ability = BattleAbility.GetBattleAbility;
		bool isEnable = false;
		
		// Needs all five synchro-invincible abilities at once.
		if( ability.IsEnableAbility( AbilityParam.eExecuteType.SYNCHRO_INVINCIBLE_A ) 
			&& ability.IsEnableAbility( AbilityParam.eExecuteType.SYNCHRO_INVINCIBLE_B ) 
			&& ability.IsEnableAbility( AbilityParam.eExecuteType.SYNCHRO_INVINCIBLE_C ) 
			&& ability.IsEnableAbility( AbilityParam.eExecuteType.SYNCHRO_INVINCIBLE_D ) 
			&& ability.IsEnableAbility( AbilityParam.eExecuteType.SYNCHRO_INVINCIBLE_E ) ){
			isEnable = true;
		}
		
		if( isEnable ){
			// 演出表示
			if( !SynchroInvEffect.IsShow() ){
				SynchroInvEffect.SetActive( true );
				SynchroInvEffect.SetShow( true );
				SynchroInvEffect.PlayAnimation( (int)AnimSprite.eAnimID.PC0_GLOW_0, true );
			}
			
			// 表示座標更新
			Vector2 touchPosition = ScreenPosition;
			// The glow sits at the marker offset of (0, -96) from the player, raised by ZOffset.
			touchPosition += MarkOffset;
			touchPosition.y -= ZOffset;
			
			SynchroInvEffect.Position = CalcCamera.ScreenToGlobal( touchPosition, SynchroInvEffect.Priority );
			
			// Tops up InvalidFrame to 1 whenever it has run out, so it stays positive while the
			// synchro lasts.
			if( InvalidFrame <= 0f ){
				InvalidFrame = 1f;
			}
		}
	}
	
	private bool[] IsFootPlay	{ get; set; }
	private float SEAttackFrame	{ get; set; }
	private float SEDamageFrame	{ get; set; }
	/// <summary>
	/// Both cooldowns stop at exactly 0, because the voice setters only play when the value equals
	/// 0.
	/// </summary>
	private void UpdateSEFrame()
	{
		if( SEAttackFrame > 0f )
		{
			SEAttackFrame -= Time.deltaTime;
			if( SEAttackFrame < 0f )
			{
				SEAttackFrame = 0f;
			}
		}
		
		if( SEDamageFrame > 0f )
		{
			SEDamageFrame -= Time.deltaTime;
			if( SEDamageFrame < 0f )
			{
				SEDamageFrame = 0f;
			}
		}
		
	}
	public void SetAttackVoice( bool inIsFinsh )
	{
		// Finishing voices always play; other attack voices play at most once per 0.75 s.
		if( inIsFinsh ){
			PlayAttackVoice( true );
		}else{
			if( SEAttackFrame > 0f ){
				return;
			}
			if( SEAttackFrame == 0f ){
				PlayAttackVoice( false );
				SEAttackFrame = cIdleAttackVoice;
			}
		}
	}
	
	public void SetDamageVoice( bool inIsBlow )
	{
		// Blow voices always play; other damage voices play at most once per 0.75 s.
		if( inIsBlow ){
			PlayDamageVoice( true );
		}else{
			if( SEDamageFrame > 0f ){
				return;
			}
			if( SEDamageFrame == 0f ){
				PlayDamageVoice( false );
				SEDamageFrame = cIdleDamageVoice; 
			}
		}
	}

	/// <summary>
	/// フィールドからの退場時アクション
	/// </summary>
	public void TelePortFieldOut()
	{
		// The warp effect is placed at the drawn position before ZOffset is reset to 0.
		Vector2 position = ScreenPosition;
		position.y -= ZOffset;
		
		float rotate = 0f;
		if( Dir == eBattleObjectDir.RIGHT ){
			rotate = 180f;
		}
		
		BattleEffectObject.EntryEffect( BattleEffectManager.eEffectType.WARPIN, position, 47f, rotate );

		// リセット系
		State.SetState("Preparation");
		BattleManagerObject.PsychicsTaskManager.DeleteAllTask();
		ZOffset = 0f;
		EnableObject( false, false );
		SetFlag( eFlag.IGNORE );
	}

	/// <summary>
	/// フィールドからの復帰時アクション
	/// </summary>
	public void TelePortFieldIn( Vector2 inScreenPosition )
	{
		// The position is set first so the warp effect appears at the arrival point; re-enabling
		// restarts Preparation.
		ScreenPosition = inScreenPosition;
		Vector2 position = ScreenPosition;
		position.y -= ZOffset;
		
		float rotate = 0f;
		if( Dir == eBattleObjectDir.RIGHT ){
			rotate = 180f;
		}
		
		BattleEffectObject.EntryEffect( BattleEffectManager.eEffectType.WARPOUT, position, 47f, rotate );
 
		EnableObject( true, true );
		DeleteFlag( eFlag.IGNORE );
		Shadow.SetShow( true );		
	}
	
	/// <summary>
	/// フィールドからの退場ができるかチェックを行う
	/// </summary>
	public bool IsFieldTeleportCheck()
	{
		// Leaving the field is refused while blown, dead, ignored or using a skill.
		if( IsFlag(eFlag.BLOW | eFlag.DEAD | eFlag.IGNORE) ){
			return false;
		}
		
		if( IsUsePsychics ){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// バトル終了時の設定
	/// </summary>
	public void SetBattleEnd()
	{
		//終了した時には指定を行わない
		SetFlag( eFlag.IGNORE );
	}

	/// <summary>
	/// レベル、バッジ値を足したMAXHPを計算する
	/// </summary>
	public int GetCalcMaxHP()
	{
		// The local MaxHP hides the property, so this only computes the value: base HP for the
		// partner and level, plus HP_UP.
		PlayerParam.ePartnerType partnerType = BattleManagerObject.GetBattlePartner();
		int MaxHP = ParameterUtility.GetNekuBaseHP( partnerType, BattleManagerObject.Param.LevelNow );
		if( BattleManagerObject.AbilityManager.IsEnableAbility( AbilityParam.eExecuteType.HP_UP ) ){
			MaxHP += (int)BattleManagerObject.AbilityManager.GetAbilityParam( AbilityParam.eExecuteType.HP_UP );
		}
		return MaxHP;
	}
	
	/// <summary>
	/// ネクのレベルアップ処理を行う
	/// </summary>
	public void SetLevelUP()
	{
		// A dead player does not level up; otherwise HP refills to the new maximum and the LEVELUP
		// request is picked up by UpdateRequest on the next Update.
		if( IsFlag( eFlag.DEAD ) ){
			return;
		}
		
		HP = MaxHP = GetCalcMaxHP();
		
		DeleteFlag( eFlag.DAMAGE | eFlag.BLOW | eFlag.PASTWALL );
		InertiaVector = Vector2.zero;
		SetFlag( eFlag.IGNORE );
		
		SetRequest( eRequestType.LEVELUP );
	}
	
	//********************
	// シンクロ処理
	//********************
	public float SynchroStateFrame	{ get; set; }
	public int SynchroCounter		{ get; set; }
	
	private void UpdateSynchroState()
	{
		// When the window runs out, the counter returns to 0.
		if( SynchroStateFrame > 0f ){
			SynchroStateFrame -= Time.deltaTime;
			if( SynchroStateFrame <= 0f ){
				SynchroStateFrame = 0f;
				SynchroCounter = 0;
			}
		}
	}
	
	public int AddSyncCounter()
	{
		// Each call reopens the window at 1 s plus the bonus.
		SynchroStateFrame = cSynchroBaseFrame + SynchroCalcAddFrame;
		
		int firstCounter = 0;
		// The count rises by one; a value above 100 is set to 99, so 100 becomes 101 and then 99.
		SynchroCounter ++;
		if( SynchroCounter > 100 ){
			SynchroCounter = 99;
		}

		firstCounter = SynchroCounter;
		
		return firstCounter;
	}
	
	public float	SynchroCalcAddFrame	{ get; set; }
	private void UpdateAddSynchroFrame()
	{
		SynchroCalcAddFrame = 0f;
		if( BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.SYNCHRO_FRAME ) ){
			// The bonus is divided by 60: a parameter of 30 adds 0.5 s, giving a 1.5 s window.
			SynchroCalcAddFrame = BattleAbility.GetBattleAbility.GetAbilityParam( AbilityParam.eExecuteType.SYNCHRO_FRAME )/60f;
		}
	}
	
	//***********************
	// フィールド直接動作用処理
	//***********************
	/// <summary>
	/// 直動作吹っ飛び用フラグ処理
	/// </summary>
	/// <param name="inIsBindDirect">直動作フラグ</param>
	public void Boss05BindDirect( bool inIsBindDirect )
	{
		// Binding saves ReviseMove, then sets it to 0 so Move cannot walk or slide, and turns on
		// direct movement with collision off; releasing clears the hit flags and restores
		// collision only when direct movement was on.
		if( inIsBindDirect ){
			ResetFlashSprite();
			PrevReviseMove = ReviseMove;
			ReviseMove = 0;
			CollisionInfo.DisableCollision();
			IsDirectMove = true;
			IsBind = true;
		}else{
			DeleteFlag( eFlag.PASTWALL | eFlag.DAMAGE | eFlag.BLOW | eFlag.IGNORE );
			if( IsDirectMove ){
				IsDirectMove = false;
				CollisionInfo.EnabelCollision();
			}
		}
	}

	/// <summary>
	/// フィールド地上復帰時に指定する
	/// </summary>
	public void Boss05ToUnder()
	{
		// Puts the player back at the field centre on the ground; Blow and Damage are left to
		// finish on their own.
		ScreenPosition = new Vector2( 480f, 320f );
		ZOffset = 0;
		
		string stateName = State.GetStateName();
		if( (stateName != "Blow") && (stateName != "Damage") ){
			State.SetState("Preparation");
			
		}
	}
	
	/// <summary>
	/// 直動作で描画設定を切る
	/// </summary>
	/// <param name="inIsDisable">True,切る</param>
	public void Boss00DisableDirect( bool inIsDisable )
	{
		// Disabling sets a null state so no state function runs, and IsBatDisable blocks
		// SpecialObject from re-enabling the player.
		EnableObject( !inIsDisable, !inIsDisable );
		
		if( inIsDisable ){
			ResetFlashSprite();
			State.SetState(null);
			IsBatDisable = true;
		}else{
			IsBatDisable = false;
			DeleteFlag( eFlag.PASTWALL | eFlag.DAMAGE | eFlag.BLOW | eFlag.IGNORE );
			State.SetState("Preparation");
		}
	}
	
	/// <summary>
	/// ボス６のつばぜり合い中 TRUEで隠し
	/// </summary>
	public void Boss06SwordBomb( bool inIsDisable )
	{
		// Disabling uses IsDisable, so Update stops after input handling; restoring clears the hit
		// flags and restarts Preparation.
		if( inIsDisable ){
			ResetFlashSprite();
			IsDisable = true;
			SetShow( false );
		}else{
			DeleteFlag( eFlag.PASTWALL | eFlag.DAMAGE | eFlag.BLOW );
			IsDisable = false;
			SetShow( true );
			State.SetState("Preparation");
		}
	}
	
	/// <summary>
	/// ボス6のすれ違い真横状態 TRUEで隠し
	/// </summary>
	public void Boss06Special( bool inIsFinish )
	{
		// Both branches restart Preparation; only visibility and IsDisable differ.
		if( inIsFinish ){
			IsDisable = true;
			SetShow( false );
			State.SetState("Preparation");
		}else{
			IsDisable = false;
			SetShow( true );
			DeleteFlag( eFlag.PASTWALL | eFlag.DAMAGE | eFlag.BLOW | eFlag.IGNORE );
			State.SetState("Preparation");
		}
	}
	
	public void PlayDamageVoice( bool inIsBlow )
	{
		SoundManager.eStreamLabel[][] tableVoiceN = new SoundManager.eStreamLabel[][]{
			new SoundManager.eStreamLabel[]{	SoundManager.eStreamLabel.STRM_neku_btl_dmg_L01,
												SoundManager.eStreamLabel.STRM_neku_btl_dmg_L02
			},
			new SoundManager.eStreamLabel[]{	SoundManager.eStreamLabel.STRM_neku_btl_dmg01,
												SoundManager.eStreamLabel.STRM_neku_btl_dmg02,
												SoundManager.eStreamLabel.STRM_neku_btl_dmg03
			},
		};
		
		// Random.Range with ints excludes the upper bound, so 0..1 picks from the two blow voices
		// and 0..2 from the three hit voices.
		if( inIsBlow ){
			BattleUtility.BattlePlayVoiceNeku( 
				tableVoiceN[0][Random.Range(0,2)], false );
		}else{
			BattleUtility.BattlePlayVoiceNeku( 
				tableVoiceN[1][Random.Range(0,3)], false );
		}
	}
	
	public void PlayAttackVoice( bool inIsFinish )
	{
		SoundManager.eStreamLabel[][] tableVoiceN = new SoundManager.eStreamLabel[][]{
			new SoundManager.eStreamLabel[]{	SoundManager.eStreamLabel.STRM_neku_btl_fb01,
												SoundManager.eStreamLabel.STRM_neku_btl_fb02,
												SoundManager.eStreamLabel.STRM_neku_btl_fb03,
												SoundManager.eStreamLabel.STRM_neku_btl_fb04,
												SoundManager.eStreamLabel.STRM_neku_btl_fb05,
												SoundManager.eStreamLabel.STRM_neku_btl_fb06,
												SoundManager.eStreamLabel.STRM_neku_btl_fb07,
												SoundManager.eStreamLabel.STRM_neku_btl_fb08,
												SoundManager.eStreamLabel.STRM_neku_btl_fb09,
			},
			new SoundManager.eStreamLabel[]{	SoundManager.eStreamLabel.STRM_neku_btl_atc01,
												SoundManager.eStreamLabel.STRM_neku_btl_atc02,
												SoundManager.eStreamLabel.STRM_neku_btl_atc03,
												SoundManager.eStreamLabel.STRM_neku_btl_atc04,
												SoundManager.eStreamLabel.STRM_neku_btl_atc05,
												SoundManager.eStreamLabel.STRM_neku_btl_atc06,
												SoundManager.eStreamLabel.STRM_neku_btl_atc07,
												SoundManager.eStreamLabel.STRM_neku_btl_atc08, 
			},
		};
		
		// Ranges 0..8 and 0..7 match the nine finishing and eight normal attack voices; changing a
		// row's length means changing its bound too.
		if( inIsFinish ){
			BattleUtility.BattlePlayVoiceNeku( 
				tableVoiceN[0][Random.Range(0,9)], false );
		}else{
			BattleUtility.BattlePlayVoiceNeku( 
				tableVoiceN[1][Random.Range(0,8)], false );
		}
	}
}
