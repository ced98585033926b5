/*
 * Drops a series of falling rocks on a target point, with each rock's shape and damage chosen from
 * the current combo count. A fixed pool of six child tasks is built up front. ProcessStart hands
 * the target to the first idle child and registers it with the battle's psychics task manager.
 * IsFinishProcess reports true only when every child is idle again. Each child sets its look,
 * damage and attack strength when it starts, then each frame runs its state, its falling and
 * bouncing physics, and its sprite and shadow placement, in that order.
 */
using UnityEngine;
using System;
using mm;
public class JoshuaAFallProcess
{
	public JoshuaAFallProcess( PsychicsJoshuaA inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo )
	{
		BattleEffectObject = BattleEffectManager.GetBattleEffectManager;

		// The pool size caps how many rocks can be in flight at once; a seventh request while six
		// are busy is silently dropped by ProcessStart.
		ChildTaskList = new JoshuaAFallChildTask[cComboMax];
		for( int index = 0; index < cComboMax; ++index )
		{
			ChildTaskList[index] = new JoshuaAFallChildTask( inParentPsychics, inPrefabInfo );
		}
	}

	private enum eAnimID
	{
		/// <summary>
		/// Numbering starts at 2 because these values are passed straight to PlayAnimation as
		/// animation indices.
		/// </summary>
		PC2_R_obj1_0 = 2,
		PC2_R_obj1_1,
		PC2_R_obj1_2,
		PC2_R_obj1_3,
		PC2_R_obj1_4,
		PC2_R_obj2_0,
		PC2_R_obj2_1,
		PC2_R_obj2_2,
		PC2_R_obj3_0,
		PC2_R_obj4_0,
	}

	private const int cComboMax = 6;

	private BattleEffectManager BattleEffectObject
	{
		get;
		set;
	}

	private JoshuaAFallChildTask[] ChildTaskList
	{
		get;
		set;
	}

	/// <summary>
	/// Releases every child's sprite and shadow, then nulls the pool, so this must be the last
	/// call; ProcessStart or IsFinishProcess afterwards would dereference null.
	/// </summary>
	public void ReleaseTexture()
	{
		for( int index = 0; index < ChildTaskList.Length; ++index )
		{
			ChildTaskList[index].ReleaseTexture();
		}
		ChildTaskList = null;
	}

	public void ProcessStart( Vector2 inTargetPosition )
	{
		for( int index = 0; index < ChildTaskList.Length; ++index )
		{
			// Only the first idle child is used and the loop stops there, so one call starts at
			// most one rock.
			if( ChildTaskList[index].IsProcessIdle == true )
			{
				ChildTaskList[index].ProcessStart( inTargetPosition );
				// The child only runs once it is added here; ProcessStart alone just prepares its
				// state.
				BattleManager.GetBattleManager.PsychicsTaskManager.AddTask( ChildTaskList[index] );
				break;
			}
		}
	}

	public bool IsFinishProcess()
	{
		bool isFinish = true;

		for( int index = 0; index < ChildTaskList.Length; ++index )
		{
			if( ChildTaskList[index].IsProcessIdle == false )
			{
				isFinish = false;
				break;
			}
		}
		
		return isFinish;
	}

	/// <summary>
	/// 落下岩の子クラス.
	/// ※ヨシュアの落下岩がコンボ持ちのために呼び出し回数分生成する.
	/// </summary>
	private class JoshuaAFallChildTask : TaskBase
	{
		public JoshuaAFallChildTask( PsychicsJoshuaA inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo ) : base( "JoshuaAFallChild" )
		{
			ParentPsychics = inParentPsychics;
			IsProcessIdle = true;

			ObstractSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
			ObstractSprite.Hide( true );
			ObstractSprite.SetActive( false );

			// Registered so the rock takes part in time-stop handling; ReleaseTexture removes it
			// again before the sprite is deleted.
			BattleUtility.AddTimeStopSprite( ObstractSprite.Sprite );
			Shadow = new ObjectShadow( ObjectShadow.eShadowSize.NONE );
			Shadow.SetShow( false );

			State.Add( new StateFuncs.StateFuncBase( "Fall", Func_Fall ) );
			State.Add( new StateFuncs.StateFuncBase( "Vanish", Func_Vanish ) );
		}
		
		private PsychicsJoshuaA ParentPsychics
		{
			get;
			set;
		}

		private Vector2 TargetPosition
		{
			get;
			set;
		}

		private AnimSprite ObstractSprite
		{
			get;
			set;
		}

		private ObjectShadow Shadow
		{
			get;
			set;
		}

		private int AttackCount
		{
			get;
			set;
		}

		private Vector2 DrawPosition
		{
			get;
			set;
		}

		private Vector2 ScreenPosition
		{
			get;
			set;
		}

		private float ZOffset
		{
			get;
			set;
		}

		private BattleObject.eBattleObjectDir Dir
		{
			get;
			set;
		}

		private ObstacleData.ObstacleParam ObsParam
		{
			get;
			set;
		}

		private DamageParam.eDamageID DamageID
		{
			get;
			set;
		}

		private DamageParam.DamageData DamageData
		{
			get;
			set;
		}

		private BattleObject.AttackParam AttackParam
		{
			get;
			set;
		}

		private int DamageComboCount
		{
			get;
			set;
		}

		private float Gravity
		{
			get;
			set;
		}

		private float GravityCof
		{
			get;
			set;
		}

		private float Bound
		{
			get;
			set;
		}

		public bool IsProcessIdle
		{
			get;
			set;
		}

		private bool IsAttack
		{
			get;
			set;
		}
		
		public void ReleaseTexture()
		{
			BattleUtility.RemoveTimeStopSprite( ObstractSprite.Sprite );
			ObstractSprite.DeleteSprite();
			ObstractSprite = null;
			Shadow.ReleaseShadow();
			Shadow = null;
		}

		/// <summary>
		/// 落下中.
		/// </summary>
		private void Func_Fall()
		{
			// ダメージチェック.
			if( IsAttack == false )
			{
				// 当たり判定用Z補正値算出.
				float hitHeight = ZOffset + ObsParam.Height / 2f;
				BattleDamage.eResult result = BattleDamage.CheckEnemyDamage( DamageData, AttackParam,
					ScreenPosition, hitHeight, BattleDamage.eJudgeType.LOCATE );
				// Any hit result counts: the parent's combo counter grows, and IsAttack stops
				// further checks, so one rock adds at most one combo.
				if( result != BattleDamage.eResult.NONE )
				{
					// ここまででコンボ数.
					ParentPsychics.FallComboCount++;
					IsAttack = true;
				}
			}

			// 終端に達したかチェック
			if( ZOffset <= 0f )
			{
				State.SetState( "Vanish" );
			}
		}

		private void Func_Vanish()
		{
			// For the first third of a second visibility flips every frame; after that the sprite
			// shows on one frame in three, until the task is removed after one second.
			if( State.Timer < ( 1f / 3f ) )
			{
				ObstractSprite.SetShow( !ObstractSprite.IsShow() );
			}
			else
			{
				// 0:表示 1:非表示 2:非表示
				if( State.Count % 3 == 0 )
				{
					ObstractSprite.SetShow( true );	// 表示
				}
				else
				{
					ObstractSprite.SetShow( false );	// 非表示
				}
			}

			if( State.Timer > 1f )
			{
				RemoveTask();
			}
		}

		/// <summary>
		/// 物理処理.
		/// </summary>
		private void UpdatePhysics()
		{
			// The factor 60 scales per-frame speeds to frame time, so motion stays the same at any
			// frame rate; a positive Gravity lowers the rock.
			ZOffset -= Gravity * 60f * Time.deltaTime;

			if( ZOffset > 0f )
			{
				// 現在の高さが0より大きい＝浮いている時は重力補正.
				Gravity += GravityCof * 60f * Time.deltaTime;
				if( Gravity > BattleObject.cObjectGravityMax )
				{
					Gravity = BattleObject.cObjectGravityMax;
				}
			}
			else if( ZOffset < 0f )
			{
				// 床に届いたからバウンド処理.
				ZOffset = 0f;
				// On landing the speed is reversed and scaled by Bound, giving an upward bounce;
				// e.g. Gravity 10 with Bound 0.3 becomes -3, and anything smaller than 1 in size
				// stops the bounce.
				Gravity = -Gravity * Bound;
				if( Mathf.Abs( Gravity ) < 1f )
				{
					Gravity = 0f;
				}
			}
		}

		/// <summary>
		/// 位置の更新.
		/// </summary>
		private void UpdatePosition()
		{
			// 向き.
			float dir = 0;
			if( Dir == BattleObject.eBattleObjectDir.LEFT )
			{
				// A left-facing rock is mirrored by turning it 180 degrees about the Y axis.
				dir = 180f;
			}
			ObstractSprite.transform.rotation = Quaternion.Euler( 0f, dir, 0f );

			// スプライトは座標で、上が+なので影計算の場合はYに-.
			Vector2 pos = ScreenPosition;

			// Draw order comes from the ground point, taken before the height is applied, so the
			// rock sorts with objects at its landing spot.
			ObstractSprite.Priority = BattleObject.CalcDrawPriority( pos );
			pos.y -= ZOffset;
			DrawPosition = pos;

			ObstractSprite.transform.position = CalcCamera.ScreenToGlobal( pos, ObstractSprite.Priority );

			// 影位置.
			Shadow.UpdateShadow( ScreenPosition );
		}

		private void SetCountAnimation( int inAttackCount )
		{
			// 左右ランダム
			Dir = BattleObject.eBattleObjectDir.LEFT;
			// Random.Range with ints excludes the upper bound, so this is a 50/50 choice between
			// left and right.
			if( UnityEngine.Random.Range( 0, 2 ) == 1 )
			{
				Dir = BattleObject.eBattleObjectDir.RIGHT;
			}

			ObstacleData.eObstacleType obsType = ObstacleData.eObstacleType.None;
			eAnimID animID = eAnimID.PC2_R_obj1_0;

			// ダメージID(向きによって追加でダメージデータ決定する必要があるため)と判定判定時にロケートを呼び出すという決まりで追加
			switch( inAttackCount )
			{
			case 0:	// 一コンボ目
				// Picks one of three first-combo shapes with equal chance; each shape has its own
				// obstacle type, which drives height, shadow and physics below.
				int patternID0 = UnityEngine.Random.Range( 0, 3 );
				switch( patternID0 )
				{
				case 0:
					animID = eAnimID.PC2_R_obj1_0;
					obsType = ObstacleData.eObstacleType.Obstacle01;
					break;
				case 1:
					animID = eAnimID.PC2_R_obj1_1;
					obsType = ObstacleData.eObstacleType.Obstacle04;
					break;
				case 2:
					animID = eAnimID.PC2_R_obj1_2;
					obsType = ObstacleData.eObstacleType.Obstacle05;
					break;
				}

				DamageID = DamageParam.eDamageID.YOSHUA_A;
				break;

			case 1:	// 二コンボ目
				// 2通りだけ.
				int patternID1 = UnityEngine.Random.Range( 0, 2 );
				switch( patternID1 )
				{
				case 0:
					animID = eAnimID.PC2_R_obj2_0;
					obsType = ObstacleData.eObstacleType.Obstacle18;
					break;
				case 1:
					animID = eAnimID.PC2_R_obj2_1;
					obsType = ObstacleData.eObstacleType.Obstacle19;
					break;
				}

				DamageID = DamageParam.eDamageID.YOSHUA_B;
				break;

			case 2:	// 三コンボ目
				animID = eAnimID.PC2_R_obj1_3;
				obsType = ObstacleData.eObstacleType.Obstacle07;

				DamageID = DamageParam.eDamageID.YOSHUA_C;
				break;

			case 3:	// 四コンボ目
				animID = eAnimID.PC2_R_obj2_2;
				obsType = ObstacleData.eObstacleType.Obstacle16;

				DamageID = DamageParam.eDamageID.YOSHUA_D;
				break;

			case 4:	// 五コンボ目
				animID = eAnimID.PC2_R_obj1_4;
				obsType = ObstacleData.eObstacleType.Obstacle09;

				DamageID = DamageParam.eDamageID.YOSHUA_E;
				break;

			// Every count from 5 up uses the final-combo shapes and damage.
			default:	// 六コンボ目
				int patternID2 = UnityEngine.Random.Range( 0, 2 );
				switch( patternID2 )
				{
				case 0:
					animID = eAnimID.PC2_R_obj3_0;
					obsType = ObstacleData.eObstacleType.Obstacle10;
					break;
				case 1:
					animID = eAnimID.PC2_R_obj4_0;
					obsType = ObstacleData.eObstacleType.Obstacle11;
					break;
				}

				DamageID = DamageParam.eDamageID.YOSHUA_F;
				break;
			}

			// 当たり判定に使う高さ情報を取得
			ObsParam = ObstacleData.ObstacleParam.GetObstacleParam( obsType );

			ObstractSprite.SetActive( true );
			ObstractSprite.PlayAnimation( (int)animID, true );
			ObstractSprite.SetShow( true );

			Shadow.SetShadowSize( ObsParam.Shadow );
			Shadow.SetShow( true );

			// 物理補正.
			GravityCof = ObsParam.GravityCof;
			Bound = ObsParam.Bound;

			DamageComboCount = inAttackCount;

			// ダメージ情報の取得
			DamageData = DamageParam.GetDamageParam( DamageID );

			// 特殊ステータス異常攻撃発動.
			DamageParam.eAdditionalStatus status = DamageParam.eAdditionalStatus.None;
			if( BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.BADSTS_FINISH ) == true )
			{
				// When the ability is active, its parameter is used directly as the extra status
				// the attack applies; otherwise no status is added.
				status = (DamageParam.eAdditionalStatus)BattleAbility.GetBattleAbility.GetAbilityParam( AbilityParam.eExecuteType.BADSTS_FINISH );
			}
			// 親の攻撃力はここでコンボによって上がる
			AttackParam = ParentPsychics.AttackParam.CopyParam();
			switch( DamageComboCount )
			{
			case 0:	// 一コンボ目
				AttackParam.AttackUp = 100;
				break;

			case 1:	// 二コンボ目
				AttackParam.AttackUp = 110;
				break;

			case 2:	// 三コンボ目
				AttackParam.AttackUp = 120;
				break;

			case 3:	// 四コンボ目
				AttackParam.AttackUp = 130;
				break;

			case 4:	// 五コンボ目
				AttackParam.AttackUp = 140;
				break;

			default:	// 六コンボ目
				AttackParam.AttackUp = 150;
				break;
			}
			AttackParam.AdditionalType = status;
			// The hit box is as wide and deep as the obstacle's thickness and half its height
			// tall, matching the hit height used in Func_Fall.
			AttackParam.ReSizeAttack = new Vector3( ObsParam.Thick, ObsParam.Thick, ObsParam.Height / 2f );

			// Each rock starts at rest, then speeds up through GravityCof until it lands.
			Gravity = 0f;
		}

		/// <summary>
		/// タスク処理.
		/// </summary>
		public override void UpdateTask()
		{
			State.Update();
			UpdatePhysics();
			UpdatePosition();
		}

		/// <summary>
		/// タスク終了.
		/// </summary>
		public override void DoFinishTask()
		{
			// Returns the child to the pool: ProcessStart can pick it again, and IsFinishProcess
			// counts it as done.
			IsProcessIdle = true;
			ObstractSprite.Hide( true );
			ObstractSprite.SetActive( false );
			Shadow.SetShow( false );
		}

		/// <summary>
		/// 発動.
		/// </summary>
		public void ProcessStart( Vector2 inTargetPosition )
		{
			IsProcessIdle = false;
			// The combo count is the parent's hit tally divided by a step that shrinks as
			// BaseComboPower grows; e.g. 5 hits with BaseComboPower 1 gives 5 / 3 = 1, the
			// second-combo shapes.
			int attackCount = ParentPsychics.FallComboCount / ( 4 - ParentPsychics.BaseComboPower );
			SetCountAnimation( attackCount );

			TargetPosition = inTargetPosition;

			// 位置設定.
			Rect cameraRect = BattleCamera.GetBattleCamera.CameraDrawRect;
			ScreenPosition = TargetPosition;
			// Starting height equals the camera's draw height, so the rock enters from above the
			// visible area over the target.
			ZOffset = cameraRect.height;

			IsAttack = false;
			// Plays the fall sound once at the start of the fall.
			BattleUtility.BattlePlaySE( SoundManager.eSELabel.SE_joshua_obj_fall );
			// Placed once before the first update, so the sprite does not show a frame at its old
			// position.
			UpdatePosition();

			State.SetState( "Fall" );
		}
	}
}
