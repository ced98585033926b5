/*
 * Supplies the R1 human entry tables for maps 0, 1 and 3. The static chapterR1_InitNpc reads
 * FldMap from Global.GetFieldParam() and returns the matching array with its length in ioSize, or
 * null and 0 for other maps. No instance of the MonoBehaviour is needed.
 */
using UnityEngine;

public class InitNpcDataR1 : MonoBehaviour
{
    public InitNpcDataR1()
    {
    }

    public static FieldHuman.HUMAN_DATA[] chapterR1_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 0)
        {
            ioSize = InitNpcDataR1.R1_human_ce001.Length;
            return InitNpcDataR1.R1_human_ce001;
        }
        if (Global.GetFieldParam().FldMap == 1)
        {
            ioSize = InitNpcDataR1.R1_human_ce002.Length;
            return InitNpcDataR1.R1_human_ce002;
        }
        if (Global.GetFieldParam().FldMap == 3)
        {
            ioSize = InitNpcDataR1.R1_human_ce004.Length;
            return InitNpcDataR1.R1_human_ce004;
        }
        ioSize = 0;
        return null;
    }

    public static readonly FieldHuman.HUMAN_DATA[] R1_human_ce001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(8u, 0u, 945f, 575f, 174, 1, 1862, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R1_human_ce002 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(0u, 0u, 915f, 335f, 205, 1, 0, -2, -2, false)
    };

    /// <summary>
    /// The first two rows share position 705,280. The second widens the leading values to 20 and 16
    /// and adds seventh argument 248 with the pair 118/119.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R1_human_ce004 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(16u, 0u, 705f, 280f, 203, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(20u, 16u, 705f, 280f, 203, 1, 248, 118, 119, false),
        new FieldHuman.HUMAN_DATA(3u, 1u, 830f, 405f, -1, 1, 259, -2, -2, false)
    };
}
