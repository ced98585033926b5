/*
 * Fires the laser shots of the psychic held in PsychicsJoshuaB, from a pool of six reusable child
 * tasks so that up to six beams can run at once. ProcessStart hands the first idle child a target
 * screen position and registers it with the battle's psychic task manager. The child plays either
 * a narrow laser or, once the parent's LaserComboCount reaches 4, a wide laser, and after a short
 * delay it damages enemies within a radius of the target. Each shot that hits raises the shared
 * LaserComboCount, and the child marks itself idle again in DoFinishTask. IsFinishProcess reports
 * true only when no child is running.
 */
using UnityEngine;

/// <summary>
/// Laser process
/// </summary>
public class JoshuaBLaserProcess
{
	/// <summary>
	/// 最大でいくつLaserを並列で出すか.
	/// </summary>
    const int cComboMax = 6;

	#region Constructors
    /// <summary>
    /// Builds cComboMax (6) children up front, each with its own sprites, so starting a shot later
    /// never allocates. Every child shares the same parent psychic and sprite prefab.
    /// </summary>
    public JoshuaBLaserProcess(PsychicsJoshuaB inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo)
    {
        BattleEffectObject = BattleEffectManager.GetBattleEffectManager;

        ChildTaskList = new JoshuaBLaserChildTask[cComboMax];
        for (int i = 0; i < cComboMax; ++i)
        {
            ChildTaskList[i] = new JoshuaBLaserChildTask(inParentPsychics, inPrefabInfo);
        }
    }
	#endregion	// Constructors

	#region FeildProperty
    private BattleEffectManager BattleEffectObject { get; set; }
    private JoshuaBLaserChildTask[] ChildTaskList { get; set; }
	#endregion	// FeildProperty

	/// <summary>
	/// LeaveBattle
	/// </summary>
	public void ReleaseTexture()
	{
		foreach (var Task in this.ChildTaskList)
		{
			Task.ReleaseTexture();
		}
		// The list is nulled after release, so this must be the last call: ProcessStart or
		// IsFinishProcess after it would read a null list.
		this.ChildTaskList = null;
	}

	/// <summary>
	/// BattleStart at Battle.
	/// </summary>
    public void ProcessStart(Vector2 inTargetPosition)
    {
		// idleなTaskから、対象の位置が設定された状態で起動.
        foreach (var Task in this.ChildTaskList)
        {
			// The first idle child in array order takes the shot. If all six are busy, the request
			// is dropped and nothing is queued.
			if (Task.IsProcessIdle)
			{
				Task.ProcessStart(inTargetPosition);
				// The break after this registration keeps one request to exactly one child. The
				// child is added to the manager again on every start, because it is reused.
				BattleManager.GetBattleManager.PsychicsTaskManager.AddTask(Task);
				break;
			}
        }
    }

	/// <summary>
	/// Is Finish Process
	/// </summary>
	public bool IsFinishProcess()
	{
        // Starts as true and flips on the first busy child. For example, if only child 3 of 6 is
        // running, the loop stops at index 3 and returns false.
        bool Result = true;
        foreach (var Task in ChildTaskList)
        {
			if (!Task.IsProcessIdle)
			{
				Result = false;
				break;
			}
        }
		return Result;
	}

	#region Subclass
	/// <summary>
	/// One laser shot, run as a two-state machine ("Laser" or "WideLaser"), each state with an init
	/// and a per-frame function. It also owns the offset table: one row of 18 entries for each of
	/// the three angle sprites, read by row index in the wide init.
	/// </summary>
	private class JoshuaBLaserChildTask : TaskBase
	{
		#region Constatns
		/// <summary>
		/// Hit radii around the target, in the same units as Enemy.ScreenPosition. Half the enemy's
		/// Thick is added to them in SetDamage.
		/// </summary>
		const float cLaserCheckLength = 45.0f;
		const float cWideCheckLength = 72.0f;

		/// <summary>
		/// Anim Index
		/// </summary>
		private enum eAnimID : int
		{
			/// <summary>
			/// Numbering starts at 9, so the members give animation indices 9 to 14 when cast for
			/// PlayAnimation.
			/// </summary>
			PC2_R_12_E_0 = 9,
			PC2_R_12_E_1,		//10
			PC2_R_12_E_2,		//11
			PC2_R_12_E_3,		//12
			PC2_R_12_E_4,		//13
			PC2_R_12_E_5,		//14
		}

		/// <summary>
		/// Sprite Index
		/// </summary>
		private enum eSpriteID : int
		{
			/// <summary>
			/// Max is 4 sprites per child. Laser and BaseLaser are aliases for indices 0 and 1, so
			/// the narrow laser reuses the first two angle sprites, and only the wide laser uses
			/// all four.
			/// </summary>
			AngleA = 0,
			AngleB,
			AngleC,
			WideLaser,
			Max,

			Laser = AngleA,
			BaseLaser = AngleB,
		}

		/// <summary>
		/// Angleの差分画像の表示位置
		/// </summary>
		private readonly AnimOffset.SetAnimOffsetParam[][] cAngleAnimOffsetTable = new AnimOffset.SetAnimOffsetParam[][]
		{
			new AnimOffset.SetAnimOffsetParam[]
			{
				new AnimOffset.SetAnimOffsetParam(18, new Vector2(   0.0f,    0.0f)),
				new AnimOffset.SetAnimOffsetParam(04, new Vector2(-129.0f, -192.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(-114.0f, -192.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(- 99.0f, -159.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(- 84.0f, -129.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(- 69.0f, - 96.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(- 54.0f, - 66.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(- 39.0f, - 42.0f)),
				new AnimOffset.SetAnimOffsetParam(04, new Vector2(- 24.0f, - 33.0f)),
				new AnimOffset.SetAnimOffsetParam(04, new Vector2(- 12.0f, - 30.0f)),
				new AnimOffset.SetAnimOffsetParam(04, new Vector2(-  6.0f, - 27.0f)),
				new AnimOffset.SetAnimOffsetParam(04, new Vector2(   0.0f, - 24.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(   0.0f, - 27.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(   0.0f, - 30.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(   0.0f, - 36.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(   0.0f, - 60.0f)),
				new AnimOffset.SetAnimOffsetParam(03, new Vector2(   0.0f, - 96.0f)),
				new AnimOffset.SetAnimOffsetParam(09, new Vector2(   0.0f, - 96.0f)),
			},
			new AnimOffset.SetAnimOffsetParam[]
			{
				new AnimOffset.SetAnimOffsetParam(08, new Vector2(   0.0f,    0.0f)),
				new AnimOffset.SetAnimOffsetParam(05, new Vector2(-129.0f, -192.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(-114.0f, -192.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(- 99.0f, -159.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(- 84.0f, -129.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(- 69.0f, - 96.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(- 54.0f, - 66.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(- 39.0f, - 42.0f)),
				new AnimOffset.SetAnimOffsetParam(07, new Vector2(- 24.0f, - 33.0f)),
				new AnimOffset.SetAnimOffsetParam(07, new Vector2(- 12.0f, - 30.0f)),
				new AnimOffset.SetAnimOffsetParam(07, new Vector2(-  6.0f, - 27.0f)),
				new AnimOffset.SetAnimOffsetParam(04, new Vector2(   0.0f, - 24.0f)),
				new AnimOffset.SetAnimOffsetParam(04, new Vector2(   0.0f, - 27.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(   0.0f, - 30.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(   0.0f, - 36.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(   0.0f, - 60.0f)),
				new AnimOffset.SetAnimOffsetParam(03, new Vector2(   0.0f, - 96.0f)),
				new AnimOffset.SetAnimOffsetParam(09, new Vector2(   0.0f, - 96.0f)),
			},
			new AnimOffset.SetAnimOffsetParam[]
			{
				new AnimOffset.SetAnimOffsetParam(22, new Vector2(   0.0f,    0.0f)),
				new AnimOffset.SetAnimOffsetParam(03, new Vector2( 129.0f, -192.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2( 114.0f, -192.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(  99.0f, -159.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(  84.0f, -129.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(  69.0f, - 96.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(  54.0f, - 66.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(  39.0f, - 42.0f)),
				new AnimOffset.SetAnimOffsetParam(03, new Vector2(  24.0f, - 33.0f)),
				new AnimOffset.SetAnimOffsetParam(03, new Vector2(  12.0f, - 30.0f)),
				new AnimOffset.SetAnimOffsetParam(03, new Vector2(   6.0f, - 27.0f)),
				new AnimOffset.SetAnimOffsetParam(04, new Vector2(   0.0f, - 24.0f)),
				new AnimOffset.SetAnimOffsetParam(04, new Vector2(   0.0f, - 27.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(   0.0f, - 30.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(   0.0f, - 36.0f)),
				new AnimOffset.SetAnimOffsetParam(02, new Vector2(   0.0f, - 60.0f)),
				new AnimOffset.SetAnimOffsetParam(03, new Vector2(   0.0f, - 96.0f)),
				new AnimOffset.SetAnimOffsetParam(09, new Vector2(   0.0f, - 96.0f)),
			},
		};
		#endregion	// Constants

		#region Constructors
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JoshuaBLaserChildTask(PsychicsJoshuaB inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo) : base("JoshuaAFallChild")
        {
            ParentPsychics = inParentPsychics;

            BattleCameraObject = BattleCamera.GetBattleCamera;

            IsProcessIdle = true;

            // Every sprite starts hidden and inactive and is registered for time stop.
            // ReleaseTexture undoes both.
            LaserSpriteList = new AnimSprite[(int)eSpriteID.Max];
            for (int SpChk = 0; SpChk < (int)eSpriteID.Max; ++SpChk)
            {
                LaserSpriteList[SpChk] = new AnimSprite(inPrefabInfo.CreateSprite(Vector2.zero));
                LaserSpriteList[SpChk].Hide(true);
                LaserSpriteList[SpChk].SetActive(false);
                BattleUtility.AddTimeStopSprite(LaserSpriteList[SpChk].Sprite);			// タイム停止 追加
            }

            // Only three AnimOffset objects exist, one per angle sprite (indices 0 to 2). The
            // WideLaser sprite is placed without an offset.
            AnimOffsetList = new AnimOffset[(int)eSpriteID.WideLaser];
            for (int i = 0; i < (int)eSpriteID.WideLaser; ++i)
            {
                AnimOffsetList[i] = new AnimOffset();
            }

            // These state names must match the strings passed to State.SetState in ProcessStart.
            State.Add(new StateFuncs.StateFuncBase(
                    "Laser",
                    Func_Laser,
                    Func_LaserInit)
            );
            State.Add(new StateFuncs.StateFuncBase(
                    "WideLaser",
                    Func_WideLaser,
                    Func_WideLaserInit)
            );
        }

		#endregion	// Constructors

		#region FeildProperty
        private PsychicsJoshuaB ParentPsychics { get; set; }
        private BattleCamera BattleCameraObject { get; set; }
        private Vector2 TargetPosition { get; set; }
        private AnimSprite[] LaserSpriteList { get; set; }
		private AnimOffset[] AnimOffsetList { get; set; }
        /// <summary>
        /// A copy of the parent's LaserComboCount taken at ProcessStart. It chooses the state and
        /// the AttackUp, and later hits from other children do not change it.
        /// </summary>
        private int AttackCount { get; set; }					// 攻撃した回数
        private bool IsAttack { get; set; }						// 攻撃が終了したか
        /// <summary>
        /// A countdown in seconds until the single damage check, reset by each state's init.
        /// </summary>
        private float AttackFrame { get; set; }					// 攻撃開始のタイミング
        /// <summary>
        /// True after construction and after DoFinishTask, false from ProcessStart until the task
        /// finishes. The parent selects children and decides completion only through this flag.
        /// </summary>
        public bool IsProcessIdle { get; set; }
		#endregion FeildProperty

		/// <summary>
		/// LeaveBattle
		/// </summary>
		public void ReleaseTexture()
		{
			foreach (var Sprite in LaserSpriteList)
			{
				// The sprite is removed from the time-stop set before it is deleted, so the set
				// does not keep a deleted sprite.
				BattleUtility.RemoveTimeStopSprite(Sprite.Sprite);		// タイム停止 削除
				Sprite.DeleteSprite();
			}
			LaserSpriteList = null;
		}

		#region StateFunctions
        /// <summary>
        /// Lazar 初期化(Laserを開始したとき１度だけ)
        /// </summary>
		private void Func_LaserInit()
		{
			// 対象位置の設定.
			LaserSpriteList[(int)eSpriteID.Laser].SetActive(true);
			// The beam is anchored at its bottom centre on the target. The base part below is
			// anchored at its upper centre at the bottom edge of the camera, so the two meet
			// across the screen.
			LaserSpriteList[(int)eSpriteID.Laser].Sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER);
			LaserSpriteList[(int)eSpriteID.Laser].PlayAnimation((int)eAnimID.PC2_R_12_E_1, true);
			LaserSpriteList[(int)eSpriteID.Laser].SetShow(true);

			// 画面下の設定.
			LaserSpriteList[(int)eSpriteID.BaseLaser].SetActive(true);
			LaserSpriteList[(int)eSpriteID.BaseLaser].Sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_CENTER);
			LaserSpriteList[(int)eSpriteID.BaseLaser].PlayAnimation((int)eAnimID.PC2_R_12_E_0, true);
			LaserSpriteList[(int)eSpriteID.BaseLaser].SetShow(true);

            // The narrow laser deals damage 0.05 s after it starts.
            AttackFrame = 0.05f;
            UpdatePositionLaser();
		}

        /// <summary>
        /// Laser発射中の処理.
        /// </summary>
        private void Func_Laser()
        {
            // 攻撃タイミングチェック.
            if (!IsAttack)
            {
                // For example, at about 0.0167 s per frame, 0.05 reaches 0 on the third frame.
                AttackFrame -= Time.deltaTime;
                if (AttackFrame <= 0.0f)
                {
                    // IsAttack is set before SetDamage so that a shot deals damage once only,
                    // however many frames follow.
                    IsAttack = true;

                    // ダメージ設定.
                    SetDamage(false);
                }
            }

			// The position is recomputed every frame, so the beam follows camera movement.
			this.UpdatePositionLaser();

            // アニメーションが終了していたらタスクを終了.
			if (!LaserSpriteList[(int)eSpriteID.Laser].IsAnimating())
			{
				// The shot lasts as long as the Laser sprite's animation.
				RemoveTask();
			}
        }

		/// <summary>
		/// 位置更新.
		/// </summary>
		private void UpdatePositionLaser()
		{
            // カメラ外 (画面左下)
            Rect CameraDrawRect = BattleCameraObject.CameraDrawRect;
            Vector2 outOfCameraPosition = Vector2.zero;
            outOfCameraPosition.x = TargetPosition.x;
            // The base part takes the target's x and the bottom (yMin) of the camera's draw
            // rectangle.
            outOfCameraPosition.y = CameraDrawRect.yMin;
			// Priority is set before ScreenToGlobal because the call reads it as the depth.
			LaserSpriteList[(int)eSpriteID.BaseLaser].Priority = 46.9f;
			LaserSpriteList[(int)eSpriteID.BaseLaser].transform.position = CalcCamera.ScreenToGlobal(outOfCameraPosition, LaserSpriteList[(int)eSpriteID.BaseLaser].Priority);

            // 対象の位置.
            var DrawPosition = TargetPosition;
			// The priority is placed 0.0001 away from what the target's position would get, so the
			// beam sorts next to objects at that spot.
			LaserSpriteList[(int)eSpriteID.Laser].Priority = BattleObject.CalcDrawPriority(DrawPosition) - 0.0001f;
			LaserSpriteList[(int)eSpriteID.Laser].transform.position = CalcCamera.ScreenToGlobal(DrawPosition, LaserSpriteList[(int)eSpriteID.Laser].Priority);
		}



        /// <summary>
        /// Lazar 初期化(Laserを開始したとき１度だけ)
        /// </summary>
		private void Func_WideLaserInit()
		{
			// 角度差分の設定.
            // Side.
			LaserSpriteList[(int)eSpriteID.AngleA].SetActive(true);
			LaserSpriteList[(int)eSpriteID.AngleA].Sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET);
			LaserSpriteList[(int)eSpriteID.AngleA].PlayAnimation((int)eAnimID.PC2_R_12_E_2, true);
			LaserSpriteList[(int)eSpriteID.AngleA].SetShow(true);
            // Center.
			LaserSpriteList[(int)eSpriteID.AngleB].SetActive(true);
			LaserSpriteList[(int)eSpriteID.AngleB].Sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET);
			LaserSpriteList[(int)eSpriteID.AngleB].PlayAnimation((int)eAnimID.PC2_R_12_E_3, true);
			LaserSpriteList[(int)eSpriteID.AngleB].SetShow(true);
            // Other Side.
			LaserSpriteList[(int)eSpriteID.AngleC].SetActive(true);
			LaserSpriteList[(int)eSpriteID.AngleC].Sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET);
			LaserSpriteList[(int)eSpriteID.AngleC].PlayAnimation((int)eAnimID.PC2_R_12_E_4, true);
			LaserSpriteList[(int)eSpriteID.AngleC].SetShow(true);

			// 直線の設定.
			LaserSpriteList[(int)eSpriteID.WideLaser].SetActive(true);
			LaserSpriteList[(int)eSpriteID.WideLaser].Sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER);
			LaserSpriteList[(int)eSpriteID.WideLaser].PlayAnimation((int)eAnimID.PC2_R_12_E_5, true);
			LaserSpriteList[(int)eSpriteID.WideLaser].SetShow(true);

            // Anim Offsetセットアップ.
            for (int SpriteIndex = 0; SpriteIndex < (int)eSpriteID.WideLaser; ++SpriteIndex)
            {
                // Row i of cAngleAnimOffsetTable goes to angle sprite i. Rows 0 and 1 move left
                // (negative x) and row 2 mirrors them to the right.
                this.AnimOffsetList[SpriteIndex].AnimOffsetInit(this.cAngleAnimOffsetTable[SpriteIndex]);
            }

            // The wide laser waits longer, 0.25 s, before it deals damage.
            AttackFrame = 0.25f;
			this.UpdatePositionWide();
		}

        /// <summary>
        /// Laser発射中の処理.
        /// </summary>
		private void Func_WideLaser()
		{
			// 攻撃タイミングチェック.
			if (!IsAttack)
			{
				AttackFrame -= Time.deltaTime;
				if (AttackFrame <= 0.0f)
				{
					IsAttack = true;

					// ダメージ設定.
					SetDamage(true);
				}
			}

			this.UpdatePositionWide();

			// アニメーションが終了していたらタスクを終了.
			if (!LaserSpriteList[(int)eSpriteID.WideLaser].IsAnimating())
			{
				// The wide shot ends with the WideLaser sprite's animation, not with the angle
				// sprites.
				RemoveTask();
			}
		}

        /// <summary>
        /// 位置更新.
        /// </summary>
		private void UpdatePositionWide()
		{
            var DrawPosition = this.TargetPosition;
			// A fixed downward shift applied to all three angle sprites on top of their animated
			// offsets.
			var cLaserGlobalOffset = new Vector2(0.0f, -288.0f);
            float InitPriority = BattleObject.CalcDrawPriority(DrawPosition);
			for (int SpriteIndex = 0; SpriteIndex < (int)eSpriteID.WideLaser; ++SpriteIndex)
			{
                // This is called every frame and returns the current offset of the row. For
                // example, with target (400, 300) and offset (-129, -192), AngleA is drawn at
                // (271, -180) once the -288 shift is added.
                Vector2 AnimOffset = this.AnimOffsetList[SpriteIndex].UpdateAnimOffset(this.LaserSpriteList[SpriteIndex].Sprite, false);
				// The angle sprites sit 0.0002 from the target's priority and the wide beam
				// 0.0001, which keeps a fixed order among the four.
				LaserSpriteList[SpriteIndex].Priority = InitPriority - 0.0002f;
				LaserSpriteList[SpriteIndex].transform.position = CalcCamera.ScreenToGlobal(DrawPosition + AnimOffset + cLaserGlobalOffset, LaserSpriteList[SpriteIndex].Priority);
			}

			LaserSpriteList[(int)eSpriteID.WideLaser].Priority = InitPriority - 0.0001f;
			LaserSpriteList[(int)eSpriteID.WideLaser].transform.position = CalcCamera.ScreenToGlobal(DrawPosition, LaserSpriteList[(int)eSpriteID.WideLaser].Priority);
		}
		#endregion	// StateFunctions


		/// <summary>
		/// Laserと敵の距離を見てダメージ設定.
		/// </summary>
		private void SetDamage(bool inIsWide)
		{
            // This writes to the parent's shared AttackParam before copying. The cleared status
            // therefore stays on the parent and is also carried into the copy.
            ParentPsychics.AttackParam.AdditionalType = DamageParam.eAdditionalStatus.None;		// 状態異常成功率を０にする.

            var LaserAttackParam = ParentPsychics.AttackParam.CopyParam();

			// The same threshold of 4 chose the state in ProcessStart, so a narrow laser always
			// gets 100 and a wide laser always gets 125.
			if (AttackCount < 4)
			{
				LaserAttackParam.AttackUp = 100;
			}
			else
			{
				LaserAttackParam.AttackUp = 125;
			}

			var cEnemyList = BattleManager.GetBattleManager.EnemyList;

			var cCheckLength = cLaserCheckLength;
			if (inIsWide)
			{
				cCheckLength = cWideCheckLength;
			}

            bool IsHit = false;
			foreach (BattleObject Enemy in cEnemyList)
			{
                // 長さ内チェック.
                float Length = Vector2.Distance(Enemy.ScreenPosition, TargetPosition);
                // For example, an enemy with Thick 30 is hit by the narrow laser within 45 + 15 =
                // 60 of the target, and by the wide laser within 72 + 15 = 87.
                if (Length > (cCheckLength + (Enemy.Thick / 2.0f)))
                {
                    continue;
                }

                // ダメージ計算.
                BattleDamage.DirectDamage(Enemy, DamageParam.eDamageID.YOSHUA_RASER, LaserAttackParam, Enemy.DrawPosition);
                IsHit = true;
			}

            // The combo rises once per shot, however many enemies were hit. When it reaches 4,
            // later shots start as wide lasers. A miss leaves it unchanged here.
            if (IsHit)
            {
                ParentPsychics.LaserComboCount++;
            }
		}

        /// <summary>
        /// タスク実行
        /// </summary>
        public override void UpdateTask()
        {
            // Runs the current state's per-frame function; the init ran when that state was set.
            State.Update();
        }

        /// <summary>
        /// タスク終了処理
        /// </summary>
        public override void DoFinishTask()
        {
            // Marking the child idle returns it to the parent's pool. Hiding and deactivating all
            // four sprites clears whichever set the last state used.
            IsProcessIdle = true;// 完了.
			for (int SpChk = 0; SpChk < (int)eSpriteID.Max; ++SpChk)
			{
				LaserSpriteList[SpChk].Hide(true);
				LaserSpriteList[SpChk].SetActive(false);
			}
        }

        #region Prosess Function
        /// <summary>
        /// 開始.
        /// </summary>
        public void ProcessStart(Vector2 inTargetPosition)
        {
            IsProcessIdle = false;// 実行中.
            // IsAttack is reset so a reused child can deal damage again. AttackFrame is reset by
            // the state init instead.
            IsAttack = false;
            TargetPosition = inTargetPosition;

			// 攻撃回数が４回以上なら拡散レーザー.
			AttackCount = ParentPsychics.LaserComboCount;
			// This is the same threshold of 4 that SetDamage uses for AttackUp, so the state and
			// the damage bonus always agree.
			if (AttackCount < 4)
			{
                BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_joshua_beam);

				State.SetState("Laser");
			}
			else
			{
                BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_joshua_beam_angel);

				State.SetState("WideLaser");
			}
        }
        #endregion	// Prosess Function
	}
	#endregion	// Subclass
}
