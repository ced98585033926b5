/*
 * Drops a cluster of small meteors where the player taps, and further taps within a short window
 * drop more. The constructor fills a pool with four small meteor tasks for each meteor dropped per
 * volley. DoInitTask faces the player toward the tap recorded at boot and schedules the first
 * volley after one 60 fps frame. The Start, Main and End states then fire volleys through
 * ShotProcess until the badge returns zero or the tap window runs out.
 */
using UnityEngine;

/// <summary>
/// テレポート爆弾
/// </summary>
public class ApportTouch : PsychicsBase
{
	////////////////////////////////////////////////////////////////
	/// 定数
	////////////////////////////////////////////////////////////////
	
	private const float cIntervalSetFrame = 1.0f / 60.0f; ///< 間隔のセットフレーム数
	private const float cEndSetFrame = 0.25f; ///< 終了のセットフレーム数
	private const float cWaitSetFrame = 0.75f; ///< 待機のセットフレーム数
	private const float cMeteorOffset = 1200.0f; ///< 隕石の発生高さ
	private const float cMeteorSpeed = 15.0f; ///< 隕石の落下速度
	private const int cChildNum = 4;
	
	////////////////////////////////////////////////////////////////
	/// メソッド
	////////////////////////////////////////////////////////////////
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public ApportTouch( BattleBadge inParentBadge ) : base( "ApportTouch" , inParentBadge )
	{
		////////////////////////////////
		PsychicAction = BattleBadge.eActionType.PSYCHICS_BURST;
		
		// テクスチャのロード //
		SpritePrefab BattlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo cpPrefabInfo = BattlePrefab.AddSpritePrefab( "Apport" , "Player/psychics/BtlPsy_MeteorFall" );
		ParentBadge.CreateBadgeSprite( cpPrefabInfo );
		
		int cMeteorNum = (int)RankParam.RankValue[ 0 ];
		
		// The pool holds four volleys' worth; with a rank value of 3, that is twelve meteors. A
		// meteor that finds no idle slot is not dropped.
		MeteorTaskList = new ApportMeteor.ApportMeteorTask[ cChildNum * cMeteorNum ];
		for( int i = 0 ; i < cChildNum * cMeteorNum ; i++ )
		{
			MeteorTaskList[ i ] = new ApportMeteor.ApportMeteorTask( this , cpPrefabInfo , ApportMeteor.eMeteorType.Small );
		}
		
		//////////////////////////////////////
		// ステートテーブルの生成
		//////////////////////////////////////
		State.Add( new StateFuncs.StateFuncBase( "Start" , Func_Start , null ) );
		State.Add( new StateFuncs.StateFuncBase( "Main" , Func_Main , null ) );
		State.Add( new StateFuncs.StateFuncBase( "End" , Func_End , null ) );
	}
	
	private Vector2 TouchPosition{ get; set; } ///< 降らす座標
	private float IntervalFrame{ get; set; } ///< 間隔等をはかる
	
	private ApportMeteor.ApportMeteorTask[] MeteorTaskList{ get; set; } ///< 降らす隕石の子Task
	
	/// <summary>
	/// テクスチャの開放
	/// </summary>
	public override void ReleaseTexture()
	{
		foreach( ApportMeteor.ApportMeteorTask cpChild in MeteorTaskList )
		{
			cpChild.ReleaseTexture();
		}
		MeteorTaskList = null;
	}
	
	/// <summary>
	/// Start処理
	/// </summary>
	private void Func_Start()
	{
		ParentBadge.UseFlash();
		IntervalFrame -= Time.deltaTime;
		if( IntervalFrame <= 0.0f )
		{
			// A zero from the badge makes the task wait 0.25 s in End before removing itself.
			// Otherwise it accepts taps for 0.75 s in Main.
			if( ShotProcess() == 0 )
			{
				IntervalFrame = cEndSetFrame;
				State.SetState( "End" );
			}
			else
			{
				IntervalFrame = cWaitSetFrame;
				State.SetState( "Main" );
			}
		}
	}
	
	/// <summary>
	/// Main処理
	/// </summary>
	private void Func_Main()
	{
		IntervalFrame -= Time.deltaTime;
		if( IntervalFrame <= 0.0f )
		{
			RemoveTask();
		}
		else
		{
			// Each click or repeat within the window retargets the player, fires another volley
			// and resets the window to 0.75 s.
			if( PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.CLICK ||
				PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.REPEAT )
			{
				TouchPosition = PlayerObject.BattleTouch.TouchToScreenPos; ///< 再度座標を取得
				PlayerObject.SetLookDir( TouchPosition );
				if( ShotProcess() == 0 )
				{
					IntervalFrame = cEndSetFrame;
					State.SetState( "End" );
				}
				else
				{
					IntervalFrame = cWaitSetFrame;
				}
			}
		}
	}
	
	/// <summary>
	/// End処理
	/// </summary>
	private void Func_End()
	{
		IntervalFrame -= Time.deltaTime;
		if( IntervalFrame <= 0.0f )
		{
			RemoveTask(); /// サイキック処理終了
		}
	}
	
	/// <summary>
	/// 隕石の発生
	/// </summary>
	/// <returns>callback psi value</returns>
	private int ShotProcess()
	{
		// The first meteor lands on the tap. The others land 96 pixels away in random directions
		// and start 32 to 64 higher, so they arrive slightly later.
		int cMeteorNum = (int)RankParam.RankValue[ 0 ];
		Vector2 cBaseTouchPos = TouchPosition;
		for( int i = 0 ; i < cMeteorNum ; i++ )
		{
			Vector2 cTouchPos = cBaseTouchPos;
			float cMeteorOffset = ApportTouch.cMeteorOffset;
			if( i > 0 ){
				Vector2 cTouchMove = Vector2.zero;
				float cAngle = Random.Range( 0.0f , 360.0f );
				cTouchMove.x = Mathf.Cos( cAngle * Mathf.Deg2Rad );
				cTouchMove.y = Mathf.Sin( cAngle * Mathf.Deg2Rad );
				cTouchMove *= 96.0f;
				cTouchPos += cTouchMove;
				cMeteorOffset += ( Random.Range( 32.0f , 64.0f ) );
			}
			// Each drop takes the first idle meteor in the pool.
			foreach( ApportMeteor.ApportMeteorTask cpChild in MeteorTaskList )
			{
				if( cpChild.IsProcessIdle )
				{
					cpChild.ProcessStart( cTouchPos , cMeteorOffset , ApportTouch.cMeteorSpeed );
					break;
				}
			}
		}
		ParentBadge.UseFlash();
		// The flash and psychics cost are applied once per volley, after all its meteors start.
		return ParentBadge.UsePsychics();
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
			State.Update();
		}
	}
	
	/// <summary>
	///  準備初回
	/// </summary>
	public override void DoInitTask()
	{
		PsychicsHandle = PlayerObject.SetUsePsychics();
		PlayerObject.SetLookDir( TouchPosition );
		IntervalFrame = cIntervalSetFrame;
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_psycofall02 , CalcCamera.ScreenToGlobal( TouchPosition ) );
		
		PlayerObject.PlayAttackVoice( false );
		
		State.SetState( "Start" );
	}
	
	/// <summary>
	///  削除時
	/// </summary>
	public override void DoFinishTask()
	{
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
	}
	
	/// <summary>
	///  起動判定
	/// </summary>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		// Boots only on a click. The position is recorded only when inIsBoot is true, so a plain
		// check does not move the target.
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.CLICK )
		{
			return false;
		}
	
		if( inIsBoot )
		{
			TouchPosition = PlayerObject.BattleTouch.TouchToScreenPos;
		}
		return true;
	}
}
