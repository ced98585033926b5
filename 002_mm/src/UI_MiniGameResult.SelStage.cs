/*
 * Runs the communication menu's role negotiation and stage selection as step functions that a
 * PrcMgr calls once per frame, each returning PRC_CONTINUE. A step moves on with imgr.NextStep, or
 * leaves its flow by replacing the procedure set with SetProcsetCls and pushing a disconnect layer
 * and a fade layer. All working state lives in static OtosuMenuObj fields: wkU16a, wkU16b and
 * wkU16c as scratch, sel_parent as the zero-based stage cursor, and frame or second counters for
 * resends and timeouts. For that reason each "_i_" init step has to run before the loop step that
 * reads those fields. The host sends cursor moves and the start, and the child polls and mirrors
 * them. The single-player path draws a random round from BeBadge_SingleData.
 */
using System;
using UnityEngine;

public partial class UI_MiniGameResult : MonoBehaviour
{
	private partial class OtosuMenuObj
	{
		/// <summary>
		/// Role handshake state machine keyed by wkU16b. State 0 waits on the picker, states 10 to
		/// 12 are the parent track and states 20 to 22 the mirrored child track. A request can
		/// bounce a device from one track to the other. The function leaves only through
		/// SetProcsetCls, to the wait-start set on success or to the error or role-select set
		/// otherwise.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_CHG_Sel_Wait(UI_MiniGameResult.PrcMgr imgr)
		{
			switch (UI_MiniGameResult.OtosuMenuObj.wkU16b)
			{
			// The picker reports 1 for confirm and -1 for cancel. Any other value keeps this state
			// waiting with no timeout.
			case 0:
			{
				int pickerState = CommRaw.GameKitControl.GetPickerState();
				if (pickerState == 1)
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
					UI_MiniGameResult.OtosuMenuObj.memberinfo.member_count = (ushort)CommRaw.GameKitControl.GetPlayerNum();
					// isStateGet is cleared here and set only where CommStateSend(true) is first
					// issued, so a PARENTFIX or CHILDFIX seen in state 11 or 21 is ignored until
					// the device has passed through the PARENT or CHILD branch.
					UI_MiniGameResult.OtosuMenuObj.isStateGet = false;
					// wkU16a is 1 only after the host button in prc_CHG_Parent_Sel, so that device
					// asks to be parent and any other device asks to be child. Both branches zero
					// the retry and timeout counters, so both periods count from this first send.
					if (UI_MiniGameResult.OtosuMenuObj.wkU16a == 1)
					{
						UI_MiniGameResult.OtosuMenuObj.wkU16b = 10;
						UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
						CommRaw.GameKitControl.SendPickerKindParent();
						UI_MiniGameResult.OtosuMenuObj.timeoutpickercount = 0f;
					}
					else
					{
						UI_MiniGameResult.OtosuMenuObj.wkU16b = 20;
						UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
						CommRaw.GameKitControl.SendPickerKindChild();
						UI_MiniGameResult.OtosuMenuObj.timeoutpickercount = 0f;
					}
				}
				else if (pickerState == -1)
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cancel);
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_SelRole, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Parent_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
				}
				break;
			}
			// Parent request is out. A PARENTREQ reply moves on to sending own data (state 11),
			// CHILDREQ switches this device to the child track, and PARENT skips straight to the
			// state send (state 12).
			case 10:
			{
				CommRaw.GameKitControl.PlayerKind playerKind = CommRaw.GameKitControl.CheckPickerKindParent();
				switch (playerKind)
				{
				case CommRaw.GameKitControl.PlayerKind.PARENTREQ:
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					CommRaw.GameKitControl.PickerSendMyData();
					UI_MiniGameResult.OtosuMenuObj.wkU16b = 11;
					break;
				case CommRaw.GameKitControl.PlayerKind.CHILDREQ:
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					CommRaw.GameKitControl.SendPickerKindChild();
					UI_MiniGameResult.OtosuMenuObj.wkU16b = 20;
					break;
				// Random.Range(0, 2) yields 0 or 1 with equal chance. On 0 this device drops to
				// the child track. On 1 it stays and keeps resending the parent request. State 20
				// has the mirror rule, so a repeated CONCLUTION is re-rolled each frame it
				// arrives.
				case CommRaw.GameKitControl.PlayerKind.CONCLUTION:
					if (UnityEngine.Random.Range(0, 2) == 0)
					{
						UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
						UI_MiniGameResult.OtosuMenuObj.wkU16b = 20;
						CommRaw.GameKitControl.SendPickerKindChild();
					}
					break;
				case CommRaw.GameKitControl.PlayerKind.PARENT:
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					UI_MiniGameResult.OtosuMenuObj.wkU16b = 12;
					CommRaw.GameKitControl.CommStateSend(true);
					UI_MiniGameResult.OtosuMenuObj.isStateGet = true;
					break;
				// Returns at once so the retry and timeout code below does not run after the link
				// is closed.
				case CommRaw.GameKitControl.PlayerKind.DISCONNECTED:
					CommRaw.GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				// Same exit as a picker cancel, but it uses break instead of return, so the retry
				// and timeout updates below still run on this frame.
				case CommRaw.GameKitControl.PlayerKind.OTHERPACKET:
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cancel);
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_SelRole, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Parent_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					break;
				}
				// retrycount sums Time.deltaTime, so retrytime is in seconds. If retrytime were
				// 0.5 at 60 frames per second, the request would be resent about every 30 frames.
				UI_MiniGameResult.OtosuMenuObj.retrycount += Time.deltaTime;
				if (UI_MiniGameResult.OtosuMenuObj.retrycount >= UI_MiniGameResult.OtosuMenuObj.retrytime)
				{
					CommRaw.GameKitControl.SendPickerKindParent();
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
				}
				// timeoutpickercount is reset only on leaving state 0, not when CHILDREQ or
				// CONCLUTION moves to state 20. Time spent bouncing between states 10 and 20
				// therefore adds up toward one shared TIMEOUTTIME.
				UI_MiniGameResult.OtosuMenuObj.timeoutpickercount += Time.deltaTime;
				if (UI_MiniGameResult.OtosuMenuObj.timeoutpickercount >= UI_MiniGameResult.OtosuMenuObj.TIMEOUTTIME)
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
			// Own data is out and the device waits for PARENT. This state and state 12 have no
			// timeout, only the periodic resend.
			case 11:
			{
				CommRaw.GameKitControl.PlayerKind playerKind = CommRaw.GameKitControl.CheckPickerKindParent();
				switch (playerKind)
				{
				case CommRaw.GameKitControl.PlayerKind.PARENT:
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					UI_MiniGameResult.OtosuMenuObj.wkU16b = 12;
					CommRaw.GameKitControl.CommStateSend(true);
					UI_MiniGameResult.OtosuMenuObj.isStateGet = true;
					break;
				// PARENTFIX counts only after isStateGet, meaning after CommStateSend has gone out
				// at least once.
				case CommRaw.GameKitControl.PlayerKind.PARENTFIX:
					if (UI_MiniGameResult.OtosuMenuObj.isStateGet)
					{
						imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Parent_WaitStart, null);
					}
					break;
				case CommRaw.GameKitControl.PlayerKind.DISCONNECTED:
					CommRaw.GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				case CommRaw.GameKitControl.PlayerKind.OTHERPACKET:
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cancel);
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_SelRole, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Parent_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					break;
				}
				UI_MiniGameResult.OtosuMenuObj.retrycount += Time.deltaTime;
				if (UI_MiniGameResult.OtosuMenuObj.retrycount >= UI_MiniGameResult.OtosuMenuObj.retrytime)
				{
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					CommRaw.GameKitControl.PickerSendMyData();
				}
				break;
			}
			// State send is out and the device waits for PARENTFIX. A repeated PARENT drops back
			// to state 11 and resends own data, and other results only retry the state send.
			case 12:
			{
				CommRaw.GameKitControl.PlayerKind playerKind = CommRaw.GameKitControl.CheckPickerKindParent();
				if (playerKind == CommRaw.GameKitControl.PlayerKind.PARENTFIX)
				{
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Parent_WaitStart, null);
				}
				else if (playerKind == CommRaw.GameKitControl.PlayerKind.PARENT)
				{
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					UI_MiniGameResult.OtosuMenuObj.wkU16b = 11;
					CommRaw.GameKitControl.PickerSendMyData();
				}
				else if (playerKind == CommRaw.GameKitControl.PlayerKind.DISCONNECTED)
				{
					CommRaw.GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				}
				UI_MiniGameResult.OtosuMenuObj.retrycount += Time.deltaTime;
				if (UI_MiniGameResult.OtosuMenuObj.retrycount >= UI_MiniGameResult.OtosuMenuObj.retrytime)
				{
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					CommRaw.GameKitControl.CommStateSend(true);
				}
				break;
			}
			// Mirror of state 10 using CheckPickerKindChild. A PARENTREQ moves this device to the
			// parent track. There is no OTHERPACKET branch, so that result only reaches the retry
			// and timeout code.
			case 20:
			{
				CommRaw.GameKitControl.PlayerKind playerKind = CommRaw.GameKitControl.CheckPickerKindChild();
				switch (playerKind)
				{
				case CommRaw.GameKitControl.PlayerKind.PARENTREQ:
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					CommRaw.GameKitControl.SendPickerKindParent();
					UI_MiniGameResult.OtosuMenuObj.wkU16b = 10;
					break;
				case CommRaw.GameKitControl.PlayerKind.CHILDREQ:
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					CommRaw.GameKitControl.PickerSendMyData();
					UI_MiniGameResult.OtosuMenuObj.wkU16b = 21;
					break;
				case CommRaw.GameKitControl.PlayerKind.CONCLUTION:
					if (UnityEngine.Random.Range(0, 2) == 0)
					{
						UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
						UI_MiniGameResult.OtosuMenuObj.wkU16b = 10;
						CommRaw.GameKitControl.SendPickerKindParent();
					}
					break;
				case CommRaw.GameKitControl.PlayerKind.CHILD:
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					UI_MiniGameResult.OtosuMenuObj.wkU16b = 22;
					CommRaw.GameKitControl.CommStateSend(true);
					UI_MiniGameResult.OtosuMenuObj.isStateGet = true;
					break;
				case CommRaw.GameKitControl.PlayerKind.DISCONNECTED:
					CommRaw.GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				}
				// Resends the child request each retrytime seconds, while the shared timeout keeps
				// counting from the entry in state 0.
				UI_MiniGameResult.OtosuMenuObj.retrycount += Time.deltaTime;
				if (UI_MiniGameResult.OtosuMenuObj.retrycount >= UI_MiniGameResult.OtosuMenuObj.retrytime)
				{
					CommRaw.GameKitControl.SendPickerKindChild();
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
				}
				UI_MiniGameResult.OtosuMenuObj.timeoutpickercount += Time.deltaTime;
				if (UI_MiniGameResult.OtosuMenuObj.timeoutpickercount >= UI_MiniGameResult.OtosuMenuObj.TIMEOUTTIME)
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
			// Mirror of state 11. It waits for CHILD and then honours CHILDFIX only once
			// isStateGet is set.
			case 21:
			{
				CommRaw.GameKitControl.PlayerKind playerKind = CommRaw.GameKitControl.CheckPickerKindChild();
				switch (playerKind)
				{
				case CommRaw.GameKitControl.PlayerKind.CHILD:
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					UI_MiniGameResult.OtosuMenuObj.wkU16b = 22;
					CommRaw.GameKitControl.CommStateSend(true);
					UI_MiniGameResult.OtosuMenuObj.isStateGet = true;
					break;
				case CommRaw.GameKitControl.PlayerKind.CHILDFIX:
					if (UI_MiniGameResult.OtosuMenuObj.isStateGet)
					{
						imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Child_WaitStart, null);
					}
					break;
				case CommRaw.GameKitControl.PlayerKind.DISCONNECTED:
					CommRaw.GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				}
				UI_MiniGameResult.OtosuMenuObj.retrycount += Time.deltaTime;
				if (UI_MiniGameResult.OtosuMenuObj.retrycount >= UI_MiniGameResult.OtosuMenuObj.retrytime)
				{
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					CommRaw.GameKitControl.PickerSendMyData();
				}
				break;
			}
			// Mirror of state 12. CHILDFIX enters the child wait-start set, and a repeated CHILD
			// returns to state 21.
			case 22:
			{
				CommRaw.GameKitControl.PlayerKind playerKind = CommRaw.GameKitControl.CheckPickerKindChild();
				if (playerKind == CommRaw.GameKitControl.PlayerKind.CHILDFIX)
				{
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Child_WaitStart, null);
				}
				else if (playerKind == CommRaw.GameKitControl.PlayerKind.CHILD)
				{
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					UI_MiniGameResult.OtosuMenuObj.wkU16b = 21;
					CommRaw.GameKitControl.PickerSendMyData();
				}
				else if (playerKind == CommRaw.GameKitControl.PlayerKind.DISCONNECTED)
				{
					CommRaw.GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				}
				UI_MiniGameResult.OtosuMenuObj.retrycount += Time.deltaTime;
				if (UI_MiniGameResult.OtosuMenuObj.retrycount >= UI_MiniGameResult.OtosuMenuObj.retrytime)
				{
					UI_MiniGameResult.OtosuMenuObj.retrycount = 0f;
					CommRaw.GameKitControl.CommStateSend(true);
				}
				break;
			}
			}
			// A wkU16b value outside the listed states matches no case, so nothing happens and the
			// step just continues.
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Counts the set bits among bits 0 to 15 by testing each mask 1 &lt;&lt; i. For example,
		/// ix = 0x000B (binary 1011) gives 3.
		/// </summary>
		private static int MATH_CountPopulation(ushort ix)
		{
			int bitCount = 0;
			for (int i = 0; i < 16; i++)
			{
				if ((ix & 1 << i) != 0)
				{
					bitCount++;
				}
			}
			return bitCount;
		}

		/// <summary>
		/// Raises both member change flags, clears member_bitmap_change to 0 and redraws the member
		/// names at once.
		/// </summary>
		public static void S_Parent_OnMemberChange_WaitStart()
		{
			UI_MiniGameResult.OtosuMenuObj.memberinfo_change = true;
			UI_MiniGameResult.OtosuMenuObj.member_data_change = true;
			UI_MiniGameResult.OtosuMenuObj.member_bitmap_change = 0;
			UI_MiniGameResult.OtosuMenuObj.OtosuMenu_DrawMemberName();
		}

		/// <summary>
		/// Waits on the picker. A result of 1 records the player count, announces stage select and
		/// advances, and -1 returns to role select through the parent disconnect and fade layers.
		/// Any other value waits.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_CHG_Parent_Sel_Picker(UI_MiniGameResult.PrcMgr imgr)
		{
			int pickerState = CommRaw.GameKitControl.GetPickerState();
			if (pickerState == 1)
			{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
				UI_MiniGameResult.OtosuMenuObj.memberinfo.member_count = (ushort)CommRaw.GameKitControl.GetPlayerNum();
				CommRaw.GameKitControl.SendStageSelectIn();
				imgr.NextStep();
			}
			else if (pickerState == -1)
			{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cancel);
				imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_SelRole, null);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Parent_Disconnect);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Host screen with a back button (index 0) and a host button (index 1) in the WSPBtn
		/// tables. While a touch is both clicked and active in a rect, the pressed frame (WSPBtnPO)
		/// plays. The action runs on a frame where the touch is clicked but not active.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_CHG_Parent_Sel(UI_MiniGameResult.PrcMgr imgr)
		{
			Rect backRect = UI_MiniGameResult.calctouchoffset(new Rect(UI_MiniGameResult.OtosuMenuObj.WSPBtnX[0], UI_MiniGameResult.OtosuMenuObj.WSPBtnY[0], 94f, 62f));
			Rect hostRect = UI_MiniGameResult.calctouchoffset(new Rect(UI_MiniGameResult.OtosuMenuObj.WSPBtnX[1], UI_MiniGameResult.OtosuMenuObj.WSPBtnY[1], 260f, 68f));
			if (UI_MiniGameResult.mUITouch.isClickRect(backRect))
			{
				if (!UI_MiniGameResult.mUITouch.isActiveRect(backRect))
				{
					// wkU16a = 0 records that this device did not pick host. ResetState clears the
					// touch before the step set changes.
					UI_MiniGameResult.OtosuMenuObj.wkU16a = 0;
					CommRaw.GameKitControl.SendBackButton();
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cancel);
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_SelRole, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Parent_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					UI_MiniGameResult.mUITouch.ResetState();
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				}
				UI_MiniGameResult.OtosuMenuObj.button_spr[0].PlayAnim(UI_MiniGameResult.OtosuMenuObj.WSPBtnPO[0]);
			}
			else
			{
				UI_MiniGameResult.OtosuMenuObj.button_spr[0].PlayAnim(UI_MiniGameResult.OtosuMenuObj.WSPBtnP[0]);
			}
			// With one player or fewer, the host button shows fixed frame 2 (isJP) or 7, and a
			// click on it is consumed by ResetState without acting.
			if (CommRaw.GameKitControl.GetPlayerNum() <= 1)
			{
				UI_MiniGameResult.OtosuMenuObj.button_spr[1].PlayAnim((!UI_MiniGameResult.isJP) ? 7 : 2);
				if (UI_MiniGameResult.mUITouch.isClickRect(hostRect))
				{
					UI_MiniGameResult.mUITouch.ResetState();
				}
			}
			else if (UI_MiniGameResult.mUITouch.isClickRect(hostRect))
			{
				if (!UI_MiniGameResult.mUITouch.isActiveRect(hostRect))
				{
					// wkU16a = 1 is the flag prc_CHG_Sel_Wait reads in state 0 to send a parent
					// request.
					UI_MiniGameResult.OtosuMenuObj.wkU16a = 1;
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
					UI_MiniGameResult.OtosuMenuObj.memberinfo.member_count = (ushort)CommRaw.GameKitControl.GetPlayerNum();
					CommRaw.GameKitControl.SendStageSelectIn();
					imgr.NextStep();
					// isJP selects the plain frame tables (WSPBtnP and WSPBtnPO), otherwise the E
					// tables are used.
					UI_MiniGameResult.OtosuMenuObj.button_spr[1].PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.WSPBtnPE[1] : UI_MiniGameResult.OtosuMenuObj.WSPBtnP[1]);
					UI_MiniGameResult.mUITouch.ResetState();
				}
				else
				{
					UI_MiniGameResult.OtosuMenuObj.button_spr[1].PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.WSPBtnPOE[1] : UI_MiniGameResult.OtosuMenuObj.WSPBtnPO[1]);
				}
			}
			else
			{
				UI_MiniGameResult.OtosuMenuObj.button_spr[1].PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.WSPBtnPE[1] : UI_MiniGameResult.OtosuMenuObj.WSPBtnP[1]);
			}
			// While the parent is waiting, the member list is sent only when more than one player
			// is present, but the names are redrawn on every such frame.
			if (CommRaw.GameKitControl.CommParentWaiting())
			{
				if (CommRaw.GameKitControl.GetPlayerNum() > 1)
				{
					CommRaw.GameKitControl.CommParentSendList();
				}
				UI_MiniGameResult.OtosuMenuObj.OtosuMenu_DrawMemberName();
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Sets the next menu request to BAYBADGE and clears wh_need_bankreset on every call, and
		/// never advances the step.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_LOOP_EntryBaybadge(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.req_next = UI_MiniGameResult.OTOSUMENU_REQ_.BAYBADGE;
			UI_MiniGameResult.OtosuMenuObj.wh_need_bankreset = false;
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Puts up the host stage screen and its BGM in one frame, then advances.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Simple_SetBackground_i_SelStage(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.SetMenuScreen(UI_MiniGameResult.OtosuMenuObj.MENUSCRKIND.SelStageP);
			SoundManager.PlayBGM(SoundManager.eBGMLabel.B11);
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Single-player init. It zeroes the cursor and scratch counters and copies member_bitmap
		/// into wkU16b. It turns practice mode on and sets TusinMenu_Num_Player to 3.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Simple_Sel_i_SelState(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.sel_parent = 0;
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 0;
			UI_MiniGameResult.OtosuMenuObj.wkU16b = UI_MiniGameResult.OtosuMenuObj.member_bitmap;
			UI_MiniGameResult.OtosuMenuObj.wkU16c = 0;
			UI_MiniGameResult.OtosuMenuObj.resendcounter = 0;
			MiscParam.GetMiscParam.OtosuGame_IsPracticeMode = true;
			MiscParam.GetMiscParam.TusinMenu_Num_Player = 3;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Practice mode stays true after a confirmed stage and is cleared by the back button in
		/// prc_NRM_Simple_Sel_SelState. Both paths call NextStep, and this flag is what sends them
		/// to BAYBADGE1P or MAINMENU.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_LOOP_EntrySimple(UI_MiniGameResult.PrcMgr imgr)
		{
			if (MiscParam.GetMiscParam.OtosuGame_IsPracticeMode)
			{
				UI_MiniGameResult.OtosuMenuObj.req_next = UI_MiniGameResult.OTOSUMENU_REQ_.BAYBADGE1P;
			}
			else
			{
				UI_MiniGameResult.OtosuMenuObj.req_next = UI_MiniGameResult.OTOSUMENU_REQ_.MAINMENU;
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Picks one row of SingleData at random among those whose column 0 equals floor_num, in
		/// two passes: first counting the matches, then walking to the drawn one. If rows 2, 5 and
		/// 7 match, matchCount is 3, and a draw of 1 returns row 5.
		/// </summary>
		private static ushort GetMapNumToSingleData(int floor_num)
		{
			BeBadge_SingleData beBadge_SingleData = new BeBadge_SingleData();
			int matchCount = 0;
			int result = 0;
			for (int i = 0; i < beBadge_SingleData.SingleData.GetLength(0); i++)
			{
				if (beBadge_SingleData.SingleData[i, 0] == floor_num)
				{
					matchCount++;
				}
			}
			// Unity's integer Random.Range excludes its upper bound, so the draw is 0 to
			// matchCount - 1, one slot per matching row.
			int drawIndex = UnityEngine.Random.Range(0, matchCount);
			// With no matching row, matchCount is 0, Random.Range(0, 0) returns 0, this loop finds
			// nothing and the result stays 0.
			int matchIndex = 0;
			for (int j = 0; j < beBadge_SingleData.SingleData.GetLength(0); j++)
			{
				if (beBadge_SingleData.SingleData[j, 0] == floor_num)
				{
					if (matchIndex == drawIndex)
					{
						result = j;
						break;
					}
					matchIndex++;
				}
			}
			return (ushort)result;
		}

		/// <summary>
		/// Nine stage buttons use SSPBtn indices 1 to 9 and the back button uses index 0. A stage
		/// acts when clicked and active, which is the opposite test to the back button. Tapping the
		/// stage under the cursor confirms it, and tapping any other stage moves the cursor there.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Simple_Sel_SelState(UI_MiniGameResult.PrcMgr imngr)
		{
			for (int i = 1; i <= 9; i++)
			{
				Rect stageRect = UI_MiniGameResult.calctouchoffset(new Rect(UI_MiniGameResult.OtosuMenuObj.SSPBtnX[i], UI_MiniGameResult.OtosuMenuObj.SSPBtnY[i], 132f, 120f));
				if (UI_MiniGameResult.mUITouch.isClickRect(stageRect) && UI_MiniGameResult.mUITouch.isActiveRect(stageRect))
				{
					// The cursor is zero-based and the buttons one-based. With sel_parent 3,
					// tapping i = 4 confirms, while tapping i = 6 sets sel_parent to 5.
					if (UI_MiniGameResult.OtosuMenuObj.sel_parent + 1 == i)
					{
						// The round is drawn from rows whose floor value equals the zero-based
						// cursor. Advancing goes through the static prcmgr, not the imngr
						// parameter.
						MiscParam.GetMiscParam.OtosuGame_Single_RoundNum = UI_MiniGameResult.OtosuMenuObj.GetMapNumToSingleData(UI_MiniGameResult.OtosuMenuObj.sel_parent);
						SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
						UI_MiniGameResult.OtosuMenuObj.resendcounter = 0;
						UI_MiniGameResult.OtosuMenuObj.prcmgr.NextStep();
					}
					else
					{
						SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cursor);
						UI_MiniGameResult.OtosuMenuObj.sel_parent = (ushort)(i - 1);
						UI_MiniGameResult.OtosuMenuObj.resendcounter = 0;
						// Button 9 shows buttonbase_spr[3] in place of [1]. Every other button
						// shows [1] playing the SSStgP frame for the new cursor.
						if (i == 9)
						{
							UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[3].Hide(false);
							UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[1].Hide(true);
						}
						else
						{
							UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[3].Hide(true);
							UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[1].Hide(false);
							UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[1].PlayAnim(UI_MiniGameResult.OtosuMenuObj.SSStgP[UI_MiniGameResult.OtosuMenuObj.sel_parent]);
						}
						// Moves the blinking cursor sprite to the tapped button at z 15.7. Zeroing
						// wkU16c restarts the blink in its visible phase.
						UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[2].transform.position = UI_MiniGameResult.calcoffset(new Vector3(UI_MiniGameResult.OtosuMenuObj.SSPBtnX[i], UI_MiniGameResult.OtosuMenuObj.SSPBtnY[i], 15.7f));
						UI_MiniGameResult.OtosuMenuObj.wkU16c = 0;
					}
					UI_MiniGameResult.mUITouch.ResetState();
				}
			}
			// wkU16c counts frames. Within each 30-frame cycle, values 21 to 29 hide the cursor (9
			// frames) and values 0 to 20 show it (21 frames).
			UI_MiniGameResult.OtosuMenuObj.wkU16c++;
			if (UI_MiniGameResult.OtosuMenuObj.wkU16c % 30 > 20)
			{
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[2].Hide(true);
			}
			else
			{
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[2].Hide(false);
			}
			Rect backRect = UI_MiniGameResult.calctouchoffset(new Rect(UI_MiniGameResult.OtosuMenuObj.SSPBtnX[0], UI_MiniGameResult.OtosuMenuObj.SSPBtnY[0], 94f, 62f));
			if (UI_MiniGameResult.mUITouch.isClickRect(backRect))
			{
				if (!UI_MiniGameResult.mUITouch.isActiveRect(backRect))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cancel);
					UI_MiniGameResult.mUITouch.ResetState();
					// Clearing practice mode before NextStep is what routes prc_LOOP_EntrySimple
					// to MAINMENU.
					MiscParam.GetMiscParam.OtosuGame_IsPracticeMode = false;
					UI_MiniGameResult.OtosuMenuObj.prcmgr.NextStep();
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				}
				UI_MiniGameResult.OtosuMenuObj.button_spr[0].PlayAnim(1);
			}
			else
			{
				UI_MiniGameResult.OtosuMenuObj.button_spr[0].PlayAnim(0);
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Host init, the same resets as the single-player init but without touching practice mode
		/// or the player count.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_Sel_i_SelStage(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.sel_parent = 0;
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 0;
			UI_MiniGameResult.OtosuMenuObj.wkU16b = UI_MiniGameResult.OtosuMenuObj.member_bitmap;
			UI_MiniGameResult.OtosuMenuObj.wkU16c = 0;
			UI_MiniGameResult.OtosuMenuObj.resendcounter = 0;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Copies member_data_command into the packet. STAGESEL also stores the cursor, STAGESEL_E
		/// advances the step, and any other command only sets the command field.
		/// </summary>
		private static void S_SendData(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OM_MemberDataPacketParent member_data_packet_parent = UI_MiniGameResult.member_data_packet_parent;
			member_data_packet_parent.command = UI_MiniGameResult.OtosuMenuObj.member_data_command;
			switch ((UI_MiniGameResult.OM_MEMBER_CMD)UI_MiniGameResult.OtosuMenuObj.member_data_command)
			{
			case UI_MiniGameResult.OM_MEMBER_CMD.STAGESEL:
				member_data_packet_parent.sel_parent = UI_MiniGameResult.OtosuMenuObj.sel_parent;
				break;
			case UI_MiniGameResult.OM_MEMBER_CMD.STAGESEL_E:
				imgr.NextStep();
				break;
			}
		}

		/// <summary>
		/// The host stage loop checks ParentCheckRetry before reading any touch. A false result
		/// takes the error route and skips the frame's input.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_CHG_Parent_Sel_SelStage(UI_MiniGameResult.PrcMgr imgr)
		{
			if (!CommRaw.GameKitControl.ParentCheckRetry())
			{
				CommRaw.GameKitControl.CommClose();
				MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
				imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
				return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
			}
			for (int i = 1; i <= 9; i++)
			{
				Rect stageRect = UI_MiniGameResult.calctouchoffset(new Rect(UI_MiniGameResult.OtosuMenuObj.SSPBtnX[i], UI_MiniGameResult.OtosuMenuObj.SSPBtnY[i], 132f, 120f));
				if (UI_MiniGameResult.mUITouch.isClickRect(stageRect) && UI_MiniGameResult.mUITouch.isActiveRect(stageRect))
				{
					if (UI_MiniGameResult.OtosuMenuObj.sel_parent + 1 == i)
					{
						SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
						// The start carries the zero-based cursor, while cursor moves below send
						// sel_parent + 1. That second form matches the 1 to 9 range the child
						// decodes.
						CommRaw.GameKitControl.SendGameStart(UI_MiniGameResult.OtosuMenuObj.sel_parent);
						UI_MiniGameResult.OtosuMenuObj.resendcounter = 0;
						UI_MiniGameResult.OtosuMenuObj.prcmgr.NextStep();
					}
					else
					{
						SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cursor);
						UI_MiniGameResult.OtosuMenuObj.sel_parent = (ushort)(i - 1);
						CommRaw.GameKitControl.SendStageSelStage(UI_MiniGameResult.OtosuMenuObj.sel_parent + 1);
						UI_MiniGameResult.OtosuMenuObj.resendcounter = 0;
						if (i == 9)
						{
							UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[3].Hide(false);
							UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[1].Hide(true);
						}
						else
						{
							UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[3].Hide(true);
							UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[1].Hide(false);
							UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[1].PlayAnim(UI_MiniGameResult.OtosuMenuObj.SSStgP[UI_MiniGameResult.OtosuMenuObj.sel_parent]);
						}
						UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[2].transform.position = UI_MiniGameResult.calcoffset(new Vector3(UI_MiniGameResult.OtosuMenuObj.SSPBtnX[i], UI_MiniGameResult.OtosuMenuObj.SSPBtnY[i], 15.7f));
						UI_MiniGameResult.OtosuMenuObj.wkU16c = 0;
					}
					UI_MiniGameResult.mUITouch.ResetState();
				}
			}
			UI_MiniGameResult.OtosuMenuObj.wkU16c++;
			if (UI_MiniGameResult.OtosuMenuObj.wkU16c % 30 > 20)
			{
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[2].Hide(true);
			}
			else
			{
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[2].Hide(false);
			}
			// resendcounter counts frames, and each cursor move zeroes it. The current cursor is
			// resent 60 frames after the last send and then every 60 frames.
			UI_MiniGameResult.OtosuMenuObj.resendcounter++;
			if (UI_MiniGameResult.OtosuMenuObj.resendcounter >= 60)
			{
				UI_MiniGameResult.OtosuMenuObj.resendcounter = 0;
				CommRaw.GameKitControl.SendStageSelStage(UI_MiniGameResult.OtosuMenuObj.sel_parent + 1);
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Child init shows the child stage screen, zeroes the cursor and scratch fields and the
		/// timeout, then announces entry with SendChildStageSelectIn.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Child_Wait_i_SelStage(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.SetMenuScreen(UI_MiniGameResult.OtosuMenuObj.MENUSCRKIND.SelStageC);
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 600;
			UI_MiniGameResult.OtosuMenuObj.sel_parent = 0;
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 0;
			UI_MiniGameResult.OtosuMenuObj.wkU16b = UI_MiniGameResult.OtosuMenuObj.member_bitmap;
			UI_MiniGameResult.OtosuMenuObj.wkU16c = 0;
			UI_MiniGameResult.OtosuMenuObj.timeoutframe = 0f;
			CommRaw.GameKitControl.SendChildStageSelectIn();
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Child stage loop. It polls the host once per frame, mirrors cursor moves, advances on
		/// the start code, and re-announces itself and times out on its own.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Child_Wait_SelStage(UI_MiniGameResult.PrcMgr imgr)
		{
			// Reply codes: -1 is a link loss, -2 a disconnect by the host, 1 to 9 a cursor
			// position (stage index + 1), and 10 and above a confirmed start (stage index + 10).
			int reply = CommRaw.GameKitControl.ChildStageSelectWait();
			if (reply >= 1 && reply <= 9)
			{
				// A cursor value maps to index reply - 1, so 1 selects the first stage and 9 the
				// ninth. The sound and redraw run only when it differs from the current cursor.
				if (reply != UI_MiniGameResult.OtosuMenuObj.sel_parent + 1)
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cursor);
					UI_MiniGameResult.OtosuMenuObj.sel_parent = (ushort)(reply - 1);
					if (reply == 9)
					{
						UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[3].Hide(false);
						UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[1].Hide(true);
					}
					else
					{
						UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[3].Hide(true);
						UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[1].Hide(false);
						UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[1].PlayAnim(UI_MiniGameResult.OtosuMenuObj.SSStgP[UI_MiniGameResult.OtosuMenuObj.sel_parent]);
					}
					// SSPBtn slot reply equals button index sel_parent + 1, the same slot the
					// host draws for this stage.
					UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[2].transform.position = UI_MiniGameResult.calcoffset(new Vector3(UI_MiniGameResult.OtosuMenuObj.SSPBtnX[reply], UI_MiniGameResult.OtosuMenuObj.SSPBtnY[reply], 15.7f));
					UI_MiniGameResult.OtosuMenuObj.wkU16c = 0;
				}
				// Every cursor reply resets the timeout, even one that repeats the current cursor,
				// so the host's periodic resend keeps the child alive.
				UI_MiniGameResult.OtosuMenuObj.timeoutframe = 0f;
			}
			else
			{
				// A reply of 0 or any other unlisted value passes all three tests here, so only
				// the blink, announce and timeout code below runs.
				if (reply == -1)
				{
					CommRaw.GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				}
				if (reply == -2)
				{
					CommRaw.GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCON_FROM_PARENT;
					imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
					return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
				}
				if (reply >= 10)
				{
					// On a start code the stage index is reply - 10, and it overrides the local
					// cursor if the two disagree.
					if ((ushort)(reply - 10) != UI_MiniGameResult.OtosuMenuObj.sel_parent)
					{
						UI_MiniGameResult.OtosuMenuObj.sel_parent = (ushort)(reply - 10);
					}
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
					// The blink, announce and timeout code below still runs on this frame after
					// NextStep, but the timeout has just been zeroed.
					imgr.NextStep();
					UI_MiniGameResult.OtosuMenuObj.timeoutframe = 0f;
				}
			}
			UI_MiniGameResult.OtosuMenuObj.wkU16c++;
			if (UI_MiniGameResult.OtosuMenuObj.wkU16c % 30 > 20)
			{
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[2].Hide(true);
			}
			else
			{
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[2].Hide(false);
			}
			// Re-announces each time wkU16c reaches a multiple of 30. Because a cursor move sets
			// it to 0 and the increment comes first, the next announce follows 30 frames later.
			if (UI_MiniGameResult.OtosuMenuObj.wkU16c % 30 == 0)
			{
				CommRaw.GameKitControl.SendChildStageSelectIn();
			}
			UI_MiniGameResult.OtosuMenuObj.timeoutframe += Time.deltaTime;
			// timeoutframe sums Time.deltaTime, so 30 seconds with no cursor or start reply closes
			// the link with DISCONNECTED. This branch then falls through to the same return.
			if (UI_MiniGameResult.OtosuMenuObj.timeoutframe >= 30f)
			{
				CommRaw.GameKitControl.CommClose();
				MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
				imgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_Child_Disconnect);
				imgr.PushLayer(UI_MiniGameResult.OtosuMenuObj.prcset_OtosuMenu_FadeOutNormal);
			}
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Clears wkU16a and advances in one frame.
		/// </summary>
		public static UI_MiniGameResult.RETPRC prc_NRM_Parent_DisconnectChild_i(UI_MiniGameResult.PrcMgr imgr)
		{
			UI_MiniGameResult.OtosuMenuObj.wkU16a = 0;
			imgr.NextStep();
			return UI_MiniGameResult.RETPRC.PRC_CONTINUE;
		}
	}
}
