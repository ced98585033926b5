/*
 * Returns the NPC table for the current field map: B4_human_ea001 for ea001, B4_human_ea002 for
 * ea002, and otherwise null with ioSize set to zero. Both tables are static readonly fields, so
 * every call hands out the same array instances. readonly stops the fields being reassigned but
 * does not stop changes to their elements, and such changes would be seen by all later callers.
 */
using UnityEngine;

public class InitNpcDataB4
{
	/// <summary>
	/// Fifteen entries grouped by their third and fourth values: (480, 215) has five, (365, 45),
	/// (1690, 210) and (1690, 45) have three each, and (1690, 190) has one. Each three-entry group
	/// steps its first two values through 80/16, 192/64 and 384/128, with a different forward value
	/// for each entry. The (480, 215) group repeats those three pairs and adds 8/0 and 516/512.
	/// Only those last two entries have 204 as their fifth value; every other entry has -1.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B4_human_ea002 =
	{
		new FieldHuman.HUMAN_DATA(8,
								  0,
								  480,
								  215,
								  204,
								  1,
								  609,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(516,
								  512,
								  480,
								  215,
								  204,
								  1,
								  645,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(80,
								  16,
								  480,
								  215,
								  -1,
								  1,
								  612,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(192,
								  64,
								  480,
								  215,
								  -1,
								  1,
								  625,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(384,
								  128,
								  480,
								  215,
								  -1,
								  1,
								  634,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(80,
								  16,
								  365,
								  45,
								  -1,
								  1,
								  613,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(192,
								  64,
								  365,
								  45,
								  -1,
								  1,
								  626,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(384,
								  128,
								  365,
								  45,
								  -1,
								  1,
								  635,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(80,
								  16,
								  1690,
								  210,
								  -1,
								  1,
								  614,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(192,
								  64,
								  1690,
								  210,
								  -1,
								  1,
								  627,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(384,
								  128,
								  1690,
								  210,
								  -1,
								  1,
								  636,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(7,
								  5,
								  1690,
								  190,
								  -1,
								  1,
								  655,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(80,
								  16,
								  1690,
								  45,
								  -1,
								  1,
								  615,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(192,
								  64,
								  1690,
								  45,
								  -1,
								  1,
								  628,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
		new FieldHuman.HUMAN_DATA(384,
								  128,
								  1690,
								  45,
								  -1,
								  1,
								  637,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
	};

	/// <summary>
	/// One entry whose first two values are 64 and 0. It is the only table for ea001.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B4_human_ea001 =
	{
		new FieldHuman.HUMAN_DATA(64,
								  0,
								  820,
								  115,
								  -1,
								  1,
								  624,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
	};

	/// <summary>
	/// Tests ea001 first, then ea002, and writes the chosen table's Length to ioSize: 1 for ea001
	/// and 15 for ea002.
	/// </summary>
	public static FieldHuman.HUMAN_DATA[] chapterB4_InitNpc(ref int ioSize)
	{
		if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ea001)
		{
			ioSize = B4_human_ea001.Length;
			return B4_human_ea001;
		}
		if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ea002)
		{
			ioSize = B4_human_ea002.Length;
			return B4_human_ea002;
		}
		// Every other map ends here with ioSize 0 and a null return, so callers must test the
		// result before indexing it.
		ioSize = 0;
		return null;
	}
}
