/*
 * Runs the field scan overlay as a string-keyed state machine that Update advances once per frame.
 * Awake registers the states, Start enters Setup, which creates every overlay sprite hidden and
 * then idles in Ready until DoStart begins a wide scan. The scan runs Wide, then BgAlpha, then
 * Detail. Touching a symbol leads to Encount, UpDownEffect and ToBattle, while touching the badge
 * or a BOSS_MAX symbol leads to Close and then End, which returns to Ready. Other field systems
 * poll the current state name and the message table through the Seq_Fld_ queries, and read
 * GetResult for the outcome.
 */
using UnityEngine;

public class FieldScan : MonoBehaviour
{
	/// <summary>
	/// mScanMode holds one of these and is read through Seq_Fld_scanMode; within this class it is
	/// set to WIDE only in State_Wide_Init and to NOT everywhere else.
	/// </summary>
	public enum SCANMODE
	{
		NOT = 0,
		WIDE,
		DETAIL,
		SELECT
	}

	/// <summary>
	/// TO_BATTLE and OK share the value 0, so a comparison against OK also matches TO_BATTLE.
	/// CHOOSE is the value while a scan runs, CANCEL is set by State_End, and DOOR is set when the
	/// touched symbol's kind is BOSS_MAX.
	/// </summary>
	public enum ERESULT
	{
		TO_BATTLE = 0,
		OK = TO_BATTLE,
		CANCEL,
		CHOOSE,
		DOOR
	}

    /// <summary>
    /// Counted in 60ths of a second, so 90 is 1.5 s; it sets the length of both the wide expansion
    /// and the encounter hold.
    /// </summary>
    public const int FLD_ENCOUNT_WAIT = 90;
	const int cAnimIdx_BG = 3;

	const int cAnimIdx_Scroll = 84;
	const int cAnimIdx_Scan = 83;
	const int cAnimIdx_Symbol_Normal = 8;
	const int cAnimIdx_Symbol_Pig = 9;
	const int cAnimIdx_Flare = 10;

	const int cScrollStartY = 640;

	public const int DETAILSCAN_ALLOK = (-1);
	/// <summary>
	/// State_Wide stores this value in the message table once per scan, when less than 22 ticks of
	/// the expansion remain.
	/// </summary>
	public const int WIDESCAN_OK = (-2);

	/// <summary>
	/// Marks a free slot in mScanMesTbl; passed to Seq_Fld_isDetailScan, it asks whether any slot
	/// is used.
	/// </summary>
	public const int SCAN_MES_TBL_NULL = (-1);

	public const int SCAN_WIDE_TIME = 100;
	public const int SCAN_HUMAN_DISP_TIME = 50;
	
	public const int SCAN_CIRCLE_SCALE_MAX = 1000;

	public const int SCAN_MES_TBL_MAX = 32;
	
	private	FieldScan.ERESULT			mResult;
	
	private	int							mScanCnt;
	/// <summary>
	/// Integer mirror of mScanWaitFrame in 60ths of a second, truncated. The float seconds value is
	/// what counts down by Time.deltaTime, so durations stay the same at any frame rate.
	/// </summary>
	private	int							mScanWait;
	private float						mScanWaitFrame;
	/// <summary>
	/// Same scheme as mScanWait, used for the encounter fade-in: 90 ticks, or 1.5 s.
	/// </summary>
	private int							mEncountWait;
	private float						mEncountWaitFrame;
	/// <summary>
	/// Slots fill from index 0 with no gaps, since entries are only added at the first free slot
	/// and only S_scanMesTbl_init clears them.
	/// </summary>
	private	int[]						mScanMesTbl = new int[SCAN_MES_TBL_MAX];
	private	bool						mWideScanOK;
	/// <summary>
	/// Reset to 0 by each wide scan and compared against Seq_Fld_canChainMax.
	/// </summary>
	private int							mNoiseTouchCnt;
	private FieldScan.SCANMODE			mScanMode;
	
	/// <summary>
	/// The Seq_Fld_ queries compare these state names as literal strings, so renaming a state in
	/// Awake must be matched in every query.
	/// </summary>
	private StateFuncs					mStateFunc;

	public const float	START_SCALE = 0.3f;
	public const float	END_SCALE = 4.5f;
	private float						mScale;

	private float						mCircleR;

	/// <summary>
	/// Serves as the field map brightness during Wide, falling from 1 toward 0, and then as the
	/// scan sprite alpha during BgAlpha, rising from 0 toward 1.
	/// </summary>
	private float						mScanColor = 1.0f;
	public	float GetCircleR() {  return mCircleR;  }

	public	FieldScan.ERESULT GetResult() {  return mResult;  }

	/// <summary>
	/// When set, the battle built in State_UpDownEffect gets FORBID_ESCAPE. Start and DoStart clear
	/// it, so SetForbidden must be called after DoStart.
	/// </summary>
	private bool						mIsForbidden = false;

	private PackedSprite				mCircleSprite;
	private PackedSprite				mBGSprite;
	private PackedSprite				mScanSprite;
	private PackedSprite				mNekuSprite;
	/// <summary>
	/// Only one flare setup exists at a time. This raster-scroll sprite is built when IsGetLowFPS
	/// is false, and the two packed sprites below are built otherwise, with the other set left
	/// null. Every flare access is therefore gated on IsGetLowFPS.
	/// </summary>
	private Sprite						mFlareSprite;
	private PackedSprite				mFlare4Sprite1;
	private PackedSprite				mFlare4Sprite2;
	private float						mFlare4Sin1;
	private float						mFlare4Sin2;

	private PackedSprite				mSymbolSprite;

	/// <summary>
	/// True from DoStart until State_End finishes.
	/// </summary>
	private bool						mIsUse = false;

	private FieldNSymbol.NSYMBOL_KIND	mEncountType;

	private	PackedSprite				mPlayerSprite;

	private	PackedSprite				mPartnerSprite;

	float								mScrollY;
	/// <summary>
	/// Added to the camera y position when isIphone5 reports a 640x1136 screen.
	/// </summary>
	int POS_ADD_IPHONE5 = -60;


	/// <summary>
	/// Set in Awake, so the most recently awakened instance is the one returned.
	/// </summary>
	private static FieldScan mFieldScan = null;
	public static FieldScan instance
	{
		get
		{
			return( mFieldScan );
		}
	}

	/// <summary>
	/// Each entry pairs a per-frame update with an optional init callback. The StateFuncs keeps
	/// these under the names used by SetState.
	/// </summary>
	private void Awake()
	{
		mFieldScan = this;

		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Setup", State_Setup, State_Setup_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", State_Ready, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Wide", State_Wide, State_Wide_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("BgAlpha", State_BgAlpha, State_BgAlpha_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Detail", State_Detail, State_Detail_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Close", State_Close, State_Close_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("End", State_End, State_End_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Encount", State_Encount, State_Encount_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("UpDownEffect", State_UpDownEffect, State_UpDownEffect_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ToPlayerAnim", State_ToPlayerAnim, State_ToPlayerAnim_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ToBattle", State_ToBattle, State_ToBattle_Init));
	}

	/// <summary>
	/// Each reference is nulled after its GameObject is destroyed, so a second call skips what is
	/// already gone.
	/// </summary>
	public void Term()
	{
        if (mCircleSprite != null)
        {
            Destroy(mCircleSprite.gameObject);  mCircleSprite = null;
        }
        
        if (mBGSprite != null)
        {
            Destroy(mBGSprite.gameObject);      mBGSprite = null;
        }

        if (mScanSprite != null)
        {
            Destroy(mScanSprite.gameObject);    mScanSprite = null;
        }

        if (mNekuSprite != null)
        {
            Destroy(mNekuSprite.gameObject);    mNekuSprite = null;
        }

        if (mPlayerSprite != null)
        {
            Destroy(mPlayerSprite.gameObject);  mPlayerSprite = null;
        }

        if (mPartnerSprite != null)
        {
            Destroy(mPartnerSprite.gameObject); mPartnerSprite = null;
        }

        if (mFlareSprite != null)
        {
            Destroy(mFlareSprite.gameObject);   mFlareSprite = null;
        }

        if (mFlare4Sprite1 != null)
        {
            Destroy(mFlare4Sprite1.gameObject); mFlare4Sprite1 = null;
        }

        if (mFlare4Sprite2 != null)
        {
            Destroy(mFlare4Sprite2.gameObject); mFlare4Sprite2 = null;
        }

        if( mSymbolSprite != null )
        {
            Destroy(mSymbolSprite.gameObject);  mSymbolSprite = null;
        }
	}

	/// <summary>
	/// CHOOSE is the result value while no scan has finished.
	/// </summary>
	private void Start()
	{
		mResult = FieldScan.ERESULT.CHOOSE;
		mIsForbidden = false;
		mStateFunc.SetState("Setup");
	}
	private void Update()
	{
		mStateFunc.Update();
	}

	/// <summary>
	/// Setup moves to Ready on its first update, so this becomes true one frame after Start.
	/// </summary>
	public bool IsSetupEnd()
	{
		return( mStateFunc.GetStateName() == "Ready" );
	}
	/// <summary>
	/// Returns false only while the wide circle is expanding.
	/// </summary>
	public bool IsNoiseAppearEnable()
	{
		return( mStateFunc.GetStateName() != "Wide" );
	}

	/// <summary>
	/// Registers the field's symbols for hit detection before entering Wide. This must follow
	/// IsSetupEnd, because Wide uses the sprites created in State_Setup_Init.
	/// </summary>
	public void DoStart()
	{
		mCircleR = 0.0f;

		mResult = FieldScan.ERESULT.CHOOSE;

		mScanMode = FieldScan.SCANMODE.NOT;

		mIsForbidden = false;

		// 発見判定初期化
		FieldNSymbolMgr.instance.Entry();
		FieldNSymbolMgr.instance.AddNSymbolS( true );

		mIsUse = true;
		mStateFunc.SetState("Wide");
	}

	/// <summary>
	/// Creates every overlay sprite hidden and inactive. The later states only show, move, recolour
	/// and animate these sprites.
	/// </summary>
	private void State_Setup_Init()
	{
		mCircleSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount"), Vector3.zero, Quaternion.identity);
		mCircleSprite.CalcCamera = CalcCamera.GetCamera;
		mCircleSprite.Hide(true);
		mCircleSprite.PlayAnim(16);
		mCircleSprite.gameObject.active = false;

		mBGSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount_BG"), Vector3.zero, Quaternion.identity);
		mBGSprite.CalcCamera = CalcCamera.GetCamera;
		mBGSprite.Hide(true);
		mBGSprite.PlayAnim(cAnimIdx_BG);
		mBGSprite.SetColor(Color.blue);
		mBGSprite.gameObject.active = false;

		mScanSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount"), Vector3.zero, Quaternion.identity);
		mScanSprite.CalcCamera = CalcCamera.GetCamera;
		mScanSprite.Hide(true);
		mScanSprite.gameObject.active = false;

		mNekuSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount"), Vector3.zero, Quaternion.identity);
		mNekuSprite.CalcCamera = CalcCamera.GetCamera;
		mNekuSprite.Hide(true);
		mNekuSprite.gameObject.active = false;

		mPlayerSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount_BG"), Vector3.zero, Quaternion.identity);
		mPlayerSprite.CalcCamera = CalcCamera.GetCamera;
		mPlayerSprite.Hide(true);

		mPartnerSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount_BG"), Vector3.zero, Quaternion.identity);
		mPartnerSprite.CalcCamera = CalcCamera.GetCamera;
		mPartnerSprite.Hide(true);

		//フレアはオブジェだと3Dバトルの方が優先されて表示されてしまうので、プレーンで表示する。
		Material	g_material = null;
		g_material = new Material(Resources.Load("Materials/Shader/RasterScroll") as Material);

		// On low-FPS targets, two animated packed sprites replace the shader-driven flare.
		if( IsGetLowFPS() == false )
		{
			mFlareSprite = Sprite.Create("FlareSprite", Vector3.zero);
			mFlareSprite.Setup( CalcCamera.PixelSizeToWorldSize(720.0f), CalcCamera.PixelSizeToWorldSize(720.0f), Vector2.zero, new Vector2(480.0f, 480.0f), g_material );
			mFlareSprite.CalcCamera = CalcCamera.GetCamera;
			mFlareSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
			mFlareSprite.Hide(true);
			RasterScroll rScroll = (RasterScroll)mFlareSprite.gameObject.AddComponent("RasterScroll");
			rScroll.mPeriodSpeed = 1.0f;
			rScroll.mPower = 0.02f;
			rScroll.mPeriodSpeed = -1.2f;
			rScroll.mPeriodCount = 6.0f;
			mFlareSprite.gameObject.active = false;
			mFlare4Sprite1 = null;
			mFlare4Sprite2 = null;
		}
		else
		{
			mFlare4Sprite1 = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount_BG"), Vector3.zero, Quaternion.identity);
			mFlare4Sprite1.CalcCamera = CalcCamera.GetCamera;
			mFlare4Sprite1.Hide(true);
			mFlare4Sprite1.gameObject.active = false;
			mFlare4Sprite2 = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount_BG"), Vector3.zero, Quaternion.identity);
			mFlare4Sprite2.CalcCamera = CalcCamera.GetCamera;
			mFlare4Sprite2.Hide(true);
			mFlare4Sprite2.gameObject.active = false;
			mFlareSprite = null;
		}

		mSymbolSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount_BG"), Vector3.zero, Quaternion.identity);
		mSymbolSprite.CalcCamera = CalcCamera.GetCamera;
		mSymbolSprite.Hide(true);
		mSymbolSprite.gameObject.active = false;
	}
	/// <summary>
	/// Clears mIsUse and moves straight to Ready, so the Setup update runs only once.
	/// </summary>
	private void State_Setup()
	{
		mIsUse = false;

		mStateFunc.SetState("Ready");
	}
	private void State_Ready()
	{
	}
	
	/// <summary>
	/// Resets the per-scan counters, puts the scan circle on the camera position, and switches the
	/// listed field UI into scan mode. The matching ScanMode(false) calls are in State_Close.
	/// </summary>
	private void State_Wide_Init()
	{
		mScanMode = FieldScan.SCANMODE.WIDE;

		mScale = START_SCALE;
		mCircleR = 0.0f;

		mScanWait = FLD_ENCOUNT_WAIT;
		mScanWaitFrame = (float)mScanWait / 60.0f;
		mWideScanOK = false;
		mScanCnt = 0;
		mNoiseTouchCnt = 0;
		
		SoundManager.PlaySE( SoundManager.eSELabel.SE_scanL_open );


		Vector2 worldPos = Global.GetFieldParam().PlayerPos;
		float scale = FieldManager.instance.GetScale(worldPos.y);
		worldPos.y += scale * 10.0f;

		Vector2 pos = FieldCamera.instance.GetPos();
		// Shifts the centre 60 units down on a 640x1136 screen, because POS_ADD_IPHONE5 is -60.
		if( isIphone5() == true )
		{
			pos.y += POS_ADD_IPHONE5;
		}

		mCircleSprite.gameObject.active = true;
		mCircleSprite.Hide(false);
		mCircleSprite.transform.position = FieldManager.FieldToWorldPos(pos, -45.0f);
		mCircleSprite.SetColor(Color.white);

		mCircleSprite.transform.localScale = new Vector3(mScale, mScale, 1.0f);
		mCircleR = mScale * 300.0f;

		Vector3 effPos = FieldCamera.instance.GetPos();

		if( isIphone5() == true )
		{
			effPos.y += POS_ADD_IPHONE5;
		}

		effPos = FieldManager.FieldToWorldPos(pos, -100.0f);
		RadialDistortion_Mesh filter = PostEffectMngr.EntryRadialDistortionExpansion(PostEffectMngr.WorldToScreenPosition(effPos));
		filter.mEndTime = 1.4f;

		FieldScanFukidasi.instance.Entry();
		FieldHumanGrpMgr.instance.Scan(true);

		FieldMarker.instance.Hide(true);

		mScanColor = 1.0f;
		FieldMap.instance.ScanMode(true);
		FieldPhone.instance.ScanMode(true);
		FieldEventMail.instance.ScanMode(true);
		FieldCockpit.instance.ScanMode(true);
		FieldMapName.instance.ScanMode(true);
		FieldTalkIcon.instance.ScanMode(true);
	}
	/// <summary>
	/// Grows the circle over 90 ticks. mScale = 4.2*(90-wait)/90 + 0.3, so a wait of 90 gives 0.3
	/// (START_SCALE), 45 gives 2.4, and 0 gives 4.5 (END_SCALE). The sprite is drawn at 1.5 times
	/// mScale, and mCircleR = mScale*150 runs from 45 to 675.
	/// </summary>
	private void State_Wide()
	{
		if (mScanWait > 0)
		{
			// mWideScanOK makes sure WIDESCAN_OK is stored only once, about 0.37 s before the
			// expansion ends.
			if( mScanWait < 22 && mWideScanOK == false )
			{
				mWideScanOK = true;

				Seq_Fld_SetDetailScan( WIDESCAN_OK );
			}

			// Blue is scaled by 1.5 so the darkening map keeps a blue tint.
			mScanColor = EventUtility.SMOOTH_cnt( mScanColor, 0.0f, mScanWait );
			FieldMap.instance.SetScanColor( new Color( mScanColor, mScanColor, mScanColor * 1.5f, 1.0f ) );
			mScale = 4.2f * (float)(((float)FLD_ENCOUNT_WAIT - (float)mScanWait) / 90.0f) + START_SCALE;
			mCircleSprite.transform.localScale = new Vector3(mScale*1.5f, mScale*1.5f, 1.0f);
			mCircleR = mScale * 150.0f;
			mScanWaitFrame -= Time.deltaTime;
			mScanWait = (int)(mScanWaitFrame * 60.0f);
		}
		else
		{
			mCircleSprite.Hide(true);
			
			mScanWait = 1;
			mScanWaitFrame = (float)mScanWait / 60.0f;

			mStateFunc.SetState("BgAlpha");
		}
	}

	/// <summary>
	/// Fades the full-screen scan sprite in over 30 ticks (0.5 s), hides the field map and may
	/// start a voice stream.
	/// </summary>
	private void State_BgAlpha_Init()
	{
		mCircleSprite.Hide(true);
		mCircleSprite.gameObject.active = false;
		mNekuSprite.Hide(true);
		mNekuSprite.gameObject.active = false;
		mScanSprite.gameObject.active = true;
		mScanSprite.transform.position = FieldManager.FieldToWorldPos(FieldCamera.instance.GetPos(), 2.0f);
		mScanSprite.SetColor( new Color(1.0f,1.0f,1.0f,0.0f) );
		mScanSprite.PlayAnim( cAnimIdx_Scan );
		mScanSprite.Hide(false);
		mScale = 1.0f;
		mScanColor = 0.0f;
		mScanWait = 30;
		mScanWaitFrame = (float)mScanWait / 60.0f;
		
		FieldMap.instance.Hide(true);
		
		S_Scan_StrmReq();
	}
	/// <summary>
	/// A symbol touch is checked every frame. Before the fade ends, it jumps straight to the
	/// encounter; once the fade ends without a touch, the state moves to Detail.
	/// </summary>
	private void State_BgAlpha()
	{
		if (FieldNSymbolMgr.instance.TaskFldNSymbolMgr_isTouch())
		{
			// The touched symbol is found through NSymbol_TrigerIdx, which the symbol manager sets
			// when it reports a touch.
			mEncountType = (FieldNSymbol.NSYMBOL_KIND)Global.GetFieldParam().NSymbol[Global.GetFieldParam().NSymbol_TrigerIdx].type;

			// A BOSS_MAX symbol closes the scan with DOOR instead of starting an encounter.
			if( mEncountType == FieldNSymbol.NSYMBOL_KIND.BOSS_MAX )
			{
				mResult = FieldScan.ERESULT.DOOR;
				mStateFunc.SetState("Close");
				return;
			}
			
			FieldHumanGrpMgr.instance.Leave();
			FieldTalkIcon.instance.LeaveAll();
			FieldCockpit.instance.Leave();
			FieldEventMail.instance.Leave();
			FieldBadge.instance.Leave();
			FieldPhone.instance.Leave();
			FieldScanFukidasi.instance.Leave();

			mCircleSprite.Hide(true);
			mCircleSprite.gameObject.active = false;
			mNekuSprite.Hide(true);
			mNekuSprite.gameObject.active = false;
			mScanSprite.Hide(true);
			mScanSprite.gameObject.active = false;
			mBGSprite.gameObject.active = true;
			mBGSprite.Hide(false);

			mBGSprite.transform.position = FieldManager.FieldToWorldPos(FieldCamera.instance.GetPos(), 2.0f);

			Vector2 effPos = FieldCamera.instance.GetPos();
			if( isIphone5() == true )
			{
				effPos.y += POS_ADD_IPHONE5;
			}
			effPos.y += 60;

			// Low-FPS targets use two flare sprites at depths 1.0 and 1.2, each with a random
			// starting pulse phase. Otherwise the raster-scroll flare is shown. In both cases the
			// flare starts fully transparent.
			if( IsGetLowFPS() == true )
			{
				mFlare4Sprite1.gameObject.active = true;
				mFlare4Sprite1.Hide(false);
				mFlare4Sprite1.PlayAnim( cAnimIdx_Flare );
				mFlare4Sprite1.transform.position = FieldManager.FieldToWorldPos(effPos, 1.0f);
				mFlare4Sin1 = Random.Range( 0.0f, 360.0f );

				mFlare4Sprite2.gameObject.active = true;
				mFlare4Sprite2.Hide(false);
				mFlare4Sprite2.PlayAnim( cAnimIdx_Flare );
				mFlare4Sprite2.transform.position = FieldManager.FieldToWorldPos(effPos, 1.2f);
				mFlare4Sin2 = Random.Range( 0.0f, 360.0f );

				EncountColorEx( mEncountType, 0.0f );
			}
			else
			{
				mFlareSprite.gameObject.active = true;
				mFlareSprite.Hide(false);
				mFlareSprite.transform.position = FieldManager.FieldToWorldPos(effPos, 1.0f);
				EncountColorEx( mEncountType, 0.0f );
			}

			mSymbolSprite.gameObject.active = true;
			mSymbolSprite.Hide( false );
			mSymbolSprite.SetColor(new Color(1.0f, 1.0f, 1.0f, 0.0f));
			mSymbolSprite.transform.position = FieldManager.FieldToWorldPos(effPos, 0.0f);

			mSymbolSprite.PlayAnim((mEncountType == FieldNSymbol.NSYMBOL_KIND.PIG) ? cAnimIdx_Symbol_Pig : cAnimIdx_Symbol_Normal);
			EncountColor( mEncountType );

			// Arms both timers for the encounter: mScanWait sets the 1.5 s hold before battle
			// entry, and mEncountWait sets the fade-in.
			mScanWait = FieldScan.FLD_ENCOUNT_WAIT;
			mScanWaitFrame = mScanWait / 60f;

			mScanMode = FieldScan.SCANMODE.NOT;

			mEncountWait = 90;
			mEncountWaitFrame = 1.5f;

			mStateFunc.SetState("Encount");
		}
		else
		{
			if (mScanWait > 0)
			{
				// Eases the scale toward 1.5 and the alpha toward 1 over the remaining ticks.
				mScale = EventUtility.SMOOTH_cnt( mScale, 1.5f, mScanWait );
				mScanSprite.transform.localScale = new Vector3(mScale, mScale, 1f);

				mScanColor = EventUtility.SMOOTH_cnt( mScanColor, 1.0f, mScanWait );
				mScanSprite.SetColor( new Color( 1.0f, 1.0f, 1.0f, mScanColor ) );

				mScanWaitFrame -= Time.deltaTime;
				mScanWait = (int)(mScanWaitFrame * 60.0f);
			}
			else
			{
				mStateFunc.SetState("Detail");
			}
		}
	}
	private void State_Detail_Init()
	{
	}
	/// <summary>
	/// Has no timeout: it waits until either the badge is touched, which closes the scan, or a
	/// symbol is touched, which runs the same encounter setup as State_BgAlpha.
	/// </summary>
	private void State_Detail()
	{
		if (FieldBadge.instance.IsTouch())
		{
			mStateFunc.SetState("Close");
		}
		else if (FieldNSymbolMgr.instance.TaskFldNSymbolMgr_isTouch())
		{
			mEncountType = (FieldNSymbol.NSYMBOL_KIND)Global.GetFieldParam().NSymbol[Global.GetFieldParam().NSymbol_TrigerIdx].type;
			
			if( mEncountType == FieldNSymbol.NSYMBOL_KIND.BOSS_MAX )
			{
				mResult = FieldScan.ERESULT.DOOR;
				mStateFunc.SetState("Close");
				return;
			}
			
			FieldHumanGrpMgr.instance.Leave();
			FieldTalkIcon.instance.LeaveAll();
			FieldCockpit.instance.Leave();
			FieldEventMail.instance.Leave();
			FieldBadge.instance.Leave();
			FieldPhone.instance.Leave();
			FieldScanFukidasi.instance.Leave();

			mCircleSprite.Hide(true);
			mCircleSprite.gameObject.active = false;
			mNekuSprite.Hide(true);
			mNekuSprite.gameObject.active = false;
			mScanSprite.Hide(true);
			mScanSprite.gameObject.active = false;
			mBGSprite.gameObject.active = true;
			mBGSprite.Hide(false);

			mBGSprite.transform.position = FieldManager.FieldToWorldPos(FieldCamera.instance.GetPos(), 2.0f);

			Vector2 effPos = FieldCamera.instance.GetPos();
			effPos.y += 60;
			if( isIphone5() == true )
			{
				effPos.y += POS_ADD_IPHONE5;
			}

			if( IsGetLowFPS() == true )
			{
				mFlare4Sprite1.gameObject.active = true;
				mFlare4Sprite1.Hide(false);
				mFlare4Sprite1.PlayAnim( cAnimIdx_Flare );
				mFlare4Sprite1.transform.position = FieldManager.FieldToWorldPos(effPos, 1.0f);


				mFlare4Sprite2.gameObject.active = true;
				mFlare4Sprite2.Hide(false);
				mFlare4Sprite2.PlayAnim( cAnimIdx_Flare );
				mFlare4Sprite2.transform.position = FieldManager.FieldToWorldPos(effPos, 1.0f);

				EncountColorEx( mEncountType, 0.0f );
			}
			else
			{
				mFlareSprite.gameObject.active = true;
				mFlareSprite.Hide(false);
				mFlareSprite.transform.position = FieldManager.FieldToWorldPos(effPos, 1.0f);
				EncountColorEx( mEncountType, 0.0f );
			}

			mSymbolSprite.gameObject.active = true;
			mSymbolSprite.Hide( false );
			mSymbolSprite.SetColor(new Color(1.0f, 1.0f, 1.0f, 0.0f));
			mSymbolSprite.transform.position = FieldManager.FieldToWorldPos(effPos, 0.0f);

			mSymbolSprite.PlayAnim((mEncountType == FieldNSymbol.NSYMBOL_KIND.PIG) ? cAnimIdx_Symbol_Pig : cAnimIdx_Symbol_Normal);
			EncountColor( mEncountType );

			mScanWait = FieldScan.FLD_ENCOUNT_WAIT;
			mScanWaitFrame = mScanWait / 60f;

			mScanMode = FieldScan.SCANMODE.NOT;
			mEncountWait = 90;
			mEncountWaitFrame = 1.5f;

			mStateFunc.SetState("Encount");
		}
	}

	/// <summary>
	/// Holds for 180 ticks (3 s) and then moves to ToBattle.
	/// </summary>
	private void State_ToPlayerAnim_Init()
	{
		mScanWait = 180;	// 3秒
		mScanWaitFrame = mScanWait / 60f;
	}
	private void State_ToPlayerAnim()
	{
		if( mScanWait > 0 )
		{
			mScanWaitFrame -= Time.deltaTime;
			mScanWait = (int)(mScanWaitFrame * 60.0f);
		}
		else
		{
			mStateFunc.SetState("ToBattle");
		}
	}

	/// <summary>
	/// Starts a 0.4 s fade to opaque white and plays the close sound. State_Close waits the same
	/// 0.4 s on the state timer.
	/// </summary>
	private void State_Close_Init()
	{
		CameraFade cameraFade = Global.CameraFade;
		cameraFade.StartFade( new Color( 1.0f, 1.0f, 1.0f, 1.0f ), 0.4f );

		SoundManager.PlaySE( SoundManager.eSELabel.SE_scanS_close );
	}
	/// <summary>
	/// Once the screen is white, it hides the overlay, releases the symbols and leaves scan mode on
	/// every UI switched on in State_Wide_Init.
	/// </summary>
	private void State_Close()
	{
		if( mStateFunc.Timer < 0.4f ) return;
		
		FieldMap.instance.SetScanColor( Color.white );
		
		mScanSprite.Hide(true);
		mScanSprite.gameObject.active = false;
		
		FieldScanFukidasi.instance.Leave();
		FieldHumanGrpMgr.instance.Scan(false);
		FieldNSymbolMgr.instance.Leave();
		mCircleSprite.Hide(true);
		mCircleSprite.gameObject.active = false;
		mBGSprite.Hide(true);
		mBGSprite.gameObject.active = false;
		
		FieldMap.instance.Hide(false);
		
		FieldMarker.instance.Hide(false);
		FieldMap.instance.ScanMode(false);
		FieldPhone.instance.ScanMode(false);
		FieldCockpit.instance.ScanMode(false);
		FieldEventMail.instance.ScanMode(false);
		FieldMapName.instance.ScanMode(false);
		FieldTalkIcon.instance.ScanMode(false);
		
		mStateFunc.SetState("End");
	}
	
	/// <summary>
	/// Fades back to transparent. START_SCALE (0.3) is used here as the fade duration in seconds,
	/// and State_End waits on the same value.
	/// </summary>
	private void State_End_Init()
	{
		CameraFade cameraFade = Global.CameraFade;
		cameraFade.StartFade( new Color( 1.0f, 1.0f, 1.0f, 0.0f ), FieldScan.START_SCALE );
	}
	/// <summary>
	/// Sets CANCEL and returns to Ready, so DoStart can run another scan.
	/// </summary>
	private void State_End()
	{
		if( mStateFunc.Timer < FieldScan.START_SCALE ) return;
		
		mResult = FieldScan.ERESULT.CANCEL;
		mScanMode = FieldScan.SCANMODE.NOT;
		mIsUse = false;
		mStateFunc.SetState("Ready");
	}

	/// <summary>
	/// Low-FPS targets skip the fade-in: the flares and symbol start fully opaque.
	/// </summary>
	private void State_Encount_Init()
	{
		if( IsGetLowFPS() == true )
		{
			EncountColorEx( mEncountType, 1.0f );
			mSymbolSprite.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
		}
	}
	/// <summary>
	/// Three things run in parallel here: the fade-in, the low-FPS flare motion, and the 90-tick
	/// hold that leads to UpDownEffect.
	/// </summary>
	private void State_Encount()
	{
		if (mEncountWait > 0 && IsGetLowFPS() == false)
		{
			// Over the first 20 ticks the flare alpha rises as 1-(wait-70)/20: a wait of 90 gives
			// 0, 80 gives 0.5 and 70 gives 1. The symbol alpha rises as 1-wait/90 across the whole
			// 90 ticks.
			if ( mEncountWait >= (90 - 20) )
			{
				float a = (mEncountWait - (90 - 20)) / 20f;
				EncountColorEx( mEncountType, 1.0f-a );
			}
			float b = mEncountWait / 90f;
			mSymbolSprite.SetColor( new Color(1f, 1f, 1f, (1f - b)) );
			mEncountWaitFrame -= Time.deltaTime;
			mEncountWait = (int)(mEncountWaitFrame * 60.0f);
		}

		if( IsGetLowFPS() == true )
		{
			// The two flares turn 20 degrees per second in opposite directions. Each pulses in
			// scale between 1.2 and 1.4, because sin+1 ranges over 0..2. Their phases advance at
			// 180 and 108 degrees per second, which gives periods of 2 s and about 3.3 s.
			float rot = mFlare4Sprite1.transform.eulerAngles.z;
			rot += 20.0f * Time.deltaTime;
			if( rot >= 360.0f ) rot -= 360.0f;
			mFlare4Sprite1.transform.eulerAngles = new Vector3( 0.0f, 0.0f, rot );
			float sin = Mathf.Sin( mFlare4Sin1 * (Mathf.PI*2.0f) / 360.0f ) + 1.0f;
			mFlare4Sin1 += 180.0f*Time.deltaTime;
			if( mFlare4Sin1 >= 360.0f ) mFlare4Sin1 -= 360.0f;
			mFlare4Sprite1.transform.localScale = new Vector3( 1.2f + sin*0.1f, 1.2f + sin*0.1f, 1.0f );


			rot = mFlare4Sprite2.transform.eulerAngles.z;
			rot -= 20.0f * Time.deltaTime;
			if( rot < 0.0f ) rot += 360.0f;
			mFlare4Sprite2.transform.eulerAngles = new Vector3( 0.0f, 0.0f, rot );
			sin = Mathf.Sin( mFlare4Sin2 * (Mathf.PI*2.0f) / 360.0f ) + 1.0f;
			mFlare4Sin2 += 108.0f*Time.deltaTime;
			if( mFlare4Sin2 >= 360.0f ) mFlare4Sin2 -= 360.0f;
			mFlare4Sprite2.transform.localScale = new Vector3( 1.2f + sin*0.1f, 1.2f + sin*0.1f, 1.0f );
		}

		if( mScanWait > 0 )
		{
			mScanWaitFrame -= Time.deltaTime;
			mScanWait = (int)(mScanWaitFrame * 60.0f);
		}
		else
		{
			// SetBattleIn starts the player and partner battle-entry animations, which
			// State_UpDownEffect then waits on.
			mStateFunc.SetState("UpDownEffect");
			mScanWait = 30;
			mScanWaitFrame = mScanWait / 60f;
			
			SetBattleIn();
			
			FieldNSymbolMgr.instance.TaskFldNSymbolMgr_LeaveLive();
		}
	}

	private void State_UpDownEffect_Init()
	{
	}
	/// <summary>
	/// Waits for the player's battle-entry animation to stop, then fills BattleParam from the
	/// triggering symbol and moves to ToBattle.
	/// </summary>
	private void State_UpDownEffect()
	{
		if( IsBattleInEnd() == true )
		{
			BattleParam param = BattleParam.GetBattleParam;
			param.Luck = FieldNSymbolMgr.instance.TaskFldNSymbolMgr_GetLuck();

			// Only the first enemy slot is written, using the symbol's enmParty.
			param.EnemySet[0] = (mm.EMonsterSet)Global.GetFieldParam().NSymbol[Global.GetFieldParam().NSymbol_TrigerIdx].enmParty;

			param.Field = FieldManager.S_GetFldToBattle();
			
			
			// The random-encounter setup is built first. The enmParty values 88, 89 and 90 then
			// rebuild the battle with a tutorial ID and mark it as a tutorial.
			BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.RandomEncount );
			
			Global.GetFieldParam().IsTutorialBattle = false;
			
			if( mIsForbidden == true )
			{
				BattleParam.SetBattleFlag( BattleParam.eBattleFlag.FORBID_ESCAPE );
			}
			if( Global.GetFieldParam().NSymbol[Global.GetFieldParam().NSymbol_TrigerIdx].enmParty == 88 )
			{
				//	チュートリアル戦闘
				Global.GetFieldParam().IsTutorialBattle = true;
				BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.TUTORIAL_07 );
			}
			else if( Global.GetFieldParam().NSymbol[Global.GetFieldParam().NSymbol_TrigerIdx].enmParty == 89 )
			{
				//	チュートリアル戦闘
				Global.GetFieldParam().IsTutorialBattle = true;
				BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.TUTORIAL_08 );
			}
			else if( Global.GetFieldParam().NSymbol[Global.GetFieldParam().NSymbol_TrigerIdx].enmParty == 90 )
			{
				//	チュートリアル戦闘
				Global.GetFieldParam().IsTutorialBattle = true;
				BattleParam.CreateGlobalToBattleParam( BattleParam.eBattleID.TUTORIAL_06 );
			}

			mStateFunc.SetState("ToBattle");
		}
	}
	/// <summary>
	/// Publishes TO_BATTLE, which the caller reads through GetResult. The empty State_ToBattle then
	/// holds the state so Seq_Fld_isExitModeToBattle stays true.
	/// </summary>
	private void State_ToBattle_Init()
	{
		mScanMode = FieldScan.SCANMODE.NOT;
		mResult = FieldScan.ERESULT.TO_BATTLE;
	}
	private void State_ToBattle()
	{
	}
	
	/// <summary>
	/// Hides the scan circle and turns the background sprite red. These are the same sprites the
	/// encounter setup uses.
	/// </summary>
	public void TouchSymbol()
	{
		mCircleSprite.Hide(true);
		mCircleSprite.gameObject.active = false;
		mBGSprite.SetColor(Color.red);
	}
	
	/// <summary>
	/// Marks every slot free. The table is only cleared here, not by DoStart.
	/// </summary>
	public void S_scanMesTbl_init()
	{
		int i;
		for (i = 0; i < SCAN_MES_TBL_MAX; i++)
		{
			mScanMesTbl[i] = SCAN_MES_TBL_NULL;
		}
	}
	
	/// <summary>
	/// Stores inMesNum in the first free slot. It stops early if the value is already present, so
	/// there are no duplicates, and when all 32 slots are used the value is dropped.
	/// </summary>
	public void Seq_Fld_SetDetailScan(int inMesNum)
	{
		for (int i = 0; i < SCAN_MES_TBL_MAX; i++)
		{
			if (mScanMesTbl[i] == SCAN_MES_TBL_NULL)
			{
				mScanMesTbl[i] = inMesNum;
				break;
			}
			else if (mScanMesTbl[i] == inMesNum)
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Example: after storing -2, calling with -1 returns true because a slot is used, calling with
	/// -2 returns true, and calling with 5 returns false.
	/// </summary>
	public bool Seq_Fld_isDetailScan(int inMesNum)
	{
		//set時の引数が(-1)だった場合、詳細スキャンメッセージを一覧チェックする。(一つでも見つかったらTrue)
		//set時の引数が(-1)以外だった場合、詳細スキャンメッセージを一覧チェックする。(完全一致したらTrue)
		if (inMesNum == SCAN_MES_TBL_NULL)
		{
			for (int i = 0; i < SCAN_MES_TBL_MAX; i++)
			{
				if (mScanMesTbl[i] != SCAN_MES_TBL_NULL)
				{
					return( true );
				}
			}
		}
		else
		{
			for (int i = 0; i < SCAN_MES_TBL_MAX; i++)
			{
				if (mScanMesTbl[i] == inMesNum)
				{
					return( true );
				}
			}
		}
		return( false );
	}
	/// <summary>
	/// Extends the running countdown by inWait/60 seconds, capped at 3 s remaining; for example, 30
	/// adds 0.5 s. mScanWait catches up on the next state update.
	/// </summary>
	public void Seq_Fld_AddScanWait(int inWait)
	{
		mScanWaitFrame += inWait / 60f;

		if( mScanWaitFrame > 3.0f )
		{
			mScanWaitFrame = 3.0f;
		}
	}
	/// <summary>
	/// Zeroing both values makes the current countdown state take its expiry branch on its next
	/// update.
	/// </summary>
	public void ResetScanWait()
	{
		mScanWait = 0;
		mScanWaitFrame = 0.0f;
	}
	public void Seq_Fld_Inc_ScanCnt()
	{
		mScanCnt++;
	}
	public bool Seq_Fld_IsWideState()
	{
		if( mStateFunc.GetStateName()  == "Wide" )
		{
			return( true );
		}
		else if( mStateFunc.GetStateName() == "BgAlpha" )
		{
			return( true );
		}

		return( false );
	}
	public bool Seq_Fld_IsScanClose()
	{
		if( mStateFunc.GetStateName() == "Close" )
		{
			return( true );
		}
		return( false );
	}
	/// <summary>
	/// Returns 0 when the player has neither item, 4 with item 737, and 16 with item 738. The
	/// second check runs last, so 16 wins when both items are held.
	/// </summary>
	public int Seq_Fld_canChainMax()
	{
		int iRet = 0;
		if( ParameterUtility.CheckItemHave( 737, 1, 0 ) ) iRet = 4;
		if( ParameterUtility.CheckItemHave( 738, 1, 0 ) ) iRet = 16;
		return( iRet );
	}
	/// <summary>
	/// Allowed while the touch count is below that limit, so with a limit of 0 it always returns
	/// false.
	/// </summary>
	public bool Seq_Fld_canNoiseTouch()
	{
		int maxCnt = Seq_Fld_canChainMax();
		if (mNoiseTouchCnt >= maxCnt)
		{
			return( false );
		}

		return( true );
	}
	public void Seq_Fld_NoiseTouchInc()
	{
		mNoiseTouchCnt++;
	}
	
	/// <summary>
	/// Covers the whole span from the encounter flash until the battle setup ends.
	/// </summary>
	public bool Seq_Fld_IsEncount()
	{
		if( mStateFunc.GetStateName() == "Encount" )
		{
			return( true );
		}
		else if( mStateFunc.GetStateName() == "UpDownEffect" )
		{
			return( true );
		}
		return( false );
	}

	public bool Seq_Fld_IsUpdownEffect()
	{
		if( mStateFunc.GetStateName() == "UpDownEffect" )
		{
			return( true );
		}
		return( false );
}

	/// <summary>
	/// Returns false only in Detail and Encount.
	/// </summary>
	public bool Seq_Fld_IsScanFieldDisp()
	{
		if( mStateFunc.GetStateName()  == "Detail" )
		{
			return( false );
		}
		else if( mStateFunc.GetStateName() == "Encount" )
		{
			return( false );
		}

		return( true );
	}

	/// <summary>
	/// Chooses the colour by enum order. Kinds at or after MIMIC_ARMED use index 1; below that,
	/// kinds at or after MIMIC_NORMAL_2 use index 2, and kinds at or after MIMIC_NORMAL_1 use index
	/// 3. PIG uses index 4, and any other kind uses index 0, full red. Reordering NSYMBOL_KIND
	/// changes these results.
	/// </summary>
	public void EncountColor( FieldNSymbol.NSYMBOL_KIND inKind )
	{
		Color[] cTable = new Color[]{
			new Color(  1.0f, 0.0f, 0.0f, 1.0f ),
			new Color(  239.0f/255.0f, 148.0f/255.0f, 0.0f, 1.0f ),
			new Color(  165.0f/255.0f, 165.0f/255.0f, 165.0f/255.0f, 1.0f ),
			new Color(  0.0f, 148.0f/255.0f, 255.0f/255.0f, 1.0f ),
			new Color(  24.0f/255.0f, 239.0f/255.0f, 24.0f/255.0f, 1.0f )
		};

		int color_idx = 0;
		if( inKind >= FieldNSymbol.NSYMBOL_KIND.MIMIC_ARMED )
		{
			color_idx = 1;
		}
		else if( inKind >= FieldNSymbol.NSYMBOL_KIND.MIMIC_NORMAL_2 )
		{
			color_idx = 2;
		}
		else if( inKind >= FieldNSymbol.NSYMBOL_KIND.MIMIC_NORMAL_1 )
		{
			color_idx = 3;
		}
		else if( inKind == FieldNSymbol.NSYMBOL_KIND.PIG )
		{
			color_idx = 4;
		}

        mBGSprite.SetColor( cTable[color_idx] );
	}

	/// <summary>
	/// Uses the same table and index rules as EncountColor, but applies the colour with the given
	/// alpha to whichever flare setup exists. On the shader flare, it is set as the material's
	/// _Color.
	/// </summary>
	public void EncountColorEx( FieldNSymbol.NSYMBOL_KIND inKind, float inAlpha )
	{
		Color[] cTable = new Color[]{
			new Color(  1.0f, 0.0f, 0.0f, 1.0f ),
			new Color(  239.0f/255.0f, 148.0f/255.0f, 0.0f, 1.0f ),
			new Color(  165.0f/255.0f, 165.0f/255.0f, 165.0f/255.0f, 1.0f ),
			new Color(  0.0f, 148.0f/255.0f, 255.0f/255.0f, 1.0f ),
			new Color(  24.0f/255.0f, 239.0f/255.0f, 24.0f/255.0f, 1.0f )
		};

		int color_idx = 0;
		if( inKind >= FieldNSymbol.NSYMBOL_KIND.MIMIC_ARMED )
		{
			color_idx = 1;
		}
		else if( inKind >= FieldNSymbol.NSYMBOL_KIND.MIMIC_NORMAL_2 )
		{
			color_idx = 2;
		}
		else if( inKind >= FieldNSymbol.NSYMBOL_KIND.MIMIC_NORMAL_1 )
		{
			color_idx = 3;
		}
		else if( inKind == FieldNSymbol.NSYMBOL_KIND.PIG )
		{
			color_idx = 4;
		}

		Color color = cTable[color_idx];
		color.a = inAlpha;

		if( IsGetLowFPS() == true )
		{
			mFlare4Sprite1.SetColor( color );
			mFlare4Sprite2.SetColor( color );
		}
		else
		{
			mFlareSprite.gameObject.renderer.material.SetColor( "_Color", color );
		}
	}

	public FieldScan.SCANMODE Seq_Fld_scanMode()
	{
		return( mScanMode );
	}

	public bool IsUse()
	{
		return( mIsUse );
	}

	public bool Seq_Fld_isExitModeToBattle()
	{
		return( mStateFunc.GetStateName() == "ToBattle" );
	}

	/// <summary>
	/// Starts the battle-entry animation (index 7) on copies of the player and partner sprites,
	/// placed at their field positions and scales. The copies are rotated 180 degrees about Y when
	/// the field sprite is not flipped.
	/// </summary>
	private void SetBattleIn()
	{
		FieldPlayer.instance.SetBattleIn();
		int partyMax= FieldPartner.instance.SetBattleIn();
		bool playerFlip = FieldPlayer.instance.IsFlip();
		bool partnerFlip = FieldPartner.instance.IsFlip();
		
		mPlayerSprite.transform.eulerAngles = new Vector3( 0.0f, (playerFlip==true)?0.0f:180.0f, 0.0f );
		mPlayerSprite.Hide(false);
		mPlayerSprite.transform.position = FieldPlayer.instance.GetSprite().transform.position;
		mPlayerSprite.transform.localScale = FieldPlayer.instance.GetSprite().transform.localScale;
		mPlayerSprite.PlayAnim(7);
		
		// A partyMax of -1 means no partner sprite is shown. Otherwise the partner plays animation
		// 3+partyMax, so a partyMax of 1 plays animation 4.
		if (partyMax != -1)
		{
			mPartnerSprite.transform.eulerAngles = new Vector3( 0.0f, (partnerFlip==true)?0.0f:180.0f, 0.0f );
			mPartnerSprite.Hide(false);
			mPartnerSprite.transform.position = FieldPartner.instance.GetSprite().transform.position;
			mPartnerSprite.transform.localScale = FieldPartner.instance.GetSprite().transform.localScale;
			mPartnerSprite.PlayAnim( (7-4) + partyMax );
		}
		
		SoundManager.PlaySE( SoundManager.eSELabel.SE_battle_in );
	}

	/// <summary>
	/// Only the player sprite is checked, so the partner's animation may still be playing when this
	/// returns true.
	/// </summary>
	private bool IsBattleInEnd()
	{
		if( mPlayerSprite.IsAnimating() == true )
		{
			return( false );
		}

		return( true );
	}
	
	/// <summary>
	/// ug ranges over 0..1023. Values below 128 play stream 01 and values 128..255 play stream 02,
	/// a 12.5% chance each; in the other 75% of cases, no stream plays.
	/// </summary>
	private void S_Scan_StrmReq()
	{
		int ug = Random.Range(0, 1024);
		if( ug < 0x80 )
		{
			SoundManager.PlayStream( SoundManager.eStreamLabel.STRM_neku_fld_01 );
		}
		else if( ug < 0x100 )
		{
			SoundManager.PlayStream( SoundManager.eStreamLabel.STRM_neku_fld_02 );
		}
    }

	/// <summary>
	/// Read fresh on each call. The flare code assumes it gives the same answer as it did in
	/// State_Setup_Init.
	/// </summary>
	private bool IsGetLowFPS()
	{
		bool retLow = Global.IsGetLowFPSTarget();
		return( retLow );
	}
	
	public void SetForbidden()
	{
		mIsForbidden = true;
	}

	public bool IsReady()
	{
		return( mStateFunc.GetStateName() == "Ready" );
	}
	/// <summary>
	/// Returns true only for a 640x1136 screen in either orientation. The width is compared against
	/// cScrollStartY, whose value is 640.
	/// </summary>
	private bool isIphone5()
	{
		//横幅と高さ
		int w = Screen.width;
		int h = Screen.height;
		
		//常に width<height になるように.
		if( w > h )
		{
			int tmp = w;
			w = h;
			h = tmp;
		}
		
		if( w == (int)cScrollStartY && h == 1136 )
		{
			return true;
		}
		return false;

	}
}
