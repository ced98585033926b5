/*
 * Provides the chapter B7 version of the per-map field human tables, the widest of them, with
 * twenty-four static arrays each paired with one FldMap value in chapterB7_InitNpc. The method
 * reads Global.GetFieldParam().FldMap, returns the matching array without copying it and stores
 * that array's Length in ioSize, so callers loop over the result using the size they are given.
 * Several arrays repeat chapter B6 rows value for value, but they are distinct objects, so
 * changing one table leaves the other chapter untouched. Maps without an array produce null and an
 * ioSize of 0.
 */
using UnityEngine;




public class InitNpcDataB7
{
	/// <summary>
	/// Empty constructor; all data and the lookup are static.
	/// </summary>
	public InitNpcDataB7()
	{
	}
	
	/// <summary>
	/// Identical to B6_human_ce001 row for row; keep the two in step by hand if both chapters
	/// should show the same change.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_ce001 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,325f,570f, 13,2,  0,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,535f,230f,  6,2,  0,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,875f,420f,  8,2,  0,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1255f,595f,20,2,  0,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1630f,310f,14,2,  0,310,311,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_ce002 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,640f,235f,172,2,695,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,275f,140f, 24,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1495f,315f, 18,2,  0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_ce003 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,605f,385f,164,2,677,294,295,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,670f,385f,163,1,677,294,295,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,375f,725f, 42,2,  0,326,327,false)
	};
	
	/// <summary>
	/// Two rows, so ioSize is 2 when FldMap is 3.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_ce004 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,190f,100f, 13,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1000f,335f, 48,2,  0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_no001 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,180f,320f, 78,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1260f,90f, 84,2,  0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_no002 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,380f, 60f,165,2,678,294,295,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,945f,170f,150,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1655f,105f,159,2,  0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_no003 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 705f,200f, 16,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1525f,325f, 53,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,2810f,415f,108,2,  0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_no004 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 700f,440f,154,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1680f,150f, 58,2,  0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_no005 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 525f,930f, 96,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 845f,450f, 97,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1240f,855f, 91,2,  0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_no006 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 635f,685f,  0,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1200f,205f,  7,2,  0,326,327,false)
	};
	
	/// <summary>
	/// The trailing comma after the last row adds no element; this table has four rows, the same as
	/// the B6 table of this name.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_no008 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,350f,285f,180,2,694,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,440f,285f,179,1,694,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,820f,155f,126,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,990f,360f,129,1,  0,326,327,false),
	};
	
	/// <summary>
	/// Same as B6_human_no009 minus that table's first row, so this returns ioSize 5 where chapter
	/// B6 returns 6 for FldMap 12.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_no009 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 205f,210f, 45,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 670f, 65f, 50,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1025f,255f, 55,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1540f,255f, 31,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1715f, 75f, 47,1,  0,326,327,false),
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_no010 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,645f,770f,114,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,840f,550f,120,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1130f,550f,116,2,0,326,327,false)
	};
	
	/// <summary>
	/// Single-row table: for FldMap 14 the caller gets an array of length 1 and ioSize 1.
	/// B7_human_ea002 and B7_human_so002 are single-row as well.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_ea001 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,775f, 75f,102,2,0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_ea002 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1420f, 90f,  3,2,0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_ea003 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 690f,115f, 10,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,2285f,330f,100,2,0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_so001 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 635f,1320f,183,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 980f, 855f, 78,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 900f, 295f,150,2,0,326,327,false)
	};
	
	/// <summary>
	/// Its one row ends in a trailing comma, which C# ignores, so the length is still 1.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_so002 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 535f,170f,175,2,666, -2, -2,false),
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_we001 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,2460f,185f,167,2,693, 310, 311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 385f,335f,105,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1515f,200f,159,2,0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_we003 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 505f,1165f,144,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1075f, 780f,138,2,0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_we004 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 450f, 440f,132,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1385f, 195f, 37,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1930f, 575f,126,2,0,326,327,false)
	};
	
	/// <summary>
	/// The first and third rows share both float arguments but differ in the two hex arguments and
	/// in the later integers. They are two distinct entries, not one duplicate to drop.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_ex002 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000008,0x00000000,1285f,125f,201,1,705, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x0000000C,0x00000004, 890f,140f,195,2,  0, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000018,0x00000008,1285f,125f,195,1,  0, -2, -2,false)
	};
	
	/// <summary>
	/// Both rows carry the same float and leading integer arguments and differ only in the second
	/// hex argument and the seventh argument. The trailing comma adds no third element.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_ex003 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000020,0x00000000,2265f,80f,205,1,715, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000020,0x00000020,2265f,80f,205,1,  0, -2, -2,false),
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B7_human_ex004 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000040,0x00000000,466f,610f,194,1,719,-2,-2,false),
	};

	/// <summary>
	/// Makes twenty-four independent tests in ascending FldMap order. No value repeats, so
	/// reordering them, or adding one for an unused value such as 10 or 20, does not affect
	/// existing maps. A new table needs both a static array and a branch here, or it is never
	/// returned.
	/// </summary>
	public static FieldHuman.HUMAN_DATA[] chapterB7_InitNpc(ref int ioSize)
	{
		if (Global.GetFieldParam().FldMap == 0) // ce001
		{
			ioSize = B7_human_ce001.Length;
			return B7_human_ce001;
		}
		if (Global.GetFieldParam().FldMap == 1) // ce002
		{
			ioSize = B7_human_ce002.Length;
			return B7_human_ce002;
		}
		if (Global.GetFieldParam().FldMap == 2) // ce003
		{
			ioSize = B7_human_ce003.Length;
			return B7_human_ce003;
		}
		if (Global.GetFieldParam().FldMap == 3) // ce004
		{
			ioSize = B7_human_ce004.Length;
			return B7_human_ce004;
		}
		if (Global.GetFieldParam().FldMap == 4) // no001
		{
			ioSize = B7_human_no001.Length;
			return B7_human_no001;
		}
		if (Global.GetFieldParam().FldMap == 5) // no002
		{
			ioSize = B7_human_no002.Length;
			return B7_human_no002;
		}
		if (Global.GetFieldParam().FldMap == 6) // no003
		{
			ioSize = B7_human_no003.Length;
			return B7_human_no003;
		}
		if (Global.GetFieldParam().FldMap == 7) // no004
		{
			ioSize = B7_human_no004.Length;
			return B7_human_no004;
		}
		if (Global.GetFieldParam().FldMap == 8) // no005
		{
			ioSize = B7_human_no005.Length;
			return B7_human_no005;
		}
		if (Global.GetFieldParam().FldMap == 9) // no006
		{
			ioSize = B7_human_no006.Length;
			return B7_human_no006;
		}
		if (Global.GetFieldParam().FldMap == 11) // no008
		{
			ioSize = B7_human_no008.Length;
			return B7_human_no008;
		}
		if (Global.GetFieldParam().FldMap == 12) // no009
		{
			ioSize = B7_human_no009.Length;
			return B7_human_no009;
		}
		if (Global.GetFieldParam().FldMap == 13) // no010
		{
			ioSize = B7_human_no010.Length;
			return B7_human_no010;
		}
		if (Global.GetFieldParam().FldMap == 14) // ea001
		{
			ioSize = B7_human_ea001.Length;
			return B7_human_ea001;
		}
		if (Global.GetFieldParam().FldMap == 15) // ea002
		{
			ioSize = B7_human_ea002.Length;
			return B7_human_ea002;
		}
		if (Global.GetFieldParam().FldMap == 16) // ea003
		{
			ioSize = B7_human_ea003.Length;
			return B7_human_ea003;
		}
		if (Global.GetFieldParam().FldMap == 17) // so001
		{
			ioSize = B7_human_so001.Length;
			return B7_human_so001;
		}
		if (Global.GetFieldParam().FldMap == 18) // so002
		{
			ioSize = B7_human_so002.Length;
			return B7_human_so002;
		}
		if (Global.GetFieldParam().FldMap == 19) // we001
		{
			ioSize = B7_human_we001.Length;
			return B7_human_we001;
		}
		if (Global.GetFieldParam().FldMap == 21) // we003
		{
			ioSize = B7_human_we003.Length;
			return B7_human_we003;
		}
		if (Global.GetFieldParam().FldMap == 22) // we004
		{
			ioSize = B7_human_we004.Length;
			return B7_human_we004;
		}
		// The jump from 22 to 39 means FldMap 23 through 38 fall through to the null result, as do
		// 10 and 20.
		if (Global.GetFieldParam().FldMap == 39) // ex002
		{
			ioSize = B7_human_ex002.Length;
			return B7_human_ex002;
		}
		if (Global.GetFieldParam().FldMap == 40) // ex003
		{
			ioSize = B7_human_ex003.Length;
			return B7_human_ex003;
		}
		if (Global.GetFieldParam().FldMap == 41) // ex004
		{
			ioSize = B7_human_ex004.Length;
			return B7_human_ex004;
		}
		// ioSize is written on every path before returning, so its incoming value never comes back
		// out. A caller passing 99 gets 0 back, with null, when FldMap is, say, 42.
		ioSize = 0;
		return null;
	}	
}
