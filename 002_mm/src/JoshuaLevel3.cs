/*
 * Plays a scripted two-scene meteor effect: a large meteor sprite drifts and shrinks over a
 * starfield while a planet texture moves, then after a white flash the background shakes and a
 * stream of small meteor sprites spreads out from near the center. UpDate drives it, and its first
 * call builds a ten-step procedure table. On each UpDate, S_FuncMain runs the step indexed by
 * phase, then moves the small sprites and pushes the cosmos and earth offsets to the background
 * textures. Steps advance through prc_Next, either from a step itself or from the fade-end
 * callback FadeEndZeroToOne. During the first scene, a named state machine (mState) runs inside
 * one step. IsReady keeps calling UpDate until that machine's meteor state has initialised, and
 * Destroy releases the textures, sprites and effects.
 */
using UnityEngine;

public class JoshuaLevel3 : Updater
{
	/// <summary>
	/// Result of one step: on RETRY S_FuncMain runs the table again at once, so a step that
	/// advances phase and returns RETRY lets the next step run in the same call; CONTINUE waits for
	/// the next UpDate; END makes S_FuncMain return false.
	/// </summary>
	public enum RETPRC
	{
		CONTINUE,
		END,
		RETRY
	}

	/// <summary>
	/// Per-slot state of one small meteor in spr_meteo. angle is in turns (S_FuncDraw multiplies it
	/// by 360), vecX/vecY are applied at 1.5 times per call in S_FuncMain, and scale grows by
	/// scale_dlt each prc_scene1 call up to 1.
	/// </summary>
	public struct BtlFeat12Sprite
	{
		public bool bAlive;

		public PackedSprite anm;

		public METEO_ typ;

		public float posX;

		public float posY;

		public float scale;

		public float angle;

		public float vecX;

		public float vecY;

		public float angle_dlt;

		public float scale_dlt;

		public float offsetZ;
	}

	/// <summary>
	/// Signature of each procedure step; prctbl holds the active table of them.
	/// </summary>
	public delegate RETPRC BTLFEAT_PROC();

	/// <summary>
	/// Values are passed straight to PlayAnim as the animation index, so they start at 1; animation
	/// 0 is the one the large MeteoSprite plays.
	/// </summary>
	public enum METEO_
	{
		BIG0 = 1,
		BIG1,
		BIG2,
		SMALL0,
		SMALL1,
		SMALL2
	}

	/// <summary>
	/// One background texture loaded from a path built from scene and bgNum; isDead marks entries
	/// whose texture was destroyed so ScrMgr_SetOfs stops moving them.
	/// </summary>
	public struct LOAD_CGX
	{
		public SPBTexture texture;

		public string fileadress;

		public bool isDead;

		public LOAD_CGX(int scene, int bgNum, float offsetZ)
		{
			fileadress = "Textures/BG/12_ug_" + scene + "_" + bgNum;
			Rect cameraDrawRect = BattleCamera.GetBattleCamera.CameraDrawRect;
			// Placed at the horizontal center of the rect's yMin edge; ScreenEntry may change the
			// anchor afterwards.
			texture = new SPBTexture("SPBTex_scene" + scene + "bgNum" + bgNum, fileadress, 512f, 512f, new Vector2(cameraDrawRect.center.x, cameraDrawRect.yMin), offsetZ, SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
			// Scales the 512-wide texture to cover the rect width plus 25, e.g. a width of 999
			// gives (999 + 25) / 512 = 2.
			float scale = (cameraDrawRect.width + 25f) / 512f;
			texture.localScale = new Vector3(scale, scale, 1f);
			isDead = false;
		}
	}

	/// <summary>
	/// Launch data for a small meteor, with x and y given on a 256 by 192 grid and converted to
	/// camera-rect units on construction.
	/// </summary>
	public struct OneMeteo
	{
		public float t0_x;

		public float t1_y;

		public METEO_ t2_type;

		public float t3_scale_dlt;

		public OneMeteo(float inX, float inY, METEO_ inType, float inSdlt)
		{
			Rect cameraDrawRect = BattleCamera.GetBattleCamera.CameraDrawRect;
			// Example: with a rect 1024 wide, inX -0.5 becomes -0.5 * 1024 / 256 = -2; S_EntryAnm
			// triples it to -6, and S_FuncMain moves 1.5 times that, -9 units per call.
			t0_x = inX * cameraDrawRect.width / 256f;
			t1_y = inY * cameraDrawRect.height / 192f;
			t2_type = inType;
			t3_scale_dlt = inSdlt;
		}
	}

	private const int LIGHTBALL_INTERVAL = 4;

	private const int LIGHTBALL_MAX = 25;

	private const int BURE_DLT_MIN = 6;

	private const int BURE_DLT_MAX = 25;

	private const int BURE_LIMIT = 8;

	private const int NUM_METEO = 15;

	private const int EXP_TIME = 180;

	private const int METEO_SCR_WAIT = 5;

	private const float cScaleMag = 1.5f;

	private const int FALSE = 0;

	private const int TRUE = 1;

	private const float zeroToOneFadeTime = 0.6666667f;

	private const float cMeteoMainScaleSpeed = 0.3f;

	private const float cMeteoScaleSpeed = 0.7f;

	private const float cMeteoMoveSpeed = 45f;

	private const float cMeteoDirection = 100f;

	private const float cCosmoMovePoint = -50f;

	private const float cCosmoMoveAccel = 23.5f;

	private const float cCosmoHighAccel = 37f;

	private const float cEarthMoveSpeed = -130f;

	private const float cCharaCommingTime = 0.6f;

	private const float cWaitFadeTime = 0.1f;

	/// <summary>
	/// Set by State_SCommingMeteo_Init; IsReady keeps calling UpDate until it is true.
	/// </summary>
	private bool mIsReady;

	/// <summary>
	/// Active step table, indexed by phase.
	/// </summary>
	private BTLFEAT_PROC[] prctbl;

	private BtlFeat12Sprite[] spr_meteo;

	/// <summary>
	/// Count of small meteors spawned so far. Its remainders pick the pool slot and the vec_tbl
	/// entry, and it caps the loops in S_FuncMain and S_FuncDraw until 15 have spawned.
	/// </summary>
	private int next_anm_regist;

	/// <summary>
	/// Loaded backgrounds: index 0 is positioned from mCosmoOfsX/Y, and index 1, when present, from
	/// mEarthOfsX/Y.
	/// </summary>
	private LOAD_CGX[] pmap;

	/// <summary>
	/// True once a small meteor has spawned; gates sprite movement, drawing and cleanup.
	/// </summary>
	private bool bActSpr;

	private float scrOfs;

	private float scaleX;

	private float scaleY;

	private int id;

	private int cnt;

	private int phase;

	private int cntEff;

	/// <summary>
	/// Shaken background center used in the second scene, copied into the cosmos offsets on each
	/// prc_scene1 call.
	/// </summary>
	private float RG_BG3_ofsX;

	private float RG_BG3_ofsY;

	private float mEarthOfsX;

	private float mEarthOfsY;

	private float mCosmoOfsX;

	private float mCosmoOfsY;

	/// <summary>
	/// Countdown in calls, read by prc_wait.
	/// </summary>
	private int wkU16a;

	/// <summary>
	/// Shake direction flags for x (wkU16c) and y (wkU16d) in prc_scene1: 1 pushes the offset by +6
	/// to +24, 0 by -25 to +5, and the flag toggles each time the offset hits a limit.
	/// </summary>
	private int wkU16c;

	private int wkU16d;

	/// <summary>
	/// Calls of prc_scene1 to wait before shaking. It is set to 5 and never raised again after
	/// reaching 0, so shaking then runs on every call.
	/// </summary>
	private int wkU16e;

	private int wkS16a;

	private int wkS16b;

	private int wkS16c;

	private float wkFX32d;

	private Rect rect;

	private BTLFEAT_PROC[] prcset_BtlFeat12;

	private PackedSprite MeteoSprite;

	private StateFuncs mState;

	private SPBTexture mEarthTexture;

	private SPBTexture mCosmoTexture;

	private Vector2 mNewMeteoPosition;

	private float mMeteoScale;

	private float mCosmoMovePoint;

	private Vector2 mMeteoSpeed;

	private float mMeteoAccel;

	private float mMeteoMagSpeed;

	private float mEarthSpeed;

	private float mEarthAccel;

	private float mScaleSpeed;

	private float mScaleAccel;

	private float mCharaTimer;

	/// <summary>
	/// Name of the state entered after WaitFade; SanadaMain and SanadaDraw act only while it equals
	/// "SCommnigMeteo".
	/// </summary>
	private string mChangeNewVersionType;

	/// <summary>
	/// Seconds until the next shake flip; mBureMag is the amplitude of that flip.
	/// </summary>
	private float mSBureTime;

	private float mBureMag;

	private bool endMeteoMove;

	private SPEffFloatChara NekuSprite;

	private SPEffFloatChara JoshuaSprite;

	private SPEffKiraSprite KiraSprite;

	private bool auraStart;

	private SPEffUsefulSplashEnm mRndSplash;

	private SPEffUsefulSplashEnm mBGSplash;

	private bool splashStart;

	private bool isEnd;

	/// <summary>
	/// Unit direction of the large meteor's motion in SanadaMain, set in State_WaitFade_Init.
	/// </summary>
	private Vector2 mMeteoDirVec = Vector2.one;

	/// <summary>
	/// Depth passed to ScreenToGlobal for the large meteor.
	/// </summary>
	private float meteoOffset = 36f;

	private Vector2 mEarthOfs = Vector2.zero;

	/// <summary>
	/// Horizontal shake added to both the large meteor and the earth offsets.
	/// </summary>
	private Vector2 mBureVector = Vector2.zero;

	/// <summary>
	/// Limits the white flash to one start per state entry.
	/// </summary>
	private bool beforeImpact = true;

	/// <summary>
	/// The camera rect is read when this field initializer runs, before the constructor body.
	/// </summary>
	private OneMeteo[] vec_tbl = new OneMeteo[22]
	{
		new OneMeteo(-0.5f, -3f, METEO_.BIG0, 0.01f),
		new OneMeteo(-1f, 0.5f, METEO_.SMALL0, 0.02f),
		new OneMeteo(0.7f, 1f, METEO_.BIG1, 0.02f),
		new OneMeteo(2f, -0.8f, METEO_.BIG2, 0.02f),
		new OneMeteo(1f, -0.5f, METEO_.BIG0, 0.02f),
		new OneMeteo(-0.5f, 2f, METEO_.BIG0, 0.02f),
		new OneMeteo(0.8f, -3f, METEO_.SMALL1, 0.02f),
		new OneMeteo(-2f, -1f, METEO_.SMALL1, 0.01f),
		new OneMeteo(1.2f, 0.8f, METEO_.BIG2, 0.02f),
		new OneMeteo(3f, -1.5f, METEO_.BIG0, 0.02f),
		new OneMeteo(-1.5f, -1f, METEO_.SMALL2, 0.02f),
		new OneMeteo(0.5f, 1.5f, METEO_.BIG2, 0.02f),
		new OneMeteo(1.6f, -1f, METEO_.BIG0, 0.01f),
		new OneMeteo(-0.7f, -2f, METEO_.SMALL1, 0.02f),
		new OneMeteo(0.5f, 1.5f, METEO_.SMALL2, 0.02f),
		new OneMeteo(1f, -0.2f, METEO_.BIG0, 0.02f),
		new OneMeteo(-2.3f, -1f, METEO_.SMALL1, 0.02f),
		new OneMeteo(-1f, -0.7f, METEO_.BIG2, 0.01f),
		new OneMeteo(3.2f, 0.8f, METEO_.SMALL2, 0.02f),
		new OneMeteo(2.5f, -1f, METEO_.BIG0, 0.01f),
		new OneMeteo(-2f, 0.5f, METEO_.SMALL1, 0.02f),
		new OneMeteo(1.7f, 1f, METEO_.BIG0, 0.02f)
	};

	/// <summary>
	/// Makes UpDate build the step table on its first call only.
	/// </summary>
	private bool init = true;

	public JoshuaLevel3()
	{
		isEnd = false;
		spr_meteo = new BtlFeat12Sprite[NUM_METEO];
		rect = BattleCamera.GetBattleCamera.CameraDrawRect;
		pmap = null;
		mRndSplash = new SPEffUsefulSplashEnm();
		mBGSplash = new SPEffUsefulSplashEnm();
		// The splash effects are registered here but only updated after prc_scene1_i sets
		// splashStart.
		mRndSplash.SplashRandEntry(4, 25, SoundManager.eSELabel.SE_joshua_SP_Lv3_03, 30f);
		mBGSplash.SplashBGEntry();
		// Leaves mState in Idle; the step table is not built until the first UpDate.
		NewVersionBoot();
		mIsReady = false;
	}

	/// <summary>
	/// Called by steps and by FadeEndZeroToOne, so phase can change outside S_FuncMain.
	/// </summary>
	private void prc_Next()
	{
		phase++;
	}

	private void SETPRCSET(BTLFEAT_PROC[] proc)
	{
		prctbl = proc;
	}

	private RETPRC prc_NRM_ResReg()
	{
		prc_Next();
		return RETPRC.CONTINUE;
	}

	private RETPRC prc_Init_RG()
	{
		prc_Next();
		return RETPRC.RETRY;
	}

	/// <summary>
	/// Destroys any previous background textures before loading. An unmatched scene such as 100 only
	/// clears them.
	/// </summary>
	private void ScreenEntry(int scene)
	{
		if (pmap != null)
		{
			for (int i = 0; i < pmap.Length; i++)
			{
				pmap[i].texture.Destroy();
				pmap[i].isDead = true;
			}
			pmap = null;
		}
		switch (scene)
		{
		case 0:
		{
			// Index 0 must be the starfield and index 1 the planet: StateInit takes the cosmos and
			// earth textures from these positions, and S_FuncMain positions them by index.
			LOAD_CGX starfield = new LOAD_CGX(0, 3, 97f);
			LOAD_CGX planet = new LOAD_CGX(0, 2, 96.99f);
			pmap = new LOAD_CGX[2];
			pmap[0] = starfield;
			pmap[0].texture.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_CENTER);
			pmap[1] = planet;
			break;
		}
		case 1:
		{
			LOAD_CGX background = new LOAD_CGX(1, 3, 97f);
			pmap = new LOAD_CGX[1];
			pmap[0] = background;
			pmap[0].texture.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
			break;
		}
		}
	}

	private RETPRC prc_scene0_i()
	{
		// The large meteor sprite lives until Destroy; prc_scene1_i only hides it.
		MeteoSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/12"), Vector2.zero, Quaternion.identity);
		MeteoSprite.CalcCamera = CalcCamera.GetCamera;
		MeteoSprite.PlayAnim(0);
		mEarthOfsX = 0f;
		mEarthOfsY = 8f;
		wkU16a = 0;
		wkU16c = 0;
		wkU16d = 0;
		// These overwrite the zero values set just above: the earth starts past yMax by a third of
		// the rect width, and the cosmos just before yMin.
		mEarthOfsX = rect.center.x;
		mEarthOfsY = rect.yMax + rect.width / 3f;
		RG_BG3_ofsY = -8f;
		mCosmoOfsY = rect.yMin - 5f;
		mCosmoOfsX = rect.center.x;
		cnt = 200;
		wkU16d = 0;
		wkU16e = 5;
		// wkU16d is 0 here, so the starfield and planet are loaded.
		ScreenEntry(wkU16d);
		SoundManager.PlaySE(SoundManager.eSELabel.SE_joshua_SP_Lv3_01);
		prc_Next();
		return RETPRC.CONTINUE;
	}

	private void NewVersionBoot()
	{
		mState = new StateFuncs();
		mState.Add(new StateFuncs.StateFuncBase("Idle", State_Idle, null));
		mState.Add(new StateFuncs.StateFuncBase("WaitFade", State_WaitFade, State_WaitFade_Init));
		mState.Add(new StateFuncs.StateFuncBase("SCommnigMeteo", State_SCommingMeteo, State_SCommingMeteo_Init));
		mState.Add(new StateFuncs.StateFuncBase("SEarthComming", State_SEarthComming, State_SEarthComming_Init));
		mState.SetState("Idle");
		// WaitFade switches to this state name once its timer passes cWaitFadeTime.
		mChangeNewVersionType = "SCommnigMeteo";
	}

	private void State_SCommingMeteo_Init()
	{
		// Values for the "SCommnigMeteo" state, entered after WaitFade; they replace the meteor
		// position and speeds left by StateInit.
		mNewMeteoPosition = new Vector2(330f, -800f);
		mMeteoScale = 1f;
		mCosmoMovePoint = 0.1f;
		mScaleSpeed = -0.05f;
		mScaleAccel = -0f;
		// The large meteor starts at 250 units per second and slows by 80 per second;
		// State_SCommingMeteo floors the speed at 10.
		mMeteoMagSpeed = 250f;
		mMeteoAccel = -80f;
		// The earth offset starts 600 along y from the center and moves at -360 per second, easing
		// by 80 per second.
		mEarthSpeed = -360f;
		mEarthAccel = 80f;
		mEarthOfs = new Vector2(0f, 600f);
		mSBureTime = 1.5f;
		mBureMag = 0.1f;
		endMeteoMove = false;
		beforeImpact = true;
		mEarthTexture.ScreenPosition = new Vector2(rect.center.x, rect.center.y - 1200f);
		// Setting this ends IsReady's polling.
		mIsReady = true;
	}

	private void State_SCommingMeteo()
	{
		if (mMeteoMagSpeed < 10f)
		{
			mMeteoMagSpeed = 10f;
		}
		if (mEarthSpeed > -5f)
		{
			mEarthSpeed = -10f;
		}
		// After an initial 1.5 seconds, the shake flips sign every 1/30 second with an amplitude
		// growing by 0.15: starting from 0, x goes -0.1, 0.25, -0.4, 0.55 and so on.
		mSBureTime -= Time.deltaTime;
		if (mSBureTime < 0f)
		{
			if (mBureVector.x < 0f)
			{
				mBureVector.x = mBureMag;
			}
			else
			{
				mBureVector.x = 0f - mBureMag;
			}
			mBureMag += 0.15f;
			mSBureTime = 1f / 30f;
		}
		// After 3.2 seconds on the state timer, starts a half-second fade to opaque white; its end
		// callback FadeEndZeroToOne moves the steps on to the second scene.
		if (mState.Timer > 3.2f && beforeImpact)
		{
			Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0.1f));
			Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), 0.5f, FadeEndZeroToOne);
			beforeImpact = false;
		}
	}

	private void State_SEarthComming_Init()
	{
		mScaleSpeed = 0f;
		mScaleAccel = 0f;
		mMeteoMagSpeed = 1f;
		mEarthAccel = 2f;
	}

	private void State_SEarthComming()
	{
	}

	private void SanadaMain()
	{
		// Moves the large meteor along mMeteoDirVec at mMeteoMagSpeed. Once y passes -384 it is
		// pinned there and its scale stops changing. Trace: speed 250 falling by 80 per second
		// reaches the floor of 10 after 3 seconds, having covered about (250 + 10) / 2 * 3 = 390
		// units.
		if (!(mChangeNewVersionType != "SCommnigMeteo"))
		{
			if (!endMeteoMove)
			{
				mNewMeteoPosition += mMeteoMagSpeed * mMeteoDirVec * Time.deltaTime;
				mMeteoMagSpeed += mMeteoAccel * Time.deltaTime;
				if (mNewMeteoPosition.y > -384f)
				{
					mNewMeteoPosition.y = -384f;
					endMeteoMove = true;
					mScaleSpeed = 0f;
					mScaleAccel = 0f;
				}
			}
			// Speeds are updated here but applied to scale and to the earth in SanadaDraw.
			mScaleSpeed += mScaleAccel * Time.deltaTime;
			mEarthSpeed += mEarthAccel * Time.deltaTime;
		}
	}

	private void SanadaDraw()
	{
		if (!(mChangeNewVersionType != "SCommnigMeteo"))
		{
			// The earth offsets computed here are pushed to the planet texture by S_FuncMain after
			// this step returns.
			mMeteoScale += mScaleSpeed * Time.deltaTime;
			MeteoSprite.transform.position = CalcCamera.ScreenToGlobal(mNewMeteoPosition + rect.center + mBureVector, meteoOffset);
			MeteoSprite.transform.localScale = new Vector3(mMeteoScale, mMeteoScale, 1f);
			mEarthOfs.y += mEarthSpeed * Time.deltaTime;
			mEarthOfsX = mEarthOfs.x + mBureVector.x + rect.center.x;
			mEarthOfsY = mEarthOfs.y + mBureVector.y + rect.center.y;
		}
	}

	/// <summary>
	/// Stays the current step until FadeEndZeroToOne advances phase; the fade callback, not this
	/// method, ends the first scene.
	/// </summary>
	private RETPRC prc_sceneBefore0()
	{
		mCharaTimer += Time.deltaTime;
		// Character aura effects appear 0.6 seconds into the step; BtlFeat10_AuraEntry creates
		// them only once.
		if (mCharaTimer > cCharaCommingTime)
		{
			BtlFeat10_AuraEntry();
		}
		SanadaMain();
		// Order matters: SanadaMain moves the meteor, the state may clamp speeds or start the
		// flash, then SanadaDraw applies the results to the sprites.
		mState.Update();
		SanadaDraw();
		OtherState_CosmoUpdate();
		return RETPRC.CONTINUE;
	}

	private void StateInit()
	{
		// Requires pmap from ScreenEntry(0): index 1 becomes the earth texture and index 0 the
		// cosmos texture.
		mEarthTexture = pmap[1].texture;
		mEarthTexture.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_CENTER);
		mCosmoTexture = pmap[0].texture;
		mCosmoTexture.localScale = new Vector3(3f, 3f, 1f);
		mCosmoTexture.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_RIGHT);
		mNewMeteoPosition = new Vector2(412f, -484f);
		MeteoSprite.transform.position = CalcCamera.ScreenToGlobal(mNewMeteoPosition + rect.center, meteoOffset);
		MeteoSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_RIGHT);
		MeteoSprite.Hide(false);
		mMeteoAccel = 0f;
		mEarthSpeed = 0f;
		mEarthAccel = 0f;
	}

	private void State_WaitFade_Init()
	{
		StateInit();
		mEarthOfsX = rect.center.x;
		mEarthOfsY = rect.yMax;
		mCosmoOfsX = rect.center.x + 512f;
		mCosmoOfsY = rect.center.y - 384f;
		MeteoSprite.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
		mMeteoScale = 0.3f;
		// 1.7453294 is cMeteoDirection (100 degrees) in radians, so the unit direction is about
		// (-0.17, 0.98); the 45 magnitude cancels when normalized.
		mMeteoSpeed = new Vector2(Mathf.Cos(1.7453294f), Mathf.Sin(1.7453294f)) * cMeteoMoveSpeed;
		mMeteoDirVec = mMeteoSpeed / mMeteoSpeed.magnitude;
		mCosmoMovePoint = cCosmoMovePoint;
	}

	private void OtherState_CosmoUpdate()
	{
		// During WaitFade, mCosmoMovePoint is -50, so the cosmos offset moves +50 in x and -50 in
		// y per second; the SCommnigMeteo init sets it to 0.1, almost stopping it.
		mCosmoOfsX -= mCosmoMovePoint * Time.deltaTime;
		mCosmoOfsY += mCosmoMovePoint * Time.deltaTime;
	}

	private void State_WaitFade()
	{
		if (mState.Timer > cWaitFadeTime)
		{
			mState.SetState(mChangeNewVersionType);
		}
	}

	private RETPRC prc_sceneBefore0_i()
	{
		// Enters WaitFade, which needs pmap from prc_scene0_i; CONTINUE makes prc_sceneBefore0
		// start on the next call.
		mState.SetState("WaitFade");
		mCharaTimer = 0f;
		prc_Next();
		return RETPRC.CONTINUE;
	}

	private void State_Idle()
	{
	}

	private void StateEnd()
	{
		mEarthTexture = null;
		mEarthTexture.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER);
	}

	private void State_CommingMeteo_Init()
	{
	}

	private void State_CommingMeteo()
	{
		// Grows the meteor by 0.7 per second and pins y to -384 once it passes -394; at full scale
		// it requests the "MeteoWait" state.
		mMeteoScale += cMeteoScaleSpeed * Time.deltaTime;
		mNewMeteoPosition += mMeteoSpeed * Time.deltaTime;
		if (mNewMeteoPosition.y > -394f)
		{
			mNewMeteoPosition = new Vector2(mNewMeteoPosition.x, -384f);
		}
		MeteoSprite.transform.position = CalcCamera.ScreenToGlobal(mNewMeteoPosition + rect.center, meteoOffset);
		if (mMeteoScale > 1f)
		{
			mMeteoScale = 1f;
			MeteoSprite.transform.localScale = new Vector3(mMeteoScale, mMeteoScale, 1f);
			mState.SetState("MeteoWait");
		}
		MeteoSprite.transform.localScale = new Vector3(mMeteoScale, mMeteoScale, 1f);
	}

	private void State_WaitMeteo_Init()
	{
	}

	private void State_WaitMeteo()
	{
		mNewMeteoPosition += mMeteoSpeed * Time.deltaTime;
		// mCosmoMovePoint rises toward 0 by 23.5 per second and is capped at 0, slowing the cosmos
		// drift to a stop.
		mCosmoMovePoint += cCosmoMoveAccel * Time.deltaTime;
		if (mCosmoMovePoint > 0f)
		{
			mCosmoMovePoint = 0f;
		}
		if (mNewMeteoPosition.y > -394f)
		{
			mNewMeteoPosition = new Vector2(mNewMeteoPosition.x, -384f);
			mState.SetState("ComeEarth");
		}
		else
		{
			MeteoSprite.transform.position = CalcCamera.ScreenToGlobal(mNewMeteoPosition + rect.center, meteoOffset);
		}
		mEarthOfsY += cEarthMoveSpeed * Time.deltaTime;
	}

	private void State_ComeEarth_Init()
	{
		beforeImpact = true;
	}

	private void State_ComeEarth()
	{
		mCosmoMovePoint += cCosmoHighAccel * Time.deltaTime;
		if (mCosmoMovePoint > 0f)
		{
			mCosmoMovePoint = 0f;
		}
		mEarthOfsY -= 200f * Time.deltaTime;
		// Starts the flash once the earth offset passes the rect center; beforeImpact keeps it to
		// one start.
		if (mEarthOfsY < rect.center.y && beforeImpact)
		{
			Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0.1f));
			Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), zeroToOneFadeTime, FadeEndZeroToOne);
			beforeImpact = false;
		}
	}

	private void State_GoImplact_Init()
	{
	}

	public void FadeEndZeroToOne()
	{
		// Advances from prc_sceneBefore0 to prc_scene1_i, then unregisters itself so later fades
		// do not call it. It finishes by fading the white overlay back to clear over
		// zeroToOneFadeTime.
		prc_Next();
		Global.CameraFade.RemoveFadeEndFunction(FadeEndZeroToOne);
		Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 1f));
		Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), 0.6666667f);
	}

	private void S_EntryAnm(int frame)
	{
		// vecIndex indexes the 22-entry velocity table and slot the 15-slot sprite pool, so after 15
		// spawns slots are reused and the direction for a slot keeps cycling through the table.
		int vecIndex = next_anm_regist % 22;
		int slot = next_anm_regist % NUM_METEO;
		// frame is EXP_TIME - cnt, so spawns happen at frames 0, 5, 10 and so on, and
		// next_anm_regist advances only on those.
		if (frame % 5 != 0)
		{
			return;
		}
		bActSpr = true;
		// Reusing a slot destroys the sprite previously in it.
		if (spr_meteo[slot].bAlive)
		{
			spr_meteo[slot].anm.Hide(true);
			spr_meteo[slot].anm.Delete();
			Object.Destroy(spr_meteo[slot].anm.gameObject);
		}
		spr_meteo[slot].bAlive = true;
		spr_meteo[slot].typ = vec_tbl[slot].t2_type;
		spr_meteo[slot].anm = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/12"), Vector3.zero, Quaternion.identity);
		spr_meteo[slot].anm.CalcCamera = CalcCamera.GetCamera;
		spr_meteo[slot].anm.Hide(false);
		spr_meteo[slot].anm.PlayAnim((int)spr_meteo[slot].typ);
		spr_meteo[slot].offsetZ = 30.1f;
		// The spawn point is randomised within 10/256 of the width around the center, and within
		// 5/192 of the height around 54/192 of the height past yMin.
		float spawnY = rect.yMin + 54f * rect.height / 192f;
		spr_meteo[slot].posX = Random.Range(rect.center.x - 10f * rect.width / 256f, rect.center.x + 10f * rect.width / 256f);
		spr_meteo[slot].posY = Random.Range(spawnY + 5f * rect.height / 192f, spawnY - 5f * rect.height / 192f);
		spr_meteo[slot].vecX = vec_tbl[vecIndex].t0_x * 3f;
		spr_meteo[slot].vecY = vec_tbl[vecIndex].t1_y * 3f;
		// angle is in turns, and slot * 2000 is a whole number, so each sprite starts at 0 degrees
		// mod 360.
		spr_meteo[slot].angle = (float)slot * 2000f;
		spr_meteo[slot].angle_dlt = vec_tbl[vecIndex].t3_scale_dlt;
		spr_meteo[slot].scale = 0.1f;
		// With t3 0.02, scale grows 0.03 per prc_scene1 call from 0.1, reaching the cap of 1 after
		// 30 calls; angle_dlt 0.02 turns is 7.2 degrees per call.
		spr_meteo[slot].scale_dlt = vec_tbl[vecIndex].t3_scale_dlt * 1.5f;
		next_anm_regist++;
	}

	private RETPRC prc_scene1_i()
	{
		// Hides the large meteor and swaps in the single scene-1 background, which S_FuncMain then
		// positions from mCosmoOfsX/Y.
		MeteoSprite.Hide(true);
		ScreenEntry(1);
		cnt = 130;
		RG_BG3_ofsX = rect.center.x;
		RG_BG3_ofsY = rect.center.y;
		mCosmoOfsX = rect.center.x;
		mCosmoOfsY = rect.center.y;
		wkU16a = 0;
		wkU16d = 0;
		wkU16c = 0;
		wkU16d = 0;
		cnt = EXP_TIME;
		next_anm_regist = 0;
		// Splash effects start updating from here via splashUpdate.
		splashStart = true;
		SoundManager.PlaySE(SoundManager.eSELabel.SE_joshua_SP_Lv3_02);
		prc_Next();
		return RETPRC.CONTINUE;
	}

	private RETPRC prc_scene1()
	{
		// Grows every pool slot, including ones not yet spawned; only alive slots are drawn.
		for (int i = 0; i < NUM_METEO; i++)
		{
			spr_meteo[i].scale += spr_meteo[i].scale_dlt;
			if (spr_meteo[i].scale > 1f)
			{
				spr_meteo[i].scale = 1f;
			}
		}
		// The shake is a random walk of the background center. With wkU16c 0, each call adds -25
		// to +5 (integer Random.Range excludes the max), so the offset drifts negative and is
		// clamped at center - 8. The flag then flips to 1, so each call adds +6 to +24 until the
		// offset is clamped at center + 8.
		if (wkU16e == 0)
		{
			wkU16e = 0;
			if (wkU16c == 1)
			{
				RG_BG3_ofsX += (float)Random.Range(BURE_DLT_MIN, BURE_DLT_MAX);
			}
			else
			{
				RG_BG3_ofsX += (float)Random.Range(-25, 6);
			}
			if (RG_BG3_ofsX < rect.center.x - BURE_LIMIT)
			{
				RG_BG3_ofsX = rect.center.x - BURE_LIMIT;
				wkU16c++;
				wkU16c &= 1;
			}
			else if (RG_BG3_ofsX > rect.center.x + BURE_LIMIT)
			{
				RG_BG3_ofsX = rect.center.x + BURE_LIMIT;
				wkU16c++;
				wkU16c &= 1;
			}
			if (wkU16d == 1)
			{
				RG_BG3_ofsY += (float)Random.Range(BURE_DLT_MIN, BURE_DLT_MAX);
			}
			else
			{
				RG_BG3_ofsY += (float)Random.Range(-25, 6);
			}
			if (RG_BG3_ofsY < rect.center.y - BURE_LIMIT)
			{
				RG_BG3_ofsY = rect.center.y - BURE_LIMIT;
				wkU16d++;
				wkU16d &= 1;
			}
			else if (RG_BG3_ofsY > rect.center.y + BURE_LIMIT)
			{
				RG_BG3_ofsY = rect.center.y + BURE_LIMIT;
				wkU16d++;
				wkU16d &= 1;
			}
		}
		else
		{
			wkU16e--;
		}
		mCosmoOfsX = RG_BG3_ofsX;
		mCosmoOfsY = RG_BG3_ofsY;
		// Frame number for spawning counts up from 0 to 180 as cnt counts down.
		S_EntryAnm(EXP_TIME - cnt);
		// From here UpDate returns false, 50 calls before this step finishes; the steps still run
		// if UpDate keeps being called.
		if (cnt == 50)
		{
			isEnd = true;
		}
		if (cnt == 0)
		{
			prc_Next();
		}
		else
		{
			cnt--;
		}
		return RETPRC.CONTINUE;
	}

	private void S_Clean()
	{
		// Releases all background textures and every live small meteor; clearing bActSpr and
		// bAlive makes a repeated call skip them.
		ScreenEntry(100);
		if (bActSpr)
		{
			bActSpr = false;
			for (int i = 0; i < NUM_METEO; i++)
			{
				if (spr_meteo[i].bAlive)
				{
					spr_meteo[i].bAlive = false;
					spr_meteo[i].anm.Hide(true);
					spr_meteo[i].anm.Delete();
					Object.Destroy(spr_meteo[i].anm.gameObject);
				}
			}
		}
	}

	private RETPRC prc_Clean()
	{
		prc_Next();
		return RETPRC.CONTINUE;
	}

	private RETPRC prc_wait10frame_i()
	{
		wkU16a = 10;
		prc_Next();
		return RETPRC.RETRY;
	}

	private RETPRC prc_wait30frame_i()
	{
		// RETRY makes prc_wait run in the same call; starting from 30, it counts down for 30 calls
		// and advances on the 31st.
		wkU16a = 30;
		prc_Next();
		return RETPRC.RETRY;
	}

	private RETPRC prc_wait60frame_i()
	{
		wkU16a = 60;
		prc_Next();
		return RETPRC.RETRY;
	}

	private RETPRC prc_wait()
	{
		if (wkU16a == 0)
		{
			prc_Next();
		}
		else
		{
			wkU16a--;
		}
		return RETPRC.CONTINUE;
	}

	private void S_FadeOut()
	{
	}

	private void S_FadeOutQuick()
	{
	}

	private void S_FadeOutSlow()
	{
	}

	private RETPRC prc_FadeOutQuick()
	{
		S_FadeOutQuick();
		prc_Next();
		return RETPRC.CONTINUE;
	}

	private void S_Init()
	{
		SETPRCSET(prcset_BtlFeat12);
	}

	private RETPRC prc_Reset()
	{
		S_Init();
		return RETPRC.CONTINUE;
	}

	private bool S_FuncMain()
	{
		// Runs the current step, repeating while it returns RETRY, then moves live small meteors
		// and pushes the offsets to pmap. On END or past the table end it returns false and skips
		// those updates.
		if (phase >= prctbl.Length)
		{
			return false;
		}
		RETPRC rETPRC;
		do
		{
			rETPRC = prctbl[phase]();
		}
		while (rETPRC == RETPRC.RETRY);
		if (rETPRC == RETPRC.END)
		{
			return false;
		}
		if (bActSpr)
		{
			// i < next_anm_regist skips slots not yet spawned until the pool has filled.
			for (int i = 0; i < NUM_METEO && i < next_anm_regist; i++)
			{
				if (spr_meteo[i].bAlive)
				{
					spr_meteo[i].posX += spr_meteo[i].vecX * 1.5f;
					spr_meteo[i].posY += spr_meteo[i].vecY * 1.5f;
					spr_meteo[i].angle += spr_meteo[i].angle_dlt;
				}
			}
		}
		if (pmap != null && pmap.Length > 0)
		{
			// pmap[0] follows the cosmos offsets and pmap[1] the earth offsets.
			ScrMgr_SetOfs(pmap[0], pmap[0].texture, mCosmoOfsX, mCosmoOfsY);
			if (pmap.Length > 1)
			{
				ScrMgr_SetOfs(pmap[1], pmap[1].texture, mEarthOfsX, mEarthOfsY);
			}
		}
		return true;
	}

	private bool S_FuncDraw()
	{
		if (bActSpr)
		{
			for (int i = 0; i < NUM_METEO && i < next_anm_regist; i++)
			{
				if (!spr_meteo[i].bAlive)
				{
					continue;
				}
				float x = spr_meteo[i].posX;
				float y = spr_meteo[i].posY;
				// Sprites at or beyond rect.yMax are drawn at y - rect.yMax; the else-if condition
				// holds for any such y.
				if (y < rect.yMax)
				{
					spr_meteo[i].anm.transform.position = CalcCamera.ScreenToGlobal(new Vector2(x, y), spr_meteo[i].offsetZ);
					spr_meteo[i].anm.transform.localScale = new Vector3(spr_meteo[i].scale, spr_meteo[i].scale, 1f);
					spr_meteo[i].anm.transform.eulerAngles = new Vector3(0f, 0f, spr_meteo[i].angle * 360f);
					spr_meteo[i].anm.Hide(false);
				}
				else if (y > rect.yMax - 30f * rect.height / 256f)
				{
					spr_meteo[i].anm.transform.position = CalcCamera.ScreenToGlobal(new Vector2(x, y - rect.yMax), spr_meteo[i].offsetZ);
					spr_meteo[i].anm.transform.localScale = new Vector3(spr_meteo[i].scale, spr_meteo[i].scale, 1f);
					spr_meteo[i].anm.transform.eulerAngles = new Vector3(0f, 0f, spr_meteo[i].angle * 360f);
					spr_meteo[i].anm.Hide(false);
				}
			}
		}
		return true;
	}

	private RETPRC prc_End()
	{
		return RETPRC.END;
	}

	private bool S_FuncInit()
	{
		// Step order: scene-0 setup, the first-scene state machine (left through the fade
		// callback), scene-1 setup, shake with spawning, a 30-call wait, then END. Steps that
		// return RETRY or wait on the fade callback depend on this order.
		prcset_BtlFeat12 = new BTLFEAT_PROC[10]
		{
			prc_scene0_i,
			prc_sceneBefore0_i,
			prc_sceneBefore0,
			prc_scene1_i,
			prc_scene1,
			prc_wait30frame_i,
			prc_wait,
			prc_Clean,
			prc_NRM_ResReg,
			prc_End
		};
		S_Init();
		return true;
	}

	private void BtlFeat10_AuraEntry()
	{
		// auraStart also turns on auraUpdate.
		if (!auraStart)
		{
			NekuSprite = new SPEffFloatChara(false, 3);
			JoshuaSprite = new SPEffFloatChara(true, 3);
			KiraSprite = new SPEffKiraSprite(NekuSprite, 3, false);
			auraStart = true;
		}
	}

	private void auraUpdate()
	{
		if (auraStart)
		{
			NekuSprite.update();
			JoshuaSprite.update();
			KiraSprite.Update();
		}
	}

	private void splashUpdate()
	{
		if (splashStart)
		{
			mRndSplash.update();
			mBGSplash.update();
		}
	}

	private void ScrMgr_SetOfs(LOAD_CGX map, SPBTexture texture, float ofsX, float ofsY)
	{
		// map is a copy of the pmap entry made at call time; its isDead value decides whether the
		// texture is moved.
		if (!map.isDead)
		{
			texture.ScreenPosition = new Vector2(ofsX, ofsY);
		}
	}

	public bool UpDate()
	{
		if (init)
		{
			// The table is built on the first call, which may come from IsReady.
			S_FuncInit();
			init = false;
		}
		S_FuncMain();
		S_FuncDraw();
		auraUpdate();
		splashUpdate();
		// S_FuncMain's result is ignored; only isEnd ends the effect for the caller.
		return !isEnd;
	}

	public void Destroy()
	{
		// Backgrounds and small meteors go first, then the large meteor and the effects. The null
		// checks cover parts not yet created, such as the aura sprites before 0.6 seconds.
		S_Clean();
		if (MeteoSprite != null)
		{
			MeteoSprite.Hide(false);
			MeteoSprite.Delete();
			Object.Destroy(MeteoSprite.gameObject);
			MeteoSprite = null;
		}
		if (NekuSprite != null)
		{
			NekuSprite.Destroy();
			NekuSprite = null;
		}
		if (JoshuaSprite != null)
		{
			JoshuaSprite.Destroy();
			JoshuaSprite = null;
		}
		mBGSplash.Destroy();
		mRndSplash.Destroy();
		if (KiraSprite != null)
		{
			KiraSprite.Destroy();
			KiraSprite = null;
		}
	}

	public bool IsReady()
	{
		// Each call while not ready advances the effect by one UpDate, so polling also plays it.
		// It becomes ready when the SCommnigMeteo state initialises, about 0.1 seconds after
		// WaitFade begins.
		if (!mIsReady)
		{
			UpDate();
		}
		return mIsReady;
	}
}
