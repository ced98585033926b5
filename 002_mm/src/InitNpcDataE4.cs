/*
 * Supplies the E4 human entry tables for maps 0, 1, 11 and 12. chapterE4_InitNpc reads FldMap from
 * Global.GetFieldParam() and returns the matching static array with its length in ioSize, or null
 * and 0 for any other map.
 */
using UnityEngine;

public class InitNpcDataE4
{
    public InitNpcDataE4()
    {
    }

    /// <summary>
    /// Example: FldMap 11 returns E4_human_no008 with ioSize 6. The result is the shared static
    /// array, and readonly does not stop writes to its elements.
    /// </summary>
    public static FieldHuman.HUMAN_DATA[] chapterE4_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 0)
        {
            ioSize = InitNpcDataE4.E4_human_ce001.Length;
            return InitNpcDataE4.E4_human_ce001;
        }
        if (Global.GetFieldParam().FldMap == 1)
        {
            ioSize = InitNpcDataE4.E4_human_ce002.Length;
            return InitNpcDataE4.E4_human_ce002;
        }
        if (Global.GetFieldParam().FldMap == 11)
        {
            ioSize = InitNpcDataE4.E4_human_no008.Length;
            return InitNpcDataE4.E4_human_no008;
        }
        if (Global.GetFieldParam().FldMap == 12)
        {
            ioSize = InitNpcDataE4.E4_human_no009.Length;
            return InitNpcDataE4.E4_human_no009;
        }
        ioSize = 0;
        return null;
    }

    /// <summary>
    /// The tables are declared in a different order from the branches. Only the FldMap checks
    /// decide which one is returned.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E4_human_ce002 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(16u, 0u, 1360f, 345f, 204, 2, 151, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16u, 0u, 1430f, 345f, 193, 1, 151, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] E4_human_ce001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(4u, 0u, 1925f, 345f, 174, 1, 1805, -2, -2, false)
    };

    /// <summary>
    /// Rows two to five form two position pairs, at 350,285 and 440,285. One version has leading
    /// values 32,0 and seventh argument 163; the other has 32,32 and 0.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E4_human_no008 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(8u, 0u, 965f, 40f, 174, 1, 1808, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32u, 0u, 350f, 285f, 163, 2, 163, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32u, 0u, 440f, 285f, 168, 1, 163, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32u, 32u, 350f, 285f, 163, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32u, 32u, 440f, 285f, 168, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32u, 0u, 160f, 20f, 164, 2, 0, -2, -2, false)
    };

    /// <summary>
    /// The two rows differ only in x (1500 vs 1570) and the fifth and sixth arguments. They share
    /// leading values 64,0 and seventh argument 164.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E4_human_no009 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(64u, 0u, 1500f, 230f, 204, 2, 164, -2, -2, false),
        new FieldHuman.HUMAN_DATA(64u, 0u, 1570f, 230f, 193, 1, 164, -2, -2, false)
    };
}
