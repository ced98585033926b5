/*
 * Base for barrier psychics that start when the player holds a drag on their own character. After
 * one second of holding, the barrier child task starts. The task then drains psychics each frame
 * while keeping the player invincible, until the hold breaks, the psychic is cancelled or the
 * badge returns zero. A static flag shared by every barrier subclass stops a second barrier from
 * booting while one runs.
 */
using UnityEngine;

namespace BarrierBase
{
	/// <summary>
	/// バリア基本クラス
	/// </summary>
	public class PsychicsBarrier : PsychicsBase
	{
		////////////////////////////////////////////////////////////////
		/// 定数
		////////////////////////////////////////////////////////////////
		
		private const float cSetPushFrame = 1.0f; ///< 押し続ける時間
		private const float cSetInvalidFrame = 10.0f / 60.0f; ///< 無敵時間の延長値
		
		////////////////////////////////////////////////////////////////
		/// 静的メンバ変数
		////////////////////////////////////////////////////////////////
		
		static private bool sIsBootBarrier = false; ///< バリア起動中


		////////////////////////////////////////////////////////////////
		/// メソッド
		////////////////////////////////////////////////////////////////
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PsychicsBarrier( string inName , BattleBadge inParentBadge ) : base( inName , inParentBadge )
		{
			////////////////////////////////
			PsychicAction = BattleBadge.eActionType.PSYCHICS_FLOAT;
			
			// テクスチャのロード
			SpritePrefab BattlePrefab = BattleManager.GetBattleManager.BattlePrefab;
			SpritePrefab.PrefabInfo cpBasePrefabInfo = BattlePrefab.AddSpritePrefab( "PsychicsBarrier" , "Player/psychics/BtlPsy_Barrier" );
			ParentBadge.CreateBadgeSprite( cpBasePrefabInfo );
			
			ChildTask = new PsychicsBarrierChildTask( this , cpBasePrefabInfo );
			
			//////////////////////////////////////
			// ステートテーブルの生成
			//////////////////////////////////////
			State.Add( new StateFuncs.StateFuncBase( "PushCheck" , Func_PushCheck , null ) );
			State.Add( new StateFuncs.StateFuncBase( "UseCheck" , Func_UseCheck , null ) );
		}
		
		/// <summary>
		/// Remaining hold time in seconds before the barrier starts.
		/// </summary>
		private float PushFrame{ get; set; } ///< 押し続ける開始時の時間
		
		public eBarrierType BarrierType { get; set; }
		protected bool IsMovePsychics { get; set; } ///< 操作無効にするか

		protected PsychicsBarrierChildTask ChildTask { get; set; }
		
		/// <summary>
		/// テクスチャの開放
		/// </summary>
		public override void ReleaseTexture()
		{
			ChildTask.ReleaseTexture();
		}
		
		/// <summary>
		/// PushCheck処理
		/// </summary>
		private void Func_PushCheck()
		{
			// Releasing the drag or moving it off the player during this second ends the task
			// through UpdateTask, so the barrier never starts.
			PushFrame -= Time.deltaTime;
			if( PushFrame <= 0.0f )
			{
				EntryBarrierProcess();
				State.SetState( "UseCheck" );
			}
		}
		
		/// <summary>
		/// UseCheck処理
		/// </summary>
		private void Func_UseCheck()
		{
			// 無敵時間の延長
			if( PlayerObject.InvalidFrame < cSetInvalidFrame )
			{
				// Raises invincibility to at least 10/60 s without shortening a longer value, so
				// it stays active for as long as the barrier is in use.
				PlayerObject.InvalidFrame = cSetInvalidFrame;
			}
			
			// Costs 1 per frame at 60 fps, scaled by elapsed time. A zero return ends the barrier.
			if( ParentBadge.UsePsychics( 60.0f * Time.deltaTime ) == 0.0f )
			{
				RemoveTask();
			}
		}
		
		/// <summary>
		/// バリアを実行する処理
		/// </summary>
		private void EntryBarrierProcess()
		{
			// 無敵時間の延長
			if( PlayerObject.InvalidFrame < cSetInvalidFrame )
			{
				PlayerObject.InvalidFrame = cSetInvalidFrame;
			}

			// 移動停止 //
			if( IsMovePsychics )
			{
				// Subclasses with IsMovePsychics set release the handle here as the barrier
				// starts. The others hold it until DoFinishTask.
				PlayerObject.UnSetUsePsychics( PsychicsHandle );
			}
			
			ChildTask.ProcessStart();
			BattleManagerObject.PsychicsTaskManager.AddTask( ChildTask );
		}

		/// <summary>
		///  起動判定
		/// </summary>
		public override bool GetIsBootPsychic( bool inIsBoot )
		{
			if( sIsBootBarrier )
			{
				return false;
			}
			// A child task still running from an earlier barrier also blocks booting.
			if( !ChildTask.IsProcessIdle )
			{
				return false;
			}
			if( !CheckBarrierBoot() )
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// バリアのスタート条件の判定
		/// </summary>
		/// <returns>バリアを起動するか</returns>
		private bool CheckBarrierBoot()
		{
			if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG )
			{
				return false;
			}
			if( PlayerObject.BattleTouch.TouchCurrentObject != PlayerObject )
			{
				return false;
			}
			
			return true;
		}

		
		/// <summary>
		///  準備初回
		/// </summary>
		public override void DoInitTask()
		{
			// The flag is static, so it blocks every barrier type until DoFinishTask clears it.
			sIsBootBarrier = true;
			PsychicsHandle = PlayerObject.SetUsePsychics();
			PushFrame = cSetPushFrame;
		
			State.SetState( "PushCheck" );
		}
		
		/// <summary>
		/// タスクの更新
		/// </summary>
		public override void UpdateTask()
		{
			// The boot condition is checked again every frame, so the barrier lasts only while the
			// drag stays on the player.
			if( GetIsCancelPsychics() || !CheckBarrierBoot() )
			{
				RemoveTask();
			}
			else
			{
				ParentBadge.UseFlash();
				State.Update();
			}
		}
		
		/// <summary>
		///  削除時
		/// </summary>
		public override void DoFinishTask()
		{
			sIsBootBarrier = false;
			ChildTask.ProcessEnd();
			PlayerObject.UnSetUsePsychics( PsychicsHandle );
		}
	}
}
