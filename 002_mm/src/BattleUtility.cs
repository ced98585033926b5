/// <summary>
/// バトルユーティリティ.
/// </summary>
public class BattleUtility
{
	/// <summary>
	/// 取得ブランドタイプ.
	/// </summary>
	public enum eTrandType
	{
		/// <summary>なし.</summary>
		None,
		
		/// <summary>通常（ネクベースのバトルで、マークシティ区画は除く）.</summary>
		Normal,
		
		/// <summary>マークシティ.</summary>
		MarkCity,
		
		/// <summary>
		/// Count of values, not a real type.
		/// </summary>
		Max
	};
	
	/// <summary>
	/// 取得ブランドタイプを返す
	/// </summary>
	/// <returns>取得ブランドタイプ</returns>
	public static eTrandType GetTrandCurrentType ()
	{
		BattleParam		param 		= Global.GetBattleParam ();
		PlayerParam		playerParam	= Global.GetPlayerParam ();

		eTrandType	type	= eTrandType.None;

		// MK014 and Custom battles never give a trend type, whatever the menu map.
		switch( param.Field )
		{
		case BattleParam.eBattleField.MK014:
		case BattleParam.eBattleField.Custom:
			// マークシティ区画、カスタムマップは獲得しない
			break;
			
		default:
			//	獲得する
			PlayerParam.eFieldType fieldType = playerParam.MenuMap;
			// The MarkCity range is checked first. Normal needs item 710 held and a map below
			// MarkCity_Parking, so maps from MarkCity_Parking up to just before MarkCity_SaftyZone
			// give None.
			if( fieldType >= PlayerParam.eFieldType.MarkCity_SaftyZone && fieldType <= PlayerParam.eFieldType.MarkCity_EX )
			{
				type	= eTrandType.MarkCity;
			}
			else if( ParameterUtility.GetItemNum( 710 ) > 0
					&& fieldType < PlayerParam.eFieldType.MarkCity_Parking )
			{
				type	= eTrandType.Normal;
			}
			break;
		}
		return type;
	}
	
	/// <summary>
	/// ブランドランキングの取得。判定できない場合は５、ランキングにない場合は１２が返される。
	/// </summary>
	public static int GetBrandRanking(PlayerParam.eBrandType inBarandType)
	{
		PlayerParam p = PlayerParam.GetPlayerParam;
		
		//４大ブランド以外はここでは判定しない
		if(inBarandType >= PlayerParam.eBrandType.Max)
		{
			// Brands at or beyond Max are not ranked and return the fallback value 5.
			return 5;
		}
		
		//初期では、エラーを発生するため、念のため。
		if((int)p.MenuMap >= p.Trend.TrendInfoArray.Length) 
		{
			// This guards the array index when the menu map lies beyond the trend table.
			return 5;
		}
		
		PlayerParam.TrendInfo	trendInfo	= p.Trend.TrendInfoArray[(int)p.MenuMap];
		
		// The ranking is zero-based, so the top brand returns 0; 12 means the brand was not in the
		// list.
		int i = 12;
		int tmpRanking = 0;
		
		foreach (PlayerParam.eBrandType currentRanking in trendInfo.Ranking)
		{
			if (currentRanking == inBarandType)
			{
				i = tmpRanking;
				break;
			}
			tmpRanking++;
		}
		return i;
	}
	
	/// <summary>
	/// バッジ不適応ブランド判定
	/// </summary>
	/// <param name="inBrandType">
	/// A <see cref="PlayerParam.eBrandType"/>
	/// </param>
	/// <returns>
	/// A <see cref="System.Boolean"/>
	/// </returns>
	public static bool GetIsBadgeDisableBrand(PlayerParam.eBrandType inBrandType)
	{
		if(inBrandType == PlayerParam.eBrandType.None ){
			return false;	//ブランドなしは不適応にしない
		}
		
		// Inside MarkCity every brand except the one the map allows is disabled; elsewhere no
		// brand is disabled.
		if(
			BattleUtility.GetTrandCurrentType () == BattleUtility.eTrandType.MarkCity &&
			PlayerParam.GetPorkCityEnableBrand(PlayerParam.GetPlayerParam.MenuMap) != inBrandType
			)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 装備アビリティ解放状態か.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Boolean"/>
	/// </returns>
	public static bool IsGetEquipAbilityOpen(int inALLItemID )
	{
		Item.eItemType	type	= Item.ItemParam.GetItemType( inALLItemID );
		// ID 9999 and any non-equipment item count as not open before the item index is looked up.
		if( inALLItemID == 9999 || type != Item.eItemType.Equip )
		{
			return false;
		}
		
		int	nItemID		= Item.ItemParam.GetTypeItemIndex( inALLItemID );
		
		PlayerParam	param = PlayerParam.GetPlayerParam;
		PlayerParam.ItemGetData	itemGet = param.ItemGet;
		if( itemGet.ItemGetArray[nItemID].IsAbilityFlag == false )
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 経験値取得.
	/// </summary>
	/// <param name="inAddExp">
	/// A <see cref="System.Int32"/>
	/// </param>
	public static void GainExp( int inAddExp )
	{
		// NO_EXP is checked before EXP_UP, so it wins even when both are active.
		if( BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.NO_EXP ) == true )
		{
			return;		//EXP入手0のアビリティ
		}
		
		if( BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.EXP_UP ) == true )
		{
			// A bonus is a percentage of the base amount with the fraction dropped. For example,
			// 50 EXP with a 30% bonus gives 50 + 15 = 65.
			inAddExp	+= (int)( inAddExp * BattleAbility.GetBattleAbility.GetAbilityParam( AbilityParam.eExecuteType.EXP_UP ) / 100.0f );		//EXP増加UPのアビリティ
		}

		BattleManager.GetBattleManager.GainExp( inAddExp );
	}
		
	/// <summary>
	/// ＢＰ取得.
	/// </summary>
	/// <param name="inAddBP">
	/// A <see cref="System.Int32"/>
	/// </param>
	public static void GainBP( int inAddBP )
	{
		if( BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.NO_BP ) == true )
		{
			return;		//BP入手0のアビリティ
		}

		BattleManager.GetBattleManager.GainBP( inAddBP );
	}
	
	/// <summary>
	/// 敵撃破時の獲得.
	/// </summary>
	/// <param name="inEnemy">
	/// A <see cref="BattleMonster"/>
	/// </param>
	public static void GainDeadEnemy( BattleMonster inEnemy )
	{
		if( BattleParam.GetBattleParam.Mode == BattleParam.eBattleMode.Tutorial )
		{
			// チュートリアルでは獲得できない
			return;
		}

		// Exp and BP are stored as strings, and int.Parse throws on non-numeric or empty text.
		GainExp( int.Parse( inEnemy.Param[ mm.Params.Member.Exp ] ) );
		GainBP ( int.Parse( inEnemy.Param[ mm.Params.Member.BP  ] ) );
		
		// 獲得物(トレンド)
		if( BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.NO_PRIZE ) == false )
		{
			BattlePrize.EntryEnemyPrize( inEnemy );
		}
	}
	
	/// <summary>
	/// BP直接取得.
	/// </summary>
	/// <param name='inEnemy'>
	/// ご褒美出現判定処理はスキップして、BP直接獲得.
	/// </param>
	public static void DirectEnemyBP( BattleMonster inEnemy )
	{
		GainBP ( int.Parse( inEnemy.Param[ mm.Params.Member.BP  ] ) );
	}

	/// <summary>
	/// ご褒美(トレンド)を加える
	/// </summary>
	/// <param name="inPrizeID">ご褒美ID</param>
	/// <returns>ご褒美を加えられたら true</returns>
	public static bool GainPrize(int inPrizeID)
	{
		bool	retval	= false;
		
		//ご褒美リストに同じｉｄがないか検索
		BattleParam	param = BattleParam.GetBattleParam;
		// The prize array is scanned in order. An existing ID is incremented up to 99, and the
		// first slot with ID 65535 is taken as empty, so an ID found after an empty slot is never
		// reached.
		foreach( BattleParam.PrizeInfo prize in param.Prize)
		{
			// 既に登録されているご褒美ID
			if( prize.ID == inPrizeID)
			{
				// When the count is already 99 the prize is dropped and the call returns false.
				if( prize.Num < 99 )
				{
					prize.Num ++;	//数を増やす
					retval	= true;
				}

				// 登録済みのIDが見つかった
				// ないときまでループを浪費するので、脱出
				break;
			}
			else if( prize.ID == 65535 )
			{
				// 空き箱があった
				prize.ID	= inPrizeID;
				prize.Num	= 1;
				retval		= true;
				break;
			}
		}
		return retval;
	}
	
	/// <summary>
	/// 最大ダメージ、ダメージ状態の設定.
	/// </summary>
	/// <param name="inDamageValue">
	/// A <see cref="System.Int32"/>
	/// </param>
	public static void SetMaxDamage( int inDamageValue, bool inIsNeku )
	{
		BattleParam		param = BattleParam.GetBattleParam;

		// 被害状態
		if( inIsNeku )
		{
			// The flags accumulate with OR, so once a battle records damage to Neku or to the
			// partner, that flag stays set.
			param.DamageResultState	|= (int)BattleParam.eDamageResultState.Neku;
		}
		else
		{
			param.DamageResultState	|= (int)BattleParam.eDamageResultState.Partner;
		}

		// 最大ダメージ
		if( inDamageValue > param.DamageMax )
		{
			param.DamageMax	= inDamageValue;
		}
	}

	/// <summary>
	/// 被ダメージ加算.
	/// </summary>
	public static void AddDamageTaken()
	{
		BattleParam		param = BattleParam.GetBattleParam;
		// The count stops at 99.
		if( param.DamageTaken < 99 )
		{
			param.DamageTaken++;
		}
	}

	/// <summary>
	/// マイク入力判定.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Boolean"/>
	/// </returns>
	public static bool GetIsMicInput()
	{
		return false;
	}

	/// <summary>
	/// バトルシーングローバル関数ＳＥ再生.
	/// </summary>
	/// <param name='inSELabel'>
	/// 鳴らすラベル
	/// </param>
	public static SoundObject BattlePlaySE( SoundManager.eSELabel inSELabel )
	{	
		// ゲームオーバー演出中は音がならない
		SoundObject	retObj	=	null;
		
		// Nothing plays while the game-over effect is active, and callers then get null.
		if( BattleManager.GetBattleManager.IsFlag( BattleManager.eFlag.ACTIVE_GAMEOVER ) == false )
		{
			retObj		=	SoundManager.PlaySE( inSELabel );
		}
		
		return retObj;
	}
	
	/// <summary>
	/// バトルシーングローバル関数ＳＥ再生(３Ｄ)
	/// </summary>
	/// <param name='inSELabel'>
	/// 鳴らすラベル
	/// </param>
	/// <param name='inPosition'>
	/// ３Ｄの発音位置
	/// </param>
	public static SoundObject BattlePlaySE3D( SoundManager.eSELabel inSELabel, UnityEngine.Vector3 inPosition )
	{
		// ゲームオーバー演出中は音がならない
		SoundObject	retObj	=	null;

		if( BattleManager.GetBattleManager.IsFlag( BattleManager.eFlag.ACTIVE_GAMEOVER ) == false )
		{
			retObj		=	SoundManager.PlaySE3D( inSELabel, inPosition );
		}
		
		return retObj;
	}

	
	/// <summary>
	/// 横で喋る音声の為の処理.
	/// </summary>
	/// <param name='inStreamLavel'>
	/// 再生ラベル
	/// </param>
	/// <param name='inIsForcePlay'>
	/// 前の音声が再生中でも強制的に再生
	/// </param>
	public static void BattlePlayVoiceNeku( SoundManager.eStreamLabel inStreamLavel, bool inIsForcePlay )
	{
		BattleManager	manager	=	BattleManager.GetBattleManager;
		// The returned object is stored back so that the next call can tell whether this voice is
		// still playing.
		manager.NekuVoice	= BattlePlayVoice( manager.NekuVoice, inStreamLavel, inIsForcePlay );
	}
	
	/// <summary>
	/// 相方喋る音声の為の処理.
	/// </summary>
	/// <param name='inStreamLavel'>
	/// 再生ラベル
	/// </param>
	/// <param name='inIsForcePlay'>
	/// 前の音声が再生中でも強制的に再生
	/// </param>
	public static void BattlePlayVoicePartner( SoundManager.eStreamLabel inStreamLavel, bool inIsForcePlay )
	{
		BattleManager	manager	=	BattleManager.GetBattleManager;
		manager.PartnerVoice	= BattlePlayVoice( manager.PartnerVoice, inStreamLavel, inIsForcePlay );
	}

	/// <summary>
	/// バトルデバイスの喋る音声の為の処理.
	/// </summary>
	/// <param name='inRefObject'>
	/// 内部参照で使用する、再生状態を確認する SoundObject （これはnullの場合がある）
	/// </param>
	/// <param name='inStreamLavel'>
	/// 再生ラベル
	/// </param>
	/// <param name='inIsForcePlay'>
	/// 前の音声が再生中でも強制的に再生
	/// </param>
	/// <returns>
	/// 現在発音中の音声オブジェクト
	/// </returns>
	public static SoundObject BattlePlayVoice( SoundObject inRefObject, SoundManager.eStreamLabel inStreamLavel, bool inIsForcePlay )
	{
		SoundObject	refObject	=	inRefObject;

		// 再生していないならnull
		if( refObject != null && refObject.IsEndCheckPlaying() )
		{
			refObject	=	null;
		}
		
		// 強制再生で再生中の場合はストップしちゃう
		if( inIsForcePlay && refObject != null && refObject.IsEndCheckPlaying() == false && refObject.IsSetStop == false )
		{
			refObject.Stop();
			refObject	=	null;
		}
		
		if( refObject == null )
		{
			// A new stream starts only when no voice is left playing.
			refObject	=	SoundManager.PlayStream( inStreamLavel );
		}
		
		return	refObject;
	}

	/// <summary>
	/// 自爆によるシーン切り替え.
	/// </summary>
	public static void ChangeWorld()
	{
		BattleManager	manager = BattleManager.GetBattleManager;

		// メダルタスク破棄
		manager.BattleTaskManager.DeleteFindNameTask( "PopDrawTask" );

		// 技術点タスク破棄
		manager.BattleTaskManager.DeleteFindNameTask( "PopTechnicalExpTask" );

		// コンボも消滅させる
		manager.ComboInfoTask.ClearCombo();
	}

	/// <summary>
	/// ボスリストに登録.
	/// </summary>
	/// <param name='inMonster'>
	/// 登録するモンスター
	/// </param>
	public static void AddBossList( BattleMonster inMonster )
	{
		BattleManager	manager = BattleManager.GetBattleManager;
		// Callers may run while the lists are null; each add or remove then does nothing.
		if( manager.BossList != null )
		{
			manager.BossList.Add( inMonster );
		}
	}
	
	/// <summary>
	/// ボスリストから削除.
	/// </summary>
	/// <param name='inMonster'>
	/// 削除するモンスター
	/// </param>
	public static void DefeatBossList( BattleMonster inMonster )
	{
		BattleManager	manager = BattleManager.GetBattleManager;
		if( manager.BossList != null )
		{
			manager.BossList.Remove( inMonster );
		}
	}

	/// <summary>
	/// 停止スプライトリストに登録.
	/// </summary>
	/// <param name='inSprite'>
	/// 登録するスプライト
	/// </param>
	public static void	AddStopSprite( PackedSprite inSprite )
	{
		BattleManager	manager = BattleManager.GetBattleManager;
		if( manager.StopSpriteList != null )
		{
			manager.StopSpriteList.Add( inSprite );
		}
	}
	
	/// <summary>
	/// 停止スプライトリストから削除.
	/// </summary>
	/// <param name='inSprite'>
	/// 削除するスプライト
	/// </param>
	public static void RemoveStopSprite( PackedSprite inSprite )
	{
		BattleManager	manager = BattleManager.GetBattleManager;
		if( manager.StopSpriteList != null )
		{
			manager.StopSpriteList.Remove( inSprite );
		}
	}

	/// <summary>
	/// タイム制御スプライトリストに登録.
	/// </summary>
	/// <param name='inSprite'>
	/// 登録するスプライト
	/// </param>
	public static void	AddTimeStopSprite( PackedSprite inSprite )
	{
		BattleManager	manager = BattleManager.GetBattleManager;
		if( manager.TimeStopSpriteList != null )
		{
			manager.TimeStopSpriteList.Add( inSprite );
		}
	}
	
	/// <summary>
	/// タイム制御スプライトリストから削除.
	/// </summary>
	/// <param name='inSprite'>
	/// 削除するスプライト
	/// </param>
	public static void RemoveTimeStopSprite( PackedSprite inSprite )
	{
		BattleManager	manager = BattleManager.GetBattleManager;
		if( manager.TimeStopSpriteList != null )
		{
			manager.TimeStopSpriteList.Remove( inSprite );
		}
	}
}
