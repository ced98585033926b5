/*
 * Holds a fixed table of entries and counts how many of them apply to a given chapter and are not
 * yet marked. Each entry has a start and end chapter, two integers, a field map index, a sixth
 * integer and a flag word. Global_GetPigLive walks the table by array index and drops entries by
 * flag bits and by an item check. It keeps entries whose inclusive chapter range contains the
 * requested chapter, then asks the global field parameters whether the stored flag for that index
 * is already set. Because that lookup uses the array position, each entry's place in the table is
 * also its key.
 */
using System.Reflection.Emit;
using UnityEngine;

public class FieldNoiseOfFlag
{
    public FieldNoiseOfFlag()
    {
    }

    /// <summary>
    /// Static and shared by all callers. Entry order matters: Global_GetPigLive passes each entry's
    /// array index to Seq_Fld_GetPigFlg, so inserting, removing or reordering entries changes which
    /// stored flag every later entry is checked against. The first block of entries carries flag 0.
    /// The later entries carry 2u or 3u. Both of those values have bit 2 set, so the count skips
    /// them. Entries whose start and end chapters differ, such as Shiki_Day5 to Shiki_Day7, cover
    /// every chapter whose enum number lies between the two, inclusive.
    /// </summary>
    public static readonly FieldParam.FIX_NOISE_OF_FLAG_KIND[] fixNoiseOfFlagKind = new FieldParam.FIX_NOISE_OF_FLAG_KIND[]
    {
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day2, PlayerParam.eChapterType.Beat_Day2, 2878, 314, FieldMap.eIdx.we001, 157, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk001, 158, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day4, PlayerParam.eChapterType.Shiki_Day4, 963, 371, FieldMap.eIdx.ce001, 159, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day6, PlayerParam.eChapterType.Beat_Day6, 734, 63, FieldMap.eIdx.so002, 160, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk002, 161, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day6, PlayerParam.eChapterType.Joshua_Day6, 730, 1269, FieldMap.eIdx.ce003, 162, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day2, PlayerParam.eChapterType.Beat_Day2, 830, 435, FieldMap.eIdx.ce004, 163, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk004, 164, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day6, PlayerParam.eChapterType.Shiki_Day6, 1235, 620, FieldMap.eIdx.no009, 165, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day7, PlayerParam.eChapterType.Joshua_Day7, 2201, 600, FieldMap.eIdx.we004, 166, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day5, PlayerParam.eChapterType.Joshua_Day5, 100, 426, FieldMap.eIdx.so001, 167, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day5, PlayerParam.eChapterType.Beat_Day5, 505, 920, FieldMap.eIdx.no010, 168, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day5, PlayerParam.eChapterType.Beat_Day5, 650, 1425, FieldMap.eIdx.so001, 169, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk012, 170, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 2180, 490, FieldMap.eIdx.ea003, 171, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk003, 172, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk006, 173, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk009, 174, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day2, PlayerParam.eChapterType.Joshua_Day2, 1119, 320, FieldMap.eIdx.no005, 175, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day2, PlayerParam.eChapterType.Joshua_Day2, 44, 525, FieldMap.eIdx.no002, 176, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day6, PlayerParam.eChapterType.Joshua_Day6, 175, 417, FieldMap.eIdx.no004, 177, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day5, PlayerParam.eChapterType.Beat_Day5, 665, 733, FieldMap.eIdx.no001, 178, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day2, PlayerParam.eChapterType.Joshua_Day2, 1870, 722, FieldMap.eIdx.no003, 179, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk005, 180, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day5, PlayerParam.eChapterType.Joshua_Day5, 700, 607, FieldMap.eIdx.ea003, 181, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day6, PlayerParam.eChapterType.Beat_Day6, 587, 780, FieldMap.eIdx.no006, 182, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk007, 183, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk008, 184, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day4, PlayerParam.eChapterType.Joshua_Day4, 1457, 951, FieldMap.eIdx.no005, 185, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day3, PlayerParam.eChapterType.Beat_Day3, 95, 595, FieldMap.eIdx.ce002, 186, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk010, 187, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day3, PlayerParam.eChapterType.Beat_Day3, 1488, 628, FieldMap.eIdx.ce002, 188, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1050, 80, FieldMap.eIdx.mk011, 189, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 340, 140, FieldMap.eIdx.mk013, 190, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Secret, PlayerParam.eChapterType.Secret, 1770, 140, FieldMap.eIdx.mk013, 191, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day2, PlayerParam.eChapterType.Shiki_Day2, 1680, 817, FieldMap.eIdx.so001, 192, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day2, PlayerParam.eChapterType.Shiki_Day2, 1060, 715, FieldMap.eIdx.ce004, 193, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day3, PlayerParam.eChapterType.Shiki_Day3, 124, 110, FieldMap.eIdx.we001, 194, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day3, PlayerParam.eChapterType.Shiki_Day3, 263, 393, FieldMap.eIdx.we004, 195, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day4, PlayerParam.eChapterType.Shiki_Day4, 66, 389, FieldMap.eIdx.ce002, 196, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day5, PlayerParam.eChapterType.Shiki_Day6, 450, 1235, FieldMap.eIdx.no005, 197, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day5, PlayerParam.eChapterType.Shiki_Day7, 1440, 670, FieldMap.eIdx.no001, 198, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day7, PlayerParam.eChapterType.Shiki_Day7, 887, 854, FieldMap.eIdx.no010, 199, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day3, PlayerParam.eChapterType.Joshua_Day4, 1427, 427, FieldMap.eIdx.ea002, 200, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day3, PlayerParam.eChapterType.Joshua_Day4, 850, 450, FieldMap.eIdx.no002, 201, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day7, PlayerParam.eChapterType.Joshua_Day7, 976, 1520, FieldMap.eIdx.we003, 202, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day1, PlayerParam.eChapterType.Beat_Day1, 882, 1467, FieldMap.eIdx.so001, 203, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day1, PlayerParam.eChapterType.Beat_Day2, 250, 60, FieldMap.eIdx.so002, 204, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day5, PlayerParam.eChapterType.Beat_Day7, 483, 449, FieldMap.eIdx.no008, 205, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day7, PlayerParam.eChapterType.Beat_Day7, 60, 70, FieldMap.eIdx.ea001, 206, 0u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day3, PlayerParam.eChapterType.Joshua_Day3, 750, 300, FieldMap.eIdx.ea001, 73, 2u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day6, PlayerParam.eChapterType.Joshua_Day6, 776, 175, FieldMap.eIdx.no001, 36, 2u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day2, PlayerParam.eChapterType.Beat_Day2, 950, 100, FieldMap.eIdx.ce001, 48, 2u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day5, PlayerParam.eChapterType.Beat_Day5, 820, 414, FieldMap.eIdx.we001, 49, 2u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day3, PlayerParam.eChapterType.Shiki_Day3, 60, 120, FieldMap.eIdx.we005, 7, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day4, PlayerParam.eChapterType.Shiki_Day4, 584, 684, FieldMap.eIdx.ce002, 26, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day4, PlayerParam.eChapterType.Shiki_Day4, 963, 274, FieldMap.eIdx.ce001, 27, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day5, PlayerParam.eChapterType.Shiki_Day5, 100, 316, FieldMap.eIdx.no005, 9, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Shiki_Day7, PlayerParam.eChapterType.Shiki_Day7, 1000, 270, FieldMap.eIdx.so002, 19, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day2, PlayerParam.eChapterType.Joshua_Day2, 428, 190, FieldMap.eIdx.no002, 33, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day5, PlayerParam.eChapterType.Joshua_Day5, 1300, 400, FieldMap.eIdx.no006, 31, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Joshua_Day7, PlayerParam.eChapterType.Joshua_Day7, 1142, 350, FieldMap.eIdx.we004, 15, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day1, PlayerParam.eChapterType.Beat_Day1, 569, 1458, FieldMap.eIdx.so001, 29, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day1, PlayerParam.eChapterType.Beat_Day1, 688, 1458, FieldMap.eIdx.so001, 28, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day3, PlayerParam.eChapterType.Beat_Day3, 96, 872, FieldMap.eIdx.we005, 8, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day6, PlayerParam.eChapterType.Beat_Day6, 830, 485, FieldMap.eIdx.ce004, 10, 3u),
        new FieldParam.FIX_NOISE_OF_FLAG_KIND(PlayerParam.eChapterType.Beat_Day7, PlayerParam.eChapterType.Beat_Day7, 1983, 297, FieldMap.eIdx.ex002, 20, 3u)
    };

    /// <summary>
    /// Returns the table length. The counting loop calls it on every iteration as its bound.
    /// </summary>
    public static int fixNoiseOfFlagKindSize()
    {
        return fixNoiseOfFlagKind.Length;
    }

    /// <summary>
    /// Returns a count from zero up to the table length. An entry adds one only if it passes every
    /// test in order: bit 2 of its flag is clear; if bit 1 is set, the item check succeeds; its
    /// chapter range holds inChapter; and its per-index stored flag is not yet set. For example,
    /// index 0 (Beat_Day2 to Beat_Day2, flag 0) adds 1 when inChapter is Beat_Day2 and
    /// Seq_Fld_GetPigFlg(0) returns false. Index 50 (flag 2u) never adds anything. An empty table
    /// would return 0.
    /// </summary>
    public static int Global_GetPigLive(PlayerParam.eChapterType inChapter)
    {
        // Incremented once per entry that passes all checks, so it can never exceed the table
        // length.
        int result = 0;

        // Walks every entry by position, because the index itself is the argument to the
        // stored-flag lookup below.
        for (int i = 0; i < fixNoiseOfFlagKindSize(); i++)
        {
            // Bit 2 excludes an entry outright, before any item or chapter test. With the current
            // data, this removes every entry whose flag is 2u or 3u.
            if ((fixNoiseOfFlagKind[i].flag & 2u) != 0u)
                continue;

            // Bit 1 makes the entry depend on ParameterUtility.CheckItemHave(712, 1, 0). If that
            // call returns false, the entry is skipped. If bit 1 is clear, the item is not
            // consulted at all.
            if ((fixNoiseOfFlagKind[i].flag & 1u) != 0u &&
                !ParameterUtility.CheckItemHave(712, 1, 0))
                continue;

            // Compares enum values as integers, so the range test depends on the numeric order of
            // PlayerParam.eChapterType and not on the names. Both ends are inclusive: an entry
            // whose start equals its end matches only that one chapter. The stored-flag lookup
            // comes last through short-circuit evaluation, so it is queried only for entries
            // already in range.
            if ((int)fixNoiseOfFlagKind[i].startChapter <= (int)inChapter &&
                (int)inChapter <= (int)fixNoiseOfFlagKind[i].endChapter &&
                !Global.GetFieldParam().Seq_Fld_GetPigFlg(i))
            {
                // A set stored flag for index i leaves the count unchanged, so entries that were
                // already marked drop out of the total.
                result++;
            }
        }

        // The result is recomputed on every call from the table and the current stored flags.
        // Nothing is cached between calls, so a change to a stored flag shows up on the next call.
        return result;
    }
}
