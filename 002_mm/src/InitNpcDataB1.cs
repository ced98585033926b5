/*
 * Looks up NPC data for the current field map: ce001 and ce004 each have a static one-entry table,
 * and chapterB1_InitNpc returns the matching one while writing its length to ioSize.
 */
using UnityEngine;

public class InitNpcDataB1
{
	public static readonly FieldHuman.HUMAN_DATA[] B1_human_ce001 =
	{
		new FieldHuman.HUMAN_DATA(2,
								  0u,
								  945,
								  575,
								  174,
								  1,
								  1960,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
	};

	public static readonly FieldHuman.HUMAN_DATA[] B1_human_ce004 =
	{
		new FieldHuman.HUMAN_DATA(5,
								  1,
								  830,
								  405,
								  -1,
								  1,
								  546,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
	};

	public static FieldHuman.HUMAN_DATA[] chapterB1_InitNpc(ref int ioSize)
	{
		if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce001)
		{
			ioSize = B1_human_ce001.Length;
			return B1_human_ce001;
		}
		if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce004)
		{
			ioSize = B1_human_ce004.Length;
			return B1_human_ce004;
		}
		// Any other map sets ioSize to 0 and returns null, so callers must check the result before
		// indexing it.
		ioSize = 0;
		return null;
	}
}
