/*
 * Holds the shop screen's working state and the rules that turn the player's saved data into shop
 * results. Terminate destroys the layout's menu objects. QuestData copies one row of the
 * ShopQuestData table into typed fields, and SHWORK.SH_NewItemSaleListPlus turns that row into a
 * quest slot in the sale list. SHWORK also converts the shopkeeper's raw affection into a
 * per-mille value and then into levels, unlocks equipment abilities, packs quest flags into bits,
 * and deducts quest materials from the badge, stock and expansion arrays. SH_FsgDataUpDate must
 * run after the raw cast values change so the derived fields stay in step.
 */
using System ;
using UnityEngine ;

public partial class UIShopLayout : MonoBehaviour
{
	/// <summary>
	/// Calls Destroy on each of the eighteen MENU_ fields in turn; a new menu field needs its own
	/// line here to be destroyed along with the rest.
	/// </summary>
	private void Terminate ()
	{
		MENU_SHOP_.Destroy () ;
		MENU_SYSTEM_.Destroy () ;
		MENU_BDGNAME_.Destroy () ;
		MENU_BRAND_.Destroy () ;
		MENU_BDGPSY_.Destroy () ;
		MENU_ABILITYNAME_.Destroy () ;
		MENU_BDGHELP1_.Destroy () ;
		MENU_BDGHELP2_.Destroy () ;
		MENU_BDGHELPM_.Destroy () ;
		MENU_ITEMNAME_.Destroy () ;
		MENU_FOODNAME_.Destroy () ;
		MENU_TREASURENAME_.Destroy () ;
		MENU_ABILITYHELP_.Destroy () ;
		MENU_ITEMHELP_.Destroy () ;
		MENU_FOODHELP_.Destroy () ;
		MENU_TREASUREHELP_.Destroy () ;
		MENU_EXTRAFOODNAME_.Destroy () ;
		MENU_EXTRAFOODHELP_.Destroy () ;
	}

	/// <summary>
	/// Typed view of one quest row; needID and needNum are parallel arrays, so index k of both
	/// describes the same required material.
	/// </summary>
	class QuestData
	{
		public ushort	label
		{
			get ;
			set ;
		}
		public ushort	id
		{
			get ;
			set ;
		}
		public ushort[]	needID
		{
			get ;
			set ;
		}
		public ushort[]	needNum
		{
			get ;
			set ;
		}
		public ushort	infinity
		{
			get ;
			set ;
		}
		public ushort	special
		{
			get ;
			set ;
		}

		public QuestData ()
		{
			// GetData writes indices 0 to 2 directly, so QUEST_NEED_ITEM_MAX must be at least 3.
			needID = new ushort[QUEST_NEED_ITEM_MAX] ;
			needNum = new ushort[QUEST_NEED_ITEM_MAX] ;
		}

		/// <summary>
		/// Reads columns 0 to 9 of row iid in a fixed order: label, id, three need IDs, three need
		/// counts, infinity, special. iid must be a valid row of the table.
		/// </summary>
		public void GetData ( ushort iid )
		{
			label = (ushort)ShopQuestData.QuestData[iid,0] ;
			id = (ushort)ShopQuestData.QuestData[iid,1] ;
			needID[0] = (ushort)ShopQuestData.QuestData[iid,2] ;
			needID[1] = (ushort)ShopQuestData.QuestData[iid,3] ;
			needID[2] = (ushort)ShopQuestData.QuestData[iid,4] ;
			needNum[0] = (ushort)ShopQuestData.QuestData[iid,5] ;
			needNum[1] = (ushort)ShopQuestData.QuestData[iid,6] ;
			needNum[2] = (ushort)ShopQuestData.QuestData[iid,7] ;
			infinity = (ushort)ShopQuestData.QuestData[iid,8] ;
			special = (ushort)ShopQuestData.QuestData[iid,9] ;
		}
	}

	class MenuShop
	{
		public ushort	id
		{
			get ;
			set ;
		}
		public ushort	bg
		{
			get ;
			set ;
		}
		public ushort	BGM
		{
			get ;
			set ;
		}
		public ushort	board
		{
			get ;
			set ;
		}
		public ushort	card
		{
			get ;
			set ;
		}
	}

	/// <summary>
	/// Shopkeeper affection state: fsgNow, fsgTrg and fsgMax are raw amounts, fsgPerNow and
	/// fsgPerTrg are the same amounts as per-mille of fsgMax, and fsgNext and openEvtType hold one
	/// entry per level step.
	/// </summary>
	class MenuShopCast
	{
		public ushort	id
		{
			get ;
			set ;
		}
		public ushort	grpID
		{
			get ;
			set ;
		}
		public ushort	lvNow
		{
			get ;
			set ;
		}
		public ushort	lvMax
		{
			get ;
			set ;
		}
		public uint	fsgNow
		{
			get ;
			set ;
		}
		public uint	fsgTrg
		{
			get ;
			set ;
		}
		public uint	fsgMax
		{
			get ;
			set ;
		}
		public ushort	fsgPerNow
		{
			get ;
			set ;
		}
		public ushort	fsgPerTrg
		{
			get ;
			set ;
		}
		public ushort	fsgMesLv
		{
			get ;
			set ;
		}
		public ushort	fsgChgMes
		{
			get ;
			set ;
		}
		public ushort[]	fsgNext
		{
			get ;
			set ;
		}
		public ushort[]	openEvtType
		{
			get ;
			set ;
		}
		public ushort	ablNow
		{
			get ;
			set ;
		}
		public ushort	ablMax
		{
			get ;
			set ;
		}
		public ushort	anim
		{
			get ;
			set ;
		}
		public ushort	voiceType
		{
			get ;
			set ;
		}
		public ushort	ablOpenLv
		{
			get ;
			set ;
		}
		public ushort	ablOpenNum
		{
			get ;
			set ;
		}

		public MenuShopCast ()
		{
			fsgNext = new ushort[SHOPCAST_LVUPMAX] ;
			openEvtType = new ushort[SHOPCAST_LVUPMAX] ;
		}
	}

	/// <summary>
	/// One equipment whose ability may be unlocked once the cast's ablOpenLv reaches ablOpenLV;
	/// only the first cast.ablOpenNum entries are examined.
	/// </summary>
	class MenuShopOpenItem
	{
		public ushort	id
		{
			get ;
			set ;
		}
		public ushort	ablID
		{
			get ;
			set ;
		}
		public ushort	ablOpenLV
		{
			get ;
			set ;
		}
	}

	/// <summary>
	/// One shop slot; mbsPrm holds seven badge values and is zeroed for other item types, and abl
	/// mirrors the equipment's saved ability flag.
	/// </summary>
	class MenuShopItem
	{
		public ushort	id
		{
			get ;
			set ;
		}
		public ushort	grpID
		{
			get ;
			set ;
		}
		public ushort	type
		{
			get ;
			set ;
		}
		public ushort	brand
		{
			get ;
			set ;
		}
		public uint	price
		{
			get ;
			set ;
		}
		public ushort	stock
		{
			get ;
			set ;
		}
		public bool	quest
		{
			get ;
			set ;
		}
		public ushort	qID
		{
			get ;
			set ;
		}
		public ushort[]	needID
		{
			get ;
			set ;
		}
		public ushort[]	needNum
		{
			get ;
			set ;
		}
		public bool	abl
		{
			get ;
			set ;
		}
		public ushort[]	mbsPrm
		{
			get ;
			set ;
		}

		public MenuShopItem ()
		{
			needID = new ushort[QUEST_NEED_ITEM_MAX] ;
			needNum = new ushort[QUEST_NEED_ITEM_MAX] ;
			mbsPrm = new ushort[7] ;
		}

		/// <summary>
		/// Returns a new object on each call, so callers can store it without sharing it. Every
		/// need has count 0, which SH_QuestItemMaterialUsed skips, so nothing is deducted for this
		/// slot.
		/// </summary>
		static public MenuShopItem SetNull ()
		{
			MenuShopItem	work = new MenuShopItem () ;

			work.id = 9999 ;
			work.grpID = 0 ;
			work.type = 0 ;
			// The empty entry uses ID 9999 together with brand 14; other code compares
			// against these sentinels.
			work.brand = 14 ;
			work.price = 0 ;
			work.stock = 1 ;
			work.quest = false ;
			work.qID = QUEST_NONE ;
			work.abl = false ;

			for ( int i = 0 ; i < 7 ; i ++ )
			{
				work.mbsPrm[i] = 0 ;
			}
			for ( int i = 0 ; i < QUEST_NEED_ITEM_MAX ; i ++ )
			{
				work.needID[i] = 9999 ;
				work.needNum[i] = 0 ;
			}

			return	(work) ;
		}
	}

	partial class SHWORK
	{
		public SoundManager.eStreamLabel	nowvoice ;

		/// <summary>
		/// Captured once per SHWORK; every player-data read and write in this class goes through
		/// this reference.
		/// </summary>
		PlayerParam	param = PlayerParam.GetPlayerParam ;

		public SHWORK ()
		{
			// The sale list has a fixed 42 slots, each a separate object; SH_NewItemSaleListPlus
			// writes into them by index, so the list cannot grow past 42.
			saleLst = new MenuShopItem[42] ;
			for ( int i = 0 ; i < 42 ; i ++ )
			{
				saleLst[i] = new MenuShopItem () ;
			}
			// Only the array is created here; its entries stay null until assigned.
			pst = new MenuShopItem[PSTPOS_MAX] ;
			shop = new MenuShop () ;
			cast = new MenuShopCast () ;
			openItem = new MenuShopOpenItem[ABLOPEN_ITEMMAX] ;
			for ( int i = 0 ; i < ABLOPEN_ITEMMAX ; i ++ )
			{
				openItem[i] = new MenuShopOpenItem () ;
			}
			buyBtn = new ushort[2] ;
		}

		public MenuShopItem[]	saleLst
		{
			get ;
			set ;
		}
		public MenuShopItem[]	pst
		{
			get ;
			set ;
		}
		public MenuShop	shop
		{
			get ;
			set ;
		}
		public MenuShopCast	cast
		{
			get ;
			set ;
		}
		public MenuShopOpenItem[]	openItem
		{
			get ;
			set ;
		}
		public ushort	flg
		{
			get ;
			set ;
		}
		public ushort	mode
		{
			get ;
			set ;
		}
		public ushort	exit_mode
		{
			get ;
			set ;
		}
		public ushort	icon
		{
			get ;
			set ;
		}
		public ushort	iconCnt
		{
			get ;
			set ;
		}
		public float	wait
		{
			get ;
			set ;
		}
		public ushort	dragID
		{
			get ;
			set ;
		}
		public ushort	dropID
		{
			get ;
			set ;
		}
		/// <summary>
		/// Explicit backing field so SetMovePos can change x and y in place.
		/// </summary>
		Vector2 mmovpos = new Vector2 () ;
		public Vector2	movPos
		{
			get
			{
				return	(mmovpos) ;
			}
			set
			{
				mmovpos = value ;
			}
		}
		public ushort	lastPosID
		{
			get ;
			set ;
		}
		public ushort	lastItemID
		{
			get ;
			set ;
		}
		public ushort	lastLstID
		{
			get ;
			set ;
		}
		public ushort	ablOpenCnt
		{
			get ;
			set ;
		}
		public ushort	getAblItemID
		{
			get ;
			set ;
		}
		public ushort	addItemID
		{
			get ;
			set ;
		}
		public ushort	scrID
		{
			get ;
			set ;
		}
		public ushort	scrID_old
		{
			get ;
			set ;
		}
		public ushort	textTab
		{
			get ;
			set ;
		}
		public ushort	modeTrg
		{
			get ;
			set ;
		}
		public uint	money
		{
			get ;
			set ;
		}
		public ushort	cardFlg
		{
			get ;
			set ;
		}
		public ushort	mesID
		{
			get ;
			set ;
		}
		/// <summary>
		/// Count of filled saleLst slots; new quest slots are written at this index, and the
		/// ability-update loop stops here.
		/// </summary>
		public ushort	saleLstNum
		{
			get ;
			set ;
		}
		/// <summary>
		/// SH_ItemAbilityOpenCheck2 treats lastLstID as a valid slot only below this bound.
		/// </summary>
		public ushort	saleLstMax
		{
			get ;
			set ;
		}
		public ushort[]	buyBtn
		{
			get ;
			set ;
		}
		public bool	buyCur
		{
			get ;
			set ;
		}
		public uint	usedMoney
		{
			get ;
			set ;
		}
		/// <summary>
		/// Sum of the device identifier's characters, used by SH_MacValueItemChange to choose an
		/// item variant.
		/// </summary>
		public uint	macValue
		{
			get ;
			set ;
		}
		public ushort	sbarMaxID
		{
			get ;
			set ;
		}
		public ushort	sbarCntNum
		{
			get ;
			set ;
		}
		public bool	isclearflag
		{
			get ;
			set ;
		}

		public void SetMovePos ( Vector2 ipos )
		{
			mmovpos.x = ipos.x ;
			mmovpos.y = ipos.y ;
		}

		/// <summary>
		/// Returns true only for an equipment ID other than 9999 whose equipment index is at most
		/// 279 and whose saved ability flag is set; the index bound is checked before the array
		/// read.
		/// </summary>
		public bool Global_IsItemAbilityOpen ( ushort iid )
		{
			ushort	index = (ushort)Item.ItemParam.GetTypeItemIndex ( iid ) ;
			ushort	type = (ushort)Item.ItemParam.GetItemType ( iid ) ;
		
			//装備品（初期装備以外）かを調べる
			if ( iid == 9999 || type != (ushort)Item.eItemType.Equip )
				return	(false) ;

			//装備品のIndexに変換
			if ( index > 279 )
				return	(false) ;

			//フラグのチェック
			if ( param.ItemGet.ItemGetArray[index].IsAbilityFlag == false )
				return	(false) ;

			return	(true) ;
		}

		public void Global_SetShopQuestFlag ( ushort iquestID )
		{
			// Flags are packed 16 per ushort: quest 37 is word 2, bit 5, so Flags needs at least
			// iquestID/16+1 words. Setting a bit that is already set changes nothing.
			ushort index = (ushort)(iquestID / 16) ;
			ushort	bit = (ushort)(iquestID % 16) ;

			param.ShopQuest.Flags[index] |= (ushort)(1 << bit) ;
		}

		public bool Global_IsShopQuestFlag ( ushort iquestID )
		{
			// Uses the same word and bit split as Global_SetShopQuestFlag; the two must stay in
			// step.
			ushort index = (ushort)(iquestID / 16) ;
			ushort	bit = (ushort)(iquestID % 16) ;

			if ( ( param.ShopQuest.Flags[index] & ( 1 << bit ) ) != 0 )
			{
				return	(true) ;
			}
			return	(false) ;
		}

		public void Global_EsperPointPlus ( uint ipoint )
		{
			// Adds, then clamps at 141421356; for example, 141421000 plus 500 stores 141421356.
			param.Report.EsperPoint += ipoint ;
			if ( param.Report.EsperPoint >= 141421356 )
			{
				param.Report.EsperPoint = 141421356 ;
			}
		}

		//MACアドレス用物品ガチャ、MACアドレス設定
		public void	SH_MyMacValueMake ()
		{
			// Sums the UTF-16 code units of the device identifier, so the value is the same on
			// each run for one device and does not depend on character order.
			string address = SystemInfo.deviceUniqueIdentifier ;
			char[]	buf = address.ToCharArray () ;
			
			// Reset first so repeated calls recompute rather than accumulate.
			macValue = 0 ;
			for ( int i = 0 ; i < address.Length ; i ++ )
			{
				macValue += (uint)buf[i] ;
			}
		}

		//MACアドレス用物品ガチャ、アイテムID変換
		public ushort SH_MacValueItemChange ( ushort iid, uint imacValue )
		{
			// Maps a base ID onto a fixed run of consecutive IDs by imacValue modulo the run
			// length: 206 gives 206 or 207, 208 gives 208 to 211, 212 gives 212 to 217, and 218
			// gives 218 to 220. Any other ID comes back unchanged. Example: imacValue 1001 with
			// iid 212 gives 1001 % 6 = 5, so 217.
			ushort	variant ;
			ushort	work = iid ;

			if ( iid == 206 )
			{
				variant = (ushort)( imacValue % 2 ) ;
				if ( variant == 0 )
				{
					work = 206 ;
				}
				else
				{
					work = 207 ;
				}
			}
			else if ( iid == 208 )
			{
				variant = (ushort)( imacValue % 4 ) ;
				switch ( variant )
				{
				case 0 :
					work = 208 ;
					break ;
				case 1 :
					work = 209 ;
					break ;
				case 2 :
					work = 210 ;
					break ;
				default :
					work = 211 ;
					break ;
				}
			}
			else if ( iid == 212 )
			{
				variant = (ushort)( imacValue % 6 ) ;
				switch ( variant )
				{
				case 0 :
					work = 212 ;
					break ;
				case 1 :
					work = 213 ;
					break ;
				case 2 :
					work = 214 ;
					break ;
				case 3 :
					work = 215 ;
					break ;
				case 4 :
					work = 216 ;
					break ;
				default :
					work = 217 ;
					break ;
				}
			}
			else if ( iid == 218 )
			{
				variant = (ushort)( imacValue % 3 ) ;
				switch ( variant )
				{
				case 0 :
					work = 218 ;
					break ;
				case 1 :
					work = 219 ;
					break ;
				default :
					work = 220 ;
					break ;
				}
			}

			return	( work ) ;
		}

		public ushort SH_GetCastFsgPer ( uint inow, uint imax )
		{
			// Computes per-mille in 64 bits so inow times 1000 cannot overflow, then caps it at
			// SHOPCAST_FSGPER_MAX. Example: 250 of 800 gives 312 because integer division
			// truncates. imax must be nonzero.
			ulong	work = (ulong)inow * 1000 / imax ;

			if ( work > SHOPCAST_FSGPER_MAX )
				work = SHOPCAST_FSGPER_MAX ;
			return	( (ushort)work ) ;
		}

		/// <summary>
		/// Walks fsgNext in order and stops at the first threshold at or above fsgPerNow, so the
		/// thresholds must ascend. With fsgNext starting 10, 30: fsgPerNow 250 stops at index 1
		/// below 300 and gives level 2, while exactly 300 gives level 3.
		/// </summary>
		public ushort SH_GetCastLvNow ()
		{
			for ( int i = 0 ; i < SHOPCAST_LVUPMAX ; i ++ )
			{
				// fsgPerNow is in the 0..1000 scale while fsgNext is compared after scaling by
				// 10, so these two scales must agree. Landing exactly on a
				// threshold counts as the next level already reached, hence i+2.
				if ( cast.fsgPerNow < ( cast.fsgNext[i] * 10 ) )
				{
					return	( (ushort)( i + 1 ) ) ;
				}
				else if ( cast.fsgPerNow == ( cast.fsgNext[i] * 10 ) )
				{
					return	( (ushort)( i + 2 ) ) ;
				}
			}
			// Reached only when fsgPerNow is above every threshold; 10 is returned whatever
			// SHOPCAST_LVUPMAX is.
			return	( 10 ) ;
		}

		/// <summary>
		/// The top level is one past the step whose threshold is 100, the step that needs all of
		/// fsgMax: a 100 at index 3 gives level 5. With no 100 in fsgNext, the result is 10.
		/// </summary>
		public ushort SH_GetCastLvMax ()
		{
			for ( int i = 0 ; i < SHOPCAST_LVUPMAX ; i ++ )
			{
				if ( cast.fsgNext[i] == 100 )
				{
					return	( (ushort)( i + 2 ) ) ;
				}
			}
			return	( 10 ) ;
		}

		public uint SH_GetCastFsgNext ()
		{
			ulong	work ;

			// At or above the top level the target is all of fsgMax; below it, the target is the
			// current step's percentage, which needs lvNow of at least 1. Example: fsgMax 5000,
			// lvNow 2 and fsgNext[1] 30 give 1500.
			if ( cast.lvNow >= cast.lvMax )
				work = 100 ;
			else
				work = (ulong)cast.fsgNext[cast.lvNow-1] ;
			return	( (uint)( cast.fsgMax * work / 100 ) );
		}

		public ushort SH_GetCastMesLv ()
		{
			// The full tier is tested first so it wins when both tests hold; fsgChgMes is a
			// percentage, so it is scaled by 10 to compare with per-mille.
			if ( cast.fsgPerNow >= SHOPCAST_FSGPER_MAX )
			{
				return	( SHOPCAST_MESLV_3 ) ;
			}
			else if ( cast.fsgPerNow >= ( cast.fsgChgMes * 10 ) )
			{
				return	( SHOPCAST_MESLV_2 ) ;
			}
			else
			{
				return	( SHOPCAST_MESLV_1 ) ;
			}
		}

		public void SH_FsgDataUpDate ()
		{
			// fsgMax must be set before this call; the message level is computed last because it
			// reads the fsgPerNow just updated.
			cast.fsgPerNow = SH_GetCastFsgPer ( cast.fsgNow, cast.fsgMax ) ;
			cast.fsgPerTrg = SH_GetCastFsgPer ( cast.fsgTrg, cast.fsgMax ) ;
			cast.fsgMesLv = SH_GetCastMesLv () ;
		}

		public ushort SH_GetCastAblOpenLv ()
		{
			// Counts completed steps whose event is an ability unlock; with lvNow of 1 or 0 the
			// bound is 0 or negative, so the result is 0.
			ushort work = 0 ;

			for ( int i = 0 ; i < (cast.lvNow-1) ; i ++ )
			{
				if ( cast.openEvtType[i] >= SHOP_OPENABILITY_1 )
					work ++ ;
			}
			return	( work ) ;
		}

		public ushort SH_GetCastAblOpenNum_Now ()
		{
			// Counts entries already unlocked, while SH_GetCastAblOpenNum_Max counts entries the
			// current ablOpenLv permits.
			ushort work = 0 ;

			for ( int i = 0 ; i < cast.ablOpenNum ; i ++ )
			{
				if ( Global_IsItemAbilityOpen ( openItem[i].id ) == true )
				{
					work ++ ;
				}
			}
			return	( work ) ;
		}
		
		public ushort SH_GetCastAblOpenNum_Max ()
		{
			ushort work = 0 ;

			for ( int i = 0 ; i < cast.ablOpenNum ; i ++ )
			{
				if ( cast.ablOpenLv >= openItem[i].ablOpenLV )
				{
					work ++ ;
				}
			}
			return	( work ) ;
		}

		public void SH_SaleListAbilityOpenUpdate ()
		{
			// Only ever sets abl to true; a slot already marked stays marked until it is
			// overwritten.
			ushort	itemIndex ;

			for ( int i = 0 ; i < saleLstNum ; i ++ )
			{
				if ( saleLst[i].type == (ushort)Item.eItemType.Equip )
				{
					itemIndex = (ushort)Item.ItemParam.GetTypeItemIndex ( saleLst[i].id ) ;
					if ( param.ItemGet.ItemGetArray[itemIndex].IsAbilityFlag == true )
					{
						saleLst[i].abl = true ;
					}
				}
			}
		}

		/// <summary>
		/// Starting at open item icnt, finds the first entry whose ID, minus EQUIP_ID_START,
		/// appears among the first ITEM_MAX stock slots, that ablOpenLv permits and that is still
		/// locked. It sets the saved flag, refreshes abl on the sale list and records the ID in
		/// getAblItemID. At most one item is unlocked per call, and true means one was.
		/// </summary>
		public bool SH_ItemAbilityOpenCheck ( ushort icnt )
		{
			ushort	itemid ;
			ushort	itemIndex ;
		
			for ( int i = icnt ; i < cast.ablOpenNum ; i ++ )
			{
				itemid = openItem[i].id ;
				itemIndex = (ushort)Item.ItemParam.GetTypeItemIndex ( itemid ) ;
				for ( int j = 0 ; j < ITEM_MAX ; j ++ )
				{
					if ( (ushort)(itemid - EQUIP_ID_START) == param.StockItem.StockItemArray[j].ID )
					{
						//アビリティバトル条件を満たしたら装備化
						if ( cast.ablOpenLv >= openItem[i].ablOpenLV && Global_IsItemAbilityOpen ( itemid ) == false )
						{
							param.ItemGet.ItemGetArray[itemIndex].IsAbilityFlag = true ;
							SH_SaleListAbilityOpenUpdate () ;
							getAblItemID = itemid ;
							return	( true ) ;
						}
					}
				}
			}
			return	( false ) ;
		}

		/// <summary>
		/// Performs the same unlock for the single sale slot lastLstID, but without a stock check:
		/// the item only has to appear among the open items.
		/// </summary>
		public bool SH_ItemAbilityOpenCheck2 ()
		{
			ushort	itemid ;
			ushort	itemIndex ;
		
			//最新アイテムの条件値で装備可能かを調べる
			if ( lastLstID < saleLstMax )
			{
				itemid = saleLst[lastLstID].id ;
				itemIndex = (ushort)Item.ItemParam.GetTypeItemIndex ( itemid ) ;
		
				for ( int i = 0 ; i < cast.ablOpenNum ; i ++ )
				{
					if ( itemid == openItem[i].id )
					{
						//アビリティバトル条件を満たしたら装備化
						if ( cast.ablOpenLv >= openItem[i].ablOpenLV && Global_IsItemAbilityOpen ( itemid ) == false  )
						{
							param.ItemGet.ItemGetArray[itemIndex].IsAbilityFlag = true ;
							SH_SaleListAbilityOpenUpdate () ;
							getAblItemID = itemid ;
							return	( true ) ;
						}
					}
				}
			}
			return	( false ) ;
		}

		/// <summary>
		/// Adds a quest slot at index saleLstNum for the event of the step just completed; lvNow 3
		/// reads openEvtType[1]. Event values below SHOP_OPENABILITY_1 are quest IDs offset by
		/// QUEST_ID_START. The existing slot object is overwritten rather than replaced, and
		/// saleLstNum must be below 42 for the write to fit.
		/// </summary>
		public void SH_NewItemSaleListPlus ()
		{
			ushort	work = saleLstNum ;
			ushort	lv = cast.lvNow ;
			ushort	qid ;
			QuestData	qwork = new QuestData () ;

			//店主レベル1は未定義
			if ( lv < 2 )
			{
				return	;
			}

			//店主の好感度Lvの1つ前のレベルが、クエストを発生させるものか調べる
			if ( cast.openEvtType[lv-2] < SHOP_OPENABILITY_1 )
			{
				qid = (ushort)(cast.openEvtType[lv-2] - QUEST_ID_START) ;
				qwork.GetData ( qid ) ;
				{
					ushort	itemid = qwork.id ;
					// The table's reward ID first goes through the device-based variant mapping,
					// so both the slot and addItemID hold the mapped ID.
					itemid = SH_MacValueItemChange ( itemid, macValue) ;

					addItemID = itemid ;

					//アイテムを構成するデータ
					ushort	itemIndex = (ushort)Item.ItemParam.GetTypeItemIndex ( addItemID ) ;
					ushort	itemType = (ushort)Item.ItemParam.GetItemType ( addItemID ) ;
					
					saleLst[work].id = itemid ;
					saleLst[work].type = itemType ;
					saleLst[work].price = 0 ;
					// An item type with no case here keeps the slot's previous grpID, brand, abl
					// and mbsPrm.
					switch ( (Item.eItemType)itemType )
					{
					case Item.eItemType.Badge:
						saleLst[work].grpID = (ushort)( BadgeParam.GetBadgeData ( itemIndex ).NameID - 1 ) ;
						saleLst[work].brand = (ushort)BadgeParam.GetBadgeData ( itemIndex ).Brand ;
						saleLst[work].abl = false ;
						saleLst[work].mbsPrm[0] = (ushort)( BeBadge_Parm.badgeparam[itemIndex,4] + 1 ) ;
						// Integer division truncates: a raw 1000 stores 2 here.
						saleLst[work].mbsPrm[1] = (ushort)( BeBadge_Parm.badgeparam[itemIndex,5] / 409 ) ;
						saleLst[work].mbsPrm[2] = (ushort)( BeBadge_Parm.badgeparam[itemIndex,14] / 60 ) ;
						saleLst[work].mbsPrm[3] = (ushort)( BeBadge_Parm.badgeparam[itemIndex,0] ) ;
						saleLst[work].mbsPrm[4] = (ushort)( BeBadge_Parm.badgeparam[itemIndex,1] ) ;
						saleLst[work].mbsPrm[5] = (ushort)( BeBadge_Parm.badgeparam[itemIndex,2] );
						saleLst[work].mbsPrm[6] = (ushort)( BeBadge_Parm.badgeparam[itemIndex,3] ) ;
						break;
					case Item.eItemType.ExtraBadge:
						// Extra badges are reindexed from itemIndex 900: 900 gives grpID 304 and
						// badgeparam row 305, one past the grpID.
						saleLst[work].grpID = (ushort)( itemIndex - 900 + 304 ) ;
						saleLst[work].brand = (ushort)BadgeParam.GetBadgeData ( itemIndex ).Brand ;
						saleLst[work].abl = false ;
						ushort badgeIndex = (ushort)(itemIndex - 900 + 305);
						saleLst[work].mbsPrm[0] = (ushort)( BeBadge_Parm.badgeparam[badgeIndex,4] + 1 ) ;
						saleLst[work].mbsPrm[1] = (ushort)( BeBadge_Parm.badgeparam[badgeIndex,5] / 409 ) ;
						saleLst[work].mbsPrm[2] = (ushort)( BeBadge_Parm.badgeparam[badgeIndex,14] / 60 ) ;
						saleLst[work].mbsPrm[3] = (ushort)( BeBadge_Parm.badgeparam[badgeIndex,0] ) ;
						saleLst[work].mbsPrm[4] = (ushort)( BeBadge_Parm.badgeparam[badgeIndex,1] ) ;
						saleLst[work].mbsPrm[5] = (ushort)( BeBadge_Parm.badgeparam[badgeIndex,2] );
						saleLst[work].mbsPrm[6] = (ushort)( BeBadge_Parm.badgeparam[badgeIndex,3] ) ;
						break;
					case Item.eItemType.Equip:
						saleLst[work].grpID = (ushort)Item.ItemParam.GetEquipData ( itemIndex ).TextureID ;
						saleLst[work].brand = (ushort)Item.ItemParam.GetEquipData ( itemIndex ).Brand ;
						if ( param.ItemGet.ItemGetArray[itemIndex].IsAbilityFlag == true )
						{
							saleLst[work].abl = true ;
						}
						else
						{
							saleLst[work].abl = false ;
						}
						for ( int j = 0 ; j < 7 ; j ++ )
						{
							saleLst[work].mbsPrm[j] = 0 ;
						}
						break;
					case Item.eItemType.Food:
						saleLst[work].grpID = (ushort)Item.ItemParam.GetFoodData ( itemIndex ).TextureID ;
						saleLst[work].brand = 14 ;
						saleLst[work].abl = false ;
						for ( int j = 0 ; j < 7 ; j ++ )
						{
							saleLst[work].mbsPrm[j] = 0 ;
						}
						break;
					case Item.eItemType.ExtraFood:
						saleLst[work].grpID = (ushort)Item.ItemParam.GetExtraFoodData ( itemIndex ).TextureID ;
						saleLst[work].brand = 14 ;
						saleLst[work].abl = false ;
						for ( int j = 0 ; j < 7 ; j ++ )
						{
							saleLst[work].mbsPrm[j] = 0 ;
						}
						break;
					case Item.eItemType.Tresure:
						saleLst[work].grpID = (ushort)Item.ItemParam.GetTreasureData ( itemIndex ).TextureID ;
						saleLst[work].brand = 14 ;
						saleLst[work].abl = false ;
						for ( int j = 0 ; j < 7 ; j ++ )
						{
							saleLst[work].mbsPrm[j] = 0 ;
						}
						break;
					}
					
					saleLst[work].quest = true ;
					saleLst[work].qID = qid ;
					// The need arrays are copied element by element, so the slot does not share
					// arrays with qwork.
					saleLst[work].stock = qwork.infinity ;
					for ( int i = 0 ; i < QUEST_NEED_ITEM_MAX ; i ++ )
					{
						saleLst[work].needID[i] = qwork.needID[i] ;
						saleLst[work].needNum[i] = qwork.needNum[i] ;
					}
					
					saleLstNum++;
				}
			}
		}

		/// <summary>
		/// IDs of 776 and above return 0 unless they are exactly 900 or 1104. Badges take the Num
		/// of the first matching entry among 305 master badges. Other items scan the main stock for
		/// the first ITEM_MAX positions and the expansion stock after that, stopping at the first
		/// match.
		/// </summary>
		public ushort SH_GetItemNum_MstBdgItmLst ( ushort iid )
		{
			ushort	type = (ushort)Item.ItemParam.GetItemType ( iid ) ;
			ushort	num = 0 ;
		
			//業績保持アイテムのチェック
			if ( iid >= 776 )
			{
				if ( iid < 900 || ( iid > 900 && iid < 1104 ) || iid > 1104 )
				{
					return	( 0 ) ;
				}
			}

			//バッジ
			if ( type == (ushort)Item.eItemType.Badge || type == (ushort)Item.eItemType.ExtraBadge )
			{
				for ( int i = 0 ; i < 305 ; i ++ )
				{
					if ( param.MasterBadge.MasterBadgeArray[i].ID == iid )
					{
						num += param.MasterBadge.MasterBadgeArray[i].Num ;
						break ;
					}
				}
			}
			//バッジ以外
			else
			{
				// Stock IDs are stored offset: main stock holds iid minus EQUIP_ID_START and
				// expansion stock holds iid minus 1104, so iid 1104 matches expansion ID 0.
				for ( int i = 0 ; i < Item.ItemParam.GetItemMax () ; i ++ )
				{
					if ( i < ITEM_MAX )
					{
						if ( param.StockItem.StockItemArray[i].ID == (ushort)( iid - EQUIP_ID_START ) )
						{
							num = param.StockItem.StockItemArray[i].Num ;
							break ;
						}
					}
					else
					{
						if ( param.ExpansionItem.StockItemArray[i-ITEM_MAX].ID == (ushort)( iid - 1104 ) )
						{
							num = param.ExpansionItem.StockItemArray[i-ITEM_MAX].Num ;
							break ;
						}
					}
				}
			}
			return	( num ) ;
		}

		public void SH_MasterBadgeUsed ( ushort ii, ushort inum )
		{
			// Only an exact 0 triggers the reset, so inum must not exceed the current Num.
			param.MasterBadge.MasterBadgeArray[ii].Num -= inum ;
			if ( param.MasterBadge.MasterBadgeArray[ii].Num == 0 )
			{
				//0になったら、存在しないサインを出して次のアイテムに詰めさせる
				param.MasterBadge.MasterBadgeArray[ii].ID = QUEST_NONE ;
				param.MasterBadge.MasterBadgeArray[ii].Level = 100 ;
				param.MasterBadge.MasterBadgeArray[ii].IsNowGet = true ;
			}
		}

		public void SH_ItemUsed ( ushort ii, ushort inum )
		{
			// Unlike SH_MasterBadgeUsed, the slot's ID is left as it is when Num reaches 0.
			param.StockItem.StockItemArray[ii].Num -= inum ;
		}

		public void SH_ExtraFoodItemUsed ( ushort ii, ushort inum )
		{
			// ii already indexes ExpansionItem directly; the caller removes the ITEM_MAX offset.
			param.ExpansionItem.StockItemArray[ii].Num -= inum ;
		}

		/// <summary>
		/// Deducts each material required by slot pst[iposID] with the same lookups and ID offsets
		/// as SH_GetItemNum_MstBdgItmLst. Badges come off the first matching master badge, and
		/// other items come off the first matching main or expansion slot. A need with no matching
		/// slot deducts nothing.
		/// </summary>
		public void SH_QuestItemMaterialUsed ( ushort iposID )
		{
			ushort	needID ;
			ushort	type ;
			ushort	needNum ;

			for ( int i = 0 ; i < QUEST_NEED_ITEM_MAX ; i ++ )
			{
				needID = pst[iposID].needID[i] ;
				needNum = pst[iposID].needNum[i] ;
				type = (ushort)Item.ItemParam.GetItemType ( needID ) ;
				//素材要求がなければ終了
				if ( needNum == 0 )
				{
					continue ;
				}

				//バッジ
				if ( type == (ushort)Item.eItemType.Badge || type == (ushort)Item.eItemType.ExtraBadge )
				{
					for ( int j = 0 ; j < 305 ; j ++ )
					{
						if ( param.MasterBadge.MasterBadgeArray[j].ID == needID )
						{
							SH_MasterBadgeUsed ( (ushort)j, needNum ) ;
							break ;
						}
					}
				}
				//バッジ以外
				else
				{
					for ( int j = 0 ; j < Item.ItemParam.GetItemMax () ; j ++ )
					{
						if ( j < ITEM_MAX )
						{
							if ( param.StockItem.StockItemArray[j].ID == (ushort)( needID - EQUIP_ID_START ) )
							{
								SH_ItemUsed ( (ushort)j, needNum ) ;
								break ;
							}
						}
						else
						{
							if ( param.ExpansionItem.StockItemArray[j-ITEM_MAX].ID == (ushort)( needID - 1104 ) )
							{
								SH_ExtraFoodItemUsed ( (ushort)(j-ITEM_MAX), needNum ) ;
								break ;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Rounds up to an even count with a floor of 8: 5 gives 8, 10 gives 10, and 11 gives 12.
		/// </summary>
		public ushort SH_Cal_saleLstMax ( ushort inum )
		{
			if ( inum < 8 )
				return	( 8 ) ;
			else if ( ( inum % 2 ) == 0 )
				return	( inum ) ;
			else
				return	( (ushort)( (inum/2+1)*2 ) ) ;
		}
	}
}
