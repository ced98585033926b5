/*
 * Drives a battle partner through a table of named states built in the constructor, each with an
 * update function and an optional init function. DoInitTask picks the entry and landing points
 * from the locked target and starts "FrameIn". The usual path is FrameIn → LockOn → Idle, then
 * either Move → LockOn or an exit to FrameOut or BattleEnd, while external callers enter "Finish"
 * through SetFinishStart and SetFinishJump. Every frame, UpdateTask runs the current state and
 * then draws the sprite from the shared ScreenPosition, ZOffset and Dir. Phase, PhaseTimer,
 * Gravity and ZOffset are shared by all states, so each state resets them when it starts.
 */
using System;
using UnityEngine;

public class PsychicsShiki : PsychicsPartnerBase
{
	/// <summary>
	/// Passed with the default coefficient to BattleObject.SetCountGravity to get the launch
	/// Gravity for the finishing jump in SetFinishJump.
	/// </summary>
	public const int cFinishGravityCount = 46;

	/// <summary>
	/// Count given to SetCountGravity for the FrameIn launch; it pairs with the starting height
	/// cStartOffsetZ.
	/// </summary>
	private const int cStartGravityCount = 28;

	private const float cStartOffsetZ = 64f;

	/// <summary>
	/// Seconds for the entry slide. Vector2.Lerp clamps t, so StartMoveTimer / 0.4667 reaches
	/// TargetPosition after 0.4667 s and then holds there.
	/// </summary>
	private const float cStartMoveFrame = 0.46666667f;

	protected const int cEndGravityCount = 42;

	/// <summary>
	/// Seconds for the FrameOut slide past the screen edge; FrameOut phase 1 removes the task once
	/// PhaseTimer reaches it.
	/// </summary>
	protected const float cEndMoveFrame = 0.25f;

	private const int cMoveGravityCount = 10;

	/// <summary>
	/// Seconds for the Move slide; Move phase 1 also waits for ZOffset to reach 0 before it
	/// advances.
	/// </summary>
	private const float cMoveMoveFrame = 0.16666667f;

	/// <summary>
	/// Read without a null check by DoInitTask and Func_MoveInit, so GetIsBootPsychic(true) or
	/// Func_Idle must set it first.
	/// </summary>
	protected BattleObject TargetObject
	{
		get;
		set;
	}

	protected Vector2 TargetPosition
	{
		get;
		set;
	}

	/// <summary>
	/// Lerp origin, captured from ScreenPosition when a slide begins.
	/// </summary>
	protected Vector2 StartPosition
	{
		get;
		set;
	}

	public Vector2 TargetStartPosition
	{
		get;
		set;
	}

	/// <summary>
	/// In FrameIn it is not reset between phases 0 and 3, so the slide resumes where it paused. In
	/// FrameOut it holds PhaseTimer across the phase 12 pause.
	/// </summary>
	protected float StartMoveTimer
	{
		get;
		set;
	}

	private bool IsAttack
	{
		get;
		set;
	}

	/// <summary>
	/// True during FrameIn; while it is set, SetAttackAnim does nothing.
	/// </summary>
	private bool IsFirstAttack
	{
		get;
		set;
	}

	/// <summary>
	/// Once set, LockOn stops taking targets and Idle leaves at once. Only DoInitTask clears it.
	/// </summary>
	protected bool IsCanceled
	{
		get;
		set;
	}

	protected AnimSprite ShikiSprite
	{
		get;
		set;
	}

	protected ObjectShadow Shadow
	{
		get;
		set;
	}

	/// <summary>
	/// LEFT mirrors the sprite in UpdatePosition and picks the left screen edge as the FrameOut
	/// exit.
	/// </summary>
	public BattleObject.eBattleObjectDir Dir
	{
		get;
		set;
	}

	/// <summary>
	/// Countdown in seconds for Idle; when it reaches 0 the partner leaves.
	/// </summary>
	private float MoveBootFrame
	{
		get;
		set;
	}

	/// <summary>
	/// Vertical speed that UpdatePhysics subtracts from ZOffset each frame. A negative value rises,
	/// and the value grows by GravityCof while airborne, so crossing 0 marks the top of the arc.
	/// </summary>
	protected float Gravity
	{
		get;
		set;
	}

	protected float GravityCof
	{
		get;
		set;
	}

	/// <summary>
	/// Keeps Gravity while FrameOut phase 12 forces it to 0.
	/// </summary>
	protected float PrevGravity
	{
		get;
		set;
	}

	/// <summary>
	/// Sub-step of the current state; its meaning differs in each state function.
	/// </summary>
	public int Phase
	{
		get;
		set;
	}

	protected float PhaseTimer
	{
		get;
		set;
	}

	protected LockOnPartnerTarget TargetTask
	{
		get;
		set;
	}

	protected ShikiDollChildTask DollTask
	{
		get;
		set;
	}

	public PsychicsShiki(BattleBadge inParentBadge) : base("Shiki", inParentBadge)
	{
		this.BattleCameraObject = BattleCamera.GetBattleCamera;
		this.BattleEffectObject = BattleEffectManager.GetBattleEffectManager;
		this.ComboStekkerNum = 0;
		// ComboStekkerNum is 1 only when at least one ComboPlus sticker is held.
		if (ParameterUtility.GetItemNum((int)eSticker.ComboPlus) > 0)
		{
			this.ComboStekkerNum = 1;
		}
		SpritePrefab battlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo prefabInfo = battlePrefab.AddSpritePrefab("SHIKI", "Player/SHIKI");
		base.ParentBadge.CreateBadgeSprite(prefabInfo);
		this.ShikiSprite = new AnimSprite(prefabInfo.CreateSprite(Vector2.zero));
		// Registered here and removed in ReleaseTexture before the sprite is deleted.
		BattleUtility.AddTimeStopSprite(this.ShikiSprite.Sprite);
		this.Shadow = new ObjectShadow(ObjectShadow.eShadowSize.SMALL);
		this.Shadow.SetShow(false);
		this.TargetTask = new LockOnPartnerTarget(this);
		// The doll shares TargetTask, so targets locked here are the ones the doll works on.
		this.DollTask = new ShikiDollChildTask(this, prefabInfo, this.TargetTask);
		base.SetEffectSprite(this.ShikiSprite.Sprite);
		this.CreateBlurEffect(prefabInfo);
		this.CreateSplashEffect(prefabInfo, (int)eAnimID.SprashStart);
		if (this.BattleManagerObject.Param.IsSynchroEnable)
		{
			this.BattleManagerObject.SpecialBadgeButton = new SpecialBadgeUI(SpecialBadgeUI.eBadgeUIType.Shiki, prefabInfo);
		}
		this.State.Add(new StateFuncs.StateFuncBase("FrameIn", new StateFuncs.dStateFunc(this.Func_FrameIn), new StateFuncs.dStateFunc(this.Func_FrameInInit)));
		this.State.Add(new StateFuncs.StateFuncBase("LockOn", new StateFuncs.dStateFunc(this.Func_LockOn), null));
		this.State.Add(new StateFuncs.StateFuncBase("Finish", new StateFuncs.dStateFunc(this.Func_Finish), null));
		this.State.Add(new StateFuncs.StateFuncBase("Idle", new StateFuncs.dStateFunc(this.Func_Idle), new StateFuncs.dStateFunc(this.Func_IdleInit)));
		this.State.Add(new StateFuncs.StateFuncBase("FrameOut", new StateFuncs.dStateFunc(this.Func_FrameOut), new StateFuncs.dStateFunc(this.Func_FrameOutInit)));
		this.State.Add(new StateFuncs.StateFuncBase("Move", new StateFuncs.dStateFunc(this.Func_Move), new StateFuncs.dStateFunc(this.Func_MoveInit)));
		this.State.Add(new StateFuncs.StateFuncBase("BattleEnd", new StateFuncs.dStateFunc(this.Func_BattleEnd), null));
		// Kept inactive until DoInitTask.
		this.ShikiSprite.SetActive(false);
	}

	/// <summary>
	/// Releases the sprite, shadow and target task and then nulls them, so UpdateTask must not run
	/// after this call.
	/// </summary>
	public override void ReleaseTexture()
	{
		base.ReleaseTexture();
		BattleUtility.RemoveTimeStopSprite(this.ShikiSprite.Sprite);
		this.ShikiSprite.DeleteSprite();
		this.ShikiSprite = null;
		this.Shadow.ReleaseShadow();
		this.Shadow = null;
		this.TargetTask.ReleaseTexture();
		this.TargetTask = null;
		this.DollTask.ReleaseTexture();
	}

	/// <summary>
	/// Starts the entry hop at height 64 with an upward Gravity. StartPosition is the screen-edge
	/// entry point that DoInitTask set.
	/// </summary>
	private void Func_FrameInInit()
	{
		this.Phase = 0;
		this.StartMoveTimer = 0f;
		this.GravityCof = PsychicsPartnerBase.cGravityCofDefault;
		this.Gravity = BattleObject.SetCountGravity(cStartGravityCount, this.GravityCof);
		base.ZOffset = cStartOffsetZ;
		this.StartPosition = base.ScreenPosition;
		this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_99_1, true);
		this.ShikiSprite.SetShow(true);
		this.Shadow.SetShow(true);
		this.IsFirstAttack = true;
		BattleUtility.BattlePlayVoicePartner(SoundManager.eStreamLabel.STRM_shiki_btl_tubuyaki01, false);
		this.SetDimensionEffect();
		this.SetBlur(true);
	}

	/// <summary>
	/// Phases run 0 → 1 → 2 → 21 → 22 → 3 → 4 and then go to LockOn. Phases 1 to 22 force Gravity
	/// to 0 after UpdatePhysics, so the height stays fixed while effects play.
	/// </summary>
	private void Func_FrameIn()
	{
		this.UpdatePhysics();
		switch (this.Phase)
		{
		// Slides toward the landing point while rising, and stops sliding at the top of the arc
		// (Gravity >= 0).
		case 0:
			this.StartMoveTimer += Time.deltaTime;
			base.ScreenPosition = Vector2.Lerp(this.StartPosition, this.TargetPosition, this.StartMoveTimer / cStartMoveFrame);
			if (this.Gravity >= 0f)
			{
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_99_2);
				this.PhaseTimer = 0f;
				this.Phase = 1;
			}
			break;
		case 1:
			this.Gravity = 0f;
			this.PhaseTimer += Time.deltaTime;
			if (this.PhaseTimer >= 0.06666667f)
			{
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_99_3);
				this.PhaseTimer = 0f;
				this.Phase = 2;
				this.IsAttack = false;
			}
			break;
		// Holds for 0.1333 s, then turns off blur and starts the dimension change effect.
		case 2:
			this.Gravity = 0f;
			this.PhaseTimer += Time.deltaTime;
			if (this.PhaseTimer >= 0.13333334f)
			{
				this.SetBlur(false);
				this.ChangeDimensionEffect(true);
				this.PhaseTimer = 0f;
				this.Phase = 21;
			}
			break;
		// Advances the dimension effect over 0.5 s; for example, PhaseTimer 0.25 gives progress
		// 0.5. At 0.5 s the doll task starts at this position, facing and height.
		case 21:
			if (this.PsychicInEffect.IsShow() && !this.PsychicInEffect.IsAnimating())
			{
				this.PsychicInEffect.Hide(true);
			}
			this.Gravity = 0f;
			this.PhaseTimer += Time.deltaTime;
			this.UpdateChangeDimensionEffect(Mathf.Clamp(this.PhaseTimer / 0.5f, 0f, 1f));
			if (this.PhaseTimer >= 0.5f)
			{
				this.Phase = 22;
				this.ClearDimensionEffect(true);
				this.DollTask.ProcessStart(base.ScreenPosition, this.Dir, base.ZOffset);
				this.BattleManagerObject.PsychicsTaskManager.AddTask(this.DollTask);
				this.ShikiSprite.Sprite.SuperUnpauseAnim();
			}
			break;
		// Waits for the current animation to end and then plays the fall animation.
		case 22:
			if (this.PsychicInEffect.IsShow() && !this.PsychicInEffect.IsAnimating())
			{
				this.PsychicInEffect.Hide(true);
			}
			this.Gravity = 0f;
			if (!this.ShikiSprite.IsAnimating())
			{
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_99_4);
				this.PhaseTimer = 0f;
				this.Phase = 3;
			}
			break;
		// Gravity is no longer zeroed, so the partner falls while the slide continues from
		// StartMoveTimer.
		case 3:
			this.StartMoveTimer += Time.deltaTime;
			base.ScreenPosition = Vector2.Lerp(this.StartPosition, this.TargetPosition, this.StartMoveTimer / cStartMoveFrame);
			if (base.ZOffset <= 0f)
			{
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_99_5);
				this.PhaseTimer = 0f;
				this.Phase = 4;
			}
			break;
		// Keeps the slide going until the landing animation ends, then allows normal attacks and
		// hands over to LockOn.
		case 4:
			base.ScreenPosition = Vector2.Lerp(this.StartPosition, this.TargetPosition, this.StartMoveTimer / cStartMoveFrame);
			if (!this.ShikiSprite.IsAnimating())
			{
				this.IsFirstAttack = false;
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_00_IdleBattle);
				this.State.SetState("LockOn");
			}
			break;
		}
		// From phase 1 on, a touched enemy is added until the target list is full, and the partner
		// turns to face it.
		if (this.Phase > 0)
		{
			BattleObject touchObject = base.PlayerObject.BattleTouch.GetTouchObject(BattleObject.eBattleObjectType.ENEMY);
			if (touchObject != null && !this.TargetTask.IsFullList())
			{
				this.TargetTask.EntryTarget(touchObject);
				base.ParentBadge.UseFlash();
				this.SetLookDir(touchObject.DrawPosition);
			}
		}
	}

	/// <summary>
	/// Tells the doll to begin its own exit and plays the first exit animation.
	/// </summary>
	private void Func_FrameOutInit()
	{
		this.Phase = 0;
		this.StartMoveTimer = 0f;
		this.DollTask.FrameOutProcessStart();
		this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_99_6);
	}

	/// <summary>
	/// Phases run 0 → 11 → 12 → 1 and then the task is removed. Physics is skipped in phase 12, so
	/// the height stays frozen during the pause.
	/// </summary>
	private void Func_FrameOut()
	{
		if (this.Phase != 12)
		{
			this.UpdatePhysics();
		}
		switch (this.Phase)
		{
		// After the animation ends, launches with cEndGravityCount from the current position.
		case 0:
			if (!this.ShikiSprite.IsAnimating())
			{
				this.PhaseTimer = 0f;
				this.StartMoveTimer = 0f;
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_99_7);
				this.StartPosition = base.ScreenPosition;
				this.GravityCof = PsychicsPartnerBase.cGravityCofDefault;
				this.Gravity = BattleObject.SetCountGravity(cEndGravityCount, this.GravityCof);
				this.Phase = 11;
			}
			break;
		// Slides toward a point 96 px beyond the camera edge on the side faced, keeping the start
		// y. At 0.1333 s it saves Gravity and the timer and starts the effect pause.
		case 11:
		{
			this.PhaseTimer += Time.deltaTime;
			Vector2 exitPosition = this.StartPosition;
			Rect cameraDrawRect = this.BattleCameraObject.CameraDrawRect;
			if (this.Dir == BattleObject.eBattleObjectDir.LEFT)
			{
				exitPosition.x = cameraDrawRect.xMin - 96f;
			}
			else
			{
				exitPosition.x = cameraDrawRect.xMax + 96f;
			}
			base.ScreenPosition = Vector2.Lerp(this.StartPosition, exitPosition, this.PhaseTimer / cEndMoveFrame);
			if (this.PhaseTimer >= 0.13333334f)
			{
				this.PrevGravity = this.Gravity;
				this.StartMoveTimer = this.PhaseTimer;
				this.ChangeDimensionEffect(false);
				this.DollTask.ChangeDimensionEffect();
				this.PhaseTimer = 0f;
				this.Phase = 12;
			}
			break;
		}
		// The effect value falls from 0.5 toward 0 over 0.5 s (0.5 - PhaseTimer, clamped).
		// Afterwards Gravity and PhaseTimer are restored, so phase 1 continues the slide from
		// 0.1333 s.
		case 12:
		{
			this.PhaseTimer += Time.deltaTime;
			this.UpdateChangeDimensionEffect(Mathf.Clamp(0.5f - this.PhaseTimer, 0f, 1f));
			this.DollTask.UpdateChangeDimensionEffect(this.FlashCount, Mathf.Clamp(0.5f - this.PhaseTimer, 0f, 1f));
			this.Gravity = 0f;
			if (this.PhaseTimer >= 0.5f)
			{
				this.Gravity = this.PrevGravity;
				this.PhaseTimer = this.StartMoveTimer;
				this.Phase = 1;
				this.SetDimensionEffect();
				this.SetBlur(true);
				this.DollTask.SetDimensionEffect(this.BlurColor);
				this.ShikiSprite.Sprite.SuperUnpauseAnim();
			}
			break;
		}
		// Once past the top of the arc Gravity stays at 0, so the partner keeps its height. At
		// 0.25 s the doll is ended and this task removes itself.
		case 1:
		{
			this.PhaseTimer += Time.deltaTime;
			if (this.Gravity >= 0f)
			{
				this.Gravity = 0f;
			}
			Vector2 exitPosition = this.StartPosition;
			Rect cameraDrawRect = this.BattleCameraObject.CameraDrawRect;
			if (this.Dir == BattleObject.eBattleObjectDir.LEFT)
			{
				exitPosition.x = cameraDrawRect.xMin - 96f;
			}
			else
			{
				exitPosition.x = cameraDrawRect.xMax + 96f;
			}
			base.ScreenPosition = Vector2.Lerp(this.StartPosition, exitPosition, this.PhaseTimer / cEndMoveFrame);
			if (this.PhaseTimer >= cEndMoveFrame)
			{
				this.DollTask.ProcessEnd();
				this.RemoveTask();
			}
			break;
		}
		}
	}

	/// <summary>
	/// A touched enemy is taken only while the partner is not canceled, the doll is still moving
	/// and the list has room. The cancel check comes first, so a cancel frame never adds a target.
	/// </summary>
	private void Func_LockOn()
	{
		if (!this.IsCanceled)
		{
			if (this.GetIsCancelPsychics())
			{
				this.IsCanceled = true;
			}
			else if (!this.DollTask.IsFinishMove && !this.TargetTask.IsFullList())
			{
				BattleObject touchObject = base.PlayerObject.BattleTouch.GetTouchObject(BattleObject.eBattleObjectType.ENEMY);
				if (touchObject != null)
				{
					this.TargetTask.EntryTarget(touchObject);
				}
			}
		}
		if (!this.ShikiSprite.IsAnimating())
		{
			this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_00_IdleBattle);
		}
		// The doll finishing its move is the only way out of LockOn.
		if (this.DollTask.IsFinishMove)
		{
			this.State.SetState("Idle");
		}
	}

	private void Func_IdleInit()
	{
		this.ComboCount = 0;
		this.MoveBootFrame = PsychicsPartnerBase.cMoveBootFrame;
	}

	private void Func_Idle()
	{
		if (!this.ShikiSprite.IsAnimating())
		{
			this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_00_IdleBattle);
		}
		// A badge UseNow of exactly 0 also cancels.
		if (this.GetIsCancelPsychics() || base.ParentBadge.UseNow == 0f)
		{
			this.IsCanceled = true;
		}
		this.MoveBootFrame -= Time.deltaTime;
		if (this.MoveBootFrame <= 0f || this.IsCanceled)
		{
			// Goes to BattleEnd instead of leaving the screen when the battle result is already
			// set.
			if (!this.BattleManagerObject.IsSetBattleEndResult())
			{
				this.State.SetState("FrameOut");
			}
			else
			{
				this.State.SetState("BattleEnd");
			}
		}
		else
		{
			// Touching an enemy spends the badge, locks the enemy and starts a Move toward it,
			// with the doll starting its move as well.
			BattleObject touchObject = base.PlayerObject.BattleTouch.GetTouchObject(BattleObject.eBattleObjectType.ENEMY);
			if (touchObject != null)
			{
				this.TargetObject = touchObject;
				this.TargetTask.EntryTarget(this.TargetObject);
				base.ParentBadge.UsePsychics();
				base.ParentBadge.UseFlash();
				this.State.SetState("Move");
				this.DollTask.MoveProcessStart();
			}
		}
	}

	/// <summary>
	/// Places the destination 200 px from the target toward the screen center. For example, with
	/// xMin 0 and width 960, a target at x 100 gives x 300. The result is clipped with a 24×24
	/// margin.
	/// </summary>
	private void Func_MoveInit()
	{
		this.StartPosition = base.ScreenPosition;
		Vector2 screenPosition = this.TargetObject.ScreenPosition;
		Rect cameraDrawRect = this.BattleCameraObject.CameraDrawRect;
		float centerX = cameraDrawRect.xMin + cameraDrawRect.width / 2f;
		if (screenPosition.x < centerX)
		{
			screenPosition.x += 200f;
		}
		else if (screenPosition.x >= centerX)
		{
			screenPosition.x -= 200f;
		}
		this.TargetPosition = BattleField.GetBattleField.ClipObjectPosition(screenPosition, new Vector2(24f, 24f));
		this.SetLookDir(this.TargetPosition);
		this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_99_8);
		this.Phase = 0;
	}

	private void Func_Move()
	{
		this.UpdatePhysics();
		switch (this.Phase)
		{
		// After the wind-up animation, launches a small hop from ground level with
		// cMoveGravityCount.
		case 0:
			if (!this.ShikiSprite.IsAnimating())
			{
				this.GravityCof = PsychicsPartnerBase.cGravityCofDefault;
				this.Gravity = BattleObject.SetCountGravity(cMoveGravityCount, this.GravityCof);
				base.ZOffset = 0f;
				this.PhaseTimer = 0f;
				this.Phase = 1;
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_99_9);
			}
			break;
		// Advances only when both the 0.1667 s slide is done and the partner has landed.
		case 1:
			this.PhaseTimer += Time.deltaTime;
			base.ScreenPosition = Vector2.Lerp(this.StartPosition, this.TargetPosition, this.PhaseTimer / cMoveMoveFrame);
			if (this.PhaseTimer >= cMoveMoveFrame && base.ZOffset <= 0f)
			{
				this.Phase = 2;
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_99_10);
			}
			break;
		// After the landing animation, faces the target, starts the doll's attack and returns to
		// LockOn.
		case 2:
			if (!this.ShikiSprite.IsAnimating())
			{
				this.SetLookDir(this.TargetObject.DrawPosition);
				this.DollTask.AttackProcessStart();
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_10_AttackNormal);
				this.State.SetState("LockOn");
			}
			break;
		}
		// Runs in every phase, so targets can be added during the whole move.
		BattleObject touchObject = base.PlayerObject.BattleTouch.GetTouchObject(BattleObject.eBattleObjectType.ENEMY);
		if (touchObject != null && !this.TargetTask.IsFullList())
		{
			this.TargetTask.EntryTarget(touchObject);
			base.ParentBadge.UseFlash();
			this.SetLookDir(touchObject.DrawPosition);
		}
	}

	/// <summary>
	/// Phase 0 has no case here; SetFinishStart sets it with no active state, and SetFinishJump
	/// starts this state at phase 1.
	/// </summary>
	private void Func_Finish()
	{
		switch (this.Phase)
		{
		case 1:
			this.UpdatePhysics();
			if (!this.ShikiSprite.IsAnimating())
			{
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_11_AttackFinishEnd);
				this.Phase = 2;
			}
			break;
		// Plays the idle animation once the jump lands.
		case 2:
			this.UpdatePhysics();
			if (base.ZOffset <= 0f)
			{
				this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_00_IdleBattle);
				this.Phase = 3;
			}
			break;
		// Physics stops here since ZOffset is already clamped to 0; the state waits for the doll
		// before going back to Idle.
		case 3:
			if (this.DollTask.IsFinishMove)
			{
				this.State.SetState("Idle");
			}
			break;
		}
	}

	/// <summary>
	/// Only keeps the idle animation looping; no state change is made here.
	/// </summary>
	private void Func_BattleEnd()
	{
		if (!this.ShikiSprite.IsAnimating())
		{
			this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_00_IdleBattle);
		}
	}

	/// <summary>
	/// An equal x counts as LEFT.
	/// </summary>
	private void SetLookDir(Vector2 inTargetPos)
	{
		if (inTargetPos.x > base.ScreenPosition.x)
		{
			this.Dir = BattleObject.eBattleObjectDir.RIGHT;
		}
		else
		{
			this.Dir = BattleObject.eBattleObjectDir.LEFT;
		}
	}

	/// <summary>
	/// Per-frame arc scaled to 60 fps. For example, Gravity -4 at dt 1/60 raises ZOffset by 4, and
	/// then Gravity grows by GravityCof up to cObjectGravityMax. Below 0, ZOffset is clamped to 0
	/// and Gravity stops changing.
	/// </summary>
	protected void UpdatePhysics()
	{
		base.ZOffset -= this.Gravity * 60f * Time.deltaTime;
		if (base.ZOffset > 0f)
		{
			this.Gravity += this.GravityCof * 60f * Time.deltaTime;
			if (this.Gravity > BattleObject.cObjectGravityMax)
			{
				this.Gravity = BattleObject.cObjectGravityMax;
			}
		}
		else if (base.ZOffset < 0f)
		{
			base.ZOffset = 0f;
		}
	}

	/// <summary>
	/// Draw priority comes from the ground position before the height is subtracted, so jumping
	/// does not change the sort order. DrawPosition includes the height, while the shadow stays on
	/// the ground.
	/// </summary>
	protected void UpdatePosition()
	{
		float rotY = 0f;
		if (this.Dir == BattleObject.eBattleObjectDir.LEFT)
		{
			rotY = 180f;
		}
		this.ShikiSprite.transform.rotation = Quaternion.Euler(0f, rotY, 0f);
		Vector2 drawPosition = base.ScreenPosition;
		this.ShikiSprite.Priority = BattleObject.CalcDrawPriority(drawPosition);
		drawPosition.y -= base.ZOffset;
		this.ShikiSprite.transform.position = CalcCamera.ScreenToGlobal(drawPosition, this.ShikiSprite.Priority);
		base.DrawPosition = drawPosition;
		this.Shadow.UpdateShadow(base.ScreenPosition);
	}

	/// <summary>
	/// While blur is on, emits one blur copy every cBlurEffectFrame seconds.
	/// </summary>
	private void UpdateBlur()
	{
		if (!this.IsBlur)
		{
			return;
		}
		this.BlurFrame -= Time.deltaTime;
		if (this.BlurFrame <= 0f)
		{
			this.BlurFrame = PsychicsPartnerBase.cBlurEffectFrame;
			base.SetBlurEffect(this.ShikiSprite);
		}
	}

	/// <summary>
	/// True when the next hit reaches ComboMax; for example, ComboCount 2 with ComboMax 3 gives
	/// true.
	/// </summary>
	public bool IsComboFinish()
	{
		return this.ComboCount + 1 >= this.ComboMax;
	}

	public void SetAttackAnim(BattleObject inTargetObject)
	{
		if (!this.IsFirstAttack)
		{
			this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_10_AttackNormal, true);
			this.SetLookDir(inTargetObject.DrawPosition);
			this.SetAttackVoice(false);
		}
	}

	/// <summary>
	/// SetState(null) stops all state functions, so physics freezes until SetFinishJump.
	/// </summary>
	public virtual void SetFinishStart(BattleObject inTargetObject)
	{
		this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_11_AttackFinishStart, true);
		this.SetLookDir(inTargetObject.DrawPosition);
		this.Phase = 0;
		this.SetAttackVoice(true);
		this.State.SetState(null);
	}

	/// <summary>
	/// Launches the finishing jump and runs Finish from phase 1; it returns false in every case.
	/// </summary>
	public virtual bool SetFinishJump()
	{
		this.ShikiSprite.PlayAnimation((int)eAnimID.PC1_R_11_AttackFinishJump);
		this.Gravity = BattleObject.SetCountGravity(cFinishGravityCount, PsychicsPartnerBase.cGravityCofDefault);
		this.GravityCof = PsychicsPartnerBase.cGravityCofDefault;
		this.Phase = 1;
		this.State.SetState("Finish");
		return false;
	}

	/// <summary>
	/// State logic runs first so the sprite is placed from this frame's position, height and
	/// facing.
	/// </summary>
	public override void UpdateTask()
	{
		this.State.Update();
		this.UpdatePosition();
		this.UpdateBlur();
		this.UpdateAttackVoice();
	}

	/// <summary>
	/// Enters from the screen edge opposite the target and lands 350 px inside. For example, with
	/// xMin 0 and width 960, a target at x 200 gives entry 960 and landing 610. A target exactly at
	/// the center is decided by the player's side.
	/// </summary>
	public override void DoInitTask()
	{
		base.SetReferenceSprite(this.ShikiSprite.Sprite);
		this.SplashEffect.EntryRequestTask();
		this.FrameEffect.EntryRequestTask();
		this.ShikiSprite.SetActive(true);
		this.IsCanceled = false;
		Rect cameraDrawRect = this.BattleCameraObject.CameraDrawRect;
		this.TargetStartPosition = this.TargetObject.ScreenPosition;
		Vector2 landingPosition = this.TargetStartPosition;
		Vector2 entryPosition = landingPosition;
		float centerX = cameraDrawRect.xMin + cameraDrawRect.width / 2f;
		if (landingPosition.x < centerX)
		{
			entryPosition.x = cameraDrawRect.xMax;
			landingPosition.x = entryPosition.x - 350f;
		}
		else if (landingPosition.x > centerX)
		{
			entryPosition.x = cameraDrawRect.xMin;
			landingPosition.x = entryPosition.x + 350f;
		}
		else if (this.PlayerObject.ScreenPosition.x < centerX)
		{
			entryPosition.x = cameraDrawRect.xMin;
			landingPosition.x = entryPosition.x + 350f;
		}
		else
		{
			entryPosition.x = cameraDrawRect.xMax;
			landingPosition.x = entryPosition.x - 350f;
		}
		this.TargetPosition = BattleField.GetBattleField.ClipObjectPosition(landingPosition, Vector2.zero);
		base.ScreenPosition = BattleField.GetBattleField.ClipObjectPosition(entryPosition, new Vector2(24f, 24f));
		base.ZOffset = 0f;
		this.SetLookDir(this.TargetObject.DrawPosition);
		this.TargetTask.InitTarget(this.TargetObject);
		this.UpdatePosition();
		base.ParentBadge.UsePsychics();
		base.ParentBadge.UseFlash();
		this.State.SetState("FrameIn");
	}

	/// <summary>
	/// Hides the sprite and shadow. The doll task is not touched here.
	/// </summary>
	public override void DoFinishTask()
	{
		this.FrameEffect.RemoveRequestTask();
		this.FinishPartnerPsychics();
		this.TargetTask.FinishTarget();
		this.ShikiSprite.Hide(true);
		this.ShikiSprite.SetActive(false);
		this.Shadow.SetShow(false);
	}

	/// <summary>
	/// Accepts only a click on an enemy. With inIsBoot false it only tests, and with true it also
	/// stores the target DoInitTask needs.
	/// </summary>
	public override bool GetIsBootPsychic(bool inIsBoot)
	{
		if (base.PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.CLICK)
		{
			return false;
		}
		BattleObject touchObject = base.PlayerObject.BattleTouch.GetTouchObject(BattleObject.eBattleObjectType.ENEMY);
		if (touchObject == null)
		{
			return false;
		}
		if (inIsBoot)
		{
			this.TargetObject = touchObject;
		}
		return true;
	}

	protected override void PlayAttackVoice(bool inIsFinish)
	{
		SoundManager.eStreamLabel[][] voiceTable = new SoundManager.eStreamLabel[][]
		{
			new SoundManager.eStreamLabel[]
			{
				SoundManager.eStreamLabel.STRM_shiki_btl_fb01,
				SoundManager.eStreamLabel.STRM_shiki_btl_fb02,
				SoundManager.eStreamLabel.STRM_shiki_btl_fb03,
				SoundManager.eStreamLabel.STRM_shiki_btl_fb04,
				SoundManager.eStreamLabel.STRM_shiki_btl_fb05,
				SoundManager.eStreamLabel.STRM_shiki_btl_fb06,
				SoundManager.eStreamLabel.STRM_shiki_btl_fb07,
				SoundManager.eStreamLabel.STRM_shiki_btl_fb08,
				SoundManager.eStreamLabel.STRM_shiki_btl_fb09
			},
			new SoundManager.eStreamLabel[]
			{
				SoundManager.eStreamLabel.STRM_shiki_btl_atc01,
				SoundManager.eStreamLabel.STRM_shiki_btl_atc02,
				SoundManager.eStreamLabel.STRM_shiki_btl_atc03,
				SoundManager.eStreamLabel.STRM_shiki_btl_atc04,
				SoundManager.eStreamLabel.STRM_shiki_btl_atc05,
				SoundManager.eStreamLabel.STRM_shiki_btl_atc06,
				SoundManager.eStreamLabel.STRM_shiki_btl_atc07,
				SoundManager.eStreamLabel.STRM_shiki_btl_atc08
			}
		};
		// Random.Range with int bounds excludes the upper bound, so indexes are 0–8 for the 9
		// finish lines and 0–7 for the 8 attack lines.
		if (inIsFinish)
		{
			BattleUtility.BattlePlayVoicePartner(voiceTable[0][UnityEngine.Random.Range(0, 9)], false);
		}
		else
		{
			BattleUtility.BattlePlayVoicePartner(voiceTable[1][UnityEngine.Random.Range(0, 8)], false);
		}
	}

	/// <summary>
	/// Item ids passed to ParameterUtility.GetItemNum; only ComboPlus is read here.
	/// </summary>
	public enum eSticker
	{
		SpecialPlus = 714,
		BootPlus,
		ATKPlus,
		DEFPlus,
		ComboPlus,
		GaugePlus,
		MoveUp
	}

	/// <summary>
	/// Animation indexes passed to PlayAnimation. Numbering restarts at 30 for the PC1_R_99 group,
	/// and SprashStart is handed to CreateSplashEffect.
	/// </summary>
	protected enum eAnimID
	{
		PC1_R_00_IdleBattle = 0,
		PC1_R_10_AttackNormal,
		PC1_R_11_AttackFinishStart,
		PC1_R_11_AttackFinishJump,
		PC1_R_11_AttackFinishEnd,
		PC1_R_99_0 = 30,
		PC1_R_99_1,
		PC1_R_99_2,
		PC1_R_99_3,
		PC1_R_99_4,
		PC1_R_99_5,
		PC1_R_99_6,
		PC1_R_99_7,
		PC1_R_99_8,
		PC1_R_99_9,
		PC1_R_99_10,
		SprashStart
	}
}
