/*
 * Holds the equipment menu's working data and turns it into the per-character figures the menu
 * shows. MenuEquipData describes one item, either a catalogue entry or an equipped slot, and
 * MenuEquipStatus holds one character's shown figures. MEWORK owns both kinds of array.
 * ME_ItemData_SetAll fills the catalogue from the item tables and then calls ME_LoadStatusData,
 * which reads base values from player data and derives bonuses through ME_GetAtkAdd, ME_GetDefAdd
 * and ME_GetHpAdd; ME_UpdateStatusData later recomputes only those derived parts. Seal counters
 * feed the attack and defence totals, and the CD helpers map item ids to menu background music
 * labels.
 */
using System;
using UnityEngine;
public partial class UIButtonLayout : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Describes one item: either a catalogue entry in MEWORK.itmLst or one equipped slot in
    /// MEWORK.setLst. A slot counts as empty when id equals Item.ItemParam.cItemSetNone, which is
    /// what the total methods test before adding anything.
    /// </summary>
    private class MenuEquipData
    {
        /// <summary>
        /// One entry per character index, read by ME_PtrSyncAdd through the eating character's
        /// index. The initializer lists four values, so EQUIPCHR_MAX has to be a constant equal to
        /// four for this to compile, which is why Copy copies exactly indices 0 to 3.
        /// </summary>
        public short[] syncAdd = new short[EQUIPCHR_MAX]
        {
                0,
                0,
                0,
                0
        };

        public ushort id { get; set; }
        public ushort grpID { get; set; }
        public ushort type { get; set; }
        public ushort part { get; set; }
        public ushort stomach { get; set; }
        public ushort brave { get; set; }
        public short atkAdd { get; set; }
        public short defAdd { get; set; }
        public short hpAdd { get; set; }
        public ushort num { get; set; }
        public ushort howGet { get; set; }
        public ushort abilityFlg { get; set; }
        public ushort brand { get; set; }
        public uint price { get; set; }
        public ushort ablID { get; set; }
        public ushort ablOpenCast { get; set; }
        public ushort ablOpenLV { get; set; }
        public ushort paramID { get; set; }
        public short paramAdd { get; set; }
        /// <summary>
        /// Base sync of a food item; ME_PtrSyncAdd scales it by a rate chosen from syncAdd.
        /// </summary>
        public short syncBase { get; set; }
        /// <summary>
        /// Resets every field to the empty-slot state. brave and the add values go to zero, so an
        /// emptied slot adds nothing even to ME_GetBraveNow, which sums slots without testing id.
        /// </summary>
        public void SetNullData()
        {
            id = Item.ItemParam.cItemSetNone;
            grpID = 0;
            type = 0;
            part = ITEMCTGR_NONE;
            stomach = 0;
            brave = 0;
            atkAdd = 0;
            defAdd = 0;
            hpAdd = 0;
            num = 0;
            howGet = 0;
            abilityFlg = 0;
            brand = 14;
            price = 0u;
            ablID = 0;
            ablOpenCast = 0;
            ablOpenLV = 0;
            paramID = 0;
            paramAdd = 0;
            syncBase = 0;
            for (int i = 0; i < EQUIPCHR_MAX; i++)
            {
                syncAdd[i] = 0;
            }
        }
        /// <summary>
        /// Copies each value field from iFrom. syncAdd is copied element by element into this
        /// object's own array instead of taking iFrom's array, so later edits to one object's
        /// syncAdd do not show through the other.
        /// </summary>
        public void Copy(MenuEquipData iFrom)
        {
            id = iFrom.id;
            grpID = iFrom.grpID;
            type = iFrom.type;
            part = iFrom.part;
            stomach = iFrom.stomach;
            brave = iFrom.brave;
            atkAdd = iFrom.atkAdd;
            defAdd = iFrom.defAdd;
            hpAdd = iFrom.hpAdd;
            num = iFrom.num;
            howGet = iFrom.howGet;
            abilityFlg = iFrom.abilityFlg;
            brand = iFrom.brand;
            price = iFrom.price;
            ablID = iFrom.ablID;
            ablOpenCast = iFrom.ablOpenCast;
            ablOpenLV = iFrom.ablOpenLV;
            paramID = iFrom.paramID;
            paramAdd = iFrom.paramAdd;
            syncBase = iFrom.syncBase;
            syncAdd[0] = iFrom.syncAdd[0];
            syncAdd[1] = iFrom.syncAdd[1];
            syncAdd[2] = iFrom.syncAdd[2];
            syncAdd[3] = iFrom.syncAdd[3];
        }
    }
    /// <summary>
    /// One character's figures as shown in the menu; index 0 of MEWORK.status is the player
    /// character and 1 to 3 are the partners. The Now fields are loaded from player data and the
    /// Add fields are bonuses derived from equipped slots.
    /// </summary>
    private class MenuEquipStatus
    {
        public ushort hpNow { get; set; }
        public short hpAdd { get; set; }
        public ushort sync { get; set; }
        public ushort braveNow { get; set; }
        public ushort braveMax { get; set; }
        public ushort atkNow { get; set; }
        public short atkAdd { get; set; }
        public ushort defNow { get; set; }
        public short defAdd { get; set; }
        public ushort stomach { get; set; }
        public ushort stomachMax { get; set; }
    }
    private partial class MEWORK
    {
        /// <summary>
        /// Battle_GetPlyHP combines these as a base plus a per-level step: level 1 gives 200 and
        /// each further level adds 50.
        /// </summary>
        private const int BTL_PLY_HP_BASE = 200;
        private const int BTL_PLY_HP_COE = 50;
        /// <summary>
        /// Pairs each extra item label with a background music label. ME_IsItemCD looks up ItemID
        /// here to accept ids outside its fixed range, and ME_ChangeMenuBGM looks up the same
        /// ItemID to pick the BGMID it records.
        /// </summary>
        public static readonly UIButtonLayout.MEWORK.ExtraCDInfo[] ExtraCDTable = new UIButtonLayout.MEWORK.ExtraCDInfo[]
        {
                new UIButtonLayout.MEWORK.ExtraCDInfo(Item.eItemLabel.item_5001, SoundManager.eBGMLabel.DL01),
                new UIButtonLayout.MEWORK.ExtraCDInfo(Item.eItemLabel.item_5002, SoundManager.eBGMLabel.DL02),
                new UIButtonLayout.MEWORK.ExtraCDInfo(Item.eItemLabel.item_5003, SoundManager.eBGMLabel.DL03),
                new UIButtonLayout.MEWORK.ExtraCDInfo(Item.eItemLabel.item_5004, SoundManager.eBGMLabel.DL04),
                new UIButtonLayout.MEWORK.ExtraCDInfo(Item.eItemLabel.item_5005, SoundManager.eBGMLabel.DL05),
                new UIButtonLayout.MEWORK.ExtraCDInfo(Item.eItemLabel.item_5006, SoundManager.eBGMLabel.DL06),
                new UIButtonLayout.MEWORK.ExtraCDInfo(Item.eItemLabel.item_5007, SoundManager.eBGMLabel.DL07),
                new UIButtonLayout.MEWORK.ExtraCDInfo(Item.eItemLabel.item_5008, SoundManager.eBGMLabel.DL08),
                new UIButtonLayout.MEWORK.ExtraCDInfo(Item.eItemLabel.item_5009, SoundManager.eBGMLabel.DL09)
        };
        /// <summary>
        /// Fetched once when the MEWORK object is built; every later read of player data in this
        /// class goes through this reference.
        /// </summary>
        private PlayerParam param = PlayerParam.GetPlayerParam;
        /// <summary>
        /// Allocated in the constructor, so it is not null after construction.
        /// </summary>
        public UIButtonLayout.MenuEquipData selItem;
        public ushort flg;
        public ushort[] itemLstMax = new ushort[ITEMCTGR_MAX];
        public ushort[] sbarMaxID = new ushort[ITEMCTGR_MAX];
        public ushort[] sbarCntNum = new ushort[ITEMCTGR_MAX];
        public ushort[] sbarType = new ushort[ITEMCTGR_MAX];
        private Vector2 movPos;
        private ushort lastPosID;
        private ushort lastLstID;
        private ushort scrID;
        private ushort scrID_old;
        private ushort iconCnt;
        private ushort exit_mode;
        public ushort errText;
        public ushort helpPage;
        private ushort textU;
        /// <summary>
        /// Equipped sets indexed as [character, slot]. The totals read slots 0 to 3 of a row, and
        /// ME_PtrSyncAdd reads slot 4 of the given row for its syncBase and syncAdd.
        /// </summary>
        public UIButtonLayout.MenuEquipData[,] setLst = new UIButtonLayout.MenuEquipData[EQUIPCHR_MAX, ITEMSET_MAX];
        /// <summary>
        /// Catalogue of items, one entry per index, filled by ME_ItemData_SetAll from the item
        /// tables.
        /// </summary>
        public UIButtonLayout.MenuEquipData[] itmLst = new UIButtonLayout.MenuEquipData[Item.ItemParam.GetItemMax()];
        public int[,] itmLstCtgr = new int[ITEMCTGR_MAX, Item.ItemParam.GetItemMax()];
        /// <summary>
        /// Shown figures per character, filled by ME_LoadStatusData and refreshed by
        /// ME_UpdateStatusData.
        /// </summary>
        public UIButtonLayout.MenuEquipStatus[] status = new UIButtonLayout.MenuEquipStatus[EQUIPCHR_MAX];
        /// <summary>
        /// Running counts added by ME_AtkDefUpSealCnt. ME_GetAtkAdd and ME_GetDefAdd add the shiki
        /// pair to character 1, the joshua pair to character 2 and the beat pair to character 3;
        /// character 0 gets none of them.
        /// </summary>
        private ushort shikiAtkUp;
        private ushort shikiDefUp;
        private ushort joshuaAtkUp;
        private ushort joshuaDefUp;
        private ushort beatAtkUp;
        private ushort beatDefUp;
        /// <summary>
        /// Raised by ME_ChangeMenuBGM alongside the track label it stores in MiscParam.
        /// </summary>
        public bool bgmrequest;
        /// <summary>
        /// Fills every element of the object arrays with its own fresh instance, so the other
        /// methods can write fields straight into setLst, itmLst and status without null checks.
        /// itmLstCtgr holds plain ints and needs no such pass.
        /// </summary>
        public MEWORK()
        {
            for (int i = 0; i < EQUIPCHR_MAX; i++)
            {
                for (int j = 0; j < ITEMSET_MAX; j++)
                {
                    this.setLst[i, j] = new UIButtonLayout.MenuEquipData();
                }
            }
            for (int k = 0; k < Item.ItemParam.GetItemMax(); k++)
            {
                this.itmLst[k] = new UIButtonLayout.MenuEquipData();
            }
            for (int l = 0; l < EQUIPCHR_MAX; l++)
            {
                this.status[l] = new UIButtonLayout.MenuEquipStatus();
            }
            this.selItem = new UIButtonLayout.MenuEquipData();
        }
        /// <summary>
        /// Example: ilevel 1 gives 200 + 50 * 0 = 200, and ilevel 10 gives 200 + 50 * 9 = 650.
        /// ilevel 0 gives 150. The int result is cast to short.
        /// </summary>
        public static short Battle_GetPlyHP(short ilevel)
        {
            return (short)(BTL_PLY_HP_BASE + BTL_PLY_HP_COE * (ilevel - 1));
        }
        /// <summary>
        /// Accepts an id either in the fixed range 645 to 704 inclusive, the same range
        /// ME_ChangeMenuBGM indexes its own table with, or equal to any ItemID in ExtraCDTable.
        /// Every other id returns false.
        /// </summary>
        public bool ME_IsItemCD(ushort iid)
        {
            if (iid >= 645 && iid <= 704)
            {
                return true;
            }
            UIButtonLayout.MEWORK.ExtraCDInfo[] extraCDTable = UIButtonLayout.MEWORK.ExtraCDTable;
            for (int i = 0; i < extraCDTable.Length; i++)
            {
                UIButtonLayout.MEWORK.ExtraCDInfo extraCDInfo = extraCDTable[i];
                if (iid == (int)extraCDInfo.ItemID)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Stops the current track at once, then only records a new one: the label is stored in
        /// MiscParam.menuBGM as a ushort and bgmrequest is raised. Ids at or above
        /// sExpansionIDStart are looked up in ExtraCDTable, and a miss keeps the default B04_R.
        /// Other ids index bgmTable by iid - 645, so they must lie in 645 to 704, matching
        /// ME_IsItemCD, or the index falls outside the table.
        /// </summary>
        public void ME_ChangeMenuBGM(ushort iid)
        {
            // Sixty entries, one for each id from 645 to 704 in order: 645 maps to F01, 646 to
            // F02, and 704 to ending.
            SoundManager.eBGMLabel[] bgmTable = new SoundManager.eBGMLabel[]
            {
                    SoundManager.eBGMLabel.F01,
                    SoundManager.eBGMLabel.F02,
                    SoundManager.eBGMLabel.F03,
                    SoundManager.eBGMLabel.F04,
                    SoundManager.eBGMLabel.F05,
                    SoundManager.eBGMLabel.F06,
                    SoundManager.eBGMLabel.F07,
                    SoundManager.eBGMLabel.Bz01,
                    SoundManager.eBGMLabel.Bz02,
                    SoundManager.eBGMLabel.Bz03,
                    SoundManager.eBGMLabel.Bz04,
                    SoundManager.eBGMLabel.Bz05,
                    SoundManager.eBGMLabel.Bz06,
                    SoundManager.eBGMLabel.Bz07,
                    SoundManager.eBGMLabel.B01,
                    SoundManager.eBGMLabel.B02,
                    SoundManager.eBGMLabel.B03,
                    SoundManager.eBGMLabel.B04,
                    SoundManager.eBGMLabel.B05,
                    SoundManager.eBGMLabel.B06,
                    SoundManager.eBGMLabel.B04E_R,
                    SoundManager.eBGMLabel.B08,
                    SoundManager.eBGMLabel.B09,
                    SoundManager.eBGMLabel.B10,
                    SoundManager.eBGMLabel.B11,
                    SoundManager.eBGMLabel.E01,
                    SoundManager.eBGMLabel.E02,
                    SoundManager.eBGMLabel.E04,
                    SoundManager.eBGMLabel.E05,
                    SoundManager.eBGMLabel.E06,
                    SoundManager.eBGMLabel.title,
                    SoundManager.eBGMLabel.S01,
                    SoundManager.eBGMLabel.S02,
                    SoundManager.eBGMLabel.S03,
                    SoundManager.eBGMLabel.F02_R,
                    SoundManager.eBGMLabel.F03E,
                    SoundManager.eBGMLabel.F03E_L,
                    SoundManager.eBGMLabel.F04_R,
                    SoundManager.eBGMLabel.F07E,
                    SoundManager.eBGMLabel.F07E_R,
                    SoundManager.eBGMLabel.F08N,
                    SoundManager.eBGMLabel.Bz03_R,
                    SoundManager.eBGMLabel.Bz04E,
                    SoundManager.eBGMLabel.Bz05E,
                    SoundManager.eBGMLabel.Bz05E_R,
                    SoundManager.eBGMLabel.Bz06_R,
                    SoundManager.eBGMLabel.Bz07E,
                    SoundManager.eBGMLabel.Bz07E_R,
                    SoundManager.eBGMLabel.Bz08N,
                    SoundManager.eBGMLabel.B01E,
                    SoundManager.eBGMLabel.B02E,
                    SoundManager.eBGMLabel.B02_R,
                    SoundManager.eBGMLabel.B03_R,
                    SoundManager.eBGMLabel.B04_R,
                    SoundManager.eBGMLabel.B06_R,
                    SoundManager.eBGMLabel.Bz01_R,
                    SoundManager.eBGMLabel.Kh01,
                    SoundManager.eBGMLabel.Kh02,
                    SoundManager.eBGMLabel.Kh03,
                    SoundManager.eBGMLabel.ending
            };
            SoundManager.StopBGM(0f);
            // Fallback used only when an expansion id has no match in ExtraCDTable.
            SoundManager.eBGMLabel bgmLabel = SoundManager.eBGMLabel.B04_R;
            if (iid >= Item.ItemParam.sExpansionIDStart)
            {
                UIButtonLayout.MEWORK.ExtraCDInfo[] extraCDTable = UIButtonLayout.MEWORK.ExtraCDTable;
                // The loop does not stop at a match, so if an ItemID appeared twice the later
                // entry would win.
                for (int i = 0; i < extraCDTable.Length; i++)
                {
                    UIButtonLayout.MEWORK.ExtraCDInfo extraCDInfo = extraCDTable[i];
                    if (iid == (int)extraCDInfo.ItemID)
                    {
                        bgmLabel = extraCDInfo.BGMID;
                    }
                }
            }
            else
            {
                // Example: iid 652 gives index 7, which is Bz01.
                bgmLabel = bgmTable[iid - 645];
            }
            this.bgmrequest = true;
            MiscParam.GetMiscParam.menuBGM = (ushort)bgmLabel;
        }
        /// <summary>
        /// Sums brave over slots 0 to 3 of the row without checking for empty slots, so it relies
        /// on emptied slots holding brave 0. The ushort sum wraps past 65535 before the cap to
        /// PARAM_BRV_MAX is applied.
        /// </summary>
        public ushort ME_GetBraveNow(ushort chrID)
        {
            ushort braveNow = 0;
            for (int i = 0; i < 4; i++)
            {
                braveNow += this.setLst[chrID,i].brave;
            }
            if (braveNow > PARAM_BRV_MAX)
            {
                braveNow = PARAM_BRV_MAX;
            }
            return braveNow;
        }
        /// <summary>
        /// Example: ibrave 3 and ilvMax 10 give 3 + 10 - 1 = 12, then capped to PARAM_BRV_MAX. With
        /// ibrave 0 and ilvMax 0 the int result is -1, which the ushort cast turns into 65535, and
        /// the cap then brings it down to PARAM_BRV_MAX.
        /// </summary>
        public ushort ME_GetBraveMax(ushort ibrave, ushort ilvMax)
        {
            ushort braveMax = (ushort)(ibrave + ilvMax - 1);
            if (braveMax > PARAM_BRV_MAX)
            {
                braveMax = PARAM_BRV_MAX;
            }
            return braveMax;
        }
        /// <summary>
        /// Adds inum to one of six counters chosen by item label; any other label is ignored. The
        /// counters only grow here, so calling it twice for the same seals counts them twice.
        /// </summary>
        public void ME_AtkDefUpSealCnt(ushort iid, ushort inum)
        {
            switch ((Item.eItemLabel)iid)
            {
                case Item.eItemLabel.item_3230:
                    this.shikiAtkUp += inum;
                    return;
                case Item.eItemLabel.item_3240:
                    this.shikiDefUp += inum;
                    return;
                case Item.eItemLabel.item_3330:
                    this.joshuaAtkUp += inum;
                    return;
                case Item.eItemLabel.item_3340:
                    this.joshuaDefUp += inum;
                    return;
                case Item.eItemLabel.item_3430:
                    this.beatAtkUp += inum;
                    return;
                case Item.eItemLabel.item_3440:
                    this.beatDefUp += inum;
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Maps an ability id to an attack bonus for the given character. Some ids pay only one
        /// character index, for example ABILITY_5401 gives 3 only when ichrID is 0 and ABILITY_5403
        /// gives 1 only when it is 1. ABILITY_5409 to 5413 and ABILITY_5700 pay any character, and
        /// ABILITY_5701 pays only character 0. An unlisted id, or a listed id for the wrong
        /// character, gives 0.
        /// </summary>
        public short ME_GetAblAddAtk(ushort iablID, ushort ichrID)
        {
            short result = 0;
            switch ((AbilityParam.eAbilityID)iablID)
            {
                case AbilityParam.eAbilityID.ABILITY_5400:
                    if (ichrID == 0)
                    {
                        result = 1;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5401:
                    if (ichrID == 0)
                    {
                        result = 3;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5402:
                    if (ichrID == 0)
                    {
                        result = 5;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5403:
                    if (ichrID == 1)
                    {
                        result = 1;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5404:
                    if (ichrID == 1)
                    {
                        result = 2;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5405:
                    if (ichrID == 2)
                    {
                        result = 2;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5406:
                    if (ichrID == 2)
                    {
                        result = 3;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5407:
                    if (ichrID == 3)
                    {
                        result = 3;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5408:
                    if (ichrID == 3)
                    {
                        result = 4;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5409:
                    result = 5;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5410:
                    result = 1;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5411:
                    result = 2;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5412:
                    result = 3;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5413:
                    result = 10;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5700:
                    result = 2;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5701:
                    if (ichrID == 0)
                    {
                        result = 3;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Same layout as ME_GetAblAddAtk with the 55xx ids for defence: the per-character ids pay
        /// only their character, ABILITY_5509 to 5512 and ABILITY_5700 pay any character, and
        /// ABILITY_5701 pays 3 to character 0 only. Anything else gives 0.
        /// </summary>
        public short ME_GetAblAddDef(ushort iablID, ushort ichrID)
        {
            short result = 0;
            switch ((AbilityParam.eAbilityID)iablID)
            {
                case AbilityParam.eAbilityID.ABILITY_5500:
                    if (ichrID == 0)
                    {
                        result = 1;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5501:
                    if (ichrID == 0)
                    {
                        result = 3;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5502:
                    if (ichrID == 0)
                    {
                        result = 5;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5503:
                    if (ichrID == 1)
                    {
                        result = 1;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5504:
                    if (ichrID == 1)
                    {
                        result = 2;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5505:
                    if (ichrID == 2)
                    {
                        result = 2;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5506:
                    if (ichrID == 2)
                    {
                        result = 3;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5507:
                    if (ichrID == 3)
                    {
                        result = 3;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5508:
                    if (ichrID == 3)
                    {
                        result = 4;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5509:
                    result = 5;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5510:
                    result = 1;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5511:
                    result = 2;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5512:
                    result = 3;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5700:
                    result = 2;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5701:
                    if (ichrID == 0)
                    {
                        result = 3;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// HP bonus for an ability, with the same character rules but larger values. For example,
        /// ABILITY_5602 gives 70 to character 0, ABILITY_5609 gives 100 to anyone, ABILITY_5700
        /// gives 85 to anyone and ABILITY_5701 gives 50 to character 0 only. ME_GetHpAdd passes 0
        /// for the player's row and the partner's index for the partner's row.
        /// </summary>
        public short ME_GetAblAddHp(ushort iablID, ushort ichrID)
        {
            short result = 0;
            switch ((AbilityParam.eAbilityID)iablID)
            {
                case AbilityParam.eAbilityID.ABILITY_5600:
                    if (ichrID == 0)
                    {
                        result = 20;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5601:
                    if (ichrID == 0)
                    {
                        result = 40;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5602:
                    if (ichrID == 0)
                    {
                        result = 70;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5603:
                    if (ichrID == 1)
                    {
                        result = 10;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5604:
                    if (ichrID == 1)
                    {
                        result = 20;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5605:
                    if (ichrID == 2)
                    {
                        result = 20;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5606:
                    if (ichrID == 2)
                    {
                        result = 40;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5607:
                    if (ichrID == 3)
                    {
                        result = 30;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5608:
                    if (ichrID == 3)
                    {
                        result = 70;
                    }
                    break;
                case AbilityParam.eAbilityID.ABILITY_5609:
                    result = 100;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5610:
                    result = 5;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5611:
                    result = 15;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5612:
                    result = 35;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5700:
                    result = 85;
                    break;
                case AbilityParam.eAbilityID.ABILITY_5701:
                    if (ichrID == 0)
                    {
                        result = 50;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Totals the attack bonus for one row of setLst. Each non-empty slot among 0 to 3 adds its
        /// atkAdd, plus ME_GetAblAddAtk for its ablID when abilityFlg is 1, and then the seal
        /// counter for that character is added. Example: character 2 has slots with atkAdd 2 and 3,
        /// the second with an unlocked ABILITY_5410, and joshuaAtkUp is 1; the total is 2 + 3 + 1 +
        /// 1 = 7.
        /// </summary>
        public short ME_GetAtkAdd(ushort ichrID)
        {
            short atkAdd = 0;
            for (int i = 0; i < 4; i++)
            {
                if (this.setLst[ichrID,i].id != Item.ItemParam.cItemSetNone)
                {
                    atkAdd += this.setLst[ichrID,i].atkAdd;
                    if (this.setLst[ichrID,i].abilityFlg == 1)
                    {
                        atkAdd += this.ME_GetAblAddAtk(this.setLst[ichrID,i].ablID, ichrID);
                    }
                }
            }
            // Character 0 has no seal counter, so it falls through all three tests.
            if (ichrID == 1)
            {
                atkAdd += (short)this.shikiAtkUp;
            }
            else
            {
                if (ichrID == 2)
                {
                    atkAdd += (short)this.joshuaAtkUp;
                }
                else
                {
                    if (ichrID == 3)
                    {
                        atkAdd += (short)this.beatAtkUp;
                    }
                }
            }
            // Only the upper end is capped, and it uses the brave limit PARAM_BRV_MAX; a negative
            // total from negative item values is returned as it is.
            if (atkAdd > PARAM_BRV_MAX)
            {
                atkAdd = PARAM_BRV_MAX;
            }
            return atkAdd;
        }
        /// <summary>
        /// Mirror of ME_GetAtkAdd using defAdd, ME_GetAblAddDef and the Def seal counters, with the
        /// same PARAM_BRV_MAX cap and no lower bound.
        /// </summary>
        public short ME_GetDefAdd(ushort ichrID)
        {
            short defAdd = 0;
            for (int i = 0; i < 4; i++)
            {
                if (this.setLst[ichrID,i].id != Item.ItemParam.cItemSetNone)
                {
                    defAdd += this.setLst[ichrID,i].defAdd;
                    if (this.setLst[ichrID,i].abilityFlg == 1)
                    {
                        defAdd += this.ME_GetAblAddDef(this.setLst[ichrID,i].ablID, ichrID);
                    }
                }
            }
            if (ichrID == 1)
            {
                defAdd += (short)this.shikiDefUp;
            }
            else
            {
                if (ichrID == 2)
                {
                    defAdd += (short)this.joshuaDefUp;
                }
                else
                {
                    if (ichrID == 3)
                    {
                        defAdd += (short)this.beatDefUp;
                    }
                }
            }
            if (defAdd > PARAM_BRV_MAX)
            {
                defAdd = PARAM_BRV_MAX;
            }
            return defAdd;
        }
        /// <summary>
        /// Unlike the attack and defence totals, ichrID names whose row is added to the player's,
        /// not whose total is wanted. ME_LoadStatusData and ME_UpdateStatusData pass the current
        /// partner id and store the result only in status[0].
        /// </summary>
        public short ME_GetHpAdd(ushort ichrID)
        {
            short hpAdd = 0;
            for (int i = 0; i < 4; i++)
            {
                // Row 0 of setLst is always summed. The partner's row is then added on top when
                // ichrID is 1 to 3. Callers pass the partner id, so a partner of 0 adds nothing
                // more.
                if (this.setLst[0, i].id != Item.ItemParam.cItemSetNone)
                {
                    hpAdd += this.setLst[0,i].hpAdd;
                    if (this.setLst[0,i].abilityFlg == 1)
                    {
                        // Ability bonuses in the player's row are looked up as character 0, so
                        // abilities tied to a partner index give nothing here.
                        hpAdd += this.ME_GetAblAddHp(this.setLst[0,i].ablID, 0);
                    }
                }
            }
            // Ids above 3 are ignored, so they never index past the partner rows.
            if (ichrID != 0 && ichrID <= 3)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (this.setLst[ichrID,j].id != Item.ItemParam.cItemSetNone)
                    {
                        hpAdd += this.setLst[ichrID,j].hpAdd;
                        if (this.setLst[ichrID,j].abilityFlg == 1)
                        {
                            // Partner-row abilities are looked up with the partner's own index.
                            // Example: a partner 1 slot with hpAdd 10 and an unlocked ABILITY_5604
                            // adds 10 + 20 = 30.
                            hpAdd += this.ME_GetAblAddHp(this.setLst[ichrID,j].ablID, ichrID);
                        }
                    }
                }
            }
            // Caps at 9999, a different limit from the PARAM_BRV_MAX cap in the attack and defence
            // totals; there is no lower bound.
            if (hpAdd > 9999)
            {
                hpAdd = 9999;
            }
            return hpAdd;
        }
        /// <summary>
        /// Raises the current partner's sync from the food values in slot 4 of the ieatChr row, and
        /// does nothing when Partner is 0. The status entry that changes is the partner's, while
        /// ieatChr picks both the row and which syncAdd entry sets the rate.
        /// </summary>
        public void ME_PtrSyncAdd(short ieatChr)
        {
            if (this.param.Neku.Partner == 0)
            {
                return;
            }
            int syncRate;
            // The entry selects a rate in tenths of the base: 0 gives 50, 1 gives 75, 2 gives 100,
            // 3 gives 150, and any other value, negatives included, gives 200.
            switch (this.setLst[ieatChr, 4].syncAdd[ieatChr])
            {
                case 0:
                    syncRate = 50;
                    break;
                case 1:
                    syncRate = 75;
                    break;
                case 2:
                    syncRate = 100;
                    break;
                case 3:
                    syncRate = 150;
                    break;
                default:
                    syncRate = 200;
                    break;
            }
            // Example: syncBase 4 with entry 2 gives 4 * 100 / 10 = 40, and with entry 0 it gives
            // 4 * 50 / 10 = 20. Integer division drops the remainder, so syncBase 1 with entry 1
            // gives 7. A negative product wraps in the ushort cast.
            ushort syncGain = (ushort)(this.setLst[ieatChr,4].syncBase * syncRate / 10);
            this.status[(int)this.param.Neku.Partner].sync += syncGain;
            // The ushort sum wraps past 65535 before this check against PARAM_SYNC_MAX runs.
            if (this.status[(int)this.param.Neku.Partner].sync > PARAM_SYNC_MAX)
            {
                this.status[(int)this.param.Neku.Partner].sync = PARAM_SYNC_MAX;
            }
        }
        /// <summary>
        /// Sets IsAbilityFlag on every equipment entry in the item-get array, so a later
        /// ME_ItemData_SetAll gives each equipment entry abilityFlg 1 and its ability counts in the
        /// totals. Ids of other types in the span are skipped.
        /// </summary>
        public void ME_ItemAbilityFullOpen()
        {
            for (int i = 0; i < ITEM_MAX; i++)
            {
                // i is below ITEM_MAX inside the loop, so the modulo leaves it unchanged and ids
                // run from sEquipIDStart upward, one per index.
                ushort itemID = (ushort)(Item.ItemParam.sEquipIDStart + i % ITEM_MAX);
                ushort typeItemIndex = (ushort)Item.ItemParam.GetTypeItemIndex(itemID);
                Item.eItemType itemType = Item.ItemParam.GetItemType(itemID);
                if (itemType == Item.eItemType.Equip)
                {
                    this.param.ItemGet.ItemGetArray[typeItemIndex].IsAbilityFlag = true;
                }
            }
        }
        /// <summary>
        /// Reverse of ME_ItemAbilityFullOpen over the same span of ids: every equipment entry ends
        /// with IsAbilityFlag false, whatever it held before.
        /// </summary>
        public void ME_ItemAbilityFullClose()
        {
            for (int i = 0; i < ITEM_MAX; i++)
            {
                ushort itemID = (ushort)(Item.ItemParam.sEquipIDStart + i % ITEM_MAX);
                ushort typeItemIndex = (ushort)Item.ItemParam.GetTypeItemIndex(itemID);
                Item.eItemType itemType = Item.ItemParam.GetItemType(itemID);
                if (itemType == Item.eItemType.Equip)
                {
                    this.param.ItemGet.ItemGetArray[typeItemIndex].IsAbilityFlag = false;
                }
            }
        }
        /// <summary>
        /// Builds itmLst[i] for each id sEquipIDStart + i from the equipment, food and treasure
        /// tables, then sorts the list and reloads status. Entries whose id is of another type, or
        /// is one of the seven skipped treasure ids, keep whatever they held before.
        /// </summary>
        public void ME_ItemData_SetAll()
        {
            for (int i = 0; i < ITEM_MAX; i++)
            {
                ushort itemID = (ushort)(Item.ItemParam.sEquipIDStart + i % ITEM_MAX);
                ushort typeItemIndex = (ushort)Item.ItemParam.GetTypeItemIndex(itemID);
                switch (Item.ItemParam.GetItemType(itemID))
                {
                    case Item.eItemType.Equip:
                        // Equipment gets type 2, stats from its table row and abilityFlg from the
                        // player's IsAbilityFlag, so ME_ItemAbilityFullOpen or
                        // ME_ItemAbilityFullClose has to run before this call for its change to
                        // show here.
                        this.itmLst[i].id = itemID;
                        this.itmLst[i].grpID = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).TextureID;
                        this.itmLst[i].type = 2;
                        this.itmLst[i].part = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).Slot;
                        this.itmLst[i].stomach = 0;
                        this.itmLst[i].brave = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).Brave;
                        this.itmLst[i].atkAdd = (short)Item.ItemParam.GetEquipData(typeItemIndex).Attack;
                        this.itmLst[i].defAdd = (short)Item.ItemParam.GetEquipData(typeItemIndex).Defence;
                        this.itmLst[i].hpAdd = (short)Item.ItemParam.GetEquipData(typeItemIndex).HP;
                        // num and howGet are fixed values for each entry built here, not read from
                        // the player's holdings.
                        this.itmLst[i].num = 4;
                        this.itmLst[i].howGet = 1;
                        this.itmLst[i].abilityFlg = (this.param.ItemGet.ItemGetArray[typeItemIndex].IsAbilityFlag ? ((ushort)1) : ((ushort)0));
                        this.itmLst[i].brand = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).Brand;
                        this.itmLst[i].price = (uint)Item.ItemParam.GetEquipData(typeItemIndex).Price;
                        this.itmLst[i].ablID = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).AbilityID;
                        this.itmLst[i].ablOpenCast = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).OpenCastID;
                        this.itmLst[i].ablOpenLV = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).OpenLevel;
                        this.itmLst[i].paramID = 0;
                        this.itmLst[i].paramAdd = 0;
                        this.itmLst[i].syncBase = 0;
                        this.itmLst[i].syncAdd[0] = 0;
                        this.itmLst[i].syncAdd[1] = 0;
                        this.itmLst[i].syncAdd[2] = 0;
                        this.itmLst[i].syncAdd[3] = 0;
                        break;
                    case Item.eItemType.Food:
                        // Food gets type 3 and carries stomach, paramID, paramAdd and the sync
                        // values that ME_PtrSyncAdd reads from a set slot.
                        this.itmLst[i].id = itemID;
                        this.itmLst[i].grpID = (ushort)Item.ItemParam.GetFoodData(typeItemIndex).TextureID;
                        this.itmLst[i].type = 3;
                        this.itmLst[i].part = 0;
                        this.itmLst[i].stomach = (ushort)Item.ItemParam.GetFoodData(typeItemIndex).Memory;
                        this.itmLst[i].brave = 0;
                        this.itmLst[i].atkAdd = 0;
                        this.itmLst[i].defAdd = 0;
                        this.itmLst[i].hpAdd = 0;
                        this.itmLst[i].num = 4;
                        this.itmLst[i].howGet = 1;
                        this.itmLst[i].abilityFlg = 0;
                        this.itmLst[i].brand = 14;
                        this.itmLst[i].price = (uint)Item.ItemParam.GetFoodData(typeItemIndex).Price;
                        this.itmLst[i].ablID = 0;
                        this.itmLst[i].ablOpenCast = 0;
                        this.itmLst[i].ablOpenLV = 0;
                        this.itmLst[i].paramID = (ushort)Item.ItemParam.GetFoodData(typeItemIndex).TargetParamID;
                        this.itmLst[i].paramAdd = (short)Item.ItemParam.GetFoodData(typeItemIndex).AddValue;
                        this.itmLst[i].syncBase = (short)Item.ItemParam.GetFoodData(typeItemIndex).BaseSync;
                        this.itmLst[i].syncAdd[0] = (short)Item.ItemParam.GetFoodData(typeItemIndex).PlayerSync[0];
                        this.itmLst[i].syncAdd[1] = (short)Item.ItemParam.GetFoodData(typeItemIndex).PlayerSync[1];
                        this.itmLst[i].syncAdd[2] = (short)Item.ItemParam.GetFoodData(typeItemIndex).PlayerSync[2];
                        this.itmLst[i].syncAdd[3] = (short)Item.ItemParam.GetFoodData(typeItemIndex).PlayerSync[3];
                        break;
                    case Item.eItemType.Tresure:
                        // These seven treasure ids are left out, so their itmLst entries are not
                        // rewritten.
                        if (itemID != 716 && itemID != 717 && itemID != 724 && itemID != 725 && itemID != 732 && itemID != 733 && itemID != 712)
                        {
                            this.itmLst[i].id = itemID;
                            this.itmLst[i].grpID = (ushort)Item.ItemParam.GetTreasureData(typeItemIndex).TextureID;
                            // Treasure gets type 4 and, unlike equipment and food, howGet 0.
                            this.itmLst[i].type = 4;
                            this.itmLst[i].part = 0;
                            this.itmLst[i].stomach = 0;
                            this.itmLst[i].brave = 0;
                            this.itmLst[i].atkAdd = 0;
                            this.itmLst[i].defAdd = 0;
                            this.itmLst[i].hpAdd = 0;
                            this.itmLst[i].num = 4;
                            this.itmLst[i].howGet = 0;
                            this.itmLst[i].abilityFlg = 0;
                            this.itmLst[i].brand = 14;
                            this.itmLst[i].price = (uint)Item.ItemParam.GetTreasureData(typeItemIndex).Price;
                            this.itmLst[i].ablID = 0;
                            this.itmLst[i].ablOpenCast = 0;
                            this.itmLst[i].ablOpenLV = 0;
                            this.itmLst[i].paramID = 0;
                            this.itmLst[i].paramAdd = 0;
                            this.itmLst[i].syncBase = 0;
                            this.itmLst[i].syncAdd[0] = 0;
                            this.itmLst[i].syncAdd[1] = 0;
                            this.itmLst[i].syncAdd[2] = 0;
                            this.itmLst[i].syncAdd[3] = 0;
                        }
                        break;
                }
            }
            // The status load that follows reads only setLst and player data, so the sort order of
            // itmLst does not change its results.
            this.ME_ItemDataSort();
            this.ME_LoadStatusData();
        }
        /// <summary>
        /// Rebuilds every field of status from player data. Character 0 takes HP, stomach and base
        /// values from Neku, and entries 1 to 3 take theirs from PartnerArray 0 to 2, with HP left
        /// at 0 because ME_GetHpAdd pools the bonus into status[0]. braveNow starts at 0 and is
        /// filled only by ME_UpdateStatusData.
        /// </summary>
        public void ME_LoadStatusData()
        {
            // Example: HPMax 100 at LevelNow 5 gives 100 + 200 + 50 * 4 = 500.
            this.status[0].hpNow = (ushort)(this.param.Neku.HPMax + UIButtonLayout.MEWORK.Battle_GetPlyHP((short)this.param.Neku.LevelNow));
            // Passes the partner id, so the player's HP bonus includes the current partner's row.
            this.status[0].hpAdd = this.ME_GetHpAdd((ushort)this.param.Neku.Partner);
            // The player's sync is fixed at 1; only partners load a sync value.
            this.status[0].sync = 1;
            this.status[0].braveNow = 0;
            this.status[0].braveMax = this.ME_GetBraveMax(this.param.Neku.Brave, this.param.Neku.LevelMax);
            this.status[0].atkNow = this.param.Neku.AtkBase;
            this.status[0].atkAdd = this.ME_GetAtkAdd(0);
            this.status[0].defNow = this.param.Neku.DefBase;
            this.status[0].defAdd = this.ME_GetDefAdd(0);
            this.status[0].stomach = this.param.Neku.Equip.Stomack;
            this.status[0].stomachMax = this.param.Neku.Equip.StomackMax;
            for (int i = 0; i < 3; i++)
            {
                this.status[i + 1].hpNow = 0;
                this.status[i + 1].hpAdd = 0;
                this.status[i + 1].sync = this.param.Partner.PartnerArray[i].Sync;
                this.status[i + 1].braveNow = 0;
                // Partners' brave limit also uses Neku's LevelMax, not a level of their own.
                this.status[i + 1].braveMax = this.ME_GetBraveMax(this.param.Partner.PartnerArray[i].Brave, this.param.Neku.LevelMax);
                this.status[i + 1].atkNow = this.param.Partner.PartnerArray[i].AtkBase;
                this.status[i + 1].atkAdd = this.ME_GetAtkAdd((ushort)(i + 1));
                this.status[i + 1].defNow = this.param.Partner.PartnerArray[i].DefBase;
                this.status[i + 1].defAdd = this.ME_GetDefAdd((ushort)(i + 1));
                this.status[i + 1].stomach = this.param.Partner.PartnerArray[i].Equip.Stomack;
                this.status[i + 1].stomachMax = this.param.Partner.PartnerArray[i].Equip.StomackMax;
            }
        }
        /// <summary>
        /// Recomputes only the equipment-derived fields after setLst changes. Base values, hpNow,
        /// sync, braveMax and stomach keep what ME_LoadStatusData or ME_PtrSyncAdd left, so
        /// ME_LoadStatusData has to have run first for those to be filled.
        /// </summary>
        public void ME_UpdateStatusData()
        {
            this.status[0].hpAdd = this.ME_GetHpAdd((ushort)this.param.Neku.Partner);
            this.status[0].braveNow = this.ME_GetBraveNow(0);
            this.status[0].atkAdd = this.ME_GetAtkAdd(0);
            this.status[0].defAdd = this.ME_GetDefAdd(0);
            // Partners get no hpAdd of their own, matching the pooled HP bonus in status[0].
            for (int i = 1; i <= 3; i++)
            {
                this.status[i].braveNow = this.ME_GetBraveNow((ushort)i);
                this.status[i].atkAdd = this.ME_GetAtkAdd((ushort)i);
                this.status[i].defAdd = this.ME_GetDefAdd((ushort)i);
            }
        }
    }
    /// <summary>
    /// Destroys each menu name, help and tips resource, the extra ones included, so none of them
    /// may be used after this call.
    /// </summary>
    private void Terminate()
    {
        MENU_SYSTEM_.Destroy();
        MENU_BRAND_.Destroy();
        MENU_ITEMNAME_.Destroy();
        MENU_FOODNAME_.Destroy();
        MENU_TREASURENAME_.Destroy();
        MENU_ABILITYNAME_.Destroy();
        MENU_HELPMESS_.Destroy();
        MENU_TREASURETIPS_.Destroy();
        MENU_TREASUREHELP_.Destroy();
        MENU_FOODHELP_.Destroy();
        MENU_ABILITYHELP_.Destroy();
        MENU_ITEMHELP_.Destroy();
        MENU_EXTRAFOODNAME_.Destroy();
        MENU_EXTRAFOODHELP_.Destroy();
        MENU_EXTRAITEMNAME_.Destroy();
        MENU_EXTRATREASURENAME_.Destroy();
        MENU_EXTRATREASURETIPS_.Destroy();
        MENU_EXTRATREASUREHELP_.Destroy();
        MENU_EXTRAITEMHELP_.Destroy();
    }
}
