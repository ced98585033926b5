/*
 * Runs a boss battle that switches between an upper and an under field. The outer class builds one
 * background sprite per field, registers four area collision boxes and starts a nested
 * DragonRGEffect task that draws the dragon and three partner orbs on the upper field. A state
 * machine drives the opening sequence, sword-bomb switches, the chance time and the final badge
 * sequence. Public entry points such as SetSwordBomb, SetChanceWait and SetFinalAttack set
 * DragonFieldState and usually start a fade; the fade-out callback then calls ChangeTask and
 * CameraTask, which both branch on that state. The nested task calls back into the outer class
 * through SetSwordBomb(true), setChanceTimeMiss and endChance.
 */
using UnityEngine;

/// <summary>
/// ドラゴン戦フィールドクラス
/// </summary>
public class BattleFieldDragon : BattleFieldCobra
{

	/// <summary>カメラ初期化位置</summary>
	private const float cCameraAimPositionForDragon = 40.0f;
	/// <summary>カメラ必殺開始時初期化位置</summary>
	private const float cCameraAimPositionSpecialIdle = 110.0f;
	/// <summary>カメラ必殺終了時初期化位置</summary>
	private const float cCameraAimPositionFinalStart = -70.0f;
	/// <summary>カメラ必殺終了時最終位置</summary>
	private const float cCameraAimPositionFinaEnd = 110.0f;

	///ゾーン切り替え開始時のフェードアウト開始時間
	private const float cInitRGFadeOutStartTime = 1.5f;
	///ゾーン切り替え開始時に視点を合わせるカウント
	private const float cInitRGCameraCount = 2.5f;
	///ゾーン切り替え開始時のフェードアウトの時間
	private const float cInitRGFadeOutScreenTime = 0.5f;

	///ゾーン切り替え開始時に視点を合わせるカウント(UG)
	private const float cInitUGCameraCount = 1.5f;

	/// <summary>ドラゴンの掃除機能ON tick</summary>
	private const float cVacuumStartTime = 3.0f;
	/// <summary>フィールド戻る時のフェード時間</summary>
	private const float cFinalFadeOutTime = 0.3f;

	/// <summary>フィールド戻る時のフェード時間</summary>
	private const float cFinalFadeInTime = 2.5f;

	/// <summary>ハバキリ回復時の時間</summary>
	private const int cVacuumRecovery = 10;

	/// <summary>ドラッグ有効になるまでの待ち時間</summary>
	private const float cDragWaitTime = 0.5f;

	/// <summary>移動制限用の当たり判定数</summary>
	private const int cFieldCollisionNum = 4;

	/// <summary>移動制限横長</summary>
	private const float cFieldCollisionRange_L = (408.0f);
	/// <summary>移動制限横短</summary>
	private const float cFieldCollisionRange_M = (288.0f);
	/// <summary>移動制限縦</summary>
	private const float cFieldCollisionHegiht = (288.0f);

	///　スペシャルエフェクト開始からの待ち時間
	private const float cSpecialWait = 1.5f;
	private const float spTouchEnd = 0.1f;
	private float theatreTimer = 0;

	/// <summary>
	/// Cooldown after a chance ends. ChangeTask sets it to cSpecialWait (1.5 s) on
	/// SpecialChanceEnd, and Update counts it down, turning IsAcceptableSpecialChance back on once
	/// it drops below zero.
	/// </summary>
	private float mSpecialTimer = 0;
	/// <summary>
	/// Camera aim height for the chance view. It is set only in Func_StartDirectUpperInit to the
	/// upper field's mid-height plus 62, and CameraTask reads it for ChanceWaitStart, so the
	/// opening sequence must run first.
	/// </summary>
	private float mHeadCameraAimPosition;
	/// <summary>
	/// Time the drag or push has been held on the boss, for partner 1. It is reset to zero whenever
	/// the gesture changes or leaves the boss.
	/// </summary>
	private float spTouchTime = 0;
	/// <summary>
	/// Makes sure Func_ChanceWait starts the vacuum only once per chance. Func_ChanceWait_Init
	/// clears it.
	/// </summary>
	private bool vacuumFlg = false;
	/// <summary>
	/// Rate and direction of the badge palette pulse in final-attack phase 4. It starts at 60 and
	/// then alternates between -30 and 30.
	/// </summary>
	private float fadeDir = 0;
	/// <summary>
	/// Palette value driven up and down by fadeDir while the game waits for the badge touch.
	/// </summary>
	private float fade = 0;
	/// <summary>
	/// Badge alpha during final-attack phase 2. It rises from 0 until it passes 1.
	/// </summary>
	private float alpha = 0;
	/// <summary>
	/// Step within Func_FinalAttackWait. The incrimentFinalPhase fade callback also advances it, so
	/// it can change outside the state function.
	/// </summary>
	private int Phase = 0;
	/// <summary>
	/// Short timer for final-attack phase 3, reset when phase 2 ends.
	/// </summary>
	private float PhaseTimer = 0;

	/// <summary>
    /// ドラゴン飛翔物表示クラス
    /// </summary>
    public class DragonRGEffect : TaskBase
    {
		/// <summary>ドラゴンの描画優先度</summary>
		public const float cDragonPriority = 47.0f;
		/// <summary>パートナーの描画優先度</summary>
		private const float cPartnersPriority = 47.01f;
		/// <summary>ヨシュアの描画優先度</summary>
		private const float cJoshuaPriority = 46.99f;
		/// <summary>ドラゴンの幅</summary>
		public const float cDragonWidth = 200.0f;
		/// <summary>ドラゴンの高さ</summary>
		public const float cDragonHeight = 350.0f;
		/// <summary>ソード爆弾チャージ1の時間</summary>
		private const float cSwordBombCharge1Frame = 3.0f;
		/// <summary>ソード爆弾チャージ0の時間</summary>
		private const float cSwordBombCharge0Frame = 1.5f;
		/// <summary>ソード爆弾チャージ0のSE間隔</summary>
		private const float cSwordBombCharge0SELoop = 0.2f;
		/// <summary>ソード爆弾チャージ1のSE間隔</summary>
		private const float cSwordBombCharge1SELoop = 0.4f;
		/// <summary>吸収ループの時間</summary>
		private const float cVacuumLoopFrmTime = 0.8666667f;
		/// <summary>回復表示までの時間</summary>
		private const float cDisplayRecover = 0.3f;

        /// <summary>Bossアニメシート計算に必要な情報の定義</summary>
        public enum eAnimAID
        {
            Boss06_R_00_01_0,
            Boss06_R_00_02_0,
            Boss06_R_00_03_0,
            Boss06_R_00_04_0,
            Boss06_R_10_01_0,
            Boss06_R_10_02_0,
            Boss06_R_10_03_0,
            Boss06_R_10_04_0,
            Boss06_R_00_idle,
            Boss06_R_10_shot,
        }
        /// <summary>Bossアニメシート計算に必要な情報の定義</summary>
        public enum eAnimBID
        {
            /// <summary>
            /// Each member's value is its position in the list, and these values go straight to
            /// PlayAnimation on sprites made from the Boss06r_b prefab. Reordering or inserting
            /// members changes which animation plays for the sword bomb and for the partner auras.
            /// </summary>
            boss06_body,
            Boss06_R_10_eff1_0,
            Boss06_R_10_eff1_1,
            Boss06_R_10_eff1_2,
            Boss06_R_10_eff1_3,
            Boss06_R_10_eff1_4,

            Boss06_R_20_01_0,
            Boss06_R_20_02_0,
            Boss06_R_20_03_0,
            Boss06_R_20_04_0,
            Boss06_R_pc1_0,
            Boss06_R_pc1_1,
            Boss06_R_pc2_0,
            Boss06_R_pc2_1,
            Boss06_R_pc3_0,
            Boss06_R_pc3_1,

			N_Boss06_R_pc1_0,
			N_Boss06_R_pc1_1,
			N_Boss06_R_pc2_0,
			N_Boss06_R_pc2_1,
			N_Boss06_R_pc3_0,
			N_Boss06_R_pc3_1,

            Boss06_R_20_absorb,
        }

        /// <summary>描画Sprite関連の定義</summary>
        private enum eAnimSpriteID
        {
            /// <summary>
            /// Indexes SpriteList. Max is the array length.
            /// </summary>
            AnimA,
            AnimB,
            Max,
        }
        /// <summary>
        /// Values index the outer rows of every offset table built in makeSftAnmTable, so each
        /// table has six rows in this order: Idle 0, Attack0 1, Attack1 2, Vacuum0 3, Vacuum1 4,
        /// Vacuum2 5. Adding a motion needs a new row in all five tables.
        /// </summary>
        private enum eMotionType
        {
            Idle,
            Attack0,
            Attack1,
            Vacuum0,
            Vacuum1,
            Vacuum2,

            Max,
        }
        /// <summary>
        /// Indexes mPartnersSprites, mPartnerAnimOffsetObjects and mPartnersOffsetTable. The 0, 1
        /// and 2 passed to SetAuraEnable and the outer TargetPartnerID follow the same order.
        /// </summary>
        private enum ePartnerType
        {
            Shiki,
            Beat,
            Joshua,

            Max,
        }
        private enum eVirtualAnimID
        {
            Idle,
            Shot_Loop,
            Shot_Attack,
            Heal_Start,
            Heal_Loop,
            Heal_End,

            Max,
        }
        private eVirtualAnimID VirtualAnimID { get; set; }
		/// <summary>
		/// The SpriteList entry that currently carries the dragon animation: AnimB for the three
		/// vacuum motions, otherwise AnimA. UpdateTask does nothing while it is null, so nothing
		/// animates until FirstAnimSetUp or SetOffsetAnime assigns it.
		/// </summary>
		private AnimSprite ReferenceSprite { get; set; }            //！Y座標を幅とする
		private AnimSprite[] SpriteList { get; set; }                //！描画用Sprite
        /// <summary>
        /// Instantiated from the B prefab, so it takes eAnimBID indices.
        /// </summary>
        private AnimSprite SwordBombSprite { get; set; }            //! ソード爆弾エフェクトSprite

        /// <summary>Boss06クラス</summary>
        public elledex.BOSS06 DragonBase { get; set; }
        /// <summary>戦闘カメラ</summary>
        private BattleCamera BattleCameraObject { get; set; }
        /// <summary>ドラゴンフィールド配置情報</summary>
        private BattleField.BattleFieldParam DragonFieldParam { get; set; }
        /// <summary>ドラゴンクラス参照用</summary>
        private BattleFieldDragon DragonFieldObject { get; set; }

        /// <summary>
        /// Screen-space anchor in upper-field coordinates. Every animated sprite is placed relative
        /// to it, and the outer class uses it for the recovery number and sounds.
        /// </summary>
        public Vector2 BasePosition { get; private set; }       //! 絶対座標
        //パーツを部分を追加
        private Vector2 DragonBodyPosition { get; set; }
        /// <summary>
        /// Step counter shared by the SwordBombWait, SwordBomb and Vacuum state functions.
        /// SwordBombWait and Vacuum reset it in their init functions. SwordBomb has no init, so on
        /// entry it continues from whatever value the counter already holds.
        /// </summary>
        private int Phase { get; set; }
		/// <summary>
		/// Measures the gap between repeated charge sounds. It is reset each time a sound plays.
		/// </summary>
		private float SETimer { get; set; }
		/// <summary>ゾーン変更時間</summary>
		private float PhaseTimer { get; set; }


		private AnimSprite ShikiBallSprite { get; set; }    //! 獅機玉エレメント
		private AnimSprite BeatBallSprite { get; set; }     //! 蟲邪玉エレメント
		private AnimSprite JoshuaBallSprite { get; set; }   //! 娼主玉エレメント
		private int PartnerID { get; set; }                 //! 対象となるパートナー玉エレメント       

		/// <summary>
		/// Set when a partner or dragon offset sequence reaches its end, whether it loops or not,
		/// and cleared by SetOffsetAnime. State code polls it through BtlEnmExt_IsEnd, so a step
		/// advances as soon as the first of the four sequences finishes.
		/// </summary>
		private bool mIsAnimeEnd;
		/// <summary>
		/// Row used when S_FuncDraw restarts a finished sequence.
		/// </summary>
		private eMotionType mNowMotionType;
		/// <summary>
		/// While false, S_FuncDraw moves nothing. SetEnableDragon is the only writer.
		/// </summary>
		private bool isEnableDragon = false;

		/// <summary>
		/// Holds the same three objects as ShikiBallSprite, BeatBallSprite and JoshuaBallSprite, in
		/// ePartnerType order, so code can update them in a loop.
		/// </summary>
		private AnimSprite[] mPartnersSprites;					//! 描画用Sprite

		private AnimSprite DragonBodySprite;

		private BossAnimOffset[] mPartnerAnimOffsetObjects;
		private BossAnimOffset mDragonAnimOffsetObject;
		private BossAnimOffset mChargeAnimOffsetObject;
		/// <summary>
		/// Scale applied to every sprite, 1.5 by default and 1.75 on screens that need iPad
		/// processing. Offsets are multiplied by mMagAll / 1.5 on those screens so that motion
		/// keeps up with the larger art.
		/// </summary>
		float mMagAll = 1.5f;

		/// <summary>
		/// Indexed as [motion][step]. Each step carries an animation ID, and SetOffsetAnime plays
		/// the ID of step 0.
		/// </summary>
		private BossAnimOffset.SetAnimOffsetParam[][] cDragonOffsetTable;
		/// <summary>
		/// Indexed as [partner][motion][step].
		/// </summary>
		private BossAnimOffset.SetAnimOffsetParam[][][] mPartnersOffsetTable;
		/// <summary>
		/// Indexed as [motion][step]. The offset is added to every partner and dragon position, so
		/// it shakes the whole group.
		/// </summary>
		private BossAnimOffset.SetAnimOffsetParam[][] mChargeOffsetTable;
		private eMotionType mMotionType;
		/// <summary>
		/// END leaves a sequence stopped after its last step so that state code can wait on it.
		/// LOOP makes S_FuncDraw restart it from the same row.
		/// </summary>
		private enum BTLANIM_EOA_ : int { END, LOOP, };
		private BTLANIM_EOA_ mDivAnimType = BTLANIM_EOA_.LOOP;
		/// <summary>
		/// Set in Vacuum phase 2 and cleared by the outer Func_ChanceWait_Init. While it is true,
		/// the outer TouchCheck returns early, so touches no longer start the special effect.
		/// </summary>
		public bool isRecovering = false;

		/// <summary>
		/// Table coordinates are written at one third scale and multiplied by 3 here. For example,
		/// (4, 8) becomes an offset of (12, 24). inFrame passes through unchanged.
		/// </summary>
		private BossAnimOffset.SetAnimOffsetParam getOnePos(int inFrame, float inX, float inY)
		{
			return new BossAnimOffset.SetAnimOffsetParam(inFrame, new Vector2(inX * 3, inY * 3));
		}
		/// <summary>
		/// Also stores id, which SetOffsetAnime later reads back as the step's AnimID.
		/// </summary>
		private BossAnimOffset.SetAnimOffsetParam getOnePos(int inFrame, float inX, float inY, int id)
		{
			return new BossAnimOffset.SetAnimOffsetParam(inFrame, new Vector2(inX * 3, inY * 3), id);
		}

		/// <summary>
		/// Zero offset with an animation ID only. The dragon table uses this form for every motion
		/// but Idle.
		/// </summary>
		private BossAnimOffset.SetAnimOffsetParam getOnePos(int inFrame, int id)
		{
			return new BossAnimOffset.SetAnimOffsetParam(inFrame, new Vector2(0, 0), id);
		}
		/// <summary>
		/// Builds the offset tables and creates one BossAnimOffset runner for each partner, one for
		/// the dragon and one for the charge shake. The constructor calls it last, and it must run
		/// before any SetOffsetAnime or S_FuncDraw, because those index these arrays directly.
		/// </summary>
		private void makeSftAnmTable()
		{
			#region parts Table
			// Each inner array is one motion row in eMotionType order. Idle and Attack1 have
			// several steps, and some steps repeat a position to hold it.
			BossAnimOffset.SetAnimOffsetParam[][] shikiTable = new BossAnimOffset.SetAnimOffsetParam[][]
   				{
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(12, -0.5f, 0.0f),
						getOnePos(17, 4, +8f),
						getOnePos(18, 7.2f, 6.5f),
						getOnePos(19, 1.0f, 4.0f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(2, 1.5f, 7f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(12, 5.5f, 4.3f),
						getOnePos(4, 5.5f, 4.3f),
						getOnePos(8, 1.0f, 2.3f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(1, 3f, 8.0f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(1, 5f, 5f),
						getOnePos(1, 5f, 5f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(8, -1f, 2.5f),
					},
				};

			BossAnimOffset.SetAnimOffsetParam[][] beatTable = new BossAnimOffset.SetAnimOffsetParam[][]
   				{
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(12, -1.0f, 1.1f),
						getOnePos(17, 2, +10f),
						getOnePos(18, 12.0f, 5.8f),
						getOnePos(19, 4.5f, 2.2f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(2, 0.2f, +9.2f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(12, 10f, 4),
						getOnePos(4, 10f, 4),
						getOnePos(8, 4f, 1f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(1, 2f, 10.0f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(1, 9.5f, 4.0f),
						getOnePos(1, 9.5f, 4.0f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(8, 4.2f, 1.5f),
					},
				};

			BossAnimOffset.SetAnimOffsetParam[][] joshuaTable = new BossAnimOffset.SetAnimOffsetParam[][]
   				{
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(12, -1.0f, 1.0f),
						getOnePos(17, 6, +8f),
						getOnePos(18, 8.2f, 3.0f),
						getOnePos(19, 2.0f, 1.0f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(2, 5.0f, 8.0f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(12, 8f, 1.0f),
						getOnePos(4, 8f, 1.0f),
						getOnePos(8, 2.4f, -0.3f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(1, 5f, 8.0f), 
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(1, 6f, 3.0f),
						getOnePos(1, 6f, 3.0f),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(8, 1.0f, 0.0f),
					},
				};
   			#endregion

			// The fourth argument is the animation ID. IDs 0 to 9 are spread across the six rows,
			// and the Idle row also bobs slightly. For example, Attack0 starts animation 4 and
			// Vacuum1 starts 7.
			cDragonOffsetTable = new BossAnimOffset.SetAnimOffsetParam[][]
   				{
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(12,	1.0f, -1f,	0),
						getOnePos(17,	1.0f, 0f,	1),
						getOnePos(18,	1.0f, 1f,	2),
						getOnePos(19,	-1, 0f,		3),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(2, 4),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(12, 5),
						getOnePos(4, 6),
						getOnePos(8, 7),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(1, 6),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(1, 7),
						getOnePos(1, 8),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(8, 9),
					},
				};

			// Only the Attack0 and Vacuum1 rows move. Attack0 steps x through -3, 0, 3, 0 after
			// scaling, and Vacuum1 alternates between 0 and 3, which gives a horizontal jitter.
			// Every other row stays at zero.
			mChargeOffsetTable = new BossAnimOffset.SetAnimOffsetParam[][]
   				{
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(12, 0, 0),
						getOnePos(17, 0, 0),
						getOnePos(18, 0, 0),
						getOnePos(19, 0, 0),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(2, -1, 0),
						getOnePos(2, 0, 0),
						getOnePos(2, 1, 0),
						getOnePos(2, 0, 0),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(12, 0, 0),
						getOnePos(4, 0, 0),
						getOnePos(8, 0, 0),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(1, 0, 0),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(2, 0, 0),
						getOnePos(2, 1, 0),
						getOnePos(2, 0, 0),
						getOnePos(2, 1, 0),
					},
					new BossAnimOffset.SetAnimOffsetParam[] {
						getOnePos(8, 0, 0),
					},
				};

			// Order must match ePartnerType: Shiki, Beat, Joshua.
			mPartnersOffsetTable = new BossAnimOffset.SetAnimOffsetParam[][][] {
				shikiTable,
				beatTable,
				joshuaTable,
			};
			mPartnerAnimOffsetObjects = new BossAnimOffset[(int)ePartnerType.Max];
			for (int i = 0; i < (int)ePartnerType.Max; i++) {
				mPartnerAnimOffsetObjects[i] = new BossAnimOffset(); //Offsetのローカルな計算
			}
			mDragonAnimOffsetObject = new BossAnimOffset();
			mChargeAnimOffsetObject = new BossAnimOffset();
		}
        /// <summary>
        /// 初期化
        /// </summary>
		public DragonRGEffect( BattleFieldDragon inDragonFieldObject, BattleField.BattleFieldParam inFDragonFieldParam)
            :base("DragonRGEffect" )
        {
            // Kept so that state functions can call back into the field, for example
            // SetSwordBomb(true), setChanceTimeMiss and endChance.
            DragonFieldObject = inDragonFieldObject;
            DragonFieldParam = inFDragonFieldParam;
			BattleCameraObject = BattleCamera.GetBattleCamera;

            // Spriteクラスの生成
            SpriteList = new AnimSprite[(int)eAnimSpriteID.Max];
            // A
            PackedSprite prefabA = (PackedSprite)PackedSprite.LoadFromResource("Prefabs/Boss/Boss06r_a");
            // Both sheets start hidden with camera mapping set. SetOffsetAnime decides which one
            // is shown.
            SpriteList[(int)eAnimSpriteID.AnimA] = new AnimSprite(PackedSprite.Instantiate(prefabA, Vector3.zero, Quaternion.identity));
            SpriteList[(int)eAnimSpriteID.AnimA].Sprite.name = "DragonAnim_A";
            SpriteList[(int)eAnimSpriteID.AnimA].Sprite.CalcCamera = CalcCamera.GetCamera;
            SpriteList[(int)eAnimSpriteID.AnimA].SetShow(false);

            // B
            PackedSprite prefabB = (PackedSprite)PackedSprite.LoadFromResource("Prefabs/Boss/Boss06r_b");
            SpriteList[(int)eAnimSpriteID.AnimB] = new AnimSprite(PackedSprite.Instantiate(prefabB, Vector3.zero, Quaternion.identity));
            SpriteList[(int)eAnimSpriteID.AnimB].Sprite.name = "DragonAnim_B";
            SpriteList[(int)eAnimSpriteID.AnimB].Sprite.CalcCamera = CalcCamera.GetCamera;
            SpriteList[(int)eAnimSpriteID.AnimB].SetShow(false);

            // Sword bomb エフェクト
            SwordBombSprite = new AnimSprite(PackedSprite.Instantiate(prefabB, Vector3.zero, Quaternion.identity));
            SwordBombSprite.Sprite.CalcCamera = CalcCamera.GetCamera;
			SwordBombSprite.SetShow(false);
            // Final　エフェクトのみ
			ShikiBallSprite = new AnimSprite(PackedSprite.Instantiate(prefabB, Vector3.zero, Quaternion.identity));
			ShikiBallSprite.Sprite.CalcCamera = CalcCamera.GetCamera;
			ShikiBallSprite.SetShow(false);

			BeatBallSprite = new AnimSprite(PackedSprite.Instantiate(prefabB, Vector3.zero, Quaternion.identity));
			BeatBallSprite.Sprite.CalcCamera = CalcCamera.GetCamera;
			BeatBallSprite.SetShow(false);

			JoshuaBallSprite = new AnimSprite(PackedSprite.Instantiate(prefabB, Vector3.zero, Quaternion.identity));
			JoshuaBallSprite.Sprite.CalcCamera = CalcCamera.GetCamera;
			JoshuaBallSprite.SetShow(false);

			ShikiBallSprite.Sprite.name = "ShikiBall";
			JoshuaBallSprite.Sprite.name = "JoshuaBall";
			BeatBallSprite.Sprite.name = "BealBall";

			// Stores references, not copies, so hiding or moving an entry here affects the named
			// sprite.
			mPartnersSprites = new AnimSprite[(int)ePartnerType.Max];
			mPartnersSprites[(int)ePartnerType.Shiki] = ShikiBallSprite;
			mPartnersSprites[(int)ePartnerType.Beat] = BeatBallSprite;
			mPartnersSprites[(int)ePartnerType.Joshua] = JoshuaBallSprite;
            // Final　本体
			DragonBodySprite = new AnimSprite(PackedSprite.Instantiate(prefabB, Vector3.zero, Quaternion.identity));
			DragonBodySprite.Sprite.CalcCamera = CalcCamera.GetCamera;
			DragonBodySprite.SetShow(false);


            Rect screenRect = DragonFieldParam.ScreenRect;
            // Horizontal centre of the upper field's rect, shifted 96 (384 / 2 / 2) down from its
            // vertical centre. For example, a rect at (0, 0) sized 960 by 640 gives (480, 416).
            Vector2 tmpScPos = new Vector2(screenRect.xMin + screenRect.width / 2, screenRect.yMin + screenRect.height / 2 + ((384 / 2)/2));
            BasePosition = tmpScPos;
			//parts追加
			mMagAll = 1.5f;
			// The body sits 120 above BasePosition. With the numbers above that is y 296. On iPad
			// screens BasePosition moves up 30 and the body sits 80 above it, 110 above the
			// unadjusted base in total.
			DragonBodyPosition = new Vector2(BasePosition.x, BasePosition.y - 120);
			//iPad用
			if (CalcCamera.IsNeedIPadScreenProccess()) {
				mMagAll = 1.75f;
				BasePosition = new Vector2( BasePosition.x, BasePosition.y - 30);
				DragonBodyPosition = new Vector2(BasePosition.x, BasePosition.y - 80);
			}

			// Applies one uniform scale to every sprite the task owns. The x and y scale always
			// match and z stays 1.
			foreach (AnimSprite s in SpriteList) {
				s.transform.localScale = new Vector3(mMagAll, mMagAll, 1.0f);
			}
			SwordBombSprite.transform.localScale = new Vector3(mMagAll, mMagAll, 1.0f);
			foreach (AnimSprite s in mPartnersSprites) {
				s.transform.localScale = new Vector3(mMagAll, mMagAll, 1.0f);
			}
			DragonBodySprite.transform.localScale = new Vector3(mMagAll, mMagAll, 1.0f);
            // Only SwordBombWait and Vacuum reset Phase when they are entered.
            State.Add(new StateFuncs.StateFuncBase("Idle", Func_Idle, Func_Idle_Init));
			State.Add(new StateFuncs.StateFuncBase("SwordBombWait", Func_SwordBombWait, Func_SwordBombWait_Init));
			State.Add(new StateFuncs.StateFuncBase("SwordBomb", Func_SwordBomb, null));
			State.Add(new StateFuncs.StateFuncBase("PartnerWait", Func_PartnerWait, null));			
			State.Add(new StateFuncs.StateFuncBase("Vacuum", FUnc_Vacuum, Func_Vacuum_Init));

			isEnableDragon = false;
			makeSftAnmTable();
		}

		/// <summary>
		/// Per-frame placement. The charge shake is advanced first because its offset is added to
		/// every sprite. Each partner is then placed, then the dragon, all relative to BasePosition
		/// with x mirrored. A sequence that ends restarts from mNowMotionType when the mode is
		/// LOOP, while the charge sequence always restarts. Finally SetPriority rewrites z, because
		/// ScreenToGlobal here gets z 0.
		/// </summary>
		private void S_FuncDraw()
		{
			float factor = Time.deltaTime;
			if (isEnableDragon) {
				Vector2 chargeOfs = mChargeAnimOffsetObject.UpdateAnimOffset(null, false, factor);

				if (mChargeAnimOffsetObject.IsAnimOffsetEnd) {
					mChargeAnimOffsetObject.AnimOffsetInit(mChargeOffsetTable[(int)mNowMotionType]);
				}

				for (int i = 0; i < (int)ePartnerType.Max; ++i) {
					BossAnimOffset animObj = mPartnerAnimOffsetObjects[i];
					AnimSprite sprite = mPartnersSprites[i];
					Vector2 offset = animObj.UpdateAnimOffset(sprite, false, factor);
					if (CalcCamera.IsNeedIPadScreenProccess()) 
						offset = offset.normalized * (offset.magnitude * mMagAll / 1.5f );
					// Table x values are negated, so a positive table x moves the sprite left on
					// screen.
					sprite.transform.position = CalcCamera.ScreenToGlobal(BasePosition + new Vector2(-offset.x, offset.y) + chargeOfs, 0);
					if (animObj.IsAnimOffsetEnd) {
						// Set whether or not the sequence loops. This is how END motions signal
						// completion to BtlEnmExt_IsEnd.
						mIsAnimeEnd = true;
						if (mDivAnimType == BTLANIM_EOA_.LOOP)
						{
							mIsAnimeEnd = true;
							animObj.AnimOffsetInit(mPartnersOffsetTable[i][(int)mNowMotionType]);
						}
					}
				}

				// Dragon offsets are zero except on Idle, but the runner is still needed because
				// it plays the animation IDs as steps advance.
				Vector2 dragOfs = mDragonAnimOffsetObject.UpdateAnimOffset(ReferenceSprite, false, factor);
				if (CalcCamera.IsNeedIPadScreenProccess())
					dragOfs = dragOfs.normalized * (dragOfs.magnitude * mMagAll / 1.5f);
				ReferenceSprite.transform.position = CalcCamera.ScreenToGlobal(BasePosition + new Vector2(-dragOfs.x, dragOfs.y) + chargeOfs, 0);
				if (mDragonAnimOffsetObject.IsAnimOffsetEnd) {
					if (mDivAnimType == BTLANIM_EOA_.LOOP)
					{
						mIsAnimeEnd = true;
						mDragonAnimOffsetObject.AnimOffsetInit(cDragonOffsetTable[(int)mNowMotionType]);
					}
				}

				SetPriority();
			}
		}

		/// <summary>
		/// Fixes the depths: dragon 47, Shiki and Beat 47.01, Joshua 46.99. S_FuncDraw calls it
		/// after placing sprites at z 0. The body and sword-bomb sprites are not touched here, so
		/// they keep the z set when they were placed.
		/// </summary>
		private void SetPriority()
		{
			Vector3 position = Vector3.zero;
			if (ReferenceSprite != null) {
				position = ReferenceSprite.Position;
				position.z = cDragonPriority;
				ReferenceSprite.Position = position;
			}
			if (ShikiBallSprite != null) {
				position = ShikiBallSprite.Position;
				position.z = cPartnersPriority;
				ShikiBallSprite.Position = position;
			}

			if (BeatBallSprite != null) {
				position = BeatBallSprite.Position;
				position.z = cPartnersPriority;
				BeatBallSprite.Position = position;
			}

			if (JoshuaBallSprite != null) {
				position = JoshuaBallSprite.Position;
				position.z = cJoshuaPriority;
				JoshuaBallSprite.Position = position;
			}
		}

        /// <summary>
        /// 解放
        /// </summary>
        public void ReleaseTexture()
        {
            foreach (AnimSprite s in SpriteList)
            {
                s.DeleteSprite();
            }
            SpriteList = null;
            ReferenceSprite = null;
            SwordBombSprite.DeleteSprite();
            SwordBombSprite = null;
        }

		/// <summary>
		/// Lets the outer class place popups and sounds relative to the dragon's depth.
		/// </summary>
		public float getDragonPriority()
		{
			return cDragonPriority;
		}

        /// <summary>
        /// 全Spriteを非表示状態にする
        /// </summary>
        private void HideAll()
        {
			for (int i = 0; i < SpriteList.Length; i++) {
				SpriteList[i].SetShow(false);
			}
            JoshuaBallSprite.SetShow(false);
            BeatBallSprite.SetShow(false);
            ShikiBallSprite.SetShow(false);
            DragonBodySprite.SetShow(false);
        }

        /// <summary>
        /// アニメーションが終了したか？(アニメの終了監視頻度は1fps)
        /// </summary>
        private bool BtlEnmExt_IsEnd()
        {
			return mIsAnimeEnd;
        }

        /// <summary>
        /// 各アニメーションの開始時の情報更新
        /// </summary>
		private void SetOffsetAnime( eMotionType type, BTLANIM_EOA_ looptype ) {
			for (int i = 0; i < (int)ePartnerType.Max; ++i) {
				mPartnerAnimOffsetObjects[i].AnimOffsetInit( mPartnersOffsetTable[i][(int)type] );
			}
			for (int i = 0; i < SpriteList.Length; ++i) {
				SpriteList[i].Hide(true);
			}
			// Range check on enum order, so it relies on Vacuum0, Vacuum1 and Vacuum2 staying
			// adjacent.
			if( (int)type >= (int)eMotionType.Vacuum0
			&&  (int)type <= (int)eMotionType.Vacuum2 ) {
				ReferenceSprite = SpriteList[(int)eAnimSpriteID.AnimB];
			} else {
				ReferenceSprite = SpriteList[(int)eAnimSpriteID.AnimA];
			}
			mDragonAnimOffsetObject.AnimOffsetInit(cDragonOffsetTable[(int)type]);
			mChargeAnimOffsetObject.AnimOffsetInit(mChargeOffsetTable[(int)type]);
			mIsAnimeEnd = false;
			mDivAnimType = looptype;
			mNowMotionType = type;

			// Places the sprite at the anchor immediately so it does not show at its old position
			// for a frame before S_FuncDraw runs.
			ReferenceSprite.transform.position = CalcCamera.ScreenToGlobal(BasePosition, cDragonPriority);
			ReferenceSprite.PlayAnimation(cDragonOffsetTable[(int)type][0].AnimID);
			ReferenceSprite.SetShow( true );

			DragonBodySprite.SetShow(true);
			for (int i = 0; i < mPartnersSprites.Length; ++i) {
				mPartnersSprites[i].transform.position = CalcCamera.ScreenToGlobal(BasePosition, 0f);
				mPartnersSprites[i].SetShow(true);
			}
		}

		/// <summary>
		/// Sets up the opening view with fixed animation indices on the orbs and the looping first
		/// animation on AnimA. It is the only place the body sprite gets a position, half a unit
		/// deeper than the dragon.
		/// </summary>
		public void FirstAnimSetUp()
		{
			ShikiBallSprite.PlayAnimation((int)cVacuumRecovery);
			JoshuaBallSprite.PlayAnimation(12);
			BeatBallSprite.PlayAnimation(14);
			ReferenceSprite = SpriteList[(int)eAnimSpriteID.AnimA];
			ReferenceSprite.PlayAnimation((int)0, true);
			Vector3 position = CalcCamera.ScreenToGlobal(DragonBodyPosition, cDragonPriority + 0.5f);
			DragonBodySprite.transform.position = position;
			ShikiBallSprite.SetShow(true);
			JoshuaBallSprite.SetShow(true);
			BeatBallSprite.SetShow(true);
			ReferenceSprite.SetShow(true);
			DragonBodySprite.PlayAnimation(0, true);
			DragonBodySprite.SetShow(true);
		}

		#region アニメーションごとの処置コード 
		public void S_ProcIdle() { SetOffsetAnime(eMotionType.Idle, BTLANIM_EOA_.LOOP); }
		public void S_ProcFinalAttack() { }
		public void S_ProcAttack0_0() { }
		public void S_ProcAttack0_1() { }
		/// <summary>
		/// The Vacuum state's init resets Phase, so each call restarts the sequence from phase 0.
		/// </summary>
		public void S_ProcVacuum() { 
			State.SetState("Vacuum");
		}
		#endregion

        /// <summary>
        /// Breaks off any sword-bomb or vacuum sequence and returns to the looping Idle motion.
        /// </summary>
        public void SetIdle()
        {
			S_ProcIdle();
            State.SetState("Idle");
        }

		#region State方式
		private void Func_Idle_Init()
		{
			S_ProcIdle();
		}

		private void Func_Idle()
		{
		}

		private void Func_SwordBombWait_Init()
		{
			Phase = 0;
			PhaseTimer = 0;
			S_ProcAttack0_0();
		}

		/// <summary>
		/// 演出開始
		/// </summary>
		private void Func_SwordBombWait()
		{

			// Timed charge. Phase 0 starts Attack0 and the looping charge effect. Phase 1 repeats
			// a sound every 0.2 s and moves on after 1.5 s. Phase 2 repeats a sound every 0.4 s
			// and after 3.0 s starts Attack1 and the burst. Phase 3 waits for the motion to end,
			// then asks the field to switch back. Counting from phase 1, the burst comes 4.5 s
			// after the start.
			switch (Phase)
			{
				case 0:
					SetOffsetAnime(eMotionType.Attack0, BTLANIM_EOA_.END);

					SwordBombSprite.PlayAnimation((int)eAnimBID.Boss06_R_10_eff1_1, true);
					SwordBombSprite.SetShow(true);

					Vector2 sbPos = BasePosition;
					sbPos.x += -12;
					sbPos.y += -9;
					// 0.012 in front of the dragon's depth, at 46.988.
					SwordBombSprite.Position = CalcCamera.ScreenToGlobal(sbPos, cDragonPriority - 0.012f);
					BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B011_sword_bomb01, SwordBombSprite.Position);

					Phase++;
					PhaseTimer = 0;
					SETimer = 0;
					break;
				case 1:
					PhaseTimer += Time.deltaTime;
					SETimer += Time.deltaTime;
					if (SETimer > 0.2f)
					{
						BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B011_sword_bomb01, SwordBombSprite.Position);
						SETimer = 0;
					}

					if (PhaseTimer >= 1.5f)
					{
						BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B010_sword_bomb02, SwordBombSprite.Position);
						SwordBombSprite.PlayAnimation((int)eAnimBID.Boss06_R_10_eff1_2, true);
						PhaseTimer = 0;
						SETimer = 0;
						Phase++;
					}
					break;
				case 2:
					PhaseTimer += Time.deltaTime;
					SETimer += Time.deltaTime;
					if (SETimer >= 0.4f)
					{
						BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B010_sword_bomb02, SwordBombSprite.Position);
						SETimer = 0;
					}
					if (PhaseTimer >= 3.0f)
					{
						SetOffsetAnime(eMotionType.Attack1, BTLANIM_EOA_.END);
						SwordBombSprite.PlayAnimation((int)eAnimBID.Boss06_R_10_eff1_0);
						BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B011_sword_bomb03, SwordBombSprite.Position);
						Phase++;
					}
					break;
				case 3:
					// After SetSwordBomb(true), Phase moves to 4, which no case handles, so the
					// field callback is made only once.
					if (BtlEnmExt_IsEnd())
					{
						DragonFieldObject.SetSwordBomb(true);
						Phase++;
					}
					break;
			}
		}

		/// <summary>
		/// エフェクトをループ再生
		/// </summary>
		private void Func_SwordBomb()
		{
			// Same timing as SwordBombWait, driven by the effect sprite alone. Phase 2 hides the
			// sprite once its animation stops and reports to the field. Phase 3 then does nothing,
			// so the report is made once.
			switch (Phase)
			{
				case 0:
					SETimer += Time.deltaTime;

					if (SETimer >= 0.2f)
					{
						SETimer = 0;
						BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B011_sword_bomb01, SwordBombSprite.Position);
					}

					PhaseTimer += Time.deltaTime;
					if (PhaseTimer >= 1.5f)
					{
						SwordBombSprite.PlayAnimation((int)eAnimBID.Boss06_R_10_eff1_2);
						PhaseTimer = SETimer = 0;
						Phase = 1;
						S_ProcAttack0_1();
						BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B011_sword_bomb02, SwordBombSprite.Position);
					}

					break;
				case 1:
					SETimer += Time.deltaTime;

					if (SETimer >= 0.4)
					{
						SETimer = 0;
						BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B011_sword_bomb02, SwordBombSprite.Position);
					}

					PhaseTimer += Time.deltaTime;
					if (PhaseTimer >= 3.0f)
					{
						SwordBombSprite.PlayAnimation((int)eAnimBID.Boss06_R_10_eff1_0);
						Phase = 2;
						BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B011_sword_bomb03, SwordBombSprite.Position);
					}
					break;
				case 2:
					// Hides the sprite only while it is shown and its animation has stopped.
					if (SwordBombSprite.IsShow() && !SwordBombSprite.IsAnimating())
					{
						SwordBombSprite.Hide(true);
					}
					if (!SwordBombSprite.IsAnimating())
					{
						DragonFieldObject.SetSwordBomb(true);
						Phase = 3;
					}
					break;
				case 3:
					break;
			}
		}

		private void Func_Vacuum_Init()
		{
			Phase = 0;
		}

		private void FUnc_Vacuum()
		{
			// Vacuum0 plays once. Vacuum1 then loops for cVacuumLoopFrmTime (about 0.87 s).
			// Vacuum2 starts with isRecovering set, which ends the player's touch window. When
			// Vacuum2 finishes, the boss heals. After a further 0.3 s the chance ends and the task
			// returns to Idle.
			switch (Phase) {
				case 0:
					SoundManager.PlaySE3D(SoundManager.eSELabel.SE_B011_koukyuu_kyuushuu01, CalcCamera.ScreenToGlobal(BasePosition, cDragonPriority));
					SetOffsetAnime(eMotionType.Vacuum0, BTLANIM_EOA_.END);
					Phase++;
					break;
				case 1:
					if (BtlEnmExt_IsEnd()) {
						SetOffsetAnime(eMotionType.Vacuum1, BTLANIM_EOA_.LOOP);
						Phase++;
						PhaseTimer = 0;
					}
					break;

				case 2:
					PhaseTimer += Time.deltaTime;
					if(PhaseTimer > cVacuumLoopFrmTime ) {
						// Set before Vacuum2 starts so that, from this frame on, the outer
						// TouchCheck ignores input.
						isRecovering = true;
						SetOffsetAnime(eMotionType.Vacuum2, BTLANIM_EOA_.END);
						Phase++;
					}
					break;
				case 3:
					if (BtlEnmExt_IsEnd()) {
						// Heals the boss and shows the amount near the dragon.
						DragonFieldObject.setChanceTimeMiss();
						Phase++;
						PhaseTimer = 0;
					}
					break;
				case 4:
					PhaseTimer += Time.deltaTime;
					if (PhaseTimer > 0.3f) {
						DragonFieldObject.endChance();
						State.SetState("Idle");
					}
					break;
			}
		}

		private void Func_PartnerWait()
		{
			switch (Phase)
			{
				case 0:
					PhaseTimer += Time.deltaTime;
					// Moves to phase 1 after more than 5 s. No other case exists, so the state
					// then does nothing.
					if (PhaseTimer > 5)
					{
						Phase = 1;
					}
					break;
			}
		}
		#endregion

		private void UpdatePosition()
		{
			S_FuncDraw();
		}

		#region Override
		/// <summary>
		/// 更新
		/// </summary>
		public override void UpdateTask()
		{
			// Keeps the state machine and drawing from touching sprites before a motion has been
			// set or after ReleaseTexture.
			if (ReferenceSprite == null)
			{
				return;
			}
			// State runs before drawing, so a motion started this frame is placed in the same
			// frame.
			State.Update();
			UpdatePosition();
		}

		/// <summary>
		/// 解放
		/// </summary>
		public override void DoFinishTask()
		{
			ReleaseTexture();
		}
		#endregion


		/// <summary>
		/// Disabling hides every animated sprite. Enabling restarts the Idle motion, so any current
		/// motion is replaced.
		/// </summary>
		public void SetEnableDragon(bool inIsEnable)
        {
			isEnableDragon = inIsEnable;
            if (!isEnableDragon)
            {
                HideAll();
            }
            else
            {
                S_ProcIdle();
            }
        }

        /// <summary>
        /// Shows the dragon in Idle, then starts the timed charge. SwordBombWait's init resets
        /// Phase and PhaseTimer.
        /// </summary>
        public void SetSwordBomb()
        {
            SetEnableDragon(true);
            State.SetState("SwordBombWait");
        }

		/// <summary>
		/// 上のドラゴン表示終了
		/// </summary>
		public void EndUpperDragon()
		{
			SwordBombSprite.Hide(true);
			foreach (AnimSprite s in SpriteList)
			{
				s.SetShow(false);
			}
			SetEnableDragon(false);
			State.SetState("Idle");
		}

		/// <summary>
		/// 対象パートナーのオーラ表示
		/// </summary>
		public void SetAuraEnable(int partnerType)
		{
			// Any value other than 0, 1 or 2 changes nothing.
			switch (partnerType)
			{
				case 0:
					mPartnersSprites[(int)ePartnerType.Shiki].PlayAnimation((int)eAnimBID.Boss06_R_pc1_1);
					break;
				case 1:
					mPartnersSprites[(int)ePartnerType.Beat].PlayAnimation((int)eAnimBID.N_Boss06_R_pc3_1);
					break;
				case 2:
					mPartnersSprites[(int)ePartnerType.Joshua].PlayAnimation((int)eAnimBID.N_Boss06_R_pc2_1);
					break;
			}
		}
    }

    /// <summary>ドラゴン状態定義</summary>
    public enum eFieldState
    {
        /// <summary>
        /// ChangeTask, CameraTask, FadeOutDelegate, FadeInDelegate and Func_PanWait all branch on
        /// these values.
        /// </summary>
        None,                   //! 停止
        SwordBombStart,         //! ソード爆弾開始
        SwordBombEnd,           //! ソード爆弾終了
        ChanceWaitStart,        //! Waiting for a miraculous chance.
        SpecialChanceEnd,       //! チャンスタイム終了
        NowSpecialEffect,

		FinalAttack,			//! 最終攻撃										
    }

    /// <summary>フィールド状態</summary>
    public eFieldState DragonFieldState{ get; private set; }
	/// <summary>フィールドの当り判定</summary>
	private BattleCollision.CollisionItem[] FieldCollisionList { get; set; }
	/// <summary>上RGの攻撃エントリーオブジェクト</summary>
	private DragonRGEffect UpperDragonObject { get; set; }

	/// <summary>ゾーン(SpecialEffectの時に対象となる仲間の番号)</summary>
	public int TargetPartnerID { get; set; } //0:獅次　1:ビート　2:貞純
	/// <summary>
	/// Saved when a sword bomb or a chance starts, and restored by CameraTask for SwordBombEnd and
	/// SpecialChanceEnd.
	/// </summary>
	private Vector2 BackupCameraPosition { get; set; }        //! カメラ位置保存
	/// <summary>
	/// Assigned from outside this class. Sword-bomb, chance and final-attack code dereference it,
	/// so it must be set before those run. RemoveField clears it.
	/// </summary>
	public elledex.BOSS06 DragonBoss { get; set; }

	/// <summary>チャンスタイムを受け付けるか</summary>
	public bool IsAcceptableSpecialChance { get; private set; }
	/// <summary>チャンスタイム中か</summary>
	public bool IsDragonSpecialChance { get; private set; }

	/// <summary>defaults</summary>
	protected override void DoStart()
	{
		// Builds one background per field ID, the collision boxes, the upper effect task and the
		// state table, then starts on the under field in StartDirectWait.
		DragonFieldState = eFieldState.None;


		BGMaterialList = new Material[(int)BattleFieldCobra.eCobraFieldID.Max];
		BGTextureList = new Texture[(int)BattleFieldCobra.eCobraFieldID.Max];
		BGSpriteList = new Sprite[(int)BattleFieldCobra.eCobraFieldID.Max];
		// Each field gets its own copy of the base material, so that setting mainTexture on one
		// does not change the others.
		Material BaseMaterial = Resources.Load("Materials/BG/BGMaterial", typeof(Material)) as Material;
		for (int i = 0; i < (int)BattleFieldCobra.eCobraFieldID.Max; i++)
		{
			BGMaterialList[i] = new Material(BaseMaterial);
		}
		for (int i = 0; i < (int)BattleFieldCobra.eCobraFieldID.Max; i++)
		{
			BattleField.BattleFieldParam FieldParamData = BattleField.BattleFieldParam.GetBattleFieldCobraParam((BattleFieldCobra.eCobraFieldID)i);
			//背景テクスチャ
			BGTextureList[i] = Resources.Load("Textures/BG/" + FieldParamData.Name, typeof(Texture)) as Texture;
			BGMaterialList[i].mainTexture = BGTextureList[i];
			//背景のサイズ調整
			float sizeX = CalcCamera.PixelSizeToWorldSize(BGTextureList[i].width) *
				FieldParamData.ScreenSize.x / BGTextureList[i].width;
			float sizeY = CalcCamera.PixelSizeToWorldSize(BGTextureList[i].height) *
				FieldParamData.ScreenSize.y / BGTextureList[i].height;
			//背景のスプライト
			BGSpriteList[i] = Sprite.Create("BGSprite" + i,
				CalcCamera.ScreenToGlobal(FieldParamData.ScreenCenter, 99.0f));
			BGSpriteList[i].Setup(sizeX, sizeY, Vector2.zero, new Vector2(BGTextureList[i].width, BGTextureList[i].height), BGMaterialList[i]);
			BGSpriteList[i].anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;
			BGSpriteList[i].CalcCamera = CalcCamera.GetCamera;
			// Every background starts hidden.
			BGSpriteList[i].Hide(true);
		}

		BattleManagerObject = BattleManager.GetBattleManager;
        BattlePlayerObject = BattlePlayer.GetBattlePlayer;
		BattleCameraObject = BattleCamera.GetBattleCamera;
        CameraFadeObject = Global.CameraFade;

		FieldCollisionList = new BattleCollision.CollisionItem[cFieldCollisionNum];
		// Boxes 0 and 1 use the long size and boxes 2 and 3 the short size. All four are AREAENEMY
		// type.
		FieldCollisionList[0] = BattleManagerObject.CollisionManager.EntryCollision(BattleCollision.eCollisionType.AREAENEMY, cFieldCollisionHegiht, cFieldCollisionRange_L);
		FieldCollisionList[1] = BattleManagerObject.CollisionManager.EntryCollision(BattleCollision.eCollisionType.AREAENEMY, cFieldCollisionHegiht, cFieldCollisionRange_L);
		FieldCollisionList[2] = BattleManagerObject.CollisionManager.EntryCollision(BattleCollision.eCollisionType.AREAENEMY, cFieldCollisionHegiht, cFieldCollisionHegiht);
		FieldCollisionList[3] = BattleManagerObject.CollisionManager.EntryCollision(BattleCollision.eCollisionType.AREAENEMY, cFieldCollisionHegiht, cFieldCollisionHegiht);

		{
			BattleField.BattleFieldParam FieldParamData = BattleField.BattleFieldParam.GetBattleFieldCobraParam(BattleFieldCobra.eCobraFieldID.Under);
			Vector2 pos = Vector2.zero;
			pos.x = FieldParamData.ScreenRect.xMin;
			// Placed 384 plus half of 288 below the under field's top. With yMin 0, boxes 0 and 1
			// sit at y 528 and boxes 2 and 3 at y 696, at xMin and xMax.
			pos.y = FieldParamData.ScreenRect.yMin + 384.0f + (cFieldCollisionHegiht / 2);
			FieldCollisionList[0].UpdateCollisoin(pos, 0.0f);
			pos.x = FieldParamData.ScreenRect.xMax;
			FieldCollisionList[1].UpdateCollisoin(pos, 0.0f);

			pos.x = FieldParamData.ScreenRect.xMin;
			pos.y = FieldParamData.ScreenRect.yMin + 384.0f + 312.0f;
			FieldCollisionList[2].UpdateCollisoin(pos, 0.0f);
			pos.x = FieldParamData.ScreenRect.xMax;
			FieldCollisionList[3].UpdateCollisoin(pos, 0.0f);
		}

		foreach (BattleCollision.CollisionItem item in FieldCollisionList)
		{
			item.EnabelCollision();
		}

		// Uses the upper field's parameters, so the dragon's BasePosition is in upper-field screen
		// coordinates.
		UpperDragonObject = new DragonRGEffect(this, BattleField.BattleFieldParam.GetBattleFieldCobraParam(BattleFieldCobra.eCobraFieldID.Upper));
		BattleManagerObject.BattleTaskManager.AddTask(UpperDragonObject);

		// Fade and FinalFade have only an init function. They start a fade on entry and then wait
		// for the fade callback to move on.
		State = new StateFuncs();
		State.Add(new StateFuncs.StateFuncBase("StartDirectWait", Func_StartDirectWait, null));
		State.Add(new StateFuncs.StateFuncBase("StartDirectUpper", Func_StartDirectUpper, Func_StartDirectUpperInit));
		State.Add(new StateFuncs.StateFuncBase("Main", Func_Main, null));
		State.Add(new StateFuncs.StateFuncBase("Fade", null, Func_FadeOutInit));
		State.Add(new StateFuncs.StateFuncBase("FinalFade", null, Func_FinalFadeOutInit));
		State.Add(new StateFuncs.StateFuncBase("PanWait", Func_PanWait, null));
		State.Add(new StateFuncs.StateFuncBase("ChanceWait", Func_ChanceWait, Func_ChanceWait_Init));
		State.Add(new StateFuncs.StateFuncBase("SpecialEffectWait", Func_SpecialEffectWait, Func_SpecialEffectWait_Init));
		State.Add(new StateFuncs.StateFuncBase("FinalAttackWait", Func_FinalAttackWait, Func_FinalAttackWait_Init));

		// The battle starts on the under field. Func_StartDirectWait then switches to the upper
		// field for the opening sequence.
		FieldID = BattleFieldCobra.eCobraFieldID.Under;
        UpdateFieldParam(FieldID);

		State.SetState("StartDirectWait");
		IsStartEnd = true;

		// Chances may be accepted from the start. StartSpecialChace clears this flag and the
		// cooldown in Update sets it again.
		IsAcceptableSpecialChance = true;
		IsDragonSpecialChance = false;
		FieldTimer = 0.0f;

	}
	/// <summary>
	/// DragonBoss is cleared before the base class removes the field.
	/// </summary>
	protected override void RemoveField() 
	{
		DragonBoss = null;
		base.RemoveField();
	}

	/// <summary>開始状態とプレイヤー位置決め完了</summary>
	private void Func_StartDirectWait()
	{
		// Waits until the player and every enemy report IsStartup, then one more second.
		if (!BattlePlayerObject.IsStartup) { return; }
		foreach (BattleObject b in BattleManagerObject.EnemyList) {
			if (!b.IsStartup) { return; }
		}
		FieldTimer += Time.deltaTime;
		float waitTime = 1.0f;
		if (FieldTimer >= waitTime)
		{
			//ゾーン切り替え
			FieldID = ChangeFieldID();
			UpdateFieldParam(FieldID);
			BattleMonster.ChangeWorld(BattleMonster.WORLD_ID.RG);
			//アッパー開始
			UpperDragonObject.SetEnableDragon(true);
			BattlePlayerObject.SetShow(false);
			State.SetState("StartDirectUpper");
		}
	}

	/// <summary>開始状態演出初期化</summary>
	private void Func_StartDirectUpperInit()
	{
		// The opening motion is set up before the camera and fade start, so the dragon is visible
		// as the white screen fades.
		UpperDragonObject.FirstAnimSetUp();
		UpperDragonObject.S_ProcIdle();

		Vector2 center = FieldParamData.ScreenCenter;
		Rect rect = FieldParamData.ScreenRect;
		Vector2 size = FieldParamData.ScreenSize;
		// Mid-height of the current field. For example, yMin 0 and height 640 give 320, a chance
		// aim of 382 and a follow target of 420 minus AimOffsetY.
		float positionY = rect.yMin + size.y / 2;
		Vector2 aim = new Vector2(center.x, positionY );
		mHeadCameraAimPosition = positionY + 62f;
									 
		Vector2 next = new Vector2(center.x, positionY + 100.0f - BattleCameraObject.AimOffsetY);

		BattleCameraObject.SetFollowMode(aim, next, cInitRGCameraCount);
		// The screen starts fully white and fades to clear over 0.5 s.
		CameraFadeObject.SetScreenOverlayColor(new Color(1, 1, 1, 1));
		CameraFadeObject.StartFade(new Color(1f, 1f, 1f, 0.0f), cInitRGFadeOutScreenTime, null);
		FieldTimer = 0.0f;
	}

	/// <summary>
	/// 開始演出
	/// </summary>
	private void Func_StartDirectUpper()
	{
		// After 1.5 s, fades to black over 0.5 s.
		FieldTimer += Time.deltaTime;
		if (FieldTimer >= cInitRGFadeOutStartTime)
		{
			FieldTimer = 0.0f;
			//フェードアウト
			CameraFadeObject.SetScreenOverlayColor(new Color(0, 0, 0, 0));
			CameraFadeObject.StartFade(new Color(0, 0, 0, 1), cInitRGFadeOutScreenTime, new CameraFade.FadeEndDelegate(FadeOutDirectDelegate));
			// A null state stops further updates, so this fade starts only once.
			// FadeOutDirectDelegate continues the sequence.
			State.SetState(null);
		}
	}

	/// <summary>開始時演出用フェードアウト終了</summary>
	private void FadeOutDirectDelegate()
	{
		// The callback is removed first so that later fades do not call it again.
		CameraFadeObject.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeOutDirectDelegate));
		// Switches back to the field returned by ChangeFieldID and the UG world. The dragon is
		// hidden and the player shown again.
		FieldID = ChangeFieldID();
		UpdateFieldParam(FieldID);
		UpperDragonObject.SetEnableDragon(false);

		BattleMonster.ChangeWorld(BattleMonster.WORLD_ID.UG);
		BattlePlayerObject.SetShow(true);

        // Starts the ready sequence with no wait and a 1.5 s scroll.
        BattleManagerObject.BattleReadyTask.StartWaitFrame = 0;
        BattleManagerObject.BattleReadyTask.ReadyScrollFrame = cInitUGCameraCount;
		BattleManagerObject.BattleReadyTask.GetReadyEntry();
		State.SetState("Main");
	}

	/// <summary>開始演出時差し込み</summary>
	private void Func_Main() { }

	#region FadeOut フェードアウト関数
	/// <summary>フェードアウト初期化</summary>
	private void Func_FadeOutInit()
	{
		// 0.5 s fade to black. FadeOutDelegate then does the switch.
		CameraFadeObject.SetScreenOverlayColor(new Color(0, 0, 0, 0));
		CameraFadeObject.StartFade(new Color(0, 0, 0, 1), cInitRGFadeOutScreenTime, new CameraFade.FadeEndDelegate(FadeOutDelegate));
	}

	/// <summary>最終フェードアウト初期化</summary>
	private void Func_FinalFadeOutInit()
	{
		// 0.3 s fade to white, used only for the final attack.
		CameraFadeObject.SetScreenOverlayColor(new Color(1, 1, 1, 0));
		CameraFadeObject.StartFade(new Color(1, 1, 1, 1), cFinalFadeOutTime, new CameraFade.FadeEndDelegate(FadeOutDelegate));
	}

	/// <summary>フェードアウト終了後演出</summary>
	private void FadeOutDelegate()
	{
		// Runs while the screen is fully covered. ChangeTask swaps fields and visibility, then the
		// fade-in starts: 2.5 s from white for the final attack, 0.5 s from black otherwise.
		// CameraTask then moves the camera before the picture shows.
		CameraFadeObject.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeOutDelegate));

		//ゾーン切り替え
		ChangeTask();
		if (DragonFieldState == eFieldState.FinalAttack)
		{
			CameraFadeObject.StartFade(new Color(1, 1, 1, 0), cFinalFadeInTime, new CameraFade.FadeEndDelegate(FadeInDelegate));
		}
		else
		{
			CameraFadeObject.StartFade(new Color(0, 0, 0, 0), cInitRGFadeOutScreenTime, new CameraFade.FadeEndDelegate(FadeInDelegate));
		}
		//カメラ切り替え
		CameraTask();
	}
	#endregion

	#region ScrollStart スクロール
	/// <summary>カメラスクロール開始</summary>
	public override void ScrollStart()
	{
		// Pans from (480, 70) to (480, 320) over 1.5 s.
		Vector2 current = new Vector2(480, 70);
		BattleCameraObject.SetFollowMode(current, new Vector2(480, 320), cInitUGCameraCount);
	}
	#endregion

	#region ChanceWait 緊急ウェイト
	/// <summary>フェードイン終了</summary>
	private void FadeInDelegate()
	{
		CameraFadeObject.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeInDelegate));
		// In the final attack, ChangeTask has already moved to FinalAttackWait, so the state is
		// left alone.
		if (DragonFieldState != eFieldState.FinalAttack)
		{
			State.SetState("PanWait");
		}
	}

	/// <summary>視点変更終了まってプレイヤー再描画</summary>
	private void Func_PanWait()
	{
		// Waits for the camera pan to finish, then fixes the field rect. After a sword bomb ends,
		// it starts the under-field sword bomb on the boss and clears the IsPreparation flag that
		// SetSwordBomb(false) set.
		if (BattleCameraObject.IsFollowEnd)
		{
			BattleCameraObject.ResetFollowMode();
			BattleCameraObject.UpdateFieldRectFix();
			switch (DragonFieldState)
			{
				case eFieldState.SwordBombStart:
					break;
				case eFieldState.SwordBombEnd:
					DragonBoss.StartUGSwordBomb();
					BattleManagerObject.IsPreparation = false;
					DragonFieldState = eFieldState.None;
					break;
			}
			State.SetState("Main");
		}
	}

	/// <summary>ソードボム発生開始、終了</summary>
	public void SetSwordBomb(bool inIsUnder)
	{
		// false starts the switch to the upper field: the battle pauses for preparation and the
		// camera is saved. true ends it, and the nested task calls it that way. Both go through
		// the Fade state.
		if (!inIsUnder)
		{
			BattleManagerObject.IsPreparation = true;
			BackupCameraPosition = BattleCameraObject.AimPosition;
			DragonFieldState = eFieldState.SwordBombStart;
		}
		else
		{
			DragonFieldState = eFieldState.SwordBombEnd;
		}

		State.SetState("Fade");
	}

	/// <summary>チャンス発生開始</summary>
	public void SetChanceWait(int inPartnerID)
	{
		// Has no fade. ChangeTask skips the zone switch for ChanceWaitStart, and StartSpecialChace
		// performs the same switch sequence on its own.
		TargetPartnerID = inPartnerID;
		DragonFieldState = eFieldState.ChanceWaitStart;
		BackupCameraPosition = BattleCameraObject.AimPosition;
		ChangeTask();
		CameraTask();
		// Starts the aura on the selected partner's orb before chance input begins.
		UpperDragonObject.SetAuraEnable(inPartnerID);
		State.SetState("ChanceWait");
	}

	/// <summary>最終攻撃開始</summary>
	public void SetFinalAttack()
	{
		// FinalFade fades to white. FadeOutDelegate then switches the field, and ChangeTask's
		// FinalAttack case moves to FinalAttackWait.
		DragonFieldState = eFieldState.FinalAttack;
		State.SetState("FinalFade");
	}

	public void setChanceTimeMiss()
	{
		// The boss's returned recovery amount is shown 2 units in front of the dragon's depth, at
		// 45.
		int recovPoint = DragonBoss.recover();
		myEntryPopNumber(UpperDragonObject.BasePosition, recovPoint, UpperDragonObject.getDragonPriority() - 2.0f);
	}
	public void endChance()
	{
		// Goes through the Fade state. ChangeTask then hides the dragon, starts the cooldown and
		// restores the camera.
		DragonFieldState = eFieldState.SpecialChanceEnd;
	    State.SetState("Fade");
	}
	public void myEntryPopNumber(Vector2 position, int recovPoint, float zOffset)
	{
		PopNumberTask popnum = new PopNumberTask(BattleCommonUI.GetBattleCommonUI, recovPoint, position, zOffset, Vector2.zero,
			PopNumberTask.eColor.Recovery, PopNumberTask.eAttribute.None, 1.0f);
		BattleManagerObject.BattleTaskManager.AddTask(popnum);
	}

	#endregion

	#region Final_Attack
	/// <summary>最終攻撃初期化</summary>
	private void Func_FinalAttackWait_Init()
	{
		Phase = 1;

		// The assignment below matches the earlier one, so the sequence starts at phase 1 with the
		// first pulse rising at 60 per second.
		DragonBoss.FinalFlug();
		fadeDir = 60f;
		Phase = 1;
	}

	/// <summary>最終攻撃演出</summary>
	private void Func_FinalAttackWait()
	{
		// The badge fades in over about 2.07 s (1 / 0.48387 per second), then a white overlay
		// flashes for about one frame with a sound. The palette then pulses until the badge is
		// touched, then there is a 0.5 s white fade, and the fade callback lets phase 6 call
		// S_ProcFinish once.
		switch (Phase)
		{
			case 0:
				break;
			case 1:
				// Alpha restarts from zero each time phase 1 runs.
				alpha = 0;
				Phase++;
				break;
			case 2:
				alpha += 0.48387095f * Time.deltaTime;
				if (alpha > 1.0f)
				{
					DragonBoss.BadgeChangeAlpha(1.0f);
					PhaseTimer = 0;
					Phase++;

					CameraFadeObject.SetScreenOverlayColor(new Color(1, 1, 1, 1));
					SoundManager.PlaySE3D(SoundManager.eSELabel.SE_B011_dying_badge02, CalcCamera.ScreenToGlobal(UpperDragonObject.BasePosition, UpperDragonObject.getDragonPriority()));
				} else {
					DragonBoss.BadgeChangeAlpha(alpha);
				}
				break;
			case 3:
				PhaseTimer += Time.deltaTime;
				// Holds the white flash for just over 1/60 s.
				if (PhaseTimer > 1.0f/60.0f )
				{
					CameraFadeObject.SetScreenOverlayColor(new Color(0, 0, 0, 0));
					Phase++;
				}
				break;
			case 4:
				if (DragonBoss.IsBadgeTouch())
				{
					DragonBoss.BadgeChangePal(0);
					Phase++;

					CameraFadeObject.SetScreenOverlayColor(new Color(1, 1, 1, 0));
					CameraFadeObject.StartFade(new Color(1, 1, 1, 1), 0.5f, new CameraFade.FadeEndDelegate(incrimentFinalPhase));
				}
				else
				{
					// Rises at 60 per second to above 16 on the first pulse, about 0.27 s, then
					// falls at 30 per second to 0 or below, about 0.53 s, where a sound plays and
					// it rises again at 30 per second.
					fade += fadeDir * Time.deltaTime;
					DragonBoss.BadgeChangePal(fade);

					if (fade > 16.0f)
					{
						fadeDir = -30.0f;
					}
					if (fade <= 0.0f)
					{
						SoundManager.PlaySE3D(SoundManager.eSELabel.SE_B011_dying_badge03, CalcCamera.ScreenToGlobal(BattleCameraObject.CameraDrawRect.center, 10f));
						fadeDir = 30.0f;
					}
				}
				break;
			// Waits here until the fade callback increments Phase to 6.
			case 5:
				break;
			case 6:
				// After this, Phase is 7, which no case handles, so S_ProcFinish runs only once.
				DragonBoss.S_ProcFinish();
				Phase++;
				break;
		}
	}

	private void incrimentFinalPhase()
	{
		// Removed before Phase changes so that later fades do not advance it again.
		CameraFadeObject.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(incrimentFinalPhase));
		Phase++;
	}
	#endregion

	#region ChanceTime チャンスタイム
	/// <summary>チャンスタイム開始処置</summary>
	private void Func_ChanceWait_Init()
	{
		// Opens the touch window again and allows the vacuum to trigger once more.
		UpperDragonObject.isRecovering = false;
		spTouchTime = 0;
		vacuumFlg = false;
	}

	/// <summary>チャンスタイム</summary>
	private void Func_ChanceWait()
	{
		// More than cVacuumStartTime (3 s) into the state, the vacuum starts once. On that frame
		// the touch check is skipped. Before and after, touches are checked every frame until the
		// vacuum sets isRecovering.
		if (State.Timer > cVacuumStartTime && !vacuumFlg)
		{
			UpperDragonObject.S_ProcVacuum();
			vacuumFlg = true;
		}
		else
		{
			TouchCheck();
		}
	}

	/// <summary>TouchCheck</summary>
	void TouchCheck()
	{
		if (UpperDragonObject.isRecovering)
		{
			return;
		}
        // Each partner needs a different gesture: 0 a click, 1 a drag or push held for more than
        // cDragWaitTime, 2 a downward slash that starts on the boss.
        BattleTouch Touch = BattlePlayerObject.BattleTouch;
        if (BattlePlayerObject.BattleTouch.IsEnable)
        {
            switch (TargetPartnerID)
            {
                case 0:
                    if (isBossPosition(Touch.TouchToScreenPos) &&
                        Touch.TouchCommand == BattleTouch.eTouchCommand.CLICK)
                    {
                        changeSpecialEffect();
                    }
                    break;
                case 1:
					if (Touch.TouchCommand == BattleTouch.eTouchCommand.DRAG ||
                        Touch.TouchCommand == BattleTouch.eTouchCommand.PUSH)
                    {
                        if (isBossPosition(Touch.TouchToScreenPos)) {
							// Counts held time across frames. At 60 fps, more than 0.5 s takes
							// about 31 frames. Leaving the boss or changing the gesture starts the
							// count again.
							spTouchTime += Time.deltaTime;
                            if (spTouchTime > cDragWaitTime) { changeSpecialEffect(); }
                        } else { spTouchTime = 0; }
                    }else{ spTouchTime = 0; }
                    break;
                case 2:
                    if (Touch.TouchCommand == BattleTouch.eTouchCommand.SLASH &&
                        PsychicUtility.IsSlashDir(Touch.SlashVector, PsychicUtility.ePsychicsSlashDir.Under) &&
                        isBossPosition(Touch.TriggerToScreenPos))
                    {
                        changeSpecialEffect();
                    }
                    break;
                default:
                    break;
            }
        }
	}

	/// <summary>演出開始</summary>
	private void changeSpecialEffect()
	{
		// Starts the special effect for the partner at its level. EndSpecialEffect is called when
		// it ends.
		BattleManager.GetBattleManager.StartLastBattleSpecialEffect(TargetPartnerID, getNowPartnerLevel(), new System.Action( EndSpecialEffect ));
		// Stops any vacuum in progress by returning the dragon task to Idle.
		UpperDragonObject.SetIdle();

		// ChanceWait stops running here, so touches cannot start the effect a second time.
		State.SetState("SpecialEffectWait");
	}

	/// <summary>演出終了</summary>
	public void EndSpecialEffect()
	{
		// Called back when the special effect ends. Unlike endChance it has no fade: the field,
		// visibility and camera switch straight away.
		DragonFieldState = eFieldState.SpecialChanceEnd;
		ChangeTask();
		CameraTask();
	}

	/// <summary>SpecialEffectWaitの初期状態</summary>
	private void Func_SpecialEffectWait_Init()
	{
	}

	/// <summary>SpecialEffectの終了までの待ち状態</summary>
	private void Func_SpecialEffectWait()
	{
	}
	#endregion

	/// <summary>チャンスタイム時にボスにタップorドラッグしたか</summary>
	private bool isBossPosition(Vector2 inScreenPosition)
	{
		return true;
	}

	/// <summary>対象パートナーのレベル(1～3)取得</summary>
	private int getNowPartnerLevel()
	{
		// Each partner is mapped to a fixed item number. Its count, clamped to 1 to 3, is the
		// level. A count of 0 gives 1 and a count of 5 gives 3. A TargetPartnerID other than 0, 1
		// or 2 leaves the item number at 0.
		int nowPartner = 0;
		switch (TargetPartnerID)
		{
			case 0:
				nowPartner = 714;
				break;
			case 2:
				nowPartner = 722;
				break;
			case 1: 
				nowPartner = 730;
				break;
		}
		int partnerNum = ParameterUtility.GetItemNum(nowPartner);
		if (partnerNum > 3)
		{
			partnerNum = 3;
		}
		if (partnerNum < 1)
		{
			partnerNum = 1;
		}
		return partnerNum;
	}

	private void SimpleChangeWorld()
	{
	}

	/// <summary>チャンスタイム強制的に開始する</summary>
	public void StartSpecialChace()
	{
		// Blocks new chances and marks the chance as active until ChangeTask's SpecialChanceEnd
		// case clears it.
		IsAcceptableSpecialChance = false;
		IsDragonSpecialChance = true;
		if (IsDragonSpecialChance)
		{
			// Switches the field, clears running psychic tasks and sets the world to match the new
			// field: UG for Under, otherwise RG.
			FieldID = ChangeFieldID();
			UpdateFieldParam(FieldID);
			BattleManagerObject.PsychicsTaskManager.DeleteAllTask();
			if (FieldID == eCobraFieldID.Under)
				BattleMonster.ChangeWorld(BattleMonster.WORLD_ID.UG);
			else
				BattleMonster.ChangeWorld(BattleMonster.WORLD_ID.RG);

            BattleUtility.ChangeWorld();
		}
	}
	/// <summary>ゾーン切り替え</summary>
	public void SpecialChangeWorld()
	{
	}

	/// <summary>ゾーン切り替え(終了はtrueで電撃ボムはfalse)</summary>
	private void ChangeTask()
	{
		// Every state except ChanceWaitStart switches field and world here. The chance state's
		// switch is done in StartSpecialChace.
		if (DragonFieldState != eFieldState.ChanceWaitStart)
		{
			//ゾーン切り替え
			FieldID = ChangeFieldID();
			UpdateFieldParam(FieldID);
			BattleManagerObject.PsychicsTaskManager.DeleteAllTask();

			if (FieldID == eCobraFieldID.Under )
				BattleMonster.ChangeWorld(BattleMonster.WORLD_ID.UG);
			else
				BattleMonster.ChangeWorld(BattleMonster.WORLD_ID.RG);

            BattleUtility.ChangeWorld();
		}

		switch (DragonFieldState)
		{
			// Both sword-bomb cases overwrite FieldID directly after the switch above, without
			// calling UpdateFieldParam again.
			case eFieldState.SwordBombStart:
				UpperDragonObject.SetSwordBomb();
				//ソードボマー開始フィールドチェック
				FieldID = eCobraFieldID.Upper;
				BattlePlayerObject.Boss06SwordBomb( true );
				break;
			case eFieldState.SwordBombEnd:
				UpperDragonObject.EndUpperDragon();
				UpperDragonObject.SetEnableDragon(false);
				FieldID = eCobraFieldID.Under;
				BattlePlayerObject.Boss06SwordBomb( false );
				break;
			case eFieldState.ChanceWaitStart:
				UpperDragonObject.SetEnableDragon( true );
				BattlePlayerObject.SetShow(false);
				break;
			case eFieldState.SpecialChanceEnd:
				UpperDragonObject.SetEnableDragon(false);
				BattlePlayerObject.Boss06Special(false);
				// Starts the 1.5 s cooldown that Update uses to accept chances again.
				mSpecialTimer = cSpecialWait;
				IsDragonSpecialChance = false;
				break;
			case eFieldState.FinalAttack:
				UpperDragonObject.SetEnableDragon(true);
				UpperDragonObject.S_ProcIdle();
				BattlePlayerObject.Boss06Special(true);
				// Switches the outer state machine directly, so FadeInDelegate must not move it to
				// PanWait.
				State.SetState("FinalAttackWait");
				break;
		}
	}
	/// <summary>カメラ切り替え(現在はAimPositionのみ)</summary>
	private void CameraTask()
	{
		// Only moves the camera aim. SwordBombStart pans from y 110 to 40 minus AimOffsetY over 2
		// s. Both end states restore the saved aim. The chance view and the final attack jump to
		// fixed heights.
		switch (DragonFieldState)
		{
			case eFieldState.SwordBombStart:
				Vector2 position_head = new Vector2(FieldParamData.ScreenCenter.x, cCameraAimPositionSpecialIdle);
				Vector2 position_next_head = new Vector2(FieldParamData.ScreenCenter.x, cCameraAimPositionForDragon - BattleCameraObject.AimOffsetY);
				BattleCameraObject.SetFollowMode(position_head, position_next_head, 2.0f);
				break;
			case eFieldState.SwordBombEnd:
				BattleCameraObject.SetPosition(BackupCameraPosition);
				break;
			case eFieldState.ChanceWaitStart:
				Vector2 position_chance = new Vector2(FieldParamData.ScreenCenter.x, mHeadCameraAimPosition);
				BattleCameraObject.SetPosition(position_chance);
				break;
			case eFieldState.SpecialChanceEnd:
				BattleCameraObject.SetPosition(BackupCameraPosition);
				break;
			case eFieldState.FinalAttack:
				Vector2 position_final = new Vector2(FieldParamData.ScreenCenter.x, cCameraAimPositionFinaEnd);
				BattleCameraObject.SetPosition(position_final);
				break;
		}
	}

    public override void Update()
    {
		base.Update();

		// Counts down only while positive. The first frame it drops below zero re-enables chances.
		// At 60 fps that is about 90 frames after a chance ends.
		if( mSpecialTimer > 0 ) {
			mSpecialTimer -= Time.deltaTime;
			if( mSpecialTimer < 0 ) {
				if( !IsAcceptableSpecialChance) {
					IsAcceptableSpecialChance = true;
				}
			}
		}
    }
}
