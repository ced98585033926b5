/*
 * A boss made of two linked instances: the one built with the three-argument constructor spawns a
 * mirrored shadow copy in boot, and both share one BOSS02 object that holds saved positions, sound
 * streams and gauge data. Each instance runs S_FuncMain and S_FuncDraw every frame, while its
 * current behaviour runs on the proc pipeline and is swapped by S_SetProc. S_FuncMain first
 * applies states queued by the damage, blow and dead hooks, then any change request, then
 * BtlEnm_Main. On the original, a timer raises a change request on both instances, and low HP ends
 * the battle for both.
 */
using System;
using System.Collections.Generic;

using ICSharpCode.SharpZipLib.Zip;

using UnityEngine;

namespace mm
{
	public class BOSS02_01 : Monster
	{
		private const int PIPELINE_MAIN = 0;

		private const int PIPELINE_PROC = 1;

		private const int PIPELINE_DRAW = 2;

		private const int BOSS02_01_REQ_NONE   = 0;
		private const int BOSS02_01_REQ_CHANGE = 1;

		/// <summary>
		/// The change timer is reset to this base plus Randi of the random span.
		/// </summary>
		private const int BOSS02_01_CHANGE_TIMER_BASE = 300;
		private const int BOSS02_01_CHANGE_TIMER_RAND = 60;

		private int mVersion = 0;

		private BOSS02 mCommon;

		/// <summary>
		/// True only for the instance built by the three-argument constructor; only that instance
		/// spawns the shadow, sets up the boss battle, checks HP and ticks the change timer.
		/// </summary>
		private bool mOrigin;
		/// <summary>
		/// Assigned only on the original, in boot.
		/// </summary>
		private BOSS02_01 mShadow;

		private int _cnt;
		private int _limit;
		private float _delta;
		private int _phase;
		private System.Action _pvProc;
		private float _spd;
		private float _ang;
		private float _timer;
		private int _req;
		private bool _is_attack0;

		private static Dictionary<string, int> vi;

		/// <summary>
		/// Reuses the shared BOSS02 when GetInstance returns one, so both instances work on the
		/// same common data.
		/// </summary>
		public BOSS02_01(int paramId, float x, float y) : base(paramId, x, y)
		{
			mCommon = BOSS02.GetInstance;
			if (mCommon == null)
			{
				mCommon = new BOSS02(this);
			}
			mOrigin = true;
		}

		/// <summary>
		/// The shadow argument is not read; calling this overload is what makes the instance
		/// non-original.
		/// </summary>
		public BOSS02_01(int paramId, float x, float y, bool shadow) : base(paramId, x, y)
		{
			mCommon = BOSS02.GetInstance;
			if (mCommon == null)
			{
				mCommon = new BOSS02(this);
			}
			mOrigin = false;
		}

		public override void OnInitialize ()
		{
			base.OnInitialize();
		}

		public override void OnRelease ()
		{
			base.OnRelease();
		}

		public override void OnStart()
		{
			SetVersion(mVersion);
 			base.OnStart(mCommon.GetPrefabName(0));
		}

		public override void OnDamage()
		{
			mNextState = StateDamage;
			base.OnDamage();
		}

		public override void OnBlow()
		{
			mNextState = StateBlow;
			base.OnBlow();
		}

		public override void OnDead()
		{
			mNextState = StateDead;
			base.OnDead();
		}

		protected override void boot()
		{
			if (mOrigin)
			{
				BattleField.ClipMoveField clip_field = BattleField.GetBattleField.GetClipField();
				Vector2 pos = BattleMonster.ScreenPosition;
				// Mirrors x across the clip field, e.g. ClipLeft 0, ClipRight 640 and x 100 give
				// 540.
				pos.x = clip_field.ClipRight - (pos.x - clip_field.ClipLeft);
				mShadow = new BOSS02_01(mParamID, pos.x, pos.y, true);
				BattleMonster.SetMonster(BattleMonster.WORLD_ID.UG, mShadow);
			}
			// Cleared so the first S_FuncMain applies no stale state.
			mNextState = string.Empty;
			S_FuncInit();
			Next(PIPELINE_MAIN, new System.Action(S_FuncMain));
			Next(PIPELINE_DRAW, new System.Action(S_FuncDraw));
		}

		protected override void settle()
		{
			S_FuncTerm();
			BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
		}

		/// <summary>
		/// Resetting _cnt and _phase makes the new proc's first-call block or phase 0 run again;
		/// _pvProc is kept so S_FuncMain can tell which proc is running.
		/// </summary>
		private void S_SetProc(System.Action pvProc)
		{
			Next(PIPELINE_PROC, pvProc);
			BtlEnm_InitProc();
			_pvProc = pvProc;
			_phase = 0;
			_cnt = 0;
		}

		private void S_Move()
		{
			float ang = BtlMath_DegToRad(_ang);
			_obj_x += Mathf.Cos(ang) * _spd;
			_obj_y += Mathf.Sin(ang) * _spd;
		}

		private void S_SetTimer()
		{
			_timer = BOSS02_01_CHANGE_TIMER_BASE + Randi(BOSS02_01_CHANGE_TIMER_RAND);
		}

		private void S_ClearTimer()
		{
			_timer = 0f;
		}

		/// <summary>
		/// The clamp keeps the timer at zero, so once it runs out every later call returns true
		/// until S_SetTimer reloads it; e.g. 1.0 minus a 1.5 delta clamps to 0 and returns true.
		/// </summary>
		private bool S_TickTimer()
		{
			_timer -= GetDeltaTime;
			if (_timer < 0f)
			{
				_timer = 0f;
			}
			return _timer == 0f;
		}

		private void S_ProcAppear()
		{
			if (_cnt == 0)
			{
				_cnt++;
				BtlEnm_EntryGaugeBS();
			}

			if (!BtlEnm_ProcAppear())
			{
				S_SetProc(new System.Action(S_ProcIdle));
			}
		}

		private void S_ProcIdle()
		{
			BtlEnm_Flip2Ply();
			if (_cnt == 0)
			{
				_cnt++;
				if (mOrigin)
				{
					BtlAnm_SetAnm(0, 0);
				}
				else
				{
					BtlAnm_SetAnm(3, 0);
				}
				_delta = BtlEnm_GetFrq();
			}
			// When the idle wait ends, an attack is chosen with chance FrqAtk * 1.5 out of
			// Randi(100); otherwise a second roll picks a fast move 30 times in 100, else a normal
			// move.
			_delta -= GetDeltaTime;
			if (_delta < 0f)
			{
				if (Randi(100) < FrqAtk * 1.5f)
				{
					S_SetProc(new System.Action(S_ProcAttack0));
				}
				else if (Randi(100) < 30)
				{
					S_SetProc(new System.Action(S_ProcMoveFast));
				}
				else
				{
					S_SetProc(new System.Action(S_ProcMove));
				}
			}
		}

		private void S_ProcMove()
		{
			BtlEnm_Flip2Ply();
			if (_cnt == 0)
			{
				_cnt++;
				_spd = 6f;
				_ang = Randi(360);
				_delta = BtlEnm_GetFrq();
			}
			S_Move();
			_delta -= GetDeltaTime;
			// The move ends in idle when its time is up, or earlier in an attack once the boss is
			// within 48 units of the player vertically.
			if (_delta < 0f)
			{
				S_SetProc(new System.Action(S_ProcIdle));
			}
			else if (Mathf.Abs(_obj_y - _ply_y) < 48f)
			{
				S_SetProc(new System.Action(S_ProcAttack0));
			}
		}

		private void S_ProcMoveFast()
		{
			BtlEnm_Flip2Ply();
			if (_cnt == 0)
			{
				_cnt++;
				_spd = 24f;
				_ang = Randi(360);
				_delta = BtlEnm_GetFrq();
			}
			S_Move();
			_delta -= GetDeltaTime;
			if (_delta < 0f)
			{
				S_SetProc(new System.Action(S_ProcIdle));
			}
			else if (Mathf.Abs(_obj_y - _ply_y) < 48f)
			{
				S_SetProc(new System.Action(S_ProcAttack0));
			}
		}

		private void S_ProcAttack0()
		{
			if (_cnt == 0)
			{
				_cnt++;
				if (mOrigin)
				{
					BtlAnm_SetAnm(28, 1);
				}
				else
				{
					BtlAnm_SetAnm(10, 1);
				}
				_is_attack0 = false;
			}
			// _is_attack0 makes the projectile spawn only once per attack, on the first frame at
			// or past 48.
			if (BtlAnm_GetFrame() >= 48 && !_is_attack0)
			{
				_is_attack0 = true;
				BOSS02.ARG_Boss02_SdwA arg;
				arg.pos = _obj;
				// Direction is 0 when Orient is 0, otherwise 1.
				arg.dir = ((int)Orient == 0) ? 0 : 1;
				arg.id = 133;
				new BOSS02.BOSS02_SdwA(mCommon, this, arg);
			}
			if (BtlAnm_IsEnd())
			{
				S_SetProc(new System.Action(S_ProcIdle));
			}
		}

		/// <summary>
		/// The shadow becoming the main body saves its own place in sdw_pos, plays two animations,
		/// then takes the org_pos the original saved in S_ProcChangeToShadow, so the two trade
		/// places.
		/// </summary>
		private void S_ProcChangeToMain()
		{
			switch (_phase)
			{
				case 0:
				{
					mCommon.sdw_pos = _obj;
					mCommon.sdw_orient = Orient;
					BtlAnm_SetAnm(18, 1);
					mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg_L02, (SoundManager.eStreamLabel)(-1), _obj_x);
					BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_jittaika, _obj_x);
					_phase++;
					break;
				}
				case 1:
				{
					if (BtlAnm_IsEnd())
					{
						BtlAnm_SetAnm(17, 1);
						_phase++;
					}
					break;
				}
				case 2:
				{
					if (BtlAnm_IsEnd())
					{
						S_SetTimer();
						BtlAnm_SetAnm(3, 0);
						_obj = mCommon.org_pos;
						Orient = mCommon.org_orient;
						S_SetProc(new System.Action(S_ProcIdle));
					}
					break;
				}
			}
		}

		/// <summary>
		/// Mirror of S_ProcChangeToMain for the original: it saves org_pos, sets flag 0x10 during
		/// the animations, and ends at the shadow's saved sdw_pos.
		/// </summary>
		private void S_ProcChangeToShadow()
		{
			switch (_phase)
			{
				case 0:
				{
					mCommon.org_pos = _obj;
					mCommon.org_orient = Orient;
					BtlAnm_SetAnm(16, 1);
					BtlObj_SetFlag(0x10);
					BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_jittaika_modoru, _obj_x);
					_phase++;
					break;
				}
				case 1:
				{
					if (BtlAnm_IsEnd())
					{
						BtlAnm_SetAnm(19, 1);
						_phase++;
					}
					break;
				}
				case 2:
				{
					if (BtlAnm_IsEnd())
					{
						S_SetTimer();
						BtlObj_ResFlag(0x10);
						BtlAnm_SetAnm(0, 0);
						_obj = mCommon.sdw_pos;
						Orient = mCommon.sdw_orient;
						S_SetProc(new System.Action(S_ProcIdle));
					}
					break;
				}
			}
		}

		private void S_ProcDamage()
		{
			if (_cnt == 0)
			{
				_cnt++;
				// A damage hit and a blow start different sound streams; only the damage hit also
				// gets a second stream label.
				if (mState == StateDamage)
				{
					mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg01, SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg_L01, _obj_x);
				}
				else
				{
					mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg02, (SoundManager.eStreamLabel)(-1), _obj_x);
				}
			}
			// Stays in damage until BtlEnm_ProcDamage(6) returns false, then goes back to idle.
			if (!BtlEnm_ProcDamage(6))
			{
				S_SetProc(new System.Action(S_ProcIdle));
			}
		}

		private void S_ProcDead()
		{
			Kill();
		}

		private void S_ProcSpecial()
		{
			if (mOrigin)
			{
				if (!BtlEnm_ProcSpecial(0, 6))
				{
					S_SetProc(new System.Action(S_ProcIdle));
				}
			}
			else
			{
				// The shadow only waits until manager flag 2 is cleared.
				if (!BtlMgr_GetFlag(2u))
				{
					S_SetProc(new System.Action(S_ProcIdle));
				}
			}
		}

		private void S_FuncInit()
		{
			BtlEnm_Init();
			BtlAnm_SetMode(1);
			if (mOrigin)
			{
				BtlAnm_SetAnm(0, 0, true);
			}
			else
			{
				BtlAnm_SetAnm(3, 0, true);
			}
			BtlEnm_Flip2Ply();
			S_SetTimer();
			_req = BOSS02_01_REQ_NONE;
			// Only the original restores the stored gauge and HP and sets the boss-battle manager
			// flags.
			if (mOrigin)
			{
				mCommon._boss02_id = mParamID;
				mCommon.Boss02_InitStrm();
				mCommon.Boss02_RestoreGauge(ref mBattleMonster);
				mCommon.Boss02_RestoreHP(ref mBattleMonster);
				BtlObj_SetFlag(BTLOBJ_FLG_GAUGE_BS);
				BtlMgr_SetMode_Direct();
				BtlMgr_SetFlag(1048576u);
				BtlMgr_SetFlag(BTLMGR_FLG_NODISP_WIN);
				BtlMgr_SetBossBattle();
			}
			else
			{
				BtlObj_SetFlag(16u);
				BtlObj_SetFlag(32u);
			}
			S_SetProc(new System.Action(S_ProcAppear));
		}

		private void S_FuncMain()
		{
			if (mOrigin)
			{
				BtlMgr_LimitBossBattleHP1();
				BtlMgr_GetBossBattleHP();
				// Below MaxHP * BTLENM_MA both instances get a DEAD request and the battle is won
				// directly. Delegate equality compares method and target, so a new delegate
				// matches the stored one.
				if (BattleMonster.HP < BattleMonster.MaxHP * BTLENM_MA)
				{
					if (_pvProc != new System.Action(S_ProcDead))
					{
						mShadow.BattleMonster.SetRequest(BattleObject.eRequestType.DEAD);
						BattleMonster.SetRequest(BattleObject.eRequestType.DEAD);
						BtlMgr_DirectWin();
						mCommon.Boss02_StoreGauge(mBattleMonster);
					}
				}
			}
			// A state queued by OnDamage, OnBlow or OnDead is applied once, then cleared.
			if (mNextState != string.Empty)
			{
				mState = mNextState;
				if (mState != null)
				{
					if (!(mState == StateDamage) && !(mState == StateBlow))
					{
						if (!(mState == StateDead))
						{
							if (mState == StateSpecial)
							{
								S_SetProc(new System.Action(S_ProcSpecial));
							}
						}
						else
						{
							BtlCol_Sleep(true);
							S_SetProc(new System.Action(S_ProcDead));
						}
					}
					else
					{
						S_ClearTimer();
						BtlCol_Sleep(false);
						S_SetProc(new System.Action(S_ProcDamage));
					}
				}
				mNextState = string.Empty;
			}
			// Handled after the state dispatch, so a change request in the same frame replaces the
			// proc chosen above.
			if (_req == BOSS02_01_REQ_CHANGE)
			{
				_req = BOSS02_01_REQ_NONE;
				if (mOrigin)
				{
					S_SetProc(new System.Action(S_ProcChangeToShadow));
				}
				else
				{
					S_SetProc(new System.Action(S_ProcChangeToMain));
				}
			}

			BtlEnm_Main();

			if (mOrigin)
			{
				// Because of short-circuiting, the timer ticks only in sequence 2 with flag 2
				// clear. A change is then raised on both instances, but never while the original
				// is in damage or attack.
				if (BtlMgr_GetSeq() == 2 && !BtlMgr_GetFlag(2u) && S_TickTimer()
				    && _pvProc != new System.Action(S_ProcDamage) && _pvProc != new System.Action(S_ProcAttack0))
				{
					_req = BOSS02_01_REQ_CHANGE;
					mShadow._req = BOSS02_01_REQ_CHANGE;
					S_SetTimer();
				}
				mCommon.Boss02_CntStrm();
			}
		}

		private void S_FuncDraw()
		{
			Vector3 shake = Vector2.zero;

			// Animations 28 and 10 are the attack animations of the original and the shadow, so
			// shake.z is set only while attacking.
			if (mSprite.CurAnimIndex == 28)
			{
				shake.z = 123f;
			}
			else if (mSprite.CurAnimIndex == 10)
			{
				shake.z = 123f;
			}

			BtlObj_SetFlag(0x80000000u);
			BtlEnm_Draw(shake);
		}

		/// <summary>
		/// Called from settle; it does nothing.
		/// </summary>
		private void S_FuncTerm()
		{
		}
	}
}
