/*
 * Unsigned ranks, HEAD smallest and TAIL largest, spanning the full uint range.
 */
using UnityEngine;

namespace mm
{
    public enum PRIORITY : uint
    {
        HEAD = 0,
        SYS = 0xFF,
        USER = 0xFFFF,
        TAIL = 0xFFFFFFFF
    }
}
