/*
 * Runs one boss phase as a per-frame state machine. boot sets up the fight and registers main and
 * draw steps, and S_SetProc swaps the routine on the process pipeline. The damage, blow and death
 * callbacks only queue mNextState, and S_FuncMain applies it at the start of its next step, so
 * state changes happen in frame order rather than inside the callbacks. Up to three type-140
 * helpers are tracked in slots on the shared BOSS02 object and counted in _sdwB; the boss refills
 * them one at a time from idle. A nested fiber draws an extra sprite at the player's position,
 * rotated along the boss-to-player direction, until the boss starts dying.
 */
using UnityEngine;
using System;


namespace mm
{
	public class BOSS02_03 : Monster
	{
		const int PIPELINE_MAIN = 0;
		const int PIPELINE_PROC = 1;
		const int PIPELINE_DRAW = 2;
		
		int mVersion;
		
		/// <summary>
		/// Shared with the other BOSS02 classes. The constructor takes the existing instance and
		/// only builds a new one when GetInstance is null, so helper slots and stream state carry
		/// across classes.
		/// </summary>
		BOSS02 mCommon;
		
		const int BOSS02_03_SDWB_MAX = 3;
		/// <summary>
		/// Length, in GetDeltaTime units, of the window after damage during which the two flags
		/// cleared in S_ProcDamage stay cleared.
		/// </summary>
		const int BOSS02_03_WATCH_CNT = 300;
		
		//////////////////

		int _cnt;
		int _limit;
		float _delta;
		int _phase;
		
		float _ang;
		float _spd;
		
		/// <summary>
		/// Count of filled helper slots. It is kept in step with mCommon._sdwB_Hdl by the spawn,
		/// check and special routines.
		/// </summary>
		int _sdwB;
		
		/// <summary>
		/// Post-damage countdown. It is 0 when inactive, and S_FuncDraw tests for exactly 0.
		/// </summary>
		float _watchCnt;
		
		/// <summary>
		/// Set in S_ProcDead and polled by the nested fiber each main step so it kills itself.
		/// </summary>
		bool _Boss02_03Sdw_UG_kill;
		
		public BOSS02_03(int paramId,float x,float y) : base(paramId,x,y)
		{
			mCommon = BOSS02.GetInstance;
			if (mCommon == null)
			{
				mCommon = new BOSS02(this);
			}
		}
		
		public override void OnInitialize()
		{
			base.OnInitialize();
		}

		public override void OnRelease()
		{
			base.OnRelease();
		}

		public override void OnStart()
		{
			SetVersion(mVersion);
			base.OnStart(mCommon.GetPrefabName(0));
		}

		/// <summary>
		/// Only records the request. The switch to S_ProcDamage happens in the next S_FuncMain, and
		/// the same holds for OnBlow and OnDead.
		/// </summary>
		public override void OnDamage()
		{
			mNextState = Monster.StateDamage;
			
			base.OnDamage();
		}
		
		public override void OnBlow()
		{
			mNextState = Monster.StateBlow;
			
			base.OnBlow();
		}
		
		public override void OnDead()
		{
			mNextState = Monster.StateDead;
			
			base.OnDead();
		}
		
		/// <summary>
		/// S_FuncInit runs before main and draw are registered, so the first main step already sees
		/// the appear routine and the initial flags.
		/// </summary>
		protected override void boot()
		{
			mNextState = string.Empty;
			
			S_FuncInit();
			
			Next(PIPELINE_MAIN,S_FuncMain);
			Next(PIPELINE_DRAW,S_FuncDraw);
		}
		
		protected override void settle()
		{
			S_FuncTerm();
			
			BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG,this);
		}
		
		/// <summary>
		/// Resetting _cnt to 0 lets each routine treat its first call as setup. If this is called
		/// twice in one frame, the later routine wins.
		/// </summary>
		void S_SetProc(System.Action pvProc)
		{
			Next(PIPELINE_PROC,pvProc);
			BtlEnm_InitProc();
			_phase = 0;
			_cnt = 0;
		}

		/// <summary>
		/// _ang is in degrees and _spd is a per-call step, not scaled by delta time. For example,
		/// _ang 90 with _spd 6 moves y by +6 and x by about 0.
		/// </summary>
		void S_Move()
		{
			float ang = BtlMath_DegToRad(_ang);
			_obj_x += Mathf.Cos(ang) * _spd;
			_obj_y += Mathf.Sin(ang) * _spd;
		}

		/// <summary>
		/// Rebuilds the slot table from already existing type-140 entries. For example, if indices
		/// 0 and 1 exist, _sdwB becomes 2 and slot 2 is cleared.
		/// </summary>
		void S_InitShadowB()
		{
			_sdwB = 0;
			for(int i=0;i<BOSS02_03_SDWB_MAX;++i)
			{
				BattleMonster m = BtlEnm_GetEntryByType( 140, i);
				if(m != null)
				{
					mCommon._sdwB_Hdl[i] = m.Monster;
					_sdwB++;
				}
				else
				{
					mCommon._sdwB_Hdl[i] = null;
				}
			}
		}

		/// <summary>
		/// Fills only the first empty slot, spawning 24 units along x: plus when facing left, minus
		/// otherwise. With all three slots full, nothing is spawned and _sdwB is unchanged.
		/// </summary>
		void S_ReqShadowB()
		{
			for(int i=0;i<BOSS02_03_SDWB_MAX;++i)
			{
				if( mCommon._sdwB_Hdl[i] == null )
				{
					Vector3 pos = _obj;
					if( Orient == Rigidbody.ORIENT.LEFT )
					{
						pos.x += 24f;
					}
					else
					{
						pos.x -= 24f;
					}
					mCommon._sdwB_Hdl[i] = BtlEnm_EntryTask(140, pos);
					_sdwB++;
					break;
				}
			}
		}

		/// <summary>
		/// Runs at the start of every main step, so idle sees an up-to-date count. A slot is freed
		/// once its monster carries the DEAD flag.
		/// </summary>
		void S_CheckShadowB()
		{
			for(int i=0;i<BOSS02_03_SDWB_MAX;++i)
			{
				if( mCommon._sdwB_Hdl[i] != null )
				{
					BattleMonster m = mCommon._sdwB_Hdl[i].BattleMonster;
					if( m.IsFlag(BattleObject.eFlag.DEAD))
					{
						mCommon._sdwB_Hdl[i] = null;
						_sdwB--;
					}
				}
			}
		}

		void S_DelShadowB()
		{
			for(int i=0;i<BOSS02_03_SDWB_MAX;++i)
			{
				if( mCommon._sdwB_Hdl[i] != null )
				{
					BtlEnm_DeadEnd(mCommon._sdwB_Hdl[i].BattleMonster);
				}
			}
		}

		/// <summary>
		/// The first call plays the stream, creates the gauge and starts the sprite fiber. When
		/// appearing finishes, the flags set in S_FuncInit are applied again and collision is put
		/// to sleep before idling.
		/// </summary>
		void S_ProcAppear()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_pnc01 ,SoundManager.eStreamLabel.STRM_NULL ,_obj_x );
				BtlEnm_EntryGaugeBS();
				
				new Boss02_03Sdw_UG(mCommon,this);
				_Boss02_03Sdw_UG_kill = false;
			}
			if( !BtlEnm_ProcAppear() )
			{
				BtlObj_SetFlag(1048576u);
				BtlObj_SetFlag(32u);	// ヒットバック無効設定
				BtlCol_Sleep(true);
				
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// The helper check comes after the timer check, so whenever fewer than three helpers exist
		/// it replaces any move chosen in the same frame. A nonzero Randi(2) result picks the
		/// slower move.
		/// </summary>
		void S_ProcIdle()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				BtlAnm_SetAnm(0,0);
				BtlCol_Sleep(true);
				BtlEnm_Flip2Ply();
				_delta = BtlEnm_GetFrq();
			}
			
			_delta -= GetDeltaTime;
			if( _delta < 0f )
			{
				if( Randi(2) != 0 )
				{
					S_SetProc(S_ProcMove);
				}
				else
				{
					S_SetProc(S_ProcMoveFast);
				}
			}

			if( _sdwB < BOSS02_03_SDWB_MAX )
			{
				S_SetProc(S_ProcReqShadowB);
			}
		}

		/// <summary>
		/// Phase 0 starts animation 11, phase 1 waits for it and then waits 60 units, phase 2
		/// spawns one helper, and phase 3 waits for animation 13 before the fast move.
		/// </summary>
		void S_ProcReqShadowB()
		{
			switch( _phase )
			{
			case 0:
				BtlAnm_SetAnm(11,1);
				_phase++;
				break;
			case 1:
				if( BtlAnm_IsEnd() )
				{
					BtlAnm_SetAnm(12,0);
					mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_atcM03 ,SoundManager.eStreamLabel.STRM_NULL ,_obj_x );
					_phase++;
					_delta = 60f;
				}
				break;
			case 2:
				_delta -= GetDeltaTime;
				if( _delta < 0f )
				{
					BtlAnm_SetAnm(13,1);
					BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_kagebunnshinB_hassei,_obj_x);
					S_ReqShadowB();
					_phase++;
				}
				break;
			case 3:
				if( BtlAnm_IsEnd() )
				{
					S_SetProc(S_ProcMoveFast);
				}
				break;
			}
		}

		/// <summary>
		/// Heading is rolled once on entry. Facing still tracks the player every frame. Moves 6 per
		/// call until the frequency timer expires.
		/// </summary>
		void S_ProcMove()
		{
			BtlEnm_Flip2Ply();
			if( _cnt == 0 )
			{
				_cnt++;
				_spd = 6f;
				_ang = Randi(360);
				_delta = BtlEnm_GetFrq();
			}
			S_Move();
			_delta -= GetDeltaTime;
			if( _delta < 0f )
			{
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// Same as S_ProcMove with step 18 instead of 6.
		/// </summary>
		void S_ProcMoveFast()
		{
			BtlEnm_Flip2Ply();
			if( _cnt == 0 )
			{
				_cnt++;
				_spd = 18f;
				_ang = Randi(360);
				_delta = BtlEnm_GetFrq();
			}
			S_Move();
			_delta -= GetDeltaTime;
			if( _delta < 0f )
			{
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// The stream pair depends on whether the queued state was damage or blow. The flags
		/// cleared here are restored by S_FuncMain after _watchCnt (300) runs out.
		/// </summary>
		void S_ProcDamage()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				if( mState == Monster.StateDamage )
				{
					mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg01 ,SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg_L01 ,_obj_x );
				}
				else
				{
					mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_konishi_n_btl_dmg02 ,SoundManager.eStreamLabel.STRM_NULL ,_obj_x );
				}
				_watchCnt = BOSS02_03_WATCH_CNT;
				BtlObj_ResFlag(1048576u);
				BtlObj_ResFlag(32u);	// ヒットバック無効設定解除
			}
			if( !BtlEnm_ProcDamage(6) )
			{
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// The fiber is flagged on the first call. The battle is won directly and the boss killed
		/// only once the dead process returns false.
		/// </summary>
		void S_ProcDead()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				_Boss02_03Sdw_UG_kill = true;
			}
			if( !BtlEnm_ProcDead() )
			{
				BtlMgr_DirectWin();
				Kill();
			}
		}

		/// <summary>
		/// Waits while battle-manager flag 2 is set. It then forgets all helper handles without
		/// killing them, so the next idle starts spawning again.
		/// </summary>
		void S_ProcSpecial()
		{
			if( !BtlMgr_GetFlag(2u) )
			{
				for(int i=0;i<BOSS02_03_SDWB_MAX;++i)
				{
					mCommon._sdwB_Hdl[i] = null;
				}
				_sdwB = 0;
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// Helper slots are rebuilt before the shared id and streams are initialised. The appear
		/// routine is set last so boot's pipelines start from it.
		/// </summary>
		void S_FuncInit()
		{
			BtlEnm_Init();
			BtlAnm_SetMode(1);
			BtlAnm_SetAnm(0,0,true);
			BtlEnm_Flip2Ply();
			BtlObj_SetFlag(BTLOBJ_FLG_GAUGE_BS);
			BtlObj_SetFlag(1048576u);	// 不可視設定
			BtlObj_SetFlag(32u);	// ヒットバック無効設定
			
			S_InitShadowB();
			
			mCommon._boss02_id = mParamID;
			mCommon.Boss02_InitStrm();
			mCommon.Boss02_RestoreHP(ref mBattleMonster);
			
			mCommon.Boss02_BadgeEntry(this,1,Vector3.zero,0f,0f);
			
			BtlMgr_SetMode_Direct();
			BtlMgr_SetFlag(1048576u);
			BtlMgr_SetFlag(BTLMGR_FLG_NODISP_WIN);
			BtlMgr_SetBossBattle();
			
			S_SetProc(S_ProcAppear);
		}

		/// <summary>
		/// Damage and blow wake collision and death puts it to sleep before switching routine.
		/// mNextState is cleared after every switch, so one request is handled once.
		/// </summary>
		void S_FuncMain()
		{
			BtlMgr_GetBossBattleHP();
			S_CheckShadowB();

			if( mNextState != string.Empty )
			{
				mState = mNextState;
				switch( mState )
				{
				case Monster.StateDamage:
				case Monster.StateBlow:
					BtlCol_Sleep(false);
					S_SetProc(S_ProcDamage);
					break;
				case Monster.StateDead:
					BtlCol_Sleep(true);
					S_SetProc(S_ProcDead);
					break;
				case Monster.StateSpecial:
					S_SetProc(S_ProcSpecial);
					break;
				}
				mNextState = string.Empty;
			}
			
			BtlEnm_Main();
			
			// Example: _watchCnt 300 drops by GetDeltaTime each step. When it goes below 0 it is
			// pinned to exactly 0 and the flags are set again.
			if( _watchCnt > 0 )
			{
				_watchCnt -= GetDeltaTime;
				if( _watchCnt < 0 )
				{
					_watchCnt = 0f;
					BtlObj_SetFlag(1048576u);
					BtlObj_SetFlag(32u);	// ヒットバック無効設定
				}
			}
			mCommon.Boss02_CntStrm();
		}

		/// <summary>
		/// Draw flag 1 is set only when _watchCnt is exactly 0, that is, outside the post-damage
		/// window. The player's shadow is hidden on every draw.
		/// </summary>
		void S_FuncDraw()
		{
			if( _watchCnt == 0 )
			{
				BtlEnm_SetFlag(1u);
			}
			else
			{
				BtlEnm_ResFlag(1u);
			}
			BtlEnm_Draw();
			BattlePlayer player = BattlePlayer.GetBattlePlayer;
			if( player != null && player.Shadow != null )
			{
				player.Shadow.SetShow( false );
			}
		}

		void S_FuncTerm()
		{
		}
		
		/// <summary>
		/// Fiber that attaches itself to the monster manager in its constructor and uses pipeline 0
		/// for main and 2 for draw. It reads the owning boss's fields directly.
		/// </summary>
		class Boss02_03Sdw_UG : Fiber
		{
			BOSS02 mCommon;
			BOSS02_03 mMonster;
			AnimSprite _sdwPly;
			float _ang;
			
			public Boss02_03Sdw_UG(BOSS02 common,BOSS02_03 monster)
			{
				MonsterManager.Instance.FiberManager.Attach(this);
				mCommon = common;
				mMonster = monster;
				
				S_FuncInit();
				Next(0,S_FuncMain);
				Next(2,S_FuncDraw);
			}
		
			protected override void settle()
			{
				S_FuncTerm();
			}
		
		
			
			void S_FuncInit()
			{
				mMonster.BtlAnm_Entry(ref _sdwPly, mCommon.GetPrefabName(0), 30);
				_ang = 0f;
			}

			void S_FuncMain()
			{
				// Tested before the effect check, so the fiber ends even while effects are off.
				if( mMonster._Boss02_03Sdw_UG_kill )
				{
					Kill();
					return;
				}
				if( mMonster.BtlEnm_IsEffOff() )
				{
					return;
				}
				
				// Angle in degrees of the vector from the boss to the player. For example, the
				// player straight above gives 90.
				Vector3 v = mMonster._ply - mMonster._obj;
				_ang = mMonster.BtlMath_RadToDeg( Mathf.Atan2(v.y,v.x) );
			}
			
			void S_FuncDraw()
			{
				// Hidden while effects are off. Otherwise it is placed 0.1 below the player and
				// rotated by _ang at unit scale.
				if( mMonster.BtlEnm_IsEffOff() )
				{
					mMonster.BtlAnm_Hide(_sdwPly);
					return;
				}
				
				Vector3 _pos = mMonster._ply;
				_pos.y -= 0.1f;
				mMonster.BtlAnm_SetPos(_sdwPly,_pos);
				mMonster.BtlAnm_SetAfn(_sdwPly,_ang,1f,1f);
				mMonster.BtlAnm_Draw(_sdwPly);
			}

			/// <summary>
			/// Releases the sprite taken in S_FuncInit when the fiber settles.
			/// </summary>
			void S_FuncTerm()
			{
				mMonster.BtlAnm_Leave(ref _sdwPly);
			}
		}
	}
}
