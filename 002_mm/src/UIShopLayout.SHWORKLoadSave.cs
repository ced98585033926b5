/*
 * Loads a shop session from the saved player parameters into this work object, builds the list of
 * goods and quest trades the shop offers, and writes money, the check-shop flag and the
 * shopkeeper's FSG value back when the session ends. SH_LoadGlobalData fills the shop and cast
 * fields from the static tables and derives the cast's level values. It then calls
 * SH_InitShopItemLst, which reads shop.id, macValue, cast.lvNow and cast.openEvtType, so those
 * must already be set. The resulting saleLst feeds the pst slots, and SH_GetItem, SH_CheckGetItem
 * and the drag checks read entries from pst by position index. The _friend variants handle only
 * money and the flag, and leave the item list empty.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class UIShopLayout : MonoBehaviour {
	private partial class SHWORK
	{
		/// <summary>
		/// Rebuilds saleLst in two stages, packing entries from index 0. First come the ShopData
		/// rows for this shop that are open, in table order. Then come the quest trades unlocked by
		/// passed cast levels. saleNum is always the next free slot. Afterwards the method sets the
		/// list count and scroll values, and rebuilds openItem from the equipment tied to this
		/// cast.
		/// </summary>
		public void SH_InitShopItemLst()
		{
			// Every slot is reset first, so slots past the final saleNum read as empty: id 9999,
			// no quest, need ids 9999 with need counts 0.
			for (int i = 0; i < 42; i++)
			{
				this.saleLst[i].id = 9999;
				this.saleLst[i].grpID = 0;
				this.saleLst[i].type = 0;
				this.saleLst[i].brand = UIShopLayout.PSTPOS_MAX;
				this.saleLst[i].price = 0u;
				this.saleLst[i].stock = 1;
				this.saleLst[i].quest = false;
				this.saleLst[i].qID = UIShopLayout.QUEST_NONE;
				this.saleLst[i].abl = false;
				for (int j = 0; j < 7; j++)
				{
					this.saleLst[i].mbsPrm[j] = 0;
				}
				for (int k = 0; k < 3; k++)
				{
					this.saleLst[i].needID[k] = 9999;
					this.saleLst[i].needNum[k] = 0;
				}
			}
			int saleNum = 0;
			for (int l = 0; l < UIShopLayout.SHOP_ITEMDATA_MAX; l++)
			{
				// ShopData columns are used as 0 = shop id, 1 = item id, 2 = price rate in
				// percent, 3 = open condition. Rows for other shops are skipped.
				if (ShopItemData.ShopData[l, 0] == (int)this.shop.id)
				{
					ushort itemID = (ushort)ShopItemData.ShopData[l, 1];
					// The macValue substitution happens before the quest-range test below, so the
					// substituted id decides which branch the row takes.
					itemID = this.SH_MacValueItemChange(itemID, this.macValue);
					uint priceRate = (uint)ShopItemData.ShopData[l, 2];
					bool isOpen = false;
					// An open condition of 100 needs the FinalEnd bit in AchieveBackup. Any other
					// value opens once ChapterID + 1 reaches it, or at once when isclearflag is
					// set. For example, a value of 3 opens from ChapterID 2.
					if (ShopItemData.ShopData[l, 3] == 100)
					{
						if ((MiscParam.GetMiscParam.AchieveBackup & MiscParam.eAchievement.FinalEnd) != 0)
						{
							isOpen = true;
						}
					}
					else if (this.isclearflag || (int)(this.param.ChapterID + 1) >= ShopItemData.ShopData[l, 3])
					{
						isOpen = true;
					}
					if (isOpen)
					{
						// Ids inside [QUEST_ID_START, 1000) are quest trades rather
						// than plain goods and take the else branch.
						if (itemID < UIShopLayout.QUEST_ID_START || itemID >= 1000)
						{
							// Ids of 2000 and above are rebased before lookup, and the rebased id
							// is what gets stored. For example, 2005 becomes 2005 - 2000 + 900 =
							// 905.
							if (itemID >= 2000)
							{
								itemID = (ushort)((int)(itemID - 2000) + 900);
							}
							// typeItemIndex is the row within the item's own type table and
							// indexes the per-type data below. itemType picks the switch case.
							ushort typeItemIndex = (ushort)Item.ItemParam.GetTypeItemIndex(itemID);
							ushort itemType = (ushort)Item.ItemParam.GetItemType(itemID);
							this.saleLst[saleNum].id = itemID;
							this.saleLst[saleNum].type = itemType;
							switch ((Item.eItemType)itemType)
							{
							case Item.eItemType.Badge:
								this.saleLst[saleNum].grpID = (ushort)(BadgeParam.GetBadgeData(typeItemIndex).NameID - 1);
								this.saleLst[saleNum].brand = (ushort)BadgeParam.GetBadgeData(typeItemIndex).Brand;
								// The price is base × rate / 100. The product is formed in int and
								// then divided as uint, so the result truncates. For example,
								// YenBase 333 at rate 50 gives 16650 / 100 = 166.
								this.saleLst[saleNum].price = (uint)((int)BadgeParam.GetBadgeData(typeItemIndex).YenBase * (int)priceRate) / 100u;
								this.saleLst[saleNum].abl = false;
								// mbsPrm slot 0 is badgeparam column 4 plus one. Slot 1 is column
								// 5 / 409 truncated, so 818 gives 2. Slot 2 is column PSTPOS_MAX /
								// 60. Slots 3–6 copy columns 0–3 unchanged.
								this.saleLst[saleNum].mbsPrm[0] = (ushort)((double)((float)BeBadge_Parm.badgeparam[(int)typeItemIndex, 4]) + 1.0);
								this.saleLst[saleNum].mbsPrm[1] = (ushort)((float)BeBadge_Parm.badgeparam[(int)typeItemIndex, 5] / 409f);
								this.saleLst[saleNum].mbsPrm[2] = (ushort)((float)BeBadge_Parm.badgeparam[(int)typeItemIndex, UIShopLayout.PSTPOS_MAX] / 60f);
								this.saleLst[saleNum].mbsPrm[3] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 0];
								this.saleLst[saleNum].mbsPrm[4] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 1];
								this.saleLst[saleNum].mbsPrm[5] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 2];
								this.saleLst[saleNum].mbsPrm[6] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 3];
								break;
							case Item.eItemType.ExtraBadge:
							{
								// For extra badges, grpID and the badgeparam row are offset from
								// typeItemIndex, while GetBadgeData still takes typeItemIndex
								// directly. For example, index 902 gives grpID 306 and badgeIndex
								// 307.
								this.saleLst[saleNum].grpID = (ushort)((int)(typeItemIndex - 900) + 304);
								this.saleLst[saleNum].brand = (ushort)BadgeParam.GetBadgeData(typeItemIndex).Brand;
								this.saleLst[saleNum].price = (uint)((int)BadgeParam.GetBadgeData(typeItemIndex).YenBase * (int)priceRate) / 100u;
								this.saleLst[saleNum].abl = false;
								int badgeIndex = (int)(typeItemIndex - 900 + 305);
								this.saleLst[saleNum].mbsPrm[0] = (ushort)((double)((float)BeBadge_Parm.badgeparam[badgeIndex, 4]) + 1.0);
								this.saleLst[saleNum].mbsPrm[1] = (ushort)((float)BeBadge_Parm.badgeparam[badgeIndex, 5] / 409f);
								this.saleLst[saleNum].mbsPrm[2] = (ushort)((float)BeBadge_Parm.badgeparam[badgeIndex, UIShopLayout.PSTPOS_MAX] / 60f);
								this.saleLst[saleNum].mbsPrm[3] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 0];
								this.saleLst[saleNum].mbsPrm[4] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 1];
								this.saleLst[saleNum].mbsPrm[5] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 2];
								this.saleLst[saleNum].mbsPrm[6] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 3];
								break;
							}
							case Item.eItemType.Equip:
								this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).TextureID;
								this.saleLst[saleNum].brand = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).Brand;
								this.saleLst[saleNum].price = (uint)(Item.ItemParam.GetEquipData(typeItemIndex).Price * (int)priceRate) / 100u;
								// abl mirrors the player's own ItemGet record for this equipment
								// index, so it can differ between saves for the same shop row.
								if (this.param.ItemGet.ItemGetArray[(int)typeItemIndex].IsAbilityFlag)
								{
									this.saleLst[saleNum].abl = true;
								}
								else
								{
									this.saleLst[saleNum].abl = false;
								}
								break;
							case Item.eItemType.Food:
								this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetFoodData(typeItemIndex).TextureID;
								// Types without a brand get PSTPOS_MAX, the same value the reset
								// loop uses as the empty brand.
								this.saleLst[saleNum].brand = UIShopLayout.PSTPOS_MAX;
								this.saleLst[saleNum].price = (uint)(Item.ItemParam.GetFoodData(typeItemIndex).Price * (int)priceRate) / 100u;
								this.saleLst[saleNum].abl = false;
								break;
							case Item.eItemType.ExtraFood:
								this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetExtraFoodData(typeItemIndex).TextureID;
								this.saleLst[saleNum].brand = UIShopLayout.PSTPOS_MAX;
								this.saleLst[saleNum].price = (uint)(Item.ItemParam.GetExtraFoodData(typeItemIndex).Price * (int)priceRate) / 100u;
								this.saleLst[saleNum].abl = false;
								break;
							case Item.eItemType.Tresure:
								this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetTreasureData(typeItemIndex).TextureID;
								this.saleLst[saleNum].brand = UIShopLayout.PSTPOS_MAX;
								this.saleLst[saleNum].price = (uint)(Item.ItemParam.GetTreasureData(typeItemIndex).Price * (int)priceRate) / 100u;
								this.saleLst[saleNum].abl = false;
								break;
							}
							// Plain goods always get stock 1 and no quest, which routes them
							// through the price check in SH_ItemDragEnableChk.
							this.saleLst[saleNum].stock = 1;
							this.saleLst[saleNum].quest = false;
							this.saleLst[saleNum].qID = UIShopLayout.QUEST_NONE;
						}
						else
						{
							// In the quest branch, the sale id is replaced by the reward id from
							// QuestData column 1. Unlike the cast-level loop below, no macValue
							// substitution is applied to this reward id.
							ushort questID = (ushort)(itemID - UIShopLayout.QUEST_ID_START);
							itemID = (ushort)ShopQuestData.QuestData[(int)questID, 1];
							ushort typeItemIndex = (ushort)Item.ItemParam.GetTypeItemIndex(itemID);
							ushort itemType = (ushort)Item.ItemParam.GetItemType(itemID);
							this.saleLst[saleNum].id = itemID;
							this.saleLst[saleNum].type = itemType;
							// Quest trades cost no money. Their cost is the needID/needNum lists
							// filled below.
							this.saleLst[saleNum].price = 0u;
							switch ((Item.eItemType)itemType)
							{
							case Item.eItemType.Badge:
								this.saleLst[saleNum].grpID = (ushort)(BadgeParam.GetBadgeData(typeItemIndex).NameID - 1);
								this.saleLst[saleNum].brand = (ushort)BadgeParam.GetBadgeData(typeItemIndex).Brand;
								this.saleLst[saleNum].abl = false;
								this.saleLst[saleNum].mbsPrm[0] = (ushort)((double)((float)BeBadge_Parm.badgeparam[(int)typeItemIndex, 4]) + 1.0);
								this.saleLst[saleNum].mbsPrm[1] = (ushort)((float)BeBadge_Parm.badgeparam[(int)typeItemIndex, 5] / 409f);
								this.saleLst[saleNum].mbsPrm[2] = (ushort)((float)BeBadge_Parm.badgeparam[(int)typeItemIndex, UIShopLayout.PSTPOS_MAX] / 60f);
								this.saleLst[saleNum].mbsPrm[3] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 0];
								this.saleLst[saleNum].mbsPrm[4] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 1];
								this.saleLst[saleNum].mbsPrm[5] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 2];
								this.saleLst[saleNum].mbsPrm[6] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 3];
								break;
							case Item.eItemType.ExtraBadge:
							{
								this.saleLst[saleNum].grpID = (ushort)((int)(typeItemIndex - 900) + 304);
								this.saleLst[saleNum].brand = (ushort)BadgeParam.GetBadgeData(typeItemIndex).Brand;
								this.saleLst[saleNum].abl = false;
								int badgeIndex = (int)(typeItemIndex - 900 + 305);
								this.saleLst[saleNum].mbsPrm[0] = (ushort)((double)((float)BeBadge_Parm.badgeparam[badgeIndex, 4]) + 1.0);
								this.saleLst[saleNum].mbsPrm[1] = (ushort)((float)BeBadge_Parm.badgeparam[badgeIndex, 5] / 409f);
								this.saleLst[saleNum].mbsPrm[2] = (ushort)((float)BeBadge_Parm.badgeparam[badgeIndex, UIShopLayout.PSTPOS_MAX] / 60f);
								this.saleLst[saleNum].mbsPrm[3] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 0];
								this.saleLst[saleNum].mbsPrm[4] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 1];
								this.saleLst[saleNum].mbsPrm[5] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 2];
								this.saleLst[saleNum].mbsPrm[6] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 3];
								break;
							}
							case Item.eItemType.Equip:
								this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).TextureID;
								this.saleLst[saleNum].brand = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).Brand;
								if (this.param.ItemGet.ItemGetArray[(int)typeItemIndex].IsAbilityFlag)
								{
									this.saleLst[saleNum].abl = true;
								}
								else
								{
									this.saleLst[saleNum].abl = false;
								}
								break;
							case Item.eItemType.Food:
								this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetFoodData(typeItemIndex).TextureID;
								this.saleLst[saleNum].brand = UIShopLayout.PSTPOS_MAX;
								this.saleLst[saleNum].abl = false;
								break;
							case Item.eItemType.ExtraFood:
								this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetExtraFoodData(typeItemIndex).TextureID;
								this.saleLst[saleNum].brand = UIShopLayout.PSTPOS_MAX;
								this.saleLst[saleNum].abl = false;
								break;
							case Item.eItemType.Tresure:
								this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetTreasureData(typeItemIndex).TextureID;
								this.saleLst[saleNum].brand = UIShopLayout.PSTPOS_MAX;
								this.saleLst[saleNum].abl = false;
								break;
							}
							// QuestData columns are used as 8 = stock, 2–4 = required item ids,
							// 5–7 = required counts. A stock other than 1 sends the entry down the
							// quest-flag path of SH_ItemDragEnableChk.
							this.saleLst[saleNum].quest = true;
							this.saleLst[saleNum].qID = questID;
							this.saleLst[saleNum].stock = (ushort)ShopQuestData.QuestData[(int)questID, 8];
							this.saleLst[saleNum].needID[0] = (ushort)ShopQuestData.QuestData[(int)questID, 2];
							this.saleLst[saleNum].needID[1] = (ushort)ShopQuestData.QuestData[(int)questID, 3];
							this.saleLst[saleNum].needID[2] = (ushort)ShopQuestData.QuestData[(int)questID, 4];
							this.saleLst[saleNum].needNum[0] = (ushort)ShopQuestData.QuestData[(int)questID, 5];
							this.saleLst[saleNum].needNum[1] = (ushort)ShopQuestData.QuestData[(int)questID, 6];
							this.saleLst[saleNum].needNum[2] = (ushort)ShopQuestData.QuestData[(int)questID, 7];
						}
						// The counter advances only for open rows, so closed rows leave no gaps in
						// saleLst.
						saleNum++;
					}
				}
			}
			// This stage covers one openEvtType entry per level passed, i.e. indices 0 to lvNow −
			// 2. With lvNow 4 it checks entries 0, 1 and 2, and with lvNow 1 it adds nothing. Only
			// entries below SHOP_OPENABILITY_1 are treated as quest ids offset by QUEST_ID_START;
			// the rest are skipped.
			for (int m = 0; m < (int)(this.cast.lvNow - 1); m++)
			{
				if (this.cast.openEvtType[m] < UIShopLayout.SHOP_OPENABILITY_1)
				{
					ushort questID = (ushort)(this.cast.openEvtType[m] - UIShopLayout.QUEST_ID_START);
					ushort itemID = (ushort)ShopQuestData.QuestData[(int)questID, 1];
					itemID = this.SH_MacValueItemChange(itemID, this.macValue);
					ushort typeItemIndex = (ushort)Item.ItemParam.GetTypeItemIndex(itemID);
					ushort itemType = (ushort)Item.ItemParam.GetItemType(itemID);
					this.saleLst[saleNum].id = itemID;
					this.saleLst[saleNum].type = itemType;
					this.saleLst[saleNum].price = 0u;
					switch ((Item.eItemType)itemType)
					{
					case Item.eItemType.Badge:
						this.saleLst[saleNum].grpID = (ushort)(BadgeParam.GetBadgeData(typeItemIndex).NameID - 1);
						this.saleLst[saleNum].brand = (ushort)BadgeParam.GetBadgeData(typeItemIndex).Brand;
						this.saleLst[saleNum].abl = false;
						this.saleLst[saleNum].mbsPrm[0] = (ushort)((double)((float)BeBadge_Parm.badgeparam[(int)typeItemIndex, 4]) + 1.0);
						this.saleLst[saleNum].mbsPrm[1] = (ushort)((float)BeBadge_Parm.badgeparam[(int)typeItemIndex, 5] / 409f);
						this.saleLst[saleNum].mbsPrm[2] = (ushort)((float)BeBadge_Parm.badgeparam[(int)typeItemIndex, UIShopLayout.PSTPOS_MAX] / 60f);
						this.saleLst[saleNum].mbsPrm[3] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 0];
						this.saleLst[saleNum].mbsPrm[4] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 1];
						this.saleLst[saleNum].mbsPrm[5] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 2];
						this.saleLst[saleNum].mbsPrm[6] = (ushort)BeBadge_Parm.badgeparam[(int)typeItemIndex, 3];
						break;
					case Item.eItemType.ExtraBadge:
					{
						this.saleLst[saleNum].grpID = (ushort)((int)(typeItemIndex - 900) + 304);
						this.saleLst[saleNum].brand = (ushort)BadgeParam.GetBadgeData(typeItemIndex).Brand;
						this.saleLst[saleNum].abl = false;
						int badgeIndex = (int)(typeItemIndex - 900 + 305);
						this.saleLst[saleNum].mbsPrm[0] = (ushort)((double)((float)BeBadge_Parm.badgeparam[badgeIndex, 4]) + 1.0);
						this.saleLst[saleNum].mbsPrm[1] = (ushort)((float)BeBadge_Parm.badgeparam[badgeIndex, 5] / 409f);
						this.saleLst[saleNum].mbsPrm[2] = (ushort)((float)BeBadge_Parm.badgeparam[badgeIndex, UIShopLayout.PSTPOS_MAX] / 60f);
						this.saleLst[saleNum].mbsPrm[3] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 0];
						this.saleLst[saleNum].mbsPrm[4] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 1];
						this.saleLst[saleNum].mbsPrm[5] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 2];
						this.saleLst[saleNum].mbsPrm[6] = (ushort)BeBadge_Parm.badgeparam[badgeIndex, 3];
						break;
					}
					case Item.eItemType.Equip:
						this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).TextureID;
						this.saleLst[saleNum].brand = (ushort)Item.ItemParam.GetEquipData(typeItemIndex).Brand;
						if (this.param.ItemGet.ItemGetArray[(int)typeItemIndex].IsAbilityFlag)
						{
							this.saleLst[saleNum].abl = true;
						}
						else
						{
							this.saleLst[saleNum].abl = false;
						}
						break;
					case Item.eItemType.Food:
						this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetFoodData(typeItemIndex).TextureID;
						this.saleLst[saleNum].brand = UIShopLayout.PSTPOS_MAX;
						this.saleLst[saleNum].abl = false;
						break;
					case Item.eItemType.ExtraFood:
						this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetExtraFoodData(typeItemIndex).TextureID;
						this.saleLst[saleNum].brand = UIShopLayout.PSTPOS_MAX;
						this.saleLst[saleNum].abl = false;
						break;
					case Item.eItemType.Tresure:
						this.saleLst[saleNum].grpID = (ushort)Item.ItemParam.GetTreasureData(typeItemIndex).TextureID;
						this.saleLst[saleNum].brand = UIShopLayout.PSTPOS_MAX;
						this.saleLst[saleNum].abl = false;
						break;
					}
					this.saleLst[saleNum].quest = true;
					this.saleLst[saleNum].qID = questID;
					this.saleLst[saleNum].stock = (ushort)ShopQuestData.QuestData[(int)questID, 8];
					this.saleLst[saleNum].needID[0] = (ushort)ShopQuestData.QuestData[(int)questID, 2];
					this.saleLst[saleNum].needID[1] = (ushort)ShopQuestData.QuestData[(int)questID, 3];
					this.saleLst[saleNum].needID[2] = (ushort)ShopQuestData.QuestData[(int)questID, 4];
					this.saleLst[saleNum].needNum[0] = (ushort)ShopQuestData.QuestData[(int)questID, 5];
					this.saleLst[saleNum].needNum[1] = (ushort)ShopQuestData.QuestData[(int)questID, 6];
					this.saleLst[saleNum].needNum[2] = (ushort)ShopQuestData.QuestData[(int)questID, 7];
					saleNum++;
				}
			}
			// saleLstMax comes from SH_Cal_saleLstMax, and the scroll maximum is half of it minus
			// 3. For example, 12 gives 3. The scroll counter starts at that same maximum.
			this.saleLstNum = (ushort)saleNum;
			this.saleLstMax = this.SH_Cal_saleLstMax(this.saleLstNum);
			this.sbarMaxID = (ushort)(this.saleLstMax / 2 - 3);
			this.sbarCntNum = this.sbarMaxID;
			int openNum = 0;
			// All 30 openItem slots are reset to id 9999, ability 0 and open level 10 before the
			// scan refills them from index 0.
			for (int o = 0; o < 30; o++)
			{
				this.openItem[o].id = 9999;
				this.openItem[o].ablID = 0;
				this.openItem[o].ablOpenLV = 10;
			}
			// Each equipment row whose OpenCastID matches this cast is recorded with id 304 +
			// equipIndex, so index 5 gives 309, along with its ability id and open level. The
			// count is stored in cast.ablOpenNum.
			for (int equipIndex = 0; equipIndex < UIShopLayout.EQUIP_MAX; equipIndex++)
			{
				if (Item.ItemParam.GetEquipData(equipIndex).OpenCastID == this.cast.id)
				{
					this.openItem[openNum].id = (ushort)(304 + equipIndex);
					this.openItem[openNum].ablID = (ushort)Item.ItemParam.GetEquipData(equipIndex).AbilityID;
					this.openItem[openNum].ablOpenLV = (ushort)Item.ItemParam.GetEquipData(equipIndex).OpenLevel;
					openNum++;
				}
			}
			this.cast.ablOpenNum = (ushort)openNum;
		}

		/// <summary>
		/// Fills shop and cast state in a fixed order, because later steps read fields set by
		/// earlier ones. SH_SaveGlobalData writes back through the cast.id chosen here.
		/// </summary>
		public void SH_LoadGlobalData()
		{
			// macValue is computed first because SH_InitShopItemLst passes it to
			// SH_MacValueItemChange.
			this.SH_MyMacValueMake();
			this.money = this.param.Neku.Yen;
			// A set IsCheckShop only ORs in bit 4 and keeps other bits. Otherwise flg is cleared
			// entirely, dropping every other bit as well.
			if (this.param.Neku.IsCheckShop)
			{
				this.flg |= 4;
			}
			else
			{
				this.flg = 0;
			}
			this.shop.id = (ushort)this.param.ShopID;
			// ShopDataArray columns are used as 1 = background, 2 = BGM offset from 52, 3 = board,
			// 4 = cast id, 5 = card. For example, column 2 = 3 gives BGM 55.
			this.shop.bg = ShopData.ShopDataArray[(int)this.shop.id, 1];
			this.shop.BGM = (ushort)(52 + ShopData.ShopDataArray[(int)this.shop.id, 2]);
			this.shop.board = ShopData.ShopDataArray[(int)this.shop.id, 3];
			this.shop.card = ShopData.ShopDataArray[(int)this.shop.id, 5];
			this.cast.id = ShopData.ShopDataArray[(int)this.shop.id, 4];
			this.cast.grpID = (ushort)ShopCastData.ShopCastDataArray[(int)this.cast.id, 0];
			// The saved FSG for this cast is clamped to the table maximum, so later percentages
			// are computed from at most fsgMax.
			this.cast.fsgNow = this.param.ShopCast.FSG[(int)this.cast.id];
			this.cast.fsgMax = ShopCastData.ShopCastDataArray[(int)this.cast.id, 2];
			this.cast.fsgChgMes = (ushort)ShopCastData.ShopCastDataArray[(int)this.cast.id, 1];
			if (this.cast.fsgNow > this.cast.fsgMax)
			{
				this.cast.fsgNow = this.cast.fsgMax;
			}
			// Nine level thresholds are read from columns 3–11, and nine open events from columns
			// 12–20.
			for (int i = 0; i < 9; i++)
			{
				this.cast.fsgNext[i] = (ushort)ShopCastData.ShopCastDataArray[(int)this.cast.id, 3 + i];
				this.cast.openEvtType[i] = (ushort)ShopCastData.ShopCastDataArray[(int)this.cast.id, 12 + i];
			}
			// fsgPerNow must be set before SH_ShopCastAnimChk, which reads it.
			this.cast.fsgPerNow = this.SH_GetCastFsgPer(this.cast.fsgNow, this.cast.fsgMax);
			this.cast.lvNow = this.SH_GetCastLvNow();
			this.cast.lvMax = this.SH_GetCastLvMax();
			this.cast.fsgTrg = this.SH_GetCastFsgNext();
			this.cast.fsgMesLv = this.SH_GetCastMesLv();
			this.cast.fsgPerTrg = this.SH_GetCastFsgPer(this.cast.fsgTrg, this.cast.fsgMax);
			if (!this.SH_ShopCastAnimChk())
			{
				this.cast.anim = 0;
			}
			else
			{
				this.cast.anim = 1;
			}
			this.cast.voiceType = this.SH_GetShopCastVoiceType(this.cast.id);
			// Called only after shop.id, cast.id, cast.lvNow and cast.openEvtType are set, all of
			// which the item list build reads.
			this.SH_InitShopItemLst();
			this.cast.ablOpenLv = this.SH_GetCastAblOpenLv();
			this.cast.ablNow = this.SH_GetCastAblOpenNum_Now();
			this.cast.ablMax = this.SH_GetCastAblOpenNum_Max();
			// pst slots 0 and 1 hold null entries, and slots 2–13 take saleLst entries 0–11, so
			// pst index = saleLst index + 2 at load.
			for (int j = 0; j < 2; j++)
			{
				this.pst[j] = UIShopLayout.MenuShopItem.SetNull();
			}
			for (int k = 0; k < 12; k++)
			{
				this.pst[k + 2] = this.saleLst[k];
			}
		}

		/// <summary>
		/// Resets the 42 slots like the main list but adds nothing, so saleLstNum is 0. The scroll
		/// maximum subtracts 2 here rather than 3. qID and openItem are not touched.
		/// </summary>
		public void SH_InitShopItemLst_friend()
		{
			for (int i = 0; i < 42; i++)
			{
				this.saleLst[i].id = 9999;
				this.saleLst[i].grpID = 0;
				this.saleLst[i].type = 0;
				this.saleLst[i].brand = UIShopLayout.PSTPOS_MAX;
				this.saleLst[i].price = 0u;
				this.saleLst[i].stock = 1;
				this.saleLst[i].quest = false;
				for (int j = 0; j < 7; j++)
				{
					this.saleLst[i].mbsPrm[j] = 0;
				}
				for (int k = 0; k < 3; k++)
				{
					this.saleLst[i].needID[k] = 9999;
					this.saleLst[i].needNum[k] = 0;
				}
			}
			int saleNum = 0;
			this.saleLstNum = (ushort)saleNum;
			this.saleLstMax = this.SH_Cal_saleLstMax(this.saleLstNum);
			this.sbarMaxID = (ushort)(this.saleLstMax / 2 - 2);
			this.sbarCntNum = this.sbarMaxID;
		}

		/// <summary>
		/// Loads only money and the check-shop flag. No shop, cast or item state is read, and flg
		/// follows the same keep-or-clear rule as the main load.
		/// </summary>
		public void SH_LoadGlobalData_friend()
		{
			this.money = this.param.Neku.Yen;
			if (this.param.Neku.IsCheckShop)
			{
				this.flg |= 4;
			}
			else
			{
				this.flg = 0;
			}
		}

		/// <summary>
		/// Writes back money, this cast's FSG and IsCheckShop from bit 4 of flg. It relies on
		/// cast.id having been set by SH_LoadGlobalData.
		/// </summary>
		public void SH_SaveGlobalData()
		{
			this.param.Neku.Yen = this.money;
			this.param.ShopCast.FSG[(int)this.cast.id] = this.cast.fsgNow;
			if ((this.flg & 4) != 0)
			{
				this.param.Neku.IsCheckShop = true;
			}
			else
			{
				this.param.Neku.IsCheckShop = false;
			}
		}

		/// <summary>
		/// Like SH_SaveGlobalData but without the cast FSG, matching the friend load, which never
		/// sets cast.id.
		/// </summary>
		public void SH_SaveGlobalData_friend()
		{
			this.param.Neku.Yen = this.money;
			if ((this.flg & 4) != 0)
			{
				this.param.Neku.IsCheckShop = true;
			}
			else
			{
				this.param.Neku.IsCheckShop = false;
			}
		}

		/// <summary>
		/// Grants the item at a pst position. Types 1 and 6 go through the StockBadge grant with no
		/// count limit. Other types need a held count below 9 and a successful Default grant. Only
		/// on success does a quest entry consume its materials and set FLG_TEXT_UPDATE. A failed
		/// grant returns false with nothing consumed.
		/// </summary>
		public bool SH_GetItem(ushort iposID)
		{
			ushort id = this.pst[(int)iposID].id;
			ushort type = this.pst[(int)iposID].type;
			bool quest = this.pst[(int)iposID].quest;
			if (type == 1 || type == 6)
			{
				if (ParameterUtility.ItemGet((int)id, ParameterUtility.eItemGetFlag.StockBadge))
				{
					if (quest)
					{
						this.SH_QuestItemMaterialUsed(iposID);
						this.flg |= UIShopLayout.FLG_TEXT_UPDATE;
					}
					return true;
				}
			}
			else if (ParameterUtility.GetItemNum(id) < 9 && ParameterUtility.ItemGet((int)id, ParameterUtility.eItemGetFlag.Default))
			{
				if (quest)
				{
					this.SH_QuestItemMaterialUsed(iposID);
					this.flg |= UIShopLayout.FLG_TEXT_UPDATE;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Makes the same type split as SH_GetItem but only asks whether the grant would succeed.
		/// It applies no held-count-below-9 test and changes nothing.
		/// </summary>
		public bool SH_CheckGetItem(ushort iposID)
		{
			ushort id = this.pst[(int)iposID].id;
			ushort type = this.pst[(int)iposID].type;
			if (type == 1 || type == 6)
			{
				if (ParameterUtility.CheckItemGet(id, ParameterUtility.eItemGetFlag.StockBadge))
				{
					return true;
				}
			}
			else if (ParameterUtility.CheckItemGet(id, ParameterUtility.eItemGetFlag.Default))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Entries with need count 0 are skipped. It returns false at the first need whose held
		/// count is short; for example, needing 2 while holding 1 fails. It returns true when all
		/// three pass.
		/// </summary>
		public bool SH_QuestItemEnableChk(short iposID)
		{
			for (int i = 0; i < 3; i++)
			{
				ushort needID = this.pst[(int)iposID].needID[i];
				ushort needNum = this.pst[(int)iposID].needNum[i];
				if (needNum != 0)
				{
					if (this.SH_GetItemNum_MstBdgItmLst(needID) < needNum)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// −1 means no position and is rejected before indexing pst. With stock 1, plain goods need
		/// price ≤ money and quest trades need their materials. With other stock values, only quest
		/// trades not yet flagged by Global_IsShopQuestFlag and with materials held pass. Non-quest
		/// entries with other stock are refused.
		/// </summary>
		public bool SH_ItemDragEnableChk(short iposID)
		{
			if (iposID == -1)
			{
				return false;
			}
			if (this.pst[(int)iposID].stock == 1)
			{
				if (!this.pst[(int)iposID].quest)
				{
					if (this.pst[(int)iposID].price <= this.money)
					{
						return true;
					}
				}
				else if (this.SH_QuestItemEnableChk(iposID))
				{
					return true;
				}
			}
			else if (this.pst[(int)iposID].quest && !this.Global_IsShopQuestFlag(this.pst[(int)iposID].qID))
			{
				if (this.SH_QuestItemEnableChk(iposID))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Each group of four shop types, S1–S4, maps to one shared fixed value. Any shop type not
		/// listed returns −1.
		/// </summary>
		public short SH_DepartInChk(ushort ishopNum)
		{
			switch ((PlayerParam.eShopType)ishopNum)
			{
			case PlayerParam.eShopType.CE002_D_S1:
			case PlayerParam.eShopType.CE002_D_S2:
			case PlayerParam.eShopType.CE002_D_S3:
			case PlayerParam.eShopType.CE002_D_S4:
				return 0;
			case PlayerParam.eShopType.CE004_D_S1:
			case PlayerParam.eShopType.CE004_D_S2:
			case PlayerParam.eShopType.CE004_D_S3:
			case PlayerParam.eShopType.CE004_D_S4:
				return 5;
			case PlayerParam.eShopType.NO004_D_S1:
			case PlayerParam.eShopType.NO004_D_S2:
			case PlayerParam.eShopType.NO004_D_S3:
			case PlayerParam.eShopType.NO004_D_S4:
				return 13;
			case PlayerParam.eShopType.NO005_D_S1:
			case PlayerParam.eShopType.NO005_D_S2:
			case PlayerParam.eShopType.NO005_D_S3:
			case PlayerParam.eShopType.NO005_D_S4:
				return 18;
			case PlayerParam.eShopType.NO008_D_S1:
			case PlayerParam.eShopType.NO008_D_S2:
			case PlayerParam.eShopType.NO008_D_S3:
			case PlayerParam.eShopType.NO008_D_S4:
				return 25;
			case PlayerParam.eShopType.NO009_D_S1:
			case PlayerParam.eShopType.NO009_D_S2:
			case PlayerParam.eShopType.NO009_D_S3:
			case PlayerParam.eShopType.NO009_D_S4:
				return 30;
			case PlayerParam.eShopType.WE004_D_S1:
			case PlayerParam.eShopType.WE004_D_S2:
			case PlayerParam.eShopType.WE004_D_S3:
			case PlayerParam.eShopType.WE004_D_S4:
				return 42;
			}
			return -1;
		}

		/// <summary>
		/// The listed cast groups never animate. Every other group animates only once fsgPerNow has
		/// reached SHOPCAST_FSGPER_MAX.
		/// </summary>
		public bool SH_ShopCastAnimChk()
		{
			switch ((UIShopLayout.CASTGRP)this.cast.grpID)
			{
			case UIShopLayout.CASTGRP.GRP008:
			case UIShopLayout.CASTGRP.GRP009:
			case UIShopLayout.CASTGRP.GRP010:
			case UIShopLayout.CASTGRP.GRP011:
			case UIShopLayout.CASTGRP.GRP012:
			case UIShopLayout.CASTGRP.GRP013:
			case UIShopLayout.CASTGRP.GRP023:
			case UIShopLayout.CASTGRP.GRP030:
				return false;
			default:
				if (this.cast.fsgPerNow < UIShopLayout.SHOPCAST_FSGPER_MAX)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Maps a shopkeeper id to a voice type. CAST025 uses 10, and any unlisted
		/// id falls to 11.
		/// </summary>
		public ushort SH_GetShopCastVoiceType(ushort icastID)
		{
			// The initial value is always overwritten, since every case, including the default,
			// assigns result.
			ushort result = 0;
			switch ((UIShopLayout.SHOPCAST)icastID)
			{
			case UIShopLayout.SHOPCAST.CAST019:
			case UIShopLayout.SHOPCAST.CAST029:
				result = 0;
				break;
			case UIShopLayout.SHOPCAST.CAST003:
			case UIShopLayout.SHOPCAST.CAST009:
			case UIShopLayout.SHOPCAST.CAST010:
			case UIShopLayout.SHOPCAST.CAST011:
			case UIShopLayout.SHOPCAST.CAST012:
			case UIShopLayout.SHOPCAST.CAST023:
			case UIShopLayout.SHOPCAST.CAST024:
			case UIShopLayout.SHOPCAST.CAST031:
			case UIShopLayout.SHOPCAST.CAST032:
			case UIShopLayout.SHOPCAST.CAST035:
				result = 1;
				break;
			case UIShopLayout.SHOPCAST.CAST016:
			case UIShopLayout.SHOPCAST.CAST017:
			case UIShopLayout.SHOPCAST.CAST018:
			case UIShopLayout.SHOPCAST.CAST027:
				result = 2;
				break;
			case UIShopLayout.SHOPCAST.CAST030:
				result = 3;
				break;
			case UIShopLayout.SHOPCAST.CAST021:
				result = 4;
				break;
			case UIShopLayout.SHOPCAST.CAST006:
			case UIShopLayout.SHOPCAST.CAST013:
			case UIShopLayout.SHOPCAST.CAST020:
			case UIShopLayout.SHOPCAST.CAST028:
				result = 5;
				break;
			case UIShopLayout.SHOPCAST.CAST004:
			case UIShopLayout.SHOPCAST.CAST005:
			case UIShopLayout.SHOPCAST.CAST007:
			case UIShopLayout.SHOPCAST.CAST022:
			case UIShopLayout.SHOPCAST.CAST033:
				result = 6;
				break;
			case UIShopLayout.SHOPCAST.CAST001:
			case UIShopLayout.SHOPCAST.CAST002:
			case UIShopLayout.SHOPCAST.CAST014:
			case UIShopLayout.SHOPCAST.CAST015:
				result = 7;
				break;
			case UIShopLayout.SHOPCAST.CAST008:
			case UIShopLayout.SHOPCAST.CAST034:
				result = 8;
				break;
			case UIShopLayout.SHOPCAST.CAST026:
				result = 9;
				break;
			case UIShopLayout.SHOPCAST.CAST025:
				result = 10;
				break;
			default:
				result = 11;
				break;
			}
			return result;
		}
	}
}
