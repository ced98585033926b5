/*
 * Charges and fires a horizontal laser from the player. It has a Single form that uses the parent
 * badge and a Double form that needs a pair of stacked badges, chosen by the badge's PsychicsID.
 * GetIsBootPsychic requires a held touch, no running laser of the same type, and the variant
 * check, which also captures the pair on a real boot. DoInitTask raises the shared type flag and
 * enters Charge; holding through the charge time consumes the badges and fires, while releasing
 * ends early. Shot damages enemies once, and End waits 0.2 s before removing the task, whose
 * finish clears the flag again.
 */
using System.Collections;
using UnityEngine;

/*--ファイル概要---------------------------------------

レーザーノヴァサイキック

-----------------------------------------------------*/
/// <summary>
/// レーザーノヴァサイキック
/// </summary>
public class LaserNova : PsychicsBase
{
	/// <summary>
	/// 起動チェックデリゲート
	/// </summary>
	private delegate bool BootCheckDelegateFunc( bool inIsBoot );

	/// <summary>
	/// アニメーションID
	/// </summary>
	private enum eAnimID
	{
		Shot = 0,
		ConvergenRay = 2,
		Hit = 3,
	}

	/// <summary>
	/// レーザータイプ
	/// </summary>
	private enum eLaserType
	{
		Single,
		Double,
	
		Max
	};

	private const int cConvergentEffectNum = 8;            // 輝線が出るか
	/// <summary>
	/// 1/15 s between convergent-ray spawns during Charge, about four frames at 60 fps.
	/// </summary>
	private const float cConvergentSetFrame = 1.0f / 15.0f;
	/// <summary>
	/// About 0.833 s of holding after DoInitTask before the laser fires.
	/// </summary>
	private const float cIntervalSetFrame = 0.3f / 0.36f;   // 仕様任せ
	private const float cEndSetFrame = 0.2f;                // 仕様任せ
	private const float cOffsetDamageX = 300.0f;            // ダメージ判定用
	/// <summary>
	/// Set as DelayFrame when the shot starts; Func_Shot applies damage once DelayFrame is at or
	/// below it.
	/// </summary>
	private const float cDamageFrame = 1.0f / 12.0f;
	/// <summary>
	/// Half-height of the vertical hit band in DamageCheck, widened by each enemy's Thick.
	/// </summary>
	private const float cDamageHeight = 48.0f;
	private const int cEffectNum = 8;

	/// <summary>
	/// 共通スタティック変数
	/// </summary>
	private static bool[] IsBootCheck = new bool[(int)eLaserType.Max];

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="inParentBadge">親バッジハンドル</param>
	public LaserNova( BattleBadge inParentBadge ) : base( "LaserNova", inParentBadge )
	{
		PsychicAction = BattleBadge.eActionType.PSYCHICS_SHOT;
		IsLandOnly = true;

		// スプライトのプリロード
		SpritePrefab prefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo prefabInfo = prefab.AddSpritePrefab( "LaserNova", "Player/psychics/BtlPsy_ChargeLaser" );
		// バッジスプライト生成
		ParentBadge.CreateBadgeSprite( prefabInfo );

		// 各バージョン設定
		if( ParentBadge.Param.PsychicsID == BadgeParam.ePsychicsType.CHARGELASER_P )
		{
			LaserType = eLaserType.Single;
			LaserNoveBootCheckFunc = SingleBootCheckDelegateFunc;
		}
		else
		{
			LaserType = eLaserType.Double;
			LaserNoveBootCheckFunc = DoubleBootCheckDelegateFunc;
			// Two slots, matching the pair size that DoubleBootCheckDelegateFunc passes to
			// IsCheckPairBadge.
			PairBadgeList = new BattleBadge[2];
		}

		// 初期設定
		ConvergentTask = new ConvergentEffectTask( PlayerObject, prefabInfo, cConvergentEffectNum, cConvergentEffectNum * 2 );
		LaserSprite = new AnimSprite( prefabInfo.CreateSprite( Vector3.zero ) );
		LaserSprite.Hide( true );
		LaserSprite.SetActive( false );
		BattleUtility.AddTimeStopSprite( LaserSprite.Sprite );

		// エフェクトスプライト初期化
		EffectList = new AnimSprite[cEffectNum];
		for( int i = 0; i < cEffectNum; i++ )
		{
			EffectList[i] = new AnimSprite( prefabInfo.CreateSprite( Vector3.zero ) );
			EffectList[i].Hide( true );
			EffectList[i].SetActive( false );
			BattleUtility.AddTimeStopSprite( EffectList[i].Sprite );
		}

		// 公開
		IsBootCheck[(int)LaserType] = false;

		// ステイトの追加
		State.Add( new StateFuncs.StateFuncBase( "Charge", Func_Charge ) );
		State.Add( new StateFuncs.StateFuncBase( "Shot", Func_Shot ) );
		State.Add( new StateFuncs.StateFuncBase( "End", Func_End ) );
	}

	/// <summary>
	/// ディレイフレーム
	/// </summary>
	private float DelayFrame
	{
		get; set;
	}

	/// <summary>
	/// 輝線設定フレーム
	/// </summary>
	private float ConvergentFrame
	{
		get; set;
	}

	/// <summary>
	/// 発射場所
	/// </summary>
	private Vector2 ShotPosition
	{
		get; set;
	}

	/// <summary>
	/// ダメージ用向きFLG
	/// </summary>
	private BattleObject.eBattleObjectDir DamageDir
	{
		get; set;
	}

	/// <summary>
	/// ダメージ済みか
	/// </summary>
	private bool IsSetDamage
	{
		get; set;
	}

	/// <summary>
	/// レーザータイプ
	/// </summary>
	private eLaserType LaserType
	{
		get; set;
	}

	/// <summary>
	/// レーザースプライト
	/// </summary>
	private AnimSprite LaserSprite
	{
		get; set;
	}

	/// <summary>
	/// 輝線タスク
	/// </summary>
	private ConvergentEffectTask ConvergentTask
	{
		get; set;
	}

	/// <summary>
	/// エフェクトスプライト配列
	/// </summary>
	private AnimSprite[] EffectList
	{
		get; set;
	}

	/// <summary>
	/// 同時に起動したバッジ配列
	/// </summary>
	private BattleBadge[] PairBadgeList
	{
		get; set;
	}

	/// <summary>
	/// バッジ起動チェック
	/// </summary>
	private BootCheckDelegateFunc LaserNoveBootCheckFunc
	{
		get; set;
	}

	/// <summary>
	/// テクスチャ開放
	/// </summary>
	public override void ReleaseTexture()
	{
		BattleUtility.RemoveTimeStopSprite( LaserSprite.Sprite );
		LaserSprite.DeleteSprite();
		LaserSprite = null;
		foreach( AnimSprite sprite in EffectList )
		{
			BattleUtility.RemoveTimeStopSprite( sprite.Sprite );
			sprite.DeleteSprite();
		}
		EffectList = null;
		ConvergentTask.ReleaseTexture();
		ConvergentTask = null;

		PairBadgeList = null;
	}

	/// <summary>
	/// チャージステイト
	/// </summary>
	private void Func_Charge()
	{
		// The badges that paid for the shot flash every Charge frame: the parent badge alone, or
		// the pair captured at boot.
		if( LaserType == eLaserType.Single )
		{
			ParentBadge.UseFlash();
		}
		else
		{
			PairBadgeList[0].UseFlash();
			PairBadgeList[1].UseFlash();
		}

		// 輝線エフェクト
		ConvergentFrame -= Time.deltaTime;
		if( ConvergentFrame <= 0.0f )
		{
			// The timer resets to 1/15 s rather than carrying over; the ray position is taken
			// relative to the player's draw position.
			ConvergentFrame = cConvergentSetFrame;
			Vector2 position = BulleteShotChild.BulletShotChildTask.BulletShotCreateParam.ShotSrcPosition( PlayerObject ) - PlayerObject.DrawPosition;
			ConvergentTask.EntryConvergentEffect( (int)eAnimID.ConvergenRay, position, -0.0001f );
		}

		if( PsychicUtility.CheckTouchPush( PlayerObject ) == false )
		{
			// Releasing the touch before the charge completes ends without firing, and UsePsychics
			// is never called on any badge.
			DelayFrame = cEndSetFrame;
			State.SetState( "End" );
		}
		else
		{
			DelayFrame -= Time.deltaTime;
			if( DelayFrame <= 0.0f )
			{
				if( LaserType == eLaserType.Single )
				{
					ParentBadge.UsePsychics();
				}
				else
				{
					PairBadgeList[0].UsePsychics();
					PairBadgeList[1].UsePsychics();
				}

				// 発射位置セット
				ShotPosition = BulleteShotChild.BulletShotChildTask.BulletShotCreateParam.ShotSrcPosition( PlayerObject );

				// 発射開始
				float rotZ = 0.0f;
				// Facing left turns the laser 180 degrees; DamageDir stores the facing at fire
				// time, so turning later does not change which side DamageCheck hits.
				if( PlayerObject.Dir == BattleObject.eBattleObjectDir.LEFT )
				{
					rotZ = 180.0f;
				}
				DamageDir = PlayerObject.Dir;
				LaserSprite.SetActive( true );
				LaserSprite.SetShow( true );
				LaserSprite.PlayAnimation( (int)eAnimID.Shot, true );
				LaserSprite.transform.position = CalcCamera.ScreenToGlobal( ShotPosition, 46.9f );
				LaserSprite.transform.rotation = Quaternion.Euler( 0.0f, 0.0f, rotZ );
				// Func_Shot decrements before comparing, so on the first Shot frame DelayFrame is
				// already below cDamageFrame (0.0833 - 0.0167 = 0.0667) and damage lands then;
				// IsSetDamage keeps it to once per shot.
				DelayFrame = cDamageFrame;
				IsSetDamage = false;

				BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_hado_01_02, PlayerObject.NekuSprite.Position );

				State.SetState( "Shot" );
			}
		}
	}

	/// <summary>
	/// 発射ステイト
	/// </summary>
	private void Func_Shot()
	{
		// 発射完了
		if( LaserSprite.IsAnimating() == false )
		{
			// The end of the Shot animation, not a timer, decides when the laser stops.
			DelayFrame = cEndSetFrame;
			State.SetState( "End" );
		}
		else
		{
			// 発射中
			DelayFrame -= Time.deltaTime;
			if( IsSetDamage == false && DelayFrame <= cDamageFrame )
			{
				DamageCheck();

				IsSetDamage = true;
			}
		}
	}

	/// <summary>
	/// 終了ステイト
	/// </summary>
	private void Func_End()
	{
		DelayFrame -= Time.deltaTime;
		if( DelayFrame <= 0.0f )
		{
			RemoveTask();
		}
	}

	/// <summary>
	/// ダメージ判定
	/// </summary>
	private void DamageCheck()
	{
		// Every enemy is tested once per shot. It counts as hit if it lies inside the vertical
		// band around ShotPosition.y and on the side the laser faced; there is no limit on
		// horizontal distance.
		ArrayList enemyList = BattleManagerObject.EnemyList;
		foreach( BattleObject enemy in enemyList )
		{
			// Y座標判定
			float height = Mathf.Abs( enemy.DrawPosition.y + enemy.MarkOffset.y - ShotPosition.y );
			// For example, an enemy with Thick 20 is hit when its marked y is within 68 units of
			// the shot y.
			if( height > cDamageHeight + enemy.Thick )
			{
				continue;
			}

			// 向きチェック
			if( DamageDir == BattleObject.eBattleObjectDir.RIGHT )
			{
				// 先攻側じゃないなら何もしない
				if( ShotPosition.x > enemy.DrawPosition.x )
				{
					// Facing right hits only enemies at or to the right of the shot x; facing left
					// hits only those at or to its left.
					continue;
				}

			}
			else
			{
				// 後攻側じゃないなら何もしない
				if( ShotPosition.x < enemy.DrawPosition.x )
				{
					continue;
				}
			}

			// ダメージセット
			SetTargetDamage( enemy );
		}
	}

	/// <summary>
	/// ターゲットにダメージをセットする
	/// </summary>
	/// <param name="inTargetEnemy">ターゲットとなる敵</param>
	private void SetTargetDamage( BattleObject inTargetEnemy )
	{
		BattleDamage.eResult result = PsychicUtility.DamageDirect( this, inTargetEnemy, DamageParam.eDamageID.CHARGELASER, ShotPosition );
		// Only a HIT result gets a hit effect, and enemies flagged HITEFF_OFF get none.
		if( result != BattleDamage.eResult.HIT )
		{
			return;
		}

		if( inTargetEnemy.IsFlag( BattleObject.eFlag.HITEFF_OFF ) == true )
		{
			return;
		}

		// ヒット時エフェクト生成
		Vector2 effectPos = inTargetEnemy.DrawPosition;
		effectPos.y = ShotPosition.y;
		float rotZ = 0.0f;
		// The effect sits at the enemy edge nearer the shot, always at the beam's y. An enemy left
		// of the shot gets x + Thick/2 and a 180-degree turn; otherwise x - Thick/2.
		if( effectPos.x < ShotPosition.x )
		{
			effectPos.x += inTargetEnemy.Thick / 2.0f;
			rotZ = 180.0f;
		}
		else
		{
			effectPos.x -= inTargetEnemy.Thick / 2.0f;
		}
		foreach( AnimSprite anim in EffectList )
		{
			// Takes the first inactive sprite of the eight-sprite pool; if all eight are active,
			// this hit shows no effect.
			if( anim.IsActive() == true )
			{
				continue;
			}
			anim.SetActive( true );
			anim.SetShow( true );
			anim.PlayAnimation( (int)eAnimID.Hit, true );
			// Priority is set just below the laser's 46.9.
			anim.transform.position = CalcCamera.ScreenToGlobal( effectPos, 46.9f - 0.0001f );
			anim.transform.rotation = Quaternion.Euler( 0.0f, 0.0f, rotZ );
			break;
		}
	}

	/// <summary>
	/// タスク処理
	/// </summary>
	public override void UpdateTask()
	{
		// キャンセルチェック
		if( GetIsCancelPsychics() == true )
		{
			// A cancel removes the task at once, skipping the state update and End's delay.
			RemoveTask();
			return;
		}

		// ステイト更新
		State.Update();
	}

	/// <summary>
	/// タスク初期化
	/// </summary>
	public override void DoInitTask()
	{
		// Set before anything else, so GetIsBootPsychic rejects another laser of this type from
		// now until DoFinishTask.
		IsBootCheck[(int)LaserType] = true;
		PsychicsHandle = PlayerObject.SetUsePsychics();
		PlayerObject.SetLookDir( PlayerObject.BattleTouch.TouchToScreenPos );
		ConvergentTask.EntryRequestTask();

		ConvergentFrame = cConvergentSetFrame;
		// DelayFrame counts down the charge time in Charge, then the damage delay in Shot, then
		// the end delay in End.
		DelayFrame = cIntervalSetFrame;

		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_hado_01_01, PlayerObject.NekuSprite.Position );

		State.SetState( "Charge" );
	}

	/// <summary>
	/// タスク終了処理
	/// </summary>
	public override void DoFinishTask()
	{
		// Undoes DoInitTask: hides the laser, returns the psychics handle, stops the ray task and
		// clears the type flag.
		LaserSprite.SetShow( false );
		LaserSprite.SetActive( false );
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
		ConvergentTask.RemoveRequestTask();

		IsBootCheck[(int)LaserType] = false;
	}

	/// <summary>
	/// サイキック起動チェック
	/// </summary>
	/// <param name="inIsBoot">起動フラグ</param>
	/// <returns>起動の場合はtrue</returns>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		// パネル押さないと起動不可
		if( PsychicUtility.CheckTouchPush( PlayerObject ) == false )
		{
			return false;
		}

		// フラグが立っているか
		if( IsBootCheck[(int)LaserType] == true )
		{
			// The flag test comes before the variant check. While a laser of this type runs, the
			// Double check never reaches its array copy, so PairBadgeList stays as captured.
			return false;
		}

		// 使用可能なバッジと個数があるか
		if( !LaserNoveBootCheckFunc.Invoke( inIsBoot ) )
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// シングル起動チェック
	/// </summary>
	/// <param name="inIsBoot">起動フラグ</param>
	/// <returns>同時に起動可能なら</returns>
	private bool SingleBootCheckDelegateFunc( bool inIsBoot )
	{
		// Single needs only the parent badge, and no availability is checked here.
		return true;
	}

	/// <summary>
	/// ダブル起動チェック
	/// </summary>
	/// <param name="inIsBoot">起動フラグ</param>
	/// <returns>同時に起動可能なら</returns>
	private bool DoubleBootCheckDelegateFunc( bool inIsBoot )
	{
		BattleBadge[] pairBadgeList;
		// Requires a partner set of PairBadgeList.Length (2) badges; each must be in EXEC status
		// and, when it has a gauge type, have UseNow above 0.
		if( ParentBadge.IsCheckPairBadge( PairBadgeList.Length, out pairBadgeList ) == false )
		{
			return false;
		}

		// ゲージの有無にかかわらず、消費ゲージがあるなら1つ1つのゲージ量もチェック
		foreach( BattleBadge badge in pairBadgeList )
		{
			if( badge.Param.GaugeType != BadgeParam.eBadgeGaugeType.NONE && badge.UseNow <= 0.0f )
			{
				return false;
			}

			if( badge.Status != BattleBadge.eBadgeState.EXEC )
			{
				return false;
			}
		}

		// 配列の設定
		if( inIsBoot == true )
		{
			// Only a real boot copies the pair, so a check with inIsBoot false leaves
			// PairBadgeList unchanged.
			for( int i = 0; i < PairBadgeList.Length; i++ )
			{
				PairBadgeList[i] = pairBadgeList[i];
			}
		}

		return true;
	}

}
