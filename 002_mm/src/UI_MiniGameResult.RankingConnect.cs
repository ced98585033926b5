/*
 * Runs the result and reconnection screens of a multiplayer mini-game as step functions driven by
 * a process manager. Each prc_ method does one step and returns a RETPRC code; it calls
 * imgr.NextStep to advance, or returns without it to poll again. Most state is held in static
 * properties shared by every step. The ranking tables filled by S_SortPlayerRank or
 * S_SortPlayerRank1p must therefore exist before S_Pos2Name, S_ShowRanking or
 * prc_NRM_CalcGlobalResult read them. The parent opens a room, waits for stage-select entry and an
 * acknowledgement, then shows the ranking with quit and retry buttons, while the child shows it
 * and waits for the parent's choice. The S_Cls init and term hooks reset or clamp the scores and
 * kill the work process managers.
 */
using UnityEngine;

public partial class UI_MiniGameResult : MonoBehaviour
{
	private partial class OtosuMenuObj
	{
		/// <summary>
		/// Static like most state here, so every instance and every step function reads and writes
		/// the same manager.
		/// </summary>
		public static UI_MiniGameResult.PrcMgr prcmgr { get; set; }

		/// <summary>
		/// Registers and kills the work managers wkPrcMgrA to wkPrcMgrE; every kill helper in this
		/// class goes through it.
		/// </summary>
		public static UI_MiniGameResult.PrcMaster prcmaster { get; set; }

		public bool exit { get; set; }

		public int next_stat { get; set; }

		public int play_mode { get; set; }

		public bool is_parent { get; set; }

		public static UI_MiniGameResult.OM_MySsid ssid { get; set; }

		/// <summary>
		/// One bit per player slot; prc_NRM_Parent_Connect_i starts it at 1, only bit 0 set, and
		/// the child copies it into the member packet.
		/// </summary>
		public static ushort member_bitmap { get; set; }

		/// <summary>
		/// Cleared by S_Parent_OnMemberChange and prc_NRM_Parent_Connect_i;
		/// prc_NRM_Child_WaitOtherConnect treats any nonzero value as a request to resend the
		/// member packet.
		/// </summary>
		public static ushort member_bitmap_change { get; set; }

		public static UI_MiniGameResult.OM_MemberData[] member_list { get; set; }

		public string[] draw_nick_name { get; set; }

		public static bool member_data_busy { get; set; }

		public static bool member_data_change { get; set; }

		public static ushort member_data_packet_cnt { get; set; }

		public static ushort[] member_bitmap_recv { get; set; }

		public static ushort[] member_data_packet_cnt_recv { get; set; }

		/// <summary>
		/// prc_CHG_EntryAgain reads this word as OM_MEMBER_CMD. The child wait step sets it to 8 or
		/// 7 from the parent's end-menu choice, and the child's wait-for-others step advances once
		/// it becomes 4.
		/// </summary>
		public static ushort member_data_command { get; set; }

		/// <summary>
		/// Reset to ushort.MaxValue whenever a ranking screen opens.
		/// </summary>
		public static ushort sel_parent { get; set; }

		public static UI_MiniGameResult.OM_MemberInfo memberinfo { get; set; }

		public static bool memberinfo_busy { get; set; }

		public static bool memberinfo_change { get; set; }

		public static bool memberinfo_entry { get; set; }

		public static ushort parent_bitmap { get; set; }

		public ushort parent_num { get; set; }

		public ushort parent_bitmap_change { get; set; }

		public UI_MiniGameResult.OM_ParentData[] parent_list { get; set; }

		public UI_MiniGameResult.OM_MemberInfo[] show_parent_list { get; set; }

		public static int parent_sel { get; set; }

		public string connect_mac_address { get; set; }

		public static string[] child_mac_address_tmp { get; set; }

		public static int member_num { get; set; }

		public ushort self_num { get; set; }

		/// <summary>
		/// Display position to player index, filled by the sort methods and read by S_Pos2Name.
		/// </summary>
		public static ushort[] result_pos2ply_tbl { get; set; }

		/// <summary>
		/// Display position to rank, 0 being first; tied positions share a rank.
		/// </summary>
		public static ushort[] result_pos2rank_tbl { get; set; }

		/// <summary>
		/// Player index to rank; S_ShowRanking and prc_NRM_CalcGlobalResult read the local player's
		/// entry.
		/// </summary>
		public static ushort[] result_ply2rank_tbl { get; set; }

		/// <summary>
		/// After S_SortPlayerRank this is false when the top two positions hold equal points or
		/// only one player is sorted; S_SortPlayerRank1p always sets it true.
		/// </summary>
		public static bool winner_is_exist { get; set; }

		/// <summary>
		/// Set by S_ShowRanking to 0, 1 or 2.
		/// </summary>
		public static ushort self_result { get; set; }

		/// <summary>
		/// Set to 1 by the Result and SelStage init hooks and to 0 by the SelRole init hook.
		/// </summary>
		public static ushort err_typ { get; set; }

		public bool child_disconnected { get; set; }

		public static bool wh_need_bankreset { get; set; }

		/// <summary>
		/// Written by the ReqMenuResult, ReqField and ReqField2 steps.
		/// </summary>
		public static UI_MiniGameResult.OTOSUMENU_REQ_ req_next { get; set; }

		public bool bShowCursor { get; set; }

		public static bool bUseTusin { get; set; }

		public UI_MiniGameResult.PrcMgr prcmgr_linklevel { get; set; }

		public bool bShowLinkLevel { get; set; }

		/// <summary>
		/// Read only in S_ShowRanking, where it turns a shared first place into result 2 instead of
		/// 0.
		/// </summary>
		public static bool is1Pmode { get; set; }

		public bool isPalAnim { get; set; }

		/// <summary>
		/// Shared counter: 30-call countdown in the EndTusin steps, 600 in the connect steps, 65535
		/// in the waiting steps.
		/// </summary>
		public static ushort wkU16a { get; set; }

		public static ushort wkU16b { get; set; }

		/// <summary>
		/// Resend latch in prc_NRM_Child_WaitOtherConnect and frame counter in prc_NRM_Child_Wait.
		/// </summary>
		public static ushort wkU16c { get; set; }

		public static ushort wkU16d { get; set; }

		public static ushort wkregU16a { get; set; }

		public ushort wkregU16b { get; set; }

		public ushort wkregU16c { get; set; }

		public static float wkFX32a { get; set; }

		public static float wkFX32b { get; set; }

		public float wkFX32c { get; set; }

		public float wkFX32d { get; set; }

		/// <summary>
		/// wkPrcMgrA to wkPrcMgrE are killed through prcmaster by S_KillRankObj and the term hooks;
		/// wkPrcMgrE is initialised and registered during the wait screens.
		/// </summary>
		public static UI_MiniGameResult.PrcMgr wkPrcMgrA { get; set; }

		public static UI_MiniGameResult.PrcMgr wkPrcMgrB { get; set; }

		public static UI_MiniGameResult.PrcMgr wkPrcMgrC { get; set; }

		public static UI_MiniGameResult.PrcMgr wkPrcMgrD { get; set; }

		public static UI_MiniGameResult.PrcMgr wkPrcMgrE { get; set; }

		public UI_MiniGameResult.PrcMgr wkPrcMgrSftRst { get; set; }

		public static bool g_bSkipTitle { get; set; }

		/// <summary>
		/// Kills all five work managers A to E if they exist; called before switching away from the
		/// ranking screen.
		/// </summary>
		public static void S_KillRankObj()
		{
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrA);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrB);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrC);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrD);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrE);
		}

		/// <summary>
		/// Draws the member names and advances in the same call.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_DrawMember(UI_MiniGameResult.PrcMgr imgr)
		{
			OtosuMenu_DrawMemberName();
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Selection sort of players by descending OtosuGame_BP over TusinMenu_Num_Player slots,
		/// with usedMask marking players already placed. Because the test is &lt;=, the highest
		/// index wins among equal points, and a player with 0 points is still picked. Ranks are
		/// dense and grow by one only when points differ from the previous position. Example BP
		/// {50,80,80,20}: the order is players 2,1,0,3 with ranks 0,0,1,2, and winner_is_exist
		/// stays false because positions 0 and 1 tie.
		/// </summary>
		public static void S_SortPlayerRank()
		{
			MiscParam getMiscParam = MiscParam.GetMiscParam;
			ushort usedMask = 0;
			ushort rank = 0;
			ushort prevBP = ushort.MaxValue;
			UI_MiniGameResult.OtosuMenuObj.winner_is_exist = false;
			for (int i = 0; i < (int)getMiscParam.TusinMenu_Num_Player; i++)
			{
				ushort bestPlayer = ushort.MaxValue;
				ushort bestBP = 0;
				for (int j = 0; j < (int)getMiscParam.TusinMenu_Num_Player; j++)
				{
					if ((usedMask & 1 << j) == 0)
					{
						if (bestBP <= getMiscParam.OtosuGame_BP[j])
						{
							bestBP = getMiscParam.OtosuGame_BP[j];
							bestPlayer = (ushort)j;
						}
					}
				}
				// prevBP starts at 65535, so position 0 always gets rank 0 without an increment.
				if (prevBP != 65535 && (int)bestBP != (int)prevBP)
				{
					// A change at position 1 means the leader scored strictly more than the
					// runner-up, so there is a sole winner.
					if (i == 1)
					{
						UI_MiniGameResult.OtosuMenuObj.winner_is_exist = true;
					}
					rank += 1;
				}
				UI_MiniGameResult.OtosuMenuObj.result_pos2rank_tbl[i] = rank;
				UI_MiniGameResult.OtosuMenuObj.result_ply2rank_tbl[(int)bestPlayer] = rank;
				prevBP = bestBP;
				UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[i] = bestPlayer;
				usedMask |= (ushort)(1 << (int)bestPlayer);
			}
		}

		/// <summary>
		/// Same selection sort as S_SortPlayerRank, but winner_is_exist is always true and player 0
		/// never shares first place. When player 0 ties the leader it gets rank 1, and the closing
		/// swap moves it to display position 0. Example BP {70,70,30}: the loop yields order 1,0,2
		/// with ranks 0,1,2. The swap makes the order 0,1,2, while player 1 keeps rank 0 and player
		/// 0 keeps rank 1.
		/// </summary>
		public static void S_SortPlayerRank1p()
		{
			MiscParam getMiscParam = MiscParam.GetMiscParam;
			ushort usedMask = 0;
			ushort rank = 0;
			ushort prevBP = ushort.MaxValue;
			UI_MiniGameResult.OtosuMenuObj.winner_is_exist = true;
			for (int i = 0; i < (int)getMiscParam.TusinMenu_Num_Player; i++)
			{
				ushort bestPlayer = ushort.MaxValue;
				ushort bestBP = 0;
				for (int j = 0; j < (int)getMiscParam.TusinMenu_Num_Player; j++)
				{
					if ((usedMask & 1 << j) == 0)
					{
						if (bestBP <= getMiscParam.OtosuGame_BP[j])
						{
							bestBP = getMiscParam.OtosuGame_BP[j];
							bestPlayer = (ushort)j;
						}
					}
				}
				if (prevBP != 65535 && (int)bestBP != (int)prevBP)
				{
					rank += 1;
				}
				else if (i == 1)
				{
					if (bestPlayer == 0)
					{
						rank += 1;
					}
				}
				UI_MiniGameResult.OtosuMenuObj.result_pos2rank_tbl[i] = rank;
				UI_MiniGameResult.OtosuMenuObj.result_ply2rank_tbl[(int)bestPlayer] = rank;
				prevBP = bestBP;
				UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[i] = bestPlayer;
				usedMask |= (ushort)(1 << (int)bestPlayer);
			}
			// Runs only when player 0 sits at position 1; the points check limits the swap to a
			// tie with the leader, so a player 0 with strictly fewer points stays second.
			if (UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[1] == 0)
			{
				if (getMiscParam.OtosuGame_BP[0] == getMiscParam.OtosuGame_BP[(int)UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[0]])
				{
					UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[1] = UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[0];
					UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[0] = 0;
				}
			}
		}

		/// <summary>
		/// Valid only after a sort has filled result_pos2ply_tbl; the player index found there
		/// selects the entry in member_list.
		/// </summary>
		public static string S_Pos2Name(ushort ipos)
		{
			ushort player = UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[(int)ipos];
			return UI_MiniGameResult.OtosuMenuObj.member_list[(int)player].nick_name;
		}

		/// <summary>
		/// Derives self_result from the local player's rank. Rank 0 with a sole winner gives 2, and
		/// so does rank 0 without one in 1P mode. A shared rank 0 outside 1P mode gives 0, and any
		/// lower rank gives 1. If TusinMenu_Num_Player is 0 the loop never runs and self_result
		/// keeps its old value.
		/// </summary>
		public static void S_ShowRanking()
		{
			MiscParam getMiscParam = MiscParam.GetMiscParam;
			for (int i = 0; i < (int)getMiscParam.TusinMenu_Num_Player; i++)
			{
				if (UI_MiniGameResult.OtosuMenuObj.winner_is_exist && UI_MiniGameResult.OtosuMenuObj.result_ply2rank_tbl[(int)getMiscParam.TusinMenu_SelfPlayerNum] == 0)
				{
					UI_MiniGameResult.OtosuMenuObj.self_result = 2;
				}
				else if (UI_MiniGameResult.OtosuMenuObj.result_ply2rank_tbl[(int)getMiscParam.TusinMenu_SelfPlayerNum] == 0)
				{
					if (UI_MiniGameResult.OtosuMenuObj.is1Pmode)
					{
						UI_MiniGameResult.OtosuMenuObj.self_result = 2;
					}
					else
					{
						UI_MiniGameResult.OtosuMenuObj.self_result = 0;
					}
				}
				else
				{
					UI_MiniGameResult.OtosuMenuObj.self_result = 1;
				}
			}
		}

		/// <summary>
		/// Sets err_typ to 1 and caps each of the first four OtosuGame_BP entries at BP_MAX, so the
		/// sorts and the global total read capped values.
		/// </summary>
		public static void S_ClsInit_Result(params object[] args)
		{
			UI_MiniGameResult.OtosuMenuObj.err_typ = 1;
			for (int i = 0; i < 4; i++)
			{
				if (MiscParam.GetMiscParam.OtosuGame_BP[i] > BP_MAX)
				{
					MiscParam.GetMiscParam.OtosuGame_BP[i] = BP_MAX;
				}
			}
		}

		public static void S_ClsInit(params object[] args)
		{
		}

		/// <summary>
		/// Clears g_bSkipTitle and frees the menu screen.
		/// </summary>
		public static void S_ClsInit_Title(params object[] args)
		{
			UI_MiniGameResult.OtosuMenuObj.g_bSkipTitle = false;
			FreeMenuScreen();
		}

		public static void S_ClsInitMainTitle(params object[] args)
		{
		}

		public static void S_ClsTerm_Title()
		{
			SoundManager.StopAllStream();
		}

		/// <summary>
		/// Stops audio streams, kills the same five managers as S_KillRankObj, then frees the menu
		/// screen.
		/// </summary>
		public static void S_ClsTermMainTitle()
		{
			SoundManager.StopAllStream();
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrA);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrB);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrC);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrD);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrE);
			FreeMenuScreen();
		}

		/// <summary>
		/// Starts a fresh session by zeroing the four per-player points, both running totals and
		/// err_typ.
		/// </summary>
		public static void S_ClsInit_SelRole(params object[] args)
		{
			for (int i = 0; i < 4; i++)
			{
				MiscParam.GetMiscParam.OtosuGame_BP[i] = 0;
			}
			MiscParam.GetMiscParam.TotalGetBP = 0;
			MiscParam.GetMiscParam.TotalWinCount = 0;
			UI_MiniGameResult.OtosuMenuObj.err_typ = 0;
		}

		/// <summary>
		/// Frees the screen and kills only managers A and B.
		/// </summary>
		public static void S_ClsTerm_SelRole()
		{
			FreeMenuScreen();
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrA);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrB);
		}

		public static void S_ClsInit_SelStage(params object[] args)
		{
			UI_MiniGameResult.OtosuMenuObj.err_typ = 1;
		}

		/// <summary>
		/// Frees the screen and kills only managers A and E.
		/// </summary>
		public static void S_ClsTerm_SelStage()
		{
			FreeMenuScreen();
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrA);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrE);
		}

		public static void S_ClsInit_DataDel(params object[] args)
		{
		}

		public static void S_ClsTerm_DataDel()
		{
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrA);
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrB);
		}

		public static void S_ClsTerm_Result()
		{
			FreeMenuScreen();
		}

		public static void S_ClsRegr()
		{
		}

		public static void S_ClsDraw()
		{
		}

		/// <summary>
		/// Adds the round to the running totals. It counts one win when the local player holds rank
		/// 0 and a sole winner exists, and it adds the player's points, counting 0 points as 10.
		/// The total is then capped at BP_MAX. Example: TotalGetBP 100 with own BP 0 becomes 110,
		/// and with own BP 25 becomes 125 if BP_MAX is not lower. After advancing it returns
		/// PRC_RETRY instead of PRC_CONTINUE.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_CalcGlobalResult(UI_MiniGameResult.PrcMgr imgr)
		{
			if (UI_MiniGameResult.OtosuMenuObj.winner_is_exist && UI_MiniGameResult.OtosuMenuObj.result_ply2rank_tbl[(int)MiscParam.GetMiscParam.TusinMenu_SelfPlayerNum] == 0)
			{
				MiscParam.GetMiscParam.TotalWinCount++;
			}
			if (MiscParam.GetMiscParam.OtosuGame_BP[(int)MiscParam.GetMiscParam.TusinMenu_SelfPlayerNum] == 0)
			{
				MiscParam.GetMiscParam.TotalGetBP += 10u;
			}
			else
			{
				MiscParam.GetMiscParam.TotalGetBP += (uint)MiscParam.GetMiscParam.OtosuGame_BP[(int)MiscParam.GetMiscParam.TusinMenu_SelfPlayerNum];
			}
			if (MiscParam.GetMiscParam.TotalGetBP > (uint)BP_MAX)
			{
				MiscParam.GetMiscParam.TotalGetBP = (uint)BP_MAX;
			}
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_RETRY;
		}

		/// <summary>
		/// Polls member_data_command. GAMEQUIT advances the step, and any other value except
		/// GAMEAGAIN keeps waiting. GAMEAGAIN kills the ranking managers and switches to the parent
		/// stage-select set when the local player number is 0, or to the child set otherwise.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_CHG_EntryAgain(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OM_MEMBER_CMD cmd = (UI_MiniGameResult.OM_MEMBER_CMD)UI_MiniGameResult.OtosuMenuObj.member_data_command;
			if (cmd != UI_MiniGameResult.OM_MEMBER_CMD.GAMEAGAIN)
			{
				if (cmd == UI_MiniGameResult.OM_MEMBER_CMD.GAMEQUIT)
				{
					imgr.NextStep();
				}
			}
			else
			{
				UI_MiniGameResult.OtosuMenuObj.S_KillRankObj();
				if (MiscParam.GetMiscParam.TusinMenu_SelfPlayerNum == 0)
				{
					UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Parent_SelStage, null);
				}
				else
				{
					UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Child_SelStage, null);
				}
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		public static UI_MiniGameResult.RETPRC prc_NRM_SetReg(UI_MiniGameResult.PrcMgr imgr)
		{
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Replaces the ranking with a wait message, starts wkPrcMgrE and sets a countdown of 30
		/// for prc_OtosuMenu_EndTusin.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_OtosuMenu_EndTusin_i(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.S_KillRankObj();
			FreeMenuScreen();
			SetMenuScreenRankingWait(MENU_BAYBADGE_.GetMessage(32));
			UI_MiniGameResult.OtosuMenuObj.wkPrcMgrE.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmaster.EntryMgr(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrE);
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 30;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Decrements wkU16a once per call; on the 30th call after the init step it kills wkPrcMgrE
		/// and advances.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_OtosuMenu_EndTusin(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.wkU16a -= 1;
			if (UI_MiniGameResult.OtosuMenuObj.wkU16a == 0)
			{
				UI_MiniGameResult.OtosuMenuObj.prcmaster.Kill_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrE);
				imgr.NextStep();
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Records the result-menu request and closes the link; this step never calls NextStep.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_OtosuMenu_ReqMenuResult(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.req_next = UI_MiniGameResult.OTOSUMENU_REQ_.RESULTMENU;
			CommRaw.GameKitControl.CommClose();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		public static UI_MiniGameResult.RETPRC prc_OtosuMenu_ReqField(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.req_next = UI_MiniGameResult.OTOSUMENU_REQ_.FIELD;
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Differs from prc_OtosuMenu_ReqField only in requesting FIELD_FORCE.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_OtosuMenu_ReqField2(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.req_next = UI_MiniGameResult.OTOSUMENU_REQ_.FIELD_FORCE;
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Marks member info and member data as changed and clears the change bitmap.
		/// </summary>
		public static void S_Parent_OnMemberChange()
		{
			UI_MiniGameResult.OtosuMenuObj.memberinfo_change = true;
			UI_MiniGameResult.OtosuMenuObj.member_data_change = true;
			UI_MiniGameResult.OtosuMenuObj.member_bitmap_change = 0;
		}

		/// <summary>
		/// Refreshes member_count from the link's player count; memberinfo_busy is set and cleared
		/// within the call, so it is false again on return.
		/// </summary>
		public static void S_Parent_OnMemberChange_GetInf()
		{
			UI_MiniGameResult.OtosuMenuObj.memberinfo_change = false;
			UI_MiniGameResult.OtosuMenuObj.memberinfo.member_count = (ushort)CommRaw.GameKitControl.GetPlayerNum();
			UI_MiniGameResult.OtosuMenuObj.memberinfo_busy = true;
			UI_MiniGameResult.OtosuMenuObj.memberinfo_busy = false;
		}

		/// <summary>
		/// Clears all member-tracking state before the parent opens a room, then starts with a
		/// count of 1 and only bit 0 of member_bitmap set.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_Connect_i(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.member_bitmap = 0;
			UI_MiniGameResult.OtosuMenuObj.member_bitmap_change = 0;
			UI_MiniGameResult.OtosuMenuObj.memberinfo_busy = false;
			UI_MiniGameResult.OtosuMenuObj.memberinfo_change = false;
			UI_MiniGameResult.OtosuMenuObj.memberinfo_entry = true;
			UI_MiniGameResult.OtosuMenuObj.member_data_busy = false;
			UI_MiniGameResult.OtosuMenuObj.member_data_change = false;
			UI_MiniGameResult.OtosuMenuObj.member_data_packet_cnt = 0;
			// Clears four receive slots, so both receive arrays must already hold at least four
			// entries.
			for (int i = 0; i < 4; i++)
			{
				UI_MiniGameResult.OtosuMenuObj.member_bitmap_recv[i] = 0;
				UI_MiniGameResult.OtosuMenuObj.member_data_packet_cnt_recv[i] = 0;
			}
			UI_MiniGameResult.OtosuMenuObj.member_data_command = 0;
			UI_MiniGameResult.OtosuMenuObj.memberinfo.member_count = 1;
			UI_MiniGameResult.OtosuMenuObj.member_bitmap = 1;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Opens the room and advances at once without checking a result.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_Connect_i_WaitStart(UI_MiniGameResult.PrcMgr imgr)
		{
			CommRaw.GameKitControl.CommOpenRoom();
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_Connect(UI_MiniGameResult.PrcMgr imgr)
		{
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_Connect_WaitStart(UI_MiniGameResult.PrcMgr imgr)
		{
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_Connect_SelStage(UI_MiniGameResult.PrcMgr imgr)
		{
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Shows wait message 13 and sets wkregU16a to 600 before polling stage-select entry.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_WaitChildConnect_i(UI_MiniGameResult.PrcMgr imgr)
		{
			SetMenuScreenRankingWait(MENU_BAYBADGE_.GetMessage(13));
			UI_MiniGameResult.OtosuMenuObj.wkregU16a = 600;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Polls CheckStageSelIn: 0 keeps waiting without advancing, -1 means the link is lost, and
		/// any other value shows the parent stage-select screen and advances.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_WaitChildConnect_i_SelStage(UI_MiniGameResult.PrcMgr imgr)
		{
			int result = CommRaw.GameKitControl.CheckStageSelIn();
			if (result == 0)
			{
				return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
			}
			if (result == -1)
			{
				// Error route shared by the polls here: close the link, record DISCONNECTED,
				// switch to the Error2 process set, then push the disconnect layer and the
				// fade-out layer above it.
				CommRaw.GameKitControl.CommClose();
				MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
				imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
				return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
			}
			UI_MiniGameResult.OtosuMenuObj.SetMenuScreen(UI_MiniGameResult.OtosuMenuObj.MENUSCRKIND.SelStageP);
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 600;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// After CheckAck succeeds, kills wkPrcMgrE, sorts the players and shows the ranking with
		/// the two parent menu entries. S_SortPlayerRank must run before the names are built and
		/// before S_ShowRanking, because both read its tables.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_Sel_i(UI_MiniGameResult.PrcMgr imgr)
		{
			int result = CommRaw.GameKitControl.CheckAck();
			if (result == 0)
			{
				return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
			}
			if (result == -1)
			{
				CommRaw.GameKitControl.CommClose();
				MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
				imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
				return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
			}
			string[] tmp_menu = new string[]
			{
				MENU_BAYBADGE_.GetMessage(28),
				MENU_BAYBADGE_.GetMessage(29)
			};
			UI_MiniGameResult.OtosuMenuObj.prcmaster.KillIfExist_Hdl(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrE);
			UI_MiniGameResult.OtosuMenuObj.S_SortPlayerRank();
			string[] names = new string[(int)MiscParam.GetMiscParam.TusinMenu_Num_Player];
			for (int i = 0; i < (int)MiscParam.GetMiscParam.TusinMenu_Num_Player; i++)
			{
				names[i] = UI_MiniGameResult.OtosuMenuObj.S_Pos2Name((ushort)i);
			}
			UI_MiniGameResult.OtosuMenuObj.SetMenuScreenRanking(UI_MiniGameResult.OtosuMenuObj.SCRKIND_.PARENT_RETRY, names, tmp_menu);
			UI_MiniGameResult.OtosuMenuObj.S_ShowRanking();
			UI_MiniGameResult.OtosuMenuObj.sel_parent = ushort.MaxValue;
			// Snapshot of member_bitmap taken as the menu opens.
			UI_MiniGameResult.OtosuMenuObj.wkU16b = UI_MiniGameResult.OtosuMenuObj.member_bitmap;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_Sel_i_WaitStart(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.SetMenuScreen(UI_MiniGameResult.OtosuMenuObj.MENUSCRKIND.WaitStartP);
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 65535;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Per-frame touch handling for quit and retry, each a 260 by 68 rect at y 528 moved by
		/// calctouchoffset. When isClickRect and isActiveRect both match, the pressed pattern
		/// plays; when isActiveRect is false the action fires. Quit sends a false end-menu choice
		/// and advances. Retry sends true and moves to parent stage-select with a fade-out, or
		/// takes the error route if the send fails. Buttons not touched get their normal pattern,
		/// from the E tables when isJP is false.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_Sel(UI_MiniGameResult.PrcMgr imgr)
		{
			Rect rectQuit = UI_MiniGameResult.calctouchoffset(new Rect((float)UI_MiniGameResult.OtosuMenuObj.btnposx[0], 528f, 260f, 68f));
			Rect rectRetry = UI_MiniGameResult.calctouchoffset(new Rect((float)UI_MiniGameResult.OtosuMenuObj.btnposx[1], 528f, 260f, 68f));
			if (UI_MiniGameResult.mUITouch.isClickRect(rectQuit))
			{
				if (UI_MiniGameResult.mUITouch.isActiveRect(rectQuit))
				{
					((AutoSpriteBase)UI_MiniGameResult.OtosuMenuObj.button_spr[0]).PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.btnpatoE[0] : UI_MiniGameResult.OtosuMenuObj.btnpato[0]);
				}
				else
				{
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
					CommRaw.GameKitControl.ParentSendEndMenuSelect(false);
					imgr.NextStep();
					UI_MiniGameResult.mUITouch.ResetState();
				}
			}
			else if (UI_MiniGameResult.OtosuMenuObj.button_spr != null)
			{
				((AutoSpriteBase)UI_MiniGameResult.OtosuMenuObj.button_spr[0]).PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.btnpatE[0] : UI_MiniGameResult.OtosuMenuObj.btnpat[0]);
			}
			if (UI_MiniGameResult.mUITouch.isClickRect(rectRetry))
			{
				if (UI_MiniGameResult.mUITouch.isActiveRect(rectRetry))
				{
					((AutoSpriteBase)UI_MiniGameResult.OtosuMenuObj.button_spr[1]).PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.btnpatoE[1] : UI_MiniGameResult.OtosuMenuObj.btnpato[1]);
				}
				else
				{
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
					if (!CommRaw.GameKitControl.ParentSendEndMenuSelect(true))
					{
						CommRaw.GameKitControl.CommClose();
						MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
						imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
						imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
						imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
						return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
					}
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Parent_SelStage, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					UI_MiniGameResult.mUITouch.ResetState();
				}
			}
			else if (UI_MiniGameResult.OtosuMenuObj.button_spr != null)
			{
				((AutoSpriteBase)UI_MiniGameResult.OtosuMenuObj.button_spr[1]).PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.btnpatE[1] : UI_MiniGameResult.OtosuMenuObj.btnpat[1]);
			}
			// Checked on every call, even after a button fired in the same call; a false result
			// takes the error route.
			if (!CommRaw.GameKitControl.ParentCheckRetry())
			{
				CommRaw.GameKitControl.CommClose();
				MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
				imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
				return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Shows wait message 13, starts wkPrcMgrE and sets wkU16a to 600.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Child_Connect_i(UI_MiniGameResult.PrcMgr imgr)
		{
			SetMenuScreenRankingWait(MENU_BAYBADGE_.GetMessage(13));
			UI_MiniGameResult.OtosuMenuObj.wkPrcMgrE.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmaster.EntryMgr(UI_MiniGameResult.OtosuMenuObj.wkPrcMgrE);
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 600;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Only decrements wkU16a and never advances; as a ushort it wraps from 0 to 65535.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Child_Connect(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.wkU16a -= 1;
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		public static UI_MiniGameResult.RETPRC prc_NRM_Child_WaitOtherConnect_i(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 65535;
			UI_MiniGameResult.OtosuMenuObj.wkU16b = 0;
			UI_MiniGameResult.OtosuMenuObj.wkU16c = 0;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Latches wkU16c when member_bitmap_change is nonzero. When member data is not busy, it
		/// copies the bitmap and packet count into the shared child packet and clears the latch.
		/// The step advances once member_data_command reaches 4.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Child_WaitOtherConnect(UI_MiniGameResult.PrcMgr imgr)
		{
			if (UI_MiniGameResult.OtosuMenuObj.member_bitmap_change != 0)
			{
				UI_MiniGameResult.OtosuMenuObj.wkU16c = 1;
			}
			if (!UI_MiniGameResult.OtosuMenuObj.member_data_busy)
			{
				if (UI_MiniGameResult.OtosuMenuObj.wkU16c != 0)
				{
					UI_MiniGameResult.OM_MemberDataPacketChild member_data_packet_child = UI_MiniGameResult.member_data_packet_child;
					member_data_packet_child.bitmap = UI_MiniGameResult.OtosuMenuObj.member_bitmap;
					member_data_packet_child.packet_cnt = UI_MiniGameResult.OtosuMenuObj.member_data_packet_cnt;
					UI_MiniGameResult.OtosuMenuObj.wkU16c = 0;
					UI_MiniGameResult.OtosuMenuObj.member_data_busy = true;
					UI_MiniGameResult.OtosuMenuObj.member_data_busy = false;
				}
			}
			if (UI_MiniGameResult.OtosuMenuObj.member_data_command == 4)
			{
				imgr.NextStep();
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Sorts and shows the ranking with the child's single menu entry, resets the frame counter
		/// wkU16c and sends a first state message; returns PRC_RETRY after advancing.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Child_Wait_i(UI_MiniGameResult.PrcMgr imgr)
		{
			string[] tmp_menu = new string[]
			{
				MENU_BAYBADGE_.GetMessage(30)
			};
			UI_MiniGameResult.OtosuMenuObj.S_SortPlayerRank();
			string[] names = new string[(int)MiscParam.GetMiscParam.TusinMenu_Num_Player];
			for (int i = 0; i < (int)MiscParam.GetMiscParam.TusinMenu_Num_Player; i++)
			{
				names[i] = UI_MiniGameResult.OtosuMenuObj.S_Pos2Name((ushort)i);
			}
			UI_MiniGameResult.OtosuMenuObj.SetMenuScreenRanking(UI_MiniGameResult.OtosuMenuObj.SCRKIND_.CHILD_WAIT, names, tmp_menu);
			UI_MiniGameResult.OtosuMenuObj.S_ShowRanking();
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 65535;
			UI_MiniGameResult.OtosuMenuObj.wkU16c = 0;
			CommRaw.GameKitControl.CommStateSend(true);
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_RETRY;
		}

		public static UI_MiniGameResult.RETPRC prc_NRM_Child_Wait(UI_MiniGameResult.PrcMgr imgr)
		{
			// Parent's end-menu choice: 1 sets member_data_command to 8 and 2 sets it to 7, each
			// advancing; -1 takes the error route; any other value keeps waiting.
			int result = CommRaw.GameKitControl.ChildWaitEndMenuSelect();
			switch (result)
			{
			case 1:
				UI_MiniGameResult.OtosuMenuObj.member_data_command = 8;
				imgr.NextStep();
				break;
			case 2:
				UI_MiniGameResult.OtosuMenuObj.member_data_command = 7;
				imgr.NextStep();
				break;
			default:
				if (result == -1)
				{
					CommRaw.GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				}
				break;
			}
			// Blink and resend timing from wkU16c: the text shows while the count mod 30 is 0 to
			// 20 and hides for 21 to 29, so it is visible on 21 of every 30 calls. Every 60th call
			// resends the state. Example: count 45 gives 15 and shows, count 55 gives 25 and
			// hides, count 120 resends.
			UI_MiniGameResult.OtosuMenuObj.wkU16c += 1;
			if (UI_MiniGameResult.OtosuMenuObj.wkU16c % 30 <= 20)
			{
				UI_MiniGameResult.OtosuMenuObj.mestext[0].Hide(false);
			}
			else
			{
				UI_MiniGameResult.OtosuMenuObj.mestext[0].Hide(true);
			}
			if (UI_MiniGameResult.OtosuMenuObj.wkU16c % 60 == 0)
			{
				CommRaw.GameKitControl.CommStateSend(true);
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Builds the 1P name list from row OtosuGame_Single_RoundNum of OtosuMenu1pNameTbl, taking
		/// up to four name ids and stopping at the first 65535. member_num and TusinMenu_Num_Player
		/// both end as the count taken; a row whose third id is 65535 gives 2 for both.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NGM_Set1pmodeDat(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.member_num = 0;
			int i;
			for (i = 0; i < 4; i++)
			{
				ushort nameId = UI_MiniGameResult.OtosuMenuObj.OtosuMenu1pNameTbl[(int)MiscParam.GetMiscParam.OtosuGame_Single_RoundNum, i];
				if (nameId == 65535)
				{
					break;
				}
				string nick_name = MENU_BAYBADGE_NAME_.GetMessage(nameId);
				UI_MiniGameResult.OtosuMenuObj.member_list[i].nick_name = nick_name;
				UI_MiniGameResult.OtosuMenuObj.member_num++;
			}
			MiscParam.GetMiscParam.TusinMenu_Num_Player = (ushort)i;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Needs prc_NGM_Set1pmodeDat first: S_SortPlayerRank1p loops over TusinMenu_Num_Player
		/// while the name loop uses member_num, and that step sets both to the same count.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NGM_ShowRanking1p_i(UI_MiniGameResult.PrcMgr imgr)
		{
			string[] tmp_menu = new string[]
			{
				MENU_BAYBADGE_.GetMessage(31)
			};
			UI_MiniGameResult.OtosuMenuObj.S_SortPlayerRank1p();
			string[] names = new string[UI_MiniGameResult.OtosuMenuObj.member_num];
			for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.member_num; i++)
			{
				names[i] = UI_MiniGameResult.OtosuMenuObj.S_Pos2Name((ushort)i);
			}
			UI_MiniGameResult.OtosuMenuObj.SetMenuScreenRanking(UI_MiniGameResult.OtosuMenuObj.SCRKIND_.MONOPLAY, names, tmp_menu);
			UI_MiniGameResult.OtosuMenuObj.S_ShowRanking();
			UI_MiniGameResult.OtosuMenuObj.wkregU16a = 65535;
			UI_MiniGameResult.OtosuMenuObj.sel_parent = ushort.MaxValue;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Single button at btnposx[2] with the same pressed-then-fire test as the parent menu;
		/// firing plays the sound, advances and resets the touch state.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NGM_ShowRanking1p(UI_MiniGameResult.PrcMgr imgr)
		{
			Rect rect = UI_MiniGameResult.calctouchoffset(new Rect((float)UI_MiniGameResult.OtosuMenuObj.btnposx[2], 528f, 260f, 68f));
			if (UI_MiniGameResult.mUITouch.isClickRect(rect))
			{
				if (UI_MiniGameResult.mUITouch.isActiveRect(rect))
				{
					((AutoSpriteBase)UI_MiniGameResult.OtosuMenuObj.button_spr[0]).PlayAnim((!UI_MiniGameResult.isJP) ? 42 : 31);
				}
				else
				{
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
					imgr.NextStep();
					UI_MiniGameResult.mUITouch.ResetState();
					((AutoSpriteBase)UI_MiniGameResult.OtosuMenuObj.button_spr[0]).PlayAnim((!UI_MiniGameResult.isJP) ? 41 : 30);
				}
			}
			else
			{
				((AutoSpriteBase)UI_MiniGameResult.OtosuMenuObj.button_spr[0]).PlayAnim((!UI_MiniGameResult.isJP) ? 51 : 30);
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		public static UI_MiniGameResult.RETPRC prc_NRM_Child_Disconnect(UI_MiniGameResult.PrcMgr imgr)
		{
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		public static UI_MiniGameResult.RETPRC prc_NRM_Child_Disconnect_NoEnd(UI_MiniGameResult.PrcMgr imgr)
		{
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Advances at once and returns PRC_RETRY.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_CheckChild(UI_MiniGameResult.PrcMgr imgr)
		{
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_RETRY;
		}

		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_DisconnectChild(UI_MiniGameResult.PrcMgr imgr)
		{
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Closes the link and records DISCONNECTED, then advances without switching process set.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_Disconnect(UI_MiniGameResult.PrcMgr imgr)
		{
			CommRaw.GameKitControl.CommClose();
			MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}
	}
}
