/*
 * Drives a companion sprite that trails the field player. Awake registers named state functions
 * with a StateFuncs machine, and Start loads the partner prefab (chosen by chapter) twice: once as
 * the body and once playing its shadow animation. DoStart or setMapJumpPos must then seed the
 * position and pick a state. Each Update sets visibility, recomputes the destination point near
 * the player, and runs the current state: Wait shows a talk icon after idling, and Move walks
 * toward the destination, sliding along walls found by raycasts. The static instance is whichever
 * object ran Awake last.
 */
using UnityEngine;

public class FieldPartner : MonoBehaviour 
{
	/// <summary>
	/// Value 1 is the same animation index as eAnim.IDLE_MAIL.
	/// </summary>
	private const int ANM_ID_IDLE_NORMAL = 1;

	/// <summary>
	/// Values are passed straight to PlayAnim as animation indices. S_SeFoot depends on MOVE_BB
	/// through MOVE_LL staying contiguous.
	/// </summary>
	private enum eAnim : int {
		IDLE_TEL = 0,
		IDLE_MAIL,
		MOVE_BB,
		MOVE_BL,
		MOVE_FF,
		MOVE_FL,
		MOVE_LL,
		IDLE_BB,
		IDLE_BL,
		IDLE_FF,
		IDLE_FL,
		IDLE_LL,
		SHADOW,
		MAX,
	};

	private StateFuncs	mStateFunc;
	
	private PackedSprite		mSprite;
	private PackedSprite		mShadowSprite;
	private bool				mIsFlip;
	private eAnim				mAnim;
	/// <summary>
	/// Whole 60-per-second ticks derived from mFrame; 3.1 seconds gives 186.
	/// </summary>
	private int					mCnt;
	private float				mFrame;
	
	private Vector2				mPos;
	private Vector2				mDst;
	/// <summary>
	/// Previous destination; S_isMove compares it against mDst to detect a moving player.
	/// </summary>
	private Vector2				mOld;
	
	/// <summary>
	/// Set only in DoStart and setMapJumpPos. The first difference from the live player position
	/// latches mIsPlayerMove.
	/// </summary>
	private Vector2				mOldPlayerPos;             // フィールド移動前毎プレイヤー位置
	
	private FieldMapJump.eDir	mDir;                     // プレイヤー方向
	private bool				mIsMoveAnmInit;           // 移動アニメ初期化
	private float				mSpeed;                   // 歩く速さ
	/// <summary>
	/// Frames left before State_Wait may start a move. S_isMove reloads it to 16 while the
	/// destination is still.
	/// </summary>
	private int					mMoveWait;               // 移動待ち
	/// <summary>
	/// -1 means no icon; otherwise it holds the handle from FieldTalkIcon.Entry.
	/// </summary>
	private int					mTalkIcon;                 // 吹き出しアイコン
	
	private int					mFirstMoveCnt;           // 移動初期フレーム
	private bool				mIsFirstMove;             // 移動初期フレームがあけた
	private bool				mIsPlayerMove;            // プレーヤーが１回移動した
	
	/// <summary>
	/// Flags for the two footstep sounds of one walk cycle.
	/// </summary>
	private bool[]				mIsFootPlay = new bool[2];
	private bool				mIsShadow;
	
	/// <summary>
	/// Index into cPartnerPrefab, 1 to 3.
	/// </summary>
	private int					mPartner;
	
	private bool				mIsBattleIn;

	private static FieldPartner					mFieldPartner = null;
	public static FieldPartner instance
	{
		get
		{
			return mFieldPartner;
		}
	}
	
	/// <summary>
	/// Destroys both sprite objects and nulls the fields.
	/// </summary>
	public void Term()
	{
		if(mSprite!=null)
		{
			Destroy(mSprite.gameObject);
			mSprite = null;
		}
		
		if(mShadowSprite!=null)
		{
			Destroy(mShadowSprite.gameObject);
			mShadowSprite = null;
		}
	}
	
	// 起動
	void Awake()
	{
		mFieldPartner = this;
		
		// These names are the strings later passed to SetState. Each is paired with an optional
		// init delegate, which is null for Idle.
		mStateFunc = new StateFuncs();
		
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle",    new StateFuncs.dStateFunc(State_Idle),  null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Appear",  new StateFuncs.dStateFunc(State_Appear),new StateFuncs.dStateFunc(State_Appear_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Wait",    new StateFuncs.dStateFunc(State_Wait),  new StateFuncs.dStateFunc(State_Wait_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Move",    new StateFuncs.dStateFunc(State_Move),  new StateFuncs.dStateFunc(State_Move_Init)));
		
		mStateFunc.Add(new StateFuncs.StateFuncBase("BattleIn",    new StateFuncs.dStateFunc(State_BattleIn),  new StateFuncs.dStateFunc(State_BattleIn_Init)));
	}

	// 初期化
	void Start () 
	{
		mIsFootPlay[0] = false;
		mIsFootPlay[1] = false;
		
		mIsFlip = true;
		mCnt = 0;
		mFrame = 0.0f;
		
		mIsBattleIn = false;
		
		// The raw enum value indexes cPartnerPrefab, whose entry 0 is empty. Anything above 3
		// falls back to 1.
		mPartner = (int)Fld_Get_Chapter2partner();
		if(mPartner > 3)
		{
			// 取得できない場合は詩季に飛ばす
			mPartner = 1;
		}
		
		Vector3		dstPos = FieldManager.FieldToWorldPos(
												Global.GetFieldParam().PlayerPos,
												FieldPri.GetPriority(Global.GetFieldParam().PlayerPos.y));
		// プレイヤー
		mSprite = PackedSprite.Instantiate(
										PackedSprite.LoadFromResource(
										"Prefabs/Player/" + cPartnerPrefab[mPartner] ), 
										dstPos, 
										Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;
		// Kept hidden until Update checks S_isDisp.
		mSprite.Hide(true);
		mSprite.PlayAnim( (int)eAnim.IDLE_FF );
		mAnim = eAnim.IDLE_FF;
		
		// State_Move multiplies this by 60 × deltaTime × scale. At 60 fps and scale 1, that is
		// 4.83 units per frame.
		mSpeed = 4.8299994f;		// メートル/秒
		
		// 影
		mIsShadow = FieldShadow.IsShadow(dstPos);
		if(mIsShadow) {
			mSprite.SetColor( FieldShadow.DarkColor[ (int)Global.GetFieldParam().FldMap ] );
		}
		
		// 大きさ調整
		float	scale = FieldManager.instance.GetScale( Global.GetFieldParam().PlayerPos.y );
		mSprite.transform.localScale = new Vector3(scale,
								  				   scale,
								  				   1.0f);
		// When mIsFlip is true the yaw is 0; when false it is 180, which mirrors the sprite.
		mSprite.transform.eulerAngles = new Vector3(0.0f, mIsFlip ? 0.0f : 180.0f, 0.0f);
		
		mShadowSprite = PackedSprite.Instantiate(
										PackedSprite.LoadFromResource(
										"Prefabs/Player/" + cPartnerPrefab[mPartner]), 
										dstPos, 
										Quaternion.identity);
		mShadowSprite.CalcCamera = CalcCamera.GetCamera;
		mShadowSprite.Hide(true);
		// The same prefab plays its SHADOW animation to act as the drop shadow.
		mShadowSprite.PlayAnim((int)eAnim.SHADOW);
		
		mShadowSprite.transform.localScale = new Vector3(scale * 1.0f,
								  						 scale * 1.0f,
								  						 1.0f);
	}
	
	// 更新
	void Update () 
	{
		// 表示更新
		if(mIsBattleIn == false)
		{
			// バトルインしていたらやらない
			if(S_isDisp()){
				mSprite.Hide(false);
				mShadowSprite.Hide(false);
			}else{
				mSprite.Hide(true);
				mShadowSprite.Hide(true);
			}
		}
		
		// Once latched, mIsPlayerMove is not cleared here, only by DoStart or setMapJumpPos.
		if(mOldPlayerPos.x != Global.GetFieldParam().PlayerPos.x ||
		   mOldPlayerPos.y != Global.GetFieldParam().PlayerPos.y) {
			mIsPlayerMove = true;
		}
		
		// プレーヤーが移動したか？
		if(mIsPlayerMove) {
			// S_isMove counts mMoveWait down as a side effect. mOld takes the last destination
			// only once that wait runs out, and mDst is refreshed every frame either way.
			if(S_isMove()) {
				mOld = mDst;
			}
			mDst = S_GetDst();
		} else {
			// 1回もプレーヤーが動いてない
			if(mIsFirstMove == false) {
				// 移動初期フレーム処理
				if(mFirstMoveCnt != 0) {
					-- mFirstMoveCnt;
				}
				
				if(mFirstMoveCnt == 0) {
					// A zero wait lets State_Wait enter Move on its next run.
					mMoveWait = 0;
					
					mDst = S_GetInitDst();
				}
			} else {
				// 吹き出しアイコンを消す時間
				mMoveWait = 1;
			}
		}
		
		// StateMachine
		mStateFunc.Update();	
	}
	
	// パーティメンバーのプレハブのパス
	private static readonly string[] cPartnerPrefab ={
		"",
		"SHIKI_Field",
		"JOSHUA_Field",
		"BEAT_Field",
	};
	
	/// <summary>
	/// Resets tracking to the player's current spot and starts the Appear state; call it after
	/// Start. Direction values up to 4 set mIsFlip to true.
	/// </summary>
	public void DoStart()
	{
		mOldPlayerPos = Global.GetFieldParam().PlayerPos;
		mPos = Global.GetFieldParam().PlayerPos;
		mDst = mPos;
		mOld = mDst;
		mFirstMoveCnt = 8;
		mIsFirstMove = false;
		mIsPlayerMove = false;
		
		mTalkIcon = -1;
		
		if((int)Global.GetFieldParam().PlayerDir <= 4) {
			mIsFlip = true;
			mDir = Global.GetFieldParam().PlayerDir;
		}else {
			mIsFlip = false;
			mDir = Global.GetFieldParam().PlayerDir;
		}
		
		SetTransform();
		mStateFunc.SetState("Appear");
	}
	
	private void State_Idle()
	{
	}

	private void State_Appear_Init()
	{
		mCnt   = 0;
		mFrame = 0.0f;
	}
	
	// 出現
	private void State_Appear()
	{
		// Ticks once, then hands over to Wait on the first update.
		mFrame += Time.deltaTime;
		mCnt    = (int)(mFrame * 60.0f);
		
		mStateFunc.SetState("Wait");			
	}
	
	// 待機初期化
	private void State_Wait_Init()
	{
		mCnt   = 0;
		mFrame = 0.0f;
		
		S_idleAnmSet();
	}

	// 待機
	private void State_Wait()
	{
		// Starts following as soon as the wait has run out and player control is allowed, removing
		// any talk icon first.
		if(mMoveWait == 0 && FieldManager.instance.Seq_Fld_canMovePlayer()) {
			
			if(mTalkIcon != -1) {
				FieldTalkIcon.instance.Leave(mTalkIcon);
				mTalkIcon = -1;
			}
			
			mStateFunc.SetState("Move");	
			return;
		}
		
		mIsMoveAnmInit = true;
		// 186 ticks is about 3.1 seconds of idling before the icon and the idle animation appear.
		if(mCnt >= 3 * 62)
		{
			// にこにこ
			if(FieldManager.instance.Seq_Fld_canMovePlayer() && mTalkIcon == -1 && FieldManager.Seq_Fld_GetPartnerTalk() != -1 && S_isDisp()) {
				// The icon sits above the sprite; at scale 1 the height is 96 + 20 = 116.
				float h = 96 * FieldManager.instance.GetScale( mPos.y ) + 20;
				mTalkIcon = FieldTalkIcon.instance.Entry(mPos, h, FieldTalkIcon.TALKICON_ANM.TALK);
			}
			
			// The guard restarts the animation only once. Both branches play index 1.
			if( mAnim != eAnim.IDLE_MAIL )
			{
				if( mPartner == 1)
				{
					mSprite.PlayAnim( ANM_ID_IDLE_NORMAL );
				}else{
					mSprite.PlayAnim( ANM_ID_IDLE_NORMAL );
				}
				
				mAnim = eAnim.IDLE_MAIL;
			}
		}
		
		// Losing control or the partner talk removes the icon. When an icon was removed, the idle
		// timer also restarts, so the icon needs another 186 ticks to return.
		if(FieldManager.instance.Seq_Fld_canMovePlayer() == false ||
		   FieldManager.Seq_Fld_GetPartnerTalk() == -1)
		{
			if(mTalkIcon != -1) {
				FieldTalkIcon.instance.Leave(mTalkIcon);
				mTalkIcon = -1;
				
				mCnt = 0;
				mFrame = 0.0f;
			}
		}

		// Idle time only accrues while the player could move.
		if(FieldManager.instance.Seq_Fld_canMovePlayer())
		{
			mFrame += Time.deltaTime;
			mCnt    = (int)(mFrame * 60.0f);
		}
	}

	private void State_Move_Init()
	{
		mIsFootPlay[0] = false;
		mIsFootPlay[1] = false;
		
		mCnt   = 0;
		mFrame = 0.0f;
	}
	
	// 移動
	private void State_Move()
	{
		// 吹き出し中
		if(FieldManager.instance.Seq_Fld_IsFukidasi())
		{
			mStateFunc.SetState("Wait");			
			return;
		}

		// 移動中かどうかの判定
		if(FieldManager.instance.Seq_Fld_canMovePlayer()==false)
		{
			mStateFunc.SetState("Wait");			
			return;
		}

		// From here on, Update no longer uses the initial-destination countdown.
		mIsFirstMove = true;
		
		float   distX = mDst.x - mPos.x;
		float   distY = mDst.y - mPos.y;
		float   dist = Mathf.Sqrt(distX*distX + distY*distY);
		float   ang = Mathf.Atan2(distY, distX) * Mathf.Rad2Deg;
		
		float	scale = FieldManager.instance.GetScale( mPos.y );
		// Stop radius around the destination. At scale 1, walking halts 27 units away.
		float	diff = 27 * scale;
		
		float   speed = mSpeed * 60.0f * Time.deltaTime * scale;
		if(Global.GetFieldParam().isSpeedUp)
		{
			speed *= 2;
		}
		
		
		bool    isAnmInit = false;
		
		// The step is clamped so the partner lands exactly on the stop radius. For example, dist
		// 30 and speed 5 give 25 < 27, so speed becomes 3.
		if(dist >= diff)
		{
			if(dist - speed < diff)
			{
				speed = dist - diff;
			}
			
			// A step below one screen pixel counts as arrived.
			if(speed > CalcCamera.PixelSizeToWorldSize(1))
			{
				isAnmInit = true;
			}
		}
		
		// トランスフォーム設定
		if(isAnmInit) {
			FieldMapJump.eDir bkDir = mDir;
			mDir = FieldPlayer.FLDPLAYER_getDir(ang);
			
			// Leftward angles, beyond ±90°, set mIsFlip to true.
			if(ang>90.0f || ang < -90.0f)  	mIsFlip = true;
			else							mIsFlip = false;
			
			// On a clear path, FLDPLAYER_isHitWall advances mPos itself, possibly along a slid
			// angle. When blocked, the partner turns toward the player and waits.
			if(FLDPLAYER_isHitWall(ref mPos, ang, speed)) {
				S_GetToPlayerDir();
				
				mStateFunc.SetState("Wait");			
				SetTransform();
				return;
			}else{
				s_moveAnmSet(mDir != bkDir);
			}
			
			SetTransform();

		} else {

			// Arrived or nothing left to walk: face the player and idle.
			S_GetToPlayerDir();
			
			mStateFunc.SetState("Wait");			
		}
		
		S_SeFoot();
	}

	
	private void State_BattleIn_Init()
	{
		mCnt   = 0;
		mFrame = 0.0f;
	}
	
	private void State_BattleIn()
	{
	
	}
	
	/// 表示できるかどうか
	private bool S_isDisp()
	{
		// チャプター秘密は非表示
		if(PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Secret)
		{
			return false;
		}
		
		// フラグが立ってないときは非表示
		if(Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.PARTNER_ON) == false)
		{
			return false;
		}
		
		// その他非表示フラグが立っている
		if(FieldManager.instance.Seq_Fld_IsPlayerNoDisp())
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Maps the eight directions onto five walk animations; the left/right pairs share one
	/// animation and are told apart by mIsFlip.
	/// </summary>
	private void s_moveAnmSet(bool flipChange)
	{
		eAnim	anm = eAnim.MOVE_BB;
		
		switch(mDir)
		{
		case FieldMapJump.eDir.U:
			anm = eAnim.MOVE_BB;
			break;
		case FieldMapJump.eDir.UR:
		case FieldMapJump.eDir.UL:
			anm = eAnim.MOVE_BL;
			break;
			
		case FieldMapJump.eDir.R:
		case FieldMapJump.eDir.L:
			anm = eAnim.MOVE_LL;
			break;
			
		case FieldMapJump.eDir.DR:
		case FieldMapJump.eDir.DL:
			anm = eAnim.MOVE_FL;
			break;
			
		case FieldMapJump.eDir.D:
			anm = eAnim.MOVE_FF;
			break;
		}
		
		if(anm != mAnim)
		{
			AnimationInstance animInstance = mSprite.GetCurAnim();
			// The new walk continues four frames past the old one's position, wrapping by 31.
			// Position 30 becomes 34, then 3, which keeps the stride phase close.
			int curPos = animInstance.GetCurPosition() + 4;
			if(curPos > 31) curPos -= 31;

			mSprite.PlayAnim((int)anm, curPos);
		}
		
		mAnim = anm;
		
		if(mIsMoveAnmInit) {
			mIsMoveAnmInit = false;
		}
	}
	
	/// <summary>
	/// True only on the frame Fire1 is pressed inside a box 48 units left or right of the partner,
	/// reaching from its feet up 96 × scale + 92 (188 at scale 1).
	/// </summary>
	private bool S_isTouch()
	{
		if(UnityEngine.Input.GetButtonDown("Fire1") == false) return false;
		
		float	w = 48f;
		float	h = 96 * FieldManager.instance.GetScale( mPos.y ) + 72 + 20;
		Vector3	touch = Input.mousePosition;
		touch = Camera.main.ScreenToWorldPoint(touch);
		Vector2	pos = FieldManager.WorldToFieldPos( touch );
		
		float	posMinusX = mPos.x - w;
		float	posPlusX  = mPos.x + w;
		float	posPlusY  = mPos.y + h;
		float	posMinusY = mPos.y;
		
		if( posMinusX < pos.x && pos.x < posPlusX 
		&& posPlusY > pos.y && pos.y > posMinusY ) return true;
		
		return false;
	}
	
	/// パーティタイプをPartnerのインデックスに変換
	public static int PartnerTypeToIndex(PlayerParam.ePartnerType inType)
	{
		// Shiki, Joshua, Beat and MAX give 0 to 3; any other value gives 0.
		int idx = 0;
		switch(inType)
		{
		case PlayerParam.ePartnerType.Shiki:
			idx = 0;
			break;
			
		case PlayerParam.ePartnerType.Joshua:
			idx = 1;
			break;
			
		case PlayerParam.ePartnerType.Beat:
			idx = 2;
			break;
			
		case PlayerParam.ePartnerType.MAX:
			idx = 3;
			break;
		}
		
		return idx;
	}
	
	public static PlayerParam.ePartnerType	Fld_Get_Chapter2partner()
	{
		PlayerParam.ePartnerType			partner;
		
		// Chapters up to 6 give Shiki, up to 13 Joshua, up to 20 Beat, up to 28 Shiki, up to 35
		// Joshua, and above that Beat; chapter 15 gives Beat. Secret is tested after the first
		// three ranges, so it matches only when its value exceeds 20.
		if((int)PlayerParam.GetPlayerParam.ChapterID <= 6)
		{
			//  シキ
			partner = PlayerParam.ePartnerType.Shiki;
		}
		else if((int)PlayerParam.GetPlayerParam.ChapterID <= 13)
		{
			// ジョシュア
			partner = PlayerParam.ePartnerType.Joshua;
		}
		else if((int)PlayerParam.GetPlayerParam.ChapterID <= 20)
		{
			// ビート
			partner = PlayerParam.ePartnerType.Beat;
		}
		else if(PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Secret)
		{
			// 秘密　プレイヤー単体
			partner = PlayerParam.ePartnerType.MAX;
		}
		else if((int)PlayerParam.GetPlayerParam.ChapterID <= 28)
		{
			//  シキ
			partner = PlayerParam.ePartnerType.Shiki;
		}
		else if((int)PlayerParam.GetPlayerParam.ChapterID <= 35)
		{
			//  ジョシュア
			partner = PlayerParam.ePartnerType.Joshua;
		}
		else
		{
			//  ビート
			partner = PlayerParam.ePartnerType.Beat;
		}
		
		return partner;
	}
	
	/// true中身をさわるかどうか
	public bool IsTalkTouch()
	{
		// A touch counts only while the talk icon is shown.
		if(mTalkIcon == -1) return false;
		return S_isTouch();
	}
	
	/// 速度設定
	public void SetSpeed(float inSpeed)
	{
		mSpeed = inSpeed;
	}

	
	/// y座標取得
	public float GetPosY()
	{
		return mPos.y;
	}

	/// <summary>
	/// Does the same reset as DoStart but keeps mDir and the talk icon. Because mPos now equals the
	/// player position, S_GetToPlayerDir sees angle 0 and clears mIsFlip.
	/// </summary>
	public void setMapJumpPos()
	{
		mOldPlayerPos = Global.GetFieldParam().PlayerPos;
		mPos          = Global.GetFieldParam().PlayerPos;

		mDst          = mPos;
		mOld          = mDst;

		mFirstMoveCnt = 8;
		mIsFirstMove  = false;
		mIsPlayerMove = false;
		
		S_GetToPlayerDir();
		
		mStateFunc.SetState("Wait");			
	}
	
	//----------------------------------------------------
	
	private Vector2 S_GetDst()
	{
		Vector2		dstPos = Global.GetFieldParam().PlayerPos;
		
		float		diff = 96 * FieldManager.instance.GetScale( Global.GetFieldParam().PlayerPos.y );
		// One angle per player direction, indexed by its integer value, so the value must be 0 to
		// 7. Direction 2 maps to 180°, which moves the target 96 × scale along −x.
		int	[]	angs = {90, 135, 180, -135, -90, -45, 0, 45};
		int		ang;
		
		ang = angs[(int)Global.GetFieldParam().PlayerDir];
		
		dstPos.x += Mathf.Cos(Mathf.Deg2Rad * ang) * diff;
		dstPos.y += Mathf.Sin(Mathf.Deg2Rad * ang) * diff;
		
		return dstPos;
	}
	
	private Vector2 S_GetInitDst()
	{
		float		diff = 96 * FieldManager.instance.GetScale(Global.GetFieldParam().PlayerPos.y);
		
		// Tries eight angles in order and returns the first spot that is not blocked. The wall
		// test may slide the spot along a wall. If all eight are blocked, it returns the player's
		// own position.
		int	[]	angs = {-90, 90, -135, 135, -45, 45, 0, 180};
		for(int loop=0; loop<angs.Length; ++loop)
		{
			Vector2		dstPos = Global.GetFieldParam().PlayerPos;
			
			if(FLDPLAYER_isHitWall(ref dstPos, angs[loop], diff) == false) return dstPos;
		}
		return Global.GetFieldParam().PlayerPos;
	}
	
	/// <summary>
	/// True only after the destination has changed for 16 consecutive frames; from then on it stays
	/// true each frame that it keeps changing.
	/// </summary>
	private bool S_isMove()
	{
		if(mOld.x != mDst.x ||
		   mOld.y != mDst.y) {
			if(mMoveWait != 0) {
				-- mMoveWait;
			} else {
				return true;
			}
		} else {
			mMoveWait = 16;
		}
	
		return false;
	}
	
	/// <summary>
	/// Only sets mDir and mIsFlip; the sprite updates on the next SetTransform or animation set.
	/// </summary>
	private void S_GetToPlayerDir()
	{
		// プレヤーのほうへ
		float   distX = Global.GetFieldParam().PlayerPos.x - mPos.x;
		float   distY = Global.GetFieldParam().PlayerPos.y - mPos.y;
		float   ang = Mathf.Atan2(distY, distX) * Mathf.Rad2Deg;
		
		mDir = FieldPlayer.FLDPLAYER_getDir(ang);
		
		if(ang>90.0f || ang < -90.0f)  	mIsFlip = true;
		else							mIsFlip = false;
	}
	
	private void S_idleAnmSet()
	{
		// IDLE_FF is used for any direction the switch does not list.
		eAnim	anm = eAnim.IDLE_FF;
		
		switch(mDir)
		{
		case FieldMapJump.eDir.U:
			anm = eAnim.IDLE_BB;
			break;
		case FieldMapJump.eDir.UR:
		case FieldMapJump.eDir.UL:
			anm = eAnim.IDLE_BL;
			break;
			
		case FieldMapJump.eDir.R:
		case FieldMapJump.eDir.L:
			anm = eAnim.IDLE_LL;
			break;
			
		case FieldMapJump.eDir.DR:
		case FieldMapJump.eDir.DL:
			anm = eAnim.IDLE_FL;
			break;
			
		case FieldMapJump.eDir.D:
			anm = eAnim.IDLE_FF;
			break;
		}

		mSprite.PlayAnim((int)anm);
		mAnim = anm;
	}
	
	private bool FLDPLAYER_isHitWall(ref Vector2 pPos, float inAng, float inSpeed)
	{
		// Field y is mapped to world z, and both points are raised to height 50, so the ray runs
		// level in the xz plane.
		Vector3	src = FieldManager.FieldToWorldPos(pPos, 0);
		Vector3	dst = FieldManager.FieldToWorldPos(
												new Vector2(pPos.x + Mathf.Cos(Mathf.Deg2Rad * inAng) * inSpeed,
										    				pPos.y + Mathf.Sin(Mathf.Deg2Rad * inAng) * inSpeed),
						  								0);
		
		src.z = src.y;	src.y = 50;	// 上の方からに
		dst.z = dst.y;	dst.y = 50;	// 上の方からに
		
		dst -= src;	// 方向にしたいので
		
		float		rayLen = dst.magnitude;
		RaycastHit	hit;

		// Disabled partner collision skips the test, and hits on objects tagged "Player" are
		// ignored.
		if(Global.GetFieldParam().isEnablePartnerCollision &&
			Physics.Raycast(src, dst, out hit, rayLen)) {

			if(hit.collider.gameObject.tag != "Player") {

				Vector3	norm = hit.normal;
				Vector3	fwd = dst;
				
				norm.y = 0;	fwd.y  = 0;	// ベクトルのみなのでyを0にする
				
				norm = norm.normalized;
				fwd  = fwd.normalized;
				
				// The sign of the cross product's y picks the slide direction, 90° either side of
				// the wall normal. A normal at 0° with cls.y < −0.1 slides at 90°. A nearly
				// head-on hit, with |cls.y| ≤ 0.1, counts as blocked.
				Vector3	cls = Vector3.Cross(norm, fwd);	// 回転方向
				
				// 壁に対する垂直線の角度
				float	ang = Mathf.Atan2(norm.z, norm.x) * Mathf.Rad2Deg;
				
				if(cls.y < -0.1f) {
					inAng = ang + 90; if(inAng >= 360.0f) inAng -= 360.0f;
				} else
					if(cls.y > 0.1f) {
						inAng = ang - 90; if(inAng < 0f) inAng += 360.0f;
				} else {
					return true;
				}

				Vector2	chkDst = pPos;
				chkDst.x += Mathf.Cos(Mathf.Deg2Rad * inAng) * inSpeed;
				chkDst.y += Mathf.Sin(Mathf.Deg2Rad * inAng) * inSpeed;
				
				Vector3	chkBegin = FieldManager.FieldToWorldPos(chkDst, 0);
				chkBegin.z = chkBegin.y;	chkBegin.y = 1;	// 上の方からに
				
				Vector3	chkDirection = new Vector3(0, -2, 0);
				
				// The slid target must have ground under it, found by a ray cast downward from
				// height 1; without ground the move is blocked.
				if(!Physics.Raycast(chkBegin, chkDirection, out hit, 100)) {
					return true;
				}
			}
		}

		// Advances by the full step, along the original or slid angle.
		pPos.x += Mathf.Cos(Mathf.Deg2Rad * inAng) * inSpeed;
		pPos.y += Mathf.Sin(Mathf.Deg2Rad * inAng) * inSpeed;
		
		return false;
	}
	
	// 描画確定
	private void SetTransform()
	{
		Vector3		dstPos = FieldManager.FieldToWorldPos(
												mPos,
												FieldPri.GetPriority(mPos.y));
		
		mSprite.transform.position = dstPos;
		
		float		scale = FieldManager.instance.GetScale(mPos.y);
		
		mSprite.transform.localScale = new Vector3(scale,
					  							   scale,
					  							   1.0f);
		mSprite.transform.eulerAngles = new Vector3(0.0f, mIsFlip ? 0.0f : 180.0f, 0.0f);
		
		// The shadow's priority is computed from y + 32, so it sorts differently from the body at
		// the same spot.
		mShadowSprite.transform.position = FieldManager.FieldToWorldPos(
													 mPos,
													 FieldPri.GetPriority(mPos.y+32));
		
		mShadowSprite.transform.localScale = new Vector3(scale * 1.0f,
					  								     scale * 1.0f,
					  								     1.0f);

		// 影に入った、影に出た分岐
		bool	isShadow = FieldShadow.IsShadow(mPos);
		// The tint changes only when the shadow state flips, which avoids setting the color every
		// frame.
		if(isShadow != mIsShadow)
		{
			mIsShadow = isShadow;
			// 影に入った
			// 暗くする
			if(mIsShadow) {
				mSprite.SetColor( FieldShadow.DarkColor[ (int)Global.GetFieldParam().FldMap ] );
			}else{	// 影から出た
				// 明るくする
				mSprite.SetColor( Color.white );
			}
		}
	}
	
	/// <summary>
	/// Hides both sprites for good and returns the partner index, or −1 if the partner would not be
	/// displayed.
	/// </summary>
	public int SetBattleIn()
	{
		mSprite.Hide(true);
		mShadowSprite.Hide(true);
		
		mIsBattleIn = true;
		
		if(S_isDisp()){
			return mPartner;
		}else{
			return -1;
		}
	}
	
	public bool IsFlip()
	{
		return mIsFlip;
	}
	
	// sprite取得
	public PackedSprite		GetSprite()
	{
		return mSprite;
	}

	private void S_SeFoot()
	{
		// Only the walk animations, MOVE_BB through MOVE_LL, make footsteps.
		if(mAnim < eAnim.MOVE_BB || mAnim > eAnim.MOVE_LL)
		{
			return;
		}

		AnimationInstance curAnim = mSprite.GetCurAnim();
		int curPos = curAnim.GetCurPosition();
		// The first step plays at frame 8 and the second at frame 24. Both flags reset once the
		// loop returns to frame 4 or earlier, so each step sounds once per cycle.
		if(!mIsFootPlay[0])
		{
			if(curPos >= 8)
			{
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_foot01, mSprite.transform.position );
				mIsFootPlay[0] = true;
			}
		}
		else if(!mIsFootPlay[1])
		{
			if(curPos >= 24)
			{
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_foot02, mSprite.transform.position );
				mIsFootPlay[1] = true;
			}
		}
		else if(curPos <= 4)
		{
			mIsFootPlay[0] = mIsFootPlay[1] = false;
		}
	}
}
