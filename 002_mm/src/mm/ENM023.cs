/*
 * Drives a multi-form battle enemy through fiber pipelines. boot puts S_FuncMain on the main slot
 * and S_FuncDraw on the draw slot, and Enm023_SetProc swaps one state handler at a time into the
 * proc slot. The On* overrides only record a request in mNextState, which S_FuncMain applies on
 * its next run before it checks the fire and tail rules. _ptnTail selects rows of animation names
 * and transformation weights, and _changeID decides whether mSprite or a borrowed form sprite
 * _chgAnm is drawn. Effects, projectiles and the boss cutscene are nested Fiber classes that call
 * back into this monster, while fires and bubbles are separate monsters.
 */
using System;
using UnityEngine;

namespace mm
{
	public class ENM023 : Monster
	{
		// ---- constants ----
		
		const  int		PIPELINE_MAIN	=  0;
		const  int		PIPELINE_PROC	=  1;
		const  int		PIPELINE_DRAW	=  2;

		/// <summary>
		/// Ids within one row of an animation table. ENM023_GETANMID adds twelve per row, and every
		/// row of the three ENM023*_PrefabAnim tables holds twelve names in this order, so id 2
		/// repeats the name of id 1 and id 7 repeats the name of id 6.
		/// </summary>
		const  int		ENM023_ANM_ID_IDLE		=  0;
		const  int		ENM023_ANM_ID_IDLE2		=  1;
		const  int		ENM023_ANM_ID_IDLE2_dmy	=  2;
		const  int		ENM023_ANM_ID_DAMAGE	=  3;	// ダメージをくらう。
		const  int		ENM023_ANM_ID_DAMAGE_1	=  4;
		const  int		ENM023_ANM_ID_DAMAGE_2	=  5;
		const  int		ENM023_ANM_ID_HITBACK	=  6;
		const  int		ENM023_ANM_ID_HITBACK_dmmy = 7;
		const  int		ENM023_ANM_ID_CATCH0	=  8;
		const  int		ENM023_ANM_ID_CATCH1	=  9;
		const  int		ENM023_ANM_ID_ATKCHANGE	= 10;
		const  int		ENM023_ANM_ID_ATKFIRE	= 11;
		const  int		ENM023_ANM_ID_MAX		= 12;

		// ---- prefab list ----
		
		enum ENM023_prefab
		{
			ENM023_00_0,
			ENM023_00_1,
			ENM023_00_3_0,
			ENM023_00_3_1,
			ENM023_02_0,
			ENM023_02_1,
			ENM023_02_2,
			ENM023_02_3,
			ENM023_02_4,
			ENM023_02_5,
			ENM023_02_3_0,
			ENM023_02_3_1,
			ENM023_02_3_2,
			ENM023_02_3_3,
			ENM023_02_3_4,
			ENM023_02_3_5,
			ENM023_11_0,
			ENM023_11_1,
			ENM023_11_3_0,
			ENM023_11_3_1,
			ENM023_11eff_0,
			ENM023_11eff_1,
			ENM023_11eff_2,
			ENM023_11eff_3,
			ENM023_20_0,
			ENM023_21_0,
			ENM023_21_1,
			ENM023_22_0,
			ENM023_26_0,
			ENM023_26_1,
			ENM023_26_2,
		}
		
		/// <summary>
		/// Sequences of the ENM023a prefab. The version 1 entries of the kinoko, moyai and effect
		/// tables (35 to 37 and 30 to 34) are positions in this list.
		/// </summary>
		enum ENM023a_prefab
		{
			ENM023a_00_0,
			ENM023a_00_1,
			ENM023a_00_3_0,
			ENM023a_00_3_1,
			ENM023a_00_6_0,
			ENM023a_00_6_1,
			ENM023a_02_0,
			ENM023a_02_1,
			ENM023a_02_2,
			ENM023a_02_3,
			ENM023a_02_4,
			ENM023a_02_5,
			ENM023a_02_3_0,
			ENM023a_02_3_1,
			ENM023a_02_3_2,
			ENM023a_02_3_3,
			ENM023a_02_3_4,
			ENM023a_02_3_5,
			ENM023a_02_6_0,
			ENM023a_02_6_1,
			ENM023a_02_6_2,
			ENM023a_02_6_3,
			ENM023a_02_6_4,
			ENM023a_02_6_5,
			ENM023a_11_0,
			ENM023a_11_1,
			ENM023a_11_3_0,
			ENM023a_11_3_1,
			ENM023a_11_6_0,
			ENM023a_11_6_1,
			ENM023a_11eff_0,
			ENM023a_11eff_1,
			ENM023a_11eff_2,
			ENM023a_11eff_3,
			ENM023a_20_0,
			ENM023a_21_0,
			ENM023a_21_1,
			ENM023a_22_0,
			ENM023a_26_0,
			ENM023a_26_1,
			ENM023a_26_2,
		}
		
		/// <summary>
		/// Sequences of the ENM023b prefab. Row 2 of S_BtlEnm023Eff_AnmTbl (34 to 38) names its
		/// four 11eff entries and ENM023b_20_0.
		/// </summary>
		enum ENM023b_prefab
		{
			ENM023b_00_0,
			ENM023b_00_1,
			ENM023b_00_3_0,
			ENM023b_00_3_1,
			ENM023b_00_6_0,
			ENM023b_00_6_1,
			ENM023b_00_9_0,
			ENM023b_00_9_1,
			ENM023b_02_0,
			ENM023b_02_1,
			ENM023b_02_2,
			ENM023b_02_3,
			ENM023b_02_4,
			ENM023b_02_5,
			ENM023b_02_3_0,
			ENM023b_02_3_1,
			ENM023b_02_3_2,
			ENM023b_02_3_3,
			ENM023b_02_3_4,
			ENM023b_02_3_5,
			ENM023b_02_6_0,
			ENM023b_02_6_1,
			ENM023b_02_6_2,
			ENM023b_02_6_3,
			ENM023b_02_6_4,
			ENM023b_02_6_5,
			ENM023b_11_0,
			ENM023b_11_1,
			ENM023b_11_3_0,
			ENM023b_11_3_1,
			ENM023b_11_6_0,
			ENM023b_11_6_1,
			ENM023b_11_9_0,
			ENM023b_11_9_1,
			ENM023b_11eff_0,
			ENM023b_11eff_1,
			ENM023b_11eff_2,
			ENM023b_11eff_3,
			ENM023b_20_0,
			ENM023b_26_0,
			ENM023b_26_1,
			ENM023b_26_2,
		}
		
		/// <summary>
		/// Sequence list of the ENM023b_eff1 prefab, the file returned by GetPrefabGasya and
		/// GetPrefabNeku. The GASYA and NEKU animation constants are positions in this list; for
		/// example, 4 is ENM023b_24a_0 and 8 is ENM023b_25_00_0.
		/// </summary>
		enum ENM023b_eff1_prefab
		{
			ENM023b_20_0,
			ENM023b_21_0,
			ENM023b_21_1,
			ENM023b_22_0,
			ENM023b_24a_0,
			ENM023b_24b_0,
			ENM023b_24b_1,
			ENM023b_24b_2,
			ENM023b_25_00_0,
			ENM023b_25_01_0,
			ENM023b_25_01_1,
			ENM023b_25_02_0,
			ENM023b_25_02_1,
			ENM023b_25_02_2,
			ENM023b_25_02_3,
			ENM023b_25_02E_0,
			ENM023b_25_02E_1,
			ENM023b_25_02E_2,
			ENM023b_25_02E_3,
			ENM023b_25_03_0,
			ENM023b_25_03_1,
			ENM023b_25_03_2,
			ENM023b_25_03E_0,
			ENM023b_25_03E_1,
			ENM023b_25_03E_2,
			ENM023b_25_04_0,
			ENM023b_25_04_1,
			ENM023b_25_04_2,
			ENM023b_25_04_3,
			ENM023b_25_04E_0,
			ENM023b_25_04E_1,
			ENM023b_25_04E_2,
			ENM023b_25_04E_3,
			ENM023b_25_05_0,
			ENM023b_25_05_1,
			ENM023b_25_05_2,
			ENM023b_25_05_3,
			ENM023b_25_05_4,
			ENM023b_25_05_5,
			ENM023b_25_05_6,
			ENM023b_25_05_7,
			ENM023b_25_05_8,
			ENM023b_25_05_9,
			ENM023b_25_05_10,
			ENM023b_25_05_11,
			ENM023b_25_06_0,
			ENM023b_25_06_1,
			ENM023b_25_06_2,
			ENM023b_25_06_3,
			ENM023b_25_06_4,
			ENM023b_25_06_5,
			ENM023b_25_06_6,
			ENM023b_25_06_7,
		}
		
		/// <summary>
		/// Sequence list of the ENM023b_eff2 prefab from GetPrefabBhmt. The ENM023_BHMT_ANM_ID
		/// constants 0 to 13 are positions in it, ending with the background sequence at 13.
		/// </summary>
		enum ENM023b_eff2_prefab
		{
			ENM023b_23eff01a_0,
			ENM023b_23eff01b_0,
			ENM023b_23eff01b_1,
			ENM023b_23eff01b_2,
			ENM023b_23eff01b_3,
			ENM023b_23eff01b_4,
			ENM023b_23eff01b_5,
			ENM023b_23eff01b_6,
			ENM023b_23eff02_0,
			ENM023b_23_mix_0,
			ENM023b_23_mix_1,
			ENM023b_23_mix_2,
			ENM023b_23_mix_3,
			ENM023b_23_bg,
		}
		
		/// <summary>
		/// Sequences of the ENM024b prefab that GetPrefabKangaru loads.
		/// ENM023_KANGARU1_ANM_ID_ATK_EFF (31) is the position of ENM024b_10eff_0.
		/// </summary>
		enum ENM024b_prefab
		{
			ENM024b_00_0,
			ENM024b_00_1,
			ENM024b_00_2,
			ENM024b_00_3,
			ENM024b_00_4,
			ENM024b_01_0,
			ENM024b_01_1,
			ENM024b_01_2,
			ENM024b_01_3,
			ENM024b_01_4,
			ENM024b_01_5,
			ENM024b_01_6,
			ENM024b_01_7,
			ENM024b_01_8,
			ENM024b_01_9,
			ENM024b_01_10,
			ENM024b_01_11,
			ENM024b_01_12,
			ENM024b_01_13,
			ENM024b_01_14,
			ENM024b_01_15,
			ENM024b_01_16,
			ENM024b_01_17,
			ENM024b_01_18,
			ENM024b_01_19,
			ENM024b_01_20,
			ENM024b_01_21,
			ENM024b_01_22,
			ENM024b_01_23,
			ENM024b_01_24,
			ENM024b_01_25,
			ENM024b_10eff_0,
			ENM024b_11eff_0,
			ENM024b_11eff_1,
			ENM024b_11eff_2,
			ENM024b_11eff_3,
		}
		
		/// <summary>
		/// Sequences of the ENM021 prefab from GetPrefabPengin. The PENGIN attack ids 11 to 13 are
		/// the positions of ENM021_10_0 to ENM021_10_2.
		/// </summary>
		enum ENM021_prefab
		{
			ENM021_00_0,
			ENM021_00_1,
			ENM021_00_2,
			ENM021_00_3,
			ENM021_00_4,
			ENM021_01_0,
			ENM021_02_0,
			ENM021_02_1,
			ENM021_02_2,
			ENM021_02_3,
			ENM021_02_4,
			ENM021_10_0,
			ENM021_10_1,
			ENM021_10_2,
			ENM021_11_0,
			ENM021_11_1,
			ENM021_11_2,
			ENM021_11_3,
		}
		
		/// <summary>
		/// Sequences of the ENM011a prefab from GetPrefabKarasu. ENM023_KARASU1_ANM_ID_IDLE_END
		/// (16) is the position of ENM011a_00_00, and effect id 4 is the position of
		/// ENM011a_00eff_0.
		/// </summary>
		enum ENM011a_prefab
		{
			ENM011a_00_0,
			ENM011a_00_1,
			ENM011a_00_2,
			ENM011a_00_3,
			ENM011a_00eff_0,
			ENM011a_01_0,
			ENM011a_02_0,
			ENM011a_02_1,
			ENM011a_02_2,
			ENM011a_02_3,
			ENM011a_02_4,
			ENM011a_10_0,
			ENM011a_10_1,
			ENM011a_10_2,
			ENM011a_11_0,
			ENM011a_11_1,
			ENM011a_00_00,
		}
		
		/// <summary>
		/// Sequences of the ENM012 prefab from GetPrefabItachi. The ITACHI ids 18 to 21 are the
		/// positions of ENM012_10_0 and its three 10eff entries.
		/// </summary>
		enum ENM012_prefab
		{
			ENM012_00_0,
			ENM012_00_1,
			ENM012_00_2,
			ENM012_00_3,
			ENM012_00_4,
			ENM012_00_5,
			ENM012_00_6,
			ENM012_00_7,
			ENM012_00_8,
			ENM012_00_9,
			ENM012_01_0,
			ENM012_01_1,
			ENM012_01_2,
			ENM012_02_0,
			ENM012_02_1,
			ENM012_02_2,
			ENM012_02_3,
			ENM012_02_4,
			ENM012_10_0,
			ENM012_10eff_0,
			ENM012_10eff_1,
			ENM012_10eff_2,
			ENM012_11_0,
			ENM012_11_1,
		}
		
		/// <summary>
		/// Sequences of the ENM019b prefab from GetPrefabKurage. The KURAGE attack ids 16 to 18 are
		/// the positions of ENM019b_12_0 to ENM019b_12_2.
		/// </summary>
		enum ENM019b_prefab
		{
			ENM019b_00_0,
			ENM019b_00_1,
			ENM019b_00_2,
			ENM019b_00_3,
			ENM019b_01_0,
			ENM019b_01_1,
			ENM019b_01_2,
			ENM019b_02_0,
			ENM019b_02_1,
			ENM019b_02_2,
			ENM019b_02_3,
			ENM019b_02_4,
			ENM019b_11_0,
			ENM019b_11eff_0,
			ENM019b_11eff_1,
			ENM019b_11eff_2,
			ENM019b_12_0,
			ENM019b_12_1,
			ENM019b_12_2,
			ENM019b_20_0,
			ENM019b_20_1,
		}
		
		/// <summary>
		/// Sequences of the ENM001 prefab from GetPrefabKaeru. The KAERU ids count from here: 17 is
		/// ENM001_00_0, 34 to 37 are the 11eff entries, and 38 to 41 are ENM001_11_0 to
		/// ENM001_11_3.
		/// </summary>
		enum ENM001_prefab
		{
			ENM001_01_Jump,
			ENM001_01_JumpEnd,
			ENM001_02_DamageStart,
			ENM001_02_DamageLoop,
			ENM001_02_DamageEnd,
			ENM001_03_Stun,
			ENM001_04_AttackJump,
			ENM001_04_AttackLand,
			ENM001_04_AttackKick,
			ENM001_04_Spin,
			ENM001_04_AttackStart,
			ENM001_04_AttackKickStart,
			ENM001_04_AttackEndFail,
			ENM001_04_AttackEnd,
			ENM001_00_Idle,
			ENM001_02_Lifted,
			ENM001_02_LiftedEnd,
			ENM001_00_0,
			ENM001_01_0,
			ENM001_01_1,
			ENM001_02_0,
			ENM001_02_1,
			ENM001_02_2,
			ENM001_02_3,
			ENM001_02_4,
			ENM001_03_0,
			ENM001_10_0,
			ENM001_10_1,
			ENM001_10_2,
			ENM001_10_3,
			ENM001_10_4,
			ENM001_10_5,
			ENM001_10_6,
			ENM001_10_7,
			ENM001_11eff_0,
			ENM001_11eff_1,
			ENM001_11eff_2,
			ENM001_11eff_3,
			ENM001_11_0,
			ENM001_11_1,
			ENM001_11_2,
			ENM001_11_3,
			ENM001_11_4,
			ENM001_11_5,
			ENM001_11_6,
		}
		
		/// <summary>
		/// Sequences of the ENM002 prefab from GetPrefabOkami. OKAMI ids 17 and 18 are ENM002_11_0
		/// and ENM002_11_1, and ids 19 and 20 are the two 11eff entries.
		/// </summary>
		enum ENM002_prefab
		{
			ENM002_00_0,
			ENM002_00_1,
			ENM002_00_2,
			ENM002_00_3,
			ENM002_01_0,
			ENM002_02_0,
			ENM002_02_1,
			ENM002_02_2,
			ENM002_02_3,
			ENM002_02_4,
			ENM002_03_0,
			ENM002_10_0,
			ENM002_10_1,
			ENM002_10_2,
			ENM002_10_3,
			ENM002_10_4,
			ENM002_10_5,
			ENM002_11_0,
			ENM002_11_1,
			ENM002_11eff0_0,
			ENM002_11eff1_0,
		}

		/// <summary>
		/// Bits of Effect._flag. POSSET makes the effect draw at its spawn position; CHKDMG makes
		/// it end when BtlEnm_GetFlagReq reports true.
		/// </summary>
		const  int		ENM023EFF_FLAG_POSSET	=  1;
		const  int		ENM023EFF_FLAG_CHKDMG	=  2;
		/// <summary>
		/// Columns of S_BtlEnm023Eff_AnmTbl, read through GetAnmEff. Each dmy column repeats the
		/// value of the column before it.
		/// </summary>
		public const  int ENM023EFF_ANM_ID_ATTACK1_E_1		=  0;
		public const  int ENM023EFF_ANM_ID_ATTACK1_E_1dmy	=  1;
		public const  int ENM023EFF_ANM_ID_ATTACK1_E_2		=  2;
		public const  int ENM023EFF_ANM_ID_ATTACK1_E_2dmy	=  3;
		public const  int ENM023EFF_ANM_ID_ATTACK1_E_3		=  4;
		public const  int ENM023EFF_ANM_ID_ATTACK1_E_4		=  5;
		public const  int ENM023EFF_ANM_ID_ATTACK2_E		=  6;
		public const  int ENM023EFF_ANM_ID_ATKNUM			=  7;

		/// <summary>
		/// typePos values in ENM023EFFDATA. FOLLOW effects are drawn at the monster's current
		/// position every frame; SET effects stay at the position they were spawned with.
		/// </summary>
		const  int		ENM023EFF_FOLLOW		=  0;
		const  int		ENM023EFF_SET			=  1;

		/// <summary>
		/// Tail counts kept in _ptnTail. The row is _ptnTail / 3, so tails 1 and 2 use row 0, tails
		/// 3 to 5 use row 1, tails 6 to 8 use row 2, and tail 9 uses row 3. A tail of 9 also stops
		/// command selection, makes hit requests be ignored, and arms the Bahamut sequence.
		/// </summary>
		const  int		ENM023_TAIL_1		=  1;
		const  int		ENM023_TAIL_3		=  3;
		const  int		ENM023_TAIL_6		=  6;
		const  int		ENM023_TAIL_9		=  9;

		/// <summary>
		/// Values of mVersion, used as the first index of the per-version tables: prefab names,
		/// wisp counts, transformation weights, kinoko and moyai prefabs, and the effect animation
		/// table.
		/// </summary>
		const  int		ENM023_STD	=  0;
		const  int		ENM023_2	=  1;
		const  int		ENM023_BOSS	=  2;

		const  int		ENM023_VARNUM	=  3;
		
		/// <summary>
		/// Set from the Version parameter in OnStart. Every per-version array is indexed by it
		/// without a range check.
		/// </summary>
		int			mVersion;
		/// <summary>
		/// Prefab path per mVersion. The same path is used for the smoke effects and the Bahamut
		/// ring sprites.
		/// </summary>
		string[]	ENM023_PrefabName	=
		{
			"Prefabs/Enemy/ENM023",
			"Prefabs/Enemy/ENM023a",
			"Prefabs/Enemy/ENM023b",
		};

		// ---- animation list ----
		string[]	ENM023_PrefabAnim   =
		{
			// 0
			"ENM023_00_0","ENM023_00_1","ENM023_00_1",
			"ENM023_02_0","ENM023_02_1","ENM023_02_2","ENM023_02_3","ENM023_02_3","ENM023_02_4","ENM023_02_5",
			"ENM023_11_1","ENM023_11_0",
			
			// 1
			"ENM023_00_3_0","ENM023_00_3_1","ENM023_00_3_1",
			"ENM023_02_3_0","ENM023_02_3_1","ENM023_02_3_2","ENM023_02_3_3","ENM023_02_3_3","ENM023_02_3_4","ENM023_02_3_5",
			"ENM023_11_3_1","ENM023_11_3_0",
		};
		/// <summary>
		/// Twelve names per row, one row for each tail row the version can reach. ENM023, whose
		/// tails stop at 3, has two rows; this table has three for tails up to 6; the ENM023b table
		/// has four for tails up to 9.
		/// </summary>
		string[]	ENM023a_PrefabAnim   =
		{
			// 0
			"ENM023a_00_0","ENM023a_00_1","ENM023a_00_1",
			"ENM023a_02_0","ENM023a_02_1","ENM023a_02_2","ENM023a_02_3","ENM023a_02_3","ENM023a_02_4","ENM023a_02_5",
			"ENM023a_11_1","ENM023a_11_0",
			
			// 1
			"ENM023a_00_3_0","ENM023a_00_3_1","ENM023a_00_3_1",
			"ENM023a_02_3_0","ENM023a_02_3_1","ENM023a_02_3_2","ENM023a_02_3_3","ENM023a_02_3_3","ENM023a_02_3_4","ENM023a_02_3_5",
			"ENM023a_11_3_1","ENM023a_11_3_0",

			// 2
			"ENM023a_00_6_0","ENM023a_00_6_1","ENM023a_00_6_1",
			"ENM023a_02_6_0","ENM023a_02_6_1","ENM023a_02_6_2","ENM023a_02_6_3","ENM023a_02_6_3","ENM023a_02_6_4","ENM023a_02_6_5",
			"ENM023a_11_6_1","ENM023a_11_6_0",
		};
		/// <summary>
		/// Row 3 reuses the row 0 _02_ names for the damage and hit-back slots, and has its own _9_
		/// names only for idle and catch.
		/// </summary>
		string[]	ENM023b_PrefabAnim   =
		{
			// 0
			"ENM023b_00_0","ENM023b_00_1","ENM023b_00_1",
			"ENM023b_02_0","ENM023b_02_1","ENM023b_02_2","ENM023b_02_3","ENM023b_02_3","ENM023b_02_4","ENM023b_02_5",
			"ENM023b_11_1","ENM023b_11_0",
			
			// 1
			"ENM023b_00_3_0","ENM023b_00_3_1","ENM023b_00_3_1",
			"ENM023b_02_3_0","ENM023b_02_3_1","ENM023b_02_3_2","ENM023b_02_3_3","ENM023b_02_3_3","ENM023b_02_3_4","ENM023b_02_3_5",
			"ENM023b_11_3_1","ENM023b_11_3_0",

			// 2
			"ENM023b_00_6_0","ENM023b_00_6_1","ENM023b_00_6_1",
			"ENM023b_02_6_0","ENM023b_02_6_1","ENM023b_02_6_2","ENM023b_02_6_3","ENM023b_02_6_3","ENM023b_02_6_4","ENM023b_02_6_5",
			"ENM023b_11_6_1","ENM023b_11_6_0",

			// 3
			"ENM023b_00_9_0","ENM023b_00_9_1","ENM023b_00_9_1",
			"ENM023b_02_0","ENM023b_02_1","ENM023b_02_2","ENM023b_02_3","ENM023b_02_3","ENM023b_02_4","ENM023b_02_5",
			"ENM023b_11_9_1","ENM023b_11_9_0",
		};
		
		// ---- start animation offset ----
		BTLANM_OFFSET[]
		ENM023_02_0_Offset =
		{
			new BTLANM_OFFSET( 3,22f,0 ),
			new BTLANM_OFFSET(-1, 0,0 ),
		};
		
		/// <summary>
		/// Offset lists chosen in S_FuncDraw from _anmId while in the base form: DAMAGE uses the
		/// list above, DAMAGE_1 this one, DAMAGE_2 the next, and HITBACK the last. Each list ends
		/// with an entry whose first value is -1.
		/// </summary>
		BTLANM_OFFSET[]
		ENM023_02_1_Offset =
		{
			new BTLANM_OFFSET( 3,22f,0 ),
			new BTLANM_OFFSET(-1, 0,0 ),
		};
		
		BTLANM_OFFSET[]
		ENM023_02_2_Offset =
		{
			new BTLANM_OFFSET( 4,15f,3 ),
			new BTLANM_OFFSET(10, 0,0 ),
			new BTLANM_OFFSET(20, 0,0 ),
			new BTLANM_OFFSET(-1, 0,0 ),
		};
		
		BTLANM_OFFSET[]
		ENM023_02_3_Offset =
		{
			new BTLANM_OFFSET( 4,22f,0 ),
			new BTLANM_OFFSET(-1, 0,0 ),
		};

		// ---- chage animation ----
		Material	_chgMat;
		/// <summary>
		/// Sprite of the current borrowed form. Enm023_EntryChangeAnime loads it and
		/// Enm023_LeaveChangeAnime releases it, and _chgMat is the per-instance material copy given
		/// to its mesh. S_FuncDraw draws this sprite instead of mSprite whenever _changeID is not
		/// ENM023_CHANGE_KITUNE.
		/// </summary>
		AnimSprite	_chgAnm;
		/// <summary>
		/// Added to the form sprite's drawn position. It is reset to zero on every load and
		/// release, then raised in z by 174 for the Dokuro form and by 24 for the Kinoko form.
		/// </summary>
		Vector3		_chgOfs			=  Vector3.zero;
		
		// ---- instant ----
		float		_cnt;
		/// <summary>
		/// General counter shared by several attacks. Dokuro uses it as the pause after a heal, the
		/// wing attack as its duration, the Gingo rush as a hit count, and the Okami dash as a
		/// count of reversals.
		/// </summary>
		float		_limit;
		/// <summary>
		/// Step within the current state handler. Enm023_SetProc resets it and _cnt to zero, and
		/// handlers such as Enm023_ProcDead and the Gingo attacks treat _cnt == 0 as their first
		/// update.
		/// </summary>
		int			_phase;
		
		/// <summary>
		/// Handler now on the proc slot. Comparisons such as _pvProc == new Action( S_ProcCatch )
		/// work because C# delegate equality compares the target object and method, not the
		/// delegate instance.
		/// </summary>
		Action		_pvProc;
		/// <summary>
		/// Handler to resume after appearing, after damage, or after a special sequence. S_FuncInit
		/// sets it to S_ProcIdle.
		/// </summary>
		Action		_pvNextProc;
		/// <summary>
		/// Last result of BtlDmg_LocateID. The kick stops placing its hit once this is non-zero.
		/// </summary>
		int			_hit;
		/// <summary>
		/// Current tail count, kept between 1 and the version maximum by Enm023_CheckTail.
		/// </summary>
		int			_ptnTail;
		/// <summary>
		/// ENM023_CHANGE_KITUNE (-1) for the base form; otherwise one of the form ids, which select
		/// both the attack handler and the sprite drawn.
		/// </summary>
		int			_changeID;
		/// <summary>
		/// Form to switch to when the S_ProcChange timer runs out.
		/// </summary>
		int			_chgBuff;
		/// <summary>
		/// Bit set of ENM023_STATUS flags. Bits are raised from outside or by the Bahamut timer and
		/// consumed in S_FuncMain.
		/// </summary>
		int			_status;
		int			_timerDead;
		
		/// <summary>
		/// Set to plus or minus 105 when the kick starts its wind-up, and to zero when it leaps.
		/// </summary>
		float		_sdwOfsx;

		int			_changeVar;
		/// <summary>
		/// Hits taken in an unbroken run of damage states. The first hit of a run sets it to 0 and
		/// each later one adds 1, so the value 7 is reached on the eighth hit.
		/// </summary>
		int			_dmgNum;
		/// <summary>
		/// Vertical sway added at draw time. _ofadz is the phase in degrees and _ofz the resulting
		/// offset.
		/// </summary>
		float		_ofz;
		float		_ofadz;
		/// <summary>
		/// Angle in degrees: the sweep angle of the Kurage grab and the travel direction of the
		/// Gingo pierce.
		/// </summary>
		float		_angle;
		/// <summary>
		/// True while the Kurage grab holds the player. ProcAtk_Kurage_Cancel changes the player's
		/// flags only when it is set.
		/// </summary>
		bool		_isCatch;
		/// <summary>
		/// Per-update velocity of the move, kick, dash and torpedo attacks. The wing attack stores
		/// its target x in _ad.x instead.
		/// </summary>
		Vector3		_ad;
		int			_spAtk;
		/// <summary>
		/// Items absorbed in the current Dokuro attack. A heal is applied on every fifth.
		/// </summary>
		int			_absNum;
		/// <summary>
		/// Which Gingo attack runs, picked in Init_Kitune_Neku.
		/// </summary>
		int			_phase2;
		/// <summary>
		/// Time spent at nine tails with effects on. At 240 the GETBHMT bit is raised.
		/// </summary>
		float		_bhmtCnt;
		/// <summary>
		/// Suck hits dealt in the current grab. Only the first three set the player's pain frames.
		/// </summary>
		int			_SuckCnt;
		/// <summary>
		/// True from the start of the Bahamut sequence until its end step.
		/// </summary>
		public bool	_blStop;
		/// <summary>
		/// NEKU player sprite, loaded only for the boss version and kept inactive until the Bahamut
		/// cutscene shows it.
		/// </summary>
		AnimSprite	_bhmtNeku;
		/// <summary>
		/// When true, generic Effect fibers end on their next update. The kick, the rush and the
		/// ice pillar raise it, and every new effect spawn clears it.
		/// </summary>
		bool		_effect_leave_flag;
		/// <summary>
		/// Row-independent id of the last base-form animation set through Enm023_SetAnm. S_FuncDraw
		/// uses it to choose a draw offset.
		/// </summary>
		int			_anmId;
		/// <summary>
		/// Absorb items announced but not yet arrived in the Dokuro attack.
		/// </summary>
		int			_Absorb_num;
		/// <summary>
		/// Looping suction sound of the Dokuro attack. It is stopped and cleared when the attack
		/// closes or the form is broken.
		/// </summary>
		SoundObject	_SE_023_gasha_suikomi;

		/// <summary>
		/// Absorb helper for the Dokuro attack, created in OnStart and released in OnRelease.
		/// </summary>
		private PsychicsAbsorb PsychicsAbsorbTask { get; set; }
		
		// ---- init ----
		
		public ENM023( int paramId, float x, float y ) : base( paramId, x, y )
		{
		}
		
		public override void OnInitialize()
		{
			base.OnInitialize();
		}
		
		public override void OnRelease()
		{
			// PsychicsAbsorbTask is created in OnStart, so this release relies on OnStart having
			// run first.
			PsychicsAbsorbTask.ReleasePsychicsAbsorb();
			PsychicsAbsorbTask = null;
			
			base.OnRelease();
		}
		
		public override void OnStart()
		{
			// int.Parse throws on text that is not a number. The result indexes three-element
			// tables, so only 0, 1 and 2 are usable.
			mVersion = int.Parse( mParam[ Params.Member.Version] );
			SetVersion( mVersion );

			// GetPrefabName reads mVersion, so the version must be stored before the base start
			// runs.
			base.OnStart( GetPrefabName() );
			
			PsychicsAbsorbTask = new PsychicsAbsorb();

		}

		public override void OnDamage()
		{
			// Only the request is stored here. S_FuncMain applies it on its next run and then
			// clears mNextState; the four overrides below work the same way.
			mNextState	=  StateDamage;
			base.OnDamage();
			
		}


		public override void OnBlow()
		{
			mNextState	=  StateBlow;
			base.OnBlow();
		}
		
		public override void OnCatch()
		{
			mNextState	=  StateCatch;
			base.OnCatch();
		}
		
		public override void OnThrow()
		{
			mNextState	=  StateThrow;
			base.OnThrow();
		}
		
		public override void OnDead()
		{
			mNextState	=  StateDead;
			base.OnDead();
		}
		
		// ---- state boot ----
		
		protected override void boot()
		{
			// Any request left from before is dropped, so the first S_FuncMain run does not act on
			// it. S_FuncInit installs the appear handler on the proc slot before the main and draw
			// slots are filled.
			mNextState	=  string.Empty;
			S_FuncInit();
			
			Next( PIPELINE_MAIN, S_FuncMain );
			Next( PIPELINE_DRAW, S_FuncDraw );
		}
		
		// ---- state settle ----
		
		protected override void settle()
		{
			// Releases the cutscene and form sprites (the boss also reports the win), then removes
			// the monster from the UG world.
			S_FuncTerm();
			BattleMonster.RemoveMonster( BattleMonster.WORLD_ID.UG, this );
		}
		
		// ---- enemy prefab ----

		public string GetPrefabName()
		{
			// mVersion outside 0 to 2 would be out of range here.
			return	ENM023_PrefabName[ mVersion];
		}

		private string[] GetAnimTable()
		{
			// Version 0 uses the two-row ENM023 table, version 1 the three-row ENM023a table, and
			// any other value the four-row ENM023b table.
			if( mVersion == ENM023_STD)
			{
				return	ENM023_PrefabAnim;
			}
			else if(mVersion== ENM023_2)
			{
				return	ENM023a_PrefabAnim;
			}
			else
			{
				return	ENM023b_PrefabAnim;
			}
		}
		
		// ---- SP enemy animation table ----
		private string GetAnimName( int id )
		{
			// id is the flat index from ENM023_GETANMID: row times twelve plus the id within a
			// row.
			return GetAnimTable()[id];
		}

		
		// ---------------------------
		// ------- common -----------
		// -------------------------
		int ENM023_GETANMID( int id, int ptn )
		{
			// Flat index into the animation table: id + (ptn / 3) * 12 with integer division.
			// Example: DAMAGE (3) at tail 6 gives 3 + 2 * 12 = 27, the ENM023a_02_6_0 name in the
			// ENM023a table.
			return id + ( ptn / 3 ) * ENM023_ANM_ID_MAX;
		}
		
		// ---------------------------
		// ------ chage -------------
		// -------------------------
		const int		ENM023_CHANGE_KITUNE	= -1;
		/// <summary>
		/// Form ids. KITUNE (-1) is the base form, and ENM023_CHANGE_NUM ends each row of
		/// Enm023_ChgPtnTbl. BAHAMUT has no case in either dispatch switch below.
		/// </summary>
		const int		ENM023_CHANGE_ITACHI_KAMA= 0;
		const int		ENM023_CHANGE_KANGARU_KICK=1;
		const int		ENM023_CHANGE_KURAGE_GRAB=2;
		const int		ENM023_CHANGE_KAERU_BUBBLE=3;
		const int		ENM023_CHANGE_PENGIN_TORP=4;
		const int		ENM023_CHANGE_KARASU_WING=5;
		const int		ENM023_CHANGE_OKAMI_BODY=6;
		const int		ENM023_CHANGE_KINOKO=7;
		const int		ENM023_CHANGE_MOYAI=8;
		const int		ENM023_CHANGE_GINGO=9;
		const int		ENM023_CHANGE_DOKURO=10;
		const int		ENM023_CHANGE_BAHAMUT=11;
		const int		ENM023_CHANGE_NUM=12;
		
		private void Enm023_CallChangeData( int chgID )
		{
			// Loads the sprite of a form before it appears. Ids without a case, BAHAMUT and NUM,
			// load nothing, so _chgAnm stays released by the caller.
			switch( chgID )
			{
			case ENM023_CHANGE_ITACHI_KAMA:
				ProcAtk_Change_Itachi_Kama();
				break;
			case ENM023_CHANGE_KANGARU_KICK:
				ProcAtk_Change_Kangaru_Kick();
				break;
			case ENM023_CHANGE_KURAGE_GRAB:
				ProcAtk_Change_Kurage_Grab();
				break;
			case ENM023_CHANGE_KAERU_BUBBLE:
				ProcAtk_Change_Kaeru_Bubble();
				break;
			case ENM023_CHANGE_PENGIN_TORP:
				ProcAtk_Change_Pengin_Torp();
				break;
			case ENM023_CHANGE_KARASU_WING:
				ProcAtk_Change_Karasu_Wing();
				break;
			case ENM023_CHANGE_OKAMI_BODY:
				ProcAtk_Change_Okami_Body();
				break;
			case ENM023_CHANGE_KINOKO:
				ProcAtk_Change_Kitune_Kinoko();
				break;
			case ENM023_CHANGE_MOYAI:
				ProcAtk_Change_Kitune_Moyai();
				break;
			case ENM023_CHANGE_GINGO:
				ProcAtk_Change_Kitune_Neku();
				break;
			case ENM023_CHANGE_DOKURO:
				ProcAtk_Change_Kitune_Dokuro();
				break;
			default:
				break;
			}
		}
		
		private bool Enm023_CallChangeProc( int chgID )
		{
			// res starts true, so an id without a case reports the attack finished at once, and
			// S_ProcAtk_Change moves straight to S_ProcChange.
			bool	res	=  true;
			switch( chgID )
			{
			case ENM023_CHANGE_ITACHI_KAMA:
				res	=  ProcAtk_Itachi_Kama();
				break;
			case ENM023_CHANGE_KANGARU_KICK:
				res	=  ProcAtk_Kangaru_Kick();
				break;
			case ENM023_CHANGE_KURAGE_GRAB:
				res	=  ProcAtk_Kurage_Grab();
				break;
			case ENM023_CHANGE_KAERU_BUBBLE:
				res	=  ProcAtk_Kaeru_Bubble();
				break;
			case ENM023_CHANGE_PENGIN_TORP:
				res	=  ProcAtk_Pengin_Torp();
				break;
			case ENM023_CHANGE_KARASU_WING:
				res	=  ProcAtk_Karasu_Wing();
				break;
			case ENM023_CHANGE_OKAMI_BODY:
				res	=  ProcAtk_Okami_Body();
				break;
			case ENM023_CHANGE_KINOKO:
				res	=  ProcAtk_Kitune_Kinoko();
				break;
			case ENM023_CHANGE_MOYAI:
				res	=  ProcAtk_Kitune_Moyai();
				break;
			case ENM023_CHANGE_GINGO:
				res	=  ProcAtk_Kitune_Neku();
				break;
			case ENM023_CHANGE_DOKURO:
				res	=  ProcAtk_Kitune_Dokuro();
				break;
			}
			return	res;
		}
		
		/// <summary>
		/// One weighted entry: id is the form, and per is its share of a roll of Randi(100).
		/// </summary>
		struct ENM023CHANGEDATA
		{
			public int id;
			public int per;
			
			public ENM023CHANGEDATA( int in_id, int in_per )
			{
				id	=  in_id;
				per	=  in_per;
			}
		};
		
		/// <summary>
		/// Weights indexed [mVersion][tail row][entry]. Enm023_ChangeRandom subtracts each per from
		/// the roll in order until the roll falls below one, and each real row ends with a weight
		/// of 100 so any remaining roll is taken. Example, version 0 row 0: rolls 0 to 49 give
		/// KINOKO, 50 to 74 give PENGIN_TORP, and 75 and up give ITACHI_KAMA. The boss row for nine
		/// tails holds only the terminator, so no form is chosen there.
		/// </summary>
		private readonly ENM023CHANGEDATA[][][]	Enm023_ChgPtnTbl	=
		{	new[]{
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_KINOKO		, 50 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_PENGIN_TORP	, 25 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_ITACHI_KAMA	,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},	
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_KINOKO		, 10 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_MOYAI		, 40 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_PENGIN_TORP	, 25 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_ITACHI_KAMA	,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},},	
			
		new[]{
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_KINOKO		, 40 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KURAGE_GRAB	, 30 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KANGARU_KICK,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},	
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_KINOKO		, 20 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KURAGE_GRAB	, 40 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KANGARU_KICK,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},	
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_KINOKO		, 10 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_GINGO		, 40 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KURAGE_GRAB	, 25 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KANGARU_KICK,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},	
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_GINGO		, 70 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KURAGE_GRAB	, 15 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KANGARU_KICK,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},},	
			
		new[]{
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_KINOKO		, 70 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_OKAMI_BODY	, 15 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KARASU_WING	,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},	
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_KINOKO		, 25 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_MOYAI		, 25 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_OKAMI_BODY	, 25 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KARASU_WING	,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},	
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_KINOKO		, 15 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_MOYAI		, 10 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_OKAMI_BODY	, 25 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KARASU_WING	, 25 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KAERU_BUBBLE,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},	
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_MOYAI		, 10 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_GINGO		, 15 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_DOKURO		, 15 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_OKAMI_BODY	, 20 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KARASU_WING	, 20 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KAERU_BUBBLE,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},	
			new[]{
			new ENM023CHANGEDATA( ENM023_CHANGE_GINGO		, 40 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_DOKURO		, 40 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_KAERU_BUBBLE,100 ),
			new ENM023CHANGEDATA( ENM023_CHANGE_NUM			,  0 ),},	
			new[]{new ENM023CHANGEDATA( ENM023_CHANGE_NUM		,  0 ),},	},	};
		
		/// <summary>
		/// Maps a tail count to a row of Enm023_ChgPtnTbl: 1-2 gives 0, 3 gives 1, 4-5 gives 2, 6
		/// gives 3, 7-8 gives 4, and 9 or more gives 5. Because of their tail limits, version 0
		/// reaches only row 1 and version 1 only row 3, matching the row counts of the table.
		/// </summary>
		private int Enm023_GetChangePtnTailIndex( int ptnTail )
		{
			if( ptnTail >= ENM023_TAIL_9 )
			{
				return	5;
			}
			if( ptnTail >= 7 )
			{
				return	4;
			}
			if( ptnTail >= 6 )
			{
				return	3;
			}
			if( ptnTail >= 4 )
			{
				return	2;
			}
			if( ptnTail >= ENM023_TAIL_3 )
			{
				return	1;
			}
			return	0;
		}
		
		// ---------------------------
		// ------- tail, status ------
		// -------------------------
		
		private int Enm023_GetMaxTailNum( int ver )
		{
			// Unknown versions fall back to the standard limit of 3 tails.
			switch( ver )
			{
			case ENM023_STD:
				return	ENM023_MAXTAILNUM_STD;
			case ENM023_2:
				return	ENM023_MAXTAILNUM_A;
			case ENM023_BOSS:
				return	ENM023_MAXTAILNUM_B;
			default:
				break;
			}
			return	ENM023_MAXTAILNUM_STD;
		}
		
		//! ステータス内に指定ステータスが入っているかチェック
		public bool Enm023_CheckStatus( int st, int status )
		{
			// True when any bit of status is set in st.
			return	( st & status ) != 0;
		}

		//! ステータスに指定ステータスを追加
		public void Enm023_SetStatus( ref int st, int status )
		{
			// Adds the bits. st is passed by ref so the caller's field changes, as with the fire
			// monsters' _status.
			st	|=  status;
		}
		
		/// <summary>
		/// Raises GETFIRE from outside. S_BtlEnm_CheckFire clears it on the next main update and
		/// adds a tail.
		/// </summary>
		public void Enm023_SetStatus_GETFIRE()
		{
			Enm023_SetStatus( ref _status, ENM023_STATUS_GETFIRE );
		}
		
		//! ステータスから指定ステータスを削除
		public void Enm023_ResetStatus( ref int st, int status )
		{
			st	&=  ~status;
		}
		
		private void Enm023_CheckTail( ref int ptnTail, int ver )
		{
			// Keeps the tail count between 1 and the version maximum, so extra fire at the limit
			// changes nothing.
			int	fixed_ptnTail	=  Mathf.Clamp( ptnTail, ENM023_TAIL_1, Enm023_GetMaxTailNum( ver));
			ptnTail	=  fixed_ptnTail;
		}

		/// <summary>
		/// Tail level used to detect a change of animation row: 0 for 1-2 tails, 1 for 3-5, 2 for
		/// 6-8, and 3 for exactly 9.
		/// </summary>
		private int Enm023_AddTail_Sub( int ptnTail )
		{
			if( ptnTail == ENM023_TAIL_9)
			{
				return	3;
			}
			if( ptnTail >= ENM023_TAIL_6)
			{
				return	2;
			}
			if( ptnTail >= ENM023_TAIL_3)
			{
				return	1;
			}
			return	0;
		}
		
		/// <summary>
		/// Adds value tails, clamps the result, and reports whether the level changed. Example,
		/// version 0: 2 + 1 = 3 moves from level 0 to 1 and returns true, while 3 + 1 clamps back
		/// to 3 and returns false, so nothing reacts.
		/// </summary>
		private bool Enm023_AddTail( ref int ptnTail, int ver, int value )
		{
			int old_taillv	=  Enm023_AddTail_Sub( ptnTail);
			ptnTail	+=  value;
			Enm023_CheckTail( ref ptnTail, ver);
			int new_taillv	=  Enm023_AddTail_Sub( ptnTail);

			return	old_taillv != new_taillv;
		}

		private void Enm023_Change( int id )
		{
			// Sets the form id first, then either loads that form's sprite or, when returning to
			// the base form, releases the current one.
			_changeID	=  id;
			if( id != ENM023_CHANGE_KITUNE )
			{
				Enm023_GetChangeAnime();
			}
			else
			{
				Enm023_LeaveChangeAnime();
			}
		}
		
		/// <summary>
		/// Rolls a form only from the base form. From any other form it returns KITUNE, as it also
		/// does when the roll reaches the row terminator.
		/// </summary>
		private int Enm023_ChangeRandom()
		{
			int	id	=  ENM023_CHANGE_KITUNE;
			if( _changeID == ENM023_CHANGE_KITUNE )
			{
				int	target	=  Randi( 100);
				int	ptnTail	=  Enm023_GetChangePtnTailIndex( _ptnTail);
				int	loop	=  0;
				for(;;)
				{
					// The loop ends only at a terminator or a matching weight, so every row must
					// end with ENM023_CHANGE_NUM.
					int		tmpId	=  Enm023_ChgPtnTbl[mVersion][ptnTail][loop].id;
					int		tmpPer	=  Enm023_ChgPtnTbl[mVersion][ptnTail][loop].per;
					if( tmpId == ENM023_CHANGE_NUM )
					{
						return	ENM023_CHANGE_KITUNE;
					}
					if( target < tmpPer )
					{
						id	=  tmpId;
						break;
					}
					target	-=  tmpPer;
					++loop;
				}
			}
			return	id;
		}
		
		// ---------------------------
		// ------- effect ------------
		// -------------------------
		const int		ENM023EFF_FIRE			=  0;
		/// <summary>
		/// Effect ids handed to Enm023_SetEffectDetails. FIRE and WISP become ENM023Fire monsters,
		/// and bubble, kama, wing, ice, meteor and meteor tips have their own handlers. Every other
		/// id, SMOKE included, becomes a generic Effect fiber.
		/// </summary>
		const int		ENM023EFF_WISP			=  1;
		const int		ENM023EFF_SMOKE			=  2;
		const int		ENM023EFF_ITACHI_SMOKE		=  3;
		const int		ENM023EFF_KANGARU_KICK		=  4;
		const int		ENM023EFF_OKAMI_BODY		=  5;
		const int		ENM023EFF_OKAMI_BODY2		=  6;
		const int		ENM023EFF_ITACHI_KAMA		=  7;
		const int		ENM023EFF_KANI_BOOM		=  8;
		const int		ENM023EFF_YAM_BOMB_UG		=  9;
		const int		ENM023EFF_YAM_BOMB_RG		= 10;
		const int		ENM023EFF_MOGURA_BOMB		= 11;
		const int		ENM023EFF_KAERU_BUBBLE		= 12;
		const int		ENM023EFF_KARASU_WING		= 13;
		const int		ENM023EFF_NEKU_ATK1		= 14;
		const int		ENM023EFF_NEKU_ATK2_0		= 15;
		const int		ENM023EFF_NEKU_ATK2_1		= 16;
		const int		ENM023EFF_NEKU_ATK2_2		= 17;
		const int		ENM023EFF_NEKU_ATK3		= 18;
		const int		ENM023EFF_NEKU_ATK4_PSY_0	= 19;
		const int		ENM023EFF_NEKU_ATK4_PSY_1	= 20;
		const int		ENM023EFF_NEKU_ATK4_PSY		= 21;
		const int		ENM023EFF_NEKU_ATK4_PSY_3	= 22;
		const int		ENM023EFF_NEKU_ATK4_PSY_4	= 23;
		const int		ENM023EFF_NEKU_ATK4_PSY_5	= 24;
		const int		ENM023EFF_NEKU_ATK4_PSY_6	= 25;
		const int		ENM023EFF_NEKU_ATK5_ICE		= 26;
		const int		ENM023EFF_NEKU_ATK5_ICE_0	= 27;
		const int		ENM023EFF_NEKU_ATK5_ICE_1	= 28;
		const int		ENM023EFF_NEKU_ATK5_ICE_2	= 29;
		const int		ENM023EFF_NUM			= 30;

		const int		ENM023_MAX_FIRENUM		= 4;

		/// <summary>
		/// Highest tail count per version, returned by Enm023_GetMaxTailNum.
		/// </summary>
		const int		ENM023_MAXTAILNUM_STD	= ENM023_TAIL_3;
		const int		ENM023_MAXTAILNUM_A		= ENM023_TAIL_6;
		const int		ENM023_MAXTAILNUM_B		= ENM023_TAIL_9;

		/// <summary>
		/// Effect sprite ids per version row and ENM023EFF_ANM_ID column. Each value is a position
		/// in that version's prefab list; for example, row 1, column 6 gives 34, which is
		/// ENM023a_20_0.
		/// </summary>
		public int[,]	S_BtlEnm023Eff_AnmTbl	=
		{
		{   20,   20,   21,   21,   22,   23,    24},
		{   30,   30,   31,   31,   32,   33,    34},
		{   34,   34,   35,   35,   36,   37,    38},
		};
		
		/// <summary>
		/// Monster type ids used to count or test for live fire and wisp monsters.
		/// </summary>
		public const int	ENM023_FIRE_ID			=  12851;
		public const int	ENM023_WISP_ID			=  12853;

		/// <summary>
		/// Bits of _status. GETFIRE asks S_BtlEnm_CheckFire to add a tail; GETBHMT asks
		/// S_BtlEnm_CheckBahamut to start the Bahamut sequence.
		/// </summary>
		const int		ENM023_STATUS_GETFIRE	=  0x00000010;
		const int		ENM023_STATUS_GETBHMT	=  0x00000020;
		const int		ENM023_STATUS_BHMTEND	=  0x00000080;
		
		/// <summary>
		/// Tails added per fire picked up.
		/// </summary>
		public const int	ENM023_FIRE_VITALIZE	=  1;
		/// <summary>
		/// On a tail level change, a new fire is spawned only while _S_FireNum is below this.
		/// </summary>
		const int		ENM023_FIRE_MAXNUM		=  3;

		const int		ENM023_IDLESTEP_START	=  0;
		const int		ENM023_IDLESTEP_MAIN	=  1;

		const int		ENM023_MOVESTEP_START	=  0;
		const int		ENM023_MOVESTEP_MAIN	=  1;

		/// <summary>
		/// Builds a spawn record at an explicit position. buff -1 means no slot or angle is
		/// carried.
		/// </summary>
		private void Enm023_SetEffectEX( int changeID, int anm, Vector3 pos )
		{
			ENM023EFFECT	eff;
			eff.enm			=  this;
			eff.pos			=  pos;
			eff.anm			=  anm;
			eff.changeID	=  changeID;
			eff.buff		=  -1;
			Enm023_SetEffectDetails( eff );
		}

		private void Enm023_SetEffectDetails( ENM023EFFECT eff )
		{
			// Cleared on every spawn, because the generic Effect fibers end themselves while it is
			// true.
			_effect_leave_flag	=  false;
			if( eff.anm != ENM023EFF_FIRE && eff.anm != ENM023EFF_WISP )
			{
				switch( eff.anm )
				{
				case	ENM023EFF_KAERU_BUBBLE:
					Enm023_EffAtkBubble( eff );
					break;
				case	ENM023EFF_ITACHI_KAMA:
					Enm023_EffAtkKama( eff );
					break;
				case	ENM023EFF_KARASU_WING:
					Enm023_EffAtkKarasu( eff );
					break;
				case	ENM023EFF_NEKU_ATK5_ICE:
					Enm023_EffAtkIce( eff );
					break;
				case	ENM023EFF_NEKU_ATK4_PSY:
					Enm023_EffAtkMtr( eff );
					break;
				case	ENM023EFF_NEKU_ATK4_PSY_3:
				case	ENM023EFF_NEKU_ATK4_PSY_4:
				case	ENM023EFF_NEKU_ATK4_PSY_5:
				case	ENM023EFF_NEKU_ATK4_PSY_6:
					Enm023_EffAtkMtrTip( eff );
					break;
				default:
					Enm023_Eff( eff );
					break;
				}
			}
			else
			{
				// Both fire and wisp records become ENM023Fire monsters. The wisp path passes its
				// slot number in buff.
				Enm023_Fire( eff );
			}
		}

		private void Enm023_SetEffect( int changeID, int anm )
		{
			// Spawns at the monster's current position _obj.
			Enm023_SetEffectEX( changeID, anm, _obj );
		}

		private void Enm023_SetAnm( int id, int eoa )
		{
			// Applies to base-form animations only. While a form is shown, the call changes
			// nothing, not even _anmId.
			if( _changeID == ENM023_CHANGE_KITUNE )
			{
				int	anmId	=  ENM023_GETANMID( id, _ptnTail );
				BtlAnm_SetAnm( mSprite, GetAnimName( anmId ), eoa );
				_anmId	=  id;
			}
		}

		private void Enm023_SetProc( Action pvProc )
		{
			// Installs the handler on the proc slot, then resets the shared step and counter so
			// the new handler starts at step 0 with _cnt at 0.
			Next( PIPELINE_PROC, pvProc );
			BtlEnm_InitProc();
			_pvProc	=  pvProc;
			_phase	=  0;
			_cnt	=  0.0f;
		}

		private void Enm023_EntryChangeAnime()
		{
		}

		private void Enm023_EntryChangeAnime( string file, int seq )
		{
			// Loads the form prefab, starts sequence seq, and gives the mesh its own material copy
			// with the same properties. Later changes to _chgMat, such as the shader copied in
			// S_FuncDraw, therefore do not reach the prefab's material.
			BtlAnm_Entry( ref _chgAnm, file );
			BtlAnm_SetAnm( _chgAnm, seq, true );
			SpriteMesh	mesh	=  (SpriteMesh)((SpriteRoot)_chgAnm.Sprite).spriteMesh;
			_chgMat	=  new Material( mesh.material );
			_chgMat.CopyPropertiesFromMaterial( mesh.material );
			mesh.material	=  _chgMat;
			_chgOfs	=  Vector3.zero;
		}

		private void Enm023_LeaveChangeAnime()
		{
			// Releases the form sprite and drops the texture from the material copy. _chgMat is
			// null after a release, so repeated calls skip that part.
			BtlAnm_Leave( ref _chgAnm );
			if( _chgMat != null )
			{
				_chgMat.mainTexture	=  null;
				_chgMat	=  null;
			}
			_chgOfs	=  Vector3.zero;
		}

		private void Enm023_GetChangeAnime()
		{
			// The old form is released before the new one loads, so only one _chgAnm exists at a
			// time.
			Enm023_LeaveChangeAnime();
			Enm023_CallChangeData( _changeID );
		}

		private void Enm023_FuncInit( Action pvNextProc )
		{
			// Sets the base animation table with twelve entries per row and starts in the base
			// form with one tail. pvNextProc becomes the handler used after appearing.
			BtlEnm_Init();
			BtlAnm_SetTable( GetAnimTable(), ENM023_ANM_ID_MAX );
			_changeID	=  ENM023_CHANGE_KITUNE;
			_ptnTail	=  ENM023_TAIL_1;
			_pvNextProc	=  pvNextProc;
			Enm023_SetAnm( ENM023_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
			if( mVersion == ENM023_BOSS )
			{
				// The boss version switches the battle to boss mode with its gauge.
				BtlMgr_SetBossBattle();
				BtlEnm_EntryGaugeBS();
				BtlMgr_SetMode_Direct();
			}
		}

		private void Enm023_ProcAppear()
		{
			// Runs the shared appear routine until it returns false, then hands over to the stored
			// next handler.
			if( !BtlEnm_ProcAppear() )
			{
				Enm023_SetProc( _pvNextProc );
			}
		}

		private void Enm023_ProcDamage()
		{
			// Plays the damage sequence of the current tail row until the shared routine reports
			// it finished.
			if( !Hor_ProcDamage( ENM023_GETANMID( ENM023_ANM_ID_DAMAGE, _ptnTail )) )
			{
				Enm023_SetOfset_X( ref _sdwOfsx, 12 );
				Enm023_SetProc( _pvNextProc );
			}
		}

		private void Enm023_ProcDead()
		{
			// First update only: returns to the base form, places and faces the sprite, and puts
			// collision to sleep while dying.
			if( _cnt == 0.0f )
			{
				++_cnt;
				if( _changeID != ENM023_CHANGE_KITUNE )
				{
					_changeID	=  ENM023_CHANGE_KITUNE;
					Enm023_SetAnm( ENM023_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
				}
				BtlAnm_SetPos( mSprite, _obj );
				BtlAnm_SetFlipH( mSprite, Orient == Rigidbody.ORIENT.R );
				BtlCol_Sleep( true );
			}
			// Kills the monster once the shared death routine finishes.
			if( !Hor_ProcDead() )
			{
				Kill();
			}
		}

		// ---------------------------
		// ===== Normal Move ==========
		// -------------------------
		int		ENM023_IDLE_TIME
		{
			get	{  return	180 + Randi( ENM023_CHANGE_ENDTIME);  }
		}
				
		int		ENM023_MOVE_TIME
		{
			// Move duration: 120 plus Randi(120).
			get	{  return	120 + Randi( 120);  }
		}
		       
		float		ENM023_MOVE_SPDX
		{
			// Horizontal move speed: Randf( BTLENM_GVA, 1.25 ) times 36 / 12, that is, times 3.
			get	{  return	Randf( BTLENM_GVA, 1.25f) * ENM023_KICK_SPEED / 12;  }
		}

		float		ENM023_MOVE_SPDY
		{
			// Vertical move speed between -1.5 and 1.5: Randf( -0.5, 0.5 ) times 3.
			get	{  return	Randf( -0.50f, 0.5f) * ENM023_KICK_SPEED / 12;  }
		}

		//
		// ---- state proc ----
		
		private void S_ProcIdle()
		{
			// Step 0 clears attack flags, shows the idle loop and loads the wait from
			// BtlEnm_GetFrq. Step 1 counts the wait down and then picks the next command. At nine
			// tails the countdown is skipped, so the monster stays idle until the Bahamut check
			// moves it.
			switch( _phase )
			{
			case	ENM023_IDLESTEP_START:
				
				S_Enm023_InitFlg();
				Enm023_SetAnm( ENM023_ANM_ID_IDLE, (int)BTLANM_EOA.Loop);
				Enm023_SetOfset_X( ref _sdwOfsx, 12);
				++_phase;
				_cnt	=  BtlEnm_GetFrq();
				break;
			case	ENM023_IDLESTEP_MAIN:
				if( _ptnTail != ENM023_TAIL_9)
				{
					_cnt	-=  GetDeltaTime;
					if( _cnt < 0.0f )
					{
						S_CommandSelect();
					}
				}
				break;
			}
		}

		private void S_ProcMove()
		{
			// Step 0 picks a velocity toward the field centre and faces it. Step 1 applies it each
			// update until the timer runs out or the position had to be clipped.
			switch( _phase )
			{
			case	ENM023_MOVESTEP_START:
				Enm023_SetAnm( ENM023_ANM_ID_IDLE, (int)BTLANM_EOA.Loop);
				if( _obj_x < BtlFld_GetCenterX())
				{
					_ad.x	=  ENM023_MOVE_SPDX;
				}
				else
				{
					_ad.x	=  -ENM023_MOVE_SPDX;
				}
				_ad.y	=  ENM023_MOVE_SPDY;
				_ad.z	=  0;
				BtlEnm_SetFlipH(( _ad.x > 0 ));
				++_phase;
				_cnt	=  ENM023_MOVE_TIME;
				break;
			case	ENM023_MOVESTEP_MAIN:
				Vector2	pos	=  BattleMonster.ScreenPosition;
				// When the position was outside the field, the clipped position is kept and the
				// timer is zeroed, so the move ends on this update instead of pushing further out.
				bool	resetflg	=  BtlFld_ClipPos( ref pos.x, ref pos.y, BattleMonster.Thick, BattleMonster.Thick * 0.5f);
				if( resetflg == true )
				{
					_cnt	=  0.0f;
				}
				else
				{
					pos.x	+=  _ad.x;
					pos.y	+=  _ad.y;
				}
				BattleMonster.ScreenPosition	=  pos;
				_cnt	-=  GetDeltaTime;
				if( _cnt < 0.0f )
				{
					Enm023_SetProc( new Action( S_ProcIdle));
				}
				break;
			}
		}

		// ---------------------------
		// ===== Change ==============
		// -------------------------
		const int		ENM023_CHANGESTEP_START	=  0;
		const int		ENM023_CHANGESTEP_MAIN	=  1;
		const int		ENM023_CHANGESTEP_END	=  2;

		const int		ENM023_CHANGE_IDLETIME	=  26;
		const int		ENM023_CHANGE_ENDTIME	=  60;

		private void S_ProcChange()
		{
			// Runs in both directions. From the base form it rolls a new form into _chgBuff and
			// loads its sprite, then switches after 26 time units. From a form it sets _chgBuff to
			// KITUNE and switches back after 60 time units, or on the next update for DOKURO,
			// KINOKO and MOYAI. Step 2 then waits on _cnt and goes to S_ProcIdle or to the form's
			// attack.
			switch( _phase )
			{
			case	ENM023_CHANGESTEP_START:
				if( _changeID == ENM023_CHANGE_KITUNE)
				{
					_chgBuff	=  Enm023_ChangeRandom();
					Enm023_Change( _chgBuff);
					// Enm023_Change stored the rolled id. Restoring KITUNE here keeps mSprite
					// drawn, so the base change animation plays.
					_changeID	=  ENM023_CHANGE_KITUNE;
					Enm023_SetAnm( ENM023_ANM_ID_ATKCHANGE, (int)BTLANM_EOA.Warp);
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_023_change01);
					_cnt	=  ENM023_CHANGE_IDLETIME;
				}
				else
				{
					_chgBuff	=  ENM023_CHANGE_KITUNE;
					
					if(( _changeID == ENM023_CHANGE_DOKURO) || ( _changeID == ENM023_CHANGE_KINOKO) || ( _changeID == ENM023_CHANGE_MOYAI))
					{
						_cnt	=  0.0f;
					}
					else
					{
						Enm023_SetAnm( ENM023_ANM_ID_IDLE, (int)BTLANM_EOA.Loop);
						_cnt	=  ENM023_CHANGE_ENDTIME;
					}
				}
				++_phase;
				break;
			case	ENM023_CHANGESTEP_MAIN:
				_cnt	-=  GetDeltaTime;
				if( _cnt < 0.0f )
				{
					// The smoke is spawned with the old id, before _changeID takes the buffered
					// value.
					Enm023_SetEffect( _changeID, ENM023EFF_SMOKE);
					_changeID	=  _chgBuff;
					if( _changeID != ENM023_CHANGE_KITUNE)
					{
						BtlAnm_SetEff( _chgAnm, 0);
					}
					else if( BattleMonster.AilmentsStatus == BattleObject.eAilmentsType.Stun)
					{
						BattleMonster.ClearStatusAilments();
					}
					Enm023_SetAnm( ENM023_ANM_ID_IDLE, (int)BTLANM_EOA.Loop);
					BtlEnm_Flip2Ply();
					++_phase;
					_cnt	=  ENM023_CHANGE_ENDTIME;
					// Gravity is restored for every result and then overridden per form. Moyai,
					// kinoko, dokuro and the base form skip the end wait by setting _cnt to 0.
					BattleMonster.GravityCof	=  BTLENM_GVA;
					switch( _changeID )
					{
					case	ENM023_CHANGE_MOYAI:
						Init_Kitune_Moyai();
						BattleMonster.GravityCof	=  0.0f;
						_cnt	=  0.0f;
						break;
						
					case	ENM023_CHANGE_KARASU_WING:
						Init_Karasu_Wing();
						break;
						
					case	ENM023_CHANGE_KINOKO:
						_cnt	=  0.0f;
						break;
						
					case	ENM023_CHANGE_GINGO:
						Init_Kitune_Neku();
						break;
						
					case	ENM023_CHANGE_KURAGE_GRAB:
						break;
						
					case	ENM023_CHANGE_ITACHI_KAMA:
						break;

					case	ENM023_CHANGE_DOKURO:
						_cnt	=  0.0f;
						break;
						
					case	ENM023_CHANGE_KITUNE:
						// A base form left in the air, for example after the wing form's z of 240,
						// is dropped to the ground with a second puff of smoke.
						if( _obj_z > 0 )
						{
							_obj_z	=  0;
							Enm023_SetEffect( _changeID, ENM023EFF_SMOKE);
						}
						_cnt	=  0.0f;
						break;
					}
				}
				break;
			case	ENM023_CHANGESTEP_END:
				_cnt	-=  GetDeltaTime;
				if( _cnt < 0.0f )
				{
					if( _changeID == ENM023_CHANGE_KITUNE)
					{
						Enm023_SetProc( new Action( S_ProcIdle));
					}
					else
					{
						Enm023_SetProc( new Action( S_ProcAtk_Change));
					}
				}
				break;
			}
		}

		// ---------------------------
		// ===== Teleport =============
		// -------------------------
		const int		ENM023_TELEPORTSTEP_START	=  0;
		const int		ENM023_TELEPORTSTEP_END		=  1;

		const int		ENM023_TELEPORT_IDLETIME	=  28;

		const float		ENM023_TELEPORT_RANGE		=  128 * 3;

		bool ENM023_TELEPORT_WISPFRQ
		{
			// True whenever Randi(4) is not 0.
			get	{  return	!( Randi( 4) == 0 );  }
		}

		private void S_ProcTeleport()
		{
			// Step 0 only takes the monster out of targeting. Step 1 restores targeting, puffs
			// smoke, may send off one wisp, moves to a random point in the clip field, faces the
			// player and puffs smoke again before returning to idle.
			switch( _phase )
			{
			case	ENM023_TELEPORTSTEP_START:
				Hor_SetTargetOff( true);
				++_phase;
				_cnt	=  ENM023_TELEPORT_IDLETIME;
				break;
			case	ENM023_TELEPORTSTEP_END:
				Hor_SetTargetOff( false);

				Enm023_SetEffect( _changeID, ENM023EFF_SMOKE);
				Enm023_SetAnm( ENM023_ANM_ID_IDLE, (int)BTLANM_EOA.Loop);
				
				if( BtlEnm_IsLiveId( ENM023_WISP_ID))
				{
					if( ENM023_TELEPORT_WISPFRQ)
					{
						// Marks the first live slot in array order as sent, so at most one wisp is
						// sent per teleport.
						for( int i = 0; i < 4; ++i )
						{
							if( _aryWisp[i].isAlive )
							{
								_aryWisp[i].isAlive	=  false;
								_aryWisp[i].isSend	=  true;
								break;
							}
						}
					}
				}

				{
					BattleField.ClipMoveField	field	=  BattleField.GetBattleField.GetClipField();
					// y is drawn between the field top at the new x and the field bottom, so the
					// point lies inside the clip field.
					_obj_x	=  Randf( field.ClipLeft, field.ClipRight);
					_obj_y	=  Randf( field.ClipTop( _obj_x), field.ClipDown);
					_obj_z	=  0.0f;
					BtlEnm_Flip2Ply();
				}
				Enm023_SetEffect( _changeID, ENM023EFF_SMOKE);
				Enm023_SetProc( new Action( S_ProcIdle));
				break;
			}
		}

		// ---------------------------
		// ===== Soul ================
		// -------------------------
		float		ENM023_WISP_Z_DN
		{
			// Wisp heights: the low slots use 10 plus Randi(5), the high slots 50 plus Randi(30).
			get	{  return	10 + Randi( 5);  }
		}
		
		float		ENM023_WISP_Z_UP
		{
			get	{  return	50 + Randi( 30);  }
		}
		
		float		ENM023_WISP_X
		{
			// Horizontal distance from the field centre: 60 plus Randi(30).
			get	{  return	ENM023_CHANGE_ENDTIME + Randi( 30);  }
		}

		/// <summary>
		/// State of one of four wisp slots: pos is its spawn point, and isAlive and isSend are
		/// flags the teleport step reads and changes.
		/// </summary>
		public struct ENM023_WISP
		{
			public Vector3	pos;
			public bool		isAlive;
			public bool		isSend;
		};

		const int		ENM023_WISPSTEP_START	=  0;
		const int		ENM023_WISPSTEP_CALL	=  1;
		const int		ENM023_WISPSTEP_END		=  2;
		const int		ENM023_MAX_WISPNUM		=  4;

		/// <summary>
		/// Wisps summoned per call, indexed by mVersion: 1, 2 or 3.
		/// </summary>
		int[]			_Enm023_WispNumTbl	=
		{
			1, 2, 3,
		};
		public ENM023_WISP[]	_aryWisp	=  new ENM023_WISP[ENM023_MAX_WISPNUM];

		private void S_ProcWisp()
		{
			switch( _phase )
			{
			case	ENM023_WISPSTEP_START:
				// Only one set of wisps at a time: if any wisp monster is alive, the state ends
				// without summoning.
				if( BtlEnm_IsLiveId( ENM023_WISP_ID))
				{
					Enm023_SetProc( new Action( S_ProcIdle));
				}
				else
				{
					BtlEnm_Flip2Ply();
					Enm023_SetAnm( ENM023_ANM_ID_ATKFIRE, (int)BTLANM_EOA.Warp);
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_023_otakebi);
					++_phase;
				}
				break;
			case	ENM023_WISPSTEP_CALL:
				{
					int num		=  0;
					int	ptn		=  _Enm023_WispNumTbl[mVersion];
					// Slots are visited from a random start add, and the one slot matching facing
					// and height is skipped. Airborne facing right skips 0, airborne facing left
					// skips 1, grounded facing right skips 2, and grounded facing left skips 3.
					// Example: version 2 needs 3 wisps; with add 1 and skip 2, it fills slots 1, 3
					// and 0.
					int	add		=  Randi( ENM023_MAX_WISPNUM);
					int	pos;
					if( _obj_z > 0 )
					{
						pos	=  ( Orient == Rigidbody.ORIENT.R)? 0: 1;
					}
					else
					{
						pos	=  ( Orient == Rigidbody.ORIENT.R)? 2: 3;
					}
					while( ptn > 0 )
					{
						int		arynum	=  ( num + add)%ENM023_MAX_WISPNUM;
						float	pmx		=  BtlFld_GetCenterX();
						if( arynum == pos )
						{
							++num;
							continue;
						}
						// Height varies around the player's y by (25 - Randi(50)) * 3.
						_aryWisp[arynum].pos.y	=  _ply_y + ( 25 - Randi( 50)) * 3;
						// Slots 0 and 2 lie left of the field centre and 1 and 3 right of it; 0
						// and 1 are high, 2 and 3 low.
						if( arynum == 0 )
						{
							_aryWisp[arynum].pos.x	=  pmx - ENM023_WISP_X;
							_aryWisp[arynum].pos.z	=  ENM023_WISP_Z_UP;
						}
						else if( arynum == 1 )
						{
							_aryWisp[arynum].pos.x	=  pmx + ENM023_WISP_X;
							_aryWisp[arynum].pos.z	=  ENM023_WISP_Z_UP;
						}
						else if( arynum == 2 )
						{
							_aryWisp[arynum].pos.x	=  pmx - ENM023_WISP_X;
							_aryWisp[arynum].pos.z	=  ENM023_WISP_Z_DN;
						}
						else
						{
							_aryWisp[arynum].pos.x	=  pmx + ENM023_WISP_X;
							_aryWisp[arynum].pos.z	=  ENM023_WISP_Z_DN;
						}
						_aryWisp[arynum].isSend	=  false;
						ENM023EFFECT	eff;
						eff.enm	=  this;
						eff.anm	=  ENM023EFF_WISP;
						eff.pos	=  _aryWisp[arynum].pos;
						eff.changeID	=  _changeID;
						// The slot index travels in buff to the ENM023Fire monster created for
						// this wisp.
						eff.buff	=  arynum;
						Enm023_SetEffectDetails( eff);
						--ptn;
						++num;
					}
				}
				++_phase;
				break;
			case	ENM023_WISPSTEP_END:
				// Returns to idle only after the roar animation ends.
				if( BtlAnm_IsEnd())
				{
					Enm023_SetProc( new Action( S_ProcIdle));
				}
				break;
			}
		}

		// ---------------------------
		// ===== Fire ================
		// -------------------------
		const int		ENM023_FIRESTEP_START	=  0;
		const int		ENM023_FIRESTEP_MAIN	=  1;

		bool S_ProcAtkFire_Sub_CheckStatus()
		{
			// True when at least one live fire monster does not yet have bit 1 set in its _status.
			int	num		=  BtlEnm_GetEntryNumByType( ENM023_FIRE_ID);
			for( int i = 0; i < num; ++i )
			{
				BattleMonster	bmonster	=  BtlEnm_GetEntryByType( ENM023_FIRE_ID, i);
				ENM023Fire		enm023fire	=  (ENM023Fire)bmonster.Monster;
				if(( bmonster.MonsterId == (EMonster)ENM023_FIRE_ID) && ( Enm023_CheckStatus( enm023fire._status, 1) == false ))
				{
					return	true;
				}
			}
			return	false;
		}

		void S_ProcAtkFire_Sub_SetStatus()
		{
			// Sets bit 1 on every live fire monster, so S_ProcAtkFire_Sub_CheckStatus returns
			// false until new fire appears.
			int	num		=  BtlEnm_GetEntryNumByType( ENM023_FIRE_ID);
			for( int i = 0; i < num; ++i )
			{
				BattleMonster	bmonster	=  BtlEnm_GetEntryByType( ENM023_FIRE_ID, i);
				ENM023Fire		enm023fire	=  (ENM023Fire)bmonster.Monster;
				if( bmonster.MonsterId == (EMonster)ENM023_FIRE_ID)
				{
					Enm023_SetStatus( ref enm023fire._status, 1);
				}
			}
		}

		private void S_ProcAtk_Fire()
		{
			// Step 0 leaves at once when there is no unmarked fire. Otherwise the roar plays, and
			// when it ends every fire is marked.
			switch( _phase )
			{
			case	ENM023_FIRESTEP_START:
				if( !S_ProcAtkFire_Sub_CheckStatus())
				{
					Enm023_SetProc( new Action( S_ProcIdle));
				}
				else
				{
					Enm023_SetAnm( ENM023_ANM_ID_ATKFIRE, (int)BTLANM_EOA.Warp);
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_023_otakebi);
					++_phase;
				}
				break;
			case	ENM023_FIRESTEP_MAIN:
				if( BtlAnm_IsEnd())
				{
					S_ProcAtkFire_Sub_SetStatus();
					Enm023_SetProc( new Action( S_ProcIdle));
				}
				break;
			}
		}

		// ---------------------------
		// ===== Attack  =============
		// -------------------------
		private void S_ProcAtk_Change()
		{
			// Runs the current form's attack each update. When it returns true, S_ProcChange takes
			// the monster back to its base form.
			if( Enm023_CallChangeProc( _changeID))
			{
				Enm023_SetProc( new Action( S_ProcChange));
			}
		}
		
		// ====
		const int	ENM023_BHMTSTEP_START	=  0;
		const int	ENM023_BHMTSTEP_CHANGE	=  1;
		const int	ENM023_BHMTSTEP_WAIT	=  2;
		const int	ENM023_BHMTSTEP_MAIN	=  3;
		const int	ENM023_BHMTSTEP_END		=  4;
		
		/// <summary>
		/// Sway of the base form: the phase advances 2.109375 degrees per update and the offset is
		/// sin(phase) * 15, so one cycle takes about 171 updates. OFSVAL (30) is added at draw
		/// time.
		/// </summary>
		const float	ENM023_OFSSPEED		=  2.109375f;
		const float	ENM023_OFSVAL		=  30;
		const float	ENM023_OFSSWAY		=  15;
		
		private void S_BtlEnm_CheckBahamut()
		{
			// Runs only at nine tails and when not already in the Bahamut state.
			if( ( _ptnTail == ENM023_TAIL_9) && ( _pvProc != new Action( S_ProcAtk_Kitune_Bahamut)) )
			{
				// The timer runs only while effects are on. At 240 time units the request bit is
				// set.
				if( BtlEnm_IsEffOff() == false )
				{
					_bhmtCnt	+=  GetDeltaTime;
					if( _bhmtCnt >= 240 )
					{
						Enm023_SetStatus( ref _status, ENM023_STATUS_GETBHMT);
					}
				}
				if( Enm023_CheckStatus( _status, ENM023_STATUS_GETBHMT))
				{
					// Manager flag 131072u is tested and then set, so a second start is refused
					// until the end step clears it.
					if( BtlMgr_GetFlag( 131072u))
					{
						return;
					}
					BtlMgr_SetFlag( 131072u);
					Hor_SetTargetOff( true);
					Enm023_SetProc( new Action( S_ProcAtk_Kitune_Bahamut));
				}
			}
		}

		void S_BtlEnm_CheckFire()
		{
			// Consumes the pickup request even if the tail count does not change.
			if( Enm023_CheckStatus( _status, ENM023_STATUS_GETFIRE) == true )
			{
				Enm023_ResetStatus( ref _status, ENM023_STATUS_GETFIRE);
				
				if( BattleMonster.AilmentsStatus == BattleObject.eAilmentsType.Stun)
				{
					BattleMonster.ClearStatusAilments();
				}
				// Everything below runs only when the tail level changes, so fire at the tail
				// limit only clears stun.
				if( Enm023_AddTail( ref _ptnTail, mVersion, ENM023_FIRE_VITALIZE))
				{
					// A form is broken: its suction sound stops, and an airborne monster drops to
					// the ground with smoke.
					if( _changeID != ENM023_CHANGE_KITUNE)
					{
						if( _SE_023_gasha_suikomi != null )
						{
							_SE_023_gasha_suikomi.Stop();
							_SE_023_gasha_suikomi	=  null;
						}
						BattleMonster.DefenceUp	=  100;
						if( _obj_z > 0 )
						{
							_obj_z	=  0;
							Enm023_SetEffect( _changeID, ENM023EFF_SMOKE);
						}
					}
					S_Enm023_InitFlg();
					// A new fire appears at ground level under the monster while fewer than three
					// are counted.
					if( G_GetFireNum() < ENM023_FIRE_MAXNUM )
					{
						Vector3	pos	=  _obj;
						pos.z	=  0;
						Enm023_SetEffectEX( _changeID, ENM023EFF_FIRE, pos);
					}
					// Reaching nine tails starts the orbiting ring and restarts the Bahamut timer.
					if( _ptnTail == ENM023_TAIL_9)
					{
						Enm023_EffBHMT( );
						_bhmtCnt	=  0;
					}
					
					// A caught monster stays held, and only its animation is refreshed to the new
					// row.
					if( _pvProc == new Action( S_ProcCatch))
					{
						Enm023_SetAnm( ENM023_ANM_ID_CATCH0, (int)BTLANM_EOA.Loop);
						return;
					}
					
					// Otherwise the monster returns to its base form, faces the player and idles
					// with a puff of smoke.
					Enm023_Change( ENM023_CHANGE_KITUNE);
					
					Enm023_SetProc( new Action( S_ProcIdle));
					BtlEnm_Flip2Ply();
					Enm023_SetEffect( _changeID, ENM023EFF_SMOKE);
					Enm023_SetAnm( ENM023_ANM_ID_IDLE, (int)BTLANM_EOA.Loop);
				}
			}
		}

		private void S_ProcAtk_Kitune_Bahamut()
		{
			// Five steps. First, fade and set hit stop on the player. Then wait for the roar and
			// the fade, clear fires, ring and form, and reset the tails to 1. Next, start the
			// cutscene and wait for it to finish. Last, restore the screen, hit the player with
			// ENM023_UG_MGFLARE, clear the flags set here, and go idle.
			switch( _phase )
			{
			case	ENM023_BHMTSTEP_START:
				EasyFade_Set( 0, 16, 0.25f );
				BtlSnd_PlaySE_FixPan( SoundManager.eSELabel.SE_023_baha01_whiteout );
				Enm023_SetAnm( ENM023_ANM_ID_ATKFIRE, (int)BTLANM_EOA.Warp );
				BtlEnm_PlaySE( SoundManager.eSELabel.SE_023_otakebi );
				BtlMgr_SetFlag( 4096u );
				BtlMgr_SetFlag( 8192u );
				BtlMgr_SetFlag( 65536u );
				_blStop	=  true;
				BattlePlayer.GetBattlePlayer.SetHitStop( true );
				++_phase;
				break;
			case	ENM023_BHMTSTEP_CHANGE:
				if( BtlAnm_IsEnd() && EasyFade_IsEnd() )
				{
					Enm023_ResetStatus( ref _status, ENM023_STATUS_GETBHMT );
					// G_FireDelete( true ) zeroes _S_FireNum and raises _S_FireRelease.
					G_FireDelete( true );
					// Ends the orbit ring fiber on its next update.
					_EffBHMT_leave	=  true;
					Enm023_LeaveChangeAnime();
					BtlEnm_SetFlag( 1u );
					_ptnTail	=  ENM023_TAIL_1;
					++_phase;
				}
				break;
			case	ENM023_BHMTSTEP_WAIT:
				BtlMgr_SetFlag( 2u );
				// Enm023_CutBHMT sets _CutBHMT_IsBusy, and the cutscene clears it in its settle.
				Enm023_CutBHMT();
				++_phase;
				break;
			case	ENM023_BHMTSTEP_MAIN:
				if( !_CutBHMT_IsBusy )
				{
					++_phase;
				}
				break;
			case	ENM023_BHMTSTEP_END:
				// Lowers the fire release flag.
				G_FireDelete( false );
				EasyFade_Set( 0, 0, 0.5f );
				BtlEnm_ResFlag( 1u );
				BtlDmg_DirectPlyID( DamageParam.eDamageID.ENM023_UG_MGFLARE, _obj );
				Hor_SetTargetOff( false );
				Enm023_SetProc( new Action( S_ProcIdle ));
				BtlMgr_ResFlag( 131072u );
				BtlMgr_ResFlag( 65536u );
				BtlMgr_ResFlag( 2u );
				_blStop	=  false;
				BattlePlayer.GetBattlePlayer.SetHitStop( false );
				break;
			}
		}

		private void S_ProcCatch()
		{
			// The catch, release and blow handlers run the shared routines with animation ids of
			// the current tail row, and move on when those report false.
			if( !BtlEnm_ProcCatch( ENM023_GETANMID( ENM023_ANM_ID_CATCH0, _ptnTail )) )
			{
				Enm023_SetProc( new Action( S_ProcRelease ));
			}
		}

		private void S_ProcRelease()
		{
			if( !BtlEnm_ProcRelease( ENM023_GETANMID( ENM023_ANM_ID_CATCH0, _ptnTail )) )
			{
				Enm023_SetProc( new Action( S_ProcIdle ));
			}
		}

		private void S_ProcBlow()
		{
			if( !BtlEnm_ProcBlow2( ENM023_GETANMID( ENM023_ANM_ID_HITBACK, _ptnTail )) )
			{
				Enm023_SetProc( new Action( S_ProcIdle ));
			}
		}

		// ---------------------------
		// ===== Func ================
		// -------------------------
		private void S_FuncInit()
		{
			// S_ProcIdle is stored as the follow-up before the appear handler is installed, so
			// appearing ends in idle.
			Enm023_FuncInit( new Action( S_ProcIdle ));
			Enm023_SetProc( new Action( Enm023_ProcAppear ));
			G_InitFireNum();
			BtlEnm_Flip2Ply();
			_blStop	=  false;
			if( mVersion == ENM023_BOSS )
			{
				// Only the boss loads the NEKU sprite used by the Bahamut cutscene, and it stays
				// inactive until then.
				BtlAnm_Entry( ref _bhmtNeku, "Prefabs/Player/NEKU", 27 );
				BtlAnm_Active( _bhmtNeku, false );
			}
		}

		private void S_FuncMain()
		{
			if( mVersion == ENM023_BOSS )
			{
				BtlMgr_GetBossBattleHP();
			}
			// A pending state request is applied once, then cleared. At nine tails, damage, blow,
			// catch and throw requests are ignored.
			if( mNextState != string.Empty )
			{
				mState	=  mNextState;
				switch( mState )
				{
				case	StateDamage:
					S_Enm023_InitFlg();
					if( _ptnTail == ENM023_TAIL_9 )
					{
						break;
					}
					// The Kinoko form takes hits without changing: its damage sequence restarts
					// and a sound plays.
					if( _changeID == ENM023_CHANGE_KINOKO )
					{
						BtlAnm_SetAnm( _chgAnm, ENM023_KINOKO_ANM_ID_DMG, (int)BTLANM_EOA.Warp );
						BtlAnm_Reboot( _chgAnm );
						BtlEnm_PlaySE( SoundManager.eSELabel.SE_023_mushroom01 );
					}
					else
					{
						// Counts an unbroken run of damage; with any other current handler, a new
						// run starts at 0.
						if( _pvProc == new Action( Enm023_ProcDamage ))
						{
							_dmgNum++;
						}
						else
						{
							_dmgNum	=  0;
						}
						// Any other form is broken into the base form with smoke, and lowered to
						// the ground with a second puff if airborne.
						if( _changeID != ENM023_CHANGE_KITUNE )
						{
							if( _changeID == ENM023_CHANGE_KURAGE_GRAB )
							{
								BtlEnm_Flip2Ply();
							}
							if( _SE_023_gasha_suikomi != null )
							{
								_SE_023_gasha_suikomi.Stop();
								_SE_023_gasha_suikomi	=  null;
							}
							Enm023_SetEffect( _changeID, ENM023EFF_SMOKE );
							Enm023_Change( ENM023_CHANGE_KITUNE );
							if( _obj_z > 0 )
							{
								_obj_z	=  0;
								Enm023_SetEffect( _changeID, ENM023EFF_SMOKE );
							}
						}
						Enm023_SetProc( new Action( Enm023_ProcDamage ));
					}
					break;
				case	StateBlow:
					if( _ptnTail == ENM023_TAIL_9 )
					{
						break;
					}
					if( _changeID != ENM023_CHANGE_KITUNE )
					{
						if( _changeID == ENM023_CHANGE_KURAGE_GRAB )
						{
							BtlEnm_Flip2Ply();
						}
						Enm023_SetEffect( _changeID, ENM023EFF_SMOKE );
						Enm023_Change( ENM023_CHANGE_KITUNE );
					}
					Enm023_SetProc( new Action( S_ProcBlow ));
					S_Enm023_InitFlg();
					break;
				case	StateCatch:
					if( _ptnTail == ENM023_TAIL_9 )
					{
						break;
					}
					if( _changeID != ENM023_CHANGE_KITUNE )
					{
						Enm023_SetEffect( _changeID, ENM023EFF_SMOKE );
						Enm023_Change( ENM023_CHANGE_KITUNE );
					}
					Enm023_SetProc( new Action( S_ProcCatch ));
					S_Enm023_InitFlg();
					break;
				case	StateThrow:
					if( _ptnTail == ENM023_TAIL_9 )
					{
						break;
					}
					if( _changeID != ENM023_CHANGE_KITUNE )
					{
						Enm023_SetEffect( _changeID, ENM023EFF_SMOKE );
						Enm023_Change( ENM023_CHANGE_KITUNE );
					}
					Enm023_SetProc( new Action( S_ProcRelease ));
					S_Enm023_InitFlg();
					break;
				case	StateDead:
					BattleMonster.ClearStatusAilments();
					BtlObj_ResFlag( 4u );
					// A death request during the Bahamut state does not kill: object flag 8192u is
					// cleared and 1 HP is given back through BtlMgr_GainEnmHP.
					if( _pvProc == new Action( S_ProcAtk_Kitune_Bahamut ))
					{
						BtlObj_ResFlag( 8192u );
						BtlMgr_GainEnmHP( 1 );
					}
					else
					{
						// A caught monster is switched to release first.
						if( _pvProc == new Action( S_ProcCatch ))
						{
							Enm023_SetProc( new Action( S_ProcRelease ));
						}
						// The death handler starts only if object flag 8192u is set. Object flag
						// 4u is then raised, which also stops the Bahamut check below.
						if( BtlObj_GetFlag( 8192u ))
						{
							S_Enm023_InitFlg();
							BtlObj_SetFlag( 4u );
							Enm023_SetProc( new Action( Enm023_ProcDead ));
						}
					}
					break;
				case	StateSpecial:
					// Special requests break any form without smoke and run Enm023_ProcSpecial.
					if( _changeID != ENM023_CHANGE_KITUNE )
					{
						if( _changeID == ENM023_CHANGE_KURAGE_GRAB )
						{
							BtlEnm_Flip2Ply();
						}
						Enm023_LeaveChangeAnime();
						Enm023_Change( ENM023_CHANGE_KITUNE );
					}
					Enm023_SetProc( new Action( Enm023_ProcSpecial ));
					break;
				default:
					break;
				}
				mNextState	=  string.Empty;
			}
			// The fire check runs every update, after any state request.
			S_BtlEnm_CheckFire();
			if( !BtlObj_GetFlag( 4u ))
			{
				S_BtlEnm_CheckBahamut();
			}
			// At nine tails the monster is held at height offset 0, with gravity and inertia
			// cleared each update.
			if( _ptnTail == ENM023_TAIL_9 )
			{
				BattleMonster.ZOffset		=  0.0f;
				BattleMonster.Gravity		=  0.0f;
				BattleMonster.GravityCof	=  0.0f;
				BattleMonster.InertiaVector	=  Vector2.zero;
			}
			if( mVersion == ENM023_BOSS )
			{
				// Boss only: at the first update of a damage or blow handler, when not stunned, it
				// teleports when Randi(3) is 0, or always on the eighth hit in a row.
				if( _pvProc == new Action( Enm023_ProcDamage ))
				{
					if( BtlEnm_GetPhase() == 0 && BtlEnm_GetCnt() == 0.0f && BattleMonster.AilmentsStatus != BattleObject.eAilmentsType.Stun )
					{
						if( Randi( 3 ) == 0 || _dmgNum == 7 )
						{
							BtlObj_ResFlag( 2u );
							Enm023_SetOfset_X( ref _sdwOfsx, 12 );
							Enm023_SetProc( new Action( S_ProcTeleport ));
							if( BattleMonster.AilmentsStatus == BattleObject.eAilmentsType.Stun )
							{
								BattleMonster.ClearStatusAilments();
							}
						}
					}
				}
				else if( _pvProc == new Action( S_ProcBlow ) && BtlEnm_GetPhase() == 0 && BtlEnm_GetCnt() == 0.0f && BattleMonster.AilmentsStatus != BattleObject.eAilmentsType.Stun )
				{
					if( Randi( 3 ) == 0 || _dmgNum == 7 )
					{
						BtlObj_ResFlag( BTLOBJ_FLG_CTRL_BLOW );
						Enm023_SetOfset_X( ref _sdwOfsx, 12 );
						Enm023_SetProc( new Action( S_ProcTeleport ));
						if( BattleMonster.AilmentsStatus == BattleObject.eAilmentsType.Stun )
						{
							BattleMonster.ClearStatusAilments();
						}
					}
				}
			}
			// In the base form and not caught or released, the monster sways. Otherwise the phase
			// is set to 90 degrees, so the sway restarts from +15, and _ofz becomes -30, which
			// cancels the +30 added at draw time.
			if( _pvProc != new Action( S_ProcCatch ) && _pvProc != new Action( S_ProcRelease ) && _changeID == ENM023_CHANGE_KITUNE )
			{
				_ofadz	+=  ENM023_OFSSPEED;
				_ofz	=  Mathf.Sin( BtlMath_DegToRad( _ofadz )) * ENM023_OFSSWAY;
			}
			else
			{
				_ofadz	=  90.0f;
				_ofz	=  -ENM023_OFSVAL;
			}
			// Shared monster update, then the sprite update.
			BtlEnm_Main();
			BtlAnm_Main();
		}

		private void S_FuncDraw()
		{
			if( _changeID == ENM023_CHANGE_KITUNE && _pvProc == new Action( S_ProcBlow ))
			{
				Enm023_SetOfset_X( ref _sdwOfsx, 6 );
			}
			// The TOUCH flag lasts at most until this draw.
			if( BattleMonster.IsFlag( BattleObject.eFlag.TOUCH ))
			{
				BattleMonster.DeleteFlag( BattleObject.eFlag.TOUCH );
			}
			if( !BtlEnm_IsDispOff() )
			{
				AnimSprite	anm;
				Vector3		pos	=  _obj;
				Vector3		ofs	=  Vector3.zero;
				// Base form: hides the form sprite and offsets mSprite by the list matching
				// _anmId, if any.
				if( _changeID == ENM023_CHANGE_KITUNE )
				{
					BtlAnm_Hide( _chgAnm );
					anm	=  mSprite;
					switch( _anmId )
					{
					case	ENM023_ANM_ID_DAMAGE:
						ofs	=  BtlAnm_GetOffset( ENM023_02_0_Offset );
						break;
					case	ENM023_ANM_ID_DAMAGE_1:
						ofs	=  BtlAnm_GetOffset( ENM023_02_1_Offset );
						break;
					case	ENM023_ANM_ID_DAMAGE_2:
						ofs	=  BtlAnm_GetOffset( ENM023_02_2_Offset );
						break;
					case	ENM023_ANM_ID_HITBACK:
						ofs	=  BtlAnm_GetOffset( ENM023_02_3_Offset );
						break;
					}
				}
				else
				{
					// A form is shown, so mSprite is moved to z 1000 and the form sprite is drawn
					// with _chgOfs. With no form sprite loaded, nothing more is drawn this frame,
					// shadow included.
					mSprite.transform.position	=  new Vector3( 0, 0, 1000 );
					anm	=  _chgAnm;
					if( anm == null )
					{
						return;
					}
					BtlAnm_SetFlipH( _chgAnm, Orient == Rigidbody.ORIENT.R );
					pos	+=  _chgOfs;
				}
				BtlAnm_SetFlipH( anm, Orient == Rigidbody.ORIENT.R );
				// Sway plus 30 lifts the sprite by 15 to 45 while swaying, and by 0 while caught,
				// released or in a form.
				pos.z	+=  _ofz + ENM023_OFSVAL;
				BtlAnm_SetPos( anm, pos + ofs );
				BtlAnm_Draw( anm );
				if( _pvProc == new Action( Enm023_ProcDamage ))
				{
					Enm023_SetOfset_X( ref _sdwOfsx, 3 );
				}
				BattleMonster.ShowShadow();
			}
			else
			{
				BtlAnm_Hide( mSprite );
				BtlAnm_Hide( _chgAnm );
				BattleMonster.HideShadow();
			}
			// The material copy takes the monster material's shader every frame.
			if( _chgMat != null )
			{
				_chgMat.shader	=  mMaterial.shader;
			}
		}

		private void S_FuncTerm()
		{
			// Boss only: releases the NEKU sprite and calls BtlMgr_DirectWin.
			if( mVersion == ENM023_BOSS )
			{
				BtlAnm_Leave( ref _bhmtNeku );
				BtlMgr_DirectWin();
			}
			Enm023_LeaveChangeAnime();
		}
		
		// ---------------------------
		// ===== Special Attack ======
		// -------------------------
		void S_InitSpecial()
		{
			// Called on the first update of a special sequence and again when it ends, so both
			// ends leave the same cleared flags and no inertia.
			BtlEnm_ResFlag( 1u);
			BtlEnm_ResFlag( 16u);
			BtlAnm_SetEff( 0);
			
			BtlObj_ResFlag( 16u);
			BtlObj_ResFlag( 2147483648u);
			
			BattleMonster.InertiaVector	=  Vector2.zero;
			BattleMonster.AirRes		=  BTLENM_MA;
		}
		
		bool S_ProcSpecial( int idIdle, int idCatch )
		{
			// First update only. With valid ids, the base animation is chosen from the shared
			// noise state: the catch id for the catch state and the idle id otherwise. Forms pass
			// -1 and keep their sprite.
			if( _cnt == 0.0f )
			{
				++_cnt;
				if( idIdle != -1 && idCatch != -1 )
				{
					switch( SPBattleFeatSub.getInstance().GetSpclNoiseStat() )
					{
						case SPBattleFeatSub.BTLSPCL_NOISE_STAT.BTLSPL_NOISE_IDLE:
							BtlAnm_SetAnm( mSprite, GetAnimName( idIdle ), (int)BTLANM_EOA.Loop );
							break;
						case SPBattleFeatSub.BTLSPCL_NOISE_STAT.BTLSPL_NOISE_CATCH:
							BtlAnm_SetAnm( mSprite, GetAnimName( idCatch ), (int)BTLANM_EOA.Loop );
							break;
						default:
							BtlAnm_SetAnm( mSprite, GetAnimName( idIdle ), (int)BTLANM_EOA.Loop );
							break;
					}
				}
				S_InitSpecial();
			}
			// The sequence lasts while manager flag 2u is set. When it clears, the state is reset,
			// the monster faces the player, and false is returned.
			if( !BtlMgr_GetFlag( 2u ) )
			{
				S_InitSpecial();
				BtlEnm_Flip2Ply();
				return	false;
			}
			return	true;
		}
		
		private void Enm023_ProcSpecial()
		{
			// Height offset and gravity are cleared on every update of the special sequence.
			BattleMonster.ZOffset	=  0.0f;
			BattleMonster.Gravity	=  0.0f;
			BattleMonster.GravityCof	=  0.0f;
			
			int	idIdle;
			int idCatch;
			if( _changeID != ENM023_CHANGE_KITUNE )
			{
				idIdle	=  -1;
				idCatch	=  -1;
			}
			else
			{
				idIdle	=  ENM023_GETANMID( ENM023_ANM_ID_IDLE, _ptnTail);
				idCatch	=  ENM023_GETANMID( ENM023_ANM_ID_CATCH0, _ptnTail);
			}
			if( ! S_ProcSpecial( idIdle, idCatch)) 
			{
				// Then resumes the stored follow-up, S_ProcIdle.
				Enm023_SetProc( _pvNextProc);
			}
		}
		
		// ====
		struct HOR_SELECTCMD
		{
			/// <summary>
			/// One command: the handler to install and its weight out of Randi(100).
			/// </summary>
			public	Action	pvProc;
			public	int		est;
			
			public HOR_SELECTCMD( Action in_pvProc, int in_est )
			{
				pvProc	=  in_pvProc;
				est		=  in_est;
			}
		};

		//! 現在行うコマンドを確率に従い選択する。
		private Action Hor_SelectCmd( HOR_SELECTCMD[] cmd, int size )
		{
			// Subtracts weights in order until the roll falls below one. Example with weights 25,
			// 25, 25, 100: roll 60 leaves 35, then 10, so the third handler is chosen. Returns
			// null only when the weights run out first.
			int		r	=  Randi( 100 );
			for( int i = 0; i < size; ++i )
			{
				if( r < cmd[i].est )
				{
					return	cmd[i].pvProc;
				}
				r	-=  cmd[i].est;
			}
			return	null;
		}
		
		private void Enm023_SetOfset_X( ref float Sdw, int id )
		{
		}
 
		private void S_CommandSelect()
		{
			// With wisps alive, or at the version's tail limit, the soul summon is left out:
			// change, move and teleport get 25 each and fire gets the rest. Otherwise change,
			// move, teleport and soul get 20 each and fire gets the rest.
			if( BtlEnm_IsLiveId( ENM023_WISP_ID) || _ptnTail >= Enm023_GetMaxTailNum( mVersion))
			{
				HOR_SELECTCMD[]	cmd	=  new HOR_SELECTCMD[4]
				{
					new HOR_SELECTCMD( new Action( S_ProcChange)	, 25), // change
					new HOR_SELECTCMD( new Action( S_ProcMove)		, 25), // move
					new HOR_SELECTCMD( new Action( S_ProcTeleport)	, 25), // teleport
					new HOR_SELECTCMD( new Action( S_ProcAtk_Fire)	, 100),
				};
				
				Enm023_SetProc( Hor_SelectCmd( cmd, 4 ));
			}
			else
			{
				HOR_SELECTCMD[]	cmd	=  new HOR_SELECTCMD[5]
				{
					new HOR_SELECTCMD( new Action( S_ProcChange)	, 20), // change
					new HOR_SELECTCMD( new Action( S_ProcMove)		, 20), // move
					new HOR_SELECTCMD( new Action( S_ProcTeleport)	, 20), // teleport
					new HOR_SELECTCMD( new Action( S_ProcWisp)		, 20), // soul
					new HOR_SELECTCMD( new Action( S_ProcAtk_Fire)	, 100),
				};
				
				Enm023_SetProc( Hor_SelectCmd( cmd, 5 ));
			}
		}
		
		// ---------------------------
		// ===== CommonSub ============
		// -------------------------
		void S_Enm023_InitFlg()
		{
			// Shared reset before most state changes: clears monster flag 1u, restores targeting
			// and collision, removes any Dokuro absorb, and lets go of a grabbed player.
			BtlEnm_ResFlag( 1u);
			Hor_SetTargetOff( false);
			
			BtlCol_Sleep( false);
			Enm023_SetOfset_X( ref _sdwOfsx, 12);
			PsychicsAbsorbTask.RemoveAbsorb();
			ProcAtk_Kurage_Cancel();
		}
		
		// ---------------------------
		// ----- bmodel -------------
		// -------------------------
		const int		ENM023_BHMT_ANM_ID_DOME		=  0;
		/// <summary>
		/// Positions in the ENM023b_eff2 list used by the cutscene and the MegaFlare parts.
		/// </summary>
		const int		ENM023_BHMT_ANM_ID_BEAM1	=  1;
		const int		ENM023_BHMT_ANM_ID_BEAM2	=  2;
		const int		ENM023_BHMT_ANM_ID_FIRE2	=  3;
		const int		ENM023_BHMT_ANM_ID_FIRE3	=  4;
		const int		ENM023_BHMT_ANM_ID_DOME_EFF1= 5;
		const int		ENM023_BHMT_ANM_ID_DOME_EFF2= 6;
		const int		ENM023_BHMT_ANM_ID_DOME_EFF3= 7;
		const int		ENM023_BHMT_ANM_ID_FIRE1	=  8;
		const int		ENM023_BHMT_ANM_ID_PTN1	=  9;
		const int		ENM023_BHMT_ANM_ID_PTN2	= 10;
		const int		ENM023_BHMT_ANM_ID_PTN3	= 11;
		const int		ENM023_BHMT_ANM_ID_PTN4	= 12;
		const int		ENM023_BHMT_ANM_ID_BG	= 13;
		const int		ENM023_BHMT_ANM_ID_NUM	=  -1;

		private string GetPrefabBhmt()
		{
			return	"Prefabs/Enemy/ENM023b_eff2";
		}
		
		private static Vector2 DSPositionToScreen( Vector2 pos )
		{
			// Maps a 256 by 192 coordinate to camera pixels. Each axis is scaled by the pixel size
			// over 256 or 192, capped at 4, then shifted by the draw rect's minimum. Example: 1280
			// pixels wide gives 5, capped to 4, so x 100 becomes 400 plus xMin. It is static, and
			// the BHMTDATA constructors call it.
			Rect	drawRect	=  BattleCamera.GetBattleCamera.CameraDrawRect;
			Rect	screenRect	=  BattleCamera.GetBattleCamera.GetCamera().pixelRect;
			
			Vector2	zoom;
			zoom.x	=  screenRect.width / 256.0f;
			zoom.y	=  screenRect.height / 192.0f;
			if( zoom.x > 4 )
			{
				zoom.x	=  4;
			}
			if( zoom.y > 4 )
			{
				zoom.y	=  4;
			}
			pos.x	*=  zoom.x;
			pos.y	*=  zoom.y;
			
			pos.x	+=  drawRect.xMin;
			pos.y	+=  drawRect.yMin;
			
			return	pos;
		}
		
		private Vector2 DSPositionToScreen( float x, float y )
		{
			return	DSPositionToScreen( new Vector2( x, y ));
		}
		
		class EffBHMT : Fiber
		{
			/// <summary>
			/// Nine sprites orbit the monster on an ellipse of 120 by 60, and the orbit speeds up
			/// for 180 time units.
			/// </summary>
			const int		ENM023_BHMTEFF_NUM		= 9;
			const float		ENM023_BHMTEFF_ADDSPD	= 0.087890625f;
			const float		ENM023_BHMTEFF_RADIUS	=120.0f;
			const int		ENM023_BHMTEFF_TIME		=  180;

			ENM023				mEnemy;
			float				_angle;
			float				_speed;
			float				_cnt;
			AnimSprite[]		_anm	=  new AnimSprite[ENM023_BHMTEFF_NUM];
			
			public EffBHMT( ENM023 enemy)
			{
				// Attaches to the fiber manager and uses the same pipeline slots as the monster.
				MonsterManager.Instance.FiberManager.Attach( this);
				mEnemy	=  enemy;
				effbhmt_init();
				Next( ENM023.PIPELINE_MAIN	, effbhmt_main);
				Next( ENM023.PIPELINE_DRAW	, effbhmt_draw);
			}

			protected override void settle()
			{
				effbhmt_term();
			}
			
			void effbhmt_init()
			{
				// All nine sprites use the version's first effect column, ATTACK1_E_1.
				for( int i = 0; i < ENM023_BHMTEFF_NUM; ++i )
				{
					mEnemy.BtlAnm_Entry( ref _anm[i], mEnemy.GetPrefabName()	);
					mEnemy.BtlAnm_SetAnm( _anm[i], mEnemy.GetAnmEff( ENM023EFF_ANM_ID_ATTACK1_E_1), (int)BTLANM_EOA.Loop );
				}
				mEnemy.BtlSnd_PlaySE_FixPan( SoundManager.eSELabel.SE_023_jitodama_roll);
			}
			
			void effbhmt_main()
			{
				// Ends when no live monster of type 62 remains, or when the Bahamut state raises
				// _EffBHMT_leave.
				if( !mEnemy.BtlEnm_IsLiveId( 62) || mEnemy._EffBHMT_leave)
				{
					Kill();
					return;
				}
				// Frozen during special sequences. When effects are off, the angle still advances
				// but the speed stops growing.
				if( mEnemy.BtlMgr_IsSpecial() )
				{
					return;
				}
				_angle	+=  _speed;
				if( mEnemy.BtlEnm_IsEffOff())
				{
					return;
				}
				if( _cnt < ENM023_BHMTEFF_TIME)
				{
					// Speed grows linearly with time. Once 180 time units have passed it stays at
					// about 180 * 0.0879 = 15.8 degrees per update.
					_speed	=  _cnt  * ENM023_BHMTEFF_ADDSPD;
				}
				_cnt	+=  mEnemy.GetDeltaTime;
			}
			
			void effbhmt_draw()
			{
				Vector3	pos;
				// Sprites are 40 degrees apart, and the y radius is half the x radius.
				float	ofs	=  360.0f / ENM023_BHMTEFF_NUM;
				float	ang;
				for( int i = 0; i < ENM023_BHMTEFF_NUM; ++i )
				{
					ang	=  _angle + ofs * i;
					pos	=  mEnemy._obj;
					pos.x	+=  Mathf.Cos( mEnemy.BtlMath_DegToRad( ang))* ENM023_BHMTEFF_RADIUS;
					pos.y	+=  Mathf.Sin( mEnemy.BtlMath_DegToRad( ang))* ENM023_BHMTEFF_RADIUS / 2;
					mEnemy.BtlAnm_SetPos( _anm[i], pos );
					mEnemy.BtlAnm_Draw( _anm[i]);
				}
			}


			void effbhmt_term()
			{
				mEnemy.SndMgr_StopSE( SoundManager.eSELabel.SE_023_jitodama_roll);
				for( int i = 0; i < ENM023_BHMTEFF_NUM; ++i )
				{
					mEnemy.BtlAnm_Leave( ref _anm[i]);
				}
			}
			
		};
		// ---------------------------
		// ----- bhmt -------------
		// --------------------------
		private bool _EffBHMT_leave;
		private void Enm023_EffBHMT()
		{
			// The flag is cleared after construction; the constructor does not read it.
			new EffBHMT( this );

			_EffBHMT_leave	=  false;
		}
		
		class CutBHMT : Fiber
		{
			/// <summary>
			/// Cutscene fiber: walks S_BhmtData, moving the Bahamut sprite and running fade,
			/// effect, sound and flip commands while three background sprites scroll.
			/// </summary>
			const float	BHMTBG_SCRLSPD	= 24;
			const int	BHMT_POSPTN_NORMAL=  0;
			const int	BHMT_POSPTN_SETPOS=  1;
			const int	BHMT_SMOOTH1	=  0;
			const int	BHMT_SMOOTH2	=  1;
			const int	BHMT_SMOOTH3	=  2;
			const int	BHMT_NOTMOVE	=  3;
			const int	BHMT_ACTDATA_MOVE	=  0;
			const int	BHMT_ACTDATA_SCR	=  1;
			const int	BHMT_ACTDATA_EFF	=  2;
			const int	BHMT_ACTDATA_SND	=  3;
			const int	BHMT_ACTDATA_FLIP	=  4;
			const int	BHMT_ACTDATA_END	=  5;

			/// <summary>
			/// One script entry. act is the command: 0 move or wait, 1 fade, 2 MegaFlare part, 3
			/// sound, 4 flip, 5 end. The SETBHMT value passed as in_set decides how the
			/// constructors fill it.
			/// </summary>
			public struct BHMTDATA
			{
				public	int		act;
				public	int		anmID;
				public	int		move;
				public	int		smtPtn;
				public	Vector2	p;
				public	Vector2	d;
				public	int		cnt;
				public	int		parts;
				public	int		effBri;
				public	float	effVal;
				
				/// <summary>
				/// Move from p to d over cnt. move 1 makes the cutscene jump to p first. Both
				/// points are converted with DSPositionToScreen at construction.
				/// </summary>
				public BHMTDATA( int in_set, int in_anm, int in_stm, Vector2 in_p, Vector2 in_d, int in_cnt )
				{
					act		=  0;
					anmID	=  in_anm;
					move	=  1;
					smtPtn	=  in_stm;
					p		=  DSPositionToScreen( in_p );
					d		=  DSPositionToScreen( in_d );
					cnt		=  in_cnt;
					parts	=  -1;
					effBri	=  0;
					effVal	=  0.0f;
				}
				
				/// <summary>
				/// Move from the current position to d over cnt.
				/// </summary>
				public BHMTDATA( int in_set, int in_anm, int in_stm, Vector2 in_d, int in_cnt )
				{
					act		=  0;
					move	=  0;
					anmID	=  in_anm;
					smtPtn	=  in_stm;
					p		=  Vector2.zero;
					d		=  DSPositionToScreen( in_d );
					cnt		=  in_cnt;
					parts	=  -1;
					effBri	=  0;
					effVal	=  0.0f;
				}
				
				/// <summary>
				/// in_set 2 is a wait that shows anmID for cnt, 3 is a flip, and 5 is a MegaFlare
				/// part whose number is carried in parts. NOTMOVE keeps the position still.
				/// </summary>
				public BHMTDATA( int in_set, int in_arg0, int in_arg1 )
				{
					act		=  0;
					move	=  0;
					anmID	=  0;
					smtPtn	=  BHMT_NOTMOVE;
					p		=  Vector2.zero;
					d		=  Vector2.zero;
					cnt		=  0;
					parts	=  -1;
					effBri	=  0;
					effVal	=  0.0f;
					switch( in_set )
					{
					case	2:
						act		=  0;
						anmID	=  in_arg0;
						cnt		=  in_arg1;
						break;
					case	3:
						act		=  4;
						anmID	=  in_arg0;
						cnt		=  in_arg1;
						break;
					case	5:
						act		=  2;
						anmID	=  in_arg0;
						parts	=  in_arg1;
						break;
					}
				}
				
				/// <summary>
				/// in_set 4 is a screen fade: effBri and effVal are passed to EasyFade_Set.
				/// </summary>
				public BHMTDATA( int in_set, int in_arg0, float in_arg1 )
				{
					act		=  0;
					move	=  0;
					anmID	=  0;
					smtPtn	=  BHMT_NOTMOVE;
					p		=  Vector2.zero;
					d		=  Vector2.zero;
					cnt		=  0;
					parts	=  -1;
					effBri	=  0;
					effVal	=  0.0f;
					switch( in_set )
					{
					case	4:
						act		=  1;
						effBri	=  in_arg0;
						effVal	=  in_arg1;
						break;
					}
				}
				
				/// <summary>
				/// in_set 6 plays the sound label whose number is stored in anmID.
				/// </summary>
				public BHMTDATA( int in_set, int in_arg0 )
				{
					act		=  0;
					move	=  0;
					anmID	=  0;
					smtPtn	=  BHMT_NOTMOVE;
					p		=  Vector2.zero;
					d		=  Vector2.zero;
					cnt		=  0;
					parts	=  -1;
					effBri	=  0;
					effVal	=  0.0f;
					switch( in_set )
					{
					case	6:
						act		=  3;
						anmID	=  in_arg0;
						break;
					}
				}
					
				/// <summary>
				/// in_set 3 is a flip and 7 the end.
				/// </summary>
				public BHMTDATA( int in_set )
				{
					act		=  0;
					move	=  0;
					anmID	=  0;
					smtPtn	=  BHMT_NOTMOVE;
					p		=  Vector2.zero;
					d		=  Vector2.zero;
					cnt		=  0;
					parts	=  -1;
					effBri	=  0;
					effVal	=  0.0f;
					switch( in_set )
					{
					case	3:
						act		=  4;
						break;
					case	7:
						act		=  5;
						break;
					}
				}
			};
			
			/// <summary>
			/// Script read in order by cutbhmt_main. Every entry other than a move or wait runs at
			/// once, and each move or wait holds the script until its count runs out. The last
			/// entry ends the cutscene.
			/// </summary>
			BHMTDATA[]	S_BhmtData = new BHMTDATA[]
			{
				new BHMTDATA( 4,  0, 0.25f),
				new BHMTDATA( 0, 9, 0,  new Vector2( -225, 90), new Vector2( 425, -5), 80),
				new BHMTDATA( 6, 490),
				new BHMTDATA( 2, 9,  60),
				new BHMTDATA( 3),
				new BHMTDATA( 6, 491),
				new BHMTDATA( 0, 9, 1,  new Vector2( 300, -50), new Vector2( 140, 87), 60),
				
				new BHMTDATA( 1, 9, 0, new Vector2( 150, 76), 30),
				new BHMTDATA( 5, 9, 2),
				
				new BHMTDATA( 1, 9, 0, new Vector2( 150, 84), 70),
				new BHMTDATA( 1,10, 0, new Vector2( 152, 84),  3),
				new BHMTDATA( 1,11, 0, new Vector2( 158, 81), 13),
				new BHMTDATA( 4,12, 2f),
				new BHMTDATA( 1,10, 0, new Vector2( 155, 84),  6),
				new BHMTDATA( 5,12, 3),
				new BHMTDATA( 4, 0, 0.5f),
				new BHMTDATA( 1,12, 0, new Vector2( 205, 84), 30),
				new BHMTDATA( 4,16, 1f),
				new BHMTDATA( 6, 494),
				new BHMTDATA( 1,10, 1, new Vector2( 215, 84), 15),
				new BHMTDATA( 2,10, 30),
				
				new BHMTDATA( 5, 9, 0),
				new BHMTDATA( 4, 8, 0.125f),
				new BHMTDATA( 1, 9, 0, new Vector2( 205, 98), 45),
				new BHMTDATA( 1,10, 0, new Vector2( 200, 98), 15),
				new BHMTDATA( 1,11, 2, new Vector2( 100,-150), 60),
				new BHMTDATA( 4,16, 0.0625f),
				
				new BHMTDATA( 2, 11, 210 ),
				new BHMTDATA( 7),
			};
			
			const int		SETBHMT_MOVESET	=  0;
			const int		SETBHMT_MOVENOR	=  1;
			const int		SETBHMT_WAIT	=  2;
			const int		SETBHMT_FLIP	=  3;
			const int		SETBHMT_SCRN	=  4;
			const int		SETBHMT_EFCT	=  5;
			const int		SETBHMT_SE		=  6;
			const int		SETBHMT_END		=  7;
			
			/// <summary>
			/// Three background sprites 719 apart, scrolled and wrapped.
			/// </summary>
			const int		BACK_MAX		=  3;
			const float		BACK_WIDTH		=  719;
			
			ENM023			mEnemy;
			
			AnimSprite		_bhmt;
			int				_anmID;
			Vector2			_pos;
			bool			_flip;
			float			_cnt;
			int				_phase;
			int				_idx;
			AnimSprite[]	_back		=  new AnimSprite[BACK_MAX];
			Vector2[]		_back_pos	=  new Vector2[BACK_MAX];
			
			public CutBHMT( ENM023 enemy)
			{
				MonsterManager.Instance.FiberManager.Attach( this );
				mEnemy	=  enemy;
				BattleManager.GetBattleManager.SetSpecialObject_Bahamut( true );
				cutbhmt_init();
				Next( ENM023.PIPELINE_MAIN	, cutbhmt_main);
				Next( ENM023.PIPELINE_DRAW	, cutbhmt_draw);
			}
			
			protected override void settle()
			{
				cutbhmt_term();
				BattleManager.GetBattleManager.SetSpecialObject_Bahamut( false );
				mEnemy._CutBHMT_IsBusy	=  false;
			}
			
			void S_InitAnm()
			{
				// Backgrounds start at the left edge of the draw rect at mid height, at x offsets
				// 0, 719 and 1438.
				Rect	drawRect	=  BattleCamera.GetBattleCamera.CameraDrawRect;
				Vector2	pos;
				
				pos.x	=  drawRect.xMin;
				pos.y	=  drawRect.yMin+(drawRect.height/2);
				
				for( int i = 0; i < BACK_MAX; ++i )
				{
					_back_pos[i]	=  pos;
					mEnemy.BtlAnm_Entry( ref _back[i], mEnemy.GetPrefabBhmt());
					mEnemy.BtlAnm_SetAnm( _back[i], ENM023_BHMT_ANM_ID_BG);
					pos.x	+=  BACK_WIDTH;
				}
				
				mEnemy.BtlAnm_Entry( ref _bhmt, mEnemy.GetPrefabBhmt());
				
				// -1 forces the first S_SetAnm call to apply.
				_anmID	=  -1;
			}
			
			void S_SetAnm( int anmID )
			{
				// Restarts the sequence only when the id changes.
				if( _anmID != anmID )
				{
					mEnemy.BtlAnm_SetAnm( _bhmt, anmID, (int)BTLANM_EOA.Loop, true );
					_anmID	=  anmID;
				}
			}
			
			private Vector2 S_GetBreath( int anmID, bool flip, Vector2 pos )
			{
				// Origin of a breath effect relative to the Bahamut position. Example: PTN1
				// unflipped at (500, 300) gives (404, 228), and PTN4 flipped gives (476, 252).
				switch( anmID )
				{
				case ENM023_BHMT_ANM_ID_PTN1:
					if( flip == false )
					{
						pos.x	-=	96;
					}
					else
					{
						pos.x	-=	48;
					}
					pos.y	-=		72;
					break;
				case ENM023_BHMT_ANM_ID_PTN2:
					break;
				case ENM023_BHMT_ANM_ID_PTN3:
					break;
				case ENM023_BHMT_ANM_ID_PTN4:
					if( flip == false )
					{
						pos.x	-=	144;
					}
					else
					{
						pos.x	-=	24;
					}
					pos.y	-=	48;
					break;
				default:
					break;
				}
				return pos;
			}
			
			void S_SMOOTH_cnt3( ref float point, float x, float cnt, int limit )
			{
				// Moves point by (x - point) / (2 * cnt), dividing by 1 when cnt is 0. Example:
				// point 0, x 100, cnt 10 moves by 5.
				float	ad	=  x - point;
				float	tmp	=  cnt;
				
				tmp	*=  2;
				if( tmp == 0.0f )
				{
					tmp	=  1;
				}
				ad	/=  tmp;
				
				point	+=  ad;
			}
			
			void cutbhmt_init()
			{
				S_InitAnm();
				
				// Starts flipped with the first breath pose. The MegaFlare leave flag is cleared
				// so the parts the script spawns survive.
				_flip	=  true;
				S_SetAnm( ENM023_BHMT_ANM_ID_PTN1);
				mEnemy.Enm023_MegaFlareEntryInit();
				
				mEnemy.BtlAnm_Active( mEnemy._bhmtNeku, true );
				mEnemy._bhmtNeku.Hide( false );
				mEnemy.BtlAnm_SetFlipH( mEnemy._bhmtNeku, true );
				// Shows the NEKU sprite at the DS point (42, 160) with priority 2.
				mEnemy.BtlAnm_SetPos( mEnemy._bhmtNeku, ENM023.DSPositionToScreen( new Vector2( 42, 160 ) ), 2  );
				mEnemy.BtlAnm_Draw( mEnemy._bhmtNeku );
			}
			
			void cutbhmt_main()
			{
				BHMTDATA bhmtData	=  S_BhmtData[_idx];
				switch( _phase )
				{
				// NORMAL waits for the fade, runs entries until a move or wait (act 0), then loads
				// that entry's animation, position and count and switches to SETPOS.
				case	BHMT_POSPTN_NORMAL:
					if( !mEnemy.EasyFade_IsEnd())
					{
						break;
					}
					while( bhmtData.act != BHMT_ACTDATA_MOVE )
					{
						switch( bhmtData.act )
						{
						case	BHMT_ACTDATA_SCR:
							mEnemy.EasyFade_Set( 0, bhmtData.effBri, bhmtData.effVal);
							break;
						case	BHMT_ACTDATA_EFF:
							mEnemy.Enm023_MegaFlareEntryParts( bhmtData.parts, S_GetBreath( bhmtData.anmID, _flip, _pos ) );
							break;
						case	BHMT_ACTDATA_SND:
							mEnemy.BtlSnd_PlaySE_FixPan( ( SoundManager.eSELabel )bhmtData.anmID );
							break;
						case	BHMT_ACTDATA_FLIP:
							_flip	= !_flip;
							break;
						// The end entry resets manager flags 4096u and 8192u, ends all MegaFlare
						// parts and kills the cutscene. settle then clears the busy flag.
						case	BHMT_ACTDATA_END:
							mEnemy.BtlMgr_ResFlag( 4096u);
							mEnemy.BtlMgr_ResFlag( 8192u);
							mEnemy.Enm023_MegaFlareEntryLeave( );
							Kill();
							return;
						}
						if( bhmtData.act != BHMT_ACTDATA_END )
						{
							++_idx;
						}
						bhmtData	=  S_BhmtData[_idx];
					}
					S_SetAnm( bhmtData.anmID );
					if( bhmtData.move == BHMT_POSPTN_SETPOS)
					{
						_pos	=  bhmtData.p;
					}
					_cnt	=  bhmtData.cnt;
					_phase	=  BHMT_POSPTN_SETPOS;
					break;

				case	BHMT_POSPTN_SETPOS:
					// Eases _pos toward d each update; NOTMOVE entries match no case and only
					// wait. When _cnt drops below 0, the next entry is read.
					switch( bhmtData.smtPtn )
					{
					case	BHMT_SMOOTH1:
						mEnemy.SMOOTH_cnt(  ref _pos.x, bhmtData.d.x, _cnt);
						mEnemy.SMOOTH_cnt(  ref _pos.y, bhmtData.d.y, _cnt);
						break;
					case	BHMT_SMOOTH2:
						mEnemy.SMOOTH_cnt2( ref _pos.x, bhmtData.d.x, _cnt);
						mEnemy.SMOOTH_cnt2( ref _pos.y, bhmtData.d.y, _cnt);
						break;
					case	BHMT_SMOOTH3:
						S_SMOOTH_cnt3(  ref _pos.x, bhmtData.d.x, _cnt, bhmtData.cnt);
						S_SMOOTH_cnt3(  ref _pos.y, bhmtData.d.y, _cnt, bhmtData.cnt);
						break;
					}
					_cnt	-=  mEnemy.GetDeltaTime;
					if( _cnt < 0.0f )
					{
						_phase	=  BHMT_POSPTN_NORMAL;
						++_idx;
					}
					break;
				}
				Rect	drawRect	=  BattleCamera.GetBattleCamera.CameraDrawRect;
				for(int i = 0; i < BACK_MAX; ++i )
				{
					// Each background moves right by 24 per time unit. On reaching xMin + 1438 it
					// jumps back by 3 * 719 = 2157, behind the other two.
					_back_pos[i].x	+= BHMTBG_SCRLSPD * mEnemy.GetDeltaTime;
					if( _back_pos[i].x >= ( drawRect.xMin + BACK_WIDTH * 2 ) )
					{
						_back_pos[i].x	-= BACK_WIDTH * BACK_MAX;
					}
				}
			}
			
			void cutbhmt_draw()
			{
				for( int i = 0; i < BACK_MAX; ++i )
				{
					mEnemy.BtlAnm_SetPos( _back[i], _back_pos[i], 3 );
					mEnemy.BtlAnm_Draw( _back[i]);
				}

				// Backgrounds draw at priority 3, and the Bahamut sprite at priority 2 with a
				// fixed offset of (16, 32).
				Vector2	ofs =  new Vector2( 16, 32 );
				mEnemy.BtlAnm_SetPos( _bhmt, _pos + ofs, 2 );
				mEnemy.BtlAnm_SetFlipH( _bhmt, _flip );
				mEnemy.BtlAnm_Draw( _bhmt);
			}
			
			void cutbhmt_term()
			{
				mEnemy.BtlAnm_Active( mEnemy._bhmtNeku, false );
				for( int i = 0; i < BACK_MAX; ++i )
				{
					mEnemy.BtlAnm_Leave( ref _back[i] );
				}
				mEnemy.BtlAnm_Leave( ref _bhmt );
				mEnemy.Enm023_MegaFlareEntryLeave( );
			}
		};

		private bool _CutBHMT_IsBusy;
		private void Enm023_CutBHMT()
		{
			new CutBHMT( this );

			// Set after construction. CutBHMT.settle resets it, and the Bahamut state waits for
			// that.
			_CutBHMT_IsBusy	=  true;
		}
		
		const int		ENM023_MGFLARE_PARTS_NULL=-1;
		/// <summary>
		/// MegaFlare part numbers. Enm023_MegaFlareEntryParts accepts only 0 to 6.
		/// </summary>
		const int		ENM023_MGFLARE_PARTS_DOME=  0;
		const int		ENM023_MGFLARE_PARTS_BEAM1=1;
		const int		ENM023_MGFLARE_PARTS_BEAM2=2;
		const int		ENM023_MGFLARE_PARTS_FIRE2=3;
		const int		ENM023_MGFLARE_PARTS_FIRE3=4;
		const int		ENM023_MGFLARE_PARTS_DOME_EFF=5;
		
		const int		ENM023_MGFLARE_PARTS_FIRE1=6;
		const int		ENM023_MGFLARE_PARTS_MAX  =7;

		class MegaFlare : Fiber
		{
			/// <summary>
			/// One part of the MegaFlare. Each part is a fiber whose _pvProc returns false to end
			/// it, and all parts end when _MegaFlare_leave is set.
			/// </summary>
			const float	ENM023_MGFLARE_DOME_SPDX	=  0.375f;
			const float	ENM023_MGFLARE_DOME_SPDY	=  0.375f;

			const float	ENM023_MGFLARE_FIRE_SPDX	=  6.0f;
			const float	ENM023_MGFLARE_FIRE_SPDY	=  6.0f;
			
			const int	ENM023_MGFLARE_DOMEEFF_FRQ	=  10;
			
			ENM023			mEnemy;
			int				_anmID;
			AnimSprite		_anm;
			Vector2			_pos;
			Vector2			_ad;
			int				_priority;
			Func<bool>		_pvProc;
			float			_cnt;
			int				_phase;
			bool _FireAtk_flag;
			
			/// <summary>
			/// Dome spark speed: (Randi(10) + 1) * 3.
			/// </summary>
			float ENM023_MGFLARE_DOMEEFF_SPDX
			{
				get	{  return	( mEnemy.Randi( 10) + 1 ) * 3;  }
			}
		
			float ENM023_MGFLARE_DOMEEFF_SPDY
			{
				get	{  return	( mEnemy.Randi( 10) + 1 ) * 3;  }
			}

			private bool S_ProcParts_Wait()
			{
				return	true;
			}
			
			private bool S_ProcParts_AnmEnd()
			{
				// Drifts by _ad and ends with its animation.
				_pos	+=  _ad;
				
				return	!mEnemy.BtlAnm_IsEnd( _anm);
			}
			
			private bool S_ProcParts_BeamAtk()
			{
				_pos	+=  _ad;
				// The first update spawns the BEAM1 part at the current position; _cnt starts at
				// 0.
				if( _cnt == 0.0f )
				{
					++_cnt;
					mEnemy.Enm023_MegaFlareEntryParts( ENM023_MGFLARE_PARTS_BEAM1, _pos );
				}
				
				return	!mEnemy.BtlAnm_IsEnd( _anm);
			}
			
			private bool S_ProcParts_FireAtk()
			{
				// After 12 time units, spawns FIRE1 and FIRE3 at this position, once.
				if( _cnt >= 12 && !_FireAtk_flag)
				{
					_FireAtk_flag	=  true;
					mEnemy.Enm023_MegaFlareEntryParts( ENM023_MGFLARE_PARTS_FIRE1, _pos );
					mEnemy.Enm023_MegaFlareEntryParts( ENM023_MGFLARE_PARTS_FIRE3, _pos );
				}
				_cnt	+=  mEnemy.GetDeltaTime;
				
				return	!mEnemy.BtlAnm_IsEnd( _anm);
			}
			
			private bool S_ProcParts_Dome()
			{
				// Moves by _ad, clamped so x stays at most, and y at least, the screen point of DS
				// (0, 192). Every 10 time units it spawns 1 to 3 sparks, the first batch on the
				// first update. It never ends on its own.
				Vector2	screen	=  mEnemy.DSPositionToScreen( 0.0f, 192.0f );
				
				_pos	+=  _ad;
				if( _pos.x > screen.x )
				{
					_pos.x	=  screen.x;
				}
				if( _pos.y < screen.y )
				{
					_pos.y	=  screen.y;
				}
				_cnt	-=  mEnemy.GetDeltaTime;
				if( _cnt <= 0.0f )
				{
					_cnt	=  ENM023_MGFLARE_DOMEEFF_FRQ;
					int	num	=  mEnemy.Randi( 3 ) + 1;
					for( int i = 0; i < num; ++i )
					{
						mEnemy.Enm023_MegaFlareEntryParts( ENM023_MGFLARE_PARTS_DOME_EFF, Vector2.zero );
					}
				}
				
				return	true;
			}
			
			private bool S_ProcParts_DomeEff()
			{
				_pos	+=  _ad;

				return	!mEnemy.BtlAnm_IsEnd( _anm);
			}
			
			private bool S_ProcParts_Fire()
			{
				// Moves until its y passes the screen point of DS y 200.
				Vector2	screen	=  mEnemy.DSPositionToScreen( 0.0f, 200.0f );
				
				_pos	+=  _ad;
				if( _pos.y > screen.y )
				{
					return	false;
				}
				return	true;
			}

			public MegaFlare( ENM023 enemy, int parts, Vector2 pos )
			{
				MonsterManager.Instance.FiberManager.Attach( this );
				mEnemy	=  enemy;
				megaflare_init( parts, pos );
				Next( ENM023.PIPELINE_MAIN	, megaflare_main);
				Next( ENM023.PIPELINE_DRAW	, megaflare_draw);
			}

			protected override void settle()
			{
				megaflare_term();
			}
			
			private void megaflare_init( int parts, Vector2 pos )
			{
				// The default handler ends with the animation. Parts with no case keep _anmID at
				// -1 and kill themselves without loading a sprite.
				int Bri	=  1;
				_anmID	=  -1;
				_pos	=  pos;
				_pvProc	=  S_ProcParts_AnmEnd;
				switch( parts )
				{
				case	ENM023_MGFLARE_PARTS_MAX:
					_pvProc	=  S_ProcParts_Wait;
					break;
				case	ENM023_MGFLARE_PARTS_DOME:
					_anmID		=  ENM023_BHMT_ANM_ID_DOME;
					Bri			=  0;
					_priority	=  1;
					// The dome starts at DS (-30, 222), moves by (+0.375, -0.375) per update, and
					// hides the NEKU sprite.
					_pos		=  mEnemy.DSPositionToScreen( -30, 222 );
					_ad.x		=  ENM023_MGFLARE_DOME_SPDX;
					_ad.y		=  -ENM023_MGFLARE_DOME_SPDY;
					_pvProc		=  S_ProcParts_Dome;
					mEnemy._bhmtNeku.Hide( true );
					break;
				case	ENM023_MGFLARE_PARTS_BEAM1:
					_anmID		=  ENM023_BHMT_ANM_ID_BEAM1;
					_priority	=  1;
					_ad.y		=  ENM023_MGFLARE_DOME_SPDY;
					mEnemy.BtlSnd_PlaySE_FixPan( SoundManager.eSELabel.SE_023_baha04_beam01 );
					break;
				case	ENM023_MGFLARE_PARTS_BEAM2:
					_anmID		=  ENM023_BHMT_ANM_ID_BEAM2;
					_ad.y		=  ENM023_MGFLARE_DOME_SPDY;
					_pvProc		=  S_ProcParts_BeamAtk;
					break;
				case	ENM023_MGFLARE_PARTS_FIRE2:
					_anmID		=  ENM023_BHMT_ANM_ID_FIRE2;
					_pvProc		=  S_ProcParts_FireAtk;
					break;
				case	ENM023_MGFLARE_PARTS_FIRE3:
					_anmID		=  ENM023_BHMT_ANM_ID_FIRE3;
					mEnemy.BtlSnd_PlaySE_FixPan( SoundManager.eSELabel.SE_023_baha05_beam02 );
					break;
				case	ENM023_MGFLARE_PARTS_DOME_EFF:
					// Sparks pick one of the first two dome effect sequences and one of two
					// priorities at random.
					_anmID		=  ENM023_BHMT_ANM_ID_DOME_EFF1 + mEnemy.Randi( 2 );
					_priority	=  mEnemy.Randi( 2);
					_pos		=  mEnemy.DSPositionToScreen( -20, 210 );
					_ad.x		=  ENM023_MGFLARE_DOMEEFF_SPDX;
					_ad.y		=  -ENM023_MGFLARE_DOMEEFF_SPDY;
					_pvProc		=  S_ProcParts_DomeEff;
					break;
				case	ENM023_MGFLARE_PARTS_FIRE1:
					_anmID		=  ENM023_BHMT_ANM_ID_FIRE1;
					Bri			=  0;
					_priority	=  1;
					// FIRE1 starts offset by (-80, +64) from the spawn point and moves by (-6, +6)
					// per update.
					_pos.x		-=  80;
					_pos.y		+=  64;
					_ad.x		=  -ENM023_MGFLARE_FIRE_SPDX;
					_ad.y		=  ENM023_MGFLARE_FIRE_SPDY;
					_pvProc		=  S_ProcParts_Fire;
					break;
				}
				if( _anmID == -1 )
				{
					Kill();
					return;
				}
				mEnemy.BtlAnm_Entry( ref _anm, mEnemy.GetPrefabBhmt());
				mEnemy.BtlAnm_SetAnm( _anm, _anmID, Bri, true);
				mEnemy.BtlAnm_SetFlipH( _anm, false);
				_FireAtk_flag	=  false;
			}
			
			private void megaflare_main()
			{
				// The leave flag ends every part at once.
				if( mEnemy._MegaFlare_leave)
				{
					Kill();
					return;
				}
				if( !_pvProc())
				{
					Kill();
				}
			}
			
			private void megaflare_draw()
			{
				Vector2	ofs	=  Vector2.zero;
				// The dome and the first beam carry fixed offsets of (0, -144) and (-309, 264).
				switch( _anmID )
				{
				case	ENM023_BHMT_ANM_ID_DOME:
					ofs	=  new Vector2( 0, -48 ) * 3;
					break;
				case	ENM023_BHMT_ANM_ID_BEAM1:
					ofs	=  new Vector2( -103, 88 ) * 3;
					break;
				}
				mEnemy.BtlAnm_SetPos( _anm, _pos + ofs, _priority);
				mEnemy.BtlAnm_Draw( _anm);
			}

			private void megaflare_term()
			{
				mEnemy.BtlAnm_Leave( ref _anm);
			}
		};

		private bool _MegaFlare_leave;
		
		private void Enm023_MegaFlareEntryInit()
		{
			// Clears the leave flag before the cutscene spawns parts.
			_MegaFlare_leave	=  false	;
		}

		private void Enm023_MegaFlareEntryParts( int parts, Vector2 pos )
		{
			// Part numbers outside 0 to 6 are ignored.
			if( (parts <= ENM023_MGFLARE_PARTS_NULL)
			||  (parts >= ENM023_MGFLARE_PARTS_MAX) )
			{
				return;
			}

			new MegaFlare( this, parts, pos );
		}
		
		private void Enm023_MegaFlareEntryLeave()
		{
			// Every MegaFlare part ends on its next update.
			_MegaFlare_leave	=  true;
		}

		// ---------------------------
		// ----- dokuro --------------
		// -------------------------
		const  int		ENM023_GASYA_ANM_ID_IDLE	=  4;
		/// <summary>
		/// Positions in the ENM023b_eff1 list. 174 is also the height offset of the Dokuro sprite
		/// and of its absorb point.
		/// </summary>
		const  int		ENM023_GASYA_ANM_ID_ATK_1	=  5;
		const  int		ENM023_GASYA_ANM_ID_ATK_2	=  6;
		const  int		ENM023_GASYA_ANM_ID_ATK_3	=  7;
		const  float	ENM023_GASYA_ANM_OFFSET_Y	=  174f;

		/// <summary>
		/// Heal per five absorbed items, and the pause after a heal before the attack may close.
		/// </summary>
		const  int		ENM023_DOKURO_ABSEFF		= 50;
		const  int		ENM023_DOKURO_ABSWAIT		= 20;
		const  int		ENM023_DOKUROSTEP_INIT		=  0;
		const  int		ENM023_DOKUROSTEP_WAIT		=  1;
		const  int		ENM023_DOKUROSTEP_ABSSTART	=  2;
		const  int		ENM023_DOKUROSTEP_ABSMAIN	=  3;
		const  int		ENM023_DOKUROSTEP_ABSEND	=  4;

		/// <summary>
		/// Total listening time of one Dokuro attack.
		/// </summary>
		const int		ENM023_DOKURO_TIME		=  600;

		string GetPrefabGasya()
		{
			return	"Prefabs/Enemy/ENM023b_eff1";
		}

		private void ProcAtk_Change_Kitune_Dokuro()
		{
			Enm023_EntryChangeAnime( GetPrefabGasya(), ENM023_GASYA_ANM_ID_IDLE );
			// The form sprite is drawn 174 higher.
			_chgOfs.z	=  ENM023_GASYA_ANM_OFFSET_Y;
		}
		
		private void S_ProcAtk_DokuroAbsorb()
		{
			// Called when an absorbed item arrives. It lowers the pending count, not below 0, and
			// on every fifth arrival heals up to 50 without passing MaxHP. Example: HP 980 of 1000
			// gives 50 - (1030 - 1000) = 20.
			int		value	=  ENM023_DOKURO_ABSEFF;

			--_Absorb_num;
			if (_Absorb_num < 0 )
			{
				_Absorb_num	=  0;
			}
			++_absNum;
			if( _absNum % 5 != 0 )
			{
				return;
			}
			if( BattleMonster.HP + value > BattleMonster.MaxHP )
			{
				value	-=  BattleMonster.HP + value - BattleMonster.MaxHP;
			}
			BtlPop_Recover( value );
			BtlMgr_GainEnmHP( value );
			
			// Each heal restarts the 20-unit pause in the ABSMAIN step.
			_limit	=  ENM023_DOKURO_ABSWAIT;
		}
		
		void S_ProcAtk_DokuroAbsorb_Delegate()
		{
			// Given to EntryAbsorb as its callback. Each call raises the pending count that the
			// attack steps read.
			_Absorb_num++;
		}
		
		private int Dokuro_CountAbsorbEffect()
		{
			return _Absorb_num;
		}
		
		private Vector3 ENM023_DOKURO_OFS( Vector3 pos )
		{
			// Absorb point: 36 ahead of the monster in its facing, 174 higher in y, and at height
			// 174.
			if( Orient == Rigidbody.ORIENT.R )
			{
				pos.x	+=  ENM023_KICK_SPEED;
			}
			else
			{
				pos.x	-=  ENM023_KICK_SPEED;
			}
			pos.y	+=  ENM023_GASYA_ANM_OFFSET_Y;
			pos.z	=  ENM023_GASYA_ANM_OFFSET_Y;
			
			return	pos;
		}
		
		private bool ProcAtk_Kitune_Dokuro()
		{
			// The absorb helper follows the monster every update.
			Vector3	pos	=  ENM023_DOKURO_OFS( _obj);

			PsychicsAbsorbTask.ScreenPosition	=  pos;
			PsychicsAbsorbTask.ZOffset			=  pos.z;
			
			switch( _phase )
			{
			case	ENM023_DOKUROSTEP_INIT:
				BtlEnm_Flip2Ply();
				// Registers both callbacks: the entry callback counts pending items and the
				// absorbed callback heals.
				PsychicsAbsorbTask.EntryAbsorb(new Vector2(pos.x, pos.y ), pos.z, S_ProcAtk_DokuroAbsorb_Delegate );
				PsychicsAbsorbTask.SetAbsorbedDelegate	= S_ProcAtk_DokuroAbsorb;
				_absNum	=  0;
				
				++_phase;
				_cnt	=  ENM023_DOKURO_TIME;
				break;
				
			case	ENM023_DOKUROSTEP_WAIT:
				// Waits up to 600 time units in total. Time spent in later steps does not count,
				// because only this step lowers _cnt.
				_cnt	-=  GetDeltaTime;
				if( _cnt < 0 )
				{
					// On timeout the absorb is removed and the attack reports done.
					PsychicsAbsorbTask.RemoveAbsorb();
					return	true;
				}
				else if( Dokuro_CountAbsorbEffect() != 0)
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_GASYA_ANM_ID_ATK_1, (int)BTLANM_EOA.Warp );
					++_phase;
				}
				break;
				
			case	ENM023_DOKUROSTEP_ABSSTART:
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_GASYA_ANM_ID_ATK_2, (int)BTLANM_EOA.Loop);
					++_phase;
				}
				break;
			
			case	ENM023_DOKUROSTEP_ABSMAIN:
				// The suction sound starts once and plays until ABSEND or a broken form stops it.
				if( _SE_023_gasha_suikomi == null )
				{
					_SE_023_gasha_suikomi	=  BtlEnm_PlaySE( SoundManager.eSELabel.SE_023_gasha_suikomi );
				}
				// Once nothing is pending, the 20-unit pause runs down and the closing animation
				// starts.
				if( Dokuro_CountAbsorbEffect() == 0)
				{
					_limit	-=  GetDeltaTime;
					if( _limit > 0)
					{
						break;
					}
					else
					{
						BtlAnm_SetAnm( _chgAnm, ENM023_GASYA_ANM_ID_ATK_3, (int)BTLANM_EOA.Warp );
						++_phase;
					}
				}
				break;
				
			case	ENM023_DOKUROSTEP_ABSEND:
				// Closing stops the sound. After the animation the attack goes back to waiting
				// with its remaining time.
				if( _SE_023_gasha_suikomi != null )
				{
					_SE_023_gasha_suikomi.Stop();
					_SE_023_gasha_suikomi	=  null;
				}
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_GASYA_ANM_ID_IDLE, (int)BTLANM_EOA.Loop);
					_phase	=  ENM023_DOKUROSTEP_WAIT;
				}
				break;
			}
			return	false;
		}
		
		// ---------------------------
		// ----- itachi kama ---------
		// -------------------------
		const int	ENM023_ITACHI1_ANM_ID_IDLE			=  0;
		/// <summary>
		/// Positions in the ENM012 list: the attack, its smoke and the two blade sequences.
		/// </summary>
		const int	ENM023_ITACHI1_ANM_ID_ATK0			= 18;
		const int	ENM023_ITACHI1_ANM_ID_ATK0_EFF		= 19;
		const int	ENM023_ITACHI1_ANM_ID_ATK0_KAMA1	= 20;
		const int	ENM023_ITACHI1_ANM_ID_ATK0_KAMA2	= 21;
		
		string GetPrefabItachi()
		{
			return	"Prefabs/Enemy/ENM012";
		}

		private void ProcAtk_Change_Itachi_Kama()
		{
			Enm023_EntryChangeAnime( GetPrefabItachi(), ENM023_ITACHI1_ANM_ID_IDLE );
		}
		
		const  int		ENM023_KAMASTEP_START	=  0;
		const  int		ENM023_KAMASTEP_CHARGE	=  1;
		const  int		ENM023_KAMASTEP_SHOT	=  2;
		
		bool _is_itachi_kama;

		private bool ProcAtk_Itachi_Kama()
		{
			// Step 0 puffs the attack smoke, step 1 starts the attack, and step 2 throws one blade
			// after 23 time units and finishes when the attack animation ends.
			switch( _phase )
			{
			case	ENM023_KAMASTEP_START:
				Enm023_SetEffect( _changeID, ENM023EFF_ITACHI_SMOKE );
				BtlEnm_PlaySE( SoundManager.eSELabel.SE_012_attack00 );
				++_phase;
				break;
			case	ENM023_KAMASTEP_CHARGE:
				BtlAnm_SetAnm( _chgAnm, ENM023_ITACHI1_ANM_ID_ATK0, (int)BTLANM_EOA.Warp );
				BtlEnm_PlaySE( SoundManager.eSELabel.SE_012_attack00_01);
				++_phase;
				_cnt	=  0;
				_is_itachi_kama	=  false;
				break;
			case	ENM023_KAMASTEP_SHOT:
				if( _cnt >= 23 && !_is_itachi_kama)
				{
					_is_itachi_kama	=  true;
					Enm023_SetEffect( _changeID, ENM023EFF_ITACHI_KAMA);
				}
				_cnt += GetDeltaTime;
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_ITACHI1_ANM_ID_IDLE, (int)BTLANM_EOA.Loop);
					return	true;
				}
				break;
			}
			return	false;
		}

		private void Enm023_EffAtkKama( ENM023EFFECT eff )
		{
			new Kama( eff );
		}
		
		class Kama : Fiber
		{
			/// <summary>
			/// Blade fiber: aimed once at the player, it moves 20.25 per update and places its hit
			/// each update. It ends outside the field or when effects turn off.
			/// </summary>
			const float	ENM023ITAKAMA_WAVE_SPEED	= 20.25f;
			const float	ENM023ITAKAMA_WAVE_SHOT_DIS	= 96f;
			
			ENM023			_enm;
			AnimSprite		_anm;
			int				_cnt;
			Vector3			_pos;
			Vector3			_ad;
			
			public Kama( ENM023EFFECT effect )
			{
				MonsterManager.Instance.FiberManager.Attach( this);
				kama_init( effect);
				Next( ENM023.PIPELINE_MAIN	, kama_main);
				Next( ENM023.PIPELINE_DRAW	, kama_draw);
			}

			protected override void settle()
			{
				kama_term();
			}
			
			private void kama_init( ENM023EFFECT eff )
			{
				_enm	=  eff.enm;
				_pos	=  eff.pos;
				_enm.BtlAnm_Entry( ref _anm, _enm.GetPrefabItachi());
				_enm.BtlAnm_SetAnm( _anm, ENM023_ITACHI1_ANM_ID_ATK0_KAMA1, (int)BTLANM_EOA.Warp );
				_enm.BtlAnm_SetFlipH( _anm, ( _enm.Orient == Rigidbody.ORIENT.R ) );
			}
			
			private void kama_main()
			{
				if( _enm.BtlEnm_IsEffOff())
				{
					Kill();
					return;
				}
				if( _cnt == 0 )
				{
					++_cnt;
					// The step toward the player comes from BtlMath_InclineP2_2D. If its length is
					// 1 or less, the blade goes straight ahead at full speed instead.
					_ad	=  _enm.BtlMath_InclineP2_2D( _pos, _enm._ply, ENM023ITAKAMA_WAVE_SPEED);
					_ad.z	=  0;
					if( _ad.magnitude <= 1 )
					{
						if( _enm.Orient == Rigidbody.ORIENT.L )
						{
							_ad.x	=  -ENM023ITAKAMA_WAVE_SPEED;
						}
						else
						{
							_ad.x	=  ENM023ITAKAMA_WAVE_SPEED;
						}
						_ad.y	=  0;
					}
					_enm.BtlAnm_SetAnm( _anm, ENM023_ITACHI1_ANM_ID_ATK0_KAMA1, (int)BTLANM_EOA.Warp );
					// Faces the direction of travel.
					_enm.BtlAnm_SetFlipH( _anm, ( _ad.x > 0 ) );
				}
				if( _enm.BtlAnm_IsEnd( _anm))
				{
					// After the first blade sequence ends, the loop sequence takes over.
					_enm.BtlAnm_SetAnm( _anm, ENM023_ITACHI1_ANM_ID_ATK0_KAMA2, (int)BTLANM_EOA.Loop );
				}
				_pos	+=  _ad;
				_enm.BtlDmgEnm_LocateID( DamageParam.eDamageID.ENM012_UG_FAR, _pos );
				if( !_enm.BtlFld_PointIn( _pos))
				{
					Kill();
					return;
				}
				_enm.BtlAnm_Main( _anm);
			}
			
			private void kama_draw()
			{
				_enm.BtlAnm_SetPos( _anm, _pos );
				_enm.BtlAnm_Draw( _anm);
			}

			private void kama_term()
			{
				_enm.BtlAnm_Leave( ref _anm);
			}
		}
		
		// ---------------------------
		// ----- kaeru bubble --------
		// -------------------------
		public string GetPrefabKaeru()
		{
			return	"Prefabs/Enemy/ENM001";
		}

		private void ProcAtk_Change_Kaeru_Bubble()
		{
			Enm023_EntryChangeAnime( GetPrefabKaeru(), ENM023_KAERU1_ANM_ID_IDLE );
		}
		
		/// <summary>
		/// Positions in the ENM001 list.
		/// </summary>
		public const int	ENM023_KAERU1_ANM_ID_IDLE		= 17;
		public const int	ENM023_KAERU1_ANM_ID_ATK_1		= 38;
		public const int	ENM023_KAERU1_ANM_ID_ATK_2		= 39;
		public const int	ENM023_KAERU1_ANM_ID_ATK_3		= 40;
		public const int	ENM023_KAERU1_ANM_ID_ATK_4		= 41;
		public const int	ENM023_KAERU1_ANM_ID_EFF0_0		= 34;
		public const int	ENM023_KAERU1_ANM_ID_EFF1_0		= 35;
		public const int	ENM023_KAERU1_ANM_ID_EFF0_1		= 36;
		public const int	ENM023_KAERU1_ANM_ID_EFF1_1		= 37;
		
		/// <summary>
		/// Type id of the bubble monsters, counted by S_SeekBubbleNum.
		/// </summary>
		public const  int	ENM023_KAEBUBBLE_ID			= 19265;

		const  int		ENM023_BUBBLESTEP_START		= 0;
		const  int		ENM023_BUBBLESTEP_CHARGE_0	= 1;
		const  int		ENM023_BUBBLESTEP_CHARGE_1	= 2;
		const  int		ENM023_BUBBLESTEP_CHARGE_2	= 3;
		const  int		ENM023_BUBBLESTEP_ATTACK	= 4;

		/// <summary>
		/// Each of three charge stages lasts 30 time units, and 15 bubbles are released 10 time
		/// units into the attack animation.
		/// </summary>
		const int	ENM023_BUBBLE_CHARGETIME	=  30;
		
		const int	ENM023_BUBBLE_NUM			=  15;
		const int	ENM023_BUBBLE_ATKFRAME		=  10;

		bool _is_bubble_atk;

		private int S_SeekBubbleNum()
		{
			return	BtlEnm_GetEntryNumByType( ENM023_KAEBUBBLE_ID );
		}

		private bool ProcAtk_Kaeru_Bubble()
		{
			// While any bubble from an earlier attack is alive, it refuses at once and reports
			// done.
			switch( _phase )
			{
			case	ENM023_BUBBLESTEP_START:
				if( 0 < S_SeekBubbleNum() )
				{
					return	true;
				}
				BtlAnm_SetAnm( _chgAnm, ENM023_KAERU1_ANM_ID_ATK_1, (int)BTLANM_EOA.Warp );
				BtlEnm_Flip2Ply();
				++_phase;
				_cnt	=  ENM023_BUBBLE_CHARGETIME;
				_is_bubble_atk	=  false;
				break;
			case	ENM023_BUBBLESTEP_CHARGE_0:
			case	ENM023_BUBBLESTEP_CHARGE_1:
			case	ENM023_BUBBLESTEP_CHARGE_2:
				BtlEnm_Flip2Ply();
				// While a charge animation has ended, it restarts whenever Randi(30) returns 0.
				if( BtlAnm_IsEnd( _chgAnm) && Randi( ENM023_BUBBLE_CHARGETIME ) == 0 )
				{
					BtlAnm_Reboot( _chgAnm );
				}
				_cnt	-=  GetDeltaTime;
				if( _cnt < 0 )
				{
					// Each stage plays the next charge animation. After the third, the attack
					// animation starts with _cnt at 0.
					switch( _phase )
					{
					case	ENM023_BUBBLESTEP_CHARGE_0:
						BtlAnm_SetAnm( _chgAnm, ENM023_KAERU1_ANM_ID_ATK_2, (int)BTLANM_EOA.Warp );
						_cnt	=  ENM023_BUBBLE_CHARGETIME;
						break;
					case	ENM023_BUBBLESTEP_CHARGE_1:
						BtlAnm_SetAnm( _chgAnm, ENM023_KAERU1_ANM_ID_ATK_3, (int)BTLANM_EOA.Warp );
						_cnt	=  ENM023_BUBBLE_CHARGETIME;
						break;
					case	ENM023_BUBBLESTEP_CHARGE_2:
						BtlAnm_SetAnm( _chgAnm, ENM023_KAERU1_ANM_ID_ATK_4, (int)BTLANM_EOA.Warp );
						_cnt	=  0;
						break;
					}
					++_phase;
				}
				break;
			case	ENM023_BUBBLESTEP_ATTACK:
				BtlEnm_Flip2Ply();
				// All 15 bubbles spawn at the monster's position on one update.
				if( _cnt >= ENM023_BUBBLE_ATKFRAME && !_is_bubble_atk )
				{
					_is_bubble_atk	=  true;
					for( int i = 0; i < ENM023_BUBBLE_NUM; ++i )
					{
						Enm023_SetEffect( _changeID, ENM023EFF_KAERU_BUBBLE );
					}
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_frog_babble);
				}
				_cnt += GetDeltaTime;
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_KAERU1_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
					return	true;
				}
				break;
			}
			return	false;
		}

		private void Enm023_EffAtkBubble( ENM023EFFECT eff )
		{
			// Each bubble is its own monster in the UG world, built from the param id, the version
			// and the spawn record.
			Monster	mons	=  new ENM023Bubble( mParamID, mVersion, eff );
			BattleMonster.SetMonster( BattleMonster.WORLD_ID.UG, mons );
		}
		
		// ---------------------------
		// ----- kangaru kick --------
		// -------------------------
		const int	ENM023_KANGARU1_ANM_ID_IDLE		=  0;
		const int	ENM023_KANGARU1_ANM_ID_ATK_1	= 14;
		const int	ENM023_KANGARU1_ANM_ID_ATK_2	= 16;
		const int	ENM023_KANGARU1_ANM_ID_ATK_3	= 17;
		const int	ENM023_KANGARU1_ANM_ID_ATK_4	= 18;
		const int	ENM023_KANGARU1_ANM_ID_ATK_EFF	= 31;

		string GetPrefabKangaru()
		{
			return	"Prefabs/Enemy/ENM024b";
		}

		private void ProcAtk_Change_Kangaru_Kick()
		{
			Enm023_EntryChangeAnime( GetPrefabKangaru(), ENM023_KANGARU1_ANM_ID_IDLE );
		}
		
		const int	ENM023_KICKSTEP_START	=  0;
		const int	ENM023_KICKSTEP_CHARGE	=  1;
		const int	ENM023_KICKSTEP_KICK	=  2;
		const int	ENM023_KICKSTEP_FALL	=  3;
		const int	ENM023_KICKSTEP_END		=  4;
		
		/// <summary>
		/// Charge wait after the wind-up, speed per update, distance kept from the field edge, and
		/// shadow offset during the charge.
		/// </summary>
		const int	ENM023_KICK_CHARGETIME	= 15;
		const float ENM023_KICK_SPEED		= 36f;
		const float ENM023_KICK_LIMIT		= 210f;
		const float ENM024_KICK_SDWOFS_V3	= 105f;

		private bool ProcAtk_Kangaru_Kick()
		{
			// Wind-up, charge, leap until near the edge, fall, and land. Collision sleeps from the
			// leap until the fall animation ends.
			switch( _phase )
			{
			case	ENM023_KICKSTEP_START:
				BtlAnm_SetAnm( _chgAnm, ENM023_KANGARU1_ANM_ID_ATK_1, (int)BTLANM_EOA.Warp );
				_hit	=  0;
				_cnt	=  ENM023_KICK_CHARGETIME;
				if( Orient == Rigidbody.ORIENT.L )
				{
					_sdwOfsx	=  ENM024_KICK_SDWOFS_V3;
				}
				else
				{
					_sdwOfsx	=  -ENM024_KICK_SDWOFS_V3;
				}
				++_phase;
				break;
			case	ENM023_KICKSTEP_CHARGE:
				if( BtlAnm_IsEnd( _chgAnm) )
				{
					// The charge wait counts only after the wind-up animation ends.
					_cnt -= GetDeltaTime;
					if( _cnt < 0 )
					{
						BtlAnm_SetAnm( _chgAnm, ENM023_KANGARU1_ANM_ID_ATK_2, (int)BTLANM_EOA.Warp );
						BtlEnm_PlaySE( SoundManager.eSELabel.SE_024_jumpkick);
						Enm023_SetEffect( _changeID, ENM023EFF_KANGARU_KICK);
						if( Orient == Rigidbody.ORIENT.L )
						{
							_ad.x	= -ENM023_KICK_SPEED;
						}
						else
						{
							_ad.x	=  ENM023_KICK_SPEED;
						}
						BtlCol_Sleep( true);
						_sdwOfsx	=  0;
						++_phase;
						_cnt		=  1;
					}
				}
				break;
			case	ENM023_KICKSTEP_KICK:
				_obj_x	+=  _ad.x;
				
				// The hit is placed 96 ahead until the hit test returns non-zero.
				if( _hit == 0 )
				{
					Vector3	pos	=  _obj;
					if( Orient == Rigidbody.ORIENT.L )
					{
						pos.x	-=  96;
					}
					else
					{
						pos.x	+=  96;
					}
					_hit	=  BtlDmg_LocateID( DamageParam.eDamageID.ENM024_UG_5, pos );
				}
				
				BattleField.ClipMoveField	field	=  BattleField.GetBattleField.GetClipField();
				// The leap ends once the monster is within 210 of the edge ahead. Example: with
				// ClipRight 2000, a rightward leap stops once x passes 1790.
				if( Orient == Rigidbody.ORIENT.R )
				{
					if( _obj_x > field.ClipRight - ENM023_KICK_LIMIT )
					{
						_cnt	=  -1.0f;
					}
				}
				else 
				{
					if( _obj_x < field.ClipLeft + ENM023_KICK_LIMIT )
					{
						_cnt	=  -1.0f;
					}
				}
				if( _cnt < 0 )
				{
					// Ends the generic effect fibers, the kick trail among them.
					_effect_leave_flag	=  true;
					BtlAnm_SetAnm( _chgAnm, ENM023_KANGARU1_ANM_ID_ATK_3, (int)BTLANM_EOA.Warp );
					++_phase;
				}
				break;
			case	ENM023_KICKSTEP_FALL:
				_obj_x	+=  _ad.x;
                Hor_CalcBasisSign( _ad.x,	-ENM023_KICK_SPEED / 24);
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlCol_Sleep( false);
					BtlAnm_SetAnm( _chgAnm, ENM023_KANGARU1_ANM_ID_ATK_4, (int)BTLANM_EOA.Warp );
					++_phase;
				}
				break;
			case	ENM023_KICKSTEP_END:
				_obj_x	+=  _ad.x;
                Hor_CalcBasisSign( _ad.x,	-ENM023_KICK_SPEED / 16);
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_KANGARU1_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
					return	true;
				}
				break;
			}
			return	false;
		}

		// ---------------------------
		// ----- karasu wing ---------
		// -------------------------
		const int	ENM023_KARASU1_ANM_ID_IDLE		=  0;
		const int	ENM023_KARASU1_ANM_ID_IDLE_END	= 16;
		const int	ENM023_KARASU1_ANM_ID_ATK_0		=  2;
		const int	ENM023_KARASU1_ANM_ID_ATK_1		=  3;
		const int	ENM023_KARASU1_ANM_ID_EFF0		=  4;
		const int	ENM023_KARASU1_ANM_ID_EFF1		=  4;
		const int	ENM023_KARASU1_ANM_ID_EFF2		=  4;
		
		string GetPrefabKarasu()
		{
			return	"Prefabs/Enemy/ENM011a";
		}

		private void ProcAtk_Change_Karasu_Wing()
		{
			Enm023_EntryChangeAnime( GetPrefabKarasu(), ENM023_KARASU1_ANM_ID_IDLE );
		}
		
		const  int		ENM023_WINGSTEP_START	=  0;
		const  int		ENM023_WINGSTEP_CHARGE	=  1;
		const  int		ENM023_WINGSTEP_ATK		=  2;
		const  int		ENM023_WINGSTEP_END		=  3;

		/// <summary>
		/// Wing attack length and the horizontal distance it glides.
		/// </summary>
		const int	ENM023_WING_FEATHER_CNT = 36;
		const float ENM023_WING_FEATHER_X	= 96f;

		bool Init_Karasu_Wing()
		{
			// The wing form hangs at z 240 with gravity off; ProcAtk_Karasu_Wing clears gravity
			// again every update.
			BattleMonster.Gravity		=  0;
			BattleMonster.GravityCof	=  0;
			_obj_z	=  240;
			Enm023_SetEffect( _changeID, ENM023EFF_SMOKE );
			return true;
		}

		private bool ProcAtk_Karasu_Wing()
		{
			BattleMonster.Gravity		=  0;
			BattleMonster.GravityCof	=  0;
			switch( _phase )
			{
			// Waits for the current sequence, then the wind-up, then attacks with a feather,
			// glides 96 forward, and ends in the IDLE_END loop.
			case	ENM023_WINGSTEP_START:
				if( BtlAnm_IsEnd( _chgAnm ))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_KARASU1_ANM_ID_ATK_0, (int)BTLANM_EOA.Warp );
					BtlEnm_Flip2Ply();
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_011_wing );
					++_phase;
					_cnt	=  0;
				}
				break;
			case	ENM023_WINGSTEP_CHARGE:
				if( BtlAnm_IsEnd( _chgAnm ))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_KARASU1_ANM_ID_ATK_1, (int)BTLANM_EOA.Warp );
					// _ad.x holds the glide target, 96 ahead of the current x.
					_limit	=  ENM023_WING_FEATHER_CNT;
					if( Orient == Rigidbody.ORIENT.L )
					{
						_ad.x	=  _obj_x - ENM023_WING_FEATHER_X;
					}
					else
					{
						_ad.x	=  _obj_x + ENM023_WING_FEATHER_X;
					}
					Enm023_SetEffect( _changeID, ENM023EFF_KARASU_WING );
					++_phase;
					_cnt	=  0;
				}
				break;
			case	ENM023_WINGSTEP_ATK:
				// Eases x toward the target using the remaining time _limit - _cnt.
				_obj_x	=  SMOOTH_cnt2( _obj_x, _ad.x, _limit - _cnt );
				_cnt	+=  GetDeltaTime;
				if( _cnt >= _limit )
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_KARASU1_ANM_ID_IDLE_END, (int)BTLANM_EOA.Loop );
					return	true;
				}
				break;
			}
			return	false;
		}

		class Wing : Fiber
		{
			/// <summary>
			/// Feather fiber: moves 15 forward and 15 down per update and ends on a hit. After
			/// landing it lingers for 10 time units.
			/// </summary>
			const float ENM023_KARWING_SPEED_X= 15f;
			const float ENM023_KARWING_SPEED_Z= 15f;

			ENM023			_enm;
			AnimSprite		_anm;
			Vector3			_pos;
			float			_cnt;
			
			public Wing( ENM023EFFECT effect )
			{
				MonsterManager.Instance.FiberManager.Attach( this);
				wing_init( effect);
				Next( ENM023.PIPELINE_MAIN	, wing_main);
				Next( ENM023.PIPELINE_DRAW	, wing_draw);
			}

			protected override void settle()
			{
				wing_term();
			}
			
			private void wing_init( ENM023EFFECT eff )
			{
				_enm	=  eff.enm;
				_pos	=  eff.pos;
				_enm.BtlAnm_Entry( ref _anm, _enm.GetPrefabKarasu());
				_enm.BtlAnm_SetAnm( _anm, ENM023_KARASU1_ANM_ID_EFF2, (int)BTLANM_EOA.Warp );
				_enm.BtlAnm_SetFlipH( _anm, ( _enm.Orient == Rigidbody.ORIENT.R ) );
			}
			
			private void wing_main()
			{
				if( _enm.BtlEnm_IsEffOff())
				{
					Kill();
					return;
				}
				_enm.BtlAnm_Main( _anm);
				if( _pos.z <= 0 )
				{
					_cnt		+=  _enm.GetDeltaTime;
					// 60 / 6 = 10 time units on the ground.
					if( _cnt > ENM023_CHANGE_ENDTIME/6 )
					{
						Kill();
					}
					return;
				}
				if( _enm.Orient == Rigidbody.ORIENT.R )
				{
					_pos.x	+=  ENM023_KARWING_SPEED_X;
				}
				else
				{
					_pos.x	-=  ENM023_KARWING_SPEED_X;
				}
				_pos.z	-=  ENM023_KARWING_SPEED_Z;
				if( _pos.z <= 0.0f )
				{
					_pos.z	=  0.0f;
				}
				// A return of 1 from the hit test ends the feather.
				if( _enm.BtlDmg_LocateID( DamageParam.eDamageID.ENM011_UG_2, _pos) == 1 )
				{
					Kill();
				}
			}
			
			private void wing_draw()
			{
				_enm.BtlAnm_SetPos( _anm, _pos );
				_enm.BtlAnm_Draw( _anm);
			}
			
			private void wing_term()
			{
				_enm.BtlAnm_Leave( ref _anm );
			}
		};

		private void Enm023_EffAtkKarasu( ENM023EFFECT eff)
		{
			new Wing( eff);
		}

		// ---------------------------
		// ----- kinoko --------------
		// -------------------------
		const int	ENM023_KINOKOSTEP_START	=  0;
		const int	ENM023_KINOKOSTEP_END	=  1;

		string GetPrefabKinoko()
		{
			// Prefab holding the Kinoko form, per version.
			string[]	_S_prefab_kinoko	=  
			{
				"Prefabs/Enemy/ENM023",
				"Prefabs/Enemy/ENM023a",
				"Prefabs/Enemy/ENM023b_eff1"
			};
			return	_S_prefab_kinoko[mVersion];
		}

		int GetAnimKinoko( int id)
		{
			// [version, 0] is the idle sequence and [version, 1] the damage sequence, both
			// positions in that prefab's list.
			int[,]	_Enm023_AnimKinoko	=  
			{
				{ 25, 26 },
				{ 35, 36 },
				{  1,  2 },
			};
			return	_Enm023_AnimKinoko[mVersion, id];
		}

		private void ProcAtk_Change_Kitune_Kinoko()
		{
			Enm023_EntryChangeAnime( GetPrefabKinoko(), ENM023_KINOKO_ANM_ID_IDLE );
			// Drawn 24 higher.
			_chgOfs.z	=  24;
		}
		
		int ENM023_KINOKO_ANM_ID_IDLE
		{
			get	{  return	GetAnimKinoko( 0 );  }
		}
		
		int ENM023_KINOKO_ANM_ID_DMG
		{
			get	{  return	GetAnimKinoko( 1 );  }
		}
		
		//
		// ---- procAtk_kinoko ----
		
		int ENM023_KINOKO_TIME
		{
			// 120 plus Randi(120).
			get	{  return	(ENM023_CHANGE_ENDTIME *2) + Randi( ENM023_CHANGE_ENDTIME  * 2);  }
		}

		private bool ProcAtk_Kitune_Kinoko()
		{
			// The Kinoko form only waits. When a sequence ends, such as the damage sequence set
			// from S_FuncMain, it returns to idle.
			switch( _phase )
			{
			case	ENM023_KINOKOSTEP_START:
				BtlAnm_SetAnm( _chgAnm, ENM023_KINOKO_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
				++_phase;
				_cnt	=  ENM023_KINOKO_TIME;
				break;
			case	ENM023_KINOKOSTEP_END:
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetEff( _chgAnm, 0);
					BtlAnm_SetAnm( _chgAnm, ENM023_KINOKO_ANM_ID_IDLE, (int)BTLANM_EOA.Loop);
				}
				_cnt	-=  GetDeltaTime;
				if( _cnt < 0.0f )
				{
					return	true;
				}
				break;
			}
			return	false;
		}

		// ---------------------------
		// ----- kurage --------------
		// -------------------------
		const int	ENM023_KURAGE1_ANM_ID_IDLE	=  0;
		const int	ENM023_KURAGE1_ANM_ID_ATK0	= 16;
		const int	ENM023_KURAGE1_ANM_ID_ATK1	= 17;
		const int	ENM023_KURAGE1_ANM_ID_ATK2	= 18;

		const int	ENM023_GRABSTEP_INIT	=  0;
		const int	ENM023_GRABSTEP_START	=  1;
		const int	ENM023_GRABSTEP_CATCH	=  2;
		const int	ENM023_GRABSTEP_TUG		=  3;
		const int	ENM023_GRABSTEP_SUCK	=  4;
		const int	ENM023_GRABSTEP_RETURN	=  5;
		
		string GetPrefabKurage()
		{
			return	"Prefabs/Enemy/ENM019b";
		}

		private void ProcAtk_Change_Kurage_Grab()
		{
			Enm023_EntryChangeAnime( GetPrefabKurage(), ENM023_KURAGE1_ANM_ID_IDLE );
		}
		
		/// <summary>
		/// Distance from the tip at which the player is caught, and the delay before the sweep.
		/// </summary>
		const float	ENM023_GRAB_RANGE		= 72f;
		const int	ENM023_GRAB_DMG_DELAY	= 16;

		bool ProcAtk_Kurage_Grab()
		{
			BattlePlayer	player	=  BattlePlayer.GetBattlePlayer;

			switch( _phase )
			{
			// Starts the reach with collision asleep and the facing set by BtlEnm_Flip2PlyReverse.
			case	ENM023_GRABSTEP_INIT:
				BtlAnm_SetAnm( _chgAnm, ENM023_KURAGE1_ANM_ID_ATK0, (int)BTLANM_EOA.Warp );
				BtlCol_Sleep( true);
				BtlEnm_Flip2PlyReverse();
				++_phase;
				_cnt	=  0;
				break;
			case	ENM023_GRABSTEP_START:
				// The sweep starts after 26 time units, from 90 degrees.
				if( _cnt >= ENM023_GRAB_DMG_DELAY + 10 )
				{
					_isCatch	=  false;
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_019_needleB01);
					_angle	=  90;
					++_phase;
					_cnt	=  0;
				}
				else
				{
					_cnt	+=  GetDeltaTime;
				}
				break;
			case	ENM023_GRABSTEP_CATCH:
				// Sweeps 3 degrees per update toward 180 when facing right or toward 0 when facing
				// left, clamped there.
				if( Orient == Rigidbody.ORIENT.R)
				{
					_angle	+=  3;
					if( _angle > 180 )
					{
						_angle	=  180;
					}
				}
				else
				{
					_angle	-=  3;
					if( _angle < 0 )
					{
						_angle	=  0;
					}
				}
				// Tip point on an ellipse from BtlMath_Ellipse_Deg( angle, 336, 0.25 ), relative
				// to the monster.
				Vector3	_tp	=  BtlMath_Ellipse_Deg( _angle, 336f, 0.25f );
				_tp	+=  _obj;
				float	length	=  BtlMath_LengthP2_2D( _ply, _tp);
                // Within 72 of the tip, a valid player is caught once. While caught or within
                // range, the player is placed at the tip and the aim follows.
                if( _isCatch || length < ENM023_GRAB_RANGE )
				{
					if( !_isCatch && ( !BtlObj_IsInvalid( player )) )
					{
						_isCatch	=  true;
						player.DeleteFlag( BattleObject.eFlag.GUARD );
						BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_019_needleA, _obj_x);
						player.SetRequest( BattleObject.eRequestType.DAMAGE );
						player.PainFrame	=  2;
						player.SetFlag( BattleObject.eFlag.IGNORE );
						player.DeleteFlag( BattleObject.eFlag.GUARD );
					}
					player.ScreenPosition	=  _tp;
					BtlFld_SetAim( player.ScreenPosition);
				}
				// The sweep lasts 31 time units.
				if( _cnt >= ENM023_GRAB_DMG_DELAY + 15)
				{
					_tp		=  _obj;
					if( Orient == Rigidbody.ORIENT.L)
					{
						_tp.x	+=  24;
					}
					else
					{
						_tp.x	-=  24;
					}
                    _ad	=  BtlMath_InclineP2_2D( _ply, _tp, 24);
					++_phase;
					_cnt	=  0;
				}
				else
				{
					_cnt	+=  GetDeltaTime;
				}
				break;
			case	ENM023_GRABSTEP_TUG:
				if( _isCatch)
				{
					float	sx;
					if( Orient == Rigidbody.ORIENT.L)
					{
						sx	=  1.0f;
					}
					else
					{
						sx	=  -1.0f;
					}
					if( _cnt < 7 )
					{
						sx	*=  288;
					}
					else if( _cnt < 15 )
					{
						sx	*=  48;
					}
					else
					{
						sx	*=  24;
					}
					_tp	=  _obj;
					_tp.x	+=  sx;
					player.ScreenPosition	=  _tp;
					BtlFld_SetAim( player.ScreenPosition);
				}
				// Caught players are sucked; a missed grab goes straight to the return sequence.
				if( BtlAnm_IsEnd( _chgAnm) )
				{
					if( _isCatch)
					{
						BtlAnm_SetAnm( _chgAnm, ENM023_KURAGE1_ANM_ID_ATK1, (int)BTLANM_EOA.Warp );
						_SuckCnt	=  0;
						_phase		=  ENM023_GRABSTEP_SUCK;
					}
					else
					{
						BtlAnm_SetAnm( _chgAnm, ENM023_KURAGE1_ANM_ID_ATK2, (int)BTLANM_EOA.Warp );
						_phase		=  ENM023_GRABSTEP_RETURN;
					}
					_cnt	=  0;
				}
				else
				{
					_cnt	+=  GetDeltaTime;
				}
				break;
			case	ENM023_GRABSTEP_SUCK:
				int	anmfrm	=  BtlAnm_GetFrame( _chgAnm );
				
				// On frames 4, 25, 56 and 123 of the suck animation a sound plays and a held
				// player takes ENM019_UG_SUCK. IGNORE is lifted for the hit and set again
				// afterwards.
				if( anmfrm == 4 || anmfrm == 4 + 21 || anmfrm == 17 + 39 || anmfrm == 20 + 103 )
				{
					BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_019_needleB02, _obj_x);
					if( _isCatch )
					{
						float	sx;

						if( Orient == Rigidbody.ORIENT.L)
						{
							sx	=  24;
						}
						else
						{
							sx	=  -24;
						}
						player.DeleteFlag( BattleObject.eFlag.IGNORE );
						BtlDmgEnm_DirectPlyID( DamageParam.eDamageID.ENM019_UG_SUCK, _obj);
						if( _SuckCnt < 3 )
						{
							// Only the first three suck hits set pain frames.
							player.PainFrame		=  3;
						}
						player.SetFlag( BattleObject.eFlag.IGNORE );
						++_SuckCnt;
						_tp	=  _obj;
						_tp.x	+=  sx;
						player.ScreenPosition	=  _tp;
					}
				}
				if( BtlAnm_IsEnd( _chgAnm) )
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_KURAGE1_ANM_ID_ATK2, (int)BTLANM_EOA.Warp );
					++_phase;
					_cnt	=  0;
				}
				break;
			case	ENM023_GRABSTEP_RETURN:
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_KURAGE1_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
					// Lets go of the player before reporting done.
					ProcAtk_Kurage_Cancel();
					return	true;
				}
				break;
			}
			return	false;
		}
		
		void ProcAtk_Kurage_Cancel()
		{
			// Only a held player is changed: IGNORE is removed and pain frames are zeroed.
			if( _isCatch )
			{
				_isCatch	=  false;
				BattlePlayer.GetBattlePlayer.DeleteFlag( BattleObject.eFlag.IGNORE );
				BattlePlayer.GetBattlePlayer.PainFrame		=  0;
			}
		}

		// ---------------------------
		// ----- moyai ---------------
		// -------------------------
		const int	ENM023_MOYAISTEP_START	=  0;
		const int	ENM023_MOYAISTEP_FALL	=  1;
		const int	ENM023_MOYAISTEP_END	=  2;

		/// <summary>
		/// Start height and fall per update. From 1280, falling 45 per update reaches the ground on
		/// the 29th update; the form then waits 40.
		/// </summary>
		const float	ENM023_MOYAI_POSZ		=  1280f;
		const float	ENM023_MOYAI_FALL		=  45f;
		const int	ENM023_MOYAI_TIME		=  40;

		string GetPrefabMoyai()
		{
			// Prefab holding the Moyai form, per version.
			string[]	_S_prefab_moyai	=  
			{
				"Prefabs/Enemy/ENM023",
				"Prefabs/Enemy/ENM023a",
				"Prefabs/Enemy/ENM023b_eff1"
			};
			return	_S_prefab_moyai[mVersion];
		}

		int GetAnimMoyai( int id )
		{
			int[]	_Enm023_AnimMoyai	=  
			{
				27,
				37,
				3,
			};
			return	_Enm023_AnimMoyai[mVersion];
		}

		private void ProcAtk_Change_Kitune_Moyai()
		{
			Enm023_EntryChangeAnime( GetPrefabMoyai(), ENM023_MOYAI_ANM_ID_IDLE );
		}
		
		int ENM023_MOYAI_ANM_ID_IDLE
		{
			get	{  return	GetAnimMoyai( 0 );  }
		}

		private bool Init_Kitune_Moyai()
		{
			// Drops onto the player: 3 to the side it came from, 1 less in y, at height 1280, and
			// untargetable until landing.
			if( _obj_x > _ply_x)
			{
				_obj_x	=  _ply_x + 3;
			}
			else
			{
				_obj_x	=  _ply_x - 3;
			}
			
			_obj_y	=  _ply_y - 1;
			_obj_z	=  ENM023_MOYAI_POSZ;
			
			Hor_SetTargetOff( true);
			return	true;
		}
		
		private bool ProcAtk_Kitune_Moyai()
		{
			switch( _phase )
			{
			case	ENM023_MOYAISTEP_START:
				BtlAnm_SetAnm( _chgAnm, ENM023_MOYAI_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
				_obj_z	=  ENM023_MOYAI_POSZ;
				BtlEnm_PlaySE( SoundManager.eSELabel.SE_023_moyai_fall);
				++_phase;
				break;
			case	ENM023_MOYAISTEP_FALL:
				this.BattleMonster.Gravity	=  0.0f;
				_obj_z	-=  ENM023_MOYAI_FALL;
				// The hit is placed on every falling update.
				_hit	=  BtlDmg_LocateID( DamageParam.eDamageID.ENM023_UG_MOYAI, _obj );
				if( _obj_z <= 0 )
				{
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_023_moyai_ground);
					_obj_z	=  0;
					Hor_SetTargetOff( false);
					++_phase;
					_cnt	=  ENM023_MOYAI_TIME;
				}
				break;
			case	ENM023_MOYAISTEP_END:
				_cnt	-=  GetDeltaTime;
				if( _cnt < 0)
				{
					return	true;
				}
				break;
			}
			return	false;
		}
		// ---------------------------
		// ----- gingo ---------------
		// -------------------------
		const int	ENM023_NEKU_ANM_ID_IDLE			=  8;
		/// <summary>
		/// Positions in the ENM023b_eff1 list for the Gingo form and its effects.
		/// </summary>
		const int	ENM023_NEKU_ANM_ID_PSY_0		=  9;
		const int	ENM023_NEKU_ANM_ID_PSY_1		= 10;
		const int	ENM023_NEKU_ANM_ID_ATK1			= 11;
		const int	ENM023_NEKU_ANM_ID_ATK1_EFF		= 15;

		const int	ENM023_NEKU_ANM_ID_ATK2_0		= 19;
		const int	ENM023_NEKU_ANM_ID_ATK2_1		= 20;
		const int	ENM023_NEKU_ANM_ID_ATK2_2		= 21;
		const int	ENM023_NEKU_ANM_ID_ATK2_EFF_0	= 22;
		const int	ENM023_NEKU_ANM_ID_ATK2_EFF_1	= 23;
		const int	ENM023_NEKU_ANM_ID_ATK2_EFF_2	= 24;

		const int	ENM023_NEKU_ANM_ID_ATK3			= 25;
		const int	ENM023_NEKU_ANM_ID_ATK3_EFF		= 29;

		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_0	= 33;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_1	= 34;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_2	= 35;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_3	= 36;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_4	= 37;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_5	= 38;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_6	= 39;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_7	= 40;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_8	= 41;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_9	= 42;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_10	= 43;
		const int	ENM023_NEKU_ANM_ID_ATK4_PSY_11	= 44;

		const int	ENM023_NEKU_ANM_ID_ATK5_ICE_0	= 45;
		const int	ENM023_NEKU_ANM_ID_ATK5_ICE_1	= 46;
		const int	ENM023_NEKU_ANM_ID_ATK5_ICE_2	= 47;
		const int	ENM023_NEKU_ANM_ID_ATK5_ICE_3	= 48;
		const int	ENM023_NEKU_ANM_ID_ATK5_ICE_4	= 49;
		const int	ENM023_NEKU_ANM_ID_ATK5_ICE_5	= 50;
		const int	ENM023_NEKU_ANM_ID_ATK5_ICE_6	= 51;
		const int	ENM023_NEKU_ANM_ID_ATK5_ICE_7	= 52;

		string GetPrefabNeku()
		{
			return	"Prefabs/Enemy/ENM023b_eff1";
		}

		private void ProcAtk_Change_Kitune_Neku()
		{
			Enm023_EntryChangeAnime( GetPrefabNeku(), ENM023_NEKU_ANM_ID_IDLE );
		}

		bool Init_Kitune_Neku()
		{
			// Randi(4) picks the attack: 0 stab, 1 rush, 2 pierce, anything else psy.
			_phase2	=  Randi( 4 );
			return	true;
		}

		private bool ProcAtk_Kitune_Neku()
		{
			if( _phase2 == 0)
			{
				return	S_ProcAtk_Kitune_Gingo_Stab();
			}
			else if( _phase2 == 1)
			{
				return	S_ProcAtk_Kitune_Gingo_Rush();
			}
			else if( _phase2 == 2)
			{
				return	S_ProcAtk_Kitune_Gingo_Pierce();
			}
			else
			{
				return	S_ProcAtk_Kitune_Gingo_Psy();
			}
		}

		private void S_Approach()
		{
			// Each call moves 1/8 of the way to a point 99 beside the player, at the player's y.
			// Within 324 of the left edge it aims 99 left of the player, within 324 of the right
			// edge 99 right, and otherwise by facing. Example: from 800 away it covers 100 in one
			// call.
			const	float	SCRL_LIMIT	=  324.0f;
			const	float	DIST		=  99.0f;
			
			BtlObj_LookPos( _ply_x);
			Vector2 dg_pos;
			BattleField.ClipMoveField	field	=  BattleField.GetBattleField.GetClipField();
			if( _obj_x < field.ClipLeft + SCRL_LIMIT )
			{
				dg_pos.x	=  _ply_x - DIST;
			}
			else if( _obj_x > field.ClipRight - SCRL_LIMIT )
			{
				dg_pos.x	=  _ply_x + DIST;
			}
			else if( Orient == Rigidbody.ORIENT.L )
			{
				dg_pos.x	=  _ply_x - DIST;
			}
			else
			{
				dg_pos.x	=  _ply_x + DIST;
			}
			dg_pos.y	=  _ply_y;
			
			_obj_x	+=  ( dg_pos.x - _obj_x ) / 8;
			_obj_y	+=  ( dg_pos.y - _obj_y ) / 8;
		}
		
		bool _is_gingo_stab;

		bool S_ProcAtk_Kitune_Gingo_Stab()
		{
			// The first update sets up the stab. It approaches while _cnt is at most 14 and places
			// one hit at 17.
			if( _cnt == 0)
			{
				BtlEnm_Flip2Ply();
				BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_ATK1, (int)BTLANM_EOA.Warp );
				Enm023_SetEffect( _changeID, ENM023EFF_NEKU_ATK1 );
				BtlEnm_PlaySE( SoundManager.eSELabel.SE_psy_swordpierce01);
				_is_gingo_stab	=  false;
			}
			if( _cnt <= 14 )
			{
				S_Approach();
			}
			if( _cnt >= 17 && !_is_gingo_stab)
			{
				_is_gingo_stab	=  true;
				// The hit is placed ahead by the width Hor_GetDmgPrm_sizX returns for 159.
				float	sx	=  Hor_GetDmgPrm_sizX( 159 );
				Vector3	pos	=  _obj;
				if( Orient == Rigidbody.ORIENT.L)
				{
					pos.x	-=	sx;
				}
				else
				{
					pos.x	+=	sx;
				}
				BtlDmg_LocateID( DamageParam.eDamageID.ENM023_UG_NEKU_STAB, pos);
			}
			_cnt += GetDeltaTime;
			if( BtlAnm_IsEnd( _chgAnm))
			{
				BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
				return	true;
			}
			return	false;
		}
		
		bool _is_gingo_rush_0;
		bool _is_gingo_rush_1;
		bool _is_gingo_rush_2;
		bool S_ProcAtk_Kitune_Gingo_Rush()
		{
			switch( _phase )
			{
			// Step 0 approaches for 18 time units, putting collision to sleep after 1. Step 1
			// places the rush hit every update for 18 more, counting up to two hits in _limit.
			// Step 2 waits for the finish sequence.
			case	0:
				if( _cnt == 0)
				{
					BtlEnm_Flip2Ply();
					Enm023_SetEffect( _changeID, ENM023EFF_NEKU_ATK2_0 );
					_is_gingo_rush_0	=  false;
					_is_gingo_rush_1	=  false;
					_is_gingo_rush_2	=  false;
				}
				if( _cnt >= 1 && !_is_gingo_rush_0)
				{
					_is_gingo_rush_0	=  true;
					BtlCol_Sleep( true );
					BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_ATK2_0, (int)BTLANM_EOA.Warp );
				}
				S_Approach();
				_cnt += GetDeltaTime;
				if( _cnt >= 18 && !_is_gingo_rush_1)
				{
					_is_gingo_rush_1	=  true;
					Enm023_SetEffect( _changeID, ENM023EFF_NEKU_ATK2_1 );
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_psy_beat_stab01_01);
				}
				if( _cnt > 18)
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_ATK2_1, (int)BTLANM_EOA.Loop );
					++_phase;
					_cnt	=  0;
					_limit	=  0;
				}
				break;
			case	1:
				float	sx	=  Hor_GetDmgPrm_sizX( 159 );
				Vector3	pos	=  _obj;
				if( Orient == Rigidbody.ORIENT.L)
				{
					pos.x	-=	sx;
				}
				else
				{
					pos.x	+=	sx;
				}

				if( _limit < 2)
				{
					_hit	=  BtlDmg_LocateID( DamageParam.eDamageID.ENM023_UG_NEKU_RUSH, pos );
					if( _hit == 1)
					{
						++_limit;
					}
				}
				else
				{
					_hit	=  BtlDmg_LocateID( DamageParam.eDamageID.ENM023_UG_NEKU_RUSH, pos );
				}
				if( _cnt >= 18 && !_is_gingo_rush_2)
				{
					_is_gingo_rush_2	=  true;
					Enm023_SetEffect( _changeID, ENM023EFF_NEKU_ATK2_2 );
				}
				if( _cnt > 18)
				{
					// Ends the rush effect fibers before the finish.
					_effect_leave_flag	=  true;
					BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_ATK2_2, (int)BTLANM_EOA.Warp );
					BtlCol_Sleep( false);
					++_phase;
					_cnt	=  0;
				}
				else
				{
					_cnt += GetDeltaTime;
				}
				break;
			case	2:
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
					return	true;
				}
				break;
			}
			return	false;
		}
		
		bool S_ProcAtk_Kitune_Gingo_Pierce()
		{
			if( _cnt == 0)
			{
				_cnt	+=  1;
				BtlEnm_Flip2Ply();
				BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_ATK3, (int)BTLANM_EOA.Warp );
				Enm023_SetEffect( _changeID, ENM023EFF_NEKU_ATK3 );
				// The direction to the player is fixed at the start.
				_angle	=  BtlMath_RadToDeg( Mathf.Atan2( _ply_y - _obj_y, _ply_x - _obj_x ) );
				BtlEnm_PlaySE( SoundManager.eSELabel.SE_psy_piercestab_stab01_01);
			}
			// From animation frame 20 on, collision sleeps and the monster moves 45 per update
			// along that direction, with the hit ahead of it.
			if( BtlAnm_GetFrame( _chgAnm) >= 20 )
			{
                BtlCol_Sleep( true);
				Vector3	pos	=  _obj;
				BtlMgr_Move( ref pos, _angle, ENM023_MOYAI_FALL);
				_obj	=  pos;
				float	sx	=  Hor_GetDmgPrm_sizX( 159 );
				if( Orient == Rigidbody.ORIENT.L)
				{
					pos.x	-=	sx;
				}
				else
				{
					pos.x	+=	sx;
				}
				BtlDmg_LocateID( DamageParam.eDamageID.ENM023_UG_NEKU_PIERCE, pos );
			}
			if( BtlAnm_IsEnd( _chgAnm) )
			{
				BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
				BtlCol_Sleep( false);
				return	true;
			}
			return	false;
		}
		
		bool S_ProcAtk_Kitune_Gingo_Psy ()
		{
			switch( _phase )
			{
			// Step 0 plays the cast, then loops it and drops a meteor or an ice pillar at the
			// player's ground position, chosen by Randi(2). Step 1 waits 120, and step 2 plays the
			// cast again and ends.
			case	0:
				if( _cnt == 0)
				{
					++_cnt;
					BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_PSY_1, (int)BTLANM_EOA.Warp );
				}
				if( BtlAnm_IsEnd( _chgAnm) == true )
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_PSY_0, (int)BTLANM_EOA.Loop );
					++_phase;
					_cnt	=  0;
					Vector3	pos		=  _ply;
					pos.z	=  0;
					if( Randi( 2 ) != 0 )
					{
						Enm023_SetEffectEX( _changeID, ENM023EFF_NEKU_ATK4_PSY, pos );
					}
					else
					{
						Enm023_SetEffectEX( _changeID, ENM023EFF_NEKU_ATK5_ICE, pos );
					}
				}
				break;
			case	1:
				if( _cnt > 120 )
				{
					++_phase;
					_cnt	=  0;
				}
				else
				{
					_cnt += GetDeltaTime;
				}
				break;
			case	2:
				if( _cnt == 0.0f )
				{
					++_cnt;
					BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_PSY_1, (int)BTLANM_EOA.Warp );
				}
				if( BtlAnm_IsEnd( _chgAnm) == true )
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_NEKU_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
					return	true;
				}
				break;
			}
			this.BattleMonster.Gravity	=  0.0f;
			// Height follows 48 + sin(_cnt * 8 degrees) * 24, staying between 24 and 72.
			_obj_z	=  48 + Mathf.Sin( BtlMath_DegToRad( ( _cnt * 8 ) % 360 )) * 24 ;
			return	false;
		}

		// ----
		class Ice : Fiber
		{
			/// <summary>
			/// Ice pillar fiber: grows through four stages of 18 time units at the target point,
			/// then rises 15 per update until height 600. Its hit is placed every update.
			/// </summary>
			const int	ENM023_ICEPHASE_LV1	=  0;
			const int	ENM023_ICEPHASE_LV2	=  1;
			const int	ENM023_ICEPHASE_LV3	=  2;
			const int	ENM023_ICEPHASE_LV4	=  3;
			const int	ENM023_ICEPHASE_FIRE=  4;
			
			const float	ENM023_ICE_UPSPEED		= 15f;

			ENM023					_enm;
			AnimSprite				_anm;
			float					_cnt;
			int						_phase;
			Vector3					_pos;
			bool					_is_atk5_ice_0;
			
			/// <summary>
			/// Stage sequences, indexed by the stage being left.
			/// </summary>
			int[]	_S_ProcIce_AnmTbl	=
			{
				ENM023_NEKU_ANM_ID_ATK5_ICE_3,
				ENM023_NEKU_ANM_ID_ATK5_ICE_4,
				ENM023_NEKU_ANM_ID_ATK5_ICE_5,
				ENM023_NEKU_ANM_ID_ATK5_ICE_6,
			};
			
			public Ice( ENM023EFFECT effect )
			{
				MonsterManager.Instance.FiberManager.Attach( this);
				ice_init( effect);
				Next( ENM023.PIPELINE_MAIN	, ice_main);
				Next( ENM023.PIPELINE_DRAW	, ice_draw);
			}

			protected override void settle()
			{
				ice_term();
			}
			
			private void ice_init( ENM023EFFECT eff )
			{
				_enm	=  eff.enm;
				_pos	=  eff.pos;
				_enm.BtlAnm_Entry( ref _anm, _enm.GetPrefabNeku());
				_enm.BtlAnm_SetAnm( _anm, ENM023_NEKU_ANM_ID_ATK5_ICE_2, (int)BTLANM_EOA.Warp );
				_enm.BtlAnm_SetFlipH( _anm, ( _enm.Orient == Rigidbody.ORIENT.R ) );
			}
			
			private void ice_main()
			{
				if( _enm.BtlEnm_IsEffOff())
				{
					Kill();
					return;
				}
				// On entering the rising stage it ends the generic Effect fibers once, then
				// climbs.
				if( _phase == ENM023_ICEPHASE_FIRE)
				{
					if( _cnt == 0)
					{
						++_cnt;
						_enm._effect_leave_flag	=  true;
					}
					_pos.z	+=	ENM023_ICE_UPSPEED;
					if( _pos.z >= 600 )
					{
						Kill();
						return;
					}
				}
				else
				{
					if( _phase == ENM023_ICEPHASE_LV1)
					{
						_enm.BtlAnm_SetFlipH( _anm, false);
						// 15 time units into the first stage, one extra effect spawns.
						if( _cnt >= 15 && !_is_atk5_ice_0)
						{
							_is_atk5_ice_0	=  true;
							_enm.Enm023_SetEffectEX( ENM023_CHANGE_GINGO, ENM023EFF_NEKU_ATK5_ICE_0, _pos );
						}
					}
					_cnt += _enm.GetDeltaTime;
					if( _cnt > 18)
					{
						_enm.BtlAnm_SetAnm( _anm, _S_ProcIce_AnmTbl[_phase], (int)BTLANM_EOA.Warp );
						++_phase;
						_cnt	=  0;
						// Leaving the fourth stage spawns two more effects and plays the launch
						// sound; the other stages play the growth sound.
						if( _phase  == ENM023_ICEPHASE_FIRE)
						{
							_enm.Enm023_SetEffectEX( ENM023_CHANGE_GINGO, ENM023EFF_NEKU_ATK5_ICE_1, _pos );
							_enm.Enm023_SetEffectEX( ENM023_CHANGE_GINGO, ENM023EFF_NEKU_ATK5_ICE_2, _pos );
							_enm.BtlSnd_PlaySE( SoundManager.eSELabel.SE_psy_pirrar_tobu01_01, _pos.x );
						}
						else
						{
							_enm.BtlSnd_PlaySE( SoundManager.eSELabel.SE_psy_pirrar_nobiru01_01, _pos.x );
						}
					}
				}
				_enm.BtlDmg_LocateID( DamageParam.eDamageID.ENM023_UG_NEKU_ICE, _pos);
				_enm.BtlAnm_Main( _anm);
			}
			
			private void ice_draw()
			{
				_enm.BtlAnm_SetPos( _anm, _pos);
				_enm.BtlAnm_Draw( _anm);
			}

			private void ice_term()
			{
				_enm.BtlAnm_Leave( ref _anm);
			}
		}

		private void Enm023_EffAtkIce( ENM023EFFECT eff)
		{
			new Ice( eff);
		}

		// ----
		class Mtr : Fiber
		{
			/// <summary>
			/// Meteor fiber: starts at height 1200, falling 15 per update and 0.6 faster each
			/// update. On the ground it plays the impact and spawns two effects and a camera shake.
			/// It spawns four tips on the next update and ends on the one after.
			/// </summary>
			const int	ENM023_PSYPHASE_INIT	= 0;
			const int	ENM023_PSYPHASE_FALL	= 1;
			const int	ENM023_PSYPHASE_BREAK	= 2;
			const int	ENM023_PSYPHASE_END		= 3;
		
			const float	ENM023_PSY_INITZ		= 1200f;
			const float	ENM023_PSY_INITSPD		= 15f;
			const float	ENM023_PSY_GVA			= 0.6f;
		
			ENM023					_enm;
			AnimSprite				_anm;
			AnimSprite				_anmSub;
			int						_phase;
			Vector3					_pos;
			float					_adz;
			
			public Mtr( ENM023EFFECT effect )
			{
				MonsterManager.Instance.FiberManager.Attach( this);
				mtr_init( effect);
				Next( ENM023.PIPELINE_MAIN	, mtr_main);
				Next( ENM023.PIPELINE_DRAW	, mtr_draw);
			}

			protected override void settle()
			{
				mtr_term();
			}
			
			private void S_SetPos_MeteorSdw()
			{
			}
			
			private void S_Proc_MeteorSdw()
			{
				S_SetPos_MeteorSdw();
			}
			
			private void mtr_init( ENM023EFFECT eff )
			{
				_enm	=  eff.enm;
				_pos	=  eff.pos;
				_enm.BtlAnm_Entry( ref _anm, _enm.GetPrefabNeku());
				_enm.BtlAnm_SetAnm( _anm, ENM023_NEKU_ANM_ID_ATK4_PSY_2, (int)BTLANM_EOA.Warp );
				_enm.BtlAnm_SetFlipH( _anm, ( _enm.Orient == Rigidbody.ORIENT.R ) );
			}
			
			private void mtr_main()
			{
				if( _enm.BtlEnm_IsEffOff())
				{
					Kill();
					return;
				}
				switch( _phase )
				{
				case	ENM023_PSYPHASE_INIT:
					_pos.z	=  ENM023_PSY_INITZ;
					_adz	=  ENM023_PSY_INITSPD;
					_enm.BtlAnm_SetFlipH( _anm, false );
					_enm.BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_psy_psycofall01, _pos.x);
					++_phase;
					break;
				case	ENM023_PSYPHASE_FALL:
					_pos.z	-=  _adz;
					if( _pos.z <= 0 )
					{
						_pos.z	=  0;
						_enm.BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_psy_psycofall01_ground, _pos.x);
						_enm.BtlAnm_SetAnm( _anm, ENM023_NEKU_ANM_ID_ATK4_PSY_7, (int)BTLANM_EOA.Warp );
						Vector3	pos		=  _pos;
						pos.z	=  0;
						_enm.Enm023_SetEffectEX( ENM023_CHANGE_GINGO, ENM023EFF_NEKU_ATK4_PSY_0, pos);
						_enm.Enm023_SetEffectEX( ENM023_CHANGE_GINGO, ENM023EFF_NEKU_ATK4_PSY_1, pos);
						_enm.Enm023_EntryNekuShake();
						++_phase;
					}
					else
					{
						_adz	+=  ENM023_PSY_GVA;
					}
					break;
				case	ENM023_PSYPHASE_BREAK:
					{
						// Four tip kinds are used, starting at a random one of the four. They
						// launch at 56.25, 78.75, 101.25 and 123.75 degrees plus an integer jitter
						// of 360 * (Randi(512) - 256) / 65536, which truncates to -1, 0 or 1.
						int[]	random	=  new int[]{ ENM023EFF_NEKU_ATK4_PSY_3, ENM023EFF_NEKU_ATK4_PSY_4, ENM023EFF_NEKU_ATK4_PSY_5, ENM023EFF_NEKU_ATK4_PSY_6 };
						float[]	d_random	=  new float[]{ 56.25f, 78.75f, 101.25f, 123.75f };
						ENM023EFFECT	e;
						e.enm	=  _enm;
						e.changeID	=  ENM023_CHANGE_GINGO;
						e.pos	=  _pos;
						e.pos.z	=  0;
						int				st_point	=  _enm.Randi( 4 );
						for( int i = 0; i < 4; ++i )
						{
							e.anm	=  random[( st_point + i ) % 4];
							e.buff	=  (int)d_random[i] + 360 * ( _enm.Randi( 256 * 2 ) - 256 ) / ( 256 * 256 );
							_enm.Enm023_SetEffectDetails( e );
						}
						++_phase;
					}
					break;
				case	ENM023_PSYPHASE_END:
					Kill();
					return;
				}
				// The hit is placed on every update, including while falling.
				_enm.BtlDmg_LocateID( DamageParam.eDamageID.ENM023_UG_NEKU_PSY, _pos);
				S_Proc_MeteorSdw();
				_enm.BtlAnm_Main( _anm);
			}
			
			private void mtr_draw()
			{
				_enm.BtlAnm_SetPos( _anm, _pos );
				_enm.BtlAnm_Draw( _anm);
			}

			private void mtr_term()
			{
				_enm.BtlAnm_Leave( ref _anm);
			}
		};

		private void Enm023_EffAtkMtr( ENM023EFFECT eff)
		{
			new Mtr( eff);
		}
		
		// ----
		class MtrTip : Fiber
		{
			/// <summary>
			/// Meteor tip fiber: launched in the x-z plane at angle _buff with speed 13.2 plus
			/// Randi(3) * 0.3. It loses 0.6 of vertical speed per update and ends when it reaches
			/// the ground.
			/// </summary>
			const int	ENM023_PSYPHASE_INIT	= 0;
			const int	ENM023_PSYPHASE_FALL	= 1;
			const int	ENM023_PSYPHASE_BREAK	= 2;
			const int	ENM023_PSYPHASE_END		= 3;

			const float	ENM023_PSY_INITZ		= 1200f;
			const float	ENM023_PSY_INITSPD		= 15f;
			const float	ENM023_PSY_GVA			= 0.6f;
		
			const float	ENM023_PSYTIP_SPD		=  13.200001f;
			const float	ENM023_PSYTIP_GVA		=  0.6f;
		
		
			ENM023				_enm;
			AnimSprite			_anm;
			AnimSprite			_anmSub;
			int					_cnt;
			Vector3				_pos;
			Vector3				_ad;
			int					_buff;
		
			public MtrTip( ENM023EFFECT effect )
			{
				MonsterManager.Instance.FiberManager.Attach( this);
				mtrtip_init( effect);
				Next( ENM023.PIPELINE_MAIN	, mtrtip_main);
				Next( ENM023.PIPELINE_DRAW	, mtrtip_draw);
			}

			protected override void settle()
			{
				mtrtip_term();
			}
			
			private void S_SetPos_MeteorSdw()
			{
			}
			
			private void mtrtip_init( ENM023EFFECT eff )
			{
				_enm	=  eff.enm;
				_pos	=  eff.pos;
				_buff	=  eff.buff;
				int		anm;
				// Unknown effect ids fall back to the first tip sequence.
				switch( eff.anm )
				{
				case	ENM023EFF_NEKU_ATK4_PSY_3:
				default:
					anm		=  ENM023_NEKU_ANM_ID_ATK4_PSY_8;
					break;
				case	ENM023EFF_NEKU_ATK4_PSY_4:
					anm		=  ENM023_NEKU_ANM_ID_ATK4_PSY_9;
					break;
				case	ENM023EFF_NEKU_ATK4_PSY_5:
					anm		=  ENM023_NEKU_ANM_ID_ATK4_PSY_10;
					break;
				case	ENM023EFF_NEKU_ATK4_PSY_6:
					anm		=  ENM023_NEKU_ANM_ID_ATK4_PSY_11;
					break;
				}
				_enm.BtlAnm_Entry( ref _anm, _enm.GetPrefabNeku());
				_enm.BtlAnm_SetAnm( _anm, anm, (int)BTLANM_EOA.Warp );
				_enm.BtlAnm_SetFlipH( _anm, ( _enm.Orient == Rigidbody.ORIENT.R ) );
			}
			
			private void mtrtip_main()
			{
				if( _enm.BtlEnm_IsEffOff())
				{
					Kill();
					return;
				}
				if( _cnt == 0)
				{
					++_cnt;
					float		tspd	=  ENM023_PSYTIP_SPD + _enm.Randi( 3 ) * 0.3f;
					_enm.BtlAnm_SetFlipH( _anm, false );
					_ad.x	=  tspd * Mathf.Cos( _enm.BtlMath_DegToRad( _buff ));
					_ad.y	=  0;
					_ad.z	=  tspd * Mathf.Sin( _enm.BtlMath_DegToRad( _buff ));
				}
				_pos	+=  _ad;
				if( _pos.z <= 0 )
				{
					Kill();
					return;
				}
				if( _enm.BtlAnm_IsEnd( _anm))
				{
					// When a launch sequence ends, it loops the sequence five positions earlier,
					// for example 41 to 36.
					_enm.BtlAnm_SetAnm( _anm, _anm.CurAnimIndex - 5, (int)BTLANM_EOA.Loop );
				}
				_ad.z	-=  ENM023_PSYTIP_GVA;
				S_SetPos_MeteorSdw();
				_enm.BtlAnm_Main( _anm);
			}
			
			private void mtrtip_draw()
			{
				_enm.BtlAnm_SetPos( _anm, _pos );
				_enm.BtlAnm_Draw( _anm);
			}

			private void mtrtip_term()
			{
				_enm.BtlAnm_Leave( ref _anm );
			}
		};

		private void Enm023_EffAtkMtrTip( ENM023EFFECT eff)
		{
			new MtrTip( eff);
		}
		
		// ----
		class Shake : Fiber
		{
			/// <summary>
			/// Camera shake fiber: offsets the camera by plus or minus 15 with random signs, 0.75
			/// less each update, so it lasts 20 updates unless effects turn off first.
			/// </summary>
			const float NEKUSHAKE_SHAKE_VAL	= 15f;
			const float NEKUSHAKE_SHAKE_DEC = 0.75f;

			ENM023			_enm;
			float			_val;
		
			public Shake( ENM023 monster )
			{
				MonsterManager.Instance.FiberManager.Attach( this);
				_enm	=  monster;
				shake_init();
				Next( ENM023.PIPELINE_MAIN	, shake_main);
				Next( ENM023.PIPELINE_DRAW	, shake_draw);
			}

			protected override void settle()
			{
				shake_term();
			}
			
			private void shake_init()
			{
				_val	=  NEKUSHAKE_SHAKE_VAL;
			}
			
			private void shake_main()
			{
				Vector2	ofs;
				ofs.x	=  _enm.Randi( 2 ) != 0 ?  -_val : _val;
				ofs.y	=  _enm.Randi( 2 ) != 0 ?  -_val : _val;
				BattleCamera.GetBattleCamera.ShakeOffset	=  ofs;
				
				_val	-=  NEKUSHAKE_SHAKE_DEC;
				if( _val <= 0 || _enm.BtlEnm_IsEffOff())
				{
					// The offset is zeroed on exit in both cases.
					BattleCamera.GetBattleCamera.ShakeOffset	=  Vector2.zero;
					Kill();
				}
			}
			
			private void shake_draw()
			{
			}
			
			private void shake_term()
			{
			}
		};
		
		private void Enm023_EntryNekuShake()
		{
			new Shake( this );
		}
		
		// ---------------------------
		// ----- okami body ----------
		// -------------------------
		const int	ENM023_OKAMI1_ANM_ID_IDLE		=  0;
		const int	ENM023_OKAMI1_ANM_ID_MOVE		=  4;
		const int	ENM023_OKAMI1_ANM_ID_ATK		= 17;
		const int	ENM023_OKAMI1_ANM_ID_TURN		= 18;
		const int	ENM023_OKAMI1_ANM_ID_EFF		= 20;
		const int	ENM023_OKAMI1_ANM_ID_TURN_EFF	= 19;

		string GetPrefabOkami()
		{
			return	"Prefabs/Enemy/ENM002";
		}

		private void ProcAtk_Change_Okami_Body()
		{
			Enm023_EntryChangeAnime( GetPrefabOkami(), ENM023_OKAMI1_ANM_ID_IDLE );
		}
		
		const  int		ENM023_BODYSTEP_START	= 0;
		const  int		ENM023_BODYSTEP_ATK		= 1;
		const  int		ENM023_BODYSTEP_TURN	= 2;
		const  int		ENM023_BODYSTEP_END		= 3;

		/// <summary>
		/// Dash speed 30, with vertical drift Randf( -1.1, 1.1 ) * 3.
		/// </summary>
		const float	ENM023_BODY_SPEED_X		=  30f;
		float ENM023_BODY_SPEED_Y
		{
			get	{  return	Randf( -1.1f, 1.1f) * 3;  }
		}
		/// <summary>
		/// Edge bounces before braking, spacing of trail effects, and braking per update.
		/// </summary>
		const int	ENM023_BODY_TURN_NUM	=  3;
		const float	ENM023_BODY_EFF_REQ		=  3;
		const float	ENM023_BODY_BRAKEVAL	=  3;

		bool		ENM023_BODY_TURN_FRQ
		{
			// True when Randi(60) is 0.
			get	{  return	Randi( ENM023_CHANGE_ENDTIME ) == 0;  }
		}
		
		bool S_ProcAtk_Okami_Body_ProcTurn()
		{
			// Moves 30 along the facing and adds the vertical drift. Within 60 of the edge ahead,
			// it either reverses with new drift, counting in _limit, or after three reversals
			// starts braking. Returns true when an edge was reached.
			bool resetflg	=  false;
			BattleField.ClipMoveField	field	=  BattleField.GetBattleField.GetClipField();
			if( Orient == Rigidbody.ORIENT.R)
			{
				_obj_x	+=  _ad.x;
				if( _obj_x > field.ClipRight - 60 )
				{
					resetflg	=  true;
				}
			}
			else
			{
				_obj_x	-=  _ad.x;
				if( _obj_x < field.ClipLeft + 60 )
				{
					resetflg	=  true;
				}
			}
			_obj_y	+=  _ad.y;
			if( resetflg  )
			{
				if( _limit >= ENM023_BODY_TURN_NUM)
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_OKAMI1_ANM_ID_TURN, (int)BTLANM_EOA.Warp );
					_phase	=  ENM023_BODYSTEP_TURN;
				}
				else
				{
					BtlEnm_FlipReverse();
					BtlAnm_SetAnm( _chgAnm, ENM023_OKAMI1_ANM_ID_ATK, (int)BTLANM_EOA.Loop );
					_ad.y	=  ENM023_BODY_SPEED_Y;
					++_limit;
				}
			}
			return	resetflg;
		}
		
		private bool ProcAtk_Okami_Body()
		{
			// Dashes back and forth, brakes, reverses facing and goes idle, with collision asleep
			// throughout.
			switch( _phase )
			{
			case	ENM023_BODYSTEP_START:
				BtlCol_Sleep( true );
				BtlAnm_SetAnm( _chgAnm, ENM023_OKAMI1_ANM_ID_ATK, (int)BTLANM_EOA.Loop);
				_ad.x	=  ENM023_BODY_SPEED_X;
				_ad.y	=  ENM023_BODY_SPEED_Y;
				BtlEnm_PlaySE( SoundManager.eSELabel.SE_wolf_transfer);
				Enm023_SetEffect( _changeID, ENM023EFF_OKAMI_BODY );
				++_phase;
				_cnt		=  0;
				_limit		=  0;
				break;
			case	ENM023_BODYSTEP_ATK:
				if( BtlDmg_LocateID( DamageParam.eDamageID.OKAMI_UG_1, _obj) != 0 )
				{
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_wolf_tranfer_hit);
				}
				// Besides the edges, a braking turn can start at random on any update away from an
				// edge.
				if( !S_ProcAtk_Okami_Body_ProcTurn() && ENM023_BODY_TURN_FRQ )
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_OKAMI1_ANM_ID_TURN, (int)BTLANM_EOA.Warp );
					_phase	=  ENM023_BODYSTEP_TURN;
				}
				// A trail effect spawns while the whole part of _cnt is a multiple of 3.
				if( (int)_cnt % ENM023_BODY_EFF_REQ == 0 )
				{
					Enm023_SetEffect( _changeID, ENM023EFF_OKAMI_BODY);
				}
				_cnt += GetDeltaTime;
				break;
			case	ENM023_BODYSTEP_TURN:
				// Brakes by 3 per update. From 30, the eleventh update drops below 0, clamps to 0
				// and spawns the turn effect.
				_ad.x	-=  ENM023_BODY_BRAKEVAL;
				if( _ad.x < 0)
				{
					_ad.x	=  0;
					Enm023_SetEffect( _changeID, ENM023EFF_OKAMI_BODY2);
					_phase	=  ENM023_BODYSTEP_END;
				}
				if( Orient == Rigidbody.ORIENT.R )
				{
					_obj_x	+=  _ad.x;
				}
				else
				{
					_obj_x	-=  _ad.x;
				}
				break;
			case	ENM023_BODYSTEP_END:
				// Reverses facing back, returns to idle and wakes collision.
				BtlEnm_FlipReverse();
				BtlAnm_SetAnm( _chgAnm, ENM023_OKAMI1_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
				BtlCol_Sleep( false);
				return	true;
			}
			return	false;
		}
		
		// ---------------------------
		// ----- pengin torp ---------
		// -------------------------
		const int	ENM023_PENGIN1_ANM_ID_IDLE		=  0;
		/// <summary>
		/// Positions in the ENM021 list.
		/// </summary>
		const int	ENM023_PENGIN1_ANM_ID_ATK_1		= 11;
		const int	ENM023_PENGIN1_ANM_ID_ATK_2		= 12;
		const int	ENM023_PENGIN1_ANM_ID_ATK_3		= 13;

		string GetPrefabPengin()
		{
			return	"Prefabs/Enemy/ENM021";
		}

		private void ProcAtk_Change_Pengin_Torp()
		{
			Enm023_EntryChangeAnime( GetPrefabPengin(), ENM023_PENGIN1_ANM_ID_IDLE );
		}
		

		const  int		ENM023_TORPSTEP_START	=  0;
		const  int		ENM023_TORPSTEP_STANDBY	=  1;
		const  int		ENM023_TORPSTEP_MAIN	=  2;
		const  int		ENM023_TORPSTEP_END		=  3;

		/// <summary>
		/// Torpedo speed per update.
		/// </summary>
		const float	ENM023_TORP_SPEED		=  15f;

		private bool ProcAtk_Pengin_Torp()
		{
			switch( _phase )
			{
			case	ENM023_TORPSTEP_START:
				// First update only: aims at the player with speed 15 in x and y, ignoring height,
				// and faces the travel direction.
				if( _cnt == 0)
				{
					++_cnt;
					Vector3	tp			=  _ply - _obj;
					float	oba_spd		=  ENM023_TORP_SPEED / Mathf.Sqrt( tp.x * tp.x + tp.y * tp.y);
					_ad			=  tp * oba_spd;
					_ad.z		=  0;
					BtlAnm_SetAnm( _chgAnm, ENM023_PENGIN1_ANM_ID_ATK_1, (int)BTLANM_EOA.Warp );
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_021_voc_attack);
					BtlEnm_SetFlipH( ( _ad.x > 0 ));
					++_phase;
					_cnt		=  0;
				}
				break;
			case	ENM023_TORPSTEP_STANDBY:
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_PENGIN1_ANM_ID_ATK_2, (int)BTLANM_EOA.Warp );
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_021_gyorai);
					++_phase;
				}
				break;
			case	ENM023_TORPSTEP_MAIN:
				// Moves and places the hit every update until the sequence ends.
				_obj		+=  _ad;
				BtlDmg_LocateID( DamageParam.eDamageID.ENM021_UG_0, _obj );
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_PENGIN1_ANM_ID_ATK_3, (int)BTLANM_EOA.Warp );
					BtlEnm_PlaySE( SoundManager.eSELabel.SE_021_gyoraijump);
					++_phase;
				}
				break;
			case	ENM023_TORPSTEP_END:
				if( BtlAnm_IsEnd( _chgAnm))
				{
					BtlAnm_SetAnm( _chgAnm, ENM023_PENGIN1_ANM_ID_IDLE, (int)BTLANM_EOA.Loop );
					return	true;
				}
				break;
			}
			return	false;
		}

		// ---------------------------
		// ----- SubFunc -------------
		// -------------------------
		public struct ENM023EFFECT
		{
			/// <summary>
			/// Spawn record passed to every effect: owner, form id, effect id, position, and an
			/// extra int used as the wisp slot or tip angle.
			/// </summary>
			public ENM023	enm;
			public int		changeID;
			public int		anm;
			public Vector3	pos;
			public int		buff;
		};

		struct ENM023EFFDATA
		{
			/// <summary>
			/// Per-effect settings: position type (FOLLOW or SET), end-of-animation mode, whether a
			/// damage request ends it, and its sequence id.
			/// </summary>
			public int	typePos;
			public int	typeAnm;
			public bool	chkDmg;
			public int	anmID;

			public ENM023EFFDATA( int in_typePos, int in_typeAnm, bool in_chkDmg, int in_anmID )
			{
				typePos	=  in_typePos;
				typeAnm	=  in_typeAnm;
				chkDmg	=  in_chkDmg;
				anmID	=  in_anmID;
			}
		};

		/// <summary>
		/// Looked up by S_GetEffInitData. Entry 0's id is an ENM023EFF_ANM_ID column, resolved per
		/// version through GetAnmEff; the other ids are direct sequence positions.
		/// </summary>
		ENM023EFFDATA[]	_s_effData	=
		{
			new ENM023EFFDATA( ENM023EFF_SET	, (int)BTLANM_EOA.Warp, false, ENM023EFF_ANM_ID_ATTACK2_E ),
			new ENM023EFFDATA( ENM023EFF_SET	, (int)BTLANM_EOA.Warp, false, ENM023_ITACHI1_ANM_ID_ATK0_EFF ),
			new ENM023EFFDATA( ENM023EFF_FOLLOW	, (int)BTLANM_EOA.Loop, true , ENM023_KANGARU1_ANM_ID_ATK_EFF ),
			new ENM023EFFDATA( ENM023EFF_SET	, (int)BTLANM_EOA.Warp, false, ENM023_OKAMI1_ANM_ID_EFF ),
			new ENM023EFFDATA( ENM023EFF_SET	, (int)BTLANM_EOA.Warp, false, ENM023_OKAMI1_ANM_ID_TURN_EFF ),
			new ENM023EFFDATA( ENM023EFF_FOLLOW	, (int)BTLANM_EOA.Warp, true , ENM023_NEKU_ANM_ID_ATK1_EFF ),
			new ENM023EFFDATA( ENM023EFF_FOLLOW	, (int)BTLANM_EOA.Warp, true , ENM023_NEKU_ANM_ID_ATK2_EFF_0 ),
			new ENM023EFFDATA( ENM023EFF_FOLLOW	, (int)BTLANM_EOA.Loop, true , ENM023_NEKU_ANM_ID_ATK2_EFF_1 ),
			new ENM023EFFDATA( ENM023EFF_FOLLOW	, (int)BTLANM_EOA.Warp, true , ENM023_NEKU_ANM_ID_ATK2_EFF_2 ),
			new ENM023EFFDATA( ENM023EFF_FOLLOW	, (int)BTLANM_EOA.Warp, true , ENM023_NEKU_ANM_ID_ATK3_EFF ),
			new ENM023EFFDATA( ENM023EFF_SET	, (int)BTLANM_EOA.Warp, false, ENM023_NEKU_ANM_ID_ATK4_PSY_0 ),
			new ENM023EFFDATA( ENM023EFF_SET	, (int)BTLANM_EOA.Warp, false, ENM023_NEKU_ANM_ID_ATK4_PSY_1 ),
			new ENM023EFFDATA( ENM023EFF_SET	, (int)BTLANM_EOA.Loop, false, ENM023_NEKU_ANM_ID_ATK5_ICE_0 ),
			new ENM023EFFDATA( ENM023EFF_SET	, (int)BTLANM_EOA.Warp, false, ENM023_NEKU_ANM_ID_ATK5_ICE_1 ),
			new ENM023EFFDATA( ENM023EFF_SET	, (int)BTLANM_EOA.Warp, false, ENM023_NEKU_ANM_ID_ATK5_ICE_7 ),
		};

		private int GetAnmEff( int id )
		{
			// Example: boss version with ATTACK2_E (6) gives 38.
			return	S_BtlEnm023Eff_AnmTbl[mVersion, id];
		}
		
		private ENM023EFFDATA S_GetEffInitData( int effAnm )
		{
			// SMOKE and any id without a case use entry 0.
			switch( effAnm )
			{
			case	ENM023EFF_SMOKE:
			default:
				return	_s_effData[0];

			case	ENM023EFF_ITACHI_SMOKE:
				return	_s_effData[1];
				
			case	ENM023EFF_KANGARU_KICK:
				return	_s_effData[2];
				
			case	ENM023EFF_OKAMI_BODY:
				return	_s_effData[3];

			case	ENM023EFF_OKAMI_BODY2:
				return	_s_effData[4];

			case	ENM023EFF_NEKU_ATK1:
				return	_s_effData[5];

			case	ENM023EFF_NEKU_ATK2_0:
				return	_s_effData[6];

			case	ENM023EFF_NEKU_ATK2_1:
				return	_s_effData[7];
				
			case	ENM023EFF_NEKU_ATK2_2:
				return	_s_effData[8];

			case	ENM023EFF_NEKU_ATK3:
				return	_s_effData[9];

			case	ENM023EFF_NEKU_ATK4_PSY_0:
				return	_s_effData[10];

			case	ENM023EFF_NEKU_ATK4_PSY_1:
				return	_s_effData[11];

			case	ENM023EFF_NEKU_ATK5_ICE_0:
				return	_s_effData[12];

			case	ENM023EFF_NEKU_ATK5_ICE_1:
				return	_s_effData[13];

			case	ENM023EFF_NEKU_ATK5_ICE_2:
				return	_s_effData[14];
			}
		}

		private void Enm023_Eff( ENM023EFFECT eff)
		{
			new Effect( eff);
		}

		/// <summary>
		/// Fire counter read by G_GetFireNum and zeroed in this class. _S_FireRelease is raised
		/// while the Bahamut state clears fire.
		/// </summary>
		public int _S_FireNum;
		public bool _S_FireRelease;
		
		private void G_FireDelete( bool flg )
		{
			// true zeroes the count; false only lowers the release flag.
			_S_FireRelease	=  flg;
			if( flg == true )
			{
				_S_FireNum	=  0;
			}
		}
		
		private void G_InitFireNum()
		{
			_S_FireNum		=  0;
			G_FireDelete( false );
		}

		private int G_GetFireNum()
		{
			return	_S_FireNum;
		}

		/// <summary>
		/// Generic effect fiber: one sprite chosen by effect id, drawn at its spawn point or on the
		/// monster. It ends with its animation, or earlier on a damage request or the leave flag.
		/// </summary>
		class Effect : Fiber
		{
			ENM023	_enm;
			AnimSprite		_anm;
			Vector3			_pos;
			int				_flag;
			float			_sort;
			
			public Effect( ENM023EFFECT eff )
			{
				MonsterManager.Instance.FiberManager.Attach( this);
				effect_init( eff );
				Next( ENM023.PIPELINE_MAIN	, effect_main);
				Next( ENM023.PIPELINE_DRAW	, effect_draw);
			}

			protected override void settle()
			{
				effect_term();
			}
			
			private void effect_init( ENM023EFFECT eff )
			{
				_enm	=  eff.enm;
				_pos	=  eff.pos;
				
				ENM023EFFDATA	effData	=  _enm.S_GetEffInitData( eff.anm);
				
				_flag	=  0;
				if( effData.chkDmg)
				{
					_flag	|=	ENM023EFF_FLAG_CHKDMG;
				}
				if( effData.typePos == ENM023EFF_SET)
				{
					_flag	|=	ENM023EFF_FLAG_POSSET;
				}
				
				string	mStr;
				switch( eff.anm )
				{
				// Smoke and unknown ids use the monster's own prefab and play the change sound.
				case	ENM023EFF_SMOKE:
				default:
					mStr	=  _enm.GetPrefabName();
					_enm.BtlEnm_PlaySE( SoundManager.eSELabel.SE_023_change02);
					break;
				case	ENM023EFF_ITACHI_SMOKE:
					mStr	=  _enm.GetPrefabItachi();
					break;
				case	ENM023EFF_KANGARU_KICK:
					mStr	=  _enm.GetPrefabKangaru();
					break;
				case	ENM023EFF_OKAMI_BODY:
				case	ENM023EFF_OKAMI_BODY2:
					mStr	=  _enm.GetPrefabOkami();
					break;
				case	ENM023EFF_NEKU_ATK1:
				case	ENM023EFF_NEKU_ATK2_0:
				case	ENM023EFF_NEKU_ATK2_1:
				case	ENM023EFF_NEKU_ATK2_2:
				case	ENM023EFF_NEKU_ATK3:
				case	ENM023EFF_NEKU_ATK4_PSY_0:
				case	ENM023EFF_NEKU_ATK4_PSY_1:
				case	ENM023EFF_NEKU_ATK5_ICE_0:
				case	ENM023EFF_NEKU_ATK5_ICE_1:
				case	ENM023EFF_NEKU_ATK5_ICE_2:
					mStr	=  _enm.GetPrefabNeku();
					break;
				}
				_enm.BtlAnm_Entry( ref _anm, mStr);
				// Only smoke resolves its id through the version table.
				if( eff.anm == ENM023EFF_SMOKE )
				{
					_enm.BtlAnm_SetAnm( _anm, _enm.GetAnmEff( effData.anmID), effData.typeAnm);
				}
				else
				{
					_enm.BtlAnm_SetAnm( _anm, effData.anmID, effData.typeAnm);
				}
				_enm.BtlAnm_SetFlipH( _anm, ( _enm.Orient == Rigidbody.ORIENT.R ) );
			}
			
			private void effect_main()
			{
				// Effects turning off, or the leave flag, end every generic effect.
				if( _enm.BtlEnm_IsEffOff() || _enm._effect_leave_flag )
				{
					Kill();
					return;
				}
				// FOLLOW effects also end on a damage request.
				if(( ( _flag	&	ENM023EFF_FLAG_CHKDMG ) != 0 )
				&&	_enm.BtlEnm_GetFlagReq() == true )
				{
					Kill();
					return;
				}
				if( _enm.BtlAnm_IsEnd( _anm ) != false )
				{
					Kill();
					return;
				}
				_enm.BtlAnm_Main( _anm);
			}
			
			private void effect_draw()
			{
				Vector3	pos;
				// SET effects stay where they were spawned; FOLLOW effects track _obj.
				if( ( _flag	&	ENM023EFF_FLAG_POSSET ) != 0)
				{
					pos	=  _pos;
				}
				else
				{
					pos	=  _enm._obj;
				}
				_enm.BtlAnm_SetPos( _anm, pos );
				_enm.BtlAnm_Draw( _anm);
			}

			private void effect_term()
			{
				_enm.BtlAnm_Leave( ref _anm);
			}
		};
		
		// ---------------------------
		// ----- Fire ---------------
		// -------------------------
		private void Enm023_Fire( ENM023EFFECT eff)
		{
			// Fire and wisp monsters are added to the UG world, as the bubbles are.
			Monster	mons	=  new ENM023Fire( mParamID, mVersion, eff);
			BattleMonster.SetMonster( BattleMonster.WORLD_ID.UG, mons );
		}
	}
}
