/*
 * Looks up NPC data for the current field map: we003 and we005 each have a static one-entry table,
 * and chapterB2_InitNpc returns the matching one while writing its length to ioSize.
 */
using UnityEngine;

public class InitNpcDataB2
{
	public static readonly FieldHuman.HUMAN_DATA[] B2_human_we003 =
	{
		new FieldHuman.HUMAN_DATA(4,
								  0,
								  865,
								  1175,
								  173,
								  1,
								  560,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
	};
	public static readonly FieldHuman.HUMAN_DATA[] B2_human_we005 =
	{
		new FieldHuman.HUMAN_DATA(8,
								  0,
								  570,
								  350,
								  -1,
								  1,
								  565,    //Invalid=-2,Always=-1,Foward
								  -2,      //Invalid=-2,Always=-1,Backward
								  -2,
								  false
								  ),
	};

	/// <summary>
	/// Returns the static array itself, not a copy. readonly only stops the field being reassigned,
	/// so any change to its elements is seen by every later call.
	/// </summary>
	public static FieldHuman.HUMAN_DATA[] chapterB2_InitNpc(ref int ioSize)
	{
		if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we003)
		{
			ioSize = B2_human_we003.Length;
			return B2_human_we003;
		}
		if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we005)
		{
			ioSize = B2_human_we005.Length;
			return B2_human_we005;
		}
		// Any map other than we003 and we005 sets ioSize to 0 and returns null, so callers must
		// check the result first.
		ioSize = 0;
		return null;
	}
}
