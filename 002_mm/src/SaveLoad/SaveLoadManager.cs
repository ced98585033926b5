using UnityEngine;

namespace SaveLoad
{
    /// <summary>
    /// ロード結果.
    /// </summary>
    //------------------------------       
    public enum eLoadResult
    {
        /// <summary>値無し</summary>
        None = 0,

        /// <summary>ロードに成功</summary>
        Success = 1,

        /// <summary>セーブファイルが存在しない</summary>
        NotFileExists = 2,

        /// <summary>ロードに失敗</summary>
        Failure = 3,

        /// <summary>セーブデータが壊れている</summary>
        FileBroken = 4,
    };

    /// <summary>
    /// セーブ結果.
    /// </summary>
    //------------------------------       
    public enum eSaveResult
    {
        /// <summary>値無し</summary>
        None = 0,

        /// <summary>セーブに成功</summary>
        Success = 1,

        /// <summary>セーブに失敗</summary>
        Failure = 2,
    };
}
