/*
 * Runs a monster's projectiles and effects as fiber objects, alongside an aura fiber that counts
 * ball passes, keeps a refresh timer and on certain counts queues a special battle task. Each shot
 * constructor attaches the fiber to the monster manager's fiber manager and stores the owning
 * monster. It then runs an init method that copies the launch parameters and usually loads an
 * animation, and registers an update method in slot 0 and, for most, a draw method in slot 1. A
 * typical update checks an end test, drives the shared effect procedure, moves the position and
 * stores a hit result from BtlDmg_DisplayID or BtlDmg_LocateID. settle runs the term method, which
 * releases the animation for shots that own one; counters and hit latches on the owning Monster
 * are shared by every fiber it spawns.
 */
namespace mm {
	/// <summary>
	/// mmモンスタークラス
	/// </summary>
	public abstract partial class Monster : Rigidbody {
		#region Aura

		#region Private Class Aura

		/// <summary>
		/// ボール通過によるオーラ変化
		/// </summary>
		private partial class Aura : Fiber {
			#region Private Function

			/// <summary>
			/// ボール通過表示設定
			/// </summary>
			private void S_SetMag() {
				// 倍率リフレッシュ時間
				mMonster._btlEnmAura.ballPassTime = (mMonster._btlEnmAura.ballPass + 7) * 60;
				// The refresh time grows by 60 per counted pass and is capped at 900: with
				// ballPass 0 it is (0 + 7) * 60 = 420, with 8 it reaches 900 exactly, and from 9
				// on the product (960 and up) is clamped back to 900.
				if (mMonster._btlEnmAura.ballPassTime > 900) {
					mMonster._btlEnmAura.ballPassTime = 900;
				}
				// ballPass is incremented after the time is computed, so the time uses the count
				// before this pass while the multiple-of-five test below uses the count after it.
				++mMonster._btlEnmAura.ballPass;

				// シニストラル
				BOSS15 enm1516 = (BOSS15)mMonster._btlEnmAura.enmUG;
				// The explicit cast throws InvalidCastException when enmUG holds another type, so
				// S_SetMag may only run for an aura whose target is a BOSS15.
				bool ballcolor = enm1516.BtlBoss1516_IsRed();
				// The trigger needs a multiple of five passes while the boss reports red; if it is
				// not red on the fifth, the count keeps climbing and the next chance comes at 10,
				// 15 and so on.
				if (mMonster._btlEnmAura.ballPass % 5 == 0 && ballcolor) {
					// シニストラルフラグが無ければフラグ立ててタスク生成
					if (!mMonster.BtlMgr_GetFlag(131072u)) {
						// Setting 131072 first means later qualifying passes skip this block until
						// that flag is cleared, so one BtlSpeSiniTask is queued per raising of the
						// flag; the player's GUARD flag is dropped before the task is added.
						mMonster.BtlMgr_SetFlag(131072u);
						mMonster.BtlMgr_SetFlag(65536u);

						BattlePlayer.GetBattlePlayer.DeleteFlag(BattleObject.eFlag.GUARD);
						BtlSpeSiniTask speSiniTask = new BtlSpeSiniTask();
						BattleManager.GetBattleManager.BattleTaskManager.AddTask(speSiniTask);
					}
					// The counter resets on every qualifying pass, even when the flag was already
					// set and no task was made, so the next pass again computes a refresh time of
					// 420.
					mMonster._btlEnmAura.ballPass = 0;
				}
			}

			#endregion

			#region Fibers

			/// <summary>
			/// 初期化
			/// </summary>
			private void S_FuncInit() {
				// Zeroing all three fields starts the aura with no counted passes, no refresh time
				// and no pending pass.
				mMonster._btlEnmAura.ballPass = 0;
				mMonster._btlEnmAura.ballPassTime = 0;
				mMonster._btlEnmAura.ballPassFlag = false;
			}

			/// <summary>
			/// 更新
			/// </summary>
			private void S_FuncMain() {
				// 撃破モーション中は殺す
				if (mMonster.BossExp1_IsActive()) {
					// Once the defeat sequence is active the aura fiber ends itself, so no further
					// passes are counted.
					Kill();
					return;
				}
				// With effects off the fiber returns early, so the timer stops counting down and a
				// pending ballPassFlag waits for a later update.
				if (mMonster.BtlEnm_IsEffOff()) {
					return;
				}

				if (mMonster._btlEnmAura.ballPassTime > 0) {
					// The timer is scaled by delta time and clamped at 0, so a step of 30 from a
					// remaining 20 leaves 0, not -10.
					mMonster._btlEnmAura.ballPassTime -= mMonster.GetDeltaTime;
					if (mMonster._btlEnmAura.ballPassTime < 0) {
						mMonster._btlEnmAura.ballPassTime = 0;
					}
				}
				// ballPassFlag is a bool, so several passes flagged before this update collapse
				// into one S_SetMag call; clearing it first keeps the same pass from being counted
				// again on the next update.
				if (mMonster._btlEnmAura.ballPassFlag) {
					mMonster._btlEnmAura.ballPassFlag = false;
					S_SetMag();
				}
			}

			/// <summary>
			/// 描画
			/// </summary>
			private void S_FuncDraw() {
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void S_FuncTerm() {
			}

			#endregion
		}

		#endregion

		#endregion
		#region EnemyStruct

		#region BTLENMSHOT

		/// <summary>
		/// モンスターショット構造体
		/// </summary>
		protected struct BTLENMSHOT {
			/// <summary>モンスター情報</summary>
			public Monster enm;
			/// <summary>ヒットフラグ</summary>
			public int hit;
			/// <summary>ダメージテーブルIndex</summary>
			public int dmgID;
			/// <summary>位置</summary>
			public UnityEngine.Vector3 pos;
			/// <summary>フレーム数等</summary>
			public float cnt;
			/// <summary>フラグ群</summary>
			public int status;
			/// <summary>出力幅</summary>
			public int wide;
			/// <summary>出力奥行き</summary>
			public int depth;
			/// <summary>データ名</summary>
			public string dat;
			/// <summary>シーケンス番号</summary>
			public int seq;
			/// <summary>終了キー管理</summary>
			public int eoa;
			/// <summary>再生中SEのインデックス</summary>
			public int sndIdx;

			/// <summary>
			/// 全パラメータを初期化
			/// </summary>
			public void Clear() {
				// Clearing returns the struct to an unused state: the monster reference and data
				// name become null and the numeric fields zero.
				enm = null;
				hit = 0;
				dmgID = 0;
				pos = UnityEngine.Vector3.zero;
				cnt = 0;
				status = 0;
				wide = 0;
				depth = 0;
				dat = null;
				// seq and sndIdx are the only fields reset to -1 instead of 0.
				seq = -1;
				eoa = 0;
				sndIdx = -1;
			}
		}

		#endregion
		#region BTLENMSHOTTINY

		/// <summary>
		/// モンスターショット構造体簡易版
		/// </summary>
		protected struct BTLENMSHOTTINY {
			/// <summary>エネミー情報</summary>
			public Monster enm;
			/// <summary>ヒットフラグ</summary>
			public int hit;
			/// <summary>ダメージテーブルIndex</summary>
			public int dmgID;
			/// <summary>位置</summary>
			public UnityEngine.Vector3 pos;
			/// <summary>フレーム数等</summary>
			public float cnt;
			/// <summary>フラグ群</summary>
			public int status;

			/// <summary>
			/// 全パラメータを初期化
			/// </summary>
			public void Clear() {
				// The tiny form carries no data name, sequence or sound index, so Shot_Single
				// reads those from arg.shot instead, and Clear resets only what the struct holds.
				enm = null;
				hit = 0;
				dmgID = 0;
				pos = UnityEngine.Vector3.zero;
				cnt = 0;
				status = 0;
			}
		}

		#endregion

		#endregion
		#region Shot

		#region Shot_Eff

		#region Private Class Shot_Eff

		/// <summary>
		/// フラッシュ・トレースの単体エフェクト
		/// </summary>
		protected class Shot_Eff : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster for animation, random and counter calls; it is assigned before
			/// eff_init runs, because eff_init already calls through it.
			/// </summary>
			private Monster mMonster;

			/// <summary>首振りフラッシュアニメ</summary>
			private AnimSprite _anm;
			/// <summary>位置</summary>
			private UnityEngine.Vector3 _pos;
			/// <summary>エフェクト種類</summary>
			private int _eff;

			#region Enum

			/// <summary>
			/// モンスターショット用アニメ
			/// </summary>
			private enum ENM_Shot {
				/// <summary>
				/// One sequence covers both facings; eff_init mirrors it with BtlAnm_SetFlipH
				/// rather than choosing another sequence.
				/// </summary>
				Flash_0 = 0,	// 首振りフラッシュ左＆右
				Trace_0 = 1,	// トレース左
				Trace_1 = 2,	// トレース右
			}

			#endregion

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">エフェクトパラメータ</param>
			public Shot_Eff(Monster monster, SHOT_EFFECT arg) {
				// All shot constructors follow this order: attach, store the monster, run init,
				// then register the update and draw methods, so the animation those methods use
				// exists before they are registered.
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				eff_init(arg);
				Next(0, new System.Action(eff_main));
				Next(1, new System.Action(eff_draw));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { eff_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">パラメータ</param>
			private void eff_init(SHOT_EFFECT arg) {
				// seq stays 0 for the flash and for any _eff value other than 0 or 1.
				int seq = 0;

				_pos = arg.pos;				// 位置取得
				_eff = arg.eff;				// 表現種類取得

				switch (_eff) {
				case 0:						// フラッシュなら
					seq = 0;				// フラッシュシーケンスに決定
					break;
				case 1:						// トレースなら
					// A trace picks its sequence with Randi(2) and is scattered from the given
					// point in steps of 3 on each axis: a Randi(12) result of 10 moves it (10 - 6)
					// * 3 = 12 units, a result of 0 moves it -18.
					seq = mMonster.Randi(2);	// 左右どちらかのトレースに決定
					_pos.x = arg.pos.x + ((mMonster.Randi(12) - 6) * 3);
					_pos.y = arg.pos.y + ((mMonster.Randi(12) - 6) * 3);
					// _g_trcNum counts live traces; eff_term decrements it only when _eff is 1, so
					// each increment here is paired with exactly one decrement.
					mMonster._g_trcNum++;		// ボス撃破表現、トレース管理
					break;
				default:
					break;
				}

				mMonster.BtlAnm_Entry(ref _anm, "Prefabs/Enemy/ENM_Shot");	// ENM_Shotアニメ読み込み定義
				mMonster.BtlAnm_SetAnm(_anm, seq, 1);					// シーケンス再生
				// Only the flash honours isFlip; a trace's left or right look comes from the
				// sequence chosen above.
				if (_eff == 0) {
					mMonster.BtlAnm_SetFlipH(_anm, arg.isFlip);			// 左右反転設定
				}
			}

			/// <summary>
			/// 更新処理
			/// </summary>
			private void eff_main() {
				// SLCTバグ対処のためバトル中でなければ抜ける
				// アニメ終端処理
				if (mMonster.BtlEnm_IsEffOff() || mMonster.BtlAnm_IsEnd(_anm)) {
					// The effect ends when battle effects are switched off or its animation
					// finishes; the return skips BtlAnm_Main on that update.
					Kill();
					return;
				}

				mMonster.BtlAnm_Main(_anm);								// アニメ更新
			}

			/// <summary>
			/// 描画処理
			/// </summary>
			private void eff_draw() {
				// _pos never changes after init, yet it is pushed to the animation on every draw
				// call.
				mMonster.BtlAnm_SetPos(_anm, _pos);						// 位置を毎回セット
				mMonster.BtlAnm_Draw(_anm);								// 描画
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void eff_term() {
				// settle calls this on every way the fiber ends, so the animation taken in
				// eff_init is always released.
				mMonster.BtlAnm_Leave(ref _anm);						// アニメ終了

				// ボス撃破表現、トレース管理
				if (_eff == 1) {
					mMonster._g_trcNum--;
				}
			}

			#endregion
		}

		#endregion

		#endregion

		#region Shot_Single

		#region Private Class Shot_Single

		/// <summary>
		/// 単発ショット
		/// </summary>
		protected class Shot_Single : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster; every animation, damage and effect call below goes through it.
			/// </summary>
			private Monster mMonster;

			/// <summary>アニメーション情報</summary>
			private AnimSprite _anm;
			/// <summary>ショット情報</summary>
			private BTLENMSHOTTINY _shot;
			/// <summary>移動ベクトル</summary>
			private UnityEngine.Vector3 _spd;
			/// <summary>フラグ群</summary>
			private int _status;
			/// <summary>アニメーション角度</summary>
			private int _angle;

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">ショットパラメータ</param>
			public Shot_Single(Monster monster, SHOT_SINGLE arg) {
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				single_init(arg);
				Next(0, new System.Action(single_main));
				Next(1, new System.Action(single_draw));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { single_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">アニメーションパラメータ</param>
			private void single_init(SHOT_SINGLE arg) {
				// The tiny struct is filled through BtlEnmShotTiny_SetParam instead of a plain
				// assignment from arg.shot.
				mMonster.BtlEnmShotTiny_SetParam(ref _shot, arg.shot);
				_spd = arg.spd;
				// Bit 1 of _status selects the 2D screen-space hit test in single_main; without it
				// the 3D test is used.
				if (arg.isHit2D) {
					_status |= 1;
				}
				mMonster.BtlAnm_Entry(ref _anm, arg.shot.dat);			// アニメ読み込み定義
				// Timed automatic playback is turned off, leaving frame advance to the BtlAnm_Main
				// call at the end of each update.
				_anm.Sprite.AutoAnimation = false;						// アニメの定間隔再生オフ
				mMonster.BtlAnm_SetAnm(_anm, arg.shot.seq);				// シーケンス再生
				_angle = arg.angle;
				// With isRot, bit 2 is set and the sprite angle gains the direction of travel: ply
				// minus enm is just spd, so Atan2 works on spd.y and spd.x, and the converted
				// value is truncated to int and added to arg.angle.
				if (arg.isRot) {										//  回転フラグが立っていたら
					_status |= 2;
					UnityEngine.Vector3 ply = _shot.pos + arg.spd;
					UnityEngine.Vector3 enm = _shot.pos;
					int angle = (int)mMonster.BtlMath_RadToDeg(UnityEngine.Mathf.Atan2(ply.y - enm.y, ply.x - enm.x));

					_angle += angle;
				}
				// The effect procedure runs in mode 0 once here and in mode 1 on each update; only
				// this first call passes the owner's facing.
				mMonster.BtlEnmShotTiny_EffProc(_shot, arg.shot.enm.Orient == Rigidbody.ORIENT.R, 0);	// エフェクトプロシージャ初期化
				mMonster.BtlEnmShot_PlaySESetPan(arg.shot);				// 左右パンの効果の元SE再生
			}


			/// <summary>
			/// 更新処理
			/// </summary>
			private void single_main() {
				// バトル中でなければ処理しない
				if (mMonster.BtlMgr_GetFlag(64u)) {
					// While flag 64 is set the shot returns before its end test, so it neither
					// moves, hits nor expires until the flag clears.
					return;
				}

				// アニメ終端処理
				if (mMonster.BtlEnmShotTiny_IsEnd(ref _shot, _anm)) {
					Kill();
					return;
				}

				mMonster.BtlEnmShotTiny_EffProc(_shot, false, 1);		// エフェクトプロシージャ駆動

				// Movement is one fixed step of _spd per update, not scaled by delta time.
				_shot.pos += _spd;

				// The 2D test folds height into the screen by using y - z, while the 3D test
				// divides z by 1.5: pos (10, 40, 12) becomes (10, 28) or (10, 40, 8). Either way
				// _shot.hit is overwritten every update.
				if ((_status & 1) != 0) {								// 2D判定フラグがあったら
					_shot.hit = mMonster.BtlDmg_DisplayID((DamageParam.eDamageID)_shot.dmgID, new UnityEngine.Vector2(_shot.pos.x, _shot.pos.y - _shot.pos.z));
				} else {
					UnityEngine.Vector3 pos = new UnityEngine.Vector3(_shot.pos.x, _shot.pos.y, _shot.pos.z / 1.5f);
					_shot.hit = mMonster.BtlDmg_LocateID((DamageParam.eDamageID)_shot.dmgID, pos);
				}

				mMonster.BtlAnm_Main(_anm);
			}

			/// <summary>
			/// 描画処理
			/// </summary>
			private void single_draw() {
				if ((_status & 2) != 0) {
					mMonster.BtlAnm_SetRot(_anm, _angle);
				}
				mMonster.BtlAnm_SetPos(_anm, _shot.pos);
				mMonster.BtlAnm_Draw(_anm);
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void single_term() {
				mMonster.BtlAnm_Leave(ref _anm);
			}
		

			#endregion
		}

		#endregion

		#endregion
		#region Shot_Wave

		#region Private Class Shot_Wave

		/// <summary>
		/// 揺らぎショット
		/// </summary>
		protected class Shot_Wave : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster; _shot is assigned from arg.shot, and since BTLENMSHOT is a struct,
			/// later changes here do not reach the caller's value.
			/// </summary>
			private Monster mMonster;

			/// <summary>アニメーション情報</summary>
			private AnimSprite _anm;
			/// <summary>ショット構造体</summary>
			private BTLENMSHOT _shot;
			/// <summary>弾発射角度</summary>
			private int _angle;
			/// <summary>弾移動ベクトル</summary>
			private UnityEngine.Vector3 _spd;
			/// <summary>揺らぎ幅</summary>
			private float _shake;
			/// <summary>揺らぎ幅変化増減値</summary>
			private int _shspd;
			/// <summary>揺らぎ幅変化増減蓄積値</summary>
			private int _adshspd;
			/// <summary>揺らぎオフセットベクトル</summary>
			private UnityEngine.Vector3 _ofs;

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">ショットパラメータ</param>
			public Shot_Wave(Monster monster, SHOT_WAVE arg) {
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				wave_init(arg);
				Next(0, new System.Action(wave_main));
				Next(1, new System.Action(wave_draw));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { wave_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">ショットパラメータ</param>
			private void wave_init(SHOT_WAVE arg) {
				_shot = arg.shot;
				_angle = arg.angle;
		
				// The velocity is built once from the launch angle and never changes; the wave
				// motion comes only from _ofs.
				float angle = mMonster.BtlMath_DegToRad(arg.angle);
				_spd.x = UnityEngine.Mathf.Cos(angle) * arg.spd;
				_spd.y = UnityEngine.Mathf.Sin(angle) * arg.spd;

				// _shake is the largest sideways offset and _shspd the step added to the wave
				// phase _adshspd on each update.
				_shake = arg.shake;
				_shspd = arg.shspd;

				mMonster.BtlAnm_Entry(ref _anm, arg.shot.dat);			// アニメ読み込み定義
				mMonster.BtlAnm_SetAnm(_anm, arg.shot.seq);				// シーケンス再生

				mMonster.BtlEnmShot_EffProc(_shot, arg.shot.enm.Orient == Rigidbody.ORIENT.R, 0);	// エフェクトプロシージャ初期化
				mMonster.BtlEnmShot_PlaySESetPan(_shot);				// 左右パンの効果の元SE再生
			}

			/// <summary>
			/// 更新処理
			/// </summary>
			private void wave_main() {
				if (mMonster.BtlEnmShot_IsEnd(ref _shot, _anm)) {
					Kill();
					return;
				}

				mMonster.BtlEnmShot_EffProc(_shot, false, 1);			// エフェクトプロシージャ駆動

				// 揺らぎベクトルを作る
				float avgAngle = mMonster.BtlMath_DegToRad(_angle + 90);
				// The offset lies along _angle + 90, perpendicular to travel, with length _shake
				// times the sine of the phase; with _shspd 30 the phase runs 0, 30, 60 and reaches
				// 360 after 12 updates.
				float shakeAngle = mMonster.BtlMath_DegToRad(_adshspd);
				float shake = _shake * UnityEngine.Mathf.Sin(shakeAngle);
				_ofs.x = UnityEngine.Mathf.Cos(avgAngle) * shake;
				_ofs.y = UnityEngine.Mathf.Sin(avgAngle) * shake;
				// The phase advances after the offset is computed, so the first update uses phase
				// 0 and a zero offset. _ofs is never added into _shot.pos, so the stored path
				// stays straight and the wobble exists only in the hit test and the drawn
				// position.
				_adshspd += _shspd;

				// 位置の更新
				_shot.pos += _spd;

				// Y軸のバグは埋め込んで回避
				_shot.hit = mMonster.BtlDmg_DisplayID(
					(DamageParam.eDamageID)_shot.dmgID,
					new UnityEngine.Vector2(_shot.pos.x + _ofs.x, _shot.pos.y + _ofs.y - _shot.pos.z)
				);
				mMonster.BtlAnm_Main(_anm);
			}

			/// <summary>
			/// 描画処理
			/// </summary>
			private void wave_draw() {
				// Drawing adds the same _ofs the hit test used, so the sprite sits where the hit
				// is tested.
				mMonster.BtlAnm_SetPos(_anm, _shot.pos + _ofs);
				mMonster.BtlAnm_Draw(_anm);
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void wave_term() {
				mMonster.BtlAnm_Leave(ref _anm);
			}


			#endregion
		}

		#endregion

		#endregion
		#region Shot_MachineGun

		#region Private Class Shot_MachineGun

		/// <summary>
		/// マシンガン
		/// </summary>
		protected class Shot_MachineGun : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster; its _ply field is the target used for aiming.
			/// </summary>
			private Monster mMonster;

			/// <summary>ショット構造体</summary>
			private BTLENMSHOT _shot;
			/// <summary>弾移動ベクトル</summary>
			private float _spd;
			/// <summary>射出数</summary>
			private int _num;
			/// <summary>全発射感覚</summary>
			private int _rel;
			/// <summary>発射間隔カウンタ（フレーム数）</summary>
			private float _cnt;
			/// <summary>移動ベクトル</summary>
			private UnityEngine.Vector3 _vec;
			/// <summary>ヒットフラグ</summary>
			private int _hitNum;
			/// <summary>弾射出パターン</summary>
			private int _shotPtn;
			/// <summary>スプライトの回転フラグ</summary>
			private bool _isRot;
			/// <summary>スプライトの回転角度</summary>
			private int _angle;

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">ショットパラメータ</param>
			public Shot_MachineGun(Monster monster, SHOT_MACHINEGUN arg) {
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				machinegun_init(arg);
				Next(0, new System.Action(machinegun_main));
				Next(1, new System.Action(machinegun_draw));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { machinegun_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">ショットパラメータ</param>
			private void machinegun_init(SHOT_MACHINEGUN arg) {
				// 初期化
				_shot = arg.shot;					// ショット情報取得
				// _spd is a scalar speed that is later multiplied onto a unit direction.
				_spd = arg.spd;						// 弾移動ベクトル取得
				// _num holds shots remaining minus one: arg.num 3 gives 2, shots fire at 2, 1 and
				// 0, and the fiber dies on the update after _num reaches -1; arg.num 0 gives -1
				// and fires nothing.
				_num = arg.num - 1;					// 射出数取得
				_rel = arg.rel;						// 射出間隔取得
				// _cnt starts at 0, so the first update with a positive delta fires at once.
				_cnt = 0;							// 射出時間カウンタ初期化
				_shotPtn = arg.shotPtn;				// 射出パターン取得
				_isRot = arg.isRot;					// 回転フラグ取得
				_angle = arg.angle;					// 回転角度取得

				// 移動ベクトルの計算
				_vec = mMonster._ply - _shot.pos;	// ロボットと近距離モンスターとの移動ベクトルを求める
				// Zeroing z aims in the x-y plane only; if the player shares the shot's x and y,
				// Unity's Normalize leaves the zero vector at zero and the bullets get no
				// velocity.
				_vec.z = 0;							// Z成分は打ち消し
				_vec.Normalize();					// 移動ベクトル正規化
				_vec *= _spd;						// 移動ベクトルに速さをかける
			}

			/// <summary>
			/// 更新処理
			/// </summary>
			private void machinegun_main() {
				// バトル中でなければ処理しない
				if (mMonster.BtlEnm_IsEffOff()) {
					Kill();
					return;
				}

				// 射出数が0ならば消去
				if (_num < 0) {
					Kill();
					return;
				}

				// 射出間隔カウンタが0ならば射出開始
				_cnt -= mMonster.GetDeltaTime;
				// After a shot _cnt is set to _rel, and it must drop below zero to fire again:
				// with _rel 6 and a delta of 1 it goes 5, 4, 3, 2, 1, 0, -1, so the next shot
				// comes on the seventh update.
				if (_cnt < 0 && _num >= 0) {
					// 射出ベクトル更新
					if (_shotPtn == 0) {
						// ロボットのいる方向に1発ずつ撃つパターン
						_vec = mMonster._ply - _shot.pos;	// ロボットと近距離モンスターとの移動ベクトルを求める
						// Pattern 0 re-aims each shot at the player's current position; any other
						// pattern keeps the direction computed in machinegun_init for the whole
						// burst.
						_vec.z = 0;							// Z成分は打ち消し
						_vec.Normalize();					// 移動ベクトル正規化
						_vec *= _spd;						// 移動ベクトルに速さをかける
					}

					// 射出
					mMonster.BtlEnmShot_Single_EntryRot(_shot, _vec, false, _isRot, _angle);
					// Each bullet is spawned as its own rotating single shot, so this fiber owns
					// no animation and its draw and term methods are empty.
					_num -= 1;								// 射出数デクリメント
					_cnt = _rel;							// 次の射出まで待機カウンタ
				}
			}

			/// <summary>
			/// 描画処理
			/// </summary>
			private void machinegun_draw() {
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void machinegun_term() { }
		
			#endregion
		}

		#endregion

		#endregion
		#region Shot_Option

		#region Private Class Shot_Option

		/// <summary>
		/// オプションショット
		/// </summary>
		protected class Shot_Option : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster; the orbit centre comes from _shot.enm's object position, not from
			/// this field.
			/// </summary>
			private Monster mMonster;

			/// <summary>アニメーション情報</summary>
			private AnimSprite _anm;
			/// <summary>ショット構造体</summary>
			private BTLENMSHOT _shot;
			/// <summary>ランダム高度変化用蓄積値</summary>
			private float _adz;
			/// <summary>高さ保存変数</summary>
			private float _bufz;
			/// <summary>軌跡の角度</summary>
			private float _angle;
			/// <summary>軌跡の角度変化速度</summary>
			private float _spd;
			/// <summary>高さ変化時間</summary>
			private float _cnt;
			/// <summary>横幅軌跡</summary>
			private int _thick;
			/// <summary>縦幅軌跡</summary>
			private int _height;
			/// <summary>地上高さ</summary>
			private int _ground;

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">ショットパラメータ</param>
			public Shot_Option(Monster monster, SHOT_OPTION arg) {
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				option_init(arg);
				Next(0, new System.Action(option_main));
				Next(1, new System.Action(option_draw));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { option_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">ショットパラメータ</param>
			private void option_init(SHOT_OPTION arg) {
				_shot = arg.shot;				// ショット情報取得
				_spd = arg.spd;					// 角速度取得
				_thick = arg.thick;				// 横幅軌跡取得
				_height = arg.height;			// 縦幅軌跡取得
				_ground = arg.ground;			// 地上高さ取得

				// arg.cnt goes into the shot struct's cnt field, which travels with the struct
				// into BtlEnmShot_IsEnd.
				_shot.cnt = arg.cnt;			// 基本高さ取得
				// _bufz is the height above the monster, starting at the launch z and later kept
				// between _ground and _height.
				_bufz = arg.shot.pos.z;			// 高さ初期化用にバッファへ取得

				mMonster.BtlAnm_Entry(ref _anm, arg.shot.dat);						// アニメ読み込み定義
				mMonster.BtlAnm_SetAnm(_anm, arg.shot.seq);						// シーケンス再生
				mMonster.BtlEnmShot_EffProc(_shot, arg.shot.enm.Orient == Rigidbody.ORIENT.R, 0);	// エフェクトプロシージャ初期化
			}

			/// <summary>
			/// 更新処理
			/// </summary>
			private void option_main() {
				// フレームが０ならば消滅
				if (mMonster.BtlEnmShot_IsEnd(ref _shot, _anm)) {
					Kill();
					return;
				}

				mMonster.BtlEnmShot_EffProc(_shot, false, 1);			// エフェクトプロシージャ駆動
				// The panned SE call runs on every update here, whereas the other shots make it at
				// launch or, for the charge shot, on switching to the burst.
				mMonster.BtlEnmShot_PlaySESetPan(_shot);				// 左右パンの効果の元SE再生

				// 位置の更新
				_shot.pos.x = _shot.enm._obj_x + (UnityEngine.Mathf.Cos(mMonster.BtlMath_DegToRad(_angle)) * _thick);
				// The orbit is an ellipse around the monster, _thick across and half as tall;
				// _thick / 2 is integer division, so _thick 5 gives a half height of 2.
				_shot.pos.y = _shot.enm._obj_y + (UnityEngine.Mathf.Sin(mMonster.BtlMath_DegToRad(_angle)) * (_thick / 2));
				// _angle grows by _spd per update, so one full orbit takes 360 / _spd updates.
				_angle += _spd;

				// オプションの高さに関する処理
				_cnt -= mMonster.GetDeltaTime;
				// ランダムに高さを変化させる
				if (_cnt < 0) {
					// A new height step is picked once per orbit: with _spd 4, _cnt becomes 90,
					// and with _height 40 a Randi result of 30 gives _adz = 30 - 20 = 10, spread
					// as 10 / 90 per update so the change completes over that orbit.
					_cnt = 360 / _spd;
					_adz = mMonster.Randi(_height) - (_height / 2);
					if (_adz != 0) {
						_adz /= _cnt; // 360°で次の高さに行く
					}
					// 最上最下部なら流れを反対に
					if (_bufz < _ground && _adz < 0 || _bufz > _height && _adz > 0) {
						// A step that would push further past a limit already reached is reversed
						// so the shot turns back; && binds tighter than ||, giving two separate
						// cases for the bottom and the top.
						_adz = -_adz;
					}
				}
				_bufz += _adz;

				// 最上最下の制御
				if (_bufz < _ground) {
					// The clamp keeps _bufz between _ground and _height, the same _height that
					// sets the random range above.
					_bufz = _ground;
				}
				if (_bufz > _height) {
					_bufz = _height;
				}
				// The final height is the monster's z plus _bufz, so the shot follows its owner
				// vertically as well.
				_shot.pos.z = _shot.enm._obj_z + _bufz;

				// ダメージ判定
				_shot.hit = mMonster.BtlDmg_LocateID(
					(DamageParam.eDamageID)_shot.dmgID,
					new UnityEngine.Vector3(_shot.pos.x, _shot.pos.y, _shot.pos.z / 1.5f)
				);

				mMonster.BtlAnm_Main(_anm);
			}

			/// <summary>
			/// 描画処理
			/// </summary>
			private void option_draw() {
				mMonster.BtlAnm_SetPos(_anm, _shot.pos);
				mMonster.BtlAnm_Draw(_anm);
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void option_term() {
				mMonster.BtlAnm_Leave(ref _anm);
			}


			#endregion
		}

		#endregion

		#endregion
		#region Shot_Focus

		#region Private Class Shot_Focus

		/// <summary>
		/// 指定位置ショット
		/// </summary>
		protected class Shot_Focus : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster; it also holds _BtlEnmShot_Focus_hit, shared by every focus shot this
			/// monster fires.
			/// </summary>
			private Monster mMonster;

			/// <summary>アニメーション情報</summary>
			private AnimSprite _anm;
			/// <summary>ショット構造体</summary>
			private BTLENMSHOT _shot;
			/// <summary>ショットフェーズ</summary>
			private int _phase;
			/// <summary>カウンタ</summary>
			private float _cnt;
			/// <summary>弾移動ベクトル</summary>
			private UnityEngine.Vector2 _spd;
			/// <summary>弾移動減速ベクトル</summary>
			private UnityEngine.Vector2 _d;
			/// <summary>指定位置</summary>
			private UnityEngine.Vector3 _p;
			/// <summary>弾上昇加速ベクトル</summary>
			private float _acl;

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">ショットパラメータ</param>
			public Shot_Focus(Monster monster, SHOT_FOCUS arg) {
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				focus_init(arg);
				Next(0, new System.Action(focus_main));
				Next(1, new System.Action(focus_draw));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { focus_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">ショットパラメータ</param>
			private void focus_init(SHOT_FOCUS arg) {
				_shot = arg.shot;				// ショット情報取得

				// Velocity and deceleration share the launch angle, so phase 0 slows the shot
				// along a straight line; _cnt = spd / dec is the stopping time, so spd 8 and dec 2
				// give 4.
				float agl = mMonster.BtlMath_DegToRad(arg.angle);
				_spd.x = UnityEngine.Mathf.Cos(agl) * arg.spd;
				_spd.y = UnityEngine.Mathf.Sin(agl) * arg.spd;
				_d.x = UnityEngine.Mathf.Cos(agl) * arg.dec;
				_d.y = UnityEngine.Mathf.Sin(agl) * arg.dec;
				_cnt = arg.spd / arg.dec;
				// _acl and _p are only used when phase 0 ends, to turn the shot toward _p and
				// speed it up.
				_acl = arg.acl;
				_p = arg.pos;

				mMonster.BtlAnm_Entry(ref _anm, arg.shot.dat);					// アニメ読み込み定義
				mMonster.BtlAnm_SetAnm(_anm, arg.shot.seq);					// シーケンス再生
				mMonster.BtlEnmShot_EffProc(_shot, arg.shot.enm.Orient == Rigidbody.ORIENT.R, 0);	// エフェクトプロシージャ初期化
			}

			/// <summary>
			/// 更新処理
			/// </summary>
			private void focus_main() {
				// アニメ終端処理
				if (mMonster.BtlEnmShot_IsEnd(ref _shot, _anm)) {
					Kill();
					return;
				}

				mMonster.BtlEnmShot_EffProc(_shot, false, 1);			// エフェクトプロシージャ駆動

				// ベクトルを計算してショットを移動する
				switch (_phase) {
				// Tracing spd 8 and dec 2 with a delta of 1: the speed goes 6, 4, 2, 0 while _cnt
				// goes 3, 2, 1, 0, and _cnt first drops below zero on the fifth update, after the
				// speed has reached -2, so the shot drifts back one step before turning.
				case 0:
					_spd -= _d;
					_cnt -= mMonster.GetDeltaTime;
					if (_cnt < 0) {
						// The direction to _p is measured once, in x and y only, and phase 1 never
						// re-aims.
						UnityEngine.Vector3 vec = _p - _shot.pos;
						float agl = UnityEngine.Mathf.Atan2(vec.y, vec.x);
						_d.x = UnityEngine.Mathf.Cos(agl) * _acl;
						_d.y = UnityEngine.Mathf.Sin(agl) * _acl;
						++_phase;
					}
					break;
				case 1:
					// Phase 1 adds _d on every update with no cap, so speed keeps growing until
					// the end test stops the shot.
					_spd += _d;
					break;
				default:
					break;
				}

				// 位置の更新
				_shot.pos.x += _spd.x;
				_shot.pos.y += _spd.y;

				_shot.hit = mMonster.BtlDmg_DisplayID(
					(DamageParam.eDamageID)_shot.dmgID,
					new UnityEngine.Vector2(_shot.pos.x, _shot.pos.y - _shot.pos.z)
				);
				// Only the first nonzero hit from any focus shot is latched into the monster-wide
				// field; later hits leave it unchanged until it is reset to 0.
				if (_shot.hit != 0 && mMonster._BtlEnmShot_Focus_hit == 0) {
					mMonster._BtlEnmShot_Focus_hit = _shot.hit;
				}
				mMonster.BtlAnm_Main(_anm);
			}

			/// <summary>
			/// 描画処理
			/// </summary>
			private void focus_draw() {
				mMonster.BtlAnm_SetPos(_anm, _shot.pos);
				mMonster.BtlAnm_Draw(_anm);
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void focus_term() {
				mMonster.BtlAnm_Leave(ref _anm);
			}

			#endregion
		}

		#endregion

		#endregion
		#region Shot_Charge

		#region Private Class Shot_Charge

		/// <summary>
		/// チャージショット
		/// </summary>
		protected class Shot_Charge : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster; one AnimSprite serves both phases, loaded from the charge data and
			/// later switched to the burst sequence.
			/// </summary>
			private Monster mMonster;

			/// <summary>アニメーション情報</summary>
			private AnimSprite _anm;
			/// <summary>チャージショット構造体</summary>
			private BTLENMSHOT _shotC;
			/// <summary>バーストショット構造体</summary>
			private BTLENMSHOT _shotB;
			/// <summary>弾移動ベクトル</summary>
			private UnityEngine.Vector3 _ad;
			/// <summary>発射フェイズ</summary>
			private int _phase;

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">ショットパラメータ</param>
			public Shot_Charge(Monster monster, SHOT_CHARGE arg) {
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				charge_init(arg);
				Next(0, new System.Action(charge_main));
				Next(1, new System.Action(charge_draw));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { charge_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">ショットパラメータ</param>
			private void charge_init(SHOT_CHARGE arg) {
				_shotC = arg.shotC;									// チャージショット情報
				_shotB = arg.shotB;									// バーストショット情報
				// _ad is the per-update motion of the charge part; the burst never moves.
				_ad = arg.ad;

				mMonster.BtlAnm_Entry(ref _anm, arg.shotC.dat);						// アニメ読み込み定義
				mMonster.BtlAnm_SetAnm(_anm, _shotC.seq);						// シーケンス再生
				// The sprite is flipped when the owner faces R, and the same flag goes to the
				// effect procedure.
				mMonster.BtlAnm_SetFlipH(_anm, _shotC.enm.Orient == Rigidbody.ORIENT.R);
				mMonster.BtlEnmShot_EffProc(_shotC, _shotC.enm.Orient == Rigidbody.ORIENT.R, 0);	// エフェクトプロシージャ初期化
				mMonster.BtlEnmShot_PlaySESetPan(_shotC);							// 左右パンの効果の元SE再生
			}

			/// <summary>
			/// 更新処理
			/// </summary>
			private void charge_main() {
				// シーケンスにより分岐
				switch (_phase) {
				case 0:													// チャージ時ならば
					if (mMonster.BtlEnmShot_IsEnd(ref _shotC, _anm)) {
						Kill();
						return;
					}

					mMonster.BtlEnmShot_EffProc(_shotC, false, 1);			// エフェクトプロシージャ駆動

					_shotC.pos += _ad;
					// The charge phase ends once z drops below 0: the burst's end flags are
					// adjusted, it is placed at the charge's x and y with z 0, the burst SE plays
					// and the shared animation switches to the burst sequence before the phase
					// advances.
					if (_shotC.pos.z < 0) {
						mMonster.BtlEnmShot_SetEndFlg(ref _shotB, 2);						// バーストの有効化
						mMonster.BtlEnmShot_ResEndFlg(ref _shotB, 1);						// バーストの有効化
						mMonster.BtlEnmShot_ResEndFlg(ref _shotB, BTLENMSHOT_ENDFLG_DISPOUT);
						_shotB.pos = _shotC.pos;
						_shotB.pos.z = 0;
						mMonster.BtlEnmShot_PlaySESetPan(_shotB);						// 左右パンの効果の元SE再生
						mMonster.BtlAnm_SetAnm(_anm, _shotB.seq);
						++_phase;
					}
					break;
				case 1:													// バースト制御
					// バースト終了ならば終了
					if (mMonster.BtlEnmShot_IsEnd(ref _shotB, _anm)) {
						Kill();
						return;
					}

					// The burst is tested for damage at its fixed position on each update, with z
					// divided by 1.5 as in the other 3D tests.
					mMonster.BtlDmg_LocateID(											// ダメージ判定
						(DamageParam.eDamageID)_shotB.dmgID,
						new UnityEngine.Vector3(_shotB.pos.x, _shotB.pos.y, _shotB.pos.z / 1.5f)
					);
					// Besides the struct's own end test, the burst also ends when the shared
					// animation finishes.
					if (mMonster.BtlAnm_IsEnd(_anm)) {
						Kill();
						return;
					}
					break;
				}
				mMonster.BtlAnm_Main(_anm);
			}

			/// <summary>
			/// 描画処理
			/// </summary>
			private void charge_draw() {
				UnityEngine.Vector3 pos;
				// Drawing follows the phase, so on the switching update the sprite moves from the
				// charge's height to the burst's ground position.
				if (_phase == 0) {									// チャージの場合
					pos = _shotC.pos;
				} else {											// バーストの場合
					pos = _shotB.pos;
				}

				mMonster.BtlAnm_SetPos(_anm, pos);
				mMonster.BtlAnm_Draw(_anm);
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void charge_term() {
				mMonster.BtlAnm_Leave(ref _anm);
			}

			#endregion
		}

		#endregion

		#endregion
		#region Shot_Blossom

		#region Private Class Shot_Blossom

		/// <summary>
		/// ブロッサムショット
		/// </summary>
		protected class Shot_Blossom : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster; it also holds _BtlEnmShot_Blossom_hit, shared by every blossom shot
			/// it fires.
			/// </summary>
			private Monster mMonster;

			/// <summary>アニメーション情報</summary>
			private AnimSprite _anm;
			/// <summary>ショット構造体</summary>
			private BTLENMSHOT _shot;
			/// <summary>角度</summary>
			private float _angle;
			/// <summary>最初の直線移動ベクトル</summary>
			private UnityEngine.Vector2 _adV;
			/// <summary>曲線移動ベクトル</summary>
			private UnityEngine.Vector2 _adH;
			/// <summary>最初の直線移動ベクトル減少</summary>
			private UnityEngine.Vector2 _decV;
			/// <summary>曲線移動ベクトル減少</summary>
			private UnityEngine.Vector2 _decH;
			/// <summary>曲線移動最大値</summary>
			private UnityEngine.Vector2 _maxH;
			/// <summary>ショット出現カウンタ</summary>
			private float _cnt;
			/// <summary>回転終了時間</summary>
			private float _limit;
			/// <summary>角度変化バッファ</summary>
			private float _aglBuff;

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">ショットパラメータ</param>
			public Shot_Blossom(Monster monster, SHOT_BLOSSOM arg) {
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				blossom_init(arg);
				Next(0, new System.Action(blossom_main));
				Next(1, new System.Action(blossom_draw));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { blossom_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">ショットパラメータ</param>
			private void blossom_init(SHOT_BLOSSOM arg) {
				_shot = arg.shot;			// ショット情報
				_angle = arg.angle;		// 角度
				float angle = mMonster.BtlMath_DegToRad(_angle);

				// 初期直線移動ベクトル、及び減少ベクトルの初期化
				_adV.x = UnityEngine.Mathf.Cos(angle) * arg.spd;
				_adV.y = UnityEngine.Mathf.Sin(angle) * arg.spd;
				_decV.x = UnityEngine.Mathf.Cos(angle) * arg.dec;
				_decV.y = UnityEngine.Mathf.Sin(angle) * arg.dec;

				// 各種パラメータを計算
				_limit = arg.spd / arg.dec;				// 時間
				_aglBuff = 360f / _limit;				// 角度バッファ計算

				// 曲線増減パラメータの算出
				float maxAcl = arg.spd * arg.curve;					// 曲線移動の最大値決定
				float dec = arg.dec * arg.curve;
				angle = mMonster.BtlMath_DegToRad(_angle + 90);

				// 増減加速ベクトル
				_maxH.x = UnityEngine.Mathf.Cos(angle) * maxAcl;
				_maxH.y = UnityEngine.Mathf.Sin(angle) * maxAcl;
				// 増減減速ベクトル
				_decH.x = UnityEngine.Mathf.Cos(angle) * dec;
				_decH.y = UnityEngine.Mathf.Sin(angle) * dec;

				mMonster.BtlAnm_Entry(ref _anm, arg.shot.dat);					// アニメ読み込み定義
				mMonster.BtlAnm_SetAnm(_anm, _shot.seq);					// シーケンス再生
				mMonster.BtlEnmShot_EffProc(_shot, _shot.enm.Orient == Rigidbody.ORIENT.R, 0);	// エフェクトプロシージャ初期化
				mMonster.BtlEnmShot_PlaySESetPan(_shot);					// 左右パンの効果の元SE再生
			}

			/// <summary>
			/// 更新処理
			/// </summary>
			private void blossom_main() {
				// アニメ終端処理
				if (mMonster.BtlEnmShot_IsEnd(ref _shot, _anm)) {
					Kill();
					return;
				}

				mMonster.BtlEnmShot_EffProc(_shot, false, 1);			// エフェクトプロシージャ駆動

				// 位置を更新する
				_shot.pos.x += _adV.x + _adH.x;
				// Position moves by the previous update's velocities before they change, so the
				// first step uses only _adV because _adH starts at zero.
				_shot.pos.y += _adV.y + _adH.y;

				// 加速増減
				_adV -= _decV;

				// カーブセット
				if (_cnt < _limit * 2) {
					// While _cnt is under 2 * _limit the sideways velocity is _maxH times the
					// cosine of _aglBuff / 2 * _cnt; with _limit 4 that is 45 * _cnt, giving
					// +_maxH at 0, -_maxH at 4 and +_maxH again at 8. After that _decH is added
					// each update, and _adV is never clamped, so past _limit it points backward.
					float radAgl = mMonster.BtlMath_DegToRad(_aglBuff / 2 * _cnt);
					_adH.x = UnityEngine.Mathf.Cos(radAgl) * _maxH.x;
					_adH.y = UnityEngine.Mathf.Cos(radAgl) * _maxH.y;
				} else {
					_adH += _decH;
				}

				// (int)_cnt % 5 is zero over a whole span of _cnt, so the blur count depends on
				// delta time: with a delta of 1 one image appears every fifth update, with 0.5 two
				// appear in a row at _cnt 0 and 0.5.
				if ((int)_cnt % 5 == 0) {
					mMonster.BtlEnmShot_Blur_Entry(_shot, 2.25f, 0.28125f);
				}

				// ダメージ判定
				_shot.hit = mMonster.BtlDmg_DisplayID(
					(DamageParam.eDamageID)_shot.dmgID,
					new UnityEngine.Vector2(_shot.pos.x, _shot.pos.y - _shot.pos.z)
				);
				// As with focus shots, only the first nonzero hit is latched into the monster-wide
				// field.
				if (_shot.hit != 0 && mMonster._BtlEnmShot_Blossom_hit == 0) {
					mMonster._BtlEnmShot_Blossom_hit = _shot.hit;
				}

				// _cnt advances after all its uses, so the first update sees _cnt 0.
				_cnt += mMonster.GetDeltaTime;

				mMonster.BtlAnm_Main(_anm);

			}

			/// <summary>
			/// 描画処理
			/// </summary>
			private void blossom_draw() {
				mMonster.BtlAnm_SetPos(_anm, _shot.pos);
				mMonster.BtlAnm_Draw(_anm);
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void blossom_term() {
				mMonster.BtlAnm_Leave(ref _anm);
			}



			#endregion
		}

		#endregion

		#endregion
		#region Shot_Blur

		#region Private Class Shot_Blur

		/// <summary>
		/// 残像ショット
		/// </summary>
		protected class Shot_Blur : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster; the after-image never moves, tests damage or drives effects, it only
			/// fades.
			/// </summary>
			private Monster mMonster;

			/// <summary>アニメーション情報</summary>
			private AnimSprite _anm;
			/// <summary>ショット構造体</summary>
			private BTLENMSHOT _shot;
			/// <summary>位置</summary>
			private UnityEngine.Vector3 _pos;
			/// <summary>アルファ値</summary>
			private float _alpha;
			/// <summary>アルファ値減少</summary>
			private float _dec;

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">ショットパラメータ</param>
			public Shot_Blur(Monster monster, SHOT_BLUR arg) {
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				blur_init(arg);
				Next(0, new System.Action(blur_main));
				Next(1, new System.Action(blur_draw));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { blur_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">ショットパラメータ</param>
			private void blur_init(SHOT_BLUR arg) {
				_shot = arg.shot;			// ショット情報
				// _pos is a copied Vector3, so later motion of the spawning shot does not move the
				// image.
				_pos = arg.shot.pos;		// 位置
				_alpha = arg.alpha;		// アルファ値
				_dec = arg.dec;			// アルファ値減少

				mMonster.BtlAnm_Entry(ref _anm, arg.shot.dat);									// アニメ読み込み定義
				mMonster.BtlAnm_SetAnm(_anm, _shot.seq);								// シーケンス再生

				// UnityEngine.Color is a struct, so the colour is read, changed and written back;
				// changing col.a alone would not reach the sprite.
				UnityEngine.Color col = _anm.Color;										// カラー値取得
				col.a = _alpha;													// アルファ値変更
				_anm.Color = col;														// カラー値を戻す
			}

			/// <summary>
			/// 更新処理
			/// </summary>
			private void blur_main() {
				// Apart from fading out, switching battle effects off is the only way this image
				// ends.
				if (mMonster.BtlEnm_IsEffOff()) {	// ポジション報告漏れ対処
					Kill();
					return;
				}

				mMonster.BtlAnm_Main(_anm);

				// 徐々に薄くしていく
				_alpha -= _dec;
				// Alpha falls by _dec per update, not scaled by delta time: from 1 with _dec 0.25
				// it goes 0.75, 0.5, 0.25, then 0, and the fourth update kills it.
				if (_alpha <= 0) {
					Kill();
					return;
				}
			}

			/// <summary>
			/// 描画処理
			/// </summary>
			private void blur_draw() {
				// Alpha is written again on every draw, so the sprite shows the value from the
				// latest update.
				UnityEngine.Color col = _anm.Color;										// カラー値取得
				col.a = _alpha;													// アルファ値変更
				_anm.Color = col;														// カラー値を戻す
				mMonster.BtlAnm_SetPos(_anm, _pos);												// 位置をセット
				mMonster.BtlAnm_Draw(_anm);														// 描画
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void blur_term() {
				mMonster.BtlAnm_Leave(ref _anm);													// アニメ終了
			}


			#endregion
		}

		#endregion

		#endregion
		#region Shot_Homing

		#region Private Class Shot_Homing

		/// <summary>
		/// ホーミングショット
		/// </summary>
		protected class Shot_Homing : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster; _ply and _ply_z give the target the shot steers toward.
			/// </summary>
			private Monster mMonster;

			/// <summary>アニメーション情報</summary>
			private AnimSprite _anm;
			/// <summary>ショット構造体</summary>
			private BTLENMSHOT _shot;
			/// <summary>移動ベクトル</summary>
			private float _spd;
			/// <summary>回転速度</summary>
			private float _turnspd;
			/// <summary>移動増減ベクトル</summary>
			private UnityEngine.Vector3 _ad;

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">ショットパラメータ</param>
			public Shot_Homing(Monster monster, SHOT_HOMING arg) {
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				homing_init(arg);
				Next(0, new System.Action(homing_main));
				Next(1, new System.Action(homing_draw));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { homing_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">ショットパラメータ</param>
			private void homing_init(SHOT_HOMING arg) {
				_shot = arg.shot;			// ショット情報
				_spd = arg.spd;			// 速度情報
				_turnspd = arg.turnspd;	// 回転スピード
				// arg.cnt is stored in the shot struct's cnt field, which travels with the struct
				// into the end test.
				_shot.cnt = arg.cnt;		// 追尾フレーム数

				float angle = mMonster.BtlMath_DegToRad(arg.angle);
				// _ad starts along arg.angle at startSpd; steering then bends it toward the
				// player.
				_ad.x = UnityEngine.Mathf.Cos(angle) * arg.startSpd;
				_ad.y = UnityEngine.Mathf.Sin(angle) * arg.startSpd;

				mMonster.BtlAnm_Entry(ref _anm, arg.shot.dat);					// アニメ読み込み定義
				mMonster.BtlAnm_SetAnm(_anm, _shot.seq);					// シーケンス再生
				mMonster.BtlEnmShot_EffProc(_shot, _shot.enm.Orient == Rigidbody.ORIENT.R, 0);	// エフェクトプロシージャ初期化
				mMonster.BtlEnmShot_PlaySESetPan(_shot);					// 左右パンの効果の元SE再生
			}

			/// <summary>
			/// 更新処理
			/// </summary>
			private void homing_main() {
				// アニメ終端処理
				if (mMonster.BtlEnmShot_IsEnd(ref _shot, _anm)) {
					Kill();
					return;
				}

				mMonster.BtlEnmShot_EffProc(_shot, false, 1);			// エフェクトプロシージャ駆動

				// ロボットのいる方向のベクトルに合わせて移動する
				UnityEngine.Vector3 ply = mMonster._ply;
				UnityEngine.Vector3 enm = _shot.pos;
				// Both points are flattened to screen space by subtracting z from y, matching the
				// hit test below, so steering aims at where the player appears.
				ply.y -= ply.z;
				ply.z = 0;
				enm.y -= enm.z;
				enm.z = 0;

				float angle = UnityEngine.Mathf.Atan2(ply.y - enm.y, ply.x - enm.x);
				float stdVecX = UnityEngine.Mathf.Cos(angle) * _spd;
				float stdVecY = UnityEngine.Mathf.Sin(angle) * _spd;

				// X高度補正
				if (stdVecX - _ad.x != 0) {
					// Each axis closes 1/_turnspd of the gap to the target velocity per update:
					// with _turnspd 4, _ad.x 0 and a target of 8, it becomes 2, then 3.5, then
					// about 4.6, approaching 8 without passing it.
					_ad.x += (stdVecX - _ad.x) / _turnspd;
				}

				// Y高度補正
				if (stdVecY - _ad.y != 0) {
					_ad.y += (stdVecY - _ad.y) / _turnspd;
				}

				// XY更新
				_shot.pos.x += _ad.x;
				_shot.pos.y += _ad.y;

				// Z更新
				if (mMonster._ply_z < _shot.pos.z) {
					// Height only ever falls, by _spd per update while the shot is above the
					// player's z, and stops at 0; a shot below the player never climbs.
					_shot.pos.z -= _spd;
					if (_shot.pos.z < 0) {	// 0未満のZ値を参照しないように
						_shot.pos.z = 0;
					}
				}

				_shot.hit = mMonster.BtlDmg_DisplayID(
					(DamageParam.eDamageID)_shot.dmgID,
					new UnityEngine.Vector2(_shot.pos.x, _shot.pos.y - _shot.pos.z)
				);
				mMonster.BtlAnm_Main(_anm);
			}

			/// <summary>
			/// 描画処理
			/// </summary>
			private void homing_draw() {
				mMonster.BtlAnm_SetPos(_anm, _shot.pos);
				mMonster.BtlAnm_Draw(_anm);
			}

			/// <summary>
			/// 終了処理
			/// </summary>
			private void homing_term() {
				mMonster.BtlAnm_Leave(ref _anm);
			}
		

			#endregion
		}

		#endregion

		#endregion
		#region Shot_WindMill

		#region Private Class Shot_WindMill

		/// <summary>
		/// 風車ショット
		/// </summary>
		protected partial class Shot_WindMill : Fiber {
			#region Private Variables

			/// <summary>
			/// Owning monster; the fields below hold launch parameters that windmill_init copies as
			/// given, with _cnt reset to 0.
			/// </summary>
			private Monster mMonster;

			/// <summary>ショット構造体</summary>
			private BTLENMSHOT _shot;
			/// <summary>初期移動ベクトル</summary>
			private float _spd;
			/// <summary>回転角度</summary>
			private float _agl;
			/// <summary>回転角度増減</summary>
			private float _spn;
			/// <summary>同時射出数</summary>
			private int _way;
			/// <summary>射出時間間隔</summary>
			private int _rel;
			/// <summary>射出数</summary>
			private int _num;
			/// <summary>フレーム更新カウンタ</summary>
			private float _cnt;
			/// <summary>速度変化</summary>
			private float _flat;

			#endregion

			#region Constractor

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="monster">Monster</param>
			/// <param name="arg">ショットパラメータ</param>
			public Shot_WindMill(Monster monster, SHOT_WINDMILL arg) {
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				windmill_init(arg);
				// Only slot 0 is registered here; unlike the other shots, no draw method goes into
				// slot 1.
				Next(0, new System.Action(windmill_main));
			}

			#endregion

			#region FiberPartner

			/// <summary>
			/// 終了時の処理
			/// </summary>
			protected override void settle() { windmill_term(); }

			#endregion

			#region Private Function

			/// <summary>
			/// 初期化
			/// </summary>
			/// <param name="arg">ショットパラメータ</param>
			private void windmill_init(SHOT_WINDMILL arg) {
				_shot = arg.shot;					// ショットパラメータ
				_spd = arg.spd;					// 弾初速度
				_agl = arg.agl;					// 回転角
				_spn = arg.spn;					// 回転角変化
				_way = arg.way;					// 同時弾射出数
				_rel = arg.rel;					// 射出間隔
				_num = arg.num;					// 射出数
				_flat = arg.flat;					// 弾初速度変移
				_cnt = 0;							// フレーム更新カウンタ
			}

			#endregion
		}
		#endregion

		#endregion

		#endregion
	}
}
