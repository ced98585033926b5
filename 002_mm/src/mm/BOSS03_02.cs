/*
 * Runs one boss monster as a frame-driven state machine drawn with two alternate "lion" sprites,
 * with help from a BOSS03 object for prefabs, effects, offsets and sequence changes. boot installs
 * S_FuncMain and S_FuncDraw as the main and draw pipelines, and S_FuncInit picks the first proc.
 * Each proc is a method called once per frame through pipeline 1. S_SetProc resets the shared
 * _phase and _cnt counters that every proc uses to run its entry step once and move through its
 * phases. S_FuncMain turns blow, death and special requests into procs and ticks two timers. These
 * timers cause a grab attack and a sequence change.
 */
using UnityEngine;
using System;
namespace mm
{
	public class BOSS03_02 : Monster
	{
		/// <summary>
		/// Pipeline slot indexes passed to base.Next: main logic, the current proc, and drawing.
		/// </summary>
		private const int PIPELINE_MAIN = 0;
		private const int PIPELINE_PROC = 1;
		private const int PIPELINE_DRAW = 2;
		private const int LION_SPR_MAX = 2;
		/// <summary>
		/// Starting value of _fromSeq2Timer when this boss is created after a sequence change; it
		/// is reduced by GetDeltaTime each main frame.
		/// </summary>
		private const int FROM_SEQ2_TIMER = 1800;
		private const int IDLE_NORM_PHASE_START = 0;
		private const int IDLE_NORM_PHASE_WAIT = 1;
		private const int IDLE_NORM_PHASE_END = 2;
		private const int MOVE_NORM_PHASE_START = 0;
		private const int MOVE_NORM_PHASE_MOVE = 1;
		private const int MOVE_NORM_PHASE_END = 2;
		private const int ATTKCACH_PHASE_SIGH = 0;
		private const int ATTKCACH_PHASE_POSTURE = 1;
		private const int ATTKCACH_PHASE_LOOP = 2;
		private const int ATTKCACH_PHASE_CATCH_IN = 3;
		private const int ATTKCACH_PHASE_CATCH_POSE = 4;
		private const int ATTKCACH_PHASE_CATCH_LIFT = 5;
		private const int ATTKCACH_PHASE_PRESS_IN = 6;
		private const int ATTKCACH_PHASE_PRESS = 7;
		private const int ATTKCACH_PHASE_RETURN = 8;
		private const int ATTKCACH_PHASE_LAND = 9;
		private const int ATTKCACH_PHASE_RET_THROUGH = 10;
		private const int ATTK_FRNT_PHASE_WARP_OUT = 0;
		private const int ATTK_FRNT_PHASE_WARP_IN = 1;
		private const int ATTK_FRNT_PHASE_ATTACK = 2;
		private const int FROMSEQ2_PHASE_FADE = 0;
		private const int FROMSEQ2_PHASE_CHANGE = 1;
		private int mVersion;
		/// <summary>
		/// Helper returned by BOSS03.GetInstance, or built by the constructor; it owns prefab
		/// names, effects, draw offset tables and the sequence change.
		/// </summary>
		private BOSS03 mCommon;
		/// <summary>
		/// Which lion sprite (0 or 1) and which animation on it was last set by the private
		/// BtlAnm_SetAnm; IsEnd, GetFrame, the attack routines and S_FuncDraw all read these.
		/// </summary>
		private int _sprId;
		private int _anmId;
		/// <summary>
		/// Frame counter of the current proc or phase; 0 marks its first frame, and S_SetProc and
		/// each phase change reset it.
		/// </summary>
		private int _cnt;
		private int _limit;
		/// <summary>
		/// Countdown shared by idle wait time and by the catch return movement.
		/// </summary>
		private float _delta;
		private int _phase;
		/// <summary>
		/// Current proc, kept so S_FuncDraw can tell which drawing mode applies.
		/// </summary>
		private System.Action _pvProc;
		/// <summary>
		/// Move target position read by S_LimitMoveByP2Speed_3D and S_MoveNextLength.
		/// </summary>
		private Vector3 _n;
		/// <summary>
		/// Per-frame movement vector added to _obj, filled by S_LimitMoveByP2Speed_3D or set
		/// directly to ±24 for the catch dash.
		/// </summary>
		private Vector3 _m;
		/// <summary>
		/// Countdown to the grab attack; it is clamped at 0 so the exact equality test in
		/// S_ChkTimer can match.
		/// </summary>
		private float _timerTbl;
		/// <summary>
		/// True while the player is held by the grab attack; the blow, dead and special procs use
		/// it to release the player.
		/// </summary>
		private bool _Flag_isCatch;
		/// <summary>
		/// When false, a blow request only zeroes gravity and does not switch to S_ProcBlow.
		/// </summary>
		private bool _Flag_isThroughReq;
		/// <summary>
		/// Set at random when the player touches the boss in idle; it forces the next action to be
		/// the warp attack.
		/// </summary>
		private bool _Flag_isTouch;
		private float _SimpleMoveNormal_delta;
		private int _SimpleMoveNormal_sound;
		/// <summary>
		/// Player gravity values saved on a grab so they can be restored on release.
		/// </summary>
		private float _player_Gravity;
		private float _player_GravityCof;
		private bool _fromSeq2;
		/// <summary>
		/// Countdown that, once it reaches exactly 0 (it is clamped), sends S_ProcIdleNormal into
		/// the sequence change even above the HP threshold.
		/// </summary>
		private float _fromSeq2Timer;
		/// <summary>
		/// Makes the press-in repositioning of the held player happen once per press-in phase.
		/// </summary>
		private bool _is_attack_catch_press_in;
		/// <summary>
		/// Two lion sprites: index 0 carries idle, move, warp and grab animations, index 1 the weak
		/// and strong attacks. Only one is shown at a time.
		/// </summary>
		private AnimSprite[] mLionSpr = new AnimSprite[2];
		/// <summary>
		/// Per-sprite material copies used for normal drawing and flash tinting, and color-mask
		/// copies used when the monster is in synchro.
		/// </summary>
		private Material[] mLionMat = new Material[2];
		private Material[] mLionSyn = new Material[2];
		/// <summary>
		/// Reuses the object from BOSS03.GetInstance and creates a BOSS03 around this monster only
		/// when that returns null; sprites are set up either way.
		/// </summary>
		public BOSS03_02(int paramId, float x, float y) : base(paramId, x, y)
		{
			this.mCommon = BOSS03.GetInstance;
			if (this.mCommon == null)
			{
				this.mCommon = new BOSS03(this);
			}
			this.mCommon.SetupSprite();
		}
		public override void OnInitialize()
		{
			base.OnInitialize();
		}
		/// <summary>
		/// Detaches both lion sprites and clears the material textures before the base release.
		/// </summary>
		public override void OnRelease()
		{
			for (int i = 0; i < 2; i++)
			{
				base.BtlAnm_Leave(ref this.mLionSpr[i]);
				if (this.mLionMat[i] != null)
				{
					this.mLionMat[i].mainTexture = null;
					this.mLionMat[i] = null;
				}
				if (this.mLionSyn[i] != null)
				{
					this.mLionSyn[i].mainTexture = null;
					this.mLionSyn[i] = null;
				}
			}
			base.OnRelease();
		}
		public override void OnStart()
		{
			// For each lion sprite, swaps in its own material copy so color and shader changes
			// affect only this sprite. It also builds a synchro material from the battle
			// color-mask material with that sprite's texture and color.
			this.SetVersion(this.mVersion);
			base.OnStart(this.mCommon.GetPrefabName(0, false));
			for (int i = 0; i < 2; i++)
			{
				base.BtlAnm_Entry(ref this.mLionSpr[i], this.mCommon.GetPrefabName(i, false), 0);
				SpriteMesh spriteMesh = (SpriteMesh)this.mLionSpr[i].Sprite.spriteMesh;
				this.mLionMat[i] = new Material(spriteMesh.material);
				this.mLionMat[i].CopyPropertiesFromMaterial(spriteMesh.material);
				spriteMesh.material = this.mLionMat[i];
				this.mLionSyn[i] = new Material(BattleManager.GetBattleManager.ColorMaskMaterial);
				this.mLionSyn[i].mainTexture = spriteMesh.texture;
				this.mLionSyn[i].SetColor("_Color", BattleDraw.cBigSynchroColor);
			}
		}
		/// <summary>
		/// Puts both lion sprites back on their normal material with the default shader and white
		/// color, then switches to the synchro material if the monster is in synchro.
		/// </summary>
		public override void OnDamage()
		{
			for (int i = 0; i < 2; i++)
			{
				SpriteMesh spriteMesh = (SpriteMesh)this.mLionSpr[i].Sprite.spriteMesh;
				spriteMesh.material = this.mLionMat[i];
				this.mLionMat[i].shader = this.mDefaultShader;
				this.mLionSpr[i].Sprite.SetColor(new Color(1f, 1f, 1f));
				if (this.mBattleMonster.IsSynchro)
				{
					spriteMesh.material = this.mLionSyn[i];
				}
			}
		}
		public override void OnBlow()
		{
			this.mNextState = Monster.StateBlow;
			base.OnBlow();
		}
		public override void OnDead()
		{
			this.mNextState = Monster.StateDead;
			base.OnDead();
		}
		/// <summary>
		/// Order matters: S_FuncInit chooses the first proc through pipeline 1 before the main and
		/// draw pipelines are installed.
		/// </summary>
		protected override void boot()
		{
			this.mNextState = string.Empty;
			this.S_FuncInit();
			base.Next(0, new System.Action(this.S_FuncMain));
			base.Next(2, new System.Action(this.S_FuncDraw));
		}
		protected override void settle()
		{
			this.S_FuncTerm();
			BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
		}
		/// <summary>
		/// A blow uses the base flash routine and a pending death skips the flash. Otherwise a new
		/// DMG_FLASH starts a 0.2 s flash that swaps the lion materials on alternate frames.
		/// </summary>
		protected override void UpdateDamageFlash()
		{
			if (this.mBattleMonster.IsFlag(BattleObject.eFlag.DMG_BLOW))
			{
				this.DoUpdateDamageFlash();
				return;
			}
			if (this.mLastRequest == BattleObject.eRequestType.DEAD)
			{
				return;
			}
			if (this.mBattleMonster.IsFlag(BattleObject.eFlag.DMG_FLASH))
			{
				this.mBattleMonster.DeleteFlag(BattleObject.eFlag.DMG_FLASH);
				this.mFlashTime = 0.2f;
				for (int i = 0; i < 2; i++)
				{
					this.mLionMat[i].color = BattleDraw.cFlashColor;
				}
			}
			if (this.mFlashTime <= 0f)
			{
				return;
			}
			// Even counts show the normal material with the default shader; odd counts show either
			// the synchro material or the text shader.
			this.mFlashCount++;
			for (int j = 0; j < 2; j++)
			{
				SpriteMesh spriteMesh = (SpriteMesh)this.mLionSpr[j].Sprite.spriteMesh;
				if (this.mFlashCount % 2 == 0)
				{
					spriteMesh.material = this.mLionMat[j];
					this.mLionMat[j].shader = this.mDefaultShader;
				}
				else
				{
					if (this.mBattleMonster.IsSynchro)
					{
						spriteMesh.material = this.mLionSyn[j];
					}
					else
					{
						spriteMesh.material = this.mLionMat[j];
						this.mLionMat[j].shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
					}
				}
			}
			// The flash timer does not run down during hit stop, so the flash lasts longer in real
			// time when hits freeze the game.
			if (!this.mBattleMonster.IsHitStop)
			{
				this.mFlashTime -= Time.deltaTime;
				if (this.mFlashTime <= 0f)
				{
					for (int k = 0; k < 2; k++)
					{
						SpriteMesh spriteMesh2 = (SpriteMesh)this.mLionSpr[k].Sprite.spriteMesh;
						spriteMesh2.material = this.mLionMat[k];
						this.mLionMat[k].shader = this.mDefaultShader;
						this.mLionMat[k].color = Color.white;
					}
					this.mFlashTime = 0f;
					this.mFlashCount = 0;
				}
			}
		}
		/// <summary>
		/// Restores both lion sprites and the main sprite to their own material, default shader and
		/// white color; called when a blow ends.
		/// </summary>
		private void ClearDamageFlash()
		{
			for (int i = 0; i < 2; i++)
			{
				SpriteMesh spriteMesh = (SpriteMesh)this.mLionSpr[i].Sprite.spriteMesh;
				spriteMesh.material = this.mLionMat[i];
				this.mLionMat[i].shader = this.mDefaultShader;
				this.mLionMat[i].color = Color.white;
			}
			SpriteMesh spriteMesh2 = (SpriteMesh)this.mSprite.Sprite.spriteMesh;
			spriteMesh2.material = this.mMaterial;
			this.mMaterial.shader = this.mDefaultShader;
			this.mMaterial.color = Color.white;
		}
		/// <summary>
		/// Hides both lion sprites, shows only the chosen one and starts its animation. It records
		/// sprite and animation ids so later checks read the right sprite.
		/// </summary>
		private void BtlAnm_SetAnm(int sprId, int anmId, int eoa)
		{
			for (int i = 0; i < 2; i++)
			{
				base.BtlAnm_Hide(this.mLionSpr[i]);
			}
			this.mLionSpr[sprId].Hide(false);
			base.BtlAnm_SetAnm(this.mLionSpr[sprId], anmId, true);
			this._sprId = sprId;
			this._anmId = anmId;
		}
		private bool BtlAnm_IsEnd()
		{
			return base.BtlAnm_IsEnd(this.mLionSpr[this._sprId]);
		}
		private int BtlAnm_GetFrame()
		{
			return base.BtlAnm_GetFrame(this.mLionSpr[this._sprId]);
		}
		/// <summary>
		/// Installs the proc in pipeline 1 and resets the enemy proc state, phase and counter, so
		/// every proc starts at phase 0 with _cnt 0.
		/// </summary>
		private void S_SetProc(System.Action pvProc)
		{
			base.Next(1, pvProc);
			base.BtlEnm_InitProc();
			this._pvProc = pvProc;
			this._phase = 0;
			this._cnt = 0;
		}
		private void S_SetProcAction()
		{
			this.S_SetProc(new System.Action(this.S_ProcMoveNormal));
		}
		/// <summary>
		/// A touch always leads to the warp attack. Otherwise a roll of Randi(100) under 35 picks
		/// the weak attack, 35 to 49 the strong attack, and the rest the warp attack.
		/// </summary>
		private void S_SetProcAttack()
		{
			if (this._Flag_isTouch)
			{
				this._Flag_isTouch = false;
				this.S_SetProc(new System.Action(this.S_ProcAttackWarpFrontBack));
				return;
			}
			int roll = base.Randi(100);
			if (roll < 35)
			{
				this.S_SetProc(new System.Action(this.S_ProcAttackWeak));
				return;
			}
			if (roll < 50)
			{
				this.S_SetProc(new System.Action(this.S_ProcAttackStrong));
				return;
			}
			this.S_SetProc(new System.Action(this.S_ProcAttackWarpFrontBack));
		}
		/// <summary>
		/// On the first frame it adds the boss gauge and sets the manager's direct mode, then waits
		/// for the base appear routine to report false.
		/// </summary>
		private void S_ProcAppear()
		{
			if (this._cnt == 0)
			{
				this._cnt++;
				base.BtlEnm_EntryGaugeBS();
				BtlMgr_SetMode_Direct();
			}
			if (!base.BtlEnm_ProcAppear())
			{
				this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
			}
		}
		/// <summary>
		/// Checks run in priority order each frame: sequence change first, then the grab timer,
		/// then the normal idle wait.
		/// </summary>
		private void S_ProcIdleNormal()
		{
			base.BtlEnm_Flip2Ply();
			// Either the HP percent check passes, or this is the post-change boss and its 1800
			// countdown has run out.
			if (base.BtlEnm_IsRestHpPercent(30) || (this._fromSeq2 && this._fromSeq2Timer == 0f))
			{
				this._Flag_isThroughReq = false;
				this.mCommon.Boss03_CatchEff_Clear();
				this.S_SetProc(new System.Action(this.S_ProcDirectionToSeq2));
				return;
			}
			if (this.S_ChkTimer())
			{
				this.S_ResTimer();
				this.S_SetProc(new System.Action(this.S_ProcAttackCatch));
				return;
			}
			if (this._cnt == 0)
			{
				this._cnt++;
				// Idle time comes from BtlEnm_GetFrq and is counted down by GetDeltaTime.
				this._delta = base.BtlEnm_GetFrq();
			}
			this.S_SimpleIdleNormal(this._cnt++);
			// Each frame of touch gives a Randi(100) < 20 chance to request the warp attack, which
			// also ends the wait early.
			if (base.BtlTouch_IsTouch(this) && base.Randi(100) < 20)
			{
				this._Flag_isTouch = true;
			}
			this._delta -= this.GetDeltaTime;
			if (this._Flag_isTouch || this._delta < 0f)
			{
				// When the wait ends, BtlEnm_IsFrqAtk decides between an attack and a random move.
				if (this._Flag_isTouch || base.BtlEnm_IsFrqAtk())
				{
					this.S_SetProcAttack();
					return;
				}
				this.S_SetProcAction();
			}
		}
		private void S_ProcMoveNormal()
		{
			switch (this._phase)
			{
			case MOVE_NORM_PHASE_START:
			{
				// Picks a random target inside the clip field; the y range depends on the chosen x
				// through ClipTop. The boss then faces the target.
				BattleField.ClipMoveField clipField = BattleField.GetBattleField.GetClipField();
				this._n.x = this.Randf(clipField.ClipLeft, clipField.ClipRight);
				this._n.y = this.Randf(clipField.ClipTop(this._n.x), clipField.ClipDown);
				this._n.z = 0f;
				base.BtlEnm_SetFlipH(this._n.x > this._obj_x);
				this._phase = MOVE_NORM_PHASE_MOVE;
				this._cnt = 0;
				return;
			}
			case MOVE_NORM_PHASE_MOVE:
				// Passing true also stops the move if the boss leaves the field.
				if (!this.S_SimpleMoveNormal(true, this._cnt++))
				{
					this._phase = MOVE_NORM_PHASE_END;
					this._cnt = 0;
					return;
				}
				break;
			case MOVE_NORM_PHASE_END:
				this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
				break;
			default:
				return;
			}
		}
		/// <summary>
		/// The voice plays only on the first frame; S_SimpleAttackWeak then runs the attack until
		/// it returns false.
		/// </summary>
		private void S_ProcAttackWeak()
		{
			if (this._cnt == 0)
			{
				base.BtlEnm_Flip2Ply();
				base.BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_minami_n_btl_atcS02, this._obj_x);
			}
			if (!this.S_SimpleAttackWeak(this._cnt++))
			{
				this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
			}
		}
		private void S_ProcAttackStrong()
		{
			if (this._cnt == 0)
			{
				base.BtlEnm_Flip2Ply();
				base.BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_minami_n_btl_atcS03, this._obj_x);
				base.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B006_kinnkyori_kougeki_L, this._obj_x);
			}
			if (!this.S_SimpleAttackStrong(this._cnt++))
			{
				this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
			}
		}
		/// <summary>
		/// Grab attack: a sign effect, then a windup and a horizontal dash. The dash either grabs
		/// the player and runs through catch, lift and press phases, or misses and walks back to a
		/// point near the clip edge.
		/// </summary>
		private void S_ProcAttackCatch()
		{
			BattlePlayer battlePlayer = BattlePlayer.GetBattlePlayer;
			switch (this._phase)
			{
			case ATTKCACH_PHASE_SIGH:
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 3, 1);
					this.mCommon.Boss03_CatchEffSign_Entry(this);
					base.BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_minami_n_btl_fb06, this._obj_x);
				}
				if (this.mCommon.Boss03_CatchEffSign_IsEnd())
				{
					this._phase = ATTKCACH_PHASE_POSTURE;
					this._cnt = 0;
					return;
				}
				break;
			case ATTKCACH_PHASE_POSTURE:
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 7, 1);
					// Dash speed is 24 per frame in the facing direction, added to _obj_x during
					// the loop phase.
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						this._m.x = -24f;
					}
					else
					{
						this._m.x = 24f;
					}
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase = ATTKCACH_PHASE_LOOP;
					this._cnt = 0;
					return;
				}
				break;
			case ATTKCACH_PHASE_LOOP:
			{
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 8, 0);
					this.mCommon.Boss03_CatchEffPosture_Entry(this);
					// Collision sleeps and clipping is off during the dash, so the boss can run
					// off screen; LAND or RET_THROUGH turn both back on.
					base.BtlCol_Sleep(true);
					base.BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);
				}
				this._obj_x += this._m.x;
				if (this.S_CheckCatchPlayer())
				{
					this._phase = ATTKCACH_PHASE_CATCH_IN;
					this._cnt = 0;
					return;
				}
				// The dash continues while the boss is within 192 of the display. It also
				// continues while it has not yet crossed x = 512 in its running direction.
				// Example: facing L at x 600 and off display, it still keeps dashing.
				bool keepDashing = base.BtlUtil_CheckIntoDisplay(this._obj, 192);
				if (!keepDashing && ((this.Orient == Rigidbody.ORIENT.L && this._obj_x > 512f) || (this.Orient == Rigidbody.ORIENT.R && this._obj_x < 512f)))
				{
					keepDashing = true;
				}
				if (!keepDashing)
				{
					this._phase = ATTKCACH_PHASE_RET_THROUGH;
					this._cnt = 0;
					return;
				}
				break;
			}
			case ATTKCACH_PHASE_CATCH_IN:
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 9, 1);
					base.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B006_tukamikougeki_01, this._obj_x);
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase = ATTKCACH_PHASE_CATCH_POSE;
					this._cnt = 0;
					return;
				}
				break;
			case ATTKCACH_PHASE_CATCH_POSE:
			{
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 10, 1);
					this.mCommon.Boss03_CatchEffCatch_Entry(this);
				}
				// Grabs once per attack: saves and zeroes the player's gravity, forces a sure blow
				// with pain, sets manager flag 524288u and turns the player to the other side.
				if (!this._Flag_isCatch && !base.BtlObj_IsInvalid(battlePlayer) && this.S_CheckCatchPlayer())
				{
					this._Flag_isCatch = true;
					this._player_Gravity = battlePlayer.Gravity;
					this._player_GravityCof = battlePlayer.GravityCof;
					battlePlayer.Gravity = 0f;
					battlePlayer.GravityCof = 0f;
					battlePlayer.SetRequest(BattleObject.eRequestType.BLOW);
					battlePlayer.SetFlag(BattleObject.eFlag.SURE_BLOW);
					battlePlayer.PainFrame = 5f;
					BtlMgr_SetFlag(524288u);
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						base.BtlObj_SetDirRt(battlePlayer);
					}
					else
					{
						base.BtlObj_SetDirLt(battlePlayer);
					}
				}
				if (this._Flag_isCatch)
				{
					// While held, the player is pinned 216 ahead of the boss and 96 up; for a boss
					// at x 800 facing L that is x 584.
					Vector3 catchPos = this._obj;
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						catchPos.x -= 216f;
					}
					else
					{
						catchPos.x += 216f;
					}
					catchPos.z += 96f;
					battlePlayer.ScreenPosition = catchPos;
					battlePlayer.ZOffset = catchPos.z;
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase = ATTKCACH_PHASE_CATCH_LIFT;
					this._cnt = 0;
					return;
				}
				break;
			}
			case ATTKCACH_PHASE_CATCH_LIFT:
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 11, 1);
					// The lift position (72 ahead, 336 up) is set once on this phase's first
					// frame.
					if (this._Flag_isCatch)
					{
						Vector3 catchPos = this._obj;
						if (this.Orient == Rigidbody.ORIENT.L)
						{
							catchPos.x -= 72f;
						}
						else
						{
							catchPos.x += 72f;
						}
						catchPos.z += 336f;
						battlePlayer.ScreenPosition = catchPos;
						battlePlayer.ZOffset = catchPos.z;
					}
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase = ATTKCACH_PHASE_PRESS_IN;
					this._cnt = 0;
					return;
				}
				break;
			case ATTKCACH_PHASE_PRESS_IN:
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 12, 1);
					if (this._Flag_isCatch)
					{
						Vector3 catchPos = this._obj;
						if (this.Orient == Rigidbody.ORIENT.L)
						{
							catchPos.x -= 72f;
						}
						else
						{
							catchPos.x += 72f;
						}
						catchPos.z += 336f;
						battlePlayer.ScreenPosition = catchPos;
						battlePlayer.ZOffset = catchPos.z;
					}
					this._is_attack_catch_press_in = false;
				}
				// From animation frame 12, the held player is moved once to 216 ahead and 240 up.
				if (this._Flag_isCatch && this.BtlAnm_GetFrame() >= 12 && !this._is_attack_catch_press_in)
				{
					this._is_attack_catch_press_in = true;
					Vector3 catchPos = this._obj;
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						catchPos.x -= 216f;
					}
					else
					{
						catchPos.x += 216f;
					}
					catchPos.z += 240f;
					battlePlayer.ScreenPosition = catchPos;
					battlePlayer.ZOffset = catchPos.z;
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase = ATTKCACH_PHASE_PRESS;
					this._cnt = 0;
					return;
				}
				break;
			case ATTKCACH_PHASE_PRESS:
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 13, 1);
				}
				// Release happens on the first press frame: the player is dropped at 8 up, gravity
				// and pain are restored and collision wakes. The catch flag is cleared, so this
				// block does not run again.
				if (this._Flag_isCatch)
				{
					Vector3 catchPos = this._obj;
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						catchPos.x -= 216f;
					}
					else
					{
						catchPos.x += 216f;
					}
					catchPos.z += 8f;
					battlePlayer.ScreenPosition = catchPos;
					battlePlayer.ZOffset = catchPos.z;
					this._Flag_isCatch = false;
					base.BtlCol_Sleep(false);
					battlePlayer.Gravity = this._player_Gravity;
					battlePlayer.GravityCof = this._player_GravityCof;
					battlePlayer.PainFrame = 0f;
					this.mCommon.Boss03_CatchEff_Set();
					this.mCommon.Boss03_SetFallPly(this);
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase = ATTKCACH_PHASE_RETURN;
					this._cnt = 0;
					return;
				}
				break;
			case ATTKCACH_PHASE_RETURN:
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 14, 1);
					// The target is the current position moved 96 back from the facing direction,
					// reached at speed 12.
					this.S_SetMoveNext(this._obj);
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						this._n.x += 96f;
					}
					else
					{
						this._n.x -= 96f;
					}
					this._delta = this.S_LimitMoveByP2Speed_3D(12f);
				}
				this._obj += this._m;
				this._delta -= this.GetDeltaTime;
				// The return also ends early if the boss leaves the field.
				if (this._delta < 0f || !base.BtlObj_OnField())
				{
					this._phase = ATTKCACH_PHASE_LAND;
					this._cnt = 0;
					return;
				}
				break;
			case ATTKCACH_PHASE_LAND:
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 15, 1);
				}
				if (this.BtlAnm_IsEnd())
				{
					base.BtlCol_Sleep(false);
					base.BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
					this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
					return;
				}
				break;
			case ATTKCACH_PHASE_RET_THROUGH:
			{
				if (this._cnt == 0)
				{
					Vector3 movePos = this._obj;
					BattleField.ClipMoveField clipField = BattleField.GetBattleField.GetClipField();
					// The walk-back target is 192 inside the clip edge on the boss's side of the
					// player, keeping the current y and z.
					if (this._obj_x < this._ply_x)
					{
						movePos.x = clipField.ClipLeft + 192f;
					}
					else
					{
						movePos.x = clipField.ClipRight - 192f;
					}
					this.S_SetMoveNext(movePos);
					base.BtlEnm_SetFlipH(this._n.x > this._obj.x);
				}
				// Passing false means leaving the field does not stop this walk; the target and
				// flip are set only on the first frame, because _cnt is raised by this call.
				if (!this.S_SimpleMoveNormal(false, this._cnt++))
				{
					base.BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
					base.BtlCol_Sleep(false);
					this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
					return;
				}
				break;
			}
			default:
				return;
			}
		}
		private void S_ProcAttackWarpFrontBack()
		{
			BattlePlayer battlePlayer = BattlePlayer.GetBattlePlayer;
			switch (this._phase)
			{
			case ATTK_FRNT_PHASE_WARP_OUT:
				if (!this.S_SimpleWarpOut(this._cnt++))
				{
					this._phase = ATTK_FRNT_PHASE_WARP_IN;
					this._cnt = 0;
					return;
				}
				break;
			case ATTK_FRNT_PHASE_WARP_IN:
				if (this._cnt == 0)
				{
					float ply_x = this._ply_x;
					float sideOfs;
					// The boss appears 240 to a random side of the player at the player's y and z.
					// If that spot is off the field, it is mirrored to the other side.
					if (base.Randi(100) < 50)
					{
						sideOfs = -240f;
					}
					else
					{
						sideOfs = 240f;
					}
					this._obj_x = ply_x + sideOfs;
					this._obj_y = this._ply_y;
					this._obj_z = this._ply_z;
					if (!base.BtlObj_OnField())
					{
						this._obj_x = ply_x - sideOfs;
					}
					SoundManager.eStreamLabel label;
					// The first voice plays when the chosen side is the one the player faces, the
					// second otherwise.
					if ((sideOfs < 0f && battlePlayer.Dir == BattleObject.eBattleObjectDir.LEFT) || (sideOfs > 0f && battlePlayer.Dir == BattleObject.eBattleObjectDir.RIGHT))
					{
						label = SoundManager.eStreamLabel.STRM_minami_n_btl_fb04;
					}
					else
					{
						label = SoundManager.eStreamLabel.STRM_minami_n_btl_fb05;
					}
					base.BtlSnd_PlaySE_Disp(label, this._obj_x);
					base.BtlEnm_Flip2Ply();
				}
				if (!this.S_SimpleWarpIn(this._cnt++))
				{
					this._phase = ATTK_FRNT_PHASE_ATTACK;
					this._cnt = 0;
					return;
				}
				break;
			case ATTK_FRNT_PHASE_ATTACK:
				if (!this.S_SimpleAttackWeak(this._cnt++))
				{
					this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
				}
				break;
			default:
				return;
			}
		}
		/// <summary>
		/// Starts the sequence change: hides the boss, sleeps collision, fades and hands BOSS03 a
		/// change to seqID 1. It then waits for an entry of type 142 before removing itself from
		/// the boss battle and killing itself.
		/// </summary>
		private void S_ProcDirectionToSeq2()
		{
			switch (this._phase)
			{
			case 0:
				base.BtlObj_SetFlag(16u);
				base.BtlObj_SetFlag(4u);
				base.BtlCol_Sleep(true);
				EasyFade_Set(2, 16, 1f);
				this.mCommon.Boss03_SeqChg_Entry(new BOSS03.BOSS03_SEQCHG_PARAM
				{
					enm = this,
					seqID = 1
				});
				base.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_B005_Lion_ningen_henshin);
				this._phase++;
				this._cnt = 0;
				return;
			case 1:
				// The counter only rises while that entry exists, because of short-circuit
				// evaluation, so the kill comes on the third frame after it appears.
				if (BtlEnm_GetEntryByType(142, 0) != null && ++this._cnt > 2)
				{
					BtlMgr_RemoveBossBattle();
					this.Kill();
				}
				break;
			default:
				return;
			}
		}
		/// <summary>
		/// Intro after a sequence change: plays animation 24 while fading, then waits for the
		/// animation. Only then are blows allowed again.
		/// </summary>
		private void S_ProcDirectionFromSeq2()
		{
			switch (this._phase)
			{
			case FROMSEQ2_PHASE_FADE:
				if (this._cnt == 0)
				{
					this._cnt++;
					this.BtlAnm_SetAnm(0, 24, 1);
					EasyFade_Set(0, 0, 1f);
				}
				if (EasyFade_IsEnd())
				{
					this._phase = FROMSEQ2_PHASE_CHANGE;
					this._cnt = 0;
					return;
				}
				break;
			case FROMSEQ2_PHASE_CHANGE:
				if (this.BtlAnm_IsEnd())
				{
					this._Flag_isThroughReq = true;
					this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
					return;
				}
				break;
			default:
				return;
			}
		}
		/// <summary>
		/// On the first frame it plays one of two damage voices if neither is already playing. If
		/// the player was held, it undoes the grab: restores gravity, clears the player's blow
		/// flags and manager flag 524288u, and resets pain.
		/// </summary>
		private void S_ProcBlow()
		{
			if (this._cnt == 0)
			{
				this._cnt++;
				if (!this.SndMgr_IsPlaying(SoundManager.eStreamLabel.STRM_minami_btl_dmg01) && !this.SndMgr_IsPlaying(SoundManager.eStreamLabel.STRM_minami_btl_dmg02))
				{
					SoundManager.eStreamLabel label;
					if (base.Randi(100) < 50)
					{
						label = SoundManager.eStreamLabel.STRM_minami_btl_dmg01;
					}
					else
					{
						label = SoundManager.eStreamLabel.STRM_minami_btl_dmg02;
					}
					base.BtlSnd_PlaySE_Disp(label, this._obj_x);
				}
				if (this._Flag_isCatch)
				{
					this._Flag_isCatch = false;
					base.BtlCol_Sleep(false);
					BattlePlayer battlePlayer = BattlePlayer.GetBattlePlayer;
					battlePlayer.Gravity = this._player_Gravity;
					battlePlayer.GravityCof = this._player_GravityCof;
					battlePlayer.DeleteFlag(BattleObject.eFlag.SURE_BLOW);
					battlePlayer.DeleteFlag(BattleObject.eFlag.DMG_BLOW);
					BtlMgr_ResFlag(524288u);
					BtlMgr_GainExpCore(0);
					battlePlayer.PainFrame = 0f;
				}
			}
			// When the base blow routine ends, the flash is cleared and the boss returns to idle.
			if (!base.BtlEnm_ProcBlow(5))
			{
				this.ClearDamageFlash();
				this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
			}
		}
		/// <summary>
		/// Releases a held player just like the blow proc, then runs the base death routine before
		/// flagging and killing the monster.
		/// </summary>
		private void S_ProcDead()
		{
			if (this._cnt == 0)
			{
				this._cnt++;
				if (this._Flag_isCatch)
				{
					this._Flag_isCatch = false;
					base.BtlCol_Sleep(false);
					BattlePlayer battlePlayer = BattlePlayer.GetBattlePlayer;
					battlePlayer.Gravity = this._player_Gravity;
					battlePlayer.GravityCof = this._player_GravityCof;
					battlePlayer.DeleteFlag(BattleObject.eFlag.SURE_BLOW);
					battlePlayer.DeleteFlag(BattleObject.eFlag.DMG_BLOW);
					BtlMgr_ResFlag(524288u);
					BtlMgr_GainExpCore(0);
					battlePlayer.PainFrame = 0f;
				}
			}
			if (!base.BtlEnm_ProcDeadEnm())
			{
				base.BtlObj_SetFlag(4u);
				this.Kill();
			}
		}
		/// <summary>
		/// Releases a held player just like the blow proc, then returns to idle when the base
		/// special routine ends.
		/// </summary>
		private void S_ProcSpecial()
		{
			if (this._cnt == 0)
			{
				this._cnt++;
				if (this._Flag_isCatch)
				{
					this._Flag_isCatch = false;
					base.BtlCol_Sleep(false);
					BattlePlayer battlePlayer = BattlePlayer.GetBattlePlayer;
					battlePlayer.Gravity = this._player_Gravity;
					battlePlayer.GravityCof = this._player_GravityCof;
					battlePlayer.DeleteFlag(BattleObject.eFlag.SURE_BLOW);
					battlePlayer.DeleteFlag(BattleObject.eFlag.DMG_BLOW);
					BtlMgr_ResFlag(524288u);
					BtlMgr_GainExpCore(0);
					battlePlayer.PainFrame = 0f;
				}
			}
			if (!base.BtlEnm_ProcSpecial(0, 0))
			{
				this.S_SetProc(new System.Action(this.S_ProcIdleNormal));
			}
		}
		/// <summary>
		/// Walks toward _n at speed 12 and returns false when done. It stops when the time budget
		/// from S_LimitMoveByP2Speed_3D runs out, when within 12 of the target, or, with onFld,
		/// when off the field; it then returns to idle.
		/// </summary>
		private bool S_SimpleMoveNormal(bool onFld, int cnt)
		{
			if (cnt == 0)
			{
				this.BtlAnm_SetAnm(0, 4, 0);
				this._SimpleMoveNormal_delta = this.S_LimitMoveByP2Speed_3D(12f);
				this._SimpleMoveNormal_sound = 0;
			}
			this._obj += this._m;
			// Alternates footsteps by counter parity: an even count plays a step at frames 10 to
			// 24 and an odd count at frame 25 or later, giving two steps per animation pass.
			if ((this.BtlAnm_GetFrame() >= 10 && this.BtlAnm_GetFrame() < 25 && (this._SimpleMoveNormal_sound & 1) == 0) || (this.BtlAnm_GetFrame() >= 25 && (this._SimpleMoveNormal_sound & 1) == 1))
			{
				this._SimpleMoveNormal_sound++;
				base.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B006_footstep, this._obj_x);
			}
			this._SimpleMoveNormal_delta -= this.GetDeltaTime;
			if (this._SimpleMoveNormal_delta < 0f || this.S_MoveNextLength() < 12f || (onFld && !base.BtlObj_OnField()))
			{
				this.S_SimpleIdleNormal(0);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Sets sprite 0 animation 0 only when the recorded animation id is not 0, so calling it
		/// every idle frame does not restart the animation; it checks the id only, not the sprite.
		/// </summary>
		private bool S_SimpleIdleNormal(int cnt)
		{
			if (this._anmId != 0)
			{
				this.BtlAnm_SetAnm(0, 0, 0);
			}
			return true;
		}
		/// <summary>
		/// Hides the boss with flag 16u and sleeps collision, then sets enemy flag 1 when the
		/// vanish animation ends. S_SimpleWarpIn undoes all three.
		/// </summary>
		private bool S_SimpleWarpOut(int cnt)
		{
			if (cnt == 0)
			{
				base.BtlObj_SetFlag(16u);
				base.BtlCol_Sleep(true);
				this.BtlAnm_SetAnm(0, 22, 1);
				base.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B006_kuukann_tenni_disappear, this._obj_x);
			}
			if (this.BtlAnm_IsEnd())
			{
				base.BtlEnm_SetFlag(1u);
				return false;
			}
			return true;
		}
		private bool S_SimpleWarpIn(int cnt)
		{
			if (cnt == 0)
			{
				base.BtlEnm_ResFlag(1u);
				this.BtlAnm_SetAnm(0, 23, 1);
				base.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B006_kuukann_tenni_appear, this._obj_x);
			}
			if (this.BtlAnm_IsEnd())
			{
				base.BtlObj_ResFlag(16u);
				base.BtlCol_Sleep(false);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Chains sprite 1 animations 0, 1, 2. During animation 1 a weak damage box is placed 192
		/// ahead every frame, including the frame that switches to 2. It returns false when
		/// animation 2 ends.
		/// </summary>
		private bool S_SimpleAttackWeak(int cnt)
		{
			if (cnt == 0)
			{
				this.BtlAnm_SetAnm(1, 0, 1);
			}
			switch (this._anmId)
			{
			case 0:
				if (this.BtlAnm_IsEnd())
				{
					this.BtlAnm_SetAnm(1, 1, 1);
					base.BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B006_kinnkyori_kougeki_S, this._obj_x);
				}
				break;
			case 1:
				if (this.BtlAnm_IsEnd())
				{
					this.BtlAnm_SetAnm(1, 2, 1);
				}
				{
					Vector3 obj_offset = this._obj;
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						obj_offset.x -= 192f;
					}
					else
					{
						obj_offset.x += 192f;
					}
					base.BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS03_UG_WEAK, obj_offset);
					break;
				}
			case 2:
				if (this.BtlAnm_IsEnd())
				{
					this.S_SimpleIdleNormal(0);
					return false;
				}
				break;
			default:
				return true;
			}
			return true;
		}
		/// <summary>
		/// Chains sprite 1 animations 6, 7, 8. During frames 8 to 23 of animation 7 a strong damage
		/// box sits 192 ahead; a hit pushes the player 12 per frame away from the boss.
		/// </summary>
		private bool S_SimpleAttackStrong(int cnt)
		{
			if (cnt == 0)
			{
				this.BtlAnm_SetAnm(1, 6, 1);
			}
			switch (this._anmId)
			{
			case 6:
				if (this.BtlAnm_IsEnd())
				{
					this.BtlAnm_SetAnm(1, 7, 1);
				}
				break;
			case 7:
				if (this.BtlAnm_IsEnd())
				{
					this.BtlAnm_SetAnm(1, 8, 1);
				}
				if (this.BtlAnm_GetFrame() >= 8 && this.BtlAnm_GetFrame() <= 23)
				{
					Vector3 obj_offset = this._obj;
					float x;
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						obj_offset.x -= 192f;
						x = -12f;
					}
					else
					{
						obj_offset.x += 192f;
						x = 12f;
					}
					if (base.BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS03_UG_STRONG, obj_offset) == 1)
					{
						BattlePlayer.GetBattlePlayer.InertiaVector = new Vector2(x, 0f);
						BattlePlayer.GetBattlePlayer.AirRes = BTLENM_MA;
					}
				}
				break;
			case 8:
				if (this.BtlAnm_IsEnd())
				{
					this.S_SimpleIdleNormal(0);
					return false;
				}
				break;
			default:
				return true;
			}
			return true;
		}
		/// <summary>
		/// Fills _m with the step from _obj to _n at the given speed and returns the value used as
		/// the move time budget.
		/// </summary>
		private int S_LimitMoveByP2Speed_3D(float speed)
		{
			return BtlMath_LimitMoveByP2Speed_3D(ref this._m, this._obj, this._n, speed);
		}
		private void S_SetMoveNext(Vector3 n)
		{
			this._n = n;
		}
		private float S_MoveNextLength()
		{
			return BtlMath_LengthP2_3D(this._obj, this._n);
		}
		private void S_SetMoveValue(Vector3 m)
		{
			this._m = m;
		}
		private void S_ResTimer()
		{
			// Next grab comes after 1200 plus Randi(-120, 120), for example 1230 for a roll of 30.
			this._timerTbl = 1200 + base.Randi(-120, 120);
		}
		private void S_TickTimer()
		{
			this._timerTbl -= this.GetDeltaTime;
			if (this._timerTbl < 0f)
			{
				this._timerTbl = 0f;
			}
		}
		private bool S_ChkTimer()
		{
			return this._timerTbl == 0f;
		}
		/// <summary>
		/// Grab box: 48 by 96, with the player's height as depth, centered 216 in front of the
		/// boss.
		/// </summary>
		private bool S_CheckCatchPlayer()
		{
			BattlePlayer battlePlayer = BattlePlayer.GetBattlePlayer;
			Vector3 boxPos = this._obj;
			if (this.Orient == Rigidbody.ORIENT.L)
			{
				boxPos.x -= 216f;
			}
			else
			{
				boxPos.x += 216f;
			}
			Vector3 boxSize = default(Vector3);
			boxSize.x = 48f;
			boxSize.y = 96f;
			boxSize.z = battlePlayer.Height;
			return base.BtlObj_IsHit(battlePlayer, boxPos, boxSize);
		}
		/// <summary>
		/// Shared setup followed by one of two starts. In sequence 0 a new fight begins with the
		/// appear proc and blows allowed. Otherwise this boss takes HP and position from the
		/// type-142 entry, starts the 1800 countdown and runs the intro proc.
		/// </summary>
		private void S_FuncInit()
		{
			BattleMonster battleMonster = BtlEnm_GetEntryByType(142, 0);
			// The helper manager is set up only once in sequence 0, but its appeared state is
			// reset on every init.
			if (BtlMgr_GetSeq() == 0 && !this.mCommon.Boss03_KindanMgr_IsInit())
			{
				this.mCommon.Boss03_KindanMgr_Init(this);
			}
			this.mCommon.Boss03_KindanMgr_ResetAppeared(true);
			base.BtlEnm_Init();
			base.BtlAnm_SetMode(1);
			base.BtlAnm_SetAnm(this.mSprite, 0, 0, true);
			this.BtlAnm_SetAnm(0, 0, 0);
			base.BtlEnm_Flip2Ply();
			base.BtlObj_SetFlag(1073741824u);
			this.S_ResTimer();
			if (BtlMgr_GetSeq() == 0)
			{
				this._fromSeq2 = false;
				this._fromSeq2Timer = 0f;
				this._Flag_isThroughReq = true;
				BtlMgr_SetBossBattle();
				this.S_SetProc(new System.Action(this.S_ProcAppear));
				return;
			}
			this._fromSeq2 = true;
			this._fromSeq2Timer = FROM_SEQ2_TIMER;
			this._Flag_isThroughReq = false;
			this.BattleMonster.HP = battleMonster.HP;
			this._obj = battleMonster.Monster._obj;
			BtlMgr_AddBossBattle();
			this.S_SetProc(new System.Action(this.S_ProcDirectionFromSeq2));
		}
		private void S_FuncMain()
		{
			BtlMgr_GetBossBattleHP();
			// Pending requests set by OnBlow and OnDead are handled once here and then cleared.
			// Special wakes collision and restores clipping before its proc.
			if (this.mNextState != string.Empty)
			{
				this.mState = this.mNextState;
				if (this.mState != null)
				{
					if (this.mState != Monster.StateBlow)
					{
						if (this.mState != Monster.StateDead)
						{
							if (this.mState == Monster.StateSpecial)
							{
								base.BtlCol_Sleep(false);
								base.BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
								this.S_SetProc(new System.Action(this.S_ProcSpecial));
							}
						}
						else
						{
							base.BtlCol_Sleep(true);
							this.S_SetProc(new System.Action(this.S_ProcDead));
						}
					}
					else
					{
						// Until _Flag_isThroughReq is set, a blow only zeroes the monster's
						// gravity and the current proc continues.
						if (this._Flag_isThroughReq)
						{
							base.BtlCol_Sleep(false);
							this.S_SetProc(new System.Action(this.S_ProcBlow));
						}
						else
						{
							this.BattleMonster.Gravity = 0f;
						}
					}
				}
				this.mNextState = string.Empty;
			}
			// The grab timer only runs in sequence 2 while the enemy is not off.
			if (BtlMgr_GetSeq() == 2 && !base.BtlEnm_IsOff())
			{
				this.S_TickTimer();
			}
			base.BtlEnm_Main();
			if (this._fromSeq2 && this._fromSeq2Timer > 0f)
			{
				this._fromSeq2Timer -= this.GetDeltaTime;
				if (this._fromSeq2Timer < 0f)
				{
					this._fromSeq2Timer = 0f;
				}
			}
		}
		/// <summary>
		/// Delegate equality compares target and method, so a new delegate matches _pvProc when
		/// that proc is current. In those procs the main sprite is drawn and the lion hidden.
		/// Otherwise the current lion sprite is drawn and the main sprite hidden.
		/// </summary>
		private void S_FuncDraw()
		{
			if (this._pvProc == new System.Action(this.S_ProcAppear) || this._pvProc == new System.Action(this.S_ProcDead) || this._pvProc == new System.Action(this.S_ProcBlow) || this._pvProc == new System.Action(this.S_ProcSpecial))
			{
				base.BtlEnm_Draw(this.mSprite);
				base.BtlAnm_Hide(this.mLionSpr[this._sprId]);
				return;
			}
			Vector3 drawOffset = Vector3.zero;
			switch (this._sprId)
			{
			case 0:
				// Sprite 0 animations 7 to 14, the grab windup to the return, are drawn 48 higher
				// in z; sprite 1 animations 7 and 8 use offsets from the helper's tables.
				switch (this._anmId)
				{
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
					drawOffset.z = 48f;
					break;
				}
				break;
			case 1:
				switch (this._anmId)
				{
				case 7:
					drawOffset = base.BtlAnm_GetOffset(this.mLionSpr[this._sprId], this.mCommon.Boss03_11_1_Offset, 3f);
					break;
				case 8:
					drawOffset = base.BtlAnm_GetOffset(this.mLionSpr[this._sprId], this.mCommon.Boss03_11_2_Offset, 3f);
					break;
				}
				break;
			}
			base.BtlEnm_Draw(this.mLionSpr[this._sprId], drawOffset);
			base.BtlAnm_Hide(this.mSprite);
		}
		private void S_FuncTerm()
		{
		}
	}
}
