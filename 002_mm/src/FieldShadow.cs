using UnityEngine;

/// <summary>
/// Shaded ground of each map: people standing inside a shadow rectangle are drawn in the map's
/// dark colour.
/// </summary>
public class FieldShadow
{
	/// <summary>
	/// Shadow rectangles in field coordinates, indexed by FieldMap.eIdx. The first commit holds
	/// no shadow data, so no map has any.
	/// </summary>
	private static readonly Rect[][] cShadowRect = new Rect[(int)FieldMap.eIdx.ShopMax][];

	/// <summary>Colour a person in shadow is drawn with, indexed by FieldMap.eIdx.</summary>
	public static readonly Color[] DarkColor = S_MakeDarkColor();

	private static Color[] S_MakeDarkColor()
	{
		Color[] col = new Color[(int)FieldMap.eIdx.ShopMax];
		for (int i = 0; i < col.Length; i++) {
			col[i] = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		}
		return col;
	}

	public static bool IsShadow(Vector2 inPos)
	{
		int map = Global.GetFieldParam().FldMap;
		if (map < 0 || map >= cShadowRect.Length || cShadowRect[map] == null) {
			return false;
		}
		foreach (Rect rc in cShadowRect[map]) {
			if (rc.Contains(inPos)) {
				return true;
			}
		}
		return false;
	}
}
