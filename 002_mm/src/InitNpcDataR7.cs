/// <summary>
/// Chooses chapter R7's NPC setup table for maps 23, 24 and 25, using FldMap only. It returns the
/// shared static array and its length, or null and 0 for any other map. Map 23 here gives
/// R7_human_we005, while InitNpcDataR3 gives its own we005 table for the same map, so the chapter
/// class being called decides which set is used.
/// </summary>
public class InitNpcDataR7
{
    /// <summary>
    /// The first entry's 190,170 equals WallNpcPos.Mk001_X/Mk001_Y. mk002 mirrors this table's
    /// positions and differs in its first two values and seventh values.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R7_human_mk001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(64u, 0u, 190f, 170f, 174, 1, 510, -2, -2, false),
        new FieldHuman.HUMAN_DATA(64u, 0u, 115f, 170f, 175, 2, 510, -2, -2, false),
        new FieldHuman.HUMAN_DATA(68u, 64u, 190f, 170f, 174, 2, 1954, -2, -2, false),
        new FieldHuman.HUMAN_DATA(68u, 64u, 642f, 213f, 175, 1, 512, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R7_human_mk002 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(128u, 0u, 190f, 170f, 174, 1, 511, -2, -2, false),
        new FieldHuman.HUMAN_DATA(128u, 0u, 115f, 170f, 175, 2, 511, -2, -2, false),
        new FieldHuman.HUMAN_DATA(144u, 128u, 190f, 170f, 174, 2, 1957, -2, -2, false),
        new FieldHuman.HUMAN_DATA(144u, 128u, 642f, 213f, 175, 1, 513, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R7_human_we005 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(0u, 0u, 580f, 765f, 173, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(0u, 0u, 440f, 765f, 174, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(0u, 0u, 720f, 765f, 175, 1, 0, -2, -2, false)
    };

    /// <summary>
    /// Each branch tests a distinct FldMap, so at most one matches.
    /// </summary>
    public static FieldHuman.HUMAN_DATA[] chapterR7_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 23)
        {
            ioSize = R7_human_we005.Length;
            return R7_human_we005;
        }
        if (Global.GetFieldParam().FldMap == 24)
        {
            ioSize = R7_human_mk001.Length;
            return R7_human_mk001;
        }
        if (Global.GetFieldParam().FldMap == 25)
        {
            ioSize = R7_human_mk002.Length;
            return R7_human_mk002;
        }
        ioSize = 0;
        return null;
    }
}
