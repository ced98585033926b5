/// <summary>
/// Chooses chapter R4's NPC setup table from the current field map, using the same contract as the
/// other chapter classes: return a shared static array and write its length to ioSize, or return
/// null and 0. Every map is decided by FldMap alone except map 5. Map 5 has three alternative
/// tables, chosen by the states of flags 12 and 13. The tables are static readonly arrays of
/// literal FieldHuman.HUMAN_DATA values.
/// </summary>
public class InitNpcDataR4
{
    /// <summary>
    /// The second entry's 1925,345 equals WallNpcPos.Ce001toNo008. The single positions in ce003,
    /// ce004 and no001 below equal Ce003toNo001, Ce004toSo001 and No001toNo002.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R4_human_ce001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(6144u, 2048u, 1595f, 290f, 175, 1, 377, -2, -2, false),
        new FieldHuman.HUMAN_DATA(2048u, 0u, 1925f, 345f, 174, 1, 1911, -2, -2, false),
        new FieldHuman.HUMAN_DATA(131104u, 32u, 1690f, 290f, 165, 1, 416, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R4_human_ce003 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(4u, 0u, 580f, 1040f, 174, 1, 1902, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R4_human_ce004 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(16u, 0u, 445f, 300f, 175, 2, 1908, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R4_human_no001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(8u, 0u, 135f, 135f, 174, 2, 1905, -2, -2, false)
    };

    /// <summary>
    /// The three no002 variants reuse the same base positions, 320,125, 235,125 and 273,165, and
    /// each ends with the same two entries at 805,160. They differ in the first two values and in
    /// the seventh values of the other entries.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R4_human_no002_a = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(512u, 0u, 320f, 125f, 173, 1, 365, -2, -2, false),
        new FieldHuman.HUMAN_DATA(512u, 0u, 235f, 125f, 175, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(512u, 0u, 273f, 165f, 174, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(1024u, 0u, 320f, 125f, 173, 1, 368, -2, -2, false),
        new FieldHuman.HUMAN_DATA(1024u, 0u, 235f, 125f, 175, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(1024u, 0u, 273f, 165f, 174, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(1024u, 1024u, 320f, 125f, 173, 1, 371, -2, -2, false),
        new FieldHuman.HUMAN_DATA(65536u, 0u, 805f, 160f, 205, 1, 415, -2, -2, false),
        new FieldHuman.HUMAN_DATA(65536u, 65536u, 805f, 160f, 205, 1, 0, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R4_human_no002_b = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(0u, 0u, 320f, 125f, 173, 1, 393, -2, -2, false),
        new FieldHuman.HUMAN_DATA(4096u, 4096u, 235f, 125f, 175, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(8192u, 8192u, 273f, 165f, 174, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(65536u, 0u, 805f, 160f, 205, 1, 415, -2, -2, false),
        new FieldHuman.HUMAN_DATA(65536u, 65536u, 805f, 160f, 205, 1, 0, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R4_human_no002_c = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(32768u, 0u, 320f, 125f, 173, 1, 394, -2, -2, false),
        new FieldHuman.HUMAN_DATA(36864u, 4096u, 235f, 125f, 175, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(40960u, 8192u, 273f, 165f, 174, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32768u, 32768u, 320f, 125f, 173, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32768u, 32768u, 235f, 125f, 175, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32768u, 32768u, 273f, 165f, 174, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(65536u, 0u, 805f, 160f, 205, 1, 415, -2, -2, false),
        new FieldHuman.HUMAN_DATA(65536u, 65536u, 805f, 160f, 205, 1, 0, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R4_human_no003 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(10240u, 2048u, 2645f, 435f, 174, 1, 383, -2, -2, false)
    };

    /// <summary>
    /// Both entries sit at 1095,350 with -1 as the fifth argument, and differ in their first two
    /// values and seventh value.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R4_human_no005 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(18432u, 2048u, 1095f, 350f, -1, 1, 388, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16384u, 16384u, 1095f, 350f, -1, 1, 389, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R4_human_no006 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(64u, 0u, 590f, 645f, 196, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(192u, 64u, 600f, 770f, 203, 1, 422, -2, -2, false),
        new FieldHuman.HUMAN_DATA(384u, 128u, 600f, 770f, 203, 1, 0, 166, 167, false)
    };

    /// <summary>
    /// Returns the R4 table for FldMap and sets ioSize to its Length. Maps 0, 2, 3, 4, 6, 8 and 9
    /// each map straight to one table. Map 5 always returns one of its three variants and never
    /// falls through to null.
    /// </summary>
    public static FieldHuman.HUMAN_DATA[] chapterR4_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 0)
        {
            ioSize = R4_human_ce001.Length;
            return R4_human_ce001;
        }
        if (Global.GetFieldParam().FldMap == 2)
        {
            ioSize = R4_human_ce003.Length;
            return R4_human_ce003;
        }
        if (Global.GetFieldParam().FldMap == 3)
        {
            ioSize = R4_human_ce004.Length;
            return R4_human_ce004;
        }
        if (Global.GetFieldParam().FldMap == 4)
        {
            ioSize = R4_human_no001.Length;
            return R4_human_no001;
        }
        if (Global.GetFieldParam().FldMap == 5)
        {
            // The both-flags test must come before the either-flag test. Otherwise the || branch
            // would also catch the case where both are on. Example: flags 12 and 13 both on gives
            // no002_c with ioSize 8; only one on gives no002_b with 5; neither on gives no002_a
            // with 9.
            if (ChapterStub.isFlagON(12) && ChapterStub.isFlagON(13))
            {
                ioSize = R4_human_no002_c.Length;
                return R4_human_no002_c;
            }
            if (ChapterStub.isFlagON(12) || ChapterStub.isFlagON(13))
            {
                ioSize = R4_human_no002_b.Length;
                return R4_human_no002_b;
            }
            ioSize = R4_human_no002_a.Length;
            return R4_human_no002_a;
        }
        if (Global.GetFieldParam().FldMap == 6)
        {
            ioSize = R4_human_no003.Length;
            return R4_human_no003;
        }
        if (Global.GetFieldParam().FldMap == 8)
        {
            ioSize = R4_human_no005.Length;
            return R4_human_no005;
        }
        if (Global.GetFieldParam().FldMap == 9)
        {
            ioSize = R4_human_no006.Length;
            return R4_human_no006;
        }
        // This is reached only for maps outside the eight listed values.
        ioSize = 0;
        return null;
    }
}
