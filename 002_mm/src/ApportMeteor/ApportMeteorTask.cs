/*
 * Simulates one falling meteor in screen space with a separate height offset, then bursts it into
 * flying pieces. An owning psychic builds the task once, then calls ProcessStart to drop it from a
 * height at a speed. The task adds itself to the psychics task manager and runs Fall, Hit and End
 * states. Fall accelerates the meteor down to the ground and starts the ground effects and
 * optional field shake. Hit launches the piece tasks, End removes the task, and DoFinishTask marks
 * it idle for reuse. Damage is applied every frame at the current position and height.
 */
using UnityEngine;

namespace ApportMeteor
{
	/// <summary>
	/// 内の隕石、Apportが降らす
	/// </summary>
	public class ApportMeteorTask : TaskBase
	{
		/// <summary>
		/// Speed added per frame at 60 fps. Elapsed time scales it, so the motion keeps the same
		/// pace at other frame rates. Both the meteor and its pieces use it.
		/// </summary>
		public const float cGravityAccel = 0.6f;//隕石落下加速値
		
		private const float cPartsSpeedRandom = 0.3f; ///< パーツの飛ぶ速さのランダム値
		private const float cPartsYSpeed = 0.75f; ///< パーツの初期飛ぶ速

		////////////////////////////////
		
		private enum eAnimID{
			/// <summary>
			/// Animation IDs in the prefab, used as ints. The order matters, since landing plays
			/// the meteor's ID plus one.
			/// </summary>
			ALL,
			ALLWhile,
			Star,
			Block_Large,
			Block_Middle,
			Block_Small,
			StarWhite,
			White_Large,
			White_Middle,
			White_Small,
			EffectFront,
			EffectBack,
		}
		
		////////////////////////////////

		
		private class MeteorChildTask : TaskBase
		{
			/// <summary>
			/// One broken piece: it moves with a fixed screen-plane velocity while its height rises
			/// and falls under gravity, and it removes itself once it drops below ground.
			/// </summary>
			public MeteorChildTask( PsychicsBase inParentPsychics , SpritePrefab.PrefabInfo inPrefabInfo , int inStartAnimID , int inNextAnimID , DamageParam.eDamageID inDamageID ) : base( "MeteorChildTask" )
			{
				ParentPsychics = inParentPsychics;
				PartSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
				PartSprite.Hide( true );
				PartSprite.SetActive( false );
				BattleUtility.AddTimeStopSprite( PartSprite.Sprite );
				StartAnimID = inStartAnimID;
				NextAnimID = inNextAnimID;
				DamageID = inDamageID;
			}

			private PsychicsBase ParentPsychics{ get; set; }
			private AnimSprite PartSprite{ get; set; }
			
			private Vector2 ScreenPosition{ get; set; } ///< 玉の表示座標
			private float ZOffset{ get; set; } ///< 玉の高さ
			private Vector2 MoveVector{ get; set; } ///< スクリーン面の動き
			private float ZSpeed{ get; set; } ///< 高さの動く速度
			private DamageParam.eDamageID DamageID{ get; set; }
			private int StartAnimID{ get; set; }
			private int NextAnimID{ get; set; }
			
			/// <summary>
			/// テクスチャ破棄
			/// </summary>
			public void ReleaseTexture()
			{
				BattleUtility.RemoveTimeStopSprite( PartSprite.Sprite );
				PartSprite.DeleteSprite();
				PartSprite = null;
			}
			
			/// <summary>
			/// 処理開始
			/// </summary>
			/// <param name="inStartPosition">開始時の位置</param>
			/// <param name="inSpeedX">初速のX軸</param>
			/// <param name="inSpeedY">初速のY軸</param>
			public void ProcessStart( Vector2 inStartPosition , float inSpeedX , float inSpeedY , float inSpeedZ  )
			{
				ScreenPosition = inStartPosition;
				ZOffset = 0.0f;
				MoveVector = new Vector2( inSpeedX , inSpeedY );
				ZSpeed = inSpeedZ;
				PartSprite.SetActive( true );
				PartSprite.SetShow( true );
				// Starts with StartAnimID. UpdatePosition switches to NextAnimID once that
				// animation stops playing.
				PartSprite.PlayAnimation( StartAnimID , true );
				UpdatePosition();
			}
			
			/// <summary>
			/// タスクの更新
			/// </summary>
			public override void UpdateTask()
			{
				// Frame multiplier that makes velocities per 60 fps frame. At 30 fps it is 2, so
				// each step moves twice as far.
				float cTimeMag = 60.0f * Time.deltaTime;
				
				// 位置更新 //
				ScreenPosition += MoveVector * cTimeMag;
				ZOffset += ZSpeed * cTimeMag;
				ZSpeed -= cGravityAccel * cTimeMag; // 加速
				// Removal happens on the first frame below zero. DoFinishTask then hides the piece
				// rather than placing it at ground level.
				if( ZOffset < 0.0f )
				{
					RemoveTask();
				}
				else
				{
					// ダメージ //
					if( DamageID != DamageParam.eDamageID.None )
					{
						// Pieces built with DamageID None, as all small-meteor pieces are, only
						// show and never deal damage.
						PsychicUtility.DamageLocate( ParentPsychics , DamageID , ScreenPosition , ZOffset );
					}
					
					UpdatePosition();
				}
			}
			
			/// <summary>
			/// タスクの消去処理
			/// </summary>
			public override void DoFinishTask()
			{
				PartSprite.SetShow( false );
				PartSprite.SetActive( false );
			}
			
			/// <summary>
			/// 表示更新
			/// </summary>
			private void UpdatePosition()
			{
				if( !PartSprite.IsAnimating() )
				{
					PartSprite.PlayAnimation( NextAnimID );
				}
				Vector2 cScreenPosition = ScreenPosition;
				// The height lifts the sprite up the screen by subtracting it from y. Draw
				// priority comes from that lifted point, nudged by 0.0001 so it sorts just beside
				// objects at the same spot.
				cScreenPosition.y -= ZOffset;
				PartSprite.Priority = BattleObject.CalcDrawPriority( cScreenPosition ) - 0.0001f;
				PartSprite.transform.position = CalcCamera.ScreenToGlobal( cScreenPosition , PartSprite.Priority );
			}
		}
		
		/// <summary>
		/// 隕石の状態
		/// </summary>
		public bool IsProcessIdle{ get; set; }
		
		////////////////////////////////
		
		/// <summary>
		/// 隕石のパラメータ
		/// </summary>
		private class MeteorParam{
			public MeteorParam( eAnimID inAnimID , ObjectShadow.eShadowSize inShadowSize , bool inIsShake , DamageParam.eDamageID inDamageID , int inBrokenNum , float inBrokenSpeed )
			{
				AnimID = inAnimID;
				ShadowSize = inShadowSize;
				IsShake = inIsShake;
				DamageID = inDamageID;
				BrokenNum = inBrokenNum;
				BrokenSpeed = inBrokenSpeed;
			}
			
			public eAnimID AnimID{ get; set; }
			public ObjectShadow.eShadowSize ShadowSize{ get; set; }
			public bool IsShake{ get; set; }
			public DamageParam.eDamageID DamageID{ get; set; }
			public int BrokenNum{ get; set; }
			public float BrokenSpeed{ get; set; }
		}
		
		/// <summary>
		/// Rows are indexed by the integer value of the meteor type. The first row gives two pieces
		/// at base speed 9 with a small shadow and no shake. The second gives four pieces at speed
		/// 12 with a large shadow and a field shake.
		/// </summary>
		private static MeteorParam[] cMeteorParamTable = new MeteorParam[]{
			new MeteorParam( eAnimID.Block_Middle , ObjectShadow.eShadowSize.SMALL , false , DamageParam.eDamageID.PSYCHOFALL_T , 2 , 9.0f ), // Small
			new MeteorParam( eAnimID.ALL , ObjectShadow.eShadowSize.LARGE , true , DamageParam.eDamageID.PSYCHOFALL_Z , 4 , 12.0f ), // Large
		};

		////////////////////////////////

		private PsychicsBase ParentPsychics{ get; set; }
		
		private AnimSprite BaseSprite{ get; set; } ///< 表示テクスチャ
		private AnimSprite FrontSprite{ get; set; } ///< 表・前用解放時地面エフェクト
		private AnimSprite BackSprite{ get; set; } ///< 裏・後用解放時地面エフェクト
		private ObjectShadow Shadow{ get; set; } ///< 隕石の影
		
		private BattleManager BattleManagerObject{ get; set; }
		
		private Vector2 ScreenPosition{ get; set; } ///< 玉の表示座標
		private float ZOffset{ get; set; } ///< 玉の高さ
		private float StartZOffset{ get; set; }
		private float Speed{ get; set; } ///< スクリーン面の動くスピード
		private eMeteorType MeteorType{ get; set; }
		private MeteorParam Param{ get; set; }
		private PsychicFieldShake.ShakeProcessTask ShakeProcess{ get; set; }

		private MeteorChildTask[] MeteorChildTaskList; ///< 隕石が割れたときに出るパーツの子タスク
		
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inParentPsychics">ApportMeteorを使用するサイキック</param>
		/// <param name="inPrefabInfo">SpriteのPrefab情報</param>
		/// <param name="inType">隕石のタイプ</param>
		public ApportMeteorTask( PsychicsBase inParentPsychics , SpritePrefab.PrefabInfo inPrefabInfo , eMeteorType inType ) : base( "ApportMeteorTask" )
		{
			BattleManagerObject = BattleManager.GetBattleManager;
			
			// IsProcessIdle stays true from construction until ProcessStart and becomes true again
			// in DoFinishTask. Owners scan it to pick a free meteor.
			IsProcessIdle = true;
			
			ParentPsychics = inParentPsychics;
			MeteorType = inType;
			Param = cMeteorParamTable[ (int)MeteorType ];
			
			ShakeProcess = null;
			// Only rows that ask for shake get a shake task, and Func_Fall checks for null before
			// entering it.
			if( Param.IsShake )
			{
				ShakeProcess = new PsychicFieldShake.ShakeProcessTask();
			}
			
			BaseSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
			BaseSprite.Hide( true );
			BattleUtility.AddTimeStopSprite( BaseSprite.Sprite );
			
			FrontSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
			FrontSprite.Hide( true );
			BattleUtility.AddTimeStopSprite( FrontSprite.Sprite );
			BackSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
			BackSprite.Hide( true );
			BattleUtility.AddTimeStopSprite( BackSprite.Sprite );
			// Small meteors shrink their ground effects to 0.75 scale, using the parts speed
			// constant as the factor.
			if( MeteorType == eMeteorType.Small ){
				// 小さいEffect
				FrontSprite.transform.localScale = new Vector3( cPartsYSpeed , cPartsYSpeed , 1.0f );
				BackSprite.transform.localScale = new Vector3( cPartsYSpeed , cPartsYSpeed , 1.0f );
			}
			BaseSprite.SetActive( false ); // 非アクティブにする
			FrontSprite.SetActive( false );
			BackSprite.SetActive( false );
			
			Shadow = new ObjectShadow( Param.ShadowSize );
			Shadow.SetShow( false );
			
			// 割れた時のパーツ //
			MeteorChildTaskList = new MeteorChildTask[ Param.BrokenNum ];
			// Small meteors fill every slot with identical pieces that deal no damage. The other
			// branch fills exactly four slots with distinct shapes that deal piece damage, so it
			// needs a row whose BrokenNum is four.
			if( MeteorType == eMeteorType.Small )
			{
				for( int i = 0 ; i < Param.BrokenNum ; i++ )
				{
					MeteorChildTaskList[ i ] = new MeteorChildTask( ParentPsychics , inPrefabInfo , (int)eAnimID.White_Small , (int)eAnimID.Block_Small , DamageParam.eDamageID.None );
				}
			}
			else
			{
				MeteorChildTaskList[ 0 ] = new MeteorChildTask( ParentPsychics , inPrefabInfo , (int)eAnimID.White_Small , (int)eAnimID.Block_Small , DamageParam.eDamageID.PSYCHOFALL_PIECE );
				MeteorChildTaskList[ 1 ] = new MeteorChildTask( ParentPsychics , inPrefabInfo , (int)eAnimID.White_Large , (int)eAnimID.Block_Large , DamageParam.eDamageID.PSYCHOFALL_PIECE );
				MeteorChildTaskList[ 2 ] = new MeteorChildTask( ParentPsychics , inPrefabInfo , (int)eAnimID.White_Middle , (int)eAnimID.Block_Middle , DamageParam.eDamageID.PSYCHOFALL_PIECE );
				MeteorChildTaskList[ 3 ] = new MeteorChildTask( ParentPsychics , inPrefabInfo , (int)eAnimID.StarWhite , (int)eAnimID.Star , DamageParam.eDamageID.PSYCHOFALL_PIECE );
			}
			
			//////////////////////////////////////
			// ステートテーブルの生成
			//////////////////////////////////////
			State.Add( new StateFuncs.StateFuncBase( "Fall" , Func_Fall , null ) );
			// States run in the order Fall, Hit, End. Each one advances with SetState, one step
			// per update.
			State.Add( new StateFuncs.StateFuncBase( "Hit" , Func_Hit , null ) );
			State.Add( new StateFuncs.StateFuncBase( "End" , Func_End , null ) );
		}
		
		/// <summary>
		/// 隕石落し
		/// </summary>
		/// <param name="inStartPosition">落す場所</param>
		/// <param name="inOffsetZ">高さのオフセット</param>
		/// <param name="inSpeed">落下速度</param>
		public void ProcessStart( Vector2 inStartPosition , float inOffsetZ , float inSpeed  )
		{
			// Marked busy first, so an owner's idle scan cannot hand out this meteor twice.
			IsProcessIdle = false;
			
			ScreenPosition = inStartPosition;
			// StartZOffset keeps the drop height for the shadow scale in UpdatePosition.
			ZOffset = StartZOffset = inOffsetZ;
			Speed = inSpeed;
			BaseSprite.SetActive( true );
			BaseSprite.SetShow( true );
			BaseSprite.PlayAnimation( (int)Param.AnimID , true );
			Shadow.SetShow( true );
			UpdatePosition();
			State.SetState( "Fall" );
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_psycofall01 , BaseSprite.Position );
			// The meteor schedules itself, so callers only call ProcessStart.
			BattleManagerObject.PsychicsTaskManager.AddTask( this );
		}
		
		/// <summary>
		/// Fall処理
		/// </summary>
		private void Func_Fall()
		{
			float cTimeMag= 60.0f * Time.deltaTime;
			// With the height 1200 and speed 15 used by both owners, at 60 fps the speed grows by
			// 0.6 each frame. After n frames the meteor has fallen 15n + 0.3n(n-1), so it reaches
			// the ground on frame 44.
			ZOffset -= Speed * cTimeMag;
			Speed += cGravityAccel * cTimeMag; // 加速
			if( ZOffset > 0.0f ) return;
			
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_psycofall01_ground , BaseSprite.Position );
			
			ZOffset = 0.0f;
			// Plays the animation that follows the falling one in eAnimID order; for example, ALL
			// becomes ALLWhile.
			BaseSprite.PlayAnimation( (int)Param.AnimID + 1 );
			
			FrontSprite.SetActive( true );
			FrontSprite.SetShow( true );
			FrontSprite.PlayAnimation( (int)eAnimID.EffectFront , true );
			// Ground effects sit at ground level and straddle the meteor's priority by 0.0001
			// either way, so one draws on each side of it.
			FrontSprite.transform.position = CalcCamera.ScreenToGlobal( ScreenPosition , BaseSprite.Priority - 0.0001f);
			BackSprite.SetActive( true );
			BackSprite.SetShow( true );
			BackSprite.PlayAnimation( (int)eAnimID.EffectBack , true );
			BackSprite.transform.position = CalcCamera.ScreenToGlobal( ScreenPosition , BaseSprite.Priority + 0.0001f);
			if( ShakeProcess != null ) ShakeProcess.EntryProcessTask();
			
			State.SetState( "Hit" );
		}
		
		/// <summary>
		/// Hit処理
		/// </summary>
		private void Func_Hit()
		{
			// 解放時のパーツ発生処理 //
			float[] cBaseAngle = new float[ 4 ] { -33.75f , -11.25f , 11.25f , 33.75f };
			// Four base angles lie 22.5 degrees apart around zero. A random start index from 0 to
			// 3 rotates which piece gets which angle, and each piece adds up to 2.8125 degrees of
			// jitter.
			int cBaseIndex = Random.Range( 0 , 4 );
			for( int i = 0 ; i < Param.BrokenNum ; i++ )
			{
				float cMoveAngle = cBaseAngle[ ( cBaseIndex + i ) % 4 ] + Random.Range( 0.0f , 2.8125f );
				// Random.Range with ints excludes the upper bound, so the speed gains 0, 0.3 or
				// 0.6.
				float cMoveSpeed = Param.BrokenSpeed + Random.Range( 0 , 3 ) * cPartsSpeedRandom;
				Vector2 cMoveVector = new Vector2( Mathf.Sin( cMoveAngle * Mathf.Deg2Rad ) , -Mathf.Cos( cMoveAngle * Mathf.Deg2Rad ) );
				
				float cUpSpeed = cPartsYSpeed;
				// By parity, the pieces alternate between drifting 0.75 per frame one way and the
				// other along screen y.
				if( ( i + cBaseIndex ) % 2 != 0 )
				{
					cUpSpeed = -cUpSpeed;
				}
				cMoveVector *= cMoveSpeed;
				
				// The vector (sin a, -cos a) times speed is split: x becomes the sideways screen
				// speed and the negated y becomes the upward height speed. For a large meteor at
				// 11.25 degrees and speed 12, a piece moves 2.34 sideways and starts rising at
				// 11.77 per frame.
				MeteorChildTaskList[ i ].ProcessStart( ScreenPosition , cMoveVector.x , cUpSpeed , -cMoveVector.y );
				BattleManagerObject.PsychicsTaskManager.AddTask( MeteorChildTaskList[ i ] );
			}
			State.SetState( "End" );
		}
		
		/// <summary>
		/// End処理
		/// </summary>
		private void Func_End()
		{
			// Removal triggers DoFinishTask, which hides the meteor and marks it idle. The pieces
			// run on as their own tasks.
			RemoveTask();
		}

		/// <summary>
		/// タスクの更新
		/// </summary>
		public override void UpdateTask()
		{
			// State runs first, so damage and the sprite use this frame's height. Damage keeps
			// applying at height 0 during Hit and End.
			State.Update();
			
			// ダメージ //
			PsychicUtility.DamageLocate( ParentPsychics , Param.DamageID , ScreenPosition , ZOffset );
			
			UpdatePosition();
		}
		
		private void UpdatePosition()
		{
			Vector2 cScreenPosition = ScreenPosition;
			cScreenPosition.y -= ZOffset;
			BaseSprite.Priority = BattleObject.CalcDrawPriority( cScreenPosition ) - 0.0001f;
			BaseSprite.transform.position = CalcCamera.ScreenToGlobal( cScreenPosition , BaseSprite.Priority );
			
			AnimSprite cpShadowSprite = Shadow.ShadowSprite;
			// The shadow grows as the meteor nears the ground. Its scale is 1 minus height over
			// start height, times 1.5, so at 600 of 1200 it is 0.75 and on landing it is 1.5.
			float cScale = 1.0f - ZOffset / StartZOffset;
			cpShadowSprite.transform.localScale = new Vector3( 1.5f * cScale , 1.5f * cScale , 1.0f );
			Shadow.UpdateShadow( ScreenPosition );
		}
		
		/// <summary>
		///  消去時
		/// </summary>
		public override void DoFinishTask()
		{
			// Freeing the slot here lets the owner reuse this meteor on its next launch.
			IsProcessIdle = true;
			BaseSprite.SetShow( false );
			BaseSprite.SetActive( false );
			Shadow.SetShow( false );
		}
		
		/// <summary>
		/// テクスチャ破棄
		/// </summary>
		public void ReleaseTexture()
		{
			// Frees every sprite, the shadow and all piece sprites. The fields become null, so the
			// meteor cannot be started or updated afterwards.
			BattleUtility.RemoveTimeStopSprite( BaseSprite.Sprite );
			BaseSprite.DeleteSprite();
			BaseSprite = null;
			BattleUtility.RemoveTimeStopSprite( FrontSprite.Sprite );
			FrontSprite.DeleteSprite();
			FrontSprite = null;
			BattleUtility.RemoveTimeStopSprite( BackSprite.Sprite );
			BackSprite.DeleteSprite();
			BackSprite = null;
			Shadow.ReleaseShadow();
			Shadow = null;
			foreach( MeteorChildTask cpChild in MeteorChildTaskList )
			{
				cpChild.ReleaseTexture();
			}
			MeteorChildTaskList = null;
		}
	}
}
