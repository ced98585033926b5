/*
 * Holds shared data and helpers for the second boss fight, reached through the static instance
 * that the last constructor call stores. It keeps two prefab names and a pair of sprites loaded
 * from them, a cooldown that keeps stream sounds from playing too often, and helpers that save and
 * restore boss HP through BattleParam so it can be handed between monsters. Two Fiber subclasses
 * carry the moving pieces: BOSS02_SdwA waits, then slides sideways with growing speed, deals
 * damage at most once and dies past the widened clip edge; Badge either homes on the monster or
 * blinks at its position. Each fiber attaches itself to the FiberManager in its constructor,
 * registers main and draw steps, and releases its sprite in settle. The rest is tuning constants
 * and animation indices.
 */
using System;
using UnityEngine;
using static mm.Params;

namespace mm
{
	public class BOSS02
	{
		/// <summary>
		/// Each construction replaces the static instance; every sprite, sound and damage call goes
		/// through the stored monster.
		/// </summary>
		public BOSS02( Monster monster )
		{
			mInstance = this;
			mMonster = monster;

		}

        private static BOSS02		mInstance = null;
		public  static BOSS02 		GetInstance	{ get { return mInstance; } }
		private Monster				mMonster = null;
 
		/// <summary>
		/// SetupSprite loads both entries, and the fibers load index 0; GetPrefabName indexes the
		/// array directly, so ids other than 0 or 1 throw IndexOutOfRangeException.
		/// </summary>
		public string [] PrefabName = {
			"Prefabs/Boss/Boss02",
			"Prefabs/Boss/Boss02a",	
		};
		/// <summary>
		/// Values are implicit and run from 0, so Boss02_10eff_0 is 9 (the literal that S_FuncInit
		/// passes), N_Boss02_17_0 is 27 and Boss02shadow_L/S are 29/30; inserting an entry shifts
		/// every later value.
		/// </summary>
		public enum Boss02_prefab {
		    Boss02_00_0,
			Boss02_00_1,
			Boss02_00_2,
			
		    Boss02_01_0,
			Boss02_01_1,
			Boss02_01_2,
			
		    Boss02_02_0,
			Boss02_02_1,
			Boss02_02_2,
			
			Boss02_10eff_0,

			Boss02_11_0,

		    Boss02_12_0,
			Boss02_12_1,
			Boss02_12_2,
			
			Boss02_12eff_0,
			Boss02_12eff_1,

			Boss02_13_0,
			Boss02_13_1,

			Boss02_13b_0,
			Boss02_13b_1,
		
			Boss02_14_0,
			Boss02_14_1,
			Boss02_14_2,
			
			Boss02_15_0,
			
			Boss02_16_0,
			
			Boss02_30_0,
			
			Lime_Praise_0,	
			
			N_Boss02_17_0,
			
			Boss02_10_0,
			
			Boss02shadow_L,
			Boss02shadow_S,
		};
		public enum Boss02a_prefab {
			Boss02a_00_0,
			Boss02a_00_1,
			Boss02a_00_2,
	
			Boss02a_01_0,
			Boss02a_01_1,
			Boss02a_01_2,
	
			Boss02a_02_0,
			Boss02a_02_1,
			Boss02a_02_2,
	
			Boss02a_10_0,
	
			Boss02a_10eff_0,
	
			Boss02a_11_0,
	
			Boss02a_12_0,
			Boss02a_12_1,
			Boss02a_12_2,
	
			Boss02a_12eff_0,
			Boss02a_12eff_1,
		};
		
		/// <summary>
		/// BOSS02_SdwA compares this with 137 to choose its stream sounds and damage ID.
		/// </summary>
		public int	_boss02_id;			// 下の値のみを代入してください.
			// * C_Boss02_Boss02.id	( Boss02   アミダカワバタケ戦 )
			// * C_Boss02_Boss02a.id	( Boss02a  シェイプシフトしたカワバタケ子供モード )
		private float		_boss02_strm_cnt = 0;
		
		public string GetPrefabName( int id )
		{
			return PrefabName[ id ];
		}	
		
		private AnimSprite [] mTigerSpr = null;
		/// <summary>
		/// Loads the two sprites lazily, one per prefab name; repeat calls do nothing until
		/// ReleaseSprite clears the array.
		/// </summary>
		public void SetupSprite()
		{
			if ( mTigerSpr == null )
			{
				mTigerSpr = new AnimSprite[ 2 ];
				for ( int i = 0; i < 2; i++ )
				{
	    			mMonster.BtlAnm_Entry(ref mTigerSpr[i], PrefabName[i]);
				}
			}
		}
		
		public void ReleaseSprite()
		{
			if ( mTigerSpr != null )
			{
				for ( int i = 0; i < 2; i++ )
				{
	    			mMonster.BtlAnm_Leave(ref mTigerSpr[i]);
				}
				mTigerSpr = null;
			}
		}
        //
        // アミダカワバタケ UG

        public struct ARG_Boss02_SdwA
        {
            public Vector3 pos;
            public int dir;
            public int id;
        };
        /// <summary>
        /// The field clip widened by 192 on each side; a ClipLeft of 0 gives -192, and a shadow
        /// past either edge kills itself.
        /// </summary>
        public float BOSS02_SDWA_UG_CLIP_L { get { return BattleField.GetBattleField.GetClipField().ClipLeft - 192; } }
        public float BOSS02_SDWA_UG_CLIP_R { get{ return BattleField.GetBattleField.GetClipField().ClipRight + 192; } }
        public class BOSS02_SdwA : Fiber
        {
            /// <summary>
            /// Main runs in slot 0 and draw in slot 1; S_FuncInit puts the current proc in slot 2
            /// through S_SetProc.
            /// </summary>
            public BOSS02_SdwA(BOSS02 common, Monster monster, ARG_Boss02_SdwA arg)
            {
                MonsterManager.Instance.FiberManager.Attach(this);
                mCommon = common;
                mMonster = monster;

                S_FuncInit(arg);

                Next(0, S_FuncMain);
                Next(1, S_FuncDraw);
            }
            protected override void settle()
            {
                S_FuncTerm();
            }
            /// <summary>
            /// Resetting _cnt makes the next proc's first-call block run once.
            /// </summary>
            private void S_SetProc(System.Action pvProc)
            {
                Next(2, pvProc);
                _cnt = 0;
            }
            /// <summary>
            /// On its first call it plays the spawn sound and sets a 16-unit countdown drained by
            /// GetDeltaTime; when that drops below 0 it asks for a stream sound and switches to
            /// moving.
            /// </summary>
            private void S_ProcStay()
            {
                if ( _cnt==0 )
                {
                    _cnt++;
                    mMonster.BtlSnd_PlaySE( SoundManager.eSELabel.SE_B008_kagebunnshinA_hassei, _pos.x );
                    _delta = 16;
                }
                
                _delta -= mMonster.GetDeltaTime;
                if ( _delta<0 )
                {
                	// A -1 label tells Boss02_PlayStrm there is no second choice, so it plays the
                	// first stream only.
                	if( mCommon._boss02_id!=137 )
                    	mCommon.Boss02_PlayStrm( SoundManager.eStreamLabel.STRM_konishi_n_btl_atcM04, SoundManager.eStreamLabel.STRM_konishi_n_btl_fb01, _pos.x );
                	else
                    	mCommon.Boss02_PlayStrm( SoundManager.eStreamLabel.STRM_hanekoma_n_btl_atcM01, (SoundManager.eStreamLabel)(-1), _pos.x );
                    S_SetProc(S_ProcMove);
                }
            }
            private void S_ProcMove()
            {
                if ( _cnt==0 )
                {
                    _cnt++;
                    mMonster.BtlSnd_PlaySE( SoundManager.eSELabel.SE_B008_kagebunnshinA_tobashi, _pos.x );
                }
            	
            	// The damage point sits 192 ahead in the travel direction and 96 deeper in z. _acc
            	// starts at 0 and grows by 0.75 per call without delta time, so the first three
            	// steps move 0.75, 1.5 and 2.25, or 4.5 in total.
            	Vector3 p = _pos;
            	if ( _dir==0 )
            	{
            		_acc -= BOSS02_SDWA_ACC;
            		p.x -= 192;
            	}else
            	{
            		_acc += BOSS02_SDWA_ACC;
            		p.x += 192;
            	}
            	p.z += 96;
                _pos.x += _acc;

                // Once a locate returns anything other than NONE, _blHit turns false, so the
                // shadow lands at most one hit.
                if ( _blHit )
                {
                	int atk;
					if( mCommon._boss02_id!=137 )
	                	atk = mMonster.BtlDmg_LocateID( DamageParam.eDamageID.BOSS02_SDWA_UG, _atk, p );
					else
	                	atk = mMonster.BtlDmg_LocateID( DamageParam.eDamageID.BOSS02_EX_SDWA_RG_G, _atk, p );

                    if (atk != DamageParam.RET.NONE)
                    {
                        // 当たった.
                        _blHit = false;
                    }
                }
                
                // The check uses the body position, not the forward damage point.
                if ( _pos.x<mCommon.BOSS02_SDWA_UG_CLIP_L || _pos.x>mCommon.BOSS02_SDWA_UG_CLIP_R )
                	Kill();
                
            }
	        private void S_FuncInit(ARG_Boss02_SdwA arg)
	        {
				// Power is 0 and AttackUp and AttackDown are 100; the sprite flips horizontally
				// only for direction 1, which is right.
				_atk	= new BattleObject.AttackParam();
				_blHit	= true;
	        	
	        	_pos	= arg.pos;
	        	_dir	= arg.dir;
				_atk.Power			= 0;
				_atk.AttackUp		= 100;
				_atk.AttackDown		= 100;

                mMonster.BtlAnm_Entry(ref _anm, mCommon.GetPrefabName( 0 ), 9);
                mMonster.BtlAnm_SetFlipH( _anm, (_dir==1) );
                S_SetProc(S_ProcStay);
	        }
	        private void S_FuncMain()
	        {
                // Effects being switched off or the boss HP reaching 0 ends the shadow early, and
                // settle then releases its sprite.
                if (mMonster.BtlEnm_IsEffOff() || mMonster.BtlMgr_IsBossBattleHP0())
                {
                    Kill();
                }
	        }
	        private void S_FuncDraw()
	        {
                mMonster.BtlAnm_SetPos(_anm, _pos);
                mMonster.BtlAnm_Draw(_anm);
	        }
	        private void S_FuncTerm()
	        {
                mMonster.BtlAnm_Leave(ref _anm);
	        }

            private AnimSprite _anm;
            private BOSS02 mCommon;
            private Monster mMonster;
			private BattleObject.AttackParam	_atk;
			private bool	_blHit;
			
        	private Vector3 	_pos;
        	private float		_acc;
        	private int			_dir;
        	private int			_cnt;
        	
        	private float		_delta;
        };		
		
        //
        // ↑アミダカワバタケ UG
        //

        //
        // 影子(表) RG

		public UnityEngine.Vector3[] _posTbl = {
			new UnityEngine.Vector3(-240,    0, 0),
			new UnityEngine.Vector3( 240,    0, 0),
			new UnityEngine.Vector3(-240,    0, 192+1),
			new UnityEngine.Vector3( 240,    0, 192+1),
		};
		public Vector3	org_pos;
		public Vector3	sdw_pos;
		public Rigidbody.ORIENT	org_orient;
		public Rigidbody.ORIENT	sdw_orient;

        // 影子(裏) RG

		public float[]	_sdwB_DirTbl = { 90, 120, 60, 150, 30 };
		public Monster[]	_sdwB_Hdl = new Monster[5];
		public float	_sdwB_pop_wait;

        //
        // ↑影子(裏) RG

    	// 奥.
		public const float	BOSS02_HBLANK_FRAME_ANG			= 360/64f;	// 右へ1回スクロール.
		public const float	BOSS02_HBLANK_LINE_ANG			= 360/128f;	// 左へ上から下へグラデーション.
		public const int	BOSS02_HBLANK_EFF_WIDTH			= 256+128;
		public const float	BOSS02_HBLANK_EFF_WIDTH_DEC		= 0.0234375f;
		public const float	BOSS02_HBLANK_EFF_WIDTH_DEC_MAX	= 3;

		public const float	BOSS02_00_PHASE_END				= 0.8f;

        // なにかで消される時.
        private bool _is_badge_kill;

		public const int	BOSS02_01_UG_MOVE_FAST_RATIO	= 30;	// ダッシュする確率.
		public const int	BOSS02_01_UG_MOVE_ATTACK_DIST	= 48;	// 攻撃の手前.
		public const int	BOSS02_01_UG_STAY				= 60*2;
		public const float	BOSS02_01_PHASE_END				= 0.3f;

		public const int	BOSS02_02_RG_MAKE_SDWB_WAIT		= 60;	// 影子(裏)が出きるのを待ちます.
		public const int	BOSS02_02_UG_MOVE_SPD			= 6;
		public const int	BOSS02_02_UG_MOVE_SPD_FAST		= 6*4;
		public const int	BOSS02_02_UG_MOVE_FAST_DIST		= 256+128;
		public const float	BOSS02_SDWA_ACC					= 0.75f;
		public const int	BOSS02_SDWA_DIR_LEFT			= 0;
		public const int	BOSS02_SDWA_DIR_RIGHT			= 1;
		public const int	BOSS02_SDWA_ATK_WAIT			= 48;
		public const int	BOSS02_02_UG_SHADOW_MAX			= 4;
		public const int	BOSS02_02_UG_SHADOW_ENM_R		= 72;	// 本体からの適用半径.
		public const int	BOSS02_02_UG_SHADOW_PLY_R		= 36;	// 自機からの離隔半径.
		public const float	BOSS02_02_UG_SHADOW_ANG_SPD		= 0.4f;	// 影自身の角速度.

		public const int	BOSS02_02_UG_COL_NONE			= 0;	// 移動できる.
		public const int	BOSS02_02_UG_COL_PLY			= 1;	// プレイヤと当たっています.
		public const int	BOSS02_02_UG_COL_ENM			= 2;	// 本体と当たっています.
		public const int	BOSS02_02_UG_COL_BOTH			= 3;	// 両方と当たっています.
		public const int	BOSS02_02_UG_ENM_EFF_MAX		= 3;
		public const int	BOSS02_02_UG_ENM_EFF_DELAY_MAX	= 30;
		public const int	BOSS02_02_UG_ENM_FOOT_ANM_Y		= -72;	// 足表示位置.
		public const int	BOSS02_02_SDWB_MAX				= 5;
		public const float	BOSS02_02_SDWB_ACC_BASE			= 3;
		public const int	BOSS02_02_SDWB_MOVE_FRAME		= 10;
		public const float	BOSS02_02_SDWB_MOVE_ACC			= 1.5f;
		public const int	BOSS02_SDWB_UG_MOVE				= 6;
		public const int	BOSS02_SDWB_UG_MOVE_FAST		= 24;
		public const int	SDWB_POP_WAIT					= 32;	// 影がポップアップするまでのウェイト.
		public const int	SIDE_CHANGE_RATIO				= 30;	// 左右入れ替え率.
		public const float	BOSS02_02_PHASE_END				= 0.1f;

		public const int	BOSS02_03_UG_MOVE				= 6;
		public const int	BOSS02_03_UG_MOVE_FAST			= 18;
		public const int	BOSS02_03_UG_FIELD_CHANGE_RATIO	= 30;	// 場所を変える確率.
		public const int	BOSS02_03_UG_SHADOW_MAX			= 4;
		public const int	BOSS02_03_UG_SHADOW_PLY_R		= 36;	// 自機からの離隔半径.
		public const int	BOSS02_03_EXIST_UG				= 0;
		public const int	BOSS02_03_EXIST_RG				= 1;
		public const int	BOSS02_SDWB_03_MOVE_FAST_RATIO	= 30;	// ダッシュする確率.
		public const int	BOSS02_SDWB_03_MOVE_ATTACK_DIST	= 48;	// 攻撃の手前.
		public const int	BOSS02_03_POP_MARGIN_X			= 96;
		public const int	BOSS02_03_POP_MARGIN_Y			= 48;
		public const int	BOSS02_03_LIGHT_BASE			= 180;
		public const int	BOSS02_03_LIGHT_RAND			= 60;



        // ************************************************************
		// ここから下は 裏面で乗取する
        // ************************************************************

		public void Boss02_InitStrm()
		{
			// A zero counter lets the next Boss02_PlayStrm play at once.
			_boss02_strm_cnt = 0;
		}

		/// <summary>
		/// The clamp lets the counter land exactly on 0, which is the only value Boss02_PlayStrm
		/// accepts; without regular calls, every play after the first is skipped.
		/// </summary>
		public void Boss02_CntStrm()
		{
			_boss02_strm_cnt-=mMonster.GetDeltaTime;
			if ( _boss02_strm_cnt<0 )
				_boss02_strm_cnt = 0;
		}

		/// <summary>
		/// Calls made while the cooldown runs are dropped, not queued. With a second label,
		/// Randi(2)==0 picks se0 and any other result picks se1.
		/// </summary>
		public void Boss02_PlayStrm( SoundManager.eStreamLabel se0, SoundManager.eStreamLabel se1, float posx )
		{											
			// あまり連続で再生しないようにカウンタを設けます.
			if ( _boss02_strm_cnt==0 )
			{
				SoundManager.eStreamLabel se = se0;
				if ( se1!=(SoundManager.eStreamLabel)(-1))
					se = mMonster.Randi(2)==0 ? se0 : se1;
				
				mMonster.BtlSnd_PlaySE(se, posx);
				_boss02_strm_cnt = 30;
			}
		}

		//
		// ゲージ表示の為の値の記憶用
		//
		public void Boss02_StoreGauge(BattleMonster obj)
		{
			// Copies the current HP pair into the BattleParam singleton so a later restore can
			// hand it to another BattleMonster.
			BattleParam param = BattleParam.GetBattleParam;
			
			param.BossMaxHP = obj.MaxHP;
			param.BossNowHP = obj.HP;
		}

		//
		// モード移行時に、ゲージの数値を代入
		//
		public void Boss02_RestoreGauge(ref BattleMonster obj)
		{
			BattleParam param = BattleParam.GetBattleParam;
			
			// A BossMaxHP of 0 means nothing was stored, so both values are seeded from entry
			// 132's Hitpnt in the monster table at full HP; int.Parse throws if that text is not a
			// number.
			if ( param.BossMaxHP ==0 )
			{
				Param param_monster = MonsterManager.Instance.Param[132];
				param.BossMaxHP = int.Parse(param_monster[Member.Hitpnt]);
				param.BossNowHP = param.BossMaxHP;
			}
			
			obj.MaxHP		= param.BossMaxHP;
			obj.HP			= param.BossNowHP;
		}

		//
		// ライムのHPを回復
		//
		public void Boss02_RestoreHP(ref BattleMonster obj)
		{
			// Runs the same steps as Boss02_RestoreGauge: HP becomes the stored BossNowHP, which
			// is full only when seeded from the table.
			BattleParam param = BattleParam.GetBattleParam;
			
			if ( param.BossMaxHP ==0 )
			{
				Param param_monster = MonsterManager.Instance.Param[132];
				param.BossMaxHP = int.Parse(param_monster[Member.Hitpnt]);
				param.BossNowHP = param.BossMaxHP;
			}
			
			obj.MaxHP		= param.BossMaxHP;
			obj.HP			= param.BossNowHP;
		}

        // キューブ


		public const int	BOSS02_BADGE_MODE_02 = 0;
		public const int	BOSS02_BADGE_MODE_03 = 1;
		public const int	BOSS02_BADGE_MODE_04 = 2;

		public const float	BOSS02_BADGE_H_SPD				= 0.3f;
		/// <summary>
		/// _pow ramps by 0.03 per move call up to 1.5, reaching the cap after 50 calls.
		/// </summary>
		public const float	BOSS02_UG_BADGE_POW_CHG			= 0.03f;
		public const float	BOSS02_UG_BADGE_POW_MAX			= 1.5f;
		public const int	BOSS02_UG_BADGE_GET_DIST		= 36;

        struct ARG_Badge
        {
			public int		mode;
			public Vector3	pos;
			public float	spdH;
			public float	ang;			
        };
		/// <summary>
		/// The Badge attaches itself to the FiberManager, so no reference is kept here. The kill
		/// flag is cleared after the new badge exists; badge_main kills any badge while that flag
		/// is true.
		/// </summary>
		public void Boss02_BadgeEntry( Monster monster, int mode, Vector3 pos, float spdH, float ang )
        {
            ARG_Badge arg;
            arg.mode = mode;
            arg.pos = pos;
            arg.spdH = spdH;
            arg.ang = ang;
            new Badge( this, monster, arg );
			_is_badge_kill = false;
        }

		class Badge : Fiber
		{
            /// <summary>
            /// badge_main runs in slot 0 and badge_draw in slot 1; settle releases the sprite.
            /// </summary>
            public Badge( BOSS02 common, Monster monster, ARG_Badge arg )
	        {
		        MonsterManager.Instance.FiberManager.Attach( this );
		        mCommon		= common;
		        mMonster	= monster;
		        badge_init( arg );
		        Next( 0, badge_main );
		        Next( 1, badge_draw );
	        }
            protected override void settle()
            {
                badge_term();
            }
			
			/// <summary>
			/// The direction to the monster's _obj is taken fresh on each call and added to the
			/// velocity _m with growing strength, and nothing damps _m. The badge dies once it is
			/// within 36 on both x and y, which makes a square capture box rather than a circle.
			/// </summary>
			void S_ProcMove()
			{
				Vector3	m = (Vector3)mMonster._obj - _pos;
				// The angle stays in radians, as Cos and Sin take.
				float	ang = Mathf.Atan2( m.y, m.x );
				_m.x += Mathf.Cos( ang ) * _pow;
				_m.y += Mathf.Sin( ang ) * _pow;
				_pos.x += _m.x;
				_pos.y += _m.y;
				_pow += BOSS02_UG_BADGE_POW_CHG;
				if ( _pow > BOSS02_UG_BADGE_POW_MAX )
				{
					_pow = BOSS02_UG_BADGE_POW_MAX;
				}
				
				if ( Mathf.Abs( m.x ) < BOSS02_UG_BADGE_GET_DIST &&
				     Mathf.Abs( m.y ) < BOSS02_UG_BADGE_GET_DIST )
				{
					Kill();
				}
			}
			/// <summary>
			/// Each cycle picks a wait of 180 plus Randi(60). While shown, the badge forces the
			/// N_Boss02_17_0 animation and sits on the monster at z 160, and it flips visibility
			/// each time the wait runs out.
			/// </summary>
			void S_ProcLight()
			{
				if ( _cnt==0 )
				{
					_cnt++;
					_delta = BOSS02_03_LIGHT_BASE + mMonster.Randi( BOSS02_03_LIGHT_RAND );
				}
				
				if ( _blDisp )
				{
			    	if ( _anm.CurAnimIndex!=(int)BOSS02.Boss02_prefab.N_Boss02_17_0 )
		    			mMonster.BtlAnm_SetAnm(_anm, (int)BOSS02.Boss02_prefab.N_Boss02_17_0, 0);

					_pos = mMonster._obj;
					_pos.z = 160;
				}
				
				_delta -= mMonster.GetDeltaTime;
				if ( _delta<0 )
				{
					_cnt = 0;
					_blDisp = !_blDisp;
				}
			}

            void badge_init( ARG_Badge arg )
	        {
				_mode = arg.mode;
				_pos = arg.pos;
				// The launch angle is in degrees and converted here; 90 degrees with spdH 2 gives
				// a starting velocity of about (0, 2).
				float ang = mMonster.BtlMath_DegToRad( arg.ang );
				_m.x = Mathf.Cos( ang ) * arg.spdH;
				_m.y = Mathf.Sin( ang ) * arg.spdH;
				_pow = 0;
				
				if ( _mode!=BOSS02_BADGE_MODE_03 )
					mMonster.BtlAnm_Entry( ref _anm, mCommon.GetPrefabName( 0 ), (int)BOSS02.Boss02_prefab.Boss02_16_0 );
				else
					mMonster.BtlAnm_Entry( ref _anm, mCommon.GetPrefabName( 0 ), (int)BOSS02.Boss02_prefab.N_Boss02_17_0 );

				// Mode 03 starts hidden, so its first light cycle is a dark one.
				switch( _mode )
				{
				case BOSS02_BADGE_MODE_02:
					_blDisp = true;
					break;
				case BOSS02_BADGE_MODE_03:
					_blDisp = false;
					break;
				case BOSS02_BADGE_MODE_04:
					_blDisp = true;
					break;
				}
	        }

	        void badge_main()
	        {
                // The kill check comes before the mode dispatch, so a killed badge skips its move
                // for that frame.
                if(mCommon._is_badge_kill)
                {
                    Kill();
                return;
                }
                switch( _mode )
                {
                case BOSS02_BADGE_MODE_02:
                	S_ProcMove();
                    break;
                case BOSS02_BADGE_MODE_03:
                	S_ProcLight();
                    break;
                }
	        }

	        void badge_draw()
	        {
				// A monster at 0 HP or below hides the badge whatever _blDisp says.
				if ( mMonster.BattleMonster.HP <= 0 )
				{
					mMonster.BtlAnm_Hide( _anm );
				}else
				if ( _blDisp )
				{
					mMonster.BtlAnm_SetPos( _anm, _pos );
					mMonster.BtlAnm_Draw( _anm );
				}else
				{
					mMonster.BtlAnm_Hide( _anm );
				}
	        }
	        void badge_term()
	        {
				mMonster.BtlAnm_Leave( ref _anm );
	        }
			private AnimSprite		_anm;
			private BOSS02		mCommon;
			private Monster		mMonster;
			int _mode;
			float	_ang;
			Vector3	_pos;
			Vector2 _m;
			float _pow;
			int _cnt;
			float _delta;
			bool _blDisp;
		};

		public const int	BOSS02_SDWA_STAY = 16;

		public const int	BOSS02_EX_SDWB_MAX = 3;
		public const int	BOSS02_EX_MAKE_SDWB_WAIT = 30;
		public const int	BOSS02_EX_RG_ATK0_WAIT = 50;
    //
    // Lime
	
		public const int COST_MAX		= 500;
		public const int OBS_RATIO		= 20;			// 誤作動率[%]	
		public const int OBS_MAX		=   1;			// 誤作動2種類	
		public const int NOISE_MAX		=   3;			// 障害3種類	
		public const int RSV_WAIT		=  20;	
		public const int RSV_REENTRY_WAIT= 10*60;	

    //
    // 大洞
		public const int	CHAOS_ATK_SPD			= -24;
		public const int	CHAOS_ATK_CLIP_Z		= 768;
		public const int	CHAOS_ATK_HIT			= 48;
		public const float	CHAOS_RECOVER			= 0.03f;

		public const int	CHAOS_NOISE_STUN		= 8*60;

		public const int	DODGE_WAIT_MAX			= 15;	// ライムから近い位置たって攻撃を避ける時のウェイト.
		
		public const float	CHAOS_COL_RANGE			= 768;	// x y 共通のあたり判定距離.
		public const float	CHAOS_COL_HEIGHT		= 256;	// 高さ.
		public const int	CHAOS_VACUUM_RANGE		= 32*96;	// 吸い込み範囲.
		/// <summary>
		/// This is about 0.000488 per unit.
		/// </summary>
		public const float	CHAOS_VACUUM_POWER		= 0.125f/256;	// 吸い込み強さ.
		public const int	CHAOS_VACUUM_NONE		= -1;
		public const int	CHAOS_VACUUM_OBS		= 0;	// 物を吸い込ませる.
		public const int	CHAOS_VACUUM_ENM		= 1;	// 敵を吸い込ませる.
		public const int	CHAOS_VACUUM_TABOO		= 2;	// 禁則.

		public const int	CHAOS_STAT_CHANGE_BASE_INACTIVE= 5*60;	// 5発目まではこれ.
		public const int	CHAOS_STAT_CHANGE_BASE_ACTIVE = 25*60;	// 6発目以降はこれ.
		public const int	CHAOS_STAT_CHANGE_RAND	= 5*60;	// ベースにこの範囲+される.

    //
    // ↑大洞


	
	public const int	SCREEN_DIST				= 0;
	public const int	ANM_ID_IDLE				= 0;
	public const int	ANM_ID_MOVE				= 1;
	public const int	ANM_ID_MOVE_FAST		= 2;
	public const int	ANM_ID_DAMAGE0			= 6;
	public const int	ANM_ID_DAMAGE1			= 7;
	public const int	ANM_ID_DAMAGE2			= 8;
	/// <summary>
	/// ANM_ID_ATTACK 28 equals Boss02_10_0 in Boss02_prefab, and ANM_ID_SHADOW_L/S 29/30 equal
	/// Boss02shadow_L/S.
	/// </summary>
	public const int	ANM_ID_ATTACK			= 28;
	public const int	ANM_ID_ATTACK_SDWA		= 9;
	public const int	ANM_ID_MAKE_SDWB0		= 11;
	public const int	ANM_ID_MAKE_SDWB1		= 12;
	public const int	ANM_ID_MAKE_SDWB2		= 13;
	public const int	ANM_ID_CHG_TOLIGHT			= 16;
	public const int	ANM_ID_CHG_TOMAIN		= 17;
	public const int	ANM_ID_EFF_STEPSHADOW	= 20;
	public const int	ANM_ID_EFF_RIPPLE		= 21;
	public const int	ANM_ID_EFF_RIPPLE_PC	= 22;
	
	// 影子(表)アニメ
	public const int	ANM_ID2_IDLE			= 0;
	public const int	ANM_ID2_DAMAGE0			= 6;
	public const int	ANM_ID2_DAMAGE1			= 7;
	public const int	ANM_ID2_DAMAGE2			= 8;
	public const int	ANM_ID2_ATTACK			= 9;
	public const int	ANM_ID2_MAKE_SDWB0		= 12;
	public const int	ANM_ID2_MAKE_SDWB1		= 13;
	public const int	ANM_ID2_MAKE_SDWB2		= 14;

	// 影子(裏)アニメ
	public const int	ANM_ID_SDWB_IDLE		= 3;
	public const int	ANM_ID_SDWB_MOVE		= 4;
	public const int	ANM_ID_SDWB_MOVE_FAST	= 5;
	public const int	ANM_ID_ATTACK_SDWB		= 10;
	public const int	ANM_ID_ATTACK2EFF0		= 14;
	public const int	ANM_ID_ATTACK2EFF1		= 15;
	public const int	ANM_ID_CHG_SDWB_TOLIGHT	= 18;//チェンジ(影子)
	public const int	ANM_ID_CHG_SDWB_TOSHADOW	= 19;//チェンジ(影子)
	public const int	ANM_ID_SHADOW_L			= 29;
	public const int	ANM_ID_SHADOW_S			= 30;
	

	public const int	ANM_ID_ATTACK_OFSZ		= 123;		//攻撃の時の少し手前扱いにしたい時用のZオフセット
	public const int	ANM_ID_ATTACK_SDWB_OFSZ	= 123;	
	}
}
