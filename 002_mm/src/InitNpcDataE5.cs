/*
 * Supplies the E5 human entry tables for maps 4, 5, 6 and 8. chapterE5_InitNpc reads FldMap from
 * Global.GetFieldParam() and returns the matching static array, putting its length in ioSize.
 * Other maps give null and 0, so the caller must check for null.
 */
using UnityEngine;

public class InitNpcDataE5
{
    public InitNpcDataE5()
    {
    }

    /// <summary>
    /// Example: FldMap 8 returns human_e5_no005 and sets ioSize to 4, while FldMap 7 matches no
    /// branch and returns null.
    /// </summary>
    public static FieldHuman.HUMAN_DATA[] chapterE5_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 4)
        {
            ioSize = InitNpcDataE5.human_e5_no001.Length;
            return InitNpcDataE5.human_e5_no001;
        }
        if (Global.GetFieldParam().FldMap == 5)
        {
            ioSize = InitNpcDataE5.human_e5_no002.Length;
            return InitNpcDataE5.human_e5_no002;
        }
        if (Global.GetFieldParam().FldMap == 6)
        {
            ioSize = InitNpcDataE5.human_e5_no003.Length;
            return InitNpcDataE5.human_e5_no003;
        }
        if (Global.GetFieldParam().FldMap == 8)
        {
            ioSize = InitNpcDataE5.human_e5_no005.Length;
            return InitNpcDataE5.human_e5_no005;
        }
        ioSize = 0;
        return null;
    }

    public static readonly FieldHuman.HUMAN_DATA[] human_e5_no001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(4u, 0u, 1035f, 355f, 168, 2, 0, 65536, 75, false)
    };

    /// <summary>
    /// The two rows use separate leading bits (1024 and 8), each with a second leading value of 0.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] human_e5_no002 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(1024u, 0u, 260f, 65f, 165, 1, 179, -2, -2, false),
        new FieldHuman.HUMAN_DATA(8u, 0u, 1710f, 180f, 174, 1, 1811, -2, -2, false)
    };

    /// <summary>
    /// The first eight rows are four pairs at x 2155 and 2235, each pair sharing its leading values
    /// (96/32, 320/64, 768/256, 512/512). Only the first pair carries the consecutive values 72/73
    /// and 70/71 in place of -2.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] human_e5_no003 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(96u, 32u, 2155f, 370f, 164, 2, 0, 72, 73, false),
        new FieldHuman.HUMAN_DATA(96u, 32u, 2235f, 370f, 163, 1, 0, 70, 71, false),
        new FieldHuman.HUMAN_DATA(320u, 64u, 2155f, 370f, 164, 2, 9161, -2, -2, false),
        new FieldHuman.HUMAN_DATA(320u, 64u, 2235f, 370f, 163, 1, 9161, -2, -2, false),
        new FieldHuman.HUMAN_DATA(768u, 256u, 2155f, 370f, 164, 2, 186, -2, -2, false),
        new FieldHuman.HUMAN_DATA(768u, 256u, 2235f, 370f, 163, 1, 186, -2, -2, false),
        new FieldHuman.HUMAN_DATA(512u, 512u, 2155f, 370f, 164, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(512u, 512u, 2235f, 370f, 163, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16u, 0u, 2945f, 530f, 175, 1, 1814, -2, -2, false)
    };

    /// <summary>
    /// There are two pairs at 595,890 and 665,890. The first has leading values 128,0 with seventh
    /// argument 177; the second has 128,128 with 0.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] human_e5_no005 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(128u, 0u, 595f, 890f, 180, 2, 177, -2, -2, false),
        new FieldHuman.HUMAN_DATA(128u, 0u, 665f, 890f, 179, 1, 177, -2, -2, false),
        new FieldHuman.HUMAN_DATA(128u, 128u, 595f, 890f, 180, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(128u, 128u, 665f, 890f, 179, 1, 0, -2, -2, false)
    };
}
