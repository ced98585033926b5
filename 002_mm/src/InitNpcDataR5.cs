/// <summary>
/// Chooses chapter R5's NPC setup table from the current field map alone; none of the eight
/// branches tests a ChapterStub flag. It returns the shared static array and sets ioSize to its
/// length, or returns null and 0 for any other map. Every table here is small, with one or two
/// entries.
/// </summary>
public class InitNpcDataR5
{
    /// <summary>
    /// These positions repeat WallNpcPos pairs as literals: 1285,590 equals Ce001toCe003 and
    /// 1925,345 equals Ce001toNo008. The later tables match No008toNo009, No009toNo005,
    /// No009toNo010, No010toEa002, Ea002toEa001 and Ea001toEa003.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R5_human_ce001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(260u, 4u, 1285f, 590f, 174, 1, 1914, -2, -2, false),
        new FieldHuman.HUMAN_DATA(12u, 4u, 1925f, 345f, 174, 1, 1917, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R5_human_ce004 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(512u, 0u, 830f, 405f, -1, 1, 26, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R5_human_no008 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(16u, 0u, 965f, 40f, 174, 1, 1920, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R5_human_no009 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(256u, 0u, 1085f, 275f, 174, 1, 1923, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32u, 0u, 1790f, 260f, 174, 1, 1926, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R5_human_no010 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(64u, 0u, 315f, 845f, 174, 1, 1937, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R5_human_ea002 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(128u, 0u, 2015f, 25f, 174, 1, 1940, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R5_human_ea001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(256u, 0u, 1650f, 130f, 174, 1, 1946, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R5_human_so001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(1024u, 0u, 635f, 1395f, -1, 1, 28, -2, -2, false)
    };

    public static FieldHuman.HUMAN_DATA[] chapterR5_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 0)
        {
            ioSize = R5_human_ce001.Length;
            return R5_human_ce001;
        }
        if (Global.GetFieldParam().FldMap == 3)
        {
            ioSize = R5_human_ce004.Length;
            return R5_human_ce004;
        }
        if (Global.GetFieldParam().FldMap == 11)
        {
            ioSize = R5_human_no008.Length;
            return R5_human_no008;
        }
        if (Global.GetFieldParam().FldMap == 12)
        {
            ioSize = R5_human_no009.Length;
            return R5_human_no009;
        }
        if (Global.GetFieldParam().FldMap == 13)
        {
            ioSize = R5_human_no010.Length;
            return R5_human_no010;
        }
        if (Global.GetFieldParam().FldMap == 15)
        {
            ioSize = R5_human_ea002.Length;
            return R5_human_ea002;
        }
        // Map 14 is tested after 15. Because the values are distinct, this order has no effect.
        if (Global.GetFieldParam().FldMap == 14)
        {
            ioSize = R5_human_ea001.Length;
            return R5_human_ea001;
        }
        if (Global.GetFieldParam().FldMap == 17)
        {
            ioSize = R5_human_so001.Length;
            return R5_human_so001;
        }
        // For example, FldMap 2 matches no branch here and gets null with ioSize 0.
        ioSize = 0;
        return null;
    }
}
