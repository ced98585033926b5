/*
 * Supplies the E6 human entry tables for maps 0, 1, 2, 6, 8 and 12. chapterE6_InitNpc reads FldMap
 * from Global.GetFieldParam() on each test and returns the matching static array, writing its
 * length to ioSize. Unmatched maps give null and ioSize 0. Every one of these map values also
 * selects a table in another chapter class here, so FldMap alone does not fix the table; the
 * chapter method that gets called does.
 */
using UnityEngine;

public class InitNpcDataE6
{
    public InitNpcDataE6()
    {
    }

    /// <summary>
    /// Example: FldMap 0 returns E6_human_ce001, the largest table here, with ioSize 15.
    /// </summary>
    public static FieldHuman.HUMAN_DATA[] chapterE6_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 0)
        {
            ioSize = InitNpcDataE6.E6_human_ce001.Length;
            return InitNpcDataE6.E6_human_ce001;
        }
        if (Global.GetFieldParam().FldMap == 1)
        {
            ioSize = InitNpcDataE6.E6_human_ce002.Length;
            return InitNpcDataE6.E6_human_ce002;
        }
        if (Global.GetFieldParam().FldMap == 2)
        {
            ioSize = InitNpcDataE6.E6_human_ce003.Length;
            return InitNpcDataE6.E6_human_ce003;
        }
        if (Global.GetFieldParam().FldMap == 6)
        {
            ioSize = InitNpcDataE6.E6_human_no003.Length;
            return InitNpcDataE6.E6_human_no003;
        }
        if (Global.GetFieldParam().FldMap == 8)
        {
            ioSize = InitNpcDataE6.E6_human_no005.Length;
            return InitNpcDataE6.E6_human_no005;
        }
        if (Global.GetFieldParam().FldMap == 12)
        {
            ioSize = InitNpcDataE6.E6_human_no009.Length;
            return InitNpcDataE6.E6_human_no009;
        }
        ioSize = 0;
        return null;
    }

    /// <summary>
    /// In every row the second leading value's bits lie within the first's. For example, 6144 =
    /// 4096 + 2048 is paired with 2048, and 393216 = 262144 + 131072 is paired with 131072. Many
    /// rows repeat position 1660,315 with different leading values and seventh arguments.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E6_human_ce001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(2048u, 0u, 1660f, 315f, 168, 1, 197, -2, -2, false),
        new FieldHuman.HUMAN_DATA(6144u, 2048u, 1660f, 315f, 168, 1, 0, 86, 87, false),
        new FieldHuman.HUMAN_DATA(4100u, 4096u, 1660f, 315f, 168, 1, 0, 65536, 87, true),
        new FieldHuman.HUMAN_DATA(163840u, 32768u, 1660f, 315f, 168, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(393216u, 131072u, 1660f, 315f, 168, 1, 208, -2, -2, false),
        new FieldHuman.HUMAN_DATA(786432u, 262144u, 1660f, 315f, 168, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(4194304u, 4194304u, 1910f, 300f, 42, 1, 0, 88, 89, false),
        new FieldHuman.HUMAN_DATA(8388608u, 8388608u, 1425f, 465f, 146, 2, 0, 90, 91, false),
        new FieldHuman.HUMAN_DATA(16777216u, 16777216u, 935f, 470f, 127, 2, 0, 92, 93, false),
        new FieldHuman.HUMAN_DATA(8448u, 8192u, 1660f, 315f, 168, 1, 9170, -2, -2, false),
        new FieldHuman.HUMAN_DATA(8448u, 8192u, 1585f, 315f, 171, 2, 9170, -2, -2, false),
        new FieldHuman.HUMAN_DATA(98304u, 32768u, 1510f, 255f, 202, 1, 205, -2, -2, false),
        new FieldHuman.HUMAN_DATA(196608u, 65536u, 355f, 255f, 202, 1, 207, -2, -2, false),
        new FieldHuman.HUMAN_DATA(2097152u, 2097152u, 1510f, 255f, 202, 1, 215, -2, -2, false),
        new FieldHuman.HUMAN_DATA(8u, 0u, 1285f, 590f, 174, 2, 1817, -2, -2, false)
    };

    /// <summary>
    /// The last three rows each use one bit for both leading values (33554432, 67108864, 134217728)
    /// and carry consecutive pairs 94/95, 96/97 and 98/99.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E6_human_ce002 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(3145728u, 1048576u, 655f, 355f, 168, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(33554432u, 33554432u, 1370f, 145f, 180, 2, 0, 94, 95, false),
        new FieldHuman.HUMAN_DATA(67108864u, 67108864u, 180f, 335f, 103, 2, 0, 96, 97, false),
        new FieldHuman.HUMAN_DATA(134217728u, 134217728u, 1275f, 335f, 114, 2, 0, 98, 99, false)
    };

    /// <summary>
    /// The first two rows share leading values 17408 and 16384 and seventh argument 9184. They
    /// differ in x and in the fifth and sixth arguments.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E6_human_ce003 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(17408u, 16384u, 605f, 385f, 179, 2, 9184, -2, -2, false),
        new FieldHuman.HUMAN_DATA(17408u, 16384u, 670f, 385f, 168, 1, 9184, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16u, 0u, 580f, 1040f, 174, 2, 1828, -2, -2, false)
    };

    /// <summary>
    /// Both rows share leading values 1536 and 1024 and seventh argument 9176. They differ in x
    /// (2340 vs 2415) and the fifth argument.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E6_human_no003 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(1536u, 1024u, 2340f, 375f, 167, 1, 9176, -2, -2, false),
        new FieldHuman.HUMAN_DATA(1536u, 1024u, 2415f, 375f, 168, 1, 9176, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] E6_human_no005 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(64u, 0u, 165f, 895f, 175, 2, 1836, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] E6_human_no009 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(32u, 0u, 1790f, 260f, 175, 1, 1831, -2, -2, false)
    };
}
