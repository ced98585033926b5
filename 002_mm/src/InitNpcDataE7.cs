/*
 * Supplies the E7 human entry tables for maps 0, 3, 8 and 17. The static chapterE7_InitNpc reads
 * FldMap from Global.GetFieldParam() and returns the matching array with its length in ioSize, or
 * null and 0 otherwise. The class derives from MonoBehaviour, but nothing here uses an instance;
 * the lookup is called on the type.
 */
using UnityEngine;

public class InitNpcDataE7 : MonoBehaviour
{
    public InitNpcDataE7()
    {
    }

    /// <summary>
    /// FldMap 0 gives E7_human_ce001 with ioSize 3, and the other three maps each give a one-row
    /// table with ioSize 1.
    /// </summary>
    public static FieldHuman.HUMAN_DATA[] chapterE7_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 0)
        {
            ioSize = InitNpcDataE7.E7_human_ce001.Length;
            return InitNpcDataE7.E7_human_ce001;
        }
        if (Global.GetFieldParam().FldMap == 3)
        {
            ioSize = InitNpcDataE7.E7_human_ce004.Length;
            return InitNpcDataE7.E7_human_ce004;
        }
        if (Global.GetFieldParam().FldMap == 8)
        {
            ioSize = InitNpcDataE7.E7_human_no005.Length;
            return InitNpcDataE7.E7_human_no005;
        }
        if (Global.GetFieldParam().FldMap == 17)
        {
            ioSize = InitNpcDataE7.E7_human_so001.Length;
            return InitNpcDataE7.E7_human_so001;
        }
        ioSize = 0;
        return null;
    }

    public static readonly FieldHuman.HUMAN_DATA[] E7_human_ce001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(4u, 0u, 945f, 575f, 175, 2, 1839, -2, -2, false),
        new FieldHuman.HUMAN_DATA(8u, 0u, 1285f, 590f, 175, 1, 1842, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16u, 0u, 1925f, 345f, 175, 1, 1856, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] E7_human_ce004 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(32u, 0u, 445f, 300f, 174, 2, 1859, -2, -2, false)
    };

    /// <summary>
    /// Unlike most rows, this one has leading values 3 and 1 and a fifth argument of -1. The last
    /// row of R1_human_ce004 has the same pattern.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] E7_human_no005 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(3u, 1u, 1100f, 330f, -1, 1, 239, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] E7_human_so001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(64u, 0u, 710f, 1095f, 175, 2, 231, -2, -2, false)
    };
}
