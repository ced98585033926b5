/*
 * Runs the fifth boss's head: it waits hidden below the field, rises at one of four positions,
 * idles while following the player's height, attacks with a shot spread, a bite or a charged
 * laser, then sinks and waits before rising again. boot starts S_FuncMain and S_FuncDraw on their
 * own pipelines, and a swappable step on PIPELINE_PROC is replaced through S_SetProc, which also
 * resets the per-step Phase, Timer and Limit. S_FuncMain applies pending dead or special requests,
 * keeps HP in step with the shared BattleParam value, adds each frame's HP loss to DamageCount for
 * laser cancelling, and advances the vector movement. The nested Fiber effects borrow sprites from
 * an 18-slot pool through RentEffect and ReturnEffect. Static HeadExistIsUnder, Instance and
 * IsEndBattle let the separately created lower parts and RG head share state with this object.
 */
namespace mm
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Controls the head only; OnStart creates the four lower parts as BOSS05Body objects in the UG
	/// world and a BOSS05RG object in the RG world, passing this instance to each.
	/// </summary>
	public class BOSS05 : Monster
	{
		/// <summary>Animation名(A)</summary>
		private enum eAnimAID
		{
			/// <summary>
			/// These values match the plain animation indices that SetAnimation passes for
			/// mSpriteList[0]: FrontIdle plays 0, SideIdle 1, FrontMove0 3, FrontMove1 9, SideMove0
			/// 14 and SideMove1 15.
			/// </summary>
			Boss05_U_00_c_0   = 0,
			Boss05_U_00_r_0   = 1,
			Boss05_U_01_c_0   = 2,
			Boss05_U_01_c_0_0 = 3,
			Boss05_U_01_c_0_1 = 4,
			Boss05_U_01_c_0_2 = 5,
			Boss05_U_01_c_0_3 = 6,
			Boss05_U_01_c_0_4 = 7,
			Boss05_U_01_c_1   = 8,
			Boss05_U_01_c_1_0 = 9,
			Boss05_U_01_c_1_1 = 10,
			Boss05_U_01_c_1_2 = 11,
			Boss05_U_01_c_1_3 = 12,
			Boss05_U_01_c_1_4 = 13,
			Boss05_U_01_r_0   = 14,
			Boss05_U_01_r_1   = 15,
		}

		/// <summary>Animation名(B)</summary>
		private enum eAnimBID
		{
			/// <summary>
			/// These values match the plain animation indices that SetAnimation passes for
			/// mSpriteList[1] (1, 6, 7, 8 and 10). The effect pool is built from this same pack,
			/// and the effect classes play their own indices from 17 to 27.
			/// </summary>
			Boss05_U_10_c_0   =  0,
			Boss05_U_10_c_0_0 =  1,
			Boss05_U_10_c_0_1 =  2,
			Boss05_U_10_c_0_2 =  3,
			Boss05_U_10_c_1   =  4,
			Boss05_U_10_c_1_0 =  5,
			Boss05_U_10_c_1_1 =  6,
			Boss05_U_10_r_0   =  7,
			Boss05_U_10_r_1   =  8,
			Boss05_U_11_c_0   =  9,
			Boss05_U_11_c_0_0 = 10,
			Boss05_U_11_c_0_1 = 11,
			Boss05_U_11_c_0_2 = 12,
			Boss05_U_11_c_0_3 = 13,
			Boss05_U_11_c_0_4 = 14,
			Boss05_U_11_c_0_5 = 15,
			Boss05_U_11_c_0_6 = 16,
		}

		/// <summary>Sprite用ID</summary>
		private enum eAnimSpriteID
		{
			/// <summary>
			/// Indexes mSpriteList, CopyMaterial and SynchroMaterialList, and Max (2) sizes all
			/// three arrays and bounds every loop over them.
			/// </summary>
			AnimA = 0,
			AnimB = 1,
			Max,
		}

		/// <summary>Virtual使用Animation管理</summary>
		private enum eVirtualAnimID
		{
			/// <summary>
			/// Each value is also a row index into cAnimOffsetTable, so the 11 entries below Max
			/// must stay in the same order as the table's 11 rows.
			/// </summary>
			FrontIdle     = 0,
			SideIdle      = 1,
			FrontMove0    = 2,
			FrontMove1    = 3,
			SideMove0     = 4,
			SideMove1     = 5,
			FrontAttack0_0= 6,
			FrontAttack0_1= 7,
			SizeAttack0_0 = 8,
			SizeAttack0_1 = 9,
			FrontAttack1  = 10,
			Max,
		}

		/// <Summary>パーツID</Summary>
		public enum ePartsID // _body_
		{
			/// <summary>
			/// OnStart creates one lower part per value below Max, so four parts with monster ids
			/// 150 to 153 and part indices 0 to 3.
			/// </summary>
			BodyLu = 0, // 左上
			BodyRu,     // 右上
			BodyLD,     // 左下
			BodyRD,     // 右下
			Max,
		}

		/// <Summary>本体頭部が方向</Summary>
		private enum eHeadPattern
		{
			/// <summary>
			/// Values 0 to 3 index cHeadApperPosition. None sits after Max, so Random.Range(0, Max)
			/// in S_ProcWait never picks it, and it is only the starting value before the first
			/// rise.
			/// </summary>
			Head_L,		 // 左
			Head_C_N,	 // 中央（画面の右向き）
			Head_C_F,	 // 中央（画面の左向き）
			Head_R,		 // 右
			Max,
			None,
		}

		/// <Summary>本体頭部攻撃のパターン</Summary>
		private enum eAttackPattern
		{
			/// <summary>
			/// S_SetNextAttackProc starts no step for None. Neither selector returns it, because
			/// both start from Shot.
			/// </summary>
			Laser,		// 画面変換+レーザー
			Bite,		// 噛み付き
			Shot,		// 飛ばし
			None,
		}

		/// <Summary>エネルギー弾の状態</Summary>
		public enum eBindShotState
		{
			/// <summary>
			/// Public so the bind effect can read and change it. Laser and shot hits are skipped
			/// while the state is Bind or Stay. A bite hit or the boss's death turns Bind or Stay
			/// into Burst, and S_ProcIdle sends the head down while the state is Bind or Stay.
			/// </summary>
			None = 0,	// 存在しない
			Exist,		// 画面を流れるエネルギー弾
			Bind,		// とり込み中のエネルギー弾
			Stay,		// 画面に留まっているエネルギー弾
			Burst,		// エネルギー弾の爆発
		}
		
		//-----------------------------------------------------------------------------

		/// <Summary>本体顔部の初期位置上下のオフセット</Summary>
		private const float cBaseOffset				= 0f;
		/// <Summary>本体顔部変化時の位置上下のオフセット</Summary>
		private const float cHideOffset				= 384f;
		/// <Summary>本体顔部待機時の位置上下のオフセット</Summary>
		private const float cIdleOffset				= 384f;
		/// <Summary>本体顔部出現左X座標</Summary>
		private const float cHeadApperLeftX			= 288f;
		/// <Summary>本体顔部出現右X座標</Summary>
		private const float cHeadApperRightX		= -288f;
		/// <Summary>本体顔部移動終了左X座標</Summary>
		private const float cHeadSafetyLeftX		= -96f;
		/// <Summary>本体顔部移動終了右X座標</Summary>
		private const float cHeadSafetyRightX		= 96f;
		/// <Summary>本体顔部移動スピード</Summary>
		private const float cHeadMoveSpeed			= 3f;
		/// <Summary>本体顔部画面変化ランダム基本値</Summary>
		private const int	cFieldChangeRatio		= 50;
		/// <Summary>本体顔部エネルギー弾発生ランダム基本値</Summary>
		private const int	cBindShotRatio			= 25;
		/// <Summary>本体顔部側面攻撃発動距離</Summary>
		private const float cAttackShotDistX		= 132f;
		/// <Summary>本体顔部噛み付きX座標発動距離</Summary>
		private const float cAttackBiteDistX		= 204f;
		/// <Summary>本体顔部噛み付きY座標発動距離</Summary>
		private const float cAttackBiteDistY		= 324f;
		/// <Summary>本体顔部レーザー発動距離</Summary>
		private const float cAttackSideDist		= 132f;
		/// <Summary>レーザーキャンセルダメージ値</Summary>
		private const int	cLaserCancelDamage		= 500;
		/// <Summary>飛ばし弾発生最大値</Summary>
		private const int   cNormalShotMax	 		= 8;
		/// <Summary>飛ばし内部の中心角</Summary>
		private const float cNormalShotAngle		= 120f;
		/// <Summary>飛ばし内部の最大間隔角</Summary>
		private const float cNormalShotAngltDist	= 15f;
		/// <Summary>噛み付き攻撃開始フレーム</Summary>
		private const float cBiteAttackStartFrame	= 0.4f;
		/// <Summary>噛み付き攻撃終了フレーム</Summary>
		private const float cBiteAttackEndFrame		= 0.5833333f;
		/// <Summary>レーザーチャージSE再生し始めフレーム</Summary>
		private const float cLaserAttackCharge0		= 0.5f;
		/// <Summary>レーザーチャージSE再生再開フレーム</Summary>
		private const float cLaserAttackCharge1		= 1.0f;
		/// <Summary>レーザースピード値</Summary>
		private const float cLaserSpeed				= 24.0f;
		/// <Summary>演出用SPRITE最大数</Summary>
		private const int   cRentSpriteMax			= 18;

		/// <summary>
		/// Pipeline slots used with Next and GetAction. MAIN runs S_FuncMain, PROC holds the
		/// current step set by S_SetProc, and DRAW runs S_FuncDraw. The nested effect fibers reuse
		/// MAIN and PROC for their own movement and damage steps.
		/// </summary>
		protected const int PIPELINE_MAIN = 0;
		protected const int PIPELINE_PROC = 1;
		protected const int PIPELINE_DRAW = 2;

		/// <Summary>Virtual使用Animation設定</Summary>
		private readonly BossAnimOffset.SetAnimOffsetParam[][] cAnimOffsetTable = new BossAnimOffset.SetAnimOffsetParam[][]
		{
			// Front_Idle
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(13, new Vector2(  0f, -174f)),
				new BossAnimOffset.SetAnimOffsetParam(14, new Vector2(  0f, -174f)),
				new BossAnimOffset.SetAnimOffsetParam(14, new Vector2(  0f, -174f)),
				new BossAnimOffset.SetAnimOffsetParam(14, new Vector2(  0f, -174f)),
			},
			// Side_Idle
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(19, new Vector2(  0f, -216f)),
				new BossAnimOffset.SetAnimOffsetParam(26, new Vector2(  0f, -216f)),
				new BossAnimOffset.SetAnimOffsetParam(14, new Vector2(  0f, -216f)),
				new BossAnimOffset.SetAnimOffsetParam(16, new Vector2(  0f, -216f)),
			},
			// Front_Move0
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(( 8), new Vector2(-48f,  216f),3),
				new BossAnimOffset.SetAnimOffsetParam(( 8), new Vector2(  0f,   18f),4),
				new BossAnimOffset.SetAnimOffsetParam(( 8), new Vector2( 30f, -108f),5),
				new BossAnimOffset.SetAnimOffsetParam((12), new Vector2(  6f, -150f),6),
				new BossAnimOffset.SetAnimOffsetParam((2), new Vector2(  0f, -168f),7),
			},
			// Front_Move1
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(2, new Vector2(  0f, -168f),9),
				new BossAnimOffset.SetAnimOffsetParam((6), new Vector2(  6f, -150f),10),
				new BossAnimOffset.SetAnimOffsetParam((8), new Vector2( 30f, -108f),11),
				new BossAnimOffset.SetAnimOffsetParam((8), new Vector2(  0f,   18f),12),
				new BossAnimOffset.SetAnimOffsetParam((8), new Vector2(-48f,  216f),13),
			},
			// Side_Move0
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam( 5, new Vector2(  0f, -192f)),
				new BossAnimOffset.SetAnimOffsetParam( 8, new Vector2(  0f, -192f)),
				new BossAnimOffset.SetAnimOffsetParam(16, new Vector2(  0f, -192f)),
			},
			// Side_Move1
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(11, new Vector2(  0f, -120f)),
				new BossAnimOffset.SetAnimOffsetParam(10, new Vector2(  0f, -120f)),
			},
			// Front_Atack0-0
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(10, new Vector2( 33f, -123f),1),
				new BossAnimOffset.SetAnimOffsetParam(10, new Vector2( 84f,  -84f),2),
				new BossAnimOffset.SetAnimOffsetParam(12, new Vector2(126f,  -96f),3),
			},
			// Front_Atack0-1
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam((8), new Vector2( -117f, -216f),5),
				new BossAnimOffset.SetAnimOffsetParam((11), new Vector2( -36f, -204f),6),
			},
			// Size_Atack0-0
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam( 3, new Vector2(  0f, -192f)),
				new BossAnimOffset.SetAnimOffsetParam( 12, new Vector2(  0f, -192f)),
			},
			// Size_Atack0-1
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam( 3, new Vector2(   0f, -192f)),
				new BossAnimOffset.SetAnimOffsetParam( 3, new Vector2(   0f, -192f)),
				new BossAnimOffset.SetAnimOffsetParam( 11, new Vector2(  12f, -204f)),
				new BossAnimOffset.SetAnimOffsetParam( 8, new Vector2(   0f, -192f)),
			},
			// Front_Atack1
			new BossAnimOffset.SetAnimOffsetParam[]
			{
				new BossAnimOffset.SetAnimOffsetParam(11, new Vector2( -12f,  15f),10),
				new BossAnimOffset.SetAnimOffsetParam(13, new Vector2(  60f, -30f),11),
				new BossAnimOffset.SetAnimOffsetParam( 5, new Vector2(   6f,-204f),12),
				new BossAnimOffset.SetAnimOffsetParam( 6, new Vector2(   0f,-213f),13),
				new BossAnimOffset.SetAnimOffsetParam( 8, new Vector2(   3f,-207f),14),
				new BossAnimOffset.SetAnimOffsetParam( 9, new Vector2(-111f,-138f),15),
				new BossAnimOffset.SetAnimOffsetParam(10, new Vector2( -12f, -18f),16),
			},
		};
		/// <Summary>頭部位置</Summary>
		private readonly Vector2[] cHeadApperPosition = new Vector2[]{
			new Vector2(-264f, 0),				// 左寄り(L)
			new Vector2(0, 0),					// 中央(C)
			new Vector2(0, 0),					// 中央(C)
			new Vector2(264f, 0),				// 右寄り(R)
		};
		/// <Summary>左寄り(L)出現移動</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadAppearR = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2( -1.5f,  26.25f)),
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2(-10.125f, 18.75f)),
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2( 1.5f,   0.75f)),
		};
		/// <Summary>中央(C)(画面の右向き)出現移動</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadAppearC_N = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2(    6f,    24f)),
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2(    0f,  16.5f)),
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2(  3.75f,   7.5f)),
		};
		/// <Summary>中央(C)(画面の左向き)出現移動</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadAppearC_F = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2(   -6f,    24f)),
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2(    0f,  16.5f)),
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2( -3.75f,   7.5f)),
		};
		/// <Summary>右寄り(R)出現移動</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadAppearL = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2(  1.5f,   26.25f)),
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2(10.125f,  18.75f)),
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2( -1.5f,    0.75f)),
		};

		/// <Summary>左寄り(L)戻り移動</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadReturnR = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2(  12f,  -18f)),
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2(  1.5f,-26.25f)),
		};
		/// <Summary>中央(C)(画面の右向き)戻り移動</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadReturnC_N = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam(  2f/60f, new Vector2(  0f,    0f)),
			new BossVectorMove.SetVectorParam(  6f/60f, new Vector2(  0f,    0f)),
			new BossVectorMove.SetVectorParam(  8f/60f, new Vector2(-3.75f,-13.5f)),
			new BossVectorMove.SetVectorParam(  8f/60f, new Vector2(  0f,  -22.5f)),
			new BossVectorMove.SetVectorParam(  8f/60f, new Vector2( -6f,    -24f)),
		};
		/// <Summary>中央(C)(画面の左向き)戻り移動</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadReturnC_F = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam(  2f/60f, new Vector2(  0f,    0f)),
			new BossVectorMove.SetVectorParam(  6f/60f, new Vector2(  0f,    0f)),
			new BossVectorMove.SetVectorParam(  8f/60f, new Vector2( 3.75f,-13.5f)),
			new BossVectorMove.SetVectorParam(  8f/60f, new Vector2(  0f,  -22.5f)),
			new BossVectorMove.SetVectorParam(  8f/60f, new Vector2(  6f,    -24f)),
		};
		/// <Summary>右寄り(L)戻り移動</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadReturnL = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2( -12f,  -18f)),
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2( -1.5f,-26.25f)),
		};

		/// <Summary>頭飛ばし攻撃チャージ(中央 右向き)移動</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadChargeN = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam( 10f/60f, new Vector2( -3.3000002f, -4.5f)),	// いったん上に
			new BossVectorMove.SetVectorParam( 10f/60f, new Vector2( -5.1000004f, -3.8999999f)),	// 下に
			new BossVectorMove.SetVectorParam( 12f/60f, new Vector2( -3.5099998f, 1.002f)),	// 前に
		};
		/// <Summary>頭飛ばし攻撃(中央 右向き)終了位置</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadShotN = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2( 30.375f, 15f)),	// いったん上に
			new BossVectorMove.SetVectorParam(11f/60f, new Vector2( -10.635f, -4.3634996f)),	// ちょっと戻る
		};

		/// <Summary>頭飛ばし攻撃(中央 左向き)移動</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadChargeF = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam( 10f/60f, new Vector2(  3.3000002f,-4.5f)),	// いったん上に
			new BossVectorMove.SetVectorParam( 10f/60f, new Vector2(  5.1000004f,-3.8999999f)),	// 下に
			new BossVectorMove.SetVectorParam( 12f/60f, new Vector2(  3.5099998f, 1.002f)),	// 前に
		};
		/// <Summary>頭飛ばし攻撃(中央 左向き)終了位置</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadShotF = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam( 8f/60f, new Vector2( -30.375f, 15f)),	// いったん上に
			new BossVectorMove.SetVectorParam(11f/60f, new Vector2(  10.635f, -4.3634996f)),	// ちょっと戻る
		};

		/// <Summary>噛み付き攻撃(中央基準 右向き)位置</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadBiteN = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam(1f/60f, new Vector2(  12f,  57f)),	// いったん上に
			new BossVectorMove.SetVectorParam(10f/60f, new Vector2(  0f,    0f)),	// 待つ
			new BossVectorMove.SetVectorParam(1f/60f, new Vector2( -72f,  45f)),	// 左へ移動
			new BossVectorMove.SetVectorParam(12f/60f, new Vector2(  0f,    0f)),	// 待つ
			new BossVectorMove.SetVectorParam(1f/60f, new Vector2(  54f, 174f)),	// 右へ移動
			new BossVectorMove.SetVectorParam(18f/60f, new Vector2(  0f,    0f)),	// 待つ
			new BossVectorMove.SetVectorParam(1f/60f, new Vector2( 117f, -66f)),	// 噛みつく
			new BossVectorMove.SetVectorParam(8f/60f, new Vector2(  0f,    0f)),	// 待つ
			new BossVectorMove.SetVectorParam(1f/60f, new Vector2( -99f,-120f)),	// 戻る
			new BossVectorMove.SetVectorParam( 9f/60f, new Vector2(  0f,    0f)),	// 待つ
		};
		/// <Summary>噛み付き攻撃(中央基準 左向き)位置</Summary>
		private readonly BossVectorMove.SetVectorParam[] cHeadBiteF = new BossVectorMove.SetVectorParam[]{
			new BossVectorMove.SetVectorParam(1f/60f, new Vector2(  (-12f),  57f)),	// いったん上に
			new BossVectorMove.SetVectorParam(10f/60f, new Vector2(      0f,    0f)),	// 待つ
			new BossVectorMove.SetVectorParam(1f/60f, new Vector2(  ( 72f),  45f)),	// 左へ移動
			new BossVectorMove.SetVectorParam(12f/60f, new Vector2(      0f,    0f)),	// 待つ
			new BossVectorMove.SetVectorParam(1f/60f, new Vector2(  (-54f), 174f)),	// 右へ移動
			new BossVectorMove.SetVectorParam(18f/60f, new Vector2(      0f,    0f)),	// 待つ
			new BossVectorMove.SetVectorParam(1f/60f, new Vector2(  (-117f), -66f)),	// 噛みつく
			new BossVectorMove.SetVectorParam(8f/60f, new Vector2(      0f,    0f)),	// 待つ
			new BossVectorMove.SetVectorParam(1f/60f, new Vector2(  ( 99f),-120f)),	// 戻る
			new BossVectorMove.SetVectorParam( 9f/60f, new Vector2(      0f,    0f)),	// 待つ
		};


		//-----------------------------------------------------------------------------

		protected AnimSprite[] mSpriteList;	/**< []BODY	*/
		/// <summary>
		/// Set to 0 in OnStart. OnDamage runs this class's own material flash only when it is 0 or
		/// 5, and otherwise defers to base.OnDamage.
		/// </summary>
		protected int mVersion;
	
		/// <Summary>演出用sprite設定</Summary>
		private void SetAnimation( eVirtualAnimID inAnimID ) {
			// Hides the sprite that was showing, so only one of the two body sprites is visible at
			// a time.
			if( this.ReferenceSprite != null ) {
				this.ReferenceSprite.SetShow( false );
			}
			// Each virtual id maps to one of the two sprites plus an animation index within it.
			// Front and side movement use sprite A, and the attack poses use sprite B.
			switch( inAnimID ) {
			case eVirtualAnimID.FrontIdle:		{ this.SetAnimSprite( this.mSpriteList[0], 0 ); }		break;
			case eVirtualAnimID.SideIdle:		{ this.SetAnimSprite( this.mSpriteList[0], 1 ); }		break;
			case eVirtualAnimID.FrontMove0:		{ this.SetAnimSprite( this.mSpriteList[0], 3 ); }		break;
			case eVirtualAnimID.FrontMove1:		{ this.SetAnimSprite( this.mSpriteList[0], 9 ); }		break;
			case eVirtualAnimID.SideMove0:		{ this.SetAnimSprite( this.mSpriteList[0], 14 ); }		break;
			case eVirtualAnimID.SideMove1:		{ this.SetAnimSprite( this.mSpriteList[0], 15 ); }		break;
			case eVirtualAnimID.FrontAttack0_0:	{ this.SetAnimSprite( this.mSpriteList[1], 1 ); }		break;
			case eVirtualAnimID.FrontAttack0_1:	{ this.SetAnimSprite( this.mSpriteList[1], 6 ); }		break;
			case eVirtualAnimID.SizeAttack0_0:	{ this.SetAnimSprite( this.mSpriteList[1], 7 ); }		break;
			case eVirtualAnimID.SizeAttack0_1:	{ this.SetAnimSprite( this.mSpriteList[1], 8 ); }		break;
			case eVirtualAnimID.FrontAttack1:	{ this.SetAnimSprite( this.mSpriteList[1], 10 ); }		break;
			// An id with no case leaves the previous sprite as ReferenceSprite, still hidden from
			// the line above.
			default: {} break;
			}
			// Restarts the per-frame draw offsets from the table row for this id. S_FuncDraw adds
			// those offsets each frame, and the steps that wait on IsAnimOffsetEnd rely on this
			// restart.
			this.VirtualAnimID = inAnimID;
			this.AnimOffsetObject.AnimOffsetInit( this.cAnimOffsetTable[ (int)this.VirtualAnimID ] );
		}
	
		/// <Summary>共通Animation設定</Summary>
		private void SetAnimSprite( AnimSprite inSprite, int inAnimID ) {
			// The chosen sprite becomes the one that S_FuncDraw positions, that the steps poll
			// with IsAnimating, and that the player's draw callback reorders.
			this.ReferenceSprite = inSprite;
			this.ReferenceSprite.SetShow( true );
			this.ReferenceSprite.PlayAnimation( inAnimID, true );
		}

		#region // property
		/// <Summary>BattleManager</Summary>
		protected BattleManager BattleManagerObject { get; set; }
		/// <Summary>BattlePlayer</Summary>
		protected BattlePlayer BattlePlayerObject { get; set; }
		/// <Summary>BattleCamera</Summary>
		private BattleCamera BattleCameraObject { get; set; }
		/// <Summary>BattleFieldCobra</Summary>
		private BattleFieldCobra BattleFieldCobraObject { get; set; }
		/// <Summary>コピーマテリアル格納変数</Summary>
		protected Material[] CopyMaterial { get; set; }
		/// <Summary>同期用マテリアル格納変数</Summary>
		protected Material[] SynchroMaterialList { get; set; }
	
		/// <Summary>Virtual使用Animation</Summary>
		private eVirtualAnimID VirtualAnimID { get; set; }
		/// <Summary>Animationを所持するSpriteを参照</Summary>
		protected AnimSprite ReferenceSprite { get; set; }
		/// <Summary>プロセス内の番号</Summary>
		protected int Phase { get; set; }
		/// <Summary>プロセス内タイマー</Summary>
		protected float Timer { get; set; }
		/// <Summary>プロセス内の最大値</Summary>
		protected float PhaseTimer { get; set; }
		/// <Summary>プロセス内のリミット</Summary>
		protected float Limit { get; set; }
		/// <Summary>敵攻撃SE用のフラグ</Summary>
		protected bool IsPlaySE { get; set; }
		/// <Summary>本体顔部の状態</Summary>
		public int BodyExist { get; set; }
		/// <Summary>本体顔部の状態</Summary>
		public static bool HeadExistIsUnder { get; set; }
		/// <Summary>報酬の設定</Summary>
		private static bool PrizeSet { get; set; }
		/// <Summary>本体顔出現位置</Summary>
		private eHeadPattern HeadPattern { get; set; }
		/// <Summary>画面用Rect</Summary>
		private Rect FieldDispRect { get; set; }
		/// <Summary>SE座標参照</Summary>
		private Vector3 SoundPosition { get; set; }
		/// <Summary>ベクターオブジェクト</Summary>
		private BossVectorMove VectorMoveObject { get; set; }
		/// <Summary>AnimOffsetオブジェクト</Summary>
		private BossAnimOffset AnimOffsetObject { get; set; }
		/// <Summary>エネミー座標</Summary>
		private Vector2 BossPosition { get; set; }
		/// <Summary>ダメージ受けてる回数</Summary>
		private int DamageCount { get; set; }
		/// <Summary>前回のHP</Summary>
		private int HPPrev { get; set; }
		/// <Summary>攻撃データ</Summary>
		private BattleObject.AttackParam AttackParam { get; set; }
		/// <Summary>捕縛状態</Summary>
		public eBindShotState BindShotState { get; set; }
		/// <Summary>捕縛回避回数</Summary>
		public int BindAvoidCount { get; set; }
		/// <summary>チャージエフェクト生成変数</summary>
		private Boss05ChargeEffect ChargeEffect { get; set; }
		/// <summary>チャージ状態</summary>
		public bool IsChargeEffect { get; set; }
		/// <summary>チャージ生成変数</summary>
		public Boss05BindEffect BindEffect { get; set; }
		/// <summary>噛みつきエフェクト</summary>
		private bool IsBiteEffect { get; set; }
		/// <Summary>頭出現の初期化</Summary>
		private bool IsFirstBoot { get; set; }
		/// <Summary>指定出力への描画転送</Summary>
		public bool IsRelease { get; set; }
		/// <Summary>演出用SPRITE管理変数</Summary>
		private AnimSprite[] RentEffectList { get; set; }
		/// <Summary>演出用SPRITE使用管理</Summary>
		private bool[] IsRentEffect { get; set; }
		/// <summary>
		/// Assigned in OnStart before the lower parts and RG head are created. DefeatBoss reads it
		/// statically instead of using this.
		/// </summary>
		public static BOSS05 Instance { get; set; }
		/// <Summary>戦闘終了通知</Summary>
		protected static bool IsEndBattle { get; set; }
		#endregion


		/// <summary>
		/// Caches the battle singletons. The field is cast to BattleFieldCobra, so this boss
		/// expects that field type.
		/// </summary>
		public BOSS05( int paramId, float inX, float inY ) : base( paramId, inX, inY )
		{
			this.BattleManagerObject = BattleManager.GetBattleManager;
			this.BattleCameraObject = BattleCamera.GetBattleCamera;
			this.BattlePlayerObject = BattlePlayer.GetBattlePlayer;
			this.BattleFieldCobraObject = (BattleFieldCobra)BattleField.GetBattleField;
		}

		/// <summary>
		/// Sets up the callbacks the battle monster invokes. UpdateAction is cleared because
		/// per-frame work runs through the fiber pipelines started in boot.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
	
			// Moves the collision box each time the battle monster updates its position, and swaps
			// visibility and collision on world changes.
			mBattleMonster.PositionAction = UpdatePosition;
			mBattleMonster.WorldChangeAction = WorldChange;
			mBattleMonster.UpdateAction = null;
		}
	
		/// <summary>
		/// Tears down everything DoOnStart built: it unregisters and deletes the two body sprites
		/// and the 18 pooled effect sprites, and detaches textures from the copied materials.
		/// </summary>
		public override void OnRelease()
		{
			this.ReferenceSprite = null;
			if( this.mSpriteList != null ) {
				foreach( var item in this.mSpriteList ) {
					MonsterManager.Instance.RemoveSprite(item);
					item.DeleteSprite();
				}
				this.mSprite = null;
			}
			this.mSpriteList = null;
	
			if( this.RentEffectList != null ) {
				foreach( var item in this.RentEffectList ) {
					MonsterManager.Instance.RemoveSprite(item);
					item.DeleteSprite();
				}
			}
			this.RentEffectList = null;
	
			if( this.CopyMaterial != null ) {
				foreach( var item in CopyMaterial ) {
					item.mainTexture = null;
				}
			}
			this.CopyMaterial = null;
	
			if( this.SynchroMaterialList != null ) {
				foreach( var item in SynchroMaterialList ) {
					item.mainTexture = null;
				}
			}
			this.SynchroMaterialList = null;
	
			// Set before base release runs. Effect fibers that settle later check it and skip
			// ReturnEffect, because the pool they would return to is already gone.
			IsRelease = true;
			base.OnRelease();
		}
	
		/// <summary>
		/// Loads sprites and materials first through DoOnStart, then spawns the other parts, then
		/// resets the shared static flags and the helper objects the steps use.
		/// </summary>
		public override void OnStart()
		{
			mVersion = 0;
			SetVersion( mVersion );
			// Assigned before the parts are created, and read by DefeatBoss when the boss dies.
			BOSS05.Instance = this;
	
			IsEndBattle = false;
			this.DoOnStart();
			mBattleMonster.ShadowSize = ObjectShadow.eShadowSize.NONE;
	
			// 下部生成
			for( int loop = 0 ; loop < (int)ePartsID.Max ; ++loop ) {
				// Creates parts 0 to 3 with ids 150 to 153 and registers them in the UG world,
				// each holding a reference to this head.
				Monster work = new BOSS05Body( 150 + loop, 0, 0, this, loop );
				BattleMonster.SetMonster( BattleMonster.WORLD_ID.UG, work );
			}
	
			// 天国頭部生成
			Monster workRG = new BOSS05RG( 149, 0, 0, this );
			// The RG head uses id 149 and lives in the RG world rather than UG.
			BattleMonster.SetMonster( BattleMonster.WORLD_ID.RG, workRG );
	
			// 各種パラメータ初期設定
			IsRelease = false;
			mBattleMonster.Dir = BattleObject.eBattleObjectDir.LEFT;
			this.BodyExist = 0;
			// S_FuncInit sets this back to false. S_ProcStartWait sets it to true after 1.5 s, and
			// S_ProcWait and S_ProcStartWaitDirect stay idle while it is false.
			HeadExistIsUnder = true;
			// Static and cleared in S_ProcDead after the reward is granted once for set BOS_05_01,
			// so the reward is not granted again while it stays false.
			PrizeSet = true;
			HeadPattern = eHeadPattern.None;
			BindShotState = BOSS05.eBindShotState.None;
			BindAvoidCount = 0;
			this.ChargeEffect = null;
			this.BindEffect = null;
	
			// Virtual使用オブジェクト
			VectorMoveObject = new BossVectorMove( mBattleMonster );
			// Plays the per-frame draw offset rows that SetAnimation loads. S_ProcReturn and the
			// front attacks wait on its IsAnimOffsetEnd to know when a motion has finished.
			AnimOffsetObject = new BossAnimOffset();
			AttackParam = new BattleObject.AttackParam();
			// Makes the first rise in S_ProcWait use a fixed centre position instead of a random
			// or player-based one.
			IsFirstBoot = true;
	
			BtlMgr_SetBossBattle();
	
			// Seeds the HP difference that S_FuncMain adds to DamageCount, so only damage taken
			// after start is counted.
			this.HPPrev = this.BattleMonster.HP;
			HPBossInfo.HPBossBarTaskEntry();
		}
	
		/// <summary>
		/// Builds both body sprites, their private materials and the effect sprite pool, then binds
		/// the battle monster and registers a collision entry.
		/// </summary>
		private void DoOnStart()
		{
			// Holds two sprites, one per animation pack: A for idle and movement, B for the attack
			// poses.
			this.mSpriteList = new AnimSprite[(int)eAnimSpriteID.Max];
			PackedSprite pack = PackedSprite.LoadFromResource( "Prefabs/Boss/Boss05u_a" );
			this.mSpriteList[0] = new AnimSprite( PackedSprite.Instantiate( pack, Vector3.zero, Quaternion.identity ) );
			// pack is reused below to build the effect pool, so every pooled effect sprite comes
			// from pack B.
			pack = PackedSprite.LoadFromResource( "Prefabs/Boss/Boss05u_b" );
			this.mSpriteList[1] = new AnimSprite( PackedSprite.Instantiate( pack, Vector3.zero, Quaternion.identity ) );
	
			// 準備
			for( int spriteLoop = 0 ; spriteLoop < (int)eAnimSpriteID.Max ; ++spriteLoop ) {
				// Stays hidden until SetAnimation shows one of them. They are registered with
				// MonsterManager here and removed again in OnRelease.
				this.mSpriteList[spriteLoop].SetShow( false );
				((SpriteRoot)this.mSpriteList[spriteLoop].Sprite).CalcCamera = CalcCamera.GetCamera;
				MonsterManager.Instance.AddSprite( this.mSpriteList[spriteLoop] );
			}
	
			// シェーダ保存
			mDefaultShader = ((SpriteMesh)((SpriteRoot)this.mSpriteList[0].Sprite).spriteMesh).material.shader;
			// 白色マテリアルの生成
			this.CopyMaterial = new Material[(int)eAnimSpriteID.Max];
			// Gives each sprite its own copy of its material, so the colour and shader swaps done
			// while flashing touch only this boss. Each copy starts with the flash colour, and
			// UpdateDamageFlash sets it to white when a flash ends.
			for( int spriteLoop = 0 ; spriteLoop < (int)eAnimSpriteID.Max ; ++spriteLoop ) {
				SpriteMesh mesh = (SpriteMesh)((SpriteRoot)this.mSpriteList[spriteLoop].Sprite).spriteMesh;
				this.CopyMaterial[spriteLoop] = new Material( mesh. material );
				this.CopyMaterial[spriteLoop].CopyPropertiesFromMaterial( mesh.material );
				mesh.material = this.CopyMaterial[spriteLoop];
				this.CopyMaterial[spriteLoop].color = BattleDraw.cFlashColor;
			}
			// 同期用マテリアルの生成
			this.SynchroMaterialList = new Material[(int)eAnimSpriteID.Max];
			// Builds a colour-mask material per sprite that shares the sprite's texture. OnDamage
			// and UpdateDamageFlash switch to it when the monster is in synchro.
			for( int spriteLoop = 0 ; spriteLoop < (int)eAnimSpriteID.Max ; ++spriteLoop ) {
				SpriteMesh mesh = (SpriteMesh)((SpriteRoot)this.mSpriteList[spriteLoop].Sprite).spriteMesh;
				this.SynchroMaterialList[spriteLoop] = new Material( BattleManagerObject.ColorMaskMaterial );
				this.SynchroMaterialList[spriteLoop].mainTexture = mesh.texture;
				this.SynchroMaterialList[spriteLoop].SetColor( "_Color", BattleDraw.cBigSynchroColor );
			}
			// 滞留弾用Sprite
			this.RentEffectList = new AnimSprite[cRentSpriteMax];
			this.IsRentEffect = new bool[cRentSpriteMax];
			for( int rentLoop = 0 ; rentLoop < cRentSpriteMax ; ++rentLoop ) {
				this.RentEffectList[rentLoop] = new AnimSprite( PackedSprite.Instantiate( pack, Vector3.zero, Quaternion.identity ) );
				((SpriteRoot)this.RentEffectList[rentLoop].Sprite).CalcCamera = CalcCamera.GetCamera;
				this.RentEffectList[rentLoop].Hide( true );
				MonsterManager.Instance.AddSprite( this.RentEffectList[rentLoop] );
				this.IsRentEffect[rentLoop] = false;
			}
	
			// The collision entry is created disabled. WorldChange enables it when the world
			// becomes visible, and BtlCol_Sleep toggles it while the head rises and sinks.
			mBattleMonster.Monster = this;
			mBattleMonster.MonsterId = (EMonster)mParamID;
			mBattleMonster.MonsterVersion = mMonsterVersion;
			mBattleMonster.SetInitParam();
			mBattleMonster.CollisionInfo = BattleManager.GetBattleManager.CollisionManager.EntryCollision( BattleCollision.eCollisionType.ENEMY, mBattleMonster.Height, mBattleMonster.Thick );
			mBattleMonster.CollisionInfo.DisableCollision();
	
			// Runs this object's pipelines on the parent world's fiber manager when one is set.
			if( Parent != null ) {
				((World)Parent).FiberManager.Attach( this );
			}
		}
	
		/// <summary>
		/// Records the damage request for S_FuncMain, which has no branch for it, so the request is
		/// cleared and the running step carries on. For versions 0 and 5 it also starts the flash
		/// from the default shader with white vertex colour, or the synchro material when in
		/// synchro.
		/// </summary>
		public override void OnDamage()
		{
			mNextState = StateDamage;
			if( mVersion == 0 || mVersion == 5 ) {
				for( int loop = 0 ; loop < (int)eAnimSpriteID.Max ; ++loop ) {
					SpriteMesh mesh = (SpriteMesh)((SpriteRoot)this.mSpriteList[loop].Sprite).spriteMesh;
					mesh.material = this.CopyMaterial[loop];
					this.CopyMaterial[loop].shader = this.mDefaultShader;
					((SpriteRoot)this.mSpriteList[loop].Sprite).SetColor( new Color( 1f, 1f, 1f ) );
					// 同期時のマテリアル入替
					if( mBattleMonster.IsSynchro ) {
						mesh.material = this.SynchroMaterialList[loop];
					}
				}
				// Faces away from the hit: LEFT when the damage came from left of the head on
				// screen, otherwise RIGHT.
				mOrient = mBattleMonster.DamageSrcPos.x < mBattleMonster.ScreenPosition.x
					? Rigidbody.ORIENT.LEFT
					: Rigidbody.ORIENT.RIGHT
					;
			} else {
				base.OnDamage();
			}
		}
	
		/// <summary>
		/// A blow always uses the base damage handling, whatever the version.
		/// </summary>
		public override void OnBlow()
		{
			mNextState = StateDamage;
			base.OnDamage();
		}
	
		/// <summary>
		/// S_FuncMain turns this request into S_ProcDead on its next frame, unless the battle has
		/// already ended.
		/// </summary>
		public override void OnDead()
		{
			mNextState = StateDead;
		}
	
		/// <summary>
		/// S_FuncInit runs first, so ReferenceSprite and the starting step exist before the main
		/// and draw pipelines begin.
		/// </summary>
		protected override void boot()
		{
			mNextState = string.Empty;
			S_FuncInit();
			Next( PIPELINE_MAIN, S_FuncMain );
			Next( PIPELINE_DRAW, S_FuncDraw );
		}
	
		/// <summary>
		/// Removes only this head from the UG world.
		/// </summary>
		protected override void settle()
		{
			BattleMonster.RemoveMonster( BattleMonster.WORLD_ID.UG, this );
		}
	
		#region FUNC_PROC
	
		/// <summary>
		/// Swaps the step on PIPELINE_PROC and resets the per-step state. Most steps treat Phase ==
		/// 0 or Timer == 0 as their first frame. Clearing IsChargeEffect here also makes a running
		/// Boss05ChargeEffect kill itself on its next update.
		/// </summary>
		protected void S_SetProc( Action pvProc )
		{
			Next( PIPELINE_PROC, pvProc );
			BtlEnm_InitProc();
			this.Phase			= 0;
			this.Timer			= 0f;
			this.Limit			= 0f;
			this.IsPlaySE		= false;
			this.ChargeEffect	= null;
			this.IsChargeEffect	= false;
		}
		
		
		/// <Summary>死亡</Summary>
		protected void S_ProcDead()
		{
			// Runs once: Timer is 0 only on the first frame of this step, and IsEndBattle, set by
			// DefeatBoss, blocks any repeat.
			if( this.Timer == 0f && !IsEndBattle ) {
				if( this.BattleManagerObject.Param.CurrentEnemySetID == EMonsterSet.BOS_05_01 && PrizeSet ) {
					BattleUtility.GainDeadEnemy( this.mBattleMonster );
					PrizeSet = false;
				}
				// An active bind shot is forced to burst on death. The None and Burst states are
				// left as they are.
				if( this.BindShotState != eBindShotState.None && this.BindShotState != eBindShotState.Burst ) {
					this.BindShotState = eBindShotState.Burst;
				}
				DefeatBoss();
			}
			// Moving Timer off 0 keeps the block above from running again on later frames.
			this.Timer += Time.deltaTime;
		}
		/// <Summary>ボス撃破</Summary>
		protected static void DefeatBoss()
		{
			// Reports the boss stored in Instance rather than this object, then marks the battle
			// ended, which stops S_FuncMain from taking further requests and stops new attacks.
			BOSS05 defeatBoss = BOSS05.Instance;
			BattleUtility.DefeatBossList( defeatBoss.mBattleMonster );
			IsEndBattle = true;
		}
		/// <Summary>スペシャル</Summary>
		private void S_ProcSpecial()
		{
			// While the special runs, both body sprites are kept hidden every frame. Once it ends,
			// the head returns to the wait step in front idle.
			if( !BattleManagerObject.IsSpecial() ) {
				// Marks the head ready to rise only when the current world is UG. Otherwise
				// S_ProcWait stays at its gate.
				if( (int)BattleMonster.CurrentWorldID == (int)BattleMonster.WORLD_ID.UG ) {
					BOSS05.HeadExistIsUnder = true;
				}
				this.SetAnimation( eVirtualAnimID.FrontIdle );
				S_SetProc( S_ProcWait );
			} else {
				for( int spriteLoop = 0 ; spriteLoop < (int)eAnimSpriteID.Max ; ++spriteLoop ) {
					this.mSpriteList[spriteLoop].SetShow( false );
				}
			}
		}
		/// <Summary>待機</Summary>
		private void S_ProcWait()
		{
			// Gate: nothing happens until the head is marked ready to rise below.
			if( !BOSS05.HeadExistIsUnder ) {
				return;
			}
			Vector2 playerSPos	= BattlePlayerObject.ScreenPosition;
	
			// The first rise is fixed at centre, facing right for set BOS_05_00 and facing left
			// otherwise. Later rises are random 60% of the time. The other 40% pick R when the
			// player's x is below width/2 - 288, L when it is above width/2 + 288, and otherwise a
			// centre head facing whichever side the player is on.
			if( IsFirstBoot ) {
				if( BattleManagerObject.Param.CurrentEnemySetID == EMonsterSet.BOS_05_00 ) {
					HeadPattern = eHeadPattern.Head_C_N;
				} else {
					HeadPattern = eHeadPattern.Head_C_F;
				}
			} else {
				// ランダムで位置変化
				if( Random( 0, 100 ) < 60 ) {
					// Retries random picks until the pick suits the player. The loop always ends,
					// because the two centre patterns are accepted at once.
					while( true ) {
						// Random.Range with int bounds excludes the upper bound, so the pick is 0
						// to 3 and never Max or None.
						HeadPattern = (eHeadPattern)UnityEngine.Random.Range( 0, (int)eHeadPattern.Max );
						if( HeadPattern == eHeadPattern.Head_R ) {
							// R is allowed only while the player is near the left edge. With a
							// 960-wide rect, the player's x must be under 480 - 288 = 192.
							if( playerSPos.x < ( FieldDispRect.width / 2f + cHeadApperRightX ) )	break;
						} else if( HeadPattern == eHeadPattern.Head_L ) {
							// L is allowed only while the player is near the right edge. With a
							// 960-wide rect, the player's x must be over 480 + 288 = 768.
							if( playerSPos.x > ( FieldDispRect.width / 2f + cHeadApperLeftX ) )	break;
						} else {
							break;
						}
					}
				} else {
					// プレイヤーの起こす方に合わせLRを変更
					if( playerSPos.x < ( FieldDispRect.width / 2f + cHeadApperRightX ) )	HeadPattern = eHeadPattern.Head_R;
					else if( playerSPos.x > ( FieldDispRect.width / 2f + cHeadApperLeftX ) )	HeadPattern = eHeadPattern.Head_L;
					// プレイヤーの位置を判断し中央表示向きを変更
					else if( playerSPos.x < FieldDispRect.width / 2f )	HeadPattern = eHeadPattern.Head_C_N;
					else	HeadPattern = eHeadPattern.Head_C_F;
				}
			}
			// Cleared after the first pick, so every later rise takes the random or player-based
			// path.
			IsFirstBoot = false;
	
			// X is the field rect's centre plus the pattern offset (-264, 0, 0 or 264). Y starts
			// at the rect top and shifts by the player's distance from the camera centre, scaled
			// to 240 per field height.
			Vector2 newPosition = new Vector2( 0, 0 );
			// X座標
			newPosition.x = FieldDispRect.xMin + FieldDispRect.width / 2 + cHeadApperPosition[(int)HeadPattern].x;
			// Y座標
			newPosition.y = FieldDispRect.yMin;
			Rect cameraRect = BattleCameraObject.CameraDrawRect;
			float baseY = cameraRect.yMin + cameraRect.height / 2f;	// 本体を起こした際のブレンドY値
			float difY = playerSPos.y - baseY;
			// Example: a player 100 below the camera centre with a field height of 480 gives 100 *
			// 240 / 480 = 50 added to the head's start Y.
			difY *= 240f;
			difY /= FieldDispRect.height;
			newPosition.y += difY;
	
			mBattleMonster.ScreenPosition = newPosition;
	
			// Side heads play the side rise and centre heads the front rise, each facing the
			// player's side with its own three-step appear vector.
			switch( HeadPattern ) {
			case eHeadPattern.Head_L:	// 右寄り(L)
				{
					mBattleMonster.Dir = BattleObject.eBattleObjectDir.RIGHT;
					SetAnimation( eVirtualAnimID.SideMove0 );
					VectorMoveObject.VectorMoveInit( cHeadAppearL );
				}
				break;
			case eHeadPattern.Head_C_F:	// 中央(C)(画面の左向き)
				{
					mBattleMonster.Dir = BattleObject.eBattleObjectDir.LEFT;
					SetAnimation( eVirtualAnimID.FrontMove0 );
					VectorMoveObject.VectorMoveInit( cHeadAppearC_F );
				}
				break;
			case eHeadPattern.Head_C_N:	// 中央(C)(画面の右向き)
				{
					mBattleMonster.Dir = BattleObject.eBattleObjectDir.RIGHT;
					SetAnimation( eVirtualAnimID.FrontMove0 );
					VectorMoveObject.VectorMoveInit( cHeadAppearC_N );
				}
				break;
			case eHeadPattern.Head_R:	// 左寄り(R)
				{
					mBattleMonster.Dir = BattleObject.eBattleObjectDir.LEFT;
					SetAnimation( eVirtualAnimID.SideMove0 );
					VectorMoveObject.VectorMoveInit( cHeadAppearR );
				}
				break;
			default:
				break;
			}
	
			// The head can be hit from now until S_ProcReturn puts the collision back to sleep.
			BtlCol_Sleep( false );
			S_SetProc( S_ProcAppear );
		}
		/// <Summary>出現</Summary>
		private void S_ProcAppear()
		{
			// Stays in this step until the rise animation stops. The position reached is then
			// stored as the anchor that S_ProcIdle moves around.
			if( !this.ReferenceSprite.IsAnimating() ) {
				BossPosition = mBattleMonster.ScreenPosition;
	
				S_SetProc( S_ProcIdle );
			}
		}
		/// <Summary>現状維持</Summary>
		private void S_ProcIdle()
		{
			// First frame only: picks the side or front idle pose and converts the frequency from
			// frames to seconds, so 120 frames gives a Limit of 2 s.
			if( this.Phase == 0 ) {
				switch( HeadPattern ) {
				case eHeadPattern.Head_L:	// 右寄り(L)
					SetAnimation( eVirtualAnimID.SideIdle );
					break;
				case eHeadPattern.Head_C_F:	// 中央(C)(画面の左向き)
					SetAnimation( eVirtualAnimID.FrontIdle );
					break;
				case eHeadPattern.Head_C_N:	// 中央(C)(画面の右向き)
					SetAnimation( eVirtualAnimID.FrontIdle );
					break;
				case eHeadPattern.Head_R:	// 左寄り(R)
					SetAnimation( eVirtualAnimID.SideIdle );
					break;
				default:
					break;
				}
				Limit = BtlEnm_GetFrq() / 60f;	// フレーム　→　秒単位に変更
				this.Phase ++;
			}
	
			Vector2 playerSPos	= BattlePlayerObject.ScreenPosition;
			// newPosition is the head's current place, and newTarget is the anchor that the Y
			// tracking below moves in steps of 3.
			Vector2 newPosition	= ( mBattleMonster.ScreenPosition );
			Vector2 newTarget	= BossPosition;
	
			// Y座標調整
			if( playerSPos.y < newPosition.y + cHeadApperLeftX ) {
				// Moves the anchor 3 toward smaller Y when the player's Y is less than the head's
				// Y + 288, but not once the anchor is at or below rect top + 384. The 18-unit gap
				// between 288 and 306 keeps the anchor still instead of jittering.
				if( BossPosition.y > FieldDispRect.yMin + cIdleOffset ) {
					newTarget.y -= cHeadMoveSpeed;
					BossPosition = newTarget;
				}
			} else if( playerSPos.y > newPosition.y + 306 ) {
				// Moves the anchor 3 toward larger Y when the player's Y is more than the head's Y
				// + 306, but not once the anchor reaches rect top + 384 + 288 = 672.
				if( BossPosition.y < FieldDispRect.yMin + cIdleOffset + cHeadApperLeftX ) {
					newTarget.y += cHeadMoveSpeed;
					BossPosition = newTarget;
				}
			}
	
			// The head then moves toward the anchor at up to 3 per sixtieth of a second, so it
			// lags slightly behind the anchor.
			S_MovetoTarget( newTarget );
	
			// 戦闘準備完了したら処理
			if( !BattleManagerObject.IsPreparation && !IsEndBattle ) {
				Timer += Time.deltaTime;
				// Once the idle time has passed, the head attacks if the frequency check allows it
				// and no bind shot is active. Failing that, it sinks with 50% odds. Otherwise it
				// restarts the idle timer with a new frequency.
				if( Timer > Limit ) {
					// 噛み付き・飛ばしは必ず実行
					if( BtlEnm_IsFrqAtk() && this.BindShotState == eBindShotState.None ) {
						// 状態遷移先（攻撃）
						eAttackPattern attackPattern = eAttackPattern.None;
						// Centre heads can bite, fire or laser, while side heads choose only
						// between the shot spread and the laser.
						if( HeadPattern == eHeadPattern.Head_C_F || HeadPattern == eHeadPattern.Head_C_N ) {
							attackPattern = S_SelectAttack_Center();
						} else {
							attackPattern = S_SelectAttack_Cross();
						}
	
						// Returning here skips the distance and bind checks for the rest of this
						// frame.
						S_SetNextAttackProc( attackPattern );
						return;
					} else if( UnityEngine.Random.Range( 0, 100 ) < cFieldChangeRatio && this.BindShotState == eBindShotState.None ) {
						// 状態遷移先（画面変化）
						this.S_SetProc( S_ProcReturn );
						return;
					} else {
						// 頭待機状態にリセット
						Timer = Time.deltaTime;
						// Timer restarts at one frame's time rather than 0, so this timer is never
						// 0 on later frames.
						Limit = BtlEnm_GetFrq() / 60f;	// フレーム　→　秒単位に変更
					}
				}
				// プレイヤー位置判断（攻撃後に間近にきたら消える判定）
				float centerDrawPosX = ( FieldDispRect.xMin + ( FieldDispRect.width / 2f ) );
				switch( HeadPattern ) {
				case eHeadPattern.Head_R:	// 左寄り(R)
					if( playerSPos.x > ( centerDrawPosX + cHeadSafetyRightX ) ) {
						this.S_SetProc( S_ProcReturn );
					}
					break;
				case eHeadPattern.Head_L:	// 右寄り(L)
					if( playerSPos.x < ( centerDrawPosX + cHeadSafetyLeftX ) ) {
						this.S_SetProc( S_ProcReturn );
					}
					break;
				default:
					// 上記処理なし
					break;
				}
				// 捕縛コンボ
				if( BindShotState == BOSS05.eBindShotState.Bind || BindShotState == BOSS05.eBindShotState.Stay) {
					// While a bind shot holds the player or stays on screen, the head sinks.
					// S_ProcReturn then keeps it under until something marks it ready again.
					this.S_SetProc( S_ProcReturn );
				}
			}
		}
	
		// 戻り
		private void S_ProcReturn()
		{
			// First frame only: starts the sinking pose and vector that match the side the head
			// rose from, and plays the return sound where the head was last drawn.
			if( Timer == 0f ) {
				switch( HeadPattern ) {
				case eHeadPattern.Head_L:	// 右寄り(L)
					{
						SetAnimation( eVirtualAnimID.SideMove1 );
						VectorMoveObject.VectorMoveInit( cHeadReturnL );
					}
					break;
				case eHeadPattern.Head_C_F:	// 中央(C)(画面の左向き)
					{
						SetAnimation( eVirtualAnimID.FrontMove1 );
						VectorMoveObject.VectorMoveInit( cHeadReturnC_F );
					}
					break;
				case eHeadPattern.Head_C_N:	// 中央(C)(画面の右向き)
					{
						SetAnimation( eVirtualAnimID.FrontMove1 );
						VectorMoveObject.VectorMoveInit( cHeadReturnC_N );
					}
					break;
				case eHeadPattern.Head_R:	// 左寄り(R)
					{
						SetAnimation( eVirtualAnimID.SideMove1 );
						VectorMoveObject.VectorMoveInit( cHeadReturnR );
					}
					break;
				default:
					break;
				}
				BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B010_atama_modori, this.SoundPosition );
			}
	
			Timer += Time.deltaTime;
			// The sink is over when the offset row of the move-back animation has finished, not
			// when the sprite animation stops.
			if( AnimOffsetObject.IsAnimOffsetEnd ) {
				AnimOffsetObject.AnimOffsetEnd();
				VectorMoveObject.VectorMoveEnd();
				BtlCol_Sleep( true );
	
				// Parks the head at the field's centre x, 384 above the rect top, out of view
				// until the next rise sets a new position.
				mBattleMonster.ScreenPosition = new Vector2( FieldDispRect.xMin + FieldDispRect.width / 2f, FieldDispRect.yMin + cBaseOffset - cHideOffset );
				// During a bind, the head drops HeadExistIsUnder and waits at S_ProcWait's gate.
				// Otherwise it waits half an idle period in S_FuncReturnWait before rising again.
				if( BindShotState == BOSS05.eBindShotState.Bind || BindShotState == BOSS05.eBindShotState.Stay) {
					HeadExistIsUnder = false;
					S_SetProc( S_ProcWait );
				} else {
					S_SetProc( S_FuncReturnWait );
				}
			}
		}
	
		/// <Summary>攻撃（飛ばし）</Summary>
		private void S_ProcAttackShot()
		{
			// The shot volley differs by position: side heads fire diagonally and centre heads
			// fire straight ahead.
			switch( HeadPattern ) {
			case eHeadPattern.Head_R:	// 左寄り(R)
			case eHeadPattern.Head_L:	// 右寄り(L)
				DoAttackShotSide();
				break;
			case eHeadPattern.Head_C_N:	// 中央(C)(画面の右向き)
			case eHeadPattern.Head_C_F:	// 中央(C)(画面の左向き)
				DoAttackShotFront();
				break;
			default:
				break;
			}
		}
		/// <Summary>攻撃（飛ばし:側面）</Summary>
		private void DoAttackShotSide()
		{
			// Phase 0 starts the sound and the wind-up pose. Phase 1 fires a random-colour spread
			// once the wind-up ends. Phase 2 returns to idle once the follow-through ends.
			switch( this.Phase ) {
				case 0:
					SoundManager.PlayStream( SoundManager.eStreamLabel.STRM_kita_n_btl_atcS03 );
					this.SetAnimation( eVirtualAnimID.SizeAttack0_0 );
					this.Phase ++;
					break;
				case 1:
					if( !this.ReferenceSprite.IsAnimating() ) {
						this.SetAnimation( eVirtualAnimID.SizeAttack0_1 );
						SetShotSide( true );
						this.Phase ++;
					}
					break;
				case 2:
					if( !this.ReferenceSprite.IsAnimating() ) {
						S_SetProc( S_ProcIdle );
					}
					break;
				default: {} break;
			}
		}
		/// <Summary>攻撃（飛ばし:正面）</Summary>
		private void DoAttackShotFront()
		{
			switch (this.Phase)
			{
			case 0:
				SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_kita_n_btl_atcS03);
				SetAnimation(eVirtualAnimID.FrontAttack0_0);
				// Shifts the head 33 toward its facing side and 45 toward smaller Y before the
				// charge vector runs, so the front attack pose lines up with the head's position.
				Vector2 newPosition = mBattleMonster.ScreenPosition;
				if (mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT)
				{
					VectorMoveObject.VectorMoveInit(cHeadChargeF);
					newPosition.x += -33;
				}
				else
				{
					VectorMoveObject.VectorMoveInit(cHeadChargeN);
					newPosition.x += 33;
				}
				newPosition.y += -45;	// y微調整
				mBattleMonster.ScreenPosition = newPosition;
				Phase++;
				break;
			case 1:
				// Waits on the offset row, which ends together with the charge vector, before
				// switching to the firing pose.
				if (AnimOffsetObject.IsAnimOffsetEnd == true)
				{
					SetAnimation(eVirtualAnimID.FrontAttack0_1);
					if (mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT)
					{
						VectorMoveObject.VectorMoveInit(cHeadShotF);
					}
					else
					{
						VectorMoveObject.VectorMoveInit(cHeadShotN);
					}
	
					// With no bind shot active and the battle still on, 25% of front volleys spawn
					// a bind shot instead of the spread. It starts 216 below the head's Y with its
					// z raised by 66.
					if (this.BindShotState == eBindShotState.None && UnityEngine.Random.Range(0, 100) < cBindShotRatio && !IsEndBattle)
					{
						Vector2 newBindPos = mBattleMonster.ScreenPosition;
						float newZOffset = mBattleMonster.ZOffset + 66f;
						newBindPos.y += 216f;
						BindEffect = Boss05BindEffect.EntryBindEffect(this, newBindPos, newZOffset);
						BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B011_kousoku_dan01, SoundPosition);
					}
					else
					{
						SetShotFront( true );
					}
	
					Phase++;
				}
				break;
			case 2:
				// Ends the volley when the firing pose's offset row completes, and stops any
				// remaining vector motion before returning to idle.
				if (AnimOffsetObject.IsAnimOffsetEnd == true)
				{
					VectorMoveObject.VectorMoveEnd();
					S_SetProc(S_ProcIdle);
				}
				break;
			default: {} break;
			}
		}
		/// <Summary>飛ばし攻撃（側面）</Summary>
		private void SetShotSide( bool inIsRand )
		{
			// The side shots start 108 in front of the head and 204 below it, with z raised by 96.
			// Facing left fires at 315 degrees and facing right at 225, and both shots and laser
			// add 180 before moving.
			Vector2 newSPos	= mBattleMonster.ScreenPosition;
			float newZOffset	= mBattleMonster.ZOffset + cHeadSafetyRightX;
			float shotAngle		= 0f;
			if( mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT ) {
				newSPos.x				-= 108f;
				shotAngle				= 315f;
			} else {
				newSPos.x				+= 108f;
				shotAngle				= 225f;
			}
			newSPos.y += cAttackBiteDistX;
			// ランダム弾発射
			RequestNormalShot( inIsRand, shotAngle, newSPos, newZOffset );
			// 自機狙い弾（レーザー）
			if( !inIsRand ) {
				// Only the non-random call, used by the laser attack, adds a side laser from the
				// same point. The random call plays the spit sound instead.
				new Boss05LaserEffect( this, true, shotAngle, newSPos, newZOffset, cLaserSpeed, false );
			} else {
				BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B010_tama_haki, this.SoundPosition );
			}
		}
		/// <Summary>飛ばし攻撃（正面）</Summary>
		private void SetShotFront( bool inIsRand )
		{
			// Front shots start 216 below the head's Y at 270 degrees, again with z raised by 96.
			Vector2 newSPos	= mBattleMonster.ScreenPosition;
			float newZOffset	= mBattleMonster.ZOffset + cHeadSafetyRightX;
			float shotAngle		= 270f;
			newSPos.y += 216f;	// y微調整
			// ランダム弾発射
			RequestNormalShot( inIsRand, shotAngle, newSPos, newZOffset );
			// 自機狙い弾（レーザー）
			if( !inIsRand ) {
				// The front laser starts 120 below the head's Y with zero z, unlike the spread.
				newSPos.y = mBattleMonster.ScreenPosition.y + cNormalShotAngle;
				newZOffset = 0f;
				new Boss05LaserEffect( this, false, shotAngle, newSPos, newZOffset, cLaserSpeed, false );
			} else {
				BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B010_tama_haki, this.SoundPosition );
			}
		}

		/// <Summary>攻撃（噛み付き）</Summary>
		private void S_ProcAttackBite()
		{
			// Phase 0 first brings the head to rect top + 300 (384 - 84) at its current X. Phase 1
			// then plays the bite pose and vector and returns to idle when its offsets end.
			switch( this.Phase ) {
				case 0: {
					// 移動してから攻撃開始
					Vector2 centerYPos = BossPosition;
					centerYPos.y = FieldDispRect.yMin + cIdleOffset - 84f;
					// S_MovetoTarget returns true only once the head is within 1 of the target, so
					// the phase changes at least a frame after any final snap.
					if( S_MovetoTarget( centerYPos ) ) {
						this.Phase = 1;
						this.PhaseTimer = 0f;
						this.IsBiteEffect = false;
					}
				}
				break;
				case 1:
					// PhaseTimer is 0 only on the first bite frame, so the pose, the
					// direction-matched vector and the sound start once.
					if( this.PhaseTimer == 0f ) {
						this.SetAnimation( eVirtualAnimID.FrontAttack1 );
						if( this.mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT ) {
							this.VectorMoveObject.VectorMoveInit( this.cHeadBiteF );
						} else {
							this.VectorMoveObject.VectorMoveInit( this.cHeadBiteN );
						}
						// 噛みつきSE
						SoundManager.PlayStream( SoundManager.eStreamLabel.STRM_kita_n_btl_fb05 );
					}
					this.PhaseTimer += Time.deltaTime;
					if( this.AnimOffsetObject.IsAnimOffsetEnd ) {
						S_SetProc( this.S_ProcIdle );
					}
					break;
				default: {} break;
			}
			// The bite is active from 0.4 s to about 0.583 s into phase 1, roughly frames 24 to 35
			// at 60 fps. The effect is spawned once, on entering that window.
			if( this.PhaseTimer >= cBiteAttackStartFrame ) {
				if( !this.IsBiteEffect ) {
					// 噛みつきエフェクト生成
					new Boss05BiteEffect( this );
					this.IsBiteEffect = true;
				}
				// 噛み付き攻撃開始
				if( this.PhaseTimer <= cBiteAttackEndFrame ) {
					// Damage is tested every frame in the window at a point 96 below the head. A
					// hit during Bind or Stay bursts the bind shot.
					Vector2 newSPos	= this.mBattleMonster.ScreenPosition;
					newSPos.y += 96;	// 攻撃座標調整
					BattleDamage.eResult damageResult = BattleDamage.LocateDamage( BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS05_UG_BITE, this.AttackParam, newSPos, 0 );
					if( damageResult == BattleDamage.eResult.HIT ) {
						if( this.BindShotState == BOSS05.eBindShotState.Stay || this.BindShotState == BOSS05.eBindShotState.Bind ) {
							this.BindShotState = BOSS05.eBindShotState.Burst;
						}
					}
				}
			}
		}
	
		/// <Summary>攻撃（レーザー）</Summary>
		private void S_ProcAttackLaser()
		{
			// Starts counting damage from zero at the start of each laser attack.
			if( this.Phase == 0 ) {
				this.DamageCount = 0;
			}
			switch( this.HeadPattern ) {
				case eHeadPattern.Head_L:	// 右寄り(L)
				case eHeadPattern.Head_R:	// 左寄り(R)
					this.DoAttackLaserSide();
					break;
				case eHeadPattern.Head_C_N:	// 中央(C)(画面の右向き)
				case eHeadPattern.Head_C_F:	// 中央(C)(画面の左向き)
					this.DoAttackLaserFront();
					break;
				default:
					break;
			}
			// レーザー中にキャンセル
			if( this.Phase <= 3 && this.DamageCount >= cLaserCancelDamage ) {
				this.IsChargeEffect = false;
				this.ChargeEffect = null;
				this.VectorMoveObject.VectorMoveEnd();
				S_SetProc( this.S_ProcIdle );
			}
		}
		/// <Summary>攻撃（レーザー:側面）</Summary>
		private void DoAttackLaserSide()
		{
			// Phase 0 plays the wind-up. Phase 1 starts the side charge effect once the wind-up
			// ends. Phase 2 waits 0.5 s and moves the charge to its second stage. Phase 3 waits
			// 1.0 s more and fires. Phase 4 waits for the follow-through.
			switch( this.Phase ) {
				case 0:
					this.SetAnimation( eVirtualAnimID.SizeAttack0_0 );
					this.Phase ++;
					break;
				case 1:
					if( !this.ReferenceSprite.IsAnimating() ) {
						this.IsChargeEffect = true;
						this.ChargeEffect = new Boss05ChargeEffect( this, Boss05ChargeEffect.eChargeType.Side );
						this.PhaseTimer = 0f;
						this.Phase ++;
					}
					break;
				case 2:
					this.PhaseTimer += Time.deltaTime;
					if( this.PhaseTimer >= cLaserAttackCharge0 ) {
						this.ChargeEffect.SetNextAnim();
						this.PhaseTimer = 0f;
						this.Phase ++;
					}
					break;
				case 3:
					this.PhaseTimer += Time.deltaTime;
					if( this.PhaseTimer >= cLaserAttackCharge1 ) {
						SoundManager.PlayStream( SoundManager.eStreamLabel.STRM_kita_n_btl_atcS03 );
						this.ChargeEffect = null;
						this.IsChargeEffect = false;
						this.PhaseTimer = 0f;
						this.Phase ++;
						// Non-random firing gives plain shots plus the side laser. Setting
						// ChargeEffect to null and IsChargeEffect to false first ends the charge
						// fiber.
						this.SetShotSide( false );
						this.SetAnimation( eVirtualAnimID.SizeAttack0_1 );
					}
					break;
				case 4:
					if( !this.ReferenceSprite.IsAnimating() ) {
						S_SetProc( this.S_ProcIdle );
					}
					break;
				default: {} break;
			}
		}
		/// <Summary>攻撃（レーザー:正面）</Summary>
		private void DoAttackLaserFront()
		{
			// Follows the same charge timings as the side laser, but with the front positioning
			// and vectors used by the front volley.
			switch (this.Phase)
			{
			case 0:
				SetAnimation(eVirtualAnimID.FrontAttack0_0);
				Vector2 newPosition = mBattleMonster.ScreenPosition;
				if (mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT)
				{
					VectorMoveObject.VectorMoveInit(cHeadChargeF);
					newPosition.x += -33;
				}
				else
				{
					VectorMoveObject.VectorMoveInit(cHeadChargeN);
					newPosition.x += 33;
				}
				newPosition.y += -45;	// y微調整
				mBattleMonster.ScreenPosition = newPosition;
				Phase++;
				break;
			case 1:
				// Unlike the front volley, this waits on the sprite animation rather than the
				// offset row before the charge starts.
				if (ReferenceSprite.IsAnimating() == false)
				{
					IsChargeEffect = true;
					ChargeEffect = new Boss05ChargeEffect(this, Boss05ChargeEffect.eChargeType.Front);
					PhaseTimer = 0f;
					Phase++;
				}
				break;
			case 2:
				PhaseTimer += Time.deltaTime;
				if (PhaseTimer >= cLaserAttackCharge0)
				{
					ChargeEffect.SetNextAnim();
					PhaseTimer = 0f;
					Phase++;
				}
				break;
			case 3:
				PhaseTimer += Time.deltaTime;
				if (PhaseTimer >= cLaserAttackCharge1)
				{
					SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_kita_n_btl_atcS03);
					ChargeEffect = null;
					IsChargeEffect = false;
					PhaseTimer = 0f;
					Phase++;
					// Fires plain shots plus the front laser, then plays the firing pose and its
					// vector for the matching direction.
					SetShotFront( false );
					SetAnimation(eVirtualAnimID.FrontAttack0_1);
					if (mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT)
					{
						VectorMoveObject.VectorMoveInit(cHeadShotF);
					}
					else
					{
						VectorMoveObject.VectorMoveInit(cHeadShotN);
					}
				}
				break;
			case 4:
				if (ReferenceSprite.IsAnimating() == false)
				{
					S_SetProc(S_ProcIdle);
				}
				break;
			default: {} break;
			}
		}
		/// <Summary>下から出終わるまで待機</Summary>
		private void S_FuncReturnWait()
		{
			// First frame: keeps the head parked below and sets the wait to half the idle
			// frequency. Example: 120 frames gives 1 s.
			if( this.Timer == 0f ) {
				this.mBattleMonster.ScreenPosition = new Vector2( FieldDispRect.xMin + FieldDispRect.width / 2f, FieldDispRect.yMin + cBaseOffset - cHideOffset );
				this.Limit = BtlEnm_GetFrq() / 60f / 2f;
			}
	
			this.Timer += Time.deltaTime;
			if( Timer >= Limit ) {
				S_SetProc( S_ProcWait );
			}
		}
		/// <Summary>戦闘開始演出直Direct</Summary>
		private void S_ProcStartWaitDirect()
		{
			// Used for set BOS_05_00: waits until the head is marked ready and the camera fade has
			// finished before the first rise.
			if( !BOSS05.HeadExistIsUnder ) {
				return;
			}
			// この時点でfadeが切れていたら次へ進める
			if( !Global.CameraFade.IsFade() ) {
				S_SetProc( S_ProcWait );
			}
		}
		/// <Summary>戦闘開始演出</Summary>
		private void S_ProcStartWait()
		{
			// Used for the other sets: after a fixed 1.5 s the head marks itself ready and moves
			// to the rise step.
			Timer += Time.deltaTime;
			if( Timer >= 1.5f ) {
				BOSS05.HeadExistIsUnder = true;
				S_SetProc( S_ProcWait );
			}
		}

		/// <Summary>対候補Select（中央）</Summary>
		private eAttackPattern S_SelectAttack_Center()
		{
			// Defaults to Shot. A player within 204 in X and 324 in Y is always bitten. If X is
			// within 204 but Y is farther, the laser has a 50% chance when X is under 132.
			// Example: an offset of (100, 400) gives the laser half the time and the shot
			// otherwise.
			Vector2 diff = BattlePlayerObject.ScreenPosition - mBattleMonster.ScreenPosition;
			eAttackPattern attackPattern = eAttackPattern.Shot;
			if( Mathf.Abs( diff.x ) <= cAttackBiteDistX ) {
				if( Mathf.Abs( diff.y ) <= cAttackBiteDistY ) {
					// 最優先で噛み付き
					attackPattern = eAttackPattern.Bite;
				} else if( Mathf.Abs( diff.x ) < cAttackSideDist && UnityEngine.Random.Range( 0, 100 ) < cFieldChangeRatio ) {
					attackPattern = eAttackPattern.Laser;
				}
			}
	
			return attackPattern;
		}
		/// <Summary>対候補Select（左右）</Summary>
		private eAttackPattern S_SelectAttack_Cross()
		{
			// The laser has a 50% chance when the player lies near a 45-degree diagonal from the
			// head, matching SetShotSide's diagonal angles. Example: dx 300 and dy 250 give |300 -
			// 250| = 50, under 132.
			Vector2 diff = BattlePlayerObject.ScreenPosition - mBattleMonster.ScreenPosition;
			eAttackPattern attackPattern = eAttackPattern.Shot;
			float condition = Mathf.Abs( Mathf.Abs( diff.x ) - Mathf.Abs( diff.y ) );
			if( condition < cAttackSideDist && UnityEngine.Random.Range( 0, 100 ) < cFieldChangeRatio ) {
				attackPattern = eAttackPattern.Laser;
			}
	
			return attackPattern;
		}
		/// <Summary>次の攻撃判定</Summary>
		private void S_SetNextAttackProc( eAttackPattern inAttackPattern )
		{
			// None starts no step, so S_ProcIdle carries on and decides again on the next frame.
			switch( inAttackPattern ) {
				case eAttackPattern.Shot:
					S_SetProc( S_ProcAttackShot );
					break;
				case eAttackPattern.Bite:
					S_SetProc( S_ProcAttackBite );
					break;
				case eAttackPattern.Laser:
					S_SetProc( S_ProcAttackLaser );
					break;
				default:
					break;
			}
		}
		/// <Summary>移動先到着判定</Summary>
		private bool S_MovetoTarget( Vector2 inTargetPosition )
		{
			// Returns true only when already within 1. Within 3, it snaps onto the target but
			// still returns false that frame. Farther away, it moves 3 per sixtieth of a second,
			// for example 6 for a 1/30 s frame.
			Vector2 diffVec = ( inTargetPosition - mBattleMonster.ScreenPosition );
			float dist = diffVec.magnitude;
			if( dist <= 1f ) {
				// 一定以下の距離になったら目的地に瞬間帰宅
				return true;
			} else if( dist <= cHeadMoveSpeed ) {
				mBattleMonster.ScreenPosition += diffVec;
			} else {
				diffVec.Normalize();
				mBattleMonster.ScreenPosition += ( diffVec * cHeadMoveSpeed * 60f * Time.deltaTime );
			}
	
			return false;
		}		
		/// <Summary>攻撃（ランダム飛ばし）</Summary>
		private void RequestNormalShot( bool inIsRand, float inAngle, Vector2 inScreenParam, float inZOffset )
		{
			// Fans eight shots 15 degrees apart, starting 60 degrees before the given angle and
			// then turned by 180. For 270 the angles are 390, 405 and so on up to 495, which point
			// the same as 30 to 135 degrees.
			float baseAgnle = inAngle - ( cNormalShotAngle / 2f );
			baseAgnle += 180f;
			for( int loop = 0 ; loop < cNormalShotMax ; ++loop ) {
				new BOSS05.Boss05ShotEffect( this, inIsRand, baseAgnle, inScreenParam, inZOffset );
				baseAgnle += cNormalShotAngltDist;
			}
		}
		#endregion
	
		#region FUNC_FUNC
	
		private void S_FuncInit()
		{
			// Physics off and collision asleep while the head starts hidden. The field rect cached
			// here is the frame of reference for every position this class computes.
			mBattleMonster.DisablePhysics();
			BtlCol_Sleep( true );
			// Hooks the player's draw setup, so UpdateDrawSetDelegateFunc can pair the player's
			// and head's depth each frame.
			BattlePlayerObject.UpdateDrawSetCallBack = UpdateDrawSetDelegateFunc;
			FieldDispRect = BattleField.GetBattleField.GetScreenRect();
			mBattleMonster.ScreenPosition = new Vector2( FieldDispRect.xMin + (FieldDispRect.width / 2f), FieldDispRect.yMin + cBaseOffset - cHideOffset );
			mBattleMonster.ZOffset = 0f;
			BOSS05.HeadExistIsUnder = false;
			// SetAnimation must run before S_FuncDraw, which reads ReferenceSprite. This first
			// draw places the hidden head at once.
			SetAnimation( eVirtualAnimID.FrontIdle );
			S_FuncDraw();
	
			// 戦闘開始演出
			if( BattleManagerObject.Param.CurrentEnemySetID == EMonsterSet.BOS_05_00 ) {
				S_SetProc( S_ProcStartWaitDirect );
			} else {
				S_SetProc( S_ProcStartWait );
			}
		}
	
		/// <Summary>本体</Summary>
		private void S_FuncMain()
		{
			// Pending requests are ignored once the battle has ended, so a defeated boss does not
			// restart a step.
			if( mNextState != string.Empty && !IsEndBattle ) {
				mState = mNextState;
				switch( mState ) {
					case StateDead:
						{
							// スペシャル終了後なら特定の画像を出す
							Action action = GetAction( PIPELINE_PROC );
							// If the boss dies during a special, whose step hid both sprites, the
							// front idle pose is shown again.
							if( action == S_ProcSpecial ) {
								this.SetAnimation( eVirtualAnimID.FrontIdle );
							}
						}
						S_SetProc( S_ProcDead );
						break;
					case StateSpecial:
						S_SetProc( S_ProcSpecial );
						break;
					default:
						break;
				}
				mNextState = string.Empty;
			}
	
			// battleparamにHP保存
			if( mBattleMonster.HP < BattleParam.GetBattleParam.BossNowHP ) {
				BattleParam.GetBattleParam.BossNowHP = mBattleMonster.HP;
			}
			mBattleMonster.HP = BattleParam.GetBattleParam.BossNowHP;
	
			// Adds the HP lost since last frame. Example: going from 10000 to 9800 adds 200 toward
			// the laser-cancel total.
			DamageCount += ( HPPrev - mBattleMonster.HP );
			HPPrev = mBattleMonster.HP;
	
			// BOSS05使用関数
			if( VectorMoveObject != null ) {
				// The vector movement advances here in the main pipeline, before drawing, every
				// frame the helper exists.
				VectorMoveObject.UpdateVector();
			}
		}
	
		/// <Summary>表示</Summary>
		private void S_FuncDraw()
		{
			// The sprite is drawn at the logical position plus the animation offset, mirrored for
			// the facing direction. DrawPosition and the collision box keep the logical position
			// without the offset.
			Vector2 offsetPos = AnimOffsetObject.UpdateAnimOffset( ReferenceSprite, mBattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT, Time.deltaTime );
			Vector2 screenPos = mBattleMonster.ScreenPosition + offsetPos;
			// Sits 0.00001 behind the player's priority, keeping the monster and its sprite in a
			// fixed order against the player.
			mBattleMonster.Priority = ReferenceSprite.Priority = BattlePlayerObject.Priority - 0.00001f;
			float angle = 0f;
			// Facing right is shown by turning the sprite 180 degrees about Y rather than by
			// separate artwork.
			if( mBattleMonster.Dir == BattleObject.eBattleObjectDir.RIGHT ) {
				angle = 180f;
			}
			ReferenceSprite.transform.rotation	= Quaternion.Euler( 0, angle, 0 );
			ReferenceSprite.Position			= CalcCamera.ScreenToGlobal( screenPos, ReferenceSprite.Priority );
			mBattleMonster.DrawPosition			= mBattleMonster.ScreenPosition;
			// Sound effects that use SoundPosition play from where the head was last drawn.
			SoundPosition						= ReferenceSprite.Position;
		}

		private void UpdateDrawSetDelegateFunc( BattlePlayer inPlayer )
		{
			// While the head is shown, the player's sprite is forced to z 52 and the head to
			// 0.00001 less, fixing their order. During a Bind the bind effect gets the same
			// callback, so BindEffect must be set whenever the state is Bind.
			if( ReferenceSprite.IsShow() ) {
				Vector3 bossDrawW	= ReferenceSprite.Position;
				Vector3 playerNekoW	= inPlayer.NekuSprite.Position;
				playerNekoW.z		= 52f;
				inPlayer.NekuSprite.Position = playerNekoW;
				inPlayer.NekuSprite.Priority = 52f;
				bossDrawW.z = ( playerNekoW.z - 0.00001f );
				ReferenceSprite.Position = bossDrawW;
		
				if( BindShotState == BOSS05.eBindShotState.Bind ) {
					BindEffect.UpdateDrawSetDelegateFunc( inPlayer );
				}
			}
		}


		protected override void UpdateDamageFlash()
		{
			// Without the copied materials, the base flash is used instead.
			if( CopyMaterial == null ) {
				DoUpdateDamageFlash();
				return;
			}
			// No flash once death has been requested.
			if( (int)mLastRequest == (int)BattleObject.eRequestType.DEAD ) {
				return;
			}
			// A new flash flag restarts a 0.2 s flash and sets the copies back to the flash
			// colour.
			if( mBattleMonster.IsFlag( BattleObject.eFlag.DMG_FLASH ) ) {
				mBattleMonster.DeleteFlag( BattleObject.eFlag.DMG_FLASH );
				mFlashTime = 0.2f;
				for( int spriteLoop = 0 ; spriteLoop < (int)eAnimSpriteID.Max ; ++spriteLoop ) {
					CopyMaterial[ spriteLoop ].color = BattleDraw.cFlashColor;
				}
			}
	
			if( mFlashTime <= 0 ) {
				return;
			}
	
			// Alternates each frame: even counts use the default shader, and odd counts use the
			// synchro material or the text shader, which produces the blink.
			mFlashCount ++;
			for( int spriteLoop = 0 ; spriteLoop < (int)eAnimSpriteID.Max ; ++spriteLoop ) {
				SpriteMesh mesh = (SpriteMesh)((SpriteRoot)mSpriteList[spriteLoop].Sprite).spriteMesh;
				if( ( mFlashCount % 2 ) == 0 ) {
					mesh.material = CopyMaterial[spriteLoop];
					CopyMaterial[spriteLoop].shader = mDefaultShader;
				} else {
					if( mBattleMonster.IsSynchro ) {
						mesh.material = SynchroMaterialList[spriteLoop];
					} else {
						mesh.material = CopyMaterial[spriteLoop];
						CopyMaterial[spriteLoop].shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
					}
				}
			}
	
			// The flash time runs down only outside hit stop, so a flash lasts longer during hit
			// stop. When it ends, the default shader and white colour are restored and the
			// counters are reset.
			if( !mBattleMonster.IsHitStop ) {
				mFlashTime -= Time.deltaTime;
				if( mFlashTime <= 0 ) {
					// 元に戻す
					for( int spriteLoop = 0 ; spriteLoop < (int)eAnimSpriteID.Max ; ++spriteLoop ) {
						SpriteMesh mesh = (SpriteMesh)((SpriteRoot)mSpriteList[spriteLoop].Sprite).spriteMesh;
						mesh.material = CopyMaterial[spriteLoop];
						CopyMaterial[spriteLoop].shader = mDefaultShader;
						CopyMaterial[spriteLoop].color = Color.white;
					}
					mFlashTime = 0;
					mFlashCount = 0;
				}
			}
		}
	
		/// <Summary>当たり判定座標更新</Summary>
		private void UpdatePosition()
		{
			// The collision follows the logical position and z, ignoring the animation offsets
			// added when drawing.
			Vector2 newPosition = mBattleMonster.ScreenPosition;
			mBattleMonster.CollisionInfo.UpdateCollisoin( newPosition, mBattleMonster.ZOffset );
		}
	
		/// <Summary>演出用SPRITE貸し出し処理</Summary>
		public virtual AnimSprite RentEffect()
		{
			// Hands out the first free pool slot and marks it used. It returns null when all 18
			// are rented.
			AnimSprite rentSprite = null;
			for( int loop = 0 ; loop < this.RentEffectList.Length ; ++loop ) {
				if( !this.IsRentEffect[loop] ) {
					rentSprite = this.RentEffectList[loop];
					this.IsRentEffect[loop] = true;
					break;
				}
			}
	
			return rentSprite;
		}
	
		/// <Summary>演出用SPRITE返却処理</Summary>
		public virtual void ReturnEffect( AnimSprite inSprite )
		{
			// Does nothing after release, when the pool is gone. The sprite is hidden and stopped,
			// and its slot becomes free again. A sprite not found in the pool is hidden without
			// any slot changing.
			if( this.RentEffectList == null ) {
				return;
			}
	
			inSprite.SetShow( false );
			((AutoSpriteBase)inSprite.Sprite).StopAnim();
			for( int loop = 0 ; loop < this.RentEffectList.Length ; ++loop ) {
				if( this.RentEffectList[loop] == inSprite ) {
					this.IsRentEffect[loop] = false;
					break;
				}
			}
		}
		/// <summary>不可視化対応</summary>
		protected virtual void WorldChange( bool inIsEnable )
		{
			// Hides both body sprites, then shows only the current one when the world becomes
			// visible.
			foreach( var item in mSpriteList ) {
				item.Hide(true);
			}
			if( ReferenceSprite != null ) {
				ReferenceSprite.SetShow( inIsEnable );
			}
			// 不可視座標では当たり判定を無効
			if( inIsEnable ) {
				// Collision is turned on when the world becomes visible, but this method never
				// turns it off.
				mBattleMonster.CollisionInfo.EnabelCollision();
			}
			// 攻撃動作はわけわからんくなるのでニュートラルへ
			BattleObject.eRequestType lastRequest = mBattleMonster.GetRequest();
			// Re-issues the current request so an attack in progress resets. A SPECIAL request is
			// left alone.
			if( lastRequest != BattleObject.eRequestType.SPECIAL ) {
				mBattleMonster.SetRequest( lastRequest );
			}
		}
		#endregion
	
		/// <summary>
		/// Lets the nested effect classes and other callers ask whether effects should be off,
		/// using the base check.
		/// </summary>
		public bool IsEffectOff()
		{
			if( BtlEnm_IsEffOff() ) {
				return true;
			}
			return false;
		}
	
	
			//------------------------------------------------=--------------------
		/// <summary>噛みつきエフェクト用Class</summary>
		public class Boss05BiteEffect : Fiber
		{
			/// <summary>
			/// 17 is an animation index in the pack-B effect sprites rented from the boss's pool.
			/// </summary>
			private enum eAnimID
			{
				BiteEffect	= 17,
			}
	
			// property
			private AnimSprite BiteEffect { get; set; }
			private BOSS05 ParentEnemy { get; set; }
	
			public Boss05BiteEffect( BOSS05 inParentEnemy )
			{
				// Runs on MonsterManager's fiber manager, not the world's, so it updates
				// independently of the boss's own pipelines.
				MonsterManager.Instance.FiberManager.Attach( this );
				this.ParentEnemy = inParentEnemy;
				this.BiteEffect = this.ParentEnemy.RentEffect();
				this.BiteEffect.PlayAnimation( (int)eAnimID.BiteEffect, true );
				// Fixed priority slightly above 50, independent of the head's priority.
				this.BiteEffect.Priority = 50.00001f;
				this.UpdatePosition();
				// 方向変化
				float angle = 0f;
				if( inParentEnemy.BattleMonster.Dir == BattleObject.eBattleObjectDir.RIGHT ) {
					angle = 180f;
				}
				this.BiteEffect.transform.rotation	= Quaternion.Euler( 0, angle, 0 );
				BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B010_kamituki, this.BiteEffect.Position );
				Next( (int)PIPELINE_MAIN, effect_main );
			}
	
			protected override void settle()
			{
				// Returns the sprite only while the boss's pool still exists.
				if( !ParentEnemy.IsRelease && this.BiteEffect != null ) {
					this.ParentEnemy.ReturnEffect( this.BiteEffect );
				}
				this.BiteEffect = null;
				this.ParentEnemy = null;
			}
	
			protected void effect_main()
			{
				// Ends when the bite animation stops or effects are turned off. Otherwise it stays
				// shown and follows the head each frame.
				if( !this.BiteEffect.IsAnimating() || this.ParentEnemy.BtlEnm_IsEffOff() ) {
					Kill();
					return;
				}
	
				this.BiteEffect.SetShow( true );
				this.UpdatePosition();
			}
	
			private void UpdatePosition()
			{
				Vector2 screenPosition = this.ParentEnemy.BattleMonster.ScreenPosition;
				this.BiteEffect.transform.position = CalcCamera.ScreenToGlobal( screenPosition, this.BiteEffect.Priority );
			}
		}
	
		//-----------------------------------------------------------------------------
		/// <summary>チャージエフェクト用Class</summary>
		public class Boss05ChargeEffect : Fiber
		{
			//-------------------------------------------------------------------------
			private enum eAnimID
			{
				/// <summary>
				/// Animation indices in the effect pack: 22 is the first charge stage, and 23 to 25
				/// are the second stage for each charge type.
				/// </summary>
				ChargeEffect0		= 22,
				ChargeEffect1Front	= 23,
				ChargeEffect1Side	= 24,
				ChargeEffect1Upper	= 25,
			}
			public enum eChargeType
			{
				Front = 0,
				Side = 1,
				Upper = 2,
			}
	
			//-------------------------------------------------------------------------
			private const float cLaserAttackChargeSELoop0 = 0.1f;
			/// <summary>
			/// The charge sound repeats every 0.1 s in the first stage and every 0.2 s in the
			/// second.
			/// </summary>
			private const float cLaserAttackChargeSELoop1 = 0.2f;
	
			//-----------------------------------------------------------------------------
			// property
			private AnimSprite ChargeEffect { get; set; }
			private BOSS05 ParentEnemy { get; set; }
			private Vector2 ScreenPosition { get; set; }
			private float ChargeTimer { get; set; }
			private float CheckSETimer { get; set; }
			private SoundManager.eSELabel SetChargeSE { get; set; }
			private bool IsSide { get; set; }
			private int ChargeState { get; set; }
			private eChargeType ChargeType { get; set; }
	
			//-----------------------------------------------------------------------------
			public Boss05ChargeEffect( BOSS05 inParentEnemy, eChargeType inChargeType )
			{
				// Runs two pipelines: MAIN keeps the effect shown and placed, and PROC repeats the
				// charge sound. It plays the first charge sound at once.
				MonsterManager.Instance.FiberManager.Attach( this );
				this.ParentEnemy = inParentEnemy;
				this.ChargeType = inChargeType;
				this.ChargeEffect = this.ParentEnemy.RentEffect();
				this.ChargeEffect.PlayAnimation( (int)eAnimID.ChargeEffect0, true );
				this.ChargeEffect.Priority = 49.99999f;
				this.UpdatePosition();
				// 方向変化
				float angle = 0f;
				if( inParentEnemy.BattleMonster.Dir == BattleObject.eBattleObjectDir.RIGHT ) {
					angle = 180f;
				}
				this.ChargeEffect.transform.rotation	= Quaternion.Euler( 0, angle, 0 );
	
				this.CheckSETimer = cLaserAttackChargeSELoop0;
				this.ChargeTimer = 0f;
				this.SetChargeSE = SoundManager.eSELabel.SE_B010_sword_bomb01;
				this.ChargeState = 0;
				BattleUtility.BattlePlaySE3D( this.SetChargeSE, this.ChargeEffect.Position );
				Next( (int)PIPELINE_MAIN, effect_main );
				Next( (int)PIPELINE_PROC, effect_se );
			}
			//-----------------------------------------------------------------------------
			public void SetNextAnim()
			{
				// Called by the laser attacks after 0.5 s. It switches to the second-stage
				// animation for its type, a slower repeat and the second sound, and moves to the
				// second-stage offset at once.
				switch( this.ChargeType ) {
					case eChargeType.Front:
						this.ChargeEffect.PlayAnimation( (int)eAnimID.ChargeEffect1Front, true );
						break;
					case eChargeType.Side:
						this.ChargeEffect.PlayAnimation( (int)eAnimID.ChargeEffect1Side, true );
						break;
					case eChargeType.Upper:
						this.ChargeEffect.PlayAnimation( (int)eAnimID.ChargeEffect1Upper, true );
						break;
				}
				this.CheckSETimer = cLaserAttackChargeSELoop1;
				this.ChargeTimer = 0f;
				this.SetChargeSE = SoundManager.eSELabel.SE_B010_sword_bomb02;
				this.ChargeState ++;
				UpdatePosition();
				BattleUtility.BattlePlaySE3D( this.SetChargeSE, this.ChargeEffect.Position );
			}
			//-------------------------------------------------------------------------
			private void UpdatePosition()
			{
				// スクリーン座標
				Vector2 screenPosition = this.ParentEnemy.BattleMonster.ScreenPosition;
				Vector2 offset = Vector2.zero;
				// Offsets from the head depend on the stage and type, with X mirrored by facing.
				// Example: a Side stage-0 charge facing right sits at (+54, +72), and a Front
				// stage-1 charge facing right sits at (-126, -96).
				switch( this.ChargeState ) {
					case 0:
						switch( this.ChargeType ) {
							case eChargeType.Front:
								offset.y = 120f;
								break;
							case eChargeType.Side:
								offset.y = 72f;
								if( this.ParentEnemy.BattleMonster.Dir == BattleObject.eBattleObjectDir.RIGHT ) {
									offset.x = 54f;
								} else {
									offset.x = -54f;
								}
								break;
							case eChargeType.Upper:
								offset.y = -129f;
								if( this.ParentEnemy.BattleMonster.Dir == BattleObject.eBattleObjectDir.RIGHT ) {
									offset.x = 132f;
								} else {
									offset.x = -132f;
								}
								break;
						}
						break;
					case 1:
						switch( this.ChargeType ) {
							case eChargeType.Front:
								offset.y = -96f;
								if( this.ParentEnemy.BattleMonster.Dir == BattleObject.eBattleObjectDir.RIGHT ) {
									offset.x = -126f;
								} else {
									offset.x = 126f;
								}
								break;
							case eChargeType.Side:
								offset.y = -192f;
								break;
							case eChargeType.Upper:
								offset.y = -93f;
								break;
						}
						break;
					default: {} break;
				}
				screenPosition += offset;
				this.ChargeEffect.transform.position = CalcCamera.ScreenToGlobal( screenPosition, this.ChargeEffect.Priority );
				this.ScreenPosition = screenPosition;
			}
			//-------------------------------------------------------------------------
			protected override void settle()
			{
				// Returns the sprite only while the boss's pool still exists.
				if( !this.ParentEnemy.IsRelease && this.ChargeEffect != null ) {
					this.ParentEnemy.ReturnEffect( this.ChargeEffect );
				}
				this.ChargeEffect = null;
				this.ParentEnemy = null;
			}
	
			private void effect_main()
			{
				// 処理終了条件
				if( !this.ParentEnemy.IsChargeEffect || this.ParentEnemy.BtlEnm_IsEffOff() ) {
					Kill();
					return;
				}
				this.ChargeEffect.SetShow( true );
				this.UpdatePosition();
			}
			private void effect_se()
			{
				// Replays the current charge sound each time the interval passes, from the
				// effect's position.
				this.ChargeTimer += Time.deltaTime;
				if( this.ChargeTimer >= this.CheckSETimer ) {
					BattleUtility.BattlePlaySE3D( this.SetChargeSE, this.ChargeEffect.Position );
					this.ChargeTimer = 0f;
				}
			}
		}
	
		//-----------------------------------------------------------------------------
		/// <summary>レーザーエフェクト用Class</summary>
		public class Boss05LaserEffect : Fiber
		{
			private enum eAnimID
			{
				/// <summary>
				/// Animation indices in the effect pack for the front and side laser sprites.
				/// </summary>
				LaserFront	= 26,
				LaserSide	= 27,
			};
	
			// property
			private AnimSprite LaserEffect { get; set; }
			private BOSS05 ParentEnemy { get; set; }
			private Vector2 DrawPosition { get; set; }
			private Vector2 ScreenPosition { get; set; }
			private float ZOffset { get; set; }
			private Vector2 MoveVector { get; set; }
			private float Speed { get; set; }
			private BattleObject.AttackParam SetParam { get; set; }
			public bool IsHit { get; set; }
			public bool IsRG { get; set; }
	
			/// <summary>
			/// The caller's angle is turned by 180 before building the unit direction. Example:
			/// front 270 becomes 450, giving (0, 1), and side 315 when facing left becomes 135,
			/// giving about (-0.707, 0.707).
			/// </summary>
			public Boss05LaserEffect( BOSS05 inParentEnemy, bool inIsSide, float inAngle, Vector2 inScreenPosition, float inZOffset, float inSpeed, bool inIsRG )
			{
				MonsterManager.Instance.FiberManager.Attach( this );
				this.ParentEnemy = inParentEnemy;
				this.SetParam = new BattleObject.AttackParam();
	
				this.LaserEffect = inParentEnemy.RentEffect();
				this.LaserEffect.Hide( true );
				inAngle += 180f;
				if( inIsSide ) {
					this.LaserEffect.PlayAnimation( (int)eAnimID.LaserSide, true );
				} else {
					this.LaserEffect.PlayAnimation( (int)eAnimID.LaserFront, true );
				}
				float angle = 0f;
				if( this.ParentEnemy.BattleMonster.Dir == BattleObject.eBattleObjectDir.RIGHT ) {
					angle = 180f;
				}
				this.LaserEffect.transform.rotation	= Quaternion.Euler( 0, angle, 0 );
				this.IsHit = false;
				this.IsRG = inIsRG;
				this.ScreenPosition = inScreenPosition;
				this.ZOffset = inZOffset;
				this.MoveVector = new Vector2( Mathf.Cos( inAngle * Mathf.Deg2Rad ), Mathf.Sin( inAngle * Mathf.Deg2Rad ) );
				this.MoveVector = this.MoveVector.normalized;
				this.Speed = inSpeed;
				this.UpdatePosition();
				BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B010_laser, this.LaserEffect.Position );
				this.LaserEffect.SetShow( true );
				Next( (int)PIPELINE_MAIN, effect_main );
				Next( (int)PIPELINE_PROC, effect_damage );
			}
	
			protected override void settle()
			{
				if( !this.ParentEnemy.IsRelease && this.LaserEffect != null ) {
					this.ParentEnemy.ReturnEffect( this.LaserEffect );
				}
				this.LaserEffect = null;
				this.ParentEnemy = null;
			}
	
			//-------------------------------------------------------------------------
			private void effect_main()
			{
				// 処理終了条件
				if( this.ParentEnemy.BtlEnm_IsEffOff() ) {
					Kill();
					return;
				}
	
				this.ScreenPosition += this.MoveVector * this.Speed * Time.deltaTime * 60f;
				this.UpdatePosition();
	
				if( BattleField.GetBattleField.IsScreenOver( this.DrawPosition, cHeadSafetyRightX, cHeadSafetyRightX ) ) {
					Kill();
				}
			}
			private void effect_damage()
			{
				// Hits at most once, and not at all while a bind shot holds or stays.
				if( this.IsHit ) {
					return;
				}
				if( this.ParentEnemy.BindShotState == BOSS05.eBindShotState.Bind || this.ParentEnemy.BindShotState == BOSS05.eBindShotState.Stay ) {
					return;
				}
	
				BattleDamage.eResult damageResult = BattleDamage.eResult.NONE;
				// The RG laser tests damage against the screen position without z and forces a
				// sure blow on the player when it connects. The normal laser tests with its z
				// offset.
				if( this.IsRG ) {
					damageResult = BattleDamage.DisplayDamage( BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS05_UG_LASER, this.SetParam, this.ScreenPosition );
				} else {
					damageResult = BattleDamage.LocateDamage( BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS05_UG_LASER, this.SetParam, this.ScreenPosition, this.ZOffset );
				}
				// Any result other than NONE counts as connecting, not only HIT, so a blocked
				// laser is also spent.
				if( damageResult != BattleDamage.eResult.NONE ) {
					if( this.IsRG ) {
						BattlePlayer.GetBattlePlayer.SetFlag( BattleObject.eFlag.SURE_BLOW );
					}
					this.IsHit = true;
				}
			}
	
			/// <Summary>座標調整</Summary>
			private void UpdatePosition()
			{
				// Draw priority comes from the ground position, while the sprite is drawn higher
				// by its z offset. The position that includes the z offset is the one used for the
				// off-screen test.
				Vector2 newPosition = this.ScreenPosition;
				this.LaserEffect.Priority = BattleObject.CalcDrawPriority( this.ScreenPosition );
				newPosition.y -= ZOffset;
				this.LaserEffect.transform.position = CalcCamera.ScreenToGlobal( newPosition, this.LaserEffect.Priority );
				this.DrawPosition = newPosition;
			}
		}
	
		//-----------------------------------------------------------------------------
		/// <summary>飛ばし弾用Class</summary>
		public class Boss05ShotEffect : Fiber
		{
			//-------------------------------------------------------------------------
			private enum eAnimID
			{
				/// <summary>
				/// Animation indices in the effect pack for the four shot colours.
				/// </summary>
				Shot	= 21,
				ShotR	= 18,
				ShotB	= 19,
				ShotP	= 20,
			};
			//-------------------------------------------------------------------------
			private const float cShotSpeed = 6f;
	
			private AnimSprite ShotEffect { get; set; }
			private BOSS05 ParentEnemy { get; set; }
			private Vector2 DrawPosition { get; set; }
			private Vector2 ScreenPosition { get; set; }
			private float ZOffset { get; set; }
			private Vector2 MoveVector { get; set; }
			/// <summary>
			/// 0 is the plain shot. Values 1 to 3 select the coloured variants with their own
			/// damage ids.
			/// </summary>
			private int ShotType { get; set; }
			private DamageParam.eDamageID DamageID { get; set; }
			private BattleObject.AttackParam SetParam { get; set; }
			private bool IsHit { get; set; }
	
			public Boss05ShotEffect( BOSS05 inParentEnemy, bool inIsRand, float inAngle, Vector2 inScreenPosition, float inZOffset )
			{
				MonsterManager.Instance.FiberManager.Attach( this );
				this.ParentEnemy = inParentEnemy;
				this.SetParam = new BattleObject.AttackParam();
	
				this.ShotEffect = inParentEnemy.RentEffect();
				this.ShotEffect.Hide( true );
	
				// 弾種選出
				this.ShotType = 0;
				// Only random volleys pick a type, from 0 to 3 with the upper bound excluded.
				// Laser volleys always use the plain shot.
				if( inIsRand ) {
					this.ShotType = UnityEngine.Random.Range( 0, 4 );
				}
				int animID = (int)eAnimID.Shot;
				switch( this.ShotType ) {
					case 0:
						this.DamageID = DamageParam.eDamageID.BOSS05_UG_SHOT;
						animID = (int)eAnimID.Shot;
						break;
					case 1:
						this.DamageID = DamageParam.eDamageID.BOSS05_UG_SHOT_B;
						animID = (int)eAnimID.ShotB;
						break;
					case 2:
						this.DamageID = DamageParam.eDamageID.BOSS05_UG_SHOT_P;
						animID = (int)eAnimID.ShotP;
						break;
					case 3:
						this.DamageID = DamageParam.eDamageID.BOSS05_UG_SHOT_R;
						animID = (int)eAnimID.ShotR;
						break;
					default: {} break;
				}
				this.ShotEffect.PlayAnimation( animID, true );
	
				this.IsHit = false;
				this.ScreenPosition = inScreenPosition;
				this.ZOffset = inZOffset;
				// Same 180-turned angle the fan in RequestNormalShot computed. Cosine and sine of
				// angles above 360 wrap naturally.
				this.MoveVector = new Vector2( Mathf.Cos( inAngle * Mathf.Deg2Rad ), Mathf.Sin( inAngle * Mathf.Deg2Rad ) );
				this.MoveVector = this.MoveVector.normalized;
				this.UpdatePosition();
				this.ShotEffect.SetShow( true );
				Next( (int)PIPELINE_MAIN, effect_main );
				Next( (int)PIPELINE_PROC, effect_damage );
			}
	
			protected override void settle()
			{
				if( !this.ParentEnemy.IsRelease && this.ShotEffect != null ) {
					this.ParentEnemy.ReturnEffect( this.ShotEffect );
				}
				this.ShotEffect = null;
				this.ParentEnemy = null;
			}
	
			private void effect_main()
			{
				// Moves 6 per sixtieth of a second, a quarter of the laser's speed, and ends
				// off-screen or when effects are off.
				if( this.ParentEnemy.BtlEnm_IsEffOff() ) {
					Kill();
					return;
				}
	
				this.ScreenPosition += this.MoveVector * cShotSpeed * Time.deltaTime * 60f;
				this.UpdatePosition();
				if( BattleField.GetBattleField.IsScreenOver( this.DrawPosition, cHeadSafetyRightX, cHeadSafetyRightX ) ) {
					Kill();
					return;
				}
			}
	
			private void effect_damage()
			{
				// Hits at most once, and not while a bind shot holds or stays. Any result other
				// than NONE spends the shot.
				if( this.IsHit ) {
					return;
				}
				if( this.ParentEnemy.BindShotState == BOSS05.eBindShotState.Bind || this.ParentEnemy.BindShotState == BOSS05.eBindShotState.Stay ) {
					return;
				}
	
				BattleDamage.eResult damageResult = BattleDamage.LocateDamage( BattleDamage.eDamageSrc.ENEMY, this.DamageID, this.SetParam, this.ScreenPosition, this.ZOffset );
				if( damageResult != BattleDamage.eResult.NONE ) {
					this.IsHit = true;
				}
			}
	
			/// <Summary>座標調整</Summary>
			private void UpdatePosition()
			{
				// Same placement rule as the laser: ground position for priority, and the drawn
				// position raised by the z offset.
				Vector2 newPosition = this.ScreenPosition;
				this.ShotEffect.Priority = BattleObject.CalcDrawPriority( this.ScreenPosition );
				newPosition.y -= ZOffset;
				this.ShotEffect.transform.position = CalcCamera.ScreenToGlobal( newPosition, this.ShotEffect.Priority );
				this.DrawPosition = newPosition;
			}
		}
	}
}
