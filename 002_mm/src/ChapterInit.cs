/*
 * Resets the field state shared by every chapter and then hands over to the chapter's own init
 * routine. It clears the flag words, keyword table, counters, mail, menu marks and global field
 * flags, and sets every road to STOP. It then picks Neku's partner from the chapter number. The
 * chapter routine from ChapterList.InitProcTbl runs last, so it works on this reset state and can
 * reopen roads or set flags over it.
 */
using UnityEngine;

// Token: 0x0200001C RID: 28
public class ChapterInit
{
	// Token: 0x060002FE RID: 766 RVA: 0x00042DE8 File Offset: 0x000411E8
	public static void Init()
	{
		Global.GetFieldParam().IsStart = true;
		Global.GetFieldParam().IsMapSelMapJump = false;
		// Clears only the PDLCCHECKCOUNT_CLEAR bits and leaves the other bits of the count as they
		// were.
		Global.GetFieldParam().PDLCCheckCount &= ~FieldParam.PDLCCHECKCOUNT_CLEAR;
		// Zeroes all four 32-bit flag words, so every chapter flag starts off.
		for (int i = 0; i < 4; i++)
		{
			Global.GetFieldParam().Flag[i] = 0u;
		}
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.PARTNER_ON);
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.DARKRAMEN_CLOSE);
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.SARUWATACAFE_BRAKE);
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.MapJump);
		Global.GetFieldParam().KeyWord = 0;
		// Marks all 16 keyword slots as -1.
		for (int j = 0; j < 16; j++)
		{
			Global.GetFieldParam().KeyWordTbl[j] = -1;
		}
		Global.GetFieldParam().ChapterProgress = 0;
		Global.GetFieldParam().NSymbol_FldMax = FieldNoiseSymbolCnt.Fld_NoiseSymbolCnt();
		Global.GetFieldParam().EscapeCnt = 0;
		// Every road is stopped here, and chapter init routines reopen the ones they need.
		FieldMapJump.Fld_Road_Init(FieldMapJump.FLD_PASSAGE.STOP);
		Global.GetFieldParam().FlashReturnMode = FieldParam.FLASH_RETURNMODE.FLD;
		Global.GetFieldParam().FlashMovie = -1;
		Global.GetFieldParam().MapJumpEncountRatio = 0;
		Global.GetFieldParam().IsRelease = true;
		Global.GetFieldParam().NSymbol_BattleCnt = 0;
		Global.GetFieldParam().NSymbol_BattleCntKind = -1;
		Global.GetFieldParam().NSymbol_BattleCntMap = -1;
		Global.GetFieldParam().MailEvent = -1;
		// Ranges are 0–6 Shiki, 7–13 Joshua, 14–20 Beat, 21–28 Shiki, 29–35 Joshua and 36–42 Beat.
		// For example, chapter 15 gets Beat. Above 42 the partner is left unchanged.
		if ((int)PlayerParam.GetPlayerParam.ChapterID <= 6)
		{
			PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Shiki;
		}
		else if ((int)PlayerParam.GetPlayerParam.ChapterID <= 13)
		{
			PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Joshua;
		}
		else if ((int)PlayerParam.GetPlayerParam.ChapterID <= 20)
		{
			PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Beat;
		}
		else if ((int)PlayerParam.GetPlayerParam.ChapterID <= 28)
		{
			PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Shiki;
		}
		else if ((int)PlayerParam.GetPlayerParam.ChapterID <= 35)
		{
			PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Joshua;
		}
		else if ((int)PlayerParam.GetPlayerParam.ChapterID <= 42)
		{
			PlayerParam.GetPlayerParam.Neku.Partner = PlayerParam.ePartnerType.Beat;
		}
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.EX002_BRIDGE);
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.CANNOT_SCANMESSAGE);
		Global.GetFieldParam().FixNoiseDataTbl = null;
		Global.GetFieldParam().NSymbol_BattleCntKind = 39;
		FieldManager.Seq_Fld_AllResetMenuFlg(PlayerParam.eMenuMapFlag.ElectricWave);
		FieldManager.Seq_Fld_AllResetMenuFlg(PlayerParam.eMenuMapFlag.Exclamation);
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.U_GOT_MAIL);
		Global.GetFieldParam().FLDMAP_npcNum_Init();
		// Uses ChapterID directly as the table index, so the table needs an entry at every chapter
		// number that can reach here.
		ChapterList.InitProcTbl[(int)PlayerParam.GetPlayerParam.ChapterID]();
	}
}
