/*
 * Declares the integer-backed enums that name obstacles: obstacle IDs, obstacle set IDs, weight
 * kinds, per-field obstacle IDs and animation states. No member is given an explicit value, so
 * each one takes its position in the list, starting at 0. These enums hold no state and have no
 * methods.
 */
namespace ObstacleData
{
    //------------------------------------------------------------------------.
    //
    //     障害物の識別ID.
    //
    //------------------------------------------------------------------------.
    public enum eObstacleType : int
    {
        Obstacle00, 
        Obstacle01, 
        Obstacle02,
        Obstacle03,
        Obstacle04,
        Obstacle05,
        Obstacle06,
        Obstacle07,
        Obstacle08,
        Obstacle09,
        Obstacle10,
        Obstacle11,
        Obstacle12,
        Obstacle13,
        Obstacle14,
        Obstacle15,
        Obstacle16,
        Obstacle17,
        Obstacle18,
        Obstacle19,
        Obstacle20,
        Obstacle21,
        Obstacle22,
        Obstacle23,
        Obstacle24,
        /// <summary>
        /// None is 25, one past Obstacle24, so default(eObstacleType) is Obstacle00 rather than
        /// None.
        /// </summary>
        None,
    }

    //------------------------------------------------------------------------.
    //
    // 障害物セットID.
    // 各フィールドで使用する障害物のセットの定義.
    //
    //------------------------------------------------------------------------.
    public enum eObstacleSetType : int
    {
        /// <summary>
        /// Unlike eObstacleType, None here is 0 and so the default; L1 to L3 are 1 to 3, M1 and M2
        /// are 4 and 5, S1 to S9 are 6 to 14.
        /// </summary>
        None,
        L1, L2, L3,
        M1, M2,
        S1, S2, S3,
        S4, S5, S6,
        S7, S8, S9,
    }

    //------------------------------------------------------------------------.
    //
    //     障害物の重さ種別.
    //
    //------------------------------------------------------------------------.
    public enum eWeightType : int
    {
        LIGHT,      // 軽.
        HEAVY,      // 重.
        TUMBLE,		// 転がる.
        CUSTOM,     // 個別.
    }

    //------------------------------------------------------------------------.
    //
    // フッィールドで使用する障害物ID.
    //
    //------------------------------------------------------------------------.
    public enum eObstacleFieldID : int
    {
        /// <summary>
        /// Values follow position, not the digits in the names: CE001 to CE004 are 0 to 3, NO001 is
        /// 4, NO008 is 10, MK014 is 19 and EX001 is 22.
        /// </summary>
        CE001,
        CE002,
        CE003,
        CE004,

        NO001,
        NO002,
        NO003,
        NO004,
        NO005,
        NO006,
        NO008,
        NO009,
        NO010,

        EA001,
        EA002,
        EA003,

        SO001,
        SO002,

        WE001,
        MK014,
        WE003,
        WE004,

        EX001,
    }

    //------------------------------------------------------------------------.
    //
    //     障害物のアニメーション状態.
    //
    //------------------------------------------------------------------------.
    public enum eObstacleAnim : int
    {
        IDLE,
        CATCH,
        ETC,
    }
}
