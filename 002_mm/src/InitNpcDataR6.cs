/// <summary>
/// Chooses chapter R6's NPC setup table for maps 4, 5 and 7, returning the shared static array with
/// its length in ioSize, or null and 0. Maps 4 and 7 are also gated on flags 39 and 42 being off.
/// </summary>
public class InitNpcDataR6
{
    public static readonly FieldHuman.HUMAN_DATA[] R6_human_no001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(4u, 0u, 1085f, 220f, 174, 1, 0, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R6_human_no002 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(8u, 0u, 1605f, 80f, 170, 1, 0, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R6_human_no004 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(16u, 0u, 1660f, 335f, 200, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16u, 0u, 1735f, 335f, 199, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(48u, 16u, 1660f, 335f, 200, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(48u, 16u, 1735f, 335f, 199, 1, 0, -2, -2, false)
    };

    public static FieldHuman.HUMAN_DATA[] chapterR6_InitNpc(ref int ioSize)
    {
        // && evaluates left to right, so isFlagOFF(39) runs on every call, and FldMap is read only
        // when that flag is off. With flag 39 on, map 4 matches nothing else and gets null.
        if (ChapterStub.isFlagOFF(39) && Global.GetFieldParam().FldMap == 4)
        {
            ioSize = R6_human_no001.Length;
            return R6_human_no001;
        }
        if (Global.GetFieldParam().FldMap == 5)
        {
            ioSize = R6_human_no002.Length;
            return R6_human_no002;
        }
        if (ChapterStub.isFlagOFF(42) && Global.GetFieldParam().FldMap == 7)
        {
            ioSize = R6_human_no004.Length;
            return R6_human_no004;
        }
        // This is reached for maps other than 4, 5 and 7, and for maps 4 or 7 once their flag is
        // on.
        ioSize = 0;
        return null;
    }
}
