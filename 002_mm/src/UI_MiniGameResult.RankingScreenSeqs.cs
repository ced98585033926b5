/*
 * Builds and tears down the sprite-based ranking screen, and drives a set of menu sequences that
 * all share the static state of OtosuMenuObj. SetMenuScreenRanking clones one template sprite into
 * rank icons, plates, player numbers, per-row score digits and buttons. FreeMenuScreen destroys
 * those clones. Each public Seq_ method is a dispatcher: it reads seqMain.GetStat() and runs an
 * Init step, the shared Seq_OtosuMenu_Main step or Seq_Term. Each Init step resets prcmaster,
 * builds a fresh prcmgr with its own procset, and calls seqMain.IncStat() last. Seq_OtosuMenu_Main
 * then ticks both managers and acts on req_next by loading a scene or entering the field.
 */
using System;
using UnityEngine;

public partial class UI_MiniGameResult : MonoBehaviour
{
	private partial class OtosuMenuObj
	{
		/// <summary>
		/// Rows follow iplayer_name_tbl order, so row i ranks the player result_pos2ply_tbl[i].
		/// Only MONOPLAY reads the name strings; the other kinds use the table's length alone.
		/// iug_string_tbl is not read here. All created objects live in static fields until
		/// FreeMenuScreen. Calling this again before FreeMenuScreen replaces the arrays, and the
		/// earlier sprites can then no longer be reached through these fields.
		/// </summary>
		public static void SetMenuScreenRanking(UI_MiniGameResult.OtosuMenuObj.SCRKIND_ ikindid, string[] iplayer_name_tbl, string[] iug_string_tbl)
		{
			// The MbsRanking prefab is loaded once and every icon, plate, digit and button below
			// is a clone of it. Each clone differs only by position and by the animation index
			// given to PlayAnim.
			PackedSprite template = PackedSprite.LoadFromResource("prefabs/UI/UI_Mbs/MbsRanking");
			// The background comes from its own window prefab and is placed at viewport-style
			// coordinates (0.5, 0.5) at mainframe_distance, not through calcoffset like the other
			// items.
			UI_MiniGameResult.OtosuMenuObj.bg_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource("prefabs/UI/UI_Mbs/MbsRankingWindow"));
			UI_MiniGameResult.OtosuMenuObj.bg_spr.CalcCamera = CalcCamera.GetCamera;
			UI_MiniGameResult.OtosuMenuObj.bg_spr.transform.position = new Vector3(0.5f, 0.5f, UI_MiniGameResult.OtosuMenuObj.mainframe_distance);
			UI_MiniGameResult.OtosuMenuObj.bg_spr.PlayAnim(0);
			UI_MiniGameResult.OtosuMenuObj.bg_spr.Hide(false);
			// Each row gets two rank icons, so the icon array is twice the row count: row i uses
			// slots i*2 and i*2+1. The per-row position tables (rankposy, plateposy, numposy,
			// nameposy and others) must hold at least as many entries as there are rows.
			UI_MiniGameResult.OtosuMenuObj.rankicon_spr = new PackedSprite[iplayer_name_tbl.Length * 2];
			UI_MiniGameResult.OtosuMenuObj.rankplate_spr = new PackedSprite[iplayer_name_tbl.Length];
			UI_MiniGameResult.OtosuMenuObj.playernum_spr = new PackedSprite[iplayer_name_tbl.Length];
			for (int i = 0; i < iplayer_name_tbl.Length; i++)
			{
				// Only row 0 can be the winner row, and only when winner_is_exist is set. Every
				// other row takes the plain plate, the numpatB digits and the non-winner label.
				bool isWinnerRow = i == 0 && UI_MiniGameResult.OtosuMenuObj.winner_is_exist;
				// The left icon sits at rankposx[0] and the right icon, built just below, at
				// rankposx[1]. Both sit at the row's rankposy and play the same rankpat[i]
				// animation.
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i * 2] = PackedSprite.Instantiate(template);
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i * 2].CalcCamera = CalcCamera.GetCamera;
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i * 2].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)UI_MiniGameResult.OtosuMenuObj.rankposx[0], (float)UI_MiniGameResult.OtosuMenuObj.rankposy[i], 15.8f));
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i * 2].PlayAnim(UI_MiniGameResult.OtosuMenuObj.rankpat[i]);
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i * 2].Hide(false);
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i * 2 + 1] = PackedSprite.Instantiate(template);
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i * 2 + 1].CalcCamera = CalcCamera.GetCamera;
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i * 2 + 1].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)UI_MiniGameResult.OtosuMenuObj.rankposx[1], (float)UI_MiniGameResult.OtosuMenuObj.rankposy[i], 15.8f));
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i * 2 + 1].PlayAnim(UI_MiniGameResult.OtosuMenuObj.rankpat[i]);
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i * 2 + 1].Hide(false);
				UI_MiniGameResult.OtosuMenuObj.rankplate_spr[i] = PackedSprite.Instantiate(template);
				UI_MiniGameResult.OtosuMenuObj.rankplate_spr[i].CalcCamera = CalcCamera.GetCamera;
				// Plates use depth 15.9 instead of the 15.8 used by icons, digits and names, so
				// they sit on a separate depth layer from the items on the same row.
				UI_MiniGameResult.OtosuMenuObj.rankplate_spr[i].transform.position = UI_MiniGameResult.calcoffset(new Vector3(310f, (float)UI_MiniGameResult.OtosuMenuObj.plateposy[i], 15.9f));
				if (isWinnerRow)
				{
					UI_MiniGameResult.OtosuMenuObj.rankplate_spr[i].PlayAnim(UI_MiniGameResult.OtosuMenuObj.platepat[0]);
				}
				else
				{
					UI_MiniGameResult.OtosuMenuObj.rankplate_spr[i].PlayAnim(UI_MiniGameResult.OtosuMenuObj.platepat[1]);
				}
				UI_MiniGameResult.OtosuMenuObj.rankplate_spr[i].Hide(false);
				UI_MiniGameResult.OtosuMenuObj.playernum_spr[i] = PackedSprite.Instantiate(template);
				UI_MiniGameResult.OtosuMenuObj.playernum_spr[i].CalcCamera = CalcCamera.GetCamera;
				// The player-number sprite indexes its pattern table by player index plus one. For
				// example, a row whose result_pos2ply_tbl entry is 2 plays numpatY[3] or
				// numpatB[3].
				UI_MiniGameResult.OtosuMenuObj.playernum_spr[i].transform.position = UI_MiniGameResult.calcoffset(new Vector3(424f, (float)UI_MiniGameResult.OtosuMenuObj.playernumposy[i], 15.8f));
				if (isWinnerRow)
				{
					UI_MiniGameResult.OtosuMenuObj.playernum_spr[i].PlayAnim(UI_MiniGameResult.OtosuMenuObj.numpatY[(int)UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[i] + 1]);
				}
				else
				{
					UI_MiniGameResult.OtosuMenuObj.playernum_spr[i].PlayAnim(UI_MiniGameResult.OtosuMenuObj.numpatB[(int)UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[i] + 1]);
				}
				UI_MiniGameResult.OtosuMenuObj.playernum_spr[i].Hide(false);
				// Counts the decimal digits of the player's score by dividing by 10 until nothing
				// remains. For 305 the loop runs 305→30→3→0, which gives 3. The value is copied
				// into scoreLeft because the loop consumes it.
				int digitCount = 0;
				int scoreLeft = (int)MiscParam.GetMiscParam.OtosuGame_BP[(int)UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[i]];
				while (scoreLeft != 0)
				{
					scoreLeft /= 10;
					digitCount++;
				}
				// A score of 0 never enters the loop. It is forced to one digit so that a single
				// "0" sprite is still drawn.
				if (digitCount == 0)
				{
					digitCount = 1;
				}
				// Only rows 0 to 3 get score sprites, each in its own player1bp_spr to
				// player4bp_spr field. Rows past the fourth fall through the switch with no score
				// drawn.
				switch (i)
				{
				case 0:
				{
					// The array has one slot per digit plus one. Slot 0 is the score label, and
					// slots 1..digitCount hold the digits with the lowest digit first.
					UI_MiniGameResult.OtosuMenuObj.player1bp_spr = new PackedSprite[digitCount + 1];
					// The score is read again because scoreLeft was reduced to 0 by the counting
					// loop. Below, digitsLeft is divided once per digit sprite.
					int digitsLeft = (int)MiscParam.GetMiscParam.OtosuGame_BP[(int)UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[i]];
					for (int j = 0; j < digitCount + 1; j++)
					{
						UI_MiniGameResult.OtosuMenuObj.player1bp_spr[j] = PackedSprite.Instantiate(template);
						UI_MiniGameResult.OtosuMenuObj.player1bp_spr[j].CalcCamera = CalcCamera.GetCamera;
						if (j == 0)
						{
							UI_MiniGameResult.OtosuMenuObj.player1bp_spr[j].transform.position = UI_MiniGameResult.calcoffset(new Vector3(606f, (float)UI_MiniGameResult.OtosuMenuObj.numposy[i], 15.8f));
							// The label sprite in slot 0 picks its animation by
							// Global.LanguageType: one pair of indices for type 0 and another pair
							// for every other type.
							if ((int)Global.LanguageType == 0)
							{
								// Within the pair, the winner row takes the second index (33 or
								// 35) and other rows take the first (32 or 34).
								UI_MiniGameResult.OtosuMenuObj.player1bp_spr[j].PlayAnim((!isWinnerRow) ? 32 : 33);
							}
							else
							{
								UI_MiniGameResult.OtosuMenuObj.player1bp_spr[j].PlayAnim((!isWinnerRow) ? 34 : 35);
							}
						}
						else
						{
							// Digit j sits at numposx + numspan*(j-1), and it shows the lowest
							// remaining digit because digitsLeft is divided by 10 after each pass. For
							// 305 the order is j=1 → 5 at numposx, j=2 → 0 one span along, j=3 → 3
							// two spans along. Changing the loop order or the divide also changes
							// where each digit lands.
							UI_MiniGameResult.OtosuMenuObj.player1bp_spr[j].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)(UI_MiniGameResult.OtosuMenuObj.numposx + UI_MiniGameResult.OtosuMenuObj.numspan * (j - 1)), (float)UI_MiniGameResult.OtosuMenuObj.numposy[i], 15.8f));
							if (isWinnerRow)
							{
								UI_MiniGameResult.OtosuMenuObj.player1bp_spr[j].PlayAnim(UI_MiniGameResult.OtosuMenuObj.numpatY[digitsLeft % 10]);
							}
							else
							{
								UI_MiniGameResult.OtosuMenuObj.player1bp_spr[j].PlayAnim(UI_MiniGameResult.OtosuMenuObj.numpatB[digitsLeft % 10]);
							}
							digitsLeft /= 10;
						}
						UI_MiniGameResult.OtosuMenuObj.player1bp_spr[j].Hide(false);
					}
					break;
				}
				case 1:
				{
					// Rows 1 to 3 repeat the case 0 layout, but isWinnerRow is always false here.
					// So the label is fixed at 32 or 34, and the digits always use numpatB.
					UI_MiniGameResult.OtosuMenuObj.player2bp_spr = new PackedSprite[digitCount + 1];
					int digitsLeft = (int)MiscParam.GetMiscParam.OtosuGame_BP[(int)UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[i]];
					for (int j = 0; j < digitCount + 1; j++)
					{
						UI_MiniGameResult.OtosuMenuObj.player2bp_spr[j] = PackedSprite.Instantiate(template);
						UI_MiniGameResult.OtosuMenuObj.player2bp_spr[j].CalcCamera = CalcCamera.GetCamera;
						if (j == 0)
						{
							UI_MiniGameResult.OtosuMenuObj.player2bp_spr[j].transform.position = UI_MiniGameResult.calcoffset(new Vector3(606f, (float)UI_MiniGameResult.OtosuMenuObj.numposy[i], 15.8f));
							if ((int)Global.LanguageType == 0)
							{
								UI_MiniGameResult.OtosuMenuObj.player2bp_spr[j].PlayAnim(32);
							}
							else
							{
								UI_MiniGameResult.OtosuMenuObj.player2bp_spr[j].PlayAnim(34);
							}
						}
						else
						{
							UI_MiniGameResult.OtosuMenuObj.player2bp_spr[j].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)(UI_MiniGameResult.OtosuMenuObj.numposx + UI_MiniGameResult.OtosuMenuObj.numspan * (j - 1)), (float)UI_MiniGameResult.OtosuMenuObj.numposy[i], 15.8f));
							UI_MiniGameResult.OtosuMenuObj.player2bp_spr[j].PlayAnim(UI_MiniGameResult.OtosuMenuObj.numpatB[digitsLeft % 10]);
							digitsLeft /= 10;
						}
						UI_MiniGameResult.OtosuMenuObj.player2bp_spr[j].Hide(false);
					}
					break;
				}
				case 2:
				{
					UI_MiniGameResult.OtosuMenuObj.player3bp_spr = new PackedSprite[digitCount + 1];
					int digitsLeft = (int)MiscParam.GetMiscParam.OtosuGame_BP[(int)UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[i]];
					for (int j = 0; j < digitCount + 1; j++)
					{
						UI_MiniGameResult.OtosuMenuObj.player3bp_spr[j] = PackedSprite.Instantiate(template);
						UI_MiniGameResult.OtosuMenuObj.player3bp_spr[j].CalcCamera = CalcCamera.GetCamera;
						if (j == 0)
						{
							UI_MiniGameResult.OtosuMenuObj.player3bp_spr[j].transform.position = UI_MiniGameResult.calcoffset(new Vector3(606f, (float)UI_MiniGameResult.OtosuMenuObj.numposy[i], 15.8f));
							if ((int)Global.LanguageType == 0)
							{
								UI_MiniGameResult.OtosuMenuObj.player3bp_spr[j].PlayAnim(32);
							}
							else
							{
								UI_MiniGameResult.OtosuMenuObj.player3bp_spr[j].PlayAnim(34);
							}
						}
						else
						{
							UI_MiniGameResult.OtosuMenuObj.player3bp_spr[j].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)(UI_MiniGameResult.OtosuMenuObj.numposx + UI_MiniGameResult.OtosuMenuObj.numspan * (j - 1)), (float)UI_MiniGameResult.OtosuMenuObj.numposy[i], 15.8f));
							UI_MiniGameResult.OtosuMenuObj.player3bp_spr[j].PlayAnim(UI_MiniGameResult.OtosuMenuObj.numpatB[digitsLeft % 10]);
							digitsLeft /= 10;
						}
						UI_MiniGameResult.OtosuMenuObj.player3bp_spr[j].Hide(false);
					}
					break;
				}
				case 3:
				{
					UI_MiniGameResult.OtosuMenuObj.player4bp_spr = new PackedSprite[digitCount + 1];
					int digitsLeft = (int)MiscParam.GetMiscParam.OtosuGame_BP[(int)UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[i]];
					for (int j = 0; j < digitCount + 1; j++)
					{
						UI_MiniGameResult.OtosuMenuObj.player4bp_spr[j] = PackedSprite.Instantiate(template);
						UI_MiniGameResult.OtosuMenuObj.player4bp_spr[j].CalcCamera = CalcCamera.GetCamera;
						if (j == 0)
						{
							UI_MiniGameResult.OtosuMenuObj.player4bp_spr[j].transform.position = UI_MiniGameResult.calcoffset(new Vector3(606f, (float)UI_MiniGameResult.OtosuMenuObj.numposy[i], 15.8f));
							if ((int)Global.LanguageType == 0)
							{
								UI_MiniGameResult.OtosuMenuObj.player4bp_spr[j].PlayAnim(32);
							}
							else
							{
								UI_MiniGameResult.OtosuMenuObj.player4bp_spr[j].PlayAnim(34);
							}
						}
						else
						{
							UI_MiniGameResult.OtosuMenuObj.player4bp_spr[j].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)(UI_MiniGameResult.OtosuMenuObj.numposx + UI_MiniGameResult.OtosuMenuObj.numspan * (j - 1)), (float)UI_MiniGameResult.OtosuMenuObj.numposy[i], 15.8f));
							UI_MiniGameResult.OtosuMenuObj.player4bp_spr[j].PlayAnim(UI_MiniGameResult.OtosuMenuObj.numpatB[digitsLeft % 10]);
							digitsLeft /= 10;
						}
						UI_MiniGameResult.OtosuMenuObj.player4bp_spr[j].Hide(false);
					}
					break;
				}
				}
				// This is the player index behind the row, used to ask the game-kit control for a
				// name when the table is not used.
				int playerIndex = (int)UI_MiniGameResult.OtosuMenuObj.result_pos2ply_tbl[i];
				// Each name text is given a 324-by-32 area with no automatic line breaks and
				// centred text before it is printed. playername_text needs at least one entry per
				// row.
				TestFontSprite.iOSFontSetAreaUI(UI_MiniGameResult.playername_text[i], 324, 32, UI_MiniGameResult.isiPad);
				TestFontSprite.iOSFontSetAutoLF(UI_MiniGameResult.playername_text[i], false);
				TestFontSprite.iOSFontSetAlignCenter(UI_MiniGameResult.playername_text[i], true);
				// MONOPLAY prints the caller's name for row i. Every other kind asks
				// GameKitControl for the name of the ranked player, so there the strings in
				// iplayer_name_tbl are not shown.
				if (ikindid == UI_MiniGameResult.OtosuMenuObj.SCRKIND_.MONOPLAY)
				{
					TestFontSprite.iOSFontPrintForUI(UI_MiniGameResult.playername_text[i], iplayer_name_tbl[i], new Vector3(318f, (float)UI_MiniGameResult.OtosuMenuObj.nameposy[i], 15.8f), Color.white);
				}
				else
				{
					TestFontSprite.iOSFontPrintForUI(UI_MiniGameResult.playername_text[i], CommRaw.GameKitControl.GetPlayerName(playerIndex), new Vector3(318f, (float)UI_MiniGameResult.OtosuMenuObj.nameposy[i], 15.8f), Color.white);
				}
			}
			// The bottom area depends on the screen kind. PARENT_RETRY gets two buttons,
			// CHILD_WAIT gets one message text, and MONOPLAY gets one button. Any other kind
			// leaves button_spr, buttonbase_spr and mestext as they were.
			switch (ikindid)
			{
			case UI_MiniGameResult.OtosuMenuObj.SCRKIND_.PARENT_RETRY:
				// Both button arrays are sized 2 here. Button k uses btnposx[k], btnbasex[k] and
				// pattern index k.
				UI_MiniGameResult.OtosuMenuObj.button_spr = new PackedSprite[2];
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr = new PackedSprite[2];
				for (int k = 0; k < 2; k++)
				{
					UI_MiniGameResult.OtosuMenuObj.button_spr[k] = PackedSprite.Instantiate(template);
					UI_MiniGameResult.OtosuMenuObj.button_spr[k].CalcCamera = CalcCamera.GetCamera;
					UI_MiniGameResult.OtosuMenuObj.button_spr[k].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)UI_MiniGameResult.OtosuMenuObj.btnposx[k], 528f, 15.8f));
					// isJP chooses between the btnpat and btnpatE tables for the button face. The
					// base under it always plays btnbasepat.
					UI_MiniGameResult.OtosuMenuObj.button_spr[k].PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.btnpatE[k] : UI_MiniGameResult.OtosuMenuObj.btnpat[k]);
					UI_MiniGameResult.OtosuMenuObj.button_spr[k].Hide(false);
					UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[k] = PackedSprite.Instantiate(template);
					UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[k].CalcCamera = CalcCamera.GetCamera;
					// Bases sit 10 units higher on screen (y 518 against 528) and at depth 15.85,
					// between the button faces at 15.8 and the plates at 15.9.
					UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[k].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)UI_MiniGameResult.OtosuMenuObj.btnbasex[k], 518f, 15.85f));
					UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[k].PlayAnim(UI_MiniGameResult.OtosuMenuObj.btnbasepat);
					UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[k].Hide(false);
				}
				break;
			// The waiting screen shows message 30 from MENU_BAYBADGE_ as one centred text line, in
			// place of buttons, at the same height as the buttons.
			case UI_MiniGameResult.OtosuMenuObj.SCRKIND_.CHILD_WAIT:
				UI_MiniGameResult.OtosuMenuObj.mestext = new SpriteText[1];
				UI_MiniGameResult.OtosuMenuObj.mestext[0] = UI_MiniGameResult.getInstantiate();
				UI_MiniGameResult.OtosuMenuObj.mestext[0].SetCharacterSize(UI_MiniGameResult.textsize);
				UI_MiniGameResult.OtosuMenuObj.mestext[0].CalcCamera = CalcCamera.GetCamera;
				UI_MiniGameResult.OtosuMenuObj.mestext[0].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
				UI_MiniGameResult.OtosuMenuObj.mestext[0].SetAlignment(SpriteText.Alignment_Type.Center);
				// The bracketed hex prefix is a colour tag read by SpriteText and is put in front
				// of the message.
				UI_MiniGameResult.OtosuMenuObj.mestext[0].Text = "[#FFFFFA]" + MENU_BAYBADGE_.GetMessage(30);
				UI_MiniGameResult.OtosuMenuObj.mestext[0].transform.position = UI_MiniGameResult.calcoffset(new Vector3(480f, 528f, 15.8f));
				UI_MiniGameResult.OtosuMenuObj.mestext[0].Hide(false);
				break;
			// MONOPLAY takes entry 2 of btnposx, btnbasex, btnpat and btnpatE, so those tables
			// need three entries. Its arrays have length 1.
			case UI_MiniGameResult.OtosuMenuObj.SCRKIND_.MONOPLAY:
				UI_MiniGameResult.OtosuMenuObj.button_spr = new PackedSprite[1];
				UI_MiniGameResult.OtosuMenuObj.button_spr[0] = PackedSprite.Instantiate(template);
				UI_MiniGameResult.OtosuMenuObj.button_spr[0].CalcCamera = CalcCamera.GetCamera;
				UI_MiniGameResult.OtosuMenuObj.button_spr[0].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)UI_MiniGameResult.OtosuMenuObj.btnposx[2], 528f, 15.8f));
				UI_MiniGameResult.OtosuMenuObj.button_spr[0].PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.btnpatE[2] : UI_MiniGameResult.OtosuMenuObj.btnpat[2]);
				UI_MiniGameResult.OtosuMenuObj.button_spr[0].Hide(false);
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr = new PackedSprite[1];
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[0] = PackedSprite.Instantiate(template);
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[0].CalcCamera = CalcCamera.GetCamera;
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[0].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)UI_MiniGameResult.OtosuMenuObj.btnbasex[2], 518f, 15.85f));
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[0].PlayAnim(UI_MiniGameResult.OtosuMenuObj.btnbasepat);
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[0].Hide(false);
				break;
			}
			// Dropping the local reference lets UnloadUnusedAssets release the template asset
			// loaded above. The clones are scene objects and are not unloaded by it.
			template = null;
			Resources.UnloadUnusedAssets();
		}

		/// <summary>
		/// Destroys every object that SetMenuScreenRanking created and sets each array to null. A
		/// later call therefore skips arrays that are already freed, and arrays never built for
		/// this screen kind (buttons, message text) are skipped by the null checks.
		/// </summary>
		public static void FreeMenuScreen()
		{
			// The background uses Unity's object truth test, which is false for a null or already
			// destroyed sprite, and its field is not set to null afterwards.
			if (UI_MiniGameResult.OtosuMenuObj.bg_spr)
			{
				UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.bg_spr.gameObject);
			}
			if (UI_MiniGameResult.OtosuMenuObj.rankicon_spr != null)
			{
				for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.rankicon_spr.Length; i++)
				{
					if (UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i] != null)
					{
						UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.rankicon_spr[i].gameObject);
					}
				}
				// Setting the field to null after the loop marks the array as freed, so the next
				// FreeMenuScreen call or the next build starts clean.
				UI_MiniGameResult.OtosuMenuObj.rankicon_spr = null;
			}
			if (UI_MiniGameResult.OtosuMenuObj.rankplate_spr != null)
			{
				for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.rankplate_spr.Length; i++)
				{
					if (UI_MiniGameResult.OtosuMenuObj.rankplate_spr[i] != null)
					{
						UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.rankplate_spr[i].gameObject);
					}
				}
				UI_MiniGameResult.OtosuMenuObj.rankplate_spr = null;
			}
			if (UI_MiniGameResult.OtosuMenuObj.player1bp_spr != null)
			{
				for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.player1bp_spr.Length; i++)
				{
					if (UI_MiniGameResult.OtosuMenuObj.player1bp_spr[i] != null)
					{
						UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.player1bp_spr[i].gameObject);
					}
				}
				UI_MiniGameResult.OtosuMenuObj.player1bp_spr = null;
			}
			if (UI_MiniGameResult.OtosuMenuObj.player2bp_spr != null)
			{
				for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.player2bp_spr.Length; i++)
				{
					if (UI_MiniGameResult.OtosuMenuObj.player2bp_spr[i] != null)
					{
						UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.player2bp_spr[i].gameObject);
					}
				}
				UI_MiniGameResult.OtosuMenuObj.player2bp_spr = null;
			}
			if (UI_MiniGameResult.OtosuMenuObj.player3bp_spr != null)
			{
				for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.player3bp_spr.Length; i++)
				{
					if (UI_MiniGameResult.OtosuMenuObj.player3bp_spr[i] != null)
					{
						UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.player3bp_spr[i].gameObject);
					}
				}
				UI_MiniGameResult.OtosuMenuObj.player3bp_spr = null;
			}
			if (UI_MiniGameResult.OtosuMenuObj.player4bp_spr != null)
			{
				for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.player4bp_spr.Length; i++)
				{
					if (UI_MiniGameResult.OtosuMenuObj.player4bp_spr[i] != null)
					{
						UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.player4bp_spr[i].gameObject);
					}
				}
				UI_MiniGameResult.OtosuMenuObj.player4bp_spr = null;
			}
			// button_spr and buttonbase_spr only exist for PARENT_RETRY and MONOPLAY, and mestext
			// only for CHILD_WAIT, so these null checks matter for the other kinds.
			if (UI_MiniGameResult.OtosuMenuObj.button_spr != null)
			{
				for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.button_spr.Length; i++)
				{
					if (UI_MiniGameResult.OtosuMenuObj.button_spr[i] != null)
					{
						UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.button_spr[i].gameObject);
					}
				}
				UI_MiniGameResult.OtosuMenuObj.button_spr = null;
			}
			if (UI_MiniGameResult.OtosuMenuObj.buttonbase_spr != null)
			{
				for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.buttonbase_spr.Length; i++)
				{
					if (UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i] != null)
					{
						UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i].gameObject);
					}
				}
				UI_MiniGameResult.OtosuMenuObj.buttonbase_spr = null;
			}
			if (UI_MiniGameResult.OtosuMenuObj.playernum_spr != null)
			{
				for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.playernum_spr.Length; i++)
				{
					if (UI_MiniGameResult.OtosuMenuObj.playernum_spr[i] != null)
					{
						UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.playernum_spr[i].gameObject);
					}
				}
				UI_MiniGameResult.OtosuMenuObj.playernum_spr = null;
			}
			if (UI_MiniGameResult.OtosuMenuObj.mestext != null)
			{
				for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.mestext.Length; i++)
				{
					if (UI_MiniGameResult.OtosuMenuObj.mestext[i] != null)
					{
						UnityEngine.Object.Destroy(UI_MiniGameResult.OtosuMenuObj.mestext[i].gameObject);
					}
				}
				UI_MiniGameResult.OtosuMenuObj.mestext = null;
			}
			// Name texts are hidden, not destroyed, and all four slots are hidden whatever the row
			// count. playername_text must therefore hold at least four entries.
			for (int i = 0; i < 4; i++)
			{
				TestFontSprite.iOSFontHide(UI_MiniGameResult.playername_text[i], true);
			}
		}

		/// <summary>
		/// Replaces prcmaster with a fresh instance initialised with 30 and clears both
		/// wh_need_bankreset and bUseTusin. Each Init step below starts from this state and sets
		/// the flags it needs afterwards.
		/// </summary>
		public static void S_InitCommonNoWH()
		{
			UI_MiniGameResult.OtosuMenuObj.prcmaster = new UI_MiniGameResult.PrcMaster();
			UI_MiniGameResult.OtosuMenuObj.prcmaster.Init(30);
			UI_MiniGameResult.OtosuMenuObj.wh_need_bankreset = false;
			UI_MiniGameResult.OtosuMenuObj.bUseTusin = false;
		}

		/// <summary>
		/// Same reset as S_InitCommonNoWH, but it ends with wh_need_bankreset set to true.
		/// </summary>
		public static void S_InitCommon()
		{
			UI_MiniGameResult.OtosuMenuObj.S_InitCommonNoWH();
			UI_MiniGameResult.OtosuMenuObj.wh_need_bankreset = true;
		}

		/// <summary>
		/// Sets up the multi-player tutorial procset with communication turned on. err_typ is
		/// cleared only on this path.
		/// </summary>
		public static void Seq_OtosuMenuMulti1_Init()
		{
			UI_MiniGameResult.OtosuMenuObj.S_InitCommon();
			UI_MiniGameResult.OtosuMenuObj.bUseTusin = true;
			UI_MiniGameResult.OtosuMenuObj.prcmgr = new UI_MiniGameResult.PrcMgr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetBuf();
			UI_MiniGameResult.OtosuMenuObj.is1Pmode = false;
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Tutorial_multi, null);
			UI_MiniGameResult.OtosuMenuObj.err_typ = 0;
			// IncStat runs last, so the managers are ready before the dispatcher's state moves on
			// from the Init entry.
			UI_MiniGameResult.OtosuMenuObj.seqMain.IncStat();
		}

		public static void Seq_OtosuMenuMulti2_Init()
		{
			// Calling the NoWH variant and then setting wh_need_bankreset to true leaves the same
			// flags as S_InitCommon would, with bUseTusin then turned on.
			UI_MiniGameResult.OtosuMenuObj.S_InitCommonNoWH();
			UI_MiniGameResult.OtosuMenuObj.wh_need_bankreset = true;
			UI_MiniGameResult.OtosuMenuObj.bUseTusin = true;
			UI_MiniGameResult.OtosuMenuObj.prcmgr = new UI_MiniGameResult.PrcMgr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetBuf();
			UI_MiniGameResult.OtosuMenuObj.is1Pmode = false;
			// The procset is chosen by TusinMenu_SelfPlayerNum: 0 gets the parent result procset
			// and any other value gets the child result procset.
			if (MiscParam.GetMiscParam.TusinMenu_SelfPlayerNum == 0)
			{
				UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Parent_Result, null);
			}
			else
			{
				UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Child_Result, null);
			}
			SoundManager.PlayBGM(SoundManager.eBGMLabel.B11);
			UI_MiniGameResult.OtosuMenuObj.seqMain.IncStat();
		}

		/// <summary>
		/// The single-player result path sets is1Pmode to true and leaves bUseTusin false from the
		/// common reset. Seq_OtosuMenu_Main reads is1Pmode when RESULTMENU is requested.
		/// </summary>
		public static void Seq_OtosuMenuMulti2_1p_Init()
		{
			UI_MiniGameResult.OtosuMenuObj.S_InitCommon();
			UI_MiniGameResult.OtosuMenuObj.prcmgr = new UI_MiniGameResult.PrcMgr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetBuf();
			UI_MiniGameResult.OtosuMenuObj.is1Pmode = true;
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_1p_Result, null);
			SoundManager.PlayBGM(SoundManager.eBGMLabel.B11);
			UI_MiniGameResult.OtosuMenuObj.seqMain.IncStat();
		}

		/// <summary>
		/// The error path stops the BGM with a 0.2 argument instead of starting one. It does not
		/// touch is1Pmode, so that flag keeps whatever value it had before.
		/// </summary>
		public static void Seq_OtosuMenuErr_Init()
		{
			UI_MiniGameResult.OtosuMenuObj.S_InitCommon();
			UI_MiniGameResult.OtosuMenuObj.prcmgr = new UI_MiniGameResult.PrcMgr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetBuf();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Error2, null);
			SoundManager.StopBGM(0.2f);
			UI_MiniGameResult.OtosuMenuObj.seqMain.IncStat();
		}

		/// <summary>
		/// Simple stage select. Setting bUseTusin to false here repeats the value S_InitCommon
		/// already left.
		/// </summary>
		public static void Seq_SelSimple_Init()
		{
			UI_MiniGameResult.OtosuMenuObj.S_InitCommon();
			UI_MiniGameResult.OtosuMenuObj.bUseTusin = false;
			UI_MiniGameResult.OtosuMenuObj.prcmgr = new UI_MiniGameResult.PrcMgr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetBuf();
			UI_MiniGameResult.OtosuMenuObj.is1Pmode = false;
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_Simple_SelStage, null);
			UI_MiniGameResult.OtosuMenuObj.seqMain.IncStat();
		}

		/// <summary>
		/// Role select runs with communication on and is1Pmode off.
		/// </summary>
		public static void Seq_SelRole_Init()
		{
			UI_MiniGameResult.OtosuMenuObj.S_InitCommon();
			UI_MiniGameResult.OtosuMenuObj.bUseTusin = true;
			UI_MiniGameResult.OtosuMenuObj.prcmgr = new UI_MiniGameResult.PrcMgr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetBuf();
			UI_MiniGameResult.OtosuMenuObj.is1Pmode = false;
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_OtosuMenu_SelRole, null);
			UI_MiniGameResult.OtosuMenuObj.seqMain.IncStat();
		}

		/// <summary>
		/// The data-delete, broken-data, first-data-init and read-fail Init steps differ only in
		/// the procset they install. None of them sets is1Pmode or bUseTusin after the common
		/// reset.
		/// </summary>
		public static void Seq_DelData_Init()
		{
			UI_MiniGameResult.OtosuMenuObj.S_InitCommon();
			UI_MiniGameResult.OtosuMenuObj.prcmgr = new UI_MiniGameResult.PrcMgr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetBuf();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_DataDelMenu, null);
			UI_MiniGameResult.OtosuMenuObj.seqMain.IncStat();
		}

		public static void Seq_BrokenData_Init()
		{
			UI_MiniGameResult.OtosuMenuObj.S_InitCommon();
			UI_MiniGameResult.OtosuMenuObj.prcmgr = new UI_MiniGameResult.PrcMgr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetBuf();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_BrokenDataMenu, null);
			UI_MiniGameResult.OtosuMenuObj.seqMain.IncStat();
		}

		public static void Seq_FirstDataInit_Init()
		{
			UI_MiniGameResult.OtosuMenuObj.S_InitCommon();
			UI_MiniGameResult.OtosuMenuObj.prcmgr = new UI_MiniGameResult.PrcMgr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetBuf();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_FirstDataInitMenu, null);
			UI_MiniGameResult.OtosuMenuObj.seqMain.IncStat();
		}

		public static void Seq_ReadFail_Init()
		{
			UI_MiniGameResult.OtosuMenuObj.S_InitCommon();
			UI_MiniGameResult.OtosuMenuObj.prcmgr = new UI_MiniGameResult.PrcMgr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Init();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetBuf();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.SetProcsetCls(UI_MiniGameResult.OtosuMenuObj.cls_ReadFailMenu, null);
			UI_MiniGameResult.OtosuMenuObj.seqMain.IncStat();
		}

		/// <summary>
		/// prcmaster.Main runs on every call. The rest of the method runs only once prcmgr.Main
		/// returns true, and only then is req_next checked for a scene change.
		/// </summary>
		public static void Seq_OtosuMenu_Main()
		{
			UI_MiniGameResult.OtosuMenuObj.prcmaster.Main();
			// While prcmgr.Main returns false this step returns at once, so neither Regr nor Draw
			// is reached on that call.
			if (!UI_MiniGameResult.OtosuMenuObj.prcmgr.Main())
			{
				return;
			}
			// Both managers run Regr before req_next is read, so whatever Regr does happens before
			// any scene change below.
			UI_MiniGameResult.OtosuMenuObj.prcmaster.Regr();
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Regr();
			switch (UI_MiniGameResult.OtosuMenuObj.req_next)
			{
			// The two Bay requests differ only in IS_TUSIN: BAYBADGE1P sets it false and BAYBADGE
			// sets it true.
			case UI_MiniGameResult.OTOSUMENU_REQ_.BAYBADGE1P:
				MiscParam.GetMiscParam.IS_TUSIN = false;
				// The screen overlay is set to opaque black before the Bay scene load. The other
				// requests leave the overlay as it is.
				Global.CameraFade.SetScreenOverlayColor(new Color(0f, 0f, 0f, 1f));
				UI_MiniGameResult.TextTerminate();
				Utility.ChangeLoadLevel("Bay");
				break;
			case UI_MiniGameResult.OTOSUMENU_REQ_.BAYBADGE:
				MiscParam.GetMiscParam.IS_TUSIN = true;
				Global.CameraFade.SetScreenOverlayColor(new Color(0f, 0f, 0f, 1f));
				UI_MiniGameResult.TextTerminate();
				Utility.ChangeLoadLevel("Bay");
				break;
			// Going to the main menu sets the field's enter mode to MENU before loading UI_Top.
			case UI_MiniGameResult.OTOSUMENU_REQ_.MAINMENU:
				MiscParam.GetMiscParam.IS_TUSIN = false;
				UI_MiniGameResult.TextTerminate();
				Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.MENU;
				Utility.ChangeLoadLevel("UI_Top");
				break;
			// FIELD and FIELD_FORCE run the same steps here: clear IS_TUSIN, end text, and enter
			// the field.
			case UI_MiniGameResult.OTOSUMENU_REQ_.FIELD:
				MiscParam.GetMiscParam.IS_TUSIN = false;
				UI_MiniGameResult.TextTerminate();
				FieldManager.Enter();
				break;
			case UI_MiniGameResult.OTOSUMENU_REQ_.FIELD_FORCE:
				MiscParam.GetMiscParam.IS_TUSIN = false;
				UI_MiniGameResult.TextTerminate();
				FieldManager.Enter();
				break;
			// EnterMode is set to MENU only outside single-player mode. ResultType is then set to
			// MarbleSlash before the BattleResult scene loads, and IS_TUSIN is left unchanged.
			case UI_MiniGameResult.OTOSUMENU_REQ_.RESULTMENU:
				if (!UI_MiniGameResult.OtosuMenuObj.is1Pmode)
				{
					Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.MENU;
				}
				UI_MiniGameResult.TextTerminate();
				MiscParam.GetMiscParam.ResultType = ResultShare.eResultType.MarbleSlash;
				Utility.ChangeLoadLevel("BattleResult");
				break;
			// This needs a scene object named ProgressBar that carries a UIExtractProgressBar.
			// When IsInternalUsable is false the application quits instead of loading UI_Title.
			case UI_MiniGameResult.OTOSUMENU_REQ_.TITLE_FILESEL:
			{
				UI_MiniGameResult.TextTerminate();
				UIExtractProgressBar progressBar = GameObject.Find("ProgressBar").GetComponent<UIExtractProgressBar>();
				if (progressBar.IsInternalUsable)
				{
					Utility.ChangeLoadLevel("UI_Title");
				}
				else
				{
					Application.Quit();
				}
				break;
			}
			// Drawing happens only when no scene change was requested. prcmaster draws first, then
			// prcmgr.
			default:
				UI_MiniGameResult.OtosuMenuObj.prcmaster.Draw();
				UI_MiniGameResult.OtosuMenuObj.prcmgr.Draw();
				break;
			}
		}

		/// <summary>
		/// Stops the BGM, then ends prcmgr before prcmaster, which is the reverse of their order in
		/// Seq_OtosuMenu_Main. Both managers must already exist, so this relies on an Init step
		/// having run.
		/// </summary>
		private static void Seq_Term()
		{
			SoundManager.StopBGM(0.2f);
			UI_MiniGameResult.OtosuMenuObj.prcmgr.Term();
			UI_MiniGameResult.OtosuMenuObj.prcmaster.Term();
		}

		/// <summary>
		/// Every dispatcher in this file follows the same shape. seqMain's stat chooses the entry:
		/// 0 runs the Init step, 1 runs Seq_OtosuMenu_Main and 2 runs Seq_Term. The delegate array
		/// is rebuilt on each call.
		/// </summary>
		public void Seq_OtosuMenuMulti1()
		{
			UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[] seqFuncs = new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[]
			{
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenuMulti1_Init),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenu_Main),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_Term)
			};
			int stat = UI_MiniGameResult.OtosuMenuObj.seqMain.GetStat();
			// A stat below 0 or past the last entry also runs Seq_Term, so a stat of 3 or more
			// ends the sequence again on every call.
			if (stat < 0 || stat >= seqFuncs.Length)
			{
				UI_MiniGameResult.OtosuMenuObj.Seq_Term();
			}
			else
			{
				seqFuncs[stat]();
			}
		}

		/// <summary>
		/// Dispatcher for the multi-player result sequence, which picks the parent or child procset
		/// in its Init step.
		/// </summary>
		public void Seq_OtosuMenu2()
		{
			UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[] seqFuncs = new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[]
			{
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenuMulti2_Init),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenu_Main),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_Term)
			};
			int stat = UI_MiniGameResult.OtosuMenuObj.seqMain.GetStat();
			if (stat < 0 || stat >= seqFuncs.Length)
			{
				UI_MiniGameResult.OtosuMenuObj.Seq_Term();
			}
			else
			{
				seqFuncs[stat]();
			}
		}

		/// <summary>
		/// Dispatcher for the single-player result sequence.
		/// </summary>
		public void Seq_OtosuMenu2_1p()
		{
			UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[] seqFuncs = new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[]
			{
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenuMulti2_1p_Init),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenu_Main),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_Term)
			};
			int stat = UI_MiniGameResult.OtosuMenuObj.seqMain.GetStat();
			if (stat < 0 || stat >= seqFuncs.Length)
			{
				UI_MiniGameResult.OtosuMenuObj.Seq_Term();
			}
			else
			{
				seqFuncs[stat]();
			}
		}

		/// <summary>
		/// Dispatcher for the error sequence, whose Init step stops the BGM.
		/// </summary>
		public void Seq_OtosuMenuErr()
		{
			UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[] seqFuncs = new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[]
			{
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenuErr_Init),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenu_Main),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_Term)
			};
			int stat = UI_MiniGameResult.OtosuMenuObj.seqMain.GetStat();
			if (stat < 0 || stat >= seqFuncs.Length)
			{
				UI_MiniGameResult.OtosuMenuObj.Seq_Term();
			}
			else
			{
				seqFuncs[stat]();
			}
		}

		/// <summary>
		/// Dispatcher for the simple stage-select sequence.
		/// </summary>
		public void Seq_SelSimple()
		{
			UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[] seqFuncs = new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[]
			{
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_SelSimple_Init),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenu_Main),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_Term)
			};
			int stat = UI_MiniGameResult.OtosuMenuObj.seqMain.GetStat();
			if (stat < 0 || stat >= seqFuncs.Length)
			{
				UI_MiniGameResult.OtosuMenuObj.Seq_Term();
			}
			else
			{
				seqFuncs[stat]();
			}
		}

		/// <summary>
		/// Dispatcher for the role-select sequence, which runs with bUseTusin set.
		/// </summary>
		public void Seq_OtosuMenuSelRole()
		{
			UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[] seqFuncs = new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[]
			{
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_SelRole_Init),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenu_Main),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_Term)
			};
			int stat = UI_MiniGameResult.OtosuMenuObj.seqMain.GetStat();
			if (stat < 0 || stat >= seqFuncs.Length)
			{
				UI_MiniGameResult.OtosuMenuObj.Seq_Term();
			}
			else
			{
				seqFuncs[stat]();
			}
		}

		/// <summary>
		/// Dispatcher for the data-delete menu sequence.
		/// </summary>
		public void Seq_DelMenu()
		{
			UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[] seqFuncs = new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[]
			{
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_DelData_Init),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenu_Main),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_Term)
			};
			int stat = UI_MiniGameResult.OtosuMenuObj.seqMain.GetStat();
			if (stat < 0 || stat >= seqFuncs.Length)
			{
				UI_MiniGameResult.OtosuMenuObj.Seq_Term();
			}
			else
			{
				seqFuncs[stat]();
			}
		}

		/// <summary>
		/// Dispatcher for the broken-data menu sequence.
		/// </summary>
		public void Seq_BrokenDatMenu()
		{
			UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[] seqFuncs = new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc[]
			{
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_BrokenData_Init),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_OtosuMenu_Main),
				new UI_MiniGameResult.OtosuMenuObj.SeqMgrFunc(UI_MiniGameResult.OtosuMenuObj.Seq_Term)
			};
			int stat = UI_MiniGameResult.OtosuMenuObj.seqMain.GetStat();
			if (stat < 0 || stat >= seqFuncs.Length)
			{
				UI_MiniGameResult.OtosuMenuObj.Seq_Term();
			}
			else
			{
				seqFuncs[stat]();
			}
		}
	}
}
