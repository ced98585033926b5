/*
 * Drops one large meteor onto the point picked by a circle gesture. The constructor loads the
 * shared meteor sprite prefab and builds a circle-check task plus a pool of three large meteor
 * tasks. DoInitTask starts the circle check, and UpdateTask polls its result each frame. On
 * success it launches one idle meteor at the circle's center. After any final result the task
 * removes itself, and DoFinishTask then ends the check and releases the psychics handle.
 */
using UnityEngine;

/// <summary>
/// テレポートサークル
/// </summary>
public class ApportCircle : PsychicsBase
{
	////////////////////////////////////////////////////////////////
	/// 定数
	////////////////////////////////////////////////////////////////
	
	private const float cMeteorOffset = 1200.0f; ///< 隕石の発生高さ
	private const float cMeteorSpeed = 15.0f; ///< 隕石の落下速度
	private const int cChildNum = 3;
	
	////////////////////////////////////////////////////////////////
	/// メソッド
	////////////////////////////////////////////////////////////////
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public ApportCircle( BattleBadge inParentBadge ) : base( "ApportCircle" , inParentBadge )
	{
		////////////////////////////////
		PsychicAction = BattleBadge.eActionType.PSYCHICS_BURST;
		
		// テクスチャのロード //
		SpritePrefab BattlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo cpPrefabInfo = BattlePrefab.AddSpritePrefab( "Apport" , "Player/psychics/BtlPsy_MeteorFall" );
		ParentBadge.CreateBadgeSprite( cpPrefabInfo );
		
		CircleCheckTask = new BattleCircleCheck.CircleCheck();
		
		// Each meteor reports IsProcessIdle, and UpdateTask launches only an idle one, so up to
		// three can be in flight at once while earlier drops are still falling.
		MeteorTaskList = new ApportMeteor.ApportMeteorTask[ cChildNum ];
		for( int i = 0 ; i < cChildNum ; i++ )
		{
			MeteorTaskList[ i ] = new ApportMeteor.ApportMeteorTask( this , cpPrefabInfo , ApportMeteor.eMeteorType.Large );
		}
	}
	
	private BattleCircleCheck.CircleCheck CircleCheckTask{ get; set; }
	private Vector2 CenterPosition{ get; set; } ///< 画面中央座標(BattleCircleCheckが取得
	private ApportMeteor.ApportMeteorTask[] MeteorTaskList{ get; set; } ///< 降らす隕石の子Task
	
	/// <summary>
	/// テクスチャの開放
	/// </summary>
	public override void ReleaseTexture()
	{
		CircleCheckTask.ReleaseTexture();
		foreach( ApportMeteor.ApportMeteorTask cpChild in MeteorTaskList )
		{
			cpChild.ReleaseTexture();
		}
		MeteorTaskList = null;
	}
	
	/// <summary>
	/// タスクの更新
	/// </summary>
	public override void UpdateTask()
	{
		if( GetIsCancelPsychics() )
		{
			RemoveTask(); // 自身の削除
		}
		else
		{
			// Results other than the three handled below leave the task alive, so it keeps polling
			// the check every frame.
			switch( CircleCheckTask.Result )
			{
			case BattleCircleCheck.eResult.Success:
				CenterPosition = CircleCheckTask.CenterPosition;
				foreach( ApportMeteor.ApportMeteorTask cpChild in MeteorTaskList )
				{
					// Only the first idle meteor is launched, and the flash, psychics cost and
					// voice run once together with it. If none is idle, nothing falls, but the
					// task still ends below.
					if( cpChild.IsProcessIdle )
					{
						cpChild.ProcessStart( CenterPosition , cMeteorOffset , cMeteorSpeed );
						ParentBadge.UseFlash();
						ParentBadge.UsePsychics();
						PlayerObject.PlayAttackVoice( false );
						break;
					}
				}
				RemoveTask();
				break;
				
			case BattleCircleCheck.eResult.Failed:
				RemoveTask();
				break;
				
			case BattleCircleCheck.eResult.TimeUp:
				RemoveTask();
				break;
			}
		}
	}
	
	/// <summary>
	///  準備初回
	/// </summary>
	public override void DoInitTask()
	{
		PsychicsHandle = PlayerObject.SetUsePsychics();
		
		CircleCheckTask.ProcessStart();
	}
	
	/// <summary>
	///  削除時
	/// </summary>
	public override void DoFinishTask()
	{
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
		
		CircleCheckTask.ProcessEnd();
	}

	/// <summary>
	///  起動判定
	/// </summary>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		// Boots only on a drag that does not touch the player.
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG )
		{
			return false;
		}
		if( PlayerObject.BattleTouch.GetIsTouchPlayer() )
		{
			return false;
		}
		return true;
	}
}
