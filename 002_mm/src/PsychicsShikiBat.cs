/*
 * Adds an upper-field mode for a battle where the current enemy set is BOS_00, working together
 * with a BattleFieldBat field and a companion doll task. For that set, SetFinishJump launches the
 * shiki upward. From the under field this can lead to FieldChangeUpper, which follows the shiki
 * until it leaves the screen, switches the world and records the doll's horizontal offset.
 * SetUpperState then drops it back in through UpperFrameIn, and UpperIdle waits for an enemy touch
 * to start UpperLockOn. SetShikiDamage only records a request plus knockback, which UpperLockOn
 * turns into the "Damage" state and UpdateInertia decays.
 */
using System;
using UnityEngine;

public class PsychicsShikiBat : PsychicsShiki
{
	private const float cDamageIdleFrame = 0.16666667f;

	private const int cDamageGravityCount = 22;

	/// <summary>
	/// Set by each constructor call and cleared in ReleaseTexture, so it refers to the most
	/// recently constructed shiki.
	/// </summary>
	public static PsychicsShikiBat Instanse
	{
		get;
		private set;
	}

	private BattleFieldBat BattleFieldBatObject
	{
		get;
		set;
	}

	private bool IsRequestDamage
	{
		get;
		set;
	}

	/// <summary>
	/// Holds 20 or 23, the first ID of the front or back damage triple in eDamageAnimID.
	/// </summary>
	private int DamageBaseAnimID
	{
		get;
		set;
	}

	/// <summary>
	/// Horizontal knockback in pixels per 60 fps frame, set by SetShikiDamage and decayed by
	/// UpdateInertia.
	/// </summary>
	private Vector2 InertiaVector
	{
		get;
		set;
	}

	/// <summary>
	/// Horizontal distance from the shiki to the doll, measured as the shiki leaves the screen and
	/// added back in SetUpperState.
	/// </summary>
	private float DollUpperOffset
	{
		get;
		set;
	}

	public PsychicsShikiBat(BattleBadge inParentBadge) : base(inParentBadge)
	{
		PsychicsShikiBat.Instanse = this;
		// The as cast yields null when the field is not a BattleFieldBat, yet the BOS_00 paths
		// dereference this property.
		this.BattleFieldBatObject = (BattleField.GetBattleField as BattleFieldBat);
		this.State.Add(new StateFuncs.StateFuncBase("FieldChangeUpper", new StateFuncs.dStateFunc(this.Func_FieldChangeUpper), null));
		this.State.Add(new StateFuncs.StateFuncBase("UpperFrameIn", new StateFuncs.dStateFunc(this.Func_UpperFrameIn), null));
		this.State.Add(new StateFuncs.StateFuncBase("UpperLockOn", new StateFuncs.dStateFunc(this.Func_UpperLockOn), null));
		this.State.Add(new StateFuncs.StateFuncBase("UpperFinish", new StateFuncs.dStateFunc(this.Func_UpperFinish), null));
		// UpperIdle is the only state that passes a second delegate, Func_UpperIdleInit, which
		// zeroes ComboCount.
		this.State.Add(new StateFuncs.StateFuncBase("UpperIdle", new StateFuncs.dStateFunc(this.Func_UpperIdle), new StateFuncs.dStateFunc(this.Func_UpperIdleInit)));
	}

	public override void ReleaseTexture()
	{
		base.ReleaseTexture();
		PsychicsShikiBat.Instanse = null;
	}

	public override void SetFinishStart(BattleObject inTargetObject)
	{
		if (this.BattleManagerObject.Param.CurrentEnemySetID != mm.EMonsterSet.BOS_00)
		{
			base.SetFinishStart(inTargetObject);
			return;
		}
		// For BOS_00, leftover knockback and any pending damage request are also cleared.
		base.SetFinishStart(inTargetObject);
		this.InertiaVector = Vector2.zero;
		this.IsRequestDamage = false;
	}

	public override bool SetFinishJump()
	{
		if (this.BattleManagerObject.Param.CurrentEnemySetID != mm.EMonsterSet.BOS_00)
		{
			return base.SetFinishJump();
		}
		bool result = false;
		this.ShikiSprite.PlayAnimation(3);
		// Uses the same SetCountGravity(46, ...) arc as SetUpperState. The method returns true
		// only when the field change starts.
		this.Gravity = BattleObject.SetCountGravity(46, cGravityCofDefault);
		this.GravityCof = cGravityCofDefault;
		base.SetAttackVoice(true);
		this.Phase = 1;
		if (this.BattleFieldBatObject.IsUnderField)
		{
			bool flag = false;
			// A field change needs no special mode, a partner field change, and no battle end
			// result. The FORBID_CUTIN flag set here is deleted in phase 3 of UpperFrameIn.
			if (!this.BattleManagerObject.IsSpecial() && this.BattleFieldBatObject.IsPartnerFieldChange() && !this.BattleManagerObject.IsSetBattleEndResult())
			{
				flag = true;
			}
			if (flag)
			{
				this.BattleManagerObject.SetFlag(BattleManager.eFlag.FORBID_CUTIN);
				this.State.SetState("FieldChangeUpper");
				result = true;
			}
			else
			{
				this.State.SetState("Finish");
			}
		}
		else
		{
			this.State.SetState("UpperFinish");
		}
		return result;
	}

	private void Func_FieldChangeUpper()
	{
		int phase = this.Phase;
		if (phase == 1)
		{
			// Gravity is not changed here, so the offset moves by a constant Gravity per 60 fps
			// frame.
			this.ZOffset -= this.Gravity * 60f * Time.deltaTime;
			if (BattleManager.GetBattleManager.IsSetBattleEndResult())
			{
				// A battle end result aborts the rise, releases camera priority and goes to
				// Finish.
				this.BattleCameraObject.IsSetPriority = false;
				this.Phase = 1;
				this.State.SetState("Finish");
			}
			else if (this.BattleFieldBatObject.IsScreenOver(this.DrawPosition, 0f, 0f))
			{
				// Phase 2 has no branch in this method, so the shiki waits here after switching
				// the world until another state is set.
				this.PlayerObject.SetFlag(BattleObject.eFlag.IGNORE);
				this.BattleFieldBatObject.SetChangeWorld();
				this.DollUpperOffset = this.DollTask.DrawPosition.x - this.ScreenPosition.x;
				this.Phase = 2;
			}
			else
			{
				// Priority is cleared for AimCamera and set again, keeping the camera on the
				// rising shiki each frame.
				this.BattleCameraObject.IsSetPriority = false;
				this.BattleCameraObject.AimCamera(this.DrawPosition);
				this.BattleCameraObject.IsSetPriority = true;
			}
		}
	}

	private void Func_UpperLockOn()
	{
		// Touched enemies are added as targets until cancel, the doll's move finishing, or a full
		// target list.
		if (!this.IsCanceled)
		{
			if (this.GetIsCancelPsychics())
			{
				this.IsCanceled = true;
			}
			else if (!this.DollTask.IsFinishMove && !this.TargetTask.IsFullList())
			{
				BattleObject touchObject = this.PlayerObject.BattleTouch.GetTouchObject(BattleObject.eBattleObjectType.ENEMY);
				if (touchObject != null)
				{
					this.TargetTask.EntryTarget(touchObject);
				}
			}
		}
		if (!this.ShikiSprite.IsAnimating())
		{
			this.ShikiSprite.PlayAnimation(0);
		}
		// A pending damage request wins over the move finishing.
		if (this.IsRequestDamage)
		{
			this.State.SetState("Damage");
		}
		else if (this.DollTask.IsFinishMove)
		{
			this.State.SetState("UpperIdle");
		}
	}

	private void Func_UpperFinish()
	{
		// Phase 1 plays the jump animation under physics, then switches to animation 4. Phase 2
		// falls until ZOffset reaches 0 or below. Phase 3 waits for the doll.
		int phase = this.Phase;
		if (phase != 1)
		{
			if (phase != 2)
			{
				if (phase == 3)
				{
					if (this.DollTask.IsFinishMove)
					{
						this.State.SetState("UpperIdle");
					}
				}
			}
			else
			{
				this.UpdatePhysics();
				if (this.ZOffset <= 0f)
				{
					this.ShikiSprite.PlayAnimation(0);
					this.Phase = 3;
				}
			}
		}
		else
		{
			this.UpdatePhysics();
			if (!this.ShikiSprite.IsAnimating())
			{
				this.ShikiSprite.PlayAnimation(4);
				this.Phase = 2;
			}
		}
	}

	private void Func_UpperIdleInit()
	{
		this.ComboCount = 0;
	}

	private void Func_UpperIdle()
	{
		if (!this.ShikiSprite.IsAnimating())
		{
			this.ShikiSprite.PlayAnimation(0);
		}
		// A cancel input, a badge UseNow of exactly 0, or a partner field change each cancel and
		// lead to FrameOut.
		if (this.GetIsCancelPsychics() || this.ParentBadge.UseNow == 0f)
		{
			this.IsCanceled = true;
		}
		if (this.BattleFieldBatObject.IsPartnerFieldChange())
		{
			this.IsCanceled = true;
		}
		if (this.IsCanceled)
		{
			this.State.SetState("FrameOut");
		}
		else
		{
			// Touching an enemy spends psychics and flash, then starts the doll's attack.
			BattleObject battleObject = this.PlayerObject.BattleTouch.GetTouchObject(BattleObject.eBattleObjectType.ENEMY);
			if (battleObject != null)
			{
				this.TargetObject = battleObject;
				this.TargetTask.EntryTarget(this.TargetObject);
				this.ParentBadge.UsePsychics();
				this.ParentBadge.UseFlash();
				this.State.SetState("UpperLockOn");
				this.DollTask.AttackProcessStart();
			}
		}
	}

	private void Func_UpperFrameIn()
	{
		int phase = this.Phase;
		// Phase 0 waits 0.3 s. Phase 1 rises until Gravity is at least 0 and shows the shadow.
		// Phase 2 falls to ZOffset 0 or below. Phase 3 waits for the doll and clears FORBID_CUTIN.
		switch (phase)
		{
		case 0:
			this.PhaseTimer += Time.deltaTime;
			if (this.PhaseTimer > 0.3f)
			{
				this.ShikiSprite.PlayAnimation(3);
				this.DollTask.StartUpperState();
				this.Phase = 1;
			}
			break;
		case 1:
			this.UpperFrameInUpdatePhysics();
			if (!this.ShikiSprite.IsAnimating())
			{
				this.ShikiSprite.PlayAnimation(4);
			}
			if (this.Gravity >= 0f)
			{
				this.Shadow.SetShow(true);
				this.Phase = 2;
			}
			break;
		case 2:
			this.UpdatePhysics();
			if (this.ZOffset <= 0f)
			{
				this.ShikiSprite.PlayAnimation(0);
				this.Phase = 3;
			}
			break;
		case 3:
			if (this.DollTask.IsFinishMove)
			{
				this.BattleManagerObject.DeleteFlag(BattleManager.eFlag.FORBID_CUTIN);
				this.State.SetState("UpperIdle");
			}
			break;
		}
	}

	public void SetUpperState()
	{
		this.IsRequestDamage = false;
		// The shiki re-enters at ZOffset -340 from (480, 320) with its shadow hidden. With a
		// stored offset of 40, the doll starts at x 520.
		this.ZOffset = -340f;
		this.Shadow.SetShow(false);
		this.Gravity = BattleObject.SetCountGravity(46, cGravityCofDefault);
		this.GravityCof = cGravityCofDefault;
		this.ScreenPosition = new Vector2(480f, 320f);
		this.UpdatePosition();
		Vector2 screenPosition = this.ScreenPosition;
		screenPosition.x += this.DollUpperOffset;
		this.DollTask.SetUpperState(screenPosition);
		this.Phase = 0;
		this.PhaseTimer = 0f;
		this.State.SetState("UpperFrameIn");
	}

	private void UpperFrameInUpdatePhysics()
	{
		this.ZOffset -= this.Gravity * 60f * Time.deltaTime;
		// Gravity only grows while ZOffset is above 0, capped at cObjectGravityMax.
		if (this.ZOffset > 0f)
		{
			this.Gravity += this.GravityCof * 60f * Time.deltaTime;
			if (this.Gravity > BattleObject.cObjectGravityMax)
			{
				this.Gravity = BattleObject.cObjectGravityMax;
			}
		}
	}

	public void SetShikiDamage(Vector2 inDamageSrcPosition)
	{
		// Further requests are ignored while one is pending.
		if (this.IsRequestDamage)
		{
			return;
		}
		// A source to the right pushes the shiki left and picks 23 when it faces LEFT, 20
		// otherwise. A source at or left of it mirrors both choices.
		if (inDamageSrcPosition.x > this.ScreenPosition.x)
		{
			this.InertiaVector = new Vector2(-6.6000004f, 0f);
			if (this.Dir == BattleObject.eBattleObjectDir.LEFT)
			{
				this.DamageBaseAnimID = 23;
			}
			else
			{
				this.DamageBaseAnimID = 20;
			}
		}
		else
		{
			this.InertiaVector = new Vector2(6.6000004f, 0f);
			if (this.Dir == BattleObject.eBattleObjectDir.LEFT)
			{
				this.DamageBaseAnimID = 20;
			}
			else
			{
				this.DamageBaseAnimID = 23;
			}
		}
		this.IsRequestDamage = true;
	}

	private void PlayDamageVoice()
	{
		SoundManager.eStreamLabel[] array = new SoundManager.eStreamLabel[]
		{
			SoundManager.eStreamLabel.STRM_shiki_btl_dmg01,
			SoundManager.eStreamLabel.STRM_shiki_btl_dmg02,
			SoundManager.eStreamLabel.STRM_shiki_btl_dmg03
		};
		// The integer Range excludes 3, so it picks an index from 0 to 2.
		SoundManager.PlayStream(array[UnityEngine.Random.Range(0, 3)]);
	}

	public void UpdateInertia()
	{
		// At 60 fps num is 1, so 6.6 loses 0.3 per frame, reaching 0 after 22 frames and moving
		// about 75.9 pixels. The clamp stops the sign flipping.
		float num = 60f * Time.deltaTime;
		this.ScreenPosition += this.InertiaVector * num;
		Vector2 inertiaVector = this.InertiaVector;
		float num2 = 0.3f * num;
		if (inertiaVector.x > 0f)
		{
			inertiaVector.x -= num2;
			if (inertiaVector.x <= 0f)
			{
				inertiaVector.x = 0f;
			}
		}
		else if (inertiaVector.x < 0f)
		{
			inertiaVector.x += num2;
			if (inertiaVector.x >= 0f)
			{
				inertiaVector.x = 0f;
			}
		}
		this.InertiaVector = inertiaVector;
	}

	public override void SetSpecial(bool inIsSpecial)
	{
		// DoSetSpecial always runs. The rest applies only for BOS_00 on the upper field once the
		// task is added.
		this.DoSetSpecial(inIsSpecial);
		if (this.BattleManagerObject.Param.CurrentEnemySetID != mm.EMonsterSet.BOS_00)
		{
			return;
		}
		if (this.BattleFieldBatObject.IsUnderField)
		{
			return;
		}
		if (!this.IsAddTaskManager)
		{
			return;
		}
		if (inIsSpecial)
		{
			// Entering special hides the sprite and clears the state. Leaving shows it again and
			// returns to UpperIdle.
			this.ZOffset = 0f;
			this.ShikiSprite.PlayAnimation(0);
			this.ShikiSprite.Hide(true);
			this.State.SetState(null);
			this.DollTask.SetSpecial(inIsSpecial);
		}
		else
		{
			this.ShikiSprite.Hide(false);
			this.State.SetState("UpperIdle");
			this.DollTask.SetSpecial(inIsSpecial);
		}
	}

	public override void DoFinishTask()
	{
		base.DoFinishTask();
		// Finishing on the upper field in BOS_00 without a battle result switches the world back.
		if (this.BattleManagerObject.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_00 && !this.BattleFieldBatObject.IsUnderField && !this.BattleManagerObject.IsSetBattleEndResult())
		{
			this.BattleFieldBatObject.SetChangeWorld();
		}
	}

	/// <summary>
	/// Two triples of start, now and end, starting at 20 and 23.
	/// </summary>
	private enum eDamageAnimID
	{
		PC1_R_02_DamageFrontStart = 20,
		PC1_R_02_DamageFrontNow,
		PC1_R_02_DamageFrontEnd,
		PC1_R_02_DamageBackStart = 23,
		PC1_R_02_DamageBackNow,
		PC1_R_02_DamageBackEnd
	}
}
