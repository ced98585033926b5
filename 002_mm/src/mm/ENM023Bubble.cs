/*
 * Spawns a bubble from a parent ENM023 effect and bounces it around the clipped battle field while
 * it slows down, until some event sends it off. boot runs S_FuncInit, which rolls the speeds, the
 * direction and the animation, and registers S_Proc_KaeBubble on the PROC pipeline. Each frame,
 * S_FuncMain handles kill checks and pending states, while the PROC step moves the bubble. Damage,
 * blow, death, a stomp, a throw, or no qualifying enemy left all switch PROC to
 * S_ProcKaeBubbleLeave, which plays an exit animation and then kills the bubble.
 */
using System;
using UnityEngine;

namespace mm
{	// class ENM023Bubble

	//************************************************************//
	// BUBBLE
	//************************************************************//
	public class ENM023Bubble : Monster
	{
		// Sequence

		private const int PIPELINE_MAIN = 0;
		private const int PIPELINE_PROC = 1;
		private const int PIPELINE_DRAW = 2;

		// Param

		private const int ENM023_KAEBUBBLE_FLAG_RIGHT	= 1;
		private const int ENM023_KAEBUBBLE_FLAG_DOWN	= 2;

		private const float ENM023_KAEBUBBLE_V0_X_MIN = 1.5f;
		private const float ENM023_KAEBUBBLE_V0_X_MAX = 15.0f;
		private const float ENM023_KAEBUBBLE_V0_Y_MIN = 0.75f;
		private const float ENM023_KAEBUBBLE_V0_Y_MAX = 6.0f;
		private const float ENM023_KAEBUBBLE_V_DOWN	= 0.21f;
		private const float ENM023_KAEBUBBLE_V_MIN = 0.0f;
		private const float ENM023_KAEBUBBLE_V_MAX = 0.9f;

		// Member

		private int mVersion;
		private ENM023 mEnemy;
		/// <summary>
		/// Current per-frame drift speed on each axis, kept as a size only; the travel direction
		/// comes from _flag.
		/// </summary>
		private Vector3 _ad;														// 2014/03/05

		/// <summary>
		/// Per-axis floor speed, rolled once between 0 and 0.9; reaching it on both axes ends phase
		/// 0.
		/// </summary>
		private Vector3 _ad2;														// 2014/03/05
		private int _flag;
		/// <summary>
		/// Doubles as the first-frame marker of S_ProcKaeBubbleLeave, so every switch into that
		/// step resets it to 0.
		/// </summary>
		private float _cnt;
		private int _phase;


		// Constructor

		public ENM023Bubble( int paramid, int version, ENM023.ENM023EFFECT effect ) : base( paramid, -1000.0f, -1000.0f )
		{
			mEnemy = effect.enm;
			mVersion = version;

			// The base gets a position of -1000,-1000, which is overwritten here with the effect's
			// spawn point.
			mPosition = effect.pos;
			mZOffset = effect.pos.z;
		}
		
		// method

		public override void OnInitialize()
		{
			// Super Call
			base.OnInitialize();
		}

		public override void OnRelease()
		{
			// Super Call
			base.OnRelease();
		}

		public override void OnStart()
		{
			// Super Call
			SetVersion( mVersion );
			base.OnStart( mEnemy.GetPrefabKaeru() );
		}

		public override void OnDamage()
		{
			// State Setting
			mNextState	= Monster.StateDamage;

			// Super Call
			base.OnDamage();
		}

		public override void OnBlow()
		{
			// State Setting
			mNextState	= Monster.StateBlow;

			// Super Call
			base.OnBlow();
		}

		public override void OnDead()
		{
			// State Setting
			mNextState	= Monster.StateDead;

			// Super Call
			base.OnDead();
		}

		protected override void boot()
		{
			// S_FuncInit registers the PROC pipeline itself, so only MAIN and DRAW are registered
			// here.
			S_FuncInit();

			Next( PIPELINE_MAIN,	S_FuncMain );
			Next( PIPELINE_DRAW,	S_FuncDraw );
		}

		protected override void settle()
		{
			S_FuncTerm();

			BattleMonster.RemoveMonster( BattleMonster.WORLD_ID.UG, this );
		}


		/******************************************************************/
		// PRIVATER
		/******************************************************************/

		private bool S_SeekEnmIsLive()
		{
			BattleManager btlMgr = BattleManager.GetBattleManager;

			foreach( BattleMonster btl in btlMgr.EnemyList )
			{
				// Any enemy whose id casts below 180 keeps the bubble in play; an empty list
				// returns false and the bubble leaves.
				if( (int)btl.MonsterId < 180 )
				{
					return true;
				}
			}
			return false;
		}

		private void S_SetProc( Action pvProc )
		{
			// Clears the catch and release flags, _phase and _cnt as well, so the new step starts
			// from its first-frame branch.
			Next( PIPELINE_PROC, pvProc );

			BtlEnm_InitProc();

			BtlObj_ResFlag( ENM023.BTLOBJ_FLG_CATCH );
			BtlObj_ResFlag( ENM023.BTLOBJ_FLG_RELEASE );

			_phase = 0;
			_cnt   = 0.0f;
		}

		private void S_LeaveList()
		{
			BtlEnm_SetFlag( 0x00000040 );

			BtlEnm_ResFlag( 0x00000020 );

			BtlObj_SetFlag( 0x00000004 );
		}

		private void S_ProcKaeBubbleLeave()
		{
			// The setup runs only on the first frame: _cnt becomes 1, so later frames only wait
			// for the animation to end.
			if( _cnt == 0.0f )
			{
				// 上空列から脱退する
				_cnt++;

				BtlAnm_SetAnm( ( mSprite.CurAnimIndex + 2 ), 1 );
				S_LeaveList();
			}
			if( BtlAnm_IsEnd() == true )
			{
				Kill();
			}
		}

		private void S_Proc_KaeBubble()
		{
			if( S_SeekEnmIsLive() == false )
			{
				S_SetProc( S_ProcKaeBubbleLeave );
				return;
			}

			if( _phase == 0 )
			{
				if( BtlObj_GetFlag( ENM023.BTLOBJ_FLG_RELEASE ) == true )
				{ 
					// A nonzero throw result counts only while the release flag is raised in phase
					// 0.
					if( BtlDmg_Throw() != 0 )
					{
						// 攻撃で飛んだら泡立ちモード.
						Next( PIPELINE_PROC, S_ProcKaeBubbleLeave );
						_cnt = 0.0f;
						return;
					}
				}
				// The clamps below keep the speeds from dropping under their floors, so this test
				// stays true once it is met. For example, _ad.x at 1.5 with a floor of 0.9 drops
				// to 1.29, then 1.08, then 0.87, which is clamped to 0.9.
				if( ( _ad.x <= _ad2.x ) && ( _ad.y <= _ad2.y ) )
				{
					BtlObj_ResFlag( ENM023.BTLOBJ_FLG_RELEASE );

					_phase++;
					_cnt = Randi( 1000 );
				}
			}

			_ad.x -= ENM023_KAEBUBBLE_V_DOWN;
			_ad.y -= ENM023_KAEBUBBLE_V_DOWN;
			if( _ad.x < _ad2.x )
			{
				_ad.x = _ad2.x;
			}
			if( _ad.y < _ad2.y )
			{
				_ad.y = _ad2.y;
			}

			BattleField.ClipMoveField fld = BattleField.GetBattleField.GetClipField();

			if( ( _flag & ENM023_KAEBUBBLE_FLAG_RIGHT ) != 0 )
			{
				_obj_x += _ad.x;
				// The edge is taken 60 units from the centre; crossing it reverses direction from
				// the next frame on, without pulling the position back.
				if( ( _obj_x + 60 ) > fld.ClipRight )
				{
					_flag &= ~ENM023_KAEBUBBLE_FLAG_RIGHT;
				}
			}
			else
			{
				_obj_x -= _ad.x;
				if( ( _obj_x - 60 ) < fld.ClipLeft )
				{
					_flag |= ENM023_KAEBUBBLE_FLAG_RIGHT;
				}
			}

			if( ( _flag & ENM023_KAEBUBBLE_FLAG_DOWN ) != 0 )
			{
				_obj_y += _ad.y;
				if( ( _obj_y + 24 ) > fld.ClipDown )
				{
					_flag &= ~ENM023_KAEBUBBLE_FLAG_DOWN;
				}
			}
			else
			{
				_obj_y -= _ad.y;
				// The top limit depends on x, and the vertical margin is 24 units.
				if( ( _obj_y - 24 ) < fld.ClipTop( _obj_x ) )
				{
					_flag |= ENM023_KAEBUBBLE_FLAG_DOWN;
				}
			}

			// A hit from KAERU_UG_1 at the bubble's position sends it to the leave step.
			if( BtlDmg_LocateID( DamageParam.eDamageID.KAERU_UG_1, _obj ) == 1 )
			{
				// 踏みつけられたら上空に戻る。 
				BtlObj_SetFlag( 4 );
				Next( PIPELINE_PROC, S_ProcKaeBubbleLeave );
				_cnt = 0.0f;
			}
			else
			{
				// 暴れ泡
				_cnt += GetDeltaTime;
			}
		}

		//------------------------------------------------------------------------------
		private void S_FuncInit()
		{
			int		anmId;
			if( Randi(2) != 0 )
			{
				anmId = 34;
			}
			else
			{
				anmId = 35;
			}

			BtlEnm_Init();

			BtlAnm_SetMode( 1 );

			BtlAnm_SetAnm( anmId, 0, true );
			BtlAnm_SetFlipH( (Orient==Rigidbody.ORIENT.R)? true : false );

			Next( PIPELINE_PROC, S_Proc_KaeBubble );

			 BattleMonster.MonsterId = (EMonster)0x4b41;				// SINIARU

			 BattleMonster.Thick = 27;	// 半径
			 BattleMonster.Height = 27;	// 高さ

			 BattleMonster.HP = 1;
			 BattleMonster.MaxHP = 1;
			 BattleMonster.GravityCof = 0.0f;									// 落下速度

			 BattleMonster.MarkOffset = Vector2.zero;									// 噴出し調整

			// 初速度
			_ad.x = Randf( ENM023_KAEBUBBLE_V0_X_MIN, ENM023_KAEBUBBLE_V0_X_MAX );
			_ad.y = Randf( ENM023_KAEBUBBLE_V0_Y_MIN, ENM023_KAEBUBBLE_V0_Y_MAX );
			// 終了時速度
			_ad2.x = Randf( ENM023_KAEBUBBLE_V_MIN,	ENM023_KAEBUBBLE_V_MAX );
			_ad2.y = Randf( ENM023_KAEBUBBLE_V_MIN,	ENM023_KAEBUBBLE_V_MAX );

			// The vertical direction is a coin flip, while the horizontal start follows the
			// parent's facing: 48 units to its right moving right, or 48 units to the left moving
			// left.
			if(  Randi(2) != 0 )
			{
				_flag |= ENM023_KAEBUBBLE_FLAG_DOWN;
			}
			if(  mEnemy.Orient == Rigidbody.ORIENT.R )
			{
				_obj_x += 48;
				_flag |= ENM023_KAEBUBBLE_FLAG_RIGHT;
			}
			else
			{
				_obj_x -= 48;
			}
		}

		private void S_FuncMain()
		{
			// 倒されたら出て行く
			if( BtlEnm_IsEffOff() == true )
			{
				BtlObj_SetFlag( 4 );
				Kill();
				return;
			}

			// A pending state is consumed once and then cleared.
			if( mNextState != string.Empty )
			{
				mState = mNextState;

				switch( mState )
				{
					case Monster.StateDamage:
					case Monster.StateBlow:
					case Monster.StateDead:
						S_SetProc( S_ProcKaeBubbleLeave );
						break;
				}
				mNextState = string.Empty;
			}

			BtlAnm_Main();
		}

		private void S_FuncDraw()
		{
			BtlAnm_SetPos( mSprite, _obj );
			BtlAnm_Draw();
		}

		private void S_FuncTerm()
		{
			// Applies the leave flags again, so they are set even when the bubble is killed
			// without going through the leave step.
			S_LeaveList();
		}
	}	// class ENM023Bubble

}	// namespace mm
