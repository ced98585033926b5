/*
 * Plays a multi-stage boss death cutscene in battle: a white flash, an expanding ring, the boss
 * sprite dissolving through a noise shader, rotating lights, a widening noise band, scrolling
 * mottled backgrounds, and a fade to black before cleanup. BossExp1_Init or one of its wrappers
 * builds one or two EntryBoss records and sets mEnemy. BossExp1_proc is then polled every frame;
 * it attaches the fiber once cut-ins are not forbidden and returns mIsActive. Once booted, the
 * fiber runs three pipelines: main turns the lights and updates the private fade, proc runs the
 * current stage, and draw places the boss and light sprites. Stages hand off through S_SetProc in
 * the order FlashIn, Ring, Pain, Light, Line, Mottle, FlashOut, and share Phase, PhaseTimer and
 * mLimit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace mm {

public class BossDeadEffect : Fiber {
	private const float cColorTextureOffsetZ = 20.0f;
	private const float cBlackTextureOffsetZ = 97.0f;
	private const int cLightMax = 6;
	private const int PIPELINE_MAIN = 0;
	private const int PIPELINE_PROC = 1;
	private const int PIPELINE_DRAW = 2;
	private const int cBossEnryMax = 2;
	private const int cRingAnimID = 5;
	private const int cLineAnimHID = 1;
	private const int cLineAnimWID = 2;
	private const float cNoiseOffsetZ = 18.0f;
	private const float cBlackBackGroundOffsetZ = 17.3f;
	private const int cInitAnimationMax = 5;
	/// <summary>
	/// Static flag set by the constructor and cleared in DeastroyAll, so IsActiveBossDeadEffect
	/// reports whether any instance is between those two points.
	/// </summary>
	private static bool isActiveBossDeadEffect = false;
	/// <summary>
	/// Chooses the two-sprite flow. S_ProcRing and S_ProcPain then show mEntryBosses[0] and [1] by
	/// index instead of showing every entry at once.
	/// </summary>
	private bool mHasAnimation = false;
	private int mMonsterParamID1;
	private int mMonsterParamID2;
	/// <summary>
	/// Created with room for two entries, then replaced in BossExp1_Init by a compacted array that
	/// holds only the non-null entries (one or two).
	/// </summary>
	private EntryBoss[] mEntryBosses;
	private BossExp1Arg mArgs = new BossExp1Arg();
	private BattleMonster mEnemy = null;
	private SPBSimpleTexture mWhiteTexture;
	private SPBSimpleTexture mBlackTexture;
	AnimSprite mRingSprite;
	AnimSprite mLineSpriteN;
	AnimSprite mLineSpriteW;
	private SPUIFadeTexture mSPFade;
	private AnimSprite[] mAnimArray;
	/// <summary>
	/// Maps light index 0..5 to the animation id played on mAnimArray[index]. Lights 1 and 2 share
	/// animation 1.
	/// </summary>
	private int[] S_anmTableLightUg = new int[] { 0, 1, 1, 2, 3, 4 };
	private NoiseTexture mNoiseLineTexture;
	private NoiseTexture mNoiseMottleATexture;
	private NoiseTexture mNoiseMottleBTexture;
	private Handle mStateHandle = Handle.INVALID;
	/// <summary>
	/// Phase selects the switch case inside the current stage. PhaseTimer counts seconds within it.
	/// S_SetProc resets both, and many cases use PhaseTimer == 0 to detect their first frame.
	/// </summary>
	private int Phase;
	private float PhaseTimer;
	private float counter;

	public enum UnityAnimId {
		Line1 = 0,
		Line2 = Line1 + 1,
		Line3 = Line1 + 2,
		Line4 = Line1 + 3,
		Line5 = Line1 + 4,
		Circle = Line1 + 5,
	}

	public enum eDeadDirectionType {
		HIT_DIR,
		SELF,
	}
	
	private int mCount = 0;
	private float mLimit;
	private float mScale;
	private int mLightId = 0;
	/// <summary>
	/// One entry per light, indexed like mAnimArray 0..5. angle is a per-frame turn in units where
	/// 65535 is a full circle. offsetPosition is added to the camera draw-rect centre. scaleLight
	/// starts at 0 and is eased up in S_ProcLight.
	/// </summary>
	public LightDat[] LIGHT_DAT = new LightDat[] {
		new LightDat(52,0,new Vector2(0,0)),
		new LightDat(52,-32,new Vector2(20,-20)),
		new LightDat(52,128,new Vector2(0,-30)),
		new LightDat(84,0,new Vector2(0,0)),
		new LightDat(76,0,new Vector2(0,0)),
		new LightDat(72,0,new Vector2(0,0)),
	};


	private bool mIsActive = false;
	private Rect mRect;
	/// <summary>
	/// Heights, in a 0..96 range, of the two bands grown in S_ProcLine. Index 1 drives the noise
	/// line texture and index 0 drives the white texture. mWndA holds each band's per-frame growth
	/// step.
	/// </summary>
	private float[] mWndH;
	private float[] mWndA;
	/// <summary>
	/// Scroll distance eased toward 2560, recomputed from elapsed time on every S_ScrollMottle
	/// call.
	/// </summary>
	private float mMottleY;
	private bool[] mIsLiveUgAnm;
	private PackedSprite mSeedSprite;
	private List<PackedSprite> mBufferSprites;
	private List<PackedSprite> mRentSprite;
	private PackedSprite[] mCirclesSprite;
	private float mMaxWidth;
	private float mMaxHeight;
	private float mLineEndPhaseTimer;
	private NoiseSprite mNoiseSprite;
	public static bool IsActiveBossDeadEffect { get { return isActiveBossDeadEffect; } }

	/// <summary>
	/// Builds all visuals up front, hidden or idle. The white texture sits at z 17.3 and the black
	/// one at z 20. One Btl_BossExp sprite is loaded and cloned to fill the seven mAnimArray slots
	/// (ANM_ID_MAX is 7). The three noise textures attach themselves to the fiber manager on
	/// construction.
	/// </summary>
	public BossDeadEffect() : base() {
		mSPFade = new SPUIFadeTexture(1.0f);
		isActiveBossDeadEffect = true;
		mWhiteTexture = new SPBSimpleTexture("Mobile.Particles.AlphaBlended", Color.white, cBlackBackGroundOffsetZ);
		mBlackTexture = new SPBSimpleTexture("Mobile.Particles.AlphaBlended", Color.black, cColorTextureOffsetZ);
		mBlackTexture.ChangeColor(new Color(0,0,0,1));
		AnimMake();
		mEntryBosses = new EntryBoss[cBossEnryMax];
		mWndA = new float[cBossEnryMax];
		mWndH = new float[cBossEnryMax];
		mAnimArray = new AnimSprite[(int)ANM_ID.ANM_ID_MAX];
		// Slot 0 is instantiated from the loaded prefab. The loop below clones slot 0's sprite for
		// the remaining slots, so slot 0 must be filled first.
		mAnimArray[0] = new AnimSprite(PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/Touch/Btl_BossExp"),Vector3.zero,Quaternion.identity));
		mAnimArray[0].Sprite.CalcCamera = CalcCamera.GetCamera;
		for (int ii = 1;ii < mAnimArray.Length;ii++){
			mAnimArray[ii] = new AnimSprite(PackedSprite.Instantiate(mAnimArray[0].Sprite));
			mAnimArray[ii].Sprite.CalcCamera = CalcCamera.GetCamera;
		}

		mIsActive = false;
		mNoiseLineTexture = new NoiseTexture(NoiseTexture.type.BackLine);
		mNoiseMottleATexture = new NoiseTexture(NoiseTexture.type.BackMottleA);
		mNoiseMottleBTexture = new NoiseTexture(NoiseTexture.type.BackMottleB);
	}
	
	/// <summary>
	/// S_FuncInit must run before the main and draw pipelines are set, so the proc pipeline already
	/// holds S_ProcFlashIn with Phase and the timers at zero.
	/// </summary>
	protected override void boot() {
		S_FuncInit();
		this.Next(PIPELINE_MAIN,S_FuncMain);
		this.Next(PIPELINE_DRAW,S_FuncDraw);
	}

	private void S_FuncInit() {
		S_SetProc(S_ProcFlashIn);
	}

	/// <summary>
	/// Runs every frame on the main pipeline. It does nothing once mIsActive is false, which
	/// S_ProcFlashOut sets before cleanup.
	/// </summary>
	private void S_FuncMain() {
		if (mIsActive) {
			S_MainLight();
			if (mSPFade != null) {
				mSPFade.update();
			}
		}
	}

	/// <summary>
	/// Each frame, aims the battle camera at its screen position shifted up by AimOffsetY, then
	/// places the boss and light sprites relative to the camera draw rect.
	/// </summary>
	private void S_FuncDraw() {
		if (mIsActive) {
			BattleCamera battleCamera = BattleCamera.GetBattleCamera;
			battleCamera.AimCamera(new Vector2(battleCamera.ScreenPosition.x, 
			                                   battleCamera.ScreenPosition.y - battleCamera.AimOffsetY));
			S_DrawBoss();
			S_DrawLight();
		}
	}

	private void S_DrawBoss() {
		// The loop stops at the first null entry. After BossExp1_Init compacts the array there are
		// none, but before Init both slots are null and nothing is drawn.
		foreach(EntryBoss entryBoss in mEntryBosses) {
			if (entryBoss == null) return;
			if (entryBoss.mIsLiveBoss && entryBoss.mIsDisplay) {
				NoiseSprite noiseSprite = entryBoss.mNoiseSprite;
				// Places the sprite at the camera draw-rect centre plus the boss's screen offset,
				// at z 18.01, just behind cNoiseOffsetZ.
				noiseSprite.Position = CalcCamera.ScreenToGlobal(entryBoss.mScreenPosition + BattleCamera.GetBattleCamera.CameraDrawRect.center,cNoiseOffsetZ+0.01f);
				noiseSprite.Hide(false);
			} else {
				entryBoss.mNoiseSprite.Hide(true);
			}
		}
	}

	/// <summary>
	/// Every stage transition goes through here. The reset makes the new stage start at case 0 with
	/// PhaseTimer 0, which the first-frame checks in each stage depend on.
	/// </summary>
	private void S_SetProc(Action pvProc) {
		Next (PIPELINE_PROC,pvProc);
		Phase = 0;
		PhaseTimer = 0;
		counter = 0;
	}

	private void S_ProcFinish() {
		
	}

	/// <summary>
	/// Case 0 turns the screen opaque white and disables the field and the sandstorm. Case 1 waits
	/// until no sandstorm is active, then pauses the manager's boss effects, re-allows the
	/// sandstorm, and switches badges and obstacles to their special display.
	/// </summary>
	private void S_ProcFlashIn() {
		switch(Phase) {
		case 0:
			Global.CameraFade.SetScreenOverlayColor(new Color(1f,1f,1f,1f));
			BattleManager battleManager = BattleManager.GetBattleManager;
			battleManager.SetFlag(BattleManager.eFlag.DISABLE_FIELD);
			battleManager.SetFlag(BattleManager.eFlag.DISABLE_SANDSTORM);
			Phase++;
			break;
		case 1:
			if (!(BattleManager.GetBattleManager.IsFlag(BattleManager.eFlag.ACTIVE_SANDSTORM))) {
				BattleManager.GetBattleManager.SetManagerBossEffectStop(true);
				BattleManager.GetBattleManager.DeleteFlag(BattleManager.eFlag.DISABLE_SANDSTORM);
				this.displayHandle(true);
				// mEnemy is assigned only in BossExp1_Init, so Init must have run before this
				// phase.
				if( mEnemy.MonsterId == EMonster.Boss02_03_a ){
					SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_konishi_n_btl_other01);
				}
				Phase++;
			} else {
				counter += Time.deltaTime;
			}
			break;
		case 2:
			S_SetProc(S_ProcRing);
			break;
		}
	}

	/// <summary>
	/// Sets all badges and obstacles into or out of special mode. DeastroyAll calls it with false
	/// to undo the true set here.
	/// </summary>
	private void displayHandle(bool inIsSpecial) {
		foreach (BattleBadge badge in BattleManager.GetBattleManager.BadgeList) {
			badge.SetSpecial (inIsSpecial);
		}
		foreach (BattleObject obstacle in BattleManager.GetBattleManager.ObstacleList) {
			obstacle.SpecialObject (inIsSpecial);
		}
	}

	private void AnimMake() {}

	/// <summary>
	/// Case 0 shows the black background, shows the boss (index 0 only in the animation flow),
	/// plays a dying sound chosen by monster id, and fades the white overlay out over 16/30 s. Case
	/// 2 grows the ring for 15/60 s, case 3 holds for 12/60 s, then Pain starts.
	/// </summary>
	private void S_ProcRing() {
		switch( Phase ) {
		case 0:
			S_EntryBG(BG_ID.BG_ID_B);
			if (mHasAnimation) {
				S_EntryBoss(0);
			} else { 
				S_EntryBoss();
			}
			if( mEnemy.MonsterId == EMonster.Boss00Lrg_b || mEnemy.MonsterId == EMonster.Boss00Lrg_a ){
				SoundManager.PlaySE(SoundManager.eSELabel.SE_lbat_dyingfx01);
			}else{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_boss_dyingfx01);
			}
			Global.CameraFade.StartFade(new Color(1,1,1,0), 16.0f/30);
			Phase++;
			break;
		case 1:
			if(!Global.CameraFade.IsFade()) {
				mScale = 1;
				PhaseTimer = 0;
				mCount = 0;
				Phase++;
			}else {
				PhaseTimer += Time.deltaTime;
				mCount ++;
			}
			break;
		case 2:
			if (PhaseTimer == 0) {
				mLimit = 15f/60;
				S_EntryAnm(ANM_ID.ANM_ID_RING,UnityAnimId.Circle);
			}
			// The remaining frames act as the easing count. At the first frame, frames = 15,
			// SMOOTH_cnt2 divides by 7.5, and the scale goes from 1 to 1 + 3.6/7.5 = 1.48. As the
			// frames shrink, the steps grow until the divisor clamps at 1.
			mScale = EventUtility.SMOOTH_cnt2(mScale, 4.6f, (int)((mLimit - PhaseTimer) * 60));
			mAnimArray[(int)ANM_ID.ANM_ID_RING].transform.localScale = new Vector3(mScale,mScale,1);

			if (PhaseTimer >= mLimit) {
				S_LeaveAnm(ANM_ID.ANM_ID_RING);
				PhaseTimer = 0;
				mCount = 0;
				Phase++;
			}else {
				mCount ++;
				PhaseTimer += Time.deltaTime;
			}
			break;
		case 3:
			if (PhaseTimer == 0) {
				mLimit = 12f/60;
			}
			if(PhaseTimer >= mLimit) {
				PhaseTimer = 0;
				mCount = 0;
				Phase++;
			} else {
				PhaseTimer += Time.deltaTime;
				mCount ++;
			}
			break;
		case 4:
			S_SetProc(S_ProcPain);
			break;
		}
	}

	/// <summary>
	/// Case 0 shows the boss sprites for 12/60 s. Cases 1–4 make two white flashes: an opaque
	/// overlay held for just over 1/60 s, then faded out over 8/60 s and then 16/60 s. When the
	/// second fade ends, light index 0 is selected and isLightState enables light turning and
	/// drawing.
	/// </summary>
	private void S_ProcPain() {
		switch( Phase ) {
		case 0:
			if(PhaseTimer == 0) {
				if (!mHasAnimation) {
					S_EntryBoss();
				} else {
				    S_EntryBoss(1);
				}
			}
			if (mHasAnimation) {
				// Converts elapsed time to 60 fps frames. With num % 6 < 3 the second sprite shows
				// for frames 0–2 and the first for frames 3–5, so the two alternate every 3 frames
				// and end with the second shown.
				float cnt = PhaseTimer * 60;
				int num = (int)cnt;
				if (num % 6 < 3) {
					mEntryBosses[0].mIsDisplay = false;
					mEntryBosses[1].mIsDisplay = true;
				} else {
					mEntryBosses[0].mIsDisplay = true;
					mEntryBosses[1].mIsDisplay = false;
				}
			}
			if(PhaseTimer > 12.0f / 60) {
				if (mHasAnimation) {
					mEntryBosses[0].mIsDisplay = false;
					mEntryBosses[1].mIsDisplay = true;
				}
				PhaseTimer = 0;
				mCount = 0;
				Phase++;
			} else {
				mCount++;
				PhaseTimer += Time.deltaTime;
			}
			break;
		case 1:
			if (PhaseTimer == 0) {
				Global.CameraFade.SetScreenOverlayColor(new Color(1,1,1,1));
			}
			if(PhaseTimer > 1/60f) {
				Global.CameraFade.StartFade(new Color(1,1,1,0),8.0f/60);
				Phase++;
			} else {
				PhaseTimer += Time.deltaTime;
			}
			break;
		case 2:
			if(!Global.CameraFade.IsFade()){
				Phase++;
				PhaseTimer = 0;
			}
			break;
		case 3:
			if (PhaseTimer == 0) {
				Global.CameraFade.SetScreenOverlayColor(new Color(1,1,1,1));
			}
			if (PhaseTimer > 1/60.0f) {
				Global.CameraFade.StartFade(new Color(1,1,1,0),16.0f/60);
				Phase++;
			} else {
				PhaseTimer += Time.deltaTime;
			}
			break;
		case 4:
			if(!Global.CameraFade.IsFade()) {
				PhaseTimer = 0;
				Phase ++;
				mLightId = 0;
				isLightState = true;
			}
			break;
		case 5:
			S_SetProc(S_ProcLight);
			break;
		}

	}

	/// <summary>
	/// Brings in lights 0 to 5 one after another, each 10/60 s apart. PhaseTimer is reset to 0
	/// after each light, so the first-frame block runs again for the next index. Lights 2 and 4
	/// also start white flashes lasting 20/30 s and 40/27 s.
	/// </summary>
	private void S_ProcLight() {
		switch (Phase) {
		case 0:
			if (PhaseTimer == 0) {
				S_EntryLight(mLightId);
				mLimit = 5/60.0f;
				if (mLightId == 2) {
					Global.CameraFade.SetScreenOverlayColor(new Color(1,1,1,1));
					Global.CameraFade.StartFade(new Color(1,1,1,0.0f),20/30.0f);
				}
				if (mLightId == 4) {
					Global.CameraFade.SetScreenOverlayColor(new Color(1,1,1,1));
					Global.CameraFade.StartFade(new Color(1,1,1,0.0f),40f/27);
				}
			}
			if(PhaseTimer < mLimit) {
				// LightDat is a struct, so the update is written through the array element. The
				// scale eases toward 2.0 for fixed lights and 2.4 for turning ones, using the
				// frames left of 5/60 s.
				LIGHT_DAT[mLightId].scaleLight = EventUtility.SMOOTH_cnt2(LIGHT_DAT[mLightId].scaleLight, 
				                                                          (LIGHT_DAT[mLightId].angle == 0) ? 2.0f : 2.4f,
				                                                          (int)((mLimit - PhaseTimer) * 60));
			}
			if(PhaseTimer >= 10.0f/60) {
				PhaseTimer = 0;
				mLightId++;
				if (mLightId >= cLightMax) {
					Phase ++;
				}
			} else {
				PhaseTimer += Time.deltaTime;
			}
			break;
		case 1:
			S_SetProc(S_ProcLine);
			break;
		}
	}


	/// <summary>
	/// Grows two horizontal bands from zero to full height. Band 1 (noise line texture) starts at
	/// once. Band 0 (white texture) starts 8 frames later (tTime1 = 16/2). When band 0 is full, the
	/// private fade turns opaque white, the lights and white texture are hidden, and after 0.5 s
	/// Mottle starts. PhaseTimer advances on every call at the end, whatever the case.
	/// </summary>
	private void S_ProcLine() {
		float[] Time1 = new float[] {20,16};
		float tTime1 = Time1[1]/2.0f;
		switch(Phase) {
		case 0:
			mWndH[0] = 0.0f;
			mWndH[1] = 0.0f;
			// Steps per frame: 192/20/20 = 0.48 for band 0 and 192/16/16 = 0.75 for band 1.
			mWndA[0] = 192.0f/Time1[0]/Time1[0];
			mWndA[1] = 192.0f/Time1[1]/Time1[1];
			mMottleY = 0.0f;
			mMaxWidth = (CalcCamera.IsNeedIPadScreenProccess()) ? 1024 : 960;
			mMaxHeight = (CalcCamera.IsNeedIPadScreenProccess()) ? 768 : 640;
			Phase++;
			break;
		case 1:
			if(PhaseTimer > 0) {
				mNoiseLineTexture.run();
				Phase++;
			}
			break;
		case 2:
			// The white texture is shown one frame after band 0 starts growing at 8/60 s.
			if (PhaseTimer >= tTime1/60+1/60.0f) {
				mWhiteTexture.Hide(false);
				Phase++;
			}
			break;
		case 3:
			// 8/60 + 20/60 = 28/60 s, the frame when band 0 first reaches its 96 cap (see below).
			if(PhaseTimer > tTime1 / 60 + Time1[0] / 60.0f) {
				mSPFade.SetScreenOverlayColor(new Color(1,1,1,1));
				Phase++;
			}
			break;
		case 4:
			S_LeaveLight();
			mWhiteTexture.Hide(true);
			mLineEndPhaseTimer = 0;
			Phase++;
			break;
		case 5:
			if(mLineEndPhaseTimer == 0) {
				mLimit = 0.5f;
			}
			if(mLineEndPhaseTimer >= mLimit) {
				S_SetProc(S_ProcMottle);
			}
			mLineEndPhaseTimer += Time.deltaTime;
			break;
		}
		// Band 1 height is 0.75 × cnt(cnt+1)/2. At cnt 15 that gives 90, and at cnt 16 it gives
		// 102, capped to 96. Tex = height × 2 / 192, so 96 gives the full mMaxHeight.
		if(PhaseTimer <= Time1[1] / 60) {
			int cnt = (int)(PhaseTimer * 60);
			mWndH[1] = 0.0f;
			for(int ii = 0; ii < cnt + 1;ii++) {
				mWndH[1] += mWndA[1] * ii;
			}
			if(mWndH[1] > 96) {
				mWndH[1] = 96;
			}
			float Tex = (mWndH[1] * 2) / 192;
			if(Tex > 0) {
				mNoiseLineTexture.changeRect(mMaxWidth,mMaxHeight * Tex);
			}
		}
		if(PhaseTimer >= tTime1 / 60) {
			int cnt = (int)(PhaseTimer * 60);
			mWndH[0] = 0.0f;
			// With k = cnt − 8, the sum is 0.48 × k(k+1)/2. At k 19 that gives 91.2, and at k 20
			// it gives 100.8, capped to 96. So band 0 is full at frame 28.
			for(int ii = 8; ii < cnt + 1;ii++) {
				mWndH[0] += mWndA[0] * (ii - tTime1);
			}
			if(mWndH[0] > 96) {
				mWndH[0] = 96;
			}
			float Tex = (mWndH[0] * 2)/192;
			mWhiteTexture.changeRect(mMaxWidth,mMaxHeight * Tex);
		}
		PhaseTimer += Time.deltaTime;
	}

	/// <summary>
	/// Recomputes the scroll from zero for the elapsed frame count num, so the result depends only
	/// on time. Each step moves 2/(185 − num) of the remaining distance toward 2560. At num 0, one
	/// step gives 2560/92.5 ≈ 27.7. From num 183 the divisor clamps to 1 and the value lands on
	/// 2560. Texture A scrolls twice as far as B.
	/// </summary>
	private void S_ScrollMottle(float count) {
		float cnt = count * 60;
		int num = (int)cnt;
		mMottleY = 0.0f;
		for (int i = 0; i < num + 1; i++) {
			mMottleY = SMOOTH_cnt2(mMottleY, 2560, 185 - num);
		}
		mNoiseMottleATexture.MottleScroll(-mMottleY*2/256);
		mNoiseMottleBTexture.MottleScroll(-mMottleY/256);
	}

	/// <summary>
	/// Moves now toward aim by (aim − now) divided by half of cnt, with the divisor never below 1.
	/// For example, now 0, aim 10, cnt 10 gives 2. With cnt ≤ 2 it returns aim exactly.
	/// </summary>
	public float SMOOTH_cnt2(float now, float aim, float cnt) {
		float ran = aim - now;
		cnt = _cnt_grad(cnt);
		ran = ran / cnt;
		return now + ran;
	}

	private float _cnt_grad(float cnt) {
		cnt /= 2.0f;
		if (cnt < 1.0f)
		{
			cnt = 1.0f;
		}
		return cnt;
	}
	
	/// <summary>
	/// Case 0 turns the private fade opaque white, spreads the line texture to 1024×1024, starts
	/// both mottle layers and plays a second dying sound. Case 1 starts fading the private fade out
	/// over 80/60 s. Cases 2–4 keep scrolling. Case 2 waits on Global.CameraFade. After 90/60 s the
	/// camera fades to black over 32/18 s, and once that ends the noise textures are hidden and
	/// FlashOut starts.
	/// </summary>
	private void S_ProcMottle() {
		switch(Phase) {
		case 0:
			mSPFade.SetScreenOverlayColor(new Color(1,1,1,1.0f));
			mNoiseLineTexture.changeRect(1024,1024);
			mNoiseMottleATexture.run();
			mNoiseMottleBTexture.run();
			if( mEnemy.MonsterId == EMonster.Boss00Lrg_a || mEnemy.MonsterId == EMonster.Boss00Lrg_b ){
				SoundManager.PlaySE(SoundManager.eSELabel.SE_lbat_dyingfx02);
			}else{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_boss_dyingfx02);
			}
			Phase++;
			PhaseTimer += Time.deltaTime;
			break;
		case 1:
			if(PhaseTimer >= 0) {
				mSPFade.StartFade(new Color(1,1,1,0),80/60.0f, null);
				PhaseTimer = 0;
				Phase++;
			} else {
				PhaseTimer += Time.deltaTime;
			}
			break;
		case 2:
			S_ScrollMottle(PhaseTimer);
			PhaseTimer += Time.deltaTime;
			if(!Global.CameraFade.IsFade()) {
				Phase ++;
			}
			break;
		case 3:
			S_ScrollMottle(PhaseTimer);
			PhaseTimer += Time.deltaTime;
			if(PhaseTimer > 90/60.0f) {
				Global.CameraFade.SetScreenOverlayColor(new Color(0,0,0,0));
				Global.CameraFade.StartFade(new Color(0,0,0,1),32.0f/18);
				Phase ++;
			}
			break;
		case 4:
			S_ScrollMottle(PhaseTimer);
			PhaseTimer += Time.deltaTime;
			if(!Global.CameraFade.IsFade()) {
				PhaseTimer = 0;
				Phase ++;
			}
			break;
		case 5:
			mNoiseLineTexture.Hide(true);
			mNoiseMottleATexture.Hide(true);
			mNoiseMottleBTexture.Hide(true);
			S_SetProc(S_ProcFlashOut);
			break;
		}
	}

	/// <summary>
	/// Runs when the fiber ends. S_ProcFlashOut also calls DeastroyAll directly.
	/// </summary>
	protected override void settle() {
		DeastroyAll();
	}
	
	/// <summary>
	/// Releases the white and black textures, the three noise textures, the private fade, every
	/// animation sprite and each boss noise sprite. It then returns badges and obstacles to normal,
	/// removes ACTIVE_CUTIN and clears the static active flag.
	/// </summary>
	private void DeastroyAll() {
		mWhiteTexture.Destroy();
		mBlackTexture.Destroy();
		
		mNoiseLineTexture.Destory();
		mNoiseMottleATexture.Destory();
		mNoiseMottleBTexture.Destory();
		if(mSPFade != null) {
			mSPFade.Destroy();
			mSPFade = null;
		}
		for(int i = 0; i < mAnimArray.Length; i++) {
			if(mAnimArray[i].Sprite != null) {
				mAnimArray[i].DeleteSprite();
			}
		}
		for(int i = 0; i < mEntryBosses.Length; i++) {
			if(mEntryBosses[i] != null) {
				mEntryBosses[i].mNoiseSprite.Destroy();
			}
		}
		displayHandle(false);
		BattleManager.GetBattleManager.DeleteFlag(BattleManager.eFlag.ACTIVE_CUTIN);
		isActiveBossDeadEffect = false;
		mHasAnimation = false;
	}
	
	/// <summary>
	/// Case 0 resumes the manager's boss effects, re-enables the field, fades the camera to
	/// transparent white over 20/60 s, stops the main and draw pipelines by clearing mIsActive, and
	/// releases resources. Case 1 then idles.
	/// </summary>
	private void S_ProcFlashOut() {
		switch (Phase) {
		case 0:
			BattleManager.GetBattleManager.SetManagerBossEffectStop(false);
			BattleManager.GetBattleManager.DeleteFlag(BattleManager.eFlag.DISABLE_FIELD);
			Global.CameraFade.StartFade(new Color(1,1,1,0), 20/60.0f);
			mIsActive = false;
			DeastroyAll();
			Phase++;
			break;
		case 1:
			break;
		}
	}

	/// <summary>
	/// True only when the camera fade alpha is exactly 1.
	/// </summary>
	private bool needFade() {
		if (Global.CameraFade.CurrentColor.a == 1) {
			return true;
		} else {
			return false;
		}
	}

	private void S_EntryLight(int id) {
		this.mAnimArray[id].PlayAnimation(S_anmTableLightUg[id], true);
		// Each light sits at the draw-rect centre plus its LIGHT_DAT offset. Its z is 18 − (id +
		// 1) × 0.01, so light 0 is at 17.99 and light 5 at 17.94.
		this.mAnimArray[id].transform.position = CalcCamera.ScreenToGlobal(BattleCamera.GetBattleCamera.CameraDrawRect.center + LIGHT_DAT[id].offsetPosition,cNoiseOffsetZ - ((id + 1) * 0.01f));
		this.mAnimArray[id].Sprite.name = "0Light: " + id;
	}

	private bool isLightState = false;
	/// <summary>
	/// Hides every mAnimArray slot, the lights 0–5 and the ring slot 6 alike.
	/// </summary>
	private void S_LeaveLight() {
		for(int i = 0; i < (int)ANM_ID.ANM_ID_MAX; i++) {
			S_LeaveAnm((ANM_ID)i);
		}
	}

	/// <summary>
	/// Adds angle units per 60 fps frame, scaled by deltaTime so the turn rate is frame-rate
	/// independent. Angle 128 turns 128 × 60 / 65535 × 360 ≈ 42° per second, and −32 turns about
	/// −10.5° per second.
	/// </summary>
	private void S_MainLight() {
		if(!isLightState) {
			return;
		}
		for(int i = 0; i < cLightMax; i++) {
			LIGHT_DAT[i].actAngle += LIGHT_DAT[i].angle * 60 * Time.deltaTime;
		}
	}
	/// <summary>
	/// Only lights currently shown are updated. actAngle / 65535 × 360 converts the accumulated
	/// units to degrees about Z.
	/// </summary>
	private void S_DrawLight() {
		if(!isLightState) {
			return;
		}
		for(int i = 0; i < cLightMax; i++) {
			AnimSprite ss = mAnimArray[i];
			if(ss.IsShow()) {
				LightDat dat = LIGHT_DAT[i];
				ss.transform.eulerAngles = new Vector3(0,0,dat.actAngle / 65535 * 360);
				ss.transform.localScale = new Vector3(dat.scaleLight,dat.scaleLight,1);
			}
		}
	}

	private void S_EntryBG(BG_ID id) {
		switch (id) {
		case BG_ID.BG_ID_B:
			mBlackTexture.Hide(false);
			break;
		}
	}

	private void S_LeaveBG(BG_ID id) {
		switch (id) {
		case BG_ID.BG_ID_B:
			mBlackTexture.Hide(true);
			break;
		}
	}

	/// <summary>
	/// Plays the given animation id on the slot, looping, at the draw-rect centre with z 7.0.
	/// </summary>
	private void S_EntryAnm(ANM_ID id, UnityAnimId animId) {
		mAnimArray[(int)id].PlayAnimation((int)animId, true);
		this.mAnimArray[(int)id].transform.position = CalcCamera.ScreenToGlobal(BattleCamera.GetBattleCamera.CameraDrawRect.center,7.0f);
	}

	private void S_LeaveAnm(ANM_ID id) {
		mAnimArray[(int)id].SetShow(false);
	}

	/// <summary>
	/// Ignores indices past the compacted array and null entries.
	/// </summary>
	private void S_LeaveBoss(int idx) {
		if (idx < mEntryBosses.Length && mEntryBosses[idx] != null) {
			mEntryBosses[idx].mIsLiveBoss = false;
			mEntryBosses[idx].mIsDisplay = false;
		}
	}
	
	/// <summary>
	/// Shows only entry idx, hides the others, and starts idx's noise sprite. It indexes every slot
	/// without a null check, so the array must be full (two entries for idx 1).
	/// </summary>
	private void S_EntryBoss(int idx) {
		for (int ii = 0;ii < mEntryBosses.Length;ii++) {
			if (ii == idx) {
				mEntryBosses[ii].mIsDisplay = true;
				mEntryBosses[ii].mNoiseSprite.run();
			} else {
				mEntryBosses[ii].mIsDisplay = false;
			}
		}
	}

	/// <summary>
	/// Shows and starts every non-null entry not yet displayed. Entries already displayed are left
	/// as they are.
	/// </summary>
	private void S_EntryBoss() {
		for (int ii = 0;ii < mEntryBosses.Length;ii++) {
			if (mEntryBosses[ii] != null && !mEntryBosses[ii].mIsDisplay) {
				mEntryBosses[ii].mIsDisplay = true;
				mEntryBosses[ii].mNoiseSprite.run();
			}
		}
	}

	public enum BG_ID {
		BG_ID_B,
		BG_ID_W,
		BG_ID_0,
		BG_ID_1,
		BG_ID_MAX
	}
	
	/// <summary>
	/// Values are START/FINISH 0, C 1, LINE_N 2, LINE_W 3, A 4, B 5, RING/END 6, MAX 7. The slots
	/// below RING hold lights 0–5.
	/// </summary>
	public enum ANM_ID {
		ANM_ID_START,
		ANM_ID_FINISH = ANM_ID_START,
		C,
		ANM_ID_LINE_N,
		ANM_ID_LINE_W,
		A,
		B,
		ANM_ID_RING,
		ANM_ID_MAX,
		ANM_ID_END = ANM_ID_RING,
	}

	public enum Handle {
		NONE,
		INVALID,
		EXECUTION
	}

	/// <summary>
	/// Value type: BossExp1_Init compares two of these with Equals, field by field, to detect a
	/// single boss passed twice.
	/// </summary>
	public struct BossExp1Arg {
		public string mPrefabName;
		public int mDeadAnimID;
		public Vector2 mScreenPosition;
		public eDeadDirectionType mDeadDirType;
		public Monster mMonster;
		public bool mIsFlip;
		public int mAnimFrame;

		public BossExp1Arg(string inPrefabName, int inDeadAnimID, Vector2 inScreenPosition) {
			mPrefabName = inPrefabName;
			mDeadAnimID = inDeadAnimID;
			mScreenPosition = inScreenPosition;
			mDeadDirType = eDeadDirectionType.HIT_DIR;
			mMonster = null;
			mIsFlip = false;
			mAnimFrame = 0;
		}
	}

	public class EntryBoss {
		public NoiseSprite mNoiseSprite;
		public Vector2 mScreenPosition;
		public bool mIsLiveBoss;
		public bool mIsDisplay;
		public BossExp1Arg arg;

		public EntryBoss() {
			mIsLiveBoss = false;
			mIsDisplay = false;
		}
	}
	
	public struct LightDat {
		public int size;
		public int angle;
		public float scaleLight;
		public float actAngle;
		public Vector2 offsetPosition;

		public LightDat(int inSize,int inAngle,Vector2 inOffsetVector) {
			size = inSize;
			angle = inAngle;
			scaleLight = 0;
			actAngle = 0;
			offsetPosition = inOffsetVector;
		}
	}
	
	public class BossDeadLight {
		public int mLightId;
		public AnimSprite mLightSprite;
		public bool mIsLiveLight;

		public BossDeadLight(int inLightId) {
			mLightId = inLightId;
		}
	}

	public class NoiseSprite : Fiber {
		public enum state {
			WAIT,
			DESTROY,
			RUN,
		}
		
		private PackedSprite mSprite;
		private UnityEngine.Material mMaterial = null;
		private UnityEngine.Texture mTexture = null;
		private string mAdress;
		private int mDeadAnimID;
		private bool mIsFlip;
		private state mState = state.WAIT;

		/// <summary>
		/// Loads the prefab, gives it its own copy of the manager's noise shader material carrying
		/// the sprite's texture, and stops at the dead animation (at inFrame when non-zero). It
		/// then sets the noise clip to 0.5 and the noise texture scale, starts hidden, and attaches
		/// itself to the fiber manager.
		/// </summary>
		public NoiseSprite(string inPrefabAddres,int inDeadAnimID,bool isFlip,Vector2 inTexScale, int inFrame) {
			mAdress = inPrefabAddres;
			mDeadAnimID = inDeadAnimID;
			mIsFlip = isFlip;
			mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(mAdress), Vector3.zero, Quaternion.identity);
			mSprite.CalcCamera = CalcCamera.GetCamera;
			mSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
			mMaterial = new UnityEngine.Material(BattleManager.GetBattleManager.NoizeShaderMaterial);
			SpriteMesh mesh = (SpriteMesh)mSprite.spriteMesh;
			mMaterial.mainTexture = mesh.texture;
			mesh.material = mMaterial;
			mState = state.WAIT;
			mSprite.Color = new Color(1,1,1,1);
			mSprite.SuperPauseAnim();
			if(inFrame != 0) {
				mSprite.PlayAnim(mDeadAnimID,inFrame);
			} else {
				mSprite.PlayAnim(mDeadAnimID);
			}
			mMaterial.SetFloat("_Clip", 0.5f);
			mMaterial.SetTextureScale("_NoiseTex", inTexScale);
			mSprite.Hide(true);
			mSprite.name = "0DeadBossSprite";
			MonsterManager.Instance.FiberManager.Attach(this);
		}
		
		/// <summary>
		/// While in RUN, sets a new random noise texture offset in [0, 1) on both axes every call,
		/// which makes the dissolve flicker.
		/// </summary>
		private void Task() {
			switch (mState) {
			case state.WAIT:
				break;
			case state.RUN:
				Vector2 tSc = new Vector2(UnityEngine.Random.Range(0,10000)/10000.0f,
				                          				UnityEngine.Random.Range(0,10000)/10000.0f);
				mMaterial.SetTextureOffset("_NoiseTex", tSc);
				break;
			case state.DESTROY:
				break;
			}
		}

		/// <summary>
		/// A flipped sprite is mirrored by turning it 180° about Y. Task is installed even if the
		/// sprite is gone.
		/// </summary>
		public void run() {
			if (mSprite != null) {
				if (mIsFlip) {
					mSprite.transform.eulerAngles = new Vector3(0,180,0);
				}
				mSprite.Hide(false);
				mState = state.RUN;
			}
			Next(PIPELINE_MAIN,Task);
		}
		
		public void Hide(bool b) {
			if (mSprite != null) {
				mSprite.Hide(b);
			}
		}
		
		/// <summary>
		/// Marks the state, then ends the fiber. Releasing the sprite and material happens in
		/// settle.
		/// </summary>
		public void Destroy() {
			mState = state.DESTROY;
			Kill();
		}
		
		/// <summary>
		/// Deletes the sprite and its GameObject and drops the material's texture reference. Each
		/// step is null-guarded so it can run after partial cleanup.
		/// </summary>
		protected override void settle() {
			if(mSprite != null) {
				mSprite.Delete();
				UnityEngine.Object.Destroy(mSprite.transform.gameObject);
				mSprite = null;
			}
			
			if(mMaterial != null) {
				mMaterial.mainTexture = null;
				mMaterial = null;
			}
			
			if(mTexture != null) {
				mTexture = null;
			}
		}

		public Vector3 Position {
			get {
				return mSprite.transform.position;
			}
			set {
				mSprite.transform.position = value;
			}
		}
	}

	public class NoiseTexture : Fiber {
		public enum type {
			BackLine,
			BackMottleA,
			BackMottleB
		}
		
		private SPBTexture texture;
		private type mType;
		private float mTimer;
		private int count;
		
		/// <summary>
		/// Picks the texture by type. The line texture sits at z 17.5 with scale 1, and mottle A
		/// and B sit at z 17.48 and 17.49 with scale 4. The line texture is stretched to the UI
		/// draw rect plus 48 in each dimension. All start hidden and attach themselves to the fiber
		/// manager.
		/// </summary>
		public NoiseTexture(type inType) {
			string path = (inType == type.BackLine) ? "EFF_NoizeUG"	:
							(inType == type.BackMottleA) ? "BossExp1_BG0" : 
							"BossExp1_BG1";
			float offsetZ = 17.5f;
			texture = new SPBTexture("NOISETEXTURE", "Textures/BG/" + path,BattleCamera.GetBattleCamera.CameraDrawRect.center,
			                    (inType == type.BackLine) ? offsetZ : (inType == type.BackMottleA) ? offsetZ - 0.02f : offsetZ - 0.01f,
			                    SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
			texture.localScale = (inType == type.BackLine) ? new Vector3(1.0f,1.0f,1.0f) : new Vector3(4.0f,4.0f,1.0f);
			if (inType == type.BackLine) {
				texture.scaleChange(UICamera.GetUICamera().GetDrawScreenRect().width + 48.0f,UICamera.GetUICamera().GetDrawScreenRect().height + 48.0f);
				texture.getMaterial().SetTextureScale("_MainTex", new Vector2(1.0f,1.0f));
			}
			texture.Hide(true);
			mType = inType;
			MonsterManager.Instance.FiberManager.Attach(this);
			mTimer = 0;
			count = 0;
		}
		public void run() {
			texture.Hide(false);
			Next(PIPELINE_MAIN,Task);
		}
		/// <summary>
		/// Runs each frame after run(). Only the line type changes itself here; mottle scrolling
		/// comes from MottleScroll calls in S_ScrollMottle.
		/// </summary>
		public void Task() {
			switch (mType) {
			case type.BackLine:
				LineProc();
				break;
			case type.BackMottleA:
				MottleProc();
				break;
			case type.BackMottleB:
				MottleProc();
				break;
			default:
				break;
			}
			mTimer += Time.deltaTime;
		}
		
		private void LineProc() {
			// Re-randomizes the background offset on every second call.
			if (count % 2 == 0) {
				texture.SetBGOfs(UnityEngine.Random.Range(0.0f,1.0f),UnityEngine.Random.Range(0.0f,1.0f));
			}
			count++;
		}
		
		public void Hide(bool b) {
			texture.Hide(b);
		}
		
		public void MottleScroll(float h) {
			texture.SetBGOfs(0,h);
		}
		
		private void MottleProc() {
		}
		
		/// <summary>
		/// Ending the fiber leads to settle, which destroys the underlying texture.
		/// </summary>
		public void Destory() {
			this.Kill();
		}
		
		public void Settle() {
			texture.Destroy();
		}
		
		protected override void settle() {
			Settle();
		}
		
		public void changeRect(float width,float height) {
			texture.changeRect(width,height);
		}
	}

	public bool BossExp1_IsActive() {
		return mIsActive;
	}

	public void BossExp_HasAnimation(BossExp1Arg arg1,BossExp1Arg arg2,Monster inEnemy) {
		mHasAnimation = true;
		BossExp1_Init(arg1,arg2,inEnemy);
	}

	/// <summary>
	/// Turns two argument sets into boss entries. A missing monster falls back to inEmemy. HIT_DIR
	/// takes the flip from the monster's facing and mirrors the screen x offset. If the second set
	/// equals the first after these changes, it makes no entry. The array is then compacted, so
	/// BossExp1_Init1 ends with one entry. Sets mEnemy and mIsActive, which the stages and polling
	/// need.
	/// </summary>
	public void BossExp1_Init(BossExp1Arg arg1, BossExp1Arg arg2, Monster inEmemy) {
		BossExp1Arg[] Args = new BossExp1Arg[2]{arg1,arg2};
		for (int ii = 0;ii < Args.Length;ii++) {
			if (Args[ii].mMonster == null) {
				Args[ii].mMonster = inEmemy;
			}
			switch(Args[ii].mDeadDirType) {
			case eDeadDirectionType.HIT_DIR:
				Args[ii].mIsFlip = Args[ii].mMonster.BtlObj_IsDirRt();
				break;
			case eDeadDirectionType.SELF:
				break;
			}
			EntryBoss inBoss = new EntryBoss();
			if (ii > 0 && Args[0].Equals(Args[ii])) {
				inBoss = null;
			} else {
				inBoss.mNoiseSprite = new NoiseSprite(Args[ii].mPrefabName,
				                                        Args[ii].mDeadAnimID,
				                                        Args[ii].mIsFlip,
				                                        Args[ii].mMonster.GetMonsterNoiseScale((int)Args[ii].mMonster.BattleMonster.MonsterId),
				                                        Args[ii].mAnimFrame);
				inBoss.mScreenPosition = Args[ii].mScreenPosition;
				inBoss.mIsLiveBoss = true;
				inBoss.arg = Args[ii];
				if (inBoss.arg.mDeadDirType == eDeadDirectionType.HIT_DIR && inBoss.arg.mIsFlip) {
					inBoss.mScreenPosition.x = -(inBoss.mScreenPosition.x);
				}
				mEntryBosses[ii] = inBoss;
			}
		}
		List<EntryBoss> list = new List<EntryBoss>();
		for (int ii = 0; ii < mEntryBosses.Length;ii++) {
			if (mEntryBosses[ii] != null) {
				list.Add(mEntryBosses[ii]);
			}
		}
		// Replaces the array with one sized to the kept entries, so later loops see no null slots.
		mEntryBosses = new EntryBoss[list.Count];
		for (int ii = 0;ii < mEntryBosses.Length;ii++) {
			mEntryBosses[ii] = list[ii];
		}
		list = null;
		
		mEnemy = inEmemy.BattleMonster;
		mIsActive = true;
		mStateHandle = Handle.INVALID;
	}
	
	public void BossExp1_Init1(BossExp1Arg arg1,Monster inEmemy) {
		BossExp1_Init(arg1,arg1,inEmemy);
	}
	
	public void BossExp1_InitEnm(string inPrefabName, int inDeadAnimID,Monster inEmemy)
	{
		BossExp1Arg tmp1Arg = new BossExp1Arg(inPrefabName,inDeadAnimID,Vector2.zero);
		BossExp1_Init1(tmp1Arg, inEmemy);
	}

	private int procPhase;
	private float procCounter;
	/// <summary>
	/// Poll every frame. From the second call in phase 0, once FORBID_CUTIN is clear, it attaches
	/// this fiber, forbids further cut-ins and pausing, and credits the enemy as dead if it took
	/// fatal damage. Phase 1 only counts time. It returns false once S_ProcFlashOut clears
	/// mIsActive.
	/// </summary>
	public bool BossExp1_proc(Monster enm) {
		switch(procPhase) {
		case 0:
			if (procCounter > 0.0f &&
			    mStateHandle == Handle.INVALID) {
				if (!BattleManager.GetBattleManager.IsFlag(BattleManager.eFlag.FORBID_CUTIN)) {
					MonsterManager.Instance.FiberManager.Attach(this);
					mStateHandle = Handle.EXECUTION;
					if (mStateHandle != Handle.INVALID) {
						BattleManager.GetBattleManager.SetFlag(BattleManager.eFlag.FORBID_CUTIN);
						BattleManager.GetBattleManager.SetFlag(BattleManager.eFlag.FORBID_PAUSE);
						procCounter = 0;
						procPhase++;
						
						if(enm.BattleMonster.IsFlag(BattleObject.eFlag.DMG_FATAL)) {
							BattleUtility.GainDeadEnemy(enm.BattleMonster);
						}
					}
				}
			}
			procCounter += Time.deltaTime;
			break;
		case 1:
			if(!(BattleManager.GetBattleManager.IsFlag(BattleManager.eFlag.ACTIVE_CUTIN))) {
			} else {
				procCounter += Time.deltaTime;
			}
			break;
		}
		return mIsActive;
	}
		
	public void commontask_BossDead() {
	}
}

}
