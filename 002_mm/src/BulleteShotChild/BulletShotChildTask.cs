/*
 * Runs one projectile of a given shot type from launch to removal. The constructor picks a row of
 * cBulleteParamTable and registers the named state functions for that type. ProcessStart copies a
 * BulletShotCreateParam into the bullet, picks the starting state and adds the task to the battle
 * task manager. Each UpdateTask then moves the bullet, ends it off-screen, applies damage, runs
 * the current state function and draws the sprite. DoFinishTask hides the sprite and sets
 * IsProcessIdle back to true. BulletShotCreateParam works out the start point, display height
 * offset and clamped direction from the player's position and touch input.
 */
using System;
using UnityEngine;
using BulleteShotChild;

namespace BulleteShotChild
{
	public class BulletShotChildTask : TaskBase
	{
		//------------------------------------------------------------------------
		//	Const
		//------------------------------------------------------------------------

		
		public const float cNumberWayDiff = 18.2815284f;
		public const float cThunderDecDiff = 33.75f;

		/// <summary>
		/// 0xf0 is 240 and 0x4b0 is 1200. All ranges use the same units as Length, which grows by
		/// Speed on each 60 fps frame.
		/// </summary>
		private const float cBoomerangRangeMin = 0xf0;
		private const float cBombRangeMax = 0x4b0;
		private const float cWaterRangeMax = 360f;
		private const float cNWaveRangeMax = 300f;
		/// <summary>
		/// A boomerang T starts rotated +11.25° from its aim, and TargetVector is set 202.5° back
		/// from that. The Turn state then rotates the vector by −11.25° per 60 fps frame.
		/// </summary>
		private const float cBoomerangTSubDeg = 11.25f;
		private const float cBoomerangTDiffDeg = 202.5f;
		private const float cBoomerangTAddDeg = 11.25f;

		private const float cBoomerangLeaveAccel = 0.05f;

		/// <summary>
		/// Subtracted from DispRot on every 60 fps frame of any boomerang state, which comes to
		/// 33.75 × 60 = 2025° of spin per second.
		/// </summary>
		private const float cBoomerangDispRotate = 33.75f;

		/// <summary>
		/// The homing state switches to leaving once the bullet is within 48 units of the player's
		/// aim point. The check compares squared lengths.
		/// </summary>
		private const float cBoomerangCheckLength = 48f;

		/// <summary>
		/// For the random-spread types, a value in this range replaces the table's Accel outright.
		/// It is not tripled the way table values are in ProcessStart.
		/// </summary>
		private const float cEtcAccelMin = 0.12f;
		private const float cEtcAccelMax = 0.45f;
		private const float cEtcDeg = 33.75f;

		/// <summary>
		/// Thunder spins 45° per 60 fps frame. It triggers EtcDelegate once Length reaches 72, but
		/// only while Age is 2 or less.
		/// </summary>
		private const float cThunderRotate = 45f;
		private const float cThunderLength = 72f;
		private const int cThunderAgeMax = 2;

		/// <summary>
		/// The bullet may go this many units past the display edge before IsCheckEnd treats it as
		/// gone.
		/// </summary>
		private const float cFieldMargin = 144f;
		

		//------------------------------------------------------------------------
		//	Param
		//------------------------------------------------------------------------

#region param

		public enum BulleteAnimID		//攻撃化け物リーダー(タオトゥム)-Sプレイヤー用エフェクト.anm
		{	Dark_Muzzle				= 16,
			Dark_Init				= 17,
			Dark_Loop				= 18,

			Thunder_Muzzle			= 20,
			Thunder_Init			= 21,
			Thunder_Loop			= 22,

			Fire_Muzzle				= 25,
			Fire_Init				= 26,
			Fire_Loop				= 27,

			Ice_Muzzle				= 29,
			Ice_Init				= 30,
			Ice_Loop				= 31,

			Water_Muzzle			= 55,
			Water_Init				= 56,
			Water_Loop				= 57,

			N_Wave_Muzzle			= 0,
			N_Wave_Init				= 1,
			N_Wave_Loop				= 2,
			
			Bomb_Muzzle				= 8,
			Bomb_Init				= 9,
			Bomb_Loop				= 10,

			N_ArrowHead_Init		= 34,
			N_ArrowHead_Loop		= 35,

			N_Wave_Black_Muzzle		= 12,
			N_Wave_Black_Init		= 13,
			N_Wave_Black_Loop		= 14,

			N_Arrow_Init			= 38,
			N_Arrow_Loop			= 39,

			Diamond_Init			= 42,
			Diamond_Loop			= 43,
			Diamond_A_Init			= 104,
			Diamond_A_Loop			= 105,

			Dagger_Init				= 46,
			Dagger_Loop				= 47,

			Gimlet_Init				= 50,
			Gimlet_Loop				= 51,

			Boomerang_T				= 64,
			Boomerang_S				= 65,
			Boomerang_A_T			= 106,
			Boomerang_A_S			= 107,

			Burst_Muzzle			= 6,
			/// <summary>
			/// Burst loop IDs sit 4 below their init IDs (62→58 and 114→110), and the constructor
			/// depends on this by subtracting 4. The other Init/Loop pairs are adjacent, matching
			/// the constructor's +1 default.
			/// </summary>
			BurstBody_Init			= 62,
			BurstBody_Loop			= 58,
			Burst_Child				= 59,
			Burst_Bomb				= 63,

			Burst_A_Muzzle			= 109,
			BurstBody_A_init		= 114,
			BurstBody_A_Loop		= 110,
			Burst_A_Child			= 111,
			Burst_A_Bomb			= 115

		}

		/// <summary>
		/// The handler receives the bullet itself, so it can read Position, Vector, Age and the
		/// other public state at the moment of the hit or event.
		/// </summary>
		public delegate void BulleteShotChildDelegateFunc(BulletShotChildTask inEventTrigger);

		/// <summary>
		/// One row of per-type constants. Speed and Accel are per 60 fps frame and are tripled by
		/// ProcessStart.
		/// </summary>
		public class BulleteParam
		{
			public BulleteParam(float inSpeed, float inAccel, BulleteAnimID inBaseAnimID, BulleteAnimID inMuzzleAnimID, DamageParam.eDamageID inDamageID, SoundManager.eSELabel inSetSEID)
			{
				Speed = inSpeed;
				Accel = inAccel;
				BaseAnimID = inBaseAnimID;
				MuzzleAnimID = inMuzzleAnimID;
				DamageID = inDamageID;
				SetSEID = inSetSEID;
			}	

			public float Speed { get; set; }
			public float Accel { get; set; }

			public BulleteAnimID BaseAnimID { get; set; }
			public BulleteAnimID MuzzleAnimID { get; set; }

			public DamageParam.eDamageID DamageID { get; set; }
			public SoundManager.eSELabel SetSEID { get; set; }
		}

		/// <summary>
		/// This table is indexed by (int)eBulleteType in both the constructor and GetMuzzleAnimID.
		/// Row order must therefore follow the enum's numeric order, and a new shot type needs a
		/// row at the same index.
		/// </summary>
		private static BulleteParam[] cBulleteParamTable = new BulleteParam[]
		{	
			new BulleteParam(0f,	0.1f,	BulleteAnimID.Dark_Init,			BulleteAnimID.Dark_Muzzle,			DamageParam.eDamageID.STRAIGHT_DARK_DEFDOWN,		SoundManager.eSELabel.SE_psy_straightshot01	),
			new BulleteParam(0f,	0.1f,	BulleteAnimID.Dark_Init,			BulleteAnimID.Dark_Muzzle,			DamageParam.eDamageID.STRAIGHT_DARK_SLIP,			SoundManager.eSELabel.SE_psy_straightshot01	),
			new BulleteParam(3.5f,	0f,		BulleteAnimID.Thunder_Init,			BulleteAnimID.Thunder_Muzzle,		DamageParam.eDamageID.STRAIGHT_THUNDER,	 			SoundManager.eSELabel.SE_psy_straightshot02_01	),
			new BulleteParam(4f,	0.05f,	BulleteAnimID.Fire_Init,			BulleteAnimID.Fire_Muzzle,			DamageParam.eDamageID.STRAIGHT_FIRE,				SoundManager.eSELabel.SE_psy_straightshot05		),
			new BulleteParam(3.2f,	0.05f,	BulleteAnimID.Ice_Init,				BulleteAnimID.Ice_Muzzle,			DamageParam.eDamageID.STRAIGHT_ICE,					SoundManager.eSELabel.SE_psy_straightshot07		),
			new BulleteParam(6f,	-0.15f,	BulleteAnimID.Water_Init,			BulleteAnimID.Water_Muzzle,			DamageParam.eDamageID.STRAIGHT_WATER,				SoundManager.eSELabel.SE_psy_straightshot04		),
			new BulleteParam(4.5f,	0f,		BulleteAnimID.N_Wave_Init,			BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.STRAIGHT_N_WAVE_HIDDEN,		SoundManager.eSELabel.SE_psy_straightshot01	),
			new BulleteParam(2f,	0f,		BulleteAnimID.Bomb_Init,			BulleteAnimID.Bomb_Muzzle,			DamageParam.eDamageID.STRAIGHT_BOMB_T,				SoundManager.eSELabel.SE_psy_straightshot02_01	),
			new BulleteParam(2f,	0f,		BulleteAnimID.Bomb_Init,			BulleteAnimID.Bomb_Muzzle,			DamageParam.eDamageID.STRAIGHT_BOMB_S,				SoundManager.eSELabel.SE_psy_straightshot02_01	),
			new BulleteParam(9f,	0f,		BulleteAnimID.N_ArrowHead_Init,		BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.STRAIGHT_N_ARROWHEAD,			SoundManager.eSELabel.SE_psy_straightshot03		),
			new BulleteParam(5.5f,	0f,		BulleteAnimID.N_Wave_Init,			BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.STRAIGHT_N_WAVE,				SoundManager.eSELabel.SE_psy_straightshot01	),
			new BulleteParam(5.5f,	0f,		BulleteAnimID.N_Wave_Black_Init,	BulleteAnimID.N_Wave_Black_Muzzle,	DamageParam.eDamageID.STRAIGHT_N_WAVE_BLACK,		SoundManager.eSELabel.SE_psy_straightshot06		),
			new BulleteParam(1.8f,	0.45f,	BulleteAnimID.N_Arrow_Init,			BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.STRAIGHT_N_ARROW,				SoundManager.eSELabel.SE_psy_straightshot01	),
			new BulleteParam(8f,	-0.05f,	BulleteAnimID.Diamond_Init,			BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.STRAIGHT_N_DIAMOND,			SoundManager.eSELabel.SE_psy_straightshot03		),
			new BulleteParam(8f,	-0.05f,	BulleteAnimID.Diamond_A_Init,		BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.STRAIGHT_N_DIAMOND_ANOTHER,	SoundManager.eSELabel.SE_psy_straightshot03		),
			new BulleteParam(2.3f,	0f,		BulleteAnimID.Dagger_Init,			BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.STRAIGHT_N_DAGGER,			SoundManager.eSELabel.SE_psy_straightshot03		),
			new BulleteParam(0f,	0f,		BulleteAnimID.Gimlet_Init,			BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.STRAIGHT_N_GIMLET,			SoundManager.eSELabel.SE_psy_straightshot03		),
			new BulleteParam(7f,	0f,		BulleteAnimID.Boomerang_T,			BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.BOOMERANGSHOT,				SoundManager.eSELabel.SE_psy_boomerang01	),
			new BulleteParam(7f,	0f,		BulleteAnimID.Boomerang_A_T,		BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.BOOMERANGSHOT,				SoundManager.eSELabel.SE_psy_boomerang01	),
			new BulleteParam(10f,	-0.3f,	BulleteAnimID.Boomerang_S,			BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.BOOMERANGSHOT,				SoundManager.eSELabel.SE_psy_boomerang01	),
			new BulleteParam(10f,	-0.3f,	BulleteAnimID.Boomerang_A_S,		BulleteAnimID.N_Wave_Muzzle,		DamageParam.eDamageID.BOOMERANGSHOT,				SoundManager.eSELabel.SE_psy_boomerang01	),
			new BulleteParam(7f,	0f,		BulleteAnimID.BurstBody_Init,		BulleteAnimID.Burst_Muzzle,			DamageParam.eDamageID.BURSTSHOT,					SoundManager.eSELabel.SE_psy_burstshot01	),
			new BulleteParam(7f,	0f,		BulleteAnimID.BurstBody_Init,		BulleteAnimID.Burst_Muzzle,			DamageParam.eDamageID.BURSTSHOT,					SoundManager.eSELabel.SE_psy_burstshot01	),
			new BulleteParam(6f,	0f,		BulleteAnimID.Burst_Child,			BulleteAnimID.Burst_Muzzle,			DamageParam.eDamageID.BURSTSHOT_CHILD,				SoundManager.eSELabel.SE_psy_burstshot01	),
			new BulleteParam(7f,	0f,		BulleteAnimID.BurstBody_A_init,		BulleteAnimID.Burst_A_Muzzle,		DamageParam.eDamageID.BURSTSHOT,					SoundManager.eSELabel.SE_psy_burstshot01	),
			new BulleteParam(7f,	0f,		BulleteAnimID.BurstBody_A_init,		BulleteAnimID.Burst_A_Muzzle,		DamageParam.eDamageID.BURSTSHOT,					SoundManager.eSELabel.SE_psy_burstshot01	),
			new BulleteParam(6f,	0f,		BulleteAnimID.Burst_A_Child,		BulleteAnimID.Burst_A_Muzzle,		DamageParam.eDamageID.BURSTSHOT_CHILD,				SoundManager.eSELabel.SE_psy_burstshot01	),
		};

#endregion

		//------------------------------------------------------------------------
		//	Member
		//------------------------------------------------------------------------

		public AnimSprite BulleteSprite { get; set; }
		/// <summary>
		/// True from construction until ProcessStart, and true again after DoFinishTask.
		/// </summary>
		public bool IsProcessIdle { get; set; }

		BulleteParam Param { get; set; }

		public eBulleteType ShotType { get; set; }
		public int StartAnimID { get; set; }
		int LoopAnimID { get; set; }

		DamageParam.eDamageID DamageID { get; set; }

		/// <summary>
		/// DispPosition is Position with y reduced by ZOffset. Damage, off-screen checks and homing
		/// all use DispPosition, while draw priority uses Position.
		/// </summary>
		public Vector2 DispPosition { get; set; }
		public Vector2 Position { get; set; }
		public float ZOffset { get; set; }
		public Vector2 Vector { get; set; }
		Vector2 TargetVector { get; set; }
		public float DispRot { get; set; }
		float Speed { get; set; }
		float Accel { get; set; }
		/// <summary>
		/// Length is the distance travelled since start, or since a boomerang state last reset it.
		/// LimitLength is the range the states compare it against.
		/// </summary>
		float Length { get; set; }
		float LimitLength { get; set; }
		public bool IsThrough { get; set; }
		/// <summary>
		/// DrawBullet multiplies Scale by 1.5, so a Scale of 1 draws at 1.5×.
		/// </summary>
		public float Scale { get; set; }
		public int Age { get; set; }
		public int StateCount { get { return State.Count; } }

		public BulleteShotChildDelegateFunc HitDelegate { get; set; }
		public BulleteShotChildDelegateFunc EtcDelegate { get; set; }


		PsychicsBase mParentPsychics;

		//------------------------------------------------------------------------
		//	Create / Init
		//------------------------------------------------------------------------

		//コンストラクタ
		public BulletShotChildTask(PsychicsBase inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo, eBulleteType inShotType) : base("BulletShotChild")
		{
			IsProcessIdle = true;

			mParentPsychics = inParentPsychics;

			ShotType = inShotType;
			HitDelegate = null;
			EtcDelegate = null;
			// The sprite starts hidden and inactive and is registered as a time-stop sprite.
			// ReleaseTexture undoes both the registration and the sprite.
			BulleteSprite = new AnimSprite(inPrefabInfo.CreateSprite(Vector2.zero));

			BulleteSprite.Hide(true);
			BulleteSprite.SetActive(false);
			BattleUtility.AddTimeStopSprite(BulleteSprite.Sprite);

			Param = cBulleteParamTable[(int)ShotType];
			DamageID = Param.DamageID;

			// Picks the start and loop animations. Bursts loop 4 below their start (62→58).
			// Boomerangs and burst children loop their single animation. Everything else loops on
			// start+1, so Fire_Init 26 loops on 27.
			switch (ShotType)
			{
			case eBulleteType.BURST_SMALL:
			case eBulleteType.BURST_ANOTHER_SMALL:
			case eBulleteType.BURST_BIG:
			case eBulleteType.BURST_ANOTHER_BIG:
				StartAnimID = (int)Param.BaseAnimID;
				LoopAnimID = StartAnimID - 4;
				break;

			case eBulleteType.BOOMERANG_S:
			case eBulleteType.BOOMERANG_S_ANOTHER:
			case eBulleteType.BOOMERANG_T:
			case eBulleteType.BOOMERANG_T_ANOTHER:
			case eBulleteType.BURST_CHILD:
			case eBulleteType.BURST_ANOTHER_CHILD:
				StartAnimID = LoopAnimID = (int)Param.BaseAnimID;
				break;
			default:
				StartAnimID = (int)Param.BaseAnimID;
				LoopAnimID = StartAnimID + 1;
				break;
			}

			// Only the types listed here get state functions, and ProcessStart sets no state for
			// the others. Those other types just move, deal damage and end off-screen.
			switch (ShotType)
			{
			case eBulleteType.BOOMERANG_T:
			case eBulleteType.BOOMERANG_T_ANOTHER:
				State.Add(new StateFuncs.StateFuncBase("BoomerangTStart",	new StateFuncs.dStateFunc(Func_BoomerangTStart)		));
				State.Add(new StateFuncs.StateFuncBase("BoomerangTurn",		new StateFuncs.dStateFunc(Func_BoomerangTurn)		));
				State.Add(new StateFuncs.StateFuncBase("BoomerangHorming",	new StateFuncs.dStateFunc(Func_BoomerangHorming)	));
				State.Add(new StateFuncs.StateFuncBase("Boomerangleave",	new StateFuncs.dStateFunc(Func_BoomerangLeave)		));
				break;
			case eBulleteType.BOOMERANG_S:
			case eBulleteType.BOOMERANG_S_ANOTHER:
							  
				State.Add(new StateFuncs.StateFuncBase("BoomerangSStart",	new StateFuncs.dStateFunc(Func_BoomerangSStart)		));
				State.Add(new StateFuncs.StateFuncBase("BoomerangHorming",	new StateFuncs.dStateFunc(Func_BoomerangHorming)	));
				State.Add(new StateFuncs.StateFuncBase("Boomerangleave",	new StateFuncs.dStateFunc(Func_BoomerangLeave)		));
				break;
			case eBulleteType.STRAIGHT_BOMB_S:
				State.Add(new StateFuncs.StateFuncBase("BombS",				new StateFuncs.dStateFunc(Func_BombS)				));
				break;
			case eBulleteType.STRAIGHT_BOMB_T:
				State.Add(new StateFuncs.StateFuncBase("BombT",				new StateFuncs.dStateFunc(Func_BombT)		 		));
				break;
			case eBulleteType.STRAIGHT_WATER:
			case eBulleteType.STRAIGHT_N_WAVE_HIDDEN:
				State.Add(new StateFuncs.StateFuncBase("Attenuation",		new StateFuncs.dStateFunc(Func_Attenuation)			));
				break;
			case eBulleteType.STRAIGHT_THUNDER:
				State.Add(new StateFuncs.StateFuncBase("Thunder",			new StateFuncs.dStateFunc(Func_Thunder)				));
				break;
			case eBulleteType.BURST_CHILD:
			case eBulleteType.BURST_ANOTHER_CHILD:
				State.Add(new StateFuncs.StateFuncBase("BurstChild",		new StateFuncs.dStateFunc(Func_BurstChild)			));
				break;
			}
		}


		/// <summary>
		/// Removes the time-stop registration, deletes the sprite and nulls BulleteSprite.
		/// ProcessStart, DrawBullet and DoFinishTask all use the sprite, so none of them may run on
		/// this instance afterwards.
		/// </summary>
		public void ReleaseTexture()
		{
			BattleUtility.RemoveTimeStopSprite(BulleteSprite.Sprite);
			BulleteSprite.DeleteSprite();
			BulleteSprite = null;
		}

		//リセットしたときに呼び出される
		public void ProcessStart(BulletShotCreateParam inParam)
		{
			IsProcessIdle = false;

			Position = inParam.SrcPosition;
			ZOffset = inParam.ZOffset;
			Vector = inParam.Vector;

			// Table values are tripled, so Fire's 4 and 0.05 become 12 units and 0.15 per 60 fps
			// frame.
			Speed = Param.Speed * 3.0f;
			Accel = Param.Accel * 3.0f;
			
			IsThrough = inParam.IsThrough;
			LimitLength = inParam.LimitLength;
			
			Age = inParam.Age;
			Length = 0f;
			Scale = 1f;

			switch (ShotType)
			{
			case eBulleteType.STRAIGHT_N_DIAMOND_ANOTHER:
			case eBulleteType.STRAIGHT_N_DAGGER:
			case eBulleteType.STRAIGHT_N_GIMLET:
				{
					// Gives the diamond-another, dagger and gimlet shots a random acceleration and
					// a random spread of up to ±33.75° around the aimed direction.
					Accel = UnityEngine.Random.Range(cEtcAccelMin, cEtcAccelMax);
					Vector = Utility.Vector2AddRotate(Vector, UnityEngine.Random.Range(-cEtcDeg, cEtcDeg));
				}
				break;
			}

			// Computed after the spread, so the sprite faces its actual direction. Because y is
			// negated, (1,0) gives 0° and (0,−1) gives 90°.
			DispRot = Mathf.Atan2(-Vector.y, Vector.x) * Mathf.Rad2Deg;

			switch (ShotType)
			{
			case eBulleteType.BOOMERANG_T:
			case eBulleteType.BOOMERANG_T_ANOTHER:
				{
					// Boomerang T range is floored at 240, so a patrol touch close to the player
					// still throws the full minimum distance.
					if(LimitLength < cBoomerangRangeMin) LimitLength = cBoomerangRangeMin;
					Vector = Utility.Vector2AddRotate(Vector, cBoomerangTSubDeg);
					TargetVector = Utility.Vector2AddRotate(Vector, -cBoomerangTDiffDeg);
					State.SetState("BoomerangTStart");
				}
				break;
			case eBulleteType.BOOMERANG_S:
			case eBulleteType.BOOMERANG_S_ANOTHER:
				State.SetState("BoomerangSStart");
				break;
			case eBulleteType.STRAIGHT_BOMB_S:
				// Bombs ignore the requested range and always fly up to 1200 units. At a steady 6
				// × 3 = 18 units per frame, that takes about 67 frames.
				LimitLength = cBombRangeMax;
				State.SetState("BombS");
				break;
			case eBulleteType.STRAIGHT_BOMB_T:
				LimitLength = cBombRangeMax;
				State.SetState("BombT");
				break;
			case eBulleteType.STRAIGHT_WATER:
				LimitLength = cWaterRangeMax;
				// The water sprite keeps 0° rotation whatever its direction.
				DispRot = 0f;
				State.SetState("Attenuation");
				break;
			case eBulleteType.STRAIGHT_N_WAVE_HIDDEN:
				LimitLength = cNWaveRangeMax;
				State.SetState("Attenuation");
				break;
			case eBulleteType.STRAIGHT_THUNDER:
				State.SetState("Thunder");
				break;
			case eBulleteType.BURST_CHILD:
			case eBulleteType.BURST_ANOTHER_CHILD:
				State.SetState("BurstChild");
				break;
			}

			// DispPosition is set here so that the immediate DrawBullet places the first frame
			// correctly.
			Vector2 disp = Position;
			disp.y -= ZOffset;
			DispPosition = disp;

			BulleteSprite.SetActive(true);
			BulleteSprite.PlayAnimation(StartAnimID, true);

			BattleManager.GetBattleManager.PsychicsTaskManager.AddTask(this);
			DrawBullet();

			//SE再生
			if (inParam.IsInitSE)
			{
				BattleUtility.BattlePlaySE3D(Param.SetSEID, (Vector3)BulleteSprite.Position);
			}
		}

		//-----------------------------------------------------------------------------------------
		//-----------------------------------------------------------------------------------------

		public static int GetMuzzleAnimID(eBulleteType inBulleteType)
		{
			// Looks up a type's muzzle animation without needing an instance, using the same table
			// index as the constructor.
			return (int)cBulleteParamTable[(int)inBulleteType].MuzzleAnimID;
		}

		
		void UpdateMove()
		{
			// moveRate is 1 at 60 fps and 2 at 30 fps, which keeps distance per second steady.
			// Position and Length advance before Speed changes, so each frame's acceleration takes
			// effect on the next frame.
			float moveRate = 60 * Time.deltaTime;

			Position += Vector * Speed * moveRate;
			
			Length += Speed * moveRate;
			Speed += Accel * moveRate;

			Vector2 disp = Position;
			disp.y -= ZOffset;
			DispPosition = disp;
		}

		void CheckDamage()
		{	
			BattleDamage.eResult hitResult;
	
			DamageParam.eDamageID damageID = this.DamageID;
			
			// When the badge flag is set, the black wave hits with its TRUE damage ID instead.
			if (damageID == DamageParam.eDamageID.STRAIGHT_N_WAVE_BLACK && BattleParam.GetBattleParam.IsBadgeBlackSix == true)
			{
				damageID = DamageParam.eDamageID.STRAIGHT_N_WAVE_BLACK_TRUE;
			}

			hitResult = PsychicUtility.DamageDisplay(mParentPsychics, damageID, DispPosition);

			// On any hit, a bullet with a HitDelegate calls it and is always removed, even if
			// IsThrough is set. Without a delegate, only non-through bullets are removed.
			if (hitResult != BattleDamage.eResult.NONE)
			{	
				if (HitDelegate != null)
				{
					HitDelegate(this);
					RemoveTask();
				}
				else if (!IsThrough)
				{
					RemoveTask();
				}
			}		
		}
		
		bool IsCheckEnd()
		{	
			// Boomerangs off-screen are kept alive until they reach the leave state. This lets
			// them travel out and come back. The check relies on the boomerang enum values being
			// contiguous.
			if ( PsychicUtility.IsCheckDisplayOut(DispPosition, cFieldMargin) )
			{
				//boomerang S/T
				if ((int)ShotType >= (int)eBulleteType.BOOMERANG_T &&
					(int)ShotType <= (int)eBulleteType.BOOMERANG_S_ANOTHER)
				{
					if (State.GetStateName() != "Boomerangleave")
						return false;
				}
				return true;
			}
			return false;
		}
		
		void DrawBullet()
		{
			// Skips drawing once the task is finished, for example after the damage check or a
			// state function removed it earlier in the same update.
			if (IsFinish) return;

			if (BulleteSprite.IsShow() == false) BulleteSprite.SetShow(true);
			// When the start animation stops, the loop animation takes over. For types whose two
			// IDs are equal, this simply replays the same animation.
			if (BulleteSprite.IsAnimating() == false) BulleteSprite.PlayAnimation(LoopAnimID);
			

			// Screen position comes from DispPosition, but drawing depth comes from the ground
			// Position.
			BulleteSprite.transform.localPosition = CalcCamera.ScreenToGlobal(DispPosition, BattleObject.CalcDrawPriority(Position));

			BulleteSprite.transform.localScale = new Vector3(1.5f * Scale, 1.5f * Scale, 1f);
			BulleteSprite.transform.localRotation = Quaternion.Euler(0f, 0f, DispRot);
		}

		//-----------------------------------------------------------------------------------------

		//task
		public override void UpdateTask() 
		{
			
			// Order matters. The move comes first so checks see the new position, the off-screen
			// end skips damage, and states run after damage so a hit can end the bullet first.
			UpdateMove();
			
			if (IsCheckEnd())
			{
				RemoveTask();
				return;
			}
			
			CheckDamage();
			State.Update();
			
			DrawBullet();
		}
		
		public override void DoFinishTask()
		{
			// Hides and deactivates the sprite but keeps it, so ProcessStart can show it again.
			IsProcessIdle = true;
			
			BulleteSprite.Hide(true);
			BulleteSprite.SetActive(false);
		}


		//Boomerang
		void Func_BoomerangTStart()
		{
			// Flies out until Length reaches the range, then negates Accel and starts turning.
			BoomerangUpdate();

			if (Length >= LimitLength)
			{
				Accel = -Accel;
				State.SetState("BoomerangTurn");
			}
		}

		/// <summary>
		/// Boomerang S decelerates from 30 at −0.9 per 60 fps frame. After 34 frames Speed reaches
		/// −0.6, having covered about 515 units. That distance becomes the homing range, Length
		/// restarts at 0 and Accel flips to +0.9.
		/// </summary>
		void Func_BoomerangSStart()
		{
			BoomerangUpdate();

			if (Speed <= 0f)
			{
				LimitLength = Length;
				Length = 0f;
				Accel = -Accel;
				State.SetState("BoomerangHorming");
			}
		}

		void Func_BoomerangTurn()
		{
			BoomerangUpdate();
			
			float moveRate = 60 * Time.deltaTime;

			// Runs for 1/3 second. At 60 fps that is about 20 frames of −11.25°, turning roughly
			// 225° back toward the player.
			Vector = Utility.Vector2AddRotate(Vector, -cBoomerangTSubDeg * moveRate);

			if (State.Timer >= 0.3333333f)
			{
				Length = 0f;
				State.SetState("BoomerangHorming");
			}	
		}

		void Func_BoomerangHorming()
		{
			BoomerangUpdate();
			
			//Player方向にベクトル向ける処理
			Vector2 playerPosition = mParentPsychics.PlayerObject.DrawPosition;
			// Aims half the player's height above its draw position.
			playerPosition.y -= mParentPsychics.PlayerObject.Height / 2f;
			Vector2 vector = playerPosition - DispPosition;
			
			// Homing stops either when the homing range is used up or when the bullet comes within
			// 48 units. Either way it switches to leave with a small positive acceleration.
			if (Length >= LimitLength)
			{
				Accel = cBoomerangLeaveAccel;
				State.SetState("Boomerangleave");
			}
			else if (vector.sqrMagnitude <= cBoomerangCheckLength * cBoomerangCheckLength)
			{
				Accel = cBoomerangLeaveAccel;
				State.SetState("Boomerangleave");		
			}
			
			// Vector is set after the state change. Leave therefore keeps this last aim and flies
			// on until IsCheckEnd removes it off-screen.
			Vector = vector.normalized;
		}
		
		void Func_BoomerangLeave()
		{
			BoomerangUpdate();
		}

		void BoomerangUpdate()
		{
			float moveRate = 60 * Time.deltaTime;
			DispRot -= cBoomerangDispRotate * moveRate;
			
			// EtcDelegate is called on every frame of every boomerang state, not only once.
			EtcDelegate(this);			
		}



		void Func_BombS()
		{
			// On a slash, the S bomb is redirected along the slash vector and plays the redirect
			// sound. It ends at its range like any attenuating shot.
			BattleTouch battleTouch = BattlePlayer.GetBattlePlayer.BattleTouch;

			if (battleTouch.TouchCommand == BattleTouch.eTouchCommand.SLASH)
			{
				//SE再生
				BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_straightshot02_02, CalcCamera.ScreenToGlobal((Vector3)DispPosition));

				Vector = battleTouch.SlashVector.normalized;
			}

			if (UpdateAttenuation())
			{
				RemoveTask();
			}
		}


		void Func_BombT()
		{
			BattleTouch battleTouch = BattlePlayer.GetBattlePlayer.BattleTouch;

			// On a click, the T bomb is redirected toward the touched screen point, measured from
			// its current display position.
			if (battleTouch.TouchCommand == BattleTouch.eTouchCommand.CLICK)
			{
				Vector2 pos = battleTouch.TouchToScreenPos;

				//SE再生
				BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_straightshot02_02, CalcCamera.ScreenToGlobal((Vector3)DispPosition));

				pos -= DispPosition;
				Vector = pos.normalized;
			}

			if ( UpdateAttenuation() )
			{
				RemoveTask();
			}
		}

		void Func_Attenuation()
		{
			if (UpdateAttenuation())
			{
				RemoveTask();
			}
		}
		
		void Func_Thunder()
		{	
			float moveRate = 60 * Time.deltaTime;
			// Spins one way when Vector.y is negative and the other way otherwise.
			if (Vector.y < 0f) DispRot += -cThunderRotate * moveRate;
			else DispRot += cThunderRotate * moveRate;
			// At 10.5 units per frame, Length reaches 72 on about the seventh frame. Thunder older
			// than Age 2 never triggers this and flies on until it hits or leaves the screen.
			if (Age <= cThunderAgeMax && Length >= cThunderLength)
			{
				EtcDelegate(this);
				RemoveTask();
			}
		}

		
		void Func_BurstChild()
		{
			// Only non-through children expire at their range. In the last 30% of it they shrink
			// by 0.07 Scale per 60 fps frame.
			if (!IsThrough)
			{
				if (Length >= LimitLength)
				{
					RemoveTask();
					return;
				}
				else if (Length >= LimitLength * 0.7f)
				{
					float moveRate = 60 * Time.deltaTime;
					Scale -= 0.07f * moveRate;
				}
			}
		}

		/// <summary>
		/// Returns true once the range is reached. Past half range, Scale is 1.5 minus the
		/// travelled fraction, so it goes from 1.0 at half range to 0.5 at the end. Before half
		/// range, Scale stays as it was.
		/// </summary>
		bool UpdateAttenuation()
		{
			if (Length < LimitLength)
			{
				if (Length >= LimitLength / 2f)
				{
					float rate = Length / LimitLength;
					Scale = 1.5f - rate;
				}
				return false;
			}
			return true;
		}



		//-----------------------------------------------------------------------------------------

		public class BulletShotCreateParam
		{
			/// <summary>
			/// The muzzle is 72 units to the side of the player and 117 units up. cShotOffset puts
			/// the same 117 into ZOffset, so the display height matches.
			/// </summary>
			private const float cStartOffsetX = 72f;
			private const float cStartOffsetY = -117f;
			private const float cShotOffset = 117f;
			public const float cShotDefaultDeg = 45f;


			public BulletShotCreateParam(BattlePlayer inPlayer, eBulleteType inShotType, bool inIsThrough, bool inIsTouch)
			{
				// Player-based shots start with range 0 and are clamped to within 45° of
				// horizontal.
				DoBulletShotCreateParam(inPlayer, inShotType, cShotDefaultDeg, inIsThrough, 0f, inIsTouch);
			}

			/// <summary>
			/// Direct construction. The vector is normalized here, so callers may pass any non-zero
			/// length.
			/// </summary>
			public BulletShotCreateParam(Vector2 inSrcPosition, float inOffsetZ, Vector2 inVector, int inAge, bool inIsThrough, float inLimitLength, eBulleteType inType, bool inIsInitSE)
			{
				Type = inType;
				Age = inAge;
				IsThrough = inIsThrough;
				LimitLength = inLimitLength;
				SrcPosition = inSrcPosition;
				ZOffset = inOffsetZ;
				Vector = inVector.normalized;
				IsInitSE = inIsInitSE;
			}

			public eBulleteType Type { get; set; }
			public Vector2 SrcPosition { get; set; }
			public float ZOffset { get; set; }
			public Vector2 Vector { get; set; }
			public bool IsThrough { get; set; }
			public float LimitLength { get; set; }
			public int Age { get; set; }
			public bool IsInitSE { get; set; }

			public static BulletShotCreateParam TouchShotCreate(BattlePlayer inPlayer, eBulleteType inShotType, bool inIsThrough)
			{
				return new BulletShotCreateParam(inPlayer, inShotType, inIsThrough, true);
			}

			public static BulletShotCreateParam SlashShotCreate(BattlePlayer inPlayer, eBulleteType inShotType, bool inIsThrough)
			{
				return new BulletShotCreateParam(inPlayer, inShotType, inIsThrough, false);
			}

			public static BulletShotCreateParam PatrolShotTCreate(BattlePlayer inPlayer, eBulleteType inShotType)
			{
				// The patrol T range is the distance from the bullet's first display point to the
				// touch point. ProcessStart later raises it to at least 240.
				BulletShotCreateParam ret = new BulletShotCreateParam(inPlayer, inShotType, true, true);
				//let
				Vector2 src = ret.SrcPosition;
				src.y -= ret.ZOffset;
				//TouchSrc
				Vector2 touchSrc = inPlayer.BattleTouch.TouchToScreenPos;
				//let
				Vector2 range = touchSrc - src;
				ret.LimitLength = range.magnitude;

				return ret;
			}

			public static BulletShotCreateParam PatrolShotSCreate(BattlePlayer inPlayer, eBulleteType inShotType)
			{
				// Range stays 0. Boomerang S sets its own range when its speed runs out.
				return new BulletShotCreateParam(inPlayer, inShotType, true, false);
			}

			void DoBulletShotCreateParam(BattlePlayer inPlayer, eBulleteType inShotType, float inDegMax, bool inIsThrough, float inLimitLength, bool inIsTouch)
			{
				Type = inShotType;
				IsThrough = inIsThrough;
				LimitLength = inLimitLength;
				IsInitSE = true;

				// The muzzle goes on the side of the player that the touch is on.
				float touchPosX = inPlayer.BattleTouch.TouchToScreenPos.x;
				Vector2 pos = inPlayer.ScreenPosition;
				//X
				if (touchPosX < pos.x)
				{
					pos.x -= cStartOffsetX;
				}
				else
				{
					pos.x += cStartOffsetX;
				}
				//Z
				pos.y -= inPlayer.ZOffset;
				SrcPosition = pos;

				// After this, pos equals SrcPosition.y minus ZOffset, which is the bullet's first
				// display point. Touch aiming is therefore measured from where the bullet appears.
				pos.y += cStartOffsetY;
				ZOffset = cShotOffset;

				Vector2 vec = new Vector2();
				if (inIsTouch)
				{
					Vector2 touch = inPlayer.BattleTouch.TouchToScreenPos;
					vec = (touch - pos);

					// If the touch lands between the player and the muzzle, the raw vector would
					// point back across the player, so x is mirrored. With the player at x 100 and
					// a touch at 150 on the right, the muzzle is at 172, raw x is −22, and the
					// shot goes right instead.
					if (touch.x > inPlayer.ScreenPosition.x)
					{
						if (inPlayer.ScreenPosition.x < touch.x)
						{
							if (touch.x <= SrcPosition.x)
							{
								vec.x = -vec.x;
							}
						}
					}
					else if (inPlayer.ScreenPosition.x > touch.x)
					{
						if (touch.x >= SrcPosition.x)
						{
							vec.x = -vec.x;
						}
					}
				}
				else
				{
					// Slash shots take the slash direction as it is and use only the muzzle
					// placement from above.
					vec = inPlayer.BattleTouch.SlashVector;
				}

				Vector = CalcVectorLimit(vec, inDegMax);
			}


			/// <summary>
			/// The angle is measured from +y toward +x. Results are pushed out to between 45° and
			/// 135° on either side, which keeps shots within 45° of horizontal for the default
			/// limit. For example, (0.2,1) at about 11° becomes (0.707,0.707). A straight +y or a
			/// zero vector falls into the else branch and becomes (−0.707,0.707).
			/// </summary>
			public Vector2 CalcVectorLimit(Vector2 inVector, float inDegMax)
			{
				Vector2 vec = inVector;
				vec.Normalize();

				float angle = Mathf.Atan2(vec.x, vec.y) * Mathf.Rad2Deg;

				if (angle > 0)
				{
					if (angle < inDegMax)
					{
						vec.x = Mathf.Cos(inDegMax * Mathf.Deg2Rad);
						vec.y = Mathf.Sin(inDegMax * Mathf.Deg2Rad);
					}
					else if (angle > 180f - inDegMax)
					{
						vec.x = Mathf.Sin((180f - inDegMax) * Mathf.Deg2Rad);
						vec.y = Mathf.Cos((180f - inDegMax) * Mathf.Deg2Rad);
					}
				}
				else
				{
					if (angle > -inDegMax)
					{
						vec.x = Mathf.Sin(-inDegMax * Mathf.Deg2Rad);
						vec.y = Mathf.Cos(-inDegMax * Mathf.Deg2Rad);
					}
					else if (angle < -(180f - inDegMax))
					{
						vec.x = Mathf.Cos(-(180f - inDegMax) * Mathf.Deg2Rad);
						vec.y = Mathf.Sin(-(180f - inDegMax) * Mathf.Deg2Rad);
					}
				}
				return vec;
			}

			/// <summary>
			/// Uses the player's facing instead of the touch side, and returns the offset display
			/// point directly rather than a SrcPosition/ZOffset pair.
			/// </summary>
			public static Vector2 ShotSrcPosition(BattlePlayer inPlayer)
			{
				Vector2 pos = inPlayer.ScreenPosition;
				//X
				if (inPlayer.Dir != BattleObject.eBattleObjectDir.LEFT)
				{
					pos.x += cStartOffsetX;
				}
				else
				{
					pos.x -= cStartOffsetX;
				}
				pos.y += cStartOffsetY;
				//Z
				pos.y -= inPlayer.ZOffset;

				return pos;
			}
		}

	}

}
