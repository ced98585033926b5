/*
 * Plays one scripted battle cut-in character: a Neku slash, Shiki's fall and jump, a small doll
 * throw or a big cat drop. Each is a StateFuncs state machine that the constructor sets up from
 * eMoveType. Screen positions are offsets from the camera draw rect's centre, converted to world
 * space by CalcCamera.ScreenToGlobal. An SPBMoveRule supplies the per-frame path for the dash and
 * fall phases, and SPS1Buler afterimages replay that same path from its start after a delay.
 * Update advances the main state, then ticks and discards finished afterimages and SPS1Animation
 * effects; Destory returns the two main rented sprites.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class SPS1CharaNeku
{
	/// <summary>
	/// Several values equal the animation indices passed to PlayAnim, and the slash, Fall, DollCome
	/// and BigCat1 values are passed straight through as mAnimNum.
	/// </summary>
	public enum eMoveType
	{
		NekuSideSlash = 57,
		NekuDownSlash = 55,
		NekuUpperSlash = 63,
		Fall = 34,
		SitDown = 2,
		Jump = 3,
		JumpEnd = 4,
		DollCome = 7,
		DollCharge = 10,
		DollJump = 9,
		BigCat1 = 1,
		BigCat2 = 2
	}

	/// <summary>
	/// These values match the effect animation numbers the constructor assigns to mEffectAnimNum
	/// for each slash type.
	/// </summary>
	public enum eEffectAnimNum
	{
		NekuEffSideSlash = 36,
		NekuEffDownSlash = 35,
		NekuEffUpperSlash = 37
	}

	/// <summary>
	/// Horizontal dash that accelerates toward mAimX. Used by the slash types and by their
	/// afterimages.
	/// </summary>
	public class Move1 : SPBMoveRule
	{
		private const float cSpeed = 1300f;

		private const float cAccel = 3000f;

		private float mAimX;

		private Vector2 mNowPosition;

		private Vector2 mInitPosition;

		private float mSpeed;

		private bool mLeft;

		private bool mIsMove = true;

		public Move1(Vector2 inInitPosition, float inAimX)
		{
			mInitPosition = inInitPosition;
			mNowPosition = inInitPosition;
			// The direction comes from the side of the screen the dash starts on: a negative x
			// moves toward +x, otherwise toward -x.
			if (mNowPosition.x < 0f)
			{
				mLeft = true;
			}
			mAimX = inAimX;
			mSpeed = 1300f;
		}

		public bool isNowMove()
		{
			return mIsMove;
		}

		public Vector2 moveProc()
		{
			// Each call moves speed × deltaTime. With dt = 1/60, the first step is 1300/60 ≈ 21.7
			// units and the speed then becomes 1350.
			mNowPosition = new Vector2(mNowPosition.x + (float)((!mLeft) ? (-1) : 1) * mSpeed * Time.deltaTime, mNowPosition.y);
			// An overshoot past the aim clamps to it and stops the rule. If the aim lies behind
			// the direction of travel, this test is already true on the first call.
			if ((mLeft && mAimX < mNowPosition.x) || (!mLeft && mAimX > mNowPosition.x))
			{
				mNowPosition = new Vector2(mAimX, mNowPosition.y);
				mIsMove = false;
			}
			else
			{
				mSpeed += 3000f * Time.deltaTime;
			}
			return mNowPosition;
		}

		/// <summary>
		/// Builds a fresh rule from the start position, not the current one. Each copy therefore
		/// replays the whole path from the beginning.
		/// </summary>
		public SPBMoveRule logicCopy()
		{
			return new Move1(mInitPosition, mAimX);
		}

		/// <summary>
		/// Afterimages apply this scale to their sprite while the rule is still moving.
		/// </summary>
		public float getScaleX()
		{
			return 1.5f;
		}

		public float getScaleY()
		{
			return 1.5f;
		}
	}

	/// <summary>
	/// Same dash as Move1 but with the lower acceleration of 2000. Used for the small doll's
	/// approach.
	/// </summary>
	public class Move3 : SPBMoveRule
	{
		private const float cSpeed = 1300f;

		private const float cAccel = 2000f;

		private float mAimX;

		private Vector2 mNowPosition;

		private Vector2 mInitPosition;

		private float mSpeed;

		private bool mLeft;

		private bool mIsMove = true;

		public Move3(Vector2 inInitPosition, float inAimX)
		{
			mInitPosition = inInitPosition;
			mNowPosition = inInitPosition;
			if (mNowPosition.x < 0f)
			{
				mLeft = true;
			}
			mAimX = inAimX;
			mSpeed = 1300f;
		}

		public bool isNowMove()
		{
			return mIsMove;
		}

		public Vector2 moveProc()
		{
			mNowPosition = new Vector2(mNowPosition.x + (float)((!mLeft) ? (-1) : 1) * mSpeed * Time.deltaTime, mNowPosition.y);
			if ((mLeft && mAimX < mNowPosition.x) || (!mLeft && mAimX > mNowPosition.x))
			{
				mNowPosition = new Vector2(mAimX, mNowPosition.y);
				mIsMove = false;
			}
			else
			{
				mSpeed += 2000f * Time.deltaTime;
			}
			return mNowPosition;
		}

		public SPBMoveRule logicCopy()
		{
			return new Move3(mInitPosition, mAimX);
		}

		public float getScaleX()
		{
			return 1.5f;
		}

		public float getScaleY()
		{
			return 1.5f;
		}
	}

	/// <summary>
	/// Vertical move with y increasing until it passes mAimY. There is no direction test, so a
	/// start already below the aim stops on the first call.
	/// </summary>
	public class Move2 : SPBMoveRule
	{
		private const float cSpeed = 1300f;

		private const float cAccel = 2000f;

		private float mAimY;

		private Vector2 mNowPosition;

		private Vector2 mInitPosition;

		private float mSpeed;

		private bool mIsMove = true;

		public Move2(Vector2 inInitPosition, float inAimY)
		{
			mInitPosition = inInitPosition;
			mNowPosition = inInitPosition;
			mAimY = inAimY;
			mSpeed = 1300f;
		}

		public bool isNowMove()
		{
			return mIsMove;
		}

		public Vector2 moveProc()
		{
			mNowPosition = new Vector2(mNowPosition.x, mSpeed * Time.deltaTime + mNowPosition.y);
			if (mNowPosition.y > mAimY)
			{
				mNowPosition = new Vector2(mNowPosition.x, mAimY);
				mIsMove = false;
			}
			else
			{
				mSpeed += 2000f * Time.deltaTime;
			}
			return mNowPosition;
		}

		public SPBMoveRule logicCopy()
		{
			return new Move2(mInitPosition, mAimY);
		}

		public float getScaleX()
		{
			return 1.5f;
		}

		public float getScaleY()
		{
			return 1.5f;
		}
	}

	/// <summary>
	/// Afterimage sprite that stays visible in place for mWaitTime, then follows its own copy of a
	/// move rule while fading out. It reports completion through update.
	/// </summary>
	public class SPS1Buler
	{
		private PackedSprite mBulerSprite;

		private SPBMoveRule mRule;

		private float mZOffset;

		private StateFuncs mStateFunc;

		/// <summary>
		/// Seconds the afterimage spends in Idle before it starts moving.
		/// </summary>
		private float mWaitTime;

		private float mTime;

		private Color mMaskColor;

		/// <summary>
		/// Duration in seconds of the alpha ramp in State_Move; the sprite is hidden once the ramp
		/// is over.
		/// </summary>
		private float cFadeOutTime = 0.4f;

		public SPS1Buler(string inAdress, int inAnimNum, SPBMoveRule inRule, Color inMaskColor, float inZOffset, Vector2 inInitPosition, bool inIsFlip, float inWaitTime)
		{
			mWaitTime = inWaitTime;
			mZOffset = inZOffset;
			// The copy keeps this afterimage's progress separate from the caller's rule, which the
			// main sprite is advancing at the same time.
			mRule = inRule.logicCopy();
			mBulerSprite = SPBRent.getInstance().rentSprite(inAdress);
			// Starts hidden and frozen on the first pose of the animation. State_Idle_Init is what
			// makes it visible.
			mBulerSprite.Hide(true);
			mBulerSprite.PlayAnim(inAnimNum);
			mBulerSprite.SuperPauseAnim();
			if (inIsFlip)
			{
				mBulerSprite.transform.eulerAngles = new Vector3(0f, 180f, 0f);
			}
			mMaskColor = inMaskColor;
			SPBRent.getInstance().SetColorMask(mBulerSprite, mMaskColor);
			mBulerSprite.transform.position = CalcCamera.ScreenToGlobal(inInitPosition + BattleCamera.GetBattleCamera.CameraDrawRect.center, mZOffset);
			mStateFunc = new StateFuncs();
			mStateFunc.Add(new StateFuncs.StateFuncBase("Move", State_Move, State_Move_Init));
			mStateFunc.Add(new StateFuncs.StateFuncBase("Idle", State_Idle, State_Idle_Init));
			mStateFunc.Add(new StateFuncs.StateFuncBase("End", State_End, State_End_Init));
			// Entering Idle runs State_Idle_Init, which shows the sprite and resets the wait
			// timer.
			mStateFunc.SetState("Idle");
		}

		private void Make()
		{
		}

		private void State_Idle_Init()
		{
			mTime = 0f;
			mBulerSprite.Hide(false);
		}

		private void State_Idle()
		{
			mTime += Time.deltaTime;
			if (mTime > mWaitTime)
			{
				mStateFunc.SetState("Move");
			}
		}

		public void Move()
		{
			mStateFunc.SetState("Move");
		}

		private void State_Move_Init()
		{
		}

		/// <summary>
		/// Fading and moving are independent. The sprite can be hidden after 0.4 s while the rule
		/// is still moving, and End only comes when the rule stops.
		/// </summary>
		private void State_Move()
		{
			Color colorMask = SPBRent.getInstance().GetColorMaskColor(mBulerSprite);
			if (mStateFunc.Timer < cFadeOutTime)
			{
				// Keeps the mask's RGB and ramps alpha down; for example, at Timer 0.1 the alpha
				// is 1 − 0.1/0.4 = 0.75.
				SPBRent.getInstance().ChangeColorMask(mBulerSprite, new Color(colorMask.r, colorMask.g, colorMask.b, 1f - mStateFunc.Timer / cFadeOutTime));
			}
			else
			{
				mBulerSprite.Hide(true);
			}
			if (mRule.isNowMove())
			{
				mBulerSprite.transform.localScale = new Vector3(mRule.getScaleX(), mRule.getScaleY(), 1f);
				mBulerSprite.transform.position = CalcCamera.ScreenToGlobal(mRule.moveProc() + BattleCamera.GetBattleCamera.CameraDrawRect.center, mZOffset);
			}
			else
			{
				mStateFunc.SetState("End");
			}
		}

		private void State_End_Init()
		{
		}

		private void State_End()
		{
		}

		/// <summary>
		/// Returns false once End is reached. The owner then calls Deastory and drops this
		/// instance.
		/// </summary>
		public bool update()
		{
			mStateFunc.Update();
			return mStateFunc.GetStateName() != "End";
		}

		public void Deastory()
		{
			if (mBulerSprite != null)
			{
				SPBRent.getInstance().PayBackSprite(ref mBulerSprite);
			}
		}
	}

	/// <summary>
	/// Prefab rented for the three slash types.
	/// </summary>
	private string cNekuAdress = "Prefabs/Player/NEKU";

	private string cNekuEffectAdress = "Prefabs/Player/Psychics/BtlPsy_P0_Slush";

	private PackedSprite mSprite;

	private PackedSprite mEffectSprite;

	/// <summary>
	/// Current position as an offset from mRect's centre. The move rules and the jump and fall
	/// states update it every frame.
	/// </summary>
	private Vector2 mScreenposition;

	private Vector2 mEndPosition;

	private string mPrefabName;

	private int mAnimNum;

	/// <summary>
	/// Afterimages still running; Update removes each one after it finishes.
	/// </summary>
	private List<SPS1Buler> mBluers;

	private List<SPS1Animation> mAnimations;

	private string mEffectPrefabName;

	private int mEffectAnimNum;

	private bool mIsHitEffect;

	private float mZOffset;

	private StateFuncs mStateFunc;

	private SPBMoveRule mMoveProc;

	/// <summary>
	/// Stored from the constructor for callers to read.
	/// </summary>
	public float mNextWaitTime
	{
		get;
		private set;
	}

	/// <summary>
	/// Set only for slash types that start at negative x. It mirrors the sprite, its afterimages
	/// and its effects by 180° around Y.
	/// </summary>
	private bool mIsFlip { get; set; }

	private eMoveType mType { get; set; }

	private SPEffUsefulSplashEnm mSplash { get; set; }

	/// <summary>
	/// Camera draw rect captured once at construction; later camera changes do not move these
	/// offsets.
	/// </summary>
	private Rect mRect { get; set; }

	private float mSpeed { get; set; }

	private float mStandPositionY { get; set; }

	/// <summary>
	/// Offset added to the big cat's position when placing the claw animation.
	/// </summary>
	private readonly Vector2 mCrawOffset = new Vector2(-20f, 0f);

	private const float cBlarDivTime = 0.1f;

	private const int cDollJumpFrame = 4;

	private const string cShikiAdress = "Prefabs/Player/SHIKI";

	private const string cBigCatAdress = "Prefabs/PartnerBattle/00";

	private const float cChargeTime = 0.5f;

	private const float cJumpEndWait = 0.1f;

	private const float cShikiFadeOutTime = 0.5f;

	private const float cJumpSpeed = -1000f;

	private const float cGravAccel = 5000f;

	private const float cSmallDollJumpSpeed = -3000f;

	private const float cBigCatFall1Speed = 2000f;

	private const float cBigCatFall1Accel = 1000f;

	private const float cBigCatScrachY = 0f;

	private const float cBigCatScrachWaitTime = 0.05f;

	private const float cBigCatSplashIntervalTime = 0.05f;

	private const float cBigCatFlashTime = 0f;

	private const float cBigCarFlashFadeOutTime = 0.3f;

	private const float cBigCatOutSpeed = 1000f;

	private const float cBigCatOutAccel = 2000f;

	private const float cBigCatOutTime = 0.4f;

	/// <summary>
	/// Becomes true 0.2 s into BDollOut, before the state machine reaches End.
	/// </summary>
	public bool IsBigCatEnd { get; private set; }

	private int mStateCount { get; set; }

	private float mTime { get; set; }

	public SPS1CharaNeku(eMoveType inType, Vector2 inScreenPosition, Vector2 inEndPosition, float inZOffset, float inNextWaitTime, SPEffUsefulSplashEnm inSplash)
	{
		mZOffset = inZOffset;
		mBluers = new List<SPS1Buler>();
		mAnimations = new List<SPS1Animation>();
		mRect = BattleCamera.GetBattleCamera.CameraDrawRect;
		mSplash = inSplash;
		mType = inType;
		mScreenposition = inScreenPosition;
		mEndPosition = inEndPosition;
		mNextWaitTime = inNextWaitTime;
		IsBigCatEnd = false;
		switch (mType)
		{
		case eMoveType.NekuDownSlash:
		case eMoveType.NekuSideSlash:
		case eMoveType.NekuUpperSlash:
			if (mScreenposition.x < 0f)
			{
				mIsFlip = true;
			}
			// Slash types replace the passed Z with a draw priority computed 320 units lower on
			// screen than the start point.
			mZOffset = BattleObject.CalcDrawPriority(new Vector2(mScreenposition.x, mScreenposition.y + 320f));
			mMoveProc = new Move1(mScreenposition, mEndPosition.x);
			mPrefabName = cNekuAdress;
			mEffectPrefabName = cNekuEffectAdress;
			mAnimNum = (int)mType;
			break;
		case eMoveType.Fall:
			mMoveProc = new Move2(mScreenposition, mEndPosition.y);
			mPrefabName = cShikiAdress;
			mAnimNum = (int)mType;
			break;
		case eMoveType.DollCome:
			mMoveProc = new Move3(mScreenposition, mEndPosition.x);
			mPrefabName = cShikiAdress;
			mAnimNum = (int)mType;
			break;
		// BigCat1 gets no move rule; its enter and out states move the sprite with their own speed
		// fields.
		case eMoveType.BigCat1:
			mPrefabName = cBigCatAdress;
			mAnimNum = (int)mType;
			break;
		}
		switch (mType)
		{
		case eMoveType.NekuDownSlash:
			mEffectAnimNum = 35;
			break;
		case eMoveType.NekuSideSlash:
			mEffectAnimNum = 36;
			break;
		case eMoveType.NekuUpperSlash:
			mEffectAnimNum = 37;
			break;
		}
		mStateFunc = new StateFuncs();
		// Only the first seven states are registered here. ShikiFall, SDollCome and BDollEnter add
		// their follow-up states in their Init methods.
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle", State_Idle, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Move", State_Move, State_Move_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("PlayAnim", State_PlayAnim, State_PlayAnim_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ShikiFall", State_ShikiFall, State_ShikiFall_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("SDollCome", State_SDollCome, State_SDollCome_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("BDollEnter", State_BDollEnter, State_BDollEnter_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("End", State_End, State_End_Init));
		// Slash types wait in Idle until Play is called; the other types start animating on the
		// first Update.
		switch (mType)
		{
		case eMoveType.NekuDownSlash:
		case eMoveType.NekuSideSlash:
		case eMoveType.NekuUpperSlash:
			mStateFunc.SetState("Idle");
			break;
		case eMoveType.Fall:
			mStateFunc.SetState("ShikiFall");
			break;
		case eMoveType.DollCome:
			mStateFunc.SetState("SDollCome");
			break;
		case eMoveType.BigCat1:
			mStateFunc.SetState("BDollEnter");
			break;
		}
	}

	public bool Update()
	{
		mStateFunc.Update();
		if (mBluers.Count > 0)
		{
			// Stepping i back after RemoveAt makes the element that shifted into slot i the next
			// one checked.
			for (int i = 0; i < mBluers.Count; i++)
			{
				if (!mBluers[i].update())
				{
					mBluers[i].Deastory();
					mBluers.RemoveAt(i);
					i--;
				}
			}
		}
		if (mAnimations.Count > 0)
		{
			for (int j = 0; j < mAnimations.Count; j++)
			{
				if (!mAnimations[j].Update())
				{
					mAnimations[j].Destroy();
					mAnimations.RemoveAt(j);
					j--;
				}
			}
		}
		// Reports "still running" while any afterimage or animation remains, even after the main
		// state reaches End.
		return mStateFunc.GetStateName() != "End" || mAnimations.Count != 0 || mBluers.Count != 0;
	}

	/// <summary>
	/// Returns only the main and effect sprites. Afterimages and animations are released by Update
	/// as they finish.
	/// </summary>
	public void Destory()
	{
		if (mSprite != null)
		{
			SPBRent.getInstance().PayBackSprite(ref mSprite);
		}
		if (mEffectSprite != null)
		{
			SPBRent.getInstance().PayBackSprite(ref mEffectSprite);
		}
	}

	/// <summary>
	/// The sprite starts hidden so callers can pick an animation and orientation before showing it.
	/// </summary>
	private void MakeMainSprite()
	{
		mSprite = SPBRent.getInstance().rentSprite(mPrefabName);
		mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
		mSprite.Hide(true);
	}

	private void State_Idle()
	{
	}

	/// <summary>
	/// Starts the slash dash; the Move state's Init rents and shows the sprite.
	/// </summary>
	public void Play()
	{
		mStateFunc.SetState("Move");
	}

	private void State_Move_Init()
	{
		MakeMainSprite();
		mSprite.PlayAnim(mAnimNum);
		mSprite.SuperPauseAnim();
		if (mIsFlip)
		{
			mSprite.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		}
		mSprite.Hide(false);
		// Three blue afterimages start 0.1, 0.2 and 0.3 s after the dash. Each is 0.01 further
		// back in Z, so they trail the main sprite along the same path.
		for (int i = 0; i < 3; i++)
		{
			SPS1Buler item = new SPS1Buler(mPrefabName, mAnimNum, mMoveProc, new Color(0.3f, 0.3f, 1f, 1f), mZOffset - 0.01f * (float)i, mScreenposition, mIsFlip, 0.1f * (float)(i + 1));
			mBluers.Add(item);
		}
	}

	private void State_Move()
	{
		// Once the dash has arrived, the slash animation takes over.
		if (!mMoveProc.isNowMove())
		{
			mStateFunc.SetState("PlayAnim");
			return;
		}
		mScreenposition = mMoveProc.moveProc();
		mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
	}

	private void State_PlayAnim_Init()
	{
		// The sprite was frozen on its first pose during the dash; the slash plays from here.
		mSprite.SuperUnpauseAnim();
		SPS1Animation.eType type;
		switch (mType)
		{
		case eMoveType.NekuDownSlash:
			type = SPS1Animation.eType.DwonSlash;
			break;
		case eMoveType.NekuSideSlash:
			type = SPS1Animation.eType.SideSlash;
			break;
		case eMoveType.NekuUpperSlash:
			type = SPS1Animation.eType.UpperSlash;
			break;
		// Non-slash types fall back to the side-slash animation.
		default:
			type = SPS1Animation.eType.SideSlash;
			break;
		}
		mSplash.SimpleSplashEntry(mScreenposition + mRect.center, mZOffset, 8, SPEffectOneSplash.eEffType.NEKU);
		mAnimations.Add(new SPS1Animation.SlashAnim(type, mScreenposition, mIsFlip, mZOffset - 2f));
		mEffectSprite = SPBRent.getInstance().rentSprite(mEffectPrefabName);
		// The effect sits at the main sprite's position with Z reduced by 0.01.
		mEffectSprite.transform.position = new Vector3(mSprite.transform.position.x, mSprite.transform.position.y, mSprite.transform.position.z - 0.01f);
		if (mIsFlip)
		{
			mEffectSprite.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		}
		mEffectSprite.PlayAnim(mEffectAnimNum);
		mEffectSprite.Hide(false);
	}

	private void State_PlayAnim()
	{
		// The state ends when the main sprite's animation stops playing.
		if (!mSprite.IsAnimating())
		{
			mStateFunc.SetState("End");
		}
	}

	private void State_End_Init()
	{
	}

	private void State_End()
	{
	}

	private void State_ShikiFall_Init()
	{
		// Registers the rest of Shiki's sequence: charge, jump, jump end and fade out.
		mStateFunc.Add(new StateFuncs.StateFuncBase("ShikiCharge", State_ShikiCharge, State_ShikiCharge_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ShikiJump", State_ShikiJump, State_ShikiJump_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ShikiJumpEnd", State_ShikiJumpEnd, State_ShikiJumpEnd_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ShikiFadeOut", State_ShikiFadeOut, State_ShikiFadeOut_Init));
		MakeMainSprite();
		mSprite.PlayAnim(34);
		// Three red afterimages start 0.05, 0.1 and 0.15 s after the fall begins.
		for (int i = 0; i < 3; i++)
		{
			SPS1Buler item = new SPS1Buler(mPrefabName, mAnimNum, mMoveProc, new Color(1f, 0f, 0f, 1f), mZOffset - 0.01f * (float)i, mScreenposition, mIsFlip, 0.05f * (float)(i + 1));
			mBluers.Add(item);
		}
		mSprite.Hide(false);
		SoundManager.PlaySE3D(SoundManager.eSELabel.SE_sp_shiki_fall, mSprite.transform.position);
	}

	private void State_ShikiFall()
	{
		// Landing on the aim Y hands over to the charge pose.
		if (!mMoveProc.isNowMove())
		{
			mStateFunc.SetState("ShikiCharge");
			return;
		}
		mScreenposition = mMoveProc.moveProc();
		mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
	}

	/// <summary>
	/// Creates a second copy of the current prefab as a white overlay at alpha 0. It uses the
	/// mEffectSprite slot, so Destory returns it too.
	/// </summary>
	private void MakeMaskSprite()
	{
		mEffectSprite = SPBRent.getInstance().rentSprite(mPrefabName);
		mEffectSprite.Hide(true);
		SPBRent.getInstance().SetColorMask(mEffectSprite, new Color(1f, 1f, 1f, 0f));
		mEffectSprite.Hide(false);
	}

	private void State_ShikiCharge_Init()
	{
		mSprite.PlayAnim(2);
		MakeMaskSprite();
		SoundManager.PlaySE(SoundManager.eSELabel.SE_sp_shiki_landing);
		mEffectSprite.PlayAnim(2);
		mEffectSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset - 0.01f);
	}

	/// <summary>
	/// Raises the white overlay's alpha from 0 to 0.8 over 0.5 s; at Timer 0.25 the alpha is 0.25 /
	/// 0.5 × 0.8 = 0.4.
	/// </summary>
	private void State_ShikiCharge()
	{
		if (mStateFunc.Timer > 0.5f)
		{
			mStateFunc.SetState("ShikiJump");
			return;
		}
		if (mStateFunc.Timer == 0f)
		{
			SPBRent.getInstance().ChangeColorMask(mEffectSprite, new Color(1f, 1f, 1f, 0f));
		}
		SPBRent.getInstance().ChangeColorMask(mEffectSprite, new Color(1f, 1f, 1f, mStateFunc.Timer / 0.5f * 0.8f));
	}

	private void State_ShikiJump_Init()
	{
		mEffectSprite.Hide(true);
		mSprite.PlayAnim(3);
		// The landing Y is the floor the jump returns to.
		mStandPositionY = mScreenposition.y;
		// A negative speed moves y the opposite way to the falls, which increase y.
		mSpeed = -1000f;
	}

	private void State_ShikiJump()
	{
		mScreenposition.y += mSpeed * Time.deltaTime;
		// Gravity of 5000 cancels the −1000 speed after 0.2 s, giving a 100-unit rise and a
		// landing at about 0.4 s.
		mSpeed += 5000f * Time.deltaTime;
		// Clamping to the floor keeps the landing exact whatever the frame length.
		if (mScreenposition.y > mStandPositionY)
		{
			mScreenposition.y = mStandPositionY;
			mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
			mStateFunc.SetState("ShikiJumpEnd");
		}
		mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
	}

	private void State_ShikiJumpEnd_Init()
	{
		mSprite.PlayAnim(4);
	}

	private void State_ShikiJumpEnd()
	{
		// Holds the landing pose for 0.1 s before fading.
		if (mStateFunc.Timer > 0.1f)
		{
			mStateFunc.SetState("ShikiFadeOut");
		}
	}

	private void State_ShikiFadeOut_Init()
	{
		SoundManager.PlaySE(SoundManager.eSELabel.SE_sp_shiki_disappear);
	}

	private void State_ShikiFadeOut()
	{
		if (mStateFunc.Timer > 0.5f)
		{
			mSprite.Hide(true);
			mStateFunc.SetState("End");
		}
		else
		{
			// Alpha falls linearly to 0 over 0.5 s; at 0.25 s it is 0.5.
			mSprite.Color = new Color(1f, 1f, 1f, 1f - mStateFunc.Timer / 0.5f);
		}
	}

	/// <summary>
	/// Adds the charge and throw states. The doll is always mirrored here, whatever mIsFlip holds.
	/// </summary>
	private void State_SDollCome_Init()
	{
		mStateFunc.Add(new StateFuncs.StateFuncBase("SDollCharge", State_SDollCharge, State_SDollCharge_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("SDollThrow", State_SDollThrow, State_SDollThrow_Init));
		MakeMainSprite();
		for (int i = 0; i < 3; i++)
		{
			SPS1Buler item = new SPS1Buler(mPrefabName, mAnimNum, mMoveProc, new Color(1f, 0f, 0f, 1f), mZOffset - 0.01f * (float)i, mScreenposition, inIsFlip: true, 0.05f * (float)(i + 1));
			mBluers.Add(item);
		}
		mSprite.PlayAnim(7);
		mSprite.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		mSprite.Hide(false);
	}

	private void State_SDollCome()
	{
		if (!mMoveProc.isNowMove())
		{
			mStateFunc.SetState("SDollCharge");
			return;
		}
		mScreenposition = mMoveProc.moveProc();
		mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
	}

	/// <summary>
	/// Freezes the charge pose and lays the white overlay 0.02 nearer in Z, mirrored like the doll.
	/// </summary>
	private void State_SDollCharge_Init()
	{
		mSprite.PlayAnim(10);
		mSprite.SuperPauseAnim();
		MakeMaskSprite();
		mEffectSprite.PlayAnim(10);
		mEffectSprite.SuperPauseAnim();
		mEffectSprite.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		mEffectSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset - 0.02f);
	}

	/// <summary>
	/// Uses the same 0.5 s ramp to 0.8 alpha as Shiki's charge.
	/// </summary>
	private void State_SDollCharge()
	{
		if (mStateFunc.Timer > 0.5f)
		{
			mStateFunc.SetState("SDollThrow");
			return;
		}
		if (mStateFunc.Timer == 0f)
		{
			SPBRent.getInstance().ChangeColorMask(mEffectSprite, new Color(1f, 1f, 1f, 0f));
		}
		SPBRent.getInstance().ChangeColorMask(mEffectSprite, new Color(1f, 1f, 1f, mStateFunc.Timer / 0.5f * 0.8f));
	}

	/// <summary>
	/// Shows frame 4 of the jump animation as a single frozen pose.
	/// </summary>
	private void State_SDollThrow_Init()
	{
		mEffectSprite.Hide(true);
		mSprite.PlayAnim(9);
		mSprite.SetCurFrame(4);
		mSprite.SuperPauseAnim();
	}

	private void State_SDollThrow()
	{
		// Moves at −3000 units/s; starting from y = 0, it passes −400 after about 0.13 s.
		mScreenposition.y += Time.deltaTime * -3000f;
		mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
		if (mScreenposition.y < -400f)
		{
			mStateFunc.SetState("End");
		}
	}

	/// <summary>
	/// Adds the scratch and out states, then drops the big cat in from its start position.
	/// </summary>
	private void State_BDollEnter_Init()
	{
		mStateFunc.Add(new StateFuncs.StateFuncBase("BDollScrach", State_BDollScrach, State_BDollScrach_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("BDollOut", State_BDollOut, State_BDollOut_Init));
		MakeMainSprite();
		mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
		mSprite.PlayAnim(1);
		mSprite.transform.localScale = new Vector3(1f, 1f, 1f);
		mSprite.Hide(false);
		// Starting speed is 2000 with an acceleration of 1000, both in increasing y.
		mSpeed = 2000f;
		SoundManager.PlaySE(SoundManager.eSELabel.SE_sp_nyantan_fall);
	}

	private void State_BDollEnter()
	{
		mScreenposition.y += mSpeed * Time.deltaTime;
		mSpeed += 1000f * Time.deltaTime;
		// The drop stops at screen y = 0, the centre of the draw rect.
		if (mScreenposition.y > 0f)
		{
			mScreenposition.y = 0f;
			mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
			mStateFunc.SetState("BDollScrach");
		}
		else
		{
			mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
		}
	}

	private void State_BDollScrach_Init()
	{
		// The claw effect is placed at the landing point plus mCrawOffset and drawn 0.02 nearer in
		// Z.
		mAnimations.Add(new SPS1Animation.ClawAnim(SPS1Animation.eType.Claw, mScreenposition + mCrawOffset, inIsFlip: false, mZOffset - 0.02f));
		mSprite.PlayAnim(2);
		mSplash.SimpleSplashEntry(mScreenposition + mRect.center, mZOffset - 0.5f, 8, SPEffectOneSplash.eEffType.SHIKI);
		mStateCount = 0;
		mTime = 0f;
		SoundManager.PlaySE(SoundManager.eSELabel.SE_sp_nyantan_hit);
	}

	/// <summary>
	/// mStateCount steps through three beats timed by mTime. First comes a white flash that fades
	/// over 0.3 s, then a second splash after 0.05 s, then the exit after another 0.05 s.
	/// </summary>
	private void State_BDollScrach()
	{
		mTime += Time.deltaTime;
		switch (mStateCount)
		{
		case 0:
			// This fires on the first frame with any elapsed time.
			if (mTime > 0f)
			{
				Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 1f));
				Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), 0.3f);
				mStateCount++;
				mTime = 0f;
			}
			break;
		case 1:
			if (mTime > 0.05f)
			{
				mSplash.SimpleSplashEntry(mScreenposition + mRect.center, mZOffset - 0.5f, 8, SPEffectOneSplash.eEffType.SHIKI);
				mTime = 0f;
				mStateCount++;
			}
			break;
		case 2:
			if (mTime > 0.05f)
			{
				mStateFunc.SetState("BDollOut");
			}
			break;
		}
	}

	private void State_BDollOut_Init()
	{
		mSpeed = 1000f;
	}

	private void State_BDollOut()
	{
		mScreenposition.y += mSpeed * Time.deltaTime;
		mSpeed += 2000f * Time.deltaTime;
		mSprite.transform.position = CalcCamera.ScreenToGlobal(mScreenposition + mRect.center, mZOffset);
		// Alpha fades over 0.4 s and then stays at 0.
		mSprite.Color = new Color(1f, 1f, 1f, (mStateFunc.Timer > 0.4f) ? 0f : (1f - mStateFunc.Timer / 0.4f));
		if (mStateFunc.Timer > 0.2f && !IsBigCatEnd)
		{
			IsBigCatEnd = true;
		}
		// Moving from y = 0 at speed 1000 with acceleration 2000, y reaches 500 at about 0.37 s.
		// The flag is already set by then, and alpha is near 0.09.
		if (mScreenposition.y > 500f && IsBigCatEnd)
		{
			mStateFunc.SetState("End");
		}
	}
}
