/*
 * Declares effect kinds (Fire through Thunder) and movement kinds. Both enums end with None, so
 * the default of each is its first member, Fire or Stop, not None.
 */
using UnityEngine;

namespace PsychicsPointChild
{
    //---------------------------------------.
    // 定数.
    //---------------------------------------.
    public enum eEffectType
    {
        Fire,
        FireBomb,
        Water,
        WaterBlack,
        Thunder,
        None,
    };

    //---------------------------------------.
    // 処理種別.
    //---------------------------------------.
    public enum eMoveType : int
    {
        Stop,           // 停止.
        Move,           // 移動.
        PlayerTrace,    // プレイヤー追尾.
        RandomRect,     // ランダム移動.
        RandomSlant,    // ランダム移動.
        EnemyTrace,     // 敵追尾.

        /// <summary>
        /// None is 6, one past EnemyTrace.
        /// </summary>
        None,           // 無し.
    };
}
