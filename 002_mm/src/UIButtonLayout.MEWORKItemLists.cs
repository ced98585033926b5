/*
 * Builds the data behind the equipment and item list screens. ME_LoadGlobalItemData copies each
 * character's equipped items into the setLst grid and the owned stock into itmLst, taking counts
 * and flags from param and fixed item data from ItemParam, then calls ME_LoadStatusData. In
 * setLst, row 0 is read from param.Neku and rows 1 to 3 from three partners; columns 0 to 3 hold
 * equipment and column 4 holds the food slot. itmLst is packed from the front and padded with null
 * entries up to ItemParam.GetItemMax(). ME_MakeCtgrLst and ME_MakeCtgrLst2 scan itmLst and write
 * matching indices into one row of itmLstCtgr, and ME_Cal_itemLstMax turns such a count into a
 * list length, so those scans reflect whatever the last load wrote.
 */
using UnityEngine;
using System;
using Item;

public partial class UIButtonLayout : MonoBehaviour {
	//--------------------Members----------------------------
	private partial class MEWORK{
		//----------------------------------------------------
		// 装備ページ・アイテムページの両用一覧に、データをつめる．
		//----------------------------------------------------
		public void ME_LoadGlobalItemData(){
			//装備セットページ
			ushort itemID;
			// Position of the item inside its own type's table, from GetTypeItemIndex. Every
			// GetEquipData, GetExtraEquipData, GetFoodData and similar call below takes this
			// index, not the item ID.
			ushort arrayNum;
			// Fills row 0 of setLst from the four slots of param.Neku.Equip.Item, keeping the slot
			// number as the column.
			for (int i = 0; i < 4; ++i) {					// 装備セットデータ（１人目）
				itemID = param.Neku.Equip.Item [i];
				// An empty slot is marked through SetNullData instead of having item data copied
				// into it.
				if (itemID == ItemParam.cItemSetNone) {				// 装備していない
					setLst [0, i].SetNullData ();
					continue;
				} else {
					eItemType itemType = ItemParam.GetItemType (itemID);	// アイテムの種類をゲット
					// Only Equip and ExtraEquip are copied here; an ID of any other type matches
					// neither branch and leaves setLst[0, i] as it was.
					if (itemType == eItemType.Equip) {
						arrayNum = (ushort)ItemParam.GetTypeItemIndex (itemID);		// 配列位置
						setLst [0, i].id = itemID;													//ItemID
						setLst [0, i].grpID = (ushort)ItemParam.GetEquipData (arrayNum).TextureID;
						setLst [0, i].type = (ushort)itemType;
						setLst [0, i].part = (ushort)ItemParam.GetEquipData (arrayNum).Slot;
						setLst [0, i].stomach = 0;													// Foodじゃないので０．
						setLst [0, i].brave = (ushort)ItemParam.GetEquipData (arrayNum).Brave;
						setLst [0, i].atkAdd = (Int16)ItemParam.GetEquipData (arrayNum).Attack;
						setLst [0, i].defAdd = (Int16)ItemParam.GetEquipData (arrayNum).Defence;
						setLst [0, i].hpAdd = (Int16)ItemParam.GetEquipData (arrayNum).HP;
						setLst [0, i].num = 1;														// セットしているので　１
						setLst [0, i].howGet = 0;													// セットしているのでニューフラグはない．
						// For a normal equip the ability flag is read from
						// param.ItemGet.ItemGetArray at the same index passed to GetEquipData, and
						// stored as 1 or 0.
						setLst [0, i].abilityFlg = (ushort)(param.ItemGet.ItemGetArray [arrayNum].IsAbilityFlag ? 1 : 0);	// アビリティ獲得フラグ
						setLst [0, i].brand = (ushort)ItemParam.GetEquipData (arrayNum).Brand;
						setLst [0, i].price = (uint)ItemParam.GetEquipData (arrayNum).Price;
						setLst [0, i].ablID = (ushort)ItemParam.GetEquipData (arrayNum).AbilityID;
						setLst [0, i].ablOpenCast = (ushort)ItemParam.GetEquipData (arrayNum).OpenCastID;
						setLst [0, i].ablOpenLV = (ushort)ItemParam.GetEquipData (arrayNum).OpenLevel;
						// The food-only fields are zeroed here; only food entries fill paramID,
						// paramAdd, syncBase and syncAdd.
						setLst [0, i].paramID = 0;
						setLst [0, i].paramAdd = 0;
						setLst [0, i].syncBase = 0;
						setLst [0, i].syncAdd [0] = 0;
						setLst [0, i].syncAdd [1] = 0;
						setLst [0, i].syncAdd [2] = 0;
						setLst [0, i].syncAdd [3] = 0;
					} else if (itemType == eItemType.ExtraEquip) {
						// Same fields as the Equip branch, but every value comes from
						// GetExtraEquipData.
						arrayNum = (ushort)ItemParam.GetTypeItemIndex (itemID);		// 配列位置
						setLst [0, i].id = itemID;													//ItemID
						setLst [0, i].grpID = (ushort)ItemParam.GetExtraEquipData (arrayNum).TextureID;
						setLst [0, i].type = (ushort)itemType;
						setLst [0, i].part = (ushort)ItemParam.GetExtraEquipData (arrayNum).Slot;
						setLst [0, i].stomach = 0;													// Foodじゃないので０．
						setLst [0, i].brave = (ushort)ItemParam.GetExtraEquipData (arrayNum).Brave;
						setLst [0, i].atkAdd = (Int16)ItemParam.GetExtraEquipData (arrayNum).Attack;
						setLst [0, i].defAdd = (Int16)ItemParam.GetExtraEquipData (arrayNum).Defence;
						setLst [0, i].hpAdd = (Int16)ItemParam.GetExtraEquipData (arrayNum).HP;
						setLst [0, i].num = 1;														// セットしているので　１
						setLst [0, i].howGet = 0;													// セットしているのでニューフラグはない．
						// An extra equip's ability flag lives in param.ExpansionItem rather than
						// param.ItemGet, reached by mapping the type index through
						// ItemParam.extraequipoffset; the stock list below uses the same table for
						// counts.
						setLst [0, i].abilityFlg = (ushort)(param.ExpansionItem.ItemGetArray [ItemParam.extraequipoffset[arrayNum]].IsAbilityFlag ? 1 : 0);	// アビリティ獲得フラグ
						setLst [0, i].brand = (ushort)ItemParam.GetExtraEquipData (arrayNum).Brand;
						setLst [0, i].price = (uint)ItemParam.GetExtraEquipData (arrayNum).Price;
						setLst [0, i].ablID = (ushort)ItemParam.GetExtraEquipData (arrayNum).AbilityID;
						setLst [0, i].ablOpenCast = (ushort)ItemParam.GetExtraEquipData (arrayNum).OpenCastID;
						setLst [0, i].ablOpenLV = (ushort)ItemParam.GetExtraEquipData (arrayNum).OpenLevel;
						setLst [0, i].paramID = 0;
						setLst [0, i].paramAdd = 0;
						setLst [0, i].syncBase = 0;
						setLst [0, i].syncAdd [0] = 0;
						setLst [0, i].syncAdd [1] = 0;
						setLst [0, i].syncAdd [2] = 0;
						setLst [0, i].syncAdd [3] = 0;
					}
				}
			}
			// Fixed partner order: partnerIDS[0] fills setLst row 1, [1] row 2 and [2] row 3. The
			// food loop further down reuses this array, so both loops put a partner on the same
			// row.
			PlayerParam.ePartnerType[] partnerIDS = new PlayerParam.ePartnerType[]{PlayerParam.ePartnerType.Shiki, PlayerParam.ePartnerType.Joshua, PlayerParam.ePartnerType.Beat};
			for (int numP = 0; numP < 3; numP++) {											// 相棒の数
				for (int i = 0; i < 4; ++i) {													// 各相棒の装備データ
					// Each partner's four slots go to row numP + 1; for example numP = 2 reads
					// Beat's slot i into setLst[3, i].
					itemID = param.GetPartnerInfo (partnerIDS [numP]).Equip.Item [i];
					// Here the index is fetched before the empty-slot check, but it is only used
					// inside the branches that copy item data.
					arrayNum = (ushort)ItemParam.GetTypeItemIndex (itemID);		// 配列位置
					if (itemID == ItemParam.cItemSetNone) {
						setLst [numP + 1, i].SetNullData ();
						continue;
					} else {
						eItemType itemType = ItemParam.GetItemType (itemID);	// アイテムの種類をゲット
						// Same Equip and ExtraEquip copying as row 0; an item of any other type
						// leaves the entry untouched.
						if (itemType == eItemType.Equip) {
							setLst [numP + 1, i].id = itemID;													//ItemID
							setLst [numP + 1, i].grpID = (ushort)ItemParam.GetEquipData (arrayNum).TextureID;
							setLst [numP + 1, i].type = (ushort)itemType;
							setLst [numP + 1, i].part = (ushort)ItemParam.GetEquipData (arrayNum).Slot;
							setLst [numP + 1, i].stomach = 0;													// Foodじゃないので０．
							setLst [numP + 1, i].brave = (ushort)ItemParam.GetEquipData (arrayNum).Brave;
							setLst [numP + 1, i].atkAdd = (Int16)ItemParam.GetEquipData (arrayNum).Attack;
							setLst [numP + 1, i].defAdd = (Int16)ItemParam.GetEquipData (arrayNum).Defence;
							setLst [numP + 1, i].hpAdd = (Int16)ItemParam.GetEquipData (arrayNum).HP;
							setLst [numP + 1, i].num = 1;														// セットしているので　１
							setLst [numP + 1, i].howGet = 0;													// セットしているのでニューフラグはない．
							// Normal equip ability flag, read from param.ItemGet at the type index
							// as in row 0.
							setLst [numP + 1, i].abilityFlg = (ushort)(param.ItemGet.ItemGetArray [arrayNum].IsAbilityFlag ? 1 : 0);	// アビリティ獲得フラグ
							setLst [numP + 1, i].brand = (ushort)ItemParam.GetEquipData (arrayNum).Brand;
							setLst [numP + 1, i].price = (uint)ItemParam.GetEquipData (arrayNum).Price;
							setLst [numP + 1, i].ablID = (ushort)ItemParam.GetEquipData (arrayNum).AbilityID;
							setLst [numP + 1, i].ablOpenCast = (ushort)ItemParam.GetEquipData (arrayNum).OpenCastID;
							setLst [numP + 1, i].ablOpenLV = (ushort)ItemParam.GetEquipData (arrayNum).OpenLevel;
							setLst [numP + 1, i].paramID = 0;
							setLst [numP + 1, i].paramAdd = 0;
							setLst [numP + 1, i].syncBase = 0;
							setLst [numP + 1, i].syncAdd [0] = 0;
							setLst [numP + 1, i].syncAdd [1] = 0;
							setLst [numP + 1, i].syncAdd [2] = 0;
							setLst [numP + 1, i].syncAdd [3] = 0;
						} else if (itemType == eItemType.ExtraEquip) {
							setLst [numP + 1, i].id = itemID;													//ItemID
							setLst [numP + 1, i].grpID = (ushort)ItemParam.GetExtraEquipData (arrayNum).TextureID;
							setLst [numP + 1, i].type = (ushort)itemType;
							setLst [numP + 1, i].part = (ushort)ItemParam.GetExtraEquipData (arrayNum).Slot;
							setLst [numP + 1, i].stomach = 0;													// Foodじゃないので０．
							setLst [numP + 1, i].brave = (ushort)ItemParam.GetExtraEquipData (arrayNum).Brave;
							setLst [numP + 1, i].atkAdd = (Int16)ItemParam.GetExtraEquipData (arrayNum).Attack;
							setLst [numP + 1, i].defAdd = (Int16)ItemParam.GetExtraEquipData (arrayNum).Defence;
							setLst [numP + 1, i].hpAdd = (Int16)ItemParam.GetExtraEquipData (arrayNum).HP;
							setLst [numP + 1, i].num = 1;														// セットしているので　１
							setLst [numP + 1, i].howGet = 0;													// セットしているのでニューフラグはない．
							// Extra equip ability flag, mapped through extraequipoffset into
							// param.ExpansionItem as in row 0.
							setLst [numP + 1, i].abilityFlg = (ushort)(param.ExpansionItem.ItemGetArray [ItemParam.extraequipoffset[arrayNum]].IsAbilityFlag ? 1 : 0);	// アビリティ獲得フラグ
							setLst [numP + 1, i].brand = (ushort)ItemParam.GetExtraEquipData (arrayNum).Brand;
							setLst [numP + 1, i].price = (uint)ItemParam.GetExtraEquipData (arrayNum).Price;
							setLst [numP + 1, i].ablID = (ushort)ItemParam.GetExtraEquipData (arrayNum).AbilityID;
							setLst [numP + 1, i].ablOpenCast = (ushort)ItemParam.GetExtraEquipData (arrayNum).OpenCastID;
							setLst [numP + 1, i].ablOpenLV = (ushort)ItemParam.GetExtraEquipData (arrayNum).OpenLevel;
							setLst [numP + 1, i].paramID = 0;
							setLst [numP + 1, i].paramAdd = 0;
							setLst [numP + 1, i].syncBase = 0;
							setLst [numP + 1, i].syncAdd [0] = 0;
							setLst [numP + 1, i].syncAdd [1] = 0;
							setLst [numP + 1, i].syncAdd [2] = 0;
							setLst [numP + 1, i].syncAdd [3] = 0;
						}
					}
				}
			}

			// 胃袋　装備データ
			itemID = param.Neku.Equip.Food;
			// Column 4 holds the food slot; index and type are read before the empty check and
			// only used after it.
			arrayNum = (ushort)ItemParam.GetTypeItemIndex (itemID);		// 配列位置
			ushort ityp = (ushort)ItemParam.GetItemType (itemID);
			if (itemID == ItemParam.cItemSetNone) {
				setLst [0, 4].SetNullData ();
			} else {
				// ityp is a ushort compared with the Food enum value cast to int.
				if (ityp == (int)eItemType.Food) {
					setLst [0, 4].id = itemID;													//ItemID
					setLst [0, 4].grpID = (ushort)ItemParam.GetFoodData (arrayNum).TextureID;
					setLst [0, 4].type = (ushort)eItemType.Food;		//food
					setLst [0, 4].part = 0;
					// For an equipped food, stomach comes from the character's Equip.Stomack,
					// whereas stock food further down takes Memory from the food table.
					setLst [0, 4].stomach = param.Neku.Equip.Stomack;
					setLst [0, 4].brave = 0;
					setLst [0, 4].atkAdd = 0;
					setLst [0, 4].defAdd = 0;
					setLst [0, 4].hpAdd = 0;
					setLst [0, 4].num = 1;														// セットしているので　１
					setLst [0, 4].howGet = 0;													// セットしているのでニューフラグはない．
					setLst [0, 4].abilityFlg = 0;												// ない
					// brand is fixed at 14 for every food and treasure entry built in this method.
					setLst [0, 4].brand = 14;
					setLst [0, 4].price = (uint)ItemParam.GetFoodData (arrayNum).Price;
					setLst [0, 4].ablID = 0;
					setLst [0, 4].ablOpenCast = 0;
					setLst [0, 4].ablOpenLV = 0;
					// Food entries carry their effect data: target parameter, added amount, base
					// sync and one sync value for each PlayerSync element 0 to 3.
					setLst [0, 4].paramID = (ushort)ItemParam.GetFoodData (arrayNum).TargetParamID;
					setLst [0, 4].paramAdd = (Int16)ItemParam.GetFoodData (arrayNum).AddValue;
					setLst [0, 4].syncBase = (Int16)ItemParam.GetFoodData (arrayNum).BaseSync;
					setLst [0, 4].syncAdd [0] = (Int16)ItemParam.GetFoodData (arrayNum).PlayerSync [0];
					setLst [0, 4].syncAdd [1] = (Int16)ItemParam.GetFoodData (arrayNum).PlayerSync [1];
					setLst [0, 4].syncAdd [2] = (Int16)ItemParam.GetFoodData (arrayNum).PlayerSync [2];
					setLst [0, 4].syncAdd [3] = (Int16)ItemParam.GetFoodData (arrayNum).PlayerSync [3];
				} else {	// add ExtraFood
					// Any non-Food type reaching this branch is read through GetExtraFoodData, and
					// type is written as ExtraFood rather than copied from ityp.
					setLst [0, 4].id = itemID;													//ItemID
					setLst [0, 4].grpID = (ushort)ItemParam.GetExtraFoodData (arrayNum).TextureID;
					setLst [0, 4].type = (ushort)eItemType.ExtraFood;		//food
					setLst [0, 4].part = 0;
					setLst [0, 4].stomach = param.Neku.Equip.Stomack;
					setLst [0, 4].brave = 0;
					setLst [0, 4].atkAdd = 0;
					setLst [0, 4].defAdd = 0;
					setLst [0, 4].hpAdd = 0;
					setLst [0, 4].num = 1;														// セットしているので　１
					setLst [0, 4].howGet = 0;													// セットしているのでニューフラグはない．
					setLst [0, 4].abilityFlg = 0;												// ない
					setLst [0, 4].brand = 14;
					setLst [0, 4].price = (uint)ItemParam.GetExtraFoodData (arrayNum).Price;
					setLst [0, 4].ablID = 0;
					setLst [0, 4].ablOpenCast = 0;
					setLst [0, 4].ablOpenLV = 0;
					setLst [0, 4].paramID = (ushort)ItemParam.GetExtraFoodData (arrayNum).TargetParamID;
					setLst [0, 4].paramAdd = (Int16)ItemParam.GetExtraFoodData (arrayNum).AddValue;
					setLst [0, 4].syncBase = (Int16)ItemParam.GetExtraFoodData (arrayNum).BaseSync;
					setLst [0, 4].syncAdd [0] = (Int16)ItemParam.GetExtraFoodData (arrayNum).PlayerSync [0];
					setLst [0, 4].syncAdd [1] = (Int16)ItemParam.GetExtraFoodData (arrayNum).PlayerSync [1];
					setLst [0, 4].syncAdd [2] = (Int16)ItemParam.GetExtraFoodData (arrayNum).PlayerSync [2];
					setLst [0, 4].syncAdd [3] = (Int16)ItemParam.GetExtraFoodData (arrayNum).PlayerSync [3];
				}

			}
			// Partner food slots fill column 4 of rows 1 to 3, in the same partnerIDS order as the
			// equipment loop.
			for (int numP = 0; numP < 3; numP++) {											// 相棒の数
				itemID = param.GetPartnerInfo (partnerIDS [numP]).Equip.Food;
				arrayNum = (ushort)ItemParam.GetTypeItemIndex (itemID);		// 配列位置
				ityp = (ushort)ItemParam.GetItemType (itemID);
				if (itemID == ItemParam.cItemSetNone) {
					setLst [(numP + 1), 4].SetNullData();
				} else {
					if (ityp == (int)eItemType.Food) {
						setLst [numP + 1, 4].id = itemID;													//ItemID
						setLst [numP + 1, 4].grpID = (ushort)ItemParam.GetFoodData (arrayNum).TextureID;
						setLst [numP + 1, 4].type = (ushort)eItemType.Food;		//food
						setLst [numP + 1, 4].part = 0;
						// stomach is read from the same partner info that supplied the food ID.
						setLst [numP + 1, 4].stomach = param.GetPartnerInfo (partnerIDS [numP]).Equip.Stomack;
						setLst [numP + 1, 4].brave = 0;
						setLst [numP + 1, 4].atkAdd = 0;
						setLst [numP + 1, 4].defAdd = 0;
						setLst [numP + 1, 4].hpAdd = 0;
						setLst [numP + 1, 4].num = 1;														// セットしているので　１
						setLst [numP + 1, 4].howGet = 0;													// セットしているのでニューフラグはない．
						setLst [numP + 1, 4].abilityFlg = 0;												// ない
						setLst [numP + 1, 4].brand = 14;
						setLst [numP + 1, 4].price = (uint)ItemParam.GetFoodData (arrayNum).Price;
						setLst [numP + 1, 4].ablID = 0;
						setLst [numP + 1, 4].ablOpenCast = 0;
						setLst [numP + 1, 4].ablOpenLV = 0;
						setLst [numP + 1, 4].paramID = (ushort)ItemParam.GetFoodData (arrayNum).TargetParamID;
						setLst [numP + 1, 4].paramAdd = (Int16)ItemParam.GetFoodData (arrayNum).AddValue;
						setLst [numP + 1, 4].syncBase = (Int16)ItemParam.GetFoodData (arrayNum).BaseSync;
						setLst [numP + 1, 4].syncAdd [0] = (Int16)ItemParam.GetFoodData (arrayNum).PlayerSync [0];
						setLst [numP + 1, 4].syncAdd [1] = (Int16)ItemParam.GetFoodData (arrayNum).PlayerSync [1];
						setLst [numP + 1, 4].syncAdd [2] = (Int16)ItemParam.GetFoodData (arrayNum).PlayerSync [2];
						setLst [numP + 1, 4].syncAdd [3] = (Int16)ItemParam.GetFoodData (arrayNum).PlayerSync [3];
					} else {	// add ExtraFood
						setLst [numP + 1, 4].id = itemID;													//ItemID
						setLst [numP + 1, 4].grpID = (ushort)ItemParam.GetExtraFoodData (arrayNum).TextureID;
						setLst [numP + 1, 4].type = (ushort)eItemType.ExtraFood;		//food
						setLst [numP + 1, 4].part = 0;
						// Same partner stomach source as the Food branch.
						setLst [numP + 1, 4].stomach = param.GetPartnerInfo (partnerIDS [numP]).Equip.Stomack;
						setLst [numP + 1, 4].brave = 0;
						setLst [numP + 1, 4].atkAdd = 0;
						setLst [numP + 1, 4].defAdd = 0;
						setLst [numP + 1, 4].hpAdd = 0;
						setLst [numP + 1, 4].num = 1;														// セットしているので　１
						setLst [numP + 1, 4].howGet = 0;													// セットしているのでニューフラグはない．
						setLst [numP + 1, 4].abilityFlg = 0;												// ない
						setLst [numP + 1, 4].brand = 14;
						setLst [numP + 1, 4].price = (uint)ItemParam.GetExtraFoodData (arrayNum).Price;
						setLst [numP + 1, 4].ablID = 0;
						setLst [numP + 1, 4].ablOpenCast = 0;
						setLst [numP + 1, 4].ablOpenLV = 0;
						setLst [numP + 1, 4].paramID = (ushort)ItemParam.GetExtraFoodData (arrayNum).TargetParamID;
						setLst [numP + 1, 4].paramAdd = (Int16)ItemParam.GetExtraFoodData (arrayNum).AddValue;
						setLst [numP + 1, 4].syncBase = (Int16)ItemParam.GetExtraFoodData (arrayNum).BaseSync;
						setLst [numP + 1, 4].syncAdd [0] = (Int16)ItemParam.GetExtraFoodData (arrayNum).PlayerSync [0];
						setLst [numP + 1, 4].syncAdd [1] = (Int16)ItemParam.GetExtraFoodData (arrayNum).PlayerSync [1];
						setLst [numP + 1, 4].syncAdd [2] = (Int16)ItemParam.GetExtraFoodData (arrayNum).PlayerSync [2];
						setLst [numP + 1, 4].syncAdd [3] = (Int16)ItemParam.GetExtraFoodData (arrayNum).PlayerSync [3];
					}
				}
			}
			// cnt is the next free position in itmLst; it advances only when an entry is written,
			// so itmLst is packed with no gaps between entries.
			int cnt = 0;
			// Walks the combined stock. Indices below ITEM_MAX read param.StockItem, higher ones
			// read param.ExpansionItem at i - ITEM_MAX; for example i = ITEM_MAX + 3 reads
			// ExpansionItem.StockItemArray[3].
			for (int i = 0; i < ItemParam.GetItemMax (); ++i) {
				// ここでもって param.StockItemArray はさみわせてリストに入れている
				if (i < ITEM_MAX) {
					itemID = param.StockItem.StockItemArray [i].ID;
				} else {
					itemID = param.ExpansionItem.StockItemArray [i - ITEM_MAX].ID;
				}
				// A stored ID of 9999 gets no entry and does not advance cnt.
				if (itemID == 9999) {
					continue; // 何も入れず次の
				}
				// Stored IDs are shifted by 304 before any ItemParam lookup; a stored 10 is looked
				// up as 314, and the shifted value is what id keeps.
				itemID += 304;

				arrayNum = (ushort)ItemParam.GetTypeItemIndex (itemID);		// 配列位置
				ushort itype = (ushort)ItemParam.GetItemType (itemID);	// アイテムの種類をゲット
				// A type outside the six cases falls to default and is skipped without advancing
				// cnt.
				switch ((eItemType)itype) {
				case eItemType.Equip:
					itmLst [cnt].id = itemID;											//ItemID
					itmLst [cnt].grpID = (ushort)ItemParam.GetEquipData(arrayNum).TextureID;
					itmLst [cnt].type = (ushort)itype;
					// part holds the equip slot, which ME_MakeCtgrLst filters on.
					itmLst [cnt].part = (ushort)ItemParam.GetEquipData(arrayNum).Slot;
					itmLst [cnt].stomach = 0;											// Foodじゃないので０．
					itmLst [cnt].brave = (ushort)ItemParam.GetEquipData(arrayNum).Brave;
					itmLst [cnt].atkAdd = (Int16)ItemParam.GetEquipData(arrayNum).Attack;
					itmLst [cnt].defAdd = (Int16)ItemParam.GetEquipData(arrayNum).Defence;
					itmLst [cnt].hpAdd = (Int16)ItemParam.GetEquipData(arrayNum).HP;
					// For Equip, num and howGet come from StockItem slot i itself, with howGet as
					// 1 or 0.
					itmLst [cnt].num = param.StockItem.StockItemArray[i].Num;
					itmLst [cnt].howGet = (ushort)(param.StockItem.StockItemArray[i].IsNowGet ? 1 : 0);
					// Normal equip ability flag, read from param.ItemGet at the type index as in
					// setLst.
					itmLst [cnt].abilityFlg = (ushort)(param.ItemGet.ItemGetArray[arrayNum].IsAbilityFlag ? 1 : 0);
					itmLst [cnt].brand = (ushort)ItemParam.GetEquipData (arrayNum).Brand;
					itmLst [cnt].price = (uint)ItemParam.GetEquipData(arrayNum).Price;
					itmLst [cnt].ablID = (ushort)ItemParam.GetEquipData(arrayNum).AbilityID;
					itmLst [cnt].ablOpenCast = (ushort)ItemParam.GetEquipData (arrayNum).OpenCastID;
					itmLst [cnt].ablOpenLV = (ushort)ItemParam.GetEquipData(arrayNum).OpenLevel;
					itmLst [cnt].paramID = 0;
					itmLst [cnt].paramAdd = 0;
					itmLst [cnt].syncBase = 0;
					itmLst [cnt].syncAdd [0] = 0;
					itmLst [cnt].syncAdd [1] = 0;
					itmLst [cnt].syncAdd [2] = 0;
					itmLst [cnt].syncAdd [3] = 0;
					++cnt;
					break;
				case eItemType.ExtraEquip:
					itmLst [cnt].id = itemID;											//ItemID
					itmLst [cnt].grpID = (ushort)ItemParam.GetExtraEquipData(arrayNum).TextureID;
					itmLst [cnt].type = (ushort)itype;
					itmLst [cnt].part = (ushort)ItemParam.GetExtraEquipData(arrayNum).Slot;
					itmLst [cnt].stomach = 0;											// Foodじゃないので０．
					itmLst [cnt].brave = (ushort)ItemParam.GetExtraEquipData(arrayNum).Brave;
					itmLst [cnt].atkAdd = (Int16)ItemParam.GetExtraEquipData(arrayNum).Attack;
					itmLst [cnt].defAdd = (Int16)ItemParam.GetExtraEquipData(arrayNum).Defence;
					itmLst [cnt].hpAdd = (Int16)ItemParam.GetExtraEquipData(arrayNum).HP;
					// Extra equip count and new flag are not read from slot i; the type index is
					// mapped through extraequipoffset into param.ExpansionItem.StockItemArray.
					itmLst [cnt].num = param.ExpansionItem.StockItemArray[ItemParam.extraequipoffset[arrayNum]].Num;
					itmLst [cnt].howGet = (ushort)(param.ExpansionItem.StockItemArray[ItemParam.extraequipoffset[arrayNum]].IsNowGet ? 1 : 0);
					itmLst [cnt].abilityFlg = (ushort)(param.ExpansionItem.ItemGetArray[ItemParam.extraequipoffset[arrayNum]].IsAbilityFlag ? 1 : 0);
					itmLst [cnt].brand = (ushort)ItemParam.GetExtraEquipData (arrayNum).Brand;
					itmLst [cnt].price = (uint)ItemParam.GetExtraEquipData(arrayNum).Price;
					itmLst [cnt].ablID = (ushort)ItemParam.GetExtraEquipData(arrayNum).AbilityID;
					itmLst [cnt].ablOpenCast = (ushort)ItemParam.GetExtraEquipData (arrayNum).OpenCastID;
					itmLst [cnt].ablOpenLV = (ushort)ItemParam.GetExtraEquipData(arrayNum).OpenLevel;
					itmLst [cnt].paramID = 0;
					itmLst [cnt].paramAdd = 0;
					itmLst [cnt].syncBase = 0;
					itmLst [cnt].syncAdd [0] = 0;
					itmLst [cnt].syncAdd [1] = 0;
					itmLst [cnt].syncAdd [2] = 0;
					itmLst [cnt].syncAdd [3] = 0;
					++cnt;
					break;
				case eItemType.Food:
					itmLst [cnt].id = itemID;													//ItemID
					itmLst [cnt].grpID = (ushort)ItemParam.GetFoodData(arrayNum).TextureID;
					itmLst [cnt].type = (ushort)itype;
					itmLst [cnt].part = 0;														// 食べ物なので０
					// Stock food puts the food table's Memory value into stomach.
					itmLst [cnt].stomach = (ushort)ItemParam.GetFoodData(arrayNum).Memory;
					itmLst [cnt].brave = 0;
					itmLst [cnt].atkAdd = 0;
					itmLst [cnt].defAdd = 0;
					itmLst [cnt].hpAdd = 0;
					// Food count and new flag come from StockItem slot i.
					itmLst [cnt].num = param.StockItem.StockItemArray[i].Num;
					itmLst [cnt].howGet = (ushort)(param.StockItem.StockItemArray[i].IsNowGet ? 1 : 0);
					itmLst [cnt].abilityFlg = 0;												// ない
					itmLst [cnt].brand = 14;	// 現状は，最後のリスト
					itmLst [cnt].price = (uint)ItemParam.GetFoodData (arrayNum).Price;
					itmLst [cnt].ablID = 0;
					itmLst [cnt].ablOpenCast = 0;
					itmLst [cnt].ablOpenLV = 0;
					itmLst [cnt].paramID = (ushort)ItemParam.GetFoodData(arrayNum).TargetParamID;
					itmLst [cnt].paramAdd = (Int16)ItemParam.GetFoodData(arrayNum).AddValue;
					itmLst [cnt].syncBase = (Int16)ItemParam.GetFoodData(arrayNum).BaseSync;
					itmLst [cnt].syncAdd [0] = (Int16)ItemParam.GetFoodData(arrayNum).PlayerSync [0];
					itmLst [cnt].syncAdd [1] = (Int16)ItemParam.GetFoodData(arrayNum).PlayerSync [1];
					itmLst [cnt].syncAdd [2] = (Int16)ItemParam.GetFoodData(arrayNum).PlayerSync [2];
					itmLst [cnt].syncAdd [3] = (Int16)ItemParam.GetFoodData(arrayNum).PlayerSync [3];
					++cnt;
					break;
				case eItemType.ExtraFood:
					itmLst [cnt].id = itemID;													//ItemID
					itmLst [cnt].grpID = (ushort)ItemParam.GetExtraFoodData(arrayNum).TextureID;
					itmLst [cnt].type = (ushort)itype;
					itmLst [cnt].part = 0;														// 食べ物なので０
					itmLst [cnt].stomach = (ushort)ItemParam.GetExtraFoodData(arrayNum).Memory;
					itmLst [cnt].brave = 0;
					itmLst [cnt].atkAdd = 0;
					itmLst [cnt].defAdd = 0;
					itmLst [cnt].hpAdd = 0;
					// Extra food maps its type index through extrafoodoffset, the same way extra
					// equip uses extraequipoffset.
					itmLst [cnt].num = param.ExpansionItem.StockItemArray[ItemParam.extrafoodoffset[arrayNum]].Num;
					itmLst [cnt].howGet = (ushort)(param.ExpansionItem.StockItemArray[ItemParam.extrafoodoffset[arrayNum]].IsNowGet ? 1 : 0);
					itmLst [cnt].abilityFlg = 0;												// ない
					itmLst [cnt].brand = 14;	// 現状は，最後のリスト
					itmLst [cnt].price = (uint)ItemParam.GetExtraFoodData (arrayNum).Price;
					itmLst [cnt].ablID = 0;
					itmLst [cnt].ablOpenCast = 0;
					itmLst [cnt].ablOpenLV = 0;
					itmLst [cnt].paramID = (ushort)ItemParam.GetExtraFoodData(arrayNum).TargetParamID;
					itmLst [cnt].paramAdd = (Int16)ItemParam.GetExtraFoodData(arrayNum).AddValue;
					itmLst [cnt].syncBase = (Int16)ItemParam.GetExtraFoodData(arrayNum).BaseSync;
					itmLst [cnt].syncAdd [0] = (Int16)ItemParam.GetExtraFoodData(arrayNum).PlayerSync [0];
					itmLst [cnt].syncAdd [1] = (Int16)ItemParam.GetExtraFoodData(arrayNum).PlayerSync [1];
					itmLst [cnt].syncAdd [2] = (Int16)ItemParam.GetExtraFoodData(arrayNum).PlayerSync [2];
					itmLst [cnt].syncAdd [3] = (Int16)ItemParam.GetExtraFoodData(arrayNum).PlayerSync [3];
					++cnt;
					break;
				case eItemType.Tresure:
					itmLst [cnt].id = itemID;													//ItemID
					itmLst [cnt].grpID = (ushort)ItemParam.GetTreasureData(arrayNum).TextureID;
					itmLst [cnt].type = (ushort)itype;
					itmLst [cnt].part = 0;
					itmLst [cnt].stomach = 0;
					itmLst [cnt].brave = 0;
					itmLst [cnt].atkAdd = 0;
					itmLst [cnt].defAdd = 0;
					itmLst [cnt].hpAdd = 0;
					// Treasure count comes from StockItem slot i.
					itmLst [cnt].num = param.StockItem.StockItemArray[i].Num;
					itmLst [cnt].howGet = 0;													// Endlessの宝箱はニューフラグを使わない
					itmLst [cnt].abilityFlg = 0;												// ない
					itmLst [cnt].brand = 14;	// 現状は，最後のリスト
					itmLst [cnt].price = (uint)ItemParam.GetTreasureData (arrayNum).Price;
					itmLst [cnt].ablID = 0;
					itmLst [cnt].ablOpenCast = 0;
					itmLst [cnt].ablOpenLV = 0;
					itmLst [cnt].paramID = 0;
					itmLst [cnt].paramAdd = 0;
					itmLst [cnt].syncBase = 0;
					itmLst [cnt].syncAdd [0] = 0;
					itmLst [cnt].syncAdd [1] = 0;
					itmLst [cnt].syncAdd [2] = 0;
					itmLst [cnt].syncAdd [3] = 0;

					// Only the Tresure case passes the finished id and count to
					// ME_AtkDefUpSealCnt; the call comes before ++cnt, while itmLst[cnt] still
					// refers to this entry.
					ME_AtkDefUpSealCnt (itmLst [cnt].id, itmLst [cnt].num);
					++cnt;
					break;
				case eItemType.ExtraTreasure:
					itmLst [cnt].id = itemID;													//ItemID
					itmLst [cnt].grpID = (ushort)ItemParam.GetExtraTreasureData(arrayNum).TextureID;
					itmLst [cnt].type = (ushort)itype;
					itmLst [cnt].part = 0;
					itmLst [cnt].stomach = 0;
					itmLst [cnt].brave = 0;
					itmLst [cnt].atkAdd = 0;
					itmLst [cnt].defAdd = 0;
					itmLst [cnt].hpAdd = 0;
					// Extra treasure count is mapped through extratreasureoffset into
					// param.ExpansionItem.StockItemArray.
					itmLst [cnt].num = param.ExpansionItem.StockItemArray[ItemParam.extratreasureoffset[arrayNum]].Num;
					itmLst [cnt].howGet = 0;													// Endlessの宝箱はニューフラグを使わない
					itmLst [cnt].abilityFlg = 0;												// ない
					itmLst [cnt].brand = 14;	// 現状は，最後のリスト
					itmLst [cnt].price = (uint)ItemParam.GetExtraTreasureData (arrayNum).Price;
					itmLst [cnt].ablID = 0;
					itmLst [cnt].ablOpenCast = 0;
					itmLst [cnt].ablOpenLV = 0;
					itmLst [cnt].paramID = 0;
					itmLst [cnt].paramAdd = 0;
					itmLst [cnt].syncBase = 0;
					itmLst [cnt].syncAdd [0] = 0;
					itmLst [cnt].syncAdd [1] = 0;
					itmLst [cnt].syncAdd [2] = 0;
					itmLst [cnt].syncAdd [3] = 0;
					++cnt;
					break;
				default:
					break;
				}
			}
			// 足りない分をnullデータで埋めておく
			for(;ItemParam.GetItemMax() > cnt; ++cnt){
				// Every position from cnt up to GetItemMax() - 1 is reset; for example, with 5
				// entries written, itmLst[5] onward get null data, so each load rewrites the whole
				// list.
				itmLst [cnt].SetNullData ();
			}
			// ME_LoadStatusData runs only after both setLst and itmLst are filled.
			ME_LoadStatusData ();
		}

		//-------------------------------------------------------
		// 全アイテムリストから，アイテム一覧をカテゴリー分けして格納する
		//-------------------------------------------------------
		public ushort ME_MakeCtgrLst(ushort ictgr, ushort itype, ushort ipart){
			// Writes into row ictgr of itmLstCtgr the itmLst indices whose entries match itype and
			// ipart, in ascending order, and returns how many. Slots of that row past the returned
			// count are not cleared and keep older values, so callers read only the first cnt.
			ushort cnt = 0;

			// The Equip tab also collects ExtraEquip entries; both kinds are then filtered by
			// part.
			if(itype == (int)eItemType.Equip){
				for (int i = 0; i < ItemParam.GetItemMax(); ++i) {
					// 装備タブでは，装備品のリストと相棒装備を一緒にしている
					if ((itmLst[i].type == itype) || (itmLst[i].type == (int)eItemType.ExtraEquip)) {
						if (itmLst[i].part == ipart) {
							itmLstCtgr [ictgr, cnt] = i;
							++cnt;
						}
					}
				}
			}else{
				// Any other type needs both an exact type match and an exact part match.
				for (int i = 0; i < ItemParam.GetItemMax(); ++i) {
					if ((itmLst[i].type == itype) && (itmLst[i].part == ipart)) {
						itmLstCtgr [ictgr, cnt] = i;
						++cnt;
					}
				}
			}
			// The count fits in a ushort as long as GetItemMax() does.
			return cnt;
		}

		/// <summary>
		/// Like ME_MakeCtgrLst, but without a part filter. Food also collects ExtraFood, Tresure
		/// also collects ExtraTreasure, and any other itype matches only itself. The result is the
		/// number of indices written into row ictgr of itmLstCtgr.
		/// </summary>
		public ushort ME_MakeCtgrLst2(ushort ictgr, ushort itype){
			ushort cnt = 0;
			if (itype == (int)eItemType.Food) {
				for (int i = 0; i < ItemParam.GetItemMax (); ++i) {
					if ((itmLst [i].type == itype) || (itmLst[i].type == (int)eItemType.ExtraFood)) {
						itmLstCtgr [ictgr, cnt] = i;
						++cnt;
					}
				}
			}else if (itype == (int)eItemType.Tresure) {
				for (int i = 0; i < ItemParam.GetItemMax (); ++i) {
					if ((itmLst [i].type == itype) || (itmLst[i].type == (int)eItemType.ExtraTreasure)) {
						itmLstCtgr [ictgr, cnt] = i;
						++cnt;
					}
				}

			}else{
				// Exact type match only; for example an Equip itype here would not pick up
				// ExtraEquip, unlike ME_MakeCtgrLst.
				for (int i = 0; i < ItemParam.GetItemMax(); ++i) {
					if (itmLst[i].type == itype) {
						itmLstCtgr [ictgr, cnt] = i;
						++cnt;
					}
				}
			}

			return cnt;
		}

		/// <summary>
		/// Turns an item count into a list length. Counts below 12 give 12, exact multiples of
		/// LST_WIDTH are returned as they are, and anything else is rounded up to the next
		/// multiple.
		/// </summary>
		public ushort ME_Cal_itemLstMax(ushort inum){
			// Zero items also yields 12, so the result is never below 12.
			if (inum < 12) {
				return (12);
			} else if (inum % LST_WIDTH == 0) {
				return inum;
			} else {
				// Integer division drops the remainder before adding one row; for example, when
				// inum / LST_WIDTH is 3 with a remainder, the result is 4 * LST_WIDTH.
				return (ushort)((inum / LST_WIDTH + 1) * LST_WIDTH);
			}
		}
	};
}
