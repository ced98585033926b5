/*
 * Performs the same per-map lookup for chapter B6: eight static arrays of FieldHuman.HUMAN_DATA
 * rows, with chapterB6_InitNpc selecting one by Global.GetFieldParam().FldMap and writing its
 * length to ioSize. Maps 0, 1, 2, 5, 11, 12, 13 and 19 are covered; any other value yields null
 * with ioSize 0. The arrays are handed out directly, so all callers share them for the life of the
 * program.
 */
using UnityEngine;




public class InitNpcDataB6
{
	/// <summary>
	/// Empty; the class is used only through its static fields and method.
	/// </summary>
	public InitNpcDataB6()
	{
	}
	
	/// <summary>
	/// Matches B7_human_ce001 row for row, but the two are separate arrays, so an edit here does
	/// not reach chapter B7.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B6_human_ce001 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,325f,570f, 13,2,  0,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,535f,230f,  6,2,  0,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,875f,420f,  8,2,  0,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1255f,595f,20,2,  0,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1630f,310f,14,2,  0,310,311,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B6_human_ce002 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,640f,235f,172,2,695,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,275f,140f, 24,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1495f,315f, 18,2,  0,326,327,false)
	};
	
	/// <summary>
	/// Matches B5's ce003 table except for the third row's second float, which is 725 here and 715
	/// there. They are separate arrays, so an edit to one must be repeated in the other if both
	/// should change.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B6_human_ce003 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,605f,385f,164,2,677,294,295,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,670f,385f,163,1,677,294,295,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,375f,725f, 42,2,  0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B6_human_no002 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,380f, 60f,165,2,678,294,295,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,945f,170f,150,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1655f,105f,159,2,  0,326,327,false)
	};
	
	/// <summary>
	/// The trailing comma after the last row is allowed by C# and adds no element; this array has 4
	/// rows.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B6_human_no008 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,350f,285f,180,2,694,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,440f,285f,179,1,694,310,311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,820f,155f,126,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,990f,360f,129,1,  0,326,327,false),
	};
	
	/// <summary>
	/// Holds one more row than the same-named B7 table. The first row here, the only one with
	/// nonzero hex arguments, is absent there, so ioSize is 6 here and 5 in chapter B7.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B6_human_no009 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000008,0x00000008,1320f,140f,205,1,690, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 205f,210f, 45,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 670f, 65f, 50,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1025f,255f, 55,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1540f,255f, 31,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1715f, 75f, 47,1,  0,326,327,false),
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B6_human_no010 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,645f,770f,114,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,840f,550f,120,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1130f,550f,116,2,0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B6_human_we001 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,2460f,185f,167,2,693, 310, 311,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000, 385f,335f,105,2,0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1515f,200f,159,2,0,326,327,false)
	};

	/// <summary>
	/// Re-reads FldMap for each test; the tested values are all different, so at most one branch
	/// can match. For FldMap 12, B6_human_no009 is returned and ioSize becomes 6.
	/// </summary>
	public static FieldHuman.HUMAN_DATA[] chapterB6_InitNpc(ref int ioSize)
	{
		if (Global.GetFieldParam().FldMap == 0) // ce001
		{
			ioSize = B6_human_ce001.Length;
			return B6_human_ce001;
		}
		if (Global.GetFieldParam().FldMap == 1) // ce002
		{
			ioSize = B6_human_ce002.Length;
			return B6_human_ce002;
		}
		if (Global.GetFieldParam().FldMap == 2) // ce003
		{
			ioSize = B6_human_ce003.Length;
			return B6_human_ce003;
		}
		if (Global.GetFieldParam().FldMap == 5) // no002
		{
			ioSize = B6_human_no002.Length;
			return B6_human_no002;
		}
		if (Global.GetFieldParam().FldMap == 11) // no008
		{
			ioSize = B6_human_no008.Length;
			return B6_human_no008;
		}
		if (Global.GetFieldParam().FldMap == 12) // no009
		{
			ioSize = B6_human_no009.Length;
			return B6_human_no009;
		}
		if (Global.GetFieldParam().FldMap == 13) // no010
		{
			ioSize = B6_human_no010.Length;
			return B6_human_no010;
		}
		if (Global.GetFieldParam().FldMap == 19) // we001
		{
			ioSize = B6_human_we001.Length;
			return B6_human_we001;
		}
		// Also catches the gaps in the numbering: FldMap 3, 4, 6 to 10 and 14 to 18 all land here
		// with a null result.
		ioSize = 0;
		return null;
	}
}
