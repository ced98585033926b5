/*
 * Builds the result data shown after a battle, a sleep period, a marble slash session or a friend
 * exchange, then writes it into the save data. The constructor picks one ResultTemporary subclass
 * from the result type. The base ResultTemporary constructor first wraps the six set badges in
 * ResultBadgeInfo objects that track BP, level and evolution. Each subclass constructor then reads
 * PlayerParam, BattleParam, MiscParam or the clock and derives ranks, multipliers and a total BP.
 * Badge BP is applied through AddBadgeBP and then BadgeEvolution, as _DEBUG_BadgeBPAdd does.
 * ReflectionResult calls SaveResultTemporary, which writes the badges back to the set and the
 * current deck before each subclass grants its own rewards.
 */
using UnityEngine;

public class ResultShare
{
	//---------------------------------------------
	//　定数宣言：
	//---------------------------------------------
	/// <summary> 
	/// ゲット可能な最大のバッジ数
	/// </summary> 
	public const int cGetBadgeMax = 32;
	
	/// <summary> 
	/// ゲット可能なボーナスを mask で求めたとき、立っているビットの最大数
	/// </summary> 
	public const int cGetBounsMax = 15;
	
	/// <summary> 
	/// マスターランク用のバッジが defineの値以上の場合、マスターランクバッジとして扱う
	/// </summary> 
	public const int cGetBadgeMasterTypeAddIndex = 1000;
	
	/// <summary> 
	/// 装備バッジセット分のブランドポイント加算値
	/// </summary> 
	public const int cEquipBadgeBrandAdd = 200;
	
	/// <summary> 
	/// 装備アイテムセット分のブランドポイント加算値
	/// </summary> 
	public const int cEquipItemBrandAdd = 100;
	
	/// <summary> 
	/// 全マップ共通のブランドポイント加算値
	/// </summary> 
	public const int cAllMapBrandAdd = 1000;
	
	/// <summary> 
	/// 現在のマップブランドポイント加算時の加算値
	/// </summary> 
	public const int cAllMapHomeBrandAdd = 300;
	
	/// <summary> 
	/// 加算値を計算する際の係数
	/// </summary> 
	public const float cAllMapAddCoefficient = 0.5f;
	
	
	/// <summary>
	/// ランダムバッジの指定ID
	/// </summary>
	private const int RANDOMBADGE = 9999;
	
	//---------------------------------------------
	//　バッジ経験点追加
	//---------------------------------------------
	public enum eBadgeResultState
	{
		None,		/// <summary>　特に変化なし			 		</summary> 
		Evolution,	/// <summary>　レベル最大。進化条件を満たしているので進化	</summary> 
		LevelUP,	/// <summary>　レベルアップ					</summary> 
	}
	
	public enum eResultType
	{
		Battle = 0,		//バトル
		Sleep,			//睡眠
		MarbleSlash,	//大魔弾
		FriendExchange,	//フレンドエキスチェンジ
		None,			//指定なし
	}
	
	public enum eBadgeTargeBP
	{	
		Battle,		//バトルBP
		Access,		//アクセスBP
		Sleep,		//睡眠BP
		
	}
	public enum eResultRank
	{	
		Rank_S,		//ランクS
		Rank_A,		//ランクA
		Rank_B,		//ランクB
		Rank_C,		//ランクC
		Rank_D,		//ランクD
		Rank_E,		//ランクE
	}

	// Kind of row on the battle result's belt.
	public enum eModeFlag
	{
		BDGOBJ,		// badge got
		FOODOBJ,	// food digested
		SPEOBJ,		// bonus
	}
	
	/// <summary>
	/// Exchange reward table with 99 entries, indexed by MiscParam.transferCount, so each
	/// successive exchange takes the next entry. A RANDOMBADGE entry is resolved through
	/// calcbadgelist.
	/// </summary>
	private static readonly int[] getitemid = new int[]{ 679 ,RANDOMBADGE ,RANDOMBADGE
		,681 ,RANDOMBADGE ,RANDOMBADGE
		,682 ,RANDOMBADGE ,RANDOMBADGE
		,684 ,RANDOMBADGE ,RANDOMBADGE
		,686 ,RANDOMBADGE ,RANDOMBADGE
		,689 ,RANDOMBADGE ,690 ,692
		,575 ,618 ,258 ,620 ,259 ,615 ,617 ,260 ,593 ,616	//蛍光オレンジ
		,576 ,618 ,258 ,620 ,259 ,615 ,617 ,260 ,593 ,616	//蛍光ピンク
		,577, 618 ,258 ,620 ,259 ,615 ,617 ,260 ,593 ,616	//蛍光緑
		,571 ,618 ,258 ,620 ,259 ,615 ,617 ,260 ,593 ,616	//蛍光水色
		,568 ,618 ,258 ,620 ,259 ,615 ,617 ,260 ,593 ,616	//モスグリーン
		,569 ,618 ,258 ,620 ,259 ,615 ,617 ,260 ,593 ,616	//ガンデイブルー
		,560 ,618 ,258 ,620 ,259 ,615 ,617 ,260 ,593 ,616	//マジカルグリーン
		,561 ,618 ,258 ,620 ,259 ,615 ,617 ,260 ,593	//カオスブロンズ
		,573
		};
	
	/// <summary>
	/// Pairs of item IDs; when the exchange reward lies in 679..692 and is already owned, the
	/// reward is matched in the first column of the first eight rows and replaced by the second
	/// column.
	/// </summary>
	private static readonly int[,] exchangeCDdata = new int[,]{
		{679, 618},
		{681, 620},
		{682, 615},
		{684, 617},
		{686, 593},
		{689, 616},
		{690, 618},
		{692, 620},
		{304, 304}
	};
	
	public eResultType ResultType
	{ 
		get;
		set;
	}
	
	public ResultTemporary Temporary 
	{ 
		get; 
		set; 
	}
	
	/// <summary>
	/// ResultType is stored before Temporary is built. For eResultType.None no case matches, so
	/// Temporary stays null.
	/// </summary>
	public ResultShare ( eResultType inType )
	{
		ResultType = inType;
		
		switch( inType )
		{
		case eResultType.Battle:
			Temporary = new ResultTemporaryBattle();
			break;
			
		case eResultType.MarbleSlash:
			Temporary = new ResultTemporaryMarbleSlash();
			break;
			
		case eResultType.Sleep:
			Temporary = new ResultTemporarySleep();
			break;
		case eResultType.FriendExchange:
			Temporary = new ResultTemporaryFriendExchange();
			break;
		}
		
	}
	
	//---------------------------------------------
	//　デバッグ：
	//---------------------------------------------
	public void _DEBUG_CreateResult()
	{
		
		// Debug path that pushes ResultTotalBP into every set badge; the BP kind follows the
		// result type, and both marble slash and friend exchange feed Access BP.
		switch( ResultType )
		{
		case eResultType.Battle:
			Temporary._DEBUG_BadgeBPAdd( eBadgeTargeBP.Battle );
			break;
			
		case eResultType.MarbleSlash:
			Temporary._DEBUG_BadgeBPAdd( eBadgeTargeBP.Access );
			break;
			
		case eResultType.Sleep:
			Temporary._DEBUG_BadgeBPAdd( eBadgeTargeBP.Sleep );
			break;
			
		case eResultType.FriendExchange:
			Temporary._DEBUG_BadgeBPAdd( eBadgeTargeBP.Access );
			break;
		}
		
	}
	
	//---------------------------------------------
	//　リザルトの結果をセーブデータに反映させる
	//---------------------------------------------
	public void ReflectionResult(){
		// Dispatches to the subclass override; each override calls the base method first, so badge
		// data is written before the type-specific rewards.
		Temporary.SaveResultTemporary();
	}
	
	
	//--------------------------------------------------------------------------------
	
	/// <summary>
	/// リザルト用のバッジデータ
	/// </summary>
	public class ResultBadgeInfo
	{
		/// <summary>
		/// Weights used by GetTopBP: Access BP is multiplied by 20 and Sleep BP by 9 before they
		/// are compared with raw Battle BP.
		/// </summary>
		private const int cAccessEvolutioCoefficient = 20;	//アクセスは睡眠*20を基準とする
		private const int cSleepEvolutioCoefficient = 9;
		
		/// <summary>
		/// Copies one set-badge slot. Each BP kind is stored twice: the Old value stays as the
		/// baseline for the per-result cap in AddBadgeBP and is only reset by BadgeEvolution.
		/// </summary>
		public ResultBadgeInfo( PlayerParam.SetBadgeInfo inSetBadgeInfo, int inIndex )
		{
			
			BadgeID = inSetBadgeInfo.ID;
			// 65535 marks an empty slot. The early return leaves every other property at its
			// default, with BadgeDataInfo null, which is why AddBadgeBP and AddEquipNowMap test
			// BadgeID before touching the badge data.
			if(BadgeID == 65535)return;
			int bp = inSetBadgeInfo.BPBattle;
			BPBattleOld= bp;
			BPBattle = bp;
			bp = inSetBadgeInfo.BPAccess;
			BPAccessOld = bp;
			BPAccess = bp;
			bp = inSetBadgeInfo.BPSleep;
			BPSleepOld = bp;
			BPSleep = bp;
			lvNow = inSetBadgeInfo.Level;
			IsNowGet = inSetBadgeInfo.IsNowGet;
			Index = inIndex;
			EvolutionNum = 0;
			IsEvolution = false;
			// Badge data has to be loaded before the BP bounds, because GetCalcBadgeBPMin and
			// GetCalcBadgeBPMax read its LevelUpType and MaxLevel.
			BadgeDataInfo = BadgeParam.GetBadgeData( BadgeID );
			BPMin = GetCalcBadgeBPMin();
			BPMax = GetCalcBadgeBPMax();
			BPNow = GetCalcBadgeBPNow();
			// BPNext is the BP still missing to reach the next level when the object is built,
			// e.g. BPMax 300 and BPNow 250 give 50. AddBadgeBP does not recompute it, and it
			// serves as the forced amount in the level-cap and evolution steps.
			BPNext = BPMax - BPNow;
			
			BadgeSlotType = inSetBadgeInfo.Slot;
			
		}
		
		// ----------- パラメータ -----------
		public int BadgeID{ get; set; }		//バッジＩＤ 
		public int BPBattle{ get; set; }		//バトルBP
		public int BPAccess{ get; set; }		//アクセスBP
		public int BPSleep{ get; set; }		//睡眠BP
		public int BPBattleOld { get; set; }
		public int BPAccessOld { get; set; }
		public int BPSleepOld { get; set; }
		public int lvNow{ get; set; }			//現在のレベル
		public bool IsNowGet{ get; set; }			//現在取得中か
		public int Index{ get; set; }			//セットバッジのインデックス
		public int EvolutionNum{ get; set; }	//進化先の指定
		public bool IsEvolution{ get; set; }	//進化条件を満たしているか
		public PlayerParam.eBadgeSlotType BadgeSlotType { get; set;}
		
		// ------------- 計算してセットするパラメータ -------------
		public int BPMin{ get; set; }			//	Min:下限値
		public int BPMax{ get; set; }			//	Max:上限値
		public int BPNow{ get; set; }			//	Now:現在の値
		public int BPNext{ get; set; }			//	Next:N e x t：バッジレベルの次のボーナスポイントまで	最大値-現在値
		
		public BadgeParam.BadgeData BadgeDataInfo { get; set; }	//バッジの詳細データ
		
		//------------------------------------------
		//　BP下限値を計算で求める
		//------------------------------------------
		public int GetCalcBadgeBPMin()
		{
			// Lower bound: the cumulative BP that the badge's level-up curve assigns to the
			// current level.
			return (int)ParameterUtility.CalcBadgeNextBP( (ushort)lvNow, (ushort)BadgeDataInfo.LevelUpType ); 
		}
		
		//------------------------------------------
		//　BP上限値を計算で求める
		//------------------------------------------
		public int GetCalcBadgeBPMax()
		{
			// At MaxLevel there is no next threshold, so 9999 serves as the ceiling; AddBadgeBP
			// adds nothing to a badge at this level.
			if ( lvNow == BadgeDataInfo.MaxLevel )
			{
				return 9999;
			}
			
			return (int)ParameterUtility.CalcBadgeNextBP( (ushort)(lvNow+1), (ushort)BadgeDataInfo.LevelUpType ); 
		}
		
		//------------------------------------------
		//　現在のBPを計算で求める
		//------------------------------------------
		public int GetCalcBadgeBPNow()
		{
			// Current BP is the plain sum of the three kinds, so BPMin and BPMax are compared
			// against the combined total, not against one kind.
			return BPBattle + BPAccess + BPSleep; 
		}
		
		//------------------------------------------
		//　リザルトＢＰをバッジに加算してます
		//　inTargetBP：対象BP
		//　inAddBP：加算値
		//　inAddMaxBP：バッジ１つの加算上限
		//------------------------------------------
		public eBadgeResultState AddBadgeBP( eBadgeTargeBP inTargetBP, int inAddBP, int inAddMaxBP )
		{
			// 「無し」だったら加算しない。
			if( BadgeID == 65535 ) return eBadgeResultState.None;
			
			// すでに進化条件を満たしていたらか最大レベルだったら加算しない。
			if(IsEvolution || lvNow == BadgeDataInfo.MaxLevel)
			{
				// Badges that are already due to evolve, or are at maximum level, take no BP for
				// the rest of this result.
				return eBadgeResultState.None;
			}
			
			// The chosen kind grows by inAddBP but never above its Old value plus inAddMaxBP, so
			// several calls in one result share one cap. Example: Old 50, current 50, add 80, cap
			// 60 gives 130, clipped to 110.
			switch( inTargetBP )
			{
			case eBadgeTargeBP.Battle:
				
				BPBattle += inAddBP;
				if( BPBattle > BPBattleOld + inAddMaxBP )
				{
					BPBattle = BPBattleOld + inAddMaxBP;
				}
				break;
				
			case eBadgeTargeBP.Access:
				
				BPAccess += inAddBP;
				if( BPAccess > BPAccessOld + inAddMaxBP )
				{
					BPAccess = BPAccessOld + inAddMaxBP;
				}
				break;
				
			case eBadgeTargeBP.Sleep:
				
				BPSleep += inAddBP;
				if( BPSleep > BPSleepOld + inAddMaxBP )
				{
					BPSleep = BPSleepOld + inAddMaxBP;
				}
				
				break;
			}
						
			eBadgeResultState inBadgeResultState = eBadgeResultState.None;
			// BPNow is recomputed from the three kinds after the addition; BPMin and BPMax are not
			// touched here.
			BPNow = GetCalcBadgeBPNow();
			
			// Reaching BPMax leads either to evolution or to exactly one level-up. A large
			// addition that spans several thresholds still raises the level by only one per call.
			if ( BPNow >= BPMax )
			{
				// EvolutionEnableCheck returns an index into the badge's Evolve array, or -1 when
				// no evolution rule matches.
				EvolutionNum = EvolutionEnableCheck( inTargetBP, inAddMaxBP );
				
				if ( (EvolutionNum >= 0) )
				{
					IsEvolution = true;
					// BPNow is pinned at BPMax, but the three kinds keep their values until
					// BadgeEvolution resets them; the IsEvolution flag blocks further additions.
					BPNow = BPMax;
					inBadgeResultState = eBadgeResultState.Evolution;
					
					
				}
				else
				{
					// Level rises by one and the bounds are recomputed for the new level; BPNow,
					// BPNext and the Old baselines stay as they were.
					lvNow++;
					BPMin = GetCalcBadgeBPMin();
					BPMax = GetCalcBadgeBPMax();
					
					// レベルが最大値に達したら
					if (lvNow == BadgeDataInfo.MaxLevel)
					{
						// On reaching MaxLevel, the targeted kind is overwritten with Old plus
						// BPNext, replacing the capped sum, e.g. Old 50 and BPNext 40 give 90.
						switch( inTargetBP )
						{
						case eBadgeTargeBP.Battle:
							BPBattle = BPBattleOld + BPNext;
							break;
							
						case eBadgeTargeBP.Access:
							BPAccess = BPAccessOld + BPNext;
							break;
						
						case eBadgeTargeBP.Sleep:
							BPSleep = BPSleepOld + BPNext;
							break;
						}
					}
					inBadgeResultState = eBadgeResultState.LevelUP;
				}
			}
			
			// Returns None when the total stays below BPMax, LevelUP after a level gain, or
			// Evolution when a rule matched.
			return inBadgeResultState;
			
		}
		
		//------------------------------------------
		//　進化条件が満たされたか確認する
		//　inTargetBP：どのBPが対象か
		//　inAddMaxBP：上限値
		//------------------------------------------
		private int EvolutionEnableCheck( eBadgeTargeBP inTargetBP, int inAddMaxBP )
		{
			
			// -1 is the "no evolution" result that AddBadgeBP tests with EvolutionNum >= 0.
			int evolutionCheck = -1;
			int newBPBattle = BPBattle;
			int newBPAccess = BPAccess;
			int newBPSleep = BPSleep;
			
			// The targeted kind is evaluated as if exactly BPNext had been added to its Old value.
			// The top-kind decision therefore uses the amount needed to level up, not the actual
			// capped amount.
			switch( inTargetBP )
			{
			case eBadgeTargeBP.Battle:
				newBPBattle = BPBattleOld + BPNext;
				break;
				
			case eBadgeTargeBP.Access:
				newBPAccess = BPAccessOld + BPNext;
				break;
				
			case eBadgeTargeBP.Sleep:
				newBPSleep = BPSleepOld + BPNext;
				break;
			}
			
			eBadgeTargeBP TopBP = GetTopBP( newBPBattle, newBPAccess, newBPSleep );
			
			// Only the first two Evolve entries are examined, and the loop ends at the first
			// match, so entry 0 wins when both qualify.
			for(int i=0 ; i < 2 && evolutionCheck < 0 ; i++ )
			{
				BadgeParam.EvolveInfo er = BadgeDataInfo.Evolve[ i ];
				
				//　進化レベルに達してない場合は、チェックしない
				if ( lvNow != er.Level )
				{
					// An entry is only considered when the badge's current level equals the
					// entry's Level.
					continue;
				}
				
				// Each evolve type pairs a dominant BP kind with IsNowGet: the plain types need
				// IsNowGet true and the _OLD types need it false.
				switch( er.Type )
				{
				case BadgeParam.eEvolveType.BATTLE:
					if(TopBP == eBadgeTargeBP.Battle && IsNowGet)
					{
						evolutionCheck = i;
					}
					break;
				case BadgeParam.eEvolveType.BATTLE_OLD:
					if(TopBP == eBadgeTargeBP.Battle && !IsNowGet)
					{
						evolutionCheck = i;
					}
					break;
				case BadgeParam.eEvolveType.ACCESS:
					if(TopBP == eBadgeTargeBP.Access && IsNowGet)
					{
						evolutionCheck = i;
					}
					break;
				case BadgeParam.eEvolveType.ACCESS_OLD:
					if(TopBP == eBadgeTargeBP.Access && !IsNowGet)
					{
						evolutionCheck = i;
					}
					break;
				case BadgeParam.eEvolveType.SLEEP:
					if(TopBP == eBadgeTargeBP.Sleep && IsNowGet)
					{
						evolutionCheck = i;
					}
					break;
				case BadgeParam.eEvolveType.SLEEP_OLD:
					if(TopBP == eBadgeTargeBP.Sleep && !IsNowGet)
					{
						evolutionCheck = i;
					}
					break;
				}
			}
			
			return evolutionCheck;
			
		}
		
		//--------------------------------------------------
		//	アクセス、睡眠、バトル順に評価が高い値をかえす
		//--------------------------------------------------
		private eBadgeTargeBP GetTopBP(int inBattleBP, int inAccessBP, int inSleepBP)
		{
			// Example: Battle 100, Access 6 and Sleep 10 give weighted values of 120 and 90.
			// Access wins that pair, and 120 >= 100, so Access is returned. Ties favour Access
			// over Sleep and either of them over Battle.
			int accToSlp = inAccessBP * cAccessEvolutioCoefficient;
			int SlpToBtl = inSleepBP * cSleepEvolutioCoefficient;
			
			if(accToSlp>=SlpToBtl)
			{
				if(accToSlp >= inBattleBP)
				{
					return eBadgeTargeBP.Access;
				}
			}
			else
			{
				if(SlpToBtl >= inBattleBP)
				{
					return eBadgeTargeBP.Sleep;
				}
			}
			
			// Battle is returned when the larger weighted value is below Battle BP, or when Access
			// wins the first comparison but stays below Battle.
			return eBadgeTargeBP.Battle;
		}
		
		// ------------- 進化  -------------
		public void BadgeEvolution()
		{
			//　進化しない場合抜ける
			if(!IsEvolution)
			{
				// Nothing happens unless AddBadgeBP set IsEvolution, so calling this for every
				// slot is harmless.
				return;
			}
			
			// The new ID comes from the Evolve entry chosen in AddBadgeBP, and its data must be
			// loaded before the bounds are recomputed.
			BadgeID = BadgeDataInfo.Evolve[EvolutionNum].BadgeID;
			
			BadgeDataInfo = BadgeParam.GetBadgeData( BadgeID );
			
			// 経験点
			int bp = 0;
			// The evolved badge starts over: every kind and its Old baseline become 0, level
			// becomes 1 and IsNowGet becomes true. A later AddBadgeBP in the same result therefore
			// caps from zero.
			BPBattleOld= bp;
			BPBattle = bp;
			bp = 0;
			BPAccessOld = bp;
			BPAccess = bp;
			bp = 0;
			BPSleepOld = bp;
			BPSleep = bp;
			lvNow = 1;
			IsNowGet = true;
			
			// Clearing the index and the flag makes a second BadgeEvolution call a no-op.
			EvolutionNum = 0;
			IsEvolution = false;
			BPMin = GetCalcBadgeBPMin();
			BPMax = GetCalcBadgeBPMax();
			BPNow = GetCalcBadgeBPNow();
			BPNext = BPMax - BPNow;
		}
	}
	
	/// <summary>
	/// リザルト用の一時データ
	/// </summary>
	public class ResultTemporary
	{
		
		/// <summary>
		/// Always creates six slots, matching the six entries of the player's set badge array.
		/// </summary>
		public ResultTemporary()
		{
			// ----------------- バッジのデータ ----------------- 
			SetBadgeList = new ResultBadgeInfo[6];
			
			PlayerParam.SetBadgeData sb = PlayerParam.GetPlayerParam.SetBadge;
			BadgeEnableMax = 0;
			
			for ( int i=0; i<6; i++ )
			{
				SetBadgeList[i] = new ResultBadgeInfo( sb.SetBadgeArray[i], i );
				
				// BadgeEnableMax counts the non-empty slots, e.g. four badges and two 65535 slots
				// give 4.
				if( SetBadgeList[i].BadgeID != 65535 ) BadgeEnableMax++;
			}
			
			BadgeEquipMax = ParameterUtility.GetBadgeSlotEquipNum();
			// Total BP starts at zero here; each subclass constructor runs after this one and sets
			// its own total.
			ResultTotalBP = 0;
		}
		
		// ------------ セットバッジ一覧 -------------
		public ResultBadgeInfo[] SetBadgeList { get; set; }
		
		// ------------ 装着できるバッジの数	-------------
		public int BadgeEquipMax { get; set; }
		
		// --------------- 所持バッジの数　---------------
		public int BadgeEnableMax { get; set; }
		
		// ------------ 総BP -------------
		public int ResultTotalBP { get; set; }
		
		// -------------------------------------------
		// リザルトに反映
		// -------------------------------------------
		public virtual void SaveResultTemporary()
		{
			PlayerParam pp = PlayerParam.GetPlayerParam;

			// バッジ
			for ( int i=0; i<6; i++ )
			{
				// Every slot, empty ones included, is written back, with each value cast to
				// ushort.
				pp.SetBadge.SetBadgeArray[ i ].ID = ( ushort )SetBadgeList[ i ].BadgeID;
				pp.SetBadge.SetBadgeArray[ i ].BPBattle  = ( ushort )SetBadgeList[ i ].BPBattle;
				pp.SetBadge.SetBadgeArray[ i ].BPAccess = ( ushort )SetBadgeList[ i ].BPAccess;
				pp.SetBadge.SetBadgeArray[ i ].BPSleep = ( ushort )SetBadgeList[ i ].BPSleep;
				pp.SetBadge.SetBadgeArray[ i ].Level = ( ushort )SetBadgeList[ i ].lvNow;
				pp.SetBadge.SetBadgeArray[ i ].IsNowGet = SetBadgeList[ i ].IsNowGet;
			}
			
			//デッキに反映
			int deck = pp.Neku.Deck;
			// After the set is written, its six slots are copied into the row of the deck that
			// pp.Neku.Deck selects, so the deck mirrors the set.
			for ( int i=0; i<6; i++ )
			{
				pp.DeckBadge.DeckBadgeArray[deck,i].ID = pp.SetBadge.SetBadgeArray[ i ].ID;
				pp.DeckBadge.DeckBadgeArray[deck,i].BPBattle = pp.SetBadge.SetBadgeArray[ i ].BPBattle;
				pp.DeckBadge.DeckBadgeArray[deck,i].BPAccess = pp.SetBadge.SetBadgeArray[ i ].BPAccess;
				pp.DeckBadge.DeckBadgeArray[deck,i].BPSleep = pp.SetBadge.SetBadgeArray[ i ].BPSleep;
				pp.DeckBadge.DeckBadgeArray[deck,i].Level = pp.SetBadge.SetBadgeArray[ i ].Level;
				pp.DeckBadge.DeckBadgeArray[deck,i].IsNowGet = pp.SetBadge.SetBadgeArray[ i ].IsNowGet;
			}
			
			
		}
		
		// -------------------------------------------
		//　デバッグ用
		// -------------------------------------------
		public void _DEBUG_BadgeBPAdd(ResultShare.eBadgeTargeBP inTargetBP)
		{
			
			// Uses ResultTotalBP both as the amount and as the cap. All additions finish before
			// any evolution, so an evolution does not receive BP in the same pass.
			for ( int i=0; i<6; i++ )
			{
				SetBadgeList[ i ].AddBadgeBP( inTargetBP, ResultTotalBP, ResultTotalBP );
			}
			
			for ( int i=0; i<6; i++ )
			{
				SetBadgeList[ i ].BadgeEvolution();
			}
		}
	}
	
	/// <summary>
	/// リザルト用の一時データ：バトル
	/// </summary>
	public class ResultTemporaryBattle : ResultTemporary
	{
		/// <summary>
		/// ブランド情報
		/// </summary>
		public class ResultBrandInfo
		{
			/// <summary>
			/// Point starts from the saved trend point for one map and brand; PointPlus collects
			/// what this result adds before CalcBrandPointAllMap folds it in.
			/// </summary>
			public ResultBrandInfo( int inPoint )
			{
				Point = inPoint;
				PointPlus = 0;
			}
			
			//------------
			//　リザルト計算時に計算した値
			public int Point { get; set; }
			
			/// <summary>
			/// このリザルトで加算したポイント
			/// </summary>
			public int PointPlus { get; set; }
		}
		
		/// <summary>
		/// 食事情報
		/// </summary>
		public class ResultFoodInfo
		{
			public enum eStatus
			{
				NoDigest,			/// <summary>　消化しない			</summary> 
				Digest,				/// <summary>　消化した 			</summary> 
			}
			
			/// <summary>
			/// Starts as not digested. ID keeps 9999 unchanged, and for 9999 no item lookup is
			/// made, so Param and Add stay at their defaults.
			/// </summary>
			public ResultFoodInfo( int inFoodID )
			{
				Status = eStatus.NoDigest;
				ExtraFlag = false;
				
				if(inFoodID == RANDOMBADGE)
				{
					ID = RANDOMBADGE;
					return;
				}
				
				
				// ID holds the index within the item's type, as returned by GetTypeItemIndex, not
				// the raw item ID.
				int foodIndex = Item.ItemParam.GetTypeItemIndex( inFoodID );
				ID = foodIndex;
				
				// Items of type Food read FoodData. Every other type reads ExtraFoodData and sets
				// ExtraFlag, which makes FoodDigestProcess apply its fixed boosts instead of Param
				// and Add.
				if(Item.ItemParam.GetItemType( inFoodID ) == Item.eItemType.Food)
				{
					Item.ItemParam.FoodData fd = Item.ItemParam.GetFoodData(foodIndex);
					
					Param = fd.TargetParamID;
					Add = fd.AddValue;
				}
				else
				{
					ExtraFlag = true;
					Item.ItemParam.ExtraFoodData ed = Item.ItemParam.GetExtraFoodData( foodIndex );
					
					Param = ed.TargetParamID;
					Add = ed.AddValue;
				}
			}
			
			/// <summary> 消化の成功,失敗 </summary>
			public eStatus Status{ get; set; }
			
			/// <summary> 食事ID. </summary>
			public int ID{ get; set; }
			
			/// <summary> 増加対象. </summary>
			public Item.eAddParamID Param{ get; set; }
			
			/// <summary> 増加値. </summary>
			public int Add{ get; set; }
			
			/// <summary> 特殊フォードフラグ </summary>
			public bool ExtraFlag{ get; set; }
		}
		
		/// <summary>
		/// 取得したバッジ情報
		/// </summary>
		public class ResultGetBadgeInfo
		{
			/// <summary>
			/// Defaults match an unused entry: ID 65535, not master, count 0.
			/// </summary>
			public ResultGetBadgeInfo()
			{
				BadgeID = 65535;
				IsMaster = false;
				GetNum = 0;
			}

			public int BadgeID{ get; set; }
			public bool IsMaster{ get; set; }
			public int GetNum{ get; set; }
		}
		
		//-------------------------------------
		
		public ResultTemporaryBattle()
		{
			// Runs after the base constructor, so SetBadgeList is already filled. It also writes
			// player data through CalcFoodData, ahead of any save.
			PlayerParam pp = PlayerParam.GetPlayerParam;
			BattleParam bt = BattleParam.GetBattleParam;

			PartnerType = PlayerParam.ePartnerType.None;
			// Only Shiki, Joshua and Beat are copied; any other partner value leaves PartnerType
			// at None.
			switch( pp.Neku.Partner )
			{
			case PlayerParam.ePartnerType.Shiki:
				PartnerType = PlayerParam.ePartnerType.Shiki;
				break;
			case PlayerParam.ePartnerType.Joshua:
				PartnerType = PlayerParam.ePartnerType.Joshua;
				break;
			case PlayerParam.ePartnerType.Beat:
				PartnerType = PlayerParam.ePartnerType.Beat;
				break;
			}

			// -------------------------下準備  -------------------------

			// ボーナス数
			GetBonusList = new int[cGetBounsMax];
			GetBonusTagNum = 0;

			// Each set bit in the low 15 bits of Bonus records its bit index, e.g. Bonus 0b101
			// gives GetBonusList [0, 2] with GetBonusTagNum 2. Bits 15 and up are ignored.
			for( int i=0; i<cGetBounsMax; i++ )
			{
				if( ( bt.Bonus & ( 0x01 << i ) ) > 0 )
				{
					GetBonusList[ GetBonusTagNum ] = i;
					GetBonusTagNum++;
				}
			}

			// ----------------------------------------------------------

			// BP
			BattleGetBP = bt.BP;

			// ラウンド
			Round = bt.Chain;

			// 時間評価
			TimeRank = CalcEvaluateTime( bt );

			// ダメージ評価
			DamageRank = CalcEvaluateDamage( bt );

			// クリア時間
			TotalTime = bt.TimeTotal;

			// 最大連携
			ComboMax = bt.MaxCombo;

			//さまざまな係数
			RoundCoefficient = CalcRoundCoefficient();
			// The rank-based multipliers read TimeRank, DamageRank, Round and GetBonusTagNum set
			// above, and the total BP and total rank that follow read these multipliers, so this
			// order must be kept.
			TimeCoefficient = CalcTimeCoefficient( bt );
			DamageCoefficient = CalcDamageCoefficient( bt );
			BonusCoefficient = CalcBonusCoefficient();

			// 総BP
			ResultTotalBP = CalcTotalResultBP();

			// 総合評価
			ResultTotalRank = CalcTotalResultRank();

			
			
			// ----------------- ブランドランキング用情報 ----------------- 
			
			// ------ プレイしたドメイン -------
			Field = pp.MenuMap;
			
			// ブランドの本命,対抗,穴を変化させる場合
			TrandBase = pp.TrendBase;
			
			// ------ ブランドポイント --------
			BrandInfoList = new ResultBrandInfo[21,13];
			
			// A 21 map by 13 brand copy of the saved trend points. CalcBrandPoint changes this
			// copy and only writes it back during SaveResultTemporary.
			for ( int i=0; i<21; i++ )
			{
				for ( int j=0; j<13; j++ )
				{
					BrandInfoList[ i, j ] = new ResultBrandInfo(
						pp.Trend.TrendInfoArray[ i ].Point[ j ]
					);
				}
			}
			
			// --------------- 食事 ---------------
			CalcFoodData();
			
			
			// ----------------- 取得バッジ ----------------- 
			CalcGetBadgeData( bt );
		}
		
		/// <summary> ラウンド数 </summary>
		public int Round{ get; set; }
		
		/// <summary> 時間でもらえるボーナスBP </summary>
		public int BattleGetBP{ get; set; }
		
		/// <summary> 時間評価. </summary>
		public eResultRank TimeRank{ get; set; }
		
		/// <summary> ダメージ評価. </summary>
		public eResultRank DamageRank{ get; set; }
		
		/// <summary> クリア時間. </summary>
		public float TotalTime{ get; set; }
		
		/// <summary> 最大連携数. </summary>
		public float ComboMax{ get; set; }
		
		/// <summary> ラウンド係数 </summary>
		public float RoundCoefficient{ get; set; }
		
		/// <summary> 時間係数 </summary>
		public float TimeCoefficient{ get; set; }
		
		/// <summary> ダメージ係数. </summary>
		public float DamageCoefficient{ get; set; }
		
		/// <summary> バッジ係数. </summary>
		public float BonusCoefficient{ get; set; }
		
		/// <summary> 総合評価 </summary>
		public eResultRank ResultTotalRank{ get; set; }
		
		/// <summary> 取得した獲得ボーナスの数 </summary>
		public int GetBonusTagNum{ get; set; }
		
		/// <summary> 今回の食事数 </summary>
		public int GetFoodTagNum{ get; set; }
		
		/// <summary> 取得できたバッジの数. </summary>
		public int GetBadgeTagNum{ get; set; }
		
		/// <summary> 今回の獲得ブランド ーマップが対象   </summary>
		public PlayerParam.eFieldType Field{ get; set; }
		
		/// <summary> 変動に使う トレンドベース		</summary>
		public PlayerParam.eBrandType TrandBase{ get; set; }
		
		/// <summary> ブランドデータ. </summary>
		public ResultBrandInfo[,] BrandInfoList{ get; set; }
		
		/// <summary> エサ  </summary>
		public ResultFoodInfo[] FoodInfoList{ get; set; }

		/// <summary> 今回得られるバッジ</summary>
		public ResultGetBadgeInfo[] GetBadgeInfoList{ get; set; }
		
		/// <summary> 取得した獲得ボーナス </summary>
		public int[] GetBonusList{ get; set; }
		
		/// <summary> リザルト時にパートナー情報をセーブデータに書き戻すのにつかう </summary>
		public PlayerParam.ePartnerType PartnerType{ get; set; }
		
		
        // -------------------------------------------
        // リザルトに反映
        // -------------------------------------------
        public override void SaveResultTemporary()
		{
			// The base call runs first so the set badges are written before their battle counts
			// and the deck copy below.
			base.SaveResultTemporary();
			
			PlayerParam pp = PlayerParam.GetPlayerParam;
			
            // 出撃回数の加算      
			for(int i = 0 ; i < 6 ; i++)
			{
				// Each of the six slots gets one more battle, stopping at uint.MaxValue.
				if(pp.SetBadge.SetBadgeArray[ i ].BattleCount < uint.MaxValue )
				{
					pp.SetBadge.SetBadgeArray[ i ].BattleCount++;
				}
			}

			//デッキに反映
			int deck = pp.Neku.Deck;
			for ( int i=0; i<6; i++ )
			{
				// Battle counts are copied into the current deck row just as the base method
				// copies the other badge fields.
				pp.DeckBadge.DeckBadgeArray[deck,i].BattleCount = pp.SetBadge.SetBadgeArray[ i ].BattleCount;
			}
			
			// エスパーポイント
			ParameterUtility.EsperPointPlus( Round );
			
			
			// --------- ブランド ---------
			if ( ParameterUtility.GetItemNum( 710 ) > 0 )
			{
				// Brand points are only computed and written when at least one item 710 is owned;
				// otherwise the trend data stays unchanged.
				CalcBrandPoint();
			}

			// ------------------ バッジ -------------------
            for(int i = 0; i < GetBadgeTagNum ; i++)
			{
				ResultGetBadgeInfo gi = GetBadgeInfoList[ i ];
				
				// ItemGet is called once per unit of GetNum, and IsMaster picks the master or the
				// stock badge flag.
				for( int j=0; j<gi.GetNum; j++ )
				{
					if( gi.IsMaster )
					{
						ParameterUtility.ItemGet( gi.BadgeID, ParameterUtility.eItemGetFlag.MasterBadge, true );
					}
					else
					{
						ParameterUtility.ItemGet( gi.BadgeID, ParameterUtility.eItemGetFlag.StockBadge, true );
					}
				}
			}

            // Sync loss, food effects and the antenna count come after the badge rewards. The
            // stomach counters were already changed in the constructor; the stat gains happen only
            // here.
            SynchroDecrease();
			FoodDigestProcess();

            AntennaBadgeProcess();
        }



		/// <summary>
		/// リザルトデータの時間評価
		/// </summary>
		private eResultRank CalcEvaluateTime( BattleParam inBattleParam )
		{
			eResultRank rank = eResultRank.Rank_E;

			// Enemy time is divided by 60 before the ratio is taken, e.g. TimeEnemy 3600 gives 60,
			// and TimeTotal 70 gives 1.17, rank A.
			float EnemyTime = inBattleParam.TimeEnemy / 60.0f;
			
			// 0で割らないように応急処置
			if( EnemyTime == 0 ) EnemyTime = float.MinValue;
			
			// When enemy time is zero, the divisor is float.MinValue, so any non-negative
			// TimeTotal gives a quotient of zero or below and therefore rank S.
			float CorTimeQuotient = inBattleParam.TimeTotal / EnemyTime;
			
			// Thresholds: below 1.0 is S, below 1.25 A, below 1.5 B, below 1.75 C, below 2.0 D;
			// anything else keeps E.
			if( CorTimeQuotient < 1.0f ) rank = eResultRank.Rank_S;	else
			if( CorTimeQuotient < 1.25f ) rank = eResultRank.Rank_A;else
			if( CorTimeQuotient < 1.5f ) rank = eResultRank.Rank_B;else
			if( CorTimeQuotient < 1.75f ) rank = eResultRank.Rank_C;else
			if( CorTimeQuotient < 2.0f ) rank = eResultRank.Rank_D;
			
			return rank;
		}

		/// <summary>
		/// リザルトデータのダメージ評価
		/// </summary>
		private eResultRank CalcEvaluateDamage( BattleParam inBattleParam )
		{
			eResultRank rank = eResultRank.Rank_E;

			float EnemyDamage = inBattleParam.DamageEnemy;
			
			// 0で割らないように応急処置
			if( EnemyDamage == 0 ) EnemyDamage = float.MinValue;
			
			// Same thresholds as the time rank, using DamageTaken divided by DamageEnemy with no
			// scaling; zero enemy damage again gives a quotient of zero or below, so rank S.
			float CorDamageQuotient = inBattleParam.DamageTaken / EnemyDamage;
			
			if( CorDamageQuotient < 1.0f ) rank = eResultRank.Rank_S;	else
			if( CorDamageQuotient < 1.25f ) rank = eResultRank.Rank_A;	else
			if( CorDamageQuotient < 1.5f ) rank = eResultRank.Rank_B;	else
			if( CorDamageQuotient < 1.75f ) rank = eResultRank.Rank_C;	else
			if( CorDamageQuotient < 2.0f ) rank = eResultRank.Rank_D;	
			
			return rank;
		}


		/// <summary>
		/// リザルト係数の計算：ラウンド
		/// </summary>
		private float CalcRoundCoefficient()
		{
			// Round 0 or negative gives 10; otherwise each round past the first adds 1, e.g. Round
			// 3 gives 12.
			if(Round < 1)
			{
				return 10.0f;
			}
			
			return 10 + ( Round - 1 ) * 1;
		}

		/// <summary>
		/// リザルト係数の計算：時間
		/// </summary>
		private float CalcTimeCoefficient( BattleParam inBattleParam )
		{
			// Difficulties at or below Easy in enum order get a flat 10. Otherwise S 15, A 13, B
			// 12, C 11, D 10, and E keeps the default 8.
			if( inBattleParam.Difficulty <= PlayerParam.eDifficultyType.Easy )
			{
				return 10.0f;
			}
			
			float coefficient = 8;
			switch( TimeRank )
			{
			case eResultRank.Rank_S:
				coefficient = 15;
				break;
				
			case eResultRank.Rank_A:
				coefficient = 13;
				break;
				
			case eResultRank.Rank_B:
				coefficient = 12;
				break;
				
			case eResultRank.Rank_C:
				coefficient = 11;
				break;
				
			case eResultRank.Rank_D:
				coefficient = 10;
				break;
			}
			
			return coefficient;
		}

		/// <summary>
		/// リザルト係数の計算：ダメージ
		/// </summary>
		private float CalcDamageCoefficient( BattleParam inBattleParam )
		{
			// Same table as the time multiplier, keyed on DamageRank instead of TimeRank.
			if( inBattleParam.Difficulty <= PlayerParam.eDifficultyType.Easy )
			{
				return 10.0f;
			}
			
			float coefficient = 8;
			switch( DamageRank )
			{
			case eResultRank.Rank_S:
				coefficient = 15;
				break;
				
			case eResultRank.Rank_A:
				coefficient = 13;
				break;
				
			case eResultRank.Rank_B:
				coefficient = 12;
				break;
				
			case eResultRank.Rank_C:
				coefficient = 11;
				break;
				
			case eResultRank.Rank_D:
				coefficient = 10;
				break;
			}
			
			return coefficient;
		}

		/// <summary>
		/// リザルト係数の計算：ボーナス
		/// </summary>
		private float CalcBonusCoefficient()
		{
			// Each bonus earned adds 1 to a base of 10, e.g. two bonuses give 12.
			return 10 + GetBonusTagNum;
		}

		/// <summary>
		/// バトルの結果で取得できる BP の合計値
		/// </summary>
		private int CalcTotalResultBP()
		{
			// Four multipliers of 10 multiply to 10000, leaving BP unchanged. Example: BP 100,
			// Round 3 (12), time S (15), damage A (13), two bonuses (12) give 100*28080/10000 =
			// 280.8, truncated to 280.
			return (int)( BattleGetBP * RoundCoefficient * TimeCoefficient * DamageCoefficient * BonusCoefficient / 10000.0f );
		}

		/// <summary>
		/// リザルトの総合評価
		/// </summary>
		private eResultRank CalcTotalResultRank()
		{
            //評価の順序が逆なので、S,A,B,C,D,E を 5,4,3,2,1,0 に変換する
            int timeScore = 5 - (int)TimeRank;
            // Ranks S..E are enum values 0..5 and become scores 5..0. Integer averaging truncates,
            // so mixed ranks lean worse, e.g. S and E give (5+0)/2 = 2, which is rank C, and S and
            // A give 4, rank A.
            int damageScore = 5 - (int)DamageRank;
            int averageScore = (timeScore + damageScore) / 2;

            //変換した評価を戻して返します
            return (eResultRank)(5 - averageScore);
		}
		
		//-----------------------------------
		// 食事計算
		//-----------------------------------
		private void CalcFoodData()
		{
			PlayerParam pp = PlayerParam.GetPlayerParam;
			PlayerParam.NekuData nk = pp.Neku;
			PlayerParam.PartnerInfo pa = pp.GetPartnerInfo( nk.Partner );

			// Slot 0 holds Neku's food and slot 1 the partner's. With no partner, slot 1 gets the
			// 9999 placeholder, which never becomes digested.
			FoodInfoList = new ResultFoodInfo[2];
			
			FoodInfoList[ 0 ] = new ResultFoodInfo( pp.Neku.Equip.Food );
			
			if( pa != null )
			{
				FoodInfoList[ 1 ] = new ResultFoodInfo( pp.GetPartnerInfo( nk.Partner ).Equip.Food );
			}
			else
			{
				FoodInfoList[ 1 ] = new ResultFoodInfo( RANDOMBADGE );
			}
			
			// ------------------------------- 食事ポイントの修正 -------------------------
			uint etime = ParameterUtility.EnterTimeCalc ();
			
			// When EnterTimeCalc differs from the stored equipEnterTime, StomackMax goes back to
			// 24 for Neku and all three partner entries; the stored time is updated whether or not
			// they differ.
			if (etime != pp.equipEnterTime)
			{
				// 最大満腹度のリセット
				nk.Equip.StomackMax = 24;
				
				for(int i = 0 ; i < 3 ; i++)
				{
					pp.Partner.PartnerArray[i].Equip.StomackMax = 24;
				}
			}
			pp.equipEnterTime = etime;
			
			
			// ------------------------------- 消化 ------------------------------
			GetFoodTagNum = 0;

			// Digestion must run after FoodInfoList is built, because it writes the Digest status
			// into those entries; GetFoodTagNum counts how many digested.
			if( IsCalcFoodDigest( nk.Equip ) )
			{
				FoodInfoList[ 0 ].Status = ResultFoodInfo.eStatus.Digest;
				GetFoodTagNum++;
			}

			if( pa != null )
			{
				if( IsCalcFoodDigest( pa.Equip ) )
				{
					FoodInfoList[ 1 ].Status = ResultFoodInfo.eStatus.Digest;
					GetFoodTagNum++;
				}
			}
			
			// 満腹度削減阻止アイテムチェック
			if( ParameterUtility.GetItemNum( 741 ) > 0 )
			{
				// Holding item 741 sets StomackMax back to 24 after the round-based reductions
				// above.
				nk.Equip.StomackMax = 24;
				if ( pa != null )
				{
					pa.Equip.StomackMax = 24;
				}
			}
		}
		
		//-----------------------------------
		// 食事の消化計算
		//-----------------------------------
		private bool IsCalcFoodDigest( PlayerParam.EquipData inEquipData )
		{
			bool isDigest = false;

			// 消化するものが残っていなければ
			if( inEquipData.Stomack <= 0 )
			{
				// An empty stomach reports no digestion and changes nothing, including the
				// StomackMax floor below.
				return false;
			}

			// Stomach and its maximum both drop by Round, or by what is left when less remains.
			// Example: Stomack 5, max 20, Round 3 give 2 and 17; Stomack 2, max 20, Round 3 give 0
			// and 18.
			if( inEquipData.Stomack >= Round )
			{
                //ラウンド数分減らす
				inEquipData.Stomack -= (ushort)Round;
				inEquipData.StomackMax -= (ushort)Round;
			}
			else
			{
                //残り分だけ減らす
				inEquipData.StomackMax -= inEquipData.Stomack;
				inEquipData.Stomack = 0;
			}
			
			// 消化したかチェック
			if( inEquipData.Stomack == 0 )
			{
				// A stomach that reaches zero counts as digested, and the food slot is emptied
				// with 9999.
				inEquipData.Food = RANDOMBADGE;
				isDigest = true;
			}
			
			// StomackMax is kept at 6 or more.
			if(( inEquipData.StomackMax ) < 6)
			{
				inEquipData.StomackMax = 6;
			}
			return isDigest;
		}

		/// <summary>
		/// バッジの計算
		/// </summary>
		private void CalcGetBadgeData( BattleParam inBattleParam )
		{
			GetBadgeInfoList = new ResultGetBadgeInfo[ cGetBadgeMax ];
			GetBadgeTagNum = 0;
			
			for( int i=0; i<cGetBadgeMax; i++ )
			{
				// A prize ID of 65535 ends the list, so GetBadgeTagNum counts the prizes before
				// it.
				if( inBattleParam.Prize[ i ].ID == 65535 )
				{
					break;
				}
				
				ResultGetBadgeInfo inf = new ResultGetBadgeInfo();
				inf.BadgeID = inBattleParam.Prize[ i ].ID;
				
				// マスターランクのバッジを取ったか
				if( inf.BadgeID >= cGetBadgeMasterTypeAddIndex )
				{
					// Master-rank prizes have cGetBadgeMasterTypeAddIndex added, and it is removed
					// here.
					inf.BadgeID -= cGetBadgeMasterTypeAddIndex;
					inf.IsMaster = true;
				}
				
				inf.GetNum = inBattleParam.Prize[ i ].Num;
				
				
				// ストック枠が無いと付けられないバッジか
				if( BadgeParam.GetBadgeData( inf.BadgeID ).MaxLevel == 1 )
				{
					// Badges whose MaxLevel is 1 are also treated as master, so they take no stock
					// space below.
					inf.IsMaster = true;
				}
				
				GetBadgeInfoList[ GetBadgeTagNum ] = inf;
				GetBadgeTagNum++;
			}
			
			// マスターランクバッジに振りなおし
			
			// ストック枠の空き数
			int spaceNum = ParameterUtility.GetStockBadgeSpaceNum();
			
			// マスターランクのものに変更できなかった数
			int missNum = 0;
			
			// ストック枠の空きを超えた分は、245 のバッジにする
			for(int i=0 ; i < GetBadgeTagNum ; i++)
			{
				// Only non-master entries use stock space. Example: 3 free slots with A×2, B×4,
				// C×1: A leaves 1 slot; B is cut to 1 with 3 missed; C finds 0 space and becomes
				// 245×1; then 245×3 is appended.
				if( GetBadgeInfoList[ i ].IsMaster ) continue;
				
				if( spaceNum > 0 )
				{
					// An entry that exactly fills the space brings spaceNum to 0, so every later
					// non-master entry goes to the else branch.
					if( spaceNum >= GetBadgeInfoList[ i ].GetNum )
					{
						spaceNum -= GetBadgeInfoList[ i ].GetNum;
					}
					else
					{
						missNum = GetBadgeInfoList[ i ].GetNum - spaceNum;
						GetBadgeInfoList[ i ].GetNum = spaceNum;
						spaceNum = 0;
					}
				}
				else
				{
					// With no stock space left, the entry keeps its count but becomes badge 245,
					// taken as master.
					GetBadgeInfoList[ i ].BadgeID = 245;
					GetBadgeInfoList[ i ].IsMaster = true;
				}
			}
			
			// The missed units become an extra 245 entry, only while fewer than 31 entries are in
			// use.
			if( missNum > 0 && GetBadgeTagNum < cGetBadgeMax-1 )
			{
				ResultGetBadgeInfo inf = new ResultGetBadgeInfo();
				inf.BadgeID = 245;
				inf.GetNum = missNum;
				inf.IsMaster = true;
				
				GetBadgeInfoList[ GetBadgeTagNum ] = inf;
				GetBadgeTagNum++;
			}
		}
		
		//-----------------------------------
		// リザルト計算：食事の消化
		//-----------------------------------
		private void FoodDigestProcess()
		{
			PlayerParam pp = PlayerParam.GetPlayerParam;
			PlayerParam.NekuData nk = pp.Neku;
			PlayerParam.PartnerInfo pa = pp.GetPartnerInfo( nk.Partner );
			
			// ------------- 食事処理 -------------
			if( FoodInfoList[ 0 ].Status == ResultFoodInfo.eStatus.Digest )
			{
				// Extra food ignores Param and Add: attack and defence +10 with a cap of 100, max
				// HP +100 with a cap of 4849, brave +10 with a cap of 999.
				if( FoodInfoList[ 0 ].ExtraFlag )
				{
					nk.AtkBase += 10;
					if( nk.AtkBase > 100 )
					{
						nk.AtkBase = 100;
					}
					
					nk.DefBase += 10;
					if( nk.DefBase > 100 )
					{
						nk.DefBase = 100;
					}
					
					nk.HPMax += 100;
					if( nk.HPMax > 4849 )
					{
						nk.HPMax = 4849;
					}
					
					nk.Brave += 10;
					if( nk.Brave > 999 )
					{
						nk.Brave = 999;
					}
				}
				else
				{
					// Normal food raises the single stat named by Param by Add, cast to ushort,
					// with the same caps as extra food.
					switch( FoodInfoList[ 0 ].Param )
					{
					case Item.eAddParamID.Attack:
						nk.AtkBase += (ushort)FoodInfoList[ 0 ].Add;
						if( nk.AtkBase > 100 )
						{
							nk.AtkBase = 100;
						}
						break;
						
					case Item.eAddParamID.Defence:
						nk.DefBase += (ushort)FoodInfoList[ 0 ].Add;
						if( nk.DefBase > 100 )
						{
							nk.DefBase = 100;
						}
						break;
						
					case Item.eAddParamID.HP:
						nk.HPMax += (ushort)FoodInfoList[ 0 ].Add;
						if( nk.HPMax > 4849 )
						{
							nk.HPMax = 4849;
						}
						break;
						
					case Item.eAddParamID.Brave:
						nk.Brave += (ushort)FoodInfoList[ 0 ].Add;
						if( nk.Brave > 999 )
						{
							nk.Brave = 999;
						}
						break;
						
					case Item.eAddParamID.Luck:
						// Only the part of Luck above LevelMax - LevelNow is capped at 900.
						// Example: LevelMax 100, LevelNow 60, Luck 540 give 40 and 500; adding 20
						// gives 520, and Luck becomes 560.
						int baseval = nk.LevelMax - nk.LevelNow;
						int val = nk.Luck - baseval;
						val += FoodInfoList[ 0 ].Add;
				
						if( val > 900 )
						{
							val = 900;
						}
						nk.Luck = (ushort)( val + baseval );
						break;
						
					case Item.eAddParamID.Sync:
						if( pa != null )
						{
							// Sync rises by ten times Add, capped at 1000, and is skipped when
							// there is no partner.
							pa.Sync += (ushort)( FoodInfoList[ 0 ].Add * 10 );
							if( pa.Sync > 1000 )
							{
								pa.Sync = 1000;
							}
						}
						break;
					}
				}
			}

			if( FoodInfoList[ 1 ].Status == ResultFoodInfo.eStatus.Digest )
			{
				// Slot 1 can only be digested when a partner exists, so pa is set here. Attack,
				// defence, brave and sync go to the partner, while max HP and luck go to Neku's
				// values.
				if( FoodInfoList[ 1 ].ExtraFlag )
				{
					pa.AtkBase += 10;
					if( pa.AtkBase > 100 )
					{
						pa.AtkBase = 100;
					}
					
					pa.DefBase += 10;
					if( pa.DefBase > 100 )
					{
						pa.DefBase = 100;
					}
					
					nk.HPMax += 100;
					if( nk.HPMax > 4849 )
					{
						nk.HPMax = 4849;
					}
					
					pa.Brave += 10;
					if( pa.Brave > 999 )
					{
						pa.Brave = 999;
					}
				}
				else
				{
					switch( FoodInfoList[ 1 ].Param )
					{
					case Item.eAddParamID.Attack:
						pa.AtkBase += (ushort)FoodInfoList[ 1 ].Add;
						if( pa.AtkBase > 100 )
						{
							pa.AtkBase = 100;
						}
						break;
						
					case Item.eAddParamID.Defence:
						pa.DefBase += (ushort)FoodInfoList[ 1 ].Add;
						if( pa.DefBase > 100 )
						{
							pa.DefBase = 100;
						}
						break;
						
					case Item.eAddParamID.HP:
						nk.HPMax += (ushort)FoodInfoList[ 1 ].Add;
						if( nk.HPMax > 4849 )
						{
							nk.HPMax = 4849;
						}
						break;
						
					case Item.eAddParamID.Brave:
						pa.Brave += (ushort)FoodInfoList[ 1 ].Add;
						if( pa.Brave > 999 )
						{
							pa.Brave = 999;
						}
						break;
						
					case Item.eAddParamID.Luck:
						// Partner luck food raises Neku's Luck, using Neku's levels for the
						// uncapped part.
						int baseval = nk.LevelMax - nk.LevelNow;
						int val = nk.Luck - baseval;
						val += FoodInfoList[ 1 ].Add;
				
						if( val > 900 )
						{
							val = 900;
						}
						nk.Luck = (ushort)( val + baseval );
						break;
						
					case Item.eAddParamID.Sync:
						pa.Sync += (ushort)( FoodInfoList[ 1 ].Add * 10 );
						if( pa.Sync > 1000 )
						{
							pa.Sync = 1000;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// シンクロ率ダウン処理
		/// </summary>
		private void SynchroDecrease()
		{
            PlayerParam pp = PlayerParam.GetPlayerParam;

            PlayerParam.PartnerInfo pa = pp.GetPartnerInfo(pp.Neku.Partner);
            // Without a partner there is no sync to lower.
            if (pa == null) return;

            BattleParam bp = BattleParam.GetBattleParam;

            int downValue = 0;

            // Loss is DamageTaken times 1, 2, 5 or 10 by difficulty; any other difficulty gives 0.
            // Example: Normal with 100 damage gives 200.
            switch (bp.Difficulty)
            {
                case PlayerParam.eDifficultyType.Easy: downValue = bp.DamageTaken * 1; break;
                case PlayerParam.eDifficultyType.Normal: downValue = bp.DamageTaken * 2; break;
                case PlayerParam.eDifficultyType.Hard: downValue = bp.DamageTaken * 5; break;
                case PlayerParam.eDifficultyType.Ultimate: downValue = bp.DamageTaken * 10; break;
            }
            
            // Sync stops at 0 instead of wrapping, e.g. 150 minus 200 gives 0 and 500 minus 200
            // gives 300.
            if( pa.Sync > downValue )
            {
                pa.Sync -= ( ushort )downValue;
            }
            else
            {
                pa.Sync = 0;
            }
		}

        /// <summary>
        /// アンテナバッジの存在確認
        /// </summary>
        private void AntennaBadgeProcess()
        {
            PlayerParam pp = PlayerParam.GetPlayerParam;
            BattleParam bp = BattleParam.GetBattleParam;
            FieldParam fp = FieldParam.GetFieldParam;

            // アンテナステージじゃないならチェック終了
            if (fp.antennaMap != bp.Field) return;

            // Runs only when the battle field equals the antenna map. Round is added at most once,
            // even if badge 227 sits in several slots.
            for (int i = 0; i < 6; i++)
            {
                // アンテナバッジが装備されてたら参加回数加算
                if (SetBadgeList[i].BadgeID == 227)
                {
                    pp.AntennaBattleNum += (ushort)Round;
                    if (pp.AntennaBattleNum > 65535)
                    {
                        pp.AntennaBattleNum = 65535;
                    }
                    break;
                }
            }

            return;
        }

		/// <summary>
		/// ブランド
		/// </summary>
		private void CalcBrandPoint()
		{
			// Equipment points are only added for a valid map index below 21, and they must land
			// in PointPlus before CalcBrandPointAllMap halves and applies it.
			if( (int)Field < 21 )
			{
				// ① 装備品によるブランドポイント加算
				AddEquipNowMap( (int)Field );
			}
			
			// ② 全マップ共通値
			for( int i=0; i<21; i++ )
			{
				// Every one of the 21 maps gets home, random and normalisation updates, not just
				// the map that was played.
				CalcBrandPointAllMap( i );
			}
			
			PlayerParam pp = PlayerParam.GetPlayerParam;

			// ------------- 格納しながらランキング作成 -------------
			for( int i=0; i<21; i++ )
			{
				PlayerParam.TrendInfo f_info = pp.Trend.TrendInfoArray[ i ];

				for( int j=0; j<13; j++ )
				{
					// Points are stored as ushort, and RankingSort runs per map after all 13
					// brands are written.
					f_info.Point[ j ] = (ushort)BrandInfoList[ i, j ].Point;
				}
				
				f_info.RankingSort();
			}
		}
		
		
        /// <summary>
		/// 装備品によるブランドポイント計算
		/// </summary>
		private void AddEquipNowMap( int inMapIndex )
		{
			// 装備バッジ
			for(int i=0 ; i < 6 ; i++)
			{
				// Empty slots are skipped because BadgeDataInfo is null for them.
				if( SetBadgeList[ i ].BadgeID == 65535 ) continue;
				
				// Brand values of 13 or more are not counted, since only 13 brand columns exist.
				if( (int)SetBadgeList[ i ].BadgeDataInfo.Brand < 13 )
				{
					BrandInfoList[ inMapIndex, (int)SetBadgeList[ i ].BadgeDataInfo.Brand ].PointPlus += cEquipBadgeBrandAdd;
				}
			}
		
		    // ---------- ネク装備 ---------- 
			
			PlayerParam pp = PlayerParam.GetPlayerParam;
			
			for( int i=0; i<4; i++ )
			{
				int itemID = pp.Neku.Equip.Item[ i ];

				// 9999 marks an empty equipment slot; the four item slots are converted to a type
				// index before the brand lookup.
				if( itemID == RANDOMBADGE ) continue;//	RANDOMBADGEは9999

				int itemindex = Item.ItemParam.GetTypeItemIndex( itemID );
				PlayerParam.eBrandType bt = Item.ItemParam.GetEquipData( itemindex ).Brand;
				
				if( (int)bt < 13 )
				{
					BrandInfoList[ inMapIndex, (int)bt ].PointPlus += cEquipItemBrandAdd;
				}
			}
			

            // ---------- パートナー装備 ----------

			PlayerParam.PartnerInfo pa = pp.GetPartnerInfo( pp.Neku.Partner );

			// Partner equipment counts the same way, with 100 per item on the played map.
			if( pa != null )
			{
				for( int i=0; i<4; i++ )
				{
					int itemID = pa.Equip.Item[ i ];

					if( itemID == RANDOMBADGE ) continue;

					int itemindex = Item.ItemParam.GetTypeItemIndex( itemID );
					PlayerParam.eBrandType bt = Item.ItemParam.GetEquipData( itemindex ).Brand;
					if( (int)bt < 13 )
					{
						BrandInfoList[ inMapIndex, (int)bt ].PointPlus += cEquipItemBrandAdd;
					}
				}
			}
		}
		

        /// <summary>
		/// 全マップ共通ブランドポイント計算
		/// </summary>
		void CalcBrandPointAllMap( int inIndex )
		{
			// Home brand for each of the 21 maps, indexed by map; None means that map has no home
			// bonus.
			PlayerParam.eBrandType[] home = new PlayerParam.eBrandType[]
			{
				PlayerParam.eBrandType.None,
				PlayerParam.eBrandType.Cow,
				PlayerParam.eBrandType.None,
				PlayerParam.eBrandType.None,
				PlayerParam.eBrandType.Tiger,
				PlayerParam.eBrandType.Rat,
				PlayerParam.eBrandType.None,
				PlayerParam.eBrandType.None,
				PlayerParam.eBrandType.Sheep,
				PlayerParam.eBrandType.Wildboar,
				PlayerParam.eBrandType.Horse,
				PlayerParam.eBrandType.Dog,
				PlayerParam.eBrandType.Snake,
				PlayerParam.eBrandType.None,
				PlayerParam.eBrandType.None,
				PlayerParam.eBrandType.Ape,
				PlayerParam.eBrandType.None,
				PlayerParam.eBrandType.None,
				PlayerParam.eBrandType.None,
				PlayerParam.eBrandType.Rabbit,
				PlayerParam.eBrandType.Dragon,
			};

			// そのマップのブランドを加算してます
			PlayerParam.eBrandType bt = home[ inIndex ];
			if( bt != PlayerParam.eBrandType.None )
			{
				BrandInfoList[ inIndex, (int)bt ].PointPlus += cAllMapHomeBrandAdd;
			}
			// 全部のブランドに加算値をプラスします
			for( int i=0; i<13; i++)
			{
				// Random.Range with int arguments excludes its upper bound, so each brand gets
				// 0..1000. The sum is halved and truncated, e.g. home 300 plus 500 gives 400,
				// which is then added to Point.
				BrandInfoList[ inIndex, i ].PointPlus += Random.Range( 0, 1001 );	//0～1000
				BrandInfoList[ inIndex, i ].PointPlus = (int)( BrandInfoList[ inIndex, i ].PointPlus * cAllMapAddCoefficient );
				BrandInfoList[ inIndex, i ].Point += BrandInfoList[ inIndex, i ].PointPlus;
			}
			

			// -----------------------
			
			// ポイント調整はここでしちゃいます
			int sum = 0;
			// Points are rescaled so the 13 brands of a map sum to about 10000; integer division
			// can leave the total slightly under. Example: a brand at 2000 out of a sum of 20000
			// becomes 1000.
			for( int i=0; i<13; i++)
			{
				sum += BrandInfoList[ inIndex, i ].Point;
			}
			
			for( int i=0; i<13; i++)
			{
				BrandInfoList[ inIndex, i ].Point = BrandInfoList[ inIndex, i ].Point * 10000 / sum ;
			}
			//-----------------------
		}
	}

	/// <summary>
	/// リザルトデータの一時データ：睡眠
	/// </summary>
	public class ResultTemporarySleep : ResultTemporary
	{
		public ResultTemporarySleep()
		{
			// 日ごとの獲得BP
			SleapGetBPTable = new int[ cSleepDaysMax ];
			
			// All seven daily entries start at zero, so a clock that has not moved past DataTime
			// yields 0 BP.
			for( int i=0; i<cSleepDaysMax; ++i )
			{
				SleapGetBPTable[ i ] = 0;
			}
			
			PlayerParam pp = PlayerParam.GetPlayerParam;
			
			PlayerParam.PastReportData pr = pp.PastReport;
			System.DateTime now = System.DateTime.Now;
			
			Days = 0;
			Hour = 0;
			Minute = 0;
			Second = 0;

			if( now > pr.DataTime )
			{
				System.TimeSpan span = now - pr.DataTime;
				
				Days = span.Days;
				Hour = span.Hours;
				Minute = span.Minutes;
				Second = span.Seconds;
				
				// Spans of 1000 days or more are clamped to 999 days 23:59:00.
				if( Days >= 1000 )
				{
					Days = 999;
					Hour = 23;
					Minute = 59;
					Second = 0;
				}

				// 経過秒数
				long elapsedSeconds = Days * cDaySecond;
				// elapsedSeconds adds the day, hour, minute and second parts back into a total;
				// 999 days of seconds still fits in int.
				elapsedSeconds += ( Hour * ( 60 * 60 ) );
				elapsedSeconds += ( Minute * 60 );
				elapsedSeconds += ( Second );
				
				// Each day pays half as much as the day before: 600 s per BP on day 1 (144 max),
				// 1200 on day 2 (72), 2400 (36), 4800 (18), then 9600 (9) for days 5 to 7.
				// Example: 30 hours give 144 + 21600/1200 = 162.
				if( elapsedSeconds <= cDaySecond * 1 )
				{
					SleapGetBPTable[ 0 ] = (int)( elapsedSeconds / cDay1Per );
				}
				else if( elapsedSeconds <= cDaySecond * 2 )
				{
					SleapGetBPTable[ 0 ] = 144;
					SleapGetBPTable[ 1 ] = (int)( ( elapsedSeconds - ( cDaySecond * 1 ) ) / cDay2Per );
				}
				else if( elapsedSeconds <= cDaySecond * 3 )
				{
					SleapGetBPTable[ 0 ] = 144;
					SleapGetBPTable[ 1 ] = 72;
					SleapGetBPTable[ 2 ] = (int)( ( elapsedSeconds - ( cDaySecond * 2 ) ) / cDay3Per );
				}
				else if( elapsedSeconds <= cDaySecond * 4 )
				{
					SleapGetBPTable[ 0 ] = 144;
					SleapGetBPTable[ 1 ] = 72;
					SleapGetBPTable[ 2 ] = 36;
					SleapGetBPTable[ 3 ] = (int)( ( elapsedSeconds - ( cDaySecond * 3 ) ) / cDay4Per );
				}
				else if( elapsedSeconds <= cDaySecond * 5 )
				{
					SleapGetBPTable[ 0 ] = 144;
					SleapGetBPTable[ 1 ] = 72;
					SleapGetBPTable[ 2 ] = 36;
					SleapGetBPTable[ 3 ] = 18;
					SleapGetBPTable[ 4 ] = (int)( ( elapsedSeconds - ( cDaySecond * 4 ) ) / cDay5Per );
				}
				else if( elapsedSeconds <= cDaySecond * 6 )
				{
					SleapGetBPTable[ 0 ] = 144;
					SleapGetBPTable[ 1 ] = 72;
					SleapGetBPTable[ 2 ] = 36;
					SleapGetBPTable[ 3 ] = 18;
					SleapGetBPTable[ 4 ] = 9;
					SleapGetBPTable[ 5 ] = (int)( ( elapsedSeconds - ( cDaySecond * 5 ) ) / cDay6Per );
				}
				else if( elapsedSeconds <= cDaySecond * 7 )
				{
					SleapGetBPTable[ 0 ] = 144;
					SleapGetBPTable[ 1 ] = 72;
					SleapGetBPTable[ 2 ] = 36;
					SleapGetBPTable[ 3 ] = 18;
					SleapGetBPTable[ 4 ] = 9;
					SleapGetBPTable[ 5 ] = 9;
					SleapGetBPTable[ 6 ] = (int)( ( elapsedSeconds - ( cDaySecond * 6 ) ) / cDay7Per );
				}
				else
				{
					// Past seven days every entry is full, so the total stays at 297 however long
					// the player sleeps.
					SleapGetBPTable[ 0 ] = 144;
					SleapGetBPTable[ 1 ] = 72;
					SleapGetBPTable[ 2 ] = 36;
					SleapGetBPTable[ 3 ] = 18;
					SleapGetBPTable[ 4 ] = 9;
					SleapGetBPTable[ 5 ] = 9;
					SleapGetBPTable[ 6 ] = 9;
				}
			}
			
			//---------------------- 結果データの計算----------------------
			
			for ( int i=0; i<cSleepDaysMax; i++ )
			{
				// The total is the sum of the seven daily values, added to the zero set by the
				// base constructor.
				ResultTotalBP += SleapGetBPTable[ i ];
			}
		}

		/// <summary> 総睡眠時間【単位：日】 											</summary>
		public int 			Days { get; set; }
		
		/// <summary> 総睡眠時間【単位：時間】 											</summary>
		public int 			Hour { get; set; }
		
		/// <summary> 総睡眠時間【単位：分】 												</summary>
		public int 			Minute { get; set; }
		
		/// <summary> 総睡眠時間【単位：秒】  												</summary>
		public int 			Second { get; set; }
		
		/// <summary> 日ごとの獲得BP						</summary>
		public int[]			SleapGetBPTable { get; set; }
		
		/// <summary> 睡眠の日数 																</summary>
		public const int cSleepDaysMax = 7;
		
		
		/// <summary> 一日の秒数	 										</summary>
		private const int cDaySecond = 86400;  //24*60*60
		/// <summary> 1日目：600秒で 1BP   										</summary>
		private const int cDay1Per = 600;  //60*10
		/// <summary> 2日目：1200秒で 1BP   										</summary>
		private const int cDay2Per = 1200;  //60*10*2
		/// <summary> 3日目：2400秒で 1BP   										</summary>
		private const int cDay3Per = 2400;  //60*10*4
		/// <summary> 4日目：4800秒で 1BP   										</summary>
		private const int cDay4Per = 4800;  //60*10*8
		/// <summary> 5日目：9600秒で 1BP   										</summary>
		private const int cDay5Per = 9600;  //60*10*16
		/// <summary> 6日目：9600秒で 1BP   										</summary>
		private const int cDay6Per = 9600;  //60*10*16
		/// <summary> 7日目：9600秒で 1BP   										</summary>
		private const int cDay7Per = 9600;  //60*10*16
		
	}

    /// <summary>
    /// リザルトデータの一時データ：
    /// マーブルスラッシュ
    /// </summary>
    public class ResultTemporaryMarbleSlash : ResultTemporary
    {
        public ResultTemporaryMarbleSlash()
        {
            MiscParam mi = MiscParam.GetMiscParam;

            int badgecnt = 0;

            // Counts non-empty set slots from the SetBadgeList already built by the base
            // constructor.
            for (int i = 0; i < 6; i++)
            {
                if (SetBadgeList[i].BadgeID == 65535) continue;
                badgecnt++;
            }

            AccessGetBP = (int)mi.TotalGetBP;
            // A TotalGetBP of 0 is replaced by 10 as the base BP.
            if (AccessGetBP == 0) AccessGetBP = 10;

            int wincnt = mi.TotalWinCount;

            DeckEvaluate = CalcDeckEvaluate(badgecnt, wincnt);
            DeckPower = CalcDeckPower(badgecnt, wincnt);
            WinEvaluate = CalcWinEvaluate(wincnt);
            WinPower = CalcWinPower(wincnt);
            ResultTotalBP = CalcTotalResultBP();
        }

        /// <summary> バッジ経験値 									</summary> 
        public int AccessGetBP { get; set; }

		/// <summary> デッキ構成評価										</summary>
		public eResultRank 		DeckEvaluate { get; set; }
		
		/// <summary> デッキ構成倍率												</summary>
		public int 				DeckPower { get; set; }
		
		/// <summary> 勝利数評価														</summary>
		public eResultRank 		WinEvaluate { get; set; }
		
		/// <summary> 勝利数倍率												</summary>
		public int 				WinPower { get; set; }

		/// <summary>　デッキの充実度評価										</summary> 
		private eResultRank CalcDeckEvaluate(int inBadgeNum,int inWinCount)
		{
			eResultRank rank = eResultRank.Rank_E;
			
			// With no wins the deck rank is E. Otherwise 1 to 5 badges give S down to D, and 0 or
			// 6 badges keep E.
			if(inWinCount == 0)
			{
				return rank;
			}
			
			switch(inBadgeNum)
			{
			case 1:
				rank = eResultRank.Rank_S;
				break;
			case 2:
				rank = eResultRank.Rank_A;
				break;
			case 3:
				rank = eResultRank.Rank_B;
				break;
			case 4:
				rank = eResultRank.Rank_C;
				break;
			case 5:
				rank = eResultRank.Rank_D;
				break;
			}
			
			return rank;
		}

		/// <summary>　デッキの充実度倍率 										</summary>
		private int CalcDeckPower(int inBadgeNum,int inWinCount)
		{
			// Fewer badges give a larger multiplier: 1→60, 2→30, 3→20, 4→15, 5→12. No wins, or 0
			// or 6 badges, give 10.
			int power = 10;
			
			if(inWinCount == 0)
			{
				return power;
			}
			
			switch(inBadgeNum)
			{
			case 1:
				power = 60;
				break;
			case 2:
				power = 30;
				break;
			case 3:
				power = 20;
				break;
			case 4:
				power = 15;
				break;
			case 5:
				power = 12;
				break;
			}
			
			return power;
		}

		/// <summary> 勝利数評価 										</summary>
		private eResultRank CalcWinEvaluate(int inWinCount)
		{
			eResultRank rank = eResultRank.Rank_E;
			
			// More than 4 wins gives S, then 4 A, 3 B, 2 C, 1 D, and 0 gives E.
			if(inWinCount>4)
			{
				rank = eResultRank.Rank_S;
			}
			else if(inWinCount == 4)
			{
				rank = eResultRank.Rank_A;
			}
			else if(inWinCount == 3)
			{
				rank = eResultRank.Rank_B;
			}
			else if(inWinCount == 2)
			{
				rank = eResultRank.Rank_C;
			}
			else if(inWinCount == 1)
			{
				rank = eResultRank.Rank_D;
			}
			
			return rank;
		}
		
		/// <summary> 勝利数倍率 										</summary>
		private int CalcWinPower(int inWinCount)
		{
			int power = 5;
			
			// 練習モード時 0勝は5倍
			if ( MiscParam.GetMiscParam.OtosuGame_IsPracticeMode )
			{
				// Practice mode pays 5 for zero wins and 10 for any other count.
				if(inWinCount == 0)
				{
					power = 5;
				}
				else
				{
					power = 10;
				}
			}
			else
			{
				// Outside practice mode: more than 4 wins give 20, 4 give 17, 3 give 15, 2 give
				// 12, 1 gives 10, and 0 keeps 5.
				if(inWinCount > 4 )
				{
					power = 20;
				}
				else if(inWinCount == 4)
				{
					power = 17;
				}
				else if(inWinCount == 3)
				{
					power = 15;
				}
				else if(inWinCount == 2)
				{
					power = 12;
				}
				else if(inWinCount == 1)
				{
					power = 10;
				}
			}
			
			return power;
		}

		/// <summary> リザルトの結果で取得できる BP の合計値 						</summary>
		private int CalcTotalResultBP()
		{
			// Example: base BP 50, two badges (30), three wins (15) give 50*30*15/100 = 225.
			return (int)(AccessGetBP * DeckPower * WinPower / 100.0f);
		}

		/// <summary>
		/// リザルトを保存
		/// </summary>
		/// <returns>void</returns>
		public override void SaveResultTemporary()
		{
			base.SaveResultTemporary();
			
			MiscParam mi = MiscParam.GetMiscParam;
			
			// Clearing the totals after saving means the next marble slash result starts from zero
			// wins and the base BP of 10.
			mi.TotalGetBP = 0;
			mi.TotalWinCount = 0;
			
			// エスパーポイント
			ParameterUtility.EsperPointPlus( 3 );
		}
	}

	/// <summary>
	/// リザルトデータの一時データ：
	/// フレンドエキスチェンジ
	/// </summary>
	public class ResultTemporaryFriendExchange : ResultTemporary
	{
		/// <summary>
		/// Candidate badges filled by calcbadgelist; only the first tablecnt entries are valid.
		/// </summary>
		private int[] exchangedbadge;
		
		public ResultTemporaryFriendExchange()
		{
			MiscParam mi = MiscParam.GetMiscParam;
			
            // 加算するアクセスBP値
			AccessGetBP = mi.getbadgepoint;
			
			// アイテムバッファ領域が有効かどうか(IDに-1が入っているか)
			ResultBufferOver = mi.nowfriendid == -1 ? true : false;
			
			// 取得品の取得処理(失敗時→救済バッジ)
			ResultGetItem = 246;
			
			// The reward defaults to item 246. A table entry is taken only when nowfriendid is not
			// -1 and more friends are counted than exchanges already made.
			if( ResultBufferOver == false && mi.GetFriendNum() > mi.transferCount )
			{
				ResultGetItem = getitemid[ mi.transferCount ];
				// A RANDOMBADGE entry picks uniformly among the unowned candidates, or falls back
				// to 246 when none are left.
				if( ResultGetItem == RANDOMBADGE )
				{
					int calccnt = calcbadgelist();
					
					if( calccnt > 0 )
					{
						ResultGetItem = exchangedbadge[ Random.Range( 0, calccnt ) ];
					}
					else
					{
						ResultGetItem = 246;
					}
				}
				// The exchange counter advances and stays at 99 or below.
				mi.transferCount++;
				if( mi.transferCount >= 99 )
				{
					mi.transferCount = 99;
				}
			}
			
			//----取得アイテムがストックに入らない場合の処理--
			if(Item.ItemParam.GetItemType( ResultGetItem ) == Item.eItemType.Badge && 
				ResultGetItem != 246 && BadgeParam.GetBadgeData( ResultGetItem ).MaxLevel > 1 &&
				ParameterUtility.GetStockBadgeSpaceNum() == 0)
			{
				// A levelable badge that would need a stock slot becomes 246 when no stock slot is
				// free.
				ResultGetItem = 246;
			}
			
			//----取得アイテムが救済バッジで、ストックに空きがあった場合に行う処理--
			if(ResultGetItem == 246 && ParameterUtility.GetStockBadgeSpaceNum() > 0)
			{
				bool isochange = false;
				
				// When the reward is 246 but stock space is free, the exchanges already made are
				// scanned in order, and the first levelable badge found replaces it.
				for(int i=0 ; i < mi.transferCount && isochange == false ; i++)
				{
					int id = getitemid[ i ];
					// Only the random entry at index 16 draws from calcbadgelist here; an empty
					// candidate list lets the scan continue.
					if( id == RANDOMBADGE && i == 16 ) // このチェックはテーブル依存です
					{
						int calccnt = calcbadgelist();
						
						if( calccnt > 0 )
						{
							ResultGetItem = exchangedbadge[ Random.Range( 0, calccnt ) ];
							isochange = true;
						}
					}
					else if(Item.ItemParam.GetItemType( id ) == Item.eItemType.Badge && BadgeParam.GetBadgeData( id ).MaxLevel > 1)
					{
						ResultGetItem = id;
						isochange = true;
					}
				}
			}
			
			// Rewards in 679..692 that are already owned are swapped for their paired item from
			// exchangeCDdata, e.g. an owned 681 becomes 620.
			if(ResultGetItem >= 679 && ResultGetItem <= 692 && ParameterUtility.GetItemNum(ResultGetItem) > 0)
			{
				int i=0;
				for(;i < 8 && exchangeCDdata[i,0] != ResultGetItem;++i)
				{
					
				}
				
				// Leaving the loop with i at 8 means no pair matched, and the reward becomes 246.
				if(i<8)
				{
					ResultGetItem = exchangeCDdata[i,1];
				}
				else
				{
					ResultGetItem = 246;	//　一つもコンバート出来ないなら救済バッジで
				}
			}
			
			// プレイヤー名称の取得
			ResultExchangename = mi.lastfriendname;
			
			// 総BPセット
			ResultTotalBP = AccessGetBP;
		}

		/// <summary> バッジ経験値 								</summary>
		public int AccessGetBP{ get; set; }
		
		/// <summary> 取得アイテムID 								</summary>
		public int ResultGetItem{ get; set; }
		
		/// <summary> 交換相手の名前 								</summary>
		public string ResultExchangename{ get; set; }
		
		/// <summary> アイテムバッファが無効か 								</summary>
		public bool ResultBufferOver{ get; set; }
		
		/// <summary>
		/// リザルトを保存
		/// </summary>
		/// <returns>void</returns>
		public override void SaveResultTemporary()
		{
			base.SaveResultTemporary();
			if(Item.ItemParam.GetItemType( ResultGetItem ) == Item.eItemType.Badge)
			{
				// Badges with MaxLevel 1 go in as master badges and other badges go to stock;
				// every other item type uses the default flag.
				if(BadgeParam.GetBadgeData( ResultGetItem ).MaxLevel == 1)
				{
					ParameterUtility.ItemGet(ResultGetItem,ParameterUtility.eItemGetFlag.MasterBadge);
				}
				else
				{
					ParameterUtility.ItemGet(ResultGetItem,ParameterUtility.eItemGetFlag.StockBadge);
				}
			}
			else
			{
				ParameterUtility.ItemGet(ResultGetItem,ParameterUtility.eItemGetFlag.Default);
			}
			
			// エスパーポイント
			ParameterUtility.EsperPointPlus(1);
		}
		
		/// <summary>
		/// 端末IDをもとに、未所持の交換候補バッジを抽出する
		/// </summary>
		/// <returns>int</returns>
		private int calcbadgelist()
		{
			// Sums the UTF-16 code units of Unity's device identifier into idSum, which then
			// decides which candidates are excluded on this device.
			string id = SystemInfo.deviceUniqueIdentifier;
			char[] idChars = id.ToCharArray();
			uint idSum=0;
			int tablecnt = 0;
			
			for(int i = 0 ; i < id.Length ; i++)
			{
				idSum+=idChars[i];
			}
			
			// At most 11 candidates can be written: 1 + 3 + 5 + 2.
			exchangedbadge = new int[11];
			
			// An even idSum offers 207 and an odd one offers 206; a badge is only listed when it
			// is not already owned.
			if(idSum % 2 == 0)
			{
				if(ParameterUtility.CheckItemHave(207,1,0) == false)
				{
					exchangedbadge[tablecnt] = 207;
					tablecnt++;
				}
			}
			else
			{
				if(ParameterUtility.CheckItemHave(206,1,0) == false)
				{
					exchangedbadge[tablecnt] = 206;
					tablecnt++;
				}
			}
			
			int idbasepoint = 208;
			for(int j = 0 ; j < 3 ; j++ )
			{
				// When j matches idSum % 4, the ID is skipped ahead by one, so exactly one of
				// 208..211 is left out and the other three are checked.
				if(idSum % 4 == j)
				{
					idbasepoint++;
				}
				if(ParameterUtility.CheckItemHave(idbasepoint,1,0) == false)
				{
					exchangedbadge[tablecnt] = idbasepoint;
					tablecnt++;
				}
				idbasepoint++;
			}
			
			// Same pattern over 212..217, leaving out the one chosen by idSum % 6. The next loop
			// does the same over 218..220 with idSum % 3.
			idbasepoint = 212;
			for(int j = 0 ; j < 5 ; j++ )
			{
				if(idSum % 6 == j)
				{
					idbasepoint++;
				}
				if(ParameterUtility.CheckItemHave(idbasepoint,1,0) == false)
				{
					exchangedbadge[tablecnt] = idbasepoint;
					tablecnt++;
				}
				idbasepoint++;
			}
			
			idbasepoint = 218;
			for(int j = 0 ; j < 2 ; j++ )
			{
				if(idSum % 3 == j)
				{
					idbasepoint++;
				}
				if(ParameterUtility.CheckItemHave(idbasepoint,1,0) == false)
				{
					exchangedbadge[tablecnt] = idbasepoint;
					tablecnt++;
				}
				idbasepoint++;
			}
			
			// Example: idSum 7 is odd, giving 206; 7 % 4 = 3 gives 208, 209, 210; 7 % 6 = 1 gives
			// 212, 214..217; 7 % 3 = 1 gives 218, 220. Owned badges drop out of the count.
			return tablecnt;
		}   
	}
}
