using UnityEngine;

/// <summary>
/// Symbol kind a noise symbol of an enemy party (mm.EMonsterSet) shows on the field.
/// </summary>
public class FieldBtlEnmSmb
{
	public enum SYMBOL_RESULT_STATE
	{
		AVOID_SYMBOL_KIND = -1,		// no party
	}

	/// <summary>
	/// Kind of each party, indexed by party number. The first commit holds no such table, so
	/// every party shows the first ordinary kind.
	/// </summary>
	private static readonly FieldNSymbol.NSYMBOL_KIND[] cSymbolKind = new FieldNSymbol.NSYMBOL_KIND[0];

	public static FieldNSymbol.NSYMBOL_KIND Fld_BtlEnmSmb_GetSymbolKind(int inEnmSet)
	{
		if (inEnmSet < 0 || inEnmSet >= cSymbolKind.Length) {
			return FieldNSymbol.NSYMBOL_KIND.SMALLBEAST;
		}
		return cSymbolKind[inEnmSet];
	}

	public static FieldNSymbol.NSYMBOL_KIND Fld_BtlEnmSmb_GetSymbolKind(SYMBOL_RESULT_STATE inState)
	{
		return Fld_BtlEnmSmb_GetSymbolKind((int)inState);
	}
}
