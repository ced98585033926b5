using UnityEngine;

public partial class UIBadgeLayout : MonoBehaviour
{
	// One badge as the badge screen lists it: the save's values plus the table values it shows.
	private class MenuBadgeData
	{
		public ushort id;
		public ushort bpBtl;
		public ushort bpAcc;
		public ushort bpSlp;
		public ushort nowLv;
		public ushort bpMin;
		public ushort bpNow;
		public ushort bpMax;
		public ushort pri;
		public ushort num;
		public ushort howGet;
		public uint btlNum;
		public ushort grpID;
		public ushort psyID;
		public ushort psyRank;
		public ushort brand;
		public ushort lvupType;
		public ushort bdgclass;
		public uint yenBase;
		public short yenAdd;
		public ushort atkBase;
		public short atkAdd;
		public ushort gaugeType;
		public ushort gaugeBase;
		public short gaugeAdd;
		public ushort bootType;
		public ushort bootBase;
		public short bootAdd;
		public ushort rebootType;
		public ushort rebootBase;
		public short rebootAdd;
		public ushort ability;
		public ushort maxLV;
		public ushort trgType;
		public ushort[] mbsPrm = new ushort[7];
		public uint bpConst;
		public PlayerParam.eBadgeSlotType sc;

		public MenuBadgeData()
		{
			SetNullData();
		}

		public void SetNullData()
		{
			id = BADGE_NONE;
			bpBtl = 0;
			bpAcc = 0;
			bpSlp = 0;
			nowLv = 0;
			bpMin = 0;
			bpNow = 0;
			bpMax = 0;
			pri = 0;
			num = 0;
			howGet = 0;
			btlNum = 0;
			grpID = 0;
			psyID = PSY_ID_NULL;
			psyRank = 0;
			brand = 0;
			lvupType = 0;
			bdgclass = BDGCLS_NONE;
			yenBase = 0;
			yenAdd = 0;
			atkBase = 0;
			atkAdd = 0;
			gaugeType = 0;
			gaugeBase = 0;
			gaugeAdd = 0;
			bootType = 0;
			bootBase = 0;
			bootAdd = 0;
			rebootType = 0;
			rebootBase = 0;
			rebootAdd = 0;
			ability = ABILITY_NULL;
			maxLV = 0;
			trgType = 0;
			for( int i = 0; i < mbsPrm.Length; i++ ){
				mbsPrm[i] = 0;
			}
			bpConst = 0;
			sc = PlayerParam.eBadgeSlotType.Main;
		}

		public void Copy( MenuBadgeData src )
		{
			id = src.id;
			bpBtl = src.bpBtl;
			bpAcc = src.bpAcc;
			bpSlp = src.bpSlp;
			nowLv = src.nowLv;
			bpMin = src.bpMin;
			bpNow = src.bpNow;
			bpMax = src.bpMax;
			pri = src.pri;
			num = src.num;
			howGet = src.howGet;
			btlNum = src.btlNum;
			grpID = src.grpID;
			psyID = src.psyID;
			psyRank = src.psyRank;
			brand = src.brand;
			lvupType = src.lvupType;
			bdgclass = src.bdgclass;
			yenBase = src.yenBase;
			yenAdd = src.yenAdd;
			atkBase = src.atkBase;
			atkAdd = src.atkAdd;
			gaugeType = src.gaugeType;
			gaugeBase = src.gaugeBase;
			gaugeAdd = src.gaugeAdd;
			bootType = src.bootType;
			bootBase = src.bootBase;
			bootAdd = src.bootAdd;
			rebootType = src.rebootType;
			rebootBase = src.rebootBase;
			rebootAdd = src.rebootAdd;
			ability = src.ability;
			maxLV = src.maxLV;
			trgType = src.trgType;
			for( int i = 0; i < mbsPrm.Length; i++ ){
				mbsPrm[i] = src.mbsPrm[i];
			}
			bpConst = src.bpConst;
			sc = src.sc;
		}

		// The same badge in the same state: kind, level, BP and battle count.
		public bool isSame( MenuBadgeData ibd )
		{
			return id == ibd.id && nowLv == ibd.nowLv && bpBtl == ibd.bpBtl && bpAcc == ibd.bpAcc
				&& bpSlp == ibd.bpSlp && btlNum == ibd.btlNum;
		}
	}

	private partial class MBWORK
	{
		// Empty master entries are saved at the level a new master entry starts with.
		private const ushort MSTBDG_NULL_LEVEL = 100;

		private PlayerParam param { get { return PlayerParam.GetPlayerParam; } }

		public MenuBadgeData selBdg = new MenuBadgeData();
		public MenuBadgeData movBdg = new MenuBadgeData();
		public MenuBadgeData[] stkLst = NewList( STKBDG_MAX );
		public MenuBadgeData[] orgStkLst = NewList( STKBDG_MAX );
		public MenuBadgeData[] mstLst = NewList( MSTBDG_MAX );
		public MenuBadgeData[] orgMstLst = NewList( MSTBDG_MAX );
		public MenuBadgeData[] pst = NewList( PSTPOS_MAX );
		public MenuBadgeData[,] setLst = NewDeck();

		public uint money;
		public ushort deck;
		public ushort flg;
		public ushort mode;
		public ushort exit_mode;
		public ushort sellNum;
		public int cnt;
		public int wait;
		public bool[] bdgDraw = new bool[PSTPOS_MAX];
		public ushort helpPage;
		public ushort overBdgNum;
		public int expMax;
		public ushort wallet;
		public bool clsLmtCut;
		public int mstBdgNum;
		public int stkBdgAve;
		public UIBadgeLayout.TEXT_ textMode;

		private static MenuBadgeData[] NewList( int inNum )
		{
			MenuBadgeData[] lst = new MenuBadgeData[inNum];
			for( int i = 0; i < inNum; i++ ){
				lst[i] = new MenuBadgeData();
			}
			return lst;
		}

		private static MenuBadgeData[,] NewDeck()
		{
			MenuBadgeData[,] lst = new MenuBadgeData[DECK_MAX, SETPOS_MAX];
			for( int d = 0; d < DECK_MAX; d++ ){
				for( int p = 0; p < SETPOS_MAX; p++ ){
					lst[d, p] = new MenuBadgeData();
				}
			}
			return lst;
		}

		// The picture and name number of a badge; extra badges follow the 304 regular ones.
		private ushort badgeGrp( ushort ibid )
		{
			return (ushort)( BadgeParam.GetBadgeData( ibid ).NameID - 1 );
		}

		// A badge without a psychic of its own works from either slot.
		public bool MB_CheckBadgeSlotAlways( ushort ipsyID, ushort iability, ushort itrgType )
		{
			return ipsyID == PSY_ID_NULL || ipsyID == 65535;
		}

		// BP where the badge's level starts.
		private ushort MB_GetBadgeBpMin( ushort ilvNow, ushort ilvupType )
		{
			return (ushort)ParameterUtility.CalcBadgeNextBP( ilvNow, ilvupType );
		}

		private ushort MB_GetBadgeBpNow( ushort ibpBtl, ushort ibpAcc, ushort ibpSlp )
		{
			return (ushort)( ibpBtl + ibpAcc + ibpSlp );
		}

		// BP where the next level starts; at the top level a ceiling no BP reaches.
		private ushort MB_GetBadgeBpMax( ushort ilvNow, ushort ilvMax, ushort ilvupType )
		{
			if( ilvNow >= ilvMax ){
				return 9999;
			}
			return (ushort)ParameterUtility.CalcBadgeNextBP( (ushort)( ilvNow + 1 ), ilvupType );
		}

		// Sale price: the base price plus the added price for each level above 1.
		public uint MB_GetBadgePrice( uint iyenBase, long iyenAdd, int ilv )
		{
			long price = iyenBase + iyenAdd * ( ilv - 1 );
			return unchecked( (uint)price );
		}

		public ushort MB_GetBadgeSlotNum()
		{
			return (ushort)ParameterUtility.GetBadgeSlotEquipNum();
		}

		/// <summary>
		/// Caps money by wallet tier (0..3) and returns true when the cap was hit.
		/// </summary>
		public bool MB_NekuMoneyMaxCheck( ushort iwallet )
		{
			uint max;
			switch( iwallet ){
			case WALLET_CELEBRITY:	max = WALLET_CELEBRITY_MAX;	break;
			case WALLET_PEOPLE:		max = WALLET_PEOPLE_MAX;	break;
			case WALLET_CHILD:		max = WALLET_CHILD_MAX;		break;
			default:				max = WALLET_NONE_MAX;		break;
			}
			if( money >= max ){
				money = max;
				return true;
			}
			return false;
		}

		// The best wallet held decides the tier.
		public ushort MB_GetNekuWalletNum()
		{
			if( ParameterUtility.GetItemNum( 644 ) > 0 ){
				return WALLET_CELEBRITY;
			}
			if( ParameterUtility.GetItemNum( 643 ) > 0 ){
				return WALLET_PEOPLE;
			}
			if( ParameterUtility.GetItemNum( 642 ) > 0 ){
				return WALLET_CHILD;
			}
			return WALLET_NONE;
		}

		// No item in the item table lifts the class limit.
		public bool MB_GetClassLimitCutItemHave()
		{
			return false;
		}

		// Count of master badges held, all copies.
		public void MB_Cal_MstBdgNum()
		{
			mstBdgNum = 0;
			for( int i = 0; i < MSTBDG_MAX; i++ ){
				if( orgMstLst[i].id != BADGE_NONE ){
					mstBdgNum += orgMstLst[i].num;
				}
			}
		}

		public void MB_Dec_MstBdgNum( ushort iidx, int inum )
		{
			if( mstLst[iidx].id == BADGE_NONE ){
				return;
			}
			mstBdgNum -= inum;
			if( mstBdgNum < 0 ){
				mstBdgNum = 0;
			}
		}

		// Badges at their top level live in the master list, the others in stock.
		public bool MB_ChkMstBdg( ushort isetPos )
		{
			MenuBadgeData bd = setLst[deck, isetPos];
			return bd.nowLv == bd.maxLV;
		}

		public ushort MB_GetStkBdgNum()
		{
			ushort num = 0;
			for( int i = 0; i < STKBDG_MAX; i++ ){
				if( orgStkLst[i].id != BADGE_NONE ){
					num++;
				}
			}
			return num;
		}

		// Length of the list on screen: stock in mode 0, master otherwise.
		public int MB_GetLstMax()
		{
			return mode == MODE_STOCK ? STKBDG_MAX : MSTBDG_MAX;
		}

		/// <summary>
		/// Whether the selected badge may go into set position isetPos of the current deck: a badge
		/// of a class other than none may be set once a deck, the badge it replaces not counted.
		/// </summary>
		public bool MB_BadgeClassLimitCheck( ushort isetPos )
		{
			if( clsLmtCut || selBdg.bdgclass >= BDGCLS_NONE ){
				return true;
			}
			for( int p = 0; p < SETPOS_MAX; p++ ){
				if( p == isetPos ){
					continue;
				}
				if( setLst[deck, p].id != BADGE_NONE && setLst[deck, p].bdgclass == selBdg.bdgclass ){
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the stock (ilst 0) or master (ilst 1) list on screen from the saved order,
		/// sorted by the asked key; empty entries go last.
		/// </summary>
		public void MB_BadgeDataSort( int ilst, PlayerParam.eBadgeSortType isort )
		{
			MenuBadgeData[] org = ilst == 0 ? orgStkLst : orgMstLst;
			MenuBadgeData[] dst = ilst == 0 ? stkLst : mstLst;
			System.Collections.Generic.List<MenuBadgeData> work = new System.Collections.Generic.List<MenuBadgeData>();
			for( int i = 0; i < org.Length; i++ ){
				if( org[i].id != BADGE_NONE ){
					work.Add( org[i] );
				}
			}
			System.Collections.Generic.List<MenuBadgeData> sorted;
			switch( isort ){
			case PlayerParam.eBadgeSortType.Number:
				sorted = System.Linq.Enumerable.ToList( System.Linq.Enumerable.OrderBy( work, b => b.id ) );
				break;
			case PlayerParam.eBadgeSortType.Psychic:
				sorted = System.Linq.Enumerable.ToList( System.Linq.Enumerable.ThenBy( System.Linq.Enumerable.OrderBy( work, b => b.psyID ), b => b.id ) );
				break;
			case PlayerParam.eBadgeSortType.BattleCount:
				sorted = System.Linq.Enumerable.ToList( System.Linq.Enumerable.OrderByDescending( work, b => b.btlNum ) );
				break;
			default:
				sorted = work;
				break;
			}
			for( int i = 0; i < dst.Length; i++ ){
				if( i < sorted.Count ){
					dst[i].Copy( sorted[i] );
				} else {
					dst[i].SetNullData();
				}
			}
			// The unsorted list closes up too, keeping its order: the list inserts shift both lists
			// by the sorted list's count.
			for( int i = 0; i < org.Length; i++ ){
				if( i < work.Count ){
					org[i].Copy( work[i] );
				} else {
					org[i].SetNullData();
				}
			}
		}
	}

	// Ends the screen's text tables before the scene changes.
	private void Terminate()
	{
		MENU_SYSTEM_.Destroy();
		MENU_BDGNAME_.Destroy();
		MENU_BRAND_.Destroy();
		MENU_BDGPSY_.Destroy();
		MENU_ABILITYNAME_.Destroy();
		MENU_BDGHELP1_.Destroy();
		MENU_BDGHELP2_.Destroy();
		MENU_BDGHELPM_.Destroy();
		MENU_HELPMESS_.Destroy();
		MENU_MAP_.Destroy();
	}

	// The select button on the sell box switches between selling on drop and asking first.
	private void dustfunc()
	{
		Rect rect = this.calctouchoffset( new Rect( 824.0f, 72.0f, 136.0f, 136.0f ) );
		if( mUITouch.isClickRect( rect ) && !mUITouch.isActiveRect( rect ) ){
			SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_execute );
			Mb_Work.flg ^= FLG_GBG_AUTO;
			mUITouch.ResetState();
		}
	}

	// A badge held on a filled deck slot is lifted: dropped on the list it goes back to the master
	// or stock list, on another open slot the two slots swap, anywhere else it stays.
	private void setboxfunc()
	{
		int deck = Mb_Work.deck;
		if( mSetBoxOnDrugging ){
			if( mUITouch.State == UITouchControl.eTouchState.NONE ){
				int i = mSetBoxDrugNo;
				if( mUITouch.OPosition.x >= 512.0f && mUITouch.OPosition.y >= 224.0f && mUITouch.OPosition.y < 608.0f ){
					SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_icondrop );
					if( Mb_Work.MB_ChkMstBdg( (ushort)i ) ){
						Mb_Work.S_MstLst_Set( Mb_Work.setLst[deck, i] );
					} else {
						Mb_Work.S_StkLst_SchBdgSet( Mb_Work.setLst[deck, i] );
					}
					Mb_Work.setLst[deck, i].SetNullData();
					Mb_Work.MB_BadgeDataSort( 0, param.Neku.BadgeSortMode );
					Mb_Work.MB_BadgeDataSort( 1, param.Neku.BadgeSortMode );
					isSetUseCursor = false;
				} else if( mUITouch.OPosition.y >= 70.0f && mSetBoxMovingPosition.y < 174.0f ){
					for( int j = 0; j < Mb_Work.expMax; j++ ){
						if( j != i && mUITouch.OPosition.x >= setboxofsx[j] && mUITouch.OPosition.x < setboxofsx[j] + 96 ){
							SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_iconset );
							Mb_Work.setLst[deck, i].Copy( Mb_Work.setLst[deck, j] );
							Mb_Work.setLst[deck, j].Copy( Mb_Work.selBdg );
							foreach( int k in new int[]{ i, j } ){
								MenuBadgeData bd = Mb_Work.setLst[deck, k];
								levelseltext[k].Text = "[#FFFFFF]" + bd.nowLv.ToString();
								levelseltext[k].transform.position = calcoffset( new Vector3( (float)( 152 + 116 * k + FLG_UPTAB_CHANGE ), (float)( 156 + mTextYoffset ), 14.9898f ) );
								if( bd.nowLv == bd.maxLV || bd.bpNow >= bd.bpMax ){
									expbarsel_spr[k].transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
									expbarsel_spr[k].SetColor( Col_Orange );
								} else {
									expbarsel_spr[k].transform.localScale = new Vector3( ( (float)bd.bpNow - (float)bd.bpMin ) / ( (float)bd.bpMax - (float)bd.bpMin ), 1.0f, 1.0f );
									expbarsel_spr[k].SetColor( Col_White );
								}
							}
							SetCursorPos = j;
							setcursorpos( new Vector3( (float)( setbadgeposx[j] - 12 ), (float)( setbadgeposy - 12 ), 14.05f ) );
						}
					}
				}
				mSetBoxDrugNo = -1;
				mSetBoxOnDrugging = false;
				mUITouch.ResetState();
			} else {
				mSetBoxMovingPosition.x = mUITouch.OPosition.x - mSetBoxActiveOffset.x;
				mSetBoxMovingPosition.y = mUITouch.OPosition.y - mSetBoxActiveOffset.y;
			}
			return;
		}
		for( int i = 0; i < Mb_Work.expMax; i++ ){
			if( Mb_Work.setLst[deck, i].id == BADGE_NONE || !mUITouch.isActiveRect( calctouchoffset( new Rect( (float)setboxofsx[i], 70.0f, 96.0f, 104.0f ) ) ) ){
				if( i == mSetBoxDrugNo ){
					mSetBoxDrugNo = -1;
				}
			} else if( i != mSetBoxDrugNo ){
				mSetBoxDrugNo = i;
				mSetBoxStaycount = 0;
			} else if( mSetBoxStaycount < ( !Global.IsGetLowFPSTarget() ? 8 : 6 ) ){
				mSetBoxStaycount++;
			} else {
				mSetBoxOnDrugging = true;
				mSetBoxStaycount = 0;
				mSetBoxMovingPosition = new Rect( (float)setbadgeposx[i], (float)setbadgeposy, 96.0f, 96.0f );
				mSetBoxActiveOffset.x = mUITouch.OPosition.x - mSetBoxMovingPosition.x;
				mSetBoxActiveOffset.y = mUITouch.OPosition.y - mSetBoxMovingPosition.y;
				Mb_Work.selBdg.Copy( Mb_Work.setLst[deck, i] );
				mDetailDrawID = 65535;
				isSetUseCursor = true;
				SetCursorPos = i;
				SetCursorBank = deck;
				setcursorpos( new Vector3( (float)( setbadgeposx[i] - 12 ), (float)( setbadgeposy - 12 ), 14.05f ) );
				SoundManager.PlaySE( SoundManager.eSELabel.SE_UI_iconfit );
			}
		}
	}

	// Sell window: minus and plus choose how many, yes sells them, no closes the window.
	private void selwindowfunc()
	{
		int max = 1;
		if( sellFrom == SELLFROM.STOCK ){
			max = Mb_Work.stkBdgAve;
		} else if( sellFrom == SELLFROM.MASTER ){
			max = Mb_Work.mstLst[sellfromnum].num;
		}
		Rect minus = this.calctouchoffset( new Rect( 262.0f, 298.0f, 92.0f, 92.0f ) );
		Rect plus = this.calctouchoffset( new Rect( 606.0f, 298.0f, 92.0f, 92.0f ) );
		Rect yes = this.calctouchoffset( new Rect( 510.0f, 460.0f, 260.0f, 68.0f ) );
		Rect no = this.calctouchoffset( new Rect( 190.0f, 460.0f, 260.0f, 68.0f ) );
		bool close = false;
		if( mUITouch.isClickRect( minus ) && !mUITouch.isActiveRect( minus ) ){
			if( Mb_Work.sellNum > 1 ){
				SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_cursor );
				Mb_Work.sellNum--;
			}
			mUITouch.ResetState();
		} else if( mUITouch.isClickRect( plus ) && !mUITouch.isActiveRect( plus ) ){
			if( Mb_Work.sellNum < max ){
				SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_cursor );
				Mb_Work.sellNum++;
			}
			mUITouch.ResetState();
		} else if( mUITouch.isClickRect( yes ) && !mUITouch.isActiveRect( yes ) ){
			SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_execute );
			if( sellFrom == SELLFROM.STOCK ){
				if( sellfromorgnum < STKBDG_MAX ){
					Mb_Work.S_DeleteBadge( ref Mb_Work.orgStkLst[sellfromorgnum] );
				}
				Mb_Work.S_SellBadge( ref Mb_Work.stkLst[sellfromnum] );
			} else if( sellFrom == SELLFROM.MASTER ){
				if( sellfromorgnum < MSTBDG_MAX ){
					Mb_Work.S_DeleteBadge( ref Mb_Work.orgMstLst[sellfromorgnum] );
				}
				Mb_Work.S_SellBadge( ref Mb_Work.mstLst[sellfromnum] );
			}
			this.moneytextupdate();
			close = true;
		} else if( mUITouch.isClickRect( no ) && !mUITouch.isActiveRect( no ) ){
			SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_return );
			close = true;
		}
		this.reginumtext.Text = "[#1C1C1C]" + Mb_Work.sellNum.ToString();
		this.regimoneytext.Text = "[#1C1C1C]" + commatext( Mb_Work.MB_GetBadgePrice( Mb_Work.selBdg.yenBase, Mb_Work.selBdg.yenAdd, Mb_Work.selBdg.nowLv ) * Mb_Work.sellNum );
		if( close ){
			mIsSelWinOpen = false;
			mOnAnimation = true;
			selwindowanimcount = 1.0f;
			sellFrom = SELLFROM.NONE;
			mUITouch.ResetState();
		}
		bool hide = !mIsSelWinOpen;
		errwin_spr.Hide( hide );
		regi_yes_spr.Hide( hide );
		regi_no_spr.Hide( hide );
		regi_plus_spr.Hide( hide );
		regi_minus_spr.Hide( hide );
		reginametext.Hide( hide );
		regimoneytext.Hide( hide );
		reginumtext.Hide( hide );
	}
}
