/*
 * Drives one boss enemy in battle as a state machine that runs once per update on the Monster
 * base. boot puts a main step on pipeline 0 and a draw step on pipeline 2, and S_SetProc puts the
 * current behaviour on pipeline 1 and resets the shared _phase and _cnt. Each behaviour treats
 * _cnt == 0 as the first update of a phase and starts an animation there. It moves to the next
 * phase when the animation ends or _cnt passes _limit. Damage, blow, death and special events
 * arrive through mNextState, and S_FuncMain applies them at the start of its next update. When a
 * BOSS16 partner is found, the two share one HP bar, and this boss leaves the screen after
 * appearing, returning once the shared HP falls to 70%.
 */
using System;
using mm;
using UnityEngine;

namespace mm
{
	public class BOSS15 : Monster
	{
		/// <summary>
		/// Pipeline slots passed to Next: boot fills MAIN and DRAW, and S_SetProc fills PROC with
		/// the active behaviour.
		/// </summary>
		const int PIPELINE_MAIN = 0;

		const int PIPELINE_PROC = 1;

		const int PIPELINE_DRAW = 2;

		/// <summary>
		/// Animation indices passed to BtlAnm_SetAnm. The SHOT_ ones choose the projectile
		/// animation when a shot is initialised, and ANM_ID_DAMAGE0 equals the literal 9 given to
		/// the damage and blow handlers.
		/// </summary>
		private const int ANM_ID_IDLE = 0;

		private const int ANM_ID_MOVE_FORWARD_START = 1;

		private const int ANM_ID_MOVE_FORWARD_LOOP = 2;

		private const int ANM_ID_MOVE_FORWARD_END = 3;

		private const int ANM_ID_MOVE_BACK_START = 4;

		private const int ANM_ID_MOVE_BACK_LOOP = 5;

		private const int ANM_ID_MOVE_BACK_END = 6;

		private const int ANM_ID_MOVE_SCR_START = 7;

		private const int ANM_ID_MOVE_SCR_END = 8;

		private const int ANM_ID_DAMAGE0 = 9;

		private const int ANM_ID_DAMAGE1 = 10;

		private const int ANM_ID_DAMAGE2 = 11;

		private const int ANM_ID_ATTACK0_START = 12;

		private const int ANM_ID_ATTACK0_LOOP = 13;

		private const int ANM_ID_ATTACK0_FIRE = 14;

		private const int ANM_ID_ATTACK0_END = 15;

		private const int ANM_ID_SHOT_FOCUS = 16;

		private const int ANM_ID_ATTACK1_START = 17;

		private const int ANM_ID_ATTACK1_ATTACK = 18;

		private const int ANM_ID_ATTACK1_LOOP = 19;

		private const int ANM_ID_ATTACK1_END = 20;

		private const int ANM_ID_SHOT_MACHINEGUN = 21;

		private const int ANM_ID_ATTACK2_UP_START = 22;

		private const int ANM_ID_ATTACK2_UP_LOOP = 23;

		private const int ANM_ID_ATTACK2_AIR_START = 24;

		private const int ANM_ID_ATTACK2_AIR_LOOP = 25;

		private const int ANM_ID_ATTACK2_FIRE = 26;

		private const int ANM_ID_ATTACK2_DOWN_START = 27;

		private const int ANM_ID_ATTACK2_DOWN_LOOP = 28;

		private const int ANM_ID_ATTACK2_DOWN_END = 29;

		private const int ANM_ID_SHOT_CHARGE_C = 30;

		private const int ANM_ID_SHOT_CHARGE_B = 31;

		private const int ANM_ID_ATTACK3_START = 32;

		private const int ANM_ID_ATTACK3_LOOP = 33;

		private const int ANM_ID_ATTACK3_END = 34;

		private const int ANM_ID_SHOT_OPTION = 35;

		private enum Boss15_prefab
		{
			Boss15_00_0,
			Boss15_01_0,
			Boss15_01_1,
			Boss15_01_2,
			Boss15_01_3,
			Boss15_01_4,
			Boss15_01_5,
			Boss15_01_6,
			Boss15_01_7,
			Boss15_02_0,
			Boss15_02_1,
			Boss15_02_2,
			Boss15_10_0,
			Boss15_10_1,
			Boss15_10_2,
			Boss15_10_3,
			Boss15_10eff_0,
			Boss15_11_0,
			Boss15_11_1,
			Boss15_11_2,
			Boss15_11_3,
			Boss15_11eff_0,
			Boss15_12_0,
			Boss15_12_1,
			Boss15_12_2,
			Boss15_12_3,
			Boss15_12_4,
			Boss15_12_5,
			Boss15_12_6,
			Boss15_12_7,
			Boss15_12eff_0,
			Boss15_12eff_1,
			Boss15_13_0,
			Boss15_13_1,
			Boss15_13_2,
			Boss15_13eff_0,
			Boss15_20_0
		}

		/// <summary>
		/// Values of mVersion, read from the spawn parameters. Versions below RED share one set of
		/// voice lines, and SDW also changes the machine-gun sound and leaves the charge attack out
		/// of the attack draw.
		/// </summary>
		private const int BTLBOSS15_VER_STD = 0;

		private const int BTLBOSS15_VER_SDW = 1;

		private const int BTLBOSS15_VER_RED = 2;

		private const int BTLBOSS15_VER_MAX = 3;

		/// <summary>
		/// Indexed by mVersion, so a version outside 0 to 2 makes GetPrefabName throw
		/// IndexOutOfRangeException; versions 0 and 1 load the same prefab.
		/// </summary>
		private string[] PrefabName = new string[]
		{
			"Prefabs/Boss/Boss15",
			"Prefabs/Boss/Boss15",
			"Prefabs/Boss/Boss15b"
		};

		/// <summary>
		/// Muzzle offset of the machine gun from the boss. The X offset is also the lead the player
		/// must have in front of the boss for the gun to fire.
		/// </summary>
		private const float MACHINEGUN_OFS_X = 120f;

		private const float MACHINEGUN_OFS_Z = 128f;

		private const float FOCUS_OFS_X = 144f;

		/// <summary>
		/// FOCUS_OFS_Z raises the focus shot's spawn height. FOCUS_FLAT, FOCUS_SPEED, FOCUS_DEC and
		/// FOCUS_ACL go to BtlEnmShot_Focus_EntryBoss15Ex together with a literal 180 equal to
		/// FOCUS_RAD.
		/// </summary>
		private const float FOCUS_OFS_Z = 96f;

		private const float FOCUS_RAD = 180f;

		private const float FOCUS_FLAT = 0.25f;

		private const int FOCUS_CNT_LOOP = 60;

		private const float CHARGE_OFS_X = 108f;

		private const float CHARGE_OFS_Z = 64f;

		/// <summary>
		/// The charge climbs and drops at 30 units per update, so going between the ground and
		/// CHARGE_Z of 240 takes 8 updates each way; CHARGE_AIR_CNT is the hover time before
		/// firing.
		/// </summary>
		private const float CHARGE_UP_SPEED = 30f;

		private const float CHARGE_DOWN_SPEED = 30f;

		private const float CHARGE_Z = 240f;

		private const int CHARGE_AIR_CNT = 60;

		private const float OPTION_OFS_Z = 128f;

		/// <summary>
		/// The literals 120, 120 and 24 passed to BtlEnmShot_Option_EntryEx equal OPTION_THICK,
		/// OPTION_HEIGHT and OPTION_GROUND.
		/// </summary>
		private const float OPTION_THICK = 120f;

		private const float OPTION_HEIGHT = 120f;

		private const float OPTION_GROUND = 24f;

		private const float SIDE = 240f;

		private const float MOVE_SPEED_X = 15f;

		private const float MOVE_SPEED_Y = 1.5f;

		/// <summary>
		/// A slide covers a random 480 to 672 units in X before the target is clipped to the field
		/// in S_ProcSlide.
		/// </summary>
		private const int SLIDE_X_MIN = 480;

		private const int SLIDE_X_MAX = 672;

		private const int SLIDE_Y_MIN = 0;

		private const int SLIDE_Y_MAX = 192;

		/// <summary>
		/// Speed, bullet count and the REL value for the machine-gun burst, all passed unchanged to
		/// BtlEnmShot_MachineGun_EntryEx.
		/// </summary>
		private const float MACHINEGUN_SPEED = 13.5f;

		private const int MACHINEGUN_NUM = 6;

		private const int MACHINEGUN_REL = 20;

		private const float OPTION_SPEED = 9f;

		private const int OPTION_CNT_FIRE = 60;

		private const int OPTION_CNT = 300;

		private const float FOCUS_SPEED = 12f;

		private const float FOCUS_DIST = 180f;

		private const int FOCUS_CNT = 30;

		private const float FOCUS_DEC = 0.4f;

		private const float FOCUS_ACL = 0.4f;

		/// <summary>
		/// Length of the charge shot's velocity; the aim direction is normalised before it is
		/// scaled by this.
		/// </summary>
		private const float CHARGE_SPEED = 9f;

		private int mVersion;

		/// <summary>
		/// Shot descriptor shared by the machine-gun, option and focus attacks. Each attack
		/// re-initialises it with BtlEnmShot_Init before filling in position and sound.
		/// </summary>
		private Monster.BTLENMSHOT _shot;

		/// <summary>
		/// Paired descriptors for the charge attack, initialised on the same update and handed to
		/// BtlEnmShot_Charge_Entry together.
		/// </summary>
		private Monster.BTLENMSHOT _shotc;

		private Monster.BTLENMSHOT _shotb;

		/// <summary>
		/// Make the machine-gun and charge shots fire once per attack even though their frame test
		/// stays true for several updates; each is cleared when its firing animation starts.
		/// </summary>
		private bool _is_attack_machinegun;

		private bool _is_attack_charge;

		/// <summary>
		/// Counter shared by every behaviour. 0 means the current phase has not run yet, and the
		/// first update sets it to 1. Timed phases then add GetDeltaTime until it passes _limit,
		/// and S_SetProc and every phase change reset it to 0.
		/// </summary>
		private float _cnt;

		/// <summary>
		/// Length of the current timed phase, in the same units as _cnt.
		/// </summary>
		private int _limit;

		/// <summary>
		/// Step index inside the current behaviour; S_SetProc resets it to 0.
		/// </summary>
		private int _phase;

		/// <summary>
		/// Last behaviour given to S_SetProc. S_FuncMain compares it so a special event does not
		/// break into the frame-out, standby or frame-in sequence.
		/// </summary>
		private Action _pvProc;

		/// <summary>
		/// Slide destination chosen in the first phase of S_ProcSlide.
		/// </summary>
		private Vector3 _pos;

		/// <summary>
		/// Saved position: the slide start in S_ProcSlide, or the X target when walking off or onto
		/// the screen.
		/// </summary>
		private Vector3 _b;

		/// <summary>
		/// Set the first time boss HP falls below a quarter; nothing here clears it, so the pinch
		/// voice plays at most once.
		/// </summary>
		private bool _isPinch;

		/// <summary>
		/// Partner boss found by BtlEnm_GetPairID at init; null when this boss fights alone.
		/// </summary>
		private BOSS16 _pair;

		/// <summary>
		/// True only while a partner exists and the exit after appearing has not yet run.
		/// </summary>
		private bool _pair_flag;

		public BOSS15(int paramId, float x, float y) : base(paramId, x, y)
		{
		}

		public override void OnInitialize()
		{
			base.OnInitialize();
		}

		public override void OnRelease()
		{
			base.OnRelease();
		}

		public override void OnStart()
		{
			// The version arrives as text and must be stored before GetPrefabName indexes
			// PrefabName with it; a non-numeric value makes int.Parse throw.
			this.mVersion = int.Parse(this.mParam[Params.Member.Version]);
			this.SetVersion(this.mVersion);
			base.OnStart(this.GetPrefabName());
		}

		public override void OnDamage()
		{
			// Events only record the next state; S_FuncMain acts on it during its next update.
			this.mNextState = BOSS15.StateDamage;
			base.OnDamage();
		}

		public override void OnBlow()
		{
			this.mNextState = BOSS15.StateBlow;
			base.OnBlow();
		}

		public override void OnDead()
		{
			this.mNextState = BOSS15.StateDead;
			base.OnDead();
		}

		protected override void boot()
		{
			// Clears any pending state before the first main update so S_FuncMain does not react
			// to a stale event.
			this.mNextState = string.Empty;
			this.S_FuncInit();
			base.Next(0, new Action(this.S_FuncMain));
			base.Next(2, new Action(this.S_FuncDraw));
		}

		protected override void settle()
		{
			// Runs the empty term step, then takes this monster out of the UG world list.
			this.S_FuncTerm();
			global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG, this);
		}

		private string GetPrefabName()
		{
			return this.PrefabName[this.mVersion];
		}

		public bool BtlBoss1516_IsCombi()
		{
			// True when a partner was found at init.
			return !(this._pair == null);
		}

		public bool BtlBoss1516_IsRed()
		{
			return this.mVersion == 2;
		}

		/// <summary>
		/// Runs one update of the machine-gun attack and returns false once the closing animation
		/// ends. Phases: wind-up facing the player, a stepping lunge that fires once, a 110-count
		/// hold, then a step back. The lunge moves 33 + 24 + 12 + 0 = 69 units and the close moves
		/// 6 + 63 = 69 back, so a full attack ends where it began.
		/// </summary>
		private bool BtlBoss15_ProcAttackMachineGun()
		{
			switch (this._phase)
			{
			case 0:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK1_START, 1);
					this.BtlEnm_Flip2Ply();
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 1:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK1_ATTACK, 1);
					this._is_attack_machinegun = false;
				}
				{
					// Steps apply only on exact animation frames 0, 6, 9 and 11, each in the
					// facing direction.
					int frame = this.BtlAnm_GetFrame();
					float[] stepDist = new float[]
					{
						33f,
						24f,
						12f,
						0f
					};
					int stepIndex = -1;
					if (frame == 0)
					{
						stepIndex = 0;
					}
					else if (frame == 6)
					{
						stepIndex = 1;
					}
					else if (frame == 9)
					{
						stepIndex = 2;
					}
					else if (frame == 11)
					{
						stepIndex = 3;
					}
					if (stepIndex != -1)
					{
						if (this.Orient == Rigidbody.ORIENT.L)
						{
							this._obj_x -= stepDist[stepIndex];
						}
						else
						{
							this._obj_x += stepDist[stepIndex];
						}
					}
					// From frame 10, tests once whether the player is more than MACHINEGUN_OFS_X
					// past the boss on its facing side. Example: facing right at x 500, a player
					// at 640 passes (500 + 120 < 640) and the gun fires; a player at 600 fails the
					// test.
					if (frame >= 10 && !this._is_attack_machinegun)
					{
						this._is_attack_machinegun = true;
						if ((this.Orient == Rigidbody.ORIENT.L && this._obj_x - MACHINEGUN_OFS_X > this._ply_x) || (this.Orient == Rigidbody.ORIENT.R && this._obj_x + MACHINEGUN_OFS_X < this._ply_x))
						{
							this.BtlEnmShot_Init(ref this._shot, this.GetPrefabName(), ANM_ID_SHOT_MACHINEGUN, DamageParam.eDamageID.BOSS15_UG_MACHINEGUN);
							// The shot starts at the boss and is moved to the muzzle, 120 units
							// forward and 128 up.
							this.BtlEnmShot_SetStatus(ref this._shot, BTLENMSHOT_STATUS_USEFLASH);
							if (this.Orient == Rigidbody.ORIENT.L)
							{
								this._shot.pos.x = this._shot.pos.x - MACHINEGUN_OFS_X;
							}
							else
							{
								this._shot.pos.x = this._shot.pos.x + MACHINEGUN_OFS_X;
							}
							this._shot.pos.z = this._shot.pos.z + MACHINEGUN_OFS_Z;
							if (this.mVersion == 1)
							{
								this._shot.sndIdx = 551;
							}
							else
							{
								this._shot.sndIdx = 548;
							}
							this.BtlEnmShot_MachineGun_EntryEx(this._shot, MACHINEGUN_SPEED, MACHINEGUN_NUM, MACHINEGUN_REL, 1, true, 180, true);
						}
						else
						{
							// Player not far enough ahead: jumps from phase 1 to phase 3, skipping
							// the hold and playing the closing animation.
							this._phase += 2;
							this._cnt = 0f;
							return true;
						}
					}
					if (this.BtlAnm_IsEnd())
					{
						this._phase++;
						this._cnt = 0f;
					}
				}
				break;
			case 2:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK1_LOOP, 1);
					// The hold lasts 110 counts while the burst plays out.
					this._limit = 110;
					if (this.mVersion < 2)
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_fb01);
					}
					else
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_b_btl_atcS01);
					}
				}
				if (this._cnt > (float)this._limit)
				{
					this._phase++;
					this._cnt = 0f;
				}
				else
				{
					this._cnt += base.GetDeltaTime;
				}
				break;
			case 3:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK1_END, 1);
				}
				{
					// Closing steps on frames 0 and 6 move against the facing and undo the lunge.
					int frame = this.BtlAnm_GetFrame();
					float[] stepDist = new float[]
					{
						6f,
						63f
					};
					int stepIndex = -1;
					if (frame == 0)
					{
						stepIndex = 0;
					}
					else if (frame == 6)
					{
						stepIndex = 1;
					}
					if (stepIndex != -1)
					{
						if (this.Orient == Rigidbody.ORIENT.L)
						{
							this._obj_x += stepDist[stepIndex];
						}
						else
						{
							this._obj_x -= stepDist[stepIndex];
						}
					}
					if (this.BtlAnm_IsEnd())
					{
						return false;
					}
				}
				break;
			}
			return true;
		}

		/// <summary>
		/// Runs the option attack: a wind-up, then an option shot spawned at half the boss height
		/// with a 60-count hold, then the closing animation. Returns false when the closing
		/// animation ends.
		/// </summary>
		private bool BtlBoss15_ProcAttackOption()
		{
			switch (this._phase)
			{
			case 0:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK3_START, 1);
					this.BtlEnm_Flip2Ply();
					if (this.mVersion < 2)
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_fb05);
					}
					else
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_b_btl_atcS02);
					}
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 1:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK3_LOOP, 0);
					this._limit = 60;
					this.BtlEnmShot_Init(ref this._shot, this.GetPrefabName(), ANM_ID_SHOT_OPTION, DamageParam.eDamageID.BOSS15_UG_OPTION);
					this._shot.pos.z = this._shot.pos.z + this.BattleMonster.Height / 2f;
					this._shot.sndIdx = 550;
					this.BtlEnmShot_Option_EntryEx(this._shot, OPTION_SPEED, OPTION_CNT, 120, 120, 24);
					this.BtlEnm_PlaySE(SoundManager.eSELabel.SE_B001_option01);
				}
				if (this._cnt > (float)this._limit)
				{
					this._phase++;
					this._cnt = 0f;
				}
				else
				{
					this._cnt += base.GetDeltaTime;
				}
				break;
			case 2:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK3_END, 1);
				}
				if (this.BtlAnm_IsEnd())
				{
					return false;
				}
				break;
			}
			return true;
		}

		/// <summary>
		/// Runs the focus attack and returns false when it ends. The boss shifts 18 forward at the
		/// start and 30 + 30 + 3 = 63 more while firing, 81 in all. It then moves back 33 when the
		/// closing animation starts and 48 when it ends, 81 back.
		/// </summary>
		private bool BtlBoss15_ProcAttackFocus()
		{
			switch (this._phase)
			{
			case 0:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK0_START, 1);
					this.BtlEnm_Flip2Ply();
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						this._obj_x -= 18f;
					}
					else
					{
						this._obj_x += 18f;
					}
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 1:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK0_LOOP, 0);
					this._limit = FOCUS_CNT_LOOP;
				}
				// The hold ends as soon as the count reaches 60.
				if (this._cnt >= (float)this._limit)
				{
					this._phase++;
					this._cnt = 0f;
				}
				else
				{
					this._cnt += base.GetDeltaTime;
				}
				break;
			case 2:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK0_FIRE, 1);
					// The shot spawns on the first update of the fire animation, 18 forward and
					// FOCUS_OFS_Z up. Its own counter is set to 240 and its end flags are changed
					// before entry.
					this.BtlEnmShot_Init(ref this._shot, this.GetPrefabName(), ANM_ID_SHOT_FOCUS, DamageParam.eDamageID.BOSS15_UG_FOCUS);
					this.BtlEnmShot_ResEndFlg(ref this._shot, 1);
					this.BtlEnmShot_SetEndFlg(ref this._shot, 4);
					this.BtlEnmShot_SetEndFlg(ref this._shot, 64);
					this._shot.cnt = 240f;
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						this._shot.pos.x = this._shot.pos.x - 18f;
					}
					else
					{
						this._shot.pos.x = this._shot.pos.x + 18f;
					}
					this._shot.pos.z = this._shot.pos.z + FOCUS_OFS_Z;
					this._shot.sndIdx = 547;
					this.BtlEnmShot_Focus_EntryBoss15Ex(this._shot, 180f, FOCUS_FLAT, FOCUS_SPEED, FOCUS_DEC, FOCUS_ACL, this._ply);
					if (this.mVersion < 2)
					{
						if (this.Randi(2) != 0)
						{
							this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_fb02);
						}
						else
						{
							this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_atcM04);
						}
					}
					else
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_b_btl_atcS03);
					}
				}
				{
					// Firing steps on frames 0, 3 and 9.
					int frame = this.BtlAnm_GetFrame();
					float[] stepDist = new float[]
					{
						30f,
						30f,
						3f
					};
					int stepIndex = -1;
					if (frame == 0)
					{
						stepIndex = 0;
					}
					else if (frame == 3)
					{
						stepIndex = 1;
					}
					else if (frame == 9)
					{
						stepIndex = 2;
					}
					if (stepIndex != -1)
					{
						if (this.Orient == Rigidbody.ORIENT.L)
						{
							this._obj_x -= stepDist[stepIndex];
						}
						else
						{
							this._obj_x += stepDist[stepIndex];
						}
					}
					if (this.BtlAnm_IsEnd())
					{
						this._phase++;
						this._cnt = 0f;
					}
				}
				break;
			case 3:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK0_END, 1);
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						this._obj_x += 33f;
					}
					else
					{
						this._obj_x -= 33f;
					}
				}
				if (this.BtlAnm_IsEnd())
				{
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						this._obj_x += 48f;
					}
					else
					{
						this._obj_x -= 48f;
					}
					return false;
				}
				break;
			}
			return true;
		}

		/// <summary>
		/// Runs the charge attack and returns false after landing. The boss rises with gravity off,
		/// hovers, fires a pair of shots aimed at the player, then descends, and restores gravity
		/// in the last phase.
		/// </summary>
		private bool BtlBoss15_ProcAttackCharge()
		{
			switch (this._phase)
			{
			case 0:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK2_UP_START, 1);
					this.BtlEnm_Flip2Ply();
					if (this.mVersion < 2)
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_fb04);
					}
					else
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_b_btl_atcS04);
					}
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 1:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK2_UP_LOOP, 0);
					// Gravity is switched off so it does not undo the manual rise and hover; phase
					// 7 sets it back to BTLENM_GVA.
					this.BattleMonster.GravityCof = 0f;
				}
				this._obj_z += CHARGE_UP_SPEED;
				// The test is >=, so a climb that overshoots 240 still ends the phase.
				if (this._obj_z >= CHARGE_Z)
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 2:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK2_AIR_START, 1);
					this.BtlEnm_PlaySE(SoundManager.eSELabel.SE_B001_charge01);
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 3:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK2_AIR_LOOP, 0);
					this._limit = CHARGE_AIR_CNT;
				}
				if (this._cnt > (float)this._limit)
				{
					this._phase++;
					this._cnt = 0f;
				}
				else
				{
					this._cnt += base.GetDeltaTime;
				}
				break;
			case 4:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK2_FIRE, 1);
					this.BtlEnm_Flip2Ply();
					this._is_attack_charge = false;
				}
				// Fires once, from frame 8 of the fire animation.
				if (this.BtlAnm_GetFrame() >= 8 && !this._is_attack_charge)
				{
					this._is_attack_charge = true;
					this.BtlEnmShot_Init(ref this._shotc, this.GetPrefabName(), ANM_ID_SHOT_CHARGE_C, DamageParam.eDamageID.BOSS15_UG_CHARGE_C);
					this.BtlEnmShot_Init(ref this._shotb, this.GetPrefabName(), ANM_ID_SHOT_CHARGE_B, DamageParam.eDamageID.BOSS15_UG_CHARGE_B);
					if (this.Orient == Rigidbody.ORIENT.L)
					{
						this._shotc.pos.x = this._shotc.pos.x - CHARGE_OFS_X;
					}
					else
					{
						this._shotc.pos.x = this._shotc.pos.x + CHARGE_OFS_X;
					}
					this._shotc.pos.z = this._shotc.pos.z + CHARGE_OFS_Z;
					this._shotc.sndIdx = 545;
					this._shotb.sndIdx = 546;
					// Aims at the player's ground point: z is zeroed, then the vector from the
					// charge shot to that point is normalised and scaled to CHARGE_SPEED. A shot
					// above the player therefore also travels downward.
					Vector3 dir = this._ply;
					dir.z = 0f;
					dir -= this._shotc.pos;
					dir.Normalize();
					dir *= CHARGE_SPEED;
					this.BtlEnmShot_Charge_Entry(this._shotc, this._shotb, dir);
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 5:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK2_DOWN_START, 1);
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 6:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK2_DOWN_LOOP, 0);
				}
				// Descends 30 per update until height reaches 0 or below.
				this._obj_z -= CHARGE_DOWN_SPEED;
				if (this._obj_z <= 0f)
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 7:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_ATTACK2_DOWN_END, 1);
					this.BattleMonster.GravityCof = BTLENM_GVA;
				}
				if (this.BtlAnm_IsEnd())
				{
					return false;
				}
				break;
			}
			return true;
		}

		/// <summary>
		/// Marks the pinch once the shared boss HP is below a quarter of its maximum, for example
		/// under 250 of 1000. The voice line plays only for versions below RED.
		/// </summary>
		private void S_Pinch()
		{
			if (!this._isPinch && BattleParam.GetBattleParam.BossNowHP < BattleParam.GetBattleParam.BossMaxHP * 1 / 4)
			{
				this._isPinch = true;
				if (this.mVersion < 2)
				{
					this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_pnc01);
				}
			}
		}

		/// <summary>
		/// Switches behaviour: the new Action takes pipeline 1 and the human-enemy helper state is
		/// reset. Phase and counter restart at 0 so the new behaviour runs its first-update setup.
		/// </summary>
		private void S_SetProc(Action pvProc)
		{
			base.Next(1, pvProc);
			this.BtlEnmHuman_InitProc();
			this._pvProc = pvProc;
			this._phase = 0;
			this._cnt = 0f;
		}

		/// <summary>
		/// Shows the boss gauge on the first update. When BtlEnm_ProcAppear reports false, switches
		/// to idle and plays a voice line, picked at random from two when paired.
		/// </summary>
		private void S_ProcAppear()
		{
			if (this._cnt == 0f)
			{
				this._cnt += 1f;
				this.BtlEnm_EntryGaugeBS();
			}
			if (!this.BtlEnm_ProcAppear())
			{
				this.S_SetProc(new Action(this.S_ProcIdle));
				if (this.mVersion < 2)
				{
					if (this.BtlBoss1516_IsCombi())
					{
						if (this.Randi(2) != 0)
						{
							this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_other03);
						}
						else
						{
							this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_yashiro_btl_other03);
						}
					}
					else
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_other03);
					}
				}
				// With a partner, the first appearance goes to frame-out instead: this S_SetProc
				// replaces the idle set just above, and collision sleeps while off screen.
				// Clearing _pair_flag makes this happen once.
				if (this._pair != null && this._pair_flag)
				{
					this._pair_flag = false;
					this.S_SetProc(new Action(this.S_ProcFrameOut));
					this.BtlObj_SetFlag(16u);
					this.BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);
					this.BtlCol_Sleep(true);
				}
			}
		}

		/// <summary>
		/// Walks the boss off screen on its own side of the field and parks it in standby; nothing
		/// advances while a special is active.
		/// </summary>
		private void S_ProcFrameOut()
		{
			if (this.BtlMgr_IsSpecial())
			{
				return;
			}
			BattleField.ClipMoveField clipField = BattleField.GetBattleField.GetClipField();
			switch (this._phase)
			{
			case 0:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlEnm_Flip2Center();
					this.BtlAnm_SetAnm(ANM_ID_MOVE_BACK_START, 1);
					this.BtlEnm_PlaySE(SoundManager.eSELabel.SE_B001_move);
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 1:
			{
				float centerX = this.BtlFld_GetCenterX();
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_MOVE_BACK_LOOP, 0);
					// Target is 384 units past the clip edge on the side of the field centre where
					// the boss stands.
					this._b = this._obj;
					if (this._obj_x < centerX)
					{
						this._b.x = clipField.ClipLeft - 384f;
					}
					else
					{
						this._b.x = clipField.ClipRight + 384f;
					}
				}
				if (this._b.x < centerX)
				{
					this._obj_x -= 10f;
				}
				else
				{
					this._obj_x += 10f;
				}
				// Arrival is detected by reaching or passing the target in the travel direction,
				// then the position snaps to it, so the 10-unit step need not divide the distance.
				if ((this._b.x < centerX && this._b.x >= this._obj_x) || (this._b.x > centerX && this._b.x <= this._obj_x))
				{
					this._obj_x = this._b.x;
					this.S_SetProc(new Action(this.S_ProcStandby));
				}
				break;
			}
			}
		}

		private void S_ProcStandby()
		{
			if (this._cnt == 0f)
			{
				this._cnt += 1f;
				this.BtlAnm_SetAnm(ANM_ID_IDLE, 0);
			}
			// Stays off screen until the HP on the bar is at or below 70% of its maximum; with a
			// partner this is the combined total set in S_FuncInit.
			if (BattleParam.GetBattleParam.BossNowHP <= BattleParam.GetBattleParam.BossMaxHP * 0.7f)
			{
				this.S_SetProc(new Action(this.S_ProcFrameIn));
			}
		}

		/// <summary>
		/// Brings the boss back in two phases: a walk-in, then the forward-end animation with flags
		/// and collision restored, and finally idle.
		/// </summary>
		private void S_ProcFrameIn()
		{
			if (this.BtlMgr_IsSpecial())
			{
				return;
			}
			BattleField.ClipMoveField clipField = BattleField.GetBattleField.GetClipField();
			if (this._phase != 0)
			{
				if (this._phase == 1)
				{
					if (this._cnt == 0f)
					{
						this._cnt += 1f;
						this.BtlObj_ResFlag(16u);
						this.BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
						this.BtlCol_Sleep(false);
						this.BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_END, 1);
					}
					if (this.BtlAnm_IsEnd())
					{
						this.BtlEnm_Flip2Ply();
						this.S_SetProc(new Action(this.S_ProcIdle));
					}
				}
			}
			else
			{
				float centerX = this.BtlFld_GetCenterX();
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_LOOP, 0);
					this._b = this._obj;
					// _pair is non-null here, because frame-in is reached only through standby and
					// frame-out, which need a partner. The boss enters from the side opposite the
					// partner. Example: with the partner left of centre, it starts at ClipRight +
					// 384 and stops at centre + 380, moving 10 per update.
					if (this._pair._obj_x < centerX)
					{
						this._obj_x = clipField.ClipRight + 384f;
						this._b.x = centerX + 380f;
					}
					else
					{
						this._obj_x = clipField.ClipLeft - 384f;
						this._b.x = centerX - 380f;
					}
					this.BtlEnm_Flip2Center();
				}
				if (this._b.x < centerX)
				{
					this._obj_x += 10f;
				}
				else
				{
					this._obj_x -= 10f;
				}
				if ((this._b.x < centerX && this._b.x <= this._obj_x) || (this._b.x > centerX && this._b.x >= this._obj_x))
				{
					this._obj_x = this._b.x;
					this._phase++;
					this._cnt = 0f;
				}
			}
		}

		/// <summary>
		/// Chooses movement only when the boss is within 192 units of the player with height
		/// ignored, and even then only when Randi(3) &lt; 2.
		/// </summary>
		private bool S_IsMove()
		{
			Vector3 offset = this._obj - this._ply;
			offset.z = 0f;
			return offset.magnitude < 192f && this.Randi(3) < 2;
		}

		/// <summary>
		/// Waits a BtlEnm_GetFrq-length span facing the player, then checks every update. It moves
		/// when S_IsMove agrees, otherwise attacks if BtlEnm_AttackEntry allows. If neither happens
		/// it stays idle and tries again on the next update.
		/// </summary>
		private void S_ProcIdle()
		{
			if (this._cnt == 0f)
			{
				this._cnt += 1f;
				this.BtlAnm_SetAnm(ANM_ID_IDLE, 0);
				this.BtlEnm_Flip2Ply();
				this._limit = this.BtlEnm_GetFrq();
			}
			if (this._cnt > (float)this._limit)
			{
				if (this.S_IsMove())
				{
					Action[] moveProcs = new Action[]
					{
						new Action(this.S_ProcMove),
						new Action(this.S_ProcSlide)
					};
					int moveIndex = this.Randi(moveProcs.Length);
					// Bias toward sliding that grows as HP falls: the bound is 100 at full HP and
					// 75 at half, and a draw under 30 forces the slide.
					if (this.Randi(50 + 50 * this.BattleMonster.HP / this.BattleMonster.MaxHP) < 30)
					{
						moveIndex = 1;
					}
					this.S_SetProc(moveProcs[moveIndex]);
				}
				else if (this.BtlEnm_AttackEntry())
				{
					Action[] attackProcs = new Action[]
					{
						new Action(this.S_ProcAttackMachineGun),
						new Action(this.S_ProcAttackOption),
						new Action(this.S_ProcAttackFocus),
						new Action(this.S_ProcAttackCharge)
					};
					int attackIndex;
					// Version SDW passes one less than the list length, so the charge attack in
					// the last slot lies outside its draw.
					if (this.mVersion == 1)
					{
						attackIndex = this.Randi(attackProcs.Length - 1);
					}
					else
					{
						attackIndex = this.Randi(attackProcs.Length);
					}
					this.S_SetProc(attackProcs[attackIndex]);
				}
			}
			else
			{
				this._cnt += base.GetDeltaTime;
			}
		}

		/// <summary>
		/// Leaves walking to BtlEnmHuman_ProcMove with X and Y speeds of 15 and 1.5, and returns to
		/// idle when that reports false.
		/// </summary>
		private void S_ProcMove()
		{
			if (this._cnt == 0f)
			{
				this._cnt += 1f;
				this.BtlEnm_PlaySE(SoundManager.eSELabel.SE_B001_move);
			}
			if (!this.BtlEnmHuman_ProcMove(ANM_ID_MOVE_FORWARD_START, MOVE_SPEED_X, MOVE_SPEED_Y))
			{
				this.S_SetProc(new Action(this.S_ProcIdle));
			}
		}

		/// <summary>
		/// Slides 480 to 672 units in X and up to 192 in Y. Within 240 of either clip edge it
		/// slides toward the inside; otherwise it slides away from the player. The target is then
		/// clipped to the field using BattleMonster.Thick.
		/// </summary>
		private void S_ProcSlide()
		{
			switch (this._phase)
			{
			case 0:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					this.BtlEnm_Flip2Ply();
					BattleField.ClipMoveField clipField = BattleField.GetBattleField.GetClipField();
					if (this._obj_x < clipField.ClipLeft + 240f)
					{
						this._pos.x = this._obj_x + this.Randf(SLIDE_X_MIN, SLIDE_X_MAX);
					}
					else if (this._obj_x > clipField.ClipRight - 240f)
					{
						this._pos.x = this._obj_x - this.Randf(SLIDE_X_MIN, SLIDE_X_MAX);
					}
					else if (this._obj_x < this._ply_x)
					{
						this._pos.x = this._obj_x - this.Randf(SLIDE_X_MIN, SLIDE_X_MAX);
					}
					else
					{
						this._pos.x = this._obj_x + this.Randf(SLIDE_X_MIN, SLIDE_X_MAX);
					}
					this._pos.y = this._obj_y + this.Randf(-192f, 192f);
					this._pos.z = 0f;
					this.BtlFld_ClipPos(ref this._pos.x, ref this._pos.y, this.BattleMonster.Thick, this.BattleMonster.Thick / 2f);
					this._b = this._obj;
					// Uses forward animations when the target lies in the facing direction and
					// back ones otherwise; each phase repeats this test against the saved start
					// _b.
					if ((this.Orient == Rigidbody.ORIENT.L && this._pos.x < this._b.x) || (this.Orient == Rigidbody.ORIENT.R && this._pos.x > this._b.x))
					{
						this.BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_START, 1);
					}
					else
					{
						this.BtlAnm_SetAnm(ANM_ID_MOVE_BACK_START, 1);
					}
					this.BtlEnm_PlaySE(SoundManager.eSELabel.SE_B001_move);
				}
				if (this.BtlAnm_IsEnd())
				{
					this._phase++;
					this._cnt = 0f;
				}
				break;
			case 1:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					// Collision sleeps for the 22-count slide and wakes when the slide ends.
					this.BtlCol_Sleep(true);
					if ((this.Orient == Rigidbody.ORIENT.L && this._pos.x < this._b.x) || (this.Orient == Rigidbody.ORIENT.R && this._pos.x > this._b.x))
					{
						this.BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_LOOP, 0);
					}
					else
					{
						this.BtlAnm_SetAnm(ANM_ID_MOVE_BACK_LOOP, 0);
					}
					this._limit = 22;
				}
				this.BtlEnm_SlideMove(this._pos);
				if (this._cnt > (float)this._limit)
				{
					this.BtlCol_Sleep(false);
					this._phase++;
					this._cnt = 0f;
				}
				else
				{
					this._cnt += base.GetDeltaTime;
				}
				break;
			case 2:
				if (this._cnt == 0f)
				{
					this._cnt += 1f;
					if ((this.Orient == Rigidbody.ORIENT.L && this._pos.x < this._b.x) || (this.Orient == Rigidbody.ORIENT.R && this._pos.x > this._b.x))
					{
						this.BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_END, 1);
					}
					else
					{
						this.BtlAnm_SetAnm(ANM_ID_MOVE_BACK_END, 1);
					}
				}
				if (this.BtlAnm_IsEnd())
				{
					this.BtlEnm_Flip2Ply();
					this.S_SetProc(new Action(this.S_ProcIdle));
				}
				break;
			}
		}

		private void S_ProcAttackMachineGun()
		{
			if (!this.BtlBoss15_ProcAttackMachineGun())
			{
				this.S_SetProc(new Action(this.S_ProcIdle));
			}
		}

		private void S_ProcAttackOption()
		{
			if (!this.BtlBoss15_ProcAttackOption())
			{
				this.S_SetProc(new Action(this.S_ProcIdle));
			}
		}

		private void S_ProcAttackFocus()
		{
			if (!this.BtlBoss15_ProcAttackFocus())
			{
				this.S_SetProc(new Action(this.S_ProcIdle));
			}
		}

		private void S_ProcAttackCharge()
		{
			if (!this.BtlBoss15_ProcAttackCharge())
			{
				this.S_SetProc(new Action(this.S_ProcIdle));
			}
		}

		private void S_ProcDamage()
		{
			// Returns to idle once the damage reaction finishes.
			if (!this.BtlEnm_ProcDamage(9))
			{
				this.S_SetProc(new Action(this.S_ProcIdle));
			}
		}

		private void S_ProcBlow()
		{
			if (!this.BtlEnm_ProcBlow3(9))
			{
				this.S_SetProc(new Action(this.S_ProcIdle));
			}
		}

		/// <summary>
		/// On the first update, also finishes a partner that is still alive and removes it from the
		/// boss battle. Kill runs once BtlEnm_ProcDead reports false.
		/// </summary>
		private void S_ProcDead()
		{
			if (this._cnt == 0f)
			{
				this._cnt += 1f;
				if (this._pair != null && !this._pair.BattleMonster.IsFlag(BattleObject.eFlag.DEAD))
				{
					this.BtlEnm_DeadEnd(this._pair.BattleMonster);
					this.BtlMgr_RemoveBossBattle(this._pair.BattleMonster);
				}
			}
			if (!this.BtlEnm_ProcDead())
			{
				this.Kill();
			}
		}

		private void S_ProcSpecial()
		{
			if (!this.BtlEnm_ProcSpecial(0, 0))
			{
				this.S_SetProc(new Action(this.S_ProcIdle));
			}
		}

		/// <summary>
		/// Sets up animation and facing, looks up the partner by pair id 174 and registers the boss
		/// battle. With a partner, the gauge starts from the summed maximum and current HP of both.
		/// </summary>
		private void S_FuncInit()
		{
			this.BtlEnm_Init();
			this.BtlAnm_SetMode(1);
			this.BtlAnm_SetAnm(ANM_ID_IDLE, 0, true);
			this.BtlEnm_Flip2Ply();
			this.BtlEnmHuman_Init();
			this._pair = (BOSS16)this.BtlEnm_GetPairID(174);
			if (this._pair != null)
			{
				this.BtlEnmAura_Entry(this, this._pair);
				this.BtlMgr_SetBossBattle(this.BattleMonster.MaxHP + this._pair.BattleMonster.MaxHP, this.BattleMonster.HP + this._pair.BattleMonster.HP);
				this._pair_flag = true;
			}
			else
			{
				this.BtlMgr_SetBossBattle();
				this._pair_flag = false;
			}
			this.BtlObj_SetFlag(1073741824u);
			this.S_SetProc(new Action(this.S_ProcAppear));
		}

		private void S_FuncMain()
		{
			// Called every update, ahead of the HP checks below and in the behaviours.
			this.BtlMgr_GetBossBattleHP();
			// Applies at most one pending event per update, then clears it. Damage and blow wake
			// collision; death puts it to sleep.
			if (this.mNextState != string.Empty)
			{
				this.mState = this.mNextState;
				switch (this.mState)
				{
				case BOSS15.StateDamage:
					this.BtlCol_Sleep(false);
					if (this.mVersion < 2)
					{
						if (this.Randi(2) != 0)
						{
							this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_dmg01);
						}
						else
						{
							this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_dmg02);
						}
					}
					else if (this.Randi(2) != 0)
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_b_btl_dmg01);
					}
					else
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_b_btl_dmg02);
					}
					this.S_SetProc(new Action(this.S_ProcDamage));
					break;
				case BOSS15.StateBlow:
					this.BtlCol_Sleep(false);
					if (this.mVersion < 2)
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_dmg_L01);
					}
					else
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_b_btl_dmg03);
					}
					this.S_SetProc(new Action(this.S_ProcBlow));
					break;
				case BOSS15.StateDead:
					this.BtlCol_Sleep(true);
					if (this.mVersion < 2)
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_btl_dmg_L01);
					}
					else
					{
						this.BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kariya_b_btl_dmg03);
					}
					this.S_SetProc(new Action(this.S_ProcDead));
					break;
				case BOSS15.StateSpecial:
					// Delegate != compares target and method, so new Action objects can be matched
					// against _pvProc. A special is ignored during frame-out, standby and
					// frame-in.
					if (this._pvProc != new Action(this.S_ProcFrameIn) && this._pvProc != new Action(this.S_ProcFrameOut) && this._pvProc != new Action(this.S_ProcStandby))
					{
						this.BtlCol_Sleep(false);
						this.S_SetProc(new Action(this.S_ProcSpecial));
					}
					break;
				}
				this.mNextState = string.Empty;
			}
			// With a partner and shared HP at or below 40%, a focus hit result of 1 calls
			// BtlEnmAura_Pass.
			if (this.BtlBoss1516_IsCombi() && BattleParam.GetBattleParam.BossNowHP <= BattleParam.GetBattleParam.BossMaxHP * 0.4f && this.BtlEnmShot_Focus_IsHit() == 1)
			{
				this.BtlEnmAura_Pass();
			}
			this.S_Pinch();
			this.BtlEnm_Main();
		}

		private void S_FuncDraw()
		{
			this.BtlEnm_Draw();
		}

		/// <summary>
		/// Called from settle before removal; it performs no teardown.
		/// </summary>
		private void S_FuncTerm()
		{
		}
	}
}
