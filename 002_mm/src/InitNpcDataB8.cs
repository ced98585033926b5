/// <summary>
/// Holds fixed tables of FieldHuman.HUMAN_DATA entries and picks one of them for the current field
/// map and chapter flag state. chapterB8_InitNpc reads FldMap from Global.GetFieldParam() and tests
/// flags through ChapterStub.isFlagON and isFlagOFF. It returns the first table whose conditions
/// hold and writes that table's length into ioSize. Tables with an _a suffix are mostly gated on
/// flag 3 being off. Most _b tables need flag 4 on, flag 52 off and one map-specific flag off. When
/// no branch matches, the method returns null with ioSize set to 0.
/// </summary>
public class InitNpcDataB8
{
	/// <summary>
	/// Two entries; the second is identical to the sole entry of B8_human_ce001_b, so map 0 keeps
	/// that entry in both states and adds the first one only while flags 3 and 56 are both off.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ce001_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 1615f, 295f, 202, 1, 836, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 1155f, 330f, 175, 1, 33, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ce001_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 1155f, 330f, 175, 1, 33, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ce002_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 640f, 220f, 170, 1, 851, -2, -2, false)
	};

	/// <summary>
	/// Has the same two float values as B8_human_ce002_a and differs from it only in the fifth and
	/// seventh arguments.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ce002_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 640f, 220f, 171, 1, 1011, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ce003_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 710f, 475f, 204, 1, 839, -2, -2, false)
	};

	/// <summary>
	/// The two entries carry first arguments 256 and 512, each a single set bit. The first entry
	/// shares its float pair with B8_human_ce003_a, while the second has a different second float.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ce003_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(256u, 0u, 710f, 475f, 195, 1, 1015, -2, -2, false),
		new FieldHuman.HUMAN_DATA(512u, 0u, 710f, 240f, 180, 1, 1022, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ce004_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 710f, 305f, 164, 1, 1013, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no001_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 955f, 360f, 163, 1, 842, -2, -2, false)
	};

	/// <summary>
	/// The first argument here is 4, whereas B8_human_no002_b uses 0. The two tables also differ in
	/// the seventh argument.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no002_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(4u, 0u, 390f, 95f, 165, 1, 865, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no002_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 390f, 95f, 165, 1, 1018, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no003_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 2280f, 330f, 171, 1, 854, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no004_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 620f, 485f, 172, 1, 860, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no004_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 620f, 485f, 170, 1, 1020, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no005_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 975f, 325f, 168, 1, 1017, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no005_c = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 765f, 475f, 179, 1, 799, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no005_d = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 555f, 180f, 181, 1, 1031, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no006_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 600f, 770f, 203, 1, 863, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no006_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 600f, 770f, 194, 1, 1019, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no008_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 960f, 100f, 164, 1, 845, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no009_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 1760f, 40f, 168, 1, 857, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no010_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 580f, 760f, 194, 1, 866, -2, -2, false)
	};

	/// <summary>
	/// Unlike B8_human_no010_a, this entry sets both of its first two arguments to 32.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_no010_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(32u, 32u, 580f, 760f, 173, 1, 1016, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea001_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(32u, 0u, 845f, 210f, 193, 1, 761, -2, -2, false)
	};

	/// <summary>
	/// Five entries that all carry 768 as the seventh argument. Tables ea001_d through ea001_i
	/// reuse these five entries unchanged except for the seventh argument. It is 0 on every entry
	/// but one, and that one gets a value from 1025 to 1030.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea001_c = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 570f, 250f, 175, 1, 768, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 640f, 240f, 193, 1, 768, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 710f, 230f, 199, 1, 768, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 780f, 220f, 200, 1, 768, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 850f, 210f, 197, 1, 768, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea001_d = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 570f, 250f, 175, 1, 1025, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 640f, 240f, 193, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 710f, 230f, 199, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 780f, 220f, 200, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 850f, 210f, 197, 1, 0, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea001_e = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 570f, 250f, 175, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 640f, 240f, 193, 1, 1026, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 710f, 230f, 199, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 780f, 220f, 200, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 850f, 210f, 197, 1, 0, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea001_f = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 570f, 250f, 175, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 640f, 240f, 193, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 710f, 230f, 199, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 780f, 220f, 200, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 850f, 210f, 197, 1, 1027, -2, -2, false)
	};

	/// <summary>
	/// Uses 1027, the same value as B8_human_ea001_f, but places it on the third entry instead of
	/// the fifth.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea001_f2 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 570f, 250f, 175, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 640f, 240f, 193, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 710f, 230f, 199, 1, 1027, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 780f, 220f, 200, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 850f, 210f, 197, 1, 0, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea001_g = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 570f, 250f, 175, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 640f, 240f, 193, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 710f, 230f, 199, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 780f, 220f, 200, 1, 1028, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 850f, 210f, 197, 1, 0, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea001_h = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 570f, 250f, 175, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 640f, 240f, 193, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 710f, 230f, 199, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 780f, 220f, 200, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 850f, 210f, 197, 1, 1029, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea001_i = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 570f, 250f, 175, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 640f, 240f, 193, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 710f, 230f, 199, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 780f, 220f, 200, 1, 0, -2, -2, false),
		new FieldHuman.HUMAN_DATA(0u, 0u, 850f, 210f, 197, 1, 1030, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea002_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 610f, 160f, 196, 1, 864, -2, -2, false)
	};

	/// <summary>
	/// Differs from B8_human_ea002_a in its first two arguments (160 and 32) and in its first
	/// float.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ea002_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(160u, 32u, 435f, 160f, 197, 1, 1024, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_so001_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 680f, 1320f, 167, 1, 1014, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_we001_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 1100f, 300f, 167, 1, 848, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_we003_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 865f, 1175f, 172, 1, 1012, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_we004_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 730f, 565f, 163, 1, 1010, -2, -2, false)
	};

	/// <summary>
	/// This exact entry is also the second element of B8_human_we005_b, so map 23 shows it in both
	/// states. Its fifth argument of -1 is the only negative fifth argument in this class.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_we005_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(3u, 1u, 888f, 805f, -1, 1, 829, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_we005_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 875f, 605f, 183, 1, 1021, -2, -2, false),
		new FieldHuman.HUMAN_DATA(3u, 1u, 888f, 805f, -1, 1, 829, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ex001_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 1915f, 260f, 182, 1, 1023, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ex004_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(0u, 0u, 265f, 705f, 182, 1, 1023, -2, -2, false)
	};

	/// <summary>
	/// Identical to B8_human_ex006_b except for the seventh argument, 823 here against 827 there.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ex006_a = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(1u, 1u, 470f, 590f, 203, 1, 823, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_ex006_b = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(1u, 1u, 470f, 590f, 203, 1, 827, -2, -2, false)
	};

	/// <summary>
	/// Tables mk001 to mk013 differ only in two arguments. The first argument doubles from table to
	/// table, from 1024 (2^10) up to 4194304 (2^22). The seventh argument rises by 3 each time,
	/// from 1974 to 2010. Their sixth argument is 2, where every other table in this class uses 1.
	/// </summary>
	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk001 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(1024u, 0u, 190f, 170f, 174, 2, 1974, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk002 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(2048u, 0u, 190f, 170f, 174, 2, 1977, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk003 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(4096u, 0u, 190f, 170f, 174, 2, 1980, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk004 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(8192u, 0u, 190f, 170f, 174, 2, 1983, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk005 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(16384u, 0u, 190f, 170f, 174, 2, 1986, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk006 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(32768u, 0u, 190f, 170f, 174, 2, 1989, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk007 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(65536u, 0u, 190f, 170f, 174, 2, 1992, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk008 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(131072u, 0u, 190f, 170f, 174, 2, 1995, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk009 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(262144u, 0u, 190f, 170f, 174, 2, 1998, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk010 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(524288u, 0u, 190f, 170f, 174, 2, 2001, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk011 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(1048576u, 0u, 190f, 170f, 174, 2, 2004, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk012 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(2097152u, 0u, 190f, 170f, 174, 2, 2007, -2, -2, false)
	};

	public static readonly FieldHuman.HUMAN_DATA[] B8_human_mk013 = new FieldHuman.HUMAN_DATA[]
	{
		new FieldHuman.HUMAN_DATA(4194304u, 0u, 190f, 170f, 174, 2, 2010, -2, -2, false)
	};

	/// <summary>
	/// ioSize is only written and never read, so its incoming value does not matter. After the call
	/// it equals the returned array's Length, or 0 when the result is null. The returned array is
	/// the shared static instance, and readonly guards only the field reference. Writing into its
	/// elements therefore changes what every later call returns.
	/// </summary>
	public static FieldHuman.HUMAN_DATA[] chapterB8_InitNpc(ref int ioSize)
	{
		// Map 0 returns ce001_a while flags 3 and 56 are both off, and otherwise ce001_b while
		// flag 32 is off. With flag 32 on and either flag 3 or 56 on, control falls through the
		// later map checks. None of them match 0, so the call ends at the null return.
		if (Global.GetFieldParam().FldMap == 0)
		{
			if (ChapterStub.isFlagOFF(3) && ChapterStub.isFlagOFF(56))
			{
				ioSize = InitNpcDataB8.B8_human_ce001_a.Length;
				return InitNpcDataB8.B8_human_ce001_a;
			}
			if (ChapterStub.isFlagOFF(32))
			{
				ioSize = InitNpcDataB8.B8_human_ce001_b.Length;
				return InitNpcDataB8.B8_human_ce001_b;
			}
		}
		if (Global.GetFieldParam().FldMap == 1)
		{
			// The _a test runs first, so while flags 3 and 61 are off the _b table is never
			// reached, even if its own flags also hold.
			if (ChapterStub.isFlagOFF(3) && ChapterStub.isFlagOFF(61))
			{
				ioSize = InitNpcDataB8.B8_human_ce002_a.Length;
				return InitNpcDataB8.B8_human_ce002_a;
			}
			if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(67))
			{
				ioSize = InitNpcDataB8.B8_human_ce002_b.Length;
				return InitNpcDataB8.B8_human_ce002_b;
			}
		}
		if (Global.GetFieldParam().FldMap == 2)
		{
			if (ChapterStub.isFlagOFF(3) && ChapterStub.isFlagOFF(57))
			{
				ioSize = InitNpcDataB8.B8_human_ce003_a.Length;
				return InitNpcDataB8.B8_human_ce003_a;
			}
			// Unlike the neighbouring _b branches, this one has no map-specific flag; only flags 4
			// and 52 decide.
			if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52))
			{
				ioSize = InitNpcDataB8.B8_human_ce003_b.Length;
				return InitNpcDataB8.B8_human_ce003_b;
			}
		}
		// Maps with a single table fold the map test and the flag tests into one expression. If
		// any part fails, evaluation simply moves on to the next map check.
		if (Global.GetFieldParam().FldMap == 3 && ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(69))
		{
			ioSize = InitNpcDataB8.B8_human_ce004_b.Length;
			return InitNpcDataB8.B8_human_ce004_b;
		}
		if (Global.GetFieldParam().FldMap == 4 && ChapterStub.isFlagOFF(3) && ChapterStub.isFlagOFF(58))
		{
			ioSize = InitNpcDataB8.B8_human_no001_a.Length;
			return InitNpcDataB8.B8_human_no001_a;
		}
		if (Global.GetFieldParam().FldMap == 5)
		{
			// Map 5's _a branch needs only flag 3 off, with no second flag, so no002_a appears
			// whenever flag 3 is off, whatever the other flags are.
			if (ChapterStub.isFlagOFF(3))
			{
				ioSize = InitNpcDataB8.B8_human_no002_a.Length;
				return InitNpcDataB8.B8_human_no002_a;
			}
			if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(73))
			{
				ioSize = InitNpcDataB8.B8_human_no002_b.Length;
				return InitNpcDataB8.B8_human_no002_b;
			}
		}
		if (Global.GetFieldParam().FldMap == 6 && ChapterStub.isFlagOFF(3) && ChapterStub.isFlagOFF(62))
		{
			ioSize = InitNpcDataB8.B8_human_no003_a.Length;
			return InitNpcDataB8.B8_human_no003_a;
		}
		if (Global.GetFieldParam().FldMap == 7)
		{
			if (ChapterStub.isFlagOFF(3) && ChapterStub.isFlagOFF(64))
			{
				ioSize = InitNpcDataB8.B8_human_no004_a.Length;
				return InitNpcDataB8.B8_human_no004_a;
			}
			if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(75))
			{
				ioSize = InitNpcDataB8.B8_human_no004_b.Length;
				return InitNpcDataB8.B8_human_no004_b;
			}
		}
		if (Global.GetFieldParam().FldMap == 8)
		{
			// Map 8 has three sets. no005_b needs flag 4 on with 52 and 72 off, no005_c needs 53
			// on and 45 off, and no005_d needs 45 on and 47 off. Check order settles overlaps. For
			// example, flags 4 and 53 on with 52, 72 and 45 off return no005_b, not no005_c.
			if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(72))
			{
				ioSize = InitNpcDataB8.B8_human_no005_b.Length;
				return InitNpcDataB8.B8_human_no005_b;
			}
			if (ChapterStub.isFlagON(53) && ChapterStub.isFlagOFF(45))
			{
				ioSize = InitNpcDataB8.B8_human_no005_c.Length;
				return InitNpcDataB8.B8_human_no005_c;
			}
			if (ChapterStub.isFlagON(45) && ChapterStub.isFlagOFF(47))
			{
				ioSize = InitNpcDataB8.B8_human_no005_d.Length;
				return InitNpcDataB8.B8_human_no005_d;
			}
		}
		if (Global.GetFieldParam().FldMap == 9)
		{
			if (ChapterStub.isFlagOFF(3) && ChapterStub.isFlagOFF(65))
			{
				ioSize = InitNpcDataB8.B8_human_no006_a.Length;
				return InitNpcDataB8.B8_human_no006_a;
			}
			if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(74))
			{
				ioSize = InitNpcDataB8.B8_human_no006_b.Length;
				return InitNpcDataB8.B8_human_no006_b;
			}
		}
		if (Global.GetFieldParam().FldMap == 11 && ChapterStub.isFlagOFF(3) && ChapterStub.isFlagOFF(59))
		{
			ioSize = InitNpcDataB8.B8_human_no008_a.Length;
			return InitNpcDataB8.B8_human_no008_a;
		}
		if (Global.GetFieldParam().FldMap == 12 && ChapterStub.isFlagOFF(3) && ChapterStub.isFlagOFF(63))
		{
			ioSize = InitNpcDataB8.B8_human_no009_a.Length;
			return InitNpcDataB8.B8_human_no009_a;
		}
		// Flag 7 must be off for either map-13 table. With flag 7 on, map 13 falls through to the
		// null result.
		if (Global.GetFieldParam().FldMap == 13 && ChapterStub.isFlagOFF(7))
		{
			if (ChapterStub.isFlagOFF(3))
			{
				ioSize = InitNpcDataB8.B8_human_no010_a.Length;
				return InitNpcDataB8.B8_human_no010_a;
			}
			if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(71))
			{
				ioSize = InitNpcDataB8.B8_human_no010_b.Length;
				return InitNpcDataB8.B8_human_no010_b;
			}
		}
		// Map 14 walks a chain of flags 32, 33, 34, 35, 41, 36, 37, 38, 52. Each branch wants one
		// flag on and the next one off, so the table advances from ea001_c to ea001_i as the flags
		// turn on in that order. Example: flags 32, 33 and 34 on with 35 off fail the c and d
		// tests and return ea001_e. The ea001_b branch covers the state before flag 32 and needs
		// flag 4 on.
		if (Global.GetFieldParam().FldMap == 14)
		{
			if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(32))
			{
				ioSize = InitNpcDataB8.B8_human_ea001_b.Length;
				return InitNpcDataB8.B8_human_ea001_b;
			}
			if (ChapterStub.isFlagON(32) && ChapterStub.isFlagOFF(33))
			{
				ioSize = InitNpcDataB8.B8_human_ea001_c.Length;
				return InitNpcDataB8.B8_human_ea001_c;
			}
			if (ChapterStub.isFlagON(33) && ChapterStub.isFlagOFF(34))
			{
				ioSize = InitNpcDataB8.B8_human_ea001_d.Length;
				return InitNpcDataB8.B8_human_ea001_d;
			}
			if (ChapterStub.isFlagON(34) && ChapterStub.isFlagOFF(35))
			{
				ioSize = InitNpcDataB8.B8_human_ea001_e.Length;
				return InitNpcDataB8.B8_human_ea001_e;
			}
			if (ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(41))
			{
				ioSize = InitNpcDataB8.B8_human_ea001_f.Length;
				return InitNpcDataB8.B8_human_ea001_f;
			}
			if (ChapterStub.isFlagON(41) && ChapterStub.isFlagOFF(36))
			{
				ioSize = InitNpcDataB8.B8_human_ea001_f2.Length;
				return InitNpcDataB8.B8_human_ea001_f2;
			}
			if (ChapterStub.isFlagON(36) && ChapterStub.isFlagOFF(37))
			{
				ioSize = InitNpcDataB8.B8_human_ea001_g.Length;
				return InitNpcDataB8.B8_human_ea001_g;
			}
			if (ChapterStub.isFlagON(37) && ChapterStub.isFlagOFF(38))
			{
				ioSize = InitNpcDataB8.B8_human_ea001_h.Length;
				return InitNpcDataB8.B8_human_ea001_h;
			}
			if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(52))
			{
				ioSize = InitNpcDataB8.B8_human_ea001_i.Length;
				return InitNpcDataB8.B8_human_ea001_i;
			}
		}
		// Map 15 returns ea002_a while flag 3 is off, and otherwise ea002_b once flag 4 is on.
		// This _b branch has no flag 52 test.
		if (Global.GetFieldParam().FldMap == 15)
		{
			if (ChapterStub.isFlagOFF(3))
			{
				ioSize = InitNpcDataB8.B8_human_ea002_a.Length;
				return InitNpcDataB8.B8_human_ea002_a;
			}
			if (ChapterStub.isFlagON(4))
			{
				ioSize = InitNpcDataB8.B8_human_ea002_b.Length;
				return InitNpcDataB8.B8_human_ea002_b;
			}
		}
		if (Global.GetFieldParam().FldMap == 17 && ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(70))
		{
			ioSize = InitNpcDataB8.B8_human_so001_b.Length;
			return InitNpcDataB8.B8_human_so001_b;
		}
		if (Global.GetFieldParam().FldMap == 19 && ChapterStub.isFlagOFF(3) && ChapterStub.isFlagOFF(60))
		{
			ioSize = InitNpcDataB8.B8_human_we001_a.Length;
			return InitNpcDataB8.B8_human_we001_a;
		}
		if (Global.GetFieldParam().FldMap == 21 && ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(68))
		{
			ioSize = InitNpcDataB8.B8_human_we003_b.Length;
			return InitNpcDataB8.B8_human_we003_b;
		}
		if (Global.GetFieldParam().FldMap == 22 && ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(66))
		{
			ioSize = InitNpcDataB8.B8_human_we004_b.Length;
			return InitNpcDataB8.B8_human_we004_b;
		}
		// Unlike the flag-gated maps above, map 23 always yields a table. It returns we005_b when
		// flag 4 is on and flags 52 and 76 are off, and we005_a in every other case, because that
		// return sits outside any flag test.
		if (Global.GetFieldParam().FldMap == 23)
		{
			if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(76))
			{
				ioSize = InitNpcDataB8.B8_human_we005_b.Length;
				return InitNpcDataB8.B8_human_we005_b;
			}
			ioSize = InitNpcDataB8.B8_human_we005_a.Length;
			return InitNpcDataB8.B8_human_we005_a;
		}
		else
		{
			// Reached for every map other than 23, including maps whose earlier branches did not
			// match. Each test below compares against a different map number, so such maps end at
			// the null return.
			if (Global.GetFieldParam().FldMap == 41 && ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(52) && ChapterStub.isFlagOFF(77))
			{
				ioSize = InitNpcDataB8.B8_human_ex004_b.Length;
				return InitNpcDataB8.B8_human_ex004_b;
			}
			// Map 43 splits on flag 109 alone: off gives ex006_a and on gives ex006_b. Both
			// require flag 4 on and flag 47 off.
			if (Global.GetFieldParam().FldMap == 43)
			{
				if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(47) && ChapterStub.isFlagOFF(109))
				{
					ioSize = InitNpcDataB8.B8_human_ex006_a.Length;
					return InitNpcDataB8.B8_human_ex006_a;
				}
				if (ChapterStub.isFlagON(4) && ChapterStub.isFlagOFF(47) && ChapterStub.isFlagON(109))
				{
					ioSize = InitNpcDataB8.B8_human_ex006_b.Length;
					return InitNpcDataB8.B8_human_ex006_b;
				}
			}
			// Maps 24 to 36 map one-to-one onto mk001 to mk013 with no flag test, so these tables
			// are returned in any flag state.
			if (Global.GetFieldParam().FldMap == 24)
			{
				ioSize = InitNpcDataB8.B8_human_mk001.Length;
				return InitNpcDataB8.B8_human_mk001;
			}
			if (Global.GetFieldParam().FldMap == 25)
			{
				ioSize = InitNpcDataB8.B8_human_mk002.Length;
				return InitNpcDataB8.B8_human_mk002;
			}
			if (Global.GetFieldParam().FldMap == 26)
			{
				ioSize = InitNpcDataB8.B8_human_mk003.Length;
				return InitNpcDataB8.B8_human_mk003;
			}
			if (Global.GetFieldParam().FldMap == 27)
			{
				ioSize = InitNpcDataB8.B8_human_mk004.Length;
				return InitNpcDataB8.B8_human_mk004;
			}
			if (Global.GetFieldParam().FldMap == 28)
			{
				ioSize = InitNpcDataB8.B8_human_mk005.Length;
				return InitNpcDataB8.B8_human_mk005;
			}
			if (Global.GetFieldParam().FldMap == 29)
			{
				ioSize = InitNpcDataB8.B8_human_mk006.Length;
				return InitNpcDataB8.B8_human_mk006;
			}
			if (Global.GetFieldParam().FldMap == 30)
			{
				ioSize = InitNpcDataB8.B8_human_mk007.Length;
				return InitNpcDataB8.B8_human_mk007;
			}
			if (Global.GetFieldParam().FldMap == 31)
			{
				ioSize = InitNpcDataB8.B8_human_mk008.Length;
				return InitNpcDataB8.B8_human_mk008;
			}
			if (Global.GetFieldParam().FldMap == 32)
			{
				ioSize = InitNpcDataB8.B8_human_mk009.Length;
				return InitNpcDataB8.B8_human_mk009;
			}
			if (Global.GetFieldParam().FldMap == 33)
			{
				ioSize = InitNpcDataB8.B8_human_mk010.Length;
				return InitNpcDataB8.B8_human_mk010;
			}
			if (Global.GetFieldParam().FldMap == 34)
			{
				ioSize = InitNpcDataB8.B8_human_mk011.Length;
				return InitNpcDataB8.B8_human_mk011;
			}
			if (Global.GetFieldParam().FldMap == 35)
			{
				ioSize = InitNpcDataB8.B8_human_mk012.Length;
				return InitNpcDataB8.B8_human_mk012;
			}
			if (Global.GetFieldParam().FldMap == 36)
			{
				ioSize = InitNpcDataB8.B8_human_mk013.Length;
				return InitNpcDataB8.B8_human_mk013;
			}
			// This is the fallback for any map or flag state not matched above. A caller that
			// indexes the result has to test for null first.
			ioSize = 0;
			return null;
		}
	}
}
