/**
 *  @file   MonsterDefinition.cs
 *  @brief  定義
 */
namespace mm
{
    //**************************************************
    // 定義
    //**************************************************

    /**
     * @brief モンスターID.
     */
    public enum EMonster
    {
        /// <summary>
        /// The explicit 0 anchors the list, and every later member counts up by one from its
        /// position, so Enm001_a is 2 and Enm002_a is 14.
        /// </summary>
        Enm000_a = 0,
        Enm000_b,
        Enm001_a,
        Enm001_b,
        Enm001_c,
        Enm001_d,
        Enm001_e,
        Enm001_f,
        Enm001_g,
        Enm001_h,
        Enm001_i,
        Enm001_j,
        Enm001_k,
        Enm001_l,
        Enm002_a,
        Enm002_b,
        Enm002_c,
        Enm003_a,
        Enm003_b,
        Enm003_c,
        Enm004_a,
        Enm004_b,
        Enm006_a,
        Enm006_b,
        Enm006_c,
        Enm010_a,
        Enm010_b,
        Enm010_c,
        Enm010_d,
        Enm011_a,
        Enm011_b,
        Enm011_c,
        Enm011_d,
        Enm012_a,
        Enm012_b,
        Enm012_c,
        Enm012_d,
        Enm012_e,
        Enm013_a,
        Enm013_b,
        Enm013_c,
        Enm013_d,
        Enm013_e,
        Enm013_f,
        Enm014_a,
        Enm014_b,
        Enm014_c,
        Enm014_d,
        Enm015_a,
        Enm015_b,
        Enm015_c,
        Enm019_a,
        Enm019_b,
        Enm019_c,
        Enm019_d,
        Enm021_a,
        Enm021_b,
        Enm021_c,
        Enm022_a,
        Enm022_b,
        Enm023_a,
        Enm023_b,
        Enm023_c,
        Enm024_a,
        Enm024_b,
        Enm024_c,
        /// <summary>
        /// Enm026_a to Enm026_g take 66 to 72, and the numbered Enm026_01 to Enm026_12 groups below
        /// continue from 73 with no gaps; blank lines between groups change no values.
        /// </summary>
        Enm026_a,
        Enm026_b,
        Enm026_c,
        Enm026_d,
        Enm026_e,
        Enm026_f,
        Enm026_g,

        Enm026_01_a,
        Enm026_01_b,
        Enm026_01_c,
        Enm026_01_d,
        Enm026_01_e,

        Enm026_02_a,
        Enm026_02_b,
        Enm026_02_c,
        Enm026_02_d,
        Enm026_02_e,
        Enm026_02_f,

        Enm026_03_a,

        Enm026_04_a,
        Enm026_04_b,
        Enm026_04_c,
        Enm026_04_d,
        Enm026_04_e,
        Enm026_04_f,
        Enm026_04_g,
        Enm026_04_h,
        Enm026_04_i,
        Enm026_04_j,
        Enm026_04_k,

        Enm026_05_a,
        Enm026_05_b,
        Enm026_05_c,

        Enm026_06_a,
        Enm026_06_b,
        Enm026_06_c,

        Enm026_07_a,
        Enm026_07_b,
        Enm026_07_c,
        Enm026_07_d,

        Enm026_08_a,
        Enm026_08_b,
        Enm026_08_c,
        Enm026_08_d,

        Enm026_09_a,
        Enm026_09_b,

        Enm026_10_a,
        Enm026_10_b,

        Enm026_11_a,

        Enm026_12_a,

        /// <summary>
        /// Enm028_a resumes at 116 after the Enm026 variants, and Enm044_e ends the ordinary
        /// monsters at 126.
        /// </summary>
        Enm028_a,
        Enm028_b,
        Enm028_c,
        Enm028_d,
        Enm028_e,
        Enm028_f,
        Enm044_a,
        Enm044_b,
        Enm044_c,
        Enm044_d,
        Enm044_e,

        /// <summary>
        /// Boss members start at 127 with Boss00Sml_a; inserting any member above this point shifts
        /// every later value by one, including the boss IDs.
        /// </summary>
        Boss00Sml_a,
        Boss00Sml_b,
        Boss00Lrg_a,
        Boss00Lrg_b,

        Boss01_a,

        Boss02_00_a,
        Boss02_01_a,
        Boss02_02_a,
        Boss02_03_a,
        Boss02_04_a,
        Boss02_Ex_a,
        Boss02_SdwB02_a,
        Boss02_SdwB02_b,
        Boss02_SdwB03_a,

        Boss03_00_a,
        Boss03_01_a,
        Boss03_01_b,
        Boss03_01_c,
        Boss03_02_a,
        Boss03_03_a,
        Boss03_04_a,

        Boss04_a,

        Boss05_a,
        Boss05_b,
        Boss05_c,
        Boss05_d,
        Boss05_e,
        /// <summary>
        /// Boss05_BindShot_a is 154 and Boss06_BindShot_a is 160, each inside its own boss block,
        /// so each of these two blocks spans six consecutive values.
        /// </summary>
        Boss05_BindShot_a,

        Boss06_a,
        Boss06_b,
        Boss06_c,
        Boss06_d,
        Boss06_e,
        Boss06_BindShot_a,

        Boss10_a,
        Boss10_b,
        Boss10_c,
        Boss10_d,
        Boss10_e,
        Boss10_f,

        Boss11_a,

        /// <summary>
        /// The UG and RG triples of Boss15 and Boss16 fill 168 to 179, just below BossPlayer01_a at
        /// 180.
        /// </summary>
        Boss15UG_a,
        Boss15UG_b,
        Boss15UG_c,
        Boss15RG_a,
        Boss15RG_b,
        Boss15RG_c,

        Boss16UG_a,
        Boss16UG_b,
        Boss16UG_c,
        Boss16RG_a,
        Boss16RG_b,
        Boss16RG_c,

        /// <summary>
        /// Last monster ID, 180: 181 monsters in all, with no count member.
        /// </summary>
        BossPlayer01_a,

        // Ends of the id ranges that BattleMonster and BattlePrize test; no monster of this build
        // lies in them.
        ENM070_SKT_R,
        /// <summary>
        /// These three names take ENM070_SKT_R's value, 181, one past BossPlayer01_a; because four
        /// names share one value, ToString or Enum.GetName on 181 returns only one of them, with no
        /// fixed choice, and Enum.GetValues lists 181 four times.
        /// </summary>
        ENM073_WLF_R = ENM070_SKT_R,
        AllRange00_001 = ENM070_SKT_R,
        BattleBoat_06_001 = ENM070_SKT_R,
    };
}
