/*
 * Declares animation ids, return codes, a per-sprite state struct and constants for a multi-sprite
 * battle feat. The constructor and BtlFeat20_MultiEntry hold no statements.
 */
using UnityEngine;

public class SPBtlFeat20_Multi
{
    /// <summary>
    /// Ids run from 0 to 3, so ANM3_ID_MAX is 4, the number of ids before it.
    /// </summary>
    public enum ANM3_ID_APPROACH
    {
        ANM3_ID_CUT_SIDE= 0,
        ANM3_ID_STAB,
        ANM3_ID_APPROACH,
        ANM3_ID_ATK0,
        ANM3_ID_MAX
    };

    /// <summary>
    /// Procedures of this shape tell their caller through RETPRC whether to continue, end or retry.
    /// </summary>
    public delegate RETPRC BTLFEAT_PROC();

    public struct BtlFeat20_MultiSprite
    {
        public PackedSprite anm;
        public PackedSprite eff;
        public bool bAnm;
        public float posX;
        public float posY;
        public float posZ;
        public float scaleX;
        public float scaleU;
        public float alpha;
        public bool bFlip;
        public int id;
    };

    public enum RETPRC {
        CONTINUE = 0,
        END      = 1,
        RETRY    = 2,
    };

    private const int LIGHTBALL_NUM = 4;
    private const int FEAT20ATK_MOV_SPD = 16;

    private Rect rect;

    public SPBtlFeat20_Multi()
    {

    }

    public void BtlFeat20_MultiEntry(int id,float x,float y, float z,bool blFlip)
    {

    }
}
