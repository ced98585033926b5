/*
 * Holds a fixed table of destination entries, read by an integer line index. Each entry bundles
 * four values: a Rect frame, a Vector2 arrow position, an int offset, and a FieldMapJump.eDir
 * direction. The table is built once by the static initializer. After that it is only read,
 * through four static getters that each return one field of the same row. A caller wanting the
 * full entry for a line passes the same index to each getter. Every getter indexes the array
 * directly, so the valid range and failure behaviour are the same for all four.
 */
using UnityEngine;

/// <summary>
/// Has no instance fields or instance methods, so all access goes through the static getters and
/// creating an instance gives nothing usable.
/// </summary>
public class FieldMapLineDst {
	/// <summary>
	/// One table row. Its setters are private and only the constructor assigns them, so a row
	/// cannot change after the initializer builds it.
	/// </summary>
	private class LineDstData {
		//	フレーム
		public Rect frame { get; private set; }
		//	所定位置
		public Vector2 arrowPos { get; private set; }
		//	移動オフセット
		public int offset { get; private set; }
		//	移動方向
		public FieldMapJump.eDir dir { get; private set; }
		//	コンストラクタ
		public LineDstData(Rect inFrame, Vector2 inArrowPos, int inOffset, FieldMapJump.eDir inDir) {
			// Values are stored exactly as given, with no checks. An arrow position outside its
			// frame is accepted: the first row's frame covers y 630 to 735 (630 + 105), but its
			// arrow sits at y 622.5.
			frame = inFrame;
			arrowPos = inArrowPos;
			offset = inOffset;
			dir = inDir;
		}
	}

	/// <summary>
	/// A row's position in this list is its line index, so inserting or removing a row shifts every
	/// later index. Identical rows, such as the repeated Rect(0,0,90,600) / (45,180) / 50 / L
	/// entry, still take separate indices. Rect arguments are x, y, width, height, so the first
	/// frame spans x 727.5 to 1140. Many frames that are 90-wide strips at x 0 carry eDir.L, and
	/// 90-tall strips at y 0 carry eDir.D, but the last row, a 36-wide strip at x 0, carries U.
	/// Readonly only blocks reassigning the array reference; nothing in this class writes to its
	/// slots.
	/// </summary>
	private static readonly LineDstData[] cData = {
		new LineDstData(new Rect(727.5f, 630f, 412.5f, 105f), new Vector2(945f, 622.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1222.5f, 622.5f, 135f, 105f), new Vector2(1290f, 630f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1972.5f, 0f, 90f, 600f), new Vector2(2017.5f, 435f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0, 0, 90f, 630f), new Vector2(45f, 442.5f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(345f, 387f, 285f, 63f), new Vector2(465f, 405f), 50, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1455f, 330f, 199.5f, 105f), new Vector2(1533f, 360f), 50, FieldMapJump.eDir.U),
		new LineDstData(new Rect(0f, 0f, 600f, 90f), new Vector2(300f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(600f, 0f, 454.5f, 90f), new Vector2(825f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(1054.5f, 0f, 600f, 90f), new Vector2(1350f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(817.5f, 352.5f, 427.5f, 97.5f), new Vector2(1050f, 375f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(300f, 1072.5f, 495f, 185f), new Vector2(517.5f, 1087.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(90f, 0f, 795f, 90f), new Vector2(465f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(345f, 390f, 90f, 30f), new Vector2(397.5f, 390f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1050f, 0f, 90f, 315f), new Vector2(1095f, 180f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(67.5f, 225f, 127.5f, 52.5f), new Vector2(165f, 255f), 16, FieldMapJump.eDir.UL),
		new LineDstData(new Rect(1446f, 0f, 90f, 435f), new Vector2(1483.5f, 307.5f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0f, 0f, 90f, 435f), new Vector2(52.5f, 307.5f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(615f, 390f, 210f, 60f), new Vector2(712.5f, 390f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(210f, 247.5f, 105f, 127.5f), new Vector2(262.5f, 270f), 50, FieldMapJump.eDir.U),
		new LineDstData(new Rect(442.5f, 225f, 112.5f, 60f), new Vector2(525f, 277.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1560f, 202.5f, 165f, 397.5f), new Vector2(1620f, 202.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1899f, 0f, 90f, 180f), new Vector2(1944f, 127.5f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0f, 0f, 90f, 225f), new Vector2(45f, 150f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(2850f, 642f, 204f, 40.5f), new Vector2(2917.5f, 652.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1965f, 375f, 172.5f, 75f), new Vector2(2055f, 412.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(0f, 0f, 90f, 600f), new Vector2(45f, 340.5f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(1200f, 450f, 397.5f, 75f), new Vector2(1335f, 457.5f), 20, FieldMapJump.eDir.U),
		new LineDstData(new Rect(2047.5f, 0f, 90f, 600f), new Vector2(2092.5f, 210f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(300f, 0f, 855f, 90f), new Vector2(750f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(1290f, 0f, 240f, 90f), new Vector2(1350f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(0f, 765f, 90f, 165f), new Vector2(45f, 870f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(870f, 907.5f, 180f, 52.5f), new Vector2(945f, 960f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1327.5f, 0f, 90f, 390f), new Vector2(1372.5f, 184.5f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(360f, 697.5f, 75f, 262.5f), new Vector2(412.5f, 750f), 16, FieldMapJump.eDir.L),
		new LineDstData(new Rect(750f, 412.5f, 127.5f, 67.5f), new Vector2(825f, 499.5f), 16, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0f, 0f, 90f, 450f), new Vector2(45f, 255f), 90, FieldMapJump.eDir.L),
		new LineDstData(new Rect(1110f, 0f, 90f, 450f), new Vector2(1155f, 255f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(90f, 390f, 285f, 45f), new Vector2(225f, 405f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(720f, 390f, 255f, 45f), new Vector2(855f, 405f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1597.5f, 285f, 277.5f, 52.5f), new Vector2(1732.5f, 277.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(675f, 300f, 375f, 152.5f), new Vector2(900f, 307.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1230f, 247.5f, 135f, 277.5f), new Vector2(1290f, 247.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(0f, 0f, 90f, 600f), new Vector2(45f, 120f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(105f, 862.5f, 370f, 167.5f), new Vector2(337.5f, 870f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1125f, 487.5f, 150f, 112.5f), new Vector2(1177.5f, 517.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(697.5f, 690f, 90f, 105f), new Vector2(750f, 735f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1428f, 0f, 90f, 378f), new Vector2(1477.5f, 345f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0f, 0f, 90f, 330f), new Vector2(45f, 270f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(1669.5f, 0f, 90f, 150f), new Vector2(1714.5f, 97.5f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0f, 0f, 90f, 240f), new Vector2(45f, 172.5f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(2040f, 0f, 90f, 240f), new Vector2(2085f, 180f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0f, 0f, 90f, 450f), new Vector2(45f, 262.5f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(720f, 375f, 120f, 60f), new Vector2(787.5f, 390f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1872f, 367.5f, 130.5f, 52.5f), new Vector2(1935f, 375f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(0f, 1455f, 285f, 45f), new Vector2(210f, 1455f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1725, 442.5f, 177f, 97.5f), new Vector2(1830f, 450f), 115, FieldMapJump.eDir.UR),
		new LineDstData(new Rect(82.5f, 0f, 90f, 210f), new Vector2(127.5f, 120f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(1210.5f, 0f, 150f, 210f), new Vector2(1255.5f, 120f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(3339f, 0f, 90f, 180f), new Vector2(3384f, 90f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(45f, 360f, 315f, 45f), new Vector2(282f, 390f), 50, FieldMapJump.eDir.U),
		new LineDstData(new Rect(0f, 0f, 90f, 600f), new Vector2(45f, 322.5f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(682.5f, 315f, 195f, 45f), new Vector2(817.5f, 337.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1567.5f, 255f, 150f, 90f), new Vector2(1635f, 262.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(2625f, 172.5f, 180f, 67.5f), new Vector2(2700f, 187.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(360f, 1500f, 225f, 90f), new Vector2(510f, 1507.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(0f, 0f, 1440f, 90f), new Vector2(1020f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(1050f, 1042.5f, 37.5f, 82.5f), new Vector2(1050f, 1072.5f), 16, FieldMapJump.eDir.R),
		new LineDstData(new Rect(172.5f, 1365f, 105f, 52.5f), new Vector2(247.5f, 1395f), 16, FieldMapJump.eDir.L),
		new LineDstData(new Rect(0f, 315f, 202.5f, 360f), new Vector2(202.5f, 600f), 16, FieldMapJump.eDir.L),
		new LineDstData(new Rect(0f, 0f, 945f, 90f), new Vector2(750f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(945f, 0f, 555f, 90f), new Vector2(1350f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(1500f, 0f, 660f, 90f), new Vector2(1950f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(1470f, 577.5f, 300f, 75f), new Vector2(1620f, 592.5f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(405f, 0f, 330f, 90f), new Vector2(555f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(382.5f, 210f, 195f, 390f), new Vector2(477f, 210f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(892.5f, 210f, 322.5f, 240f), new Vector2(1047f, 210f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(1522.5f, 210f, 187.5f, 390f), new Vector2(1612.5f, 210f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(2010f, 0f, 90f, 750f), new Vector2(2040f, 135f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0f, 0f, 90f, 600f), new Vector2(45f, 180f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(2947.5f, 0f, 90f, 600f), new Vector2(2992.5f, 180f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0f, 0f, 90f, 600f), new Vector2(45f, 180f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(1575f, 405f, 165f, 135f), new Vector2(1650f, 405f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(0f, 0f, 90f, 600f), new Vector2(45f, 180f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(2947.5f, 0f, 90f, 600f), new Vector2(2992.5f, 180f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0f, 0f, 930f, 90f), new Vector2(465f, 45f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(360f, 660f, 217.5f, 30f), new Vector2(465f, 660f), 16, FieldMapJump.eDir.U),
		new LineDstData(new Rect(0f, 0f, 90f, 600f), new Vector2(45f, 180f), 50, FieldMapJump.eDir.L),
		new LineDstData(new Rect(2974.5f, 0f, 90f, 600f), new Vector2(3019.5f, 180f), 50, FieldMapJump.eDir.R),
		new LineDstData(new Rect(0f, 0f, 930f, 90f), new Vector2(465f, 52.5f), 50, FieldMapJump.eDir.D),
		new LineDstData(new Rect(0f, 0f, 36f, 600f), new Vector2(0f, 300f), 16, FieldMapJump.eDir.U),
	};
	//	フレーム
	public static Rect GetFrame(int inLineIdx)
	{
		// There is no range check. A negative index, or one at or past the array length, throws
		// IndexOutOfRangeException, and the other three getters behave the same way. Rect is a
		// struct, so the caller receives a copy and cannot alter the table through it.
		return( cData[inLineIdx].frame );
	}

	//	所定位置
	public static Vector2 GetArrowPos(int inLineIdx)
	{
		// Vector2 is a struct, so changing the returned value leaves the stored arrow position
		// untouched.
		return( cData[inLineIdx].arrowPos );
	}

	//	移動オフセット
	public static int GetOffset(int inLineIdx)
	{
		// The table uses offsets of 16, 20, 50, 90 and 115. Rows with a 90-wide edge strip mostly
		// use 50, and the two at 90 and 115 are single rows.
		return( cData[inLineIdx].offset );
	}

	//	移動方向
	public static FieldMapJump.eDir GetDir(int inLineIdx)
	{
		// Directions in the table include U, D, L, R, UL and UR. The same index gives the
		// direction that belongs with the frame and arrow returned by the other getters.
		return( cData[inLineIdx].dir );
	}

}
