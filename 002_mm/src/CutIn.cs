/*
 * Abstract base for a cut-in sequence. It stores the partner type and level, caches the
 * SPBattleFeatSub instance and starts the timer at zero. Subclasses build the character and
 * background pieces and drive them through setup, updateCutIn and Destroy.
 */
using UnityEngine;

public abstract class CutIn
{
    public SpecialBattleManager.ePartnerType mPartnerType;
    public int mPartnerLv;

    protected float mEndTime;

    protected float mTime;

    protected SPBattleFeatSub mSpbFeatSub;
    public CutInChara NekuSprite
    {
        get;
        set;
    }
    public CutInChara PartnerSprite
    {
        get;
        set;
    }
    public CutInBackGround BGSprite
    {
        get;
        set;
    }
    public abstract void setup();

    protected const string cShikiBGTextureAdress = "Textures/BG/Btl_Spe_BG_UG_A";

    public CutIn(SpecialBattleManager.ePartnerType inPartnerType, int inPartnerLv)
    {
        mPartnerType = inPartnerType;
        mPartnerLv = inPartnerLv;
        mSpbFeatSub = SPBattleFeatSub.getInstance();

        mTime = 0.0f;
    }

    public abstract bool updateCutIn();

    public abstract void Destroy();
}
