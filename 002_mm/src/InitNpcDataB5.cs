/*
 * Supplies the per-map table of field humans for chapter B5. Four static arrays hold the rows, and
 * each row is built by the FieldHuman.HUMAN_DATA constructor from ten arguments. chapterB5_InitNpc
 * picks one array by the current FldMap value and returns it, along with its length through
 * ioSize. Only maps 2, 5, 7 and 9 have entries; every other map gets null and a size of 0.
 */
using UnityEngine;




public class InitNpcDataB5
{
	/// <summary>
	/// Does nothing; every member used here is static, so no instance is needed to reach the
	/// tables.
	/// </summary>
	public InitNpcDataB5()
	{
	}
	
	/// <summary>
	/// Being static readonly fixes which array the field names, but the elements stay writable. A
	/// caller that edits a row returned by chapterB5_InitNpc changes that row for every later call.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B5_human_ce003 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,605f,385f,164,2,677,294,295,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,670f,385f,163,1,677,294,295,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,375f,715f, 42,2,  0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B5_human_no002 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000004,0x00000000,335f,255f,175,1,661, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,380f, 60f,165,2,678,294,295,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,465f,175f,150,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,635f, 70f, 50,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,800f, 80f, 43,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,945f,210f,159,2,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1095f,155f,150,1,  0,326,327,false),
		new FieldHuman.HUMAN_DATA(0x00000000,0x00000000,1655f,115f,159,2,  0,326,327,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B5_human_no004 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000040,0x00000000,160f,245f,175,1,666, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000040,0x00000000,390f,115f,178,1,  0, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000040,0x00000000,535f,345f,175,2,666, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000040,0x00000000,835f,210f,178,1,  0, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000040,0x00000000,980f, 60f,175,2,666, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000003,0x00000001,1225f,285f,175,1,669, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000042,0x00000002,1225f,285f,175,1,666, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000040,0x00000000,1485f,80f,175,2,666, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000040,0x00000000,1770f,285f,178,1,  0, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000040,0x00000000,1865f,80f,175,2,666, -2, -2,false)
	};
	
	public static readonly FieldHuman.HUMAN_DATA[] B5_human_no006 = new FieldHuman.HUMAN_DATA[]{
		new FieldHuman.HUMAN_DATA(0x00000010,0x00000000,590f,640f,-1,1,671, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000030,0x00000010,1260f,145f,200,1,675, -2, -2,false),
		new FieldHuman.HUMAN_DATA(0x00000030,0x00000010,1260f,40f,199,1,675, -2, -2,false)
	};

	/// <summary>
	/// Each branch returns the shared array itself, not a copy, and sets ioSize to its Length; for
	/// FldMap 5 that is B5_human_no002 with ioSize 8. The branches test distinct values, so their
	/// order does not change the result.
	/// </summary>
	public static FieldHuman.HUMAN_DATA[] chapterB5_InitNpc(ref int ioSize)
	{
		if (Global.GetFieldParam().FldMap == 2) // ce003
		{
			ioSize = B5_human_ce003.Length;
			return B5_human_ce003;
		}
		if (Global.GetFieldParam().FldMap == 5) // no002
		{
			ioSize = B5_human_no002.Length;
			return B5_human_no002;
		}
		if (Global.GetFieldParam().FldMap == 7) // no004
		{
			ioSize = B5_human_no004.Length;
			return B5_human_no004;
		}
		if (Global.GetFieldParam().FldMap == 9) // no006
		{
			ioSize = B5_human_no006.Length;
			return B5_human_no006;
		}
		// Reached for any FldMap outside 2, 5, 7 and 9, for example 0. Callers must handle the
		// null, and can rely on ioSize being 0 rather than left at its input value.
		ioSize = 0;
		return null;
	}
}
