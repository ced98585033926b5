/// <summary>
/// Picks, for the current field map, the fixed table of FieldHuman.HUMAN_DATA entries used to set
/// up chapter R3's NPCs. Each table is a static readonly array built once from literal values.
/// chapterR3_InitNpc reads Global.GetFieldParam().FldMap and, for some maps, ChapterStub flag
/// states, then returns the matching array and writes its length into the ref argument. A map with
/// no branch, or one whose flag test fails, gets null and a size of 0. The array returned is the
/// shared static instance, so every caller gets the same entries.
/// </summary>
public class InitNpcDataR3
{
    /// <summary>
    /// The positions 945,575 and 230,280 equal WallNpcPos Ce001toCe002 and Ce001toCe004. They are
    /// written here as literals, so editing those constants does not move these entries.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R3_human_ce001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(16u, 0u, 945f, 575f, 174, 1, 1877, -2, -2, false),
        new FieldHuman.HUMAN_DATA(256u, 0u, 230f, 280f, 175, 2, 1889, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R3_human_ce003 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(4194304u, 0u, 605f, 385f, 164, 2, 318, -2, -2, false),
        new FieldHuman.HUMAN_DATA(4194304u, 0u, 670f, 385f, 163, 1, 318, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R3_human_no002 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(1049088u, 512u, 615f, 145f, 200, 2, 315, -2, -2, false),
        new FieldHuman.HUMAN_DATA(1049088u, 512u, 685f, 145f, 199, 1, 315, -2, -2, false),
        new FieldHuman.HUMAN_DATA(4608u, 512u, 370f, 250f, 175, 1, 33, -2, -2, false)
    };

    /// <summary>
    /// Both entries sit at 1200,170 and differ only in the second argument (0 against 524288) and
    /// the seventh (314 against 0).
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R3_human_no003 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(524288u, 0u, 1200f, 170f, 205, 1, 314, -2, -2, false),
        new FieldHuman.HUMAN_DATA(524288u, 524288u, 1200f, 170f, 205, 1, 0, -2, -2, false)
    };

    /// <summary>
    /// The second and fourth entries share 695,485, and the third and fifth share 790,485. Each
    /// pair differs in its first two values and in its seventh.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R3_human_no005 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(0u, 0u, 745f, 535f, 205, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(262656u, 512u, 695f, 485f, 174, 2, 313, -2, -2, false),
        new FieldHuman.HUMAN_DATA(262656u, 512u, 790f, 485f, 175, 1, 313, -2, -2, false),
        new FieldHuman.HUMAN_DATA(262144u, 262144u, 695f, 485f, 174, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(262144u, 262144u, 790f, 485f, 175, 1, 0, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R3_human_no009 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(32u, 0u, 1790f, 260f, 174, 1, 1880, -2, -2, false),
        new FieldHuman.HUMAN_DATA(2097664u, 512u, 380f, 215f, 180, 2, 316, -2, -2, false),
        new FieldHuman.HUMAN_DATA(2097664u, 512u, 475f, 215f, 179, 1, 316, -2, -2, false)
    };

    /// <summary>
    /// The first three entries share 2780,185. Only the first two carry values other than -2 in the
    /// eighth and ninth arguments, and only the second ends with true. The seven entries that start
    /// with 0u, 0u step along x by 60, from 955 to 1315.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R3_human_we001 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(3072u, 1024u, 2780f, 185f, 166, 1, 0, 150, 151, false),
        new FieldHuman.HUMAN_DATA(2052u, 2048u, 2780f, 185f, 166, 1, 0, 65536, 153, true),
        new FieldHuman.HUMAN_DATA(135168u, 4096u, 2780f, 185f, 166, 1, 9191, -2, -2, false),
        new FieldHuman.HUMAN_DATA(65536u, 65536u, 790f, 255f, 169, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(0u, 0u, 955f, 320f, 117, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(0u, 0u, 1015f, 316f, 23, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(0u, 0u, 1075f, 306f, 26, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(0u, 0u, 1135f, 307f, 90, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(0u, 0u, 1195f, 297f, 155, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(0u, 0u, 1255f, 293f, 0, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(0u, 0u, 1315f, 290f, 31, 1, 0, -2, -2, false)
    };

    /// <summary>
    /// The first four entries sit at y 1175. The last entry's 525,1440 equals
    /// WallNpcPos.We003toWe004.
    /// </summary>
    public static readonly FieldHuman.HUMAN_DATA[] R3_human_we003 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(40960u, 8192u, 865f, 1175f, 172, 1, 345, -2, -2, false),
        new FieldHuman.HUMAN_DATA(40960u, 8192u, 790f, 1175f, 169, 2, 345, -2, -2, false),
        new FieldHuman.HUMAN_DATA(32776u, 32768u, 865f, 1175f, 172, 1, 0, 65536, 155, true),
        new FieldHuman.HUMAN_DATA(65544u, 8u, 865f, 1175f, 172, 1, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(128u, 0u, 525f, 1440f, 175, 1, 1886, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R3_human_we004 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(16384u, 0u, 645f, 575f, 180, 2, 341, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16384u, 0u, 725f, 575f, 179, 1, 341, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16384u, 16384u, 645f, 575f, 180, 2, 0, -2, -2, false),
        new FieldHuman.HUMAN_DATA(16384u, 16384u, 725f, 575f, 179, 1, 0, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R3_human_we005 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(8388608u, 0u, 888f, 805f, 167, 1, 342, -2, -2, false),
        new FieldHuman.HUMAN_DATA(8388611u, 8388609u, 888f, 805f, -1, 1, 356, -2, -2, false)
    };

    public static readonly FieldHuman.HUMAN_DATA[] R3_human_ea002 = new FieldHuman.HUMAN_DATA[]
    {
        new FieldHuman.HUMAN_DATA(64u, 0u, 2015f, 25f, 174, 1, 1883, -2, -2, false)
    };

    /// <summary>
    /// Returns the table for the current FldMap and sets ioSize to that table's Length; the
    /// incoming ioSize value is never read. Every branch tests a different FldMap value, so at most
    /// one map test can match, and the order of branches does not change the result. Example: with
    /// FldMap 12 and flags 12 and 73 both off, the result is R3_human_no009 with ioSize 3. If
    /// either flag is on, no other branch tests 12, so the call returns null with ioSize 0.
    /// </summary>
    public static FieldHuman.HUMAN_DATA[] chapterR3_InitNpc(ref int ioSize)
    {
        if (Global.GetFieldParam().FldMap == 0)
        {
            ioSize = R3_human_ce001.Length;
            return R3_human_ce001;
        }
        // && short-circuits, so flags 9 and 11 are checked only once FldMap equals 2. Map 2 gets
        // ce003 only while flag 9 is on and flag 11 is off.
        if (Global.GetFieldParam().FldMap == 2 && ChapterStub.isFlagON(9) && ChapterStub.isFlagOFF(11))
        {
            ioSize = R3_human_ce003.Length;
            return R3_human_ce003;
        }
        if (Global.GetFieldParam().FldMap == 5)
        {
            ioSize = R3_human_no002.Length;
            return R3_human_no002;
        }
        if (Global.GetFieldParam().FldMap == 6 && ChapterStub.isFlagON(9))
        {
            ioSize = R3_human_no003.Length;
            return R3_human_no003;
        }
        if (Global.GetFieldParam().FldMap == 8)
        {
            ioSize = R3_human_no005.Length;
            return R3_human_no005;
        }
        // Map 12 needs flag 12 off, while maps 22 and 23 below need it on. No flag state therefore
        // yields both the no009 table and the we004 or we005 table.
        if (Global.GetFieldParam().FldMap == 12 && ChapterStub.isFlagOFF(12) && ChapterStub.isFlagOFF(73))
        {
            ioSize = R3_human_no009.Length;
            return R3_human_no009;
        }
        if (Global.GetFieldParam().FldMap == 15)
        {
            ioSize = R3_human_ea002.Length;
            return R3_human_ea002;
        }
        if (Global.GetFieldParam().FldMap == 19)
        {
            ioSize = R3_human_we001.Length;
            return R3_human_we001;
        }
        if (Global.GetFieldParam().FldMap == 21)
        {
            ioSize = R3_human_we003.Length;
            return R3_human_we003;
        }
        if (Global.GetFieldParam().FldMap == 22 && ChapterStub.isFlagON(12))
        {
            ioSize = R3_human_we004.Length;
            return R3_human_we004;
        }
        if (Global.GetFieldParam().FldMap == 23 && ChapterStub.isFlagON(12))
        {
            ioSize = R3_human_we005.Length;
            return R3_human_we005;
        }
        // This is reached for every unlisted map and for every failed flag test. Callers must
        // accept a null array, with ioSize 0 as the matching signal.
        ioSize = 0;
        return null;
    }
}
