/// <summary>
/// Holds more public static integer arrays in the same shape as the Event_w_ItemGet table: each
/// starts with 0 and ends with 86, and only b_07_003_w01 inserts a value, 88, between them. The
/// names follow their own schemes. There are fourteen m_02 slots, with odd s numbers from s01 to
/// s23 followed by s26 and s28. There are eight numbered m_01 slots, all ending in i03 except
/// m_01_024_i04. There is also an m_01_itm01 to itm10 run matching the Event_w_ItemGet fields of
/// those names. As in that class, readonly protects the field references but not the array
/// elements.
/// </summary>
public class Event_w_b
{
    public readonly static int[] b_07_003_w01 = { 0, 88, 86 };

    public readonly static int[] m_02_s01_i02 = { 0, 86 };
    public readonly static int[] m_02_s03_i02 = { 0, 86 };
    public readonly static int[] m_02_s05_i02 = { 0, 86 };
    public readonly static int[] m_02_s07_i02 = { 0, 86 };
    public readonly static int[] m_02_s09_i02 = { 0, 86 };
    public readonly static int[] m_02_s11_i02 = { 0, 86 };
    public readonly static int[] m_02_s13_i02 = { 0, 86 };
    public readonly static int[] m_02_s15_i02 = { 0, 86 };
    public readonly static int[] m_02_s17_i02 = { 0, 86 };
    public readonly static int[] m_02_s19_i02 = { 0, 86 };
    public readonly static int[] m_02_s21_i02 = { 0, 86 };
    public readonly static int[] m_02_s23_i02 = { 0, 86 };
    public readonly static int[] m_02_s26_i02 = { 0, 86 };
    public readonly static int[] m_02_s28_i02 = { 0, 86 };

    public readonly static int[] m_01_011_i03 = { 0, 86 };
    public readonly static int[] m_01_015_i03 = { 0, 86 };
    public readonly static int[] m_01_017_i03 = { 0, 86 };
    public readonly static int[] m_01_019_i03 = { 0, 86 };
    public readonly static int[] m_01_021_i03 = { 0, 86 };
    public readonly static int[] m_01_023_i03 = { 0, 86 };
    public readonly static int[] m_01_024_i04 = { 0, 86 };
    public readonly static int[] m_01_029_i03 = { 0, 86 };

    public readonly static int[] m_01_itm01 = { 0, 86 };
    public readonly static int[] m_01_itm02 = { 0, 86 };
    public readonly static int[] m_01_itm03 = { 0, 86 };
    public readonly static int[] m_01_itm04 = { 0, 86 };
    public readonly static int[] m_01_itm05 = { 0, 86 };
    public readonly static int[] m_01_itm06 = { 0, 86 };
    public readonly static int[] m_01_itm07 = { 0, 86 };
    public readonly static int[] m_01_itm08 = { 0, 86 };
    public readonly static int[] m_01_itm09 = { 0, 86 };
    public readonly static int[] m_01_itm10 = { 0, 86 };
}
