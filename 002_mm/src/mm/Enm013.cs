/*
 * Drives one battle enemy in six variants that wanders, stabs a player who enters a box on its
 * facing side, and throws volleys of timed bombs. The version string read in OnStart picks the
 * prefab, the animation name table and the entry used in every per-variant table. boot runs
 * S_FuncMain in slot 0 and S_FuncDraw in slot 2. The current behaviour step sits in slot 1 and is
 * changed only through S_SetProc, which also resets _phase and _cnt. Each thrown bomb becomes an
 * Effect fiber that rises, drops, blinks and spawns a Bomb fiber that places the damage, while
 * _effNum counts the bombs still reserved or alive so a new volley waits for it to reach zero.
 */
using System;

namespace mm
{
	public class ENM013 : Monster
	{
		/// <summary>
		/// Slot numbers for Next: 0 runs S_FuncMain, 1 holds the current step set by S_SetProc and
		/// 2 runs the draw function; the code passes the literal numbers rather than these names.
		/// </summary>
		private const int PIPELINE_MAIN = 0;

		private const int PIPELINE_PROC = 1;

		private const int PIPELINE_DRAW = 2;

		/// <summary>
		/// Indices into the 19-entry animation name tables. For each bomb size the plain id is the
		/// falling animation, _BOMB is the explosion and _SHOT, the plain id plus 2, is the rising
		/// one, which effect_init relies on.
		/// </summary>
		private const int ENM013_ANM_ID_IDLE0 = 0;

		private const int ENM013_ANM_ID_IDLE1 = 1;

		private const int ENM013_ANM_ID_MOVE = 2;

		private const int ENM013_ANM_ID_DAMAGE = 3;

		private const int ENM013_ANM_ID_DAMAGE1 = 4;

		private const int ENM013_ANM_ID_DAMAGE2 = 5;

		private const int ENM013_ANM_ID_CATCH = 6;

		private const int ENM013_ANM_ID_CATCH1 = 7;

		private const int ENM013_ANM_ID_ATTACK0 = 8;

		private const int ENM013_ANM_ID_ATTACK1 = 9;

		private const int ENM013_ANM_ID_ATTACK0_E0 = 10;

		private const int ENM013_ANM_ID_ATTACK0_E0_BOMB = 11;

		private const int ENM013_ANM_ID_ATTACK0_E0_SHOT = 12;

		private const int ENM013_ANM_ID_ATTACK0_E1 = 13;

		private const int ENM013_ANM_ID_ATTACK0_E1_BOMB = 14;

		private const int ENM013_ANM_ID_ATTACK0_E1_SHOT = 15;

		private const int ENM013_ANM_ID_ATTACK0_E2 = 16;

		private const int ENM013_ANM_ID_ATTACK0_E2_BOMB = 17;

		private const int ENM013_ANM_ID_ATTACK0_E2_SHOT = 18;

		private const int ENM013_ANM_ID_MAX = 19;

		private const int ENM013_ANM_SEQ_EFF_NORMAL = 0;

		private const int ENM013_ANM_SEQ_EFF_BOMB = 1;

		private const int ENM013_ANM_SEQ_EFF_SHOT = 2;

		/// <summary>
		/// Indexed by mVersion, so the order must match the OnStart mapping v1, v2, v3, v4, k,
		/// boss.
		/// </summary>
		private string[] ENM013_PrefabName = new string[6]
		{
			"Prefabs/Enemy/ENM013",
			"Prefabs/Enemy/ENM013a",
			"Prefabs/Enemy/ENM013b",
			"Prefabs/Enemy/ENM013c",
			"Prefabs/Enemy/ENM013d",
			"Prefabs/Enemy/ENM013e"
		};

		/// <summary>
		/// One name per ENM013_ANM_ID value, in the same order. Here the small, medium and large
		/// bomb groups all use eff01, so every bomb size looks the same in this variant.
		/// </summary>
		private string[] ENM013_PrefabAnim = new string[19]
		{
			"ENM013_00_0",
			"ENM013_00_1",
			"ENM013_01_0",
			"ENM013_02_0",
			"ENM013_02_1",
			"ENM013_02_2",
			"ENM013_02_3",
			"ENM013_02_4",
			"ENM013_10_0",
			"ENM013_11_0",
			"ENM013_10eff01_0",
			"ENM013_10eff01_1",
			"ENM013_10eff01_3",
			"ENM013_10eff01_0",
			"ENM013_10eff01_1",
			"ENM013_10eff01_3",
			"ENM013_10eff01_0",
			"ENM013_10eff01_1",
			"ENM013_10eff01_3"
		};

		private string[] ENM013a_PrefabAnim = new string[19]
		{
			"ENM013a_00_0",
			"ENM013a_00_1",
			"ENM013a_01_0",
			"ENM013a_02_0",
			"ENM013a_02_1",
			"ENM013a_02_2",
			"ENM013a_02_3",
			"ENM013a_02_4",
			"ENM013a_10_0",
			"ENM013a_11_0",
			"ENM013a_10eff01_0",
			"ENM013a_10eff01_1",
			"ENM013a_10eff01_3",
			"ENM013a_10eff01_0",
			"ENM013a_10eff01_1",
			"ENM013a_10eff01_3",
			"ENM013a_10eff01_0",
			"ENM013a_10eff01_1",
			"ENM013a_10eff01_3"
		};

		/// <summary>
		/// In the b and c tables the medium bomb group switches to eff02, the d table uses eff02
		/// for all three sizes and the e table gives each size its own set.
		/// </summary>
		private string[] ENM013b_PrefabAnim = new string[19]
		{
			"ENM013b_00_0",
			"ENM013b_00_1",
			"ENM013b_01_0",
			"ENM013b_02_0",
			"ENM013b_02_1",
			"ENM013b_02_2",
			"ENM013b_02_3",
			"ENM013b_02_4",
			"ENM013b_10_0",
			"ENM013b_11_0",
			"ENM013b_10eff01_0",
			"ENM013b_10eff01_1",
			"ENM013b_10eff01_3",
			"ENM013b_10eff02_0",
			"ENM013b_10eff02_1",
			"ENM013b_10eff02_3",
			"ENM013b_10eff01_0",
			"ENM013b_10eff01_1",
			"ENM013b_10eff01_3"
		};

		private string[] ENM013c_PrefabAnim = new string[19]
		{
			"ENM013c_00_0",
			"ENM013c_00_1",
			"ENM013c_01_0",
			"ENM013c_02_0",
			"ENM013c_02_1",
			"ENM013c_02_2",
			"ENM013c_02_3",
			"ENM013c_02_4",
			"ENM013c_10_0",
			"ENM013c_11_0",
			"ENM013c_10eff01_0",
			"ENM013c_10eff01_1",
			"ENM013c_10eff01_3",
			"ENM013c_10eff02_0",
			"ENM013c_10eff02_1",
			"ENM013c_10eff02_3",
			"ENM013c_10eff01_0",
			"ENM013c_10eff01_1",
			"ENM013c_10eff01_3"
		};

		private string[] ENM013d_PrefabAnim = new string[19]
		{
			"ENM013d_00_0",
			"ENM013d_00_1",
			"ENM013d_01_0",
			"ENM013d_02_0",
			"ENM013d_02_1",
			"ENM013d_02_2",
			"ENM013d_02_3",
			"ENM013d_02_4",
			"ENM013d_10_0",
			"ENM013d_11_0",
			"ENM013d_10eff02_0",
			"ENM013d_10eff02_1",
			"ENM013d_10eff02_3",
			"ENM013d_10eff02_0",
			"ENM013d_10eff02_1",
			"ENM013d_10eff02_3",
			"ENM013d_10eff02_0",
			"ENM013d_10eff02_1",
			"ENM013d_10eff02_3"
		};

		private string[] ENM013e_PrefabAnim = new string[19]
		{
			"ENM013e_00_0",
			"ENM013e_00_1",
			"ENM013e_01_0",
			"ENM013e_02_0",
			"ENM013e_02_1",
			"ENM013e_02_2",
			"ENM013e_02_3",
			"ENM013e_02_4",
			"ENM013e_10_0",
			"ENM013e_11_0",
			"ENM013e_10eff01_0",
			"ENM013e_10eff01_1",
			"ENM013e_10eff01_3",
			"ENM013e_10eff02_0",
			"ENM013e_10eff02_1",
			"ENM013e_10eff02_3",
			"ENM013e_10eff03_0",
			"ENM013e_10eff03_1",
			"ENM013e_10eff03_3"
		};

		/// <summary>
		/// Values held in mVersion, which also index the bomb count table and the prefab list.
		/// </summary>
		private const int BTLENM013_VAR_01 = 0;

		private const int BTLENM013_VAR_02 = 1;

		private const int BTLENM013_VAR_03 = 2;

		private const int BTLENM013_VAR_04 = 3;

		private const int BTLENM013_VAR_05 = 4;

		private const int BTLENM013_VAR_06 = 5;

		private const int BTLENM013_VAR_NUM = 6;

		/// <summary>
		/// Bomb size values kept in the plan's ver: 0 small with no tip hitboxes, 1 medium with
		/// four per ring, 2 large with eight per ring.
		/// </summary>
		private const int BTLENM013EFF_VAR_SML = 0;

		private const int BTLENM013EFF_VAR_MDL = 1;

		private const int BTLENM013EFF_VAR_LRG = 2;

		private const int BTLENM013EFF_VAR_NUM = 3;

		/// <summary>
		/// Animation frame window of the stab. The hit is tried on each frame strictly between 5
		/// and 50 until one lands.
		/// </summary>
		private const int BTLENM013_ATTACK1_WAIT = 5;

		private const int BTLENM013_ATTACK1_END = 50;

		/// <summary>
		/// Frames between the start of the throw animation and the first bomb leaving.
		/// </summary>
		private const int BTLENM013_BOMB_WAITSTANDBY = 26;

		/// <summary>
		/// Height added to a rising bomb on every frame, with no delta-time scaling. From a start
		/// height of 180 it takes 26 frames to pass 1080, since 25 steps reach exactly 1080 and the
		/// test is strict.
		/// </summary>
		private const float BTLENM013_EFFBOMB_RISESPEED = 36f;

		private const float BTLENM013_EFFBOMB_RISEMAX = 1080f;

		private const int BTLENM013_EFFBOMB_STOPTIME = 30;

		/// <summary>
		/// Frames a landed bomb sits before it starts blinking, by version; version 4 uses the
		/// random property below. FALLWAIT_V1 is also the throw-animation frame at which the last
		/// bomb of a volley leaves.
		/// </summary>
		private const int BTLENM013_EFFBOMB_FALLWAIT_V1 = 80;

		private const int BTLENM013_EFFBOMB_FALLWAIT_V2 = 70;

		private const int BTLENM013_EFFBOMB_FALLWAIT_V3 = 70;

		private const int BTLENM013_EFFBOMB_FALLWAIT_V4 = 60;

		private const int BTLENM013_EFFBOMB_FALLWAIT_V6 = 60;

		/// <summary>
		/// Blink timing: 60 frames flashing every 10, then 45 frames flashing every 5, then 30
		/// frames lit solid before the explosion.
		/// </summary>
		private const int BTLENM013_EFFBOMB_BLINKCYCLE1 = 10;

		private const int BTLENM013_EFFBOMB_BLINKWAIT1 = 60;

		private const int BTLENM013_EFFBOMB_BLINKCYCLE2 = 5;

		private const int BTLENM013_EFFBOMB_BLINKWAIT2 = 45;

		private const int BTLENM013_EFFBOMB_BLINKWAIT3 = 30;

		/// <summary>
		/// Bombs per volley for versions 0 to 5. The boss table S_BtlEnm013_BombPtn_V6 holds
		/// exactly as many entries as BOMB_NUM_V6.
		/// </summary>
		private const int BTLENM013_BOMB_NUM_V1 = 3;

		private const int BTLENM013_BOMB_NUM_V2 = 3;

		private const int BTLENM013_BOMB_NUM_V3 = 4;

		private const int BTLENM013_BOMB_NUM_V4 = 5;

		private const int BTLENM013_BOMB_NUM_V5 = 3;

		private const int BTLENM013_BOMB_NUM_V6 = 4;

		/// <summary>
		/// Frames between two bombs leaving the hand. GetFallWait subtracts it again so the falls
		/// keep their own spacing.
		/// </summary>
		private const int BTLENM013_BOMB_RELOAD = 11;

		/// <summary>
		/// Spacing in frames between successive bomb falls for each version group.
		/// </summary>
		private const int BTLENM013_BOMB_FALLFREQ_NML = 40;

		private const int BTLENM013_BOMB_FALLFREQ_SPD = 30;

		private const int BTLENM013_BOMB_FALLFREQ_SPD2 = 30;

		private const int BTLENM013_BOMB_FALLFREQ_RND = 25;

		/// <summary>
		/// Value from 0 to 5 set from the version parameter in OnStart and read by almost every
		/// table lookup. An unrecognised string leaves it unchanged, which on a new instance is 0.
		/// </summary>
		private int mVersion;

		/// <summary>
		/// These read like constants, but each access calls Randi, so every read is a fresh roll
		/// and two reads of the same name can differ.
		/// </summary>
		private int BTLENM013_EFFBOMB_FALLWAIT_V5
		{
			get
			{
				return 50 + Randi(40);
			}
		}

		private int BTLENM013_BOMB_FALLFREQ_RND2
		{
			get
			{
				return 40 + Randi(31);
			}
		}

		private bool BTLENM013_BOMB_PERSMALL_V3
		{
			get
			{
				return Randi(3) != 0;
			}
		}

		private bool BTLENM013_BOMB_PERSMALL_V4
		{
			get
			{
				return Randi(5) == 0;
			}
		}

		/// <summary>
		/// Frame timer of the current step. It counts down or up in GetDeltaTime units depending on
		/// the phase, and S_SetProc zeroes it together with _phase.
		/// </summary>
		private float _cnt;

		private int _phase;

		/// <summary>
		/// Velocity while walking or fleeing. Once a throw begins in versions 1 and 2 it holds a
		/// target point instead: the player's position or the first point of a bomb line.
		/// </summary>
		private UnityEngine.Vector2 _d;

		/// <summary>
		/// Bombs still to throw in the current volley. Every path that abandons the volley gives
		/// this count back to _effNum before zeroing it.
		/// </summary>
		private int _numBomb;

		/// <summary>
		/// Set when a version 1 or 2 volley aims at the player or lays a line instead of
		/// scattering.
		/// </summary>
		private bool _spBomb;

		/// <summary>
		/// Result of BtlDmg_LocateID for the stab. Any non-zero value stops further hit attempts,
		/// and 1 also plays the hit sound.
		/// </summary>
		private int _hit;

		/// <summary>
		/// Grace timer set on appearance if the player already stands in the stab box. While it is
		/// above zero, S_SetProcPrick refuses to attack; S_FuncMain counts it down.
		/// </summary>
		private float _cntPrk;

		/// <summary>
		/// Scratch plan for the next bomb, cleared and refilled for each bomb. Effect receives it
		/// by value, so later changes never reach bombs already thrown.
		/// </summary>
		private BTLENM013_EFFBOMB _effBomb;

		/// <summary>
		/// Bombs reserved and not yet finished. It rises by the full count when a volley starts,
		/// falls by the unthrown count on an abort, and falls by one when each Effect ends.
		/// </summary>
		private int _effNum;

		/// <summary>
		/// Maps size 0 to 2 to the falling animation id; any other value indexes outside the array
		/// and throws.
		/// </summary>
		private int GetBtlEnm013Eff_anmId(int ver)
		{
			int[] anmIdTbl = new int[3] { ENM013_ANM_ID_ATTACK0_E0, ENM013_ANM_ID_ATTACK0_E1, ENM013_ANM_ID_ATTACK0_E2 };
			return anmIdTbl[ver];
		}

		private int GetBtlEnm013EffBomb_anmId(int ver)
		{
			int[] anmIdTbl = new int[3] { ENM013_ANM_ID_ATTACK0_E0_BOMB, ENM013_ANM_ID_ATTACK0_E1_BOMB, ENM013_ANM_ID_ATTACK0_E2_BOMB };
			return anmIdTbl[ver];
		}

		/// <summary>
		/// A ver outside 0 to 5 indexes past this table and throws.
		/// </summary>
		private int BtlEnm013_GetBombNum(int ver)
		{
			int[] bombNumTbl = new int[6] { BTLENM013_BOMB_NUM_V1, BTLENM013_BOMB_NUM_V2, BTLENM013_BOMB_NUM_V3, BTLENM013_BOMB_NUM_V4, BTLENM013_BOMB_NUM_V5, BTLENM013_BOMB_NUM_V6 };
			return bombNumTbl[ver];
		}

		/// <summary>
		/// Extra hang time for one bomb, based on how many bombs of its volley left before it.
		/// </summary>
		private int BtlEnm013_GetFallWait(int ver, int numBomb)
		{
			int result = 0;
			int bombTotal = BtlEnm013_GetBombNum(ver);
			// thrown counts the bombs already thrown from this volley, starting at 0 for the first.
			// With version 0, the third bomb (numBomb 1) gets 2*40 - 2*11 = 58 frames of extra
			// hang time, which staggers the falls of bombs spawned 11 frames apart.
			int thrown = bombTotal - numBomb;
			switch (ver)
			{
			case 0:
				// For bombs thrown on the 11-frame beat, bomb k leaves about 11k frames in and
				// hangs 30 + 29k frames, so its fall starts 30 + 40k frames after reaching the
				// top; the reload gap cancels out.
				result = thrown * BTLENM013_BOMB_FALLFREQ_NML - thrown * BTLENM013_BOMB_RELOAD;
				break;
			case 1:
				result = thrown * BTLENM013_BOMB_FALLFREQ_SPD - thrown * BTLENM013_BOMB_RELOAD;
				break;
			case 2:
				result = thrown * BTLENM013_BOMB_FALLFREQ_SPD2 - thrown * BTLENM013_BOMB_RELOAD;
				break;
			case 4:
				// Version 4 reads the random spacing property, so each bomb gets its own roll.
				result = thrown * BTLENM013_BOMB_FALLFREQ_RND2 - thrown * BTLENM013_BOMB_RELOAD;
				break;
			// Versions 3 and 5 add 25 - 11 = 14 frames per earlier bomb.
			case 3:
			case 5:
				result = thrown * BTLENM013_BOMB_FALLFREQ_RND - thrown * BTLENM013_BOMB_RELOAD;
				break;
			}
			return result;
		}

		private int[] S_BtlEnm013_BombPtn_V6 = new int[4] { 0, 1, 1, 2 };

		/// <summary>
		/// Chooses the bomb size. Versions 0 and 1 are always small. Version 2 is small unless
		/// Randi(3) is 0, and version 3 is medium unless Randi(5) is 0. Version 4 is always medium,
		/// and the boss follows its fixed table.
		/// </summary>
		private int BtlEnm013_GetEffVariation(int ver, int numBomb)
		{
			int result = 0;
			int bombTotal = BtlEnm013_GetBombNum(ver);
			int thrown = bombTotal - numBomb;
			switch (ver)
			{
			case 0:
			case 1:
				result = 0;
				break;
			case 2:
				if (BTLENM013_BOMB_PERSMALL_V3)
				{
					result = 0;
					break;
				}
				result = 1;
				break;
			case 3:
				if (BTLENM013_BOMB_PERSMALL_V4)
				{
					result = 0;
					break;
				}
				result = 1;
				break;
			case 4:
				result = 1;
				break;
			case 5:
				// thrown runs 0..3 for the boss's four bombs, which gives the pattern small, medium,
				// medium, large. A bomb count above 4 would index past this table.
				result = S_BtlEnm013_BombPtn_V6[thrown];
				break;
			}
			return result;
		}

		/// <summary>
		/// Frames a bomb waits after sticking and before blinking; an unknown version gives 0.
		/// </summary>
		private int BtlEnm013_GetEffBombWait(int verParent)
		{
			int result = 0;
			switch (verParent)
			{
			case 0:
				result = BTLENM013_EFFBOMB_FALLWAIT_V1;
				break;
			case 1:
				result = BTLENM013_EFFBOMB_FALLWAIT_V2;
				break;
			case 2:
				result = BTLENM013_EFFBOMB_FALLWAIT_V3;
				break;
			case 3:
				result = BTLENM013_EFFBOMB_FALLWAIT_V4;
				break;
			case 4:
				result = BTLENM013_EFFBOMB_FALLWAIT_V5;
				break;
			case 5:
				result = BTLENM013_EFFBOMB_FALLWAIT_V6;
				break;
			}
			return result;
		}

		/// <summary>
		/// Walk, look, flee and approach timings and chances, each rolled anew on every read like
		/// the properties above.
		/// </summary>
		private int BTLENM013UG_MOVE_TIME
		{
			get
			{
				return 60 - Randi(30);
			}
		}

		private bool BTLENM013UG_MOVE_PERWALK
		{
			get
			{
				return Randi(4) != 0;
			}
		}

		private bool BTLENM013UG_MOVE_PERIDLE
		{
			get
			{
				return Randi(3) != 0;
			}
		}

		private int BTLENM013UG_LOOK_WAIT
		{
			get
			{
				return 60 + Randi(30);
			}
		}

		private int BTLENM013UG_PRICK_ESC
		{
			get
			{
				return 90 - Randi(30);
			}
		}

		private int BTLENM013UG_BOMB_MOVETIME
		{
			get
			{
				return 30 + Randi(10);
			}
		}

		private int BTLENM013UG_BOMB_WAIT
		{
			get
			{
				return 20 + Randi(20);
			}
		}

		private bool BTLENM013UG_BOMB_PERFALL_PLAYER_V2
		{
			get
			{
				return Randi(3) == 0;
			}
		}

		private bool BTLENM013UG_BOMB_PERFALL_LINE_V3
		{
			get
			{
				return Randi(3) == 0;
			}
		}

		/// <summary>
		/// Speeds are added to the position once per frame with no delta-time scaling; ranges are
		/// in the same field units as _obj_x and _obj_y.
		/// </summary>
		private const float BTLENM013UG_MOVE_SPEED = 3.75f;

		private const int BTLENM013UG_LOOK_ATTACKWAIT = 35;

		private const float BTLENM013UG_PRICK_ESCSPEED = 7.5f;

		private const int BTLENM013UG_PRICK_HIT_RANGE = 120;

		private const int BTLENM013UG_PRICK_HIT_RANGE_V6 = 240;

		private const int BTLENM013UG_PRICK_HIT_WIDE = 48;

		private const int BTLENM013UG_PRICK_HIT_HEIGHT = 96;

		private const float BTLENM013UG_BOMB_MOVESPEED = 3.75f;

		private const int BTLENM013UG_BOMB_RANGE_X_V1 = 300;

		private const int BTLENM013UG_BOMB_RANGE_Y_V1 = 150;

		private const int BTLENM013UG_BOMB_RANGE_X_V2 = 300;

		private const int BTLENM013UG_BOMB_RANGE_Y_V2 = 150;

		private const int BTLENM013UG_BOMB_RANGE_PX_V2 = 150;

		private const int BTLENM013UG_BOMB_RANGE_PY_V2 = 75;

		private const int BTLENM013UG_BOMB_RANGE_X_V3 = 300;

		private const int BTLENM013UG_BOMB_RANGE_Y_V3 = 150;

		private const int BTLENM013UG_BOMB_SPACE_V3 = 150;

		private const int BTLENM013UG_BOMB_RANGE_X_V6 = 60;

		private const int BTLENM013UG_BOMB_RANGE_Y_V6 = 30;

		/// <summary>
		/// Stab trigger box used by S_CheckPrick: 240 wide on the facing side and 48 above and
		/// below the monster.
		/// </summary>
		private const float BTLENM013UG_PRICKCHECK_X = 240f;

		private const float BTLENM013UG_PRICKCHECK_Y = 48f;

		/// <summary>
		/// Phase numbers for each step's _phase switch. Each step numbers its phases from 0, so the
		/// reset in S_SetProc always enters that step's START.
		/// </summary>
		private const int BTLENM013UG_IDLESTEP_START = 0;

		private const int BTLENM013UG_IDLESTEP_MAIN = 1;

		private const int BTLENM013UG_IDLESTEP_END = 2;

		private const int BTLENM013UG_MOVESTEP_START = 0;

		private const int BTLENM013UG_MOVESTEP_CHKBACK = 1;

		private const int BTLENM013UG_MOVESTEP_MAIN = 2;

		private const int BTLENM013UG_LOOKSTEP_START = 0;

		private const int BTLENM013UG_LOOKSTEP_WAIT = 1;

		private const int BTLENM013UG_LOOKSTEP_MAIN = 2;

		private const int BTLENM013UG_BOMBSTEP_START = 0;

		private const int BTLENM013UG_BOMBSTEP_MOVE = 1;

		private const int BTLENM013UG_BOMBSTEP_WAIT = 2;

		private const int BTLENM013UG_BOMBSTEP_MAIN = 3;

		private const int BTLENM013UG_PRICKSTEP_START = 0;

		private const int BTLENM013UG_PRICKSTEP_MAIN = 1;

		private const int BTLENM013UG_PRICKSTEP_ESC = 2;

		public ENM013(int paramId, float x, float y)
			: base(paramId, x, y)
		{
		}

		/// <summary>
		/// The IGNORE flag set here stays on until S_ProcAppear finishes the entrance.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			base.BattleMonster.SetFlag(BattleObject.eFlag.IGNORE);
		}

		public override void OnRelease()
		{
			base.OnRelease();
		}

		/// <summary>
		/// Matching ignores case. mVersion is set before GetPrefabName reads it for the prefab
		/// path.
		/// </summary>
		public override void OnStart()
		{
			switch (mParam[Params.Member.Version].ToLower())
			{
			case "v1":
				mVersion = 0;
				break;
			case "v2":
				mVersion = 1;
				break;
			case "v3":
				mVersion = 2;
				break;
			case "v4":
				mVersion = 3;
				break;
			case "k":
				mVersion = 4;
				break;
			case "boss":
				mVersion = 5;
				break;
			}
			SetVersion(mVersion);
			OnStart(GetPrefabName());
		}

		/// <summary>
		/// Each handler only records the next state. S_FuncMain switches to the matching step on
		/// its next run and then clears the request.
		/// </summary>
		public override void OnDamage()
		{
			mNextState = StateDamage;
			base.OnDamage();
		}

		public override void OnBlow()
		{
			mNextState = StateBlow;
			base.OnBlow();
		}

		public override void OnCatch()
		{
			mNextState = StateCatch;
			base.OnCatch();
		}

		public override void OnThrow()
		{
			mNextState = StateThrow;
			base.OnThrow();
		}

		public override void OnDead()
		{
			mNextState = StateDead;
			base.OnDead();
		}

		/// <summary>
		/// S_FuncInit runs first, so the animation table, the effect count and the appear step are
		/// in place before the main and draw slots start.
		/// </summary>
		protected override void boot()
		{
			mNextState = string.Empty;
			S_FuncInit();
			Next(0, S_FuncMain);
			Next(2, S_FuncDraw);
		}

		/// <summary>
		/// S_FuncTerm does nothing, so settle only drops the monster from the UG world list.
		/// </summary>
		protected override void settle()
		{
			S_FuncTerm();
			global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG, this);
		}

		private string GetPrefabName()
		{
			return ENM013_PrefabName[mVersion];
		}

		/// <summary>
		/// Any version other than 0 to 4 falls through to the e table used by the boss.
		/// </summary>
		private string[] GetAnimTable()
		{
			if (mVersion == 0)
			{
				return ENM013_PrefabAnim;
			}
			if (mVersion == 1)
			{
				return ENM013a_PrefabAnim;
			}
			if (mVersion == 2)
			{
				return ENM013b_PrefabAnim;
			}
			if (mVersion == 3)
			{
				return ENM013c_PrefabAnim;
			}
			if (mVersion == 4)
			{
				return ENM013d_PrefabAnim;
			}
			return ENM013e_PrefabAnim;
		}

		private string GetAnimName(int id)
		{
			return GetAnimTable()[id];
		}

		/// <summary>
		/// Plays on the monster's own sprite, resolving id through the current version's name
		/// table.
		/// </summary>
		private void BtlAnm_SetAnm(int id, int eoa)
		{
			BtlAnm_SetAnm(mSprite, GetAnimName(id));
		}

		/// <summary>
		/// Every step change goes through here, so the new step starts at phase 0 with _cnt at 0.
		/// </summary>
		private void S_SetProc(Action pvProc)
		{
			Next(1, pvProc);
			BtlEnm_InitProc();
			_phase = 0;
			_cnt = 0f;
		}

		/// <summary>
		/// Waits BtlEnm_GetFrq frames, then walks if Randi(100) is below 70 and otherwise tries a
		/// volley. A volley starts only when _effNum is zero, meaning no bomb from an earlier
		/// volley is still alive; otherwise it walks.
		/// </summary>
		private void S_ProcIdle()
		{
			if (S_SetProcPrick())
			{
				return;
			}
			switch (_phase)
			{
			case BTLENM013UG_IDLESTEP_START:
				BtlAnm_SetAnm(ENM013_ANM_ID_IDLE0, 0);
				_phase = BTLENM013UG_IDLESTEP_MAIN;
				_cnt = BtlEnm_GetFrq();
				break;
			case BTLENM013UG_IDLESTEP_MAIN:
				_cnt -= GetDeltaTime;
				if (_cnt < 0f)
				{
					Action action = ((Randi(100) < 70) ? new Action(S_ProcMove) : new Action(S_ProcAttack_Bomb));
					// Delegate equality compares target and method, so a freshly created
					// S_ProcAttack_Bomb delegate matches here.
					if (action == new Action(S_ProcAttack_Bomb))
					{
						if (BtlEnm013UGEff_CheckNum())
						{
							// Reserves the whole volley up front; each Effect gives one back when
							// it ends.
							_numBomb = BtlEnm013_GetBombNum(mVersion);
							BtlEnm013UGEff_AddNum(_numBomb);
						}
						else
						{
							action = new Action(S_ProcMove);
						}
					}
					S_SetProc(action);
				}
				break;
			}
		}

		/// <summary>
		/// Walks in a random direction unless Randi(4) is 0, in which case it heads straight away
		/// from the player.
		/// </summary>
		private void S_ProcMove()
		{
			if (S_SetProcPrick())
			{
				return;
			}
			switch (_phase)
			{
			case BTLENM013UG_MOVESTEP_START:
			{
				float angle;
				if (BTLENM013UG_MOVE_PERWALK)
				{
					angle = BtlMath_DegToRad(Randi(360));
				}
				else
				{
					// Atan2 of the offset from player to monster, fed to Sin for x and Cos for y,
					// gives a step of length MOVE_SPEED pointing away from the player.
					angle = UnityEngine.Mathf.Atan2(_obj_x - _ply_x, _obj_y - _ply_y);
				}
				_d.x = UnityEngine.Mathf.Sin(angle) * BTLENM013UG_MOVE_SPEED;
				_d.y = UnityEngine.Mathf.Cos(angle) * BTLENM013UG_MOVE_SPEED;
				// If the walk direction is opposite to the facing, the turn animation IDLE1 plays
				// before the walk.
				if (((Orient == Rigidbody.ORIENT.L) && (_d.x > 0f)) || ((Orient == Rigidbody.ORIENT.R) && (_d.x < 0f)))
				{
					BtlAnm_SetAnm(ENM013_ANM_ID_IDLE1, 1);
					_phase = BTLENM013UG_MOVESTEP_CHKBACK;
					_cnt = 0f;
				}
				else
				{
					BtlAnm_SetAnm(ENM013_ANM_ID_MOVE, 0);
					BtlEnm_SetFlipH(_d.x > 0f);
					_phase = BTLENM013UG_MOVESTEP_MAIN;
					_cnt = BTLENM013UG_MOVE_TIME;
				}
				break;
			}
			case BTLENM013UG_MOVESTEP_CHKBACK:
				// After 35 frames of the turn, the facing is reversed just long enough to test the
				// stab box on the other side. On a hit the step returns without reversing back,
				// because S_SetProcPrick has already set the facing.
				if (_cnt > 35f)
				{
					BtlEnm_FlipReverse();
					if (S_SetProcPrick())
					{
						return;
					}
					BtlEnm_FlipReverse();
				}
				else
				{
					_cnt += GetDeltaTime;
				}
				if (BtlAnm_IsEnd())
				{
					BtlAnm_SetAnm(ENM013_ANM_ID_MOVE, 0);
					BtlEnm_SetFlipH(_d.x > 0f);
					_phase = BTLENM013UG_MOVESTEP_MAIN;
					_cnt = BTLENM013UG_MOVE_TIME;
				}
				break;
			// The position moves by _d on every frame; only the timer uses delta time.
			case BTLENM013UG_MOVESTEP_MAIN:
				_obj_x += _d.x;
				_obj_y += _d.y;
				_cnt -= GetDeltaTime;
				if (_cnt < 0f)
				{
					// After the walk it goes back to idle when Randi(3) is non-zero. Otherwise it
					// looks back if the player lies behind it: at a larger x while ORIENT.L, or at
					// a smaller x while ORIENT.R.
					if (BTLENM013UG_MOVE_PERIDLE)
					{
						S_SetProc(S_ProcIdle);
					}
					else if (((Orient == Rigidbody.ORIENT.L) && (_obj_x < _ply_x)) || ((Orient == Rigidbody.ORIENT.R) && (_obj_x > _ply_x)))
					{
						S_SetProc(S_ProcLook);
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
		/// Stands for LOOK_WAIT frames, plays the turn, and after 35 frames of it checks the stab
		/// box on the other side as the walk does. The START phase does not check for a stab.
		/// </summary>
		private void S_ProcLook()
		{
			switch (_phase)
			{
			case BTLENM013UG_LOOKSTEP_START:
				BtlAnm_SetAnm(ENM013_ANM_ID_IDLE0, 0);
				_phase = BTLENM013UG_LOOKSTEP_WAIT;
				_cnt = BTLENM013UG_LOOK_WAIT;
				break;
			case BTLENM013UG_LOOKSTEP_WAIT:
				if (S_SetProcPrick())
				{
					return;
				}
				_cnt -= GetDeltaTime;
				if (_cnt < 0f)
				{
					BtlAnm_SetAnm(ENM013_ANM_ID_IDLE1, 1);
					_phase = BTLENM013UG_LOOKSTEP_MAIN;
					_cnt = 0f;
				}
				break;
			case BTLENM013UG_LOOKSTEP_MAIN:
				if (_cnt > BTLENM013UG_LOOK_ATTACKWAIT)
				{
					BtlEnm_FlipReverse();
					if (S_SetProcPrick())
					{
						return;
					}
					BtlEnm_FlipReverse();
				}
				else
				{
					_cnt += GetDeltaTime;
				}
				if (BtlAnm_IsEnd())
				{
					S_SetProc(S_ProcIdle);
				}
				break;
			}
		}

		/// <summary>
		/// Fills _effBomb for the next bomb. Call it only after Clear, and while _numBomb still
		/// counts this bomb, since the fall wait and size are derived from that count.
		/// </summary>
		private void S_InitBombEff()
		{
			BattleField.ClipMoveField clipField = BattleField.GetBattleField.GetClipField();
			int quadrant = 0;
			UnityEngine.Vector2 vector = default(UnityEngine.Vector2);
			UnityEngine.Vector3 startpos;
			// Start x is jittered by (10 - Randi(20)) * 3, and the start height is 180 above the
			// monster's z.
			startpos.x = _obj_x + (float)(10 - Randi(20)) * 3f;
			startpos.y = _obj_y;
			startpos.z = _obj_z + 180f;
			_effBomb.startpos = startpos;
			_effBomb.ver = BtlEnm013_GetEffVariation(mVersion, _numBomb);
			UnityEngine.Vector3 fallpos = UnityEngine.Vector3.zero;
			switch (mVersion)
			{
			case 0:
				// With 3 bombs the quadrants come out as 3, 2, 1 in that order: larger x and
				// smaller y, larger x and larger y, then smaller x and smaller y.
				quadrant = _numBomb % 4;
				vector.x = Randf(BTLENM013UG_BOMB_RANGE_X_V1);
				vector.y = Randf(BTLENM013UG_BOMB_RANGE_Y_V1);
				switch (quadrant)
				{
				case 0:
					fallpos.x = _obj_x - vector.x;
					fallpos.y = _obj_y + vector.y;
					break;
				case 1:
					fallpos.x = _obj_x - vector.x;
					fallpos.y = _obj_y - vector.y;
					break;
				case 2:
					fallpos.x = _obj_x + vector.x;
					fallpos.y = _obj_y + vector.y;
					break;
				case 3:
					fallpos.x = _obj_x + vector.x;
					fallpos.y = _obj_y - vector.y;
					break;
				}
				break;
			case 1:
				if (_spBomb)
				{
					fallpos.x = _d.x + Randf(-BTLENM013UG_BOMB_RANGE_PX_V2, BTLENM013UG_BOMB_RANGE_PX_V2);
					fallpos.y = _d.y + Randf(-BTLENM013UG_BOMB_RANGE_PY_V2, BTLENM013UG_BOMB_RANGE_PY_V2);
				}
				else
				{
					fallpos.x = _obj_x + Randf(-BTLENM013UG_BOMB_RANGE_X_V2, BTLENM013UG_BOMB_RANGE_X_V2);
					fallpos.y = _obj_y + Randf(-BTLENM013UG_BOMB_RANGE_Y_V2, BTLENM013UG_BOMB_RANGE_Y_V2);
				}
				break;
			case 2:
				// The last bomb of a line volley always scatters around the monster.
				if (_numBomb == 1)
				{
					_spBomb = false;
				}
				if (_spBomb)
				{
					fallpos.x = _d.x;
					fallpos.y = _d.y;
					// Line bombs land 150 apart in x, starting 675 left of the monster. With 4
					// bombs the first three land at offsets -675, -525 and -375, and the fourth
					// scatters.
					_d.x += BTLENM013UG_BOMB_SPACE_V3;
				}
				else
				{
					fallpos.x = _obj.x + Randf(-BTLENM013UG_BOMB_RANGE_X_V3, BTLENM013UG_BOMB_RANGE_X_V3);
					fallpos.y = _obj.y + Randf(-BTLENM013UG_BOMB_RANGE_Y_V3, BTLENM013UG_BOMB_RANGE_Y_V3);
				}
				break;
			case 3:
				// plyFlg makes the Effect aim at the player's position at the moment the bomb
				// starts to fall, not at the time of the throw.
				_effBomb.plyFlg = true;
				break;
			case 4:
				// Lands anywhere in the clip field, with y between ClipTop at that x and ClipDown.
				fallpos.x = Randf(clipField.ClipLeft, clipField.ClipRight);
				fallpos.y = Randf(clipField.ClipTop(fallpos.x), clipField.ClipDown);
				break;
			case 5:
				// Boss volleys: small bombs track the player, medium ones land anywhere in the
				// field and large ones land near the field centre.
				if (_effBomb.ver == 0)
				{
					_effBomb.plyFlg = true;
				}
				else if (_effBomb.ver == 1)
				{
					fallpos.x = Randf(clipField.ClipLeft, clipField.ClipRight);
					fallpos.y = Randf(clipField.ClipTop(fallpos.x), clipField.ClipDown);
				}
				else
				{
					vector.x = BtlFld_GetCenterX();
					vector.y = BtlFld_GetCenterY(vector.x);
					fallpos.x = vector.x + Randf(-BTLENM013UG_BOMB_RANGE_X_V6, BTLENM013UG_BOMB_RANGE_X_V6);
					fallpos.y = vector.y + Randf(-BTLENM013UG_BOMB_RANGE_Y_V6, BTLENM013UG_BOMB_RANGE_Y_V6);
				}
				break;
			}
			fallpos.z = 0f;
			_effBomb.fallpos = fallpos;
			_effBomb.verParent = mVersion;
			// _numBomb still includes this bomb here, because the caller decrements it afterwards.
			_effBomb.fallWait = BtlEnm013_GetFallWait(mVersion, _numBomb);
		}

		/// <summary>
		/// Walks toward the point (0,0) for BOMB_MOVETIME frames, pauses, then throws the reserved
		/// bombs during the throw animation.
		/// </summary>
		private void S_ProcAttack_Bomb()
		{
			switch (_phase)
			{
			case BTLENM013UG_BOMBSTEP_START:
			{
				BtlAnm_SetAnm(ENM013_ANM_ID_MOVE, 0);
				float angle = UnityEngine.Mathf.Atan2(_obj_x, _obj_y);
				_d.x = UnityEngine.Mathf.Sin(angle) * BTLENM013UG_BOMB_MOVESPEED;
				_d.y = UnityEngine.Mathf.Cos(angle) * BTLENM013UG_BOMB_MOVESPEED;
				BtlEnm_SetFlipH(_d.x < 0f);
				_phase = BTLENM013UG_BOMBSTEP_MOVE;
				_cnt = BTLENM013UG_BOMB_MOVETIME;
				break;
			}
			case BTLENM013UG_BOMBSTEP_MOVE:
				// _d points from the origin to the monster, so subtracting it moves the monster
				// toward the origin.
				_obj_x -= _d.x;
				_obj_y -= _d.y;
				// A stab during the approach abandons the volley, so the reserved bombs are handed
				// back to _effNum.
				if (S_SetProcPrick())
				{
					BtlEnm013UGEff_AddNum(-_numBomb);
					_numBomb = 0;
					break;
				}
				_cnt -= GetDeltaTime;
				if (_cnt < 0f)
				{
					BtlAnm_SetAnm(ENM013_ANM_ID_IDLE0, 0);
					_phase = BTLENM013UG_BOMBSTEP_WAIT;
					_cnt = BTLENM013UG_BOMB_WAIT;
				}
				break;
			case BTLENM013UG_BOMBSTEP_WAIT:
				if (S_SetProcPrick())
				{
					BtlEnm013UGEff_AddNum(-_numBomb);
					_numBomb = 0;
					break;
				}
				_cnt -= GetDeltaTime;
				if (_cnt < 0f)
				{
					BtlAnm_SetAnm(ENM013_ANM_ID_ATTACK0, 1);
					BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_voc_attack);
					_phase = BTLENM013UG_BOMBSTEP_MAIN;
					_cnt = BTLENM013_BOMB_WAITSTANDBY;
					// S_FuncMain resets this same flag bit on every run.
					BtlObj_SetFlag(1073741824u);
					_spBomb = false;
					switch (mVersion)
					{
					// Version 1 aims at the player's current position, kept in _d, when the player
					// is within 300 by 150 and Randi(3) is 0.
					case 1:
					{
						UnityEngine.Vector2 toPly = default(UnityEngine.Vector2);
						toPly.x = _ply_x - _obj_x;
						toPly.y = _ply_y - _obj_y;
						if (UnityEngine.Mathf.Abs(toPly.x) < 300f && UnityEngine.Mathf.Abs(toPly.y) < 150f && BTLENM013UG_BOMB_PERFALL_PLAYER_V2)
						{
							_spBomb = true;
							_d.x = _ply_x;
							_d.y = _ply_y;
						}
						break;
					}
					// Version 2 lays a line when Randi(3) is 0; _d holds the line's first point,
					// with y fixed for the whole line.
					case 2:
						if (BTLENM013UG_BOMB_PERFALL_LINE_V3)
						{
							_spBomb = true;
							_d.x = _obj_x - 675f;
							_d.y = _obj_y + Randf(-150f, 150f);
						}
						break;
					}
				}
				break;
			case BTLENM013UG_BOMBSTEP_MAIN:
				// For the last bomb, _cnt is pinned to 11 on every frame until the throw animation
				// reaches frame 80, then set to 0 so the bomb leaves on that frame. Earlier bombs
				// leave every 11 frames after the 26-frame standby.
				if (_numBomb == 1)
				{
					_cnt = ((BtlAnm_GetFrame() >= BTLENM013_EFFBOMB_FALLWAIT_V1) ? 0 : BTLENM013_BOMB_RELOAD);
				}
				_cnt -= GetDeltaTime;
				if (_cnt < 0f)
				{
					_cnt = BTLENM013_BOMB_RELOAD;
					if (_numBomb > 0)
					{
						// Clear resets fields that some versions never set, such as plyFlg.
						_effBomb.Clear();
						S_InitBombEff();
						BtlEnm013_UG_Eff();
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_out);
						_numBomb--;
					}
				}
				if (BtlAnm_IsEnd())
				{
					S_SetProc(S_ProcIdle);
				}
				break;
			}
		}

		/// <summary>
		/// Plays the stab, tries the hit in the frame window, then backs away from the player for
		/// PRICK_ESC frames before going idle.
		/// </summary>
		private void S_ProcAttack_Prick()
		{
			switch (_phase)
			{
			case BTLENM013UG_PRICKSTEP_START:
				BtlAnm_SetAnm(ENM013_ANM_ID_ATTACK1, 1);
				BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_needleFX);
				BtlEnm_Flip2PlyReverse();
				_hit = 0;
				_phase = BTLENM013UG_PRICKSTEP_MAIN;
				_cnt = 0f;
				break;
			case BTLENM013UG_PRICKSTEP_MAIN:
				if (BtlAnm_GetFrame() > BTLENM013_ATTACK1_WAIT && BtlAnm_GetFrame() < BTLENM013_ATTACK1_END && _hit == 0)
				{
					// The boss version uses a different damage entry.
					int dmgId = ((mVersion != 5) ? 119 : 120);
					float dmgSizeX = Hor_GetDmgPrm_sizX(dmgId);
					UnityEngine.Vector3 pos;
					// The hit centre is shifted one damage width to the side chosen by Orient.
					pos.x = _obj_x + ((Orient == Rigidbody.ORIENT.R) ? (0f - dmgSizeX) : dmgSizeX);
					pos.y = _obj_y;
					pos.z = _obj_z + 96f;
					_hit = BtlDmg_LocateID((DamageParam.eDamageID)dmgId, pos);
					if (_hit == 1)
					{
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_needlehit);
					}
				}
				if (BtlAnm_IsEnd())
				{
					// _d points at the player and is subtracted below, so the monster backs away
					// at 7.5 per frame.
					float angle = UnityEngine.Mathf.Atan2(_ply_x - _obj_x, _ply_y - _obj_y);
					_d.x = UnityEngine.Mathf.Sin(angle) * BTLENM013UG_PRICK_ESCSPEED;
					_d.y = UnityEngine.Mathf.Cos(angle) * BTLENM013UG_PRICK_ESCSPEED;
					BtlAnm_SetAnm(ENM013_ANM_ID_MOVE, 0);
					BtlEnm_SetFlipH(_d.x < 0f);
					_phase = BTLENM013UG_PRICKSTEP_ESC;
					_cnt = BTLENM013UG_PRICK_ESC;
				}
				break;
			case BTLENM013UG_PRICKSTEP_ESC:
				_obj_x -= _d.x;
				_obj_y -= _d.y;
				_cnt -= GetDeltaTime;
				if (_cnt < 0f)
				{
					S_SetProc(S_ProcIdle);
				}
				break;
			}
		}

		/// <summary>
		/// Returns true only after replacing the current step with the stab. Callers must return at
		/// once, because _phase and _cnt now belong to the new step.
		/// </summary>
		private bool S_SetProcPrick()
		{
			if (_cntPrk > 0f)
			{
				return false;
			}
			if (S_CheckPrick())
			{
				BtlEnm_Flip2PlyReverse();
				S_SetProc(S_ProcAttack_Prick);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The box spans x-240 to x for ORIENT.L and x to x+240 for ORIENT.R, and the player counts
		/// as a span of plus or minus Thick in x. For example, at x 500 facing L the box is 260 to
		/// 500, and a player at 250 with Thick 20 spans 230 to 270, so it overlaps.
		/// </summary>
		private bool S_CheckPrick()
		{
			float boxLeft;
			if (Orient == Rigidbody.ORIENT.L)
			{
				boxLeft = _obj_x - BTLENM013UG_PRICKCHECK_X;
			}
			else
			{
				boxLeft = _obj_x;
			}
			float thick = BattlePlayer.GetBattlePlayer.Thick;
			if (_ply_x - thick < boxLeft + BTLENM013UG_PRICKCHECK_X && _ply_x + thick > boxLeft && _ply_y < _obj_y + BTLENM013UG_PRICKCHECK_Y && _ply_y > _obj_y - BTLENM013UG_PRICKCHECK_Y)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A player already inside the stab box during the entrance sets the _cntPrk grace period.
		/// Once BtlEnm_ProcAppear returns false, IGNORE is dropped and the monster goes idle.
		/// </summary>
		private void S_ProcAppear()
		{
			if (S_CheckPrick())
			{
				_cntPrk = BtlEnm_GetFrq();
			}
			if (!BtlEnm_ProcAppear())
			{
				BattleMonster.DeleteFlag(BattleObject.eFlag.IGNORE);
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// Damage, blow and catch all interrupt any volley, so unthrown bombs go back to _effNum.
		/// Bombs already in the air keep their own share until they end.
		/// </summary>
		private void S_ProcDamage()
		{
			if (!BtlEnm_ProcDamage(3))
			{
				BtlEnm013UGEff_AddNum(-_numBomb);
				_numBomb = 0;
				S_SetProc(S_ProcIdle);
			}
		}

		private void S_ProcBlow()
		{
			if (!BtlEnm_ProcBlow(6))
			{
				BtlEnm013UGEff_AddNum(-_numBomb);
				_numBomb = 0;
				S_SetProc(S_ProcIdle);
			}
		}

		private void S_ProcCatch()
		{
			if (!BtlEnm_ProcCatch(6))
			{
				BtlEnm013UGEff_AddNum(-_numBomb);
				_numBomb = 0;
				S_SetProc(S_ProcRelease);
			}
		}

		private void S_ProcRelease()
		{
			if (!BtlEnm_ProcRelease(6))
			{
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// Unthrown bombs are returned before Kill; the Effects already alive decrement _effNum in
		/// their own effect_term.
		/// </summary>
		private void S_ProcDead()
		{
			if (!BtlEnm_ProcDead())
			{
				BtlEnm013UGEff_AddNum(-_numBomb);
				Kill();
			}
		}

		private void S_ProcSpecial()
		{
			if (!BtlEnm_ProcSpecial(0, 6))
			{
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// The animation table is set before the first animation, so ids resolve to this version's
		/// names.
		/// </summary>
		private void S_FuncInit()
		{
			BtlEnm_Init();
			BtlAnm_SetTable(GetAnimTable(), ENM013_ANM_ID_MAX);
			BtlAnm_SetAnm(ENM013_ANM_ID_IDLE0, 0);
			BtlEnm_Flip2Ply();
			BtlEnm013UGEff_InitNum();
			S_SetProc(S_ProcAppear);
			if (mVersion == 5)
			{
				BtlMgr_SetBossBattle();
				BtlEnm_EntryGaugeBS();
			}
		}

		/// <summary>
		/// A pending request from the On* handlers replaces the current step; StateDead also puts
		/// collision to sleep first.
		/// </summary>
		private void S_FuncMain()
		{
			if (mVersion == 5)
			{
				BtlMgr_GetBossBattleHP();
			}
			if (mNextState != string.Empty)
			{
				mState = mNextState;
				switch (mState)
				{
				case StateDamage:
					S_SetProc(S_ProcDamage);
					break;
				case StateBlow:
					S_SetProc(S_ProcBlow);
					break;
				case StateCatch:
					S_SetProc(S_ProcCatch);
					break;
				case StateThrow:
					S_SetProc(S_ProcRelease);
					break;
				case StateDead:
					BtlCol_Sleep(true);
					S_SetProc(S_ProcDead);
					break;
				case StateSpecial:
					S_SetProc(S_ProcSpecial);
					break;
				}
				mNextState = string.Empty;
			}
			// Clears the flag bit that is set when a throw begins.
			BtlObj_ResFlag(1073741824u);
			BtlEnm_Main();
			// _cntPrk counts down here whatever step is running.
			if (_cntPrk > 0f)
			{
				_cntPrk -= GetDeltaTime;
			}
		}

		private void S_FuncDraw()
		{
			BtlEnm_Draw();
		}

		private void S_FuncTerm()
		{
		}

		/// <summary>
		/// The counter is shared between the monster and its Effect fibers, and effect_term
		/// decrements it directly.
		/// </summary>
		private void BtlEnm013UGEff_AddNum(int num)
		{
			_effNum += num;
		}

		private void BtlEnm013UGEff_InitNum()
		{
			_effNum = 0;
		}

		private bool BtlEnm013UGEff_CheckNum()
		{
			return _effNum == 0;
		}

		/// <summary>
		/// Effect copies the struct, so _effBomb can be cleared for the next bomb straight away.
		/// </summary>
		private void BtlEnm013_UG_Eff()
		{
			new Effect(this, _effBomb);
		}

		/// <summary>
		/// Called by an Effect when it explodes; the Bomb fiber places the damage at pos.
		/// </summary>
		private void Enm013_EntryBomb(int ver, int verParent, UnityEngine.Vector3 pos)
		{
			ARG_EffBomb arg;
			arg.ver = ver;
			arg.verParent = verParent;
			arg.pos = pos;
			new Bomb(this, arg);
		}

		private struct ARG_EffBomb
		{
			public int ver;

			public int verParent;

			public UnityEngine.Vector3 pos;
		}

		/// <summary>
		/// Plan for one bomb: start and target position, size, owning version, whether to track the
		/// player, and extra hang time.
		/// </summary>
		private struct BTLENM013_EFFBOMB
		{
			public UnityEngine.Vector3 startpos;

			public UnityEngine.Vector3 fallpos;

			public int verParent;

			public int ver;

			public bool plyFlg;

			public int fallWait;

			public void Clear()
			{
				startpos = UnityEngine.Vector3.zero;
				fallpos = UnityEngine.Vector3.zero;
				verParent = 0;
				ver = 0;
				plyFlg = false;
				fallWait = 0;
			}
		}

		/// <summary>
		/// Fiber for one thrown bomb, attached to the monster manager's fiber manager with main in
		/// slot 0 and draw in slot 2. It rises, hangs, falls, sticks, blinks in three phases and
		/// explodes, then spawns a Bomb and kills itself.
		/// </summary>
		private class Effect : Fiber
		{
			private const int BTLENM013UG_EFFBOMBSTEP_RISE = 0;

			private const int BTLENM013UG_EFFBOMBSTEP_STOP = 1;

			private const int BTLENM013UG_EFFBOMBSTEP_FALL = 2;

			private const int BTLENM013UG_EFFBOMBSTEP_STOP2 = 3;

			private const int BTLENM013UG_EFFBOMBSTEP_WAIT1 = 4;

			private const int BTLENM013UG_EFFBOMBSTEP_WAIT2 = 5;

			private const int BTLENM013UG_EFFBOMBSTEP_WAIT3 = 6;

			private const int BTLENM013UG_EFFBOMBSTEP_BOMB = 7;

			private ENM013 mEnemy;

			/// <summary>
			/// Private copy of the plan; fallpos is clipped in place when the fall starts.
			/// </summary>
			private BTLENM013_EFFBOMB _eff;

			private AnimSprite _anm;

			/// <summary>
			/// This bomb's own material, so the shader swaps for blinking change only this bomb.
			/// </summary>
			private UnityEngine.Material _mat;

			/// <summary>
			/// z is the height: it rises from the start height and is set to 0 when the bomb drops.
			/// </summary>
			private UnityEngine.Vector3 _pos;

			private float _cnt;

			private int _phase;

			public Effect(ENM013 monster, BTLENM013_EFFBOMB arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);
				mEnemy = monster;
				effect_init(arg);
				Next(0, effect_main);
				Next(2, effect_draw);
			}

			protected override void settle()
			{
				effect_term();
			}

			private void BtlAnm_SetAnm(int id, int eoa)
			{
				mEnemy.BtlAnm_SetAnm(_anm, mEnemy.GetAnimName(id), true);
			}

			private void S_ProcEffBomb()
			{
				switch (_phase)
				{
				case BTLENM013UG_EFFBOMBSTEP_RISE:
					_pos.z += BTLENM013_EFFBOMB_RISESPEED;
					if (_pos.z > BTLENM013_EFFBOMB_RISEMAX)
					{
						_phase = BTLENM013UG_EFFBOMBSTEP_STOP;
						// Hang time is 30 plus the plan's fallWait.
						_cnt = BTLENM013_EFFBOMB_STOPTIME + _eff.fallWait;
					}
					break;
				case BTLENM013UG_EFFBOMBSTEP_STOP:
					_cnt -= mEnemy.GetDeltaTime;
					if (_cnt < 0f)
					{
						_pos.z = 0f;
						// fallpos is clipped to the field. Tracking bombs instead take the
						// player's current position, which is not clipped.
						mEnemy.BtlFld_ClipPos(ref _eff.fallpos.x, ref _eff.fallpos.y, 0f, 0f);
						if (_eff.plyFlg)
						{
							_pos.x = mEnemy._ply_x;
							_pos.y = mEnemy._ply_y;
						}
						else
						{
							_pos.x = _eff.fallpos.x;
							_pos.y = _eff.fallpos.y;
						}
						BtlAnm_SetAnm(mEnemy.GetBtlEnm013Eff_anmId(_eff.ver), 1);
						mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_drop);
						switch (_eff.ver)
						{
						case 0:
							mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_targetS);
							break;
						case 1:
							mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_targetM);
							break;
						case 2:
							mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_targetL);
							break;
						}
						_phase = BTLENM013UG_EFFBOMBSTEP_FALL;
						_cnt = 0f;
					}
					break;
				// Once the falling animation ends, the bomb waits the per-version stick time.
				case BTLENM013UG_EFFBOMBSTEP_FALL:
					if (mEnemy.BtlAnm_IsEnd(_anm))
					{
						mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_stick);
						_phase = BTLENM013UG_EFFBOMBSTEP_STOP2;
						_cnt = mEnemy.BtlEnm013_GetEffBombWait(_eff.verParent);
					}
					break;
				case BTLENM013UG_EFFBOMBSTEP_STOP2:
					_cnt -= mEnemy.GetDeltaTime;
					if (_cnt < 0f)
					{
						_phase = BTLENM013UG_EFFBOMBSTEP_WAIT1;
						_cnt = BTLENM013_EFFBOMB_BLINKWAIT1;
					}
					break;
				case BTLENM013UG_EFFBOMBSTEP_WAIT1:
					_cnt -= mEnemy.GetDeltaTime;
					// _cnt starts at 60 and drops each frame, so (int)_cnt hits 50, 40, and so on
					// down to 0. At unit delta time the bomb flashes and beeps on those frames and
					// shows the default shader otherwise. A fractional delta can hold a multiple
					// of 10 for several frames or skip it.
					if ((int)_cnt % BTLENM013_EFFBOMB_BLINKCYCLE1 == 0)
					{
						mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_timer01);
						_mat.shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
					}
					else
					{
						_mat.shader = mEnemy.mDefaultShader;
					}
					if (_cnt < 0f)
					{
						_phase = BTLENM013UG_EFFBOMBSTEP_WAIT2;
						_cnt = BTLENM013_EFFBOMB_BLINKWAIT2;
					}
					break;
				case BTLENM013UG_EFFBOMBSTEP_WAIT2:
					_cnt -= mEnemy.GetDeltaTime;
					// Works like WAIT1 at twice the rate, over 45 frames.
					if ((int)_cnt % BTLENM013_EFFBOMB_BLINKCYCLE2 == 0)
					{
						mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_timer02);
						_mat.shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
					}
					else
					{
						_mat.shader = mEnemy.mDefaultShader;
					}
					if (_cnt < 0f)
					{
						_phase = BTLENM013UG_EFFBOMBSTEP_WAIT3;
						_cnt = BTLENM013_EFFBOMB_BLINKWAIT3;
					}
					break;
				case BTLENM013UG_EFFBOMBSTEP_WAIT3:
					_cnt -= mEnemy.GetDeltaTime;
					// The last 30 frames keep the flash shader on solid.
					_mat.shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
					if (_cnt < 0f)
					{
						_mat.shader = mEnemy.mDefaultShader;
						// The explosion uses the same size; Enm013_EntryBomb hands the damage to a
						// Bomb fiber at the landing spot before this fiber ends.
						BtlAnm_SetAnm(mEnemy.GetBtlEnm013EffBomb_anmId(_eff.ver), 1);
						switch (_eff.ver)
						{
						case 0:
							mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_expS);
							break;
						case 1:
							mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_expM);
							break;
						case 2:
							mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_013_bomb_expL);
							break;
						}
						mEnemy.Enm013_EntryBomb(_eff.ver, _eff.verParent, _pos);
						Kill();
					}
					break;
				}
			}

			private void effect_init(BTLENM013_EFFBOMB arg)
			{
				_pos = arg.startpos;
				_eff = arg;
				mEnemy.BtlAnm_Entry(ref _anm, mEnemy.GetPrefabName());
				// The plain falling id plus 2 is the matching _SHOT id, shown while the bomb
				// rises.
				BtlAnm_SetAnm(mEnemy.GetBtlEnm013Eff_anmId(_eff.ver) + 2, 1);
				SpriteMesh spriteMesh = (SpriteMesh)((SpriteRoot)_anm.Sprite).spriteMesh;
				// The copy replaces the sprite's material, so only this bomb sees the changes.
				_mat = new UnityEngine.Material(spriteMesh.material);
				_mat.CopyPropertiesFromMaterial(spriteMesh.material);
				spriteMesh.material = _mat;
			}

			private void effect_main()
			{
				// When effects are switched off the bomb is killed without exploding.
				if (mEnemy.BtlEnm_IsEffOff())
				{
					Kill();
				}
				else
				{
					S_ProcEffBomb();
				}
			}

			private void effect_draw()
			{
				mEnemy.BtlAnm_SetPos(_anm, _pos);
				mEnemy.BtlAnm_Draw(_anm);
			}

			/// <summary>
			/// Gives this bomb's reservation back to the owner's _effNum, then releases the sprite
			/// and the copied material.
			/// </summary>
			private void effect_term()
			{
				mEnemy._effNum--;
				mEnemy.BtlAnm_Leave(ref _anm);
				if (_mat != null)
				{
					_mat.mainTexture = null;
					_mat = null;
				}
			}
		}

		/// <summary>
		/// Fiber for one explosion. On each frame of its animation it places a core hitbox and, for
		/// medium and large bombs, a ring of tip hitboxes.
		/// </summary>
		private class Bomb : Fiber
		{
			private const int BTLENM013UG_EFFBOMBTIP_PTN_NUM = 3;

			private const int BTLENM013UG_EFFBOMBTIP_MID_NUM = 4;

			private const int BTLENM013UG_EFFBOMBTIP_LRG_NUM = 8;

			private const int BTLENM013UG_EFFBOMBTIP_PLAYSPEED = 5;

			private ENM013 mEnemy;

			private AnimSprite _anm;

			private UnityEngine.Vector3 _pos;

			private int _ver;

			private BattleObject.AttackParam _atk;

			/// <summary>
			/// Core damage ids by size; the tips use one id for every size.
			/// </summary>
			private int[] _S_BtlEnm013UG_BombDmgTbl = new int[3] { 121, 122, 123 };

			private int[] _S_BtlEnm013UG_BombTipDmgTbl = new int[3] { 124, 124, 124 };

			private int[] _S_EffBomb_AnmTbl = new int[3] { ENM013_ANM_ID_ATTACK0_E0_BOMB, ENM013_ANM_ID_ATTACK0_E1_BOMB, ENM013_ANM_ID_ATTACK0_E2_BOMB };

			/// <summary>
			/// Tip offsets scaled by 3, indexed [ring, tip], with four tips per ring for medium
			/// bombs and ring index 0 to 2 moving outward.
			/// </summary>
			private UnityEngine.Vector2[,] _S_EffBombTip_MidTbl = new UnityEngine.Vector2[3, 4]
			{
				{
					new UnityEngine.Vector2(-56f, 21f) * 3f,
					new UnityEngine.Vector2(56f, 21f) * 3f,
					new UnityEngine.Vector2(-56f, -21f) * 3f,
					new UnityEngine.Vector2(56f, -21f) * 3f
				},
				{
					new UnityEngine.Vector2(-96f, 33f) * 3f,
					new UnityEngine.Vector2(96f, 33f) * 3f,
					new UnityEngine.Vector2(-96f, -33f) * 3f,
					new UnityEngine.Vector2(96f, -33f) * 3f
				},
				{
					new UnityEngine.Vector2(-144f, 48f) * 3f,
					new UnityEngine.Vector2(144f, 48f) * 3f,
					new UnityEngine.Vector2(-144f, -48f) * 3f,
					new UnityEngine.Vector2(144f, -48f) * 3f
				}
			};

			/// <summary>
			/// The same layout for large bombs, with eight tips per ring.
			/// </summary>
			private UnityEngine.Vector2[,] _S_EffBombTip_LrgTbl = new UnityEngine.Vector2[3, 8]
			{
				{
					new UnityEngine.Vector2(-20f, 34f) * 3f,
					new UnityEngine.Vector2(-56f, -21f) * 3f,
					new UnityEngine.Vector2(-20f, 18f) * 3f,
					new UnityEngine.Vector2(-56f, 5f) * 3f,
					new UnityEngine.Vector2(20f, -34f) * 3f,
					new UnityEngine.Vector2(56f, -21f) * 3f,
					new UnityEngine.Vector2(20f, 34f) * 3f,
					new UnityEngine.Vector2(56f, 21f) * 3f
				},
				{
					new UnityEngine.Vector2(-38f, 58f) * 3f,
					new UnityEngine.Vector2(-96f, -33f) * 3f,
					new UnityEngine.Vector2(-38f, 42f) * 3f,
					new UnityEngine.Vector2(-96f, 17f) * 3f,
					new UnityEngine.Vector2(38f, -58f) * 3f,
					new UnityEngine.Vector2(-96f, -33f) * 3f,
					new UnityEngine.Vector2(38f, 58f) * 3f,
					new UnityEngine.Vector2(96f, 33f) * 3f
				},
				{
					new UnityEngine.Vector2(-60f, -88f) * 3f,
					new UnityEngine.Vector2(-144f, -48f) * 3f,
					new UnityEngine.Vector2(-60f, 88f) * 3f,
					new UnityEngine.Vector2(-144f, 48f) * 3f,
					new UnityEngine.Vector2(60f, -88f) * 3f,
					new UnityEngine.Vector2(144f, -48f) * 3f,
					new UnityEngine.Vector2(60f, 88f) * 3f,
					new UnityEngine.Vector2(144f, 48f) * 3f
				}
			};

			public Bomb(ENM013 monster, ARG_EffBomb arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);
				mEnemy = monster;
				bomb_init(arg);
				Next(0, bomb_main);
				Next(2, bomb_draw);
			}

			protected override void settle()
			{
				bomb_term();
			}

			private bool S_BtlEnmUGIsLive()
			{
				return mEnemy.BtlEnm_IsLiveId(-1);
			}

			private void bomb_init(ARG_EffBomb arg)
			{
				_pos = arg.pos;
				_ver = arg.ver;
				// AttackUp and AttackDown are taken from the owner when the Bomb is spawned.
				_atk = new BattleObject.AttackParam();
				_atk.AttackUp = mEnemy.BattleMonster.AttackUp;
				_atk.AttackDown = mEnemy.BattleMonster.AttackDown;
				mEnemy.BtlAnm_Entry(ref _anm, mEnemy.GetPrefabName());
				mEnemy.BtlAnm_SetAnm(_anm, mEnemy.GetAnimName(_S_EffBomb_AnmTbl[_ver]), 1, true);
			}

			private void bomb_main()
			{
				// The Bomb ends with its explosion animation, or at once when effects are off.
				if (mEnemy.BtlEnm_IsEffOff() || mEnemy.BtlAnm_IsEnd(_anm))
				{
					Kill();
					return;
				}
				mEnemy.BtlAnm_Main(_anm);
				// While the owner is not live the animation keeps playing, but no damage is
				// placed.
				if (!S_BtlEnmUGIsLive())
				{
					return;
				}
				int dmgId = _S_BtlEnm013UG_BombDmgTbl[_ver];
				// Each hitbox is set to twice its table size.
				_atk.ReSizeAttack = DamageParam.GetDamageParam((DamageParam.eDamageID)dmgId).Size * 2f;
				mEnemy.BtlDmg_LocateID((DamageParam.eDamageID)dmgId, _atk, _pos);
				// Every 5 animation frames the tips move out one ring. Frames 0 to 4 place none, 5
				// to 9 use ring index 0, 10 to 14 use index 1 and 15 to 19 use index 2, and from
				// frame 20 no tips are placed.
				int ring = mEnemy.BtlAnm_GetFrame(_anm) / BTLENM013UG_EFFBOMBTIP_PLAYSPEED;
				if (ring != 0)
				{
					ring--;
					if (ring < BTLENM013UG_EFFBOMBTIP_PTN_NUM)
					{
						UnityEngine.Vector3 pos;
						if (_ver == 1)
						{
							for (int i = 0; i < BTLENM013UG_EFFBOMBTIP_MID_NUM; i++)
							{
								pos.x = _pos.x + _S_EffBombTip_MidTbl[ring, i].x;
								pos.y = _pos.y + _S_EffBombTip_MidTbl[ring, i].y;
								pos.z = 0f;
								dmgId = _S_BtlEnm013UG_BombTipDmgTbl[_ver];
								_atk.ReSizeAttack = DamageParam.GetDamageParam((DamageParam.eDamageID)dmgId).Size * 2f;
								mEnemy.BtlDmg_LocateID((DamageParam.eDamageID)dmgId, _atk, pos);
							}
						}
						else if (_ver == 2)
						{
							for (int j = 0; j < BTLENM013UG_EFFBOMBTIP_LRG_NUM; j++)
							{
								pos.x = _pos.x + _S_EffBombTip_LrgTbl[ring, j].x;
								pos.y = _pos.y + _S_EffBombTip_LrgTbl[ring, j].y;
								pos.z = 0f;
								dmgId = _S_BtlEnm013UG_BombTipDmgTbl[_ver];
								_atk.ReSizeAttack = DamageParam.GetDamageParam((DamageParam.eDamageID)dmgId).Size * 2f;
								mEnemy.BtlDmg_LocateID((DamageParam.eDamageID)dmgId, _atk, pos);
							}
						}
					}
				}
			}

			private void bomb_draw()
			{
				mEnemy.BtlAnm_SetPos(_anm, _pos);
				mEnemy.BtlAnm_Draw(_anm);
			}

			private void bomb_term()
			{
				mEnemy.BtlAnm_Leave(ref _anm);
			}
		}

		/// <summary>
		/// These enum orders differ from the ENM013_ANM_ID values from position 9 on, so an enum
		/// ordinal cannot stand in for an animation id.
		/// </summary>
		private enum ENM013_prefab
		{
			ENM013_00_0,
			ENM013_00_1,
			ENM013_01_0,
			ENM013_02_0,
			ENM013_02_1,
			ENM013_02_2,
			ENM013_02_3,
			ENM013_02_4,
			ENM013_10_0,
			ENM013_10eff01_0,
			ENM013_10eff01_1,
			ENM013_10eff01_2,
			ENM013_10eff01_3,
			ENM013_11_0
		}

		private enum ENM013a_prefab
		{
			ENM013a_00_0,
			ENM013a_00_1,
			ENM013a_01_0,
			ENM013a_02_0,
			ENM013a_02_1,
			ENM013a_02_2,
			ENM013a_02_3,
			ENM013a_02_4,
			ENM013a_10_0,
			ENM013a_10eff01_0,
			ENM013a_10eff01_1,
			ENM013a_10eff01_2,
			ENM013a_10eff01_3,
			ENM013a_11_0
		}

		private enum ENM013b_prefab
		{
			ENM013b_00_0,
			ENM013b_00_1,
			ENM013b_01_0,
			ENM013b_02_0,
			ENM013b_02_1,
			ENM013b_02_2,
			ENM013b_02_3,
			ENM013b_02_4,
			ENM013b_10_0,
			ENM013b_10eff01_0,
			ENM013b_10eff01_1,
			ENM013b_10eff01_2,
			ENM013b_10eff01_3,
			ENM013b_10eff02_0,
			ENM013b_10eff02_1,
			ENM013b_10eff02_2,
			ENM013b_10eff02_3,
			ENM013b_11_0
		}

		private enum ENM013c_prefab
		{
			ENM013c_00_0,
			ENM013c_00_1,
			ENM013c_01_0,
			ENM013c_02_0,
			ENM013c_02_1,
			ENM013c_02_2,
			ENM013c_02_3,
			ENM013c_02_4,
			ENM013c_10_0,
			ENM013c_10eff01_0,
			ENM013c_10eff01_1,
			ENM013c_10eff01_2,
			ENM013c_10eff01_3,
			ENM013c_10eff02_0,
			ENM013c_10eff02_1,
			ENM013c_10eff02_2,
			ENM013c_10eff02_3,
			ENM013c_11_0
		}

		private enum ENM013d_prefab
		{
			ENM013d_00_0,
			ENM013d_00_1,
			ENM013d_01_0,
			ENM013d_02_0,
			ENM013d_02_1,
			ENM013d_02_2,
			ENM013d_02_3,
			ENM013d_02_4,
			ENM013d_10_0,
			ENM013d_10eff02_0,
			ENM013d_10eff02_1,
			ENM013d_10eff02_2,
			ENM013d_10eff02_3,
			ENM013d_11_0
		}

		private enum ENM013e_prefab
		{
			ENM013e_00_0,
			ENM013e_00_1,
			ENM013e_01_0,
			ENM013e_02_0,
			ENM013e_02_1,
			ENM013e_02_2,
			ENM013e_02_3,
			ENM013e_02_4,
			ENM013e_10_0,
			ENM013e_10eff01_0,
			ENM013e_10eff01_1,
			ENM013e_10eff01_2,
			ENM013e_10eff01_3,
			ENM013e_10eff02_0,
			ENM013e_10eff02_1,
			ENM013e_10eff02_2,
			ENM013e_10eff02_3,
			ENM013e_10eff03_0,
			ENM013e_10eff03_1,
			ENM013e_10eff03_2,
			ENM013e_10eff03_3,
			ENM013e_11_0
		}
	}
}
