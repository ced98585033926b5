/*
 * Returns a fixed string per index from one of two parallel arrays, chosen by the current
 * language, with the enum naming the 14 indices.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class SCANTEXT_W{
	public static readonly string[] _JP_ = new string[]{
		"……"
		,"……"
		,"……"
		,"……"
		,"……"
		,"……"
		,"……"
		,"……"
		,"……"
		,"……"
		,"……"
		,"……"
		,"……"
		,"……"
	};
	public static readonly string[] _EN_ = new string[]{
		"......"
		,"............"
		,"......"
		,"............"
		,"......"
		,"............"
		,"......"
		,"............"
		,"......"
		,"............"
		,"......"
		,"............"
		,"......"
		,"............"
	};
	/// <summary>
	/// num must lie in 0 to 13, else the array access throws; any language other than JP uses the
	/// English array.
	/// </summary>
	public static string GetMessage(int num)
	{
		if(Global.LanguageType==Global.eLanguageType.JP)
		{
			return _JP_[num];
		}else{
			return _EN_[num];
		}
	}
	public enum SCANTEXT_WL
	{
		W_r_01_001=0,
		D_r_01_001=1,
		W_r_02_001=2,
		D_r_02_001=3,
		W_r_03_001=4,
		D_r_03_001=5,
		W_r_04_001=6,
		D_r_04_001=7,
		W_r_05_001=8,
		D_r_05_001=9,
		W_r_06_001=10,
		D_r_06_001=11,
		W_r_07_001=12,
		D_r_07_001=13,
		MAX=14,
	};
}
