/*
 * Holds the static data for the nested OtosuMenuObj screens. It has placement and pattern tables
 * for title characters, buttons, ranking rows and digits, and PRCFUNC step lists that each PRCSEQ
 * bundles with an init, regr, draw and term delegate. Parallel arrays are read by a shared index,
 * so entries at one position describe one sprite or button. Fade steps come in pairs: a step
 * ending in _i is followed by prc_OtosuMenu_FadeIn or prc_OtosuMenu_FadeOut. Static initializers
 * run in textual order, so each array is declared above whatever refers to it.
 */
using UnityEngine;

public partial class UI_MiniGameResult : MonoBehaviour
{
	private partial class OtosuMenuObj
	{
		/// <summary>
		/// Static, so one flag is shared by every OtosuMenuObj sequence and every UI_MiniGameResult
		/// instance; it starts false and nothing in this file assigns it.
		/// </summary>
		private static bool isFadeing = false;

		/// <summary>
		/// Seven asset names, one per title character slot, indexed in step with TitleCharaAn and
		/// the five tchara position tables, which also have seven entries. Slots share a name in
		/// pairs (1 and 2, 3 and 5, 4 and 6). In each pair TitleCharaAn gives 0 for the first slot
		/// and 1 for the second, so that int is what tells two slots with the same name apart.
		/// </summary>
		private static readonly string[] TitleCharapb = new string[]
		{
			"MbsChara00",
			"MbsChara01_02",
			"MbsChara01_02",
			"MbsChara03_05",
			"MbsChara04_06",
			"MbsChara03_05",
			"MbsChara04_06"
		};

		/// <summary>
		/// Values are only 0 or 1; adding a slot means adding an entry at the same index here and
		/// in the six other seven-entry title tables.
		/// </summary>
		private static readonly int[] TitleCharaAn = new int[]
		{
			0,
			0,
			1,
			0,
			0,
			1,
			1
		};

		/// <summary>
		/// Forty-four rows of four ushort codes. 65535 (ushort.MaxValue) fills the unused tail of a
		/// row: checked row by row, it appears only in columns 2 and 3 and never before a used
		/// value. Column 1 is always filled, so every row has at least two codes; for example, row
		/// 13 {0, 18, 18, 65535} uses three. Column 0 only takes 0, 1, 2, 23 or 26. The field is
		/// static but not readonly, so a write to it changes the table for every later reader.
		/// </summary>
		private static ushort[,] OtosuMenu1pNameTbl = new ushort[,]
		{
			{
				0,
				21,
				65535,
				65535
			},
			{
				0,
				23,
				65535,
				65535
			},
			{
				0,
				1,
				65535,
				65535
			},
			{
				0,
				2,
				65535,
				65535
			},
			{
				0,
				19,
				65535,
				65535
			},
			{
				0,
				15,
				65535,
				65535
			},
			{
				0,
				28,
				29,
				30
			},
			{
				0,
				31,
				32,
				33
			},
			{
				0,
				12,
				65535,
				65535
			},
			{
				2,
				13,
				65535,
				65535
			},
			{
				0,
				20,
				65535,
				65535
			},
			{
				0,
				14,
				65535,
				65535
			},
			{
				0,
				15,
				65535,
				65535
			},
			{
				0,
				18,
				18,
				65535
			},
			{
				23,
				22,
				34,
				35
			},
			{
				23,
				17,
				65535,
				65535
			},
			{
				23,
				11,
				11,
				65535
			},
			{
				0,
				10,
				10,
				10
			},
			{
				0,
				19,
				65535,
				65535
			},
			{
				23,
				21,
				65535,
				65535
			},
			{
				0,
				16,
				65535,
				65535
			},
			{
				23,
				25,
				25,
				25
			},
			{
				0,
				5,
				65535,
				65535
			},
			{
				26,
				6,
				65535,
				65535
			},
			{
				2,
				7,
				65535,
				65535
			},
			{
				1,
				8,
				65535,
				65535
			},
			{
				0,
				9,
				65535,
				65535
			},
			{
				23,
				5,
				65535,
				65535
			},
			{
				23,
				5,
				65535,
				65535
			},
			{
				0,
				23,
				65535,
				65535
			},
			{
				0,
				24,
				65535,
				65535
			},
			{
				0,
				21,
				65535,
				65535
			},
			{
				0,
				21,
				65535,
				65535
			},
			{
				0,
				23,
				65535,
				65535
			},
			{
				0,
				21,
				65535,
				65535
			},
			{
				0,
				23,
				65535,
				65535
			},
			{
				0,
				23,
				21,
				65535
			},
			{
				0,
				27,
				25,
				16
			},
			{
				0,
				12,
				65535,
				65535
			},
			{
				0,
				13,
				65535,
				65535
			},
			{
				0,
				20,
				65535,
				65535
			},
			{
				0,
				14,
				65535,
				65535
			},
			{
				0,
				18,
				65535,
				65535
			},
			{
				0,
				34,
				65535,
				65535
			}
		};

		/// <summary>
		/// Start x per title slot: slot 0 starts at -606 and slot 1 at 996, outside the -68 to 602
		/// range used by slots 2 to 6.
		/// </summary>
		private static int[] tcharasposx = new int[]
		{
			-606,
			996,
			-68,
			588,
			66,
			602,
			174
		};

		/// <summary>
		/// Start y per slot: slots 2 to 6 all lie between 702 and 712, well below slot 0 (186) and
		/// slot 1 (354).
		/// </summary>
		private static int[] tcharasposy = new int[]
		{
			186,
			354,
			712,
			710,
			710,
			702,
			706
		};

		/// <summary>
		/// Horizontal distance per slot. Only slots 0 and 1 have one, and the signs point them
		/// toward each other (+1166 from the left, -1010 from the right); slots 2 to 6 are 0.
		/// </summary>
		private static int[] tcharadistx = new int[]
		{
			1166,
			-1010,
			0,
			0,
			0,
			0,
			0
		};

		/// <summary>
		/// Vertical distance per slot: zero for slots 0 and 1 and negative for slots 2 to 6, so
		/// across the two distance tables each slot has exactly one nonzero component.
		/// </summary>
		private static int[] tcharadisty = new int[]
		{
			0,
			0,
			-554,
			-560,
			-658,
			-686,
			-754
		};

		/// <summary>
		/// Depth value per slot, from 0.17 for slots 0 and 1 down to 0.1 for slot 6; the list never
		/// increases, so a later slot never has a larger value than an earlier one.
		/// </summary>
		private static float[] tcharaposz = new float[]
		{
			0.17f,
			0.17f,
			0.13f,
			0.13f,
			0.12f,
			0.12f,
			0.1f
		};

		/// <summary>
		/// Static float starting at 0; it keeps its value across sequences and across
		/// UI_MiniGameResult instances until some code assigns it.
		/// </summary>
		private static float retrycount = 0f;

		/// <summary>
		/// Static flag starting false, shared the same way as isFadeing.
		/// </summary>
		private static bool isStateGet = false;

		/// <summary>
		/// Two x positions, one per button, read in step with the four confbtnp tables below, which
		/// also have two entries each.
		/// </summary>
		private static readonly int[] confbtnx = new int[]
		{
			190,
			510
		};

		/// <summary>
		/// Base pattern per button; the confbtnpo entry at the same index is always one higher
		/// (45/46, 47/48).
		/// </summary>
		private static readonly int[] confbtnp = new int[]
		{
			45,
			47
		};

		private static readonly int[] confbtnpo = new int[]
		{
			46,
			48
		};

		/// <summary>
		/// Alternate base patterns 49 and 51, keeping the same step of 2 between the two buttons as
		/// confbtnp.
		/// </summary>
		private static readonly int[] confbtnpE = new int[]
		{
			49,
			51
		};

		/// <summary>
		/// Alternate second patterns, again one above confbtnpE at each index (50, 52).
		/// </summary>
		private static readonly int[] confbtnpoE = new int[]
		{
			50,
			52
		};

		/// <summary>
		/// Parent-side result list. It runs prc_NRM_SetReg and prc_NRM_LoadGlobalDat, then the
		/// Parent_Sel_i step, and computes the global result before the fade-in. After the
		/// Parent_Sel step and the fade-out it saves and runs the EndTusin pair. Only after both
		/// EndTusin steps does it run prc_NRM_Parent_Disconnect, then it requests the menu result.
		/// It has fifteen entries.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Parent_Result = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SetReg),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_LoadGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Parent_Sel_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_CalcGlobalResult),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Parent_Sel),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SaveGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_EndTusin_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_EndTusin),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Parent_Disconnect),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_ReqMenuResult),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Matches the parent list index by index through the fade-out, with the Child_Wait pair in
		/// the slots where the parent selects. After the fade-out it runs
		/// prc_NRM_Child_Disconnect_NoEnd before saving and prc_CHG_EntryAgain. It places
		/// prc_NRM_Child_Disconnect between EndTusin_i and EndTusin, whereas the parent disconnects
		/// after both. With seventeen entries, the two lists are not index-aligned past the
		/// fade-out.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Child_Result = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SetReg),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_LoadGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Child_Wait_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_CalcGlobalResult),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Child_Wait),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Child_Disconnect_NoEnd),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SaveGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_CHG_EntryAgain),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_EndTusin_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Child_Disconnect),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_EndTusin),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_ReqMenuResult),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// 1p result list. Unlike the Parent and Child result lists, prc_NRM_CalcGlobalResult runs
		/// after the fade-out, directly before prc_NRM_SaveGlobalDat. This means the Set1pmodeDat
		/// and ShowRanking1p steps run before the result is computed. It ends with
		/// prc_OtosuMenu_ReqField instead of prc_OtosuMenu_ReqMenuResult.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_1p_Result = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SetReg),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_LoadGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NGM_Set1pmodeDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NGM_ShowRanking1p_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NGM_ShowRanking1p),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_CalcGlobalResult),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SaveGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_ReqField),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Opens with prc_NRM_Main_i and fades in through the OtosuMenu pair. It leaves through
		/// prc_NRM_FadeOut_i and prc_NRM_FadeOut instead of the OtosuMenu fade-out pair used by
		/// most other lists.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Tutorial_multi = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main_multi),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Sets up with prc_NRM_Main1_i and fades in, then runs the Main1_Wait pair, Main1, and the
		/// Main2 pair. It has no fade-out of its own, and prc_CHG_Title2 comes just before prc_END.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Title = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main1_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main1_Wait_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main1_Wait),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main1),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main2_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main2),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_CHG_Title2),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Uses the FadeInTitle pair in place of the usual fade-in, fades out with the normal pair,
		/// and calls prc_CHG_SelRole just before prc_END.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Title2 = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_MainTitle_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeInTitle_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeInTitle),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_MainTitle),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_CHG_SelRole),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Has no fade-out step. After prc_NRM_Sel it is the only list here whose last two steps
		/// before prc_END are both CHG steps: prc_CHG_Sel, then prc_CHG_Sel_Wait.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_SelRole = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Sel_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Sel),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_CHG_Sel),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_CHG_Sel_Wait),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Fades out first, then runs GetSelfNum, the save and the NoEnd_WaitStart disconnect
		/// before prc_CHG_Parent_StageSel. The child version below places its fade-out after these
		/// steps instead.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Parent_WaitStart = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SetReg),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_GetSelfNum),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SaveGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Parent_Disconnect_NoEnd_WaitStart),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_CHG_Parent_StageSel),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Two entries: the child disconnect step followed by prc_END, with no fade or save.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Child_Disconnect = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Child_Disconnect),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Runs prc_NRM_Parent_DisconnectChild before prc_NRM_Parent_Disconnect; the second is the
		/// same step prcset_OtosuMenu_Parent_Result runs before requesting the menu result.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Parent_Disconnect = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Parent_DisconnectChild),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Parent_Disconnect),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Runs GetSelfNum, the save and prc_NRM_Child_Disconnect_NoEnd before the fade-out pair,
		/// which comes last before prc_CHG_Child_StageSel.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Child_WaitStart = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SetReg),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_GetSelfNum),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SaveGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Child_Disconnect_NoEnd),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_CHG_Child_StageSel),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Stage selection for the Simple variant. It sets the background before fading in, runs
		/// the Simple_Sel pair, fades out, saves, and ends with prc_LOOP_EntrySimple before
		/// prc_END. It has eleven entries.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Simple_SelStage = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SetReg),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Simple_SetBackground_i_SelStage),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Simple_Sel_i_SelState),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Simple_Sel_SelState),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SaveGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_LOOP_EntrySimple),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Same frame as the Simple list, with three differences:
		/// prc_NRM_Parent_WaitChildConnect_i_SelStage comes before the fade-in,
		/// prc_CHG_Parent_Sel_SelStage sits where the Simple list has its selection step, and
		/// prc_LOOP_EntryBaybadge comes at the end.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Parent_SelStage = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SetReg),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Parent_WaitChildConnect_i_SelStage),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Parent_Sel_i_SelStage),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_CHG_Parent_Sel_SelStage),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SaveGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_LOOP_EntryBaybadge),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Ten entries, against eleven in the Parent and Simple lists. The Child_Wait pair is split
		/// around the fade-in and no CHG step appears. It ends with prc_LOOP_EntryBaybadge like the
		/// parent list.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Child_SelStage = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SetReg),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Child_Wait_i_SelStage),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Child_Wait_SelStage),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SaveGlobalDat),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_LOOP_EntryBaybadge),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Three confirm screens, each run through prc_ETC_MainConfirm. The first two confirms are
		/// followed by prc_BREAK, a black fade-out, the next screen's _DelMenu init and a black
		/// fade-in. The third is followed by prc_NRM_BackupInit and has no prc_BREAK. The deletion
		/// is split: BackUpDel_i and Main3_i run between a black fade-out and fade-in, and
		/// BackUpDel runs after that fade-in, before the Main4 screen and prc_OtosuMenu_ReqField2.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_DataDelMenu = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main0_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_ETC_MainConfirm),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_BREAK),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main1_i_DelMenu),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_ETC_MainConfirm),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_BREAK),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main2_i_DelMenu),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_ETC_MainConfirm),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BackupInit),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BackUpDel_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main3_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BackUpDel),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main4_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main4),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_ReqField2),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// After the first fade-in it runs prc_NRM_BackupInit, BackUpDel_i, prc_NRM_TimerWait and
		/// BackUpDel with no fade between them, so all four fall on the first screen. A black fade
		/// then leads to the BrokenDataMain1 screen. The list ends with prc_LOOP_ReqTitleFileSel
		/// rather than prc_END.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_BrokenDataMenu = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BrokenDataMain0_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BackupInit),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BackUpDel_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_TimerWait),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BackUpDel),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BrokenDataMain1_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BrokenDataMain1),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_LOOP_ReqTitleFileSel)
		};

		/// <summary>
		/// Like the broken-data list but without BackupInit or TimerWait: BackUpDel_i and BackUpDel
		/// run back to back after the first fade-in. Its second screen reuses
		/// prc_NRM_BrokenDataMain1 as the step after prc_NRM_FirstDataInitMain1_i.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_FirstDataInitMenu = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_FirstDataInitMain0_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BackUpDel_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BackUpDel),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_FirstDataInitMain1_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_BrokenDataMain1),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_LOOP_ReqTitleFileSel)
		};

		/// <summary>
		/// Runs the init, the fade-in pair, prc_END_ReadFail, a black fade-out and
		/// prc_LOOP_ReqTitleFileSel. prc_END_ReadFail is an OtosuMenuObj member, distinct from the
		/// outer prc_END.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_ReadFailMenu = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_ReadFail_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_END_ReadFail),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_LOOP_ReqTitleFileSel)
		};

		/// <summary>
		/// Differs from prcset_ReadFailMenu only in its first and fourth entries.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_WriteFailMenu = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_WriteFail_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_END_WriteFail),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_LOOP_ReqTitleFileSel)
		};

		/// <summary>
		/// Runs prc_LOOP_ReqTitleFileSel followed by prc_END; the four data lists above end on that
		/// loop step without prc_END.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_ReqTitleFileSel = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_LOOP_ReqTitleFileSel),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Fades out first, then runs SetReg and prc_NRM_Disconnect. It shows the Main2_i_Error1
		/// screen with prc_NRM_Main_BlackScr between a fade-in and a fade-out, and ends with
		/// prc_OtosuMenu_ReqMenuResult rather than prc_END.
		/// </summary>
		private static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_Error2 = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_SetReg),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Disconnect),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main2_i_Error1),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeIn),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_NRM_Main_BlackScr),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_ReqMenuResult)
		};

		/// <summary>
		/// Each PRCSEQ takes an init delegate, a step list, a regr, a draw and a term delegate.
		/// Every PRCSEQ here passes S_ClsRegr and S_ClsDraw, so only the init, term and step list
		/// tell them apart. These initializers read the prcset fields, which is why those arrays
		/// sit above: an initializer placed earlier would receive null.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Parent_Result = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_Result), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Parent_Result, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_Result));

		/// <summary>
		/// Same init and term as the parent result sequence; only the step list differs.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Child_Result = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_Result), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Result, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_Result));

		/// <summary>
		/// Also uses S_ClsInit_Result and S_ClsTerm_Result, so a change to either affects all three
		/// result sequences.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_1p_Result = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_Result), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_1p_Result, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_Result));

		/// <summary>
		/// Pairs the plain S_ClsInit with S_ClsTerm_Result, the same combination used by both
		/// WaitStart sequences and Error2.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Tutorial_multi = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Tutorial_multi, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_Result));

		/// <summary>
		/// The only sequence using S_ClsInit_Title and S_ClsTerm_Title.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Title = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_Title), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Title, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_Title));

		/// <summary>
		/// The only sequence using S_ClsInitMainTitle and S_ClsTermMainTitle.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Title2 = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInitMainTitle), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Title2, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTermMainTitle));

		/// <summary>
		/// The only sequence using S_ClsInit_SelRole and S_ClsTerm_SelRole.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_SelRole = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_SelRole), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_SelRole, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_SelRole));

		/// <summary>
		/// Shares its init and term with cls_OtosuMenu_Child_WaitStart below.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Parent_WaitStart = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Parent_WaitStart, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_Result));

		/// <summary>
		/// Differs from the parent WaitStart sequence only in its step list.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Child_WaitStart = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_WaitStart, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_Result));

		/// <summary>
		/// All three stage-selection sequences share S_ClsInit_SelStage and S_ClsTerm_SelStage,
		/// declared in Parent, Simple, Child order.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Parent_SelStage = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_SelStage), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Parent_SelStage, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_SelStage));

		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Simple_SelStage = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_SelStage), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Simple_SelStage, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_SelStage));

		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Child_SelStage = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_SelStage), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_SelStage, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_SelStage));

		/// <summary>
		/// The five data-menu sequences (DataDel, BrokenData, FirstDataInit, ReadFail, WriteFail)
		/// all use S_ClsInit_DataDel and S_ClsTerm_DataDel, so those two delegates run for each of
		/// those screens.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_DataDelMenu = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_DataDel), UI_MiniGameResult.OtosuMenuObj.prcset_DataDelMenu, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_DataDel));

		private static UI_MiniGameResult.PRCSEQ cls_BrokenDataMenu = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_DataDel), UI_MiniGameResult.OtosuMenuObj.prcset_BrokenDataMenu, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_DataDel));

		private static UI_MiniGameResult.PRCSEQ cls_FirstDataInitMenu = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_DataDel), UI_MiniGameResult.OtosuMenuObj.prcset_FirstDataInitMenu, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_DataDel));

		private static UI_MiniGameResult.PRCSEQ cls_ReadFailMenu = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_DataDel), UI_MiniGameResult.OtosuMenuObj.prcset_ReadFailMenu, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_DataDel));

		private static UI_MiniGameResult.PRCSEQ cls_WriteFailMenu = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit_DataDel), UI_MiniGameResult.OtosuMenuObj.prcset_WriteFailMenu, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_DataDel));

		/// <summary>
		/// Built from S_ClsInit and S_ClsTerm_Result, like the tutorial and WaitStart sequences.
		/// </summary>
		private static UI_MiniGameResult.PRCSEQ cls_OtosuMenu_Error2 = new UI_MiniGameResult.PRCSEQ(new UI_MiniGameResult.PRCINIT(UI_MiniGameResult.OtosuMenuObj.S_ClsInit), UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Error2, new UI_MiniGameResult.PRCREGR(UI_MiniGameResult.OtosuMenuObj.S_ClsRegr), new UI_MiniGameResult.PRCDRAW(UI_MiniGameResult.OtosuMenuObj.S_ClsDraw), new UI_MiniGameResult.PRCTERM(UI_MiniGameResult.OtosuMenuObj.S_ClsTerm_Result));

		/// <summary>
		/// Although public, this list is reachable only inside UI_MiniGameResult, because
		/// OtosuMenuObj itself is private.
		/// </summary>
		public static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_FadeOutNormal = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Differs from prcset_OtosuMenu_FadeOutNormal only in its first step. Both finish with
		/// prc_OtosuMenu_FadeOut, the completion step that follows every normal and black fade-out
		/// start in this file.
		/// </summary>
		public static UI_MiniGameResult.PRCFUNC[] prcset_OtosuMenu_FadeOutBlack = new UI_MiniGameResult.PRCFUNC[]
		{
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_BlackFadeOut_i),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.OtosuMenuObj.prc_OtosuMenu_FadeOut),
			new UI_MiniGameResult.PRCFUNC(UI_MiniGameResult.prc_END)
		};

		/// <summary>
		/// Six role-select buttons, read in step with SelRoleBtnY and the four SelRoleBtnP tables.
		/// Index 0 sits at (838, 14), the same spot as index 0 of the WSP, WSC and SSP button
		/// tables, and uses patterns 0 and 1 in every set.
		/// </summary>
		private static readonly int[] SelRoleBtnX = new int[]
		{
			838,
			174,
			174,
			174,
			158,
			350
		};

		/// <summary>
		/// Buttons 1 to 3 share x 174 and are stacked 140 apart (182, 322, 462); buttons 4 and 5
		/// sit at (158, 166) and (350, 368).
		/// </summary>
		private static readonly int[] SelRoleBtnY = new int[]
		{
			14,
			182,
			322,
			462,
			166,
			368
		};

		/// <summary>
		/// Base pattern per button; buttons 1 to 3 use 2, 4 and 6.
		/// </summary>
		private static readonly int[] SelRoleBtnP = new int[]
		{
			0,
			2,
			4,
			6,
			14,
			15
		};

		/// <summary>
		/// Each entry is SelRoleBtnP + 1 except button 4, which keeps 14 here and in all three
		/// other pattern tables, so its pattern never changes between sets.
		/// </summary>
		private static readonly int[] SelRoleBtnPO = new int[]
		{
			1,
			3,
			5,
			7,
			14,
			16
		};

		/// <summary>
		/// Alternate base patterns. Buttons 0 and 4 keep their SelRoleBtnP values, buttons 1 to 3
		/// move to 8, 10 and 12, and button 5 moves to 17.
		/// </summary>
		private static readonly int[] SelRoleBtnPE = new int[]
		{
			0,
			8,
			10,
			12,
			14,
			17
		};

		/// <summary>
		/// Alternate second patterns, one above SelRoleBtnPE at each index except button 4 at 14.
		/// </summary>
		private static readonly int[] SelRoleBtnPOE = new int[]
		{
			1,
			9,
			11,
			13,
			14,
			18
		};

		/// <summary>
		/// Two buttons: the shared corner button at index 0 and one at (350, 502), read in step
		/// with WSPBtnY and the four WSPBtnP tables.
		/// </summary>
		private static readonly int[] WSPBtnX = new int[]
		{
			838,
			350
		};

		private static readonly int[] WSPBtnY = new int[]
		{
			14,
			502
		};

		/// <summary>
		/// Index 1 uses 3 and 4 in the base pair and 8 and 9 in the E pair; index 0 keeps 0 and 1
		/// in both.
		/// </summary>
		private static readonly int[] WSPBtnP = new int[]
		{
			0,
			3
		};

		private static readonly int[] WSPBtnPO = new int[]
		{
			1,
			4
		};

		private static readonly int[] WSPBtnPE = new int[]
		{
			0,
			8
		};

		private static readonly int[] WSPBtnPOE = new int[]
		{
			1,
			9
		};

		/// <summary>
		/// Four buttons: the corner button plus three at x 178 stacked 140 apart (192, 332, 472),
		/// which share patterns 5 and 6.
		/// </summary>
		private static readonly int[] WSCBtnX = new int[]
		{
			838,
			178,
			178,
			178
		};

		private static readonly int[] WSCBtnY = new int[]
		{
			14,
			192,
			332,
			472
		};

		/// <summary>
		/// These buttons have no E pattern tables, unlike the SelRole and WSP buttons.
		/// </summary>
		private static readonly int[] WSCBtnP = new int[]
		{
			0,
			5,
			5,
			5
		};

		private static readonly int[] WSCBtnPO = new int[]
		{
			1,
			6,
			6,
			6
		};

		/// <summary>
		/// Ten stage-select buttons. Index 0 is the corner button; indices 1 to 9 form a 3 by 3
		/// grid filled column by column. For index i the column is (i-1)/3 and the row (i-1)%3; for
		/// example, index 5 gives column 1 and row 1, which is (644, 338).
		/// </summary>
		public static readonly int[] SSPBtnX = new int[]
		{
			838,
			502,
			502,
			502,
			644,
			644,
			644,
			786,
			786,
			786
		};

		/// <summary>
		/// Rows are 130 apart here, while columns in SSPBtnX are 142 apart.
		/// </summary>
		public static readonly int[] SSPBtnY = new int[]
		{
			14,
			208,
			338,
			468,
			208,
			338,
			468,
			208,
			338,
			468
		};

		/// <summary>
		/// For grid buttons the pattern is index + 6 (7 to 15); these buttons have no separate
		/// second-pattern table.
		/// </summary>
		public static readonly int[] SSPBtnP = new int[]
		{
			0,
			7,
			8,
			9,
			10,
			11,
			12,
			13,
			14,
			15
		};

		/// <summary>
		/// Grid button patterns here are index + 17 (18 to 26), with index 0 staying 0.
		/// </summary>
		public static readonly int[] SSPBtnPE = new int[]
		{
			0,
			18,
			19,
			20,
			21,
			22,
			23,
			24,
			25,
			26
		};

		/// <summary>
		/// Four extra sprites read in step with SSPSprY and the SSPSprP tables; sprite 2 sits at
		/// (502, 208), the same position as grid button 1.
		/// </summary>
		public static readonly int[] SSPSprX = new int[]
		{
			56,
			48,
			502,
			48
		};

		public static readonly int[] SSPSprY = new int[]
		{
			146,
			176,
			208,
			176
		};

		/// <summary>
		/// Only sprite 3 differs between this table and SSPSprPE (6 versus 17).
		/// </summary>
		public static readonly int[] SSPSprP = new int[]
		{
			2,
			0,
			16,
			6
		};

		/// <summary>
		/// Entries 0 to 7 equal their index and entry 8 is 6, so indices 6 and 8 give the same
		/// value.
		/// </summary>
		public static readonly int[] SSStgP = new int[]
		{
			0,
			1,
			2,
			3,
			4,
			5,
			6,
			7,
			6
		};

		public static readonly int[] SSPSprPE = new int[]
		{
			2,
			0,
			16,
			17
		};

		/// <summary>
		/// Holds the same nine values as SSStgP.
		/// </summary>
		public static readonly int[] SSStgPE = new int[]
		{
			0,
			1,
			2,
			3,
			4,
			5,
			6,
			7,
			6
		};

		/// <summary>
		/// Three buttons read in step with btnbasex and the four btnpat tables, listed with x 110,
		/// 590 and 350.
		/// </summary>
		private static readonly int[] btnposx = new int[]
		{
			110,
			590,
			350
		};

		/// <summary>
		/// Base pattern per button, each one below its btnpato entry (28/29, 37/38, 30/31).
		/// </summary>
		private static readonly int[] btnpat = new int[]
		{
			28,
			37,
			30
		};

		private static readonly int[] btnpato = new int[]
		{
			29,
			38,
			31
		};

		/// <summary>
		/// Alternate set with the same +1 relation to btnpatoE (39/40, 43/44, 41/42).
		/// </summary>
		private static readonly int[] btnpatE = new int[]
		{
			39,
			43,
			41
		};

		private static readonly int[] btnpatoE = new int[]
		{
			40,
			44,
			42
		};

		/// <summary>
		/// Each entry is the btnposx value at the same index minus 14; for example, 110 - 14 = 96.
		/// </summary>
		private static readonly int[] btnbasex = new int[]
		{
			96,
			576,
			336
		};

		/// <summary>
		/// Two x values for the ranking layout, against four y values in rankposy and the row
		/// tables below.
		/// </summary>
		private static readonly int[] rankposx = new int[]
		{
			142,
			686
		};

		/// <summary>
		/// Four rows 108 apart. plateposy, nameposy and numposy are these rows offset by 10, 46 and
		/// 82; for example, row 0 at 80 gives plate 90, name 126 and number 162.
		/// </summary>
		private static readonly int[] rankposy = new int[]
		{
			80,
			188,
			296,
			404
		};

		/// <summary>
		/// Patterns 0 to 3, one per row; platepat continues at 4 to 7 and the digit tables start at
		/// 8.
		/// </summary>
		private static readonly int[] rankpat = new int[]
		{
			0,
			1,
			2,
			3
		};

		/// <summary>
		/// Shared as playernumposy below, so these rows serve both tables.
		/// </summary>
		private static readonly int[] plateposy = new int[]
		{
			90,
			198,
			306,
			414
		};

		private static readonly int[] platepat = new int[]
		{
			4,
			5,
			6,
			7
		};

		/// <summary>
		/// Each row is rankposy + 82; for example, row 3 is 404 + 82 = 486.
		/// </summary>
		private static readonly int[] numposy = new int[]
		{
			162,
			270,
			378,
			486
		};

		/// <summary>
		/// Ten consecutive patterns 8 to 17, so index k maps to 8 + k.
		/// </summary>
		private static readonly int[] numpatY = new int[]
		{
			8,
			9,
			10,
			11,
			12,
			13,
			14,
			15,
			16,
			17
		};

		/// <summary>
		/// Pattern 18 + k for index k, starting right after numpatY's last pattern 17.
		/// </summary>
		private static readonly int[] numpatB = new int[]
		{
			18,
			19,
			20,
			21,
			22,
			23,
			24,
			25,
			26,
			27
		};

		/// <summary>
		/// Refers to the same array object as plateposy, not a copy, so writing an element through
		/// either name changes both; readonly only stops the field from being reassigned. It must
		/// stay below plateposy, because static initializers run in textual order and an earlier
		/// position would read plateposy while it is still null.
		/// </summary>
		private static readonly int[] playernumposy = UI_MiniGameResult.OtosuMenuObj.plateposy;

		/// <summary>
		/// Name row y values, 46 below rankposy and 36 below plateposy in each row.
		/// </summary>
		private static readonly int[] nameposy = new int[]
		{
			126,
			234,
			342,
			450
		};
	}
}
