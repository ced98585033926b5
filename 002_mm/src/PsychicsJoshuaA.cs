/*
 * A partner psychic that enters from a screen edge, lands, and then starts a fall attack through
 * JoshuaAFallProcess each time the player slashes downward. Control runs through the states
 * registered in the constructor: FrameIn leads to LockOn (or to FallWait once canceled), then
 * Idle, which either loops through Move back to LockOn or leaves through FrameOut or BattleEnd.
 * DoInitTask must run first to place the sprite and enter FrameIn; UpdateTask then runs the
 * current state, position, blur and voice each frame. The states share Phase, PhaseTimer, Gravity
 * and ZOffset, which UpdatePhysics integrates as a vertical hop, while AttackBootFrame spaces
 * accepted slashes at least 0.25 seconds apart.
 */
using UnityEngine;

public class PsychicsJoshuaA : PsychicsPartnerBase
{
	public enum eSticker
	{
		/// <summary>
		/// The value 726 is the item id that the constructor checks to set BaseComboPower.
		/// </summary>
		SpecialPlus = 722,
		BootPlus = 723,
		ATKPlus = 724,
		DEFPlus = 725,
		PowerPlus = 726,
		GaugePlus = 727
	}

	/// <summary>
	/// Same value as the gravity count literal passed to SetCountGravity in Func_FrameInInit; the
	/// other c-constants likewise match literals used in the state functions.
	/// </summary>
	private const int cStartGravityCount = 8;

	private const float cStartOffsetZ = 96f;

	private const float cStartMoveFrame = 0.3f;

	private const int cEndGravityCount = 42;

	private const float cEndMoveFrame = 0.25f;

	private const int cMoveGravityCount = 10;

	private const float cMoveMoveFrame = 10f / 60f;

	private const float cMoveAttackFrame = 0.1f;

	private const float cAttackBootFrame = 0.25f;

	public int FallComboCount { get; set; }

	public int BaseComboPower { get; set; }

	private Vector2 TouchPosition { get; set; }

	private bool IsCanceled { get; set; }

	private float PrevGravity { get; set; }

	private AnimSprite JoshuaSprite { get; set; }

	private ObjectShadow Shadow { get; set; }

	private BattleObject.eBattleObjectDir Dir { get; set; }

	private Vector2 TargetPosition { get; set; }

	private Vector2 StartPosition { get; set; }

	private float StartMoveTimer { get; set; }

	private float AttackBootFrame { get; set; }

	private float MoveBootFrame { get; set; }

	private int Phase { get; set; }

	private float Gravity { get; set; }

	private float GravityCof { get; set; }

	private float PhaseTimer { get; set; }

	private JoshuaAFallProcess FallProcess { get; set; }

	private enum eAnimID
	{
		PC2_R_11_0 = 1,
		PC2_R_07_0 = 12,
		PC2_R_07_1,
		PC2_R_07_2,
		PC2_R_07_3,
		PC2_R_07_4,
		PC2_R_00_1 = 17,
		PC2_R_99_0 = 19,
		PC2_R_99_1,
		PC2_R_99_2,
		PC2_R_99_3,
		PC2_R_99_4,
		PC2_R_99_5,
		SprashStart = 25
	}

	public PsychicsJoshuaA(BattleBadge inParentBadge)
		: base("JoshuaA", inParentBadge)
	{
		base.BattleCameraObject = BattleCamera.GetBattleCamera;
		base.BattleEffectObject = BattleEffectManager.GetBattleEffectManager;
		// BaseComboPower is 1 when at least one item 726 (PowerPlus in eSticker) is held,
		// otherwise 0.
		BaseComboPower = ((ParameterUtility.GetItemNum(726) > 0) ? 1 : 0);
		FallComboCount = 0;
		global::SpritePrefab battlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		global::SpritePrefab.PrefabInfo prefabInfo = battlePrefab.AddSpritePrefab("JoshuaA", "Player/JOSHUA_A");
		ParentBadge.CreateBadgeSprite(prefabInfo);
		JoshuaSprite = new AnimSprite(prefabInfo.CreateSprite(Vector2.zero));
		BattleUtility.AddTimeStopSprite(JoshuaSprite.Sprite);
		Shadow = new ObjectShadow(ObjectShadow.eShadowSize.SMALL);
		Shadow.SetShow(false);
		FallProcess = new JoshuaAFallProcess(this, prefabInfo);
		SetEffectSprite(JoshuaSprite.Sprite);
		CreateBlurEffect(prefabInfo);
		// 25 is the SprashStart animation id from eAnimID.
		CreateSplashEffect(prefabInfo, 25);
		if (BattleManagerObject.Param.IsSynchroEnable)
		{
			BattleManagerObject.SpecialBadgeButton = new SpecialBadgeUI(SpecialBadgeUI.eBadgeUIType.Joshua_A, prefabInfo);
		}
		// State names registered here are the strings passed to State.SetState, so renaming one
		// requires changing every SetState call that uses it.
		State.Add(new global::StateFuncs.StateFuncBase("FrameIn", Func_FrameIn, Func_FrameInInit));
		State.Add(new global::StateFuncs.StateFuncBase("LockOn", Func_LockOn, Func_LockOnInit));
		State.Add(new global::StateFuncs.StateFuncBase("FallWait", Func_FallWait, null));
		State.Add(new global::StateFuncs.StateFuncBase("Idle", Func_Idle, Func_IdleInit));
		State.Add(new global::StateFuncs.StateFuncBase("FrameOut", Func_FrameOut, Func_FrameOutInit));
		State.Add(new global::StateFuncs.StateFuncBase("Move", Func_Move, Func_MoveInit));
		State.Add(new global::StateFuncs.StateFuncBase("BattleEnd", Func_BattleEnd, null));
		// Stays inactive until DoInitTask activates it, and DoFinishTask deactivates it again.
		JoshuaSprite.SetActive(false);
	}

	public override void ReleaseTexture()
	{
		base.ReleaseTexture();
		BattleUtility.RemoveTimeStopSprite(JoshuaSprite.Sprite);
		JoshuaSprite.DeleteSprite();
		JoshuaSprite = null;
		Shadow.ReleaseShadow();
		Shadow = null;
		FallProcess.ReleaseTexture();
	}

	private void Func_FrameInInit()
	{
		Phase = 0;
		StartMoveTimer = 0f;
		GravityCof = cGravityCofDefault;
		// Together with ZOffset 96 this starts the entry hop; phase 0 of Func_FrameIn waits until
		// Gravity is no longer negative.
		Gravity = BattleObject.SetCountGravity(8, GravityCof);
		ZOffset = 96f;
		StartPosition = ScreenPosition;
		JoshuaSprite.PlayAnimation(19, true);
		JoshuaSprite.SetShow(true);
		Shadow.SetShow(true);
		BattleUtility.BattlePlayVoicePartner(SoundManager.eStreamLabel.STRM_yoshua_btl_tubuyaki01, false);
		// The first fall is aimed at the touch position stored by GetIsBootPsychic, and
		// AttackBootFrame then blocks another slash for 0.25 s.
		FallProcess.ProcessStart(TouchPosition);
		AttackBootFrame = 0.25f;
		SetDimensionEffect();
		SetBlur(true);
	}

	private void Func_FrameIn()
	{
		// Once set, IsCanceled is never cleared in these states; only DoInitTask resets it.
		if (GetIsCancelPsychics() || ParentBadge.UseNow == 0f)
		{
			IsCanceled = true;
		}
		UpdatePhysics();
		switch (Phase)
		{
		case 0:
			StartMoveTimer += Time.deltaTime;
			// Lerp clamps its fraction, so after 0.3 s of StartMoveTimer the position stays on
			// TargetPosition.
			ScreenPosition = Vector2.Lerp(StartPosition, TargetPosition, StartMoveTimer / 0.3f);
			if (Gravity >= 0f)
			{
				PhaseTimer = 0f;
				Phase = 1;
			}
			break;
		case 1:
			StartMoveTimer += Time.deltaTime;
			ScreenPosition = Vector2.Lerp(StartPosition, TargetPosition, StartMoveTimer / 0.3f);
			PhaseTimer += Time.deltaTime;
			// After 8/60 s (about 0.133 s) in phase 1, gravity is frozen and saved in PrevGravity
			// while the dimension effect plays.
			if (PhaseTimer >= 8f / 60f)
			{
				PrevGravity = Gravity;
				Gravity = 0f;
				ChangeDimensionEffect(true);
				PhaseTimer = 0f;
				Phase = 2;
			}
			break;
		// StartMoveTimer is not advanced here, so the horizontal glide pauses during the 0.5 s
		// effect and resumes in phase 3.
		case 2:
			if (PsychicInEffect.IsShow() && !PsychicInEffect.IsAnimating())
			{
				PsychicInEffect.Hide(true);
			}
			Gravity = 0f;
			PhaseTimer += Time.deltaTime;
			// Fades the effect in linearly; for example at PhaseTimer 0.25 the alpha is 0.5.
			float inAlpha = Mathf.Clamp(PhaseTimer / 0.5f, 0f, 1f);
			UpdateChangeDimensionEffect(inAlpha);
			if (PhaseTimer >= 0.5f)
			{
				Gravity = PrevGravity;
				Phase = 3;
				ClearDimensionEffect(true);
				ReferenceSprite.SuperUnpauseAnim();
			}
			break;
		case 3:
			StartMoveTimer += Time.deltaTime;
			ScreenPosition = Vector2.Lerp(StartPosition, TargetPosition, StartMoveTimer / 0.3f);
			// Landing is detected by UpdatePhysics clamping ZOffset to zero.
			if (ZOffset <= 0f)
			{
				JoshuaSprite.PlayAnimation(20);
				Phase = 4;
			}
			break;
		case 4:
			StartMoveTimer += Time.deltaTime;
			ScreenPosition = Vector2.Lerp(StartPosition, TargetPosition, StartMoveTimer / 0.3f);
			if (!JoshuaSprite.IsAnimating())
			{
				PhaseTimer = 0f;
				JoshuaSprite.PlayAnimation(21);
				Phase = 5;
			}
			break;
		case 5:
			PhaseTimer += Time.deltaTime;
			if (PhaseTimer >= 0.1f)
			{
				JoshuaSprite.PlayAnimation(22);
				Phase = 6;
			}
			break;
		case 6:
			if (!JoshuaSprite.IsAnimating())
			{
				JoshuaSprite.PlayAnimation(23);
				State.SetState("LockOn");
			}
			break;
		}
		if (AttackBootFrame > 0f)
		{
			AttackBootFrame -= Time.deltaTime;
			// Clamping to exactly zero is what lets the == 0f test below succeed; e.g. 0.25 minus
			// a 0.3 s frame gives -0.05, which becomes 0.
			if (AttackBootFrame < 0f)
			{
				AttackBootFrame = 0f;
			}
		}
		// Slashes during the entry already start new falls, but not after a cancel.
		if (!IsCanceled && AttackBootFrame == 0f && IsUnderSlash())
		{
			AttackBootFrame = 0.25f;
			FallProcess.ProcessStart(PlayerObject.BattleTouch.TouchToScreenPos);
			ParentBadge.UseFlash();
			ParentBadge.UsePsychics();
		}
	}

	private void Func_LockOnInit()
	{
		AttackBootFrame = 0.25f;
	}

	private void Func_LockOn()
	{
		if (GetIsCancelPsychics() || ParentBadge.UseNow == 0f)
		{
			IsCanceled = true;
		}
		if (IsCanceled)
		{
			// FallWait keeps playing the idle loop without accepting slashes until the running
			// fall finishes.
			State.SetState("FallWait");
			return;
		}
		if (AttackBootFrame > 0f)
		{
			AttackBootFrame -= Time.deltaTime;
			if (AttackBootFrame < 0f)
			{
				AttackBootFrame = 0f;
			}
		}
		if (AttackBootFrame == 0f && IsUnderSlash())
		{
			AttackBootFrame = 0.25f;
			Vector2 touchToScreenPos = PlayerObject.BattleTouch.TouchToScreenPos;
			SetLookDir(touchToScreenPos);
			FallProcess.ProcessStart(touchToScreenPos);
			ParentBadge.UseFlash();
			ParentBadge.UsePsychics();
			SetAttackVoice(false);
			JoshuaSprite.PlayAnimation(1);
		}
		if (!JoshuaSprite.IsAnimating())
		{
			JoshuaSprite.PlayAnimation(17);
		}
		// LockOn moves on to Idle only once FallProcess reports it is finished.
		if (FallProcess.IsFinishProcess())
		{
			State.SetState("Idle");
		}
	}

	private void Func_FallWait()
	{
		if (!JoshuaSprite.IsAnimating())
		{
			JoshuaSprite.PlayAnimation(17);
		}
		if (FallProcess.IsFinishProcess())
		{
			State.SetState("Idle");
		}
	}

	private void Func_IdleInit()
	{
		FallComboCount = 0;
		// Idle lasts at most 4 seconds; without a downward slash it then leaves.
		MoveBootFrame = 4f;
	}

	private void Func_Idle()
	{
		if (!JoshuaSprite.IsAnimating())
		{
			JoshuaSprite.PlayAnimation(17);
		}
		if (GetIsCancelPsychics() || ParentBadge.UseNow == 0f)
		{
			IsCanceled = true;
		}
		MoveBootFrame -= Time.deltaTime;
		if (MoveBootFrame <= 0f || IsCanceled)
		{
			// A battle result already being set sends the partner to BattleEnd, which only loops
			// the idle animation, instead of the exit.
			if (!BattleManagerObject.IsSetBattleEndResult())
			{
				State.SetState("FrameOut");
			}
			else
			{
				State.SetState("BattleEnd");
			}
		}
		else if (IsUnderSlash())
		{
			// UseFlash is called now, but UsePsychics waits until Move lands and starts the fall.
			TouchPosition = PlayerObject.BattleTouch.TouchToScreenPos;
			ParentBadge.UseFlash();
			State.SetState("Move");
		}
	}

	private void Func_MoveInit()
	{
		StartPosition = ScreenPosition;
		Vector2 inPos = TouchPosition;
		Rect cameraDrawRect = BattleCameraObject.CameraDrawRect;
		// Lands 200 units toward the camera centre from the touch; e.g. centre x 480 and touch x
		// 300 give a target x of 500.
		float num = cameraDrawRect.x + cameraDrawRect.width / 2f;
		if (inPos.x < num)
		{
			inPos.x += 200f;
		}
		else if (inPos.x >= num)
		{
			inPos.x -= 200f;
		}
		TargetPosition = inPos;
		SetLookDir(TargetPosition);
		JoshuaSprite.PlayAnimation(19);
		Phase = 0;
	}

	private void Func_Move()
	{
		if (GetIsCancelPsychics() || ParentBadge.UseNow == 0f)
		{
			IsCanceled = true;
		}
		UpdatePhysics();
		switch (Phase)
		{
		case 0:
			// Phase 0 waits for animation 19 to end before the hop starts from ground level.
			if (!JoshuaSprite.IsAnimating())
			{
				GravityCof = cGravityCofDefault;
				Gravity = BattleObject.SetCountGravity(10, GravityCof);
				ZOffset = 0f;
				PhaseTimer = 0f;
				Phase = 1;
				JoshuaSprite.PlayAnimation(20);
			}
			break;
		case 1:
			PhaseTimer += Time.deltaTime;
			ScreenPosition = Vector2.Lerp(StartPosition, TargetPosition, PhaseTimer / (10f / 60f));
			// Requires both the 10/60 s glide to finish and the landing, so a hop still in the air
			// delays the attack.
			if (PhaseTimer >= 10f / 60f && ZOffset <= 0f)
			{
				PhaseTimer = 0f;
				Phase = 2;
				JoshuaSprite.PlayAnimation(21);
				SetAttackVoice(false);
				FallProcess.ProcessStart(TouchPosition);
				AttackBootFrame = 0.25f;
				SetLookDir(TouchPosition);
				ParentBadge.UsePsychics();
			}
			break;
		case 2:
			PhaseTimer += Time.deltaTime;
			if (PhaseTimer >= 0.1f)
			{
				JoshuaSprite.PlayAnimation(22);
				State.SetState("LockOn");
			}
			break;
		}
		// Further slashes are accepted only in phase 2 and only when not canceled.
		if (Phase <= 1 || IsCanceled)
		{
			return;
		}
		if (AttackBootFrame > 0f)
		{
			AttackBootFrame -= Time.deltaTime;
			if (AttackBootFrame < 0f)
			{
				AttackBootFrame = 0f;
			}
		}
		if (AttackBootFrame == 0f && IsUnderSlash())
		{
			AttackBootFrame = 0.25f;
			Vector2 touchToScreenPos = PlayerObject.BattleTouch.TouchToScreenPos;
			ParentBadge.UsePsychics();
			ParentBadge.UseFlash();
			FallProcess.ProcessStart(touchToScreenPos);
		}
	}

	private void Func_FrameOutInit()
	{
		Phase = 0;
		StartMoveTimer = 0f;
		JoshuaSprite.PlayAnimation(23);
	}

	private void Func_FrameOut()
	{
		UpdatePhysics();
		switch (Phase)
		{
		case 0:
			if (!JoshuaSprite.IsAnimating())
			{
				PhaseTimer = 0f;
				JoshuaSprite.PlayAnimation(24);
				StartPosition = ScreenPosition;
				GravityCof = cGravityCofDefault;
				Gravity = BattleObject.SetCountGravity(42, GravityCof);
				Phase = 1;
			}
			break;
		case 1:
		{
			PhaseTimer += Time.deltaTime;
			Vector2 zero = StartPosition;
			Rect cameraDrawRect = BattleCameraObject.CameraDrawRect;
			// The exit goes 96 units past the camera edge on the side selected by Dir: xMin when
			// Dir is nonzero, xMax when it is zero.
			zero.x = ((Dir != 0) ? (cameraDrawRect.xMin - 96f) : (cameraDrawRect.xMax + 96f));
			ScreenPosition = Vector2.Lerp(StartPosition, zero, PhaseTimer / 0.25f);
			if (PhaseTimer >= 8f / 60f)
			{
				PrevGravity = Gravity;
				Gravity = 0f;
				// The elapsed glide time is kept in StartMoveTimer so that phase 3 can resume the
				// same Lerp from where phase 1 stopped.
				StartMoveTimer = PhaseTimer;
				ChangeDimensionEffect(false);
				PhaseTimer = 0f;
				Phase = 2;
			}
			break;
		}
		case 2:
		{
			PhaseTimer += Time.deltaTime;
			// The alpha falls from 0.5 to 0 over the 0.5 s effect, the reverse of the entry fade.
			float inAlpha = Mathf.Clamp(0.5f - PhaseTimer, 0f, 1f);
			UpdateChangeDimensionEffect(inAlpha);
			Gravity = 0f;
			if (PhaseTimer >= 0.5f)
			{
				Gravity = PrevGravity;
				PhaseTimer = StartMoveTimer;
				Phase = 3;
				SetDimensionEffect();
				SetBlur(true);
				ReferenceSprite.SuperUnpauseAnim();
			}
			break;
		}
		case 3:
		{
			PhaseTimer += Time.deltaTime;
			// Only a negative Gravity, which moves the sprite up, is kept; a falling value is
			// zeroed so the sprite does not drop back down.
			if (Gravity >= 0f)
			{
				Gravity = 0f;
			}
			Vector2 zero = StartPosition;
			Rect cameraDrawRect = BattleCameraObject.CameraDrawRect;
			zero.x = ((Dir != 0) ? (cameraDrawRect.xMin - 96f) : (cameraDrawRect.xMax + 96f));
			ScreenPosition = Vector2.Lerp(StartPosition, zero, PhaseTimer / 0.25f);
			if (PhaseTimer >= 0.25f)
			{
				JoshuaSprite.SetShow(false);
				Shadow.SetShow(false);
				// The task removes itself once the 0.25 s glide ends.
				RemoveTask();
			}
			break;
		}
		}
	}

	private void Func_BattleEnd()
	{
		if (!JoshuaSprite.IsAnimating())
		{
			JoshuaSprite.PlayAnimation(17);
		}
	}

	private void UpdatePhysics()
	{
		// Negative Gravity raises the sprite; e.g. Gravity -2 at 1/60 s per frame adds 2 to
		// ZOffset in that frame.
		ZOffset -= Gravity * 60f * Time.deltaTime;
		if (ZOffset > 0f)
		{
			// While airborne, Gravity grows by GravityCof per 1/60 s and is capped at
			// cObjectGravityMax; on touching down both values are zeroed.
			Gravity += GravityCof * 60f * Time.deltaTime;
			if (Gravity > BattleObject.cObjectGravityMax)
			{
				Gravity = BattleObject.cObjectGravityMax;
			}
		}
		else if (ZOffset < 0f)
		{
			ZOffset = 0f;
			Gravity = 0f;
		}
	}

	private void SetLookDir(Vector2 inTargetPos)
	{
		// A target exactly level with the sprite counts as LEFT.
		Dir = ((inTargetPos.x > ScreenPosition.x) ? BattleObject.eBattleObjectDir.RIGHT : BattleObject.eBattleObjectDir.LEFT);
	}

	private void UpdatePosition()
	{
		float y = 0f;
		// Any nonzero Dir mirrors the sprite with a 180 degree turn about Y.
		if (Dir != 0)
		{
			y = 180f;
		}
		JoshuaSprite.transform.rotation = Quaternion.Euler(0f, y, 0f);
		Vector2 vector = ScreenPosition;
		// Draw priority is taken from the ground position before ZOffset is applied, so height
		// changes the drawn y but not the draw order, and the shadow stays on the ground.
		JoshuaSprite.Priority = BattleObject.CalcDrawPriority(vector);
		vector.y -= ZOffset;
		JoshuaSprite.transform.position = CalcCamera.ScreenToGlobal(vector, JoshuaSprite.Priority);
		Shadow.UpdateShadow(ScreenPosition);
	}

	private void UpdateBlur()
	{
		if (IsBlur)
		{
			// While blur is on, a blur copy of the sprite is emitted every cBlurEffectFrame
			// seconds.
			BlurFrame -= Time.deltaTime;
			if (BlurFrame <= 0f)
			{
				BlurFrame = cBlurEffectFrame;
				SetBlurEffect(JoshuaSprite);
			}
		}
	}

	private bool IsUnderSlash()
	{
		// Both the slash command and a downward slash direction are required.
		if (PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.SLASH)
		{
			return false;
		}
		if (!PsychicUtility.IsSlashDir(PlayerObject.BattleTouch.SlashVector, PsychicUtility.ePsychicsSlashDir.Under))
		{
			return false;
		}
		return true;
	}

	public override void UpdateTask()
	{
		// The state runs first so the position, blur and voice updates use this frame's changes.
		State.Update();
		UpdatePosition();
		UpdateBlur();
		UpdateAttackVoice();
	}

	public override void DoInitTask()
	{
		SetReferenceSprite(JoshuaSprite.Sprite);
		SplashEffect.EntryRequestTask();
		FrameEffect.EntryRequestTask();
		JoshuaSprite.SetActive(true);
		FallComboCount = 0;
		IsCanceled = false;
		Rect cameraDrawRect = BattleCameraObject.CameraDrawRect;
		Vector2 touchPosition = TouchPosition;
		Vector2 inPos = touchPosition;
		float num = cameraDrawRect.x + cameraDrawRect.width / 2f;
		// The partner enters from the side away from the touch; e.g. a rect at x 0 and width 960
		// with touch x 300 starts at x 960 and aims at x 610.
		if (touchPosition.x < num)
		{
			inPos.x = cameraDrawRect.xMax;
			touchPosition.x = inPos.x - 350f;
		}
		else if (touchPosition.x > num)
		{
			inPos.x = cameraDrawRect.xMin;
			touchPosition.x = inPos.x + 350f;
		}
		else if (PlayerObject.ScreenPosition.x < num)
		{
			inPos.x = cameraDrawRect.xMin;
			touchPosition.x = inPos.x + 350f;
		}
		else
		{
			inPos.x = cameraDrawRect.xMax;
			touchPosition.x = inPos.x - 350f;
		}
		TargetPosition = BattleField.GetBattleField.ClipObjectPosition(touchPosition, Vector2.zero);
		// The start is clipped to the field with a 24 by 24 margin, and the target with none.
		ScreenPosition = BattleField.GetBattleField.ClipObjectPosition(inPos, new Vector2(24f, 24f));
		ZOffset = 0f;
		SetLookDir(TargetPosition);
		UpdatePosition();
		ParentBadge.UsePsychics();
		ParentBadge.UseFlash();
		State.SetState("FrameIn");
	}

	public override void DoFinishTask()
	{
		FrameEffect.RemoveRequestTask();
		FinishPartnerPsychics();
		JoshuaSprite.Hide(true);
		JoshuaSprite.SetActive(false);
		Shadow.SetShow(false);
	}

	public override bool GetIsBootPsychic(bool inIsBoot)
	{
		// inIsBoot is ignored; a downward slash both boots the psychic and records the touch that
		// DoInitTask and the first fall use.
		if (!IsUnderSlash())
		{
			return false;
		}
		TouchPosition = PlayerObject.BattleTouch.TouchToScreenPos;
		return true;
	}

	protected override void PlayAttackVoice(bool inIsFinish)
	{
		SoundManager.eStreamLabel[][] array = new SoundManager.eStreamLabel[2][]
		{
			new SoundManager.eStreamLabel[9]
			{
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb01,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb02,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb03,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb04,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb05,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb06,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb07,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb08,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb09
			},
			new SoundManager.eStreamLabel[8]
			{
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc01,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc02,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc03,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc04,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc05,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc06,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc07,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc08
			}
		};
		if (inIsFinish)
		{
			// Random.Range with int arguments excludes the upper bound, so index 0 to 8 covers all
			// nine finish voices and 0 to 7 covers all eight attack voices.
			BattleUtility.BattlePlayVoicePartner(array[0][Random.Range(0, 9)], false);
		}
		else
		{
			BattleUtility.BattlePlayVoicePartner(array[1][Random.Range(0, 8)], false);
		}
	}
}
