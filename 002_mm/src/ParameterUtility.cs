/*
 * Static helpers over the PlayerParam singleton that count, add and check owned items and badges,
 * price items, and compute battle stats, HP and report fill counts. Badges live in three stores: a
 * 4×6 deck grid, a 256-slot stock list and a 320-slot master list whose entries stack a Num. Other
 * items live in equipment slots and the StockItem and ExpansionItem arrays. GetItemNum sums an
 * item across these stores, and most checks and stat helpers build on it. ItemGet routes a new
 * item to one store and inserts new badges at index 0, while CheckItemGet answers the same routing
 * question without writing.
 */
using UnityEngine;
using System;

public class ParameterUtility
{
    #region マクロ
    /// <summary>
    /// Column indices into the rows of BadgeCalBPTable used by CalcBadgeNextBP; CALCOEF_MAX equals
    /// the column count, 3.
    /// </summary>
    private enum BDGBP
    {
        CALBASE = 0,//基礎
        CALCOEF1,//係数１
        CALCOEF2,//係数２
        CALCOEF_MAX,//係数最大
    };

    /// <summary>
    /// Chooses where ItemGet stores a badge: StockBadge adds a levelled entry to the stock list and
    /// MasterBadge raises a stacked count in the master list. Default is used for non-badge items;
    /// a badge passed with Default is rejected by both ItemGet and CheckItemGet.
    /// </summary>
    public enum eItemGetFlag
    {
        Default = 0,
        StockBadge,
        MasterBadge,
    };
    #endregion

    #region 定数
    /// <summary>
    /// GetNekuBaseHP combines these as 200 + 50 × (level − 1).
    /// </summary>
    public const uint cNekuHPBase = 200;  //ネクのHPの基本値
    public const uint cNekuHPAdd = 50;  //ネクのHPが1アップした時の増加量
    public const uint cNekuHPBaseMax = 4849;  //ネクのHPの基本値 ( 99 )の時の値
    #endregion

    #region アイテム所有可能数判定
    /// <summary>
    /// 所有可能かどうかを返します。
    /// 装備中の場合も含める
    /// </summary>
    /// <param name="inItemID"></param>
    /// <returns></returns>
    public static int GetItemNum(int inItemID)
    {
        // アイテムの所有数を取得
        int iHaveNum = 0;  //所有数

        // The type decides which stores are searched: badge types look in the deck, stock and
        // master badge lists, and every other type looks in equipment slots and one item array.
        Item.eItemType itemType = Item.ItemParam.GetItemType(inItemID);

        // Only IDs below GetItemMaxOriginal() + 304, the single ID 900, or IDs 1104 to 1114 are
        // counted; any other ID returns 0 without reading player data.
        if ((inItemID < (Item.ItemParam.GetItemMaxOriginal() + 304)) ||
           ((inItemID >= 900) && (inItemID < 901)) ||
           ((inItemID >= 1104) && (inItemID <= 1114)))
        {
            PlayerParam pp = PlayerParam.GetPlayerParam;

            if ((itemType == Item.eItemType.Badge) ||
                (itemType == Item.eItemType.ExtraBadge)) //バッジ
            {
                //DeckBadgeArray確認
                PlayerParam.SetBadgeInfo sbInfo;
                PlayerParam.SetBadgeInfo[,] sbList = pp.DeckBadge.DeckBadgeArray;
                // The grid's bounds come from GetLength here, unlike the fixed 4 × 6 loops in the
                // other methods.
                int iWidth = sbList.GetLength(0);
                int iHeight = sbList.GetLength(1);
                for (int i = 0; i < iWidth; i++)
                {
                    for (int j = 0; j < iHeight; j++)
                    {
                        sbInfo = sbList[i, j];
                        if (sbInfo.ID == inItemID)
                        {
                            iHaveNum++;
                        }
                    }
                }

                //StockBadgeArray
                foreach (PlayerParam.StockBadgeInfo _sbInfo in pp.StockBadge.StockBadgeArray)
                {
                    if (_sbInfo.ID == inItemID)
                    {
                        iHaveNum++;
                    }
                }

                //MasterBadgeArray
                foreach (PlayerParam.MasterBadgeInfo _msbInfo in pp.MasterBadge.MasterBadgeArray)
                {
                    // Deck and stock entries count once each, but a master entry adds its Num, so
                    // one master slot can stand for up to 99 copies, the cap set in
                    // ItemGet_MasterBadge.
                    if (_msbInfo.ID == inItemID)
                    {
                        iHaveNum += (int)_msbInfo.Num;
                    }
                }
            }
            else
            {
                //NekuEquipment
                foreach (ushort iItemID in pp.Neku.Equip.Item)
                {
                    // Each matching equip slot, on Neku and then on every partner, adds one before
                    // the stored quantity is added.
                    if (iItemID == inItemID)
                    {
                        iHaveNum++;
                    }
                }

                //PartnerEquipment
                foreach (PlayerParam.PartnerInfo partnerInfo in pp.Partner.PartnerArray)
                {
                    foreach (ushort iItemID in partnerInfo.Equip.Item)
                    {
                        if (iItemID == inItemID)
                        {
                            iHaveNum++;
                        }
                    }
                }

                if (itemType == Item.eItemType.ExtraFood)
                {
                    // The index within the type is mapped through extrafoodoffset to an
                    // ExpansionItem slot. The entry counts only when its stored ID equals that
                    // slot plus 800. ItemGet_StockItem stores inItemID − 304 at slot inItemID −
                    // 1104, so for example item 1106 lands in slot 2 with ID 802.
                    int iExtraIndex = Item.ItemParam.extrafoodoffset[Item.ItemParam.GetTypeItemIndex(inItemID)];
                    //ExtraSearchItem
                    if (pp.ExpansionItem.StockItemArray[iExtraIndex].ID == (Item.ItemParam.extrafoodoffset[Item.ItemParam.GetTypeItemIndex(inItemID)] + 800))
                    {
                        iHaveNum += pp.ExpansionItem.StockItemArray[iExtraIndex].Num;
                    }
                }
                else if (itemType == Item.eItemType.ExtraTreasure)
                {
                    // Same slot-plus-800 check as the food branch, using the treasure offset
                    // table.
                    int iExtraIndex = Item.ItemParam.extratreasureoffset[Item.ItemParam.GetTypeItemIndex(inItemID)];
                    //ExtraTreasureItem
                    if (pp.ExpansionItem.StockItemArray[iExtraIndex].ID == (iExtraIndex + 800))
                    {
                        iHaveNum += pp.ExpansionItem.StockItemArray[iExtraIndex].Num;
                    }
                }
                else if (itemType == Item.eItemType.ExtraEquip)
                {
                    // Same slot-plus-800 check, using the equipment offset table.
                    int iExtraIndex = Item.ItemParam.extraequipoffset[Item.ItemParam.GetTypeItemIndex(inItemID)];
                    //ExtraEquipItem
                    if (pp.ExpansionItem.StockItemArray[iExtraIndex].ID == (iExtraIndex + 800))
                    {
                        iHaveNum += pp.ExpansionItem.StockItemArray[iExtraIndex].Num;
                    }
                }
                else
                {
                    // Ordinary items sit at slot inItemID − 304 and count only when the stored ID
                    // equals that slot. For example, item 310 is slot 6 and needs ID 6.
                    int iStockItemIndex = inItemID - 304;

                    //StockItemArray
                    if (pp.StockItem.StockItemArray[iStockItemIndex].ID == iStockItemIndex)
                    {
                        iHaveNum += pp.StockItem.StockItemArray[iStockItemIndex].Num;
                    }
                }

            }
        }

        return iHaveNum;
    }
    #endregion

    #region 値段取得
    /// <summary>
    /// アイテム代金単体を取得
    /// </summary>
    /// <param name="inItemID"></param>
    /// <param name="inItemGetFlag"></param>
    /// <returns></returns>
    public static int GetItemPrice(int inItemID, eItemGetFlag inItemGetFlag)
    {
        // Stays 0 for any type the switch does not list, so such items are priced at 0.
        int iPrice = 0;

        Item.eItemType itemType = Item.ItemParam.GetItemType(inItemID);
        // Every data lookup below takes the index within the item's own type, not the global item
        // ID.
        int iTypeItemIndex = Item.ItemParam.GetTypeItemIndex(inItemID);

        switch (itemType)
        {
            case Item.eItemType.Badge:
            case Item.eItemType.ExtraBadge:
                BadgeParam.BadgeData badgeData = BadgeParam.GetBadgeData(iTypeItemIndex);
                iPrice = badgeData.YenBase;
                // A master badge is priced as if fully levelled: one YenAdd per level above 1. For
                // example, YenBase 100, YenAdd 50 and MaxLevel 5 give 100 + 4 × 50 = 300. Stock
                // and Default requests pay only YenBase.
                if (inItemGetFlag == eItemGetFlag.MasterBadge)
                {
                        iPrice += (badgeData.MaxLevel - 1) * badgeData.YenAdd;
                }
                break;
            case Item.eItemType.Equip:
                Item.ItemParam.EquipData equipData = Item.ItemParam.GetEquipData(iTypeItemIndex);
                iPrice = equipData.Price;
                break;
            case Item.eItemType.ExtraEquip:
                Item.ItemParam.ExtraEquipData extraEquipData = Item.ItemParam.GetExtraEquipData(iTypeItemIndex);
                iPrice = extraEquipData.Price;
                break;
            case Item.eItemType.Food:
                Item.ItemParam.FoodData foodData = Item.ItemParam.GetFoodData(iTypeItemIndex);
                iPrice = foodData.Price;
                break;
            case Item.eItemType.ExtraFood:
                Item.ItemParam.ExtraFoodData extraFoodData = Item.ItemParam.GetExtraFoodData(iTypeItemIndex);
                iPrice = extraFoodData.Price;
                break;
            case Item.eItemType.Tresure:
                Item.ItemParam.TreasureData treasureData = Item.ItemParam.GetTreasureData(iTypeItemIndex);
                iPrice = treasureData.Price;
                break;
            case Item.eItemType.ExtraTreasure:
                Item.ItemParam.ExtraTreasureData extratreasureData = Item.ItemParam.GetExtraTreasureData(iTypeItemIndex);
                iPrice = extratreasureData.Price;
                break;
        }

        return iPrice;
    }
    #endregion

    #region アイテムゲット処理
    /// <summary>
    /// Adds one copy of a non-badge item. IDs up to 801 use StockItem slot inItemID − 304, and
    /// higher IDs use ExpansionItem slot inItemID − 1104. Both branches store ID inItemID − 304,
    /// which is the form GetItemNum checks: the slot itself for normal items and slot + 800 for
    /// expansion items. The ID must fall in one of these two ranges for the index to be valid.
    /// </summary>
    public static void ItemGet_StockItem(int inItemID, bool inIsNowItem)
    {
        PlayerParam pp = PlayerParam.GetPlayerParam;

        PlayerParam.StockItemInfo siInfo;
        if (inItemID <= 801)
        {
            siInfo = pp.StockItem.StockItemArray[inItemID - 304];
            siInfo.ID = (ushort)(inItemID - 304);
        }
        else
        {
            siInfo = pp.ExpansionItem.StockItemArray[inItemID - 1104];
            siInfo.ID = (ushort)(inItemID - 304);
        }

        // IsNowGet is overwritten on every pickup, so it reflects only the latest acquisition.
        siInfo.IsNowGet = inIsNowItem;
        siInfo.Num++;
        // The cap of 9 matches CheckItemGet's GetItemNum < 9 test.
        if (siInfo.Num > 9)
        {
            siInfo.Num = 9;
        }
    }

    /// <summary>
    /// Overwrites slot inIndex with a level-1 badge and zeroes its BP and battle counters. ItemGet
    /// calls it only for slot 0, after shifting the list up.
    /// </summary>
    public static void ItemGet_StockBadge(int inBadgeID, int inIndex, bool inIsNowItem)
    {
        PlayerParam.StockBadgeData sbData = PlayerParam.GetPlayerParam.StockBadge;

        sbData.StockBadgeArray[inIndex].ID = (ushort)inBadgeID;
        sbData.StockBadgeArray[inIndex].Level = 1;
        sbData.StockBadgeArray[inIndex].IsNowGet = inIsNowItem;

        sbData.StockBadgeArray[inIndex].BPAccess = 0;
        sbData.StockBadgeArray[inIndex].BPBattle = 0;
        sbData.StockBadgeArray[inIndex].BPSleep = 0;
        sbData.StockBadgeArray[inIndex].BattleCount = 0;
    }

    /// <summary>
    /// ストックバッジデータをコピー
    /// </summary>
    static void ItemCopy_StockBadge(int fromIndex, int toIndex)
    {
        PlayerParam.StockBadgeData sbData = PlayerParam.GetPlayerParam.StockBadge;

        // Copies every field that ItemGet_StockBadge sets, so a shifted entry keeps its level and
        // growth progress.
        sbData.StockBadgeArray[toIndex].ID = sbData.StockBadgeArray[fromIndex].ID;
        sbData.StockBadgeArray[toIndex].Level = sbData.StockBadgeArray[fromIndex].Level;
		sbData.StockBadgeArray[toIndex].IsNowGet = sbData.StockBadgeArray[fromIndex].IsNowGet;
        sbData.StockBadgeArray[toIndex].BPAccess = sbData.StockBadgeArray[fromIndex].BPAccess;
        sbData.StockBadgeArray[toIndex].BPBattle = sbData.StockBadgeArray[fromIndex].BPBattle;
        sbData.StockBadgeArray[toIndex].BPSleep = sbData.StockBadgeArray[fromIndex].BPSleep;
        sbData.StockBadgeArray[toIndex].BattleCount = sbData.StockBadgeArray[fromIndex].BattleCount;
    }


    /// <summary>
    /// Sets ID and IsNowGet in slot inIndex and adds one to Num, capped at 99. With inIsNew, Num
    /// and BattleCount are reset first, so a new entry starts at Num 1, while an existing entry
    /// keeps its BattleCount.
    /// </summary>
    public static void ItemGet_MasterBadge(int inBadgeID, int inIndex, bool inIsNowItem, bool inIsNew)
    {
        PlayerParam.MasterBadgeData mbData = PlayerParam.GetPlayerParam.MasterBadge;

        mbData.MasterBadgeArray[inIndex].ID = (ushort)inBadgeID;
        mbData.MasterBadgeArray[inIndex].IsNowGet = inIsNowItem;
        if (inIsNew)
        {
            mbData.MasterBadgeArray[inIndex].Num = 0;
            mbData.MasterBadgeArray[inIndex].BattleCount = 0;
        }
        mbData.MasterBadgeArray[inIndex].Num++;
        if (mbData.MasterBadgeArray[inIndex].Num > 99)
        {
            mbData.MasterBadgeArray[inIndex].Num = 99;
        }
    }

    /// <summary>
    /// マスターバッジデータをコピー
    /// </summary>
    static void ItemCopy_MasterBadge(int fromIndex, int toIndex)
    {
        PlayerParam.MasterBadgeData mbData = PlayerParam.GetPlayerParam.MasterBadge;

        mbData.MasterBadgeArray[toIndex].ID = mbData.MasterBadgeArray[fromIndex].ID;
        mbData.MasterBadgeArray[toIndex].IsNowGet = mbData.MasterBadgeArray[fromIndex].IsNowGet;
        mbData.MasterBadgeArray[toIndex].Num = mbData.MasterBadgeArray[fromIndex].Num;
        mbData.MasterBadgeArray[toIndex].BattleCount = mbData.MasterBadgeArray[fromIndex].BattleCount;
    }


    /// <summary>
    /// ストックバッジの空き数を取得
    /// </summary>
    /// <returns></returns>
    public static int GetStockBadgeSpaceNum()
    {
        // Free space is 256 minus the used stock slots minus the deck badges below max level, so
        // deck badges that can still level take up space. For example, 5 such deck badges and 100
        // stored badges give 256 − 105 = 151.
        int iNum = 0;

        //デッキの中でレベルMAXじゃないもの数え
        PlayerParam.DeckBadgeData db = (PlayerParam.GetPlayerParam.DeckBadge);
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // ushort.MaxValue marks an empty slot in the deck, stock and master arrays.
                if (db.DeckBadgeArray[i, j].ID == ushort.MaxValue)
                {
                    continue;
                }

                BadgeParam.BadgeData bdgData = BadgeParam.GetBadgeData(db.DeckBadgeArray[i, j].ID);
                if (db.DeckBadgeArray[i, j].Level != bdgData.MaxLevel)
                {
                    iNum++;
                }
            }
        }

        //ストックバッジの数を数え
        PlayerParam.StockBadgeData sb = PlayerParam.GetPlayerParam.StockBadge;
        for (int i = 0; i < 256; i++)
        {
            if (sb.StockBadgeArray[i].ID != ushort.MaxValue)
            {
                iNum++;
            }
        }

        // Clamped so the result is never negative.
        if (iNum > 256)
        {
            return 0;
        }

        return (256 - iNum);
    }

    #endregion

    #region アイテムをゲットした時のアイテム
    /// <summary>
    /// Passes true for inIsNow, so the item is flagged as just obtained.
    /// </summary>
    public static bool ItemGet(int inItemID, eItemGetFlag inItemGetFlag)
    {
        return ItemGet(inItemID, inItemGetFlag, true);
    }

    /// <summary>
    /// Routes by type and flag: non-badge items go to ItemGet_StockItem, and badges go to the stock
    /// or master list. It returns false only when the stock list has no space or a badge is passed
    /// with Default.
    /// </summary>
    public static bool ItemGet(int inItemID, eItemGetFlag inItemGetFlag, bool inIsNow)
    {
        Item.eItemType itemType = Item.ItemParam.GetItemType(inItemID);

        //Mastar/StockStatus
        if (inItemGetFlag == eItemGetFlag.StockBadge)
        {
            // A badge whose MaxLevel is 1 is sent to the master list even when a stock entry was
            // requested. This rewrite happens before the type check, and CheckItemGet repeats it
            // so both methods agree.
            BadgeParam.BadgeData bd = BadgeParam.GetBadgeData(inItemID);
            if (bd.MaxLevel == 1)
            {
                inItemGetFlag = eItemGetFlag.MasterBadge;
            }
        }

        if ((itemType == Item.eItemType.Badge) ||
            (itemType == Item.eItemType.ExtraBadge)) //バッジ
        {
            if (inItemGetFlag == eItemGetFlag.StockBadge)
            {
                //ストックバッジの領域を空ける
                if (GetStockBadgeSpaceNum() <= 0)
                {
                    return false;
                }

                PlayerParam.StockBadgeData sb = PlayerParam.GetPlayerParam.StockBadge;

                //一番後ろを取るために
                int offset = 255;
                // Finds the highest-index empty slot. Entries 0 to offset − 1 then move up one
                // place, overwriting that empty slot, which frees slot 0. For example, with slots
                // 0–2 filled and the rest empty, offset is 255, every entry shifts up, and the old
                // badges end in slots 1–3.
                while (sb.StockBadgeArray[offset].ID != ushort.MaxValue)
                {
                    offset--;
                }

                //最後尾を空ける
                for (; offset > 0; offset--)
                {
                    ItemCopy_StockBadge(offset - 1, offset);
                }

                // The newest stock badge always ends up at index 0.
                ItemGet_StockBadge(inItemID, 0, inIsNow);

                return true;
            }
            else if (inItemGetFlag == eItemGetFlag.MasterBadge)
            {
                //すでに取得してたら、数を増やす
                PlayerParam.MasterBadgeData mb = PlayerParam.GetPlayerParam.MasterBadge;
                // An existing master entry for this ID just has its Num raised, keeping one entry
                // per badge ID.
                for (int i = 0; i < 320; i++)
                {
                    if (mb.MasterBadgeArray[i].ID == (ushort)inItemID)
                    {
                        ItemGet_MasterBadge(inItemID, i, inIsNow, false);
                        return true;
                    }
                }

                //一番後ろを取るために
                int offset = 319;
                // Same shift-and-insert-at-0 as the stock list, over 320 slots. inIsNew is true,
                // so the new entry starts at Num 1.
                while (mb.MasterBadgeArray[offset].ID != ushort.MaxValue)
                {
                    offset--;
                }

                //最後尾を空ける
                for (; offset > 0; offset--)
                {
                    ItemCopy_MasterBadge(offset - 1, offset);
                }

                ItemGet_MasterBadge(inItemID, 0, inIsNow, true);
                return true;
            }
        }
        else
        {
            // Every non-badge type goes to the stock-item store and reports success, even when the
            // quantity is already at 9.
            ItemGet_StockItem(inItemID, inIsNow);
            return true;
        }
        // Reached only for a badge passed with Default.
        return false;
    }
    #endregion

    #region アイテム取得できるか確認
    /// <summary>
    /// 最大値以下になる場合にTrueを返す
    /// </summary>
    /// <param name="inItemID"></param>
    /// <param name="inItemGetFlag"></param>
    /// <returns></returns>
    public static bool CheckItemGet(int inItemID, eItemGetFlag inItemGetFlag)
    {
        Item.eItemType itemType = Item.ItemParam.GetItemType(inItemID);

        // Mirrors the routing in ItemGet, including the MaxLevel-1 promotion, so the answer
        // matches what ItemGet would do with the same arguments.
        if (inItemGetFlag == eItemGetFlag.StockBadge)
        {
            BadgeParam.BadgeData bd = BadgeParam.GetBadgeData(inItemID);
            if (bd.MaxLevel == 1)
            {
                inItemGetFlag = eItemGetFlag.MasterBadge;
            }
        }

        if ((itemType == Item.eItemType.Badge) ||
            (itemType == Item.eItemType.ExtraBadge)) //バッジ
        {
            if (inItemGetFlag == eItemGetFlag.StockBadge)
            {
                //ストックバッジの領域を空ける
                if (GetStockBadgeSpaceNum() > 0)
                {
                    return true;
                }
            }
            else if (inItemGetFlag == eItemGetFlag.MasterBadge)
            {
                PlayerParam.MasterBadgeData mb = PlayerParam.GetPlayerParam.MasterBadge;

                //すでに取得してたらOK
                for (int i = 0; i < 320; i++)
                {
                    if (mb.MasterBadgeArray[i].ID == (ushort)inItemID)
                    {
                        return true;
                    }
                }

                for (int i = 0; i < 320; i++)
                {
                    if (mb.MasterBadgeArray[i].ID == ushort.MaxValue)
                    {
                        return true;
                    }
                }
            }
        }
        else
        {
            // アイテムの所有上限数確認
            if (GetItemNum(inItemID) < 9)
            {
                return true;
            }
        }

        return false;
    }

    #endregion

    #region アイテム所有の確認

    /// <summary>
    /// True when the player holds at least inNum copies at level inLevel or above. For badges, each
    /// deck or stock entry at that level counts once and a master entry counts its Num. For other
    /// items the level is ignored and GetItemNum, which includes equipped copies, is compared with
    /// inNum.
    /// </summary>
    public static bool CheckItemHave(int inItemID, int inNum, int inLevel)
    {
        Item.eItemType itemType = Item.ItemParam.GetItemType(inItemID);

        int iHaveNum = 0;

        if ((itemType == Item.eItemType.Badge) ||
            (itemType == Item.eItemType.ExtraBadge)) //バッジ
        {
            PlayerParam.DeckBadgeData db = (PlayerParam.GetPlayerParam.DeckBadge);

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    if (db.DeckBadgeArray[i, j].ID != inItemID)
                    {
                        continue;
                    }
                    if (db.DeckBadgeArray[i, j].Level >= inLevel)
                    {
                        iHaveNum++;
                    }
                }
            }

            PlayerParam.StockBadgeData sb = PlayerParam.GetPlayerParam.StockBadge;
            for (int i = 0; i < 256; i++)
            {
                if (sb.StockBadgeArray[i].ID != inItemID)
                {
                    continue;
                }
                if (sb.StockBadgeArray[i].Level >= inLevel)
                {
                    iHaveNum++;
                }
            }

            PlayerParam.MasterBadgeData mb = PlayerParam.GetPlayerParam.MasterBadge;
            for (int i = 0; i < 320; i++)
            {
                if (mb.MasterBadgeArray[i].ID != inItemID)
                {
                    continue;
                }
                // The level test covers the whole master entry, so either all of its Num copies
                // count or none do.
                if (mb.MasterBadgeArray[i].Level >= inLevel)
                {
                    iHaveNum += (int)mb.MasterBadgeArray[i].Num;
                }
            }

            if (iHaveNum >= inNum)
            {
                return true;
            }
        }
        else
        {
            // アイテムの所有上限数確認
            if (GetItemNum(inItemID) >= inNum)
            {
                return true;
            }
        }

        return false;
    }

    #endregion

    #region 各パラメータの基礎値を取得する関数

    /// <summary>
    /// ネクの戦闘時の基本攻撃力を求める
    /// </summary>
    /// <param name="inIsGetAttack">攻撃力が欲しいならtrue、防御力が欲しいならfaulse</param>
    /// <returns>戦闘時のネクのパラメータの基礎値</returns>
    public static int GetNekuBattleBaseParam(bool inIsGetAttack)
    {
        PlayerParam pp = PlayerParam.GetPlayerParam;

        // 探索パラメータ取得
        int param = 0;
        if (inIsGetAttack == true)
        {
            param = pp.Neku.AtkBase;      // 攻撃力
        }
        else
        {
            param = pp.Neku.DefBase;      // 防御力
        }

        // 装備パラメータ加算
        for (int i = 0; i < 4; i++)
        {
            // Each of the four slots adds its Attack or Defence only when the item's type is
            // Equip; other types add nothing.
            ushort itemID = pp.Neku.Equip.Item[i];
            Item.eItemType itemType = Item.ItemParam.GetItemType(itemID);

            if (itemType == Item.eItemType.Equip)
            {
                int equipIndex = Item.ItemParam.GetTypeItemIndex(itemID);
                Item.ItemParam.EquipData equipData = Item.ItemParam.GetEquipData(equipIndex);
                if (inIsGetAttack == true)
                {
                    param += equipData.Attack;
                }
                else
                {
                    param += equipData.Defence;
                }
            }
        }

        // 0以下にはならない
        if (param < 0)
        {
            // The floor is applied after all equipment is added, so negative gear can lower the
            // stat only to 0.
            param = 0;
        }

        return param;
    }

    /// <summary>
    /// パートナーの戦闘時の基本攻撃力を求める
    /// </summary>
    /// <param name="inPartner">パートナーの種類</param>
    /// <param name="inIsGetAttack">攻撃力が欲しいならtrue、防御力が欲しいならfaulse</param>
    /// <returns>戦闘時のパートナーのパラメータの基礎値</returns>
    public static int GetPartnerBattleBaseParam(PlayerParam.ePartnerType inPartner, bool inIsGetAttack)
    {
        PlayerParam pp = PlayerParam.GetPlayerParam;

        // パートナー取得
        PlayerParam.PartnerInfo partnerInfo = pp.GetPartnerInfo(inPartner);
        // A partner with no info yields 0 for both attack and defence.
        if (partnerInfo == null)
        {
            return 0;
        }

        // 探索パラメータ取得
        int param = 0;
        if (inIsGetAttack == true)
        {
            param = partnerInfo.AtkBase;      // 攻撃力
        }
        else
        {
            param = partnerInfo.DefBase;      // 防御力
        }

        // 装備パラメータ加算
        for (int i = 0; i < 4; i++)
        {
            ushort itemID = partnerInfo.Equip.Item[i];
            Item.eItemType itemType = Item.ItemParam.GetItemType(itemID);

            if (itemType == Item.eItemType.Equip)
            {
                int equipIndex = Item.ItemParam.GetTypeItemIndex(itemID);
                Item.ItemParam.EquipData equipData = Item.ItemParam.GetEquipData(equipIndex);
                if (inIsGetAttack == true)
                {
                    param += equipData.Attack;
                }
                else
                {
                    param += equipData.Defence;
                }
            }
        }

        // 0以下にはならない（ただし防御力はマイナスでもいい）
        if (inIsGetAttack == true && param < 0)
        {
            // Only attack is floored at 0, and the floor is applied before the sticker count is
            // added.
            param = 0;
        }

        // 攻守ステッカー加算
        param += ParameterUtility.GetParameterSticker(inPartner, inIsGetAttack);

        // The result includes one point per matching sticker item owned, as counted by
        // GetParameterSticker.
        return param;
    }
    #endregion

    /// <summary>
    /// 戦闘時のネクのHPを求める
    /// </summary>
    /// <param name="inNowLevel">現在のネクのレベル</param>
    /// <returns>戦闘時のネクのHP</returns>
    public static int GetNekuBaseHP(PlayerParam.ePartnerType inPartner, int inNowLevel)
    {
        int hp = 0;

        // HP取得
        PlayerParam pp = PlayerParam.GetPlayerParam;
        // partnerInfo may be null; the partner equipment loop below is then skipped.
        PlayerParam.PartnerInfo partnerInfo = pp.GetPartnerInfo(inPartner);

        // 所持HP + 基本値 + ( 増加量 * ( 現在のレベル - 1 ) )
        hp = pp.Neku.HPMax;
        // The uint constants combined with the int level widen to long. Level 1 adds 200, level 10
        // adds 200 + 50 × 9 = 650, and level 0 adds 150 instead of wrapping.
        hp += (int)(ParameterUtility.cNekuHPBase + (ParameterUtility.cNekuHPAdd * (inNowLevel - 1)));

        // 装備パラメータ加算
        for (int i = 0; i < 4; i++)
        {
            System.UInt16 itemID = pp.Neku.Equip.Item[i];
            Item.eItemType itemType = Item.ItemParam.GetItemType(itemID);

            if (itemType == Item.eItemType.Equip)
            {
                int equipIndex = Item.ItemParam.GetTypeItemIndex(itemID);
                Item.ItemParam.EquipData equipData = Item.ItemParam.GetEquipData(equipIndex);
                hp += equipData.HP;
            }
        }

        // ネクがHPであるからここにも足す.
        if (partnerInfo != null)
        {
            // HP from the partner's Equip-type gear is added to Neku's total as well.
            for (int i = 0; i < 4; i++)
            {
                System.UInt16 itemID = partnerInfo.Equip.Item[i];
                Item.eItemType itemType = Item.ItemParam.GetItemType(itemID);

                if (itemType == Item.eItemType.Equip)
                {
                    int equipIndex = Item.ItemParam.GetTypeItemIndex(itemID);
                    Item.ItemParam.EquipData equipData = Item.ItemParam.GetEquipData(equipIndex);
                    hp += equipData.HP;
                }
            }
        }

        // マイナスの場合は1にする
        if (hp < 0)
        {
            // Only a negative total becomes 1; a total of exactly 0 is returned as 0.
            hp = 1;
        }

        return hp;
    }

    /// <summary>
    /// 攻守ステッカーの個数取得
    /// </summary>
    /// <param name="inPartner">取得したいパートナーの種類</param>
    /// <param name="inIsGetAttack">攻撃力が欲しいならtrue、防御力が欲しいならfaulse</param>
    /// <returns>引数で指定されたパートナーの攻撃/防御パラメータをあげる、攻守ステッカーの個数</returns>
    public static int GetParameterSticker(PlayerParam.ePartnerType inPartner, bool inIsGetAttack)
    {
        // Each named partner case assigns its own ID and the default case returns 0 directly, so
        // 9999 never reaches GetItemNum.
        int itemID = 9999;
        switch (inPartner)
        {
            case PlayerParam.ePartnerType.Shiki:
                if (inIsGetAttack == true)
                {
                    itemID = 716;
                }
                else
                {
                    itemID = 717;
                }
                break;

            case PlayerParam.ePartnerType.Joshua:
                if (inIsGetAttack == true)
                {
                    itemID = 724;
                }
                else
                {
                    itemID = 725;
                }
                break;

            case PlayerParam.ePartnerType.Beat:
                if (inIsGetAttack == true)
                {
                    itemID = 732;
                }
                else
                {
                    itemID = 733;
                }
                break;
            default:
                {
                    // パートナーの指定が無い場合は０を返す
                    return 0;
                }
        }
        // The count comes from GetItemNum, so equipped copies of the sticker item are included.
        return ParameterUtility.GetItemNum(itemID);
    }

    /// <summary>
    /// ノイズレポートの充足数を算出する
    /// 登録数と出現数が多い方が充足数になる
    /// </summary>
    public static int GetNoizeReportFillNum()
    {
        PlayerParam pp = PlayerParam.GetPlayerParam;

        // ノイズレポートの充実数を求める。
        int defeatNum = 0;
        // Counts the entries among the first 96 that have at least one defeat.
        for (int i = 0; i < 96; i++)
        {
            if (pp.NoizeReport.Report[i].DefeatNum > 0)
            {
                defeatNum++;
            }
        }

        // 充足数か登録数の大きい方を返す。
        if (defeatNum > pp.Report.NoizeNum)
        {
            // The larger of the defeat count and the stored Report.NoizeNum is returned, so the
            // stored value acts as a floor.
            return defeatNum;
        }
        else
        {
            return pp.Report.NoizeNum;
        }
    }

    /// <summary>
    /// マスターバッジ充足数算出
    /// ※マスターバッジを持ってる　もしくは　デッキにすでにセットしている数
    /// </summary>
    /// <returns></returns>
    public static int GetMasterBadgeFillNum()
    {
        int iNum = 0;
        // Badge IDs 0 to 303 are tested one by one; each counts once however many copies exist.
        for (int i = 0; i < 304; i++)
        {
            if (IsGetMasterBadge(i))
            {
                iNum++;
            }
        }

        return iNum;
    }

    /// <summary>
    /// 一部バグでこれをつかったコードがバグじゃなくなってしまうので、呼ぶんじゃねえ
    /// 呼ぶなら、GetMasterBadgeFillNumを呼ぶのだ
    /// </summary>
    /// <param name="inID"></param>
    /// <returns></returns>
    static bool IsGetMasterBadge(int inID)
    {
        PlayerParam pp = PlayerParam.GetPlayerParam;

        // A master entry counts regardless of its Num. Otherwise only a deck badge already at its
        // MaxLevel counts, so stock badges never do.
        for (int i = 0; i < 320; i++)
        {
            if (pp.MasterBadge.MasterBadgeArray[i].ID == inID)
            {
                return true;
            }
        }

        BadgeParam.BadgeData bd = BadgeParam.GetBadgeData(inID);
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if ((pp.DeckBadge.DeckBadgeArray[i, j].ID == inID) &&
                   (pp.DeckBadge.DeckBadgeArray[i, j].Level == bd.MaxLevel))
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// アイテムリストの充足数を算出する
    /// 　ゲットフラグが１　または　装備してる数　の大きい方が充足数
    /// </summary>
    public static int GetItemListFillNum()
    {
        PlayerParam pp = PlayerParam.GetPlayerParam;

        int iHaveNum = 0;
        // The loop stops at whichever of GetItemMax and GetItemMaxOriginal is smaller, so at most
        // GetItemMaxOriginal stock slots are examined.
        for (int i = 0; i < Item.ItemParam.GetItemMax(); i++)
        {
            int iOriginalMax = Item.ItemParam.GetItemMaxOriginal();
            if (i >= iOriginalMax)
            {
                break;
            }
            // Any ID other than 9999 counts as obtained, whatever its Num.
            if (pp.StockItem.StockItemArray[i].ID != 9999) //ゲットしていたら
            {
                iHaveNum++;
            }
        }

        //充足数と登録数の大きい方を返す
        if (iHaveNum > pp.Report.ItemNum)
        {
            return iHaveNum;
        }
        else
        {
            return pp.Report.ItemNum;
        }
    }

    #region アイテムの数取得（UI計算用）
    //アイテムの数取得
    public static int GetBadgeSlotEquipNum()
    {
        int num = 0;
        // Starts at 2 and adds the owned count of item 706, capped at 6. For example, 3 copies
        // give 5 and 5 copies give 6.
        num = 2 + ParameterUtility.GetItemNum(706);
        if (num > 6)
        {
            num = 6;
        }
        return num;
    }
    #endregion

    /// <summary>
    /// クリア報酬用関数。本編チャプターがすべてクリアしているかどうかを返す。
    /// </summary>
    /// <returns>true:全部クリアしている</returns>
    public static bool IsChapterReportComplete()
    {
        //＊PlayerParam.ChapterQuestData.QUEST_MAX。
        ushort[] uQuestNumArray = new ushort[] 
		{
			1, // 0  EP_0000
			3, // 1  EP_0001
			4, // 2  EP_0002
			4, // 3  EP_0003
			4, // 4  EP_0004
			4, // 5  EP_0005
			4, // 6  EP_0006
			1, // 7  EP_0007
			4, // 8  EP_0008
			4, // 9  EP_0009
			4, // 10  EP_0010
			4, // 11  EP_0011
			4, // 12  EP_0012
			4, // 13  EP_0013
			4, // 14  EP_0014
			4, // 15  EP_0015
			4, // 16  EP_0016
			3, // 17  EP_0017
			4, // 18  EP_0018
			4, // 19  EP_0019
			4, // 20  EP_0020
			4, // 21  EP_0021
		} ;
		

        // Chapter c passes only if IsClear is true for quests 0 to uQuestNumArray[c] − 1. The
        // first uncleared quest returns false, and flags beyond a chapter's count are not read.
        for (int uChapter = 0; uChapter < 22; uChapter ++)
        {
            for (int uQuest = 0; uQuest < uQuestNumArray[uChapter]; uQuest++)
            {
                if (!PlayerParam.GetPlayerParam.ChapterQuest.Flags[uChapter].IsClear[uQuest])
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 探索時にエスパーポイント加算
    /// </summary>
    public static void EsperPointPlus(int inAddEsperPoint)
    {
        PlayerParam pp = PlayerParam.GetPlayerParam;

        // The argument is cast to uint and added, then the total is capped at 141421356 before it
        // is written back.
        uint espePoint = pp.Report.EsperPoint;

        espePoint += (uint)inAddEsperPoint;
        if (espePoint >= 141421356)
        {
            espePoint = 141421356;
        }

        pp.Report.EsperPoint = espePoint;
    }

	/// <summary>
	/// 年月日をyyyymmddの形式で返して来ます。
	/// </summary>
	/// <returns></returns>
    public static uint EnterTimeCalc()
    {
        DateTime dateNow = DateTime.Now;
        // Packs the local date as year × 10000 + month × 100 + day, so larger values are later
        // dates.
        return (uint)(dateNow.Year * 10000 + dateNow.Month * 100 + dateNow.Day);
    }

    /// <summary>
    /// バッジ育成関係BP計算
    /// 引数：次の育成レベル、育成タイプ
    /// 返値：補正前の次の育成レベルへの必要BP(小数切捨)
    /// </summary>
    public static uint CalcBadgeNextBP(ushort ilvNow, ushort itype)
    {
        float flt;
        // 『次のレベルへの必要BP』算出用定数テーブル
        float[,] BadgeCalBPTable = {
            {0.0f, 1.5f, 6.0f},// 1.攻撃
            {0.0f, 1.7f, 11.0f},// 2.防御
            {0.0f, 1.7f, 12.0f},// 3.スロット
            {0.0f, 1.7f, 13.0f},// 4.育成
            {0.0f, 1.8f, 13.5f},// 5.トキメキ
            {0.0f, 1.8f, 15.0f},// 6.分解
            {0.0f, 1.8f, 6.0f},// 7.使用回数
            {0.0f, 1.8f, 7.0f},// 8.特殊
        };

        // Levels 0 and 1 need no BP.
        if (ilvNow <= 1)
        {
            return 0;
        }

        // With d = ilvNow − 1, the result is CALBASE × d + (CALCOEF2 × d)^CALCOEF1, truncated.
        // CALBASE is 0 in every row, so only the power term matters. For example, row 0 at level 2
        // gives (6 × 1)^1.5 ≈ 14.70, which becomes 14, and level 3 gives 12^1.5 ≈ 41.57, which
        // becomes 41.
        flt = ilvNow - 1;
        // itype selects the row directly, so it must be 0 to 7; the table's own labels count from
        // 1.
        return (uint)(BadgeCalBPTable[itype, (uint)BDGBP.CALBASE] * flt + Mathf.Pow((BadgeCalBPTable[itype, (uint)BDGBP.CALCOEF2] * flt), BadgeCalBPTable[itype, (uint)BDGBP.CALCOEF1]));
    }

    /// <summary>
    /// ネクに装備しているものが全て引数のブランドの場合TRUEを返します。
    /// </summary>
    public static bool CheckNekuEquipSameBrand(PlayerParam.eBrandType inBrandType)
    {
        PlayerParam pp = PlayerParam.GetPlayerParam;
        // Brand values at or past MAX are refused, which also guarantees that inBrandType differs
        // from the MAX placeholder below.
        if (PlayerParam.eBrandType.MAX <= inBrandType)
        {
            return false;
        }

        // Every slot starts as MAX and is overwritten only by the brand of an Equip-type item. An
        // empty slot, a non-Equip item, or any slot after the first 9999 keeps MAX and fails the
        // check below. All four slots must therefore hold Equip items of the requested brand.
        PlayerParam.eBrandType[] brands = { 
                                    PlayerParam.eBrandType.MAX,
                                    PlayerParam.eBrandType.MAX,
                                    PlayerParam.eBrandType.MAX,
                                    PlayerParam.eBrandType.MAX};

        // 探索パラメータ取得
        for (int i = 0; i < 4; i++)
        {
            // A 9999 ends the scan, and the later slots keep MAX.
            if (pp.Neku.Equip.Item[i] == 9999)
            {
                break;
            }
            System.UInt16 itemID = pp.Neku.Equip.Item[i];
            Item.eItemType itemType = Item.ItemParam.GetItemType(itemID);

            if (itemType == Item.eItemType.Equip)
            {
                int equipIndex = Item.ItemParam.GetTypeItemIndex(itemID);
                Item.ItemParam.EquipData equipData = Item.ItemParam.GetEquipData(equipIndex);
                brands[i] = equipData.Brand;
            }
        }

        for (int i = 0; i < 4; i++)
        {
            if (brands[i] != inBrandType)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// パートナーに装備しているものが全て引数のブランドの場合TRUEを返します。
    /// </summary>
    public static bool CheckPartnerEquipSameBrand(PlayerParam.ePartnerType inPartner, PlayerParam.eBrandType inBrandType)
    {
        PlayerParam pp = PlayerParam.GetPlayerParam;

        if (PlayerParam.eBrandType.MAX <= inBrandType)
        {
            return false;
        }

        // パートナー取得
        PlayerParam.PartnerInfo partnerInfo = pp.GetPartnerInfo(inPartner);
        // A partner with no info can never match, so false is returned.
        if (partnerInfo == null)
        {
            return false;
        }

        // Same MAX-placeholder rule as CheckNekuEquipSameBrand: all four partner slots must hold
        // Equip items of the brand.
        PlayerParam.eBrandType[] brands = { 
                                            PlayerParam.eBrandType.MAX,
                                            PlayerParam.eBrandType.MAX,
                                            PlayerParam.eBrandType.MAX,
                                            PlayerParam.eBrandType.MAX};

        // 探索パラメータ取得
        for (int i = 0; i < 4; i++)
        {
            if (partnerInfo.Equip.Item[i] == 9999)
            {
                break;
            }
            System.UInt16 itemID = partnerInfo.Equip.Item[i];
            Item.eItemType itemType = Item.ItemParam.GetItemType(itemID);

            if (itemType == Item.eItemType.Equip)
            {
                int equipIndex = Item.ItemParam.GetTypeItemIndex(itemID);
                Item.ItemParam.EquipData equipData = Item.ItemParam.GetEquipData(equipIndex);
                brands[i] = equipData.Brand;
            }
        }

        for (int i = 0; i < 4; i++)
        {
            if (brands[i] != inBrandType)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns false when the content for inPDLCID is blocked by what the player already owns; IDs
    /// outside 0 to 11 always return true.
    /// </summary>
    public static bool CheckPDLCPurchase(int inPDLCID)
    {
        bool bCanBuy = true;

        switch (inPDLCID)
		{
			// set data
			case 0:
				// Case 0 is blocked once any one of badges 254, 260 or 258 has a GetItemNum total
				// of 99.
				if (GetItemNum(254) >= 99) 
					bCanBuy = false;
				else if (GetItemNum(260) >= 99) 
					bCanBuy = false;
				else if (GetItemNum(258) >= 99) 
					bCanBuy = false;			
			break;

			case 1:
				// Case 1 is blocked by owning a single copy of item 1104.
				if (GetItemNum(1104) > 0) 
					bCanBuy = false;
				break;
			
			
			// set item
			case 2:
				// Case 2 requires item 900 to be unowned and at least one of items 643 or 644 to
				// be owned.
				if (GetItemNum(900) > 0) 
					bCanBuy = false;
				if (0 == GetItemNum(643) && 
					0 == GetItemNum(644))
					bCanBuy = false;
				break;
			
			
			// add item
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
			case 11:
				// IDs 3 to 11 map to items 1105 to 1113; for example, ID 5 checks item 1107. Each
				// is blocked once one copy is owned.
				int iBuyItemOffset = (inPDLCID - 3);
				if (GetItemNum(1105 + iBuyItemOffset) > 0) 
					bCanBuy = false;
				break;
		}
		
		// アイテムを持ってる場合は購入できない
        return bCanBuy;
    }

    /// <summary>
    /// PDLCアイテムの追加
    /// </summary>
    public static void AddPDLCItem(int inPDLCID)
    {            
        // Cases 0 to 2 grant without calling CheckPDLCPurchase, while cases 3 to 11 re-run it
        // first. Any other ID grants nothing, and ItemGet's return values are ignored.
        switch (inPDLCID)
		{
		// Each badge goes through the master path, raising an existing entry's Num or inserting a
		// new entry at index 0.
		case 0:
			// set item
	        ParameterUtility.ItemGet(254, ParameterUtility.eItemGetFlag.MasterBadge);
	        ParameterUtility.ItemGet(260, ParameterUtility.eItemGetFlag.MasterBadge);
	        ParameterUtility.ItemGet(258, ParameterUtility.eItemGetFlag.MasterBadge);
			break;
		
		case 1:
			ParameterUtility.ItemGet(1104, ParameterUtility.eItemGetFlag.Default);
			break;
		
		// The MasterBadge flag changes routing only if item 900 is a badge type; otherwise ItemGet
		// sends it to the stock-item store like case 1.
		case 2:
			// set adv reset item
	        ParameterUtility.ItemGet(900, ParameterUtility.eItemGetFlag.MasterBadge);
			break;
			
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
		case 11:
	        if (CheckPDLCPurchase(inPDLCID))
	        {
	            int iBuyItemOffset = (inPDLCID - 3);
	            // Uses the same 1105 + (ID − 3) mapping as CheckPDLCPurchase and adds the item as
	            // a plain stock item.
	            ParameterUtility.ItemGet(1105 + iBuyItemOffset, ParameterUtility.eItemGetFlag.Default);
	        }
			break;
		}
    }
}
