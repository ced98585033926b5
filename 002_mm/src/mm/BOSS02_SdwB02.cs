/*
 * Runs the helper monster the bosses spawn. It starts in idle drifting along _dir with growing
 * speed, then alternates idling, wandering and an attack fired when it is within 48 units of the
 * player vertically. It kills itself when effects are off or the boss battle HP reaches zero.
 * Damage is detected from the DMG_FLASH flag as well as the callbacks. While dying it holds the
 * shared spawn wait so the boss delays replacing it.
 */
using UnityEngine;
using System;


namespace mm
{
	public class BOSS02_SdwB02 : Monster
	{
		const int PIPELINE_MAIN = 0;
		const int PIPELINE_PROC = 1;
		const int PIPELINE_DRAW = 2;
		
		int mVersion;
		
		BOSS02 mCommon;
		
		//////////////////
		
		int _cnt;
		float _delta;
		/// <summary>
		/// Current routine. S_FuncMain compares against it so a damage flash does not restart the
		/// damage routine every frame.
		/// </summary>
		System.Action _pvProc;
		
		/// <summary>
		/// Degrees, written by BOSS02_Ex right after spawning. The drift uses its sine for x,
		/// mirrored when facing left, and its cosine for y.
		/// </summary>
		public float _dir;
		float _acc;
		float _cntMov;
		
		float _spd;
		float _ang;
		
		bool _is_attack0;
		
		public BOSS02_SdwB02(int paramId,float x,float y) : base(paramId,x,y)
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
			_pvProc = pvProc;
			_cnt = 0;
		}
		
		void S_Move()
		{
			float ang = BtlMath_DegToRad(_ang);
			_obj_x += Mathf.Cos(ang) * _spd;
			_obj_y += Mathf.Sin(ang) * _spd;
		}
		
		/// <summary>
		/// Param 139 uses 120 + Randi(90); for example, a roll of 45 gives 165. Other ids use the
		/// common frequency.
		/// </summary>
		int S_GetFrq()
		{
			if( mParamID == 139 )
			{
				return 120+Randi(90);
			}
			else
			{
				return BtlEnm_GetFrq();
			}
		}
		
		void S_ProcAppear()
		{
			if( !BtlEnm_ProcAppear() )
			{
				S_SetProc(S_ProcIdle);
			}
		}
		
		void S_ProcIdle()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				BtlAnm_SetAnm(3,0);
				BtlEnm_Flip2Ply();
				_delta = S_GetFrq();
			}
			
			_delta -= GetDeltaTime;
			if( _delta < 0f )
			{
				if( BtlEnm_IsFrqAtk() )
				{
					S_SetProc(S_ProcAttack0);
				}
				else if( Randi(100) < 30 )
				{
					S_SetProc(S_ProcMoveFast);
				}
				else
				{
					S_SetProc(S_ProcMove);
				}
			}
			
			// Spawn drift lasts while _cntMov (10) is positive. Each step moves by _acc, which
			// grows by 1.5: 3, 4.5, 6 and so on. It runs only inside idle, the first routine set.
			if( _cntMov > 0f )
			{
				_cntMov -= GetDeltaTime;
				float ang = BtlMath_DegToRad(_dir);
				if( Orient == Rigidbody.ORIENT.LEFT )
				{
					_obj_x -= Mathf.Sin(ang) * _acc;
				}
				else
				{
					_obj_x += Mathf.Sin(ang) * _acc;
				}
				_obj_y += Mathf.Cos(ang) * _acc;
				_acc += 1.5f;
			}
		}

		void S_ProcMove()
		{
			BtlEnm_Flip2Ply();
			if( _cnt == 0 )
			{
				_cnt++;
				BtlAnm_SetAnm(4,0);
				_delta = S_GetFrq();
				_spd = 6;
				_ang = Randi(360);
			}
			
			S_Move();
			
			_delta -= GetDeltaTime;
			// Times out to idle. Otherwise it switches to attack as soon as the vertical gap to
			// the player is under 48.
			if( _delta < 0f )
			{
				S_SetProc(S_ProcIdle);
			}
			else if( Mathf.Abs( _obj_y - _ply_y ) < 48f )
			{
				S_SetProc(S_ProcAttack0);
			}
		}

		void S_ProcMoveFast()
		{
			BtlEnm_Flip2Ply();
			if( _cnt == 0 )
			{
				_cnt++;
				BtlAnm_SetAnm(4,0);
				// Integer division. For example, 165 / 4 gives 41, a quarter of the normal move
				// time at four times the speed.
				_delta = S_GetFrq() / 4;
				_spd = 24;
				_ang = Randi(360);
			}
			
			S_Move();

			_delta -= GetDeltaTime;
			if( _delta < 0f )
			{
				S_SetProc(S_ProcIdle);
			}
			else if( Mathf.Abs( _obj_y - _ply_y ) < 48f )
			{
				S_SetProc(S_ProcAttack0);
			}
		}

		void S_ProcAttack0()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				BtlAnm_SetAnm(10,1);
				_is_attack0 = false;
			}
			
			int anmFrame = BtlAnm_GetFrame();
			// Fires once, from animation frame 48, at the helper's own position.
			if( anmFrame >= 48 && !_is_attack0 )
			{
				_is_attack0 = true;
				BOSS02.ARG_Boss02_SdwA arg;
				arg.pos = _obj;
				arg.dir = (Orient==Rigidbody.ORIENT.LEFT)? 0 : 1;
				arg.id  = mParamID;
				new BOSS02.BOSS02_SdwA(mCommon,this,arg);
			}

			if( BtlAnm_IsEnd() )
			{
				S_SetProc(S_ProcIdle);
			}
		}

		void S_ProcDamage()
		{
			// Stays here until the flash flag clears, then idles.
			if( this.BattleMonster.IsFlag(BattleObject.eFlag.DMG_FLASH))
			{
				return;
			}
			S_SetProc(S_ProcIdle);
		}

		void S_ProcDead()
		{
			if( _cnt == 0 )
			{
				_cnt++;
				BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_kagebunnshinB_shoumetsu,_obj_x);
			}
			
			// Rewritten every dying frame, so the boss's countdown only starts after this helper
			// is gone.
			mCommon._sdwB_pop_wait = 32f;	// 出現抑止ウェイト
			
			if( !BtlEnm_ProcDeadEnm() )
			{
				Kill();
			}
		}

		void S_FuncInit()
		{
			BtlEnm_Init();
			BtlAnm_SetMode(1);
			BtlAnm_SetAnm(3,0,true);
			BtlEnm_Flip2Ply();
			_acc = 3f;
			_cntMov = 10f;
			S_SetProc(S_ProcIdle);
		}

		void S_FuncMain()
		{
			// Checked before any state handling, so the helper ends as soon as the boss battle HP
			// is zero.
			if( BtlEnm_IsEffOff() || BtlMgr_IsBossBattleHP0() )
			{
				Kill();
				return;
			}

			// Turns a damage flash into a damage request unless the damage routine is already
			// running.
			if( this.BattleMonster.IsFlag(BattleObject.eFlag.DMG_FLASH) && _pvProc != S_ProcDamage )
			{
				mNextState = Monster.StateDamage;
			}

			if( mNextState != string.Empty )
			{
				mState = mNextState;
				switch( mState )
				{
				case Monster.StateDamage:
				case Monster.StateBlow:
					S_SetProc(S_ProcDamage);
					break;
				case Monster.StateDead:
					S_SetProc(S_ProcDead);
					break;
				}
				mNextState = string.Empty;
			}
			BtlEnm_Main();
		}

		void S_FuncDraw()
		{	
			Vector3 zOffs = Vector3.zero;
			// Animation 10 is the attack. It draws with a z offset of 123, and flag 2147483648u is
			// set again on every draw.
			if( mSprite.CurAnimIndex == 10 )
			{
				zOffs.z = 246f/2f;
			}
			BtlObj_SetFlag(2147483648u);
			
			BtlEnm_Draw(zOffs);
		}

		void S_FuncTerm()
		{
		}
	}
}
