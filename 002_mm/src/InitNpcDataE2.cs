/*
 * Supplies the E2 human entry tables for maps 17, 18 and 3. chapterE2_InitNpc reads FldMap from
 * Global.GetFieldParam() and returns the matching static array, reporting its length through
 * ioSize. Any other map yields null and a size of 0, so the caller must test for null before
 * indexing.
 */
using UnityEngine;

public class InitNpcDataE2
{
    public InitNpcDataE2()
    {
    }

    /// <summary>
    /// Each branch returns the shared static array itself. readonly only fixes the field, so a
    /// write into the returned array changes what later calls see. Example: FldMap 17 returns
    /// human_e2_so001 and sets ioSize to 6.
    /// </summary>
    public static FieldHuman.HUMAN_DATA[] chapterE2_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 18)
        {
            ioSize = InitNpcDataE2.human_e2_so002.Length;
            return InitNpcDataE2.human_e2_so002;
        }
        if (Global.GetFieldParam().FldMap == 17)
        {
            ioSize = InitNpcDataE2.human_e2_so001.Length;
            return InitNpcDataE2.human_e2_so001;
        }
        if (Global.GetFieldParam().FldMap == 3)
        {
            ioSize = InitNpcDataE2.human_e2_ce004.Length;
            return InitNpcDataE2.human_e2_ce004;
        }
        ioSize = 0;
        return null;
    }

    /// <summary>
    /// Both entries share position 570,200 and most later arguments. They differ in the two leading
    /// unsigned values (4,0 and 12,4) and in the seventh argument (924 and 0).
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] human_e2_so002 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(4u, 0u, 570f, 200f, 174, 2, 924, -2, -2, false),
        new FieldHuman.HUMAN_DATA(12u, 4u, 570f, 200f, 174, 2, 0, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] human_e2_so001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(16u, 0u, 1555f, 415f, 204, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16u, 0u, 1500f, 400f, 193, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32u, 0u, 88f, 1445f, 174, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32u, 0u, 690f, 1330f, 183, 1, 925, 18, 19, false),
        new FieldHuman.HUMAN_DATA(160u, 32u, 690f, 1330f, 183, 1, 927, 20, 21, false),
        new FieldHuman.HUMAN_DATA(384u, 128u, 690f, 1330f, 183, 1, 0, 22, 23, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] human_e2_ce004 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(64u, 0u, 830f, 405f, -1, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(192u, 64u, 830f, 405f, -1, 2, 76, -2, -2, false),
        new FieldHuman.HUMAN_DATA(128u, 128u, 830f, 405f, -1, 2, 80, -2, -2, false)
    };
}
