/*
 * Throws a slashed object in the swipe direction in one step. GetIsBootPsychic prefers a catchable
 * OBSTACLE under the slash and, only at rank C, falls back to a catchable ENEMY, storing the
 * choice in SlashObject when booting. DoInitTask enters FuncDelay, the only state. Its init,
 * Func_SlashObject, shows the effect, spends power once and throws. Its update, Func_Delay, counts
 * DelayFrame down and then removes the task.
 */
#define RELEASE

public class PsychokinesisS : PsychicsBase {


	/// <summary>
	/// スリンガー制御を終えてから何フレーム経過していたら終了するかのフレーム
	/// </summary>
	private const float cDelaySetFrame = 8.0f / 60;


	/// <summary>
	/// バッジ[サイコキネシスＳ]のエフェクトで使用するスプライトの描画アニメID
	/// </summary>
	private enum eAnimID {
		Base = 16,					// [本体]基本はこれしか表示されない
	}


	/// <summary>
	/// BattleCamera へ参照しやすいようにするプロパティ
	/// </summary>
	private BattleCamera BattleCameraObject {
		get;
		set;
	}


	/// <summary>
	/// エフェクト用スプライト
	/// </summary>
	private AnimSprite EffectSprite {
		get;
		set;
	}


	/// <summary>
	/// 終了遅延時間
	/// </summary>
	private float DelayFrame {
		get;
		set;
	}



	/// <summary>
	/// 制御を行うオブジェクト
	/// </summary>
	private BattleObject SlashObject {
		get;
		set;
	}



	/// <summary>
	/// コンストラクタ
	/// </summary>
	public PsychokinesisS( BattleBadge inParentBadge ) : base( "PsychokinesisS", inParentBadge ) {
		// 参照を調べておく
		BattleCameraObject = BattleCamera.GetBattleCamera;

		// サイコキネシスは浮くタイプのアクション
		PsychicAction = BattleBadge.eActionType.PSYCHICS_FLOAT;


		// 描画に必要なデータ群を生成
		SpritePrefab lBattlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo lPsychokinesisPrefab = lBattlePrefab.AddSpritePrefab( "Psychokinesis", "Player/psychics/BtlPsy_Psychokinesis" );
		ParentBadge.CreateBadgeSprite( lPsychokinesisPrefab );

		// エフェクトを生成
		EffectSprite = new AnimSprite( lPsychokinesisPrefab.CreateSprite( UnityEngine.Vector2.zero ) );
		EffectSprite.Hide( true );
		EffectSprite.SetActive( false );

		// 時間停止に登録
		BattleUtility.AddTimeStopSprite( EffectSprite.Sprite );


		// 状態関数を登録
		State.Add( new StateFuncs.StateFuncBase( "FuncDelay", Func_Delay, Func_SlashObject ) );
	}


	/// <summary>
	///	テクスチャの開放
	/// </summary>
	public override void ReleaseTexture() {
		// 時間停止から外す
		BattleUtility.RemoveTimeStopSprite( EffectSprite.Sprite );

		// エフェクトの破棄
		EffectSprite.DeleteSprite();
		EffectSprite = null;
	}

	/// <summary>
	/// タスクが起動するかどうかを調べる
	/// </summary>
	public override bool GetIsBootPsychic( bool inIsBoot ) {
		// スラッシュ対象になっている把持可能なオブジェクトを探す
		BattleObject lTargetedObject = null;
		BattleObject lThirdPeopleObject = null;


		// 障害物で把持できるものをスラッシュしているなら発動
		lTargetedObject = PlayerObject.BattleTouch.GetSlashObject( BattleObject.eBattleObjectType.OBSTACLE );
		// An obstacle that cannot be caught is dropped as a candidate, so the enemy check below
		// can still boot the psychic.
		if( lTargetedObject != null && 
			! PsychicUtility.IsCheckCatchObject( lTargetedObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS ) ) {

			// 把持できないオブジェクトは対象外
			lTargetedObject = null;
		}


		// Drankが[Ｃ]の場合にだけ判定
		if( ParentBadge.Param.PsychicsRank == BadgeParam.ePsychicsRank.C ) {
			// 第３者で把持できるものをスラッシュしているなら発動
			lThirdPeopleObject = PlayerObject.BattleTouch.GetSlashObject( BattleObject.eBattleObjectType.ENEMY );
			if( lThirdPeopleObject != null && 
				! PsychicUtility.IsCheckCatchObject( lThirdPeopleObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS ) ) {

				// 把持できないオブジェクトは対象外
				lThirdPeopleObject = null;
			}
		}


		// 制御を行うオブジェクトを選択
		if( lTargetedObject != null ) {
			// 制御を起動させるオブジェクトの参照を取っておく
			if( inIsBoot ) {
				SlashObject = lTargetedObject;
			}

			// 制御を起動してよい判定
			return true;
		}
		else if( lThirdPeopleObject != null ) {
			// 制御を起動させるオブジェクトの参照を取っておく
			if( inIsBoot ) {
				SlashObject = lThirdPeopleObject;
			}

			// 制御を起動してよい判定
			return true;
		}


		return false;
	}



#region Func

	/// <summary>
	///	オブジェクトを制御する
	/// </summary>
	private void Func_SlashObject() {
		UnityEngine.Vector2 lTargetPosition = SlashObject.DrawPosition;

		// エフェクト準備
		EffectSprite.SetActive( true );
		EffectSprite.PlayAnimation( (int)eAnimID.Base, true );
		EffectSprite.SetShow( true );
		// The effect is placed at a fixed depth of 46.9 over the object.
		EffectSprite.Position = CalcCamera.ScreenToGlobal( lTargetPosition, 46.9f );


		// フラッシュを報告
		ParentBadge.UseFlash();



		// ＨＰを消費
		ParentBadge.UsePsychics();

		// 効果音を鳴らす
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_sycokinesis_s, EffectSprite.Position );


		// オブジェクトをスワイプした方向へ投げる
		UnityEngine.Vector2 lThrowVector = PlayerObject.BattleTouch.SlashVector;
		// Only the slash direction counts. For example, (30, 40) becomes (0.6, 0.8) and is then
		// scaled by RankValue[0]. Unity's Normalize leaves a near-zero vector at zero.
		lThrowVector.Normalize();
		lThrowVector *= RankParam.RankValue[0];

		PsychicUtility.ThrowCatchObject( this, SlashObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS,
											 DamageParam.eDamageID.PHYCOKINESIS_S, lThrowVector , RankParam.RankValue[1] );


		// カメラをオブジェクトへ寄せる
		BattleCameraObject.AimCamera( lTargetPosition );



		// 遅延終了時間を設定 (１フレーム分を保険として加える)
		DelayFrame = cDelaySetFrame + UnityEngine.Time.deltaTime;
	}



	/// <summary>
	/// スリンガー操作終了を待機する
	/// </summary>
	private void Func_Delay() {
		DelayFrame -= UnityEngine.Time.deltaTime;
		if( DelayFrame <= 0 ) {
			RemoveTask();
		}
	}

#endregion Func



	/// <summary>
	/// 優先度が設定されて処理開始する時に一度だけコールされる
	/// </summary>
	public override void DoInitTask() {
		// 通れたのなら発動フラグを立てて、アクションの種類を報告する
		PsychicsHandle = PlayerObject.SetUsePsychics();


		State.SetState( "FuncDelay" );
	}

	/// <summary>
	/// 正しいプロセスを通ったのなら毎フレーム呼ばれる
	/// </summary>
	public override void UpdateTask() {
		// Unlike the drag version, there is no cancel check or per-frame power use here. Power is
		// spent once in Func_SlashObject.
		State.Update();
	}

	/// <summary>
	/// 優先度が切られる時に一度だけコールされる
	/// </summary>
	public override void DoFinishTask() {
		// 発動フラグを戻して、アクションの種類を報告する
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
	}

}
