/*
 * Supplies the E3 human entry tables. chapterE3_InitNpc reads FldMap from Global.GetFieldParam()
 * and returns one of five static arrays, writing its length to ioSize. Map 23 is the one value
 * with a second test, isImprintingCheck, which picks E3_human_test or E3_human_we005. Maps other
 * than 19, 21, 22 and 23 give null and ioSize 0.
 */
using UnityEngine;

public class InitNpcDataE3
{
    public InitNpcDataE3()
    {
    }

    /// <summary>
    /// The map values are distinct, so branch order only matters inside the map 23 case. Example:
    /// FldMap 21 returns E3_human_we003 and sets ioSize to 11.
    /// </summary>
    public static FieldHuman.HUMAN_DATA[] chapterE3_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 19)
        {
            ioSize = InitNpcDataE3.E3_human_we001.Length;
            return InitNpcDataE3.E3_human_we001;
        }
        if (Global.GetFieldParam().FldMap == 21)
        {
            ioSize = InitNpcDataE3.E3_human_we003.Length;
            return InitNpcDataE3.E3_human_we003;
        }
        if (Global.GetFieldParam().FldMap == 22)
        {
            ioSize = InitNpcDataE3.E3_human_we004.Length;
            return InitNpcDataE3.E3_human_we004;
        }
        if (Global.GetFieldParam().FldMap == 23)
        {
            // isImprintingCheck is read only after the map test, so it affects no other map. When
            // it is true, the two-entry test table replaces the five we005 entries.
            if (Global.GetFieldParam().isImprintingCheck)
            {
                ioSize = InitNpcDataE3.E3_human_test.Length;
                return InitNpcDataE3.E3_human_test;
            }
            ioSize = InitNpcDataE3.E3_human_we005.Length;
            return InitNpcDataE3.E3_human_we005;
        }
        ioSize = 0;
        return null;
    }

    /// <summary>
    /// In every entry the second leading value's bits lie inside the first's. For example, 384 =
    /// 256 + 128 is paired with 128, and 12288 = 8192 + 4096 is paired with 4096.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E3_human_we001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(384u, 128u, 2460f, 185f, 167, 1, 129, -2, -2, false),
        new FieldHuman.HUMAN_DATA(260u, 256u, 2460f, 185f, 167, 1, 0, 65614, 39, true),
        new FieldHuman.HUMAN_DATA(12288u, 4096u, 2460f, 185f, 167, 1, 9153, -2, -2, false),
        new FieldHuman.HUMAN_DATA(262144u, 0u, 1920f, 245f, 84, 1, 0, 40, 41, false),
        new FieldHuman.HUMAN_DATA(262144u, 262144u, 1920f, 245f, 84, 1, 0, 42, 43, false)
    };

    /// <summary>
    /// Rows with seventh arguments 131, 134 and 135 come in pairs at x 865 and x 790. Each pair
    /// shares its leading values and differs only in x and the fifth and sixth arguments.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E3_human_we003 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(32u, 0u, 865f, 1175f, 176, 1, 99, -2, -2, false),
        new FieldHuman.HUMAN_DATA(544u, 32u, 865f, 1175f, 176, 1, 929, -2, -2, false),
        new FieldHuman.HUMAN_DATA(1568u, 544u, 865f, 1175f, 176, 1, 131, -2, -2, false),
        new FieldHuman.HUMAN_DATA(1568u, 544u, 790f, 1175f, 167, 2, 131, -2, -2, false),
        new FieldHuman.HUMAN_DATA(66560u, 1024u, 865f, 1175f, 176, 1, 939, -2, -2, false),
        new FieldHuman.HUMAN_DATA(622592u, 65536u, 865f, 1175f, 176, 1, 134, -2, -2, false),
        new FieldHuman.HUMAN_DATA(622592u, 65536u, 790f, 1175f, 167, 2, 134, -2, -2, false),
        new FieldHuman.HUMAN_DATA(622592u, 589824u, 865f, 1175f, 176, 1, 135, -2, -2, false),
        new FieldHuman.HUMAN_DATA(622592u, 589824u, 790f, 1175f, 167, 2, 135, -2, -2, false),
        new FieldHuman.HUMAN_DATA(8u, 0u, 870f, 125f, 174, 2, 1799, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16u, 0u, 525f, 1440f, 174, 1, 1802, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] E3_human_we004 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(262144u, 0u, 305f, 390f, 204, 2, 108, -2, -2, false),
        new FieldHuman.HUMAN_DATA(262144u, 0u, 370f, 390f, 193, 1, 108, -2, -2, false),
        new FieldHuman.HUMAN_DATA(262144u, 0u, 455f, 465f, 165, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(262208u, 262144u, 455f, 465f, 165, 1, 9138, -2, -2, false),
        new FieldHuman.HUMAN_DATA(18432u, 2048u, 735f, 555f, 167, 1, 9145, -2, -2, false)
    };

    /// <summary>
    /// The first three entries share position 888,835 and carry consecutive pairs 32/33, 34/35 and
    /// 36/37 in the last two integers.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E3_human_we005 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(32u, 0u, 888f, 835f, 152, 1, 0, 32, 33, false),
        new FieldHuman.HUMAN_DATA(262176u, 32u, 888f, 835f, 152, 1, 0, 34, 35, false),
        new FieldHuman.HUMAN_DATA(294912u, 262144u, 888f, 835f, 152, 1, 0, 36, 37, false),
        new FieldHuman.HUMAN_DATA(163840u, 32768u, 888f, 835f, 152, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(163840u, 32768u, 888f, 795f, 167, 1, 138, -2, -2, false)
    };

    /// <summary>
    /// Both leading values are 0. Each row repeats later arguments of an E3_human_we004 row
    /// (165,1,9138 and 167,1,9145), but with x lowered by 100 (355 vs 455, 635 vs 735).
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E3_human_test = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(0u, 0u, 355f, 465f, 165, 1, 9138, -2, -2, false),
        new FieldHuman.HUMAN_DATA(0u, 0u, 635f, 555f, 167, 1, 9145, -2, -2, false)
    };
}
