/*
 * Chooses a random enemy set for a field encounter from static per-map tables. S_Get_tbltbl picks
 * the current map's table by the field parameter's FldMap index. FLD_GetEnmParty picks one row of
 * that table by chapter and walks the row with a 0–99 roll. S_isKindCheck decides which entries
 * the roll may land on by their symbol kind. Each row is an array of MAPENM_DAT entries ended by
 * an entry whose enmSet is -1, and a result of -1 means no enemy set was chosen.
 */
using UnityEngine;

public partial class FieldMapEnmSet : object
{
	/// <summary>
	/// Each table is indexed first by chapter row, then by entry; its slot in S_Get_tbltbl, not its
	/// name, decides which FldMap value selects it.
	/// </summary>
	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_ce001_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_ce002_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_ce003_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_ce004_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_ea001_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_ea002_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_ea003_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_no001_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_no002_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_no003_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_no004_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_no005_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_no006_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_no008_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_no009_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_no010_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_so001_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_so002_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_we001_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_we003_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_we004_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk001_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk002_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk003_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk004_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk005_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk006_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk007_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk008_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk009_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk010_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk011_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk012_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_mk013_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_ex001_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_ex002_Tbl;

	public static readonly FieldMapEnmSet.MAPENM_DAT[][] EnemySelectDat_ex003_Tbl;

	public static FieldMapEnmSet.MAPENM_DAT[][] S_Get_tbltbl()
	{
		// Slot order is the FldMap index: 41 slots, 0 to 40, with null at 10, 20, 23 and 37, so
		// those maps return null just as an index past the end does.
		FieldMapEnmSet.MAPENM_DAT[][][] mapTables = new FieldMapEnmSet.MAPENM_DAT[][][]
		{
			FieldMapEnmSet.EnemySelectDat_ce001_Tbl,
			FieldMapEnmSet.EnemySelectDat_ce002_Tbl,
			FieldMapEnmSet.EnemySelectDat_ce003_Tbl,
			FieldMapEnmSet.EnemySelectDat_ce004_Tbl,
			FieldMapEnmSet.EnemySelectDat_no001_Tbl,
			FieldMapEnmSet.EnemySelectDat_no002_Tbl,
			FieldMapEnmSet.EnemySelectDat_no003_Tbl,
			FieldMapEnmSet.EnemySelectDat_no004_Tbl,
			FieldMapEnmSet.EnemySelectDat_no005_Tbl,
			FieldMapEnmSet.EnemySelectDat_no006_Tbl,
			null,
			FieldMapEnmSet.EnemySelectDat_no008_Tbl,
			FieldMapEnmSet.EnemySelectDat_no009_Tbl,
			FieldMapEnmSet.EnemySelectDat_no010_Tbl,
			FieldMapEnmSet.EnemySelectDat_ea001_Tbl,
			FieldMapEnmSet.EnemySelectDat_ea002_Tbl,
			FieldMapEnmSet.EnemySelectDat_ea003_Tbl,
			FieldMapEnmSet.EnemySelectDat_so001_Tbl,
			FieldMapEnmSet.EnemySelectDat_so002_Tbl,
			FieldMapEnmSet.EnemySelectDat_we001_Tbl,
			null,
			FieldMapEnmSet.EnemySelectDat_we003_Tbl,
			FieldMapEnmSet.EnemySelectDat_we004_Tbl,
			null,
			FieldMapEnmSet.EnemySelectDat_mk001_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk002_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk003_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk004_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk005_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk006_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk007_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk008_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk009_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk010_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk011_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk012_Tbl,
			FieldMapEnmSet.EnemySelectDat_mk013_Tbl,
			null,
			FieldMapEnmSet.EnemySelectDat_ex001_Tbl,
			FieldMapEnmSet.EnemySelectDat_ex002_Tbl,
			FieldMapEnmSet.EnemySelectDat_ex003_Tbl
		};
		// An index of 41 or more yields null, which FLD_GetEnmParty turns into -1.
		if (Global.GetFieldParam().FldMap >= mapTables.Length)
		{
			return null;
		}
		return mapTables[Global.GetFieldParam().FldMap];
	}

	/// <summary>
	/// Tells whether an enemy set's symbol kind counts for the given counter kind. NONE accepts
	/// kinds up to and including WIZARD, and FORBIDDEN accepts WIZARD up to but not including
	/// FOREST, so WIZARD passes both. HUMANTYPE accepts only HUMANTYPE, and any other counter kind
	/// accepts nothing.
	/// </summary>
	public static bool S_isKindCheck(FieldNoiseSymbolCnt.SYMBOL_CNT_KIND inCntKind, int inEnmSet)
	{
		FieldNSymbol.NSYMBOL_KIND symbolKind = FieldBtlEnmSmb.Fld_BtlEnmSmb_GetSymbolKind(inEnmSet);
		if (inCntKind == FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.NONE)
		{
			return symbolKind <= FieldNSymbol.NSYMBOL_KIND.WIZARD;
		}
		if (inCntKind == FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.FORBIDDEN)
		{
			return FieldNSymbol.NSYMBOL_KIND.WIZARD <= symbolKind && symbolKind < FieldNSymbol.NSYMBOL_KIND.FOREST;
		}
		return inCntKind == FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.HUMANTYPE && symbolKind == FieldNSymbol.NSYMBOL_KIND.HUMANTYPE;
	}

	public static int FLD_GetEnmParty(FieldNoiseSymbolCnt.SYMBOL_CNT_KIND inKind)
	{
		FieldMapEnmSet.MAPENM_DAT[][] mapTable = FieldMapEnmSet.S_Get_tbltbl();
		if (mapTable == null)
		{
			return -1;
		}
		FieldMapEnmSet.MAPENM_DAT[] chapterTable;
		// Chapters 22 and above reuse rows from 0, so chapter 23 reads row 1; the chosen row must
		// exist in the map's table.
		if ((int)PlayerParam.GetPlayerParam.ChapterID < 22)
		{
			chapterTable = mapTable[(int)PlayerParam.GetPlayerParam.ChapterID];
		}
		else
		{
			chapterTable = mapTable[(int)PlayerParam.GetPlayerParam.ChapterID - 22];
		}
		int index = 0;
		// The roll is 0 to 99, so ratios act as percentages: matching entries are stacked one
		// after another, and the first whose ratio exceeds what is left of the roll wins.
		int roll = UnityEngine.Random.Range(0, 100);
		while (true)
		{
			// The -1 entry ends each row and must be present, since the loop has no other stop;
			// reaching it means no matching entry took the roll.
			if (chapterTable[index].enmSet == -1)
			{
				return -1;
			}
			// Entries of another kind are skipped without using up any of the roll. For example,
			// with matching ratios 30 and 50 and a roll of 45, the first fails (30 > 45 is false)
			// and leaves 15, then the second wins since 50 > 15; a roll of 80 or more passes both
			// and ends at the -1 entry.
			if (FieldMapEnmSet.S_isKindCheck(inKind, chapterTable[index].enmSet))
			{
				if (chapterTable[index].ratio > roll)
				{
					return chapterTable[index].enmSet;
				}
				roll -= chapterTable[index].ratio;
			}
			index++;
		}
	}

	/// <summary>
	/// One weighted choice in a row: enmSet is the enemy set passed to the symbol-kind lookup and
	/// returned on success, and ratio is its share of the 0–99 roll; an enmSet of -1 marks the
	/// row's end.
	/// </summary>
	public class MAPENM_DAT
	{
		public int enmSet;

		public int ratio;

		public MAPENM_DAT(int inEnmSet, int inRatio)
		{
			this.enmSet = inEnmSet;
			this.ratio = inRatio;
		}
	}
}
