/*
 * Runs one body part of a boss that sits at one of four screen corners, chosen by its Version
 * parameter, and cycles between hidden and shown. OnStart derives a shown target and a hidden
 * target from the battle clip field. S_FuncInit picks the starting state, and the proc pipeline
 * then loops hide, appear, show and return. Those steps raise and lower the parent boss's
 * BodyExist counter, so a hidden body only comes out while that counter is below cBodyDispMax.
 * S_FuncMain applies queued dead or special states and mirrors the boss HP, while S_FuncDraw and
 * UpdatePosition add OffsetPosition to place the sprite and the collisions.
 */
using System;

namespace mm
{
	// ボスのボディクラス
	public class BOSS05Body : BOSS05
	{
		private const int cBodyDispMax = 2;								// ボディの最大表示数
		/// <summary>
		/// Added once per proc call and not scaled by deltaTime, so it is a per-update step.
		/// </summary>
		private const float cBodySpeed = 3f;							// 画面端のボディの移動速度
		
		private const float cXOffsetParam = 135f;						// X軸表示オフセット
		private const float cYOffsetParamUpper = 174f;					// 上側のボディのY軸表示オフセット
		private const float cYOffsetParamUnder = 24f;					// 下側のボディのY軸表示オフセット
		private const float cHideOffsetParam = 480f;					// 非表示時のオフセット.

		private const float cCollisionDiffY = 64f;						// ボディの衝突オフセット用補正値
		private const float cUpperOffsetDiffY = -48f;					// 上側時の隠れオフセット用補正値
		private const float cUnderOffsetDiffY = 48f;					// 下側時の隠れオフセット用補正値

		private enum eAnimID	// アニメID
		{
			/// <summary>
			/// These values are not referenced by name; S_FuncInit plays 19 - (mVersion - 1), so
			/// version 1 gives 19 (BodyLU) and version 4 gives 16 (BodyRD).
			/// </summary>
			BodyLU = 19,
			BodyRU = 18,
			BodyLD = 17,
			BodyRD = 16,
		}

		// コンストラクタ.
		public BOSS05Body(int paramId, float inX, float inY, BOSS05 inParentBoss, int inPartsID) : base(paramId, inX, inY)
		{
			ParentBoss = inParentBoss;
			PartsID = (ePartsID)inPartsID;
		}
		
		private BOSS05 ParentBoss
		{
			get;
			set;
		}

		private ePartsID PartsID
		{
			get;
			set;
		}

		private Action prevAction
		{
			get;
			set;
		}
		
		private UnityEngine.Vector2 DispTargetPosition
		{
			get;
			set;
		}

		private UnityEngine.Vector2 HideTargetPosition
		{
			get;
			set;
		}

		private UnityEngine.Vector2 OffsetPosition
		{
			get;
			set;
		}
		
		private BattleCollision.CollisionItem AreaCollisionInfo
		{
			get;
			set;
		}

		//開始
		public override void OnInitialize()
		{
			base.OnInitialize();
			
			// Collision placement is driven by UpdatePosition through PositionAction, and no
			// per-frame update action is used.
			this.mBattleMonster.PositionAction = UpdatePosition;
			this.mBattleMonster.UpdateAction = null;
			
			this.mBattleMonster.ScreenPosition = UnityEngine.Vector2.zero;
			this.mBattleMonster.ZOffset = 0f;

			this.mBattleMonster.ShadowSize = ObjectShadow.eShadowSize.NONE;
		}
		
		//開始
		public override void OnStart()
		{
			// Only LU, RU, LD and RD set mVersion; any other value leaves mVersion unchanged, and
			// then none of the corner cases below assign the targets.
			string version = this.mParam[Params.Member.Version];

			switch (version)
			{
			case "LU":	this.mVersion = 1;	break;
			case "RU":	this.mVersion= 2;	break;
			case "LD":	this.mVersion = 3;	break;
			case "RD":	this.mVersion = 4;	break;
			}

			SetVersion(this.mVersion);
			
			//スプライトの生成
			base.OnStart("Prefabs/Boss/Boss05u_a");
			this.mBattleMonster.ShadowSize = ObjectShadow.eShadowSize.NONE;
			
			// The area collision is sized with the full thickness before Thick is cut to a third,
			// and it stays disabled until S_FuncInit enables it.
			this.AreaCollisionInfo = BattleManagerObject.CollisionManager.EntryCollision(BattleCollision.eCollisionType.AREAENEMY, this.mBattleMonster.Height, this.mBattleMonster.Thick);
			this.AreaCollisionInfo.DisableCollision();
			this.mBattleMonster.Thick /= 3f;


			//戦闘エリアの取得
			BattleField.ClipMoveField clip = BattleField.GetBattleField.GetClipField();
			int version_ = this.mVersion;
			switch (version_)
			{
				//左上
				case 1:
				{
					OffsetPosition = new UnityEngine.Vector2(-cXOffsetParam, -cYOffsetParamUpper);
					// Upper left: the offset is (-135, -174), so the drawn position ScreenPosition
					// + OffsetPosition lands at (ClipLeft, ClipTop(0) - 48). The hidden target is
					// 480 further left and 480 further up.
					DispTargetPosition = new UnityEngine.Vector2(clip.ClipLeft - OffsetPosition.x, clip.ClipTop(0f) - OffsetPosition.y + cUpperOffsetDiffY);
					HideTargetPosition = new UnityEngine.Vector2(DispTargetPosition.x - cHideOffsetParam, DispTargetPosition.y - cHideOffsetParam);
					break;
				}
				//右上
				case 2:
				{
					OffsetPosition = new UnityEngine.Vector2(cXOffsetParam, -cYOffsetParamUpper);
					DispTargetPosition = new UnityEngine.Vector2(clip.ClipRight - OffsetPosition.x, clip.ClipTop(clip.ClipRight) - OffsetPosition.y + cUpperOffsetDiffY);
					HideTargetPosition = new UnityEngine.Vector2(DispTargetPosition.x + cHideOffsetParam, DispTargetPosition.y - cHideOffsetParam);
					break;
				}
				//左下
				case 3:
				{
					OffsetPosition = new UnityEngine.Vector2(-cXOffsetParam, cYOffsetParamUnder);
					// Lower bodies use offset y 24, so the drawn y at the shown target is ClipDown
					// + 48.
					DispTargetPosition = new UnityEngine.Vector2(clip.ClipLeft - OffsetPosition.x, clip.ClipDown + cUnderOffsetDiffY - OffsetPosition.y);
					HideTargetPosition = new UnityEngine.Vector2(DispTargetPosition.x - cHideOffsetParam, DispTargetPosition.y + cHideOffsetParam);
					break;
				}
				//右下
				case 4:
				{
					OffsetPosition = new UnityEngine.Vector2(cXOffsetParam, cYOffsetParamUnder);
					DispTargetPosition = new UnityEngine.Vector2(clip.ClipRight - OffsetPosition.x, clip.ClipDown + cUnderOffsetDiffY - OffsetPosition.y);
					HideTargetPosition = new UnityEngine.Vector2(DispTargetPosition.x + cHideOffsetParam, DispTargetPosition.y + cHideOffsetParam);
					break;
				}
			}


			//画像セット
			this.mSprite.Hide(true);
			this.mSynchroMaterial.SetColor("_Color", BattleDraw.cBigSynchroColor);

			//ブロック設定
			base.BtlObj_SetFlag(BTLOBJ_FLG_GAUGE_BS);
			
			//初期プロセスセット
			prevAction = null;
		}

		#region 遷移
		//吹き飛び開始
		public override void OnBlow () 
		{
			// mNextState is set before the base handler runs; S_FuncMain copies it into mState on
			// its next pass.
			this.mNextState = StateBlow;
			base.OnBlow ();
		}
		
		// ブート.
		protected override void boot()
		{
			// The state is cleared and init runs immediately, before the main and draw pipelines
			// are registered.
			this.mNextState = string.Empty;
			this.S_FuncInit ();
			this.Next (PIPELINE_MAIN, this.S_FuncMain);
			this.Next (PIPELINE_DRAW, this.S_FuncDraw);
		}
		
		// 後始末.
		protected override void settle()
		{
			global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG, this);
			this.ParentBoss = null;
		}
		#endregion 遷移

		//体が隠れているとき
		private void S_ProcBodyHide()
		{
			//初回バトル表示中
			if (this.Timer == 0)
			{
				// A Timer of 0 marks the first frame of this state; Limit is the frequency divided
				// by 60 in seconds, so 120 gives 2 seconds. Flag 16 is set while hidden and reset
				// in S_ProcBody.
				this.Limit = this.BtlEnm_GetFrq () / 60.0f;
				this.BtlObj_SetFlag(16u);
			}

			this.Timer += UnityEngine.Time.deltaTime;
			if (this.Timer >= this.Limit)
			{
				// BodyExist is shared by the parent's bodies; it is incremented here as soon as
				// the body starts appearing, which reserves its slot.
				if (this.ParentBoss.BodyExist < cBodyDispMax)
				{
					this.S_SetProc (this.S_ProcBodyAppear);
					this.ParentBoss.BodyExist ++;
				}
				else
				{
					this.Limit = this.BtlEnm_GetFrq () / 60.0f;
					// Timer is rearmed with deltaTime rather than 0, so the first-frame branch
					// above does not run again.
					this.Timer = UnityEngine.Time.deltaTime;
				}
			}
		}
		
		//体が出てくるとき
		private void S_ProcBodyAppear()
		{
			//SE再生
			if(!this.IsPlaySE)
			{
				BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B010_doutai, mSprite.Position);
				this.IsPlaySE = true;
			}
			
			UnityEngine.Vector2 distanceVect = DispTargetPosition - this.mBattleMonster.ScreenPosition;
			float distance = distanceVect.sqrMagnitude;
			// Squared distance is compared with 3 squared, which equals cBodySpeed squared, so the
			// body snaps once it is within one step instead of overshooting.
			if (distance > 3f*3f)
			{
				distanceVect.Normalize();
				this.mBattleMonster.ScreenPosition += distanceVect * cBodySpeed;
			}
			else
			{
				this.mBattleMonster.ScreenPosition = DispTargetPosition;
				this.S_SetProc (this.S_ProcBody);
			}
		}

		//体を見せているとき
		private void S_ProcBody()
		{
			//初回バトル表示中
			if (this.Timer == 0)
			{
				this.Limit = this.BtlEnm_GetFrq () / 60.0f;
				this.BtlObj_ResFlag(16u);
			}

			this.Timer += UnityEngine.Time.deltaTime;
			if (this.Timer > this.Limit)
			{
				this.S_SetProc (this.S_ProcBodyReturn);
				// The slot is freed when the body starts retreating, not when it is fully hidden.
				this.ParentBoss.BodyExist --;
			}
		}

		//体が引っ込むとき
		private void S_ProcBodyReturn()
		{
			UnityEngine.Vector2 distanceVect = this.HideTargetPosition - this.mBattleMonster.ScreenPosition;
			float distance = distanceVect.sqrMagnitude;
			if (distance > 3f*3f)
			{
				distanceVect.Normalize();
				this.mBattleMonster.ScreenPosition += distanceVect * cBodySpeed;
			}
			else
			{
				this.mBattleMonster.ScreenPosition = HideTargetPosition;
				this.S_SetProc (this.S_ProcBodyHide);
			}
		}

		// プロセス系.
		
		// 必殺.
		private void S_ProcSpecial ()
		{
			if (!BattleManagerObject.IsSpecial ()) 
			{
				this.mSprite.SetShow (true);
				// Resumes the proc that S_FuncMain saved when the special began.
				this.S_SetProc (this.prevAction);
				this.prevAction = null;
			}
			else
			{
				this.mSprite.SetShow (false);
			}
		}

		// ファンク系.
		
		// 開始ファンク.
		private void S_FuncInit ()
		{
			bool isAppear = true;
			this.mBattleMonster.DisablePhysics();			
			
			// With a slot free, Range(0, 100) yields 0 to 99, so there is a 60 in 100 chance to
			// start hidden. With no slot free, the body always starts shown and still counts
			// itself.
			if (this.ParentBoss.BodyExist < cBodyDispMax)
			{
				if (UnityEngine.Random.Range(0, 100) < 60)
				{
					isAppear = false;
				}
			}
			
			if (isAppear)
			{
				this.mBattleMonster.ScreenPosition = DispTargetPosition;
				this.S_SetProc (this.S_ProcBody);
				this.ParentBoss.BodyExist ++;
			}
			else
			{
				this.mBattleMonster.ScreenPosition = HideTargetPosition;
				this.S_SetProc (this.S_ProcBodyHide);
			}
			
			this.mSprite.PlayAnimation(19 - (mVersion - 1), true);
			this.mSprite.SetShow (true);
			this.BtlCol_Sleep(false);
			this.AreaCollisionInfo.EnabelCollision();

			// Drawn once here so the sprite is placed before the draw pipeline first runs.
			this.S_FuncDraw ();
		}
		
		// メインファンク.
		private void S_FuncMain ()
		{
			if (this.mNextState != string.Empty) 
			{
				this.mState = this.mNextState;
				switch (this.mState) 
				{
				case StateDead:
					Action action_dead = this.GetAction (
						PIPELINE_PROC);
					
					// Delegate equality compares target and method, so this detects a body that
					// was hidden by S_ProcSpecial and shows it again before dying.
					if (action_dead == new Action(this.S_ProcSpecial)) 
					{
						this.mSprite.SetShow (true);
					}
					
					this.S_SetProc (this.S_ProcDead);
					break;
				case StateSpecial:
					Action action_special = this.GetAction (
						PIPELINE_PROC);
					
					// The saved proc is kept only when it is not S_ProcSpecial, so a repeated
					// special request cannot overwrite the resume target with S_ProcSpecial
					// itself.
					if (action_special != new Action(this.S_ProcSpecial)) 
					{
						this.prevAction = action_special;
					}
					
					this.S_SetProc (this.S_ProcSpecial);
					break;
				}
				
				this.mNextState = string.Empty;
			}

			// The body's HP follows the shared boss HP every frame.
			this.BattleMonster.HP = BattleParam.GetBattleParam.BossNowHP;
		}

		//描画
		private void S_FuncDraw ()
		{
			UnityEngine.Vector2 pos = this.mBattleMonster.ScreenPosition + OffsetPosition;
			
			//Z値、Priority
			float zOffset = 52f;
			
			//上側と下側でZ値をずらす
			if (mVersion <= 2)
			{
				zOffset += 0.00001f;
			}
			else
			{
				zOffset -= 0.00001f;
			}
			// Priority is computed from the drawn position including OffsetPosition, not from the
			// raw ScreenPosition.
			this.mSprite.Priority = this.mBattleMonster.Priority = BattleObject.CalcDrawPriority(pos);
			this.mSprite.Position = CalcCamera.ScreenToGlobal(pos, zOffset);
			this.mBattleMonster.DrawPosition = this.mBattleMonster.ScreenPosition;
		}		
		
		//座標更新
		private void UpdatePosition()
		{
			UnityEngine.Vector2 pos = this.mBattleMonster.ScreenPosition + OffsetPosition;

			//上側のボディは衝突オフセット用補正
			if (mVersion == 1 || mVersion == 2)
			{
				// Upper bodies move both collisions 64 down the y axis from the drawn position;
				// lower bodies use the drawn position unchanged.
				pos.y += cCollisionDiffY;
			}
			this.mBattleMonster.CollisionInfo.UpdateCollisoin(pos, this.mBattleMonster.ZOffset);
			this.AreaCollisionInfo.UpdateCollisoin(pos, this.mBattleMonster.ZOffset);
		}
		
		//亜世界の移行
		protected override void WorldChange(bool inIsEnable)
		{
			// The area collision is switched together with sprite visibility.
			mSprite.SetShow(inIsEnable);
			if(inIsEnable)
			{
				this.AreaCollisionInfo.EnabelCollision();
			}
			else
			{
				this.AreaCollisionInfo.DisableCollision();
			}
			
			// The current request is issued again unless it is SPECIAL.
			BattleObject.eRequestType req = mBattleMonster.GetRequest();
			if(req != BattleObject.eRequestType.SPECIAL) 
			{
				mBattleMonster.SetRequest(req);
			}
		}
	}
}
