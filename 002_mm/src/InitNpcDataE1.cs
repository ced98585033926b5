/// <summary>
/// Returns one of two fixed HUMAN_DATA tables by FldMap alone, with no flag tests: E1_human_ce001
/// for map 0 and E1_human_ce004 for map 3.
/// </summary>
public class InitNpcDataE1
{
	public InitNpcDataE1()
	{
	}
	public static readonly FieldHuman.HUMAN_DATA[] E1_human_ce001 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(8u, 0u, 955f, 475f, 174, 1, 0, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] E1_human_ce004 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(4u, 0u, 705f, 280f, 203, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(3u, 1u, 830f, 405f, -1, 1, 55, -2, -2, false)
	};

	public static FieldHuman.HUMAN_DATA[] chapterE1_InitNpc(ref int ioSize)
	{
		if (Global.GetFieldParam().FldMap == 0)
		{
			ioSize = InitNpcDataE1.E1_human_ce001.Length;
			return InitNpcDataE1.E1_human_ce001;
		}
		if (Global.GetFieldParam().FldMap == 3)
		{
			ioSize = InitNpcDataE1.E1_human_ce004.Length;
			return InitNpcDataE1.E1_human_ce004;
		}
		// Every other map gets null with ioSize 0, the same empty result the B8 selector gives.
		ioSize = 0;
		return null;
	}
}
