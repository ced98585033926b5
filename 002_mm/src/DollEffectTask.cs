/*
 * Plays one attack or finish effect animation that follows a doll task, and the same instance is
 * reused through an idle flag. EntryDollEffect starts the animation and registers the task with
 * the battle's psychics task manager. Each UpdateTask then copies the doll's priority and draw
 * position until the animation ends, at which point the task removes itself. DoFinishTask hides
 * the sprite and marks the task idle again. SetHitStop freezes both the animation and UpdateTask
 * while it is set.
 */
using System;

public class DollEffectTask : TaskBase
{
	/// <summary>
	/// アニメーション番号類
	/// </summary>
	private enum eAnimID
	{
		PC1_R_doll_10eff_Attack1						= 12,
		PC1_R_doll_10eff_Attack2						= 13,
		PC1_R_doll_10eff_Attack3						= 14,
		PC1_R_doll_11eff_AttackFinish					= 18,
	}
	
	/// <summary>
	/// ドール本体
	/// </summary>
	private AnimSprite EffectSprite { get; set; }
	/// <summary>
	/// ドールのタスク
	/// </summary>
	private ShikiDollChildTask DollTask{ get; set; }
	/// <summary>
	/// エフェクトの種類
	/// </summary>
	private eEffectType Type{ get; set; }
	/// <summary>
	/// ヒットストップ
	/// </summary>
	private bool IsHitStop{ get; set; }
	/// <summary>
	/// タスクが空いているかどうか
	/// </summary>
	public bool IsProcessIdle{ get; set; }
	
	/// <summary>
	/// エフェクトの種類
	/// </summary>
	public enum eEffectType
	{
		Attack01,
		Attack02,
		Attack03,
		Finish,
	};
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="inDollTask">ドールのタスク</param>
	/// <param name="inPrefabInfo">プレハブ</param>
	public DollEffectTask( ShikiDollChildTask inDollTask, SpritePrefab.PrefabInfo inPrefabInfo ) :
		base( "DollEffect" )
	{
		DollTask = inDollTask;
		// Cleared by StartProcess and set again by DoFinishTask, so the flag shows whether the
		// sprite is free to start.
		IsProcessIdle = true;
		
		// 主線類
		EffectSprite = new AnimSprite( inPrefabInfo.CreateSprite( UnityEngine.Vector2.zero ) );
		// Hidden and inactive until StartProcess shows it.
		EffectSprite.Hide( true );
		EffectSprite.SetActive( false );
		// 時間停止スプライトの取得
		BattleUtility.AddTimeStopSprite( EffectSprite.Sprite );
	}
	
	/// <summary>
	/// テクスチャを開放する
	/// </summary>
	public void ReleaseTexture()
	{
		// Undoes the constructor's time-stop registration before deleting the sprite; EffectSprite
		// is null afterwards, so the task must not be started or updated again.
		BattleUtility.RemoveTimeStopSprite( EffectSprite.Sprite );
		EffectSprite.DeleteSprite();
		EffectSprite = null;
	}
	
	/// <summary>
	/// プロセスを始める
	/// </summary>
	/// <param name="inType">エフェクトの種類</param>
	public void StartProcess( eEffectType inType )
	{
		Type = inType;
		IsHitStop = false;
		IsProcessIdle = false;
		// Stays 0 if inType matches none of the four cases.
		int MotionID = 0;
		switch ( inType )
		{
		case eEffectType.Attack01:
			MotionID = (int)eAnimID.PC1_R_doll_10eff_Attack1;
			break;
		case eEffectType.Attack02:
			MotionID = (int)eAnimID.PC1_R_doll_10eff_Attack2;
			break;
		case eEffectType.Attack03:
			MotionID = (int)eAnimID.PC1_R_doll_10eff_Attack3;	
			break;
		case eEffectType.Finish:
			MotionID = (int)eAnimID.PC1_R_doll_11eff_AttackFinish;	
			break;
		}
		EffectSprite.SetActive( true );
		EffectSprite.SetShow( true );
		EffectSprite.PlayAnimation( (int)MotionID, true );
		// A fixed starting priority, used as the depth in the first UpdatePosition; UpdateTask
		// later replaces it with the doll's priority plus an offset.
		EffectSprite.Priority = 46.9f;
		UpdatePosition();
	}
	/// <summary>
	/// プライォリティの更新
	/// </summary>
	private void UpdatePriority()
	{
		// Keeps the effect just above the doll, e.g. a doll priority of 46.5 gives 46.5001.
		float DollZ = DollTask.Priority + 0.0001f;
		EffectSprite.Priority = DollZ;
	}
	/// <summary>
	/// エフェクトの更新
	/// </summary>
	private void UpdatePosition()
	{
		UnityEngine.Vector2 ScreenPosition = DollTask.DrawPosition;
		// The sprite's current Priority is the depth argument, which is why UpdateTask refreshes
		// the priority before the position.
		EffectSprite.transform.position = CalcCamera.ScreenToGlobal( ScreenPosition, EffectSprite.Priority );
		//レアドールの向きはデフォルトで右向きです。
		//レアドールが左向きの場合、向きが+180f度します。
		//レアドールが右向きの場合、向きが0f度となります。
		float Angle = 0f;
		if ( DollTask.Dir == BattleObject.eBattleObjectDir.LEFT )
		{
			// A 180-degree turn about Y mirrors the effect for a left-facing doll.
			Angle = 180f;
		}
		EffectSprite.transform.rotation = UnityEngine.Quaternion.Euler(0, Angle, 0);
	}
	
	/// <summary>
	/// タスクのメインループ処理
	/// </summary>
	public override void UpdateTask()
	{
		if ( IsHitStop )
		{
			// While hit-stopped, the paused animation is not checked, so the task is not removed
			// mid-effect.
			return;
		}
		if ( !EffectSprite.IsAnimating() )
		{
			RemoveTask();
		}
		else
		{
			UpdatePriority();
			UpdatePosition();
		}
	}
	/// <summary>
	/// タスクの消滅
	/// </summary>
	public override void DoFinishTask()
	{
		IsProcessIdle = true;
		EffectSprite.Hide( true );
		EffectSprite.SetActive( false );
	}
	
	/// <summary>
	/// ヒットストップのOn/Off
	/// </summary>
	/// <param name="inIsHitStop">ヒットストップ</param>
	public void SetHitStop( bool inIsHitStop )
	{
		if ( inIsHitStop )
		{
			// Only a running animation is paused; a finished one is left for UpdateTask to remove.
			if ( EffectSprite.IsAnimating() )
			{
				((SpriteBase)EffectSprite.Sprite).SuperPauseAnim();
				IsHitStop = true;
			}
		}
		else
		{
			{
				((AutoSpriteBase)EffectSprite.Sprite).SuperUnpauseAnim();
				IsHitStop = false;
			}
		}
	}
	
	/// <summary>
	/// アタック時のエフェクトを出す
	/// </summary>
	/// <param name="inType">エフェクトの種類</param>
	/// <param name="inEffect">エフェクトタスク</param>
	public static void EntryDollEffect( eEffectType inType, DollEffectTask inEffect )
	{
		// Started before it is added, so the first UpdateTask already sees a playing animation.
		inEffect.StartProcess( inType );
		BattleManager.GetBattleManager.PsychicsTaskManager.AddTask( inEffect );
	}
}
