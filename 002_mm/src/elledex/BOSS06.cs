/*
 * Runs a multi-headed boss in the underground world on frame-stepped pipelines. boot sets up a
 * main pipeline and a draw pipeline. The main pipeline syncs HP, checks the special cutins and
 * steps vector moves; the draw pipeline places the reference sprite. S_SetProc swaps the procedure
 * on the proc pipeline. Idle waits a rolled interval, then picks shot, bite or laser from the
 * player's offset, and each attack returns to idle when its animation or offset run ends. Attacks
 * create Fiber effects that borrow sprites from a pool of 36 through RentEffect and give them back
 * in settle through ReturnEffect. OnStart creates four Boss06Head monsters and resets the static
 * bind and shot state shared with them. HP thresholds then walk SpecialState through the partner
 * cutins to the finish.
 */
using mm;
using UnityEngine;

namespace elledex
{
	/// <summary>
	/// mVersion picks the variant path. OnStart sets it to 0, which turns on the head charge and
	/// shot vector moves, the per-frame animation offsets in draw, the boss gauge flag and the
	/// cutin actions. Non-zero versions wait on plain sprite animation end instead.
	/// </summary>
	public class BOSS06 : Monster
	{
		/// <summary>
		/// Cell animation indices in the Boss06u_c sprite. Values from 24 up are the cell indices
		/// that cAnimOffsetTable entries name as their third argument. The numbering skips 29, 30,
		/// 32, 33 and 36, so these values do not form a contiguous range.
		/// </summary>
		new protected enum eAnimCID
		{
			Boss06_U_00_c_0				= 0,		/**< Boss06_U_c.imgcellmap		: Boss06 本体0/1コンボ */
			Boss06_U_01_c_0				= 1,		/**< Boss06_U_c.imgcellmap		: Boss06 本体2コンボ */
			Boss06_U_01_c_1				= 2,		/**< Boss06_U_c.imgcellmap		: Boss06 本体3コンボ */
			Boss06_U_10_c_0				= 3,		/**< Boss06_U_c.imgcellmap		: Boss06 本体ヘッド攻撃前 */
			Boss06_U_10_c_1				= 4,		/**< Boss06_U_c.imgcellmap		: Boss06 本体ヘッド攻撃中 */
			Boss06_U_10_eff1_0			= 5,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-ヘッド攻撃エフェクト */
			Boss06_U_10_eff1_1			= 6,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-ヘッド攻撃エフェクト */
			Boss06_U_10_eff1_2			= 7,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-ヘッド攻撃エフェクト */
			Boss06_U_10_eff1_3			= 8,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-レーザー攻撃エフェクト */
			Boss06_U_10_eff1_4			= 9,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-レーザー攻撃エフェクト */
			Boss06_U_10_eff1_5			= 10,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-レーザー攻撃エフェクト */
			Boss06_U_10_eff1_6			= 11,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-弾攻撃エフェクト */
			Boss06_U_10_eff1_7			= 12,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-弾攻撃エフェクト */
			Boss06_U_10_eff1_8			= 13,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-弾攻撃エフェクト */
			Boss06_U_10_eff1_9			= 14,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-弾攻撃エフェクト */
			Boss06_U_10_eff1_10			= 15,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-弾攻撃エフェクト */
			Boss06_U_10_eff1_11			= 16,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-弾攻撃エフェクト */
			Boss06_U_10_eff2_0			= 17,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-拘束弾攻撃エフェクト */
			Boss06_U_10_eff2_1			= 18,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-拘束弾攻撃エフェクト */
			Boss06_U_10_eff2_2			= 19,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-拘束弾攻撃エフェクト */
			Boss06_U_10_eff3_0			= 20,		/**< Boss06_U_c.imgcellmap		: Boss06 ヘッド-かみつき攻撃エフェクト */
			Boss06_U_11_c_0				= 21,		/**< Boss06_U_c.imgcellmap		: Boss06 本体ヘッド攻撃必殺ワザ前 */
			Boss06_U_11_c_1				= 22,		/**< Boss06_U_c.imgcellmap		: Boss06 本体ヘッド攻撃必殺ワザ中 */
			Boss06_U_badge_0			= 23,			/**< Boss06_u_c.imgcellmap		: Boss06 地上缶バッジ */

			
			// eBOSS06_EFF_HEAD_ATTACK1_C
			Boss06_U_01_c_0_0 = 24,
			Boss06_U_01_c_0_1 = 25,
			Boss06_U_01_c_0_2 = 26,
			Boss06_U_01_c_0_3 = 27,
			Boss06_U_01_c_0_4 = 28,
			
			// eBOSS06_EFF_HEAD_ATTACK0_C_CHARGE_1
			Boss06_U_10_c_0_0 = 31,
			
			// eBOSS06_EFF_HEAD_ATTACK0_C_CHARGE_2
			Boss06_U_10_c_0_1 = 34,
			Boss06_U_10_c_0_2 = 35,
			
			// eBOSS06_HEAD_BS_LASER
			Boss06_U_10_c_1_0 = 37,
			Boss06_U_10_c_1_1 = 38,
		}

		/// <summary>
		/// Only AnimC exists, so mSpriteList has one entry, the monster's own Sprite.
		/// </summary>
		protected enum eAnimSpriteID
		{
			AnimC			=	0,
			Max
		}
		
		/// <summary>
		/// Each value is also the row index into cAnimOffsetTable in SetAnimation. A new entry
		/// needs a matching row at the same position, and Max equals the table's seven rows.
		/// </summary>
		public enum eVirtualAnimID
		{
			Idle			=	0,
			AttackShot_0	=	1,
			AttackShot_1	=	2,
			AttackBite		=	3,
			headAttack1C	=	4,
			headAttack0C_Charge	=	5,
			headAttack0C_Shot	=	6,
			
			Max				=	7,
		}
		
		/// <summary>
		/// Four values, matching the four Boss06Head instances that OnStart creates with indices 0
		/// through 3.
		/// </summary>
		public enum ePartsID
		{
			HeadLU			=	0,		//	リーフ
			HeadRU			=	1,		//	フローディア
			HeadLD			=	2,		//	ニンフ
			HeadRD			=	3,		//	ディアーナ
			
			Max				=	4,
		}
		
		/// <summary>
		/// Pipeline slots used with Next. Main runs S_FuncMain, proc holds the current S_Proc
		/// procedure swapped by S_SetProc, and draw runs S_FuncDraw.
		/// </summary>
		protected const int PIPELINE_MAIN		=	0;
		protected const int PIPELINE_PROC		=	1;
		protected const int PIPELINE_DRAW		=	2;
		
		/// <summary>
		/// Indexed by mVersion (0 to 4) in SetLaser, SetShot and SetBindShot and added before the
		/// fixed cIdleOffset / 4 step on y. For version 0 the muzzle lands 132 + 96 = 228 units
		/// from the body along y.
		/// </summary>
		protected readonly Vector2[] cEffectOffsetTable = new Vector2[]
		{
			new Vector2( 0.0f, 132.0f ),
			new Vector2( 60.0f, 72.0f ),
			new Vector2( -60.0f, 72.0f ),
			new Vector2( 60.0f, 72.0f ),
			new Vector2( -60.0f, 72.0f ),
		};
		
		//	enLeaf
		//	enFlordiaL
		//	enNimph
		//	enDiana
		protected readonly BossAnimOffset.SetAnimOffsetParam[][]	cAnimOffsetTable = new BossAnimOffset.SetAnimOffsetParam[][]
		{
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(13,new Vector2(0.0f,-174.0f)),	//	待機
				new BossAnimOffset.SetAnimOffsetParam(14,new Vector2(0.0f,-174.0f)),	//	チャージ前１
				new BossAnimOffset.SetAnimOffsetParam(14,new Vector2(0.0f,-174.0f)),	//	チャージ前２
				new BossAnimOffset.SetAnimOffsetParam(14,new Vector2(0.0f,-174.0f)),	//	発射前
			},

			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(9,new Vector2(33.0f,-123.0f)),	//	待機
				new BossAnimOffset.SetAnimOffsetParam(9,new Vector2(84.0f,-84.0f)),	//	チャージ前１
				new BossAnimOffset.SetAnimOffsetParam(12,new Vector2(126.0f,-96.0f)),	//	発射前
			},

			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(7,new Vector2(-117.0f,-216.0f)),	//	待機
				new BossAnimOffset.SetAnimOffsetParam(11,new Vector2(-36.0f,-204.0f)),	//	チャージ前
			},
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(10,new Vector2(-12.0f,15.0f)),	//	待機
				new BossAnimOffset.SetAnimOffsetParam(13,new Vector2(60.0f,-30.0f)),	//	チャージ前１
				new BossAnimOffset.SetAnimOffsetParam(5,new Vector2(6.0f,-204.0f)),	//	開始
				new BossAnimOffset.SetAnimOffsetParam(6,new Vector2(0.0f,-213.0f)),	//	噛み付き後摇れ
				new BossAnimOffset.SetAnimOffsetParam(8,new Vector2(3.0f,-207.0f)),	//	噛み付き摇れ終わり
				new BossAnimOffset.SetAnimOffsetParam(9,new Vector2(-111.0f,-138.0f)),	//	頭発射前
				new BossAnimOffset.SetAnimOffsetParam(10,new Vector2(-12.0f,-18.0f)),	//	頭発射
			},
			
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam( 11, new Vector2( 12.0f, 57.0f ) , 24 ),	//	頭捕まってる
				new BossAnimOffset.SetAnimOffsetParam( 13, new Vector2( -72.0f, 45.0f ) , 25 ),	//	抜けだす
				new BossAnimOffset.SetAnimOffsetParam( 19, new Vector2( 54.0f, 174.0f ) , 26 ),
				new BossAnimOffset.SetAnimOffsetParam( 9, new Vector2( 117.0f, -66.0f ) , 27 ),
				new BossAnimOffset.SetAnimOffsetParam( 10, new Vector2( -99.0f, -120.0f ) , 28 ),
			},
			
			//	頭全体アニメ
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(10,new Vector2(-0.0f,-0.0f) , 31 ),	//	待機
				new BossAnimOffset.SetAnimOffsetParam(10,new Vector2(-0.0f,-0.0f) , 34 ),
				new BossAnimOffset.SetAnimOffsetParam(12,new Vector2(-0.0f,0.0f) , 35 ),	//	攻撃
			},
			
			//	必殺ワザ中
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(8,new Vector2(0.0f,0.0f) , 37 ),	//	待機
				new BossAnimOffset.SetAnimOffsetParam(11,new Vector2(-0.0f,-0.0f) , 38 ),	//	攻撃
			},

		};
		
		/// <summary>
		/// Steps given to BossVectorMove before the laser or shot fires when mVersion is 0, and
		/// advanced by UpdateVector in S_FuncMain. Each step pairs a duration in seconds (10 / 60
		/// is ten frames at 60 fps) with a vector that BossVectorMove applies.
		/// </summary>
		protected readonly BossVectorMove.SetVectorParam[] cHeadCharge = new BossVectorMove.SetVectorParam[]
		{
			new BossVectorMove.SetVectorParam( 10.0f / 60.0f, new Vector2( -3.3000002f, -4.5f ) ),
			new BossVectorMove.SetVectorParam( 10.0f / 60.0f, new Vector2( -5.1000004f, -3.8999999f ) ),
			new BossVectorMove.SetVectorParam( 0.2f, new Vector2( -3.5099998f,  1.002f ) ),
		};
		
		/// <summary>
		/// Loaded when the shot or laser fires. The durations are 8 and 11 frames at 60 fps.
		/// </summary>
		protected readonly BossVectorMove.SetVectorParam[] cHeadShot = new BossVectorMove.SetVectorParam[]
		{
			new BossVectorMove.SetVectorParam( 8.0f / 60.0f, new Vector2( 30.375f, 15.0f ) ),
			new BossVectorMove.SetVectorParam( 11.0f / 60.0f, new Vector2( -10.635f, -4.3634996f ) ),
		};

		/// <summary>
		/// Set at each special chance. OnDead refuses to let the boss die until this is
		/// ePartners.Joshua, and CutInEndFunc passes its integer value on. It holds the first enum
		/// value until the first chance.
		/// </summary>
		protected ePartners mNowPartner;
		
		/// <summary>
		/// Caches the manager singletons. The cast to BattleFieldDragon throws if the current field
		/// is another type. paramId 155 registers this instance as the field's DragonBoss.
		/// </summary>
		public BOSS06( int paramId, float inX, float inY ) : base( paramId, inX, inY )
		{
			BattleManagerObject = BattleManager.GetBattleManager;
			BattleCameraObject = BattleCamera.GetBattleCamera;
			BattleFieldDragonObject = ( BattleFieldDragon )BattleField.GetBattleField;
			if ( paramId == 155 )
			{
				BattleFieldDragonObject.DragonBoss = this;
			}
		}
		
		/// <summary>
		/// Built in OnStart from the monster's own sprite. WorldChange, S_ProcSpecial and OnRelease
		/// walk every entry.
		/// </summary>
		protected AnimSprite[]                      mSpriteList;
		/// <summary>
		/// Set to 0 in OnStart. It indexes cEffectOffsetTable, so it must stay within 0 to 4.
		/// </summary>
		protected int                               mVersion;
		/// <summary>
		/// Hides the previous reference sprite and switches mSpriteList[0] to the cell animation
		/// for inAnimID. It then restarts the offset run from the cAnimOffsetTable row with the
		/// same index. S_FuncDraw applies that offset to ReferenceSprite each frame, and the laser
		/// and bite procedures wait on IsAnimOffsetEnd for it.
		/// </summary>
		protected virtual void SetAnimation( eVirtualAnimID inAnimID )
		{
			if ( ReferenceSprite != null )
			{
				ReferenceSprite.SetShow( false );
			}
			switch ( inAnimID )
			{
			case eVirtualAnimID.Idle:
				SetAnimSprite( mSpriteList[0],0);
				break;
				
			case eVirtualAnimID.AttackShot_0:
				SetAnimSprite( mSpriteList[0],3);
				break;
				
			case eVirtualAnimID.AttackShot_1:
				SetAnimSprite( mSpriteList[0],4);
				break;
				
			case eVirtualAnimID.AttackBite:
				SetAnimSprite( mSpriteList[0],21);
				break;
				
			case eVirtualAnimID.headAttack1C:
				SetAnimSprite( mSpriteList[0],24);
				break;
			case eVirtualAnimID.headAttack0C_Charge:
				SetAnimSprite( mSpriteList[0],31);
				break;
			case eVirtualAnimID.headAttack0C_Shot:
				SetAnimSprite( mSpriteList[0],37);
				break;
			}
			VirtualAnimID = inAnimID;
			AnimOffsetObject.AnimOffsetInit( cAnimOffsetTable[(int)VirtualAnimID]  );
		}
		
		/// <summary>
		/// Makes inSprite the reference that draw, the animation-end checks and SE positions use,
		/// shows it and plays inAnimID.
		/// </summary>
		protected void SetAnimSprite( AnimSprite inSprite,int inAnimID )
		{
			ReferenceSprite = inSprite;
			ReferenceSprite.SetShow( true );
			ReferenceSprite.PlayAnimation( inAnimID, true );
		}
		
		protected BattleManager BattleManagerObject { get; set; }
		
		BattleCamera BattleCameraObject{ get; set; }
		
		BattleFieldDragon BattleFieldDragonObject{ get; set; }
		
		/// <summary>
		/// Step within the current procedure. S_SetProc resets it to 0 together with Timer,
		/// PhaseTimer, Limit and the SE and charge fields.
		/// </summary>
		protected int		Phase										{ get; private set; }
		protected float 	Timer 										{ get; set; }
		protected float 	PhaseTimer 									{ get; set; }
		/// <summary>
		/// Idle wait in seconds, rolled as BtlEnm_GetFrq frames divided by 60.
		/// </summary>
		protected float 	Limit 										{ get; set; }
		protected bool	 	IsPlaySE 									{ get; private set; }
		/// <summary>
		/// Damage taken since the laser started. S_FuncMain adds HPPrev minus the current HP on
		/// each StateDamage transition. S_ProcAttackLaser zeroes it at phase 0 and cancels the
		/// charge once it reaches cLaserCancelDamage.
		/// </summary>
		protected int 		DamageCount 								{ get; private set; }
		/// <summary>
		/// HP after the last main-pipeline sync. SpecialCutinProcess compares it with the cutin
		/// thresholds.
		/// </summary>
		protected int 		HPPrev 										{ get; private set; }
		/// <summary>
		/// Field screen rect captured in S_FuncInit. The sword bomb reads it to place itself.
		/// </summary>
		public    Rect 	FieldDispRect 								{ get; protected set; }
		/// <summary>
		/// Home position recorded when appear finishes. Idle drifts back to it, and the bite moves
		/// out from it.
		/// </summary>
		protected Vector2 						BossPosition 			{ get; private set; }
		
		/// <summary>
		/// Limits the bite to one effect per attack; reset when phase 0 arrives.
		/// </summary>
		bool 					IsBiteEffect								{ get; set; }
		
		/// <summary>
		/// Shared attack parameter passed to every bite damage test.
		/// </summary>
		protected BattleObject.AttackParam		AttackParam							{ get; set; }
		
		protected Material[]                    CopyMaterial                        { get; set; }
		public eVirtualAnimID                   VirtualAnimID                       { get; protected set; }
		/// <summary>
		/// Sprite currently shown. Draw positions it, and attack phases poll IsAnimating on it.
		/// </summary>
		protected AnimSprite                    ReferenceSprite                     { get; private set; }
		
		BossVectorMove VectorMoveObject { get; set; }
		BossAnimOffset AnimOffsetObject { get; set; }
		
		/// <summary>
		/// These are static, so the heads and effect fibers see the same values, and OnStart resets
		/// them. While BindShotState is Bind or Stay, laser and shot bolts skip damage. A sword
		/// bomb exploding during Stay uses direct damage and sets Burst.
		/// </summary>
		public static eBindShotState BindShotState{ get; set; }
		/// <summary>
		/// Picks the speed row in ShotProcess: 0 to 2 use that row, and 3 or more pick a random
		/// row.
		/// </summary>
		public static int NormalShotState { get; set; }
		/// <summary>
		/// Cleared when the bind attack returns to idle.
		/// </summary>
		public static bool IsSetBindShot { get; set; }
		/// <summary>
		/// Seconds counted down in S_FuncMain for version 0 and clamped at 0.
		/// </summary>
		public static float BindWaitFrame{ get; set; }
		/// <summary>
		/// True from StartUGSwordBomb until that bomb fiber settles.
		/// </summary>
		public static bool IsSwordBombShot{ get; set; }
		
		//	レンダーエフェクトリスト
		AnimSprite[]				RentEffectList{ get; set; }
		/// <summary>
		/// Parallel to RentEffectList: true while the sprite at the same index is lent out.
		/// </summary>
		bool[]						IsRentEffect{ get; set; }
		
		/// <summary>
		/// Pool size. One shot attack alone rents five sprites.
		/// </summary>
		const int cRentSpriteMax = 36;
		
		/// <summary>
		/// Charge fiber for the laser. S_SetProc drops it and clears IsChargeEffect, and the fiber
		/// kills itself once that flag is false.
		/// </summary>
		protected Boss06ChargeEffect	ChargeEffect{ get; set; }
		public bool IsChargeEffect{ get; set; }
		
		/// <summary>
		/// Advanced one step at a time with +1, so the declaration order is the sequence, and
		/// inserting a value shifts every later step. SpecialCutinProcess handles each value, and
		/// Final jumps straight to Finish.
		/// </summary>
		public enum eSpecialState
		{
			Normal_1 = 0,
			Normal_2 = 1,
			Alert = 2,
			Normal_3 = 3,
			Normal_4 = 4,
			WaitFinish = 5,
			Finish = 6
		}
		
		public eSpecialState SpecialState{ get; set; }

		/// <summary>
		/// Hooks the position and world-change callbacks into the battle monster. UpdateAction is
		/// cleared so per-frame work comes from the pipelines.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			mBattleMonster.PositionAction = UpdatePosition;
			mBattleMonster.WorldChangeAction = WorldChange;
			mBattleMonster.UpdateAction = null;
		}

		/// <summary>
		/// Deletes the body sprites and the pooled sprites and clears the copied material textures.
		/// IsRelease is set before base release, so effect fibers that settle afterwards skip
		/// ReturnEffect on the freed pool.
		/// </summary>
		public override void OnRelease()
		{
			ReferenceSprite = null;
			if ( mSpriteList != null )
			{
				foreach ( AnimSprite sprite in mSpriteList )
				{
					MonsterManager.Instance.RemoveSprite( sprite );
					sprite.DeleteSprite();
				}
			}
			mSpriteList = null;
			mSprite = null;
			
			if( RentEffectList != null )
			{
				foreach ( AnimSprite sprite in RentEffectList )
				{
					MonsterManager.Instance.RemoveSprite( sprite );
					sprite.DeleteSprite();
				}
			}
			RentEffectList = null;
			if ( CopyMaterial != null )
			{
				foreach ( Material material in CopyMaterial )
				{
					
					material.mainTexture = null;
				}
			}
			CopyMaterial = null;
			
			// Drops only the reference. The badge fiber destroys its own sprites in its settle.
			BadgeEffect = null;
			
			IsRelease = true;
			base.OnRelease();
		}

		/// <summary>
		/// Order matters here. The version is set before base.OnStart loads the prefab, and
		/// this.Sprite must exist before mSpriteList takes it. The heads get param IDs 156 to 159.
		/// recover writes HP to every enemy with an ID from 155 to 159, so the body and heads end
		/// up sharing one HP value.
		/// </summary>
		public override void OnStart()
		{
			mVersion = 0;
			SetVersion( mVersion );
			base.OnStart( "Prefabs/Boss/Boss06u_c" );
			Monster head0 = new Boss06Head( 156, 0.0f, 0.0f, this, 0 );
			BattleMonster.SetMonster( BattleMonster.WORLD_ID.UG, head0 );
			Monster head1 = new Boss06Head( 157, 0.0f, 0.0f, this, 1 );
			BattleMonster.SetMonster( BattleMonster.WORLD_ID.UG, head1 );
			Monster head2 = new Boss06Head( 158, 0.0f, 0.0f, this, 2 );
			BattleMonster.SetMonster( BattleMonster.WORLD_ID.UG, head2 );
			Monster head3 = new Boss06Head( 159, 0.0f, 0.0f, this, 3 );
			BattleMonster.SetMonster( BattleMonster.WORLD_ID.UG, head3 );

			// Static state outlives a battle, so it is reset before any head or effect reads it.
			BindShotState = eBindShotState.None;
			BindWaitFrame = 0.0f;
			NormalShotState = 0;
			IsSetBindShot =  false;
			IsSwordBombShot = false;
			SpecialState = eSpecialState.Normal_1;
			
			this.BattleMonster.Dir = BattleObject.eBattleObjectDir.LEFT;
			VectorMoveObject = new BossVectorMove( this.BattleMonster );
			AnimOffsetObject = new BossAnimOffset();
			AttackParam = new BattleObject.AttackParam();
			
			mSpriteList = new AnimSprite[(int)eAnimSpriteID.Max];
			mSpriteList[(int)eAnimSpriteID.AnimC] = this.Sprite;
			// Every sprite gets the battle camera and starts hidden. Only entries after index 0
			// are added to MonsterManager here, since index 0 is the monster's own sprite.
			for ( int i = 0; i < (int)eAnimSpriteID.Max; ++i )
			{
				mSpriteList[i].SetShow( false );
				mSpriteList[i].Sprite.CalcCamera = CalcCamera.GetCamera;
				if ( i > 0 )
				{
					MonsterManager.Instance.AddSprite( mSpriteList[i] );
				}
			}
			
			//	レンダーエフェクトの作成
			PackedSprite effectSprite = PackedSprite.LoadFromResource( "Prefabs/Boss/Boss06u_c" );
			// Each pooled sprite is a separate instance of the boss prefab. It is hidden, named
			// with its index and registered with MonsterManager so OnRelease can remove it, and
			// every slot starts free.
			RentEffectList = new AnimSprite[cRentSpriteMax];
			IsRentEffect = new bool[cRentSpriteMax];
			for ( int i = 0; i < cRentSpriteMax; ++i )
			{
				RentEffectList[i] = new AnimSprite( PackedSprite.Instantiate( effectSprite, Vector3.zero, Quaternion.identity ) );
				RentEffectList[i].Sprite.CalcCamera = CalcCamera.GetCamera;
				RentEffectList[i].Hide(true);
				RentEffectList[i].Sprite.gameObject.name = "RentSprite_" + i;

				IsRentEffect[i] = false;
				MonsterManager.Instance.AddSprite( RentEffectList[i] );
			}
			
			if( mVersion == 0 )
			{
				BtlObj_SetFlag( BTLOBJ_FLG_GAUGE_BS );
			}
			
			// Seeds the shared HP in BattleParam from this monster. S_FuncMain keeps the two in
			// step from then on.
			BattleParam.GetBattleParam.BossMaxHP = this.BattleMonster.MaxHP;
			BattleParam.GetBattleParam.BossNowHP = this.BattleMonster.HP;
			HPPrev = this.BattleMonster.HP;
			HPBossInfo.HPBossBarTaskEntry();
		}

		/// <summary>
		/// Until the third chance has set mNowPartner to Joshua, death is undone. The fatal and
		/// dead flags are cleared, HP is pinned at 1 in the monster, BattleParam and HPPrev, and
		/// the request is cleared, so the fight carries on into the remaining cutins. A kill before
		/// the first chance is refused too, because mNowPartner then holds the first value.
		/// </summary>
		public override void OnDead()
		{
			if(mNowPartner != ePartners.Joshua)
			{
				BattleMonster.DeleteFlag( BattleObject.eFlag.DMG_FATAL );
				BattleMonster.DeleteFlag( BattleObject.eFlag.DEAD );
				BattleParam.GetBattleParam.BossNowHP = 1;
				BattleMonster.HP = 1;
				HPPrev = 1;
				mBattleMonster.SetRequest( BattleObject.eRequestType.NONE );
			}
			else
			{
				mNextState = StateDead;
			}
		}

		/// <summary>
		/// Runs init first, so the reference sprite and position exist before the main and draw
		/// pipelines run. Init installs the appear procedure itself.
		/// </summary>
		protected override void boot()
		{
			mNextState = string.Empty;
			S_FuncInit();
			Next( PIPELINE_MAIN, S_FuncMain );
			Next( PIPELINE_DRAW, S_FuncDraw );
		}
		
		protected override void settle()
		{
			BattleMonster.RemoveMonster( BattleMonster.WORLD_ID.UG, this );
		}
		
		//	プロセス
		protected void S_SetProc( System.Action pvProc )
		{
			// Installs the procedure and resets all per-procedure state, so every procedure starts
			// at phase 0 with zero timers. Dropping ChargeEffect and clearing IsChargeEffect also
			// ends any running charge fiber.
			Next( PIPELINE_PROC, pvProc );
			BtlEnm_InitProc();
			Phase = 0;
			Timer = 0f;
			PhaseTimer = 0.0f;
			Limit = 0f;
			IsPlaySE = false;
			IsChargeEffect = false;
			ChargeEffect = null;
		}
		
		/// <summary>
		/// Waits until the UG world is current and preparation is over, then switches to idle. It
		/// records the position at that moment as the home BossPosition.
		/// </summary>
		protected void S_ProcAppear()
		{
			if ( BattleMonster.CurrentWorldID != BattleMonster.WORLD_ID.UG )
			{
				return;
			}
			if ( ! BattleManagerObject.IsPreparation )
			{
				S_SetProc( S_ProcIdle );
				BossPosition = mBattleMonster.ScreenPosition;
			}
		}
		
		/// <summary>
		/// Timer == 0 marks the first frame after S_SetProc: the idle animation starts and Limit is
		/// rolled, so a frequency of 90 frames gives 1.5 s. Each frame the body drifts home. Once
		/// Timer reaches Limit, an attack roll decides whether to pick an attack.
		/// </summary>
		protected virtual void S_ProcIdle()
		{
			if ( BattleMonster.CurrentWorldID != BattleMonster.WORLD_ID.UG )
			{
				return;
			}
			if ( Timer == 0 )
			{
				SetAnimation( eVirtualAnimID.Idle );
				Limit = (float)BtlEnm_GetFrq() / 60f;
			}
			S_MovetoTarget( BossPosition );
			Timer += Time.deltaTime;
			if ( Timer >= Limit )
			{
				if ( BtlEnm_IsFrqAtk() )
				{
					eAttackPattern attackPattern = S_SelectAttack();
					S_SetNextAttackProc( attackPattern );
				}
				else
				{
					// On a failed attack roll Limit is re-rolled and Timer restarts from this
					// frame's delta, so the roll repeats on the frame Timer reaches the new Limit.
					Timer = Time.deltaTime;
					Limit = (float)BtlEnm_GetFrq() / 60f;
				}
			}
		}
		
		/// <summary>
		/// Phase 0 starts the charge pose; version 0 also shifts the body by (-33, -45) and starts
		/// cHeadCharge. Phase 1 waits for the pose, then creates the charge fiber. Phase 2 holds 2
		/// s and switches the charge animation. Phase 3 holds 4 s more, then fires. Phase 4 waits
		/// out the firing pose. These 2 s and 4 s literals equal cLaserAttackCharge0 and
		/// cLaserAttackCharge1.
		/// </summary>
		protected void S_ProcAttackLaser()
		{
			if( BattleMonster.CurrentWorldID != BattleMonster.WORLD_ID.UG )
			{
				return;
			}
			// Zeroed on the first frame only, so damage taken during the charge accumulates
			// through S_FuncMain.
			if ( Phase == 0 )
			{
				DamageCount = 0;
			}
			switch ( Phase )
			{
			case 0:
				if ( mVersion != 0 )
				{
					SetAnimation( eVirtualAnimID.AttackShot_0 );
				}
				if ( mVersion == 0 )
				{
					Vector2 screenPosition = mBattleMonster.ScreenPosition;
					VectorMoveObject.VectorMoveInit( cHeadCharge );
					screenPosition.x += -33.0f;
					screenPosition.y += -45.0f;
					SetAnimation( eVirtualAnimID.headAttack0C_Charge );
					mBattleMonster.ScreenPosition = screenPosition;
				}
				++Phase;
				break;
				
			case 1:
				if
				(
					( mVersion != 0 && ! ReferenceSprite.IsAnimating() )
				||
					( mVersion == 0 && AnimOffsetObject.IsAnimOffsetEnd )
				)
				{
					IsChargeEffect = true;
					// The second argument is true for non-zero versions, which selects the side
					// charge layout.
					ChargeEffect = new Boss06ChargeEffect( this, ! ( mVersion == 0 ) );
					PhaseTimer = 0f;
					++Phase;
				}
				break;
				
			case 2:
				PhaseTimer += Time.deltaTime;
				if ( PhaseTimer >= 2.0f )
				{
					ChargeEffect.SetNextAnim();
					PhaseTimer = 0f;
					++Phase;
				}
				break;
				
			case 3:
				PhaseTimer += Time.deltaTime;
				if ( PhaseTimer >= 4.0f )
				{
					SoundManager.PlayStream( SoundManager.eStreamLabel.STRM_kita_n_btl_atcS03 );
					IsChargeEffect = false;
					PhaseTimer = 0.0f;
					++Phase;
					// The laser spawns from the body position before the firing animation and shot
					// move change anything.
					SetLaser();
					if ( mVersion != 0 )
					{
						SetAnimation( eVirtualAnimID.AttackShot_1 );
					}
					else
					{
						SetAnimation( eVirtualAnimID.headAttack0C_Shot);
					}
					if ( mVersion == 0 )
					{
						VectorMoveObject.VectorMoveInit( cHeadShot );
					}
				}
				break;
				
			case 4:
				if
				(
					( mVersion != 0 && ! ReferenceSprite.IsAnimating() )
				||
					( mVersion == 0 && AnimOffsetObject.IsAnimOffsetEnd )
				)
				{
					S_SetProc( S_ProcIdle );
				}
				break;
			}
			// Phase is already 4 once the laser has fired, so damage after that point no longer
			// cancels. On cancel, version 0 also stops the vector move before returning to idle.
			if ( Phase <= 3 && DamageCount >= cLaserCancelDamage )
			{
				IsChargeEffect = false;
				ChargeEffect = null;
				if ( mVersion == 0 )
				{
					VectorMoveObject.VectorMoveEnd();
				}
				S_SetProc( S_ProcIdle );
			}
		}
		
		/// <summary>
		/// Units per 60 fps frame in S_MovetoTarget.
		/// </summary>
		protected const float cHeadMoveSpeed				=	3.0f;
		/// <summary>
		/// Spawn offset from the field top edge. A quarter of it, 96, is the offset reused for
		/// muzzles, the bite approach, the bite hit point and effect z.
		/// </summary>
		protected const float cIdleOffset					=	384.0f;
		/// <summary>
		/// Horizontal reach that decides between bite or laser and shot. The centre charge effect
		/// also reuses it as its y offset.
		/// </summary>
		protected const float cAttackShotDistX				=	132.0f;
		protected const float cAttackBiteDistY				=	384.0f;
		protected const float cLaserAttackCharge0			=	2.0f;
		protected const float cLaserAttackCharge1			=	4.0f;
		/// <summary>
		/// Damage during the laser charge that cancels it, counted through DamageCount.
		/// </summary>
		protected const int cLaserCancelDamage				=	300;
		/// <summary>
		/// Bite hit window in PhaseTimer seconds: from 0.4 s to 35 / 60, about 0.583 s.
		/// </summary>
		protected const float cBiteAttackStartFrame			=	0.4f;
		protected const float cBiteAttackEndFrame			=	35.0f / 60.0f;
		
		/// <summary>
		/// Phase 0 moves to BossPosition shifted 96 lower in y. Phase 1 plays the bite sequence
		/// until its offset run ends. The hit-window check after the switch runs on every frame of
		/// both phases, but PhaseTimer only grows in phase 1.
		/// </summary>
		void S_ProcAttackBite()
		{
			if( BattleMonster.CurrentWorldID != BattleMonster.WORLD_ID.UG )
			{
				return;
			}
			switch ( Phase )
			{
			case 0:
				Vector2 off = BossPosition;
				off.y -= cIdleOffset / 4.0f;
				if ( S_MovetoTarget( off ) )
				{
					Phase = 1;
					PhaseTimer = 0.0f;
					IsBiteEffect = false;
				}
				break;
			case 1:
				
				// PhaseTimer is exactly 0 only on the first frame of phase 1, so the animation and
				// sound start once.
				if ( PhaseTimer == 0.0f )
				{
					SetAnimation( eVirtualAnimID.headAttack1C );
					SoundManager.PlayStream( SoundManager.eStreamLabel.STRM_kita_n_btl_fb05 );
				}
				PhaseTimer += Time.deltaTime;
				if ( AnimOffsetObject.IsAnimOffsetEnd )
				{
					S_SetProc( S_ProcIdle );
				}
				break;
			}
			// The bite effect is created once, at 0.4 s. From then until about 0.583 s, each frame
			// tests damage at a point 96 further along y from the body.
			if ( PhaseTimer >= cBiteAttackStartFrame )
			{
				if ( ! IsBiteEffect )
				{
					Boss06BiteEffect biteEffect = new Boss06BiteEffect( this );
					IsBiteEffect = true;
				}
				
				if ( PhaseTimer <= cBiteAttackEndFrame )
				{
					Vector2 screenPosition = mBattleMonster.ScreenPosition;
					screenPosition.y += cIdleOffset / 4.0f;
					BattleDamage.eResult result = BattleDamage.LocateDamage( BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS06_UG_BITE, AttackParam, screenPosition, 0.0f );
					if ( result == BattleDamage.eResult.HIT )
					{
					}
				}
			}
		}
		
		/// <summary>
		/// Bullets per shot fan.
		/// </summary>
		private const int cNormalShotMax				= 5;
		/// <summary>
		/// Width of the random aim spread in degrees, centred by subtracting 45.
		/// </summary>
		private const float cNormalShotAngle			= 90.0f;
		/// <summary>
		/// Angle step between neighbouring bullets.
		/// </summary>
		private const float cNormalShotAngltDist		= 22.5f;
		/// <summary>
		/// Windup animation first; version 0 also shifts the body and starts the charge move. When
		/// the windup ends it fires SetShot, and when the fire animation ends it returns to idle.
		/// Damage does not cancel this attack.
		/// </summary>
		protected void S_ProcAttackShot()
		{
			if( BattleMonster.CurrentWorldID != BattleMonster.WORLD_ID.UG )
			{
				return;
			}
			switch ( Phase )
			{
			case 0:
				SoundManager.PlayStream( SoundManager.eStreamLabel.STRM_kita_n_btl_atcS03 );
				SetAnimation( eVirtualAnimID.AttackShot_0 );
				if ( mVersion == 0 )
				{
					Vector2 screenPosition = mBattleMonster.ScreenPosition;
					VectorMoveObject.VectorMoveInit( cHeadCharge );
					screenPosition.x += -33.0f;
					screenPosition.y += -45.0f;
					mBattleMonster.ScreenPosition = screenPosition;
				}
				++Phase;
				break;
				
			case 1:
				if ( ! ReferenceSprite.IsAnimating() )
				{
					SetAnimation( eVirtualAnimID.AttackShot_1 );
					if ( mVersion == 0 )
					{
						VectorMoveObject.VectorMoveInit( cHeadShot );
					}
					SetShot();
					++Phase;
				}
				break;
				
			case 2:
				if ( ! ReferenceSprite.IsAnimating() )
				{
					if ( mVersion == 0 )
					{
						VectorMoveObject.VectorMoveEnd();
					}
					S_SetProc( S_ProcIdle );
				}
				break;
			}
		}
		
		/// <summary>
		/// Same windup and fire flow as the shot, but it fires SetBindShot and clears IsSetBindShot
		/// on its way back to idle. S_SelectAttack here never returns Bind, and S_SetNextAttackProc
		/// has no Bind case, so a subclass override has to route to this procedure.
		/// </summary>
		protected void S_ProcAttackBind()
		{
			if ( BattleMonster.CurrentWorldID != BattleMonster.WORLD_ID.UG )
			{
				return;
			}
			switch ( Phase )
			{
			case 0:
				SetAnimation( eVirtualAnimID.AttackShot_0 );
				++Phase;
				break;
				
			case 1:
				if ( ! ReferenceSprite.IsAnimating() )
				{
					SetAnimation( eVirtualAnimID.AttackShot_1 );
					SetBindShot();
					++Phase;
				}
				break;
				
			case 2:
				if ( ! ReferenceSprite.IsAnimating() )
				{
					IsSetBindShot = false;
					S_SetProc( S_ProcIdle );
				}
				break;
			}
		}
		
		/// <summary>
		/// Returns true within 1 unit, without moving. Between 1 and 3 units it snaps onto the
		/// target, and returns true on the next frame. Beyond that it steps 3 × 60 × deltaTime
		/// along the direction: 3 units a frame at 60 fps or 6 at 30 fps, keeping speed independent
		/// of frame rate.
		/// </summary>
		private bool S_MovetoTarget( Vector2 inTargetPosition )
		{
			Vector2 off = inTargetPosition - mBattleMonster.ScreenPosition;
			float len = off.magnitude;
			if ( len <= 1.0f )
			{
				return true;
			}
			else if ( len < cHeadMoveSpeed )
			{
				mBattleMonster.ScreenPosition += off;
			}
			else
			{
				off.Normalize();
				mBattleMonster.ScreenPosition += off * cHeadMoveSpeed * 60.0f * Time.deltaTime;
			}
			return false;
		}
		
		/// <summary>
		/// Only Laser, Bite and Shot come out of S_SelectAttack here.
		/// </summary>
		protected enum eAttackPattern
		{
			Laser				=	0,
			Bite				=	1,
			Shot				=	2,
			Bind				=	3,
			
			None				=	4,
		}
		
		/// <summary>
		/// Defaults to Shot. If the player is within 132 horizontally, it picks Bite when also
		/// within 384 vertically and Laser otherwise. An offset of (100, 500) gives Laser, (100,
		/// 300) gives Bite and (200, 0) gives Shot.
		/// </summary>
		protected virtual eAttackPattern S_SelectAttack()
		{
			Vector2 off = ( BattlePlayer.GetBattlePlayer.ScreenPosition - mBattleMonster.ScreenPosition );
			eAttackPattern pattern = eAttackPattern.Shot;
			if ( Mathf.Abs( off.x ) <= cAttackShotDistX )
			{
				if ( Mathf.Abs( off.y ) <= cAttackBiteDistY )
				{
					pattern = eAttackPattern.Bite;
				}
				else
				{
					pattern = eAttackPattern.Laser;
				}
			}
			
			return pattern;
		}
		
		/// <summary>
		/// Bind and None match no case and leave idle installed with Timer past Limit, so idle
		/// rolls again on the next frame.
		/// </summary>
		protected virtual void S_SetNextAttackProc( eAttackPattern inAttackPattern )
		{
			switch ( inAttackPattern )
			{
			case eAttackPattern.Shot:
				S_SetProc( S_ProcAttackShot );
				break;
				
			case eAttackPattern.Bite:
				S_SetProc( S_ProcAttackBite );
				break;
				
			case eAttackPattern.Laser:
				S_SetProc( S_ProcAttackLaser );
				break;
			}
		}
		
		/// <summary>
		/// Units per 60 fps frame for laser travel.
		/// </summary>
		private const float				cLaserSpeed					=	24.0f;
		/// <summary>
		/// Spawns one laser at the version's muzzle offset plus 96 on y, with z raised by 96. The
		/// version picks the base angle, which the laser fiber flips by 180 and adjusts per
		/// version.
		/// </summary>
		private void SetLaser()
		{
			Vector2 pos = mBattleMonster.ScreenPosition;
			float zOffset = mBattleMonster.ZOffset + cIdleOffset / 4.0f;
			float angle = 0.0f;
			pos += cEffectOffsetTable[mVersion];
			pos.y += cIdleOffset / 4.0f;
			switch ( mVersion )
			{
			case 0:
				angle = 270.0f;
				break;
			case 1:
				angle = 225.0f;
				break;
			case 2:
				angle = 315.0f;
				break;
			case 3:
				angle = 180.0f;
				break;
			case 4:
				angle = 0.0f;
				break;
			}
			Boss06LaserEffect laserEffect = new Boss06LaserEffect( this,mVersion, angle, pos, zOffset );
		}
		
		/// <summary>
		/// Same muzzle geometry and angle map as SetLaser, but it hands off to ShotProcess for a
		/// fan of bullets.
		/// </summary>
		protected void SetShot()
		{
			Vector2 pos = mBattleMonster.ScreenPosition;
			float zOffset = mBattleMonster.ZOffset + cIdleOffset / 4.0f;
			float angle = 0.0f;
			pos += cEffectOffsetTable[mVersion];
			pos.y += cIdleOffset / 4.0f;
			switch ( mVersion )
			{
			case 0:
				angle = 270.0f;
				break;
			case 1:
				angle = 225.0f;
				break;
			case 2:
				angle = 315.0f;
				break;
			case 3:
				angle = 180.0f;
				break;
			case 4:
				angle = 0.0f;
				break;
			}
			ShotProcess( pos, zOffset, angle );
		}
		
		/// <summary>
		/// Same muzzle geometry, but a different angle map; version 0 has no case and keeps angle
		/// 0. The sound plays at the current reference sprite position.
		/// </summary>
		protected void SetBindShot()
		{
			Vector2 pos = mBattleMonster.ScreenPosition;
			float zOffset = mBattleMonster.ZOffset + cIdleOffset / 4.0f;
			float angle = 0.0f;
			pos += cEffectOffsetTable[mVersion];
			pos.y += cIdleOffset / 4.0f;
			switch ( mVersion )
			{
			case 1:
				angle = 225.0f;
				break;
			case 2:
				angle = 180.0f;
				break;
			case 3:
				angle = 0.0f;
				break;
			case 4:
				angle = 315.0f;
				break;
			}
			Boss06BindEffect.EntryBindEffect( this, pos, zOffset, angle );
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B011_kousoku_dan01, ReferenceSprite.Position );
		}
		
		/// <summary>
		/// Fires a fan of five bullets. The aim is inAngle plus a random value from -45 to 45,
		/// shifted 45 toward one side with the step pointing back, then turned 180. For inAngle
		/// 270, a zero random value and the first branch, the aim is 495, then 472.5, 450, 427.5
		/// and 405. Speed row 1 gives speeds 9, 8.25, 7.5, 6.75 and 6, with delays 0 to 32 / 60 s
		/// in steps of 8 / 60.
		/// </summary>
		private void ShotProcess( Vector2 inScreenPosition, float inZOffset, float inAngle )
		{
			float[] cNormalShotSpeed = new float[]{ 6.0f, 9.0f, 9.0f };
			float[] cNormalShotSpeedAdd = new float[]{ 0.0f, -1.5f / 2.0f, -2.25f / 2.0f };
			float[] cNormalShotDelay = new float[]{ 0.0f, 8.0f / 60.0f, 16.0f / 60.0f };
			float angle = inAngle + ( UnityEngine.Random.Range( 0.0f, cNormalShotAngle ) - 45.0f );
			float angleDist = 0.0f;
			float speed = 0.0f;
			float speedAdd = 0.0f;
			float delay = 0.0f;
			if ( UnityEngine.Random.Range( 0, 2 ) == 0 )
			{
				angle += 45.0f;
				angleDist = -cNormalShotAngltDist;
			}
			else
			{
				angle -= 45.0f;
				angleDist = cNormalShotAngltDist;
			}
			// From the fourth state on, each fan uses a random row.
			if ( NormalShotState >= 3 )
			{
				int rand = UnityEngine.Random.Range( 0, 3 );
				speed = cNormalShotSpeed[rand];
				speedAdd = cNormalShotSpeedAdd[rand];
				delay = cNormalShotDelay[rand];
			}
			else
			{
				speed = cNormalShotSpeed[NormalShotState];
				speedAdd = cNormalShotSpeedAdd[NormalShotState];
				delay = cNormalShotDelay[NormalShotState];
			}
			angle += 180.0f;
			float firstDelay = 0.0f;
			for ( int i = 0; i < cNormalShotMax; ++i )
			{
				Boss06ShotEffect effect = new Boss06ShotEffect( this, angle, speed, firstDelay, inScreenPosition, inZOffset );
				angle += angleDist;
				speed += speedAdd;
				firstDelay += delay;
			}
		}
		
		/// <summary>
		/// Installed from S_FuncMain on StateSpecial. It keeps every body sprite hidden while the
		/// special runs, then restores the idle animation and procedure.
		/// </summary>
		protected virtual void S_ProcSpecial()
		{
			if ( ! BattleManagerObject.IsSpecial() )
			{
				SetAnimation( eVirtualAnimID.Idle );
				S_SetProc( S_ProcIdle );
			}
			else
			{
				for ( int i = 0; i < (int)eAnimSpriteID.Max; ++i )
				{
					mSpriteList[i].SetShow( false );
				}
			}
		}
		
		/// <summary>
		/// Parks the proc pipeline with no work while the state sits at WaitFinish.
		/// </summary>
		private void S_ProcWaitFinish()
		{
		}
		
		/// <summary>
		/// Installed for eSpecialState.Finish. It grants the prize and BP, sets FINAL_WIN and
		/// starts the win sequence.
		/// </summary>
		public void S_ProcFinish()
		{
			BattlePrize.DirectEnemyPrize( mBattleMonster );
			BattleUtility.DirectEnemyBP( mBattleMonster );
			BattleManagerObject.SetFlag( BattleManager.eFlag.FINAL_WIN );
			BtlMgr_DirectWin();
		}
		
		/// <summary>
		/// Handed to the cutin as its end callback. mNowPartner is assigned right after
		/// goSpecialChance returns, so this passes the new partner if the cutin ends on a later
		/// call.
		/// </summary>
		public void CutInEndFunc()
		{
			BattleFieldDragonObject.SetChanceWait( (int)mNowPartner );
		}
		public void CutInStartFunc()
		{
			BattleFieldDragonObject.SpecialChangeWorld();
		}
		/// <summary>
		/// For version 0, starts cutin num, opens the field's chance and disables the player and
		/// sets its IGNORE flag. For every version it advances SpecialState by one.
		/// </summary>
		private void goSpecialChance( int num)
		{
			if(mVersion == 0)
			{
				BtlMgr_SetFlag( 2);
				BattleManagerObject.StartLastBattleSpecialCutin(num, CutInEndFunc, CutInStartFunc );
				BattleFieldDragonObject.StartSpecialChace();
				BattlePlayer.GetBattlePlayer.IsDisable = true;
				BattlePlayer.GetBattlePlayer.SetFlag( BattleObject.eFlag.IGNORE );
			}
			SpecialState = SpecialState + 1;			
		}
		/// <summary>
		/// Sets the manager flags and starts the field's final attack, moving SpecialState from
		/// Normal_4 to WaitFinish.
		/// </summary>
		private void goFinalAttack()
		{
			BtlMgr_SetFlag( 2);
			BattleManagerObject.SetFlag( BattleManager.eFlag.ACTIVE_MULTIPLE );
			SpecialState = SpecialState + 1;
			
			BattleFieldDragonObject.SetFinalAttack();			
		}
		public void BackUGField()
		{
		}
		
		/// <summary>
		/// Runs each main frame after the HP sync. It returns early while the ready task runs, at
		/// sword bomb start, once a battle result is set or while the player is down. In Normal_1,
		/// 2 and 3 it also waits for the field to accept a chance. A hit from 22000 to 17000
		/// triggers only the first chance this frame; the second follows on a later frame.
		/// </summary>
		private void SpecialCutinProcess()
		{
			if ( ! BattleManagerObject.BattleReadyTask.IsFinish )
			{
				return;
			}
			
			if( BattleFieldDragonObject.DragonFieldState == BattleFieldDragon.eFieldState.SwordBombStart )
			{
				return;
			}
			
			if ( ! BattleFieldDragonObject.IsAcceptableSpecialChance )
			{
				if ( SpecialState == eSpecialState.Normal_1 || SpecialState == eSpecialState.Normal_2 || SpecialState == eSpecialState.Normal_3 )
				{
					return;
				}
			}
		
			if ( BattleManagerObject.IsSetBattleEndResult() )
			{
				return;
			}
			if ( BattlePlayer.GetBattlePlayer.HP <= 0 )
			{
				return;
			}
			
			switch ( SpecialState )
			{
			case eSpecialState.Normal_1:
				// Each threshold is tested only in its own state, so a large hit crosses several
				// thresholds one chance at a time.
				if ( HPPrev < 21500 )
				{
					goSpecialChance(0);
					mNowPartner = ePartners.Shiki;
				}
				break;
			case eSpecialState.Normal_2:
				if ( HPPrev < 18000 )
				{
					goSpecialChance(1);					
					mNowPartner = ePartners.Beat;
				}
				break;
			case eSpecialState.Alert:
				// The Alert step plays the warning stream once and advances without waiting on HP.
				SoundManager.PlayStream( SoundManager.eStreamLabel.STRM_kita_n_btl_pnc01 );
				SpecialState = SpecialState + 1;
				break;
			case eSpecialState.Normal_3:
				if ( HPPrev < 12000 )
				{
					goSpecialChance(2);
					mNowPartner = ePartners.Joshua;
				}
				break;
			case eSpecialState.Normal_4:
				if ( HPPrev <= 0 )
				{
					if(mVersion == 0)
					{
						goFinalAttack();
					}
					else
					{
						SpecialState = SpecialState + 1;
					}
				}
				break;
			case eSpecialState.WaitFinish:
				// Delegates compare by target and method, so the procedure is installed only once.
				// Reinstalling it each frame would reset its phase and timers.
				if ( GetAction( PIPELINE_PROC ) != new System.Action( S_ProcWaitFinish ) )
				{
					S_SetProc( S_ProcWaitFinish );
				}
				break;
			case eSpecialState.Finish:
				if ( GetAction( PIPELINE_PROC ) != new System.Action( S_ProcFinish ) )
				{
					S_SetProc( S_ProcFinish );
				}
				break;
			}
		}
		//	ファンクション
		protected virtual void S_FuncInit()
		{
			// Physics and collision sleep, and the body is placed at the field's horizontal
			// centre, 384 from its top edge along y.
			mBattleMonster.DisablePhysics();
			BtlCol_Sleep( true );
			FieldDispRect = BattleField.GetBattleField.GetScreenRect();
			mBattleMonster.ScreenPosition = new Vector2( FieldDispRect.xMin + FieldDispRect.width / 2.0f, FieldDispRect.yMin + cIdleOffset );
			mBattleMonster.ZOffset = 0.0f;
			
			SetAnimation( eVirtualAnimID.Idle );
			// Draws once so the sprite is in place before the first frame, then waits in appear.
			S_FuncDraw();
			S_SetProc( S_ProcAppear );
		}
		
		private void S_FuncMain()
		{
			// Counted only for version 0.
			if ( mVersion == 0 && BindWaitFrame > 0.0f )
			{
				BindWaitFrame -= Time.deltaTime;
				if ( BindWaitFrame <= 0.0f )
				{
					BindWaitFrame = 0.0f;
				}
			}
			
			// 状態テキスト更新
			if ( mNextState != string.Empty )
			{
				mState = mNextState;
				switch ( mState )
				{
				case StateDamage:
					// Damage since the last sync is HPPrev minus the current HP, read before the
					// sync below overwrites HPPrev.
					DamageCount += HPPrev - mBattleMonster.HP;
					break;
				case StateSpecial:
					S_SetProc( S_ProcSpecial );
					break;
				}
				mNextState = string.Empty;
			}
			// BattleParam.BossNowHP acts as the shared pool. It only takes a lower monster HP,
			// then the monster is reset to it. For a pool of 20000 and monster HP of 19500, both
			// end at 19500. Raises have to go through BattleParam, as recover does.
			if ( mBattleMonster.HP < BattleParam.GetBattleParam.BossNowHP )
			{
				BattleParam.GetBattleParam.BossNowHP = mBattleMonster.HP;
			}
			mBattleMonster.HP = BattleParam.GetBattleParam.BossNowHP;
			HPPrev = mBattleMonster.HP;
			SpecialCutinProcess();
			if ( VectorMoveObject != null )
			{
				VectorMoveObject.UpdateVector();
			}
		}
		
		protected void S_FuncDraw()
		{
			Vector2 off = Vector2.zero;
			if ( mVersion == 0 )
			{
				// Version 0 adds the current offset step, mirrored by facing, to the logical
				// position.
				off = AnimOffsetObject.UpdateAnimOffset( ReferenceSprite, mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT, Time.deltaTime );
			}
			Vector2 pos = mBattleMonster.ScreenPosition + off;
			// The body draws at priority 50, but DrawPosition keeps the position without the
			// animation offset.
			mBattleMonster.Priority = ReferenceSprite.Priority = 50.0f;
			ReferenceSprite.Position = CalcCamera.ScreenToGlobal( pos, mSprite.Priority );
			mBattleMonster.DrawPosition = mBattleMonster.ScreenPosition;
		}
		
		protected void UpdatePosition()
		{
			// Moves the collision to the logical position and z, not the offset draw position.
			mBattleMonster.CollisionInfo.UpdateCollisoin( mBattleMonster.ScreenPosition, mBattleMonster.ZOffset );
		}

		
		/// <summary>
		/// Hides every body sprite, then shows only the reference one when the world becomes
		/// active. Collision is re-enabled on entry, and nothing here disables it on leave.
		/// </summary>
		protected void WorldChange( bool inIsEnable )
		{
			foreach ( AnimSprite sprite in mSpriteList )
			{
				sprite.Hide( true );
			}
			
			ReferenceSprite.SetShow( inIsEnable );
			if ( inIsEnable )
			{
				mBattleMonster.CollisionInfo.EnabelCollision();
			}
		}
		
		/// <summary>
		/// Lends the first free pool sprite, marks its slot used and resets its rotation. Callers
		/// set its animation, priority and position.
		/// </summary>
		public virtual AnimSprite RentEffect()
		{
			AnimSprite command = null;
			for ( int i = 0; i < RentEffectList.Length; ++i )
			{
				if ( ! IsRentEffect[i] )
				{
					command = RentEffectList[i];
					IsRentEffect[i] = true;
					break;
				}
			}
			command.transform.rotation = Quaternion.Euler( 0.0f, 0.0f, 0.0f );
			return command;
		}
		
		/// <summary>
		/// Hides and stops the sprite, then frees the slot holding the same reference. A sprite
		/// from outside the pool frees nothing. Once OnRelease has cleared the list, it returns at
		/// once.
		/// </summary>
		public virtual void ReturnEffect( AnimSprite inSprite )
		{
			if ( RentEffectList == null )
			{
				return;
			}
			
			inSprite.SetShow( false );
			( ( AutoSpriteBase )inSprite.Sprite ).StopAnim();
			for ( int i = 0; i < RentEffectList.Length; ++i )
			{
				if ( RentEffectList[i] != inSprite )
				{
					continue;
				}
				IsRentEffect[i] = false;
				break;
			}
		}
		
		/// <summary>
		/// Fiber for a touchable badge at the camera centre, offset 60 on y: a scaled additive glow
		/// over the main badge. effect_main follows the camera each frame and sets IsTouchBadge
		/// once a touch or left mouse press lands within 129 units. Nothing here sets it back to
		/// false.
		/// </summary>
		public class Boss06BadgeEffect : Fiber
		{
			PackedSprite BadgeEffect{ get; set; }
			PackedSprite MainBadge{ get; set; }
			
			enum eAnimID
			{
				BadgeEffect					=	23,
			};
			
			BOSS06 ParentEnemy{ get; set; }
			BattleManager BattleManagerObject{ get; set; }
			
			/// <summary>
			/// Touch radius in battle screen units around CenterPosition.
			/// </summary>
			const float cCheckSize			=	129.0f;
			
			Vector2 offsetPosition = new Vector2( 0.0f, 60.0f );
			Vector2 CenterPosition{ get; set; }
			
			public bool IsTouchBadge{ get; set; }
			Material AdditiveMaterial;
			
			const float finalPriorityZ = 10.0f;
			
			/// <summary>
			/// Marks the battle as having a special object. The glow is cloned from the main badge
			/// instance and drawn at scale 4, the badge at scale 2.
			/// </summary>
			public Boss06BadgeEffect( BOSS06 inParentEnemy )
			{
				BadgeEffect = null;
				MainBadge = null;
				
				MonsterManager.Instance.FiberManager.Attach( this );
				ParentEnemy = inParentEnemy;
				BattleManagerObject = BattleManager.GetBattleManager;
				BattleManagerObject.SetSpecialObject( true );
				MainBadge = PackedSprite.Instantiate( PackedSprite.LoadFromResource("Prefabs/Boss/Boss06u_c"), Vector3.zero, Quaternion.identity );
				BadgeEffect = PackedSprite.Instantiate( MainBadge );
				BadgeEffect.CalcCamera = CalcCamera.GetCamera;
				MainBadge.CalcCamera = CalcCamera.GetCamera;
				BadgeEffect.SetAnchor( SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER );
				MainBadge.SetAnchor(    SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER );
				SetPosition();
				
				BadgeEffect.PlayAnim( (int)eAnimID.BadgeEffect );
				BadgeEffect.transform.localScale = new Vector3( 4.0f, 4.0f, 1.0f );
				MainBadge.PlayAnim( 46 );
				MainBadge.transform.localScale = new Vector3( 2.0f, 2.0f, 1.0f );
				
				IsTouchBadge = false;
				
				// Only the glow gets the additive material, and its alpha starts at 1.
				setAdditiveShader();
				BadgeEffect.Color = new Color( 1.0f, 1.0f, 1.0f, 1.0f );
				
				BadgeEffect.Hide( false );
				MainBadge.Hide( false );
				Next( 0, effect_main );
				
			}
			
			/// <summary>
			/// Re-centres on the camera each frame. The glow goes at depth 9 and the badge at depth
			/// 10.
			/// </summary>
			void SetPosition()
			{
				CenterPosition = BattleCamera.GetBattleCamera.CameraDrawRect.center + offsetPosition;
				BadgeEffect.transform.position = CalcCamera.ScreenToGlobal( CenterPosition, 9.0f );
				MainBadge.transform.position = CalcCamera.ScreenToGlobal( CenterPosition, finalPriorityZ );
			}
			
			protected override void settle()
			{
				if ( BadgeEffect != null )
				{
					BadgeEffect.Delete();
					UnityEngine.Object.Destroy( BadgeEffect.gameObject );
					BadgeEffect = null;
				}
				if ( MainBadge != null )
				{
					MainBadge.Delete();
					UnityEngine.Object.Destroy( MainBadge.gameObject );
					MainBadge = null;
				}
				AdditiveMaterial.mainTexture = null;
				AdditiveMaterial = null;
			}
			
			/// <summary>
			/// Uses the last active touch, otherwise the left mouse button. The pixel position is
			/// converted through the main camera to world space, then to battle screen space,
			/// before the distance check.
			/// </summary>
			bool IsCheckTouchBadge()
			{
				bool isTouched = false;
				Vector2 touchPosition = Vector2.zero;
				if ( Input.touchCount > 0 )
				{
					Touch target = Input.GetTouch( Input.touchCount - 1 );
					touchPosition = target.position;
					isTouched = true;
				}
				else if ( Input.GetMouseButton( 0 ) )
				{
					touchPosition = Input.mousePosition;
					isTouched = true;
				}
				
				if ( isTouched )
				{
					Vector2 screenPosition = CalcCamera.GlobalToScreen( Camera.main.ScreenToWorldPoint( touchPosition ) );
					float distance = ( screenPosition - CenterPosition ).magnitude;
					if ( distance <= cCheckSize )
					{
						return true;
					}
				}
				
				return false;
			}
			
			void effect_main()
			{
				SetPosition();
					
				if ( IsCheckTouchBadge() )
				{
					IsTouchBadge = true;
				}
			}
			
			void effect_touched()
			{
				
			}
			
			/// <summary>
			/// Builds a new material from the additive particle shader resource using the glow's
			/// texture. settle clears that texture.
			/// </summary>
			void setAdditiveShader()
			{
				AdditiveMaterial = new Material ( Resources.Load ( "Materials/Shader/Mobile.Particles.Additive" ) as Material );
				SpriteMesh mainMesh = ( SpriteMesh )BadgeEffect.spriteMesh;
				AdditiveMaterial.mainTexture = mainMesh.texture;
				mainMesh.material = AdditiveMaterial;
			}
			
			/// <summary>
			/// num is on a 0 to 31 scale, so 31 is opaque and 15.5 is half alpha.
			/// </summary>
			public void ChangePal( float num )
			{
				Color pal = BadgeEffect.Color;
				pal.a = num / 31.0f;
				BadgeEffect.Color = pal;
			}
			
			/// <summary>
			/// Sets the main badge alpha and always hides the glow.
			/// </summary>
			public void dispAlpha( float a )
			{
				Color pal = MainBadge.Color;
				pal.a = a;
				MainBadge.Color = pal;
				pal = BadgeEffect.Color;
				pal.a = 0.0f;
				BadgeEffect.Color = pal;
			}
		}

		/// <summary>
		/// Fiber for the bite flash. It rents a pool sprite, follows the body, hides while the RG
		/// world is current and kills itself when the animation stops. settle returns the sprite
		/// unless the boss is released.
		/// </summary>
		public class Boss06BiteEffect : Fiber
		{
			AnimSprite BiteEffect{ get; set; }
			BOSS06 ParentEnemy{ get; set; }
			enum eAnimID
			{
				BiteEffect					=	22,
			};
			
			public Boss06BiteEffect( BOSS06 inParentEnemy )
			{
				MonsterManager.Instance.FiberManager.Attach( this );
				ParentEnemy = inParentEnemy;
				
				BiteEffect = ParentEnemy.RentEffect();
				BiteEffect.PlayAnimation( (int)eAnimID.BiteEffect, true );
				// Priority just above the body's 50, so the two never tie.
				BiteEffect.Priority = 50.00001f;
				UpdatePosition();
				float angle = 0.0f;
				BiteEffect.transform.rotation = Quaternion.Euler( 0.0f, angle, 0.0f );
				BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B010_kamituki, BiteEffect.Position );	
				Next( 0, effect_main );
			}
			
			void UpdatePosition()
			{
				Vector2 pos = ParentEnemy.BattleMonster.ScreenPosition;
				
				BiteEffect.transform.position = CalcCamera.ScreenToGlobal( pos, BiteEffect.Priority );
			}
			
			protected override void settle()
			{
				if ( ! ParentEnemy.IsRelease && BiteEffect != null )
				{
					ParentEnemy.ReturnEffect( BiteEffect );
				}
				BiteEffect = null;
				ParentEnemy = null;
			}
			
			protected void effect_main()
			{
				if ( BattleMonster.CurrentWorldID == BattleMonster.WORLD_ID.RG )
				{
					BiteEffect.SetShow( false );
					return;
				}
				else
				{
					BiteEffect.SetShow( true );
				}
				UpdatePosition();
				if ( ! BiteEffect.IsAnimating() )
				{
					Kill();
					return;
				}
			}
		}
		
		/// <summary>
		/// Runs three pipelines. effect_main places the sprite and ends when the boss clears
		/// IsChargeEffect. effect_se repeats the charge sound every 0.1 s, or 0.2 s after
		/// SetNextAnim. kill_check ends the fiber when effects are switched off.
		/// </summary>
		public class Boss06ChargeEffect : Fiber
		{
			AnimSprite ChargeEffect{ get; set; }
			BOSS06 ParentEnemy{ get; set; }
			Vector2 ScreenPosition{ get; set; }
			float ChargeTimer{ get; set; }
			float CheckSETimer{ get; set; }
			SoundManager.eSELabel SetChargeSE{ get; set; }
			bool IsSide{ get; set; }
			int ChargeState{ get; set; }
			
			const float cLaserAttackChargeSELoop0			=	0.1f;
			const float cLaserAttackChargeSELoop1			=	0.2f;
			
			enum eAnimID
			{
				ChargeEffect0			= 	5,
				ChargeEffect1Center		=	6,
				ChargeEffect1Side		=	7,
			};
			
			public Boss06ChargeEffect( BOSS06 inParentEnemy, bool inIsSize )
			{
				MonsterManager.Instance.FiberManager.Attach( this );
				ParentEnemy = inParentEnemy;
				IsSide = inIsSize;
				ChargeEffect = ParentEnemy.RentEffect();
				ChargeEffect.PlayAnimation( (int)eAnimID.ChargeEffect0, true );
				// Priority just below the body's 50, so the two never tie.
				ChargeEffect.Priority = 49.99999f;
				UpdatePosition();
				float angle = 0.0f;
				// Facing left turns the sprite 180 degrees about y.
				if ( inParentEnemy.BattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT )
				{
					angle = 180.0f;
				}
				ChargeEffect.transform.rotation = Quaternion.Euler( 0.0f, angle, 0.0f );
				CheckSETimer = cLaserAttackChargeSELoop0;
				ChargeTimer = 0.0f;
				SetChargeSE = SoundManager.eSELabel.SE_B010_sword_bomb01;
				ChargeState = 0;
				BattleUtility.BattlePlaySE3D( SetChargeSE , ChargeEffect.Position );
				Next( 0, effect_main );
				Next( 1, effect_se );
				Next( 2, kill_check );
			}
			
			/// <summary>
			/// Second charge stage: centre or side animation, the slower sound interval and
			/// ChargeState 1, which changes the offsets in UpdatePosition.
			/// </summary>
			public void SetNextAnim()
			{
				if ( ! IsSide )
				{
					ChargeEffect.PlayAnimation( (int)eAnimID.ChargeEffect1Center, true );
				}
				else
				{
					ChargeEffect.PlayAnimation( (int)eAnimID.ChargeEffect1Side, true );
				}
				CheckSETimer = cLaserAttackChargeSELoop1;
				ChargeTimer = 0.0f;
				SetChargeSE = SoundManager.eSELabel.SE_B010_sword_bomb02;
				ChargeState += 1;
				UpdatePosition();
				BattleUtility.BattlePlaySE3D( SetChargeSE, ChargeEffect.Position );
			}
			
			/// <summary>
			/// Stage 0 puts the side layout at (60, 72) when facing left, matching muzzle entry 1,
			/// and at (-60, 72) otherwise; the centre layout sits at (0, 132). Stage 1 puts the
			/// side layout on the body itself and the centre layout at (-126, -96) facing left.
			/// </summary>
			void UpdatePosition()
			{
				Vector2 pos = ParentEnemy.BattleMonster.ScreenPosition;
				Vector2 add = Vector2.zero;
				switch ( ChargeState )
				{
				case 0:
					if ( IsSide )
					{
						add.y = 72.0f;
						if ( ParentEnemy.BattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT )
						{
							add.x = 60.0f;
						}
						else
						{
							add.x = -60.0f;
						}
					}
					else
					{
						add.x = 0.0f;
						add.y = cAttackShotDistX;
					}
					break;
				case 1:
					if ( IsSide )
					{
						add.y = 0.0f;
					}
					else
					{
						add.y = -cIdleOffset / 4.0f;
						if ( ParentEnemy.BattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT )
						{
							add.x = -126.0f;
						}
						else
						{
							add.x = 126.0f;
						}
					}
					break;
				}
				pos += add;
				ChargeEffect.transform.position = CalcCamera.ScreenToGlobal( pos, ChargeEffect.Priority );
				ScreenPosition = pos;
			}
			
			protected override void settle()
			{
				if ( ! ParentEnemy.IsRelease && ChargeEffect != null )
				{
					ParentEnemy.ReturnEffect( ChargeEffect );
				}
				ChargeEffect = null;
				ParentEnemy = null;
			}
			
			void kill_check()
			{
				if ( ParentEnemy.IsEffectOff() )
				{
					Kill();
					return;
				}
			}
			
			void effect_main()
			{
				if ( BattleMonster.CurrentWorldID == BattleMonster.WORLD_ID.RG )
				{
					ChargeEffect.SetShow( false );
					return;
				}
				else
				{
					ChargeEffect.SetShow( true );
				}
				UpdatePosition();
				if ( ! ParentEnemy.IsChargeEffect )
				{
					Kill();
					return;
				}
			}
			
			/// <summary>
			/// Pauses the sound timer while the RG world is current.
			/// </summary>
			void effect_se()
			{
				if ( BattleMonster.CurrentWorldID == BattleMonster.WORLD_ID.RG )
				{
					return;
				}
				ChargeTimer += Time.deltaTime;
				if ( ChargeTimer >= CheckSETimer )
				{
					BattleUtility.BattlePlaySE3D( SetChargeSE , ChargeEffect.Position );
					ChargeTimer = 0.0f;
				}
			}
		}
		
		/// <summary>
		/// Fiber for one laser bolt. It moves along inAngle + 180 at 24 units per 60 fps frame, can
		/// register at most one hit, and dies when its draw position leaves the screen by 96 or
		/// effects are switched off.
		/// </summary>
		public class Boss06LaserEffect : Fiber
		{
			AnimSprite LaserEffect{ get; set; }
			BOSS06 ParentEnemy{ get; set; }
			Vector2 DrawPosition{ get; set; }
			Vector2 ScreenPosition{ get; set; }
			float ZOffset{ get; set; }
			Vector2 MoveVector{ get; set; }
			BattleObject.AttackParam SetParam{ get; set; }
			bool IsHit{ get; set; }
			
			enum eAnimID
			{
				LaserCenter					=	9,
			};
			
			public Boss06LaserEffect( BOSS06 inParentEnemy,int inVersion, float inAngle, Vector2 inScreenPosition, float inZOffset )
			{
				MonsterManager.Instance.FiberManager.Attach( this );
				ParentEnemy = inParentEnemy;
				SetParam = new BattleObject.AttackParam();
				LaserEffect = inParentEnemy.RentEffect();
				LaserEffect.Hide( true );
				// The move direction uses the flipped angle, and the sprite rotation is adjusted
				// per version on top of it. Version 0 fixes rotation at 0, version 2 returns to
				// the input angle, and versions 3 and 4 add 90. For version 0 and input 270 the
				// direction is (cos 450°, sin 450°) = (0, 1).
				inAngle += 180.0f;
				float angle = inAngle;
				switch( inVersion )
				{
				case 0:
					angle = 0.0f;
					break;
				case 1:
					break;
				case 2:
					angle -= 180.0f;
					break;
				case 3:
					angle += 90.0f;
					break;
				case 4:
					angle += 90.0f;
					break;
				}
				LaserEffect.PlayAnimation( (int)eAnimID.LaserCenter, true );
				LaserEffect.transform.rotation = Quaternion.Euler( 0.0f, 0.0f, angle);
				IsHit = false;
				ScreenPosition = inScreenPosition;
				ZOffset = inZOffset;
				MoveVector = new Vector2( Mathf.Cos( inAngle * Mathf.Deg2Rad ), Mathf.Sin( inAngle * Mathf.Deg2Rad ) );
				MoveVector = MoveVector.normalized;
				UpdatePosition();
				BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B010_laser, LaserEffect.Position );
				LaserEffect.SetShow( true );
				Next( 0, effect_main );
				Next( 1, effect_damage );
				Next( 2, kill_check );
			}
			
			protected override void settle()
			{
				if ( ! ParentEnemy.IsRelease && LaserEffect != null )
				{
					ParentEnemy.ReturnEffect( LaserEffect );
				}
				LaserEffect = null;
				ParentEnemy = null;
			}
			
			void kill_check()
			{
				if ( ParentEnemy.IsEffectOff() )
				{
					Kill();
					return;
				}
			}
			
			void effect_main()
			{
				if ( BattleMonster.CurrentWorldID == BattleMonster.WORLD_ID.RG )
				{
					LaserEffect.SetShow( false );
					return;
				}
				else
				{
					LaserEffect.SetShow( true );
				}
				
				ScreenPosition += MoveVector * cLaserSpeed * Time.deltaTime * 60.0f;
				UpdatePosition();
				if ( BattleField.GetBattleField.IsScreenOver( DrawPosition, 96.0f, 96.0f ) )
				{
					Kill();
					return;
				}
			}
			
			/// <summary>
			/// Skipped while the player is bound. Any result other than NONE stops further checks.
			/// </summary>
			void effect_damage()
			{
				if ( IsHit )
				{
					return;
				}
				if ( BindShotState == eBindShotState.Bind || BindShotState == eBindShotState.Stay )
				{
					return;
				}
				BattleDamage.eResult result = BattleDamage.LocateDamage( BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS06_UG_LASER, SetParam, ScreenPosition, ZOffset );
				if ( result != BattleDamage.eResult.NONE )
				{
					IsHit = true;
				}
			}
			
			/// <summary>
			/// Priority comes from the ground position, and the sprite draws ZOffset lower on y.
			/// DrawPosition is what the off-screen test uses.
			/// </summary>
			void UpdatePosition()
			{
				Vector2 pos = ScreenPosition;
				LaserEffect.Priority = BattleObject.CalcDrawPriority( ScreenPosition );
				pos.y -= ZOffset;
				LaserEffect.transform.position = CalcCamera.ScreenToGlobal( pos, LaserEffect.Priority ); 
				DrawPosition = pos;
			}
			
		}
		
		/// <summary>
		/// Like the laser bolt, but with its own speed and a start delay. effect_delay keeps it
		/// hidden until Delay drops below 0, then hands pipeline 0 to effect_main. The damage
		/// pipeline runs from the start, during the delay as well, at the spawn point.
		/// </summary>
		public class Boss06ShotEffect : Fiber
		{
			AnimSprite ShotEffect{ get; set; }
			BOSS06 ParentEnemy{ get; set; }
			Vector2 DrawPosition{ get; set; }
			Vector2 ScreenPosition{ get; set; }
			float ZOffset{ get; set; }
			Vector2 MoveVector{ get; set; }
			int ShotType{ get; set; }
			BattleObject.AttackParam SetParam{ get; set; }
			bool IsHit{ get; set; }
			float Speed{ get; set; }
			float Delay{ get; set; }
			
			enum eAnimID
			{
				Shot					=	20,
			};
			
			public Boss06ShotEffect( BOSS06 inParentEnemy, float inAngle, float inSpeed, float inDelay, Vector2 inScreenPosition, float inZOffset )
			{
				MonsterManager.Instance.FiberManager.Attach( this );
				ParentEnemy = inParentEnemy;
				Speed = inSpeed;
				Delay = inDelay;
				SetParam = new BattleObject.AttackParam();
				ShotEffect = inParentEnemy.RentEffect();
				ShotEffect.Hide( true );
				ShotEffect.PlayAnimation( (int)eAnimID.Shot, true );
				IsHit = false;
				ScreenPosition = inScreenPosition;
				ZOffset = inZOffset;
				MoveVector = new Vector2( Mathf.Cos( inAngle * Mathf.Deg2Rad ), Mathf.Sin( inAngle * Mathf.Deg2Rad ) );
				MoveVector = MoveVector.normalized;
				UpdatePosition();
				Next( 0, effect_delay );
				Next( 1, effect_damage );
				Next( 2, kill_check );
			}
			
			protected override void settle()
			{
				if ( ! ParentEnemy.IsRelease && ShotEffect != null )
				{
					ParentEnemy.ReturnEffect( ShotEffect );
				}
				ShotEffect = null;
				ParentEnemy = null;
			}
			
			void kill_check()
			{
				if ( ParentEnemy.IsEffectOff() )
				{
					Kill();
					return;
				}
			}
			
			void effect_delay()
			{
				Delay -= Time.deltaTime;
				// With a zero delay the first bullet shows on its first update.
				if ( Delay < 0.0f )
				{
					ShotEffect.SetShow( true );
					Next( 0, effect_main );
				}
			}
			
			void effect_main()
			{
				if ( BattleMonster.CurrentWorldID == BattleMonster.WORLD_ID.RG )
				{
					ShotEffect.SetShow( false );
					return;
				}
				else
				{
					ShotEffect.SetShow( true );
				}
				ScreenPosition += MoveVector * Speed * Time.deltaTime * 60.0f;
				UpdatePosition();
				if ( BattleField.GetBattleField.IsScreenOver( DrawPosition, 96.0f, 96.0f ) )
				{
					Kill();
					return;
				}
			}
			void effect_damage()
			{
				if ( IsHit )
				{
					return;
				}
				
				if ( BindShotState == eBindShotState.Bind || BindShotState == eBindShotState.Stay )
				{
					return;
				}
				
				BattleDamage.eResult result = BattleDamage.LocateDamage( BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS06_UG_SHOT, SetParam, ScreenPosition, ZOffset );
				if ( result != BattleDamage.eResult.NONE )
				{
					IsHit = true;
				}
			}
			
			void UpdatePosition()
			{
				Vector2 pos = ScreenPosition;
				ShotEffect.Priority = BattleObject.CalcDrawPriority( ScreenPosition );
				pos.y -= ZOffset;
				ShotEffect.transform.position = CalcCamera.ScreenToGlobal( pos, ShotEffect.Priority ); 
				DrawPosition = pos;
			}
			
		}
		
		/// <summary>
		/// Fiber for the ground sword bomb, spawned 480 below the field centre along y. It moves
		/// through Move, then Set with a 10 s timer, then PreBomb, then LoopBomb for 0.5 s with
		/// damage, then EndBomb, and then dies. Each stage hands pipeline 1 to the next, while
		/// pipeline 0 only watches for effects being switched off.
		/// </summary>
		public class Boss06SwordBombEffect : Fiber
		{
			AnimSprite SwordBombEffect{ get; set; }
			BOSS06 ParentEnemy{ get; set; }
			Vector2 DrawPosition{ get; set; }
			Vector2 ScreenPosition{ get; set; }
			float ZOffset{ get; set; }
			BattleObject.AttackParam SetParam{ get; set; }
			bool IsHit{ get; set; }
			float BombTimer{ get; set; }
			
			const float cBombTime = 10.0f;
			const float cBombExplodeTime = 0.5f;
			
			enum eAnimID
			{
				Move					=	12,
				Set						=	13,
				PreBomb					=	14,
				LoopBomb				=	15,
				EndBomb					=	16,
			};
			
			public Boss06SwordBombEffect( BOSS06 inParentEnemy )
			{
				MonsterManager.Instance.FiberManager.Attach( this );
				ParentEnemy = inParentEnemy;
				SetParam = new BattleObject.AttackParam();
				SwordBombEffect = inParentEnemy.RentEffect();
				SwordBombEffect.Hide( true );
				SwordBombEffect.PlayAnimation( (int)eAnimID.Move, true );
				IsHit = false;
				Vector2 pos = Vector2.zero;
				Rect disp = ParentEnemy.FieldDispRect;
				pos.x = disp.xMin + disp.width / 2.0f;
				pos.y = disp.yMin + disp.height / 2.0f + 480.0f;
				ScreenPosition = pos;
				ZOffset = 0.0f;
				UpdatePosition();
				SwordBombEffect.SetShow( true );
				Next( 0, effect_main );
				Next( 1, state_move_ug );
			}
			
			void UpdatePosition()
			{
				Vector2 pos = ScreenPosition;
				SwordBombEffect.Priority = BattleObject.CalcDrawPriority( ScreenPosition );
				pos.y -= ZOffset;
				SwordBombEffect.transform.position = CalcCamera.ScreenToGlobal( pos, SwordBombEffect.Priority );
			}
			
			protected override void settle()
			{
				if ( ! ParentEnemy.IsRelease && SwordBombEffect != null )
				{
					ParentEnemy.ReturnEffect( SwordBombEffect );
				}
				// Cleared on every exit path, so a new bomb can start after this one.
				BOSS06.IsSwordBombShot = false;
				SwordBombEffect = null;
				ParentEnemy = null;
			}
			
			void effect_main()
			{
				if ( ParentEnemy.IsEffectOff() )
				{
					Kill();
					return;
				}
			}
			
			void state_move_ug()
			{
				if ( ! SwordBombEffect.IsAnimating() )
				{
					BombTimer = 0.0f;
					SwordBombEffect.PlayAnimation((int)eAnimID.Set);
					BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B011_sword_bomb04, SwordBombEffect.Position );
					Next( 1, state_set );
				}
			}
			
			void state_set()
			{
				BombTimer += Time.deltaTime;
				if ( BombTimer >= cBombTime )
				{
					SwordBombEffect.PlayAnimation((int)eAnimID.PreBomb);
					BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B011_sword_bomb05, SwordBombEffect.Position );
					Next( 1, state_prebomb );
				}
			}
			
			void state_prebomb()
			{
				if ( ! SwordBombEffect.IsAnimating() )
				{
					SwordBombEffect.PlayAnimation((int)eAnimID.LoopBomb);
					BombTimer = 0.0f;
					Next( 1, state_attackbomb );
				}
			}
			
			/// <summary>
			/// Tests damage each frame of the 0.5 s until something other than NONE comes back.
			/// During a Stay bind it uses direct damage and sets BindShotState to Burst, whatever
			/// the result.
			/// </summary>
			void state_attackbomb()
			{
				BombTimer += Time.deltaTime;
				if ( ! IsHit )
				{
					if ( BindShotState != eBindShotState.Stay )
					{
						BattleDamage.eResult result = BattleDamage.LocateDamage( BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS06_UG_SWORDBOM, SetParam, ScreenPosition, ZOffset );
						if ( result != BattleDamage.eResult.NONE )
						{
							IsHit = true;
						}
					}
					else
					{
						BattleDamage.eResult result = BattleDamage.DirectDamage( DamageParam.eDamageID.BOSS06_UG_SWORDBOM, SetParam, ScreenPosition );
						if ( result != BattleDamage.eResult.NONE )
						{
							IsHit = true;
						}
						BindShotState = eBindShotState.Burst;
					}
				}
				if ( BombTimer >= cBombExplodeTime )
				{
					SwordBombEffect.PlayAnimation((int)eAnimID.EndBomb);
					Next( 1, state_endbomb );
				}
			}
			
			void state_endbomb()
			{
				if ( ! SwordBombEffect.IsAnimating() )
				{
					Kill();
					return;
				}
			}
		}
		
		/// <summary>
		/// Shared through the static BindShotState. Bind and Stay suppress laser and shot damage,
		/// and Stay switches the bomb to direct damage.
		/// </summary>
		public enum eBindShotState
		{
			None		=	0,
			Exist		=	1,
			Bind		=	2,
			Stay		=	3,
			Burst		=	4,
		}
		
		#region メソッド
		
		/// <summary>
		/// Sets the static flag after creating the bomb. The bomb clears it in settle.
		/// </summary>
		public void StartUGSwordBomb()
		{
			Boss06SwordBombEffect Bomb = new Boss06SwordBombEffect( this );
			IsSwordBombShot = true;
		}
		
		public bool IsEffectOff()
		{
			if( BtlEnm_IsEffOff() )
			{
				return true;
			}
			return false;
		}

		#endregion

		/// <summary>
		/// Adds 10% of max HP to the shared pool with integer maths, so 30000 gives 3000. It then
		/// writes the pool HP to every enemy with monster ID 155 to 159, so the next main sync does
		/// not pull the value back down. Returns the amount added.
		/// </summary>
		public int recover()
		{
			int value = mBattleMonster.MaxHP * 10 / 100;
			BattleParam.GetBattleParam.BossNowHP += value;

			System.Collections.ArrayList list = BattleManagerObject.EnemyList;
			for( int i = 0; i < list.Count ; ++i )
			{
				if( list[i] is BattleMonster )
				{
					BattleMonster enemy = list[i] as BattleMonster;
					if ( (int)enemy.MonsterId >= 155 && (int)enemy.MonsterId <= 159 )
					{
						enemy.HP = BattleParam.GetBattleParam.BossNowHP;
					}
				}

			}
			SoundManager.PlaySE3D( SoundManager.eSELabel.SE_B011_koukyuu_kyuushuu02,CalcCamera.ScreenToGlobal( mBattleMonster.DrawPosition, mBattleMonster.ZOffset ) );
			return value;
		}
		
		/// <summary>
		/// Creates the badge fiber. BadgeChangePal, BadgeChangeAlpha and IsBadgeTouch read
		/// BadgeEffect, so they need this to have run first.
		/// </summary>
		public void FinalFlug()
		{
			BadgeEffect = new Boss06BadgeEffect( this );
			BtlMgr_SetFlag( 2 );
		}
		
		public void BadgeChangePal( float num )
		{
			BadgeEffect.ChangePal( num );
		}
		
		public void BadgeChangeAlpha( float a )
		{
			BadgeEffect.dispAlpha( a );
		}
		
		public bool IsBadgeTouch()
		{
			return BadgeEffect.IsTouchBadge;
		}
		
		/// <summary>
		/// Integer values 0, 1 and 2 line up with the goSpecialChance numbers, and CutInEndFunc
		/// passes them to SetChanceWait, so their order must not change.
		/// </summary>
		public enum ePartners
		{
			Shiki,
			Beat,
			Joshua
		}
		
		Boss06BadgeEffect BadgeEffect{ get; set; }
		/// <summary>
		/// Set in OnRelease. Effect fibers check it in settle before giving sprites back.
		/// </summary>
		public bool IsRelease{ get; set; }
		/// <summary>
		/// Jumps to Finish, skipping WaitFinish, so SpecialCutinProcess installs S_ProcFinish on a
		/// later main frame, subject to its early returns.
		/// </summary>
		public void Final()
		{
			SpecialState = eSpecialState.Finish;
		}
		
	}
}
