/*
 * Keeps the list of abilities that apply during a battle and answers queries against it. The
 * constructor stores the instance in a static field, so the most recently built one is the one
 * GetBattleAbility returns. BattleAbilitySetupStart clears the list and rebuilds it from the
 * hero's equipment and from the current battle partner's equipment. SetupAbility can also be
 * called directly to add an ability tied to a badge index. The query methods walk the list, filter
 * by owner and badge state, and match an execute type against the first four function slots of
 * each ability's data.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// バトル中に有効なアビリティリストを管理する
/// </summary>
public class BattleAbility {
	//***********************************************************************
	// プロパティ
	//***********************************************************************

	/// <summary>
	/// インスタンスの取得
	/// </summary>
	public static BattleAbility GetBattleAbility {
		// Returns null until a BattleAbility has been constructed.
		get {
			return sBattleAbility;
		}
	}

	/// <summary>
	/// 有効なアビリティの一覧
	/// </summary>
	private ArrayList AbilityInfoArray { get; set; }


	//***********************************************************************
	// プライベート変数
	//***********************************************************************

	/// <summary>
	/// インスタンス
	/// </summary>
	static BattleAbility sBattleAbility = null;

	/// <summary>
	/// This is only the starting capacity; the ArrayList grows past 14 entries if more are added.
	/// </summary>
	private const int cBattleAbilityMax = 14;

	//***********************************************************************
	// パブリック関数
	//***********************************************************************

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public BattleAbility() {
		// インスタンスを登録
		sBattleAbility = this;

		// 配列生成
		AbilityInfoArray = new ArrayList( cBattleAbilityMax );
	}

	/// <summary>
	/// アビリティ情報のクラス
	/// </summary>
	private class AbilityInfo {

		/// <summary>
		/// IDのプロパティ
		/// </summary>
		public AbilityParam.eAbilityID ID { get; set; }

		/// <summary>
		/// 主人公アビリティかどうかのプロパティ
		/// </summary>
		public bool IsNeku { get; set; }

		/// <summary>
		/// DATAのプロパティ
		/// </summary>
		public AbilityParam.AbilityData Data { get; set; }

		/// <summary>
		/// バッジどのバッジか？のプロパティ
		/// </summary>
		public int BadgeIndex { get; set; }
	}

	/// <summary>
	/// IsPlayerCheck uses this filter: ALL passes every entry, Player passes only entries with
	/// IsNeku set, and Partner passes only entries without it.
	/// </summary>
	public enum eEnableCheckType : int {
		ALL = 0 ,				//!< 全員
		Player ,				//!< 主人公
		Partner ,				//!< パートナー
	}

	//***********************************************************************
	// パブリック関数
	//***********************************************************************

	/// <summary>
	/// 装備情報を元にアビリティをセットアップ
	/// </summary>
	private void SetupAbilityNekuEquip() {

		PlayerParam lPlayerParam = PlayerParam.GetPlayerParam;

		// Passing None marks these as the hero's equipment in SetupAbility's eligibility check.
		SetupAbilityEquip( lPlayerParam.Neku.Equip , PlayerParam.ePartnerType.None );

	}

	private void SetupAbilityPartnerEquip( PlayerParam.ePartnerType inType ) {

		// PartnerArray is indexed by the type's value minus one, e.g. a type with value 2 reads
		// element 1.
		if( inType == PlayerParam.ePartnerType.None || inType >= PlayerParam.ePartnerType.MAX ) {
			return;
		}

		PlayerParam lPlayerParam = PlayerParam.GetPlayerParam;

		SetupAbilityEquip( lPlayerParam.Partner.PartnerArray[(int)inType - 1].Equip , inType );
	}

	/// <summary>
	/// 装備情報を元にアビリティをセットアップ
	/// </summary>
	private void SetupAbilityEquip( PlayerParam.EquipData inEquipData , PlayerParam.ePartnerType inType ) {
		
		// Items whose ability is not open yet are skipped.
		for( int aEquipCnt = 0 ; aEquipCnt < inEquipData.Item.Length ; aEquipCnt++ ) {
			// アビリティオープンOK?
			if( !BattleUtility.IsGetEquipAbilityOpen( inEquipData.Item[aEquipCnt] ) ) {
				continue;
			}

			// 装備情報を取得
			int lItemIndex = Item.ItemParam.GetTypeItemIndex( inEquipData.Item[aEquipCnt] );
			Item.ItemParam.EquipData lItemParam = Item.ItemParam.GetEquipData( lItemIndex );

			// 装備アビリティが存在するなら
			if( lItemParam.AbilityID != AbilityParam.eAbilityID.None ) {
				// アビリティセットアップ
				SetupAbility( lItemParam.AbilityID , inType , -1 );
			}
		}
	}

	/// <summary>
	/// アビリティをセットアップ
	/// </summary>
	/// <param name="inAbilityID">アビリティID</param>
	/// <param name="inType">キャラクタタイプ</param>
	/// <param name="inBadgeIndex">どのバッジから (-1のときは装備)</param>
	public void SetupAbility( AbilityParam.eAbilityID inAbilityID , PlayerParam.ePartnerType inType , int inBadgeIndex ) {
		// 指定なしは登録しない
		if( inAbilityID == AbilityParam.eAbilityID.None ) {
			return;
		}

		// アビリティデータ取得
		AbilityParam.AbilityData lAbilityData = AbilityParam.GetAbilityData( (int)inAbilityID );

		// プレイヤーにのみ装備可能かどうかチェック
		bool lIsNeku = false;
		// A badge index of -1 means equipment, which must pass the hero or partner eligibility
		// check. A badge ability skips that check and is always marked IsNeku, so it counts for
		// ALL and Player queries but never for Partner queries.
		if( inBadgeIndex == -1 ) {
			// キャラクター装備
			if( inType == PlayerParam.ePartnerType.None ) {
				// 主人公
				if( !lAbilityData.IsNekuEpuip ) {
					return;
				}
				lIsNeku = true;
			} else {
				// パートナー
				if( !lAbilityData.IsPartnerEquip( inType ) ) {
					// Partner entries keep IsNeku false.
					return;
				}
			}
		} else {
			// バッジスキル
			lIsNeku = true;
		}

		// セットアップ
		AbilityInfo lAbilityInfo = new AbilityInfo();
		lAbilityInfo.ID = inAbilityID;
		lAbilityInfo.Data = lAbilityData;
		lAbilityInfo.IsNeku = lIsNeku;
		lAbilityInfo.BadgeIndex = inBadgeIndex;

		// リストに登録
		AbilityInfoArray.Add( lAbilityInfo );
	}

	//------------------------------------------------------

	/// <summary>
	/// 有効かチェック
	/// 指定したアビリティIDが有効かチェックする
	/// </summary>
	/// <param name="inExecuteID">アビリティの実行タイプID</param>
	public bool IsEnableCheck( AbilityParam.eExecuteType inExecuteID , eEnableCheckType inCheckType ) {
		bool lEnable = false;

		foreach( AbilityInfo aAbilityInfo in AbilityInfoArray ) {
			if( !IsPlayerCheck( aAbilityInfo.IsNeku , inCheckType ) ) {
				continue;
			}

			if( !IsBadgeEnable( aAbilityInfo ) ) {
				continue;
			}

			AbilityParam.AbilityData lAbilityData = aAbilityInfo.Data;
			// Only the first four slots of FuncParamTable are examined.
			for( int aFunctionCnt = 0 ; aFunctionCnt < 4 ; aFunctionCnt++ ) {
				if( lAbilityData.FuncParamTable[aFunctionCnt].Function == inExecuteID ) {
					lEnable = true;
					break;
				}
			}
			
			// Stops at the first entry with a matching slot.
			if( lEnable ) {
				break;
			}
		}

		return lEnable;
	}

	/// <summary>
	/// 有効かチェック
	/// 指定したアビリティIDが有効かチェックする
	/// </summary>
	/// <param name="inExecuteID">アビリティの実行タイプID</param>
	public bool IsEnableAbility( AbilityParam.eExecuteType inExecuteID ) {
		return IsEnableCheck( inExecuteID , eEnableCheckType.ALL );
	}

	/// <summary>
	/// 有効かチェック
	/// 指定したアビリティIDが有効かチェックする
	/// </summary>
	/// <param name="inExecuteID">アビリティの実行タイプID</param>
	public bool IsEnableAbilityNeku( AbilityParam.eExecuteType inExecuteID ) {
		return IsEnableCheck( inExecuteID , eEnableCheckType.Player );
	}

	/// <summary>
	/// 有効かチェック
	/// 指定したアビリティIDが有効かチェックする
	/// </summary>
	/// <param name="inExecuteID">アビリティの実行タイプID</param>
	public bool IsEnableAbilityPartner( AbilityParam.eExecuteType inExecuteID ) {
		return IsEnableCheck( inExecuteID , eEnableCheckType.Partner );
	}

	//------------------------------------------------------

	/// <summary>
	/// パラメータ取得
	/// 指定したアビリティ機能のパラメータを取得する
	/// </summary>
	/// <param name="inExecuteID">アビリティの実行タイプID</param>
	/// <param name="inCheckType">チェック対象</param>
	public float GetParam( AbilityParam.eExecuteType inExecuteID , eEnableCheckType inCheckType ) {
		// Returns 0 when no entry passes the filters or none has a matching slot.
		bool lGetParam = false;
		float lParam = 0;

		foreach( AbilityInfo aAbilityInfo in AbilityInfoArray ) {

			if( !IsPlayerCheck( aAbilityInfo.IsNeku , inCheckType ) ) {
				continue;
			}

			if( !IsBadgeEnable( aAbilityInfo ) ) {
				continue;
			}

			AbilityParam.AbilityData lAbilityData = aAbilityInfo.Data;

			for( int aFunctionCnt = 0 ; aFunctionCnt < 4 ; aFunctionCnt++ ) {
				if( lAbilityData.FuncParamTable[aFunctionCnt].Function == inExecuteID ) {
					// For BGM, BADSTS_START and BADSTS_FINISH, the value of the first matching
					// slot in list order is returned at once. Every other type adds up all
					// matching slots across all entries, e.g. values 10 and 5 give 15.
					switch( inExecuteID ) {
					case AbilityParam.eExecuteType.BGM:			// BGM変更
					case AbilityParam.eExecuteType.BADSTS_START:
					case AbilityParam.eExecuteType.BADSTS_FINISH:
						// これら関数は、単純に最後の奴で上書き（積算処理なし）
						lGetParam = true;
						lParam = lAbilityData.FuncParamTable[aFunctionCnt].Value;
						break;
					default:
						// 積算
						lParam += lAbilityData.FuncParamTable[aFunctionCnt].Value;
						break;
					}

					if( lGetParam ) {
						return lParam;
					}
				}
			}
		}

		return lParam;
	}

	/// <summary>
	/// パラメータ取得
	/// 指定したアビリティ機能のパラメータを取得する
	/// </summary>
	/// <param name="inExecuteID">アビリティの実行タイプID</param>
	public float GetAbilityParam( AbilityParam.eExecuteType inExecuteID ) {
		return GetParam( inExecuteID , eEnableCheckType.ALL );
	}

	/// <summary>
	/// パラメータ取得
	/// 指定したアビリティ機能のパラメータを取得する
	/// </summary>
	/// <param name="inExecuteID">アビリティの実行タイプID</param>
	public float GetAbilityParamNeku( AbilityParam.eExecuteType inExecuteID ) {
		return GetParam( inExecuteID , eEnableCheckType.Player );
	}

	/// <summary>
	/// パラメータ取得
	/// 指定したアビリティ機能のパラメータを取得する
	/// </summary>
	/// <param name="inExecuteID">アビリティの実行タイプID</param>
	public float GetAbilityParamPartner( AbilityParam.eExecuteType inExecuteID ) {
		return GetParam( inExecuteID , eEnableCheckType.Partner );
	}

	/// <summary>
	/// バトルセットアップアビリティ初期化
	/// </summary>
	public void BattleAbilitySetupStart() {
		// The list is cleared first so repeated setups do not pile up entries. This also removes
		// badge abilities added earlier, so those must be added after this call.
		AbilityInfoArray.Clear();
		SetupAbilityNekuEquip();
		SetupAbilityPartnerEquip( BattleManager.GetBattleManager.BattlePartner );
	}

	//***********************************************************************
	// プライベート関数
	//***********************************************************************

	private bool IsPlayerCheck( bool inIsNekuAbility , eEnableCheckType inCheckType ) {
		// ALL accepts every entry without looking at the owner.
		if( inCheckType == eEnableCheckType.ALL ) {
			return true;
		} else if( inCheckType == eEnableCheckType.Player ) {
			if( !inIsNekuAbility ) {
				return false;
			}
		} else if( inCheckType == eEnableCheckType.Partner ) {
			if( inIsNekuAbility ) {
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// An equipment entry (index -1) is always enabled. A badge entry is disabled when its badge is
	/// LOST or DISABLE, when it is INIT with a LOST or DISABLE request, or when it is BOOT with a
	/// PAIR gauge type; every other state leaves it enabled.
	/// </summary>
	private bool IsBadgeEnable( AbilityInfo inAbilityInfo ) {
		bool lEnable = true;

		if( inAbilityInfo.BadgeIndex == -1 ) {
			return lEnable;
		}

		int lBadgeCount = BattleManager.GetBattleManager.BadgeList.Count;
		// If BadgeIndex is not below the badge count, no element matches and the entry counts as
		// enabled.
		for( int aCnt = 0 ; aCnt < lBadgeCount ; aCnt++ ) {

			// 対象のバッジIDじゃないなら
			if( inAbilityInfo.BadgeIndex != aCnt ) {
				continue;
			}

			BattleBadge lBadge = BattleManager.GetBattleManager.BadgeList[aCnt] as BattleBadge;
			switch( lBadge.Status ) {
				case BattleBadge.eBadgeState.LOST:
				case BattleBadge.eBadgeState.DISABLE:
					lEnable = false;
					break;
				case BattleBadge.eBadgeState.INIT:
					switch( lBadge.Request ) {
						case BattleBadge.eBadgeRequest.LOST:
						case BattleBadge.eBadgeRequest.DISABLE:
							lEnable = false;
							break;
					}
					break;
				case BattleBadge.eBadgeState.BOOT:
					if(
						lBadge.Param.GaugeType == BadgeParam.eBadgeGaugeType.PAIR
					) {
						// ペア限定バッジなら
						lEnable = false;
					}
					break;
			}

			// Only the one matching badge is examined.
			break;
		}

		return lEnable;
	}
}
