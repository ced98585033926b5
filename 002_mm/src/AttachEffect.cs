/*
 * Shows an animated effect sprite that follows a BattleObject's screen position, depth and facing
 * while its animation plays. The constructor builds the sprite hidden and inactive, so one
 * instance can be reused many times. EntryAttachEffect starts a run with StartProcess and then
 * adds the instance to the battle's task manager. Each UpdateTask copies the target's position and
 * priority, and removes the task once the animation stops. DoFinishTask returns the instance to
 * idle so it can be started again.
 */
using UnityEngine;

/// <summary>
/// アタッチエフェクト用クラス
/// 衝突用
/// </summary>
public class AttachEffect : TaskBase {

	/// <summary>
	/// 処理待機中かどうかのプロパティ
	/// </summary>
	public bool IsProcessIdle { get; set; }

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="inPrefabInfo">SpritePrefab.PrefabInfo</param>
	public AttachEffect( SpritePrefab.PrefabInfo inPrefabInfo ) : base( "AttachEffect" ) {
		// Starts idle; StartProcess clears this flag and DoFinishTask sets it again, so callers
		// can pick a free instance by checking it.
		IsProcessIdle = true;
		EffectSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
		EffectSprite.Hide( true );
		EffectSprite.SetActive( false );
		// ReleaseTexture undoes this registration before it deletes the sprite.
		BattleUtility.AddTimeStopSprite( EffectSprite.Sprite );

		AttachObject = null;
	}

	/// <summary>
	/// テクスチャ開放
	/// </summary>
	public void ReleaseTexture() {
		// After this EffectSprite is null, so any later StartProcess, UpdateTask or DoFinishTask
		// would throw a NullReferenceException.
		BattleUtility.RemoveTimeStopSprite( EffectSprite.Sprite );
		EffectSprite.DeleteSprite();
		EffectSprite = null;
	}

	/// <summary>
	/// エフェクトSpriteのプロパティ
	/// </summary>
	private AnimSprite EffectSprite { get; set; }

	/// <summary>
	/// アタッチしているBattleObjectのプロパティ
	/// </summary>
	private BattleObject AttachObject { get; set; }


	/// <summary>
	/// ヒットストップ中かどうかのプロパティ
	/// </summary>
	bool IsHitStop { get; set; }

	/// <summary>
	/// 衝突プロセスの開始
	/// </summary>
	public void StartProcess( BattleObject inObject, int inAnimID , float inOffset ) {
		// AttachObject is set here before UpdatePosition runs, because UpdatePosition reads it.
		IsProcessIdle = false;
		AttachObject = inObject;

		Offset = inOffset;

		// 表示設定
		EffectSprite.SetActive( true );
		EffectSprite.SetShow( true );
		
		// アニメーション再生
		EffectSprite.PlayAnimation( inAnimID , true );
		// This fixed depth is only used for the first placement; from the next UpdateTask on,
		// UpdatePriority replaces it with the target's Priority plus Offset, e.g. 40 + 0.5 = 40.5.
		EffectSprite.Priority = 46.9f;

		// 座標計算
		UpdatePosition();
	}

	/// <summary>
	/// 衝突プロセスの終了
	/// </summary>
	public void EndProcess() {
		// Does nothing while idle; the task ends through the animation, since UpdateTask removes
		// it once IsAnimating returns false.
		if( IsProcessIdle == false ) {
			// アニメーション停止
			( (AutoSpriteBase)EffectSprite.Sprite ).StopAnim();
		}
	}

	/// <summary>
	/// オフセット値
	/// </summary>
	private float Offset { get; set; }

	//***********************************************************************
	// private
	//***********************************************************************

	/// <summary>
	/// 優先度の更新
	/// </summary>
	private void UpdatePriority() {
		// z値更新
		float lPriority = AttachObject.Priority + Offset;
		EffectSprite.Priority = lPriority;
	}

	/// <summary>
	/// 座標の更新
	/// </summary>
	private void UpdatePosition() {
		// アタッチしているエネミー（プレイヤー）の座標にあわせる
		Vector2 lPos = AttachObject.DrawPosition;

		// エフェクト座標計算
		EffectSprite.transform.position = CalcCamera.ScreenToGlobal( lPos , EffectSprite.Priority );

		// 回転値を代入
		float lRotY = 0;
		// Every direction other than LEFT turns the sprite 180 degrees around Y.
		if( AttachObject.Dir != BattleObject.eBattleObjectDir.LEFT ) {
			lRotY = 180f;
		}
		EffectSprite.transform.rotation = Quaternion.Euler( 0f , lRotY , 0f );
	}


	//***********************************************************************
	// public
	//***********************************************************************

	/// <summary>
	/// アタッチエフェクトタスクの処理
	/// </summary>
	public override void UpdateTask() {

		// ヒットストップ中は描画以外の処理を行わない
		if( IsHitStop ) {
			// While IsHitStop is true the effect is frozen in place and cannot end itself.
			return;
		}

		// アニメーションしていないなら削除
		if( EffectSprite.IsAnimating() == false ) {
			RemoveTask();
			return;
		}

		// 座標更新
		UpdatePriority();
		// Runs after UpdatePriority because ScreenToGlobal takes the new Priority as its depth.
		UpdatePosition();
	}

	/// <summary>
	/// 終了処理
	/// </summary>
	public override void DoFinishTask() {
		IsProcessIdle = true;
		EffectSprite.Hide( true );
		EffectSprite.SetActive( false );
		AttachObject = null;
	}

	//------------------------------------------------------

	/// <summary>
	/// エントリー
	/// </summary>
	/// <param name="inObject">対象キャラクター</param>
	public static void EntryAttachEffect( BattleObject inObject , AttachEffect inEffect , int inAnimID , float inOffset ) {
		// StartProcess runs before AddTask so the sprite is shown and placed before its first
		// update.
		inEffect.StartProcess( inObject , inAnimID , inOffset );
		// タスク登録
		BattleManager.GetBattleManager.PsychicsTaskManager.AddTask( inEffect );
	}
}
