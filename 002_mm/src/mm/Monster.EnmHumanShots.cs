/*
 * Per-frame battle routines for enemy monsters: a defeat effect, a guard, a held special state,
 * humanoid movement, enemy-list queries, HP and damage toggles, and helpers that register shot
 * objects. The Proc methods are step functions called once per frame. They advance through phases
 * kept in shared fields (_BtlEnm_phase/_BtlEnm_cnt or _BtlEnmHuman_phase/_cnt/_limit) and return
 * true to keep running. Those fields must be zeroed before a new action starts. Shot helpers fill
 * BTLENMSHOT/BTLENMSHOTTINY values whose status bit mask drives S_BtlEnmShot_IsEnd and S_EffProc,
 * then pass them to newly created Shot_* objects. Enemy queries walk BattleManager's EnemyList,
 * skip entries with no Monster, and match by GetMonsterIdGroup.
 */
using UnityEngine;
using static mm.Params;

namespace mm
{
	/// <summary> 挙動包括クラス </summary>
	public abstract partial class Monster : Rigidbody
	{
		// ==============================
		// 汎用アクション

		// 撃破演出１
		public bool BtlEnm_ProcDeadExp1 ()
		{
			_exp1_isFirst = true;
			// Setup runs only while _BtlEnm_cnt is 0; incrementing it makes every later call go
			// straight to BossExp1_Proc, so the caller must zero it before the defeat starts.
			if (_BtlEnm_cnt == 0) {
				_BtlEnm_cnt ++;
				BattleMonster.ClearStatusAilments ();
				DeadExp1Data data;
				// Picks this monster's entry in S_DeadExp1Data by mParamID. An unlisted ID returns
				// false on this call after _BtlEnm_cnt has already been incremented and ailments
				// cleared.
				switch (this.mParamID) {
				case 18: data = S_DeadExp1Data [0]; break;
				case 35: data = S_DeadExp1Data [1]; break;
				case 36: data = S_DeadExp1Data [2]; break;
				case 43: data = S_DeadExp1Data [3]; break;
				case 47: data = S_DeadExp1Data [4]; break;
				case 49: data = S_DeadExp1Data [5]; break;
				case 62: data = S_DeadExp1Data [6]; break;
				case 129: data = S_DeadExp1Data [7]; break;
				case 130: data = S_DeadExp1Data [8]; break;
				case 131: data = S_DeadExp1Data [9]; break;
				case 132: data = S_DeadExp1Data [10]; break;
				case 133: data = S_DeadExp1Data [11]; break;
				case 134: data = S_DeadExp1Data [12]; break;
				case 135: data = S_DeadExp1Data [13]; break;
				case 136: data = S_DeadExp1Data [14]; break;
				case 137: data = S_DeadExp1Data [15]; break;
				case 141: data = S_DeadExp1Data [16]; break;
				case 142: data = S_DeadExp1Data [17]; break;
				case 143: data = S_DeadExp1Data [18]; break;
				case 144: data = S_DeadExp1Data [19]; break;
				case 145: data = S_DeadExp1Data [20]; break;
				case 146: data = S_DeadExp1Data [21]; break;
				case 147: data = S_DeadExp1Data [22]; break;
				case 148: data = S_DeadExp1Data [23]; break;
				case 149: data = S_DeadExp1Data [24]; break;
				case 155: data = S_DeadExp1Data [25]; break;
				case 161: data = S_DeadExp1Data [26]; break;
				case 162: data = S_DeadExp1Data [27]; break;
				case 163: data = S_DeadExp1Data [28]; break;
				case 164: data = S_DeadExp1Data [29]; break;
				case 165: data = S_DeadExp1Data [30]; break;
				case 166: data = S_DeadExp1Data [31]; break;
				case 167: data = S_DeadExp1Data [32]; break;
				case 168: data = S_DeadExp1Data [33]; break;
				case 169: data = S_DeadExp1Data [34]; break;
				case 170: data = S_DeadExp1Data [35]; break;
				case 174: data = S_DeadExp1Data [36]; break;
				case 175: data = S_DeadExp1Data [37]; break;
				case 176: data = S_DeadExp1Data [38]; break;
				case 22: data = S_DeadExp1Data [39]; break;
				case 28: data = S_DeadExp1Data [40]; break;

				default: return false;
				}
				BossDeadEffect.BossExp1Arg arg;
				// The monster set can override the ID-chosen entry. The two listed multi-boss sets
				// each build two effects from fixed table entries at fixed X offsets (-48/54 or
				// -100/100), with the second one flipped, and start them together through
				// BossExp1_Init. Every other set uses the chosen entry with its own offsets. The
				// ID switch above must still have matched.
				switch (BtlMgr_GetMonsterSet()) {
					#region ラストステージ2体ボス
				case EMonsterSet.BOS_15_16:
				case EMonsterSet.BOS_15_16_2:
					data = S_DeadExp1Data[34];
					arg = new BossDeadEffect.BossExp1Arg(data.exp1_PrefabName, data.exp1_DeadAnimID, new Vector2(-48, data.exp1_OffsetY));
					arg.mDeadDirType = BossDeadEffect.eDeadDirectionType.SELF;
					arg.mIsFlip = false;

					data = S_DeadExp1Data[37];
					BossDeadEffect.BossExp1Arg arg2 = new BossDeadEffect.BossExp1Arg(data.exp1_PrefabName, data.exp1_DeadAnimID, new Vector2(54, data.exp1_OffsetY));
					arg2.mDeadDirType = BossDeadEffect.eDeadDirectionType.SELF;
					arg2.mIsFlip = true;

					BossExp1_Init(arg, arg2);
					break;
					#endregion
					#region ルナTとセカンド・アーカイブ同時戦闘
				case EMonsterSet.BOS_SEC:
					data = S_DeadExp1Data[22];
					arg = new BossDeadEffect.BossExp1Arg(data.exp1_PrefabName, data.exp1_DeadAnimID, new Vector2(-100, data.exp1_OffsetY));
					arg.mDeadDirType = BossDeadEffect.eDeadDirectionType.SELF;
					arg.mIsFlip = false;

					data = S_DeadExp1Data[15];
					arg2 = new BossDeadEffect.BossExp1Arg(data.exp1_PrefabName, data.exp1_DeadAnimID, new Vector2(100, data.exp1_OffsetY));
					arg2.mDeadDirType = BossDeadEffect.eDeadDirectionType.SELF;
					arg2.mIsFlip = true;

					BossExp1_Init(arg, arg2);
					break;
					#endregion
				default:
					arg = new BossDeadEffect.BossExp1Arg(data.exp1_PrefabName, data.exp1_DeadAnimID, new Vector2 (data.exp1_OffsetX, data.exp1_OffsetY));
					BossExp1_Init1(arg);
					break;
				}
				_exp1_isFirst = true;
			}
			
			// BossExp1_Proc advances the effect by one frame; its false result marks the effect as
			// finished.
			bool isActive = BossExp1_Proc ();
			if (BossExp1_IsActive () && _exp1_isFirst) {
				_exp1_isFirst = false;
			}
			// On completion the monster is removed from play in this order: DeadAll, sprite and
			// shadow hidden, collision disabled, flag set, collision put to sleep.
			if (!isActive) {
				BtlEnm_DeadAll (); 
				BtlAnm_Hide (this.mSprite);
				BattleMonster.HideShadow ();
				BattleMonster.CollisionInfo.DisableCollision();
				BtlEnm_SetFlag (1);
				BtlCol_Sleep (true);
			}

			
			if (!isActive) {
				return false;
			}
			return true;
		}

		// 汎用ガード(ガード仕様)
		public bool BtlEnm_ProcGuard (int limit, int id)
		{
			// Until the animation is ready this returns false without touching the phase, the same
			// value the caller gets when the guard ends.
			if (!_BtlAnm_IsSetAnm ()) {
				return false;	// アニメーションの再生待ち状態である
			}

			// Three phases use animation IDs id, id+1 and id+2: a one-shot start, a looping hold
			// lasting _BtlEnm_limit, and a one-shot end.
			switch (_BtlEnm_phase) {
			case 0:
				if (_BtlEnm_cnt == 0) {
					_BtlEnm_limit = limit;
					_BtlEnm_cnt ++;
					BtlAnm_SetAnm (id + 0, 1);
					// A zero X for DamageSrcPos is treated as having no damage source, so the
					// monster turns toward the player instead.
					if (this.BattleMonster.DamageSrcPos.x == 0) {
						BtlEnm_Flip2Ply ();
					} else {
						BtlObj_LookPos (this.BattleMonster.DamageSrcPos);
					}
					// Flag 8 stays set for the whole guard and is cleared when the closing
					// animation starts.
					BtlObj_SetFlag (8u);
				}
				if (BtlAnm_IsEnd ()) {
					_BtlEnm_phase ++;
					_BtlEnm_cnt = 0;
				}
				break;
			case 1:
				if (_BtlEnm_cnt == 0) {
					BtlAnm_SetAnm (id + 1, 0);
				}
				if (BtlAnm_IsEnd ()) {
					// Rebooting the animation whenever it ends makes the hold animation loop.
					BtlAnm_Reboot ();
				}

				// Example with limit 60 and a delta of 1: cnt reaches 61 on the 61st call, and the
				// 62nd call moves to phase 2.
				if (_BtlEnm_cnt > _BtlEnm_limit) {
					_BtlEnm_phase ++;
					_BtlEnm_cnt = 0;
				} else {
					_BtlEnm_cnt += GetDeltaTime;
				}
				break;
			case 2:
				if (_BtlEnm_cnt == 0) {
					_BtlEnm_cnt ++;
					BtlAnm_SetAnm (id + 2, 1);
					BtlObj_ResFlag (8u);
				}
				// The phase is not reset here, so _BtlEnm_phase and _BtlEnm_cnt must be zeroed
				// before the guard is used again.
				if (BtlAnm_IsEnd ()) {
					return false;
				}
				break;
			}
			return true;
		}

		private void S_InitSpecial ()
		{
			// The Height parameter is parsed from text, and int.Parse throws if it is not an
			// integer. Only its sign matters: a positive height also zeroes the gravity
			// coefficient.
			int height = int.Parse (mParam [Member.Height]) * 3;
			BtlEnm_SetDisp (true);
			BtlEnm_ResFlag (16u);
			BtlAnm_SetEff (0);
			BtlObj_ResFlag (16u);
			BtlObj_ResFlag (2147483648u);
			BattleMonster.Gravity = 0;
			if (height > 0) {
				BattleMonster.GravityCof = 0;
			}
			// Gravity and inertia are cleared and air resistance is set to BTLENM_MA, so the
			// monster stays in place during the special state.
			BattleMonster.InertiaVector = Vector2.zero;
			BattleMonster.AirRes = BTLENM_MA;
		}

		// 汎用アクション(特定演出)
		public bool BtlEnm_ProcSpecial (int idIdle, int idCatch)
		{
			if (!_BtlAnm_IsSetAnm ()) {
				return false;	// アニメーションの再生待ち状態である
			}

			// On the first frame the animation follows the SPBattleFeatSub noise state: catch uses
			// idCatch, and idle or any other state uses idIdle.
			if (_BtlEnm_cnt == 0) {
				_BtlEnm_cnt++;
				switch (SPBattleFeatSub.getInstance().GetSpclNoiseStat()) {
				case SPBattleFeatSub.BTLSPCL_NOISE_STAT.BTLSPL_NOISE_IDLE:
					BtlAnm_SetAnm (idIdle, 0);
					break;
				case SPBattleFeatSub.BTLSPCL_NOISE_STAT.BTLSPL_NOISE_CATCH:
					BtlAnm_SetAnm (idCatch, 0);
					break;
				default:
						BtlAnm_SetAnm (idIdle, 0);
					break;
				}
				S_InitSpecial ();
			}

			// While manager flag 2 stays set, the state holds and returns true. Once it clears,
			// the state is reapplied, the monster turns to the player, and the call returns false.
			if (!BtlMgr_GetFlag (2u)) {
				S_InitSpecial ();
				BtlEnm_Flip2Ply ();
				return false;
			}
			return true;
		}

		// ==============================
		// 撃破
		public int BtlEnm_GetEntryNum ()
		{
			// Counts every EnemyList entry, including those whose Monster is null, unlike the
			// ByType variants.
			return BattleManager.GetBattleManager.EnemyList.Count;
		}

		public BattleMonster BtlEnm_GetEntry (int idx)
		{
			// The as cast yields null for an entry that is not a BattleMonster; an index out of
			// range throws.
			return BattleManager.GetBattleManager.EnemyList [idx] as BattleMonster;
		}

		public int BtlEnm_CallBackEnm (System.Func<int, BattleMonster, bool> pfunc)
		{
			// Passes -1, which the ByType loop treats as matching every entry that has a Monster,
			// provided GetMonsterIdGroup leaves -1 as -1.
			return BtlEnm_CallBackEnmByType (-1, pfunc);
		}

		public int BtlEnm_GetEntryNumByType (int enmID)
		{
			int cnt = 0;
			// Both sides of the comparison are reduced to their ID group, so different IDs in one
			// group are counted together.
			enmID = GetMonsterIdGroup (enmID);

			BattleManager pobjMgr = BattleManager.GetBattleManager;

			foreach (BattleMonster pcEnemy in pobjMgr.EnemyList) {
				if (pcEnemy.Monster == null) {
					continue;
				}
				if (enmID == -1 || enmID == GetMonsterIdGroup ((int)pcEnemy.MonsterId)) {
					cnt ++;
				}
			}
			return (cnt);
		}

		public BattleMonster BtlEnm_GetEntryByType (int enmID, int idx)
		{
			int cnt = 0;
			enmID = GetMonsterIdGroup (enmID);
			
			BattleManager pobjMgr = BattleManager.GetBattleManager;
			
			foreach (BattleMonster pcEnemy in pobjMgr.EnemyList) {
				if (pcEnemy.Monster == null) {
					continue;
				}
				if (enmID == -1 || enmID == GetMonsterIdGroup ((int)pcEnemy.MonsterId)) {
					// idx is zero-based among matching entries, because the post-increment
					// compares before counting. With idx 1 the second match is returned, and null
					// comes back if there are fewer matches.
					if (cnt ++ == idx) {
						return pcEnemy;
					}
				}
			}
			return null;
		}

		public int BtlEnm_CallBackEnmByType (int enmID, System.Func<int, BattleMonster, bool> pfunc)
		{
			int cnt = 0;
			enmID = GetMonsterIdGroup (enmID);
			
			BattleManager pobjMgr = BattleManager.GetBattleManager;
			
			foreach (BattleMonster pcEnemy in pobjMgr.EnemyList) {
				if (pcEnemy.Monster == null) {
					continue;
				}
				if (enmID == -1 || enmID == GetMonsterIdGroup ((int)pcEnemy.MonsterId)) {
					// The index given to pfunc is the number of earlier callbacks that returned
					// true, and the method returns that total, so the index advances only on true.
					if (pfunc (cnt, pcEnemy)) {
						cnt++;
					}
				}
			}
			return (cnt);
		}

		public void BtlEnm_SetGvaEnable (bool isEnable)
		{
			if (isEnable) {
				// Enabling restores the standard coefficient BTLENM_GVA, and disabling zeroes it;
				// BtlEnm_SetGva forwards here unchanged.
				BattleMonster.GravityCof = BTLENM_GVA;
			} else {
				BattleMonster.GravityCof = 0f;
			}
		}

		public void BtlEnm_SetGva (bool isInf)
		{
			BtlEnm_SetGvaEnable(isInf);
		}

		public void BtlEnm_SetDmgIgnore (bool isDmg)
		{
			// true clears TARGET_OFF and IGNORE so the monster can be targeted and damaged again;
			// false sets both.
			if (isDmg) {
				BattleMonster.DeleteFlag (BattleObject.eFlag.TARGET_OFF);
				BattleMonster.DeleteFlag (BattleObject.eFlag.IGNORE);
			} else {
				BattleMonster.SetFlag (BattleObject.eFlag.TARGET_OFF);
				BattleMonster.SetFlag (BattleObject.eFlag.IGNORE);
			}
		}

		public void BtlEnm_SetHitIgnore (bool isHit)
		{
			// The argument is inverted: isHit true wakes collision, false puts it to sleep.
			BtlCol_Sleep (!isHit);
		}

		// 回復
		public void BtlEnm_SetRecover (int Recover, bool isGauge)
		{
			// The popup shows in both modes. The gauge mode hands the amount to BtlMgr_GainEnmHP;
			// the other mode adds it directly and caps HP at MaxHP with no lower bound.
			BtlPop_Recover (Recover);
			if (isGauge) {
				BtlMgr_GainEnmHP (Recover);
			} else {
				BattleMonster.HP += Recover;
				if (BattleMonster.HP > BattleMonster.MaxHP) {
					BattleMonster.HP = BattleMonster.MaxHP;
				}
			}
		}
		
		// HP残量
		public bool BtlEnm_IsRestHpPercent (int Percent)
		{
			// Compares the HP share as a percentage; for example HP 30 and MaxHP 200 give 3000/200
			// = 15, which is true for Percent 15.
			return (BattleMonster.HP * 100 / BattleMonster.MaxHP <= Percent);
		}

		#region オーラ
		public void BtlEnmAura_Entry (Monster ug, Monster rg)
		{
			// Stores the two partner monsters, then creates an Aura bound to this monster; the
			// Aura object is not kept here.
			_btlEnmAura.enmUG = ug;
			_btlEnmAura.enmRG = rg;

			new Aura (this);
		}
		
		public void BtlEnmAura_Pass ()
		{
			// A pass request is accepted only while ballPassTime is zero and is otherwise ignored.
			if (_btlEnmAura.ballPassTime == 0) {
				_btlEnmAura.ballPassFlag = true;
			}
		}
		#endregion

		#region ヒューマノイド系アクション
		public int BtlEnmHuman_GetPhase ()
		{
			return _BtlEnmHuman_phase;
		}

		public int BtlEnmHuman_GetCnt ()
		{
			// The counter grows by delta time, so this truncates it to a whole number.
			return (int)_BtlEnmHuman_cnt;
		}

		public void BtlEnmHuman_Init ()
		{
			_BtlEnmHuman_phase = 0;
			_BtlEnmHuman_limit = 0;
			_BtlEnmHuman_cnt = 0;
		}
		
		// 汎用ヒューマノイド系汎用初期化
		public void BtlEnmHuman_InitProc ()
		{
			// Does everything BtlEnmHuman_Init does, and also runs the base init, clears flags and
			// restores standard gravity.
			BtlEnm_InitProc ();
			BtlEnm_ResFlag (128u);
			BtlObj_ResFlag (16u);
			BattleMonster.GravityCof = BTLENM_GVA;
			_BtlEnmHuman_phase = 0;
			_BtlEnmHuman_limit = 0;
			_BtlEnmHuman_cnt = 0;
		}

		// 動きましょ
		public bool BtlEnmHuman_IsMove ()
		{
			BattleField.ClipMoveField moveField = BattleField.GetBattleField.GetClipField ();
			// True only when the monster and the player are both near the same edge: the monster
			// within SIDE and the player within SIDE_PLY of that clip edge. The right edge is
			// checked only when the monster is not near the left one.
			if (_obj_x < moveField.ClipLeft + SIDE) {
				if (_ply_x < moveField.ClipLeft + SIDE_PLY) {
					return true;
				}
			} else {
				if (_obj_x > moveField.ClipRight - SIDE && _ply_x > moveField.ClipRight - SIDE_PLY) {
					return true;
				}
			}
			return false;
		}

		// 直線移動
		public bool BtlEnmHuman_ProcMove (int anmID, Vector3 pos, float speed)
		{
			// Six animation IDs from one base: start, loop and stop, plus a variant of each at
			// +3..+5 used when the target lies behind the facing direction.
			int id_N = anmID + 0;
			int id_F = anmID + 1;
			int id_M = anmID + 2;
			int id_Nz = anmID + 3;
			int id_Fz = anmID + 4;
			int id_Mz = anmID + 5;
			switch (_BtlEnmHuman_phase) {
			case 0:
				if (_BtlEnmHuman_cnt == 0) {
					_BtlEnmHuman_cnt ++;
					if ((Orient == ORIENT.L && _obj_x >= pos.x) || (Orient == ORIENT.R && _obj_x <= pos.x)) {
						BtlAnm_SetAnm (id_N, 1);
					} else {
						BtlAnm_SetAnm (id_Nz, 1);
					}
				}
				if (BtlAnm_IsEnd ()) {
					_BtlEnmHuman_phase ++;
					_BtlEnmHuman_cnt = 0;
				}
				break;
			case 1:
				if (_BtlEnmHuman_cnt == 0) {
					if ((Orient == ORIENT.L && _obj_x >= pos.x) || (Orient == ORIENT.R && _obj_x <= pos.x)) {
						BtlAnm_SetAnm (id_F, 0);
					} else {
						BtlAnm_SetAnm (id_Fz, 0);
					}
					// Fills _BtlEnmHuman_v with the per-call step and returns the phase duration.
					// The step is added once per call, while cnt grows by GetDeltaTime.
					_BtlEnmHuman_limit = BtlMath_LimitMoveByP2Speed_3D (ref _BtlEnmHuman_v, _obj, pos, speed);
				}
				_obj += _BtlEnmHuman_v;
				// The limit is computed only on the phase's first call; a limit of 0 ends the move
				// after one step.
				if (_BtlEnmHuman_cnt >= _BtlEnmHuman_limit) {
					_BtlEnmHuman_phase ++;
					_BtlEnmHuman_cnt = 0;
				} else {
					_BtlEnmHuman_cnt += GetDeltaTime;
				}
				break;
			case 2:
				if (_BtlEnmHuman_cnt == 0) {
					_BtlEnmHuman_cnt ++;
					if ((Orient == ORIENT.L && _obj_x >= pos.x) || (Orient == ORIENT.R && _obj_x <= pos.x)) {
						BtlAnm_SetAnm (id_M, 1);
					} else {
						BtlAnm_SetAnm (id_Mz, 1);
					}
				}
				if (BtlAnm_IsEnd ()) {
					return false;
				}
				break;
			}
			return true;
		}

		// 直線移動
		public bool BtlEnmHuman_ProcMove (int anmID, float speedx, float speedy)
		{
			BattleField.ClipMoveField moveField = BattleField.GetBattleField.GetClipField ();
			int id_N = anmID + 0;
			int id_F = anmID + 1;
			int id_M = anmID + 2;
			int id_Nz = anmID + 3;
			int id_Fz = anmID + 4;
			int id_Mz = anmID + 5;
			switch (_BtlEnmHuman_phase) {
			case 0:
				if (_BtlEnmHuman_cnt == 0) {
					_BtlEnmHuman_cnt ++;
					BtlEnm_Flip2Ply ();
					// Near the left edge the monster moves right and near the right edge it moves
					// left. Otherwise it moves away from the player, so v.x is negative when the
					// monster is left of the player. The vertical speed is random within plus or
					// minus speedy.
					if (_obj_x < moveField.ClipLeft + SIDE) {
						_BtlEnmHuman_v.x = speedx;
					} else if (_obj_x > moveField.ClipRight - SIDE) {
						_BtlEnmHuman_v.x = -speedx;
					} else {
						if (_obj_x < _ply_x) {
							_BtlEnmHuman_v.x = -speedx;
						} else {
							_BtlEnmHuman_v.x = speedx;
						}
					}
					_BtlEnmHuman_v.y = Randf (-speedy, speedy);
					_BtlEnmHuman_v.z = 0f;
					// The plain animation is chosen when the velocity points the way the monster
					// faces, and the variant otherwise.
					if ((Orient == ORIENT.L && _BtlEnmHuman_v.x < 0f) || (Orient == ORIENT.R && _BtlEnmHuman_v.x > 0f)) {
						BtlAnm_SetAnm (id_N, 1);
					} else {
						BtlAnm_SetAnm (id_Nz, 1);
					}
				}
				if (BtlAnm_IsEnd ()) {
					_BtlEnmHuman_phase ++;
					_BtlEnmHuman_cnt = 0;
				}
				break;
			case 1:
				if (_BtlEnmHuman_cnt == 0) {
					if ((Orient == ORIENT.L && _BtlEnmHuman_v.x < 0f) || (Orient == ORIENT.R && _BtlEnmHuman_v.x > 0f)) {
						BtlAnm_SetAnm (id_F, 0);
					} else {
						BtlAnm_SetAnm (id_Fz, 0);
					}
					// This form of the move uses a fixed duration of 90 counter units.
					_BtlEnmHuman_limit = 90;
				}
				_obj += _BtlEnmHuman_v;

				bool isNichiJo = false;
				// && binds tighter than ||, so each edge test pairs with its own direction. Past
				// the edge margin while heading outward, every call may stop early. For example
				// SIDE 64, Thick 16 and speedx 4 give maxLoop (64-16)/4/2 = 6, and the move stops
				// when Randi(6) returns 0.
				if ((_BtlEnmHuman_v.x < 0f) && (_obj_x <= moveField.ClipLeft + SIDE) || (_BtlEnmHuman_v.x > 0f) && (_obj_x >= moveField.ClipRight - SIDE)) {
					float maxLoop = (SIDE - BattleMonster.Thick) / speedx / 2f;
					if (Randi ((int)maxLoop) == 0) {
						isNichiJo = true;
					} 
				} 

				if (_BtlEnmHuman_cnt > _BtlEnmHuman_limit || isNichiJo) {
					_BtlEnmHuman_phase ++;
					_BtlEnmHuman_cnt = 0;
				} else {
					_BtlEnmHuman_cnt += GetDeltaTime;
				}
				break;
			case 2:
				if (_BtlEnmHuman_cnt == 0) {
					_BtlEnmHuman_cnt ++;
					if ((Orient == ORIENT.L && _BtlEnmHuman_v.x < 0f) || (Orient == ORIENT.R && _BtlEnmHuman_v.x > 0f)) {
						BtlAnm_SetAnm (id_M, 1);
					} else {
						BtlAnm_SetAnm (id_Mz, 1);
					}
				}
				if (BtlAnm_IsEnd ()) {
					// The monster turns back to the player before the move reports completion.
					BtlEnm_Flip2Ply ();
					return false;
				}
				break;
			}
			return true;
		}
		#endregion

		#region 汎用弾処理
		// 作成
		protected void BtlEnmShot_ClrStatus (ref BTLENMSHOT shot)
		{
			// Status bits and end flags share one status field, so the Clr, Set, Res and Get
			// helpers for both edit the same mask.
			shot.status = 0;
		}
		
		protected void BtlEnmShot_SetStatus (ref BTLENMSHOT shot, int stat)
		{
			shot.status |= stat;
		}
		
		protected void BtlEnmShot_ResStatus (ref BTLENMSHOT shot, int stat)
		{
			shot.status &= ~stat;
		}
		
		protected bool BtlEnmShot_GetStatus (ref BTLENMSHOT shot, int stat)
		{
			return (!((shot.status & stat) == 0));
		}
		
		protected void BtlEnmShot_ClrEndFlg (ref BTLENMSHOT shot)
		{
			shot.status = 0;
		}
		
		protected void BtlEnmShot_SetEndFlg (ref BTLENMSHOT shot, int stat)
		{
			shot.status |= stat;
		}
		
		protected void BtlEnmShot_ResEndFlg (ref BTLENMSHOT shot, int stat)
		{
			shot.status &= ~stat;
		}
		
		protected bool BtlEnmShot_GetEndFlg (BTLENMSHOT shot, int stat)
		{
			return (!((shot.status & stat) == 0));
		}
		
		protected void BtlEnmShot_Init (ref Monster.BTLENMSHOT shot, string dat, int seq, DamageParam.eDamageID dmgID)
		{
			shot.Clear();
			shot.enm = this;
			shot.dmgID = (int)dmgID;
			// The shot starts at the owner's screen position, with z taken from ZOffset. sndIdx -1
			// means no sound, and end flag 1 enables the off-screen removal check.
			shot.pos = shot.enm.BattleMonster.ScreenPosition;
			shot.pos.z = shot.enm.BattleMonster.ZOffset;
			shot.dat = dat;
			shot.seq = seq;
			shot.sndIdx = -1;
			BtlEnmShot_SetEndFlg (ref shot, 1);
		}

		// 作成
		protected void BtlEnmShotTiny_SetParam (ref Monster.BTLENMSHOTTINY tiny, BTLENMSHOT shot)
		{
			// Copies only the owner, hit, damage ID, position, counter and status; every other
			// field stays cleared.
			tiny.Clear();
			tiny.enm = shot.enm;
			tiny.hit = shot.hit;
			tiny.dmgID = shot.dmgID;
			tiny.pos = shot.pos;
			tiny.cnt = shot.cnt;
			tiny.status = shot.status;
		}
		
		// 母艦：消失
		private bool S_BtlEnmShot_IsEnd (int status, Vector3 p, int wide, int depth, Monster enm, AnimSprite anm, int hit, ref float cnt)
		{
			// Tests run in order and the first match ends the shot. The checks are effects off, no
			// enemy entries, off-screen (flag 1 or DISPOUT, with z below 0 or outside both field
			// and camera), countdown expired, animation ended (bit 2), hit recorded (bit 4), owner
			// damaged, blown or caught (bit 8), and owner dead.
			if (BtlEnm_IsEffOff()) {
				return (true);
			}
			
			if (!Hor_IsEnmLive()) {
				return (true);
			}

			if (((status & 1) != 0) || ((status & BTLENMSHOT_ENDFLG_DISPOUT) != 0)) {
				if (p.z < 0) {
					return (true);
				} 
				if (Hor_IsFldOut(p, wide, depth) && Hor_IsDispOut(p, wide, depth)) {
					return (true);
				}
			} 
			
			// cnt is passed by ref, so the caller's counter changes. With BTLENMSHOT_ENDFLG_CNT it
			// counts down and the shot ends below zero; otherwise it counts up as the shot's age.
			// An earlier return skips this update.
			if ((status & BTLENMSHOT_ENDFLG_CNT) != 0) {
				cnt = cnt - GetDeltaTime;
				if (cnt < 0f) {
					return (true);
				}
			} else {
				cnt = cnt + GetDeltaTime;
			}
			if (((status & 2) != 0) && BtlAnm_IsEnd (anm)) {
				return(true);
			}
			if (((status & 4) != 0) && hit != 0) {
				return(true);
			}
			if (((status & 8) != 0)) {
				if(enm.BattleMonster.IsFlag(BattleObject.eFlag.DAMAGE) 
				   || enm.BattleMonster.IsFlag(BattleObject.eFlag.DMG_BLOW)
				   || enm.BattleMonster.IsFlag(BattleObject.eFlag.CATCH)) {
					return(true);
				}
			}
			if (((status & BTLENMSHOT_ENDFLG_ENMDEAD) != 0) && enm.BattleMonster.IsFlag(BattleObject.eFlag.DEAD)) {
				return(true);
			}
			return(false);
		}
		
		protected bool BtlEnmShot_IsEnd (ref Monster.BTLENMSHOT shot, AnimSprite anm)
		{
			return S_BtlEnmShot_IsEnd (shot.status, shot.pos, (int)shot.wide, (int)shot.depth, shot.enm, anm, shot.hit, ref shot.cnt);
		}
		
		protected bool BtlEnmShotTiny_IsEnd (ref Monster.BTLENMSHOTTINY tiny, AnimSprite anm)
		{
			// Tiny shots use fixed 8-unit margins for the off-screen tests.
			return S_BtlEnmShot_IsEnd (tiny.status, tiny.pos, 8, 8, tiny.enm, anm, tiny.hit, ref tiny.cnt);
		}
		
		protected int BtlEnmShot_isHit (BTLENMSHOT shot)
		{
			return shot.hit;
		}
		
		protected void BtlEnmShot_PlaySESetPan (BTLENMSHOT shot)
		{
			// Plays the shot's sound at its X position only when a label is set and that sound is
			// not already playing, so repeated calls do not stack it.
			if (shot.sndIdx != -1) {
				if (!SndMgr_IsPlaying ((SoundManager.eSELabel)shot.sndIdx)) {
					BtlSnd_PlaySE_Disp((SoundManager.eSELabel)shot.sndIdx, shot.pos.x);
				}
			}
		}
		
		// フィールド外
		protected bool Hor_IsFldOut(Vector3 p, float mx, float my)
		{
			Rect clip = BattleField.GetBattleField.GetScreenRect ();
			// mx and my are margins: the point counts as outside only once its whole extent is
			// past an edge.
			if (p.x + mx < clip.xMin) {
				return (true);
			}
			if (p.x - mx > clip.xMax) {
				return (true);
			}
			if (p.y + my < clip.yMin) {
				return (true);
			}
			if (p.y - my > clip.yMax + 256f) {	// 下に行きすぎて影が映るの防止。
				return (true);
			}
			return (false);
		}
		
		// 描画枠外
		protected bool Hor_IsDispOut (Vector3 p, float mx, float my)
		{
			Rect clip = BattleCamera.GetBattleCamera.CameraDrawRect;
			float x1 = p.x;
			// Adds z to y, because the drawn position shifts by height; the test uses the camera's
			// draw rectangle rather than the field.
			float y1 = p.y + p.z;
			if (x1 + mx < clip.xMin) {
				return (true);
			}
			if (x1 - mx > clip.xMax) {
				return (true);
			}
			if (y1 + my < clip.yMin) {
				return (true);
			}
			if (y1 - my > clip.yMax + 256f) {	// 下に行きすぎて影が映るの防止。
				return (true);
			}
			return (false);
		}
		
		// 敵母エンティティあるかどうか
		protected bool Hor_IsEnmLive ()
		{
			// Owner liveness here means only that EnemyList has any entry at all.
			return !(BtlEnm_GetEntryNum() == 0);
		}
		#endregion

		#region 足元エフェクト
		// 足元エフェクト
		protected void BtlEnmShot_Eff_Init ()
		{
			// Resets the trace count; Entry reads _g_trcNum but does not change it.
			_g_trcNum = 0;
		}
		
		protected void BtlEnmShot_Eff_Term ()
		{
		}
		
		protected void BtlEnmShot_Eff_Entry (Vector3 pos, bool isFlip, int eff)
		{
			// 走るエフェクトのみ出現上限数あり。
			if (eff == 1 && _g_trcNum > BTLENMSHOT_TRACEMAX) {
				return;
			}
			SHOT_EFFECT ef;
			ef.pos = pos;
			ef.isFlip = isFlip;
			ef.eff = eff;
			new Shot_Eff (this, ef);
		}
		
		private void S_EffProc (int status, Vector3 pos, float Cnt, bool isFlip, int eff)
		{
			// Pattern 0 spawns on every call while bit 32768 is set. Pattern 1 needs bit 16384 and
			// a float cnt that lands exactly on a multiple of 4, and it is never flipped.
			switch(eff){	// パターンによって出す条件が違う。
			case 0:
				if (((status & 32768) != 0)) {
					BtlEnmShot_Eff_Entry(pos, isFlip, eff);
				}
				break;
			case 1:
				if (((status & 16384) != 0) && Cnt % 4 == 0) {
					BtlEnmShot_Eff_Entry(pos, false, eff);
				}
				break;
			}
		}

		protected void BtlEnmShot_EffProc (BTLENMSHOT shot, bool isFlip, int eff)
		{
			S_EffProc (shot.status, shot.pos, shot.cnt, isFlip, eff);
		}
		
		protected void BtlEnmShotTiny_EffProc (BTLENMSHOTTINY tiny, bool isFlip, int eff)
		{
			S_EffProc (tiny.status, tiny.pos, tiny.cnt, isFlip, eff);
		}
		#endregion

		#region シングル（解析モード）
		// シングル登録
		protected void BtlEnmShot_Single_Entry (BTLENMSHOT shot, Vector3 spd, bool isHit2D)
		{
			BtlEnmShot_Single_EntryRot (shot, spd, isHit2D, false, 0);
		}
		
		// シングル登録
		protected void BtlEnmShot_Single_EntryRot (BTLENMSHOT shot, Vector3 spd, bool isHit2D, bool isRot, int angle)
		{
			// Vertical speed is forced to 0, so single shots move only in the screen plane.
			spd.z = 0f;
			SHOT_SINGLE si = new SHOT_SINGLE ();
			si.shot = shot;
			si.spd = spd;
			si.isHit2D = isHit2D;
			si.isRot = isRot;
			si.angle = angle;
			new Shot_Single (this, si);
		}
		#endregion

		#region ショットガン（推奨モード）
		// ショットガン登録
		protected void BtlEnmShot_ShotGun_Entry (BTLENMSHOT shot, float angle, float spd, float spread, int num)
		{
			float deg;
			if (num % 2 == 0) {
				// Centres the fan on angle. For 5 shots, spread 10 and angle 90, deg starts at 70,
				// giving 70, 80, 90, 100 and 110. For 4 shots the integer (3/2) is 1, so deg
				// starts at 75, giving 75, 85, 95 and 105. A num of 0 fires nothing.
				deg = angle - (spread * ((num - 1) / 2)) - (spread / 2);
			} else {
				deg = angle - (spread * ((num - 1) / 2));
			}
			Vector3 spdv;
			for (int i = 0; i < num; i++) {
				spdv.x = Mathf.Cos (BtlMath_DegToRad (deg)) * spd;
				spdv.y = Mathf.Sin (BtlMath_DegToRad (deg)) * spd;
				spdv.z = 0f;
				BtlEnmShot_Single_Entry (shot, spdv, true);
				deg += spread;
			}
		}
		#endregion

		#region ウェーブ
		// ウェーブ登録
		protected void BtlEnmShot_Wave_Entry (BTLENMSHOT shot, int angle, float spd, float shake, int shspd)
		{
			SHOT_WAVE w;
			w.shot = shot;
			w.angle = angle;
			w.spd = spd;
			w.shake = shake;
			w.shspd = shspd;
			new Shot_Wave (this, w);
		}
		#endregion

		#region マシンガン（推奨モード）
		// マシンガン登録
		protected void BtlEnmShot_MachineGun_Entry (BTLENMSHOT shot, float spd, int num, int rel)
		{
			BtlEnmShot_MachineGun_EntryEx(shot, spd, num, rel, 0, false, 0, false);
		}
		protected void BtlEnmShot_MachineGun_EntryEx (BTLENMSHOT shot
		                                              , float spd, int num, int rel
		                                              , int shotPtn, bool isRot, int angle
		                                              , bool isLostChk)
		{
			// Clears end bit 4, so a recorded hit does not end machine-gun shots through the bit 4
			// check in S_BtlEnmShot_IsEnd.
			BtlEnmShot_ResEndFlg (ref shot, 4);
			SHOT_MACHINEGUN ss;
			ss.shot = shot;
			ss.spd = spd;
			ss.num = num;
			ss.rel = rel;
			ss.shotPtn = shotPtn;
			ss.isRot = isRot;
			ss.angle = angle;
			ss.isLostChk = isLostChk;
			new Shot_MachineGun (this, ss);	
		}
		#endregion
		
		#region オプション
		// オプション登録
		protected void BtlEnmShot_Option_EntryEx (BTLENMSHOT shot, float spd
		                                          , int cnt, int thick, int height, int ground)
		{
			// Drops the off-screen end flag and enables countdown, so an option's lifetime is
			// governed only by cnt and the remaining end checks.
			BtlEnmShot_ResEndFlg (ref shot, 1);
			BtlEnmShot_SetEndFlg (ref shot, BTLENMSHOT_ENDFLG_CNT);
			SHOT_OPTION so;
			so.shot = shot;
			so.spd = spd;
			so.cnt = cnt;
			so.thick = thick;
			so.height = height;
			so.ground = ground;
			new Shot_Option (this, so);	
		}
		#endregion
		
		#region フォーカス
		protected int BtlEnmShot_Focus_IsHit ()
		{
			return _BtlEnmShot_Focus_hit;
		}
		
		// リング登録
		protected void BtlEnmShot_Focus_Entry (Monster.BTLENMSHOT shot, float angle, float spd, float dec, float acl, Vector3 pos)
		{
			SHOT_FOCUS sf;
			sf.shot = shot;
			sf.angle = angle;
			sf.spd = spd;
			sf.dec = dec;
			sf.acl = acl;
			sf.pos = pos;
			new Shot_Focus (this, sf);	
			// The hit counter read by BtlEnmShot_Focus_IsHit is zeroed after each registration.
			_BtlEnmShot_Focus_hit = 0;
		}
		#endregion
	}
}
