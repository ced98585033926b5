/*
 * Runs a two-part boss enemy as a frame-driven state machine. boot runs S_FuncInit and then puts
 * S_FuncMain and S_FuncDraw on their pipelines. S_SetProc puts one procedure on the proc pipeline
 * and resets _phase and _cnt, which each procedure uses to do first-frame setup and step through
 * its phases. The idle procedure chooses attacks from a timer, a touch flag and random rolls, and
 * each attack hands back to idle. OnBlow and OnDead only store mNextState; S_FuncMain applies it
 * on its next pass, after releasing any player held by the catch attack.
 */
using UnityEngine;
using mm;

namespace mm
{
	public class BOSS03_04 : Monster
	{
		// === 定数用の変数 ==================

		// pipeline
		private const int PIPELINE_MAIN = 0;
		/// <summary>
		/// Pipeline slot that S_SetProc refills with the current procedure; the main and draw slots
		/// are set once in boot.
		/// </summary>
		private const int PIPELINE_PROC = 1;
		private const int PIPELINE_DRAW = 2;


		// リソース最大個数
		private const int LION_SPR_MAX = 2;

		// タイマーID
		private const int TIMER_ID_ATTK_CACH = 0;
		private const int TIMER_ID_BTL_FB05 = 1;
		/// <summary>
		/// Sizes both _timerTbl and the rows of _S_TimerTbl; each timer ID indexes the same row in
		/// both.
		/// </summary>
		private const int TIMER_ID_MAX = 2;

		// 移動関数用フェイズ
		private const int MOVE_NORM_PHASE_START = 0;
		private const int MOVE_NORM_PHASE_MOVE = 1;
		private const int MOVE_NORM_PHASE_END = 2;

		// キャッチ関数用フェイズ
		private const int ATTKCACH_PHASE_SIGH = 0;
		/// <summary>
		/// Phases of S_ProcAttackCatch run in order from SIGH to LAND. RET_THROUGH is reached only
		/// from LOOP, when the lunge leaves the screen without catching the player.
		/// </summary>
		private const int ATTKCACH_PHASE_POSTURE = 1;
		private const int ATTKCACH_PHASE_LOOP = 2;
		private const int ATTKCACH_PHASE_CATCH_IN = 3;
		private const int ATTKCACH_PHASE_CATCH_POSE = 4;
		private const int ATTKCACH_PHASE_CATCH_LIFT = 5;
		private const int ATTKCACH_PHASE_PRESS_IN = 6;
		private const int ATTKCACH_PHASE_PRESS = 7;
		private const int ATTKCACH_PHASE_RETURN = 8;
		private const int ATTKCACH_PHASE_LAND = 9;
		private const int ATTKCACH_PHASE_RET_THROUGH = 10;

		// ラッシュ関数用フェイズ
		private const int ATTKRUSH_PHASE_POSTURE = 0;
		/// <summary>
		/// Rush phases run in this order, and BRAKE_POSE hands back to idle.
		/// </summary>
		private const int ATTKRUSH_PHASE_LOOP = 1;
		private const int ATTKRUSH_PHASE_RETURN = 2;
		private const int ATTKRUSH_PHASE_BRAKE_LOOP = 3;
		private const int ATTKRUSH_PHASE_BRAKE_POSE = 4;

		// 前後攻撃関数用のフェイズ
		private const int ATTK_FRNT_PHASE_START = 0;
		/// <summary>
		/// START only advances the phase. Warp out, warp in and attack then each wait for their
		/// S_Simple helper to return false.
		/// </summary>
		private const int ATTK_FRNT_PHASE_WARP_OUT = 1;
		private const int ATTK_FRNT_PHASE_WARP_IN = 2;
		private const int ATTK_FRNT_PHASE_ATTACK = 3;
		private const int ATTK_FRNT_PHASE_END = 4;


		// === アタッチするプレハブ群 ==================
		private int mVersion;

		// コモン
		private BOSS03 mCommon;

		// === SPR配置 ==================
		private AnimSprite[] mLionSpr = new AnimSprite[LION_SPR_MAX];
		/// <summary>
		/// mLionMat holds per-sprite copies of each mesh material, made in OnStart, so colour and
		/// shader changes touch only these copies. mLionSyn holds colour-mask materials that show
		/// the same texture while the monster is in synchro.
		/// </summary>
		private Material[] mLionMat = new Material[LION_SPR_MAX];
		private Material[] mLionSyn = new Material[LION_SPR_MAX];


		// === 汎用的に使用する変数 ==================

		// 「BtlEnm」で使用する共通ステータス
		private int _sprId;
		/// <summary>
		/// Animation ID last set on sprite _sprId; the attack helpers switch on it, and S_FuncDraw
		/// uses it to pick offsets.
		/// </summary>
		private int _anmId;
		/// <summary>
		/// Per-phase frame counter: 0 marks a phase's first frame, where setup runs before the
		/// count moves on.
		/// </summary>
		private int _cnt;
		private int _limit;
		/// <summary>
		/// Seconds left in the idle wait, or the duration of a timed move, counted down by
		/// GetDeltaTime.
		/// </summary>
		private float _delta;
		private int _phase;
		/// <summary>
		/// Current procedure, compared in S_FuncDraw to choose between the base sprite and the lion
		/// sprites.
		/// </summary>
		private System.Action _pvProc;
		/// <summary>
		/// Target position for moves, set directly or through S_SetMoveNext and read by
		/// S_LimitMoveByP2Speed_3D.
		/// </summary>
		private Vector3 _n;
		/// <summary>
		/// Per-frame displacement filled by reference in S_LimitMoveByP2Speed_3D, or set directly,
		/// and added to _obj each frame of a move.
		/// </summary>
		private Vector3 _m;

		// フラグ群
		private bool _Flag_isCatch;
		/// <summary>
		/// Makes sure the pinch sound in S_FuncMain plays at most once per initialisation.
		/// </summary>
		private bool _Flag_isPinch;
		/// <summary>
		/// Set in idle when a touch roll succeeds. It forces the next attack to be the warp attack
		/// and is cleared when that attack is chosen.
		/// </summary>
		private bool _Flag_isTouch;

		// タイマー
		private float[] _timerTbl = new float[TIMER_ID_MAX];
		/// <summary>
		/// Each row holds a base value and a jitter width, in the units S_TickTimer subtracts from.
		/// The catch row is 20*60 = 1200 shifted by Randi(-120, 120). The voice row is 180 with no
		/// jitter.
		/// </summary>
		private int[,] _S_TimerTbl = new int[TIMER_ID_MAX, 2]
		{
			{(20 * 60),	(2 * 60)},
			{(3 * 60),	(0 * 60)},
		};

		// 「SimpleMoveNormal」で使用する共通ステータス
		private float _SimpleMoveNormal_delta;
		/// <summary>
		/// Number of footstep sounds played in the current move; its low bit picks which
		/// animation-frame window fires the next one.
		/// </summary>
		private int _SimpleMoveNormal_sound;

		// 「Player」除算
		private float _player_Gravity;
		private float _player_GravityCof;

		// ペア
		private BOSS02_Ex _pair;

		// 浮かせる
		private bool _is_attack_catch_press_in;

		// === コンストラクタ ==================

		public BOSS03_04(int paramId, float x, float y ) : base(paramId, x, y )
		{
			// コモン取得orInstance
			mCommon = BOSS03.GetInstance;
			// Reuses the shared BOSS03 instance if one exists, otherwise creates it with this
			// monster.
			if( mCommon == null ) mCommon = new BOSS03( this );
		}

		// === Monster関数(オーバーライド) ==================

		public override void OnInitialize()
		{
			base.OnInitialize();		// 必ず記述する
		}
		/// <summary>
		/// For each lion sprite, leaves its animation and clears both materials' textures before
		/// dropping the references.
		/// </summary>
		public override void OnRelease()
		{
			// スプライト削除
			for( int i = 0; i < LION_SPR_MAX; i++ )
			{
				BtlAnm_Leave( ref mLionSpr[ i ] );
				if( mLionMat[ i ] != null ) { mLionMat[ i ].mainTexture = null; mLionMat[ i ] = null; }
				if( mLionSyn[ i ] != null ) { mLionSyn[ i ].mainTexture = null; mLionSyn[ i ] = null; }
			}

			base.OnRelease();		// 必ず記述する
		}
		public override void OnStart()
		{
			SetVersion( mVersion );
			// The base sprite starts from prefab 0. The loop below enters the lion sprites from
			// prefabs 0 and 1, in index order.
			base.OnStart( mCommon.GetPrefabName( 0, true ) );		// 必ず記述する

			// ライオン
			for( int i = 0; i < LION_SPR_MAX; i++ )
			{
				BtlAnm_Entry( ref mLionSpr[ i ], mCommon.GetPrefabName( i, true ), 0 );

				// マテリアル調整
				SpriteMesh spriteMesh = mLionSpr[ i ].Sprite.spriteMesh as SpriteMesh;
				// The material is copied and assigned back to the mesh, so later flash edits
				// change only this copy and not the prefab's shared material.
				mLionMat[ i ] = new Material( spriteMesh.material );
				mLionMat[ i ].CopyPropertiesFromMaterial( spriteMesh.material );
				spriteMesh.material = mLionMat[ i ];
				// The synchro material is built from the battle manager's colour-mask material,
				// using this sprite's texture and the big-synchro colour.
				mLionSyn[ i ] = new Material( BattleManager.GetBattleManager.ColorMaskMaterial );
				mLionSyn[ i ].mainTexture = spriteMesh.texture;
				mLionSyn[ i ].SetColor( "_Color", BattleDraw.cBigSynchroColor );
			}
		}
		public override void OnDamage()
		{
			// For each lion sprite, resets it to its own material with the default shader and
			// white tint, then swaps to the synchro material while IsSynchro holds.
			for( int i = 0; i < LION_SPR_MAX; i++ )
			{
				SpriteMesh spriteMesh = mLionSpr[ i ].Sprite.spriteMesh as SpriteMesh;
				spriteMesh.material = mLionMat[ i ];
				mLionMat[ i ].shader = mDefaultShader;
				mLionSpr[ i ].Sprite.SetColor( new Color( 1.0f, 1.0f, 1.0f ) );
				if( mBattleMonster.IsSynchro )
				{
					spriteMesh.material = mLionSyn[ i ];
				}
			}
		}
		public override void OnBlow()
		{
			// Only queues the state; S_FuncMain switches to S_ProcBlow on its next pass.
			mNextState = StateBlow;
			base.OnBlow();		// 必ず記述する
		}
		public override void OnDead()
		{
			// Queues the dead state for S_FuncMain, which puts collision to sleep and starts
			// S_ProcDead.
			mNextState = StateDead;
			base.OnDead();		// 必ず記述する
		}

		protected override void boot()
		{
			// 最初のモードをセットしてからCallNextを呼ぶように。
			mNextState = string.Empty;
			// Init must run before the main pipeline is set, because S_FuncMain runs the procedure
			// that S_FuncInit picks (S_ProcAppear).
			S_FuncInit();

			Next( PIPELINE_MAIN, S_FuncMain );
			Next( PIPELINE_DRAW, S_FuncDraw );
		}
		protected override void settle()
		{
			// 終了時にやっておくこと
			S_FuncTerm();
			// Runs termination first, then takes this monster off the monster list.
			BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
		}

		// === ダメージフラッシュ再定義 ==================
		protected override void UpdateDamageFlash()
		{
			// A blow uses the base flash routine, and a dead request skips flashing. Otherwise a
			// fresh DMG_FLASH starts a 0.2 second flash that alternates per call: odd counts show
			// the text shader, or the synchro material while IsSynchro holds, and even counts show
			// the default.
			if( mBattleMonster.IsFlag( BattleObject.eFlag.DMG_BLOW ) ) { DoUpdateDamageFlash(); return; }
			if( mLastRequest == BattleObject.eRequestType.DEAD ) { return; }

			// ダメージ食らったときのフラグをチェック
			if( mBattleMonster.IsFlag( BattleObject.eFlag.DMG_FLASH ) )
			{
				// フラグは落とす
				mBattleMonster.DeleteFlag( BattleObject.eFlag.DMG_FLASH );

				// 点滅設定
				mFlashTime = 0.2f;
				for( int i = 0; i < LION_SPR_MAX; i++ )
				{
					// The flash colour is set once, when the flash starts; it is reset to white
					// only when the flash time runs out.
					mLionMat[ i ].color = BattleDraw.cFlashColor;
				}
			}

			if( mFlashTime <= 0.0f ) { return; }

			// 残り時間チェック
			mFlashCount++;

			for( int i = 0; i < LION_SPR_MAX; i++ )
			{
				SpriteMesh spriteMesh = mLionSpr[ i ].Sprite.spriteMesh as SpriteMesh;
				// For example, the first call after the hit makes mFlashCount 1 (odd, flash look),
				// and the second makes it 2 (back to the normal look).
				if( mFlashCount % 2 == 0 )
				{
					spriteMesh.material = mLionMat[ i ];
					mLionMat[ i ].shader = mDefaultShader;
				}
				else
				{
					if( mBattleMonster.IsSynchro ) { spriteMesh.material = mLionSyn[ i ]; }
					else
					{
						spriteMesh.material = mLionMat[ i ];
						mLionMat[ i ].shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
					}
				}
			}

			// The flash time does not run down during hit stop, so the blinking lasts longer by
			// the length of the freeze.
			if( mBattleMonster.IsHitStop == false )
			{
				mFlashTime -= Time.deltaTime;
				if( mFlashTime <= 0.0f )
				{
					for( int i = 0; i < LION_SPR_MAX; i++ )
					{
						SpriteMesh spriteMesh = mLionSpr[ i ].Sprite.spriteMesh as SpriteMesh;
						spriteMesh.material = mLionMat[ i ];
						mLionMat[ i ].shader = mDefaultShader;
						mLionMat[ i ].color = Color.white;
					}

					mFlashTime = 0.0f;
					mFlashCount = 0;
				}
			}
		}

		/// <summary>
		/// Also resets the base sprite's material, shader and colour, because a blow flashes the
		/// base sprite rather than the lion sprites. Called when S_ProcBlow ends.
		/// </summary>
		private void ClearDamageFlash()
		{
			for( int i = 0; i < LION_SPR_MAX; i++ )
			{
				SpriteMesh spriteMesh = mLionSpr[ i ].Sprite.spriteMesh as SpriteMesh;
				spriteMesh.material = mLionMat[ i ];
				mLionMat[ i ].shader = mDefaultShader;
				mLionMat[ i ].color = Color.white;
			}

			SpriteMesh bossMesh = mSprite.Sprite.spriteMesh as SpriteMesh;
			bossMesh.material = mMaterial;
			mMaterial.shader = mDefaultShader;
			mMaterial.color = Color.white;
		}


		// === ユーティリティ ==================

		private void BtlAnm_SetAnm( int sprId, int anmId, int eoa )
		{
			// Hides both lion sprites first, so only the chosen sprite is visible; _sprId and
			// _anmId then record the choice.
			for( int i = 0; i < LION_SPR_MAX; i++ )
			{
				BtlAnm_Hide( mLionSpr[ i ] );
			}

			mLionSpr[ sprId ].Hide( false );
			BtlAnm_SetAnm( mLionSpr[ sprId ], anmId, true );
			_sprId = sprId;
			_anmId = anmId;
		}
		/// <summary>
		/// These wrappers act on whichever lion sprite BtlAnm_SetAnm selected last.
		/// </summary>
		private bool BtlAnm_IsEnd() { return BtlAnm_IsEnd( mLionSpr[ _sprId ] ); }
		private int BtlAnm_GetFrame() { return BtlAnm_GetFrame( mLionSpr[ _sprId ] ); }


		// === 汎用関数 ==================

		// プロセス指定
		private void S_SetProc( System.Action pvProc )
		{
			// Installs the procedure, resets enemy process state, and zeroes _phase and _cnt, so
			// the new procedure starts its first phase on its first frame.
			Next( PIPELINE_PROC, pvProc );
			BtlEnm_InitProc();
			_pvProc = pvProc;
			_phase = 0;
			_cnt = 0;
		}

		// アクション
		private void S_SetProcAction()
		{
			S_SetProc( S_ProcMoveNormal );
		}

		// アタック
		private void S_SetProcAttack()
		{
			// 強制タッチ
			if( _Flag_isTouch )
			{
				// A pending touch always wins: the flag is consumed and the warp attack starts
				// without a roll.
				_Flag_isTouch = false;
				S_SetProc( S_ProcAttackWarpFrontBack );
				return;
			}

			// タッチされていない
			int o = Randi( 100 );

			// When a rush is allowed: o below 30 gives a weak attack, 30 to 54 a strong one, 55 to
			// 84 the warp, and the rest the rush. For example, o = 90 starts a rush.
			if( S_CheckAttackRush() )
			{
				if( o < 30 ) { S_SetProc( S_ProcAttackWeak ); }
				else if( o < 55 ) { S_SetProc( S_ProcAttackStrong ); }
				else if( o < 85 ) { S_SetProc( S_ProcAttackWarpFrontBack ); }
				else { S_SetProc( S_ProcAttackRush ); }
			}
			else
			{
				// Without the rush the split is 40 weak, 30 strong and the remaining 30 warp.
				if( o < 40 ) { S_SetProc( S_ProcAttackWeak ); }
				else if( o < 70 ) { S_SetProc( S_ProcAttackStrong ); }
				else { S_SetProc( S_ProcAttackWarpFrontBack ); }
			}
		}

		// === プロセス ==================

		// [プロセス]出現処理
		private void S_ProcAppear()
		{
			// 「UIAppear」入口／ネーム表示
			if( _cnt == 0 )
			{
				// The gauge entry and direct mode run only on the first appear frame.
				_cnt++;
				BtlEnm_EntryGaugeBS();
				BtlMgr_SetMode_Direct();
			}

			// 「Appear」メイン
			if( BtlEnm_ProcAppear() == false )
			{
				// BtlEnm_ProcAppear returns false when appearing is done, which hands over to
				// idle.
				S_SetProc( S_ProcIdleNormal );
			}
		}

		// [プロセス]通常待機
		private void S_ProcIdleNormal()
		{
			// Faces the player every idle frame.
			BtlEnm_Flip2Ply();	// チラ見

			// 攻撃確定処理
			if( S_ChkTimer( TIMER_ID_ATTK_CACH ) == true )
			{
				// An expired catch timer takes priority over the wait and rolls. It is rearmed
				// with new jitter before the catch starts.
				S_ResTimer( TIMER_ID_ATTK_CACH );
				S_SetProc( S_ProcAttackCatch );
				return;
			}

			// 抽選処理
			if( _cnt == 0 ) { _delta = BtlEnm_GetFrq(); }
			S_SimpleIdleNormal( _cnt++ );

			// A touch can force an attack only while BtlEnm_IsRestHpPercent(40) holds, and then
			// only on a roll below 33 of 100.
			if( BtlTouch_IsTouch( this ) && BtlEnm_IsRestHpPercent( 40 ) && Randi( 100 ) < 33 ) { _Flag_isTouch = true; }
			_delta -= GetDeltaTime;
			// Once the wait runs out or a touch is pending, BtlEnm_IsFrqAtk decides between an
			// attack and a move, unless the touch already forces the attack.
			if( _Flag_isTouch || _delta < 0.0f )
			{
				// 抽選成功で攻撃
				if( _Flag_isTouch || BtlEnm_IsFrqAtk() )
				{
					S_SetProcAttack();
				}

				// 抽選失敗で退避
				else
				{
					S_SetProcAction();
				}
			}
		}

		// [アクション][プロセス]通常移動
		private void S_ProcMoveNormal()
		{
			switch( _phase )
			{
				// 初期化
				case MOVE_NORM_PHASE_START:
					{
						// Picks a random target inside the clip field, with y between the top edge
						// at the chosen x and the bottom edge, and faces toward it.
						BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();
						_n.x = Randf( field.ClipLeft, field.ClipRight );
						_n.y = Randf( field.ClipTop( _n.x ), field.ClipDown );
						_n.z = 0.0f;
						BtlEnm_SetFlipH( _n.x > _obj_x );

						_phase = MOVE_NORM_PHASE_MOVE;
						_cnt = 0;
					}
					break;

				// 移動処理
				case MOVE_NORM_PHASE_MOVE:
					{
						// The move helper returns false once it has arrived, timed out or left the
						// field; the END phase then returns to idle on the next frame.
						if( S_SimpleMoveNormal( true, _cnt++ ) == false )
						{
							_phase = MOVE_NORM_PHASE_END;
							_cnt = 0;
						}
					}
					break;

				// 終了処理
				case MOVE_NORM_PHASE_END:
					{
						S_SetProc( S_ProcIdleNormal );
					}
					break;
			}
		}

		// [アタック弱][プロセス]攻撃処理
		private void S_ProcAttackWeak()
		{
			// 向き固定＆SE
			if( _cnt == 0 )
			{
				// Faces the player and plays the voice once, on the first frame.
				BtlEnm_Flip2Ply();
				BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_hanekoma_n_btl_atcS01, _obj_x );
			}
			// 前足便乗
			if( S_SimpleAttackWeak( _cnt++ ) == false )
			{
				S_SetProc( S_ProcIdleNormal );
			}
		}

		// [アタック強][プロセス]攻撃処理
		private void S_ProcAttackStrong()
		{
			// 向き固定＆SE
			if( _cnt == 0 )
			{
				BtlEnm_Flip2Ply();
				BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_hanekoma_n_btl_atcM01, _obj_x );
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B006_kinnkyori_kougeki_L, _obj_x );
			}
			// 前足便乗
			if( S_SimpleAttackStrong( _cnt++ ) == false )
			{
				S_SetProc( S_ProcIdleNormal );
			}
		}

		// [アタックキャッチ][プロセス]攻撃処理
		private void S_ProcAttackCatch()
		{
			// The player is fetched each frame because several phases move it directly.
			BattlePlayer ply = BattlePlayer.GetBattlePlayer;
			Vector3 pos;

			switch( _phase )
			{
				// 予兆エフェクト
				case ATTKCACH_PHASE_SIGH:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 3, 1 );
							BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_hanekoma_n_btl_fb07, _obj_x );
							// The sign phase waits on the shared effect ending, not on the
							// animation.
							mCommon.Boss03_CatchEffSign_Entry( this );
						}

						// エフェクトの終わりを待つ
						if( mCommon.Boss03_CatchEffSign_IsEnd() == true )
						{
							_phase = ATTKCACH_PHASE_POSTURE;
							_cnt = 0;
						}
					}
					break;

				// 移動：モーション切替
				case ATTKCACH_PHASE_POSTURE:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 7, 1 );
							// The lunge speed is 24 per frame toward the facing side, and it stays
							// fixed for the whole LOOP phase.
							if( Orient == Rigidbody.ORIENT.L ) { _m.x = -24.0f; }
							else { _m.x = 24.0f; }
						}

						// エフェクトの終わりを待つ
						if( BtlAnm_IsEnd() == true )
						{
							_phase = ATTKCACH_PHASE_LOOP;
							_cnt = 0;
						}
					}
					break;

				// 移動処理
				case ATTKCACH_PHASE_LOOP:
					{
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 8, 0 );
							mCommon.Boss03_CatchEffPosture_Entry( this );
							// 当たり判定停止＆制限解除
							BtlCol_Sleep( true );
							BtlObj_SetFlag( BTLOBJ_FLG_CLIP_OFF );
						}

						_obj_x += _m.x;

						// プレイヤーを探す処理
						if( S_CheckCatchPlayer() == true )
						{
							_phase = ATTKCACH_PHASE_CATCH_IN;
							_cnt = 0;
						}
						// 画面外に出た場合の処理
						else
						{
							// The lunge ends only when the boss is off the display on the side it
							// is heading to. For example, facing L at x = 600 and off-screen still
							// counts as inside, because x is greater than 512.
							bool flg = BtlUtil_CheckIntoDisplay( _obj, 192 );
							if( flg == false )
							{
								if( (Orient == Rigidbody.ORIENT.L && _obj_x > 512.0f) || (Orient == Rigidbody.ORIENT.R && _obj_x < 512.0f) ) { flg = true; }
							}

							if( flg == false )
							{
								_phase = ATTKCACH_PHASE_RET_THROUGH;
								_cnt = 0;
							}
						}
					}
					break;

				// キャッチ
				case ATTKCACH_PHASE_CATCH_IN:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 9, 1 );
							BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B006_tukamikougeki_01, _obj_x );
						}

						// モーション終わったら
						if( BtlAnm_IsEnd() == true )
						{
							_phase = ATTKCACH_PHASE_CATCH_POSE;
							_cnt = 0;
						}
					}
					break;

				// オイシイキミ食べちゃうぞ☆
				case ATTKCACH_PHASE_CATCH_POSE:
					{
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 10, 1 );
							mCommon.Boss03_CatchEffCatch_Entry( this );
						}

						// くらいついたタイミングで浮かせる
						if( _Flag_isCatch == false && BtlObj_IsInvalid( ply ) == false && S_CheckCatchPlayer() == true )
						{
							_Flag_isCatch = true;
							BtlCol_Sleep( true );
							_player_Gravity = ply.Gravity;
							_player_GravityCof = ply.GravityCof;
							ply.Gravity = 0;
							ply.GravityCof = 0;
							ply.SetRequest( BattleObject.eRequestType.BLOW );
							ply.SetFlag( BattleObject.eFlag.SURE_BLOW );
							ply.PainFrame = 5;
							BtlMgr_SetFlag( 0x80000u );

							// The player is turned to face back toward the boss.
							if( Orient == Rigidbody.ORIENT.L ) { BtlObj_SetDirRt( ply ); }
							else { BtlObj_SetDirLt( ply ); }
						}

						// 一緒に持ち上げておく
						if( _Flag_isCatch == true )
						{
							// While held, the player is pinned 216 ahead and 96 up every frame of
							// this phase, with ZOffset matching z.
							pos = _obj;
							if( Orient == Rigidbody.ORIENT.L ) { pos.x -= 216.0f; }
							else { pos.x += 216.0f; }
							pos.z += 96.0f;
							ply.ScreenPosition = pos;
							ply.ZOffset = pos.z;
						}

						// モーション終わったら
						if( BtlAnm_IsEnd() == true )
						{
							_phase = ATTKCACH_PHASE_CATCH_LIFT;
							_cnt = 0;
						}
					}
					break;

				// 上げるぜリッジ☆
				case ATTKCACH_PHASE_CATCH_LIFT:
					{
						// モーション開始時でいっかい予約取り
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 11, 1 );

							// The lift position (72 ahead, 336 up) is set only on the lift's first
							// frame, and the player stays there until the press moves it.
							if( _Flag_isCatch == true )
							{
								pos = _obj;
								if( Orient == Rigidbody.ORIENT.L ) { pos.x -= 72.0f; }
								else { pos.x += 72.0f; }
								pos.z += 336.0f;
								ply.ScreenPosition = pos;
								ply.ZOffset = pos.z;
							}
						}

						// モーション終わったら
						if( BtlAnm_IsEnd() == true )
						{
							_phase = ATTKCACH_PHASE_PRESS_IN;
							_cnt = 0;
						}
					}
					break;

				// ねじれて潰れろリッジ☆
				case ATTKCACH_PHASE_PRESS_IN:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 12, 1 );

							if( _Flag_isCatch == true )
							{
								pos = _obj;
								if( Orient == Rigidbody.ORIENT.L ) { pos.x -= 72.0f; }
								else { pos.x += 72.0f; }
								pos.z += 336.0f;
								ply.ScreenPosition = pos;
								ply.ZOffset = pos.z;
							}

							_is_attack_catch_press_in = false;
						}

						// くらったタイミングで下げる
						if( _Flag_isCatch == true && BtlAnm_GetFrame() >= 12 && _is_attack_catch_press_in == false )
						{
							_is_attack_catch_press_in = true;
							pos = _obj;
							if( Orient == Rigidbody.ORIENT.L ) { pos.x -= 216.0f; }
							else { pos.x += 216.0f; }
							pos.z += 240.0f;
							ply.ScreenPosition = pos;
							ply.ZOffset = pos.z;
						}

						// モーション終わったら
						if( BtlAnm_IsEnd() == true )
						{
							_phase = ATTKCACH_PHASE_PRESS;
							_cnt = 0;
						}
					}
					break;

				// ぷぎゅーリッジ☆
				case ATTKCACH_PHASE_PRESS:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 13, 1 );
						}

						// 一緒に持ち上げておく
						if( _Flag_isCatch == true )
						{
							// The release runs once, because it clears _Flag_isCatch. It sets the
							// player just above ground, wakes collision, restores gravity and
							// pain, then starts the effect and the fall.
							pos = _obj;
							if( Orient == Rigidbody.ORIENT.L ) { pos.x -= 216.0f; }
							else { pos.x += 216.0f; }
							pos.z += 8.0f;
							ply.ScreenPosition = pos;
							ply.ZOffset = pos.z;

							// フラグクリア
							_Flag_isCatch = false;

							// 解除
							BtlCol_Sleep( false );
							ply.Gravity = _player_Gravity;
							ply.GravityCof = _player_GravityCof;
							ply.PainFrame = 0.0f;

							// エフェクトを出す
							mCommon.Boss03_CatchEff_Set();

							// プレイヤーを落とす処理
							mCommon.Boss03_SetFallPly( this );
						}

						// モーション終わったら
						if( BtlAnm_IsEnd() == true )
						{
							_phase = ATTKCACH_PHASE_RETURN;
							_cnt = 0;
						}
					}
					break;

				// 戻りリッジ☆
				case ATTKCACH_PHASE_RETURN:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 14, 1 );
							// Steps back 96 against the lunge direction at speed 12. The move ends
							// when its duration runs out or the boss leaves the field.
							S_SetMoveNext( _obj );
							if( Orient == Rigidbody.ORIENT.L ) { _n.x += 96.0f; }
							else { _n.x -= 96.0f; }

							_delta = S_LimitMoveByP2Speed_3D( 12.0f );
						}
						_obj += _m;

						_delta -= GetDeltaTime;
						if( _delta < 0.0f || BtlObj_OnField() == false )
						{
							_phase = ATTKCACH_PHASE_LAND;
							_cnt = 0;
						}
					}
					break;

				// 戻り終わったリッジ☆
				case ATTKCACH_PHASE_LAND:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 15, 1 );
						}

						// モーション終わったら
						if( BtlAnm_IsEnd() == true )
						{
							// 解除
							BtlCol_Sleep( false );
							BtlObj_ResFlag( BTLOBJ_FLG_CLIP_OFF );

							S_SetProc( S_ProcIdleNormal );
						}
					}
					break;

				// 画面外からの場外最速移動
				case ATTKCACH_PHASE_RET_THROUGH:
					{
						// 初期化
						if( _cnt == 0 )
						{
							// Heads for 192 inside the clip edge on the boss's side of the player,
							// keeping y and z. _cnt is bumped by the move call below, so this
							// setup still runs once.
							Vector3 e = _obj;
							BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();
							if( _obj_x < _ply_x ) { e.x = field.ClipLeft + 192.0f; }
							else { e.x = field.ClipRight - 192.0f; }
							S_SetMoveNext( e );
							BtlEnm_SetFlipH( _n.x > _obj_x );
						}

						// 移動処理
						if( S_SimpleMoveNormal( false, _cnt++ ) == false )
						{
							BtlObj_ResFlag( BTLOBJ_FLG_CLIP_OFF );
							BtlCol_Sleep( false );
							S_SetProc( S_ProcIdleNormal );
						}
					}
					break;
			}
		}

		// [アタックラッシュ][プロセス]攻撃処理
		private void S_ProcAttackRush()
		{
			switch( _phase )
			{
				// 構えて
				case ATTKRUSH_PHASE_POSTURE:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 17, 1 );
							BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_hanekoma_n_btl_atcM04, _obj_x );
							BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B007_BLion_tosshin_kougeki, _obj_x );
							// Turns toward the field centre before charging.
							BtlEnm_Flip2Center();
						}

						// モーション終わったら
						if( BtlAnm_IsEnd() == true )
						{
							_phase = ATTKRUSH_PHASE_LOOP;
							_cnt = 0;
						}
					}
					break;

				// 飛ぶぜリッジ☆
				case ATTKRUSH_PHASE_LOOP:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 18, 0 );
							BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();

							_n = _obj;
							// 左向き
							if( Orient == Rigidbody.ORIENT.L ) { _n.x = field.ClipLeft + BattleMonster.Thick + 144.0f; }
							// 右向き
							else { _n.x = field.ClipRight - BattleMonster.Thick - 144.0f; }
							BtlEnm_SetFlipH( _n.x > _obj_x );
							_delta = S_LimitMoveByP2Speed_3D( 24.0f );

							// エフェクトADD
							mCommon.Boss03_EffRush_Entry( this, mLionSpr[ _sprId ] );
						}
						_obj += _m;

						// ダメージ配置
						BtlDmgEnm_LocateID( DamageParam.eDamageID.BOSS03_UG_RUSH, _obj );

						// 目標地点に到達した
						_delta -= GetDeltaTime;
						if( _delta < 0.0f )
						{
							_phase = ATTKRUSH_PHASE_RETURN;
							_cnt = 0;
						}
					}
					break;

				// 帰るぜリッジ☆
				case ATTKRUSH_PHASE_RETURN:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 19, 1 );
							_n = _obj;
							// Carries on 96 further the same way at speed 12 after the charge.
							if( Orient == Rigidbody.ORIENT.L ) { _n.x -= 96.0f; }
							else { _n.x += 96.0f; }
							_delta = S_LimitMoveByP2Speed_3D( 12.0f );

							// ダメージ消す
							mCommon.Boss03_EffRush_Kill();
						}
						_obj += _m;

						// 目標地点に到達した
						_delta -= GetDeltaTime;
						if( _delta < 0.0f )
						{
							_phase = ATTKRUSH_PHASE_BRAKE_LOOP;
							_cnt = 0;
						}
					}
					break;

				// ブレーキ
				case ATTKRUSH_PHASE_BRAKE_LOOP:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 20, 0 );
							_n = _obj;
							// Brakes over a final 48 at speed 6.
							if( Orient == Rigidbody.ORIENT.L ) { _n.x -= 48.0f; }
							else { _n.x += 48.0f; }
							_delta = S_LimitMoveByP2Speed_3D( 6.0f );
						}
						_obj += _m;

						// 目標地点に到達した
						_delta -= GetDeltaTime;
						if( _delta < 0.0f )
						{
							// Snaps exactly to the target x and zeroes the displacement, so
							// leftover movement does not carry into the pose.
							_obj_x = _n.x;
							_m = Vector3.zero;
							_phase = ATTKRUSH_PHASE_BRAKE_POSE;
							_cnt = 0;
						}
					}
					break;

				// 止まった
				case ATTKRUSH_PHASE_BRAKE_POSE:
					{
						// 初期化
						if( _cnt == 0 )
						{
							_cnt++;
							BtlAnm_SetAnm( 0, 21, 1 );
						}

						// モーション終わったら
						if( BtlAnm_IsEnd() == true )
						{
							S_SetProc( S_ProcIdleNormal );
						}
					}
					break;
			}
		}

		// [アタックワープ][プロセス]攻撃処理
		private void S_ProcAttackWarpFrontBack()
		{
			// フェイズ毎に関数見りゃ分かるでしょ
			switch( _phase )
			{
				// 初期化
				case ATTK_FRNT_PHASE_START:
					{
						_phase = ATTK_FRNT_PHASE_WARP_OUT;
						_cnt = 0;
					}
					break;

				// 消える
				case ATTK_FRNT_PHASE_WARP_OUT:
					{
						if( S_SimpleWarpOut( _cnt++ ) == false )
						{
							_phase = ATTK_FRNT_PHASE_WARP_IN;
							_cnt = 0;
						}
					}
					break;

				// ランダムで現れる
				case ATTK_FRNT_PHASE_WARP_IN:
					{
						// 初期化
						if( _cnt == 0 )
						{
							// Reappears 240 to one side of the player at the player's y and z; if
							// that spot is off the field, uses the mirror side. For example,
							// player x 400 with n = 240 gives 640, or 160 if 640 is off the field.
							float x = _ply_x;
							float n;
							// ライオンを挟んで反対の法に出現
							if( Randi( 100 ) < 50 ) { n = -240.0f; }
							else { n = 240.0f; }
							_obj_x = x + n;
							_obj_y = _ply_y;
							_obj_z = _ply_z;
							if( BtlObj_OnField() == false ) { _obj_x = x - n; }

							// BTL_FB05 再生できたら再生
							if( S_ChkTimer( TIMER_ID_BTL_FB05 ) == true )
							{
								S_ResTimer( TIMER_ID_BTL_FB05 );
								BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_hanekoma_n_btl_fb05, _obj_x );
							}

							BtlEnm_Flip2Ply();
						}
						if( S_SimpleWarpIn( _cnt++ ) == false )
						{
							_phase = ATTK_FRNT_PHASE_ATTACK;
							_cnt = 0;
						}
					}
					break;

				// 攻撃
				case ATTK_FRNT_PHASE_ATTACK:
					{
						// Reuses the weak attack helper, without the voice that S_ProcAttackWeak
						// plays.
						if( S_SimpleAttackWeak( _cnt++ ) == false )
						{
							_phase = ATTK_FRNT_PHASE_END;
							_cnt = 0;
						}
					}
					break;

				// 終了
				case ATTK_FRNT_PHASE_END:
					{
						S_SetProc( S_ProcIdleNormal );
					}
					break;
			}
		}

		// [プロセス]やられ処理
		private void S_ProcBlow()
		{
			// 飛び初めの処理
			if( _cnt == 0 )
			{
				// On the first blow frame: removes the rush effect, plays the damage voice unless
				// it is already playing, and releases a held player.
				_cnt++;

				// シズルエフェクト削除
				mCommon.Boss03_EffRush_Kill();

				// ダメージSE
				if( SndMgr_IsPlaying( SoundManager.eStreamLabel.STRM_hanekoma_n_btl_dmg03 ) == false ) { BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_hanekoma_n_btl_dmg03, _obj_x ); }

				// くらった状態から解除させる
				if( _Flag_isCatch == true )
				{
					_Flag_isCatch = false;
					BtlCol_Sleep( false );
					BattlePlayer ply = BattlePlayer.GetBattlePlayer;
					ply.Gravity = _player_Gravity;
					ply.GravityCof = _player_GravityCof;
					ply.DeleteFlag( BattleObject.eFlag.SURE_BLOW );
					ply.DeleteFlag( BattleObject.eFlag.DMG_BLOW );
					ply.PainFrame = 0;
					// Resets the manager flag that the catch set at the grab.
					BtlMgr_ResFlag( 0x80000u );
					BtlMgr_GainExpCore( 0 );
				}
			}

			// BlowEndで飛んだらふっとばされるように
			if( BtlEnm_ProcBlow( 5 ) == false )
			{
				ClearDamageFlash();
				S_SetProc( S_ProcIdleNormal );
			}
		}

		// [プロセス]死亡
		private void S_ProcDead()
		{
			// 表示戻したり死亡フラグビットわったりする
			if( _cnt == 0 )
			{
				_cnt++;

				// シズルエフェクト削除
				mCommon.Boss03_EffRush_Kill();

				// くらった状態から解除させる
				if( _Flag_isCatch == true )
				{
					_Flag_isCatch = false;
					BtlCol_Sleep( false );
					BattlePlayer ply = BattlePlayer.GetBattlePlayer;
					ply.Gravity = _player_Gravity;
					ply.GravityCof = _player_GravityCof;
					ply.DeleteFlag( BattleObject.eFlag.SURE_BLOW );
					ply.DeleteFlag( BattleObject.eFlag.DMG_BLOW );
					ply.PainFrame = 0;
					BtlMgr_ResFlag( 0x80000u );
					BtlMgr_GainExpCore( 0 );
				}

				// A partner that is still alive is killed and removed from the boss battle, so
				// both go down together.
				if( _pair != null && _pair.BattleMonster.IsFlag( BattleObject.eFlag.DEAD ) == false )
				{
					// 相方を殺害
					BtlEnm_DeadEnd( _pair.BattleMonster );
					BtlMgr_RemoveBossBattle( _pair.BattleMonster );
				}
			}

			// Deadが終わったら
			if( BtlEnm_ProcDead() == false )
			{
				// Declares the win only after the death sequence finishes, then kills this
				// monster.
				BtlMgr_DirectWin();
				Kill();
			}
		}


		// [プロセス]特殊
		private void S_ProcSpecial()
		{
			// 消失直後
			if( _cnt == 0 )
			{
				// Same first-frame cleanup as blow and dead: removes the rush effect and releases
				// any held player.
				_cnt++;

				// シズルエフェクト削除
				mCommon.Boss03_EffRush_Kill();

				// くらった状態から解除させる
				if( _Flag_isCatch == true )
				{
					_Flag_isCatch = false;
					BtlCol_Sleep( false );
					BattlePlayer ply = BattlePlayer.GetBattlePlayer;
					ply.Gravity = _player_Gravity;
					ply.GravityCof = _player_GravityCof;
					ply.DeleteFlag( BattleObject.eFlag.SURE_BLOW );
					ply.DeleteFlag( BattleObject.eFlag.DMG_BLOW );
					ply.PainFrame = 0;
					BtlMgr_ResFlag( 0x80000u );
					BtlMgr_GainExpCore( 0 );
				}
			}

			// 特殊処理が終わったら通常待機へ
			if( BtlEnm_ProcSpecial( 0, 0 ) == false )
			{
				// When BtlEnm_ProcSpecial returns false, the boss goes back to idle.
				S_SetProc( S_ProcIdleNormal );
			}
		}


		// === self.S_Simple～シリーズ ==================

		// [アタック][簡易]移動処理
		private bool S_SimpleMoveNormal( bool onFld, int cnt )
		{
			// On the first call, sets the walk animation and computes _m and a duration toward _n
			// at speed 12.
			if( cnt == 0 )
			{
				BtlAnm_SetAnm( 0, 4, 0 );
				_SimpleMoveNormal_delta = S_LimitMoveByP2Speed_3D( 12.0f );
				_SimpleMoveNormal_sound = 0;
			}
			_obj += _m;

			// SE
			if( ( ( _SimpleMoveNormal_sound & 1 ) == 0 && BtlAnm_GetFrame() >= 10 && BtlAnm_GetFrame() < 25 ) ||
				( ( _SimpleMoveNormal_sound & 1 ) == 1 && BtlAnm_GetFrame() >= 25 ) )
			{
				_SimpleMoveNormal_sound++;
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B006_footstep, _obj_x );
			}

			_SimpleMoveNormal_delta -= GetDeltaTime;
			// Stops on timeout, when within 12 of the target, or, when onFld is set, on leaving
			// the field. It resets to the idle animation and returns false.
			if( _SimpleMoveNormal_delta < 0.0f || S_MoveNextLength() < 12.0f || ( onFld == true && BtlObj_OnField() == false ) )
			{
				S_SimpleIdleNormal( 0 );
				return false;
			}
			return true;
		}

		// [アタック][簡易]待機モーション
		private bool S_SimpleIdleNormal( int cnt )
		{
			// ループ再生防止処理
			if( _anmId != 0 )
			{
				BtlAnm_SetAnm( 0, 0, 0 );
			}
			return true;
		}

		// [アタック前後・アタックラッシュ][簡易]分解
		private bool S_SimpleWarpOut( int cnt )
		{
			if( cnt == 0 )
			{
				// Flag 0x10 and collision sleep set here are undone by S_SimpleWarpIn, which also
				// resets the flag that S_FuncInit sets.
				BtlObj_SetFlag( 0x10u );
				BtlCol_Sleep( true );
				BtlAnm_SetAnm( 0, 22, 1 );
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B006_kuukann_tenni_disappear, _obj_x );
			}
			if( BtlAnm_IsEnd() == false ) { return true; }
			// The enemy flag set when vanishing ends is reset at the start of S_SimpleWarpIn.
			BtlEnm_SetFlag( 0x1u );
			return false;
		}

		// [アタック前後・アタックラッシュ][簡易]出現
		private bool S_SimpleWarpIn( int cnt )
		{
			if( cnt == 0 )
			{
				BtlEnm_ResFlag( 0x1u );
				BtlAnm_SetAnm( 0, 23, 1 );
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B006_kuukann_tenni_appear, _obj_x );
			}
			if( BtlAnm_IsEnd() == false ) { return true; }
			BtlObj_ResFlag( 0x10u );
			BtlObj_ResFlag( 0x40000000u );
			BtlCol_Sleep( false );
			return false;
		}

		// [アタック弱][プロセス]攻撃処理
		private bool S_SimpleAttackWeak( int cnt )
		{
			if( cnt == 0 )
			{
				// Steps through sprite 1 animations 3, 4 and 5 by switching on _anmId, which
				// BtlAnm_SetAnm updates, so each chained animation is handled from the next frame
				// on.
				BtlAnm_SetAnm( 1, 3, 1 );
			}

			switch( _anmId )
			{
				// 構えた👀
				case 3:
					{
						if( BtlAnm_IsEnd() == true )
						{
							BtlAnm_SetAnm( 1, 4, 1);

							// 移動SE
							BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B006_kinnkyori_kougeki_S, _obj_x );
						}
					}
					break;

				// 構えて発射
				case 4:
					{
						if( BtlAnm_IsEnd() == true )
						{
							BtlAnm_SetAnm( 1, 5, 1);
						}

						// The weak hit is placed 192 ahead on every frame while animation 4 is
						// set, including the frame it hands over to 5.
						Vector3 pos = _obj;
						// 左向き
						if( Orient == Rigidbody.ORIENT.L ) { pos.x -= 192.0f; }
						// 右向き
						else { pos.x += 192.0f; }

						// 位置だけセットするの忘れない
						BtlDmgEnm_LocateID( DamageParam.eDamageID.BOSS03_UG_WEAK, pos );
					}
					break;

				// 終了
				case 5:
					{
						if( BtlAnm_IsEnd() == true )
						{
							S_SimpleIdleNormal( 0 );
							return false;
						}
					}
					break;
			}

			return true;
		}

		// [アタック強][プロセス]攻撃処理
		private bool S_SimpleAttackStrong( int cnt )
		{
			if( cnt == 0 )
			{
				// Chains sprite 1 animations 9, 10 and 11, and returns false when 11 ends.
				BtlAnm_SetAnm( 1, 9, 1 );
			}

			switch( _anmId )
			{
				// 頭を低く構えて👀
				case 9:
					{
						if( BtlAnm_IsEnd() == true ) { BtlAnm_SetAnm( 1, 10, 1 ); }
					}
					break;

				// 頭を上げて振り回す
				case 10:
					{
						if( BtlAnm_IsEnd() == true ) { BtlAnm_SetAnm( 1, 11, 1 ); }
						// Hits only in frames 8 to 23 of animation 10, placed 192 ahead. When
						// BtlDmgEnm_LocateID returns 1, the player is pushed 12 toward the facing
						// side with air resistance BTLENM_MA.
						if( 8 <= BtlAnm_GetFrame() && BtlAnm_GetFrame() <= 23 )
						{
							Vector3 pos = _obj;
							float power = 0;

							// 左向き
							if( Orient == Rigidbody.ORIENT.L )
							{
								pos.x -= 192.0f;
								power = -12.0f;
							}
							// 右向き
							else
							{
								pos.x += 192.0f;
								power = 12.0f;
							}

							// 位置セットしたら一発打撃飛ばす処理
							if( BtlDmgEnm_LocateID( DamageParam.eDamageID.BOSS03_UG_STRONG, pos ) == 1 )
							{
								BattlePlayer.GetBattlePlayer.InertiaVector = new Vector2( power, 0.0f );
								BattlePlayer.GetBattlePlayer.AirRes = BTLENM_MA;
							}
						}
					}
					break;

				// 終了
				case 11:
					{
						if( BtlAnm_IsEnd() == true )
						{
							S_SimpleIdleNormal( 0 );
							return false;
						}
					}
					break;
			}

			return true;
		}


		// === self.S_～汎用 ==================

		// [移動]スピード調整移動値取り込み(3D版)
		private int S_LimitMoveByP2Speed_3D( float speed ) { return BtlMath_LimitMoveByP2Speed_3D( ref _m, _obj, _n, speed ); }

		// [移動]目的地セット
		private void S_SetMoveNext( Vector3 n ) { _n = n; }

		// [移動]目的地とのlength取得
		private float S_MoveNextLength() { return BtlMath_LengthP2_3D( _obj, _n ); }

		// [移動]移動値入れ物セット(通常はあまり使わない関数ですがてんてこフェイズなどで使用してます)
		private void S_SetMoveValue( Vector3 m ) { _m = m; }

		// [タイマー]タイマー再セット
		private void S_ResTimer( int timerID )
		{
			int width = _S_TimerTbl[ timerID, 1 ];
			// Rearms to base plus jitter; for the catch timer that is 1200 shifted by Randi(-120,
			// 120).
			_timerTbl[ timerID ] = _S_TimerTbl[ timerID, 0 ] + Randi( -width, width );
		}

		// [タイマー]タイマークリア
		private void S_ClrTimer( int timerID ) { _timerTbl[ timerID ] = 0.0f; }

		// [タイマー]タイマー減少
		private void S_TickTimer( int timerID )
		{
			_timerTbl[ timerID ] -= GetDeltaTime;
			// Clamping at zero is what lets S_ChkTimer test for exact equality with 0.
			if( _timerTbl[ timerID ] < 0.0f ) { _timerTbl[ timerID ] = 0.0f; }
		}

		// [タイマー]タイマー０チェック
		private bool S_ChkTimer( int timerID ) { return( _timerTbl[ timerID ] == 0.0f ); }

		// [アクション]プレイヤー咥え込みチェック
		private bool S_CheckCatchPlayer()
		{
			BattlePlayer ply = BattlePlayer.GetBattlePlayer;

			// The catch box is 48 by 96, centred 216 ahead of the boss, and as tall as the player.
			Vector3 pos = _obj;
			if( Orient == Rigidbody.ORIENT.L ) { pos.x -= 216.0f; }
			else { pos.x += 216.0f; }

			Vector3 size;
			size.x = 48.0f;
			size.y = 96.0f;
			size.z = ply.Height;

			return BtlObj_IsHit( ply, pos, size );
		}

		// [アタックキャッチ][プロセス]突撃も安全確認
		private bool S_CheckAttackRush()
		{
			// 敵がフィールドに食い込んでる状態 && プレイヤーは食い込んだ方向と逆方向にいる
			if( (_obj_x < BtlFld_GetBaseX() && _ply_x > _obj_x) ||
				(_obj_x > BtlFld_GetBaseX() && _ply_x < _obj_x) )
			{
				return true;
			}

			return false;
		}


		// === アクションパイプライン関数 ==================

		// [アクション]初期化
		private void S_FuncInit()
		{
			// ステータス
			BtlEnm_Init();

			// アニメSPR
			BtlAnm_SetMode( 1 );
			// Sets both the base sprite and lion sprite 0 to animation 0 before facing the player.
			BtlAnm_SetAnm( mSprite, 0, 0, true );
			BtlAnm_SetAnm( 0, 0, 0 );
			BtlEnm_Flip2Ply();

			// フラグ群
			_Flag_isPinch = false;

			// タイマー
			S_ResTimer( TIMER_ID_ATTK_CACH );
			// The catch timer starts armed with jitter, while the voice timer starts ready.
			S_ClrTimer( TIMER_ID_BTL_FB05 );
			BtlObj_SetFlag( 0x40000000u );

			// ペアを探してバトルマネージャーにセットする
			_pair = BtlEnm_GetPairID( 137 ) as BOSS02_Ex;
			if( _pair != null )
			{
				// With a partner found, the boss gauge uses the sum of both monsters' max and
				// current HP; otherwise it uses the default setup.
				BtlMgr_SetBossBattle( BattleMonster.MaxHP + _pair.BattleMonster.MaxHP, BattleMonster.HP + _pair.BattleMonster.HP );
			}
			else
			{
				BtlMgr_SetBossBattle();
			}

			// [アクション]出現
			S_SetProc( S_ProcAppear );
		}

		// [アクション]メイン処理
		private void S_FuncMain()
		{
			// ボスバトルHP監視
			BtlMgr_GetBossBattleHP();

			// ピンチSE(リソース画像の変更の場合はリソース書き換えた時に鳴らす)
			if( !_Flag_isPinch && BtlEnm_IsRestHpPercent( 50 ) )
			{
				_Flag_isPinch = true;
				BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_hanekoma_n_btl_fb04, _obj_x );
			}

			// 次のステートへ
			if( mNextState != string.Empty )
			{
				// A queued state is applied once and then cleared, so the switch runs a single
				// time per request.
				mState = mNextState;
				switch( mState )
				{
				// [ステート]やられ
				case StateBlow:
					// Blow and special wake collision and restore clipping, which a catch or rush
					// may have left off; dead keeps collision asleep.
					BtlCol_Sleep( false );
					BtlObj_ResFlag( BTLOBJ_FLG_CLIP_OFF );
					S_SetProc( S_ProcBlow );
					break;

				// [ステート]死亡
				case StateDead:
					BtlCol_Sleep( true );
					S_SetProc( S_ProcDead );
					break;

				// [ステート]特殊
				case StateSpecial:
					BtlCol_Sleep( false );
					BtlObj_ResFlag( BTLOBJ_FLG_CLIP_OFF );
					S_SetProc( S_ProcSpecial );
					break;

				// そんな状態ない。
				default:
					break;
				}
				mNextState = string.Empty;
			}

			// タイマー[攻撃移行][20sec]減少
			// タイマー[BTL0_fb05][3sec]減少
			if( BtlMgr_GetSeq() == 2 && BtlEnm_IsOff() == false )
			{
				S_TickTimer( TIMER_ID_ATTK_CACH );
				S_TickTimer( TIMER_ID_BTL_FB05 );
			}

			// プロセス実行
			BtlEnm_Main();
		}

		// [アクション]描画処理
		private void S_FuncDraw()
		{
			// 表示処理
			// 出現中、やられ、死亡は共通、通常、外出、帰宅は共通の表示
			if( _pvProc == S_ProcAppear || _pvProc == S_ProcDead || _pvProc == S_ProcBlow || _pvProc == S_ProcSpecial )
			{
				BtlEnm_Draw( mSprite );
				BtlAnm_Hide( mLionSpr[ _sprId ] );
			}
			else
			{
				Vector3 offset = Vector3.zero;

				switch( _sprId )
				{
					// ボス本体
					case 0:
						{
							switch( _anmId )
							{
								// The catch and rush animations on sprite 0 are drawn raised by 48
								// in z.
								case 7:
								case 8:
								case 9:
								case 10:
								case 11:
								case 12:
								case 13:
								case 14:
								case 17:
								case 18:
								case 19:
								case 20:
								case 21: offset.z = 48.0f; break;
							}
						}
						break;

					case 1:
						{
							switch( _anmId )
							{
								// Sprite 1's strong-attack animations take per-frame offsets from
								// the shared tables, scaled by 3.0.
								case 10: offset = BtlAnm_GetOffset( mLionSpr[ _sprId ], mCommon.Boss03_11_4_Offset, 3.0f ); break;
								case 11: offset = BtlAnm_GetOffset( mLionSpr[ _sprId ], mCommon.Boss03_11_5_Offset, 3.0f ); break;
							}
						}
						break;
				}

				// 通常は本体も表示
				BtlEnm_Draw( mLionSpr[ _sprId ], offset );
				BtlAnm_Hide( mSprite );
			}
		}

		// [アクション]破棄処理
		private void S_FuncTerm()
		{
		}

	}
}
