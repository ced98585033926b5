/*
 * Lists lightning kinds, valued 0 to 4 by position; None is last, so default(eLightningType) is
 * LightingVolt.
 */
using UnityEngine;

namespace LightningShotChild
{
    //---------------------------------------.
    // 定数.
    //---------------------------------------.
    public enum eLightningType
    {
        LightingVolt,
        LightingVolt_Black,
        LightingVolt_Another,

        Arrestor,

        None,
    };
}
