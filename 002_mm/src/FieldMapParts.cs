/*
 * Holds a static table of background parts for each map number, built once by MakeData when the
 * type is first used, and read through static getters. Each listed map gets a fixed number of
 * parts from Blank, and every one of them has zero position, priority 0, prefab 0, an empty name
 * and all forty offsets zero. Maps without an entry keep a null slot. GetPartsNum is the only
 * getter that checks its arguments and returns 0 for those maps. The other getters index directly,
 * so callers should keep the part index below that count.
 */
using UnityEngine;

public partial class FieldMapParts 
{
	public FieldMapParts()
	{
	}

	/// <summary>
	/// One background part of a map: where it stands, its draw priority, which prefab and
	/// animation it uses, and the offsets (pairs of start and end points) it is moved and bent by
	/// as the camera scrolls. The offsets are indexed in the order of the getters below.
	/// </summary>
	private class PartsData {
		/// <summary>
		/// Position of the part; Blank leaves it at Vector2.zero.
		/// </summary>
		public Vector2 pos;
		public float pri;
		public int prefabNo;
		public string name;
		public int[] offset;
		/// <summary>
		/// With no offsets given, params yields an empty array, so the loop is skipped and all
		/// forty offsets stay zero. Values beyond OFFSET_NUM are dropped; for example, three values
		/// fill offset[0..2] and leave the rest at zero.
		/// </summary>
		public PartsData(Vector2 inPos, float inPri, int inPrefabNo, string inName, params int[] inOffset) {
			pos = inPos;
			pri = inPri;
			prefabNo = inPrefabNo;
			name = inName;
			offset = new int[OFFSET_NUM];
			for (int i = 0; i < inOffset.Length && i < OFFSET_NUM; i++) {
				offset[i] = inOffset[i];
			}
		}
	}
	/// <summary>
	/// Forty offsets are two groups of four move values (horizontal, vertical) plus four corners
	/// times four values for each of the two trans groups: 8 + 32 = 40.
	/// </summary>
	private const int OFFSET_NUM = 40;

	/// <summary>
	/// Parts of each map, indexed by map number (FieldMap.IdxToNo). The first commit holds no
	/// part data: a map loads without background parts, except the maps whose setup and overlays
	/// name parts by index (FieldMap.State_Setup, State_Main), which get that many blank parts.
	/// </summary>
	private static readonly PartsData[][] cData = MakeData();

	private static PartsData[][] MakeData()
	{
		// The array is sized by FieldDef.GetMapNum(). Any map number not assigned below stays
		// null, which GetPartsNum reports as zero parts.
		PartsData[][] data = new PartsData[FieldDef.GetMapNum()][];
		data[(int)FieldDef.eNo.CE001FU] = Blank(8);
		data[(int)FieldDef.eNo.CE002FU] = Blank(5);
		data[(int)FieldDef.eNo.CE003FU] = Blank(16);
		data[(int)FieldDef.eNo.NO002FU] = Blank(9);
		data[(int)FieldDef.eNo.NO010FU] = Blank(10);
		data[(int)FieldDef.eNo.CE004FU] = Blank(11);
		data[(int)FieldDef.eNo.WE001FU] = Blank(12);
		data[(int)FieldDef.eNo.EX002FU] = Blank(13);
		// The elevator floors (FieldMap.AnimElevator): a pair of door parts an elevator, from part
		// 9 on floors 1, 2 and 13, from part 10 on the others; floors 1 and 2 have two elevators.
		data[(int)FieldDef.eNo.MK001FU] = Blank(13);
		data[(int)FieldDef.eNo.MK002FU] = Blank(13);
		// The loop steps through enum values by number. Every value from MK003FU through MK012FU
		// gets 16 parts, including any member that lies between them.
		for (FieldDef.eNo no = FieldDef.eNo.MK003FU; no <= FieldDef.eNo.MK012FU; no++) {
			data[(int)no] = Blank(16);
		}
		data[(int)FieldDef.eNo.MK013FU] = Blank(15);
		return data;
	}

	/// <summary>
	/// Each slot gets its own PartsData instance, so changing one part's offset array leaves the
	/// others unchanged.
	/// </summary>
	private static PartsData[] Blank(int inNum)
	{
		PartsData[] parts = new PartsData[inNum];
		for (int i = 0; i < inNum; i++) {
			parts[i] = new PartsData(Vector2.zero, 0.0f, 0, "");
		}
		return parts;
	}

	/// <summary>
	/// No bounds or null check. A null map slot throws NullReferenceException, and an index past
	/// the part count throws IndexOutOfRangeException. Every getter below shares this behaviour.
	/// </summary>
	private static PartsData Get(int inMapNo, int inIdx) { return cData[inMapNo][inIdx]; }

	/// <summary>
	/// Negative, too large or unfilled map numbers all give 0. For example, MK013FU gives 15 and a
	/// map with no entry gives 0.
	/// </summary>
	public static int GetPartsNum(int inMapNo)
	{
		if (inMapNo < 0 || inMapNo >= cData.Length || cData[inMapNo] == null) {
			return 0;
		}
		return cData[inMapNo].Length;
	}

	/// <summary>
	/// Position, priority, prefab number and name are returned as stored. For the current table
	/// they are zero, 0, 0 and the empty string.
	/// </summary>
	public static Vector2 GetPos(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).pos; }
	public static float GetPri(int inMapNo, int inIdx)		{ return Get(inMapNo, inIdx).pri; }
	public static int GetPrefabNo(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).prefabNo; }
	public static string GetName(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).name; }

	/// <summary>
	/// Offsets come in groups of four in the order X0, Y0, X1, Y1. Horizontal move uses
	/// offset[0..3] and vertical move uses offset[4..7].
	/// </summary>
	public static int GetHorizMoveX0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[0]; }
	public static int GetHorizMoveY0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[1]; }
	public static int GetHorizMoveX1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[2]; }
	public static int GetHorizMoveY1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[3]; }
	public static int GetVertMoveX0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[4]; }
	public static int GetVertMoveY0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[5]; }
	public static int GetVertMoveX1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[6]; }
	public static int GetVertMoveY1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[7]; }
	/// <summary>
	/// The horizontal trans corners follow in the order top left, top right, bottom left, bottom
	/// right, four values each, in offset[8..23].
	/// </summary>
	public static int GetHorizTransTopLeftX0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[8]; }
	public static int GetHorizTransTopLeftY0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[9]; }
	public static int GetHorizTransTopLeftX1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[10]; }
	public static int GetHorizTransTopLeftY1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[11]; }
	public static int GetHorizTransTopRightX0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[12]; }
	public static int GetHorizTransTopRightY0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[13]; }
	public static int GetHorizTransTopRightX1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[14]; }
	public static int GetHorizTransTopRightY1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[15]; }
	public static int GetHorizTransBottomLeftX0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[16]; }
	public static int GetHorizTransBottomLeftY0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[17]; }
	public static int GetHorizTransBottomLeftX1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[18]; }
	public static int GetHorizTransBottomLeftY1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[19]; }
	public static int GetHorizTransBottomRightX0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[20]; }
	public static int GetHorizTransBottomRightY0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[21]; }
	public static int GetHorizTransBottomRightX1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[22]; }
	public static int GetHorizTransBottomRightY1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[23]; }
	/// <summary>
	/// The vertical trans corners repeat the same corner order in offset[24..39], so index 39 is
	/// the last one OFFSET_NUM allows.
	/// </summary>
	public static int GetVertTransTopLeftX0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[24]; }
	public static int GetVertTransTopLeftY0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[25]; }
	public static int GetVertTransTopLeftX1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[26]; }
	public static int GetVertTransTopLeftY1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[27]; }
	public static int GetVertTransTopRightX0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[28]; }
	public static int GetVertTransTopRightY0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[29]; }
	public static int GetVertTransTopRightX1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[30]; }
	public static int GetVertTransTopRightY1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[31]; }
	public static int GetVertTransBottomLeftX0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[32]; }
	public static int GetVertTransBottomLeftY0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[33]; }
	public static int GetVertTransBottomLeftX1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[34]; }
	public static int GetVertTransBottomLeftY1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[35]; }
	public static int GetVertTransBottomRightX0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[36]; }
	public static int GetVertTransBottomRightY0(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[37]; }
	public static int GetVertTransBottomRightX1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[38]; }
	public static int GetVertTransBottomRightY1(int inMapNo, int inIdx)	{ return Get(inMapNo, inIdx).offset[39]; }
}
