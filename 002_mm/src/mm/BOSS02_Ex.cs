/*
 * Runs a boss variant that jumps among four table positions and launches an attack object from its
 * current spot. It keeps up to three type-139 helpers, each given a direction from the shared
 * table. Damage and blow only play streams without interrupting the routine; death and special
 * switch routine. When a type-147 pair exists, the boss gauge sums both HPs and death also ends
 * the pair. Helper spawning waits on the shared _sdwB_pop_wait, which dying helpers set.
 */
using UnityEngine;
using System;



namespace mm
{
	public class BOSS02_Ex : Monster
	{
		const int PIPELINE_MAIN = 0;
		const int PIPELINE_PROC = 1;
		const int PIPELINE_DRAW = 2;
		
		int mVersion;
		
		BOSS02 mCommon;
		
		//////////////////
		
		int _cnt;
		float _delta;
		int _phase;
		
		int _pos;
		int _sdwB;
		
		BOSS03_04 _pair;
		
		bool _is_attack0;
		
		public BOSS02_Ex(int paramId,float x,float y) : base(paramId,x,y)
		{
			mCommon = BOSS02.GetInstance;
			if (mCommon == null)
			{
				mCommon = new BOSS02(this);
			}
			
			// Paired with ReleaseSprite in OnRelease.
			mCommon.SetupSprite();
		}

		public override void OnInitialize()
		{
			base.OnInitialize();
		}

		public override void OnRelease()
		{
			mCommon.ReleaseSprite();
			
			base.OnRelease();
		}

		public override void OnStart()
		{
			SetVersion(mVersion);
			
			base.OnStart(mCommon.GetPrefabName(1));
		}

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
		
		void S_SetProc(System.Action pvProc)
		{
			Next(PIPELINE_PROC,pvProc);
			BtlEnm_InitProc();
			_phase = 0;
			_cnt = 0;
		}

		/// <summary>
		/// Rerolls until the result differs from the current slot. For example, with _pos 2 a roll
		/// of 2 repeats and a roll of 0 is returned.
		/// </summary>
		int S_ChangePos()
		{
			int res;
			do
			{
				res = Randi( 4 );
			}
			while( _pos == res );
			return res;
		}
		/// <summary>
		/// Table positions are relative to the field base. x is offset first because the y base is
		/// looked up from the already adjusted x.
		/// </summary>
		void S_SetPos()
		{
			_obj = mCommon._posTbl[_pos];
			_obj_x += BtlFld_GetBaseX();
			_obj_y += BtlFld_GetBaseY(_obj_x);
		}

		/// <summary>
		/// Same slot filling as the other boss but with type 139. The new handle is cast to
		/// BOSS02_SdwB02 to give it the table direction for its slot.
		/// </summary>
		void S_ReqShadowB()
		{
			for(int i=0;i<3;++i)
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
					mCommon._sdwB_Hdl[i] = BtlEnm_EntryTask(139, pos );
					_sdwB++;
					((BOSS02_SdwB02)mCommon._sdwB_Hdl[i])._dir = mCommon._sdwB_DirTbl[i];
					break;
				}
			}
		}

		void S_CheckShadowB()
		{
			for(int i=0;i<3;++i)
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

		void S_ProcAppear()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				BtlEnm_EntryGaugeBS();
			}
			if( !BtlEnm_ProcAppear() )
			{
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// Does nothing while the boss HP is at zero, so the routine holds in its current phase.
		/// </summary>
		void S_ProcReqShadowB()
		{
			if( BtlMgr_IsBossBattleHP0() )
			{
				return;
			}
			switch( _phase )
			{
			case 0:
				BtlAnm_SetAnm(12,1);
				_phase++;
				break;
			case 1:
				if( BtlAnm_IsEnd() )
				{
					BtlAnm_SetAnm(13,0);
					mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_hanekoma_n_btl_atcM04 ,SoundManager.eStreamLabel.STRM_NULL ,_obj_x );
					_phase++;
					_delta = 30f;
				}
				break;
			case 2:
				_delta -= GetDeltaTime;
				if( _delta < 0f )
				{
					BtlAnm_SetAnm(14,1);
					BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_kagebunnshinB_hassei,_obj_x);
					S_ReqShadowB();
					_phase++;
				}
				break;
			case 3:
				if( BtlAnm_IsEnd() )
				{
					S_SetProc(S_ProcIdle);
				}
				break;
			}
		}

		/// <summary>
		/// An attack takes priority. With the wait at 0 and all three helpers alive, no routine is
		/// set and _delta stays negative, so the choice repeats next frame. A nonzero wait restarts
		/// idle with a new timer.
		/// </summary>
		void S_ProcIdle()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				BtlAnm_SetAnm(0,0);
				BtlEnm_Flip2Ply();
				_delta = BtlEnm_GetFrq();
			}
			
			_delta -= GetDeltaTime;
			if( _delta < 0f )
			{
				if( BtlEnm_IsFrqAtk() )
				{
					S_SetProc(S_ProcAttack0);
				}
				else if( mCommon._sdwB_pop_wait == 0f )
				{
					if( _sdwB < 3 )
					{
						S_SetProc(S_ProcReqShadowB);
					}
				}
				else
				{
					S_SetProc(S_ProcIdle);
				}
			}
			// Clamped to exactly 0 so the equality test above can match.
			if( mCommon._sdwB_pop_wait > 0f )
			{
				mCommon._sdwB_pop_wait -= GetDeltaTime;
				if( mCommon._sdwB_pop_wait < 0f )
				{
					mCommon._sdwB_pop_wait = 0f;
				}
			}
		}

		/// <summary>
		/// Fires once, at animation frame 50 or later, from the current table position. After the
		/// animation ends the boss moves to a different slot.
		/// </summary>
		void S_ProcAttack0()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				BtlAnm_SetAnm(9,1);
				_is_attack0 = false;
			}
			
			BOSS02.ARG_Boss02_SdwA arg = default(BOSS02.ARG_Boss02_SdwA);
			int anmFrame = BtlAnm_GetFrame();
			if( anmFrame >= 50 && !_is_attack0 )
			{
				_is_attack0 = true;
				arg.pos = mCommon._posTbl[_pos];
				arg.pos.x += BtlFld_GetBaseX();
				arg.pos.y += BtlFld_GetBaseY(arg.pos.x);
				arg.dir = (Orient==Rigidbody.ORIENT.LEFT)? 0 : 1;
				arg.id  = mParamID;
				new BOSS02.BOSS02_SdwA(mCommon,this,arg);
			}
			if( BtlAnm_IsEnd() )
			{
				_pos = S_ChangePos();
				S_SetPos();
				
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// If the pair is alive, it is ended and removed from the boss battle and this boss runs
		/// its own dead process. If the pair is already dead, this boss ends at once. With no pair
		/// only the dead process runs.
		/// </summary>
		void S_ProcDead()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				if( _pair != null )
				{
					if( !_pair.BattleMonster.IsFlag(BattleObject.eFlag.DEAD) )
					{
						BtlEnm_DeadEnd(_pair.BattleMonster);
						BtlMgr_RemoveBossBattle(_pair.BattleMonster);
					}
					else
					{
						BtlEnm_DeadEnd();
						BtlMgr_RemoveBossBattle();
						Kill();
						return;
					}
				}
			}
			if( !BtlEnm_ProcDead() )
			{
				Kill();
			}
		}

		void S_ProcSpecial()
		{
			if( !BtlEnm_ProcSpecial(0,6) )
			{
				for(int i=0;i<3;++i)
				{
					mCommon._sdwB_Hdl[i] = null;
				}
				_sdwB = 0;
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// The shared object is reused across BOSS02 classes, so helper slots and the spawn wait
		/// are reset here.
		/// </summary>
		void S_FuncInit()
		{
			BtlEnm_Init();
			BtlAnm_SetMode(1);
			BtlAnm_SetAnm(0,0,true);
			_sdwB = 0;
			_pos = 0;
			S_SetPos();
			BtlEnm_Flip2Ply();
			BtlObj_SetFlag(BTLOBJ_FLG_GAUGE_BS);
			BattlePlayer.GetBattlePlayer.SetFlag(BattleObject.eFlag.HITBACK_OFF);

			for(int i=0;i<3;++i)
			{
				mCommon._sdwB_Hdl[i] = null;
			}
			mCommon._sdwB_pop_wait = 0f;
			
			mCommon._boss02_id = mParamID;
			mCommon.Boss02_InitStrm();
			
			// With a pair, the gauge uses summed values. For example, max HPs 1000 and 800 give an
			// 1800 gauge.
			_pair = (BOSS03_04)BtlEnm_GetPairID(147);
			if( _pair != null )
			{
				BtlMgr_SetBossBattle( this.BattleMonster.MaxHP + _pair.BattleMonster.MaxHP,
									 this.BattleMonster.HP + _pair.BattleMonster.HP );
			}
			else
			{
				BtlMgr_SetBossBattle();
			}
			
			S_SetProc(S_ProcAppear);
		}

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
					mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_hanekoma_n_btl_dmg01 ,SoundManager.eStreamLabel.STRM_NULL ,_obj_x );
					break;
				case Monster.StateBlow:
					mCommon.Boss02_PlayStrm(SoundManager.eStreamLabel.STRM_hanekoma_n_btl_dmg03 ,SoundManager.eStreamLabel.STRM_NULL ,_obj_x );
					break;
				case Monster.StateDead:
					S_SetProc(S_ProcDead);
					break;
				case Monster.StateSpecial:
					S_SetProc(S_ProcSpecial);
					break;
				}
				mNextState = string.Empty;
			}

			BtlEnm_Main();
			mCommon.Boss02_CntStrm();
			// Runs after BtlEnm_Main, cancelling any inertia applied during a damage flash.
			if(this.BattleMonster.IsFlag(BattleObject.eFlag.DMG_FLASH))
			{
				this.BattleMonster.InertiaVector = Vector2.zero;
			}
		}

		void S_FuncDraw()
		{
			Vector3 zOffs = Vector3.zero;
			// Animation 9 is the one played by S_ProcAttack0. It draws with a z offset of 123.
			if( mSprite.CurAnimIndex == 9 )
			{
				zOffs.z = 246f/2f;
			}
			BtlEnm_Draw(zOffs);
		}

		void S_FuncTerm()
		{
		}
	}
}
