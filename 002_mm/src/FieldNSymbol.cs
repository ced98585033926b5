/*
 * Drives one field encounter symbol. Entry picks its kind, size row, animation and movement
 * pattern. A named-state machine ticked by Update then makes it wait for the scan circle, play
 * sparkle and appear animations, wander, and react to taps. A tap during an encounter makes it
 * active and draggable; on release it homes toward the player's head position, where
 * TaskFldNSymbol_isPlayerTouch reports contact. TaskFldNSymbol_SetTrigger instead eases it toward
 * the player, raises field and battle flags and marks its field-table row. mCnt and mFrame are a
 * frame counter and a seconds timer shared by several states, and Entry and
 * TaskFldNSymbol_SetTrigger load them before the states that count them down.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class FieldNSymbol
{
	/// <summary>
	/// Movement pattern chosen in Entry. State_Move runs MoveNegative for NEGATIVE, MoveRand for
	/// RAND, nothing for HOLE_START (the same value as HOLE1), and MoveStop for STOP and HOLE2
	/// through HOLE8. WAIT, RANDOM and FOLLOW are aliases of STOP, RAND and NEGATIVE.
	/// </summary>
	public enum FLD_NSYMBOL_MOVE
	{
		STOP,			//停止(ゆらゆら)
		NEGATIVE,		//ネガティブ(縦と横で速度が違う八つ跳び)
		RAND,			//ランダム飛び
		HOLE_START,		//放浪壁の始まり
		HOLE1 = HOLE_START,
		HOLE2,
		HOLE3,
		HOLE4,
		HOLE5,
		HOLE6,
		HOLE7,
		HOLE8,
		WAIT = STOP, RANDOM = RAND, FOLLOW = NEGATIVE,
	}

	private const int	TMP_IDX = 0;

	private const float	UNITY_MUL_MOVE = 3.0f;	// せつめい：ユニティ上での解釈が違うので調整用
	private const float UNITY_MUL_SIZE = 3.75f;	// せつめい：ユニティ上での解釈が違うので調整用

	private const float	SIZE_HALF_X = 30.0f;	// サイズ半径(横)
	private const float	SIZE_HALF_Y = 30.0f;	// サイズ半径(縦)

	/// <summary>
	/// MoveNegative tests the limit after stepping, so from the centre at 9 per call x reaches 99
	/// before turning and then swings to -99; y at 3 per call swings between 21 and -21.
	/// </summary>
	private const float	NEGATIVE_X = 96.0f;		// 最大往復幅(横)
	private const float	NEGATIVE_Y = 20.0f;		// 最大往復幅(縦)
	private const float NEGATIVE_X_SPEED = 9.0f;	// 移動速度(横)
	private const float NEGATIVE_Y_SPEED = 3.0f;	// 移動速度(縦)

	private const float	STOP_SPEED = 0.6f;	//停止(ゆらゆら)用揺れ幅、高さ
	private const int	STOP_TIME = 20;		//停止(ゆらゆら)用上方移動、下方移動の境目時間
	private const int	STOP_LOOP_TIME = 80;	//停止(ゆらゆら)用ループ時間


	StateFuncs		mStateFunc;
	PackedSprite	mSprite;
	PackedSprite	mEffectSprite;
	Transform		mTrans;

	/// <summary>
	/// Field coordinates; Update converts them to a world position each frame.
	/// </summary>
	Vector2 mPos;				//表示位置
	/// <summary>
	/// Steering target: the entry position for MoveRand, the player's head position for
	/// State_SmoothToPlayer.
	/// </summary>
	Vector2 mDst;				//目標位置
	/// <summary>
	/// Centre of the NEGATIVE bounce, set only when Entry is called with NEGATIVE movement.
	/// </summary>
	Vector2 mStartSrcPos;		//最初に表示される
	/// <summary>
	/// Row in the field parameter NSymbol table; a negative value skips the status update in
	/// TaskFldNSymbol_SetFlag.
	/// </summary>
	int		mTblIdx;
	bool	mIsLeft;
	bool	mIsUp;
	FLD_NSYMBOL_MOVE	mMove;					// 移動形式
	int		mBitFlag;
	/// <summary>
	/// Captured at grab time as mPos minus the pointer position, so while dragged the symbol keeps
	/// its offset from the pointer instead of snapping its centre to it.
	/// </summary>
	Vector2 mTouchShift;				//タッチ時のズレ
	/// <summary>
	/// Units per second in State_MoveToPlayer: 684 from Entry, 180 for forbidden kinds after their
	/// appear motion.
	/// </summary>
	float	mToPlayerSpeed;				//Triggerで進む
	/// <summary>
	/// Frames left at 60 per second, recomputed from mFrame in MoveRand and State_SmoothToPlayer;
	/// MoveStop instead uses it as a rising 0 to 80 cycle counter.
	/// </summary>
	int		mCnt;
	/// <summary>
	/// Seconds left in the current timed step; mCnt is mFrame times 60, truncated.
	/// </summary>
	float	mFrame;
	float	mHalfSizeX;					//サイズ半径(横)
	float	mHalfSizeY;					//サイズ半径(縦)
	/// <summary>
	/// Seconds before the appear animation starts, set to 4/3 by State_ScanAreaWait.
	/// </summary>
	float	mWaitFrame;


	/// <summary>
	/// Row in _NSymbolDataTbl after Entry folds the boss-normal, door, forbidden and negative
	/// groups back onto the base kinds.
	/// </summary>
	NSYMBOL_KIND		mKind;				// 種類
	/// <summary>
	/// Kind exactly as passed to Entry; used for the idle animation table, sounds and the door and
	/// forbidden tests.
	/// </summary>
	NSYMBOL_KIND		mArgKind;
	NSYMBOL_STATUS		mStatus;			// 現在のステータス
	/// <summary>
	/// Distance to the player at Entry time, or -1 when too far; only State_ScanAreaWait reads it.
	/// </summary>
	float mLen;								//画面から反対の場合、距離を入れる
	/// <summary>
	/// Heading in whole degrees, about -180 to 180, used by MoveRand.
	/// </summary>
	int mAng;
	/// <summary>
	/// Field units moved per MoveRand call, not scaled by frame time.
	/// </summary>
	float mSpeed;
	/// <summary>
	/// True while the symbol is fully outside the camera, so MoveRand reverses only once per exit.
	/// </summary>
	bool mIsBorder;
	/// <summary>
	/// Idle animation from cSymbolAnmIdx, played once the symbol becomes visible.
	/// </summary>
	int mAnimIdx;

	bool	mIsSetBattleFlag;		// モンスターのいハンターリバイバル固有機能


	/// <summary>
	/// Every state is registered under the name string that SetState and GetStateName use in this
	/// class, so those strings must match exactly. The object starts in Idle, with both sprites
	/// hidden and inactive until Entry or State_ScanAreaWait turns them on.
	/// </summary>
	public FieldNSymbol()
	{
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle", new StateFuncs.dStateFunc(State_Idle), null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Touch", new StateFuncs.dStateFunc(State_Touch), null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("MoveToPlayer", new StateFuncs.dStateFunc(State_MoveToPlayer), null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Move", new StateFuncs.dStateFunc(State_Move), null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Door", new StateFuncs.dStateFunc(State_Door), null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("AppearWait", new StateFuncs.dStateFunc(State_AppearWait), null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ScanAreaWait", new StateFuncs.dStateFunc(State_ScanAreaWait), null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("SmoothToPlayer", new StateFuncs.dStateFunc(State_SmoothToPlayer), null));
		mStateFunc.SetState("Idle");

		// 表示
		mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount"),
								Vector3.zero, Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.Hide(true);
		mSprite.gameObject.active = false;		//毎フレームの更新をやめるため、表示をoffにしておく
		// エフェクト
		mEffectSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount_BG"),
								Vector3.zero, Quaternion.identity);
		mEffectSprite.CalcCamera = CalcCamera.GetCamera;
		mEffectSprite.Hide(true);
		mEffectSprite.gameObject.active = false;		//毎フレームの更新をやめるため、表示をoffにしておく
	}

	/// <summary>
	/// Destroys both sprite objects and nulls the references; after that Update sees a null mSprite
	/// and does nothing.
	/// </summary>
	public void Term()
	{
		if (mSprite != null)
		{
			GameObject.Destroy(mSprite.gameObject);
			mSprite = null;
		}

		if (mEffectSprite != null)
		{
			GameObject.Destroy(mEffectSprite.gameObject);
			mEffectSprite = null;
		}
	}

	/// <summary>
	/// Per-kind hit half-sizes used by isTouch and by MoveRand's camera test, plus the effect
	/// animation size Effect_Entry plays.
	/// </summary>
	private class NSymbolData
	{
		public float					mHalfSizeX;	// 半サイズ(横)
		public float					mHalfSizeY;	// 半サイズ(縦)
		public NSYMBOL_EFFECT_SIZE		mEffectSize;	// エフェクトサイズ

		public NSymbolData(float inHalfSizeX, float inHalfSizeY, NSYMBOL_EFFECT_SIZE inSize)
		{
			mHalfSizeX = inHalfSizeX;
			mHalfSizeY = inHalfSizeY;
			mEffectSize = inSize;
		}
	}

	/// <summary>
	/// Fifteen rows indexed by mKind. Base kinds and bosses 0 to 13 index directly, and Entry folds
	/// grouped kinds into 0 to 8. For example, FORBIDDEN_BIRD (29) becomes 29 - 23 = 6 and takes
	/// the 30 by 30 SMALL row, and the door (22) becomes 22 - 14 = 8.
	/// </summary>
	static readonly NSymbolData[]	_NSymbolDataTbl = new NSymbolData[]
	{	//			halfX,	halfY,	effectSize
		new NSymbolData(60.0f,	60.0f,	NSYMBOL_EFFECT_SIZE.SMALL),		// NSYMBOL_SMALLBEAST
		new NSymbolData(60.0f,	90.0f,	NSYMBOL_EFFECT_SIZE.MIDDLE),	// NSYMBOL_BEAST
		new NSymbolData(60.0f,	90.0f,	NSYMBOL_EFFECT_SIZE.MIDDLE),	// NSYMBOL_LARGEBEAST
		new NSymbolData(120.0f,	90.0f,	NSYMBOL_EFFECT_SIZE.LARGE),		// NSYMBOL_LARGESTBEAST
		new NSymbolData(30.0f,	30.0f,	NSYMBOL_EFFECT_SIZE.SMALL),		// NSYMBOL_AQUA
		new NSymbolData(60.0f,	90.0f,	NSYMBOL_EFFECT_SIZE.MIDDLE),	// NSYMBOL_LARGEAQUA
		new NSymbolData(30.0f,	30.0f,	NSYMBOL_EFFECT_SIZE.SMALL),		// NSYMBOL_BIRD
		new NSymbolData(60.0f,	60.0f,	NSYMBOL_EFFECT_SIZE.MIDDLE),	// NSYMBOL_HUMANTYPE
		new NSymbolData(30.0f,	30.0f,	NSYMBOL_EFFECT_SIZE.SMALL),		// NSYMBOL_PIG
		new NSymbolData(210.0f,	150.0f,	NSYMBOL_EFFECT_SIZE.LARGE),		// NSYMBOL_BOSS_SHEEP
		new NSymbolData(60.0f,	120.0f,	NSYMBOL_EFFECT_SIZE.LARGE),		// NSYMBOL_BOSS_TIGER
		new NSymbolData(60.0f,	120.0f,	NSYMBOL_EFFECT_SIZE.LARGE),		// NSYMBOL_BOSS_LION
		new NSymbolData(90.0f,	90.0f,	NSYMBOL_EFFECT_SIZE.LARGE),		// NSYMBOL_BOSS_COBRA
		new NSymbolData(60.0f,	90.0f,	NSYMBOL_EFFECT_SIZE.LARGE),		// NSYMBOL_BOSS_BAT
		new NSymbolData(120.0f,	180.0f,	NSYMBOL_EFFECT_SIZE.LARGE),		// NSYMBOL_BOSS_CHIMERA
	};

	private enum NSYMBOL_EFFECT_KIND
	{
		TRIGGER,
		ACTIVE,
	};

	/// <summary>
	/// Effect_Entry plays effect animation 0, 1 or 2 for SMALL, MIDDLE and LARGE.
	/// </summary>
	private enum NSYMBOL_EFFECT_SIZE
	{
		SMALL,
		MIDDLE,
		LARGE,
	};

	/// <summary>
	/// Values are 0 to 8 base kinds, 9 to 13 bosses, 14 to 21 boss-normal, 22 door (equal to
	/// BOSS_MAX), 23 to 30 forbidden, 31 to 38 negative, and 39 for NEGATIVE_MAX and MAX. Range
	/// tests elsewhere use these numbers, including the literal 23 and 31 in S_isForbidden, so
	/// inserting a member shifts every later group.
	/// </summary>
	public enum NSYMBOL_KIND
	{
		// ボス手前までのシンボルエンカウント
		SMALLBEAST,		//0 小型獣		
		BEAST,		//1 獣			
		LARGEBEAST,		//2 大型獣		
		LARGESTBEAST,	//3 超大型獣	
		AQUA,			//4 アクア		
		LARGEAQUA,		//5 大型アクア	
		BIRD,			//6 飛鳥		
		HUMANTYPE,		//7 人型		
		PIG,			//8 パイ豚	
		
		// ボスシンボルエンカウント
		BOSS_START,
		BOSS_SHEEP = BOSS_START,	//2 羊
		BOSS_TIGER,		//3 虎
		BOSS_LION,		//4 獅子
		BOSS_COBRA,		//5 コブラ
		BOSS_BAT,		//6 蝙蝠
		
		// 終盤フィールドシンボルエンカウント
		BOSS_NORMALSTART,
		BOSS_SMALLBEAST = BOSS_NORMALSTART,	//0 小型獣		
		BOSS_BEAST,		//1 獣			
		BOSS_LARGEBEAST,		//2 大型獣		
		BOSS_LARGESTBEAST,	//3 超大型獣
		BOSS_AQUA,			//4 アクア		
		BOSS_LARGEAQUA,		//5 大型アクア	
		BOSS_BIRD,			//6 飛鳥		
		BOSS_HUMANTYPE,		//7 人型		
		BOSS_MAX,		// シンボルエンカウント数


		// 終盤フィールドエンカウント扉
		DOOR = BOSS_MAX,	//0 扉
		
		// 禁断奥義
		FORBIDDEN_START,
		FORBIDDEN_SMALLBEAST = FORBIDDEN_START,	//0 小型獣		
		FORBIDDEN_BEAST,		//1 獣			
		FORBIDDEN_LARGEBEAST,		//2 大型獣		
		FORBIDDEN_LARGESTBEAST,	//3 超大型獣	
		FORBIDDEN_SMALLAQUA,			//4 アクア		
		FORBIDDEN_AQUA,	//5 大型アクア	
		FORBIDDEN_BIRD,			//6 飛鳥		
		FORBIDDEN_HUMANTYPE,		//7 人型		
		
		// 禁断奥義(ネガティブ)
		NEGATIVE_START,
		NEGATIVE_SMALLBEAST = NEGATIVE_START,	//0 小型獣		
		NEGATIVE_BEAST,		//1 獣			
		NEGATIVE_LARGEBEAST,		//2 大型獣		
		NEGATIVE_LARGESTBEAST,	//3 超大型獣	
		NEGATIVE_SMALLAQUA,			//4 アクア		
		NEGATIVE_AQUA,	//5 大型アクア	
		NEGATIVE_BIRD,			//6 飛鳥		
		NEGATIVE_HUMANTYPE,		//7 人型		
		NEGATIVE_MAX,	// ネガティブ禁断奥義		

		MAX = NEGATIVE_MAX,	/// 最大値

		// Range names the shared field code uses for the groups above.
		PLAYER = SMALLBEAST, NEG = NEGATIVE_START, WIZARD = FORBIDDEN_START, FOREST = NEGATIVE_START,
		MIMIC_NORMAL_1 = BOSS_START, MIMIC_NORMAL_2 = FORBIDDEN_START, MIMIC_ARMED = NEGATIVE_START,
	}

	/// <summary>
	/// TRIGGER makes isTouch refuse input; only ACTIVE lets TaskFldNSymbol_isPlayerTouch report
	/// contact.
	/// </summary>
	enum NSYMBOL_STATUS
	{
		FREE,		// 開放中
		TRIGGER,	// トリガーエリア(ノイズレベルに応じてボスか禁断柱が出現する)
		ACTIVE,		// アクティブ(既にイベントが開始されている)
	}

	/// <summary>
	/// Ticks the current state, then places the sprites at mPos unless Idle. The door puts its
	/// sprite at -3.9 and leaves the effect sprite where it was; other kinds use -85 for the symbol
	/// and -84 for the effect.
	/// </summary>
	public void Update()
	{
		if (mSprite == null)
		{
			return;
		}

		mStateFunc.Update();

		if (IsInvalid() == false)
		{
			if (mArgKind == NSYMBOL_KIND.BOSS_MAX)
			{	//オートエンカウントの神は白い紙に描かれているため、表示順の変更
				mSprite.transform.position = FieldManager.FieldToWorldPos(mPos, -3.9f);
			}
			else
			{
				mSprite.transform.position = FieldManager.FieldToWorldPos(mPos, -85.0f);
				mEffectSprite.transform.position = FieldManager.FieldToWorldPos(mPos, -84.0f);
			}
		}
	}

	// タッチ出来るかどうか
	private bool isTouch()
	{
		// AppearWaitモーション中は表示もない
		if (mStateFunc.GetStateName() == "AppearWait")
			return false;

		// 雑魚の出現待ちもない
		if (mStateFunc.GetStateName() == "ScanAreaWait")
			return false;

		// トリガー中はぶれないように入力できない
		if (mStatus == NSYMBOL_STATUS.TRIGGER)
			return false;


		// Only the frame Fire1 goes down counts; a held button is followed by State_Touch.
		Vector3 mousePos = Vector3.zero;
		if (Input.GetButtonDown("Fire1"))
		{
			mousePos = Input.mousePosition;
		}
		else
		{
			return false;
		}

		Vector3 p = Camera.main.ScreenToWorldPoint(mousePos);

		// 矩形チェック
		Vector2 a = FieldManager.WorldToFieldPos(p);
		// Strict rectangle test in field units: with mPos (100, 100) and half-sizes of 30, a tap
		// at (129, 100) hits but one at (130, 100) does not.
		if (mPos.x - mHalfSizeX < a.x && mPos.x + mHalfSizeX > a.x &&
			mPos.y - mHalfSizeY < a.y && mPos.y + mHalfSizeY > a.y)
		{
			// Taps that also fall inside the badge area count only while an encounter is running;
			// otherwise they are refused.
			if (FieldBadge.instance.posInBadge(mousePos))
			{
				if (!FieldScan.instance.Seq_Fld_IsEncount())
					return false;
			}

			return true;
		}

		return false;
	}

	// Idle
	private void State_Idle()
	{

	}

	// タッチしている
	private void State_Touch()
	{
		//　クリックしている
		if (Input.GetButton("Fire1") == false)
		{
			// Releasing Fire1 ends the drag and sends the symbol homing toward the player.
			mStateFunc.SetState("MoveToPlayer");
		}
		else
		{
			Vector3 fld_pos = Input.mousePosition;
			fld_pos = Camera.main.ScreenToWorldPoint(fld_pos);
			Vector2 a = FieldManager.WorldToFieldPos(fld_pos);
			// Adding the grab-time offset keeps the symbol where it was relative to the pointer.
			a.x += mTouchShift.x;
			a.y += mTouchShift.y;
			mPos = a;
		}
	}

	// MoveToPlayer
	private void State_MoveToPlayer()
	{
		// A fresh tap grabs it again, recording the pointer offset before switching to Touch.
		if (isTouch())
		{
			Vector3 fld_pos = Input.mousePosition;
			fld_pos = Camera.main.ScreenToWorldPoint(fld_pos);
			Vector2 a = FieldManager.WorldToFieldPos(fld_pos);
			mTouchShift.x = mPos.x - a.x;
			mTouchShift.y = mPos.y - a.y;
			mStateFunc.SetState("Touch");
		}
		else
		{
			Vector2 p = FieldPlayer.Seq_Fld_GetPlayerHeadScrPos();

			float	dx, dy, ang;
			dx = p.x - mPos.x;
			dy = p.y - mPos.y;

			// Moves mToPlayerSpeed units per second along the direction to the player's head; at
			// 684 with a 1/60 s frame the step is 11.4 units.
			ang = Mathf.Atan2(dy, dx);

			mPos.x += Mathf.Cos(ang) * mToPlayerSpeed * Time.deltaTime;
			mPos.y += Mathf.Sin(ang) * mToPlayerSpeed * Time.deltaTime;
		}
	}

	// negative型を動かす
	private void MoveNegative()
	{
		// X方向
		if (mIsLeft)
		{
			// Each call moves a fixed 9 units in x and 3 in y, not scaled by frame time; each axis
			// flips direction once it reaches its limit around mStartSrcPos.
			mPos.x -= NEGATIVE_X_SPEED;
			if (mPos.x <= mStartSrcPos.x - NEGATIVE_X)
			{
				mIsLeft = false;
			}
		}
		else
		{
			mPos.x += NEGATIVE_X_SPEED;
			if (mPos.x >= mStartSrcPos.x + NEGATIVE_X)
			{
				mIsLeft = true;
			}
		}

		// Y方向
		if (mIsUp)
		{
			mPos.y -= NEGATIVE_Y_SPEED;
			if (mPos.y <= mStartSrcPos.y - NEGATIVE_Y)
			{
				mIsUp = false;
			}
		}
		else
		{
			mPos.y += NEGATIVE_Y_SPEED;
			if (mPos.y >= mStartSrcPos.y + NEGATIVE_Y)
			{
				mIsUp = true;
			}
		}
	}

	// 禁じられた奥義かどうか
	public static bool S_isForbidden(NSYMBOL_KIND inKind)
	{
		// 23 and 31 are FORBIDDEN_START and NEGATIVE_START, so this is true for the eight
		// FORBIDDEN_* kinds only.
		if (23 <= (int)inKind && (int)inKind < 31)
		{
			return true;
		}
		return false;
	}

	// ランダムで飛び回る
	private void MoveRand()
	{
		// While frames remain, only the timer runs down; mCnt follows mFrame, so 0.5 s left gives
		// 30.
		if (mCnt > 0)
		{
			mFrame -= Time.deltaTime;
			mCnt = (int)(mFrame * 60.0f);
		}
		else
		{

			// When the run ends, mAng is steered toward mDst (the Entry position) and a new run of
			// 1 to 59 frames is drawn.
			Vector2 ac;
			ac.x = mDst.x - mPos.x;
			ac.y = mDst.y - mPos.y;
			ac.Normalize();

			float		rad = Mathf.Atan2(ac.y, ac.x);
			float		ang = 180.0f * rad / 3.141592653589f;
			mAng = SMOOTH_angSmooth(mAng, (int)ang, 2);

			/// 少し移動
			mFrame = Random.Range(1, 60) / 60.0f;
			mCnt = (int)(mFrame * 60.0f);
		}
		// Moves mSpeed units per call along mAng, converted from degrees to radians.
		mPos.x += Mathf.Cos(mAng * (3.141592653589f / 180.0f)) * mSpeed;
		mPos.y += Mathf.Sin(mAng * (3.141592653589f / 180.0f)) * mSpeed;

		Vector2 camPos = FieldCamera.instance.GetPos();
		float halfW = FieldCamera.instance.halfWidth;
		float halfH = FieldCamera.instance.halfHeight;
		// True only when the whole symbol rectangle lies outside the camera rectangle.
		if (mPos.x+mHalfSizeX <= camPos.x-halfW || mPos.x-mHalfSizeX >= camPos.x+halfW ||
			mPos.y+mHalfSizeY <= camPos.y-halfH || mPos.y-mHalfSizeY >= camPos.y+halfH)
		{
			// Reverses the heading once per exit: 30 becomes 210 and wraps to -150. mIsBorder
			// blocks another flip until the symbol is back in view, so it does not reverse every
			// frame while still outside.
			if (mIsBorder == false)
			{
				mAng += 180;
				if (mAng > 180)
				{
					mAng -= 360;
				}
				mIsBorder = true;
			}
		}
		else
		{
			mIsBorder = false;
		}
	}


	/// <summary>
	/// Signed difference inA - inB, wrapped by 361 when it passes 180 either way; inA 170 and inB
	/// -170 give 170 - 191 = -21.
	/// </summary>
	private int SMOOTH_angGap(int inA, int inB)
	{
		if (inA - inB <= -181)
		{
			return inA + 361 - inB;
		}
		else if (inA - inB >= 181)
		{
			return inA - (inB + 361);
		}
		return inA - inB;
	}

	/// <summary>
	/// Moves inNow a quarter of the gap toward inAim (half on the low-FPS target) using integer
	/// division, then wraps into -179..180. From 0 toward 90 it returns 22, or 45 on the low-FPS
	/// target. Gaps from -3 to 3 divide to 0 at the quarter rate, so the heading stops short of the
	/// aim.
	/// </summary>
	private int SMOOTH_angSmooth(int inNow, int inAim, int inShift)
	{
		int	r = SMOOTH_angGap(inAim, inNow);

		if (r == 0)
		{
			return inNow;
		}

		//旧ハーフ等は60ではなかった処理の又割り
		if (Global.IsGetLowFPSTarget())
		{
			r /= (4 / 2);
		}
		else
		{
			r /= 4;
		}
		inNow += r;

		if (inNow > 180)
		{
			inNow -= 360;
		}
		else if (inNow < -179)
		{
			inNow += 360;
		}

		return inNow;
	}

	// スタート地点で浮遊する
	private void MoveStop()
	{
		// One 80-call cycle: calls 1 to 20 shift y by -0.6 each (-12), calls 21 to 60 by +0.6
		// (+24), calls 61 to 79 by -0.6 (-11.4), and call 80 resets mCnt and shifts -0.6 again, so
		// the net drift per cycle is zero.
		mCnt++;

		if (mCnt <= STOP_TIME)
		{
			mPos.y -= STOP_SPEED;
		}
		else if (mCnt <= 60)
		{
			mPos.y += STOP_SPEED;
		}
		else if (mCnt < STOP_LOOP_TIME)
		{
			mPos.y -= STOP_SPEED;
		}
		else
		{
			mCnt = 0;
			mPos.y -= STOP_SPEED;
		}
	}

	// Move
	private void State_Move()
	{
		//表示のみではありますが、エンカウント中のタッチ処理はここを通るみたいなので、こっちに処理を移しておきます
		Vector3 fld_pos = Vector3.zero;
		// Encounter taps take priority over movement. The symbol is grabbed with its pointer
		// offset, the noise touch count rises, its status becomes ACTIVE, and the effect restarts
		// with the ACTIVE tint and this kind's effect size.
		if (FieldScan.instance.Seq_Fld_IsEncount() &&
			isTouch() &&
			FieldScan.instance.Seq_Fld_canNoiseTouch())
		{
			fld_pos = Input.mousePosition;
			fld_pos = Camera.main.ScreenToWorldPoint(fld_pos);
			Vector2 a = FieldManager.WorldToFieldPos(fld_pos);
			mTouchShift.x = mPos.x - a.x;
			mTouchShift.y = mPos.y - a.y;
			mStateFunc.SetState("Touch");
			FieldScan.instance.Seq_Fld_NoiseTouchInc();
			mStatus = NSYMBOL_STATUS.ACTIVE;
			Effect_Leave();
			Effect_Entry(NSYMBOL_EFFECT_KIND.ACTIVE, _NSymbolDataTbl[(int)mKind].mEffectSize);
			SoundManager.PlaySE(SoundManager.eSELabel.SN_se_Nzsymbol_activetouch);
		}
		else
		{
			if (mMove == FLD_NSYMBOL_MOVE.NEGATIVE)
			{
				MoveNegative();
			}
			else if (mMove == FLD_NSYMBOL_MOVE.HOLE_START)
			{
			}
			else if (mMove == FLD_NSYMBOL_MOVE.RAND)
			{
				MoveRand();
			}
			else
			{
				MoveStop();
			}
		}
	}

	// Door（扉）
	private void State_Door()
	{
		if (isTouch() == true && FieldScan.instance.Seq_Fld_canNoiseTouch())
		{
		}
	}

	// 出現待機中（AppearWaitモーションも兼ねる）
	private void State_AppearWait()
	{
		// Phase one counts down mWaitFrame; on the frame it drops below zero, the appear animation
		// for mArgKind starts.
		if (mWaitFrame > 0.0f)
		{
			mWaitFrame -= Time.deltaTime;

			// ちらつくので早めに出現モーションに入る
			if (mWaitFrame < 0.0f)
			{
				Appear_Entry(mArgKind);
			}
			return;
		}

		// Phase two: once that animation stops, the idle animation shows and the state becomes
		// Move; the door and forbidden kinds then override Move with their own state.
		if (Appear_IsBusy() == false)
		{
			// モーションが終わったら表示切替
			mSprite.gameObject.active = true;
			mSprite.PlayAnim(mAnimIdx);
			mSprite.Hide(false);
			mStateFunc.SetState("Move");
			if (mArgKind == NSYMBOL_KIND.PIG)
			{
				SoundManager.PlaySE3D(SoundManager.eSELabel.SN_se_NzsymbolButa_appear, mSprite.transform.position);
			}
			else
			{
				SoundManager.PlaySE3D(SoundManager.eSELabel.SN_se_Nzsymbol_appear, mSprite.transform.position);
			}

			if (mArgKind == NSYMBOL_KIND.BOSS_MAX)
			{	//扉である場合、モーションを変更
				mStateFunc.SetState("Door");
				SoundManager.PlaySE3D(SoundManager.eSELabel.SE_jyoukyuu01_door, mPos);
			}
			else if (S_isForbidden(mArgKind))
			{	//自分自身へ飛べ！
				//その前に切り替えておく
				mToPlayerSpeed = 180.0f;
				// Forbidden kinds go ACTIVE without a tap and home in at 180 units per second, so
				// TaskFldNSymbol_isPlayerTouch can report them.
				mStateFunc.SetState("MoveToPlayer");
				mStatus = NSYMBOL_STATUS.ACTIVE;
				Effect_Entry(NSYMBOL_EFFECT_KIND.ACTIVE, _NSymbolDataTbl[(int)mKind].mEffectSize);
			}
		}
	}

	// 検索範囲待ち(画面外の場合)
	private void State_ScanAreaWait()
	{
		// mLen is fixed at Entry, so a far symbol (-1) appears here only when the scan field
		// display is off; a near one appears once GetCircleR is at least its distance.
		if ((mLen >= 0 && mLen <= FieldScan.instance.GetCircleR())
			|| FieldScan.instance.Seq_Fld_IsScanFieldDisp() == false)
		{
			mSprite.gameObject.active = true;
			mStateFunc.SetState("AppearWait");
			mSprite.Hide(false);
			// The sparkle animation plays during the 4/3 s wait, before State_AppearWait starts
			// the appear animation.
			Kirakira_Entry(mArgKind);
			mWaitFrame = 4.0f/3.0f;		// ちらつくので待機時間を追加してみる(2011/07/11)
		}
	}

	// プレイヤーに滑らかに近寄る（トリガー時）
	private void State_SmoothToPlayer()
	{
		// Eases both axes toward mDst while frames remain; TaskFldNSymbol_SetTrigger loads 1.5 s
		// (90 frames). At zero the symbol stays where it is.
		if (mCnt > 0)
		{
			mPos.x = EventUtility.SMOOTH_cnt2(mPos.x, mDst.x, mCnt);
			mPos.y = EventUtility.SMOOTH_cnt2(mPos.y, mDst.y, mCnt);
			mFrame -= Time.deltaTime;
			mCnt = (int)(mFrame * 60.0f);
		}
	}

	//! 登録
	/*!	@param	inPos	[in]	登録座標
		@param	inKind	[in/out]	登録種類
		@param	inMove	[in]	登録動き
		@param	inBitFlag	[in]	有効フラグ
		@param	inIsMapPos	[in]	マップ配置かどうか
		@param	inTblIdx	[in]	フィールドテーブルインデックス
		@param	inIsSetBattleFlag	[in]	戦闘アウトから復帰した際、BattleFlag は引き継がれるか

	*/
	public void Entry(Vector2 inPos, NSYMBOL_KIND inKind, FLD_NSYMBOL_MOVE inMove, int inBitFlag, bool inIsMapPos, int inTblIdx, bool inIsSetBattleFlag = false)
	{
		mMove = inMove;
		mBitFlag = inBitFlag;
		mTblIdx = inTblIdx;
		mKind = inKind;
		mArgKind = inKind;
		mIsBorder = false;
		mToPlayerSpeed = 684.0f;
		mPos = inPos;
		mIsSetBattleFlag = inIsSetBattleFlag;

		// Folds grouped kinds back to base rows, testing the highest group first: NEGATIVE_BIRD
		// (37) becomes 6, BOSS_BEAST (15) becomes 1 and the door (22) becomes 8. Bosses 9 to 13
		// and base kinds keep their value.
		if (inKind >= NSYMBOL_KIND.NEGATIVE_START)
		{
			mKind = inKind - (int)NSYMBOL_KIND.NEGATIVE_START;	// negative
		}
		else if (inKind >= NSYMBOL_KIND.FORBIDDEN_START)
		{
			mKind = inKind - (int)NSYMBOL_KIND.FORBIDDEN_START;	// 禁断奥義
		}
		else if (NSYMBOL_KIND.BOSS_NORMALSTART <= inKind && inKind < (NSYMBOL_KIND.BOSS_NORMALSTART + 8))
		{
			mKind = inKind - (int)NSYMBOL_KIND.BOSS_NORMALSTART;	// ボスシンボル
		}
		else if (inKind == NSYMBOL_KIND.BOSS_MAX)
		{
			mKind = inKind - (int)NSYMBOL_KIND.BOSS_NORMALSTART;	// ダミー(扉)
		}
		// Any value past the table's 15 rows falls back to row 0.
		if (mKind >= (NSYMBOL_KIND)_NSymbolDataTbl.Length)
		{
			mKind = NSYMBOL_KIND.SMALLBEAST;	// ガード
		}

		mHalfSizeX = _NSymbolDataTbl[(int)mKind].mHalfSizeX;
		mHalfSizeY = _NSymbolDataTbl[(int)mKind].mHalfSizeY;

		// 動き方によっての
		if (mMove == FLD_NSYMBOL_MOVE.NEGATIVE)
		{	// negative
			mStartSrcPos = inPos;
		}
		// mDst starts at the entry point, and MoveRand keeps steering back toward it.
		mDst = inPos;

		// Uses the unfolded kind, since each group has its own idle animation.
		mAnimIdx = cSymbolAnmIdx[(int)mArgKind];

		// Random.Range(0, 256) returns 0 to 255, so dividing by 128 gives 0 or 1: an even chance
		// for each starting direction.
		mIsLeft = (Random.Range(0, 256) / 128 == 0) ? false : true;
		mIsUp = (Random.Range(0, 256) / 128 == 0) ? false : true;
		mCnt = 0;
		mFrame = 0;

		// RAND starts with a 4-frame run at 1.2 units per call and a heading from -180 to 179
		// degrees.
		if (mMove == FLD_NSYMBOL_MOVE.RAND) 
		{
			mCnt = 4;
			mFrame = mCnt / 60.0f;
			mSpeed = 1.2f;
			mAng = Random.Range(0, 360) - 180;
		}

		mStatus = NSYMBOL_STATUS.FREE;

		// Symbols not placed from the map show at once and start moving, skipping the scan wait
		// and the appear animation.
		if (!inIsMapPos) 
		{
			mLen = 1.0f;
			mSprite.gameObject.active = true;
			mSprite.PlayAnim(mAnimIdx); //ここから
			mSprite.Hide(false);
			mStateFunc.SetState("Move");
		}
		else
		{
			//長距離かどうかによって
			Vector2 playerPos = Global.GetFieldParam().PlayerPos;
			float	dx, dy;
			dx = playerPos.x - mPos.x;
			dy = playerPos.y - mPos.y;
			// Beyond 1024 horizontally or 768 vertically, the distance is stored as -1, which
			// State_ScanAreaWait never treats as inside the circle; dx 300 and dy 400 give mLen
			// 500.
			if (Mathf.Abs(dx) >= 1024.0f || Mathf.Abs(dy) >= 768.0f)
			{
				mLen = -1.0f;
			}
			else
			{
				mLen = Mathf.Sqrt(dx * dx + dy * dy);
			}
			mStateFunc.SetState("ScanAreaWait");
		}
	}

	//! 消去
	public void Leave()
	{
		// Clears the effect and status and returns to Idle, after which IsInvalid is true and
		// Update stops placing the sprites.
		Effect_Leave();
		mStatus = NSYMBOL_STATUS.FREE;
		mSprite.gameObject.active = false;
		mSprite.Hide(true);
		mStateFunc.SetState("Idle");
	}

	//! アニメーションが完了しているか？
	/*	@return	TRUE	アニメーションが完了している
	*/
	public bool S_isAnmOK() 
	{
		// True in every state except the two waiting ones, Idle included.
		if (mStateFunc.GetStateName() == "AppearWait")
		{
			return false;
		}
		if (mStateFunc.GetStateName() == "ScanAreaWait")
		{
			return false;
		}
		return true;
	}

	//! フィールドウイルスシンボルがタッチされているか？
	public bool TaskFldNSymbol_isTouch() 
	{
		return isTouch();
	}

	// プレイヤーシンボルがタッチされているか？
	public bool TaskFldNSymbol_isPlayerTouch()
	{
		// 矩形チェック
		if (mStatus != NSYMBOL_STATUS.ACTIVE)
		{
			return false;
		}

		Vector2 playerScrPos = FieldPlayer.Seq_Fld_GetPlayerHeadScrPos();

		// A box around the player's head that extends further toward larger y: with the head at
		// (100, 100), contact needs 76 < x < 124 and 76 < y < 148.
		if (playerScrPos.x - 24 < mPos.x && mPos.x < playerScrPos.x + 24 &&
				playerScrPos.y - 24 < mPos.y && mPos.y < playerScrPos.y + 48)
		{
			return true;
		}
		return false;
	}
	//! 起動可能の状態にする(指定なし)
	public void TaskFldNSymbol_SetTrigger()
	{
		// Door symbols cannot be triggered.
		if (mArgKind == NSYMBOL_KIND.BOSS_MAX)
		{
			return;
		}

		FieldScan.instance.Seq_Fld_NoiseTouchInc();
		// Loads a 1.5 s ease (90 frames) toward the player's current head position. TRIGGER status
		// then blocks taps until Leave or Entry sets it back to FREE.
		mCnt = (int)(1.5f * 60.0f);
		mFrame = mCnt / 60.0f;
		mStatus = NSYMBOL_STATUS.TRIGGER;

		Vector2 player_pos = FieldPlayer.Seq_Fld_GetPlayerHeadScrPos();
		mDst = player_pos;
		mStateFunc.SetState("SmoothToPlayer");
		TaskFldNSymbol_SetFlag();
		Effect_Leave();
		Effect_Entry(NSYMBOL_EFFECT_KIND.TRIGGER, _NSymbolDataTbl[(int)mKind].mEffectSize);
		if (mArgKind == NSYMBOL_KIND.PIG)
		{
			SoundManager.PlaySE3D(SoundManager.eSELabel.SN_se_NzsymbolButa, mSprite.transform.position);
		}
		else
		{
			SoundManager.PlaySE3D(SoundManager.eSELabel.SN_se_Nztriger_touch, mSprite.transform.position);
		}
	}

	//! フラグを立てる
	public void TaskFldNSymbol_SetFlag()
	{
		// A zero mBitFlag raises no field flag.
		if (mBitFlag != 0)
		{
			FieldManager.Seq_Fld_OrFlg((uint)mBitFlag);
		}

		if (PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Shiki_Day5 && mBitFlag == 42)
		{
			//しきハント5日目エンカウント開始時BGM引継ぎ
			BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOSTOP_BGM);
		}

		if (mIsSetBattleFlag)
		{
			//モンスターのイルハンターリバイバル固有機能
			BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOSTOP_BGM);
		}

		// Marks this symbol's row in the field table with status 2; symbols without a row pass a
		// negative index.
		if (mTblIdx >= 0)
		{
			Global.GetFieldParam().NSymbol[mTblIdx].status = 2;
		}
	}

	/// <summary>
	/// Idle is the unused state, both after construction and after Leave.
	/// </summary>
	public bool IsInvalid()
	{
		return (mStateFunc.GetStateName() == "Idle");
	}

	/// <summary>
	/// ACTIVE tints the effect (1, 0.7, 1) and TRIGGER leaves it white; the size picks effect
	/// animation 0, 1 or 2.
	/// </summary>
	private void Effect_Entry(NSYMBOL_EFFECT_KIND inKind, NSYMBOL_EFFECT_SIZE inSize)
	{
		if (inKind == NSYMBOL_EFFECT_KIND.ACTIVE)
		{
			mEffectSprite.SetColor(new Color(1.00f, 0.70f, 1.00f));
		}
		else
		{
			mEffectSprite.SetColor(Color.white);
		}

		int animIndex = 0;
		if (inSize == NSYMBOL_EFFECT_SIZE.MIDDLE)
		{
			++animIndex;
		}
		else if (inSize == NSYMBOL_EFFECT_SIZE.LARGE)
		{
			animIndex += 2;
		}

		mEffectSprite.gameObject.active = true;
		mEffectSprite.PlayAnim(animIndex);
		mEffectSprite.Hide(false);
	}

	private void Effect_Leave()
	{
		mEffectSprite.Hide(true);
		mEffectSprite.gameObject.active = false;
	}


	/// <summary>
	/// Picks the sparkle animation by kind range, testing the highest groups first so each &gt;=
	/// test sees only what the earlier ones left. The order is 31 and up, 23 to 30, the door (keeps
	/// the default), PIG, then 9 to 21; base kinds keep the default.
	/// </summary>
	private void Kirakira_Entry(NSYMBOL_KIND inKind)
	{
		int		anim = 14;		// キラキラ汎用

		// 大別して見分ける
		if (inKind >= NSYMBOL_KIND.NEGATIVE_START)
		{
			anim = 90;		// キラキラ(黒)
		}
		else if (inKind >= NSYMBOL_KIND.FORBIDDEN_START)
		{
			anim = 91;		// キラキラ(赤)
		}
		else if (inKind == NSYMBOL_KIND.BOSS_MAX)
		{
		}
		else if (inKind == NSYMBOL_KIND.PIG)
		{
			anim = 92;		// キラキラ(ピンク)
		}
		else if (inKind >= NSYMBOL_KIND.BOSS_START)
		{
			anim = 89;		// キラキラ(成長期緑)
		}

		mSprite.PlayAnim(anim);
	}

	/// <summary>
	/// Same range order as Kirakira_Entry, choosing the appear animations instead.
	/// </summary>
	private void Appear_Entry(NSYMBOL_KIND inKind)
	{
		int		anim = 15;	// デフォ

		//他で法則性が変わっているので、考慮しない
		if (inKind >= NSYMBOL_KIND.NEGATIVE_START)
		{
			anim = 94;		// 出現(黒)
		}
		else if (inKind >= NSYMBOL_KIND.FORBIDDEN_START)
		{
			anim = 95;		// 出現(赤)
		}
		else if (inKind == NSYMBOL_KIND.BOSS_MAX)
		{
		}
		else if (inKind == NSYMBOL_KIND.PIG)
		{
			anim = 96;		// 出現(ピンク)
		}
		else if (inKind >= NSYMBOL_KIND.BOSS_START)
		{
			anim = 93;		// 出現(成長期緑)
		}

		mSprite.PlayAnim( anim );
	}

	/// <summary>
	/// State_AppearWait polls this each frame to learn when the appear animation has ended.
	/// </summary>
	private bool Appear_IsBusy()
	{
		return (mSprite.IsAnimating());
	}


	/// <summary>
	/// Idle animation for each mArgKind value, with 39 entries for kinds 0 through 38; HUMANTYPE
	/// (7) uses 8 and PIG (8) uses 7.
	/// </summary>
	private static readonly int[] cSymbolAnmIdx =
	{
		0, 1, 2, 3, 4, 5, 6, 8, 7, 9,
	// ボスシンボル
		10, 11, 12, 13, 18, 21, 24, 27,
	// ボスシンボル
		30, 33, 36, 85, 88,

		// 終盤フィールド出現エンカウント
		17, 20, 23, 26, 29, 32, 35, 86,

		// 終盤フィールド出現エンカウント
		19, 22, 25, 28, 31, 34, 37, 87,
	};
}
