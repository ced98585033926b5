/*
 * Loads the character sprite for a cut-in from a prefab chosen by partner type and level. At level
 * 1 only, a second copy of the same prefab serves as a shadow, and both start hidden. Subclasses
 * supply the per-frame Update, reached through mainUpdate, and the GameUpdate pair, using the z
 * constants to layer the sprites. Destroy releases whatever was created.
 */
using UnityEngine;

public abstract class CutInChara
{
    public PackedSprite CharaSprite
    {
        get;
        set;
    }
    public PackedSprite ShadowSprite
    {
        get;
        set;
    }
    protected SpecialBattleManager.ePartnerType mPartnerType;
    private int mPartnerLv;
    protected bool mIsPartner;

    protected Rect mBattleRect;
    /// <summary>
    /// Partner layers sit one unit further in z than Neku's, and each shadow sits 0.02 further than
    /// its own character.
    /// </summary>
    protected float mZOffsetNeku = 18;
    protected float mZOffsetNekuShadow = 18.02f;
    protected float mZOffsetPartner = 19;
    protected float mZOffsetPartnerShadow = 19.02f;

    private const string cAdressShikiLv1 = "Prefabs/PartnerBattle/CutIn/Btl_SpeCI_00";
    private const string cAdressJoshuaLv1 = "Prefabs/PartnerBattle/CutIn/Btl_SpeCI_10";
    private const string cAdressBeatLv1 = "Prefabs/PartnerBattle/CutIn/Btl_SpeCI_20";
    private const string cAdressShikiLv2 = "Prefabs/PartnerBattle/CutIn/Btl_SpeCI_01";
    private const string cAdressJoshuaLv2 = "Prefabs/PartnerBattle/CutIn/Btl_SpeCI_11";
    private const string cAdressBeatLv2 = "Prefabs/PartnerBattle/CutIn/Btl_SpeCI_21";
    private const string cAdressShikiLv3 = "Prefabs/PartnerBattle/CutIn/Btl_SpeCI_02";
    private const string cAdressJoshuaLv3 = "Prefabs/PartnerBattle/CutIn/Btl_SpeCI_12";
    private const string cAdressBeatLv3 = "Prefabs/PartnerBattle/CutIn/Btl_SpeCI_22";
    private const string cAdressShini = "Prefabs/Boss/Boss15_16";

    /// <summary>
    /// setSprite runs last because getSpriteAdress reads mPartnerType and mPartnerLv, which must
    /// already be set.
    /// </summary>
    public CutInChara(SpecialBattleManager.ePartnerType inPartnerType, int inPartnerLv, bool inIsPartner)
    {
        mPartnerType = inPartnerType;
        mPartnerLv = inPartnerLv;
        mIsPartner = inIsPartner;

        // Rect is a struct, so this is a snapshot of the draw rect at construction; later camera
        // changes are not reflected.
        mBattleRect = BattleCamera.GetBattleCamera.CameraDrawRect;
        CharaSprite = null;
        ShadowSprite = null;
        setSprite();
    }

    public abstract bool Update();

    public abstract void GameUpdateSetUp();
    public abstract bool GameUpdate();

    private void setSprite()
    {
        CharaSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(getSpriteAdress()), Vector3.zero, Quaternion.identity);
        CharaSprite.pixelPerfect = true;
        CharaSprite.autoResize = true;
        CharaSprite.CalcCamera = CalcCamera.GetCamera;
        CharaSprite.Hide(true);

        // The shadow is a separate instance so it can be moved on its own. For every level other
        // than 1 it stays null, so code touching ShadowSprite must check for null.
        if (mPartnerLv == 1)
        {
            ShadowSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(getSpriteAdress()), Vector3.zero, Quaternion.identity);
            ShadowSprite.pixelPerfect = true;
            ShadowSprite.autoResize = true;
            ShadowSprite.CalcCamera = CalcCamera.GetCamera;
            ShadowSprite.Hide(true);
        }
        else
        {
            ShadowSprite = null;
        }
    }

    private string getSpriteAdress()
    {

        string c = null;
        // Each of the three partners picks a prefab by level 1–3; JOSHUA at level 2 gives the path
        // ending in _11. A level outside that range, or a type with no case, leaves c null.
        switch (mPartnerType)
        {
            case SpecialBattleManager.ePartnerType.SHIKI:
                switch (mPartnerLv)
                {
                    case 1:
                        c = cAdressShikiLv1;
                        break;
                    case 2:
                        c = cAdressShikiLv2;
                        break;
                    case 3:
                        c = cAdressShikiLv3;
                        break;
                }
                break;
            case SpecialBattleManager.ePartnerType.JOSHUA:
                switch (mPartnerLv)
                {
                    case 1:
                        c = cAdressJoshuaLv1;
                        break;
                    case 2:
                        c = cAdressJoshuaLv2;
                        break;
                    case 3:
                        c = cAdressJoshuaLv3;
                        break;
                }
                break;
            case SpecialBattleManager.ePartnerType.BEAT:
                switch (mPartnerLv)
                {
                    case 1:
                        c = cAdressBeatLv1;
                        break;
                    case 2:
                        c = cAdressBeatLv2;
                        break;
                    case 3:
                        c = cAdressBeatLv3;
                        break;
                }
                break;
            // YASHIRO uses one prefab and ignores the level.
            case SpecialBattleManager.ePartnerType.YASHIRO:
                c = cAdressShini;
                break;
        }
        return c;
    }

    /// <summary>
    /// Each sprite is hidden, deleted and has its GameObject destroyed, then is nulled, so repeated
    /// calls skip it.
    /// </summary>
    public void Destroy()
    {
        if (CharaSprite != null)
        {
            CharaSprite.Hide(true);
            CharaSprite.Delete();
            GameObject.Destroy(CharaSprite.gameObject);
            CharaSprite = null;
        }
        if (ShadowSprite != null)
        {
            ShadowSprite.Hide(true);
            ShadowSprite.Delete();
            GameObject.Destroy(ShadowSprite.gameObject);
            ShadowSprite = null;
        }
    }

    /// <summary>
    /// Passes the subclass's Update result through unchanged.
    /// </summary>
    public bool mainUpdate()
    {
        return Update();
    }
}
