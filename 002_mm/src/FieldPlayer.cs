/*
 * Drives the player character on the field using a body sprite and a second sprite from the same
 * prefab that plays a shadow animation; both are placed and scaled from the shared field
 * parameters' PlayerPos. A StateFuncs machine passes straight from Setup to Ready. An outside
 * caller then waits for IsSetupEnd and calls DoStart, which places the sprites and enters Wait.
 * Wait switches to Run when FieldPlayerCol reports movement, and Run falls back to Wait when it
 * does not. While moving, the angle of CharaVec selects a run animation and a mirror flag, CalcDir
 * writes the resulting facing into PlayerDir, and S_SeFoot plays footsteps based on the animation
 * frame.
 */
using UnityEngine;

public class FieldPlayer : MonoBehaviour {
	/// <summary>
	/// Values are cast to int and passed to PlayAnim, and S_SeFoot and IsWaitAnim compare ranges,
	/// so the order of these members matters: IDLE first, then the RUN group, then the WAIT group.
	/// </summary>
	private enum eAnim {
		IDLE_1 = 0,
		IDLE_2,

		RUN_BACK,
		RUN_BACK_TILT,
		RUN_FRONT,
		RUN_FRONT_TILT,
		RUN_SIDE,

		WAIT_BACK,
		WAIT_BACK_TILT,
		WAIT_FRONT,
		WAIT_FRONT_TILT,
		WAIT_SIDE
	};
	
	public const float		cShadowScale	= 1.0f;
	/// <summary>
	/// Base speeds chosen by S_SetPlayerSpeed: CE002_SPEED when FldMap is 1 and NORMAL_SPEED
	/// otherwise.
	/// </summary>
	private const float		NORMAL_SPEED	= 4.8299994f;	//!< 通常フィールドの速さ
	private const float		CE002_SPEED		= 4.14f;	//!< 寒冷地フィールドの速さ

	private StateFuncs		mStateFunc;

	private PackedSprite	mSprite;
	private PackedSprite	mShadowSprite;

	private	eAnim			mAnim;
	private bool			mIsLeft;
	/// <summary>
	/// -1 means the cursor has not been shown yet in this Wait. Once the timer is 0 or more it
	/// counts seconds toward the idle animation at 4.
	/// </summary>
	private float			mWaitTime;
	private	bool			mIsShadow	= false;
	private float			mSpeed;
	/// <summary>
	/// Flags for the two footsteps of one run cycle, at frames 2 and 6. Both are cleared when the
	/// frame returns to 1 or below.
	/// </summary>
	private bool[]			mIsFootPlay	= new bool[2]{ false, false };
	/// <summary>
	/// Handle returned by FieldTalkIcon.Entry, or -1 when no talk icon is shown.
	/// </summary>
	private int				mTalkIcon;

	// インスタンス
	private static FieldPlayer mFieldPlayer = null;
	public static FieldPlayer instance { get { return mFieldPlayer; } }

	/**
	 * @brief	プレイヤー速度取得
	 */
	public float GetSpeed()
	{
	  // The speed-up flag doubles the base speed only here; for example, 4.14 becomes 8.28.
	  // FieldPartner receives the undoubled value.
	  return( ( Global.GetFieldParam().isSpeedUp == true ) ? ( mSpeed * 2 ) : mSpeed );
	}

	/**
	 * @brief	出入操作ロック
	 */
	public bool isLock { get; set; }

	void Awake () {
		mFieldPlayer = this;

		// The state names registered here are the strings used by SetState and compared in
		// IsSetupEnd. The third argument is the init callback run on entry, and null means none.
		mStateFunc = new StateFuncs();
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Setup", State_Setup, State_Setup_Init ));
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Ready", State_Ready, null ));
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Wait",  State_Wait,  State_Wait_Init ));
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Run",   State_Run,   State_Run_Init ));
	}

	/**
	 * @brief	項目破棄
	 */
	public void Term()
	{
		if( mSprite != null ){
			Object.Destroy( mSprite.gameObject );
			mSprite = null;
		}
		if( mShadowSprite != null ){
			Object.Destroy( mShadowSprite.gameObject );
			mShadowSprite = null;
		}
	}

	// 初期化
	void Start () {
		// Both footstep flags start cleared so the first run cycle plays both sounds.
		mIsFootPlay[0]	= mIsFootPlay[1]	= false;

		isLock			= false;
		mSpeed			= NORMAL_SPEED;

		// スプライトの表示
		Vector3 pos		= new Vector3( -100, -700, -50 );
		// The z value becomes a draw priority derived from y. The shadow uses y+32 below, so the
		// two sprites sort apart.
		pos.z			= FieldPri.GetPriority( pos.y );
		mSprite			= PackedSprite.Instantiate( PackedSprite.LoadFromResource ( "Prefabs/Player/NEKU_Field" ),
													pos, Quaternion.identity ) as PackedSprite;

		// キャラは3Dなのでカメラ設定
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.Hide( false );
		// The sprite's own wait-down animation is played while mAnim is set to WAIT_FRONT; later
		// code plays animations by the eAnim value.
		mSprite.PlayAnim( (int)ANIME_ID.ANM_FIELD_WAIT_DOWN_ID );
		mAnim			= eAnim.WAIT_FRONT;
		// スケール設定
		Vector3 mapPos	= mSprite.transform.position;
		// Scale depends on the vertical map position, and the same scale times cShadowScale is
		// applied to the shadow.
		float	inScale	= FieldManager.instance.GetScale( mapPos.y );
		mSprite.transform.localScale = new Vector3(	inScale, inScale, 1 );


		// スプライトの表示
		mIsShadow		= false;
		pos.z			= FieldPri.GetPriority( pos.y + 32f );
		mShadowSprite	= PackedSprite.Instantiate( PackedSprite.LoadFromResource ( "Prefabs/Player/NEKU_Field" ),
													pos, Quaternion.identity ) as PackedSprite;

		// キャラは3Dなのでカメラ設定
		mShadowSprite.CalcCamera = CalcCamera.GetCamera;
		mShadowSprite.Hide( false );
		mShadowSprite.PlayAnim( (int)ANIME_ID.ANM_FIELD_RUN_SH_FRONT_ID );
		// スケール設定
		mShadowSprite.transform.localScale = new Vector3(	inScale * cShadowScale,
															inScale * cShadowScale, 1 );


		// 基本設定
		mIsLeft = true;		// 右
		// A zero timer here is replaced by -1 when the Wait state is entered.
		mWaitTime = 0f;

		// ステートの初期化
		mStateFunc.SetState( "Setup" );
	}

	// 更新
	void Update () 
	{
		mStateFunc.Update();
	}

	/**
	 * @brief	開始位置設定終了
	 */
	public bool IsSetupEnd()
	{
		// True once State_Setup has run for a frame, which is the signal that DoStart can be
		// called.
		return mStateFunc.GetStateName() == "Ready";
	}

	/**
	 * @brief	開始
	 */
	public void DoStart()
	{
		// 位置設定
		Vector3 mapPos = FieldManager.FieldToWorldPos( Global.GetFieldParam().PlayerPos,
											FieldPri.GetPriority( Global.GetFieldParam().PlayerPos.y ) );
		mSprite.transform.position	= mapPos;

		// スケール設定
		float	inScale				= FieldManager.instance.GetScale( Global.GetFieldParam().PlayerPos.y );
		mSprite.transform.localScale = new Vector3(	inScale, inScale, 1 );

		// 影スプライト
		Vector3 ShadowPos			= FieldManager.FieldToWorldPos	( Global.GetFieldParam().PlayerPos,
											FieldPri.GetPriority( Global.GetFieldParam().PlayerPos.y + 32f ) );
		mShadowSprite.transform.position	= ShadowPos;
		mShadowSprite.transform.localScale	= new Vector3(	inScale * cShadowScale,
															inScale * cShadowScale, 1 );
		// 影
		mIsShadow = FieldShadow.IsShadow( Global.GetFieldParam().PlayerPos );
		// The darkened color is indexed by the current map number and is applied only to the body
		// sprite.
		if( mIsShadow ){
			mSprite.SetColor( FieldShadow.DarkColor[Global.GetFieldParam().FldMap] );
		}
		else{
			mSprite.SetColor( Color.white );
		}

		// フィールドごとのプレイヤー速度を調整
		S_SetPlayerSpeed();

		// アニメ
		eAnim nextAnim = eAnim.WAIT_FRONT;
		// Each run animation maps to its matching wait animation. Every other value, including the
		// back and side wait animations, falls to WAIT_FRONT.
		switch( mAnim ){
		case eAnim.RUN_BACK:		nextAnim = eAnim.WAIT_BACK;			break;
		case eAnim.RUN_BACK_TILT:	nextAnim = eAnim.WAIT_BACK_TILT;	break;
		case eAnim.RUN_FRONT:		nextAnim = eAnim.WAIT_FRONT;		break;
		case eAnim.RUN_FRONT_TILT:	nextAnim = eAnim.WAIT_FRONT_TILT;	break;
		case eAnim.RUN_SIDE:		nextAnim = eAnim.WAIT_SIDE;			break;
		}
		mAnim = nextAnim;
		mSprite.PlayAnim( (int)nextAnim );

		// Any earlier icon handle is discarded without calling Leave.
		mTalkIcon = -1;

		// 待機へ移行
		mStateFunc.SetState( "Wait" );
	}

	/**
	 * @brief	開始位置まで移動中の処理
	 */
	private void State_Setup_Init()
	{

	}

	/**
	 * @brief	開始位置まで移動中の処理
	 */
	private void State_Setup()
	{
		// 開始：待機へ移行
		mStateFunc.SetState( "Ready" );
	}

	/**
	 * @brief	待機中の処理：初期化
	 */
	private void State_Ready()
	{
	}

	/**
	 * @brief	待機中の処理：初期化
	 */
	private void State_Wait_Init()
	{
		// 一定時間経過でアイドル化
		mWaitTime = -1f;
	}

	/**
	 * @brief	待機中の処理
	 */
	private void State_Wait()
	{
		// After the second idle animation finishes, it may show a talk icon and then settles into
		// IDLE_1. IDLE_1 stays until movement starts.
		if( mAnim == eAnim.IDLE_2 ) {
			if( mSprite.IsAnimating() == false ) {
				// The icon appears only if none is shown, partner talk returns a value other than
				// -1, and either the partner flag is off or the chapter is Secret.
				if( mTalkIcon == -1
				&&  FieldManager.Seq_Fld_GetPartnerTalk() != -1 ) {
					if( Global.GetFieldParam().GetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.PARTNER_ON ) == false
					||  PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Secret ) {
						// The icon sits 96 units times the depth scale plus 20 above the feet; at
						// scale 0.5 that is 68.
						float inHeadPos	= ( 96f * FieldManager.instance.GetScale( Global.GetFieldParam().PlayerPos.y ) ) + 20;
						mTalkIcon = FieldTalkIcon.instance.Entry( Global.GetFieldParam().PlayerPos, inHeadPos, FieldTalkIcon.TALKICON_ANM.TALK );
					}
				}
				mAnim = eAnim.IDLE_1;
				mSprite.PlayAnim( (int)mAnim );
			}
		}
		else if( mAnim != eAnim.IDLE_1 ){
			// 候補地表示
			if( ( FieldCursor.instance.IsTouch() == false )
			&&	( mWaitTime < 0f ) ){
				// On the first wait frame without a cursor touch, the cursor is shown, the idle
				// timer starts, and the run animation turns into its wait animation. While the
				// cursor is touched, the timer stays at -1.
				FieldCursor.instance.PlayerTouch();
				mWaitTime = 0f;

				eAnim nextAnim = eAnim.WAIT_FRONT;
				switch( mAnim ){
				case eAnim.RUN_BACK:		nextAnim = eAnim.WAIT_BACK;			break;
				case eAnim.RUN_BACK_TILT:	nextAnim = eAnim.WAIT_BACK_TILT;	break;
				case eAnim.RUN_FRONT:		nextAnim = eAnim.WAIT_FRONT;		break;
				case eAnim.RUN_FRONT_TILT:	nextAnim = eAnim.WAIT_FRONT_TILT;	break;
				case eAnim.RUN_SIDE:		nextAnim = eAnim.WAIT_SIDE;			break;
				}
				mAnim = nextAnim;
				mSprite.PlayAnim( (int)nextAnim );
			}
			// 一定時間経過でアイドル化
			if( mWaitTime >= 0f ){
				mWaitTime += Time.deltaTime;
			}
			// After 4 seconds of waiting, IDLE_2 plays. Because the outer check then fails, this
			// branch stops running.
			if( mWaitTime >= 4f ){
				mAnim = eAnim.IDLE_2;
				mSprite.PlayAnim( (int)mAnim );
			}
		}

		// 当たり判定チェック
		if( FieldPlayerCol.instance.IsMove() ){

			// 位置設定
			mSprite.transform.position = FieldManager.FieldToWorldPos( Global.GetFieldParam().PlayerPos,
											FieldPri.GetPriority( Global.GetFieldParam().PlayerPos.y ) );

			// 向きとアニメ
			Vector2 vecUp	= Vector2.up;
			// This is the angle between screen-up and the movement direction, from 0 to 180
			// degrees, rounded. Examples: (1,1) gives 45, which is RUN_BACK_TILT facing right;
			// (0,-1) gives 180, which is RUN_FRONT; (-1,0) gives 90, which is RUN_SIDE facing
			// left. A zero vector normalizes to zero, which gives 90.
			float ang		= (180f / Mathf.PI)
			 				* Mathf.Acos( Vector2.Dot( vecUp, Global.GetFieldParam().CharaVec.normalized ) );
			bool isLeft		= Global.GetFieldParam().CharaVec.x < 0f;
			ang				= Mathf.Round( ang );
			// アニメの設定
			FieldPlayer.eAnim anim = eAnim.RUN_FRONT;
			if( ang < 40f ) {
				anim = eAnim.RUN_BACK;
			} else if( ang < 80f ) {
				anim = eAnim.RUN_BACK_TILT;
			} else if( ang < 100f ) {
				anim = eAnim.RUN_SIDE;
			} else if( ang < 140f ) {
				anim = eAnim.RUN_FRONT_TILT;
			} else {
				anim = eAnim.RUN_FRONT;
			}
			// The animation restarts only on a change of animation or side, so continuing to move
			// the same way does not reset it.
			if( ( mAnim != anim )
			||	( isLeft != mIsLeft ) ){
				mAnim	= anim;
				mSprite.PlayAnim( (int)mAnim );
				mIsLeft = isLeft;
			}

			// 方向更新
			CalcDir();

			// 左右に反転
			mSprite.transform.eulerAngles = new Vector3( 0, mIsLeft ? 0f : 180f, 0f );

			// スケール設定
			float	inScale		= FieldManager.instance.GetScale( Global.GetFieldParam().PlayerPos.y );
			mSprite.transform.localScale = new Vector3(	inScale, inScale, 1 );

			// 影スプライト
			Vector3 ShadowPos	= FieldManager.FieldToWorldPos	( Global.GetFieldParam().PlayerPos,
											FieldPri.GetPriority( Global.GetFieldParam().PlayerPos.y + 32f ) );
			mShadowSprite.transform.position	= ShadowPos;
			mShadowSprite.transform.localScale	= new Vector3(	inScale * cShadowScale,
																inScale * cShadowScale, 1 );


			// 影
			bool isShadow	= FieldShadow.IsShadow( Global.GetFieldParam().PlayerPos );
			if( isShadow != mIsShadow ){
				mIsShadow 	= isShadow;
				if( mIsShadow ){
					mSprite.SetColor( FieldShadow.DarkColor[Global.GetFieldParam().FldMap] );
				}
				else{
					mSprite.SetColor( Color.white );
				}
			}

			// トーク
			if( mTalkIcon != -1 ) {
				FieldTalkIcon.instance.Leave( mTalkIcon );
				mTalkIcon	= -1;
			}

			// Any talk icon was removed just above. The Run state's init then clears the footstep
			// flags.
			mStateFunc.SetState( "Run" );
		}

		// FootSE
		S_SeFoot();
	}

	/**
	 * @brief	実行中の処理：初期化
	 */
	private void State_Run_Init()
	{
		// Clearing the flags makes the first run cycle play both footsteps from the start.
		mIsFootPlay[0] = mIsFootPlay[1] = false;
	}

	/**
	 * @brief	待機へ遷移
	 */
	public void ScanWait()
	{
		// Forces the cursor display and returns to Wait, which resets the idle timer to -1 through
		// State_Wait_Init.
		FieldCursor.instance.PlayerTouch();
		mStateFunc.SetState( "Wait" );
	}

	/**
	 * @brief	実行中の処理
	 */
	private void State_Run()
	{
		// While locked, nothing updates, including the movement check, so the player stays in Run
		// and frozen.
		if( isLock ) {
			return;
		}
		// FootSE
		S_SeFoot();

		// 当たり判定チェック
		if( FieldPlayerCol.instance.IsMove() == false ){

			// 処理できなかったのでもう一回
			mStateFunc.SetState( "Wait" );
			return;
		}

		// 位置設定
		mSprite.transform.position = FieldManager.FieldToWorldPos( Global.GetFieldParam().PlayerPos,
											FieldPri.GetPriority( Global.GetFieldParam().PlayerPos.y ) );

		// 向きとアニメ
		Vector2 vecUp	= Vector2.up;
		float ang		= (180f / Mathf.PI) * Mathf.Acos( Vector2.Dot( vecUp, Global.GetFieldParam().CharaVec.normalized ) );
		bool isLeft		= Global.GetFieldParam().CharaVec.x < 0f;
		ang				= Mathf.Round( ang );
		// アニメの設定
		FieldPlayer.eAnim anim = eAnim.RUN_FRONT;
		if( ang < 40f ) {
			anim = eAnim.RUN_BACK;
		} else if( ang < 80f ) {
			anim = eAnim.RUN_BACK_TILT;
		} else if( ang < 100f ) {
			anim = eAnim.RUN_SIDE;
		} else if( ang < 140f ) {
			anim = eAnim.RUN_FRONT_TILT;
		} else {
			anim = eAnim.RUN_FRONT;
		}
		if( ( mAnim != anim )
		||	( isLeft != mIsLeft ) ){
			mAnim	= anim;
			// 歩幅を変えないようにする
			AnimationInstance animInst = mSprite.GetCurAnim();
			// The new animation continues from the next frame so the stride stays in step; frame 3
			// resumes at 4, and frame 7 wraps to 1.
			int inComa	= animInst.GetCurPosition() + 1;
			if( inComa > 7 ) {
				inComa	-= 7;
			}
			mSprite.PlayAnim( (int)mAnim, inComa );
			mIsLeft = isLeft;
		}

		// 方向更新
		CalcDir();

		// 左右に反転
		mSprite.transform.eulerAngles = new Vector3( 0, mIsLeft ? 0f : 180f, 0f );

		// スケール設定
		float	inScale		= FieldManager.instance.GetScale( Global.GetFieldParam().PlayerPos.y );
		mSprite.transform.localScale = new Vector3(	inScale, inScale, 1 );

		// 影スプライト
		Vector3 ShadowPos	= FieldManager.FieldToWorldPos	( Global.GetFieldParam().PlayerPos,
										FieldPri.GetPriority( Global.GetFieldParam().PlayerPos.y + 32f ) );
		mShadowSprite.transform.position	= ShadowPos;
		mShadowSprite.transform.localScale	= new Vector3(	inScale * cShadowScale,
															inScale * cShadowScale, 1 );

		// 影
		bool isShadow	= FieldShadow.IsShadow( Global.GetFieldParam().PlayerPos );
		if( isShadow != mIsShadow ){
			mIsShadow 	= isShadow;
			if( mIsShadow ){
				mSprite.SetColor( FieldShadow.DarkColor[Global.GetFieldParam().FldMap] );
			}
			else{
				mSprite.SetColor( Color.white );
			}
		}
	}

	/**
	 * @brief	方向更新
	 */
	private void CalcDir()
	{
		// Starts from the stored direction so that idle animations leave it unchanged. Each back,
		// tilt, front and side animation, run or wait, maps to a direction mirrored by mIsLeft;
		// RUN_BACK always gives U.
		FieldMapJump.eDir dir = Global.GetFieldParam().PlayerDir;
		if( mIsLeft ){
			switch( mAnim ){
			case eAnim.RUN_BACK:		case eAnim.WAIT_BACK:		dir = FieldMapJump.eDir.U;	break;
			case eAnim.RUN_BACK_TILT:	case eAnim.WAIT_BACK_TILT:	dir = FieldMapJump.eDir.UL;	break;
			case eAnim.RUN_FRONT:		case eAnim.WAIT_FRONT:		dir = FieldMapJump.eDir.D;	break;
			case eAnim.RUN_FRONT_TILT:	case eAnim.WAIT_FRONT_TILT:	dir = FieldMapJump.eDir.DL;	break;
			case eAnim.RUN_SIDE:		case eAnim.WAIT_SIDE:		dir = FieldMapJump.eDir.L;	break;
			}
		} else{
			switch( mAnim ){
			case eAnim.RUN_BACK:		case eAnim.WAIT_BACK:		dir = FieldMapJump.eDir.U;	break;
			case eAnim.RUN_BACK_TILT:	case eAnim.WAIT_BACK_TILT:	dir = FieldMapJump.eDir.UR;	break;
			case eAnim.RUN_FRONT:		case eAnim.WAIT_FRONT:		dir = FieldMapJump.eDir.D;	break;
			case eAnim.RUN_FRONT_TILT:	case eAnim.WAIT_FRONT_TILT:	dir = FieldMapJump.eDir.DR;	break;
			case eAnim.RUN_SIDE:		case eAnim.WAIT_SIDE:		dir = FieldMapJump.eDir.R;	break;
			}
		}
		Global.GetFieldParam().PlayerDir = dir;
	}

	/*
	 * @brief	フィールドごとのプレイヤー速度を調整
	 */
	public void S_SetPlayerSpeed()
	{
		// Sets the base speed from the map and passes it on so the partner moves at the same
		// speed.
		if( Global.GetFieldParam().FldMap == 1 ) {
			mSpeed	= CE002_SPEED;
		} else {
			mSpeed	= NORMAL_SPEED;
		}
		// パートナー移動速度
		FieldPartner.instance.SetSpeed( mSpeed );
	}

	/*
	 * @brief	プレイヤーが向いてる方向を返す関数
	 */
	public static FieldMapJump.eDir FLDPLAYER_getDir(float inAng)
	{
		// Converts an angle in degrees (0 is right, 90 is up, -90 is down) into one of eight
		// directions in sectors about 45 degrees wide. For example, -90 gives D, 22 gives UR, and
		// both -170 and 170 give L.
		FieldMapJump.eDir inResult;
		if( inAng < -158f ) {
			inResult	= FieldMapJump.eDir.L;
		} else if( inAng < -113f ) {
			inResult	= FieldMapJump.eDir.DL;
		} else if( inAng < -68f ) {
			inResult	= FieldMapJump.eDir.D;
		} else if( inAng < -23f ) {
			inResult	= FieldMapJump.eDir.DR;
		} else if( inAng < 22f ) {
			inResult	= FieldMapJump.eDir.R;
		} else if( inAng < 67f ) {
			inResult	= FieldMapJump.eDir.UR;
		} else if( inAng < 112f ) {
			inResult	= FieldMapJump.eDir.U;
		} else if( inAng < 157f ) {
			inResult	= FieldMapJump.eDir.UL;
		} else {
			inResult	= FieldMapJump.eDir.L;
		}

		return inResult;
	}

	public static Vector2	Seq_Fld_GetPlayerHeadScrPos()
	{
		// Returns the field point at the player's head, PlayerPos.y plus the scaled head height.
		return new Vector2( Global.GetFieldParam().PlayerPos.x, Global.GetFieldParam().PlayerPos.y + Seq_Fld_GetPlayerHeadPos() );
	}

	public static float		Seq_Fld_GetPlayerHeadPos()
	{
		// The head height is 96 units times the depth scale; a scale of 0.5 gives 48.
		float value = 96.0f;

		float inScale	= FieldManager.instance.GetScale( Global.GetFieldParam().PlayerPos.y );
		value *= inScale;
		return( value );
	}

	/**
	 * @brief	戦闘状態にする
	 */
    public void SetBattleIn()
	{
		// Only hides the sprites; the state machine keeps running.
		mSprite.Hide( true );
		mShadowSprite.Hide( true );
	}

	/**
	 * @brief	左右いずれの状態になっているか
	 */
	public bool IsFlip(){ return mIsLeft; }

	/**
	 * @brief	スプライト取得
	 */
	public PackedSprite GetSprite(){ return mSprite; }

	/**
	 * @brief	エレベーター待機
	 */
	public void WaitElevator()
	{
		// Matches the run-to-wait mapping in DoStart, then sets the lock, which only State_Run
		// reads.
		eAnim nextAnim = eAnim.WAIT_FRONT;
		switch( mAnim ){
		case eAnim.RUN_BACK:		nextAnim = eAnim.WAIT_BACK;			break;
		case eAnim.RUN_BACK_TILT:	nextAnim = eAnim.WAIT_BACK_TILT;	break;
		case eAnim.RUN_FRONT:		nextAnim = eAnim.WAIT_FRONT;		break;
		case eAnim.RUN_FRONT_TILT:	nextAnim = eAnim.WAIT_FRONT_TILT;	break;
		case eAnim.RUN_SIDE:		nextAnim = eAnim.WAIT_SIDE;			break;
		}
		mAnim = nextAnim;
		mSprite.PlayAnim( (int)nextAnim );

		// 操作ロック
		isLock = true;
	}

	/**
	 * @brief	足音
	 */
	private void S_SeFoot()
	{
		// Only RUN animations make footsteps; idle and wait animations return early.
		if( mAnim < eAnim.RUN_BACK
		||	mAnim > eAnim.RUN_SIDE ){
			return ;
		}
		AnimationInstance pAnim = mSprite.GetCurAnim();
		int comaNum				= pAnim.GetCurPosition();

		// The sequence is the first step at frame 2 or later, the second at frame 6 or later, then
		// a reset once the loop is back at frame 1 or below, so each step plays once per cycle.
		if( !mIsFootPlay[0] ){
			if( comaNum >= 2 ){
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_foot01,
										mSprite.transform.position );
				mIsFootPlay[0]	= true;
			}
		}
		else if( !mIsFootPlay[1] ){
			if( comaNum >= 6 ){
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_foot02,
										mSprite.transform.position );
				mIsFootPlay[1]	= true;
			}
		}
		else{
			if( comaNum <= 1 ){
				mIsFootPlay[0]	= mIsFootPlay[1] = false;
			}
		}
	}

	/**
	 * @brief	待機状態
	 */
	public bool IsWaitAnim()
	{
		// True for both idle animations and every WAIT animation; false for any RUN animation.
		if( mAnim <= eAnim.IDLE_2
		||	mAnim >= eAnim.WAIT_BACK ){
			return true;
		}
		return false;
	}

	public bool IsTalkTouch()
	{
		// A tap on the player counts only while a talk icon is shown.
		if( mTalkIcon == -1 ) {
			return( false );
		}
		return( S_isTouch() );
	}

	private bool S_isTouch()
	{
		// Half-width in field units of the tap area around the player.
		const float		inTouchScale	= 48f;
		Vector3 pos = Vector3.zero;

		// Only a mouse-button press is checked here; touch input is not read.
		if( Input.GetButtonDown( "Fire1" ) == false ){
			return false;
		}

		pos = Input.mousePosition;

		// The box height is 96 times the scale, plus 92; at scale 1 that is 188.
		float height = ( 96f * FieldManager.instance.GetScale( Global.GetFieldParam().PlayerPos.y ) ) + 72f + 20f;

		pos = Camera.main.ScreenToWorldPoint( pos );//!<ワールド座標変換
		Vector2 inCurPoint = FieldManager.WorldToFieldPos( pos );


		Vector2 inStdPoint = Global.GetFieldParam().PlayerPos;
		float inMinX = inStdPoint.x - inTouchScale;
		float inMaxX = inStdPoint.x + inTouchScale;
		// Despite the names, inMinY is the upper y limit (feet plus height) and inMaxY is the
		// lower one (the feet).
		float inMinY = inStdPoint.y + height;
		float inMaxY = inStdPoint.y;
		// With the player at (0,0) and scale 1, the point (10,100) hits, while (60,100) and
		// (10,200) miss.
		if( ( inCurPoint.x > inMinX ) && ( inCurPoint.x < inMaxX )
			&& ( inCurPoint.y < inMinY )  && ( inCurPoint.y > inMaxY ) ){
			return true;
		}

		return false;
	}
};
