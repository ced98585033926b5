/*
 * An enemy that runs as a per-frame state machine on numbered pipelines and shares one BOSS02
 * instance with related objects. boot installs the main and draw functions, and S_SetProc swaps
 * the behaviour function on the proc pipeline. Idle waits out a timer, then attacks or moves; a 30
 * percent roll picks the fast move. Moves wander at a random angle until the timer expires or the
 * player is vertically close, which triggers an attack. Damage, blow and death requests are queued
 * in mNextState and applied by S_FuncMain.
 */
using UnityEngine;
using System;

namespace mm
{
	public class BOSS02_SdwB03 : Monster
	{
		const int PIPELINE_MAIN					= 0;
		const int PIPELINE_PROC					= 1;
		const int PIPELINE_DRAW					= 2;
		
		int			mVersion;
		BOSS02			mCommon;
		
		/// <summary>
		/// Reset to 0 by S_SetProc; each behaviour runs its setup when this is 0 and then
		/// increments it, so setup happens once per entry.
		/// </summary>
		int			_cnt;
		/// <summary>
		/// Time left in the current idle or move phase, decreased by GetDeltaTime every frame.
		/// </summary>
		float			_delta;
		Action			_pvProc;
		float			_spd;
		float			_ang;
		/// <summary>
		/// Ensures an attack spawns only one object per animation play.
		/// </summary>
		bool			_is_attack0;
		
		public	BOSS02_SdwB03( int paramId, float x, float y ) : base( paramId, x, y )
		{
			// Reuses the shared instance if it exists, otherwise creates one bound to this object.
			mCommon = BOSS02.GetInstance;
			if( mCommon == null ){
				mCommon = new BOSS02( this );		// モンスター管理に登録されないので、呼ばれない事には注意.
													// モンスター管理に登録されないので、「PREV_CHARID.BOSS02」で他のスクリプトにてBOSS02を取得する時はnullです.
			}
		}
		
		public override void	OnInitialize()
		{
			base.OnInitialize();
		}
		
		public override void	OnRelease()
		{
			base.OnRelease();
		}
		
		public override void OnStart()
		{
			SetVersion( mVersion );
			
			base.OnStart( mCommon.GetPrefabName(0) );	// 呼ぶ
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
			// Clears any pending state request so S_FuncMain starts without a forced transition.
			mNextState = string.Empty;
			
			S_FuncInit();
			
			Next(	PIPELINE_MAIN,		this.S_FuncMain	);
			Next(	PIPELINE_DRAW,		this.S_FuncDraw	);
		}
		
		protected override void settle()
		{
			S_FuncTerm();
			
			BattleMonster.RemoveMonster( BattleMonster.WORLD_ID.UG, this );
		}

		void S_SetProc( Action pvProc )
		{
			// The new behaviour is installed and initialised before _cnt is reset, so its first
			// call runs its setup branch.
			Next(	PIPELINE_PROC,		pvProc	);
			
			BtlEnm_InitProc();
			
			_pvProc = pvProc;
			_cnt    = 0;
		}
		
		void S_Move()
		{
			// Example: _ang 90 and _spd 6 move the object about 6 units along y and about 0 along
			// x.
			float rad   = BtlMath_DegToRad( _ang );
			_obj_x += Mathf.Cos( rad ) * _spd;
			_obj_y += Mathf.Sin( rad ) * _spd;
		}
		
		void S_ProcAppear()
		{
			if( BtlEnm_ProcAppear() == false ){
				S_SetProc( this.S_ProcIdle );
			}
		}
		
		void S_ProcIdle()
		{
			BtlEnm_Flip2Ply();
			if( _cnt == 0 ){
				_cnt ++;
				BtlAnm_SetAnm( 3, 0 );
				_delta = BtlEnm_GetFrq();
			}
			
			_delta -= GetDeltaTime;
			if( _delta < 0.0f ){
				if( BtlEnm_IsFrqAtk() == true ){
					S_SetProc( this.S_ProcAttack0 );
				} else {
					if( Randi(100) < 30 ){
						S_SetProc( this.S_ProcMoveFast );
					} else {
						S_SetProc( this.S_ProcMove );
					}
				}
			}
		}
		
		void S_ProcMove()
		{
			BtlEnm_Flip2Ply();
			if( _cnt == 0 ){
				_cnt ++;
				BtlAnm_SetAnm( 4, 0 );
				_delta = BtlEnm_GetFrq();
				_spd   = 6.0f;
				_ang   = Randi( 360 );
			}
			
			S_Move();
			
			_delta -= GetDeltaTime;
			if( _delta < 0.0f ){
				S_SetProc( this.S_ProcIdle );
			} else if( Mathf.Abs( _obj_y - _ply_y ) < 48.0f ){
				S_SetProc( this.S_ProcAttack0 );
			}
		}
		
		void S_ProcMoveFast()
		{
			BtlEnm_Flip2Ply();
			if( _cnt == 0 ){
				_cnt ++;
				BtlAnm_SetAnm( 4, 0 );
				// A quarter of the time at four times the speed, so total travel roughly matches a
				// normal move.
				_delta = BtlEnm_GetFrq() / 4;
				_spd   = 24.0f;
				_ang   = Randi( 360 );
			}
			
			S_Move();
			
			_delta -= GetDeltaTime;
			if( _delta < 0.0f ){
				S_SetProc( this.S_ProcIdle );
			} else if( Mathf.Abs( _obj_y - _ply_y ) < 48.0f ){
				S_SetProc( this.S_ProcAttack0 );
			}
		}
		
		void S_ProcAttack0()
		{
			if( _cnt == 0 ){
				_cnt ++;
				BtlAnm_SetAnm( 10, 1 );
				_is_attack0 = false;
			}
			
			if( BtlAnm_GetFrame() >= 48 ){
				if( _is_attack0 == false ){
					_is_attack0 = true;
					
					BOSS02.ARG_Boss02_SdwA arg;
					arg.pos = _obj;
					arg.dir = (int)Orient;
					arg.id  = 140;
					
					new BOSS02.BOSS02_SdwA( mCommon, this, arg );
				}
			}
			if( BtlAnm_IsEnd() == true ){
				S_SetProc( this.S_ProcIdle );
			}
		}
		
		void S_ProcDamage()
		{
			// Stays in the damage behaviour until the flash flag clears.
			if( BattleMonster.IsFlag( BattleObject.eFlag.DMG_FLASH ) == true ){
				return;
			}
			
			S_SetProc( this.S_ProcIdle );
		}
		
		void S_ProcDead()
		{
			if( _cnt == 0 ){
				_cnt ++;
				BtlSnd_PlaySE( SoundManager.eSELabel.SE_B008_kagebunnshinB_shoumetsu, _obj_x );
			}
			
			// Written every frame while dying, not only on the first call.
			mCommon._sdwB_pop_wait = 32.0f;
			
			if( BtlEnm_ProcDeadEnm() == false ){
				Kill();
			}
		}
		
		void S_FuncInit()
		{
			BtlEnm_Init();
			BtlAnm_SetMode(  BTLANM_MODE_INDEX );
			BtlAnm_SetAnm(   3, 0, true );
			BtlEnm_Flip2Ply();
			BtlObj_SetFlag(  1048576u );
			BtlObj_SetFlag(  32u );
			
			S_SetProc( this.S_ProcAppear );
		}
		
		void S_FuncMain()
		{
			if( BtlEnm_IsEffOff() == true || BtlMgr_IsBossBattleHP0() == true ){
				Kill();
				return;
			}
			
			// 強制変更
			if( BattleMonster.IsFlag( BattleObject.eFlag.DMG_FLASH ) == true && _pvProc != new Action( this.S_ProcDamage ) ){
				mNextState = StateDamage;
			}
			
			if( mNextState != string.Empty ){
				mState = mNextState;
				switch( mState ){
					case StateDamage:
					case StateBlow:		S_SetProc( this.S_ProcDamage );			break;
					case StateDead:		S_SetProc( this.S_ProcDead );			break;
				}
				mNextState = string.Empty;
			}
			
			BtlEnm_Main();
		}
		
		void S_FuncDraw()
		{
			Vector3 ofs = Vector3.zero;
			if( mSprite.CurAnimIndex == 10 ){	ofs.z = 123.0f;	}
			
			BtlObj_SetFlag( 2147483648u );
			BtlEnm_Draw( ofs );
		}
		
		void S_FuncTerm()
		{
		}
	};
}
