/*
 * Runs one boss fight: the boss itself, a school of piranhas, and a summoned puppeteer (Shiki) and
 * her doll, which appear together as one of the boss's attacks. The boss and each helper register
 * routines on numbered pipelines, and the active behaviour is changed by swapping the routine on
 * the proc pipeline through S_SetProc. Every step routine uses the shared _phase and _cnt: _cnt ==
 * 0 marks the first frame of a phase, and _cnt then either counts frames or holds a nonzero
 * marker. Helpers read boss fields directly. BtlBoss11_IsTimeStop freezes them during the
 * time-stop attack, _cmdDoll carries commands from Shiki to the doll, and _shiki_obj and _doll_obj
 * publish positions. A time stop fills _time, and S_FuncMain counts it down, releases any stored
 * windmill shots and then clears the stop.
 */
using UnityEngine;
using System;

namespace mm
{
	public class BOSS11 : Monster
	{
		/// <summary>
		/// Sprite indices in the Boss11 prefab, in declaration order. The boss ANM_ID values index
		/// into it: 0 is Boss11_00_0, 1–6 are the 01 set, 10–13 are 10_x, 17 is 10eff_3, 23 is
		/// 11eff_0, 28–29 are 12eff_0/1, 30–34 are 20_x and 35–40 are 21_x. The piranha ids 41–49
		/// are the NPCpi entries.
		/// </summary>
		enum Boss11_prefab
		{
			Boss11_00_0,
			Boss11_01_0,
			Boss11_01_1,
			Boss11_01_2,
			Boss11_01_3,
			Boss11_01_4,
			Boss11_01_5,
			Boss11_02_0,
			Boss11_02_1,
			Boss11_02_2,
			Boss11_10_0,
			Boss11_10_1,
			Boss11_10_2,
			Boss11_10_3,
			Boss11_10eff_0,
			Boss11_10eff_1,
			Boss11_10eff_2,
			Boss11_10eff_3,
			Boss11_11_0,
			Boss11_11_1,
			Boss11_11_2,
			Boss11_11_3,
			Boss11_11_4,
			Boss11_11eff_0,
			Boss11_12_0,
			Boss11_12_1,
			Boss11_12_2,
			Boss11_12_3,
			Boss11_12eff_0,
			Boss11_12eff_1,
			Boss11_20_0,
			Boss11_20_1,
			Boss11_20_2,
			Boss11_20_3,
			Boss11_20_4,
			Boss11_21_0,
			Boss11_21_1,
			Boss11_21_2,
			Boss11_21_3,
			Boss11_21_4,
			Boss11_21_5,
			NPCpi_001_0_0,
			NPCpi_001_0_1,
			NPCpi_001_0_2,
			NPCpi_001_0_3,
			NPCpi_001_0_4,
			NPCpi_001_0_5,
			NPCpi_001_0_6,
			NPCpi_001_0_7,
			NPCpi_001_0_8,

		};

		/// <summary>
		/// Sprite indices in the SHIKI_b prefab, used by Shiki, Doll and DollEffect. Doll ids 6–11
		/// and 15–17 land on the b_R_doll clips, DollEffect ids 12–14 and 18 on the doll eff clips,
		/// and Shiki's 41–43 on PC1b_R_00eff_0..2.
		/// </summary>
		enum SHIKI_b_prefab
		{
			// C('b_R_00','IdleBattle')
			PC1b_R_00_IdleBattle,
			// C('b_R_10','AttackNormal')
			PC1b_R_10_AttackNormal,
			// C('b_R_11','AttackFinishStart')
			PC1b_R_11_AttackFinishStart,
			// C('b_R_11','AttackFinishJump')
			PC1b_R_11_AttackFinishJump,
			// C('b_R_11','AttackFinishEnd')
			PC1b_R_11_AttackFinishEnd,
			// C('b_R_doll_00','IdleStart')
			PC1b_R_doll_00_IdleStart,
			// C('b_R_doll_00','Idle')
			PC1b_R_doll_00_Idle,
			// C('b_R_doll_10','AttackStart')
			PC1b_R_doll_10_AttackStart,
			// C('b_R_doll_10','Attack1')
			PC1b_R_doll_10_Attack1,
			// C('b_R_doll_10','Attack2')
			PC1b_R_doll_10_Attack2,
			// C('b_R_doll_10','Attack3')
			PC1b_R_doll_10_Attack3,
			// C('b_R_doll_10','AttackEnd')
			PC1b_R_doll_10_AttackEnd,
			// C('b_R_doll_10eff','Attack1')
			PC1b_R_doll_10eff_Attack1,
			// C('b_R_doll_10eff','Attack2')
			PC1b_R_doll_10eff_Attack2,
			// C('b_R_doll_10eff','Attack3')
			PC1b_R_doll_10eff_Attack3,
			// C('b_R_doll_11','AttackFinishStart')
			PC1b_R_doll_11_AttackFinishStart,
			// C('b_R_doll_11','AttackFinishJump')
			PC1b_R_doll_11_AttackFinishJump,
			// C('b_R_doll_11','AttackFinishEnd')
			PC1b_R_doll_11_AttackFinishEnd,
			// C('b_R_doll_11eff','AttackFinish')
			PC1b_R_doll_11eff_AttackFinish,
			// C('b_R_doll_11eff','AttackFinishHit')
			PC1b_R_doll_11eff_AttackFinishHit,
			// C('b_R_02','DamageFrontStart')
			PC1b_R_02_DamageFrontStart,
			// C('b_R_02','DamageFrontNow')
			PC1b_R_02_DamageFrontNow,
			// C('b_R_02','DamageFrontEnd')
			PC1b_R_02_DamageFrontEnd,
			// C('b_R_02','DamageBackStart')
			PC1b_R_02_DamageBackStart,
			// C('b_R_02','DamageBackNow')
			PC1b_R_02_DamageBackNow,
			// C('b_R_02','DamageBackEnd')
			PC1b_R_02_DamageBackEnd,
			// C('b_R_doll_10','SPAttack1')
			PC1b_R_doll_10_SPAttack1,
			// C('b_R_doll_10','SPAttack2')
			PC1b_R_doll_10_SPAttack2,
			// C('b_R_doll_10','SPAttack3')
			PC1b_R_doll_10_SPAttack3,
			Badge_305,
			PC1b_R_99_0,
			PC1b_R_99_1,
			PC1b_R_99_2,
			PC1b_R_99_3,
			PC1b_R_99_4,
			PC1b_R_99_5,
			PC1b_R_99_6,
			PC1b_R_99_7,
			PC1b_R_99_8,
			PC1b_R_99_9,
			PC1b_R_99_10,
			PC1b_R_00eff_0,
			PC1b_R_00eff_1,
			PC1b_R_00eff_2,
		};

		#region define

		/// <summary>
		/// Pipeline slots given to Next: main logic, the swappable proc step routine, and drawing.
		/// </summary>
		const int PIPELINE_MAIN = 0;
		const int PIPELINE_PROC = 1;
		const int PIPELINE_DRAW = 2;

		const int ANM_ID_IDLE = 0;

		const int ANM_ID_MOVE_FORWARD_START = 1;
		const int ANM_ID_MOVE_FORWARD_LOOP = 2;
		const int ANM_ID_MOVE_FORWARD_END = 3;
		const int ANM_ID_MOVE_BACK_START = 4;
		const int ANM_ID_MOVE_BACK_LOOP = 5;
		const int ANM_ID_MOVE_BACK_END = 6;

		const int ANM_ID_DAMAGE0 = 7;
		const int ANM_ID_DAMAGE1 = 8;
		const int ANM_ID_DAMAGE2 = 9;

		const int ANM_ID_ATTACK0_START = 10;
		const int ANM_ID_ATTACK0_ROOT = 11;
		const int ANM_ID_ATTACK0_FIRE = 12;
		const int ANM_ID_ATTACK0_END = 13;

		const int ANM_ID_ATTACK1_START = 18;
		const int ANM_ID_ATTACK1_WAIT = 19;
		const int ANM_ID_ATTACK1_WAIT2LOOP = 20;
		const int ANM_ID_ATTACK1_LOOP = 21;
		const int ANM_ID_ATTACK1_END = 22;

		const int ANM_ID_ATTACK2_START = 24;
		const int ANM_ID_ATTACK2_WAIT = 25;
		const int ANM_ID_ATTACK2_LOOP = 26;
		const int ANM_ID_ATTACK2_END = 27;

		const int ANM_ID_STOP_PRE_START = 30;
		const int ANM_ID_STOP_PRE_LOOP = 31;
		const int ANM_ID_STOP_PRE_END = 32;
		const int ANM_ID_STOP_START = 33;
		const int ANM_ID_STOP_END = 34;

		const int ANM_ID_SHORT_PRE_START = 35;
		const int ANM_ID_SHORT_PRE_LOOP = 36;
		const int ANM_ID_SHORT_PRE_END = 37;
		const int ANM_ID_SHORT_FIRE_START = 38;
		const int ANM_ID_SHORT_FIRE_LOOP = 39;
		const int ANM_ID_SHORT_FIRE_END = 40;

		/// <summary>
		/// Shot sprite ids, drawn from the same Boss11 prefab as the body animations.
		/// </summary>
		const int ANM_ID_SHOT_ROOTLASER = 17;
		const int ANM_ID_SHOT_WINDMILL = 23;
		const int ANM_ID_SHOT_GENERATOR_G = 28;
		const int ANM_ID_SHOT_GENERATOR_C = 29;

		const float MOVE_SPEED_X = 12f;
		const float MOVE_SPEED_Y = 1.5f;

		/// <summary>
		/// Distance kept from the player when the boss picks a spot behind the player for a round
		/// move.
		/// </summary>
		const float ROUND_OFS_X = 120f;
		const int ROUND_CNT = 60;

		const float ROOTLASER_OFS_X = 108f;
		const float ROOTLASER_OFS_Z = 204f;
		const float ROOTLASER_MINX = 5f;
		const float ROOTLASER_MAXX = 8f;
		const float ROOTLASER_MINY = 4f;
		const float ROOTLASER_MAXY = 9f;
		const float ROOTLASER_SPEED = 15f;
		/// <summary>
		/// Frames per root-laser burst in S_ProcAttackRootLaser, that is 34; one or two bursts set
		/// the phase length.
		/// </summary>
		const int ROOTLASER_WAIT_ROOT = 36 - 2;
		const int ROOTLASER_WAIT_LASER = 5;
		const int ROOTLASER_WAIT_TAME = 36;

		const float WINDMILL_OFS_X = 144;
		const float WINDMILL_OFS_Z = 192;
		const float WINDMILL_SPEED = 6f;
		const float WINDMILL_ANGLE = 0f;
		/// <summary>
		/// Windmill spin of 360/16 × 0.875, which is 19.6875 degrees.
		/// </summary>
		const float WINDMILL_SPIN = 360f / 16 * 0.875f;
		const int WINDMILL_WAY = 4;
		const int WINDMILL_REL = 10;
		const int WINDMILL_NUM = 6;
		const float WINDMILL_FLAT = 0.75f;

		const float GENERATOR_OFS_X = 96;
		const float GENERATOR_OFS_Z = 128;
		const float GENERATOR_G_V0 = 9f;
		const float GENERATOR_G_DEC = 0.18375f;
		const float GENERATOR_SPEED = 4.5f;
		const int GENERATOR_REL = 25;
		const int GENERATOR_CNT = 600;
		const float GENERATOR_FLAT = 1f;

		const int STOP_WAIT = 30;
		const float STOP_OFS_X = 120f;
		const float STOP_SPEED_ROOTLASER = 24f;
		/// <summary>
		/// Equals 18. It is the chase speed after a time-stopped windmill attack, against 24 after
		/// a root laser.
		/// </summary>
		const float STOP_SPEED_WINDMILL = WINDMILL_SPEED * 3f;
		const int STOP_CNT_ROOTLASER = 180;
		const int STOP_CNT_WINDMILL = 234;
		const int STOP_CNT_MOVE = 300;

		const int PIRANHA_MAX = 30;
		/// <summary>
		/// Equals 15. The piranhas form two halves of 15, and each fish only checks overlap inside
		/// its own half.
		/// </summary>
		const int PIRANHA_MAX2 = PIRANHA_MAX / 2;

		const int BTLBOSSDOLL_EFF_HOOK = 0;
		const int BTLBOSSDOLL_EFF_UPPERCUT = 1;
		const int BTLBOSSDOLL_EFF_STRAIGHT = 2;
		const int BTLBOSSDOLL_EFF_SHORYU = 3;
		const int BTLBOSSDOLL_EFF_MAX = 4;

		const int REC_SWEAT_MAX = 16;

		const int BTLCMD_ID_NULL = 0;
		const int BTLCMD_ID_NORMAL = 1;
		const int BTLCMD_ID_FINISH = 2;
		const int BTLCMD_ID_SLAVE = 3;
		const int BTLCMD_ID_REMOVE = 4;
		#endregion

		#region param
		string Boss11_PrefabName = "Prefabs/Boss/Boss11";
		string SHIKI_b_PrefabName = "Prefabs/Player/SHIKI_b";
		string SHIKI_PrefabName = "Prefabs/Player/SHIKI";
		int mVersion;

		/// <summary>
		/// While true, the piranhas, Shiki, the doll and doll effects skip their updates, and the
		/// windmill and root-laser attacks store or delay their shots. S_ProcStop sets it and
		/// S_FuncMain clears it when _time runs out.
		/// </summary>
		bool BtlBoss11_IsTimeStop;

		/// <summary>
		/// Per-phase counter shared by all boss step routines. It is zero on a phase's first frame,
		/// and each phase either adds GetDeltaTime or uses it as a nonzero marker.
		/// </summary>
		float _cnt;
		int _limit;
		int _phase;

		Vector3 _pos;
		Vector3 _aim;
		Vector3 _v;
		float _angle;
		int _curveCnt;
		int _shotCnt;
		int _laserCnt;
		/// <summary>
		/// Time-stop countdown. S_ProcStop sets 9999, then 180 for the root laser or 234 for the
		/// windmill. S_FuncMain ends the stop when it reaches zero, and being hit sets it to 1.
		/// </summary>
		float _time;
		float _speed;
		bool _isPinch;

		Monster.BTLOBJ _shiki_obj;
		/// <summary>
		/// True from S_ProcAttackShiki until Shiki's settle runs. While set, S_SetAttack leaves the
		/// Shiki attack out of its random draw.
		/// </summary>
		bool _shiki_busy;
		Monster.BTLOBJ _doll_obj;
		/// <summary>
		/// Mailbox from Shiki to the doll: Shiki writes a BTLCMD_ID value, and the doll reads it
		/// and resets it to BTLCMD_ID_NULL. Shiki's finisher waits on that reset.
		/// </summary>
		int _cmdDoll;

		Monster.BTLENMSHOT _shot;
		Monster.BTLENMSHOT _root;
		bool _is_attack_laser;
		bool _is_STRM_kita_btl_atcS01;
		bool _is_attack_root_laser;
		Monster.BTLENMSHOT _shotG;
		Monster.BTLENMSHOT _shotC;

		/// <summary>
		/// Windmill spawn points stored during a time stop. Two slots match the two passes in
		/// S_ProcAttackWindMill, and _shotCnt indexes them.
		/// </summary>
		Vector3[] _shotPos = new Vector3[2];
		/// <summary>
		/// Filled by each Piranha's init at its own id, so fish can test overlap against each
		/// other.
		/// </summary>
		Piranha[] _Piranha = new Piranha[PIRANHA_MAX];
		#endregion

		public BOSS11(int paramId, float x, float y)
			: base(paramId, x, y) { }

		public override void OnInitialize() { base.OnInitialize(); }
		public override void OnRelease() { base.OnRelease(); }
		public override void OnStart() { SetVersion(mVersion); base.OnStart(Boss11_PrefabName); }
		/// <summary>
		/// Each event handler only queues a state name. S_FuncMain applies it on its next pass, so
		/// the transition happens inside the boss's own update.
		/// </summary>
		public override void OnDamage() { mNextState = StateDamage; base.OnDamage(); }
		public override void OnBlow() { mNextState = StateBlow; base.OnBlow(); }
		public override void OnCatch() { mNextState = StateCatch; base.OnCatch(); }
		public override void OnThrow() { mNextState = StateThrow; base.OnThrow(); }
		public override void OnDead() { mNextState = StateDead; base.OnDead(); }

		/// <summary>
		/// Clears any queued state and sets up the fight before registering main and draw. The proc
		/// pipeline is already registered by S_FuncInit through S_SetProc(S_ProcAppear).
		/// </summary>
		protected override void boot()
		{
			mNextState = String.Empty;

			S_FuncInit();

			Next(PIPELINE_MAIN, S_FuncMain);
			Next(PIPELINE_DRAW, S_FuncDraw);
		}

		/// <summary>
		/// Removes the boss from the UG world's monster list once it finishes.
		/// </summary>
		protected override void settle()
		{
			S_FuncTerm();

			BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
		}

		/// <summary>
		/// Example: player at x=500 and boss at x=700 gives x=380, 120 past the player on the side
		/// away from the boss, then clipped to the field.
		/// </summary>
		void BtlEnm_GetPosPlyBackUG(ref Vector3 pos)
		{
			pos = _ply;
			if (_ply_x < _obj_x)
			{
				pos.x -= ROUND_OFS_X;
			}
			else
			{
				pos.x += ROUND_OFS_X;
			}

			BtlFld_ClipPos(ref pos.x, ref pos.y, BattleMonster.Thick, BattleMonster.Thick / 2f);
		}

		/// <summary>
		/// The y range comes from ClipTop at the chosen x, so the top bound can vary across the
		/// field.
		/// </summary>
		void BtlEnm_GetPosRandUG(ref Vector3 pos)
		{
			BattleField.ClipMoveField clip = BattleField.GetBattleField.GetClipField();

			pos.x = Randf(clip.ClipLeft, clip.ClipRight);
			pos.y = Randf(clip.ClipTop(pos.x), clip.ClipDown);
			pos.z = 0f;

			BtlFld_ClipPos(ref pos.x, ref pos.y, BattleMonster.Thick, BattleMonster.Thick / 2f);
		}

		void S_Pinch()
		{
			// Fires once per fight. With a max HP of 1000, the flag is set when current HP drops
			// below 250, and the pinch sound plays.
			if (!_isPinch && BattleParam.GetBattleParam.BossNowHP < BattleParam.GetBattleParam.BossMaxHP * 1 / 4)
			{
				_isPinch = true;

				BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_pnc01);
			}
		}

		/// <summary>
		/// Switches the active behaviour. Every step routine relies on the reset of _phase and _cnt
		/// here to run its phase-0 setup on the next frame.
		/// </summary>
		void S_SetProc(Action pvProc)
		{
			Next(PIPELINE_PROC, pvProc);

			// 初期化（ここから）

			BtlEnmHuman_InitProc();

			// 初期化（ここまで）

			_phase = 0;
			_cnt = 0;
		}

		/// <summary>
		/// The gauge entry is guarded by _cnt so it runs once; the routine stays in place until
		/// BtlEnm_ProcAppear reports that it has finished.
		/// </summary>
		void S_ProcAppear()
		{
			if (_cnt == 0)
			{
				_cnt++;

				BtlEnm_EntryGaugeBS();
			}

			if (!BtlEnm_ProcAppear()) { S_SetProc(S_ProcIdle); }
		}

		void S_SetAttack()
		{
			float clipMiddle = BattleField.GetBattleField.GetClipField().ClipRight / 2f;
			// The farther the boss is from the middle of the field, the likelier a laser-type
			// attack. With ClipRight 1000, x=100 gives rate 80, an 80% chance, and x=500 gives 0,
			// which always leads to the windmill or generator.
			float rate = 100 * (Mathf.Abs(_obj_x - clipMiddle) / clipMiddle);
			if (Randi(100) < rate)
			{
				int num = (_shiki_busy) ? 2 : 3;
				switch (Randi(num))
				{
					case 0: S_SetProc(S_ProcAttackLaser); break;
					case 1: S_SetProc(S_ProcAttackRootLaser); break;
					case 2: S_SetProc(S_ProcAttackShiki); break;
				}
			}
			else
			{
				// A generator still active forces the windmill; otherwise the two are a coin flip.
				if (BtlEnmShot_Generator_IsBusy())
				{
					S_SetProc(S_ProcAttackWindMill);
				}
				else if (Randi(2) != 0)
				{
					S_SetProc(S_ProcAttackWindMill);
				}
				else
				{
					S_SetProc(S_ProcAttackGenerator);
				}
			}

			// 鬼ごっこ
			if (Randi(2) != 0 && Mathf.Abs(_obj_x - _ply_x) < 384f)
			{
				// This overrides the choice above: the later S_SetProc takes the proc slot. Within
				// 96 units vertically the boss does the short attack, otherwise it starts a time
				// stop.
				if (Mathf.Abs(_obj_y - _ply_y) < GENERATOR_OFS_X)
				{
					S_SetProc(S_ProcAttackShort);
				}
				else
				{
					S_SetProc(S_ProcStop);
				}
			}
		}

		/// <summary>
		/// 70% of the time the boss moves in an arc to a target, split evenly between a spot behind
		/// the player and a random spot. Otherwise it uses the shared human move.
		/// </summary>
		void S_SetMove()
		{
			if (Randi(100) < 70)
			{
				if (Randi(2) != 0)
				{
					BtlEnm_GetPosPlyBackUG(ref _aim);
				}
				else
				{
					BtlEnm_GetPosRandUG(ref _aim);
				}

				S_SetProc(S_ProcRound);
			}
			else
			{
				S_SetProc(S_ProcMove);
			}
		}

		void S_ProcIdle()
		{
			if (_cnt == 0f)
			{
				BtlAnm_SetAnm(ANM_ID_IDLE, ANM_ID_IDLE);

				_limit = BtlEnm_GetFrq();
			}

			// timeout or Attack
			if (_cnt > _limit)
			{
				// Once the wait from BtlEnm_GetFrq has passed, the boss attacks if both checks
				// allow it; otherwise it repositions. On the setup frame _cnt stays at 0, and the
				// else branch moves it on.
				if(BtlEnm_IsFrqAtk() && BtlEnm_AttackEntry())
				{
					S_SetAttack();
				}
				else
				{
					S_SetMove();
				}
			}
			else
			{
				_cnt += GetDeltaTime;
			}
		}

		void S_ProcMove()
		{
			if (_cnt == 0f)
			{
				_cnt++;

				BtlEnm_PlaySE(SoundManager.eSELabel.SE_B009_move);
			}

			if (!BtlEnmHuman_ProcMove(ANM_ID_MOVE_FORWARD_START, MOVE_SPEED_X, MOVE_SPEED_Y))
			{
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// The round move has three phases: a start animation facing the player, a 60-frame arc
		/// toward _aim, and the end animation of whichever loop is playing.
		/// </summary>
		void S_ProcRound()
		{
			switch (_phase)
			{
				case 0:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlEnm_Flip2Ply();

						// Moving right while facing left plays the back-step animation, so the
						// boss keeps facing the player whichever way it travels.
						if (_obj_x < _aim.x)
						{
							if (Orient == ORIENT.L)
							{
								BtlAnm_SetAnm(ANM_ID_MOVE_BACK_START, BattleMonster.ANIME_ID.CLEAR);
							}
							else
							{
								BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_START, BattleMonster.ANIME_ID.CLEAR);
							}
						}
						else
						{
							if (Orient == ORIENT.L)
							{
								BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_START, BattleMonster.ANIME_ID.CLEAR);
							}
							else
							{
								BtlAnm_SetAnm(ANM_ID_MOVE_BACK_START, BattleMonster.ANIME_ID.CLEAR);
							}
						}

						_pos = _obj;
						_angle = 0f;

						BtlEnm_PlaySE(SoundManager.eSELabel.SE_B009_move);
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 1:
					if (_cnt == 0f)
					{
						BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_LOOP, BattleMonster.ANIME_ID.NULL);

						_cnt = ROUND_CNT;
					}

					if (_cnt > 0f)
					{
						// Over ROUND_CNT frames, x eases to _aim.x and _angle eases toward 128
						// degrees (GENERATOR_OFS_Z). The y offset is 48 × 3 × sin(angle), at most
						// 144, and is added or subtracted so the arc bows toward the field's
						// centre line.
						_obj_x = SMOOTH_cnt2(_obj_x, _aim.x, _cnt);
						_angle = SMOOTH_cnt2(_angle, GENERATOR_OFS_Z, _cnt);
						if (_pos.y < BtlFld_GetCenterY(_pos.y))
						{
							_obj_y = _pos.y + 48f * Mathf.Sin(BtlMath_DegToRad(_angle)) * 3;
						}
						else
						{
							_obj_y = _pos.y - 48f * Mathf.Sin(BtlMath_DegToRad(_angle)) * 3;
						}

						_cnt -= GetDeltaTime;
					}

					// The facing and loop animation are checked every frame, because the player
					// can cross sides during the arc.
					BtlEnm_Flip2Ply();

					if (_obj_x < _aim.x)
					{
						if (Orient == ORIENT.L)
						{
							BtlAnm_SetAnm(ANM_ID_MOVE_BACK_LOOP, BattleMonster.ANIME_ID.NULL);
						}
						else
						{
							BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_LOOP, BattleMonster.ANIME_ID.NULL);
						}
					}
					else
					{
						if (Orient == ORIENT.L)
						{
							BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_LOOP, BattleMonster.ANIME_ID.NULL);
						}
						else
						{
							BtlAnm_SetAnm(ANM_ID_MOVE_BACK_LOOP, BattleMonster.ANIME_ID.NULL);
						}
					}

					if (_cnt <= 0f) { _phase++; _cnt = 0f; }
					break;
				case 2:
					if (_cnt == 0f)
					{
						_cnt++;

						// The end clip sits right after each loop clip, so adding one turns 2 into
						// 3 (forward) and 5 into 6 (back).
						BtlAnm_SetAnm(mSprite.CurAnimIndex + 1, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd()) { S_SetProc(S_ProcIdle); }
					break;
			}
		}

		/// <summary>
		/// Chase used after a time-stopped attack, with _speed set by the caller. The boss closes
		/// in to within 240 in x of the player and then does the short attack, or gives up after
		/// 300 frames and goes idle.
		/// </summary>
		void S_ProcFollow()
		{
			switch (_phase)
			{
				case 0:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_START, BattleMonster.ANIME_ID.CLEAR);

						BtlEnm_Flip2Ply();

						BtlEnm_PlaySE(SoundManager.eSELabel.SE_B009_move);
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 1:
					if (_cnt == 0f)
					{
						BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_LOOP, BattleMonster.ANIME_ID.NULL);
					}

					BtlEnm_Flip2Ply();

					_aim = _ply;
					_aim.z = 0f;
					if (_obj_x < _ply_x)
					{
						// The target is STOP_OFS_X short of the player on the boss's side, so the
						// boss stops in front of the player.
						_aim.x -= STOP_OFS_X;
					}
					else
					{
						_aim.x += STOP_OFS_X;
					}

					float dx = Mathf.Abs(_obj_x - _aim.x);
					float dy = Mathf.Abs(_obj_y - _aim.y);
					// The speed is split in proportion to the distance on each axis. Example: dx
					// 300, dy 100 and speed 24 give 18 in x and 6 in y; the signs are fixed below.
					_v.x = _speed * (dx / (dx + dy));
					_v.y = _speed * (dy / (dx + dy));
					_v.z = 0f;

					if (_aim.x < _obj_x) { _v.x *= -1f; }
					if (_aim.y < _obj_y) { _v.y *= -1f; }

					_obj += _v;

					// Phase 2 ends in the short attack; phase 3, after the timeout, ends in idle.
					if (Mathf.Abs(_obj_x - _ply_x) < 240f && dy < _speed)
					{
						_phase++;
						_cnt = 0f;
					}
					else if (_cnt > STOP_CNT_MOVE)
					{
						_phase += 2;
						_cnt = 0f;
					}
					else
					{
						_cnt += GetDeltaTime;
					}
					break;
				case 2:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_END, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd())
					{
						BtlEnm_Flip2Ply();
						S_SetProc(S_ProcAttackShort);
					}
					break;
				case 3:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_MOVE_FORWARD_END, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd())
					{
						BtlEnm_Flip2Ply();
						S_SetProc(S_ProcIdle);
					}
					break;
			}
		}

		void S_ProcAttackShiki()
		{
			if (_cnt == 0f)
			{
				_cnt++;

				new Shiki(this);

				new Doll(this);

				_shiki_busy = true;
			}

			// Shiki's settle clears _shiki_busy, so the boss waits here for as long as Shiki is on
			// stage.
			if (!_shiki_busy)
			{
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// Straight laser with no root stage: rtStart −1, no wait, and a min and max x both equal
		/// to the field width / 24.
		/// </summary>
		void S_EntryLaser()
		{
			BtlEnmShot_Init(ref _shot, Boss11_PrefabName, ANM_ID_SHOT_ROOTLASER, DamageParam.eDamageID.BOSS11_UG_ROOTLASER);
			BtlEnmShot_Init(ref _root, Boss11_PrefabName, ANM_ID_SHOT_ROOTLASER, DamageParam.eDamageID.BOSS11_UG_ROOTLASER);

			if (BtlObj_IsDirLt())
			{
				_shot.pos.x -= ROOTLASER_OFS_X;
				_root.pos.x -= ROOTLASER_OFS_X;
			}
			else
			{
				_shot.pos.x += ROOTLASER_OFS_X;
				_root.pos.x += ROOTLASER_OFS_X;
			}
			_shot.pos.z += ROOTLASER_OFS_Z;
			_root.pos.z += ROOTLASER_OFS_Z;

			_root.eoa = EndOfAerialFlag.BindKillAll;

			_shot.sndIdx = (int)(SoundManager.eSELabel.SE_B009_rootlazer03);

			Monster.SHOT_ROOTLASER rootLaser = new Monster.SHOT_ROOTLASER();

			rootLaser.shot		= _shot;
			rootLaser.shot_seq	= PIRANHA_MAX2;

			rootLaser.root		= _root;
			rootLaser.root_seq	= 16;

			rootLaser.joint		= 14;
			rootLaser.rtStart	= -1;
			rootLaser.size		= ANM_ID_ATTACK2_START;

			// rootLaser.size is 24, so this is one twenty-fourth of the field width.
			float unit = BtlFld_GetWidth() / rootLaser.size;
			rootLaser.min.x = unit;
			rootLaser.max.x = unit;
			rootLaser.min.y = 1f;
			rootLaser.max.y = 1f;
			rootLaser.speed = ROOTLASER_SPEED;
			rootLaser.wait = 0;
			rootLaser.lsrWait = ROOTLASER_WAIT_LASER;
			rootLaser.rtMov = 0;
			rootLaser.sndIdx1 = (int)(SoundManager.eSELabel.SE_B009_shot_lazer);
			rootLaser.sndIdx2 = -1;

			BtlEnmShot_RootLaser_EntryEx(rootLaser);
		}

		void S_ProcAttackLaser()
		{
			switch (_phase)
			{
				case 0:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_ATTACK0_FIRE, BattleMonster.ANIME_ID.CLEAR);

						BtlEnm_Flip2Ply();

						_is_attack_laser = false;
						_is_STRM_kita_btl_atcS01 = false;
					}
					// The flags make each cue fire once, even though the frame check stays true
					// for the rest of the clip. The voice plays at frame 16 and the laser spawns
					// at frame 36.
					if (BtlAnm_GetFrame() >= 16 && !_is_STRM_kita_btl_atcS01)
					{
						_is_STRM_kita_btl_atcS01 = true;
						BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_atcS01);
					}
					if (BtlAnm_GetFrame() >= ROOTLASER_WAIT_TAME && !_is_attack_laser)
					{
						_is_attack_laser = true;

						BtlEnm_PlaySE(SoundManager.eSELabel.SE_B009_shot_lazer);

						BtlEnm_PlaySE(SoundManager.eSELabel.SE_B009_rootlazer02);

						S_EntryLaser();
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 1:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_ATTACK0_END, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd()) { S_SetProc(S_ProcIdle); }
					break;
			}
		}

		/// <summary>
		/// Root-laser variant: rtStart 17, random x 5–8 and y 4–9, and the caller's wait and rtMov.
		/// Both the shot and the root get their own sound.
		/// </summary>
		void S_EntryRootLaser(int wait, int rtMov)
		{
			BtlEnmShot_Init(ref _shot, Boss11_PrefabName, ANM_ID_SHOT_ROOTLASER, DamageParam.eDamageID.BOSS11_UG_ROOTLASER);
			BtlEnmShot_Init(ref _root, Boss11_PrefabName, ANM_ID_SHOT_ROOTLASER, DamageParam.eDamageID.BOSS11_UG_ROOTLASER);

			if (BtlObj_IsDirLt())
			{
				_shot.pos.x -= ROOTLASER_OFS_X;
				_root.pos.x -= ROOTLASER_OFS_X;
			}
			else
			{
				_shot.pos.x += ROOTLASER_OFS_X;
				_root.pos.x += ROOTLASER_OFS_X;
			}
			_shot.pos.z += ROOTLASER_OFS_Z;
			_root.pos.z += ROOTLASER_OFS_Z;

			_root.eoa = EndOfAerialFlag.BindKillAll;

			_shot.sndIdx = (int)(SoundManager.eSELabel.SE_B009_rootlazer03);
			_root.sndIdx = (int)(SoundManager.eSELabel.SE_B009_rootlazer01);

			Monster.SHOT_ROOTLASER rootLaser = new Monster.SHOT_ROOTLASER();

			rootLaser.shot		= _shot;
			rootLaser.shot_seq	= PIRANHA_MAX2;

			rootLaser.root		= _root;
			rootLaser.root_seq	= 16;

			rootLaser.joint		= 14;
			rootLaser.rtStart	= ANM_ID_SHOT_ROOTLASER;
			rootLaser.size		= ANM_ID_ATTACK2_START;

			rootLaser.min.x = ROOTLASER_MINX;
			rootLaser.max.x = ROOTLASER_MAXX;
			rootLaser.min.y = ROOTLASER_MINY;
			rootLaser.max.y = ROOTLASER_MAXY;
			rootLaser.speed = ROOTLASER_SPEED;
			rootLaser.wait = wait;
			rootLaser.lsrWait = ROOTLASER_WAIT_LASER;
			rootLaser.rtMov = rtMov;
			rootLaser.sndIdx1 = -1;
			rootLaser.sndIdx2 = (int)(SoundManager.eSELabel.SE_B009_rootlazer02);

			BtlEnmShot_RootLaser_EntryEx(rootLaser);
		}

		void S_ProcAttackRootLaser()
		{
			switch (_phase)
			{
				case 0:
					if (_cnt == 0f)
					{
						_cnt++;
						BtlAnm_SetAnm(ANM_ID_ATTACK0_START, BattleMonster.ANIME_ID.CLEAR);
						BtlEnm_Flip2Ply();
					}
					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 1:
					if (_cnt == 0f)
					{
						BtlAnm_SetAnm(ANM_ID_ATTACK0_ROOT, BattleMonster.ANIME_ID.NULL);

						// One or two bursts: _limit is 34 or 68. The normal wait is _limit + 36,
						// so 70 or 104. In a time stop, the remaining stop time is passed instead.
						_laserCnt = Randi(2) + 1;
						_limit = ROOTLASER_WAIT_ROOT * _laserCnt;

						int wait;
						if (BtlBoss11_IsTimeStop)
						{
							wait = (int)_time;
						}
						else
						{
							wait = _limit + ROOTLASER_WAIT_TAME;
						}
						S_EntryRootLaser(wait, _laserCnt - 1);

						_is_attack_root_laser = false;
					}

					// With two bursts, a second root laser is entered 34 frames in, with rtMov 2.
					if (_laserCnt == 2 && _cnt >= ROOTLASER_WAIT_ROOT && !_is_attack_root_laser)
					{
						_is_attack_root_laser = true;
						int wait;
						if (BtlBoss11_IsTimeStop)
						{
							wait = (int)_time;
						}
						else
						{
							wait = 70;
						}
						S_EntryRootLaser(wait, 2);
					}

					if (_cnt > _limit)
					{
						_phase++;
						_cnt = 0f;
					}
					else
					{
						_cnt += GetDeltaTime;
					}
					break;
				case 2:
					if (_cnt == 0f)
					{
						_cnt++;
						BtlAnm_SetAnm(ANM_ID_ATTACK0_FIRE, BattleMonster.ANIME_ID.CLEAR);
						_is_STRM_kita_btl_atcS01 = false;
					}
					if (BtlAnm_GetFrame() >= 16 && !_is_STRM_kita_btl_atcS01)
					{
						_is_STRM_kita_btl_atcS01 = true;
						BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_atcS01);
					}
					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 3:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_ATTACK0_END, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd())
					{
						// After a time-stopped root laser, the boss chases at 24 and then does the
						// short attack.
						if (BtlBoss11_IsTimeStop)
						{
							_speed = STOP_SPEED_ROOTLASER;
							S_SetProc(S_ProcFollow);
						}
						else
						{
							S_SetProc(S_ProcIdle);
						}
					}
					break;
			}
		}

		/// <summary>
		/// End flags 4 and 64 and a count of 300 are set before the windmill entry reads the shot.
		/// The windmill uses 4 ways and 6 shots at speed 6.
		/// </summary>
		void S_EntryWindMill(Vector3 pos)
		{
			BtlEnmShot_Init(ref _shot, Boss11_PrefabName, ANM_ID_SHOT_WINDMILL, DamageParam.eDamageID.BOSS11_UG_WINDMILL);

			BtlEnmShot_SetEndFlg(ref _shot, 4);
			BtlEnmShot_SetEndFlg(ref _shot, 64);

			_shot.cnt = 300f;

			_shot.pos = pos;

			_shot.sndIdx = (int)(SoundManager.eSELabel.SE_B009_wind_mill02);

			BtlEnmShot_WindMill_Entry(_shot, WINDMILL_SPEED, WINDMILL_ANGLE, WINDMILL_SPIN, WINDMILL_WAY, WINDMILL_REL, WINDMILL_NUM, WINDMILL_FLAT);
		}

		void S_ProcAttackWindMill()
		{
			switch (_phase)
			{
				case 0:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_ATTACK1_START, BattleMonster.ANIME_ID.CLEAR);

						// In a time stop the two passes face opposite ways: the second pass
						// (_shotCnt 1) turns around. Outside a time stop the boss faces the
						// player.
						if (BtlBoss11_IsTimeStop)
						{
							if (_shotCnt % 2 != 0)
							{
								BtlEnm_FlipReverse();
							}
						}
						else
						{
							BtlEnm_Flip2Ply();
						}

						BtlEnm_PlaySE(SoundManager.eSELabel.SE_B009_wind_mill01);
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 1:
					if (_cnt == 0f)
					{
						BtlAnm_SetAnm(ANM_ID_ATTACK1_WAIT, BattleMonster.ANIME_ID.CLEAR);
						_limit = 10;
					}

					if (_cnt > _limit)
					{
						_phase++;
						_cnt = 0f;
					}
					else
					{
						_cnt += GetDeltaTime;
					}
					break;
				case 2:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_ATTACK1_WAIT2LOOP, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 3:
					if (_cnt == 0f)
					{
						BtlAnm_SetAnm(ANM_ID_ATTACK1_LOOP, BattleMonster.ANIME_ID.NULL);

						// The loop holds for 6 frames in a time stop and 50 otherwise.
						if (BtlBoss11_IsTimeStop)
						{
							_limit = WINDMILL_NUM;
						}
						else
						{
							_limit = 50;
						}

						Vector3 pos = _obj;

						if (Orient == ORIENT.L)
						{
							pos.x -= WINDMILL_OFS_X;
						}
						else
						{
							pos.x += WINDMILL_OFS_X;
						}
						pos.z = WINDMILL_OFS_Z;

						// In a time stop the spawn point is stored rather than fired. S_FuncMain
						// enters every stored point when the stop ends, unless the boss is dead.
						if (BtlBoss11_IsTimeStop)
						{
							_shotPos[_shotCnt++] = pos;
						}
						else
						{
							S_EntryWindMill(pos);
						}

						if (!SndMgr_IsPlaying(SoundManager.eStreamLabel.STRM_kita_btl_atcM03))
						{
							BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_atcM03);
						}
					}

					if (_cnt > _limit)
					{
						_phase++;
						_cnt = 0f;
					}
					else
					{
						_cnt += GetDeltaTime;
					}
					break;
				case 4:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_ATTACK1_END, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd())
					{
						// The time-stop windmill runs twice to fill both _shotPos slots, then
						// chases at 18.
						if (BtlBoss11_IsTimeStop)
						{
							if (_shotCnt < 2)
							{
								S_SetProc(S_ProcAttackWindMill);
							}
							else
							{
								_speed = STOP_SPEED_WINDMILL;
								S_SetProc(S_ProcFollow);
							}
						}
						else
						{
							S_SetProc(S_ProcIdle);
						}
					}
					break;
			}
		}

		void S_ProcAttackGenerator()
		{
			switch (_phase)
			{
				case 0:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_ATTACK2_START, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 1:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_ATTACK2_WAIT, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 2:
					if (_cnt == 0f)
					{
						BtlAnm_SetAnm(ANM_ID_ATTACK2_LOOP, BattleMonster.ANIME_ID.NULL);

						_limit = ROUND_CNT;

						BtlEnmShot_Init(ref _shotG, Boss11_PrefabName, ANM_ID_SHOT_GENERATOR_G, DamageParam.eDamageID.BOSS11_UG_GENERATOR);
						BtlEnmShot_ResEndFlg(ref _shotG, 1);
						_shotG.pos.z += GENERATOR_OFS_Z;

						_shotG.sndIdx = (int)(SoundManager.eSELabel.SE_B009_genelator01);

						BtlEnmShot_Init(ref _shotC, Boss11_PrefabName, ANM_ID_SHOT_GENERATOR_C, DamageParam.eDamageID.BOSS11_UG_GENERATOR);
						BtlEnmShot_SetEndFlg(ref _shotC, 4);
						BtlEnmShot_SetEndFlg(ref _shotC, 64);
						_shotC.cnt = 300f;

						_shotC.sndIdx = (int)(SoundManager.eSELabel.SE_B009_genelator02);

						// Two mirrored generators: one heads at 0 degrees with children at 90 and
						// spin 20, the other at 180 with children at 270 and spin −20.
						BtlEnmShot_Generator_Entry(_shotG, 0f, GENERATOR_G_V0, GENERATOR_G_DEC, _shotC, 90f, 20f, GENERATOR_SPEED, GENERATOR_REL, GENERATOR_CNT, GENERATOR_FLAT);
						BtlEnmShot_Generator_Entry(_shotG, 180f, GENERATOR_G_V0, GENERATOR_G_DEC, _shotC, 270f, -20f, GENERATOR_SPEED, GENERATOR_REL, GENERATOR_CNT, GENERATOR_FLAT);

						BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_atcM02);
					}

					if (_cnt > _limit)
					{
						_phase++;
						_cnt = 0f;
					}
					else
					{
						_cnt += GetDeltaTime;
					}
					break;
				case 3:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_ATTACK2_END, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd()) { S_SetProc(S_ProcIdle); }
					break;
			}
		}

		/// <summary>
		/// One-shot guards for the hit and the sound cue in S_ProcAttackShort phase 3.
		/// </summary>
		bool _is_attack_short;
		bool _is_SE_B009_hebi_dashi02;
		void S_ProcAttackShort()
		{
			switch (_phase)
			{
				case 0:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_SHORT_PRE_START, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 1:
					if (_cnt == 0f)
					{
						BtlAnm_SetAnm(ANM_ID_SHORT_PRE_LOOP, BattleMonster.ANIME_ID.CLEAR);

						BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_fb06);

						_limit = 30;
					}

					if (_cnt > _limit)
					{
						_phase++;
						_cnt = 0f;
					}
					else
					{
						_cnt += GetDeltaTime;
					}
					break;
				case 2:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_SHORT_PRE_END, BattleMonster.ANIME_ID.CLEAR);

						BtlEnm_PlaySE(SoundManager.eSELabel.SE_B009_hebi_dashi01);
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 3:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_SHORT_FIRE_START, BattleMonster.ANIME_ID.CLEAR);
						_is_attack_short = false;
						_is_SE_B009_hebi_dashi02 = false;
					}

					if (BtlAnm_GetFrame() >= 14 && !_is_SE_B009_hebi_dashi02)
					{
						_is_SE_B009_hebi_dashi02 = true;
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_B009_hebi_dashi02);
					}

					// The hit is placed at frame 26, 168 units ahead on the side the boss faces;
					// the sound cue comes at frame 14.
					if (BtlAnm_GetFrame() >= 26 && !_is_attack_short)
					{
						_is_attack_short = true;

						Vector3 pos = _obj;
						if (Orient == ORIENT.L)
						{
							pos.x -= 168f;
						}
						else
						{
							pos.x += 168f;
						}

						BtlDmgEnm_LocateID(DamageParam.eDamageID.BOSS11_UG_SPECIAL, pos);
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 4:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_SHORT_FIRE_END, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd()) { S_SetProc(S_ProcIdle); }
					break;
			}
		}

		bool _is_stop;
		/// <summary>
		/// Time-stop attack: wind-up, a 30-frame hold, then the stop itself at frame 6 of the start
		/// clip, followed by a root-laser or windmill attack.
		/// </summary>
		void S_ProcStop()
		{
			switch (_phase)
			{
				case 0:
					if (_cnt == 0f)
					{
						_cnt++;
						BtlAnm_SetAnm(ANM_ID_STOP_PRE_START, BattleMonster.ANIME_ID.CLEAR);

						BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_fb07);
					}
					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 1:
					if (_cnt == 0f)
					{
						BtlAnm_SetAnm(ANM_ID_STOP_PRE_LOOP, BattleMonster.ANIME_ID.NULL);

						BtlEnm_PlaySE(SoundManager.eSELabel.SE_B009_jikan_teisi01);

						_limit = STOP_WAIT;
					}

					if (_cnt > _limit)
					{
						_phase++;
						_cnt = 0f;
					}
					else
					{
						_cnt += GetDeltaTime;
					}
					break;
				case 2:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_STOP_PRE_END, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 3:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_STOP_START, BattleMonster.ANIME_ID.CLEAR);
						_is_stop = false;
					}

					if (BtlAnm_GetFrame() >= 6 && !_is_stop)
					{
						_is_stop = true;

						// If the special flag is set, the stop is cancelled and the boss goes
						// idle. Otherwise the global stop starts with _time at 9999, which holds
						// until phase 4 sets the real length.
						if (BtlMgr_GetFlag(BTLMGR_FLG_ACTIVE_SPECIAL))
						{
							SndMgr_StopSE(SoundManager.eStreamLabel.STRM_kita_btl_fb07);

							S_SetProc(S_ProcIdle);
						}
						else
						{
							BattleManager.GetBattleManager.SetTimeStop(true);
							BtlEnm_PlaySE(SoundManager.eSELabel.SE_B009_jikan_teisi02);
							BtlBoss11_IsTimeStop = true;

							_time = 9999f;
						}
					}

					if (BtlAnm_IsEnd()) { _phase++; _cnt = 0f; }
					break;
				case 4:
					if (_cnt == 0f)
					{
						_cnt++;

						BtlAnm_SetAnm(ANM_ID_STOP_END, BattleMonster.ANIME_ID.CLEAR);
					}

					if (BtlAnm_IsEnd())
					{
						// Same edge-weighted draw as S_SetAttack. Away from the middle, the boss
						// tends to use the root laser with 180 frames; otherwise it uses the
						// windmill with 234 frames and _shotCnt cleared for the two stored passes.
						float clipMiddle = BattleField.GetBattleField.GetClipField().ClipRight / 2f;
						float rate = 100 * (Mathf.Abs(_obj_x - clipMiddle) / clipMiddle);
						if (Randi(100) < rate)
						{
							_time = STOP_CNT_ROOTLASER;
							S_SetProc(S_ProcAttackRootLaser);
						}
						else
						{
							_time = STOP_CNT_WINDMILL;
							_shotCnt = 0;
							S_SetProc(S_ProcAttackWindMill);
						}
					}
					break;
			}
		}

		void S_ProcStopMove()
		{
			if (_cnt == 0f)
			{
				_cnt++;

				_pos = _ply;
				if (_obj_x < _ply_x)
				{
					_pos.x -= STOP_OFS_X;
				}
				else
				{
					_pos.x += STOP_OFS_X;
				}

				BtlEnm_Flip2Ply();
			}

			if (!BtlEnmHuman_ProcMove(ANM_ID_MOVE_FORWARD_START, _pos, _speed))
			{
				S_SetProc(S_ProcAttackShort);
			}
		}

		void S_ProcDamage()
		{
			if (!BtlEnm_ProcDamage(ANM_ID_DAMAGE0))
			{
				// Being hit cuts a running time stop down to 1 frame, so S_FuncMain ends it almost
				// at once and releases any stored windmills.
				if (_time > 0f) { _time = 1f; }

				S_SetProc(S_ProcIdle);
			}
		}

		void S_ProcBlow()
		{
			if (!BtlEnm_ProcBlow3(ANM_ID_DAMAGE0))
			{
				if (_time > 0f) { _time = 1f; }

				S_SetProc(S_ProcIdle);
			}
		}

		void S_ProcDead()
		{
			if (_cnt == 0f)
			{
				_cnt++;

				// The time stop is shortened once, on the first dead frame. The boss then runs the
				// shared death routine and kills itself when it finishes.
				if (_time > 0f) { _time = 1f; }
			}

			if (!BtlEnm_ProcDead())
			{
				Kill();
			}
		}

		void S_ProcSpecial()
		{
			if (!BtlEnm_ProcSpecial(ANM_ID_IDLE, ANM_ID_IDLE))
			{
				if (_time > 0f) { _time = 1f; }

				S_SetProc(S_ProcIdle);
			}
		}

		void S_EntryPiranha()
		{
			for (int i = 0; i < PIRANHA_MAX; ++i)
				BtlPiranha_Entry(i);
		}

		/// <summary>
		/// Setup order: base init, index-mode animation in idle facing the player, human init, the
		/// time-stop flag cleared, all 30 piranhas spawned, the boss-battle flag set, and finally
		/// the appear routine.
		/// </summary>
		void S_FuncInit()
		{
			BtlEnm_Init();

			BtlAnm_SetMode(BTLANM_MODE_INDEX);
			BtlAnm_SetAnm(ANM_ID_IDLE, ANM_ID_IDLE, true);

			BtlEnm_Flip2Ply();

			BtlEnmHuman_Init();

			BtlBoss11_IsTimeStop = false;

			S_EntryPiranha();

			BtlMgr_SetBossBattle();

			S_SetProc(S_ProcAppear);
		}

		void S_FuncMain()
		{
			// Forced state transition
			if (mNextState != String.Empty)
			{
				mState = mNextState;

				// Queued states are handled here. A state with no case only updates mState. Damage
				// and blow each pick one of two voice streams at random.
				switch (mState)
				{
					case Monster.StateDamage:
						if (Randi(2) != 0)
						{
							BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_dmg01);
						}
						else
						{
							BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_dmg02);
						}
						S_SetProc(S_ProcDamage);
						break;
					case Monster.StateBlow:
						if (Randi(2) != 0)
						{
							BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_dmg_L01);
						}
						else
						{
							BtlEnm_PlaySE(SoundManager.eStreamLabel.STRM_kita_btl_dmg_L02);
						}
						S_SetProc(S_ProcBlow);
						break;
					case Monster.StateDead:
						BtlCol_Sleep(true);
						S_SetProc(S_ProcDead);
						break;
					case Monster.StateSpecial:
						S_SetProc(S_ProcSpecial);
						break;
				}

				mNextState = String.Empty;
			}

			if (_time > 0f)
			{
				_time -= GetDeltaTime;
				if (_time <= 0f)
				{
					// When the countdown runs out, stored windmills fire unless the boss is
					// flagged dead. The count and the global stop are always cleared.
					if (!BattleMonster.IsFlag(BattleObject.eFlag.DEAD))
					{
						for (int i = 0; i < _shotCnt; i++)
						{
							S_EntryWindMill(_shotPos[i]);
						}
					}

					_shotCnt = 0;
					BtlBoss11_IsTimeStop = false;
					BattleManager.GetBattleManager.SetTimeStop(false);
				}
			}

			S_Pinch();

			BtlEnm_Main();
		}

		void S_FuncDraw()
		{
			BtlEnm_Draw();
		}

		void S_FuncTerm()
		{
		}

		void BtlPiranha_Entry(int id)
		{
			new Piranha(this, id);
		}

		void BtlBossDoll_EntryEff(int id)
		{
			new DollEffect(this, id);
		}

		void BtlBossDoll_Splash(Vector3 pos, int entry)
		{
			new DollSplash(this, pos, entry);
		}

		#region piranha
		/// <summary>
		/// Decorative fish that swim toward the player and steer around others in their half. They
		/// stop while effects are off or time is stopped, and stay until the fiber is settled.
		/// </summary>
		class Piranha : Fiber
		{
			/// <summary>
			/// Indices 41–49 are the NPCpi_001 entries in Boss11_prefab.
			/// </summary>
			const int ANM_ID_RIGHT = 41;
			const int ANM_ID_LEFT = 42;
			const int ANM_ID_LEFT2RIGHT = 43;

			const int ANM_ID_RIGHTUP = 44;
			const int ANM_ID_LEFTUP = 45;
			const int ANM_ID_RIGHTUP2LEFTUP = 46;

			const int ANM_ID_RIGHTDOWN = 47;
			const int ANM_ID_LEFTDOWN = 48;
			const int ANM_ID_RIGHTDOWN2LEFTDOWN = 49;

			const int SIZE = 48;
			const float SPEED = 3.3f;

			BOSS11 mBoss;

			AnimSprite _anm;

			Vector3 _pos;

			int _id;
			float _cnt;

			float _ang;

			public Piranha(BOSS11 boss, int id) : base()
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				this.mBoss = boss;

				piranha_init(id);
				Next(0, piranha_main);
				Next(BattleObject.PIPELINE_DRAW, piranha_draw);
			}

			protected override void settle()
			{
				piranha_term();
			}

			int S_getAnmFromDir(float ang)
			{
				for (;ang < 0f; ang += 360f) { }
				for(;ang > 360f; ang -= 360f) { }

				// The angle is wrapped into 0–360, then banded with 11.25-degree edges around 0
				// and 180. Example: 100 degrees falls in 90–168.75 and returns LEFTDOWN, and 350
				// returns RIGHT.
				if (ang < 360f / 16 / 2)
				{
					return ANM_ID_RIGHT;
				}
				else if (ang < 90f)
				{
					return ANM_ID_RIGHTDOWN;
				}
				else if (ang < 180f - 360f / 16 / 2)
				{
					return ANM_ID_LEFTDOWN;
				}
				else if (ang < 180f + 360f / 16 / 2)
				{
					return ANM_ID_LEFT;
				}
				else if (ang < 270f)
				{
					return ANM_ID_LEFTUP;
				}
				else if (ang < 360f - 360f / 16 / 2)
				{
					return ANM_ID_RIGHTUP;
				}
				else
				{
					return ANM_ID_RIGHT;
				}
			}

			float S_getAng()
			{
				Vector3 aim = mBoss._ply - _pos;
				return mBoss.BtlMath_RadToDeg(Mathf.Atan2(aim.y, aim.x));
			}

			/// <summary>
			/// Overlap test of two 96 × 96 boxes centred on each fish; z is ignored.
			/// </summary>
			bool S_isHitSub(BOSS11.Piranha other)
			{
				return (
					other._pos.x -SIZE < _pos.x && _pos.x < other._pos.x + SIZE
					&& other._pos.y - SIZE < _pos.y && _pos.y < other._pos.y + SIZE
					);
			}

			bool S_isHit()
			{
				int min, max;

				// Ids 0–14 only check 0–14 and ids 15–29 only check 15–29, so each fish does 14
				// checks.
				if (_id < PIRANHA_MAX2)
				{
					min = 0;
					max = PIRANHA_MAX2;
				}
				else
				{
					min = PIRANHA_MAX2;
					max = PIRANHA_MAX;
				}

				for (int i = min; i < max; ++i)
				{
					if (i == _id)
						continue;

					if (S_isHitSub(mBoss._Piranha[i]))
						return true;
				}

				return false;
			}

			/// <summary>
			/// Picks the turn clip for the current row. Ids up to 43 use the right/left turn, up to
			/// 46 the up turn, and above that the down turn.
			/// </summary>
			int S_getFlipAnm()
			{
				if (_anm.CurAnimIndex <= ANM_ID_LEFT2RIGHT)
				{
					return ANM_ID_LEFT2RIGHT;
				}
				else if (_anm.CurAnimIndex <= ANM_ID_RIGHTUP2LEFTUP)
				{
					return ANM_ID_RIGHTUP2LEFTUP;
				}
				else
				{
					return ANM_ID_RIGHTDOWN2LEFTDOWN;
				}
			}

			void piranha_init(int id)
			{
				_id = id;
				mBoss._Piranha[_id] = this;

				BattleField.ClipMoveField clip = BattleField.GetBattleField.GetClipField();

				_pos.x = mBoss.Randf(clip.ClipLeft + SIZE, clip.ClipRight - SIZE);
				_pos.y = mBoss.Randf(clip.ClipTop(_pos.x) + SIZE, clip.ClipDown - SIZE);
				_pos.z = 0f;

				_ang = S_getAng();
				// Integer division gives a first retarget after 0–11 frames, so the fish don't all
				// turn together.
				_cnt = mBoss.Randi(120) / 10;

				mBoss.BtlAnm_Entry(ref _anm, mBoss.Boss11_PrefabName);
				((SpriteBase)_anm.Sprite).AutoAnimation = false;

				Color[] color_tbl =
				{
					new Color(12f/31,15f/31,15f/31,1f)
					,new Color(12f/31,13f/31,13f/31,1f)
					,new Color(17f/31,19f/31,19f/31,1f)
				};
				_anm.Color = color_tbl[mBoss.Randi(3)];

				mBoss.BtlAnm_SetAnm(_anm, S_getAnmFromDir(_ang), true);
			}

			void piranha_main()
			{
				// Early return freezes the position and animation during a time stop or while
				// effects are off.
				if (mBoss.BtlEnm_IsEffOff() || mBoss.BtlBoss11_IsTimeStop)
				{
					return;
				}

				if (_cnt > 0.0f)
				{
					_cnt -= mBoss.GetDeltaTime;
					mBoss.BtlMgr_Move(ref _pos.x, ref _pos.y, _ang, SPEED);
				}
				else
				{
					// Every 12 frames the fish aims at the player again. It tries one step; on
					// overlap it returns to the saved spot and turns by a random 0–44 degrees, the
					// same direction for all four tries.
					_cnt = 12.0f;

					Vector3 save_pos = _pos;
					float save_ang = _ang;

					_ang = S_getAng();

					{
						float rand = (mBoss.Randi(2) != 0) ? mBoss.Randi(360 / 8) : (-mBoss.Randi(360 / 8));

						// If all four tries overlap, the fish ends back at save_pos with the
						// turned heading.
						for (int i = 0; i < 4; ++i)
						{
							mBoss.BtlMgr_Move(ref _pos.x, ref _pos.y, _ang, SPEED);
							if (S_isHit())
							{
								_pos = save_pos;
								_ang += rand;
							}
							else
							{
								break;
							}
						}
					}

					int new_anmid;

					// A change of 67.5 degrees or more plays a turn clip instead of switching
					// straight to the new direction's clip.
					if (mBoss.SMOOTH_angGap(_ang, save_ang) >= 360f / 16 * 3)
					{
						new_anmid = S_getFlipAnm();
					}
					else
					{
						new_anmid = S_getAnmFromDir(_ang);
					}

					mBoss.BtlAnm_SetAnm(_anm, new_anmid, BattleMonster.ANIME_ID.NULL, true);
				}

				// Keeps the fish at y 0 or above.
				if (_pos.y < 0f)
				{
					_pos.y = 0;
				}

				mBoss.BtlAnm_Main(_anm);
			}

			void piranha_draw()
			{
				if (mBoss.BtlEnm_IsEffOff())
				{
					mBoss.BtlAnm_Hide(_anm);
					return;
				}

				mBoss.BtlAnm_SetPos(_anm, _pos, 98.5f);
				mBoss.BtlAnm_Draw(_anm);
			}

			void piranha_term()
			{
				mBoss.BtlAnm_Leave(ref _anm);
			}
		}
		#endregion

		#region doll
		/// <summary>
		/// Shiki's puppet. It sits at Shiki's position until _cmdDoll gives it a punch, a finisher
		/// or removal, and freezes during a time stop.
		/// </summary>
		class Doll : Fiber
		{
			#region define
			const int CNT_APPROACH = 4;
			const int CNT_ATK_NORMAL = 10;
			const int CNT_ATK_FINISH = 28;
			const int CNT_RETURN = 12;
			const float GRV_DEF = 0.75f;

			const int ANM_ID_IDLE = 6;
			const int ANM_ID_APPROACH = 7;
			const int ANM_ID_ATK_HOOK = 8;
			const int ANM_ID_ATK_UPPERCUT = 9;
			const int ANM_ID_ATK_STRAIGHT = 10;
			const int ANM_ID_RET = 11;
			const int ANM_ID_FIN_ROLL = 15;
			const int ANM_ID_FIN_UPPERCUT = 16;
			const int ANM_ID_FIN_FALL = 17;
			#endregion

			BOSS11 mMonster;

			BattleObject.AttackParam _atk;

			AnimSprite _anm;
			ObjectShadow _anmSdw;

			Monster.BTLOBJ _obj;
			Vector3 _base;

			int _combo;
			bool _blFin;
			bool _blLt;

			Vector3 _aim;
			float _cnt;
			int _phase;

			public Doll(BOSS11 monster) : base()
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;

				S_FuncInit();

				Next(0, S_FuncMain);
				Next(BattleObject.PIPELINE_DRAW, S_FuncDraw);
			}

			protected override void settle()
			{
				S_FuncTerm();
			}

			/// <summary>
			/// Every new routine starts with gravity acceleration GRV_DEF, phase 0 and a zero
			/// counter.
			/// </summary>
			void S_SetProc(Action pvProc)
			{
				Next(BattleObject.PIPELINE_PROC, pvProc);

				// 初期化（ここから）
				_obj.gva = GRV_DEF;

				// 初期化（ここまで）

				_phase = 0;
				_cnt = 0;
			}

			/// <summary>
			/// Also sets _base 48 units behind the doll for the side it now faces.
			/// </summary>
			void S_SetDir()
			{
				if (_blLt)
				{
					mMonster.BtlObj_SetDirLt(ref _obj);
					_base.x = _obj.pos.x + 48f;
				}
				else
				{
					mMonster.BtlObj_SetDirRt(ref _obj);
					_base.x = _obj.pos.x - 48f;
				}
			}

			/// <summary>
			/// The doll aims 48 units to the player's side it approaches from, at a height raised
			/// by the player's mark offset.
			/// </summary>
			void S_SetAim()
			{
				if (_blLt)
				{
					_aim.x = mMonster._ply_x + 48f;
				}
				else
				{
					_aim.x = mMonster._ply_x - 48f;
				}
				_aim.y = mMonster._ply_y;
				_aim.z = mMonster._ply_z + (-BattlePlayer.GetBattlePlayer.MarkOffset.y);
			}

			/// <summary>
			/// Takes the pending command and clears the mailbox, so Shiki sees it has been
			/// consumed. The doll takes Shiki's facing, and a first command resets the combo. NULL
			/// and SLAVE do nothing.
			/// </summary>
			void S_ExeCmd(bool blFirst)
			{
				int cmd = mMonster._cmdDoll;
				if (cmd != BTLCMD_ID_NULL)
				{
					mMonster._cmdDoll = BTLCMD_ID_NULL;

					_blLt = mMonster.BtlObj_IsDirLt(mMonster._shiki_obj);

					if (blFirst)
					{
						_combo = 0;
					}
				}


				switch (cmd)
				{
					case BTLCMD_ID_NORMAL:
						_blFin = false;
						S_SetProc(S_ProcApproach);
						break;
					case BTLCMD_ID_FINISH:
						_blFin = true;
						S_SetProc(S_ProcApproach);
						break;
					case BTLCMD_ID_REMOVE:
						Kill();
						break;
				}
			}

			/// <summary>
			/// Only x and z are offset, mirrored by facing; y stays as the caller set it.
			/// </summary>
			void S_SetDmgPos(ref Vector3 pos, BTLOBJ obj, Vector3 ofs)
			{
				if (mMonster.BtlObj_IsDirLt(obj))
				{
					pos.x = obj.pos.x - ofs.x;
				}
				else
				{
					pos.x = obj.pos.x + ofs.x;
				}
				pos.z = obj.pos.z + ofs.z;
			}

			/// <summary>
			/// Returns true only when the damage call reports 1.
			/// </summary>
			bool S_SetDmgPtr(DamageParam.eDamageID id, Vector3 ofs)
			{
				Vector3 pos = _obj.pos;

				S_SetDmgPos(ref pos, _obj, ofs);

				return (mMonster.BtlDmg_LocateID(id, _atk, pos) == 1);
			}

			void S_EntrySplash(Vector3 ofs)
			{
				Vector3 pos = _obj.pos;

				S_SetDmgPos(ref pos, _obj, ofs);

				mMonster.BtlBossDoll_Splash(pos, REC_SWEAT_MAX);
			}

			/// <summary>
			/// Stuck to Shiki, 1 unit lower in y, with gravity off, and polling for a command each
			/// frame.
			/// </summary>
			void S_ProcIdle()
			{
				if (_cnt == 0)
				{
					_cnt++;

					mMonster.BtlAnm_SetAnm(_anm, ANM_ID_IDLE, BattleMonster.ANIME_ID.NULL);
				}

				_obj.gv = 0f;
				_obj.gva = 0f;
				_obj.pos = mMonster._shiki_obj.pos;
				_obj.pos.y += 1.0f;

				_base = mMonster._shiki_obj.pos;

				S_ExeCmd(true);
			}

			/// <summary>
			/// Eases to the aim over 4 frames with gravity held at zero, then punches or starts the
			/// finisher.
			/// </summary>
			void S_ProcApproach()
			{
				_obj.gv = 0f;

				if (_cnt == 0)
				{
					mMonster.BtlAnm_SetAnm(_anm, ANM_ID_APPROACH, BattleMonster.ANIME_ID.NULL);

					S_SetDir();
					S_SetAim();

					_cnt = CNT_APPROACH;
				}

				// Move
				if (_cnt > 0f)
				{
					mMonster.SMOOTH_cnt(ref _obj.pos.x, _aim.x, _cnt);
					mMonster.SMOOTH_cnt(ref _obj.pos.y, _aim.y, _cnt);
					mMonster.SMOOTH_cnt(ref _obj.pos.z, _aim.z, _cnt);

					_cnt -= mMonster.GetDeltaTime;
				}

				if (_cnt <= 0f)
				{
					if (_blFin)
					{
						S_SetProc(S_ProcAttack1);
					}
					else
					{
						S_SetProc(S_ProcAttack0);
					}
				}
			}

			bool _is_attack0;
			void S_ProcAttack0()
			{
				_obj.gv = 0f;

				if (_cnt == 0f)
				{
					_cnt += 1f;

					// The combo cycles hook, uppercut and straight, clips 8–10 with effects 0–2.
					// The third punch uses _combo 2 and the fourth starts again at the hook.
					int anmid = ANM_ID_ATK_HOOK + (_combo % 3);
					int effid = BTLBOSSDOLL_EFF_HOOK + (_combo % 3);
					mMonster.BtlAnm_SetAnm(_anm, anmid, BattleMonster.ANIME_ID.CLEAR);

					mMonster.BtlBossDoll_EntryEff(effid);

					_combo++;

					_is_attack0 = false;
				}

				if (mMonster.BtlAnm_GetFrame(_anm) >= 10 && !_is_attack0)
				{
					_is_attack0 = true;

					// A punch that does not report 1 clears whatever command is pending at that
					// moment.
					if (mMonster.BtlDmg_DirectID(DamageParam.eDamageID.BOSSDOLL_PUNCH, _atk, _obj.pos) != 1)
					{
						mMonster._cmdDoll = BTLCMD_ID_NULL;
					}
				}

				// From frame 10 onward the doll polls for a command each frame, so Shiki's next
				// punch chains without resetting the combo.
				if (mMonster.BtlAnm_GetFrame(_anm) >= 10)
				{
					S_ExeCmd(false);
				}
			}

			void S_ProcAttack1()
			{
				if (_phase == 0) { _obj.gv = 0f; }

				switch (_phase)
				{
					case 0:
						if (_cnt == 0)
						{
							_cnt++;

							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_FIN_ROLL, BattleMonster.ANIME_ID.CLEAR);

							_combo = 0;

							mMonster.BtlSnd_PlaySE(SoundManager.eSELabel.SE_girl_bear_attackSP, mMonster._ply_x);
						}

						if (mMonster.BtlAnm_IsEnd(_anm))
						{
							_phase++;
							_cnt = 0f;
						}
						break;
					case 1:
						if (_cnt == 0)
						{
							_cnt += 1f;

							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_FIN_UPPERCUT, BattleMonster.ANIME_ID.CLEAR);

							mMonster.BtlBossDoll_EntryEff(BTLBOSSDOLL_EFF_SHORYU);

							_obj.gva = GRV_DEF;
							mMonster.BtlObj_SetGrv(ref _obj, 46);
						}

						// Offset of 24 units forward. The hit is retried every frame of the rise,
						// but only the first hit that connects spawns the 16-drop splash.
						Vector3 offset = new Vector3(8f, 0f, 0f) * 3;
						if(S_SetDmgPtr(DamageParam.eDamageID.BOSSDOLL_PUNCH_FIN, offset) && _combo == 0)
						{
							_combo++;
							S_EntrySplash(offset);
						}

						// Rising ends when gv is no longer negative; the fall then lasts until z
						// reaches 0.
						if (_obj.gv >= 0)
						{
							_phase++;
							_cnt = 0f;
						}
						break;
					case 2:
						if (_cnt == 0)
						{
							_cnt++;

							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_FIN_FALL, BattleMonster.ANIME_ID.CLEAR);
						}

						if (_obj.pos.z <= 0f)
						{
							S_SetProc(S_ProcReturn);
						}
						break;
				}
			}

			void S_ProcReturn()
			{
				switch (_phase)
				{
					case 0:
						if (_cnt == 0)
						{
							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_RET, BattleMonster.ANIME_ID.CLEAR);
							// Stronger gravity over 12 frames while x, y and z ease back to
							// Shiki's current position. Phase 1 waits for landing before idle.
							_obj.gva = 7.5f;
							mMonster.BtlObj_SetGrv(ref _obj, CNT_RETURN);
							_obj.pos.z = 0f;

							_base = mMonster._shiki_obj.pos;

							_cnt = CNT_RETURN;
						}

						// Move
						if (_cnt > 0f)
						{
							mMonster.SMOOTH_cnt(ref _obj.pos.x, _base.x, _cnt);
							mMonster.SMOOTH_cnt(ref _obj.pos.y, _base.y, _cnt);
							mMonster.SMOOTH_cnt(ref _obj.pos.z, _base.z, _cnt);

							_cnt -= mMonster.GetDeltaTime;
						}

						// Over
						if (_cnt <= 0f)
						{
							_phase++;
							_cnt = 0f;
						}
						break;
					case 1:
						if (_obj.pos.z <= 0f)
						{
							S_SetProc(S_ProcIdle);
						}
						break;
				}
			}

			void S_FuncInit()
			{
				_atk = new BattleObject.AttackParam();

				mMonster.BtlObj_Init(ref _obj);

				_obj.pos = mMonster._shiki_obj.pos;
				_obj.pos.z = 0f;
				_obj.gva = GRV_DEF;
				mMonster.BtlObj_LookPos(ref _obj, mMonster._ply_x);

				mMonster.BtlAnm_Entry(ref _anm, mMonster.SHIKI_b_PrefabName);
				_anmSdw = mMonster.BtlSdw_Entry(1);

				_blLt = true;
				_combo = 0;
				_blFin = false;

				S_SetProc(S_ProcIdle);
			}

			/// <summary>
			/// Dies when BossExp1 is active and freezes during a time stop. Otherwise it steps
			/// physics and animation and publishes its state for DollEffect.
			/// </summary>
			void S_FuncMain()
			{
				if (mMonster.BossExp1_IsActive())
				{
					Kill();
					return;
				}

				if (mMonster.BtlBoss11_IsTimeStop)
				{
					return;
				}

				mMonster.BtlObj_Phys(ref _obj);

				mMonster.BtlAnm_Main(_anm);

				mMonster._doll_obj = _obj;
			}

			/// <summary>
			/// Hidden, with its shadow, while the cut-in flag is set.
			/// </summary>
			void S_FuncDraw()
			{
				if (mMonster.BtlMgr_GetFlag(BTLMGR_FLG_ACTIVE_CUTIN))
				{
					mMonster.BtlAnm_Hide(_anm);
					mMonster.BtlSdw_Hide(_anmSdw);
					return;
				}

				mMonster.BtlAnm_SetPos(_anm, _obj.pos);
				mMonster.BtlAnm_Draw(_anm);
				mMonster.BtlSdw_Draw(_anmSdw, _obj.pos);
			}

			void S_FuncTerm()
			{
				mMonster.BtlAnm_Leave(ref _anm);
				mMonster.BtlSdw_Leave(ref _anmSdw);
			}
		}
		#endregion

		#region eff
		class DollEffect : Fiber
		{
			BOSS11 mMonster;

			AnimSprite _anm;

			/// <summary>
			/// Maps effect ids 0–3 (hook, uppercut, straight, shoryu) to SHIKI_b sprites 12, 13, 14
			/// and 18.
			/// </summary>
			int[] S_anmTbl = new int[]
			{
				12,
				13,
				14,
				18
			};

			public DollEffect(BOSS11 monster, int id) : base()
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;

				S_FuncInit(id);

				Next(0, S_FuncMain);
				Next(BattleObject.PIPELINE_DRAW, S_FuncDraw);
			}

			protected override void settle()
			{
				S_FuncTerm();
			}

			void S_FuncInit(int id)
			{
				mMonster.BtlAnm_Entry(ref _anm, mMonster.SHIKI_b_PrefabName);
				mMonster.BtlAnm_SetAnm(_anm, S_anmTbl[id], BattleMonster.ANIME_ID.CLEAR, true);
			}

			/// <summary>
			/// The end check runs before the time-stop check, so a finished effect is removed even
			/// while time is stopped.
			/// </summary>
			void S_FuncMain()
			{
				if (mMonster.BtlAnm_IsEnd(_anm))
				{
					Kill();
					return;
				}

				if (mMonster.BtlBoss11_IsTimeStop)
				{
					return;
				}

				mMonster.BtlAnm_Main(_anm);
			}

			/// <summary>
			/// Follows _doll_obj each frame and mirrors it when the doll faces right.
			/// </summary>
			void S_FuncDraw()
			{
				mMonster.BtlAnm_SetFlipH(_anm, mMonster.BtlObj_IsDirRt(mMonster._doll_obj));
				mMonster.BtlAnm_SetPos(_anm, mMonster._doll_obj.pos);
				mMonster.BtlAnm_Draw(_anm);
			}

			void S_FuncTerm()
			{
				mMonster.BtlAnm_Leave(ref _anm);
			}
		}
		#endregion

		#region splash
		/// <summary>
		/// A burst of drops that fly outward for 20 frames and then remove themselves. It pauses
		/// and hides while a special is running.
		/// </summary>
		class DollSplash : Fiber
		{
			struct SUB
			{
				public AnimSprite	anm;
				public Vector3		pos;
				public float		ang;
				public float		spd;
			}

			BOSS11 mMonster;

			int _max;
			SUB[] _sweat = new SUB[REC_SWEAT_MAX];
			Vector3 _pos;
			float _cnt;

			int[] _anmTbl = new int[]
			{
				41,
				42,
				43,
				44,
				45
			};

			public DollSplash(BOSS11 monster, Vector3 pos, int max) : base()
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;

				S_FuncInit(pos, max);

				Next(0, S_FuncMain);
				Next(BattleObject.PIPELINE_DRAW, S_FuncDraw);
			}

			protected override void settle()
			{
				S_FuncTerm();
			}

			void S_SplashEntry()
			{
				float angle = mMonster.Randf(360);

				for (int i = 0; i < _max; i++)
				{
					int anmid = mMonster.Randi(_anmTbl.Length);

					_sweat[i].pos = _pos;
					// The drops are spread evenly from a random start, 360/_max apart, plus a
					// jitter of up to 360/(2·_max). With 16 drops that is 22.5 degrees apart with
					// up to 11.25 of jitter.
					_sweat[i].ang = angle + mMonster.Randf(360) / (_max * 2);
					// Speed is a random 6–18 times 3; each drop also gets a random one of five
					// SHIKI sprites.
					_sweat[i].spd = mMonster.Randi(6, 18) * 3;
					mMonster.BtlAnm_Entry(ref _sweat[i].anm, mMonster.SHIKI_PrefabName);
					mMonster.BtlAnm_SetAnm(_sweat[i].anm, _anmTbl[anmid]);

					angle += 360f / _max;
				}
			}

			void S_SplashMain()
			{
				for (int i = 0; i < _max; i++)
				{
					mMonster.BtlMgr_Move(ref _sweat[i].pos, _sweat[i].ang, _sweat[i].spd);
					mMonster.BtlAnm_Main(_sweat[i].anm);
				}
			}

			void S_SplashDraw()
			{
				for (int i = 0; i < _max; i++)
				{
					mMonster.BtlAnm_SetPos(_sweat[i].anm, _sweat[i].pos);
					mMonster.BtlAnm_Draw(_sweat[i].anm);
				}
			}

			void S_SplashTerm()
			{
				for (int i = 0; i < _max; i++)
				{
					mMonster.BtlAnm_Leave(ref _sweat[i].anm);
				}
			}

			void S_SplashHide()
			{
				for (int i = 0; i < _max; i++)
				{
					mMonster.BtlAnm_Hide(_sweat[i].anm);
				}
			}

			void S_FuncInit(Vector3 pos, int max)
			{
				_cnt = 20;
				_pos = pos;
				_max = max;

				S_SplashEntry();
			}

			/// <summary>
			/// _cnt only counts down while no special runs, so specials stretch the burst's life.
			/// </summary>
			void S_FuncMain()
			{
				if (mMonster.BtlMgr_IsSpecial())
				{
					return;
				}

				if (_cnt > 0f)
				{
					_cnt -= mMonster.GetDeltaTime;
				}
				else
				{
					Kill();
					return;
				}

				S_SplashMain();
			}

			void S_FuncDraw()
			{
				if (mMonster.BtlMgr_IsSpecial())
				{
					S_SplashHide();
					return;
				}

				S_SplashDraw();
			}

			void S_FuncTerm()
			{
				S_SplashTerm();
			}
		}
		#endregion

		#region Shiki
		/// <summary>
		/// The puppeteer. She jumps in on the side away from the player and throws three punches
		/// through the doll, 20 frames apart, then the finisher. She waits 60 frames and leaves,
		/// telling the doll to go; her settle clears _shiki_busy for the boss.
		/// </summary>
		class Shiki : Fiber
		{
			#region define
			const int CNT_CANSEL = 20;
			const int CNT_ATK1_PRE = 20;
			const int CNT_ATK1_JUMP = 46;

			const int ANM_ID_IDLE = 0;
			const int ANM_ID_ATK0 = 1;
			const int ANM_ID_ATK1_PRE = 2;
			const int ANM_ID_ATK1_JUMP = 3;
			const int ANM_ID_ATK1_LAND = 4;

			/// <summary>
			/// Effect loop clips, PC1b_R_00eff_0..2.
			/// </summary>
			const int ANM_ID_START = 41;
			const int ANM_ID_LOOP = 42;
			const int ANM_ID_END = 43;
			#endregion

			BOSS11 mMonster;

			AnimSprite _anm;
			AnimSprite _anmEff;
			ObjectShadow _anmSdw;

			Monster.BTLOBJ _obj;
			Vector3 _start;
			Vector3 _target;

			float _cnt;
			int _limit;
			int _phase;

			int _combo;
			bool _attack;
			bool _isPlaySE;

			float _eff_cnt;
			int _eff_limit;
			int _eff_phase;
			bool _eff_null;

			SoundObject _SE_girl_ayatsu_blackshadow;

			public Shiki(BOSS11 monster) : base()
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;

				S_FuncInit();

				Next(0, S_FuncMain);
				Next(BattleObject.PIPELINE_DRAW, S_FuncDraw);
			}

			protected override void settle()
			{
				S_FuncTerm();

				// This releases the boss from S_ProcAttackShiki whether Shiki leaves the screen or
				// is killed.
				mMonster._shiki_busy = false;
			}

			/// <summary>
			/// Clears vertical speed and gravity, so each routine starts with no leftover arc.
			/// </summary>
			void S_SetProc(Action pvProc)
			{
				Next(BattleObject.PIPELINE_PROC, pvProc);

				// 初期化（ここから）
				_obj.gv = 0;
				_obj.gva = 0;

				// 初期化（ここまで）

				_phase = 0;
				_cnt = 0;
			}

			void S_SendCmd(int cmd)
			{
				mMonster._cmdDoll = cmd;
			}

			int S_GetCmd()
			{
				return mMonster._cmdDoll;
			}

			/// <summary>
			/// The handle is kept so S_StopSE can stop this sound; the flag keeps it from
			/// restarting each frame.
			/// </summary>
			void S_PlaySE()
			{
				if (!_isPlaySE)
				{
					_isPlaySE = true;

					_SE_girl_ayatsu_blackshadow = mMonster.BtlEnm_PlaySE(SoundManager.eSELabel.SE_girl_ayatsu_blackshadow);
				}
			}

			void S_StopSE()
			{
				if (_isPlaySE)
				{
					_isPlaySE = false;

					if (_SE_girl_ayatsu_blackshadow != null)
					{
						_SE_girl_ayatsu_blackshadow.Stop();
						_SE_girl_ayatsu_blackshadow = null;
					}
				}
			}

			void S_ProcFrameIn()
			{
				switch (_phase)
				{
					case 0:
						{
							Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
							float left = rect.xMin;
							float right = rect.xMax;
							float left_mergin = rect.xMin + 200f;
							float right_mergin = rect.xMax - 200f;
							float middle = rect.xMin + rect.width / 2;

							_obj.pos = mMonster._ply;
							_target = mMonster._ply;
							// Player left of the camera's centre: she starts at the right edge and
							// lands 200 units inside it, and the reverse on the other side.
							if (mMonster._ply_x < middle)
							{
								_obj.pos.x = right;
								_target.x = right_mergin;
							}
							else
							{
								_obj.pos.x = left;
								_target.x = left_mergin;
							}

							_obj.pos.z = 0f;
							_target.z = 0f;

							mMonster.BtlAnm_SetFlipH(_anm, (_obj.pos.x < _target.x));

							// 初期化（ここから）
							_obj.gva = WINDMILL_FLAT;
							mMonster.BtlObj_SetGrv(ref _obj, 18);
							_cnt = 18f;
							// 初期化（ここまで）

							_obj.pos.z = GENERATOR_OFS_X;
							_start = _obj.pos;

							// The clip ids reuse the boss constants: 31, 34 and 35 map to
							// PC1b_R_99_1, _4 and _5 in SHIKI_b_prefab.
							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_STOP_PRE_LOOP);

							_phase++;
						}
						break;
					case 1:
						if (_obj.gv >= 0)
						{
							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_STOP_END);
							_phase++;
						}
						break;
					case 2:
						if (_obj.pos.z <= 0f)
						{
							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_SHORT_PRE_START);
							_phase++;
						}
						break;
					case 3:
						if (mMonster.BtlAnm_IsEnd(_anm))
						{
							_attack = false;
							S_SetProc(S_ProcIdle);
						}
						break;
				}

				// Phase 0 sets _phase to 1 before this point, so easing already runs on the setup
				// frame. The counter is clamped at 0 once the ease is done.
				if (_phase > 0)
				{
					_obj.pos.x = mMonster.SMOOTH_cnt(_obj.pos.x, _target.x, _cnt);
					_obj.pos.y = mMonster.SMOOTH_cnt(_obj.pos.y, _target.y, _cnt);
					_obj.pos.z = mMonster.SMOOTH_cnt(_obj.pos.z, _target.z, _cnt);
					_cnt -= mMonster.GetDeltaTime;
					if (_cnt <= 0f) { _cnt = 0f; }
				}
			}

			void S_ProcFrameOut()
			{
				switch (_phase)
				{
					case 0:
						if (_cnt == 0f)
						{
							_cnt += 1f;

							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_SHORT_PRE_LOOP);
							// Turns her toward the entry point, so the later exit heads off the
							// side she came in from.
							mMonster.BtlAnm_SetFlipH(_anm, (_obj.pos.x < _start.x));
						}

						if (mMonster.BtlAnm_IsEnd(_anm)) { _phase++; _cnt = 0f; }
						break;
					case 1:
						_obj.gva = 0;
						if (_cnt == 0f)
						{
							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_SHORT_PRE_END);
							_obj.gva = WINDMILL_FLAT;

							mMonster.BtlObj_SetGrv(ref _obj, 42);

							// 42-frame exit: 60 × 7 / 10 in integer math, matching the gravity
							// length of 42.
							_cnt = ROUND_CNT * 7 / 10;
						}

						// Clamps upward speed so she never falls back during the exit.
						if (_obj.gv >= 0f)
						{
							_obj.gv = 0f;
						}

						{
							Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
							float left = rect.xMin - GENERATOR_OFS_X;
							float right = rect.xMax + GENERATOR_OFS_X;
							// The target is 96 beyond the camera edge on the side the sprite
							// faces, so she leaves the screen before being removed.
							if (mMonster.BtlAnm_GetFlipH(_anm))
							{
								_target.x = right;
							}
							else
							{
								_target.x = left;
							}

							_obj.pos.x = mMonster.SMOOTH_cnt(_obj.pos.x, _target.x, _cnt);
							_obj.pos.y = mMonster.SMOOTH_cnt(_obj.pos.y, _target.y, _cnt);
							_obj.pos.z = mMonster.SMOOTH_cnt(_obj.pos.z, _target.z, _cnt);
							_cnt -= mMonster.GetDeltaTime;
						}

						if (_cnt <= 0f)
						{
							// REMOVE makes the doll kill itself on its next command check.
							S_SendCmd(BTLCMD_ID_REMOVE);

							Kill();
						}
						break;
				}

			}

			/// <summary>
			/// Waits 60 frames: she attacks if she has not yet, otherwise she leaves.
			/// </summary>
			void S_ProcIdle()
			{
				if (_cnt == 0f)
				{
					mMonster.BtlAnm_SetAnm(_anm, ANM_ID_IDLE, BattleMonster.ANIME_ID.NULL);
					_limit = ROUND_CNT;
				}

				if (_cnt > _limit)
				{
					if (!_attack)
					{
						S_SetProc(S_ProcAttack0);
					}
					else
					{
						S_SetProc(S_ProcFrameOut);
					}
				}
				else
				{
					_cnt += mMonster.GetDeltaTime;
				}
			}

			void S_ProcAttack0()
			{
				switch (_phase)
				{
					case 0:
						if (_cnt == 0f)
						{
							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_ATK0, BattleMonster.ANIME_ID.CLEAR, true);
							S_SendCmd(BTLCMD_ID_NORMAL);

							_combo++;
							_cnt = 20f;
						}

						_cnt -= mMonster.GetDeltaTime;
						if (_cnt <= 0f)
						{
							_cnt = 0f;
							// Phase 0 repeats while _combo < 3: the reset counter triggers setup
							// again, which sends a new punch. After the third punch's 20 frames,
							// she switches to the finisher.
							if (_combo >= 3)
							{
								S_SetProc(S_ProcAttack1);
							}
						}
						break;
				}
			}

			void S_ProcAttack1()
			{
				switch (_phase)
				{
					case 0:
						if (_cnt == 0f)
						{
							_cnt += 1f;
							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_ATK1_PRE, BattleMonster.ANIME_ID.CLEAR);

							S_SendCmd(BTLCMD_ID_FINISH);
						}

						// Waits until the doll has taken FINISH and cleared the mailbox, then
						// holds 20 frames before her jump.
						if (S_GetCmd() == BTLCMD_ID_NULL)
						{
							_phase++;
							_cnt = 0f;
						}
						break;
					case 1:
						if (_cnt == 0f)
						{
							_cnt = CNT_ATK1_PRE;
						}

						_cnt -= mMonster.GetDeltaTime;
						if (_cnt <= 0f)
						{
							_phase++;
							_cnt = 0f;
						}
						break;
					case 2:
						if (_cnt == 0f)
						{
							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_ATK1_JUMP, BattleMonster.ANIME_ID.NULL);
							_obj.gva = WINDMILL_FLAT;
							mMonster.BtlObj_SetGrv(ref _obj, CNT_ATK1_JUMP);

							_cnt = CNT_ATK1_JUMP;
						}

						_cnt -= mMonster.GetDeltaTime;
						// Lands only when the 46-frame count is over and z has reached the ground.
						if (_cnt <= 0f && _obj.pos.z <= 0f)
						{
							_phase++;
							_cnt = 0f;
						}
						break;
					case 3:
						if (_cnt == 0f)
						{
							_cnt += 1f;

							mMonster.BtlAnm_SetAnm(_anm, ANM_ID_ATK1_LAND, BattleMonster.ANIME_ID.CLEAR);
						}

						if (mMonster.BtlAnm_IsEnd(_anm))
						{
							_attack = true;
							S_SetProc(S_ProcIdle);
						}
						break;
				}
			}

			/// <summary>
			/// Background effect loop: start clip, loop for 60–180 frames, end clip, then hidden
			/// for 60–180 frames, and repeat. The sound plays during phases 0–2 and stops in phase
			/// 3.
			/// </summary>
			void S_EffectMain()
			{
				if (_eff_phase <= 2)
				{
					S_PlaySE();
				}
				else
				{
					S_StopSE();
				}

				switch (_eff_phase)
				{
					case 0:
						if (_eff_cnt == 0f)
						{
							_eff_cnt++;
							mMonster.BtlAnm_SetAnm(_anmEff, ANM_ID_START, BattleMonster.ANIME_ID.CLEAR);
							_eff_null = false;
						}

						if (mMonster.BtlAnm_IsEnd(_anmEff))
						{
							_eff_phase++;
							_eff_cnt = 0f;
						}
						break;
					case 1:
						if (_eff_cnt == 0f)
						{
							mMonster.BtlAnm_SetAnm(_anmEff, ANM_ID_LOOP, BattleMonster.ANIME_ID.NULL);
							_eff_limit = mMonster.Randi(ROUND_CNT, STOP_CNT_ROOTLASER);
						}

						if (_eff_cnt > _eff_limit)
						{
							_eff_phase++;
							_eff_cnt = 0f;
						}
						else
						{
							_eff_cnt += mMonster.GetDeltaTime;
						}
						break;
					case 2:
						if (_eff_cnt == 0f)
						{
							_eff_cnt += 1f;
							mMonster.BtlAnm_SetAnm(_anmEff, ANM_ID_END, BattleMonster.ANIME_ID.CLEAR);
						}

						if (mMonster.BtlAnm_IsEnd(_anmEff))
						{
							_eff_phase++;
							_eff_cnt = 0f;
						}
						break;
					case 3:
						if (_eff_cnt == 0f)
						{
							_eff_null = true;
							_eff_limit = mMonster.Randi(ROUND_CNT, STOP_CNT_ROOTLASER);
						}

						if (_eff_cnt > _eff_limit)
						{
							_eff_phase = 0;
							_eff_cnt = 0f;
						}
						else
						{
							_eff_cnt += mMonster.GetDeltaTime;
						}
						break;
				}
			}

			void S_FuncInit()
			{
				mMonster.BtlObj_Init(ref _obj);
				BattleField.ClipMoveField clip = BattleField.GetBattleField.GetClipField();
				// Starts 192 left of the clip field at half its depth. S_ProcFrameIn moves her on
				// its first frame.
				_obj.pos.x = clip.ClipLeft - WINDMILL_OFS_Z;
				_obj.pos.y = clip.ClipDown / 2f;
				_obj.pos.z = 0f;

				_combo = 0;

				_attack = false;

				_isPlaySE = false;

				mMonster.BtlAnm_Entry(ref _anm, mMonster.SHIKI_b_PrefabName);
				((SpriteBase)_anm.Sprite).AutoAnimation = false;

				mMonster.BtlAnm_Entry(ref _anmEff, mMonster.SHIKI_b_PrefabName);
				((SpriteBase)_anmEff.Sprite).AutoAnimation = false;

				_anmSdw = mMonster.BtlSdw_Entry(2);

				// Clears stale doll commands before the doll starts polling.
				mMonster._cmdDoll = BTLCMD_ID_NULL;

				S_SetProc(S_ProcFrameIn);
			}

			void S_FuncMain()
			{
				if (mMonster.BossExp1_IsActive())
				{
					Kill();
					return;
				}

				// Stops the sound before freezing, so it does not run on through a time stop.
				if (mMonster.BtlBoss11_IsTimeStop)
				{
					S_StopSE();
					return;
				}

				S_EffectMain();

				mMonster.BtlObj_Phys(ref _obj);

				mMonster.BtlAnm_Main(_anm);
				mMonster.BtlAnm_Main(_anmEff);

				// The doll reads _shiki_obj to idle beside her and to take her facing.
				mMonster._shiki_obj = _obj;
			}

			void S_FuncDraw()
			{
				mMonster.BtlAnm_SetPos(_anm, _obj.pos);
				mMonster.BtlAnm_Draw(_anm);
				mMonster.BtlSdw_Draw(_anmSdw, _obj.pos);

				// The effect is hidden while effects are off or during its hidden phase; it is
				// drawn 0.1 lower in y.
				if (mMonster.BtlEnm_IsEffOff() || _eff_null)
				{
					mMonster.BtlAnm_Hide(_anmEff);
				}
				else
				{
					Vector3 pos = _obj.pos;
					pos.y -= 0.1f;

					mMonster.BtlAnm_SetPos(_anmEff, pos);
					mMonster.BtlAnm_Draw(_anmEff);
				}
			}

			/// <summary>
			/// Stops the sound and releases both sprites and the shadow taken in S_FuncInit.
			/// </summary>
			void S_FuncTerm()
			{
				S_StopSE();

				mMonster.BtlAnm_Leave(ref _anm);
				mMonster.BtlAnm_Leave(ref _anmEff);
				mMonster.BtlSdw_Leave(ref _anmSdw);
			}
		}
		#endregion

	}
}
