/*
 * Drives a fire spawned by the parent ENM023 through one of two state machines, chosen by whether
 * the effect is linked to a wisp slot. With no link (buff -1), S_ProcMainUG stays near the parent
 * until it is called, then circles the parent, homes on the player, and can be caught and thrown.
 * With a link, S_ProcMainRG slides the fire in from off-screen, then waits on its wisp slot to be
 * sent back to the parent or to be removed. S_FuncMain runs each frame and checks parent death,
 * release, stop and special states before dispatching. State shared with the parent includes
 * _S_FireNum, _aryWisp, the _status bits and the GETFIRE status.
 */
using UnityEngine;

namespace mm
{	// class ENM023Fire

	//************************************************************//
	// FIRE
	//************************************************************//
	public class ENM023Fire : Monster
	{
		// Sequence

		private const int PIPELINE_MAIN = 0;
		private const int PIPELINE_PROC = 1;
		private const int PIPELINE_DRAW = 2;

		// Param

		// 地上時(Under Ground)

		private const int ENM023UG_FIRESTEP_END			= -1;
		private const int ENM023UG_FIRESTEP_ENTRY		= 0;
		private const int ENM023UG_FIRESTEP_VITALIZE	= 1;

		private const int ENM023UG_FIRESTEP_CALL		= 2;
		private const int ENM023UG_FIRESTEP_AROUND		= 3;

		private const int ENM023UG_FIRESTEP_HORMING		= 4;

		private const int ENM023UG_FIRESTEP_IDLE		= 5;

		private const int ENM023UG_FIRESTEP_STANDBY		= 6;
		private const int ENM023UG_FIRESTEP_CATCH		= 7;
		private const int ENM023UG_FIRESTEP_RELEASE		= 8;

		private const float ENM023UG_FIRE_DIST			= 120.0f;

		private const float ENM023UG_FIRE_CALLSPEED		= 16.5f;
		private const float ENM023UG_FIRE_HORMINGSTART	= 9.0f;
		private const int ENM023UG_FIRE_HORMINGTURN		= 60;
		private const float ENM023UG_FIRE_HORMING		= 0.75f;

		private const float ENM023UG_FIRE_AROUNDSPEED	= 5.625f;

		private const int ENM023UG_FIRE_IDLETIME		= 300;
		/// <summary>
		/// Re-rolled on every read: 480 plus Randi(240).
		/// </summary>
		private int ENM023UG_FIRE_AROUNDTIME			{ get{ return 480 + Randi(240); } }

		// 空中時(Rising Ground)

		private const int ENM023RG_FIRESTEP_END		= -1;
		private const int ENM023RG_FIRESTEP_CALL	= 0;
		private const int ENM023RG_FIRESTEP_MOVE	= 1;
		private const int ENM023RG_FIRESTEP_WAIT	= 2;
		//
		private const int ENM023RG_SENDSTEP_START	= 3;
		private const int ENM023RG_SENDSTEP_MAIN	= 4;

		private const float ENM023RG_FIRE_DIST				= 300.0f;
		private const int ENM023RG_FIRE_HP					= 100;

		private const float ENM023RG_FIRE_SIZE				= 48.0f;
		private const float ENM023RG_FIRE_OFSSPEED			= 2.8125f;
		private const float ENM023RG_FIRE_OFSSWAY			= 12.0f;

		private const int ENM023_SEND_SPEED					= 90;

		private const float ENM023_FIRE_SIZE				= 48.0f;

		/// <summary>
		/// Also re-rolled on every read: 75 plus Randi(60).
		/// </summary>
		private int ENM023RG_FIRE_TIME						{ get{ return ( 75 + Randi(ENM023UG_FIRE_HORMINGTURN) ); } }

		// Member

		private int mVersion;
		private ENM023 mEnemy;
		private ENM023.ENM023EFFECT	mEffect;

		private int _anmId;

		private float _cnt;
		private int _phase;

		/// <summary>
		/// Status bits tested and reset by the parent through Enm023_CheckStatus and
		/// Enm023_ResetStatus.
		/// </summary>
		public int _status;

		private float _spd;
		private Vector3 _d;
		private Vector3 _ad;

		private float _ofz;
		private float _ofadz;

		private float _angle;

		private bool _sndFlg;


		// Constructor

		public ENM023Fire( int paramid, int version, ENM023.ENM023EFFECT effect ) : base( paramid, -1000.0f, -1000.0f )
		{
			mEnemy = effect.enm;
			mEffect = effect;
			mVersion = version;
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
			base.OnStart( mEnemy.GetPrefabName() );
		}

		protected override void boot()
		{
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

		private void BtlAnm_SetAnm( int id, int eoa )
		{
			// Records the logical id so the idle step can test whether animation 2 is already
			// showing; the displayed animation is looked up per version in the parent's table.
			_anmId = id;
			BtlAnm_SetAnm( mEnemy.S_BtlEnm023Eff_AnmTbl[ mVersion, id ] );
		}

		private void S_CheckCall()
		{
			// Lets the parent summon the fire from the vitalize, idle and standby steps; clearing
			// the clip flag stops field clamping while the fire travels.
			if( mEnemy.Enm023_CheckStatus( _status, 1 ) == true )
			{
				BtlObj_ResFlag( ENM023.BTLOBJ_FLG_CLIP_OFF );

				BtlAnm_SetAnm( 2, 0 );
				_phase = ENM023UG_FIRESTEP_CALL;
			}
		}

		private void S_ProcMainUG()
		{
			// The ground steps aim at a point 30 units above the parent.
			var	pos = new Vector3( mEnemy._obj_x, ( mEnemy._obj_y - 30.0f ), 0 );
			var	dist = new Vector3();
			float	d;
			bool	b;

			// HP is refilled to 10000 every frame, so ground hits do not add up; damage and blow
			// instead reset the status bit and drop the fire back to idle.
			BattleMonster.MaxHP = 10000;
			BattleMonster.HP = 10000;

			if( mNextState != string.Empty )
			{
				mState = mNextState;

				     if( ( mState == Monster.StateDamage ) || ( mState == Monster.StateBlow ) )
				{
					BtlAnm_SetAnm( 2, 0 );
					mEnemy.Enm023_ResetStatus( ref _status, 1 );
					_phase = ENM023UG_FIRESTEP_IDLE;
					_cnt = ENM023RG_FIRE_DIST;
				}
				else if( mState == Monster.StateCatch	)	{ _phase = ENM023UG_FIRESTEP_CATCH; }
				else if( mState == Monster.StateThrow	)	{ _phase = ENM023UG_FIRESTEP_RELEASE; }

				mNextState = string.Empty;
			}

			switch( _phase )
			{
				// Phase starts at 0, so the first frame counts this fire in the parent's
				// _S_FireNum and starts the 300-unit idle timer.
				case ENM023UG_FIRESTEP_ENTRY	:
					mEnemy._S_FireNum++;
					_phase = ENM023UG_FIRESTEP_IDLE;
					_cnt = ENM023RG_FIRE_DIST;
					break;
				case ENM023UG_FIRESTEP_VITALIZE	:
					if( BtlEnm_IsEffOff() == true )
					{
						return;
					}
					S_CheckCall();
					break;
				case ENM023UG_FIRESTEP_CALL		:
					if( BtlEnm_IsEffOff() == true )
					{
						return;
					}
					_angle = BtlMath_RadToDeg( Mathf.Atan2( (pos.y - _obj_y), (pos.x - _obj_x) ) );
					_obj_x += ( Mathf.Cos( BtlMath_DegToRad( _angle ) ) * ENM023UG_FIRE_CALLSPEED );
					_obj_y += ( Mathf.Sin( BtlMath_DegToRad( _angle ) ) * ENM023UG_FIRE_CALLSPEED );

					dist = ( (Vector3)_obj ) - pos;

					// The fire moves 16.5 units a frame until it is within 120 units (squared
					// 14400), then starts circling with a freshly rolled timer.
					if( ((dist.x*dist.x) + (dist.y*dist.y)) <= (float)(ENM023UG_FIRE_DIST*ENM023UG_FIRE_DIST) )
					{
						BtlAnm_SetAnm( 0, 0 );
						_phase++;
						_cnt = ENM023UG_FIRE_AROUNDTIME;

					}
					break;

				case ENM023UG_FIRESTEP_AROUND	:
					// At 5.625 degrees a frame, one lap takes 64 frames, on an ellipse 120 units
					// wide and 60 units tall around the target point.
					_angle += ENM023UG_FIRE_AROUNDSPEED;
					_obj_x = pos.x + Mathf.Cos( BtlMath_DegToRad( _angle ) ) * ENM023UG_FIRE_DIST;
					_obj_y = pos.y + Mathf.Sin( BtlMath_DegToRad( _angle ) ) * ENM023UG_FIRE_DIST/2;

					if( BtlEnm_IsEffOff() == true )
					{
						return;
					}
					_cnt -= GetDeltaTime;
					if( _cnt < 0 )
					{
						// When the timer ends, turns field clamping on and launches the fire at
						// the player at speed 9, with _spd 60 as the easing divisor.
						BtlObj_SetFlag( ENM023.BTLOBJ_FLG_CLIP_OFF );

						_angle = BtlMath_RadToDeg( Mathf.Atan2( (_ply_y - _obj_y), (_ply_x - _obj_x) ) );
						_ad.x = Mathf.Cos( BtlMath_DegToRad( _angle ) ) * ENM023UG_FIRE_HORMINGSTART;
						_ad.y = Mathf.Sin( BtlMath_DegToRad( _angle ) ) * ENM023UG_FIRE_HORMINGSTART;
						_spd  = 60.0f;

						_phase++;
						_cnt = 0.0f;
					}
					break;
				case ENM023UG_FIRESTEP_HORMING	:
					if( BtlEnm_IsEffOff() == true )
					{
						return;
					}

					d = Mathf.Atan2( (_ply_y - _obj_y), (_ply_x - _obj_x) );

					_d.x = Mathf.Cos( d ) * ENM023UG_FIRE_HORMING;
					_d.y = Mathf.Sin( d ) * ENM023UG_FIRE_HORMING;

					if( ( _d.x - _ad.x ) != 0 )
					{
						// Velocity moves 1/60 of the way toward a 0.75-length vector that points
						// at the player. For example, _ad.x 9 with _d.x 0.75 becomes 9 + (0.75 -
						// 9)/60 = 8.8625.
						_ad.x += ( ( _d.x - _ad.x ) / _spd );
					}

					if( ( _d.y - _ad.y ) != 0 )
					{
						_ad.y += ( ( _d.y - _ad.y ) / _spd );
					}

					_obj_x += _ad.x;
					_obj_y += _ad.y;

					// Height sinks 0.375 a frame and stops at 0.
					_obj_z -= ( ENM023UG_FIRE_HORMING/2.0f );
					if( _obj_z < 0 )
					{
						_obj_z = 0;
					}

					if( BtlDmg_LocateID( DamageParam.eDamageID.ENM023_UG_FIRE, _obj ) != 0 )
					{
						// A hit from ENM023_UG_FIRE at the fire's position clears the status bit
						// and advances to idle with the timer at 300.
						mEnemy.Enm023_ResetStatus( ref _status, 1 );
				 		_phase++;
				 		_cnt = ENM023RG_FIRE_DIST;
					}
					break;
				case ENM023UG_FIRESTEP_IDLE		:
					if( BtlEnm_IsEffOff() == true )
					{
						return;
					}

					_cnt -= GetDeltaTime;
					// Starting from 300, animation 2 is set once the timer reaches 280; when the
					// timer drops below 0, the fire goes to standby.
					if( _cnt <= ( (float)ENM023UG_FIRE_IDLETIME - 20.0f ) && ( _anmId != 2 ) )
					{
						BtlAnm_SetAnm( 2, 0 );
					}

					if( _cnt < 0 )
					{
						BtlAnm_SetAnm( 0, 0 );
				 		_phase++;
				 		_cnt = 0.0f;
					}
					S_CheckCall();
					break;

				case ENM023UG_FIRESTEP_STANDBY	:
					if( BtlEnm_IsEffOff() == true )
					{
						return;
					}

					if( BtlDmg_LocateID( DamageParam.eDamageID.ENM023_UG_FIRE, _obj ) != 0 )
					{
				 		_phase = ENM023UG_FIRESTEP_IDLE;
				 		_cnt = ENM023RG_FIRE_DIST;
					}
					S_CheckCall();
					break;

				case ENM023UG_FIRESTEP_CATCH	:
					// Catch continues while BtlEnm_ProcCatch(2) returns true; once it returns
					// false, the fire is released.
					b = BtlEnm_ProcCatch( 2 );
					BtlAnm_SetAnm( 2, 0 );
					if( b == false )
					{
						_phase = ENM023UG_FIRESTEP_RELEASE;
					}
					break;
				case ENM023UG_FIRESTEP_RELEASE	:
					BtlObj_SetFlag( ENM023.BTLOBJ_FLG_RELEASE );

				    BattleMonster.MonsterId = (EMonster)12851;				// HINOKO

					// The thrown fire homes on the player from rest, and its id is set to the one
					// S_FuncInit gives anm 0.
					_ad = Vector3.zero;
					_spd = 60.0f;
				 	BtlAnm_SetAnm( 0, 0 );
				 	_phase = ENM023UG_FIRESTEP_HORMING;
					break;

				case ENM023UG_FIRESTEP_END		:
					BtlObj_SetFlag( 0x00000004 );
					if( Hor_ProcDead() == false )
					{
						// Balances the increment made in the entry step before the object is
						// killed.
						mEnemy._S_FireNum--;
						Kill();
						return;
					}
					break;
			}

			// 押し出し計算対策
			BattleMonster.InertiaVector = Vector2.zero;
			BattleMonster.AirRes = 0;

		}

		private void S_ProcMainRG()
		{
			switch( _phase )
			{
			    case ENM023RG_FIRESTEP_CALL	:
					if( BtlEnm_IsEffOff() == true )
					{
						return;
					}
					Hor_SetTargetOff( true );
					// Starts the bobbing at a random angle and stores the home x in _ad.x, then
					// moves 300 units outward on the side nearer the edge, facing the centre.
					_ofadz = Randi( 360 );

					_ad.x = _obj_x;
					if( _obj_x < BtlFld_GetCenterX() )
					{
						_obj_x -= ENM023RG_FIRE_DIST;
						Orient = Rigidbody.ORIENT.R;
					}
					else
					{
						_obj_x += ENM023RG_FIRE_DIST;
						Orient = Rigidbody.ORIENT.L;
					}
					_sndFlg = false;

					_phase++;
					_cnt = (float)ENM023RG_FIRE_TIME;
					break;
				case ENM023RG_FIRESTEP_MOVE	:
					if( BtlEnm_IsEffOff() == true )
					{
						return;
					}
					// Eases back to the home x over the rolled time; the appear sound plays once,
					// when the fire comes within half its size of the clip area.
					_obj_x = SMOOTH_cnt2( _obj_x, _ad.x, _cnt );

					if( _sndFlg == false )
					{
						BattleField.ClipMoveField fld = BattleField.GetBattleField.GetClipField();
						if( ( _obj_x >= ( fld.ClipLeft - ENM023RG_FIRE_SIZE/2 ) ) &&
							( _obj_x <= ( fld.ClipRight + ENM023RG_FIRE_SIZE/2 ) ) )
						{
							BtlEnm_PlaySE( SoundManager.eSELabel.SE_023_hitodama_appear );
							_sndFlg = true;
						}
					}

					_cnt -= GetDeltaTime;
					if( _cnt < 0 )
					{
						// ウィスプがリンク状態解除
						if( mEffect.buff != -1 )
						{
							mEnemy._aryWisp[ mEffect.buff ].isAlive = true;
						}
						Hor_SetTargetOff( false );

						_phase++;
						_cnt = 0.0f;
					}
					break;
				case ENM023RG_FIRESTEP_WAIT	:
					bool	b = false;
					// A send request on the linked wisp moves the fire to the send steps; a dead
					// wisp, or HP at 0 or less, ends it.
					if( mEffect.buff != -1 )
					{
						if( mEnemy._aryWisp[ mEffect.buff ].isSend == true )
						{
							_phase = ENM023RG_SENDSTEP_START;
							_cnt = 0.0f;
							break;
						}
						if( mEnemy._aryWisp[ mEffect.buff ].isAlive == false )
						{
							// ウィスプが全滅した状態
							b = true;
						}
					}

					if( ( BattleMonster.HP <= 0 ) || ( b == true ) )
					{
						BtlObj_SetFlag( 0x00000004 );
						_phase = ENM023RG_FIRESTEP_END;
						_cnt = 0.0f;
					}
					break;

				case ENM023RG_FIRESTEP_END	:
					BtlObj_SetFlag( 0x00000004 );

					if( Hor_ProcDead() == false )
					{
						Kill();
						return;
					}
					break;

				case ENM023RG_SENDSTEP_START :
					_phase++;
					_cnt = ENM023_SEND_SPEED;
					break;

				case ENM023RG_SENDSTEP_MAIN :
					Vector3	ply = ( (Vector3)mEnemy._obj );

					// Eases toward the parent over 90 time units, then reports GETFIRE to the
					// parent and kills itself.
					_obj_x = SMOOTH_cnt2( _obj_x, ply.x, _cnt );
					_obj_y = SMOOTH_cnt2( _obj_y, ply.y, _cnt );

					_cnt -= GetDeltaTime;
					if( _cnt < 0 )
					{
						mEnemy.Enm023_SetStatus_GETFIRE();
						Kill();
						return;
					}
					break;
			}

			// 浮き状態の作成
			_ofz = Mathf.Sin( BtlMath_DegToRad( _ofadz ) ) * ENM023RG_FIRE_OFSSWAY;
			_ofadz += ENM023RG_FIRE_OFSSPEED;

		}

		//------------------------------------------------------------------------------
		private void S_FuncInit()
		{
			if( mEffect.anm == 0 )
			{
				BattleMonster.MonsterId = (EMonster)12851;				// HINOKO
			}
			else
			{
				BattleMonster.MonsterId = (EMonster)12853;				// HINOMOTE
			}
			BattleMonster.Thick = ENM023_FIRE_SIZE;	// 半径
			BattleMonster.Height = ENM023_FIRE_SIZE;	// 高さ

			// For example, version 2 gives 100 + 50 * 2 = 200 HP. The ground mode overwrites this
			// each frame.
			BattleMonster.MaxHP = ENM023RG_FIRE_HP + (50 * mVersion);
			BattleMonster.HP = ENM023RG_FIRE_HP + (50 * mVersion);

			_obj = mEffect.pos;

			_ofz   = 0;
			_ofadz = 0;

			if( mEffect.anm == 0 )
			{
				BtlAnm_SetAnm( 2, 0 );
			}
			else
			{
				BtlAnm_SetAnm( 4, 0 );
			}

			RegCatch	= true;
			RegStun		= true;

			RegSlip		= true;
			RegAtkdown	= true;
			RegDefdown	= true;

			BattleMonster.DefenceUp = ENM023RG_FIRE_HP;
			RegSla = ENM023RG_FIRE_HP;
			RegPsy = ENM023RG_FIRE_HP;

			// A linked fire ignores NEKU only, while a ground fire starts ignored and
			// untargetable.
			if( mEffect.buff != -1 )
			{
				BattleMonster.SetFlag( BattleObject.eFlag.NEKUIGNORE );
			}
			else
			{
				BattleMonster.SetFlag( BattleObject.eFlag.IGNORE );
				BattleMonster.SetFlag( BattleObject.eFlag.TARGET_OFF );			// 一定範囲以内入ったら当たり判定が有効..
			}
		}

		private void S_FuncMain()
		{
			// HPと78管理からのエフェクト消え

			if( mEnemy.BattleMonster.IsFlag( BattleObject.eFlag.DEAD ) ||
				!( BtlEnm_IsLiveId( (int)mEnemy.BattleMonster.MonsterId ) ) )
			{
				BtlObj_SetFlag( 0x00000004 );
				// Phase -1 is the end step in both modes, and processing continues in the same
				// frame.
				_phase = -1;
			}

			if( mEnemy._S_FireRelease == true )
			{
				BtlObj_SetFlag( 0x00000004 );
				// ウィスプがリンク状態なら絶滅
				if( mEffect.buff != -1 )
				{
					// The parent's release flag kills the fire at once and marks its linked wisp
					// dead.
					mEnemy._aryWisp[ mEffect.buff ].isAlive = false;
				}
				Kill();
				return;
			}

			if( mEnemy._blStop == true )
			{
				return;
			}

			if( mEnemy.BtlMgr_IsSpecial() == true )
			{
				return;
			}

			if( mEffect.buff != -1 )		// 空中
			{
				S_ProcMainRG();
			}
			else
			{
				S_ProcMainUG();

				// Clamps to the field only while BTLOBJ_FLG_CLIP_OFF is set, which happens from
				// the end of circling until the next call.
				if( BtlObj_GetFlag( ENM023.BTLOBJ_FLG_CLIP_OFF ) == true )
				{
					BtlFld_ClipPos( _obj, this.BattleMonster.Thick, ( this.BattleMonster.Thick / 2 ) );
				}
			}
		}

		private void S_FuncDraw()
		{
			Vector3	pos = _obj;
			// The sprite is drawn 24 units above the object, with the bob offset added to z.
			pos.y -= 24.0f;
			pos.z += _ofz;

			BtlAnm_SetPos( mSprite, pos );
			BtlAnm_SetFlipH( mSprite, ( Orient==Rigidbody.ORIENT.R ) );
			BtlAnm_Draw( mSprite );
		}

		private void S_FuncTerm()
		{
		}
	}	// class ENM023Fire

}	// namespace mm
