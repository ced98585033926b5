/*
 * Declares the index enums for the layout's animation, help-panel and plate elements and the
 * equip-change result codes, plus item-list work on the nested MEWORK. ME_InitItemPstLst drives
 * the setup in a set order: clear the partner attack and defence bonuses, load item data,
 * insertion-sort itmLst by display key, then build the per-category index rows and scroll-bar
 * values from the sorted positions. It also refills every character's stomachMax when the entry
 * time changes. ME_SaveGlobalItemData does the reverse, writing setLst, status and itmLst back
 * into param.
 */
using System;

using UnityEngine;




public partial class UIButtonLayout : MonoBehaviour
{
	#region == 変数/定数定義 ==
	/// <summary>画面要素</summary>
	public enum ANIM_
	{
		ItmFood00 = 0,																										// インベント_食品_
		ItmFood01 = 1,																										// インベント_食品_
		ItmFood02 = 2,																										// インベント_食品_
		ComBackOff = 3,																										// UI_装備共通_戻る_アウト
		ComBackOn,
		ComChrArrow,
		ComChrBeat,
		ComChrJoshua,
		ComChrNeku,
		ComChrShiki,
		ComHelpOff,
		ComHelpOn,
		ScrBar0,
		ScrBar1,
		ItmIndicatorP00,
		ItmIndicatorP01,
		ItmIndicatorP02,
		ItmLeftOff,
		ItmLeftOn,
		ItmRightOff,
		ItmRightOn,
		ItmSortAccrOff,
		ItmSortAcceOn,
		ITmSortAllOff,
		ItmSortAllOn,
		ItmSortBtmOff,
		ItmSortBtmOn,
		ItmSortEtcOff,
		ItmSortEtcOn,
		ItmSortFoodOff,
		ItmSortFoodOn,
		ItmSortHeadOff,
		ItmSortHeadOn,
		ItmSortOverOff,
		ItmSortOverOn,
		ItmSortShoeOff,
		ItmSortShoeOn,
		ItmSortTopOff,
		ItmSortTopOn,
		ItmTxtFriend,
		ItmBaseB,
		ItmBaseB2,
		ComPltNumber,
		ComLeftTouch,
		ComRightTouch,
		BlackMask,
		ItmCursorEQ,
		ComBrand01,
		ComBrand02,
		ComBrand03,
		ComBrand04,
		ComBrand05,
		ComBrand06,
		ComBrand07,
		ComBrand08,
		ComBrand09,
		ComBrand10,
		ComBrand11,
		ComBrand12,
		ComBrand13,
		ComCursor00,
		ComCursor01,
		ComCursor02,
		ComCursor03,
		AbiIcon,
		ComWin,
		ComOkOff,
		ComOkOn,
		ScrBar2,
		CursorEQWH,
		PlateEQ,
		CursorEQ,
		ComHelpOffE,
		ComHelpOnE,
		ComOkOffE,
		ComOkOnE,
		ComPltNumerE,
		ItmSortAllOffE,
		ItmSortAllOnE,
		ItmTxtFriendE,
	}
	private enum ANIMDTL_
	{
		ItmWinDetail00 = 0,							// UI_装備品共通_詳細01_表示
		ItmWinDetail01,
		ItmWinDetail02,
		ItmWinDetail03,
		ItmWinDetail04,
	}
	private enum ANIMHLP_
	{
		HelpBase = 0,							// UI_装備共通_ガイドパネル_基本画面
		HelpLeftLck,						// UI_装備共通_ガイドパネル_左ボタン禁止
		HelpLeftOff,						// UI_装備共通_ガイドパネル_左ボタンOFF_通常
		HelpLeftOn,							// UI_装備共通_ガイドパネル_左ボタンON通常
		HelpRightLck,						// UI_装備共通_ガイドパネル_右ボタン禁止
		HelpRightOff,						// UI_装備共通_ガイドパネル_右ボタンOFF_通常
		HelpRightOn,						// UI_装備共通_ガイドパネル_右ボタンON通常
		HelpTopLck,							// UI_装備共通_ガイドパネル_上ボタン禁止
		HelpTopOff,							// UI_装備共通_ガイドパネル_上ボタンOFF_通常
		HelpTopOn,							// UI_装備共通_ガイドパネル_上ボタンON通常
		HelpPlateOff,						// UI_装備共通_ガイドパネル_下ボタンOFF_通常
		HelpPlateOn,						// UI_装備共通_ガイドパネル_下ボタンON通常
		HelpCloseOff,						// UI_装備共通_ガイドパネル_とじる_OFF通常
		HelpCloseOn,						// UI_装備共通_ガイドパネル_とじる_ON通常
		HelpWinBtm,							// UI_装備共通_ガイドパネル_枠下
		HelpWinMid,							// UI_装備共通_ガイドパネル_枠真ん中
		HelpWinTop,							// UI_装備共通_ガイドパネル_枠上
		HelpTopLckE,						// UI_装備共通_ガイドパネル_上ボタン禁止
		HelpTopOffE,						// UI_装備共通_ガイドパネル_上ボタンOFF_通常
		HelpTopOnE,							// UI_装備共通_ガイドパネル_上ボタンON通常
	}
	/// <summary>プレート操作</summary>
	public enum ANIMPL_
	{
		ItmPlateBeatB = 0,					// ビート_装着枠_裏
		ItmPlateBeatF,							// ビート_装着枠_表
		ItmPlateJoshuaB,						// ジョーシュア_装着枠_
		ItmPlateJoshuaF,						// ジョーシュア_装着枠_
		ItmPlateNekuB,							// ネク_装着枠_
		ItmPlateNekuF,							// ネク_装着枠_
		ItmPlateShikiB,							// シキ_装着枠_
		ItmPlateShikiF,							// シキ_装着枠_
		BdgDeckAB,									// バッジデッキ01_裏
		BdgDeckAF,									// バッジデッキ01_表
		BdgDeckBB,									// バッジデッキ02_裏
		BdgDeckBF,									// バッジデッキ02_表
		BdgDeckCB,									// バッジデッキ03_裏
		BdgDeckCF,									// バッジデッキ03_表
		BdgDeckDB,									// バッジデッキ04_裏
		BdgDeckDF,									// バッジデッキ04_表
		BdgCoverA,									// バッジ_仮面01
		BdgCoverB,									// バッジ_仮面02
		BdgCoberC,									// バッジ_仮面03
		BdgCoverD,									// バッジ_仮面04
		BlackScreen,								// UI_共通_モーダル黒
		ComArrow,									// UI_装備共通_スクロールカーソル
		ItmCursor,									// UI_装備共通_メイン_カーソル01
		DeckAOff,
		DeckBOff,
		DeckCOff,
		DeckDOff,
		RankA,
		RankB,
		RankC,
		RankD,
		RAnkE,
		RAnkS,
		HelpWinBtm,
		HelpWinMid,
		HelpWinTop,
		BdgShadow,
		ItemShadow,
		plateShadow,
		ItmPlateBeatFE,
		ItmPlateJoshuaFE,
		ItmPlateNekuFE,
		ItmPlateShikiFE,
	}
	/// <summary>装備変更結果</summary>
	public enum CHANGE_
	{
		SUCCESS = 0,
		NO_FOOD,
		NO_EAT,
		NO_EAT_TODAY,
		NO_BRAVE,
		NO_PATURN,
		NO_EQUIP,
	}
	/// <summary>画面要素</summary>
	private enum HELPOBJ_
	{
		WINDOW = 0,
		CLOSEBTN,
		LEFTBTN,
		RIGHTBTN,
		PAGEBTN2,
		PAGEBTN3,
		PAGEBTN4,
		PAGEBTN5,
		PAGEBTN6,
		FRAMETOP,
		FRAMEMID,
		FRAMEBTM,
		TOPBTN,
		/// <summary>
		/// MAX equals the number of members before it (13), so it can size arrays indexed by this
		/// enum.
		/// </summary>
		MAX,
	}

	/// <summary>画面要素</summary>
	private enum HELPTEXT_
	{
		TITLE = 0,			// タイトル
		PAGE,					// ページ
		COMMNENT,			// 説明
		BTN2TITLE,		// ボタン2タイトル
		BTN3TITLE,		// ボタン3タイトル
		BTN4TITLE,		// ボタン4タイトル
		BTN5TITLE,		// ボタン5タイトル
		BTN6TITLE,		// ボタン6タイトル
		/// <summary>
		/// MAX is 8, the count of the text slots above.
		/// </summary>
		MAX,					//数
	}
	#endregion

	#region==	処理用構造体	==

	private partial class MEWORK
	{
		/// <summary>
		/// アイテム並べ替え
		/// </summary>
		public void ME_ItemDataSort()
		{
			// Starts at 1 because each step compares entry ii + 1 with the already sorted entry ii
			// before it.
			for (int i = 1; i < Item.ItemParam.GetItemMax(); i++)
			{
				int ii = i - 1;
				UInt16 id0;
				switch (itmLst[ii + 1].type)
				{
					case (int)Item.eItemType.ExtraFood:
						id0 = (UInt16)Item.ItemParam.GetExtraFoodData(Item.ItemParam.GetTypeItemIndex(itmLst[ii + 1].id)).InsertID;
						break;
					case (int)Item.eItemType.ExtraEquip:
						id0 = (UInt16)Item.ItemParam.GetExtraEquipData(Item.ItemParam.GetTypeItemIndex(itmLst[ii + 1].id)).InsertID;
						break;
					case (int)Item.eItemType.ExtraTreasure:
						id0 = (UInt16)Item.ItemParam.GetExtraTreasureData(Item.ItemParam.GetTypeItemIndex(itmLst[ii + 1].id)).InsertID;
						break;
					default:
						id0 = itmLst[ii + 1].id;
						break;
				}
				UInt16 id1;
				switch (itmLst[ii].type)
				{
					case (int)Item.eItemType.ExtraFood:
						id1 = (UInt16)Item.ItemParam.GetExtraFoodData(Item.ItemParam.GetTypeItemIndex(itmLst[ii].id)).InsertID;
						break;
					case (int)Item.eItemType.ExtraEquip:
						id1 = (UInt16)Item.ItemParam.GetExtraEquipData(Item.ItemParam.GetTypeItemIndex(itmLst[ii].id)).InsertID;
						break;
					case (int)Item.eItemType.ExtraTreasure:
						id1 = (UInt16)Item.ItemParam.GetExtraTreasureData(Item.ItemParam.GetTypeItemIndex(itmLst[ii].id)).InsertID;
						break;
					default:
						id1 = itmLst[ii].id;
						break;
				}
				//拡張アイテムは最後尾に配置するために
				while (id0 < id1 || (id0 == id1 && itmLst[ii + 1].type == (int)Item.eItemType.ExtraTreasure))
				{
					MenuEquipData keepD = itmLst[ii + 1];
					itmLst[ii + 1] = itmLst[ii];
					itmLst[ii] = keepD;
					ii--;
					// Stops at the list head so the key lookups below never read index -1.
					if (ii < 0)
					{
						break;
					}
					// After each swap both keys are recomputed for the new pair, since the moved
					// entry now sits at ii + 1.
					switch (itmLst[ii + 1].type)
					{
						case (int)Item.eItemType.ExtraFood:
							id0 = (UInt16)Item.ItemParam.GetExtraFoodData(Item.ItemParam.GetTypeItemIndex(itmLst[ii + 1].id)).InsertID;
							break;
						case (int)Item.eItemType.ExtraEquip:
							id0 = (UInt16)Item.ItemParam.GetExtraEquipData(Item.ItemParam.GetTypeItemIndex(itmLst[ii + 1].id)).InsertID;
							break;
						case (int)Item.eItemType.ExtraTreasure:
							id0 = (UInt16)Item.ItemParam.GetExtraTreasureData(Item.ItemParam.GetTypeItemIndex(itmLst[ii + 1].id)).InsertID;
							break;
						default:
							id0 = itmLst[ii + 1].id;
							break;
					}
					switch (itmLst[ii].type)
					{
						case (int)Item.eItemType.ExtraFood:
							id1 = (UInt16)Item.ItemParam.GetExtraFoodData(Item.ItemParam.GetTypeItemIndex(itmLst[ii].id)).InsertID;
							break;
						case (int)Item.eItemType.ExtraEquip:
							id1 = (UInt16)Item.ItemParam.GetExtraEquipData(Item.ItemParam.GetTypeItemIndex(itmLst[ii].id)).InsertID;
							break;
						case (int)Item.eItemType.ExtraTreasure:
							id1 = (UInt16)Item.ItemParam.GetExtraTreasureData(Item.ItemParam.GetTypeItemIndex(itmLst[ii].id)).InsertID;
							break;
						default:
							id1 = itmLst[ii].id;
							break;
					}
				}
			}
		}

		/// <summary>    
		/// カテゴリ別バッファ作成    
		/// </summary>    
		public void ME_InitItemLstPstData()
		{
			UInt16[] lstIx = new UInt16[9];

			for (int i = 0; i < 9; i++)
			{
				for (int ii = 0; ii < Item.ItemParam.GetItemMax(); ii++)
				{
					// 9999 is the fill value for unused cells, and the same value is tested on
					// itmLst ids below.
					itmLstCtgr[i , ii] = 9999;
				}
			}

			lstIx[0] = ME_MakeCtgrLst(0, 2, 0);
			lstIx[1] = ME_MakeCtgrLst(1, 2, 1);
			lstIx[2] = ME_MakeCtgrLst(2, 2, 2);
			lstIx[3] = ME_MakeCtgrLst(3, 2, 3);
			lstIx[4] = ME_MakeCtgrLst(4, 2, 4);
			lstIx[5] = ME_MakeCtgrLst(5, 2, 5);
			lstIx[6] = ME_MakeCtgrLst2(6, 3);
			lstIx[7] = ME_MakeCtgrLst2(7, 4);

			// Row 8 puts each non-9999 entry's own index i at column i, so its gaps match the gaps
			// in itmLst rather than being packed.
			for (int i = 0; i < Item.ItemParam.GetItemMax(); i++)
			{
				if (itmLst[i].id != 9999)
				{
					itmLstCtgr[8,i] = i;
				}
			}

			// Row 8's count is the sum of rows 0 to 7 rather than a count of the cells filled into
			// row 8.
			UInt16 num = 0;
			for (int i = 0; i < 8; i++)
			{
				num += lstIx[i];
			}
			lstIx[8] = num;

			for (int i = 0; i < 9; i++)
			{
				itemLstMax[i] = ME_Cal_itemLstMax(lstIx[i]);
				// Uses integer division; for example, an itemLstMax of 20 gives 20 / 4 - 2 = 3,
				// which is also where the scroll counter starts.
				sbarMaxID[i] = (UInt16)((itemLstMax[i] / 4) - 2);
				sbarCntNum[i] = sbarMaxID[i];
				// Rows with 12 or fewer entries get sbarType 1 and larger rows get 0.
				if (lstIx[i] <= 12)
				{
					sbarType[i] = 1;
				}
				else
				{
					sbarType[i] = 0;
				}
			}

		}

		public uint ME_EnterTimeCal()
		{
			uint time = ParameterUtility.EnterTimeCalc();
			return time;
		}

		/// <summary>
		/// Call order matters: the sort must precede ME_InitItemLstPstData, and selItem is cleared
		/// after the lists are rebuilt.
		/// </summary>
		public void ME_InitItemPstLst()
		{
			shikiAtkUp = 0;
			shikiDefUp = 0;
			joshuaAtkUp = 0;
			joshuaDefUp = 0;
			beatAtkUp = 0;
			beatDefUp = 0;

			ME_LoadGlobalItemData();

			ME_ItemDataSort();

			ME_InitItemLstPstData();

			selItem.SetNullData();

			uint time = ME_EnterTimeCal();

			// Compares against the stored equipEnterTime, so the refill happens only when the
			// value returned by ParameterUtility differs from the last stored one.
			if (time != this.param.equipEnterTime)
			{
				//初回と日付が変わっていたら満腹度を最大に
				for (int i = 0; i < 4; i++)
				{
					this.status[i].stomachMax = UIButtonLayout.PARAM_STOMACH_MAX;
				}
			}

			// Stores the time even when unchanged, so a second call with the same time does not
			// refill again.
			this.param.equipEnterTime = time;

			// This refill is independent of the time check and runs on every call while
			// GetItemNum(741) is above zero.
			if (ParameterUtility.GetItemNum(741) > 0)
			{
				//満腹度回復アイテムを持っていたら
				for (int i = 0; i < 4; i++)
				{
					this.status[i].stomachMax = UIButtonLayout.PARAM_STOMACH_MAX;
				}
			}
		}

		/// <summary>
		/// ネクのデータをセーブ
		/// </summary>
		public void ME_SaveGlobalItemData()
		{
			Int32 ii;
			for (ii = 0; ii < 4; ii++)
			{
				this.param.Neku.Equip.Item[ii] = (UInt16)this.setLst[0,ii].id;
			}
			this.param.Neku.Equip.Food		= (UInt16)this.setLst[0,4].id;
			this.param.Neku.Equip.Stomack	= (UInt16)this.setLst[0,4].stomach;
			this.param.Neku.Equip.StomackMax = (UInt16)this.status[0].stomachMax;

			for (int i = 0; i < 3; i++)
			{
				for (ii = 0; ii < 4; ii++)
				{
					this.param.Partner.PartnerArray[i].Equip.Item[ii] = (UInt16)this.setLst[i + 1,ii].id;
				}
				this.param.Partner.PartnerArray[i].Equip.Food		= (UInt16)this.setLst[i + 1,4].id;
				this.param.Partner.PartnerArray[i].Equip.Stomack	= (UInt16)this.setLst[i + 1,4].stomach;
				this.param.Partner.PartnerArray[i].Equip.StomackMax	= (UInt16)this.status[i + 1].stomachMax;
			}
			// Stock slot i matches the first itmLst entry with id i + 304 and stores the id minus
			// 304. For example, slot 2 seeks 306 and stores 2. A slot with no match keeps its old
			// contents.
			for (int i = 0; i < ITEM_MAX; i++)
			{
				int j = 0;
				bool endFlg = false;
				while (j < Item.ItemParam.GetItemMax() && !endFlg)
				{
					if (this.itmLst[j].id == (i + 304))
					{
						endFlg = true;
					}
					else
					{
						j++;
					}
				}
				if (endFlg)
				{
					this.param.StockItem.StockItemArray[i].ID = (UInt16)(this.itmLst[j].id - 304);
					this.param.StockItem.StockItemArray[i].Num = this.itmLst[j].num;
					// howGet 0 maps to false, and any other value maps to true.
					this.param.StockItem.StockItemArray[i].IsNowGet = (this.itmLst[j].howGet == 0) ? false:true;
				}
			}
			// Expansion slot i seeks id i + 1104 but still subtracts only 304, so slot 0 seeks
			// 1104 and stores 800.
			for (int i = 0; i < 10; i++)
			{
				int j = 0;
				bool endFlg = false;
				while (j < Item.ItemParam.GetItemMax() && !endFlg)
				{
					if (this.itmLst[j].id == (i + 304 + 800))
					{
						endFlg = true;
					}
					else
					{
						j++;
					}
				}
				if (endFlg)
				{
					this.param.ExpansionItem.StockItemArray[i].ID = (UInt16)(this.itmLst[j].id - 304);
					this.param.ExpansionItem.StockItemArray[i].Num = this.itmLst[j].num;
					this.param.ExpansionItem.StockItemArray[i].IsNowGet = (this.itmLst[j].howGet == 0) ? false:true;
				}
			}
			// Partner sync values are written back only when Neku.Partner is nonzero.
			if (param.Neku.Partner != 0)
			{
				this.param.Partner.PartnerArray[0].Sync = this.status[1].sync;
				this.param.Partner.PartnerArray[1].Sync = this.status[2].sync;
				this.param.Partner.PartnerArray[2].Sync = this.status[3].sync;
			}
		}

		//仲間の味覚ボイスは装備ウィンドウでしか使わないので、ここで定義
		public void ME_SetFoodTasteVoice(UInt16 iptrID, UInt16 isyncAdd)
		{
			// Rows follow iptrID 0 to 3, and columns run from the goot_L01 label down to the
			// notgoot_L01 label. The table is rebuilt on each call.
			SoundManager.eStreamLabel[,] voice = new SoundManager.eStreamLabel[4, 5]{
							{SoundManager.eStreamLabel.STRM_neku_fld_goot_L01, SoundManager.eStreamLabel.STRM_neku_fld_goot_S01,
							 SoundManager.eStreamLabel.STRM_neku_fld_average01, SoundManager.eStreamLabel.STRM_neku_fld_notgoot_S01, SoundManager.eStreamLabel.STRM_neku_fld_notgoot_L01},
							{SoundManager.eStreamLabel.STRM_shiki_fld_goot_L01, SoundManager.eStreamLabel.STRM_shiki_fld_goot_S01,
							 SoundManager.eStreamLabel.STRM_shiki_fld_average01, SoundManager.eStreamLabel.STRM_shiki_fld_notgoot_S01, SoundManager.eStreamLabel.STRM_shiki_fld_notgoot_L01},
							{SoundManager.eStreamLabel.STRM_yoshua_fld_goot_L01, SoundManager.eStreamLabel.STRM_yoshua_fld_goot_S01,
							 SoundManager.eStreamLabel.STRM_yoshua_fld_average01, SoundManager.eStreamLabel.STRM_yoshua_fld_notgoot_S01, SoundManager.eStreamLabel.STRM_yoshua_fld_notgoot_L01},
							{SoundManager.eStreamLabel.STRM_biito_fld_goot_L01, SoundManager.eStreamLabel.STRM_biito_fld_goot_S01,
							 SoundManager.eStreamLabel.STRM_biito_fld_average01, SoundManager.eStreamLabel.STRM_biito_fld_notgoot_S01, SoundManager.eStreamLabel.STRM_biito_fld_notgoot_L01}
						};
			UInt16 moveID;
			moveID = isyncAdd;
			// Values above 4 play nothing and return early.
			if (isyncAdd > 4)
			{
				return;
			}
			// Reverses the scale, so isyncAdd 4 plays column 0 (goot_L01) and isyncAdd 0 plays
			// column 4 (notgoot_L01).
			moveID = (UInt16)(4 - moveID);
			SoundManager.PlayStream(voice[iptrID, moveID]);
		}

		/// <summary>
		/// Holds one item label paired with one BGM label, both settable after construction.
		/// </summary>
		public class ExtraCDInfo
		{
			public ExtraCDInfo(Item.eItemLabel inItemID, SoundManager.eBGMLabel inBGMID)
			{
				ItemID = inItemID;
				BGMID = inBGMID;
			}
			public Item.eItemLabel ItemID { get; set; }
			public SoundManager.eBGMLabel BGMID { get; set; }
		}
	}
	#endregion
}
