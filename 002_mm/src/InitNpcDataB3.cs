/*
 * Returns the NPC table for the current field map from four static tables (ce001, ce002, no002 and
 * so001). The lookup reads FldMap from the global field parameters, stops at the first matching
 * branch and writes the table length to ioSize. The ce002 table is offered only while field flag
 * 39 is off. Maps with no table, and ce002 while that flag is on, get null and a size of zero.
 */
using UnityEngine;

public class InitNpcDataB3
{
	public static readonly FieldHuman.HUMAN_DATA[] B3_human_ce001 =
	{
		new FieldHuman.HUMAN_DATA(8,
								  0,
								  1690,
								  295,
								  165,
								  1,
								  575,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
	};

	/// <summary>
	/// Three entries. The first and third share the same third to sixth values (570, 235, 169, 2).
	/// They differ in their first two values (16/0 against 48/16) and in the forward value (578
	/// against 0).
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B3_human_ce002=
	{
		new FieldHuman.HUMAN_DATA(16,
								  0,
								  570,
								  235,
								  169,
								  2,
								  578,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(16,
								  0,
								  650,
								  235,
								  172,
								  1,
								  578,    //Invalid=-2,Always=-1,Foward
								  -2,    //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(48,
								  16,
								  570,
								  235,
								  169,
								  2,
								  0,    //Invalid=-2,Always=-1,Foward
								  -2,    //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
	};
	/// <summary>
	/// Six entries in three pairs that share their first two values: 64/0, 640/128 and 768/256. In
	/// each pair, the entry with third value 315 has 165 and 2 next, and the one with 395 has 169
	/// and 1. In every pair, the second value uses only bits that are also set in the first, e.g.
	/// 640 = 512 + 128.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B3_human_no002=
	{
		new FieldHuman.HUMAN_DATA(64,
								  0,
								  315,
								  85,
								  165,
								  2,
								  582,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(64,
								  0,
								  395,
								  85,
								  169,
								  1,
								  582,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(640,
								  128,
								  315,
								  85,
								  165,
								  2,
								  583,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(640,
								  128,
								  395,
								  85,
								  169,
								  1,
								  0,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(768,
								  256,
								  315,
								  85,
								  165,
								  2,
								  0,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(768,
								  256,
								  395,
								  85,
								  169,
								  1,
								  0,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
	};

	public static readonly FieldHuman.HUMAN_DATA[] B3_human_so001=  //so001
	{
		new FieldHuman.HUMAN_DATA(4,
								  0,
								  1700,
								  480,
								  175,
								  1,
								  1963,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
	};

	/// <summary>
	/// The ce002 branch also calls ChapterStub.isFlagOFF(39). When that flag is on, no later branch
	/// matches ce002, so the method falls through to a null result with a size of zero.
	/// </summary>
	public static FieldHuman.HUMAN_DATA[] chapterB3_InitNpc(ref int ioSize)
	{
		if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce001)
		{
			ioSize = B3_human_ce001.Length;
			return B3_human_ce001;
		}
		else if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce002 && ChapterStub.isFlagOFF(39) == true) //主人公の家族徘徊中でないなら
		{
			ioSize = B3_human_ce002.Length;
			return B3_human_ce002;
		}
		else if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no002)
		{
			ioSize = B3_human_no002.Length;
			return B3_human_no002;
		}
		else if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.so001)
		{
			ioSize = B3_human_so001.Length;
			return B3_human_so001;
		}
		// Reached for every unmatched map. Callers get null and must test ioSize or the return
		// value before indexing.
		ioSize = 0;
		return null;
	}
}
