/*
 * Decides and delivers enemy loot after a defeat. EntryEnemyPrize or DirectEnemyPrize first
 * records the defeat. It then rolls a drop tier with CalcDropDifficulty, using the monster's
 * parameter table and the shared static luck and bonus values. It grants the prize through
 * BattleUtility.GainPrize and records the drop in BattleParam. Unless the call is direct, it
 * queues a BattlePrizeTask that flies a prize sprite to the player, circles them and, when it
 * finishes, shows a pickup message and plays a coin sound. PrizeEntryNum goes up when a task is
 * queued and down when it finishes, so it counts prize animations still in flight.
 */
using UnityEngine;
using mm;

/// <summary>
/// 戦闘報酬管理クラス
/// </summary>
public class BattlePrize {
	/// <summary>
	/// ライムを出す報酬ID
	/// </summary>
	private const int cLimePrizeID = 261;

	/// <summary>
	/// エントリ数
	/// </summary>
	public static int PrizeEntryNum {
		// Incremented in EntryPrizeTask and decremented in BattlePrizeTask.DoFinishTask; nothing
		// in this class resets it.
		get;
		set;
	}

	/// <summary>
	/// この戦闘中に有効な運に倍数を掛けた値
	/// </summary>
	public static int BattleLuck {
		// Multiplies every tier's table drop rate in CalcDropDifficulty; at 0, only PartnerBouns
		// can make a drop happen.
		get;
		set;
	}

	/// <summary>
	/// パートナーボーナス
	/// </summary>
	public static int PartnerBouns {
		// Added flat to each tier's rate after the luck and special multipliers, on the same 0 to
		// 9999 roll scale.
		get;
		set;
	}

	/// <summary>
	/// 特殊な方法でTPを回収したときのボーナス
	/// </summary>
	public static float SpecialBouns {
		// Applied only when the monster was defeated in a special way and the value is above 0; it
		// stays set until SetSpecialBouns is called again.
		get;
		set;
	}

	/// <summary>
	/// 報酬のタイプを選出する
	/// </summary>
	/// <param name="inParams">判定対象のパラメータ</param>
	/// <param name="inIsSpecialDefeat">特殊な方法で倒したフラグ</param>
	/// <returns>報酬タイプ</returns>
	private static PlayerParam.eDifficultyType CalcDropDifficulty( Params.Param inParams, bool inIsSpecialDefeat ) {
		// Tries tiers from the current battle difficulty down to the lowest and returns the first
		// that passes its roll, so a drop is never above the battle's difficulty; None when every
		// roll fails. The rate for tier i is read at MM_DROP_RATE_EASY + i, so those members must
		// be contiguous and in tier order.
		PlayerParam.eDifficultyType Difficulty = PlayerParam.eDifficultyType.None;
		int DifficultyValue = (int)BattleParam.GetBattleParam.Difficulty;

		for ( int i = DifficultyValue; i >= 0; i-- ) {
			// int.Parse throws if the table entry is not integer text.
			int Rate = BattlePrize.BattleLuck * int.Parse( inParams[ (Params.Member)( (int)Params.Member.MM_DROP_RATE_EASY + i ) ] );
			if ( inIsSpecialDefeat && SpecialBouns > 0.0f ) {
				// Rounds up, so a positive rate with any bonus above 0 stays at least 1.
				Rate = (int)Mathf.CeilToInt( Rate * SpecialBouns );
			}
			
			//パートナーボーナスを加算
			Rate += BattlePrize.PartnerBouns;
			// Random.Range with int arguments returns 0 to 9999, so Rate is out of 10000 and a
			// Rate of 10000 or more always passes. Example: luck 2 and a table value of 150 give
			// 300; a special bonus of 1.5 makes it 450; a partner bonus of 50 makes 500, which
			// passes on rolls 0 to 499, a 5% chance.
			if ( Rate > Random.Range( 0, 10000 ) ) {
				// Converts the loop index back to a tier counted from Easy, matching the offset
				// used to read the rate.
				Difficulty = (PlayerParam.eDifficultyType)( PlayerParam.eDifficultyType.Easy + i );
				break;
			}
		}
		return Difficulty;
	}

	/// <summary>
	/// 敵の情報の登録
	/// </summary>
	/// <param name="inEnemyID">敵ID</param>
	/// <param name="inVersion">敵バージョン</param>
	private static void EntryEnemyDefeat( EMonster inEnemyID, int inVersion ) {
		// Records a defeat for the report; the two paired boss sets are recorded as both of their
		// bosses at fixed versions 0 or 2, whatever enemy was passed in.
		BattleParam param = BattleParam.GetBattleParam;
		EMonsterSet SetID = param.CurrentEnemySetID;
		PlayerParam.eDifficultyType Difficulty = param.Difficulty;
		if ( SetID == EMonsterSet.BOS_15_16 ) {
			param.NoizeReportEntryDefeat( EMonster.Boss15UG_a, 0, Difficulty );
			param.NoizeReportEntryDefeat( EMonster.Boss16UG_a, 0, Difficulty );
		} else
		if ( SetID == EMonsterSet.BOS_15_16_2 ) {
			param.NoizeReportEntryDefeat( EMonster.Boss15UG_c, 2, Difficulty );
			param.NoizeReportEntryDefeat( EMonster.Boss16UG_c, 2, Difficulty );
		} else
		if ( SetID == EMonsterSet.BOS_03_00 && inEnemyID == EMonster.Boss03_01_a ) {
			//卵の情報帯は出す必要がない
			param.NoizeReportEntryDefeat( EMonster.Boss03_00_a, 0, Difficulty );
			param.NoizeReportEntryDefeat( EMonster.Boss03_02_a, 0, Difficulty );
		} else {
			param.NoizeReportEntryDefeat( inEnemyID, inVersion, Difficulty );
			
			//卵BOSS->孵化後BOSSに変更
			if( inEnemyID == EMonster.Boss03_02_a || inEnemyID == EMonster.Boss03_03_a ) {
				// Defeating Boss03_02_a or Boss03_03_a also records Boss03_00_a at version 0.
				param.NoizeReportEntryDefeat( EMonster.Boss03_00_a, 0, Difficulty );
			}
		}
	}

	/// <summary>
	/// 敵のドロップの登録
	/// </summary>
	/// <param name="inEnemyID">敵ID</param>
	/// <param name="inVersion">敵バージョン</param>
	/// <param name="inDifficultyType">難易度</param>
	private static void EntryEnemyDrop( EMonster inEnemyID, int inVersion, PlayerParam.eDifficultyType inDifficultyType ) {
		// Enemies whose IDs fall, inclusively, between AllRange00_001 and BattleBoat_06_001 in
		// enum order get a drop recorded at all four difficulties, ignoring inDifficultyType.
		BattleParam param = BattleParam.GetBattleParam;
		
		//オールレンジ対策
		if( (int)inEnemyID >= (int)EMonster.AllRange00_001 && (int)inEnemyID <= (int)EMonster.BattleBoat_06_001 )
		{
			param.NoizeReportEntryDrop( inEnemyID, inVersion, PlayerParam.eDifficultyType.Easy );
			param.NoizeReportEntryDrop( inEnemyID, inVersion, PlayerParam.eDifficultyType.Normal );
			param.NoizeReportEntryDrop( inEnemyID, inVersion, PlayerParam.eDifficultyType.Hard );
			param.NoizeReportEntryDrop( inEnemyID, inVersion, PlayerParam.eDifficultyType.Ultimate );
		}else
		{
			EMonsterSet SetID = param.CurrentEnemySetID;
			if ( SetID == EMonsterSet.BOS_03_00 && inEnemyID == EMonster.Boss03_01_a ) {
				//卵の情報帯は出す必要がない
				param.NoizeReportEntryDrop( EMonster.Boss03_00_a, 0, inDifficultyType );
				param.NoizeReportEntryDrop( EMonster.Boss03_02_a, 0, inDifficultyType );
			} else {
				param.NoizeReportEntryDrop( inEnemyID, inVersion, inDifficultyType );
				
				//卵BOSS->孵化後BOSSに変更
				if( inEnemyID == EMonster.Boss03_02_a || inEnemyID == EMonster.Boss03_03_a ) {
					param.NoizeReportEntryDrop( EMonster.Boss03_00_a, inVersion, inDifficultyType );
				}			
			}
		}
	}
	
	/// <summary>
	/// 戦利品回収本体
	/// </summary>
	/// <param name="inMonster">対象のモンスター</param>
	/// <param name="inIsDirect">ダイレクト引き付けフラグ</param>
	private static void EntryEnemySub( BattleMonster inMonster, bool inIsDirect ) {
		// The defeat is recorded before the drop roll, so it counts even when nothing drops or
		// GainPrize refuses the prize.
		Params.Param Param = inMonster.Param;

		// 倒した情報を登録
		EntryEnemyDefeat( inMonster.MonsterId, inMonster.MonsterVersion );
		if( inMonster.IsFlag( BattleObject.eFlag.GAUGE_BS ) )
		{
			//本文VS戦闘なら、BOSリストを更新する
			BattleUtility.DefeatBossList(inMonster);
		}

		// 戦利品の決定
		PlayerParam.eDifficultyType Difficulty = CalcDropDifficulty( Param, inMonster.IsSpecialDefeat );
		// Cleared right after the roll, so a special defeat boosts only this one drop check.
		inMonster.IsSpecialDefeat = false;
		if ( Difficulty == PlayerParam.eDifficultyType.None ) {
			return;
		}

		// 戦利品の取得
		int PrizeID = int.Parse( Param[ (Params.Member)( (int)Params.Member.MM_DROP_ITEM_EASY + (int)Difficulty ) ] );
		// When GainPrize returns false, no animation is queued and no drop is recorded.
		if ( !BattleUtility.GainPrize( PrizeID ) ) {
			return;
		}

		// チュートリアル以外
		if ( !inIsDirect ) {
			BattlePrize.BattlePrizeTask.ePrizeType Type;

			// IDで特別扱い
			if ( PrizeID == cLimePrizeID ) {
				Type = BattlePrize.BattlePrizeTask.ePrizeType.Lime;
			} else
			if ( (int)inMonster.MonsterId >= (int)EMonster.AllRange00_001 && (int)inMonster.MonsterId <= (int)EMonster.BattleBoat_06_001 ) {
				// オールレンジの敵である場合、ぶたはーとを出す
				Type = BattlePrize.BattlePrizeTask.ePrizeType.Buta;
			} else {
				Type = (BattlePrize.BattlePrizeTask.ePrizeType)( (int)BattlePrize.BattlePrizeTask.ePrizeType.Easy + (int)Difficulty );
			}
			
			// 戦利品の演出
			EntryPrizeTask( Type, inMonster.ScreenPosition, inMonster.ZOffset );
		}

		// モンスター情報
		EntryEnemyDrop( inMonster.MonsterId, inMonster.MonsterVersion, Difficulty );
	}

	/// <summary>
	/// エネミー戦利品回収処理
	/// </summary>
	/// <param name="inMonster">対象のモンスター</param>
	public static void EntryEnemyPrize( BattleMonster inMonster ) {
		EntryEnemySub( inMonster, false );
	}

	/// <summary>
	/// エネミー戦利品回収処理
	/// </summary>
	/// <param name="inMonster">対象のモンスター</param>
	public static void DirectEnemyPrize( BattleMonster inMonster ) {
		// Same flow with the animation skipped; the defeat, the prize and the drop record still
		// happen.
		EntryEnemySub( inMonster, true );
	}

	/// <summary>
	/// 回収処理とドロップの登録
	/// </summary>
	/// <param name="inPrizeID">報酬ID</param>
	/// <param name="inPrizeType">報酬の種類</param>
	/// <param name="inScreenPosition">画面上の座標</param>
	/// <param name="inZOffset">Zオフセット</param>
	public static void EntryPrizeDrop( int inPrizeID, BattlePrize.BattlePrizeTask.ePrizeType inPrizeType, Vector2 inScreenPosition, float inZOffset ) {
		// Grants a known prize ID without a drop roll or any monster records; the animation is
		// queued only when GainPrize succeeds.
		if ( !BattleUtility.GainPrize( inPrizeID ) ) {
			return;
		}
		EntryPrizeTask( inPrizeType, inScreenPosition, inZOffset );
	}

	/// <summary>
	/// 戦利品の登録
	/// </summary>
	/// <param name="inPrizeType">戦利品タイプ</param>
	/// <param name="inScreenPosition">画面上座標</param>
	/// <param name="inZOffset">Zオフセット</param>
	public static void EntryPrizeTask( BattlePrize.BattlePrizeTask.ePrizeType inPrizeType, Vector2 inScreenPosition, float inZOffset ) {
		BattlePrize.BattlePrizeTask BattlePrizeTask = new BattlePrize.BattlePrizeTask( inPrizeType, inScreenPosition, inZOffset );
		BattleManager.GetBattleManager.BattleTaskManager.AddTask( BattlePrizeTask );
		// Balanced by the decrement in BattlePrizeTask.DoFinishTask.
		PrizeEntryNum++;
	}

	/// <summary>
	/// 特殊ボーナスを取る
	/// </summary>
	/// <param name="inSpecialBouns">ボーナス割合</param>
	public static void SetSpecialBouns( float inSpecialBouns ) {
		BattlePrize.SpecialBouns = inSpecialBouns;
	}

	/// <summary>
	/// 戦利品を受け取るタスク
	/// </summary>
	public class BattlePrizeTask : TaskBase {
		/// <summary>
		/// 戦利品の種類
		/// </summary>
		public enum ePrizeType {
			Easy = 0,
			Normal,
			Hard,
			Expert,
			Buta,
			Lime
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inPrizeType">戦利品タイプ</param>
		/// <param name="inScreenPosition">画面上座標</param>
		/// <param name="inZOffset">Zオフセット</param>
		public BattlePrizeTask( ePrizeType inPrizeType, Vector2 inScreenPosition, float inZOffset ) : base( "BattlePrizeTask" ) {
			// The player is captured once and targeted every frame until DoFinishTask clears the
			// reference.
			BattlePlayerObject = BattlePlayer.GetBattlePlayer;

			ScreenPosition = inScreenPosition;
			ZOffset = inZOffset;

			SpritePrefab SpriteManager = BattleManager.GetBattleManager.BattlePrefab;
			SpritePrefab.PrefabInfo PrefabInfo = SpriteManager.FindSpritePrefab( "Prize" );
			// Maps each prize type to sprite index 0 to 5, equal to its enum value; any other
			// value keeps index 0.
			int n = 0;
			switch ( inPrizeType ) {
			case ePrizeType.Easy:
				n = 0;
				break;
			case ePrizeType.Normal:
				n = 1;
				break;
			case ePrizeType.Hard:
				n = 2;
				break;
			case ePrizeType.Expert:
				n = 3;
				break;
			case ePrizeType.Buta:
				n = 4;
				break;
			case ePrizeType.Lime:
				n = 5;
				break;
			}

			PrizeSprite = new AnimSprite( PrefabInfo.CreateSprite( Vector3.zero, n ) );


			// Places the sprite at the spawn point before the first update.
			UpdatePosition();

			MovePhase = eMovePhase.Line;
			SpinStartLength = cSpinStartLength;

			// Counted down by Time.deltaTime only in the spin phase, so 1.5 means the spin lasts
			// 1.5 seconds; it stays full during the straight phase.
			SpinFrame = cSpinFrameMax;
		}

		//--------------------- プライベートメンバ ---------------------

		private const float cSpinFrameMax = 1.5f;
		private const float cSpinStartLength = 240.0f;
		/// <summary>
		/// Y distances are multiplied by 3 before the distance and angle maths and divided back
		/// afterwards, so the prize approaches and circles the player on an ellipse three times
		/// wider than it is tall on screen.
		/// </summary>
		private const float cPrizeFlatParam = 3.0f;
		private const float cPrizeSpeed = 48.0f;
		/// <summary>
		/// Degrees per 60 fps frame: 1012.5 degrees a second, about 4.2 turns over the 1.5 second
		/// spin.
		/// </summary>
		private const float cPrizeSpinSpeed = 16.875f;

		private enum eMovePhase {
			Line = 0,
			Spin,
		}

		private AnimSprite		PrizeSprite			{ get; set; }

		private BattlePlayer	BattlePlayerObject	{ get; set; }

		private Vector2			ScreenPosition		{ get; set; }

		private float			ZOffset				{ get; set; }

		private eMovePhase		MovePhase			{ get; set; }

		private float			WorkAngle			{ get; set; }

		private float			SpinFrame			{ get; set; }

		private float			SpinStartLength		{ get; set; }

		private float			SpinLength			{ get; set; }


		/// <summary>
		/// 位置更新
		/// </summary>
		private void UpdatePosition() {
			Vector2 Pos = ScreenPosition;
			// Draw priority is taken from the ground position before ZOffset lifts the sprite, so
			// height does not change sorting.
			PrizeSprite.Priority = BattleObject.CalcDrawPriority( Pos );
			Pos.y -= ZOffset;
			PrizeSprite.Position = CalcCamera.ScreenToGlobal( Pos, PrizeSprite.Priority );
		}

		/// <summary>
		/// 現在の移動フェイズを取得
		/// </summary>
		private void GetMovePhase() {
			eMovePhase LastPhase = MovePhase;

			Vector2 Work = new Vector2( ScreenPosition.x - BattlePlayerObject.ScreenPosition.x, ScreenPosition.y * cPrizeFlatParam - BattlePlayerObject.ScreenPosition.y * cPrizeFlatParam );
			float SpinLength = Work.magnitude;
			// Switches to Spin once the stretched distance minus one 48 step is within
			// SpinStartLength, that is at 288 or less with the initial 240; nothing sets Line
			// again, so the switch is one-way.
			if ( SpinStartLength >= SpinLength - cPrizeSpeed ) {
				MovePhase = eMovePhase.Spin;
				// フェイズが変わったときだけ
				if ( LastPhase != MovePhase ) {
					// At the switch, the current bearing and distance become the spin's start
					// angle and radius.
					WorkAngle = Mathf.Atan2( Work.x, Work.y );
					SpinStartLength = SpinLength;
				}
			}
		}

		public override void UpdateTask() {
			// Scales the per-frame constants to elapsed time: 1.0 at 60 fps, 2.0 at 30 fps.
			float Fps = Time.deltaTime * 60.0f;
			
			//移動フェイズの取得
			GetMovePhase();
			switch ( MovePhase ) {
			    //直線移動処理
				case eMovePhase.Line: {
						Vector2 Work = new Vector2( ScreenPosition.x - BattlePlayerObject.ScreenPosition.x, ScreenPosition.y * cPrizeFlatParam - BattlePlayerObject.ScreenPosition.y * cPrizeFlatParam );
						// Work points from the player to the prize, so subtracting its sine and
						// cosine parts moves the prize toward the player.
						float workAngle = Mathf.Atan2( Work.x, Work.y );
						// A prize directly right of the player gives an angle of π/2, sin 1 and
						// cos 0, so it moves 48 left at 60 fps; straight vertical motion gives a
						// 96 step in stretched y, which is 32 on screen.
						float Len = cPrizeSpeed * ( 1.0f + Mathf.Abs( Mathf.Cos( workAngle ) ) ) * Fps;
	
						Vector2 Move = ScreenPosition;
						Move.y *= cPrizeFlatParam;
						Move.x -= Mathf.Sin( workAngle ) * Len;
						Move.y -= Mathf.Cos( workAngle ) * Len;
						Move.y /= cPrizeFlatParam;
						ScreenPosition = Move;
					}
					break;

					//プレイヤーの周りを回る移動処理
				case eMovePhase.Spin:
					// The factor rises from 0 at the spin start to 1 when SpinFrame reaches 0 and
					// blends the radius between SpinStartLength and 0.
					SpinLength = Utility.Smooth( 0, SpinStartLength, ( cSpinFrameMax - SpinFrame ) / cSpinFrameMax );
	
					SpinFrame -= Time.deltaTime;
	
					Vector2 Pos;
					Pos.x = BattlePlayerObject.ScreenPosition.x + Mathf.Sin( WorkAngle ) * SpinLength;
					Pos.y = BattlePlayerObject.ScreenPosition.y * cPrizeFlatParam + Mathf.Cos( WorkAngle ) * SpinLength;
					Pos.y /= cPrizeFlatParam;
					ScreenPosition = Pos;
	
					// プレイヤーの周りを回らせる
					WorkAngle -= cPrizeSpinSpeed * Fps * Mathf.Deg2Rad;
					break;
			}

			
			//高さを合わせて位置を更新し、時間切れならタスクを削除する
			float WorkZOffset = BattlePlayerObject.ZOffset + BattlePlayerObject.Height / 2.0f;
			// Uses the same time factor as the radius, which stays 0 throughout the straight
			// phase.
			ZOffset = Utility.Smooth( WorkZOffset, ZOffset, ( cSpinFrameMax - SpinFrame ) / cSpinFrameMax );
			UpdatePosition();

			// The task ends only after the spin time runs out; the straight phase has no time
			// limit.
			if ( SpinFrame <= 0 ) {
				RemoveTask();
			}
		}

		public override void DoFinishTask() {
			// Shows the pickup message at the prize's last position and plays the coin sound at
			// the player's sprite.
			PopMessageTask.EntryMessage( PopMessageTask.eType.Get, ScreenPosition, ZOffset );
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_coin_get, BattlePlayerObject.NekuSprite.Position );
			PrizeSprite.DeleteSprite();
			BattlePlayerObject = null;
			// Balances the increment in EntryPrizeTask.
			PrizeEntryNum--;
		}
	}
}
