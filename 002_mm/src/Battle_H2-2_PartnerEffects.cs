/*
 * Drives the sprite effects of one special battle attack: a character that rises into a hover with
 * a sparkle sprite attached (SPEffFloatChara), a streak sprite that follows that character's
 * height (SPEffKiraSprite), and a list of short slash, claw and burst animations that end
 * themselves (SPS1Animation subclasses run by SPS1AnimationManager). Each class loads a
 * PackedSprite prefab and builds screen coordinates from the battle camera's draw rectangle.
 * CalcCamera.ScreenToGlobal turns those coordinates into world positions. Motion is split into
 * named states registered with StateFuncs, each with a per-frame handler and a setup handler.
 * Nothing advances by itself: the owner calls update/Update each frame and Destroy when finished.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// MonoBehaviour whose Start and Update are empty, so attaching it adds no behaviour.
/// </summary>
public class SPBtlFeat10Aura : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/// <summary>
/// A character sprite plus a sparkle sprite that move together through the states Enter, then
/// SlowDown, then Float. Level (1 to 3) and partner flag choose the start point, speed and
/// acceleration.
/// </summary>
public class SPEffFloatChara
{
	/// <summary>
	/// Horizontal spread used at levels 1 and 3: the non-partner sits this far left of centre and
	/// the partner this far right.
	/// </summary>
	private const float cDiffX = 200.0f;
	private bool		mIsPartner;
	public PackedSprite	CharaSprite;
	private PackedSprite	KiraKiraSprite;
	private	Rect		rect;
	public	Vector2	mPosition;
	private StateFuncs	mStateFunc;
	private int 			snd_cnt;
	private MyCounter	mMyCounter;
	/// <summary>
	/// The start heights are negated in the constructor and then shifted by 384 plus the draw-rect
	/// centre y.
	/// </summary>
	private float	cInitPosY		= 188.0f;
	private float 	cInitPosYLevel2Joshua	= 238.0f;
	private float 	cInitPosYLevel2Neku		= 338.0f;
	private float	cInitPosYLevel3	= -60.0f;
	/// <summary>
	/// The sparkle is placed at this depth plus 0.05, so the two sprites never share the same
	/// depth.
	/// </summary>
	private float	cZoffset 		= 30.0f;

	private int	mLevel;
	private const float	cStopY		= 50.0f;			//	止まるときの高さ
	private const float	cStopTime	= 1.0f;				//	止まる時間
	/// <summary>
	/// Phase rate of the hover sine, in radians per second; 2.0 gives a bob period of about 3.14 s.
	/// </summary>
	private const float	cDiffSpeed	= 2.0f;				//	noTime計算用速度
	/// <summary>
	/// Bob amplitude: the drawn y swings by up to ±10 around the resting height.
	/// </summary>
	private const float	cFloatHeight	= 10.0f;			//	最終形態の上下
	
	/// <summary>
	/// inLevel is expected to be 1, 2 or 3. Any other value skips both switches, so y ends up as
	/// 384 + centre y and the motion values in Enter_Init keep their defaults.
	/// </summary>
	public SPEffFloatChara(bool inIsPartner, int inLevel)
	{
		mLevel	=	inLevel;
		//	スプライトの生成
		CharaSprite					= null;
		mIsPartner				= inIsPartner;
		// The partner flag alone picks which character prefab is loaded.
		CharaSprite				= PackedSprite.Instantiate(PackedSprite.LoadFromResource(!mIsPartner ? "Prefabs/Player/NEKU" : "Prefabs/Player/JOSHUA_B" ), Vector3.zero, Quaternion.identity);
		CharaSprite.CalcCamera	= CalcCamera.GetCamera;
		KiraKiraSprite				= PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/10" ), Vector3.zero, Quaternion.identity);
		KiraKiraSprite.CalcCamera	= CalcCamera.GetCamera;
		// The sparkle is visible from the first frame, playing animation 1.
		KiraKiraSprite.Hide(false);
		KiraKiraSprite.PlayAnim(1);
		
		//	初期値
		rect	=	BattleCamera.GetBattleCamera.CameraDrawRect;
		// With a centre anchor, mPosition marks the middle of the character.
		CharaSprite.anchor	=	SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
		if(mIsPartner)
		{
			CharaSprite.PlayAnim(22);
		}
		else
		{
			CharaSprite.PlayAnim(64);
			// The non-partner is mirrored by a 180° turn about y.
			CharaSprite.transform.eulerAngles	=	new Vector3(0.0f, 180.0f, 0.0f);
		}
		
		float	diffSizeX	=	rect.xMax - rect.xMin;
		float	centerX		=	rect.xMin + (diffSizeX * 0.5f);
		// Example: with xMin 0 and xMax 1024, centreX is 512. At level 1 the non-partner starts at
		// x 312 and the partner at 712; at level 2 both start at 512.
		mPosition.x	=	mLevel == 2 ? centerX : (!mIsPartner ? 	centerX - cDiffX
														: 		centerX + cDiffX);
		//	mPositionのx値、ジョシュアとネクは左右に振ること。レベル2はそのまま
		//	mPositionのy値はレベルによって異なります
		switch(mLevel)
		{
		case 1	:
			mPosition.y	=	-cInitPosY;
			break;
		case 2	:
			if(mIsPartner)
			{
				mPosition.y	=	-cInitPosYLevel2Joshua;
			}
			else
			{
				mPosition.y	=	-cInitPosYLevel2Neku;
			}
			break;
		case 3	:
			mPosition.y	=	-cInitPosYLevel3;
			break;
		}
		
		if(mLevel != 3)
		{
			// Traced with centre y as cy: level 1 gives 384 − 188 + cy = 196 + cy; level 2 gives
			// 146 + cy for the partner and 46 + cy for the non-partner.
			mPosition.y	=	384.0f + mPosition.y + rect.center.y;
		}
		else
		{
			// Level 3 subtracts instead. mPosition.y already holds +60 here, so the start is 384 −
			// 60 + cy = 324 + cy.
			mPosition.y	=	384.0f - mPosition.y + rect.center.y;
		}
		
		// Both sprites are placed now, so they sit at the start point before the first Enter tick
		// runs.
		CharaSprite.transform.position 	= CalcCamera.ScreenToGlobal(mPosition, cZoffset);
		KiraKiraSprite.transform.position 	= CalcCamera.ScreenToGlobal(mPosition, cZoffset + 0.05f);
		
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Enter", Enter, Enter_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("SlowDown", State_SlowDown, State_SlowDown_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("End", End, End_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Float", State_Float, State_Float_Init));
		// Enter leads to SlowDown, and SlowDown leads to Float; Float never leaves on its own.
		mStateFunc.SetState("Enter");
	}
	
	/// <summary>
	/// Sets up constant-acceleration motion for each level. Example for level 1 over 2 s: −84.64·2
	/// − 0.5·18.81·4 ≈ −206.9 in y, ending at a speed near −122.3. Level 3 moves at a steady
	/// −112.85 for 2.2 s, about −248.3.
	/// </summary>
	private void	Enter_Init()
	{
		snd_cnt	=	0;
		switch (mLevel)
		{
		case 1	:
			mMoveTime	=	2.0f;
			mSpeed		=	-84.63674f;
			mAccel		=	-18.808163f;
			break;
		case 2	:
			mMoveTime	=	3.0f;
			mSpeed		=	-47.020412f;
			mAccel		=	-18.808163f;
			break;
		case 3	:
			mMoveTime	=	2.2f;
			mSpeed		=	-112.848976f;
			mAccel		=	-0.0f;
			break;
		}
	}
	
	/// <summary>
	/// Explicit Euler steps: the position uses the speed from before this frame's update. The test
	/// is &gt;= 0, so the last step may run past the set time by up to one frame, and the frame
	/// that switches state does not move.
	/// </summary>
	private void	Enter()
	{
		if(mMoveTime >= 0.0f)
		{
			mMoveTime	-=	Time.deltaTime;
			mPosition.y	+=	mSpeed * Time.deltaTime;
			mSpeed		+=	mAccel * Time.deltaTime;
			
			CharaSprite.transform.position 		= CalcCamera.ScreenToGlobal(mPosition, cZoffset);
			KiraKiraSprite.transform.position 	= CalcCamera.ScreenToGlobal(mPosition, cZoffset + 0.05f);
		}
		else
		{
			mStateFunc.SetState("SlowDown");
		}
		
		// Called every frame, including the frame that switches state, so the sound counter keeps
		// its rhythm.
		SEPlay();
	}
	
	/// <summary>
	/// The speed carries over from Enter. Levels 1 and 3 brake by +94.04 for 0.5 s, about +47 in
	/// speed (level 1: −122.3 becomes about −75.2). Level 2 coasts at its exit speed.
	/// </summary>
	private void	State_SlowDown_Init()
	{
		mMoveTime	=	0.5f;
		if(mLevel != 2)
		{
			mAccel	=	94.040825f;
		}
		else
		{
			mAccel	=	0.0f;
		}
	}
	
	private void	State_SlowDown()
	{
		if(mMoveTime >= 0.0f)
		{
			mMoveTime	-=	Time.deltaTime;
			mPosition.y	+=	mSpeed * Time.deltaTime;
			mSpeed		+=	mAccel * Time.deltaTime;
			
			CharaSprite.transform.position 		= CalcCamera.ScreenToGlobal(mPosition, cZoffset);
			KiraKiraSprite.transform.position 	= CalcCamera.ScreenToGlobal(mPosition, cZoffset + 0.05f);
		}
		else
		{
			// From here mPosition stays fixed, and Float only adds a drawn offset to it.
			mStateFunc.SetState("Float");
		}
		
		SEPlay();
	}
	
	/// <summary>
	/// Counts the frames of Enter, SlowDown and End (Float does not call it). For the non-partner
	/// it plays the sound on every 36th count, about every 0.6 s at 60 fps. Only Enter_Init resets
	/// the count.
	/// </summary>
	private void	SEPlay()
	{
		snd_cnt++;
		if(!mIsPartner && snd_cnt % 36 == 0)
		{
			SoundManager.PlaySE(SoundManager.eSELabel.SE_joshua_SP_common);
		}
		
		return;
	}
	
	private void	End_Init()
	{

	}
	
	private void	End()
	{
		SEPlay();
	}
	
	private void	State_Float_Init()
	{
		// Zero phase makes the bob start exactly at the resting height.
		mDiff		=	0.0f;
		mOffsetY	=	0.0f;
	}
	
	/// <summary>
	/// The offset goes only into the drawn positions and never into mPosition, so anything that
	/// reads mPosition.y sees a steady height. Example: after about 0.785 s the phase is near 1.57
	/// and the offset is +10.
	/// </summary>
	private void	State_Float()
	{
		mDiff		+=	cDiffSpeed * Time.deltaTime;
		mOffsetY	=	cFloatHeight * Mathf.Sin(mDiff);
		
		CharaSprite.transform.position		= CalcCamera.ScreenToGlobal(new Vector2(mPosition.x, mPosition.y + mOffsetY), cZoffset);
		KiraKiraSprite.transform.position	= CalcCamera.ScreenToGlobal(new Vector2(mPosition.x, mPosition.y + mOffsetY), cZoffset + 0.05f);
	}
	
	/// <summary>
	/// Must be called once per frame by the owner. It must not be called after Destroy, because the
	/// state handlers use both sprites.
	/// </summary>
	public void	update()
	{
		mStateFunc.Update();
	}
	
	private float	mTime;
	/// <summary>
	/// Countdown shared by Enter and SlowDown; each setup handler refills it.
	/// </summary>
	private float	mMoveTime;
	private float	mSpeed;			//	速度	(m/s)
	private float	mAccel;			//	加速度
	private float	mOffsetY;
	private float	mDiff;
	
	/// <summary>
	/// Each sprite is hidden, deleted and its GameObject destroyed, and the field is then nulled. A
	/// second call does nothing.
	/// </summary>
	public void Destroy()
	{
		if(CharaSprite != null)
		{
			CharaSprite.Hide(true);
			CharaSprite.Delete();
			UnityEngine.Object.Destroy(CharaSprite.gameObject);
			CharaSprite	= null;
		}
		
		if(KiraKiraSprite != null)
		{
			KiraKiraSprite.Hide(true);
			KiraKiraSprite.Delete();
			UnityEngine.Object.Destroy(KiraKiraSprite.gameObject);
			KiraKiraSprite	= null;
		}
	}
}

/// <summary>
/// A streak sprite fixed at the draw-rect centre x. On every Update its y is copied from the
/// SPEffFloatChara it was given. That object is only read, not destroyed here, so it must stay
/// alive while this one updates.
/// </summary>
public class SPEffKiraSprite
{
	/// <summary>
	/// Deeper than the character's offset of 30 and the sparkle's offset of 30.05.
	/// </summary>
	private const float	cOffsetZ	=	35.0f;
	
	private PackedSprite	mKiraFiberSprite;
	SPEffFloatChara			mFloatChara;
	private bool			mIsKiraFirst;
	private Vector2			mKiraPosition;
	private bool			mIsPartner;
	
	public	SPEffKiraSprite(SPEffFloatChara inFloatChara, int lv, bool inIsPartner)
	{
		mKiraFiberSprite	=	null;
		mFloatChara			=	inFloatChara;
		mIsPartner			=	inIsPartner;
		
		//	スプライトの生成
		mKiraFiberSprite			= PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/10" ), Vector3.zero, Quaternion.identity);
		// Kept hidden until the first Update has placed it, so it never shows at the world origin.
		mKiraFiberSprite.Hide(true);
		mKiraFiberSprite.CalcCamera	= CalcCamera.GetCamera;
		mKiraFiberSprite.pixelPerfect	=	true;
		mKiraFiberSprite.autoResize		=	true;
		mKiraFiberSprite.PlayAnim(0);

		Rect	rect	=	BattleCamera.GetBattleCamera.CameraDrawRect;
		float	diffSizeX	=	rect.xMax - rect.xMin;
		float	centerX		=	rect.xMin + (diffSizeX * 0.5f);
		// The y here is a placeholder; Update replaces it each frame.
		mKiraPosition = new Vector2(centerX, 0);
		
		//	Y座標は計算しない
		
		if(lv == 2)
		{
			// At level 2 the streak is anchored at its left edge and turned a quarter turn about
			// z: −90° for the partner and +90° for the non-partner. Other levels keep the prefab's
			// own anchor and rotation.
			mKiraFiberSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_LEFT);
			if(mIsPartner)
			{
				mKiraFiberSprite.transform.eulerAngles	=	new Vector3(0.0f, 0.0f, -90.0f);
			}
			else
			{
				mKiraFiberSprite.transform.eulerAngles	=	new Vector3(0.0f, 0.0f, 90.0f);
			}
		}
				
		mIsKiraFirst	=	true;
	}
	
	/// <summary>
	/// The position is written before the first Hide(false), so the first visible frame is already
	/// in the right place.
	/// </summary>
	public void	Update()
	{
		mKiraPosition.y	=	mFloatChara.mPosition.y;
		mKiraFiberSprite.transform.position		=	CalcCamera.ScreenToGlobal(mKiraPosition, cOffsetZ);
		
		if(mIsKiraFirst)
		{	mKiraFiberSprite.Hide(false);
			mIsKiraFirst	=	false;
		}
	}
	
	public void	Destroy()
	{
		if(mKiraFiberSprite != null)
		{
			mKiraFiberSprite.Hide(true);
			mKiraFiberSprite.Delete();
			UnityEngine.Object.Destroy(mKiraFiberSprite.gameObject);
			mKiraFiberSprite	=	null;
		}
	}
}

/// <summary>
/// Owns a list of SPS1Animation objects. Each update ticks every one of them and destroys and
/// removes those whose Update returns false.
/// </summary>
public class SPS1AnimationManager
{
	List<SPS1Animation>	mList;
	
	public SPS1AnimationManager ()
	{
		mList	=	new List<SPS1Animation>();
	}
	
	/// <summary>
	/// There is no duplicate check: an instance added twice is ticked twice per frame.
	/// </summary>
	public void AddList(SPS1Animation inAnim)
	{
		mList.Add(inAnim);
	}
	
	public void	update()
	{
		if(mList.Count > 0)
		{
			for(int cnt = 0; cnt < mList.Count; cnt++)
			{
				if(!mList[cnt].Update())
				{
					mList[cnt].Destroy();
					mList.RemoveAt(cnt);
					// Stepping back one keeps the loop from skipping the item that moved into the
					// freed slot. Example: in [A, B, C], if B finishes at index 1, C moves to
					// index 1, cnt goes back to 0, and the loop then reaches C.
					cnt--;
				}
			}
		}
	}
	
	/// <summary>
	/// Destroys every animation but leaves them in the list.
	/// </summary>
	public void	Destroy()
	{
		if(mList != null && mList.Count > 0)
		{
			for(int cnt = 0; cnt < mList.Count; cnt++)
			{
				mList[cnt].Destroy();
			}
		}
	}
}

/// <summary>
/// Base for one-shot effects. Screen positions are offsets from the draw-rect centre. Update
/// returns false once the effect has reached its End state, and the manager then calls Destroy.
/// </summary>
public abstract class SPS1Animation
{
	/// <summary>
	/// SideSlash, DwonSlash and UpperSlash (0 to 2) index SlashAnim's arrays. Beat_1 and Beat_2
	/// have the same numbers as SideSlash and DwonSlash, so a cast to int cannot tell them apart.
	/// </summary>
	public enum eType
	{
		SideSlash	=	0,
		DwonSlash	=	1,
		UpperSlash	=	2,
		Claw		=	3,
		
		Beat_1		=	0,
		Beat_2		=	1
	}
	
	protected PackedSprite	mSprite;
	protected Vector2 		mScreenPosition;
	//正面、下、上、爪
	protected eType			mType;
	protected bool			mIsFlip;
	protected float			mZOffset;
	protected Rect			mRect;
	protected string		cAdress;
	
	public abstract bool	Update();
	public abstract void 	Destroy();
	
	public SPS1Animation(string inAdress, eType inType, Vector2 inScreenPosition, bool inIsFlip, float inZOffset)
	{
		cAdress			=	inAdress;
		mRect			=	BattleCamera.GetBattleCamera.CameraDrawRect;
		mType			=	inType;
		mScreenPosition	=	inScreenPosition;
		mIsFlip			=	inIsFlip;
		mSprite			=	PackedSprite.Instantiate(PackedSprite.LoadFromResource(cAdress), Vector3.zero, Quaternion.identity);
		mZOffset		=	inZOffset;
		mSprite.CalcCamera	=	CalcCamera.GetCamera;
		// This is the base placement; subclasses may shift mScreenPosition and place the sprite
		// again.
		mSprite.transform.position	=	CalcCamera.ScreenToGlobal(mScreenPosition + mRect.center, mZOffset);
	}
	
	/// <summary>
	/// A slash drawn as a scaled sprite. Wait, Anim0 to Anim4 and End each last about one 60 fps
	/// frame, measured against the StateFuncs timer: the sprite stretches, holds, stretches again,
	/// then fades to half alpha.
	/// </summary>
	public class SlashAnim : SPS1Animation
	{
		/// <summary>
		/// Every computed scale is multiplied by this factor.
		/// </summary>
		private const float	cSlashFoundationMag	=	0.8f;		//	素材基盤の修正
		private const int 	cSlashAnimationNum	=	0;			//	どのアニメーションを使用するか
		private const float cGraphicWidth		=	643.0f;		//	画像のサイズ(横)
		private const float cGraphicHight		=	 88.0f;		//	画像のサイズ(縦)
		private const float cWaitTime			=	0.016666668f;
		
		/// <summary>
		/// Indexed by mType: SideSlash 0°, DwonSlash 45°, UpperSlash −60°, as a rotation about z.
		/// </summary>
		private readonly float[]	mRightSlashAngle	=	{0.0f, 	45.0f, -60.0f};		//	正面、上、下
		private readonly float[]	mAnimationTime		=	{	0.016666668f, 		0.016666668f, 
																0.016666668f, 		0.016666668f, 
																0.016666668f
															};	
		/// <summary>
		/// Screen offset for each type, indexed the same way as the angles.
		/// </summary>
		private readonly Vector2[]	mOffsetPostion		=	{	new Vector2(   0.0f,    0.0f), 
																new Vector2(-150.0f, -110.0f), 
																new Vector2( -80.0f,    0.0f)
															};
		private StateFuncs	mState;
		
		public SlashAnim(eType inType, Vector2 inScreenPosition, bool inIsFlip, float inZOffset)	:
		base("Prefabs/PartnerBattle/00", inType, inScreenPosition, inIsFlip, inZOffset)
		{
			mSprite.Hide(true);
			mSprite.PlayAnim(cSlashAnimationNum);
			
			Vector2	tOffset	=	mOffsetPostion[(int)mType];
			if(mIsFlip)
			{
				tOffset	=	new Vector2(-tOffset.x, tOffset.y);
			}
			
			float	tRightSlash	=	mRightSlashAngle[(int)mType];
			
			if(mIsFlip)
			{
				// Flipping mirrors the slash. Example: a flipped DwonSlash gets offset (150, −110)
				// and angle −45°.
				tRightSlash	=	-tRightSlash;
			}
			
			// The stored position now includes the offset, so any later placement uses the shifted
			// point.
			mScreenPosition	=	mScreenPosition + tOffset;
			mSprite.transform.position		 = CalcCamera.ScreenToGlobal(mRect.center + mScreenPosition, mZOffset);
			mSprite.transform.eulerAngles	 = new Vector3(	0.0f, 
															0.0f,
															tRightSlash) ;
			
			mState	=	new StateFuncs();
			mState.Add(new StateFuncs.StateFuncBase("Wait", State_Wait, State_Wait_Init));			
			mState.Add(new StateFuncs.StateFuncBase("Anim0", State_Anim0, State_Anim0_Init));			
			mState.Add(new StateFuncs.StateFuncBase("Anim1", State_Anim1, null));			
			mState.Add(new StateFuncs.StateFuncBase("Anim2", State_Anim2, null));			
			mState.Add(new StateFuncs.StateFuncBase("Anim3", State_Anim3, null));
			mState.Add(new StateFuncs.StateFuncBase("Anim4", State_Anim4, null));
			mState.Add(new StateFuncs.StateFuncBase("End", State_End, State_End_Init));
			mState.SetState("Wait");
		}
		
		private void State_Wait_Init()
		{
			
		}
		
		private void	State_Wait()
		{
			if(mState.Timer > cWaitTime)
			{
				mState.SetState("Anim0");
			}
		}
		
		private void	State_Anim0_Init()
		{
			// These two factors equal Anim1's scale at t = 0: 207/643·0.8 ≈ 0.2575 and 300/88·0.8
			// ≈ 2.727. The sprite therefore shows no jump when Anim1 starts.
			mSprite.transform.localScale = new Vector3(	 0.2575428f, 
														 2.7272727f, 
														 1.0f);
			mSprite.Hide(false);
			// Claw plays no sound here; SideSlash and the up and down slashes use different hit
			// sounds.
			switch(mType)
			{
			case eType.SideSlash	:
				SoundManager.PlaySE3D(SoundManager.eSELabel.SE_sp_neku_hit02, mSprite.transform.position);
				break;
			case eType.DwonSlash	:
			case eType.UpperSlash	:
				SoundManager.PlaySE3D(SoundManager.eSELabel.SE_sp_neku_hit01, mSprite.transform.position);
				break;
			}
		}
		
		private void	State_Anim0()
		{
			if(mState.Timer >= mAnimationTime[0])
			{
				mState.SetState("Anim1");
			}
		}
		
		/// <summary>
		/// t runs from 0 to 1 across the state. Width is (207 + 712t)/643·0.8 and height is (300 −
		/// 174t)/88·0.8, so the slash grows wider and thinner.
		/// </summary>
		private void	State_Anim1()
		{
			//	16.66で上げっていき、切ったっぽく見せる
			if (mState.Timer < mAnimationTime[1])
			{
				//	今の経過時間を所要時間の何パーセントか出す
				float	mt		=	(mState.Timer / mAnimationTime[1]);
				float	mw		=	(207.0f + 712.0f * mt) / cGraphicWidth;
				float	mh		=	(300.0f -174.0f * mt) / cGraphicHight;
				mSprite.transform.localScale = new Vector3(	mw * cSlashFoundationMag, 
															mh * cSlashFoundationMag, 
															1.0f);
			}
			else
			{
				// Sets the exact t = 1 values (919/643·0.8 and 126/88·0.8), because the last tick
				// before the time runs out can stop short of them.
				mSprite.transform.localScale = new Vector3(	 1.1433904f, 
															 1.1454545f, 
															 1.0f);
				mState.SetState("Anim2");
			}
		}
		
		private	void	State_Anim2()
		{
			//	一瞬止める
			if (mState.Timer > mAnimationTime[2])
			{
				mState.SetState("Anim3");
			}
		}
		
		private void	State_Anim3()
		{
			//	一瞬だけ伸びて元に戻る感じよ
			if (mState.Timer < mAnimationTime[3])
			{
				float	mt			=	(mState.Timer / mAnimationTime[3]);
				//	伸びきった後にもとに戻すので
				float	mw			=	(919.0f + 281.0f * mt) / cGraphicWidth;
				float	mh			=	(126.0f - 96.0f * mt) / cGraphicHight;
				mSprite.transform.localScale = new Vector3(	mw * cSlashFoundationMag, 
															mh * cSlashFoundationMag, 
															1.0f);
			}
			else
			{
				// The exact t = 1 values of Anim3: 1200/643·0.8 ≈ 1.493 and 30/88·0.8 ≈ 0.273.
				mSprite.transform.localScale = new Vector3(	 1.4930016f, 
															 0.27272728f, 
															 1.0f);
				mState.SetState("Anim4");
			}
		}
		
		private void	State_Anim4()
		{
			if (mState.Timer > mAnimationTime[4])
			{
				mSprite.Color	=	new Color(1.0f, 1.0f, 1.0f, 0.5f);
				mState.SetState("End");
			} 
			else 
			{
				// Alpha falls in a straight line from 1 toward 0.5 and is set to exactly 0.5 when
				// the state ends.
				mSprite.Color	=	new Color(1.0f, 1.0f, 1.0f, 1.0f - ((mState.Timer / mAnimationTime[4]) * 0.5f));
			}
		}
		
		private void	State_End_Init()
		{
		}
		
		private	void	State_End()
		{
			//	なし
		}
		
		/// <summary>
		/// Returns false on the same tick that End is entered, so the manager destroys the sprite
		/// in that frame.
		/// </summary>
		public override bool	Update()		
		{
			//	状態遷移　も～やっと終わる～
			mState.Update();
			//	削除準備入ったならFalseブン投げ
			if(mState.GetStateName() == "End")
			{
				return false;
			}
			
			return true;
		}
		
		public override void	Destroy()
		{
			if(mSprite != null)
			{
				mSprite.Delete();
				UnityEngine.Object.Destroy(mSprite.gameObject);
				mSprite	=	null;
			}
		}
		
		
	}
	
	/// <summary>
	/// A claw mark that plays prefab animations 3, 4 and 5 in turn. It shows at half alpha, turns
	/// opaque, moves three steps in y, then fades to 0.5, then 0.3, and is hidden at End.
	/// </summary>
	public class ClawAnim : SPS1Animation
	{
		/// <summary>
		/// Animation indices inside the shared prefab "Prefabs/PartnerBattle/00".
		/// </summary>
		public enum eAnimType
		{
			tume0	=	3,
			tume1	=	4,
			tume2	=	5,
		}

		/// <summary>
		/// Time for each state Anim0 to Anim5: a single frame at 60 fps for the first three, two
		/// frames for the last three.
		/// </summary>
		private readonly float[]	mAnimationTime	=	{	0.016666668f, 0.016666668f, 
															0.016666668f, 0.033333335f, 
															0.033333335f, 0.033333335f
														};
		private const	int cDwonCountMax	= 3;
		/// <summary>
		/// Three steps of 10 add +30 to the screen y in total.
		/// </summary>
		private const 	float	cDownPoint	=	10.0f;
		private StateFuncs	mState;
		private int 	mDownCount;
		/// <summary>
		/// Anim2 keeps its own timer and resets it after each step, so each step waits a full
		/// interval.
		/// </summary>
		private float	myTimer;
		
		public ClawAnim(eType inType, Vector2 inScreenPosition, bool inIsFlip, float inZOffset) : 
		base("Prefabs/PartnerBattle/00", inType, inScreenPosition, inIsFlip, inZOffset)
		{
			mSprite.Hide(true);
			mSprite.PlayAnim((int)eAnimType.tume0);
			
			mState	=	new StateFuncs();
			mState.Add(new StateFuncs.StateFuncBase("Anim0", State_Anim0, State_Anim0_Init));			
			mState.Add(new StateFuncs.StateFuncBase("Anim1", State_Anim1, State_Anim1_Init));			
			mState.Add(new StateFuncs.StateFuncBase("Anim2", State_Anim2, State_Anim2_Init));			
			mState.Add(new StateFuncs.StateFuncBase("Anim3", State_Anim3, State_Anim3_Init));
			mState.Add(new StateFuncs.StateFuncBase("Anim4", State_Anim4, State_Anim4_Init));
			mState.Add(new StateFuncs.StateFuncBase("Anim5", State_Anim5, State_Anim5_Init));
			mState.Add(new StateFuncs.StateFuncBase("End", State_End, State_End_Init));
			mState.SetState("Anim0");
		}
		
		private void	State_Anim0_Init()
		{
			mSprite.Color		=	new Color(1.0f, 1.0f, 1.0f, 0.5f);
			mSprite.Hide(false);
		}
		
		private void	State_Anim0()
		{
			if(mState.Timer > mAnimationTime[0])
			{
				mState.SetState("Anim1");
			}
		}
		
		private void	State_Anim1_Init()
		{
			mSprite.Color		=	new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
		private void	State_Anim1()
		{
			if(mState.Timer > mAnimationTime[1])
			{
				mState.SetState("Anim2");
			}
		}
		
		private void	State_Anim2_Init()
		{
			mSprite.PlayAnim((int)eAnimType.tume1);
			mDownCount	=	0;
			myTimer		=	0.0f;
		}
		private void	State_Anim2()
		{
			myTimer	+=	Time.deltaTime;
			// Example: the sprite moves at the first, second and third timeout. The fourth timeout
			// finds mDownCount at 3 and moves on to Anim3, so the state lasts about four
			// intervals.
			if(myTimer > mAnimationTime[2])
			{
				if(mDownCount < cDwonCountMax)
				{
					mScreenPosition	=	new Vector2(mScreenPosition.x, mScreenPosition.y + cDownPoint);
					mSprite.transform.position		=	CalcCamera.ScreenToGlobal(mScreenPosition + mRect.center, mZOffset);
					mDownCount++;
					myTimer			=	0.0f;
				}
				else
				{
					mState.SetState("Anim3");
				}
			}
		}
		
		private void	State_Anim3_Init()
		{
			mSprite.PlayAnim((int)eAnimType.tume2);
		}
		private void	State_Anim3()
		{
			if(mState.Timer > mAnimationTime[3])
			{
				mState.SetState("Anim4");
			}
		}
		
		private void	State_Anim4_Init()
		{
			mSprite.Color		=	new Color(1.0f, 1.0f, 1.0f, 0.5f);
		}
		private void	State_Anim4()
		{
			if(mState.Timer > mAnimationTime[4])
			{
				mState.SetState("Anim5");
			}
		}
		
		private void	State_Anim5_Init()
		{
			mSprite.Color		=	new Color(1.0f, 1.0f, 1.0f, 0.3f);
		}
		private void	State_Anim5()
		{
			if(mState.Timer > mAnimationTime[5])
			{
				mState.SetState("End");
			}
		}
		
		/// <summary>
		/// Unlike SlashAnim, the claw is hidden before the manager destroys it.
		/// </summary>
		private void	State_End_Init()
		{
			mSprite.Hide(true);
		}
		
		private	void	State_End()
		{
			//	なし
		}
		
		public override bool	Update()		
		{
			//	状態遷移　も～やっと終わる～
			mState.Update();
			//	削除準備入ったならFalseブン投げ
			if(mState.GetStateName() == "End")
			{
				return false;
			}
			
			return true;
		}
		
		public override void	Destroy()
		{
			if(mSprite != null)
			{
				mSprite.Delete();
				UnityEngine.Object.Destroy(mSprite.gameObject);
				mSprite	=	null;
			}
		}
	}
	
	/// <summary>
	/// A burst sprite from prefab 20 that grows from a small corner-anchored size with a fade-in.
	/// It then swaps to animation 1 and keeps growing while it fades out. mType is always SideSlash
	/// here.
	/// </summary>
	public class BeatAttack1 : SPS1Animation
	{
		public enum eBeatType	{	Hit_1, 
									Hit_2
								}
		
		/// <summary>
		/// The burst is shifted 30 to the right when flipped and 30 to the left otherwise.
		/// </summary>
		private const float	cAnimationGap	=	30.0f;
		
		private const float	cFirstScale			=	0.1f;
		private const float	cAlphaChangeTime	=	0.05f;
		private const float	cAnimChageScale		=	1.0f;
		
		private const float cMain1ScaleSpeed	=	8.0f;
		private const float	cMain1ScaleAccel	=	-2.0f;
		
		/// <summary>
		/// Main2 fades out over 1/12 s, about 0.083 s.
		/// </summary>
		private const float cMain2AlphaChangeTime	=	 (1.0f / 12);
		private const float cMain2Speed				=	4.0f;
		
		private StateFuncs	mState;
		private float		mScaleHight;
		private float		mScaleWidth;
		private float		mScaleSpeed;
		
		public BeatAttack1(eBeatType inType, Vector2 inScreenPosition, bool inIsFlip, float inZOffset) : base("Prefabs/PartnerBattle/20", eType.SideSlash, inScreenPosition, inIsFlip, inZOffset)
		{
			mSprite.Hide(true);
			mSprite.PlayAnim(0);
			if(mIsFlip)
			{
				mScreenPosition	=	new Vector2(mScreenPosition.x + cAnimationGap, mScreenPosition.y);
			}
			else
			{
				mScreenPosition	=	new Vector2(mScreenPosition.x - cAnimationGap, mScreenPosition.y);
			}
			
			mState	=	new StateFuncs();
			mState.Add(new StateFuncs.StateFuncBase("Main1", State_Main1, State_Main1_Init));			
			mState.Add(new StateFuncs.StateFuncBase("Main2", State_Main2, State_Main2_Init));			
			mState.Add(new StateFuncs.StateFuncBase("End",   State_End,   State_End_Init));			
			mState.SetState("Main1");
		}
		
		/// <summary>
		/// The state handler runs before the draw step, so the scale set in this frame's state is
		/// applied in the same frame.
		/// </summary>
		public override bool	Update()
		{
			mState.Update();
			Func_Draw();
			
			if(mState.GetStateName() == "End")
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Stops writing the scale once End is reached, so the reset done on the last transition is
		/// never drawn.
		/// </summary>
		private	void	Func_Draw()
		{
			if(mState.GetStateName() != "End" && mSprite != null)
			{
				mSprite.transform.localScale	=	new Vector3(mScaleWidth, mScaleHight, 1.0f);
			}
		}
		
		private void	State_Main1_Init()
		{
			mScaleHight	=	cFirstScale;
			mScaleWidth	=	cFirstScale;
			mScaleSpeed	=	cMain1ScaleSpeed;
			// A bottom-left anchor makes the burst grow out from that corner rather than from its
			// centre.
			mSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT);
			mSprite.transform.localScale		=	new Vector3(mScaleWidth, mScaleHight, 1.0f);
			mSprite.transform.position	 		=	CalcCamera.ScreenToGlobal(mScreenPosition + mRect.center, mZOffset);
			mSprite.Color		=	new Color(1.0f, 1.0f, 1.0f, 0.0f);
			if(!mIsFlip)
			{
				// Only the unflipped burst is mirrored by a 180° turn about y.
				mSprite.transform.eulerAngles	=	new Vector3(0.0f, 180.0f, 0.0f);
			}
			mSprite.Hide(false);
		}
		
		/// <summary>
		/// Alpha rises in a straight line over 0.05 s. Scale grows at speed 8 with −2 of
		/// acceleration, so going from 0.1 to above 1 takes about 0.114 s, or about 7 frames at 60
		/// fps; the scale is then clamped to 1.
		/// </summary>
		private void	State_Main1()
		{
			if(mState.Timer > cAlphaChangeTime)
			{
				mSprite.Color	=	new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			else
			{
				mSprite.Color	=	new Color(1.0f, 1.0f, 1.0f, mState.Timer / cAlphaChangeTime);
			}
			
			mScaleHight	+=	mScaleSpeed * Time.deltaTime;
			mScaleWidth	+=	mScaleSpeed * Time.deltaTime;
			mScaleSpeed	+=	cMain1ScaleAccel * Time.deltaTime;
			
			if(mScaleWidth > cAnimChageScale)
			{
				mScaleHight	=	cAnimChageScale;
				mScaleWidth	=	cAnimChageScale;
				mState.SetState("Main2");
			}
		}
		
		private void	State_Main2_Init()
		{
			mSprite.PlayAnim(1);
			mScaleSpeed	=	cMain2Speed;
		}
		
		/// <summary>
		/// Main2 also uses cMain1ScaleAccel. Starting at speed 4, the scale grows from 1 to above 2
		/// in about 0.268 s, while alpha reaches 0 after 1/12 s.
		/// </summary>
		private void	State_Main2()
		{
			if(mState.Timer > cMain2AlphaChangeTime)
			{
				mSprite.Color	=	new Color(1.0f, 1.0f, 1.0f, 0.0f);
			}
			else
			{
				mSprite.Color	=	new Color(1.0f, 1.0f, 1.0f, 1.0f - ((mState.Timer / cMain2AlphaChangeTime)));
			}
			
			mScaleHight	+=	mScaleSpeed * Time.deltaTime;
			mScaleWidth	+=	mScaleSpeed * Time.deltaTime;
			mScaleSpeed	+=	cMain1ScaleAccel * Time.deltaTime;
			
			if(mScaleWidth > cAnimChageScale * 2)
			{
				mScaleHight	=	cAnimChageScale;
				mScaleWidth	=	cAnimChageScale;
				mState.SetState("End");
			}
		}
		
		private void	State_End_Init()
		{
		}
		
		private	void	State_End()
		{
			//	なし
		}
		
		public override void	Destroy()
		{
			if(mSprite != null)
			{
				mSprite.Delete();
				UnityEngine.Object.Destroy(mSprite.gameObject);
				mSprite	=	null;
			}
		}
	}
	
}
