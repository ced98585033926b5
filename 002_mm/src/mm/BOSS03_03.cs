/*
 * Runs a lion boss enemy that draws with two lion sprite sets and swaps between per-state
 * procedures, one tick per frame. boot registers S_FuncMain and S_FuncDraw on their pipelines, and
 * S_SetProc installs the current procedure on the processing pipeline. S_SetProc also resets
 * _phase and _cnt, which every procedure reads as "first tick, do setup." S_FuncMain applies
 * pending blow, dead or special requests, cycles _actPtn through rush, slow and stop using
 * countdown timers, and adds the move vector _m to the position. S_FuncDraw shows either the base
 * sprite or the active lion sprite with per-animation offsets, while UpdateDamageFlash swaps the
 * per-instance materials built in OnStart.
 */
using UnityEngine;

namespace mm {
	public class BOSS03_03 : Monster { //ライオン
		//要素
		AnimSprite[] mLionSpr = new AnimSprite[2]; 
		/// <summary>
		/// Per-instance copies of each lion sprite's material, so flash shader and colour changes
		/// stay on this monster.
		/// </summary>
		Material[] mLionMat = new Material[2];
		/// <summary>
		/// Colour-mask materials tinted with the synchro colour, swapped in while the monster is in
		/// synchro.
		/// </summary>
		Material[] mLionSyn = new Material[2]; 
		/// <summary>
		/// Countdown values indexed by the TIMER_ID_ constants. S_TickTimer lowers them by frame
		/// time and clamps them at exactly 0, which S_ChkTimer treats as expired.
		/// </summary>
		float[] _timerTbl = new float[4];

		//定数
		const int PIPELINE_MAIN = 0;
		const int PIPELINE_PROC = PIPELINE_MAIN + 1;
		const int PIPELINE_DRAW = PIPELINE_PROC + 1;

		const int LION_SPR_MAX = 2;
		
		const int ACT_PTN_ID_RUSH = 0;
		const int ACT_PTN_ID_SLOW = 1;
		const int ACT_PTN_ID_STOP = 2;

		const int TIMER_ID_RUSH = 0;
		const int TIMER_ID_SLOW = 1;
		const int TIMER_ID_STOP = 2;
		const int TIMER_ID_STOP_WARP = 3;
		const int TIMER_ID_MAX = 4;

		const int MOVE_WARP_PHASE_OUT = 0;
		const int MOVE_WARP_PHASE_IN = 1;

		const int MOVE_NORM_PHASE_START = 0;
		const int MOVE_NORM_PHASE_MOVE = 1;
		const int MOVE_NORM_PHASE_END = 2;

		const int ATTKRUSH_PHASE_POSTURE = 0;
		const int ATTKRUSH_PHASE_LOOP = 1;
		const int ATTKRUSH_PHASE_RETURN = 2;
		const int ATTKRUSH_PHASE_BRAKE_LOOP = 3;
		const int ATTKRUSH_PHASE_BRAKE_POSE = 4;

		const int FROMSEQ2_PHASE_FADE = 0;
		const int FROMSEQ2_PHASE_CHANGE = 1;

		//変数
		int mVersion;
		BOSS03 mCommon;

		//2章からにより共通化した部分
		int _sprId;
		int _anmId;

		/// <summary>
		/// Tick counter of the current procedure or phase; 0 means its one-time setup has not run
		/// yet.
		/// </summary>
		int _cnt;
		int _limit;
		/// <summary>
		/// Countdown for the current idle wait or rush phase, lowered by GetDeltaTime each tick.
		/// </summary>
		float _delta;
        int _phase;
		/// <summary>
		/// The installed procedure, kept so S_FuncDraw can tell which sprite to show.
		/// </summary>
		System.Action _pvProc;
		/// <summary>
		/// Target point for the current move or rush phase.
		/// </summary>
		Vector3 _n;
		/// <summary>
		/// Per-tick movement added to _obj in S_FuncMain; set to zero when a move ends so the lion
		/// stops.
		/// </summary>
		Vector3 _m;

		//3-3編による追加パラメータ
		int _attkCnt;
		int _actPtn;
		/// <summary>
		/// Counts consecutive warps; the third warp resets the warp timer.
		/// </summary>
		int _MoveWarpCnt;
		bool _Flag_isPinch;
		bool _Flag_isDead;
        bool _Flag_isDeadAll;

		int _enmNum; //登場するライオンの数
		BOSS03.BOSS03_SEQ4_CONNECT _connect; //2-8から飛んできたときの引継パラメータ
		bool _is_appear_kindan;

		bool _is_SE_B005_badge_nage01;

		float _SimpleMoveNormal_delta;
		int _SimpleMoveNormal_sound;

		/// <summary>
		/// Shares one BOSS03 helper between lions, creating it with this lion as owner when none
		/// exists yet.
		/// </summary>
		public BOSS03_03(int paramId, float x, float y) : base(paramId, x, y) {
			mCommon = BOSS03.GetInstance;
			if( mCommon == null ) {
				mCommon = new BOSS03( this );
			}
		}

		public override void OnInitialize() { 
			base.OnInitialize(); 
		}

		/// <summary>
		/// Releases both lion sprite sets and drops texture references from both material pairs
		/// before the base release.
		/// </summary>
		public override void OnRelease() { 
			for( int i=0; i<LION_SPR_MAX; i++ ) {
				BtlAnm_Leave( ref mLionSpr[i] );
				if( mLionMat[i] != null ) {
					mLionMat[i].mainTexture = null;
					mLionMat[i] = null;
				}
				if( mLionSyn[i] != null ) {
					mLionSyn[i].mainTexture = null;
					mLionSyn[i] = null;
				}
			}

			base.OnRelease(); 
		}

		//
		// 実行開始.
		// 開始時に一度だけ呼ばれる.
		//

		public override void OnStart() {
			// Builds each lion sprite set, gives it its own material copy and prepares a synchro
			// material that uses the same texture.
			SetVersion( mVersion );
			base.OnStart( mCommon.GetPrefabName( 0 ) );
			for( int i=0; i<LION_SPR_MAX; i++ ) {
				BtlAnm_Entry( ref mLionSpr[i], mCommon.GetPrefabName( i ), 0 );

				SpriteMesh laMesh = (SpriteMesh)mLionSpr[i].Sprite.spriteMesh;
				mLionMat[i] = new Material( laMesh.material );
				mLionMat[i].CopyPropertiesFromMaterial( laMesh.material );

				laMesh.material = mLionMat[i];
	
	            mLionSyn[i] = new Material( BattleManager.GetBattleManager.ColorMaskMaterial );
	            mLionSyn[i].mainTexture = laMesh.texture;
	            mLionSyn[i].SetColor( "_Color", BattleDraw.cBigSynchroColor );
			}
		}

		/// <summary>
		/// Restores each lion's normal material and shader with white sprite colour, then switches
		/// to the synchro material if the monster is in synchro.
		/// </summary>
		public override void OnDamage() { 
			for( int i=0; i<LION_SPR_MAX; i++ ) {
				SpriteMesh laMsh = (SpriteMesh)mLionSpr[i].Sprite.spriteMesh;
				laMsh.material = mLionMat[i];
				mLionMat[i].shader = mDefaultShader;
				mLionSpr[i].Sprite.SetColor( new Color( 1.0f, 1.0f, 1.0f ) );

				if( mBattleMonster.IsSynchro == true ) {
					laMsh.material = mLionSyn[i];
				}
			}
		} 

		/// <summary>
		/// Only queues the state; S_FuncMain applies it on its next tick by installing S_ProcBlow.
		/// </summary>
		public override void OnBlow() {
			mNextState = StateBlow;

			base.OnBlow();
		}

		/// <summary>
		/// Queued the same way; S_FuncMain turns it into S_ProcDead and puts collision to sleep.
		/// </summary>
		public override void OnDead() {
			mNextState = StateDead;

			base.OnDead();
		}

		//

		protected override void boot() {
			mNextState = string.Empty;
			S_FuncInit();
			Next( PIPELINE_MAIN, S_FuncMain );
			Next( PIPELINE_DRAW, S_FuncDraw );
		}
		/// <summary>
		/// Runs the empty cleanup hook, then removes this monster from the battle monster list.
		/// </summary>
		protected override void settle() {
			S_FuncTerm ();
			BattleMonster.RemoveMonster( BattleMonster.WORLD_ID.UG, this );
		}

		/// <summary>
		/// Blow damage falls through to the base flash, and a pending death skips flashing. A new
		/// hit restarts a 0.2 flash and tints both lion materials.
		/// </summary>
		protected override void UpdateDamageFlash() {
			if( mBattleMonster.IsFlag( BattleObject.eFlag.DMG_BLOW ) ) {
				DoUpdateDamageFlash();
				return;
			}

			if( mLastRequest == BattleObject.eRequestType.DEAD ) {
				return;
			}
			
			//被弾設定.
			if( mBattleMonster.IsFlag( BattleObject.eFlag.DMG_FLASH ) ) {
				mBattleMonster.DeleteFlag( BattleObject.eFlag.DMG_FLASH );
				mFlashTime = 0.2f;

				for( int i=0; i<LION_SPR_MAX; i++ ) {
					mLionMat[i].color = BattleDraw.cFlashColor;
				}
			}
			
			//被弾フラッシュ.
			if( mFlashTime > 0.0f ) {
				// Each call flips between normal and flash materials. The first call makes the
				// count 1 (odd), so flashing starts on the flash material, then the next call
				// returns to normal.
				mFlashCount++;
				for( int i=0; i<LION_SPR_MAX; i++ ) {
					SpriteMesh laMsh = (SpriteMesh)mLionSpr[i].Sprite.spriteMesh;
					if( mFlashCount %2 == 0 ) {
						laMsh.material = mLionMat[i];
						mLionMat[i].shader = mDefaultShader;
					}
					else {
						if( mBattleMonster.IsSynchro == true ) {
							laMsh.material = mLionSyn[i];
						}
						else {
							laMsh.material = mLionMat[i];
							mLionMat[i].shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
						}
					}
				}
				
				// The flash time only runs down outside hit stop, so a freeze keeps the flash
				// alive. When the time runs out, both lions return to the plain material and white
				// colour.
				if( mBattleMonster.IsHitStop == false ) {
					mFlashTime -= Time.deltaTime;
					if( mFlashTime <= 0.0f ) {
						for( int i=0; i<LION_SPR_MAX; i++ ) {
							SpriteMesh laMsh = (SpriteMesh)mLionSpr[i].Sprite.spriteMesh;
							laMsh.material = mLionMat[i];
							mLionMat[i].shader = mDefaultShader;
							mLionMat[i].color = Color.white;
						}

						mFlashTime = 0.0f;
						mFlashCount = 0;
					}
				}
			}
		}

		/// <summary>
		/// Called when a blow ends, so neither the lions nor the base sprite are left with a flash
		/// shader or tint.
		/// </summary>
		void ClearDamageFlash() {
			for( int i=0; i<LION_SPR_MAX; i++ ) {
				SpriteMesh laMsh = (SpriteMesh)mLionSpr[i].Sprite.spriteMesh;
				laMsh.material = mLionMat[i];
				mLionMat[i].shader = mDefaultShader;
				mLionMat[i].color = Color.white;
			}

			// 本体
			{
				SpriteMesh laMsh = (SpriteMesh)mSprite.Sprite.spriteMesh;
				laMsh.material = mMaterial;
				mMaterial.shader = mDefaultShader;
				mMaterial.color = Color.white;
			}
		}

		//アニメーション・スプライト該当コルーチン.

		void BtlAnm_SetAnm( int sprId, int anmId, int eoa ) {
			for( int i=0;  i<LION_SPR_MAX; i++ ) {
				BtlAnm_Hide( mLionSpr[i] );
			}

			mLionSpr[sprId].Hide( false );
			BtlAnm_SetAnm( mLionSpr[sprId], anmId, true );
			_sprId = sprId;
			_anmId = anmId;
		}
		bool BtlAnm_IsEnd() {
			return BtlAnm_IsEnd( mLionSpr[_sprId] );
		}
		int BtlAnm_GetFrame() {
			return BtlAnm_GetFrame( mLionSpr[_sprId] );
		}
		
		//状態設定コルーチン.

		void S_SetProc( System.Action pvProc ) {
			Next( PIPELINE_PROC, pvProc );
			BtlEnm_InitProc();
			_pvProc = pvProc;
			_phase = 0;
			_cnt = 0;
		}


		/// <summary>
		/// Warp repeats are allowed while the warp timer sits at 0. For example, the first and
		/// second warps leave the timer expired, so the next idle expiry can warp again, and the
		/// third warp resets the timer and the counter.
		/// </summary>
		void S_SetProcAction() {
			S_SetProc( S_ProcMoveWarp );

			if( ++_MoveWarpCnt >= 3 ) {	//3回おこなうと、タイマーをリセット
				_MoveWarpCnt = 0;
				S_ResTimer( TIMER_ID_STOP_WARP );
			}
		}

		/// <summary>
		/// Decides the next attack. With the lion 400 units from the player in x and y, the
		/// distance exceeds 384, so it walks closer instead of attacking. When the lion is airborne
		/// (_obj_z &gt; 0) it always uses the weak attack; otherwise weak wins 65 times in 100.
		/// </summary>
		void S_SetProcAttack() {

			if( _attkCnt >= 2 ) {	//こうげき2回以上なら、突進
				_attkCnt = 0;
				S_SetProc( S_ProcAttackRush );
				return;
			} else {
				Vector3 laLet = _obj - _ply;
				laLet.z = 0.0f;	//ここは z は考慮しない

				if( laLet.magnitude > 384.0f ) {	//プレイヤー 384ドット離れていたら、近くに来る
					S_SetProc( S_ProcMoveNormal );
					return;
				} else if( _obj_z > 0 ) {
					S_SetProc( S_ProcAttackWeak );
				} else if( Randi(100) < 65 ) {	//強こうげきよりも、弱こうげきを優先
					S_SetProc( S_ProcAttackWeak );
				} else {
					S_SetProc( S_ProcAttackStrong );
				}
			}

			// Reached only by the weak and strong branches, since the rush and walk branches
			// return early.
			_MoveWarpCnt = 0;
		}



		//状態制御コルーチン.

		void S_ProcAppear() {
			// One-time setup: registers the boss gauge and switches the battle manager to direct
			// mode before the shared appear routine runs.
			if( _cnt == 0 ) {
				_cnt++;
				BtlEnm_EntryGaugeBS();
				BtlMgr_SetMode_Direct();
			}

			if( BtlEnm_ProcAppear() == false ) {
				S_SetProc( S_ProcIdleNormal );
			}
		}

		/// <summary>
		/// The stop pattern always diverts to the breathing idle, and waiting badges are thrown
		/// before any other idle work.
		/// </summary>
		void S_ProcIdleNormal() {
			BtlEnm_Flip2Ply();
			if( _actPtn == ACT_PTN_ID_STOP ) {
				S_SetProc( S_ProcIdleBreath );
			} else if( mCommon.Boss03_KindanMgr_AwaitKindanCnt() > 0 ) {
				S_SetProc( S_ProcAppearKindan );
			} else {
				if( _cnt == 0 ) {
					if( _actPtn == ACT_PTN_ID_SLOW ) {
						// The slow pattern waits 1.5 times the normal interval using integer
						// maths; an interval of 40 gives a limit of 60.
						_limit = BtlEnm_GetFrq(true) *3/2;
					} else {
						_limit = BtlEnm_GetFrq(true);	
					}


					BtlObj_ResFlag( 1073741824u );
					_delta = _limit;
				}

				//処理	
				S_SimpleIdleNormal( _cnt++ );
					
				_delta -= GetDeltaTime;
				// When the wait runs out, an attack roll wins first. Otherwise an expired warp
				// timer teleports the lion, and otherwise the wait simply restarts.
				if( _delta < 0.0f ) {
					if( BtlEnm_IsFrqAtk(true) ) {
						S_SetProcAttack();
					} else if( S_ChkTimer(TIMER_ID_STOP_WARP) ) {
						S_SetProcAction();	//瞬間移動する
						
					} else {
						_delta = _limit;
					}
				}
			}
		}

		//動きを少し止める処理
		void S_ProcIdleBreath() {
			//処理	
			if( _cnt == 0 ) {
				// Plays breathing animation 2 on sprite set 0 once. The lion stays here until the
				// pattern leaves stop or badges are waiting.
				_cnt++;
				BtlAnm_SetAnm( 0, 2, 0 );
				BtlObj_ResFlag( 1073741824u );
			}
			
			//状態脱出
			if( mCommon.Boss03_KindanMgr_AwaitKindanCnt() > 0 ) {
				S_SetProc( S_ProcAppearKindan );
				return;
			}	
			if( _actPtn != ACT_PTN_ID_STOP ) {
				if( mCommon.Boss03_KindanMgr_AwaitKindanCnt() > 0 ) {
					S_SetProc( S_ProcAppearKindan );
				} else {
					S_SetProc( S_ProcIdleNormal );
				}
			}
		}

		/// <summary>
		/// Disappears, then reappears at a random spot, then returns to the normal idle.
		/// </summary>
		void S_ProcMoveWarp() {
			switch( _phase ) {
				//消える
				case MOVE_WARP_PHASE_OUT	:	
					if( _cnt == 0 ) {
						BtlObj_SetFlag( 1073741824u );
					}
					if( S_SimpleWarpOut(_cnt++) == false ) {
						_phase = 1;
						_cnt = 0;
					}
					break;
				//あらわれる
				case MOVE_WARP_PHASE_IN		:	
					if( S_SimpleWarpIn( _cnt++ ) == false ) {
						S_SetProc( S_ProcIdleNormal );
					}
					break;
			}
		}

		void S_ProcMoveNormal() {
			switch( _phase ) {
				case MOVE_NORM_PHASE_START	:	
					{
						// Targets a point 1.5 times the lion's thickness beside the player, on the
						// lion's side, unless the lion is near the field edge. For example, with
						// thickness 64, player x 500 and lion x 300 clear of the left clip edge,
						// the target x is 404.
						BattleField.ClipMoveField laClipField = BattleField.GetBattleField.GetClipField();
						_n = _ply;
						if( _obj_x < _ply_x ) {
							if( (_obj_x-this.BattleMonster.Thick) < laClipField.ClipLeft ) {
								_n.x = _ply_x + this.BattleMonster.Thick*1.5f;	//端に追い込まれるので、少し離れる
							} else {
								_n.x = _ply_x - this.BattleMonster.Thick*1.5f;
							}
						} else {	//obj > ply
							if( (_obj_x+this.BattleMonster.Thick) > laClipField.ClipRight ) {
								_n.x = _ply_x - this.BattleMonster.Thick*1.5f;
							} else {
								_n.x = _ply_x + this.BattleMonster.Thick*1.5f;
							}
						}

						BtlEnm_SetFlipH( (_n.x > _obj_x) );
						_phase = 1;
						_cnt = 0;
					}

					break;

				case MOVE_NORM_PHASE_MOVE	:	
					// Walks until S_SimpleMoveNormal reports the end, then zeroes the move vector
					// so the lion stops.
					if( S_SimpleMoveNormal(true, _cnt++ ) == false ) {
						_m = Vector3.zero;
						_phase = 2;
						_cnt = 0;
					}
					break;

				case MOVE_NORM_PHASE_END	:	S_SetProc( S_ProcIdleNormal );
					break;
			}
		}

		void S_ProcAttackWeak() {
			if( _cnt == 0 ) {
				// Counted on the first tick only, so each attack raises _attkCnt once toward the
				// rush threshold.
				_attkCnt ++;
				BtlEnm_Flip2Ply();
				BtlSnd_PlaySE_Disp(
					SoundManager.eStreamLabel.STRM_minami_n_btl_atcM03,
					_obj_x
				);
				BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B007_kinnkyori_kougeki_S, _obj_x );
			}

			if( S_SimpleAttackWeak( _cnt++ ) == false ) {
				S_SetProc( S_ProcIdleNormal );
			}
		}

		void S_ProcAttackStrong() {
			if( _cnt == 0 ) {
				_attkCnt ++;
				BtlEnm_Flip2Ply();
				BtlSnd_PlaySE_Disp(
					SoundManager.eStreamLabel.STRM_minami_n_btl_atcM04,
					_obj_x
				);

				BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B007_kinnkyori_kougeki_L, _obj_x );
			}
			if( S_SimpleAttackStrong( _cnt++ ) == false ) {
				S_SetProc( S_ProcIdleNormal );
			}
		}

		/// <summary>
		/// Rush sequence: wind-up animation, charge across the field, deceleration, a short brake
		/// slide and a brake pose, then the normal idle.
		/// </summary>
		void S_ProcAttackRush() {
			switch( _phase ) {
				case ATTKRUSH_PHASE_POSTURE	:	
					//突進の構え
					if( _cnt == 0 ) {
						_cnt++;
						BtlAnm_SetAnm( 0, 17, 1 );

						BtlSnd_PlaySE_Disp(
							SoundManager.eStreamLabel.STRM_minami_n_btl_fb06,
							_obj_x
						);
						BtlSnd_PlaySE_Disp(SoundManager.eSELabel.SE_B007_BLion_tosshin_kougeki, _obj_x );
						BtlEnm_Flip2Center();
					}

					//アニメーションがおわったら次へ
					if( BtlAnm_IsEnd() ) {
						_phase = 1;
						_cnt = 0;
					}
					break;

				case ATTKRUSH_PHASE_LOOP	:	
				{	
					if( _cnt == 0 ) {
						_cnt++;
						BtlAnm_SetAnm( 0, 18, 0 );
						BattleField.ClipMoveField laClipField = BattleField.GetBattleField.GetClipField();
						_n = _obj;
						if( Orient == ORIENT.LEFT ) {
							// The charge ends 144 units plus the lion's thickness inside the clip
							// edge it faces.
							_n.x = laClipField.ClipLeft + this.BattleMonster.Thick + 144.0f;
						} else {
							_n.x = laClipField.ClipRight - this.BattleMonster.Thick - 144.0f;
						}

						BtlEnm_SetFlipH( (_n.x > _obj_x) );
						// Aims _m at the target at speed 24, and uses the returned step count as
						// this phase's countdown.
						_delta = S_LimitMoveByP2Speed_3D( 24.0f );

						//残像を入れる処理
						mCommon.Boss03_EffRush_Entry( this, mLionSpr[_sprId] );
					}

					//ダメージ判定
					BtlDmgEnm_LocateID( DamageParam.eDamageID.BOSS03_UG_RUSH, _obj );

					_delta -= GetDeltaTime;
					if( _delta < 0.0f ) {
						_phase = 2;
						_cnt = 0;
					}
				}	break;

				case ATTKRUSH_PHASE_RETURN	:	
					if( _cnt == 0 ) {
						_cnt++;
						BtlAnm_SetAnm( 0, 19, 1 );

						_n = _obj;
						if( Orient == ORIENT.LEFT ) {
							_n.x -= 96.0f;	//少し前にいく処理まで
						} else {
							_n.x += 96.0f;	
						}
						// Slides 96 units further at half the charge speed after the charge.
						_delta = S_LimitMoveByP2Speed_3D( 12.0f );

						//残像を入れる処理をやめる
						mCommon.Boss03_EffRush_Kill();
					}

					_delta -= GetDeltaTime;
					if( _delta < 0.0f ) {
						_phase = 3;
						_cnt = 0;
					}
					break;
				case ATTKRUSH_PHASE_BRAKE_LOOP	:	
					if( _cnt == 0 ) {
						_cnt++;
						BtlAnm_SetAnm( 0, 20, 0 );

						_n = _obj;
						if( Orient == ORIENT.LEFT ) {
							_n.x -= 48.0f;	//少し前にいく処理まで
						} else {
							_n.x += 48.0f;	
						}
						// Then slides 48 units at speed 6 before stopping.
						_delta = S_LimitMoveByP2Speed_3D( 6.0f );
					}

					_delta -= GetDeltaTime;
					if( _delta < 0.0f ) {
						// Snaps x onto the brake target so leftover step error does not shift the
						// final position.
						_obj_x = _n.x;				//位置リセット
						_m = Vector3.zero;
						_phase = 4;
						_cnt = 0;
					}
					break;

				case ATTKRUSH_PHASE_BRAKE_POSE	:
					if( _cnt == 0 ) {
						_cnt++;
						BtlAnm_SetAnm( 0, 21, 1 );
					}
					if( BtlAnm_IsEnd() ) {
						S_SetProc( S_ProcIdleNormal );
					}
					break;
			}
		}

		/// <summary>
		/// Throws every waiting badge in one go during the throw animation, then returns to idle.
		/// </summary>
		void S_ProcAppearKindan() {
			if( _cnt == 0 ) {
				_cnt++;
				BtlAnm_SetAnm( 0, 16, 1 );
				BtlObj_SetFlag( 1073741824u );
				_is_appear_kindan = false;
				_is_SE_B005_badge_nage01 = false;
			}

			//処理
            if( ( BtlAnm_GetFrame() >= 24 ) & ( ! _is_appear_kindan ) ) {
				_is_appear_kindan = true;

				//まとめてよぶ処理
				while( mCommon.Boss03_KindanMgr_AwaitKindanCnt() > 0 ) {
					mCommon.Boss03_SetThrowBadgeLion( this );
				}
            } 
			// The throw sound fires once, from frame 22, just ahead of the throw itself.
			if( ( BtlAnm_GetFrame() >= 22 ) && ( ! _is_SE_B005_badge_nage01 ) ) {
				_is_SE_B005_badge_nage01 = true;
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_badge_nage01, _obj_x );
			}

			//アニメーションが終わったら、もとに戻る
            if( BtlAnm_IsEnd() ) {
				S_SetProc( S_ProcIdleNormal );
			}				
		}
		
		/// <summary>
		/// Entry used when the battle continues from an earlier sequence: a fade together with a
		/// change animation, then the normal idle.
		/// </summary>
		void S_ProcDirectionFromSeq2() {
			switch( _phase ) {
				case FROMSEQ2_PHASE_FADE	:
					if( _cnt == 0 ) {
						_cnt++;
						BtlAnm_SetAnm( 0, 24, 1 );
						BtlObj_SetFlag( 1073741824u );
						EasyFade_Set( 0, 0, 1.0f );
					}
					//フェードがおわったら次へ
					if( EasyFade_IsEnd() ) {
						_phase = 1;
						_cnt = 0;
					}
					break;
				
				case FROMSEQ2_PHASE_CHANGE	:
					//アニメーションがおわったら次へ
					if( BtlAnm_IsEnd() ) {
						S_SetProc( S_ProcIdleNormal );

						// HP inherited from the earlier monster may already be 0, so the lion goes
						// straight to the death end.
						if( this.BattleMonster.HP <= 0 ) {
							BtlObj_SetFlag( 8192u );
							BtlEnm_DeadEnd();
						}
					}	
					break;
			}
		}

		void S_ProcBlow() {
			if( _cnt == 0 ) {
				_cnt++;
				// Avoids stacking a hurt voice on one that is still playing; otherwise one of two
				// voices is picked at 50%.
				if( SndMgr_IsPlaying(SoundManager.eStreamLabel.STRM_minami_btl_dmg01) || SndMgr_IsPlaying(SoundManager.eStreamLabel.STRM_minami_btl_dmg02)){
					//SE再生済み
				}
				else{
					SoundManager.eStreamLabel laLabel;
					if( Randi( 100 ) < 50 ) {
						laLabel = SoundManager.eStreamLabel.STRM_minami_btl_dmg01;
					} else {
						laLabel = SoundManager.eStreamLabel.STRM_minami_btl_dmg02;
					}
					BtlSnd_PlaySE_Disp( laLabel, _obj_x );
				}

				_m = Vector3.zero;
			}
			// When the shared blow routine finishes, the flash is cleared before returning to
			// idle.
			if( BtlEnm_ProcBlow( 5 ) == false ) {
				ClearDamageFlash();
				S_SetProc( S_ProcIdleNormal );
			}
		}

		void S_ProcDead() {
			if( _cnt == 0 ) {
				_cnt++;
				_m = Vector3.zero;
			}
			
			// After the shared death routine finishes, the battle is won directly and this monster
			// is removed.
			if( BtlEnm_ProcDead() == false ) {
				BtlMgr_DirectWin();
				Kill();
			}
		}

		void S_ProcSpecial() {
			if( _cnt == 0 ) {
				_cnt++;
				_m = Vector3.zero;
			}
			
			if( BtlEnm_ProcSpecial( 0, 0 ) == false ) {
				S_SetProc( S_ProcIdleNormal );
			}
		}

		//処理.

		bool S_SimpleMoveNormal( bool onFld, int cnt ) {
			if( cnt == 0 ) {
				BtlAnm_SetAnm( 0, 4, 0 );
				_SimpleMoveNormal_delta = S_LimitMoveByP2Speed_3D( 12.0f );
				_SimpleMoveNormal_sound = 0;
			}

			if((BtlAnm_GetFrame() >= 10 && BtlAnm_GetFrame() < 25 && (_SimpleMoveNormal_sound & 0x01) == 0x00) || (BtlAnm_GetFrame() >= 25 && (_SimpleMoveNormal_sound & 0x01) == 0x01)){
				_SimpleMoveNormal_sound++;
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B006_footstep, _obj_x );
			}

			_SimpleMoveNormal_delta -= GetDeltaTime;
			// The walk ends when the step budget runs out, when the lion is within 12 units of the
			// target, or, when onFld is set, once it leaves the field.
			if( _SimpleMoveNormal_delta < 0.0f
			||  S_MoveNextLength() < 12.0f
			||  (onFld && BtlObj_OnField() == false)
			) {
				S_SimpleIdleNormal( 0 );
				return false;
			}
			return true;
		}

		/// <summary>
		/// The idle animation is set only when cnt is 0. The rush pattern uses animation 1 and the
		/// other patterns use animation 0. It always returns true.
		/// </summary>
		bool S_SimpleIdleNormal( int cnt ) {
			if( cnt == 0 ) {
				if( _actPtn == ACT_PTN_ID_RUSH ) {
					BtlAnm_SetAnm( 0, 1, 0 );
				} else {
					BtlAnm_SetAnm( 0, 0, 0 );
				}
			}

			return true;
		}

		/// <summary>
		/// Sleeps collision and plays the vanish animation. When the animation ends, it sets an
		/// enemy flag that S_SimpleWarpIn clears.
		/// </summary>
		bool S_SimpleWarpOut( int cnt ) {
			if( cnt == 0 ) {
				BtlObj_SetFlag( 16u );
				BtlCol_Sleep( true );
				BtlAnm_SetAnm( 0, 22, 1 );
				
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B006_kuukann_tenni_disappear, _obj_x );
			}

			if( BtlAnm_IsEnd() ) {
				BtlEnm_SetFlag( 1u );
				return false;
			}

			return true;
		}

		/// <summary>
		/// Moves to a random position from the shared helper before the appear animation. Collision
		/// is restored only when that animation finishes.
		/// </summary>
		bool S_SimpleWarpIn( int cnt ) {
			if( cnt == 0 ) {
				BtlEnm_ResFlag( 1u );
				Vector3 laVec = _obj;
				mCommon.Boss03_SetPosRand( ref laVec );
				_obj = laVec;
				BtlEnm_Flip2Ply();
				BtlAnm_SetAnm( 0, 23, 1 );
			
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B006_kuukann_tenni_appear, _obj_x );
			}

			if( BtlAnm_IsEnd() ) {
				BtlCol_Sleep( false );
				BtlObj_ResFlag( 16u );
				return false;
			}

			return true;
		}

		/// <summary>
		/// Chains animations 3, 4 and 5 on sprite set 1, keyed by _anmId. The hit area sits 192
		/// units in front of the lion throughout animation 4.
		/// </summary>
		bool S_SimpleAttackWeak( int cnt ) {	//return true: 継続 , false: 攻撃終了
			if( cnt == 0 ) {	
				BtlAnm_SetAnm( 1, 3, 1 );
			}
			switch( _anmId ) {
				case 3 : if( BtlAnm_IsEnd() ) {	
							BtlAnm_SetAnm( 1, 4, 1 );
							BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B006_kinnkyori_kougeki_S, _obj_x );
						 }
						 break;
				case 4 : if( BtlAnm_IsEnd() ) {	
							BtlAnm_SetAnm( 1, 5, 1 );
						 }

						Vector3 laVec = _obj;	//座標固定
						if( Orient == ORIENT.LEFT ) {
							laVec.x -= 192.0f;
						} else {
							laVec.x += 192.0f;
						}

						//ダメージ判定
						BtlDmgEnm_LocateID( DamageParam.eDamageID.BOSS03_UG_WEAK, laVec );
						 break;
				case 5 :if( BtlAnm_IsEnd() ) {
							S_SimpleIdleNormal( 0 );
							return false;
						} 
						break;
			}

			return true;
		}

		/// <summary>
		/// Chains animations 9, 10 and 11 on sprite set 1. The hit area is active on frames 8 to 23
		/// of animation 10.
		/// </summary>
		bool S_SimpleAttackStrong( int cnt ) {
			if( cnt == 0 ) {	
				BtlAnm_SetAnm( 1, 9, 1 );
			}

			switch( _anmId ) {
				case 9 : if( BtlAnm_IsEnd() ) {
							BtlAnm_SetAnm( 1, 10, 1 );
						 }
						 break;
				case 10: if( BtlAnm_IsEnd() ) {
							BtlAnm_SetAnm( 1, 11, 1 );
						 }

						 //当たり判定
						 if( BtlAnm_GetFrame() >= 8
						 &&	 BtlAnm_GetFrame() <= 23
						 ) {
							Vector3 laVec = _obj;	//座標固定
							float laSpd;
							if( Orient == ORIENT.LEFT ) {
								laVec.x -= 192.0f;
								laSpd = -12.0f;
							} else {
								laVec.x += 192.0f;
								laSpd = 12.0f;
							}

							// A result of 1 from the hit check pushes the player 12 units per step
							// away in the lion's facing direction and sets the player's air
							// resistance.
							if( BtlDmgEnm_LocateID( DamageParam.eDamageID.BOSS03_UG_STRONG, laVec ) == 1 ) {
								BattlePlayer.GetBattlePlayer.InertiaVector = new Vector2(laSpd, 0.0f);
								BattlePlayer.GetBattlePlayer.AirRes = BTLENM_MA;
							}
						 }
						 break;
				case 11: if( BtlAnm_IsEnd() ) {
							S_SimpleIdleNormal( 0 );
							return false;
						 }
						 break;
			}
			return true;

		}

		//

		int S_LimitMoveByP2Speed_3D( float speed ) {
			return BtlMath_LimitMoveByP2Speed_3D( ref _m, _obj, _n, speed );
		}
		void S_SetMoveNext( Vector3 n ) {
			_n = n;
		}
		/// <summary>
		/// Distance from the current position to the move target _n.
		/// </summary>
		float S_MoveNextLength() {
			return BtlMath_LengthP2_3D( _obj, _n );	
		}
		void S_SetMoveValue( Vector3 m ) {
			_m = m;
		}

		void S_SetTimer( int timerID, float timer ) {
			_timerTbl[timerID] = timer;
			return;
		}
		/// <summary>
		/// Randomises a timer as base plus or minus its spread from _S_TimerTbl. For example, the
		/// rush timer gets 600 plus a value between -120 and 120.
		/// </summary>
		void S_ResTimer( int timerID ) {
			int laTmp = _S_TimerTbl[timerID,1];
			_timerTbl[timerID] = (float)(_S_TimerTbl[timerID,0] + Randi( -laTmp, laTmp ));
			return;
		}
		void S_TickTimer( int timerID ) {
			_timerTbl[timerID] -= GetDeltaTime;
			if( _timerTbl[timerID] < 0.0f ) {
				_timerTbl[timerID] = 0.0f;
			}
		}
		/// <summary>
		/// The exact comparison holds because S_TickTimer clamps to exactly 0 and S_ClrTimer writes
		/// 0.
		/// </summary>
		bool S_ChkTimer( int timerID ) {
			return ((_timerTbl[timerID] == 0.0f) ? true : false);	
		}
		void S_ClrTimer( int timerID ) {
			_timerTbl[timerID] = 0.0f;
			return;
		}
		/// <summary>
		/// Called through the helper when a badge is destroyed. It records whether the last one
		/// fell or only one, and S_FuncMain reads these flags to switch patterns.
		/// </summary>
		void S_Callback_DeadKindan( int dead ) {
			if( mCommon.Boss03_KindanMgr_IsDeadAll() ) {
				_Flag_isDeadAll = true;
			} else {
				_Flag_isDead = true;
			}
		}

		/// <summary>
		/// One row per TIMER_ID_ index: base value, then random spread.
		/// </summary>
		int[,] _S_TimerTbl = new int[,]
		{
			{ 600, 120 },
			{ 1800, 300 },
			{ 1800, 300 },
			{ 300, 300 }
		};
			
		/// <summary>
		/// Sets up the badge manager on the first sequence and re-arms its appear state and death
		/// callback every time.
		/// </summary>
		void S_FuncInit() {
			
			BattleMonster laBtlMon = BtlEnm_GetEntryByType( 142, 0 );

			if( BtlMgr_GetSeq() == 0 && mCommon.Boss03_KindanMgr_IsInit() == false ) {
				mCommon.Boss03_KindanMgr_Init( this );	
			}
			mCommon.Boss03_KindanMgr_ResetAppeared( true );
			mCommon.Boss03_KindanMgr_SetDeadKindanCallback( S_Callback_DeadKindan );
	
			// モンスター初期化.
			BtlEnm_Init();
			BtlAnm_SetMode( 1 );
			BtlAnm_SetAnm( mSprite, 0, 0, true );
			BtlAnm_SetAnm( 0, 0, 0 );
			BtlEnm_Flip2Ply();

			// A fresh fight places the lion at random and plays the appear routine. A later
			// sequence instead inherits HP and position from the monster of type 142 and plays the
			// transition.
			if( BtlMgr_GetSeq() == 0 ) {
				Vector3 laVec = _obj;	//座標固定
				mCommon.Boss03_SetPosRand( ref laVec );
				_obj = laVec;
				BtlEnm_Flip2Ply();

				BtlMgr_SetBossBattle(); 
				S_SetProc( S_ProcAppear );
			} else {
				this.BattleMonster.HP = laBtlMon.HP;
				_obj = laBtlMon.Monster._obj;

				BtlMgr_AddBossBattle(); 
				S_SetProc( S_ProcDirectionFromSeq2 );
			}
			
			// Every timer starts randomised, so the first pattern switch time varies between
			// fights.
			for( int i=0; i<TIMER_ID_MAX; i++ ) {
				S_ResTimer( i );
			}

			//防御力upの処理
			this.BattleMonster.DefenceUp = 50;
		}

        void S_FuncMain () {
            //HP 取得処理
            BtlMgr_GetBossBattleHP();

            // The pinch voice plays once, the first time the rest-HP check passes at 10.
            if( ( _Flag_isPinch == false ) && BtlEnm_IsRestHpPercent(10) ) {
				_Flag_isPinch = true;
				BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_minami_n_btl_fb05, _obj_x );
			}


            // Applies a request queued by OnBlow, OnDead or a special, then clears it so it is
            // applied only once.
            if (mNextState != string.Empty) {
                mState = mNextState;
                switch (mState) {
                case StateBlow:
                    BtlCol_Sleep(false);
                    S_SetProc(S_ProcBlow);
                    break;
                case StateDead:
                    BtlCol_Sleep(true);
                    S_SetProc(S_ProcDead);
                    break;
                case StateSpecial:
                    S_SetProc(S_ProcSpecial);
                    break;
                }
                mNextState = string.Empty;
            }

			// 行動パターン.
			if( _actPtn != ACT_PTN_ID_STOP ) {
				if( _Flag_isDead || _Flag_isDeadAll ) {
					_actPtn = ACT_PTN_ID_SLOW;
					S_ClrTimer( TIMER_ID_STOP );
				}
			}

			// Timers only count down in sequence 2 while the enemy is not off, so patterns freeze
			// otherwise.
			if( (BtlMgr_GetSeq() == 2) && (BtlEnm_IsOff() == false) ) {
				for( int i=0; i<TIMER_ID_MAX; i++ ) {
					S_TickTimer( i );
				}
			}

			// _actPtn starts at 0, so the cycle starts in rush. Rush goes to slow when the slow
			// timer expires, slow goes to stop with defence 150 when the stop timer expires, and
			// stop goes back to rush when the rush timer expires. Defence drops back to 50 outside
			// stop.
			switch( _actPtn ) {
				case ACT_PTN_ID_RUSH	:
						if( S_ChkTimer( TIMER_ID_SLOW ) ) {
							S_ResTimer( TIMER_ID_STOP );
							_actPtn = ACT_PTN_ID_SLOW;
							this.BattleMonster.DefenceUp = 50;
						}
						break;

				case ACT_PTN_ID_SLOW	:
						if( S_ChkTimer( TIMER_ID_STOP )
						) {
							if( _Flag_isDead ) {
								_Flag_isDead = false;
								S_SetTimer( TIMER_ID_RUSH, 240.0f );
							} else if ( _Flag_isDeadAll ) {
								_Flag_isDeadAll = false;
								S_SetTimer( TIMER_ID_RUSH, 300.0f );
							} else {
								S_ResTimer( TIMER_ID_RUSH );
							}
							_actPtn = ACT_PTN_ID_STOP;
							this.BattleMonster.DefenceUp = 150;
						}
						break;

				case ACT_PTN_ID_STOP	:
						if( S_ChkTimer( TIMER_ID_RUSH ) ) {
							S_ResTimer( TIMER_ID_SLOW );
							_actPtn = ACT_PTN_ID_RUSH;
							this.BattleMonster.DefenceUp = 50;
						}
						break;
			}

			//移動(移動量0のところあり)
			_obj += _m;

			//描画位置の計算
			BtlEnm_Main();
		}

        //描画処理
        void S_FuncDraw () {
			if( _pvProc == new System.Action( S_ProcAppear )
			||  _pvProc == new System.Action( S_ProcDead )
			||  _pvProc == new System.Action( S_ProcBlow )
			||  _pvProc == new System.Action( S_ProcSpecial )
			) {
				BtlEnm_Draw( mSprite );
				BtlAnm_Hide( mLionSpr[_sprId] );
			} else {
				Vector3 laLet = Vector3.zero;
				// The badge-throw animation and the attack animations 10 and 11 take frame-based
				// offsets from the helper's tables. The rush animations 17 to 21 are raised by 48
				// in z.
				switch( _sprId ) {
					case 0		:
						switch( _anmId ) {
							case 16	:
							{
								laLet = BtlAnm_GetOffset( mLionSpr[_sprId], mCommon.Boss03_02_11_Offset, 3.0f );
							}	break;
							case 17	:
							case 18	:
							case 19	:
							case 20	:
							case 21	:
							{
								laLet.z = 48.0f;
							}	break;
						}
						break;

					case 1		:
						switch( _anmId ) {
							case 10	:
							{
								laLet = BtlAnm_GetOffset( mLionSpr[_sprId], mCommon.Boss03_11_4_Offset, 3.0f );
							}	break;
							case 11	:
							{
								laLet = BtlAnm_GetOffset( mLionSpr[_sprId], mCommon.Boss03_11_5_Offset, 3.0f );
							}	break;
						}
						break;
				}

				BtlEnm_Draw( mLionSpr[_sprId], laLet );
				BtlAnm_Hide( mSprite );
			}
		}

        //開放する
        void S_FuncTerm () {
		}
	}
}
