/// <summary>
/// Holds a fixed table of integer sequences, one public static array per named slot. They come in
/// seven e sets, seven r sets, seven b sets and one m set, ten slots each, 220 arrays in all. Every
/// sequence opens with 0 and closes with 86, and most hold nothing else; only seven slots carry
/// extra values between those two ends. No method here reads the arrays, so how a slot's values are
/// interpreted is decided by whatever code consumes it. The fields are readonly, which stops a
/// field from being pointed at another array but does not stop its elements from being overwritten,
/// and such a write would be seen by every reader for the rest of the run.
/// </summary>
public class Event_w_ItemGet
{
    /// <summary>
    /// This is the baseline pattern for the group: the two-value sequence 0 then 86, repeated
    /// unchanged through itm10. Each initializer builds its own array, so the ten fields are
    /// separate objects with equal contents, and writing into one leaves the others as they are.
    /// </summary>
    public readonly static int[] e_01_itm01 = { 0, 86 };
    public readonly static int[] e_01_itm02 = { 0, 86 };
    public readonly static int[] e_01_itm03 = { 0, 86 };
    public readonly static int[] e_01_itm04 = { 0, 86 };
    public readonly static int[] e_01_itm05 = { 0, 86 };
    public readonly static int[] e_01_itm06 = { 0, 86 };
    public readonly static int[] e_01_itm07 = { 0, 86 };
    public readonly static int[] e_01_itm08 = { 0, 86 };
    public readonly static int[] e_01_itm09 = { 0, 86 };
    /// <summary>
    /// Each group ends at itm10 and starts at itm01, with no gaps, so slot numbers run from 1 to 10
    /// in every group of this class.
    /// </summary>
    public readonly static int[] e_01_itm10 = { 0, 86 };

    /// <summary>
    /// The first three slots of this group insert 88 between the opening 0 and the closing 86,
    /// which gives them length 3. From itm04 on, the slots fall back to the plain two-value form,
    /// so code reading this group cannot rely on one length for all slots.
    /// </summary>
    public readonly static int[] e_02_itm01 = { 0, 88, 86 };
    public readonly static int[] e_02_itm02 = { 0, 88, 86 };
    public readonly static int[] e_02_itm03 = { 0, 88, 86 };
    public readonly static int[] e_02_itm04 = { 0, 86 };
    public readonly static int[] e_02_itm05 = { 0, 86 };
    public readonly static int[] e_02_itm06 = { 0, 86 };
    public readonly static int[] e_02_itm07 = { 0, 86 };
    public readonly static int[] e_02_itm08 = { 0, 86 };
    public readonly static int[] e_02_itm09 = { 0, 86 };
    public readonly static int[] e_02_itm10 = { 0, 86 };

    /// <summary>
    /// This is the longest sequence in the table, at six values: 84, 21, 10 and 20 sit between the
    /// usual 0 and 86. Anything that sizes storage from these tables has to allow at least six
    /// elements because of this slot.
    /// </summary>
    public readonly static int[] e_03_itm01 = { 0, 84, 21, 10, 20, 86 };
    public readonly static int[] e_03_itm02 = { 0, 86 };
    public readonly static int[] e_03_itm03 = { 0, 86 };
    /// <summary>
    /// This slot has five values, with 63, 70 and 89 between the bounds. It is the second slot of
    /// the e_03 group to depart from the plain pair; the slots around it keep the two-value form.
    /// </summary>
    public readonly static int[] e_03_itm04 = { 0, 63, 70, 89, 86 };
    public readonly static int[] e_03_itm05 = { 0, 86 };
    public readonly static int[] e_03_itm06 = { 0, 86 };
    public readonly static int[] e_03_itm07 = { 0, 86 };
    public readonly static int[] e_03_itm08 = { 0, 86 };
    public readonly static int[] e_03_itm09 = { 0, 86 };
    public readonly static int[] e_03_itm10 = { 0, 86 };

    /// <summary>
    /// Every slot in this group holds only 0 then 86. The same is true of the e_05 and e_06 groups
    /// below.
    /// </summary>
    public readonly static int[] e_04_itm01 = { 0, 86 };
    public readonly static int[] e_04_itm02 = { 0, 86 };
    public readonly static int[] e_04_itm03 = { 0, 86 };
    public readonly static int[] e_04_itm04 = { 0, 86 };
    public readonly static int[] e_04_itm05 = { 0, 86 };
    public readonly static int[] e_04_itm06 = { 0, 86 };
    public readonly static int[] e_04_itm07 = { 0, 86 };
    public readonly static int[] e_04_itm08 = { 0, 86 };
    public readonly static int[] e_04_itm09 = { 0, 86 };
    public readonly static int[] e_04_itm10 = { 0, 86 };

    /// <summary>
    /// The layout is the same as the group above: ten plain 0, 86 slots with nothing inserted.
    /// </summary>
    public readonly static int[] e_05_itm01 = { 0, 86 };
    public readonly static int[] e_05_itm02 = { 0, 86 };
    public readonly static int[] e_05_itm03 = { 0, 86 };
    public readonly static int[] e_05_itm04 = { 0, 86 };
    public readonly static int[] e_05_itm05 = { 0, 86 };
    public readonly static int[] e_05_itm06 = { 0, 86 };
    public readonly static int[] e_05_itm07 = { 0, 86 };
    public readonly static int[] e_05_itm08 = { 0, 86 };
    public readonly static int[] e_05_itm09 = { 0, 86 };
    public readonly static int[] e_05_itm10 = { 0, 86 };

    /// <summary>
    /// This is the last all-plain e group before e_07. Its ten slots match e_04 and e_05 value for
    /// value.
    /// </summary>
    public readonly static int[] e_06_itm01 = { 0, 86 };
    public readonly static int[] e_06_itm02 = { 0, 86 };
    public readonly static int[] e_06_itm03 = { 0, 86 };
    public readonly static int[] e_06_itm04 = { 0, 86 };
    public readonly static int[] e_06_itm05 = { 0, 86 };
    public readonly static int[] e_06_itm06 = { 0, 86 };
    public readonly static int[] e_06_itm07 = { 0, 86 };
    public readonly static int[] e_06_itm08 = { 0, 86 };
    public readonly static int[] e_06_itm09 = { 0, 86 };
    public readonly static int[] e_06_itm10 = { 0, 86 };

    public readonly static int[] e_07_itm01 = { 0, 86 };
    /// <summary>
    /// Only itm02 differs in this group, inserting 84 then 46 for a length of 4. Like e_03_itm01
    /// and r_07_itm01, its first inner value is 84.
    /// </summary>
    public readonly static int[] e_07_itm02 = { 0, 84, 46, 86 };
    public readonly static int[] e_07_itm03 = { 0, 86 };
    public readonly static int[] e_07_itm04 = { 0, 86 };
    public readonly static int[] e_07_itm05 = { 0, 86 };
    public readonly static int[] e_07_itm06 = { 0, 86 };
    public readonly static int[] e_07_itm07 = { 0, 86 };
    public readonly static int[] e_07_itm08 = { 0, 86 };
    public readonly static int[] e_07_itm09 = { 0, 86 };
    public readonly static int[] e_07_itm10 = { 0, 86 };

    /// <summary>
    /// The r groups match the e groups in shape, with seven sets of ten slots. From r_01 through
    /// r_06, no slot holds anything beyond the plain 0, 86 pair.
    /// </summary>
    public readonly static int[] r_01_itm01 = { 0, 86 };
    public readonly static int[] r_01_itm02 = { 0, 86 };
    public readonly static int[] r_01_itm03 = { 0, 86 };
    public readonly static int[] r_01_itm04 = { 0, 86 };
    public readonly static int[] r_01_itm05 = { 0, 86 };
    public readonly static int[] r_01_itm06 = { 0, 86 };
    public readonly static int[] r_01_itm07 = { 0, 86 };
    public readonly static int[] r_01_itm08 = { 0, 86 };
    public readonly static int[] r_01_itm09 = { 0, 86 };
    public readonly static int[] r_01_itm10 = { 0, 86 };

    /// <summary>
    /// This group is made up of plain slots only, identical in content to r_01.
    /// </summary>
    public readonly static int[] r_02_itm01 = { 0, 86 };
    public readonly static int[] r_02_itm02 = { 0, 86 };
    public readonly static int[] r_02_itm03 = { 0, 86 };
    public readonly static int[] r_02_itm04 = { 0, 86 };
    public readonly static int[] r_02_itm05 = { 0, 86 };
    public readonly static int[] r_02_itm06 = { 0, 86 };
    public readonly static int[] r_02_itm07 = { 0, 86 };
    public readonly static int[] r_02_itm08 = { 0, 86 };
    public readonly static int[] r_02_itm09 = { 0, 86 };
    public readonly static int[] r_02_itm10 = { 0, 86 };

    /// <summary>
    /// This group is made up of plain slots only. Changing any value here affects just this one
    /// field, because no two fields share an array.
    /// </summary>
    public readonly static int[] r_03_itm01 = { 0, 86 };
    public readonly static int[] r_03_itm02 = { 0, 86 };
    public readonly static int[] r_03_itm03 = { 0, 86 };
    public readonly static int[] r_03_itm04 = { 0, 86 };
    public readonly static int[] r_03_itm05 = { 0, 86 };
    public readonly static int[] r_03_itm06 = { 0, 86 };
    public readonly static int[] r_03_itm07 = { 0, 86 };
    public readonly static int[] r_03_itm08 = { 0, 86 };
    public readonly static int[] r_03_itm09 = { 0, 86 };
    public readonly static int[] r_03_itm10 = { 0, 86 };

    /// <summary>
    /// This group is made up of plain slots only; r_04 has no inserted values.
    /// </summary>
    public readonly static int[] r_04_itm01 = { 0, 86 };
    public readonly static int[] r_04_itm02 = { 0, 86 };
    public readonly static int[] r_04_itm03 = { 0, 86 };
    public readonly static int[] r_04_itm04 = { 0, 86 };
    public readonly static int[] r_04_itm05 = { 0, 86 };
    public readonly static int[] r_04_itm06 = { 0, 86 };
    public readonly static int[] r_04_itm07 = { 0, 86 };
    public readonly static int[] r_04_itm08 = { 0, 86 };
    public readonly static int[] r_04_itm09 = { 0, 86 };
    public readonly static int[] r_04_itm10 = { 0, 86 };

    /// <summary>
    /// This group is made up of plain slots only, the same as the r groups on either side of it.
    /// </summary>
    public readonly static int[] r_05_itm01 = { 0, 86 };
    public readonly static int[] r_05_itm02 = { 0, 86 };
    public readonly static int[] r_05_itm03 = { 0, 86 };
    public readonly static int[] r_05_itm04 = { 0, 86 };
    public readonly static int[] r_05_itm05 = { 0, 86 };
    public readonly static int[] r_05_itm06 = { 0, 86 };
    public readonly static int[] r_05_itm07 = { 0, 86 };
    public readonly static int[] r_05_itm08 = { 0, 86 };
    public readonly static int[] r_05_itm09 = { 0, 86 };
    public readonly static int[] r_05_itm10 = { 0, 86 };

    /// <summary>
    /// This is the last all-plain r group before r_07.
    /// </summary>
    public readonly static int[] r_06_itm01 = { 0, 86 };
    public readonly static int[] r_06_itm02 = { 0, 86 };
    public readonly static int[] r_06_itm03 = { 0, 86 };
    public readonly static int[] r_06_itm04 = { 0, 86 };
    public readonly static int[] r_06_itm05 = { 0, 86 };
    public readonly static int[] r_06_itm06 = { 0, 86 };
    public readonly static int[] r_06_itm07 = { 0, 86 };
    public readonly static int[] r_06_itm08 = { 0, 86 };
    public readonly static int[] r_06_itm09 = { 0, 86 };
    public readonly static int[] r_06_itm10 = { 0, 86 };

    /// <summary>
    /// This is the only r slot with extra values: itm01 inserts 84 then 69, which gives it length
    /// 4. The other nine slots in r_07 stay plain.
    /// </summary>
    public readonly static int[] r_07_itm01 = { 0, 84, 69, 86 };
    public readonly static int[] r_07_itm02 = { 0, 86 };
    public readonly static int[] r_07_itm03 = { 0, 86 };
    public readonly static int[] r_07_itm04 = { 0, 86 };
    public readonly static int[] r_07_itm05 = { 0, 86 };
    public readonly static int[] r_07_itm06 = { 0, 86 };
    public readonly static int[] r_07_itm07 = { 0, 86 };
    public readonly static int[] r_07_itm08 = { 0, 86 };
    public readonly static int[] r_07_itm09 = { 0, 86 };
    public readonly static int[] r_07_itm10 = { 0, 86 };

    /// <summary>
    /// None of the seven b groups inserts any value, so all seventy b slots hold exactly 0 then 86.
    /// </summary>
    public readonly static int[] b_01_itm01 = { 0, 86 };
    public readonly static int[] b_01_itm02 = { 0, 86 };
    public readonly static int[] b_01_itm03 = { 0, 86 };
    public readonly static int[] b_01_itm04 = { 0, 86 };
    public readonly static int[] b_01_itm05 = { 0, 86 };
    public readonly static int[] b_01_itm06 = { 0, 86 };
    public readonly static int[] b_01_itm07 = { 0, 86 };
    public readonly static int[] b_01_itm08 = { 0, 86 };
    public readonly static int[] b_01_itm09 = { 0, 86 };
    public readonly static int[] b_01_itm10 = { 0, 86 };

    public readonly static int[] b_02_itm01 = { 0, 86 };
    public readonly static int[] b_02_itm02 = { 0, 86 };
    public readonly static int[] b_02_itm03 = { 0, 86 };
    public readonly static int[] b_02_itm04 = { 0, 86 };
    public readonly static int[] b_02_itm05 = { 0, 86 };
    public readonly static int[] b_02_itm06 = { 0, 86 };
    public readonly static int[] b_02_itm07 = { 0, 86 };
    public readonly static int[] b_02_itm08 = { 0, 86 };
    public readonly static int[] b_02_itm09 = { 0, 86 };
    public readonly static int[] b_02_itm10 = { 0, 86 };

    public readonly static int[] b_03_itm01 = { 0, 86 };
    public readonly static int[] b_03_itm02 = { 0, 86 };
    public readonly static int[] b_03_itm03 = { 0, 86 };
    public readonly static int[] b_03_itm04 = { 0, 86 };
    public readonly static int[] b_03_itm05 = { 0, 86 };
    public readonly static int[] b_03_itm06 = { 0, 86 };
    public readonly static int[] b_03_itm07 = { 0, 86 };
    public readonly static int[] b_03_itm08 = { 0, 86 };
    public readonly static int[] b_03_itm09 = { 0, 86 };
    public readonly static int[] b_03_itm10 = { 0, 86 };

    /// <summary>
    /// This group is made up of plain slots only, like every b group.
    /// </summary>
    public readonly static int[] b_04_itm01 = { 0, 86 };
    public readonly static int[] b_04_itm02 = { 0, 86 };
    public readonly static int[] b_04_itm03 = { 0, 86 };
    public readonly static int[] b_04_itm04 = { 0, 86 };
    public readonly static int[] b_04_itm05 = { 0, 86 };
    public readonly static int[] b_04_itm06 = { 0, 86 };
    public readonly static int[] b_04_itm07 = { 0, 86 };
    public readonly static int[] b_04_itm08 = { 0, 86 };
    public readonly static int[] b_04_itm09 = { 0, 86 };
    public readonly static int[] b_04_itm10 = { 0, 86 };

    public readonly static int[] b_05_itm01 = { 0, 86 };
    public readonly static int[] b_05_itm02 = { 0, 86 };
    public readonly static int[] b_05_itm03 = { 0, 86 };
    public readonly static int[] b_05_itm04 = { 0, 86 };
    public readonly static int[] b_05_itm05 = { 0, 86 };
    public readonly static int[] b_05_itm06 = { 0, 86 };
    public readonly static int[] b_05_itm07 = { 0, 86 };
    public readonly static int[] b_05_itm08 = { 0, 86 };
    public readonly static int[] b_05_itm09 = { 0, 86 };
    public readonly static int[] b_05_itm10 = { 0, 86 };

    public readonly static int[] b_06_itm01 = { 0, 86 };
    public readonly static int[] b_06_itm02 = { 0, 86 };
    public readonly static int[] b_06_itm03 = { 0, 86 };
    public readonly static int[] b_06_itm04 = { 0, 86 };
    public readonly static int[] b_06_itm05 = { 0, 86 };
    public readonly static int[] b_06_itm06 = { 0, 86 };
    public readonly static int[] b_06_itm07 = { 0, 86 };
    public readonly static int[] b_06_itm08 = { 0, 86 };
    public readonly static int[] b_06_itm09 = { 0, 86 };
    public readonly static int[] b_06_itm10 = { 0, 86 };

    /// <summary>
    /// This is the last b group, and like the others it is made up of plain slots only.
    /// </summary>
    public readonly static int[] b_07_itm01 = { 0, 86 };
    public readonly static int[] b_07_itm02 = { 0, 86 };
    public readonly static int[] b_07_itm03 = { 0, 86 };
    public readonly static int[] b_07_itm04 = { 0, 86 };
    public readonly static int[] b_07_itm05 = { 0, 86 };
    public readonly static int[] b_07_itm06 = { 0, 86 };
    public readonly static int[] b_07_itm07 = { 0, 86 };
    public readonly static int[] b_07_itm08 = { 0, 86 };
    public readonly static int[] b_07_itm09 = { 0, 86 };
    public readonly static int[] b_07_itm10 = { 0, 86 };

    /// <summary>
    /// This is the single m group. A field with this same name and the same contents is declared
    /// separately in Event_w_b. The two are distinct arrays, so a write to one is not visible
    /// through the other.
    /// </summary>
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
