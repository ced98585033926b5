/*
 * Supplies the R2 human entry tables for maps 0, 2, 8 and 11. chapterR2_InitNpc reads FldMap from
 * Global.GetFieldParam() and returns the matching static array with its length in ioSize. Any
 * other map gives null and 0, which callers must check.
 */
using UnityEngine;

public class InitNpcDataR2
{
    public InitNpcDataR2()
    {
    }

    /// <summary>
    /// Example: FldMap 11 returns R2_human_no008 and sets ioSize to 6. The array is shared, so
    /// edits to its elements persist across calls.
    /// </summary>
    public static FieldHuman.HUMAN_DATA[] chapterR2_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 0)
        {
            ioSize = InitNpcDataR2.R2_human_ce001.Length;
            return InitNpcDataR2.R2_human_ce001;
        }
        if (Global.GetFieldParam().FldMap == 2)
        {
            ioSize = InitNpcDataR2.R2_human_ce003.Length;
            return InitNpcDataR2.R2_human_ce003;
        }
        if (Global.GetFieldParam().FldMap == 8)
        {
            ioSize = InitNpcDataR2.R2_human_no005.Length;
            return InitNpcDataR2.R2_human_no005;
        }
        if (Global.GetFieldParam().FldMap == 11)
        {
            ioSize = InitNpcDataR2.R2_human_no008.Length;
            return InitNpcDataR2.R2_human_no008;
        }
        ioSize = 0;
        return null;
    }

    /// <summary>
    /// The first row sets both a seventh argument (265) and a consecutive pair (134/135), while the
    /// second uses -2 for the pair.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R2_human_ce001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(128u, 0u, 990f, 330f, 203, 1, 265, 134, 135, false),
        new FieldHuman.HUMAN_DATA(32u, 0u, 945f, 575f, 175, 1, 1871, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R2_human_ce003 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(256u, 0u, 580f, 1040f, 174, 1, 1865, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R2_human_no005 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(512u, 512u, 745f, 535f, 205, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(64u, 0u, 165f, 895f, 175, 1, 1874, -2, -2, false)
    };

    /// <summary>
    /// Rows two to six form chains at two positions. At 660,315 the leading values go 16,0 then
    /// 1040,16; at 255,110 they go 16,0, then 2064,16, then 2304,2048. Each second value is a bit
    /// already present in the preceding row's first value.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R2_human_no008 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(8u, 0u, 965f, 40f, 174, 1, 1868, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16u, 0u, 660f, 315f, 180, 1, 0, 136, 137, false),
        new FieldHuman.HUMAN_DATA(1040u, 16u, 660f, 315f, 180, 1, 0, 65536, 139, false),
        new FieldHuman.HUMAN_DATA(16u, 0u, 255f, 110f, 165, 1, 0, 140, 141, false),
        new FieldHuman.HUMAN_DATA(2064u, 16u, 255f, 110f, 165, 1, 0, 65536, 143, false),
        new FieldHuman.HUMAN_DATA(2304u, 2048u, 255f, 110f, 165, 1, 0, 144, 145, false)
    };
}
