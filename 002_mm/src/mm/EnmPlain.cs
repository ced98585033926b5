/*
 * Drives an enemy through three fiber pipelines: main applies pending state changes and runs the
 * shared enemy main, proc runs the current procedure, and draw draws. The hit callbacks only
 * record a request in mNextState, and the main pipeline switches the procedure on its next run.
 * The enemy starts in the appear procedure, then loops in the action procedure. Damage, blow and
 * special return to action when done, a catch passes through release first, and death ends the
 * fiber.
 */
using UnityEngine;

namespace mm
{
	/// <summary>
	/// The behaviour the enemies named by the factory but not written on their own share: they
	/// appear, wait their frequency, walk up to the player and strike on contact, and take damage,
	/// blows, catches and death through the shared enemy procedures.
	/// </summary>
	public abstract class EnmPlain : Monster
	{
		/// <summary>
		/// S_SetProc fills the proc slot; boot fills only main and draw.
		/// </summary>
		private const int PIPELINE_MAIN = 0;
		private const int PIPELINE_PROC = 1;
		private const int PIPELINE_DRAW = 2;

		private const int ANM_ID_IDLE = 0;
		private const int ANM_ID_MOVE = 1;
		private const int ANM_ID_ATTACK = 2;

		private const float MOVE_SPD = 3.0f;
		private const float ATTACK_DIST = 12.0f;
		private const float ATTACK_FRAME = 30.0f;

		/// <summary>
		/// _phase is 0 while waiting, 1 while approaching and 2 after a strike; _cnt counts
		/// GetDeltaTime in each phase.
		/// </summary>
		private float _cnt;
		private float _limit;
		private int _phase;

		protected EnmPlain(int paramId, float x, float y) : base(paramId, x, y)
		{
		}

		// The prefab of the enemy and the damage of its contact attack.
		protected abstract string PrefabName { get; }
		protected abstract DamageParam.eDamageID AttackID { get; }

		public override void OnInitialize()
		{
			base.OnInitialize();
			// The flag stays set until the appear procedure ends, where S_ProcAppear deletes it.
			BattleMonster.SetFlag(BattleObject.eFlag.IGNORE);
		}

		public override void OnStart()
		{
			base.OnStart(PrefabName);
		}

		public override void OnDamage()
		{
			// Only the last request made before the next main run takes effect.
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

		public override void OnCatch()
		{
			mNextState = StateCatch;
			base.OnCatch();
		}

		public override void OnThrow()
		{
			mNextState = StateThrow;
			base.OnThrow();
		}

		protected override void boot()
		{
			mNextState = string.Empty;
			S_FuncInit();
			Next(PIPELINE_MAIN, S_FuncMain);
			Next(PIPELINE_DRAW, S_FuncDraw);
		}

		protected override void settle()
		{
			BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
		}

		private void S_SetProc(System.Action function)
		{
			// Resetting _phase and _cnt lets every procedure start fresh; the action procedure
			// uses _cnt == 0 to run its phase-0 setup.
			Next(PIPELINE_PROC, function);
			BtlEnm_InitProc();
			_phase = 0;
			_cnt = 0.0f;
		}

		private void S_ProcAppear()
		{
			if (!BtlEnm_ProcAppear())
			{
				BattleMonster.DeleteFlag(BattleObject.eFlag.IGNORE);
				S_SetProc(S_ProcAction);
			}
		}

		// Waits the enemy's frequency, then walks up to the player and strikes once in reach.
		private void S_ProcAction()
		{
			switch (_phase)
			{
			case 0:
				// A zero count marks a fresh entry into phase 0, so the frequency is read again
				// after each strike.
				if (_cnt == 0.0f)
				{
					BtlCol_Sleep(false);
					BtlAnm_SetAnm(ANM_ID_IDLE, BTLANM_EOA_LOOP);
					_limit = BtlEnm_GetFrq();
				}
				_cnt += GetDeltaTime;
				if (_cnt >= _limit)
				{
					_phase = 1;
					_cnt = 0.0f;
					// It slips in without pushing the player away, or it never gets within reach.
					BtlCol_Sleep(true);
					BtlAnm_SetAnm(ANM_ID_MOVE, BTLANM_EOA_LOOP);
				}
				break;
			case 1:
			{
				Vector2 pos = _obj;
				Vector2 ply = _ply;
				BtlEnm_Flip2Ply();
				// Once in reach it strikes a single time at its own position, then waits in phase
				// 2.
				if (BtlMath_LengthP2_2D(pos, ply) <= ATTACK_DIST)
				{
					_phase = 2;
					_cnt = 0.0f;
					BtlAnm_SetAnm(ANM_ID_ATTACK, BTLANM_EOA_END);
					BtlDmgEnm_LocateID(AttackID, _obj);
					break;
				}
				// Each tick it steps MOVE_SPD * GetDeltaTime toward the player, for example 3 at a
				// delta of 1.
				Vector2 move = BtlMath_InclineP2_2D(pos, ply, MOVE_SPD * GetDeltaTime);
				_obj_x += move.x;
				_obj_y += move.y;
				break;
			}
			default:
				_cnt += GetDeltaTime;
				// After ATTACK_FRAME it returns to phase 0 with a zero count, which restarts the
				// idle wait.
				if (_cnt >= ATTACK_FRAME)
				{
					_phase = 0;
					_cnt = 0.0f;
				}
				break;
			}
		}

		private void S_ProcDamage()
		{
			if (!BtlEnm_ProcDamage(ANM_ID_IDLE))
			{
				S_SetProc(S_ProcAction);
			}
		}

		private void S_ProcBlow()
		{
			if (!BtlEnm_ProcBlow(ANM_ID_IDLE))
			{
				S_SetProc(S_ProcAction);
			}
		}

		private void S_ProcCatch()
		{
			if (!BtlEnm_ProcCatch(ANM_ID_IDLE))
			{
				// A caught enemy goes through release before it acts again.
				S_SetProc(S_ProcRelease);
			}
		}

		private void S_ProcRelease()
		{
			if (!BtlEnm_ProcRelease(ANM_ID_IDLE))
			{
				S_SetProc(S_ProcAction);
			}
		}

		private void S_ProcDead()
		{
			if (!BtlEnm_ProcDead())
			{
				Kill();
			}
		}

		private void S_ProcSpecial()
		{
			if (!BtlEnm_ProcSpecial(0, ANM_ID_IDLE))
			{
				S_SetProc(S_ProcAction);
			}
		}

		private void S_FuncInit()
		{
			BtlEnm_Init();
			BtlAnm_SetMode(BTLANM_MODE_INDEX);
			BtlAnm_SetAnm(ANM_ID_IDLE, BTLANM_EOA_LOOP);
			BtlEnm_Flip2Ply();
			S_SetProc(S_ProcAppear);
		}

		private void S_FuncMain()
		{
			if (mNextState != string.Empty)
			{
				mState = mNextState;
				switch (mState)
				{
				case StateDamage:
					BtlCol_Sleep(false);
					S_SetProc(S_ProcDamage);
					break;
				case StateBlow:
					BtlCol_Sleep(false);
					S_SetProc(S_ProcBlow);
					break;
				case StateDead:
					// A dying enemy keeps its collision asleep; the special state leaves collision
					// as it is.
					BtlCol_Sleep(true);
					S_SetProc(S_ProcDead);
					break;
				case StateCatch:
					BtlCol_Sleep(false);
					S_SetProc(S_ProcCatch);
					break;
				case StateThrow:
					BtlCol_Sleep(false);
					S_SetProc(S_ProcRelease);
					break;
				case StateSpecial:
					S_SetProc(S_ProcSpecial);
					break;
				}
				mNextState = string.Empty;
			}
			// The shared enemy main runs every tick, whether or not the state changed.
			BtlEnm_Main();
		}

		private void S_FuncDraw()
		{
			BtlEnm_Draw();
		}
	}
}
