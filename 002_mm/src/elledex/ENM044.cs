/*
 * Runs one enemy with five behaviour variants, picked from the version parameter, on a fiber
 * pipeline. boot registers a main and a draw function, and S_SetProc swaps the process function in
 * the process pipeline, resetting _phase and _cnt each time. S_FuncMain turns a pending state from
 * the On* handlers into a process switch, ticks the shared timer table, adds _Move to the position
 * and runs common enemy logic. S_ProcIdleNormal is the hub: it picks guard, missile, look, attack
 * or movement by version and timer, and most processes return to it when they finish. The aerial
 * throw is shared by all instances of this enemy type through static counters and flags, callbacks
 * that list partners, and nested Fiber classes that drive the missile arc, the guard effect and
 * the thrown object's flight.
 */
using mm;
using System.Collections.Generic;
using UnityEngine;
using elledex;

namespace elledex
{
	// ------------------------------------------------------------------------
	/**
	 *	@brief		エネミー：非売品フィッシュ
	 */
	public class ENM044 : Monster
	{
		// --------------------------------------------------------------------
		// 定数定義
		private const	int				PIPELINE_MAIN					= 0;								//! メインパイプライン
		/// <summary>
		/// Pipeline slots for Next(): boot fills the main and draw slots once, while the process
		/// slot is replaced on every S_SetProc call.
		/// </summary>
		private const	int				PIPELINE_PROC					= 1;								//! プロセスパイプライン
		private const	int				PIPELINE_DRAW					= 2;								//! 描画パイプライン

		/// <summary>
		/// Version IDs index ENM044_PrefabName and choose the animation table in GetAnimTable, so
		/// they must stay within 0–4. OnStart maps the parameter "k" to VER5 and parses anything
		/// else as an integer.
		/// </summary>
		private const	int				ENM044_VER_ID_STD				= 0;								//! バージョンＩＤ：標準
		private const	int				ENM044_VER_ID_VER2				= 1;								//! バージョンＩＤ：波動
		private const	int				ENM044_VER_ID_VER3				= 2;								//! バージョンＩＤ：守勢
		private const	int				ENM044_VER_ID_VER4				= 3;								//! バージョンＩＤ：自爆
		private const	int				ENM044_VER_ID_VER5				= 4;								//! バージョンＩＤ：反撃
		private const	int				ENM044_VER_ID_MAX				= 5;								//! バージョンＩＤ：最大数

		/// <summary>
		/// Animation IDs index the string arrays returned by GetAnimTable. Every version's array
		/// has exactly 20 entries, so any ID below ENM044_ANM_ID_MAX is valid for every version,
		/// even where several IDs share one clip name.
		/// </summary>
		private const	int				ENM044_ANM_ID_IDLE0				= 0;								//! アニメーションＩＤ：通常待機
		private const	int				ENM044_ANM_ID_IDLE_LOOK			= 1;								//! アニメーションＩＤ：見る動作
		private const	int				ENM044_ANM_ID_IDLE1				= 2;								//! アニメーションＩＤ：見る構える動作
		private const	int				ENM044_ANM_ID_IDLE2				= 3;								//! アニメーションＩＤ：見る待機動作
		private const	int				ENM044_ANM_ID_IDLE3				= 4;								//! アニメーションＩＤ：見る攻撃動作
		private const	int				ENM044_ANM_ID_MOVE0				= 5;								//! アニメーションＩＤ：移動
		private const	int				ENM044_ANM_ID_DAMAGE0			= 6;								//! アニメーションＩＤ：ダメージ
		private const	int				ENM044_ANM_ID_DAMAGE1			= 7;								//! アニメーションＩＤ：ダウンダメージ開始
		private const	int				ENM044_ANM_ID_DAMAGE2			= 8;								//! アニメーションＩＤ：ダウンダメージ終了
		private const	int				ENM044_ANM_ID_CATCH0			= 9;								//! アニメーションＩＤ：つかみ動作
		private const	int				ENM044_ANM_ID_CATCH1			= 10;								//! アニメーションＩＤ：つかみ状態
		private const	int				ENM044_ANM_ID_ATTACK0			= 11;								//! アニメーションＩＤ：クロー攻撃
		private const	int				ENM044_ANM_ID_ATTACK1			= 12;								//! アニメーションＩＤ：まえびれ攻撃
		private const	int				ENM044_ANM_ID_ATTACK2			= 13;								//! アニメーションＩＤ：空中投げ
		private const	int				ENM044_ANM_ID_ATTACK3			= 14;								//! アニメーションＩＤ：ミサイル攻撃
		private const	int				ENM044_ANM_ID_ATTACK4			= 15;								//! アニメーションＩＤ：反撃：準備
		private const	int				ENM044_ANM_ID_ATTACK5			= 16;								//! アニメーションＩＤ：反撃：突撃
		private const	int				ENM044_ANM_ID_ATTACK6			= 17;								//! アニメーションＩＤ：反撃：着地
		private const	int				ENM044_ANM_ID_ATTACK7			= 18;								//! アニメーションＩＤ：反撃：回復
		private const	int				ENM044_ANM_ID_ATTACK8			= 19;								//! アニメーションＩＤ：反撃：開始
		private const	int				ENM044_ANM_ID_MAX				= 20;								//! アニメーションＩＤ：最大数

		/// <summary>
		/// Sizes of _mateTbl and _obsTbl. The enumeration callbacks store entries at the index they
		/// are handed, so that index has to stay below 16.
		/// </summary>
		private const	int				ENM044_ENM_NUM_MAX				= 16;								//! エネミー最大数
		private const	int				ENM044_OBS_NUM_MAX				= 16;								//! オブスタクル最大数

		private const	int				ENM044_BOOM_W					= 64;								//! ミサイル：幅
		private const	int				ENM044_BOOM_H					= 32;								//! ミサイル：高さ

		/// <summary>
		/// Row TIMER_ID_LOOK_IN of _g_aTimerTbl: while idling, the look clip is inserted after 180
		/// plus Randi(-60, 60) time units.
		/// </summary>
		private const	int				ENM044_IDLELOOK_IN_TIME			= 180;								//! 待機モーション：見る挿入：時間
		private const	int				ENM044_IDLELOOK_IN_TIME_RAND	= 60;								//! 待機モーション：見る挿入：時間ランダム

		/// <summary>
		/// Per-tick speed handed to BtlMath_LimitMoveByP2Speed_2D when S_ProcMoveNormal plans a
		/// walk.
		/// </summary>
		private const	float			ENM044_MOVE_SPEED				= 6.0f;								//! 移動モーション：移動量
		/// <summary>
		/// Non-version-4 walking: if the point beside the player is farther than 384, the walk
		/// length is re-rolled between 192 and 384, so the enemy closes in over several walks.
		/// </summary>
		private const	float			ENM044_MOVE_LENGTH_MIN			= 192.0f;							//! 移動モーション：移動距離：最小
		private const	float			ENM044_MOVE_LENGTH_MAX			= 384.0f;							//! 移動モーション：移動距離：最大
		/// <summary>
		/// Version 4 flees: when the player is closer than 288, it picks a flight distance between
		/// 288 and 384.
		/// </summary>
		private const	float			ENM044_MOVE_RUNAWAY_LENGTH_MIN	= 288.0f;							//! 移動モーション：逃走距離：最小
		private const	float			ENM044_MOVE_RUNAWAY_LENGTH_MAX	= 384.0f;							//! 移動モーション：逃走距離：最大
		/// <summary>
		/// Range for _GuardDmgCnt. In versions 3 and 5, each finished damage reaction decrements
		/// it, and the guard is armed when it reaches zero.
		/// </summary>
		private const	int				ENM044_GUARD_FROM_DAMAGE_RATIO_MIN = 2;								//! 被ダメ回数：最小数
		private const	int				ENM044_GUARD_FROM_DAMAGE_RATIO_MAX = 4;								//! 被ダメ回数：最大数

		/// <summary>
		/// Apex height given to a thrown player; an obstacle is given 128 instead, so its arc stays
		/// low.
		/// </summary>
		private const	float			ENM044_ATTACKTHROW_FLY_HIGH		= 768.0f;							//! 空中投げ攻撃モーション：放り投げ距離

		/// <summary>
		/// Flattening factor passed to BtlMath_Ellipse_Rad in S_SetMoveParam, so the effective
		/// speed of a move depends on its screen angle.
		/// </summary>
		private const	float			CMN_FLAT_X_Y					= 0.5f;								//! 平坦化係数

		/// <summary>
		/// Rows 0 and 1 of _g_aTimerTbl. The normal guard interval is 1500 ± up to 300; after
		/// damage a short 120 ± 30 timer is used. Guard starts only when both read zero.
		/// </summary>
		private const	int				CMN_IDLEGUARD_INTRTIMER			= 1500;								//! 待機モーション：防御挿入：隙間時間
		private const	int				CMN_IDLEGUARD_INTRTIMER_RND		= 300;								//! 待機モーション：防御挿入：隙間時間ランダム

		private const	int				CMN_IDLEGUARD_INTRTIMER_DMG		= 120;								//! 待機モーション：防御挿入：隙間時間（被ダメ時）
		private const	int				CMN_IDLEGUARD_INTRTIMER_RND_DMG	= 30;								//! 待機モーション：防御挿入：隙間時間ランダム（被ダメ時）

		/// <summary>
		/// How long the guard is held in IDLE_GURD_PHASE_WAIT: 180 plus Randi(-60, 60).
		/// </summary>
		private const	int				CMN_IDLEGURD_TIMER				= 180;								//! 待機モーション：防御挿入：防御時間
		private const	int				CMN_IDLEGURD_TIMER_RND			= 60;								//! 待機モーション：防御挿入：防御時間ランダム

		/// <summary>
		/// Row TIMER_ID_ATTCCLAW of _g_aTimerTbl: 300 plus a random offset of up to ±120.
		/// </summary>
		private const	int				CMN_ATTCCLAW_INTRTIMER			= 300;								//! 攻撃モーション：クロー攻撃：隙間時間
		private const	int				CMN_ATTCCLAW_INTRTIMER_RND		= 120;								//! 攻撃モーション：クロー攻撃：隙間時間ランダム
		/// <summary>
		/// Claw hit is spawned once the animation reaches frame 20, 96 units ahead in the facing
		/// direction. The punch hit comes at frame 24, also 96 ahead, and the punch step-in reuses
		/// frame 20.
		/// </summary>
		private const	int				CMN_ATTCCLAW_DMG_FRAME			= 20;								//! 攻撃モーション：クロー攻撃：当たりフレーム
		private const	float			CMN_ATTCCLAW_DMG_OFS_X			= 96.0f;							//! 攻撃モーション：クロー攻撃：当たり位置差分Ｘ
		private const	int				CMN_ATTCPNCH_DMG_FRAME			= 24;								//! 攻撃モーション：パンチ攻撃：当たりフレーム
		private const	float			CMN_ATTCPNCH_DMG_OFS_X			= 96.0f;							//! 攻撃モーション：パンチ攻撃：当たり位置差分Ｘ
		/// <summary>
		/// Throw approach: walk at 12 per tick and stop 96 units short of the target on the enemy's
		/// side (see S_SetMoveParam).
		/// </summary>
		private const	float			CMN_ATTCTHRW_SPEED				= 12.0f;							//! 攻撃モーション：空中投げ：移動スピード
		private const	float			CMN_ATTCTHRW_DIS				= 96.0f;							//! 攻撃モーション：空中投げ：得物との間隔
		/// <summary>
		/// Length of ATTC_THRW_PHASE_PUT in time units before the throw phase starts.
		/// </summary>
		private const	int				CMN_ATTCTHRW_PUT_TIMER			= 54;								//! 攻撃モーション：空中投げ：置くタイマー
		/// <summary>
		/// Catch radius around the catch point, which sits 120 units ahead of the enemy
		/// (CMN_ATTCCLAW_CATCH_OFS_X).
		/// </summary>
		private const	float			CMN_ATTCCLAW_PUTAREA			= 96.0f;							//! 攻撃モーション：空中投げ：捕まえられる範囲
		/// <summary>
		/// From this animation frame of the throw phase onward, the enemy's own attack hits are
		/// ignored again.
		/// </summary>
		private const	int				CMN_ATTCTHRW_HIT_IGNR_TIMER		= 30;								//! 攻撃モーション：空中投げ：ヒット無視タイマー
		/// <summary>
		/// Percent chance of aiming at the player when at least one grounded obstacle is available;
		/// with none, the player is always the target.
		/// </summary>
		private const	int				CMN_ATTCTHRW_RATIO_PLY			= 33;								//! 攻撃モーション：空中投げ：プレイヤーが狙われる確立
		private const	int				CMN_ATTCTHRW_CATCH_FRAME		= 20;								//! 攻撃モーション：空中投げ：つかめるフレーム
		private const	float			CMN_ATTCCLAW_CATCH_OFS_X		= 120.0f;							//! 攻撃モーション：空中投げ：つかめる位置差分Ｘ
		/// <summary>
		/// Row TIMER_ID_INTR_BOOM: at least 420 ± up to 180 time units between missile launches.
		/// </summary>
		private const	int				CMN_ATTCBOOM_INTRTIMER			= 420;								//! 攻撃モーション：ミサイル攻撃：隙間時間
		private const	int				CMN_ATTCBOOM_INTRTIMER_RND		= 180;								//! 攻撃モーション：ミサイル攻撃：隙間時間ランダム

		/// <summary>
		/// Counter rush tuning. The rush moves at 12 per tick, a damage area is spawned whenever
		/// (int)_cnt is a multiple of 16, and the rise lasts 16 time units.
		/// </summary>
		private	const	float			CMN_ATTCCUNT_SPEED				= 12.0f;							//! 攻撃モーション：反撃攻撃：下に移動するスピード
		private const	int				CMN_ATTCCUNT_DMG_DELAY			= 16;								//! 攻撃モーション：反撃攻撃：ダメージポインターが出現する間隔
		private const	int				CMN_ATTCCUNT_JMP_FRAME			= 16;								//! 攻撃モーション：反撃攻撃：ＥＮＭがジャンプする高さフレーム
		private const	float			CMN_ATTCCUNT_JMP_HIGH			= 96.0f;							//! 攻撃モーション：反撃攻撃：ＥＮＭがジャンプする高さ

		/// <summary>
		/// Request codes placed in a partner's _reqID by the thrower; S_ProcIdleNormal consumes
		/// REQ_ID_THRW and starts its own throw.
		/// </summary>
		private	const	int				REQ_ID_NON						= 0;								//! リクエストＩＤ：なし
		private	const	int				REQ_ID_THRW						= 1;								//! リクエストＩＤ：空中投げ

		/// <summary>
		/// Indexes into _timerTbl and rows of _g_aTimerTbl. A timer reading 0 means expired or
		/// ready, and every value must stay below TIMER_ID_MAX.
		/// </summary>
		private	const	int				TIMER_ID_INTR_GUARD				= 0;								//! タイマーＩＤ：防御間隔
		private	const	int				TIMER_ID_INTR_GUARD_DMG			= 1;								//! タイマーＩＤ：防御間隔（被ダメ）
		private	const	int				TIMER_ID_ATTCCLAW				= 2;								//! タイマーＩＤ：空爪攻撃間隔
		private	const	int				TIMER_ID_INTR_BOOM				= 3;								//! タイマーＩＤ：ミサイル間隔
		private	const	int				TIMER_ID_LOOK_IN				= 4;								//! タイマーＩＤ：見る間隔
		private	const	int				TIMER_ID_MAX					= 5;								//! タイマーＩＤ：最大数

		/// <summary>
		/// Guard phases stored in _phase. S_SetProc resets _phase to ATTC_CLAW_PHASE_START, which
		/// is 0 and matches the start phase of every process here.
		/// </summary>
		private const int IDLE_GURD_PHASE_START = 0;
		private const int IDLE_GURD_PHASE_WAIT = 1;
		private const int IDLE_GURD_PHASE_END = 2;

		/// <summary>
		/// Claw phases. Punch, throw and counter phases below also begin at 0, so a freshly
		/// registered process always enters its start case.
		/// </summary>
		private const	int				ATTC_CLAW_PHASE_START			= 0;								//! フェーズ：クロー攻撃：開始
		private const	int				ATTC_CLAW_PHASE_ATTACK			= 1;								//! フェーズ：クロー攻撃：攻撃
		private const	int				ATTC_CLAW_PHASE_END				= 2;								//! フェーズ：クロー攻撃：終点

		private const	int				ATTC_PNCH_PHASE_START			= 0;								//! フェーズ：パンチ攻撃：開始
		private const	int				ATTC_PNCH_PHASE_ATTACK			= 1;								//! フェーズ：パンチ攻撃：攻撃
		private const	int				ATTC_PNCH_PHASE_END				= 2;								//! フェーズ：パンチ攻撃：終点

		/// <summary>
		/// Throw phases. S_CallBack can force a partner straight into ATTC_THRW_PHASE_PUT from
		/// outside its own process.
		/// </summary>
		private const	int				ATTC_THRW_PHASE_START			= 0;								//! フェーズ：空中投げ：開始
		private const	int				ATTC_THRW_PHASE_MOVE			= 1;								//! フェーズ：空中投げ：移動
		private const	int				ATTC_THRW_PHASE_WAIT			= 2;								//! フェーズ：空中投げ：待機
		private const	int				ATTC_THRW_PHASE_PUT				= 3;								//! フェーズ：空中投げ：得物を上へ
		private const	int				ATTC_THRW_PHASE_THROW			= 4;								//! フェーズ：空中投げ：投げる
		private const	int				ATTC_THRW_PHASE_END				= 5;								//! フェーズ：空中投げ：終点

		/// <summary>
		/// Counter attack phases, entered only from the guard process of version 5 through
		/// _flag_cunt.
		/// </summary>
		private const	int				ATTC_CUNT_PHASE_START			= 0;								//! フェーズ：反撃攻撃：開始
		private const	int				ATTC_CUNT_PHASE_CHRG			= 1;								//! フェーズ：反撃攻撃：準備
		private const	int				ATTC_CUNT_PHASE_JUMP			= 2;								//! フェーズ：反撃攻撃：ジャンプ
		private const	int				ATTC_CUNT_PHASE_RUSH			= 3;								//! フェーズ：反撃攻撃：突進
		private const	int				ATTC_CUNT_PHASE_FALL			= 4;								//! フェーズ：反撃攻撃：落下
		private const	int				ATTC_CUNT_PHASE_LAND			= 5;								//! フェーズ：反撃攻撃：着地
		private const	int				ATTC_CUNT_PHASE_END				= 6;								//! フェーズ：反撃攻撃：終局

		/// <summary>
		/// Object flag set when the guard clip starts. It is cleared at guard end and at the start
		/// of the damage, blow, catch, release and special processes.
		/// </summary>
		private const	uint			OBJ_FLAG_GUARD					= 8u;								//! オブジェクトフラグ：防御
		/// <summary>
		/// Enemy type used with BtlEnm_CallBackEnmByType. Callbacks cast every monster of this type
		/// to ENM044.
		/// </summary>
		private const	int				ENM044_TYPE_ID					= 122;								//! エネミータイプ
		/// <summary>
		/// Timers tick only while the battle manager reports this sequence and the enemy is not
		/// switched off.
		/// </summary>
		private const	int				BTL_SEQ_ID_MAIN					= 2;								//! バトルシーケンス：メイン

		// --------------------------------------------------------------------
		// データメンバ定義
		private	int						mVersion;															//! バージョンＩＤ

		/// <summary>
		/// Effect sprite loaded from this enemy's own prefab by S_IsEffectSprite. It is shared by
		/// EffBoom and EffGuard, which switch it on and off.
		/// </summary>
		private	AnimSprite				mEffect;															//! アニメーションスプライト

		/// <summary>
		/// Last ID passed to the two-argument BtlAnm_SetAnm. The idle process, the counter jump and
		/// S_IsAttackThrowMate compare against it.
		/// </summary>
		private	int						_anmId;																//! 再生アニメーション

		/// <summary>
		/// Throw target. It is set in the throw START phase or handed over by a thrower to its
		/// partner, and cleared after launch or release.
		/// </summary>
		private	BattleObject			_objThrw;															//! 当てている得物
		/// <summary>
		/// Per-process counter. A value of 0 marks the first tick of a phase; many phases bump it
		/// to 1 there so their setup runs once, while others add GetDeltaTime.
		/// </summary>
		private	float					_cnt;																//! カウンタ
		private	float					_limit;																//! 設定値
		private	int						_phase;																//! 処理段階
		/// <summary>
		/// Current process. S_TickTimer and the partner callbacks compare it by delegate identity
		/// to learn what an instance is doing.
		/// </summary>
		private	System.Action			_pvProc;															//! プロセス起動アドレス

		private	int						_reqID;																//! リクエスト

		/// <summary>
		/// _Move is a per-tick delta added to the position by S_FuncMain every tick, so it must be
		/// zeroed whenever a walk ends or is interrupted.
		/// </summary>
		private	Vector3					_Next;																//! 移動先
		private	Vector3					_Move;																//! 移動方向
		/// <summary>
		/// Per-tick step computed by S_SetMoveParam. The throw and counter processes add it
		/// themselves instead of going through _Move.
		/// </summary>
		private	Vector3					_m;																	//! 要素分け移動量：「_obj.?」使用禁止
		/// <summary>
		/// Screen position the throw walk heads for: the target's position, or the landing point
		/// handed over by the previous thrower.
		/// </summary>
		private	Vector2					_move;																//! 移動ベクトル

		/// <summary>
		/// Hits left before the guard is armed in versions 3 and 5; rolled 2–4 and re-rolled each
		/// time it reaches zero.
		/// </summary>
		private	int						_GuardDmgCnt;														//! 防御状態の被ダメージカウンタ
		/// <summary>
		/// Set by S_FuncMain on StateGuard and consumed only by S_ProcIdleGuard.
		/// </summary>
		private	bool					_flag_guard;														//! 防御にすぐ移行するかどうかのフラグ
		/// <summary>
		/// Carries a guard hit over into the version 5 counter; every damage-type process clears
		/// it.
		/// </summary>
		private	bool					_flag_cunt;															//! 反撃状態を引き継ぐかどうかのフラグ
		/// <summary>
		/// Marks the instance responsible for the current throw. Damage, blow, catch, release,
		/// special and dead use it to release the whole throw group.
		/// </summary>
		private	bool					_flag_owner;														//! 攻撃の当事者フラグ
		private	bool					_flag_catch;														//! 得物をつかんだフラグ
		private	bool					_flag_thrw;															//! 空中投げ攻撃時に捕まえた相手を放り投げに参加するかどうかのフラグ
		private	bool					_flag_mate;															//! 空中投げ参加フラグ

		/// <summary>
		/// Attack parameters reused for each counter damage area; only the boost values and the
		/// resize are refreshed per spawn.
		/// </summary>
		private	BattleObject.AttackParam _atk;																//! アタックパラメータ

		/// <summary>
		/// Static, so shared by all instances. It is set when a Throw fiber launches and cleared in
		/// that fiber's settle, and it blocks new version 2 throws meanwhile.
		/// </summary>
		private	static			bool	_g_hdlThrw;															//! 空中投げ（投げ）を処理中かどうか
		/// <summary>
		/// Static flag read by S_IsAttackBoomSomeone_Callback alongside the per-instance process
		/// check.
		/// </summary>
		private	static			bool	_g_hdlBoom;															//! ミサイル中かどうか

		/// <summary>
		/// One-shot latches, reset when a clip starts, so each sound or hit fires once per
		/// animation even though the frame test stays true on later ticks.
		/// </summary>
		private	bool					_is_SE_044_guard;													//! SE鳴っているかどうか
		private	bool					_is_attack_claw;													//! クロー攻撃フラグ
		private	bool					_is_attack_punch_move;												//! パンチ攻撃フラグ
		private	bool					_is_attack_punch_damage;											//! パンチ攻撃フラグ
		private	bool					_is_attack_throw;													//! 空中投げ攻撃フラグ
		private	bool					_is_attack_boom;													//! ミサイル発射フラグ
		private	bool					_is_SE_044_boomerang;												//! SE鳴っているかどうか
		/// <summary>
		/// Scratch results written by the enumeration callbacks, reset before each enumeration.
		/// </summary>
		private	bool					_is_attack_throw_someone;											//! 空中投げを誰かがやっているかどうか
		private	bool					_is_attack_boom_someone;											//! ミサイル攻撃を誰かがやっているかどうか

		private	static	Dictionary<string, int>		xd			= null;

		// --------------------------------------------------------------------
		// テーブル群
		private			string[]		ENM044_PrefabName					=	//! プレハブ名 
			{
				/*ENM044_00_0		*/	   "Prefabs/Enemy/ENM044"												//! 標準版
			,	/*ENM044a_00_0		*/	   "Prefabs/Enemy/ENM044a"												//! 波動版
			,	/*ENM044b_00_0		*/	   "Prefabs/Enemy/ENM044b"												//! 守勢版
			,	/*ENM044c_00_0		*/	   "Prefabs/Enemy/ENM044c"												//! 自爆版
			,	/*ENM044d_00_0		*/	   "Prefabs/Enemy/ENM044d"												//! 反撃版
			};

		/// <summary>
		/// Standard version clip names, indexed by animation ID. Several IDs map to the same clip.
		/// </summary>
		private			string[]		ENM044_PrefabAnim					=	//! アニメーション名
			{
			/*ENM044_IDLE0		*/	"ENM044_00_0"															//! 通常待機
			,	/*ENM044_IDLE_LOOK	*/	"ENM044_00_1"															//! 見る動作
			,	/*ENM044_IDLE1		*/	"ENM044_00_0"															//! 見る構える動作
			,	/*ENM044_IDLE2		*/	"ENM044_00_0"															//! 見る待機
			,	/*ENM044_IDLE3		*/	"ENM044_00_0"															//! 見る攻撃
			,	/*ENM044_MOVE0		*/	"ENM044_01_0"															//! 移動
			,	/*ENM044_DAMAGE0	*/	"ENM044_02_0"															//! ダメージ
			,	/*ENM044_DAMAGE1	*/	"ENM044_02_1"															//! ダウンダメージ開始
			,	/*ENM044_DAMAGE2	*/	"ENM044_02_2"															//! ダウンダメージ終了
			,	/*ENM044_CATCH0		*/	"ENM044_02_3"															//! つかみ動作
			,	/*ENM044_CATCH1		*/	"ENM044_02_4"															//! つかみ状態
			,	/*ENM044_ATTACK0	*/	"ENM044_10_0"															//! クロー攻撃
			,	/*ENM044_ATTACK1	*/	"ENM044_10_0"															//! まえびれ攻撃
			,	/*ENM044_ATTACK2	*/	"ENM044_10_0"															//! 空中投げ
			,	/*ENM044_ATTACK3	*/	"ENM044_10_0"															//! ミサイル攻撃
			,	/*ENM044_ATTACK4	*/	"ENM044_10_0"															//! 反撃準備
			,	/*ENM044_ATTACK5	*/	"ENM044_10_0"															//! 反撃突撃
			,	/*ENM044_ATTACK6	*/	"ENM044_10_0"															//! 反撃着地
			,	/*ENM044_ATTACK7	*/	"ENM044_10_0"															//! 反撃回復
			,	/*ENM044_ATTACK8	*/	"ENM044_10_0"															//! 反撃開始
			};

		/// <summary>
		/// Version 2 clip names, same layout as the standard table.
		/// </summary>
		private			string[]		ENM044a_PrefabAnim					=	//! アニメーション名
			{
			/*ENM044_IDLE0		*/	"ENM044a_00_0"															//! 通常待機
			,	/*ENM044_IDLE_LOOK	*/	"ENM044a_00_1"															//! 見る動作
			,	/*ENM044_IDLE1		*/	"ENM044a_00_0"															//! 見る構える動作
			,	/*ENM044_IDLE2		*/	"ENM044a_00_0"															//! 見る待機
			,	/*ENM044_IDLE3		*/	"ENM044a_00_0"															//! 見る攻撃
			,	/*ENM044_MOVE0		*/	"ENM044a_01_0"															//! 移動
			,	/*ENM044_DAMAGE0	*/	"ENM044a_02_0"															//! ダメージ
			,	/*ENM044_DAMAGE1	*/	"ENM044a_02_1"															//! ダウンダメージ開始
			,	/*ENM044_DAMAGE2	*/	"ENM044a_02_2"															//! ダウンダメージ終了
			,	/*ENM044_CATCH0		*/	"ENM044a_02_3"															//! つかみ動作
			,	/*ENM044_CATCH1		*/	"ENM044a_02_4"															//! つかみ状態
			,	/*ENM044_ATTACK0	*/	"ENM044a_10_0"															//! クロー攻撃
			,	/*ENM044_ATTACK1	*/	"ENM044a_10_0"															//! まえびれ攻撃
			,	/*ENM044_ATTACK2	*/	"ENM044a_10_0"															//! 空中投げ
			,	/*ENM044_ATTACK3	*/	"ENM044a_10_0"															//! ミサイル攻撃
			,	/*ENM044_ATTACK4	*/	"ENM044a_10_0"															//! 反撃準備
			,	/*ENM044_ATTACK5	*/	"ENM044a_10_0"															//! 反撃突撃
			,	/*ENM044_ATTACK6	*/	"ENM044a_10_0"															//! 反撃着地
			,	/*ENM044_ATTACK7	*/	"ENM044a_10_0"															//! 反撃回復
			,	/*ENM044_ATTACK8	*/	"ENM044a_10_0"															//! 反撃開始
			};

		/// <summary>
		/// Version 3 clip names. Here the idle IDs 0–4 are the guard open, shrink, hold, return and
		/// normal clips used by S_ProcIdleGuard.
		/// </summary>
		private	string[]		ENM044b_PrefabAnim					=	//! アニメーション名
			{
			/*ENM044_IDLE0		*/	"ENM044b_00_0"															//! 全開防御
			,	/*ENM044_IDLE_LOOK	*/	"ENM044b_00_1"															//! 全開防御：縮む
			,	/*ENM044_IDLE1		*/	"ENM044b_00_2"															//! 全開防御：停止
			,	/*ENM044_IDLE2		*/	"ENM044b_00_3"															//! 全開防御：戻る
			,	/*ENM044_IDLE3		*/	"ENM044b_00_4"															//! 平常
			,	/*ENM044_MOVE0		*/	"ENM044b_01_0"															//! 移動
			,	/*ENM044_DAMAGE0	*/	"ENM044b_02_0"															//! ダメージ
			,	/*ENM044_DAMAGE1	*/	"ENM044b_02_1"															//! ダウンダメージ開始
			,	/*ENM044_DAMAGE2	*/	"ENM044b_02_2"															//! ダウンダメージ終了
			,	/*ENM044_CATCH0		*/	"ENM044b_02_3"															//! つかみ動作
			,	/*ENM044_CATCH1		*/	"ENM044b_02_4"															//! つかみ状態
			,	/*ENM044_ATTACK0	*/	"ENM044b_10_0"															//! クロー攻撃
			,	/*ENM044_ATTACK1	*/	"ENM044b_10_0"															//! まえびれ攻撃
			,	/*ENM044_ATTACK2	*/	"ENM044b_10_0"															//! 空中投げ
			,	/*ENM044_ATTACK3	*/	"ENM044b_10_0"															//! ミサイル攻撃
			,	/*ENM044_ATTACK4	*/	"ENM044b_10_0"															//! 反撃準備
			,	/*ENM044_ATTACK5	*/	"ENM044b_10_0"															//! 反撃突撃
			,	/*ENM044_ATTACK6	*/	"ENM044b_10_0"															//! 反撃着地
			,	/*ENM044_ATTACK7	*/	"ENM044b_10_0"															//! 反撃回復
			,	/*ENM044_ATTACK8	*/	"ENM044b_10_0"															//! 反撃開始
			};

		/// <summary>
		/// Version 4 clip names, same layout as the standard table.
		/// </summary>
		private	string[]		ENM044c_PrefabAnim					=	//! アニメーション名
			{
			/*ENM044_IDLE0		*/	"ENM044c_00_0"															//! 通常待機
			,	/*ENM044_IDLE_LOOK	*/	"ENM044c_00_1"															//! 見る動作
			,	/*ENM044_IDLE1		*/	"ENM044c_00_0"															//! 見る構える動作
			,	/*ENM044_IDLE2		*/	"ENM044c_00_0"															//! 見る待機
			,	/*ENM044_IDLE3		*/	"ENM044c_00_0"															//! 見る攻撃
			,	/*ENM044_MOVE0		*/	"ENM044c_01_0"															//! 移動
			,	/*ENM044_DAMAGE0	*/	"ENM044c_02_0"															//! ダメージ
			,	/*ENM044_DAMAGE1	*/	"ENM044c_02_1"															//! ダウンダメージ開始
			,	/*ENM044_DAMAGE2	*/	"ENM044c_02_2"															//! ダウンダメージ終了
			,	/*ENM044_CATCH0		*/	"ENM044c_02_3"															//! つかみ動作
			,	/*ENM044_CATCH1		*/	"ENM044c_02_4"															//! つかみ状態
			,	/*ENM044_ATTACK0	*/	"ENM044c_10_0"															//! クロー攻撃
			,	/*ENM044_ATTACK1	*/	"ENM044c_10_0"															//! まえびれ攻撃
			,	/*ENM044_ATTACK2	*/	"ENM044c_10_0"															//! 空中投げ
			,	/*ENM044_ATTACK3	*/	"ENM044c_10_0"															//! ミサイル攻撃
			,	/*ENM044_ATTACK4	*/	"ENM044c_10_0"															//! 反撃準備
			,	/*ENM044_ATTACK5	*/	"ENM044c_10_0"															//! 反撃突撃
			,	/*ENM044_ATTACK6	*/	"ENM044c_10_0"															//! 反撃着地
			,	/*ENM044_ATTACK7	*/	"ENM044c_10_0"															//! 反撃回復
			,	/*ENM044_ATTACK8	*/	"ENM044c_10_0"															//! 反撃開始
			};

		/// <summary>
		/// Version 5 clip names; only this table gives distinct clips to the counter IDs
		/// ATTACK4–ATTACK8.
		/// </summary>
		private	string[]		ENM044d_PrefabAnim					=	//! アニメーション名
			{
			/*ENM044_IDLE0		*/	"ENM044d_00_0"															//! 通常待機
			,	/*ENM044_IDLE_LOOK	*/	"ENM044d_00_1"															//! 見る動作
			,	/*ENM044_IDLE1		*/	"ENM044d_00_2"															//! 見る構える動作
			,	/*ENM044_IDLE2		*/	"ENM044d_00_3"															//! 見る待機
			,	/*ENM044_IDLE3		*/	"ENM044d_00_4"															//! 見る攻撃
			,	/*ENM044_MOVE0		*/	"ENM044d_01_0"															//! 移動
			,	/*ENM044_DAMAGE0	*/	"ENM044d_02_0"															//! ダメージ
			,	/*ENM044_DAMAGE1	*/	"ENM044d_02_1"															//! ダウンダメージ開始
			,	/*ENM044_DAMAGE2	*/	"ENM044d_02_2"															//! ダウンダメージ終了
			,	/*ENM044_CATCH0		*/	"ENM044d_02_3"															//! つかみ動作
			,	/*ENM044_CATCH1		*/	"ENM044d_02_4"															//! つかみ状態
			,	/*ENM044_ATTACK0	*/	"ENM044d_10_0"															//! クロー攻撃
			,	/*ENM044_ATTACK1	*/	"ENM044d_10_0"															//! まえびれ攻撃
			,	/*ENM044_ATTACK2	*/	"ENM044d_10_0"															//! 空中投げ
			,	/*ENM044_ATTACK3	*/	"ENM044d_10_0"															//! ミサイル攻撃
			,	/*ENM044_ATTACK4	*/	"ENM044d_11_0"															//! 反撃準備
			,	/*ENM044_ATTACK5	*/	"ENM044d_11_1"															//! 反撃突撃
			,	/*ENM044_ATTACK6	*/	"ENM044d_11_2"															//! 反撃着地
			,	/*ENM044_ATTACK7	*/	"ENM044d_11_3"															//! 反撃回復
			,	/*ENM044_ATTACK8	*/	"ENM044d_11_4"															//! 反撃開始
			};

		// プレファブテーブル

		///
		///　バージョン０専用（標準版）
		///
		private enum	ENM044_prefab								//! 標準アニメーションテーブル列挙型
		{
			/// <summary>
			/// Clip indexes inside the standard prefab's sprite, addressed by number through the
			/// effect sprite.
			/// </summary>
			ENM044_00_0							= 0				//! 00:通常
		,	ENM044_00_1							= 1				//! 01:見る動作
		,	ENM044_01_0							= 2				//! 10:見る構える動作
		,	ENM044_02_0							= 3				//! 20:見る待機
		,	ENM044_02_1							= 4				//! 21:見る待機
		,	ENM044_02_2							= 5				//! 22:見る待機
		,	ENM044_02_3							= 6				//! 23:見る攻撃
		,	ENM044_02_4							= 7				//! 24:移動
		,	ENM044_10_0							= 8				//! 30:ダメージ
		};

		///
		///　バージョン１専用（波動版）
		///
		private enum	ENM044a_prefab								//! 波動アニメーションテーブル列挙型
		{
			/// <summary>
			/// Clip indexes for the version 2 prefab.
			/// </summary>
			ENM044a_00_0						= 0				//! 00:通常
		,	ENM044a_00_1						= 1				//! 01:見る動作
		,	ENM044a_01_0						= 2				//! 10:見る構える動作
		,	ENM044a_02_0						= 3				//! 20:見る待機
		,	ENM044a_02_1						= 4				//! 21:見る待機
		,	ENM044a_02_2						= 5				//! 22:見る待機
		,	ENM044a_02_3						= 6				//! 23:見る攻撃
		,	ENM044a_02_4						= 7				//! 24:移動
		,	ENM044a_10_0						= 8				//! 30:ダメージ
		};

		///
		///　バージョン２専用（守勢版）
		///
		private enum	ENM044b_prefab								//! 守勢アニメーションテーブル列挙型
		{
			/// <summary>
			/// Clip indexes for the version 3 prefab. EffGuard plays ENM044b_00eff_0 on mEffect,
			/// which S_IsEffectSprite loads from this version's own prefab.
			/// </summary>
			ENM044b_00_0						= 0				//! 00:展開：防御（防御時）
		,	ENM044b_00_1						= 1				//! 00:展開：防御（防御終了時）
		,	ENM044b_00_2						= 2				//! 00:展開：防御（防御終了時）
		,	ENM044b_00_3						= 3				//! 00:展開：防御（防御終了時）
		,	ENM044b_00_4						= 4				//! 04:展開終了時
		,	ENM044b_00eff_0						= 5				//! 05:展開モーションボール
		,	ENM044b_01_0						= 6				//! 10:見る構える動作
		,	ENM044b_02_0						= 7				//! 20:見る待機
		,	ENM044b_02_1						= 8				//! 21:見る待機
		,	ENM044b_02_2						= 9				//! 22:見る待機
		,	ENM044b_02_3						= 10			//! 23:見る攻撃
		,	ENM044b_02_4						= 11			//! 24:移動
		,	ENM044b_10_0						= 12			//! 30:ダメージ
		};

		///
		///　バージョン３専用（自爆版）
		///
		private enum	ENM044c_prefab								//! 自爆アニメーションテーブル列挙型
		{
			/// <summary>
			/// Clip indexes for the version 4 prefab. EffBoom plays ENM044c_10_1, and only version
			/// 4 launches missiles, so the index matches the loaded prefab.
			/// </summary>
			ENM044c_00_0						= 0				//! 00:通常
		,	ENM044c_00_1						= 1				//! 01:見る動作
		,	ENM044c_01_0						= 2				//! 10:見る構える動作
		,	ENM044c_02_0						= 3				//! 20:見る待機
		,	ENM044c_02_1						= 4				//! 21:見る待機
		,	ENM044c_02_2						= 5				//! 22:見る待機
		,	ENM044c_02_3						= 6				//! 23:見る攻撃
		,	ENM044c_02_4						= 7				//! 24:移動
		,	ENM044c_10_0						= 8				//! 30:ダメージ
		,	ENM044c_10_1						= 9				//! 31:攻撃
		};

		///
		///　バージョン４専用（反撃版）
		///
		private enum	ENM044d_prefab								//! 反撃アニメーションテーブル列挙型
		{
			/// <summary>
			/// Clip indexes for the version 5 prefab, with counter clips 12–16.
			/// </summary>
			ENM044d_00_0						= 0
		,	ENM044d_00_1						= 1
		,	ENM044d_00_2						= 2
		,	ENM044d_00_3						= 3
		,	ENM044d_00_4						= 4
		,	ENM044d_01_0						= 5
		,	ENM044d_02_0						= 6
		,	ENM044d_02_1						= 7
		,	ENM044d_02_2						= 8
		,	ENM044d_02_3						= 9
		,	ENM044d_02_4						= 10
		,	ENM044d_10_0						= 11
		,	ENM044d_11_0						= 12
		,	ENM044d_11_1						= 13
		,	ENM044d_11_2						= 14
		,	ENM044d_11_3						= 15
		,	ENM044d_11_4						= 16
		};

		// タイマーテーブル
		private			float[]			_timerTbl							= new float[TIMER_ID_MAX];			//! タイマーテーブル

		// タイマー初期化テーブル
		private			int[,]			_g_aTimerTbl						=									//! タイマーテーブル
			{
			/*TIMER_ID_INTR_GUARD		*/ { CMN_IDLEGUARD_INTRTIMER		, CMN_IDLEGUARD_INTRTIMER_RND		} 		//! タイマー：防御間隔
			,/*TIMER_ID_INTR_GUARD_DMG	*/ { CMN_IDLEGUARD_INTRTIMER_DMG	, CMN_IDLEGUARD_INTRTIMER_RND_DMG	} 		//! タイマー：防御間隔（被ダメ）
			,/*TIMER_ID_ATTCCLAW		*/ { CMN_ATTCCLAW_INTRTIMER			, CMN_ATTCCLAW_INTRTIMER_RND			} 		//! タイマー：空爪攻撃間隔
			,/*TIMER_ID_INTR_BOOM		*/ { CMN_ATTCBOOM_INTRTIMER			, CMN_ATTCBOOM_INTRTIMER_RND			} 		//! タイマー：ミサイル間隔
			,/*TIMER_ID_LOOK_IN			*/ { ENM044_IDLELOOK_IN_TIME		, ENM044_IDLELOOK_IN_TIME_RAND		} 		//! タイマー：見る間隔
			};

		// ターゲットテーブル：プレイヤー以外
		private			ENM044[]		_mateTbl							= new ENM044[ENM044_ENM_NUM_MAX];	//! ターゲットテーブル：プレイヤー以外 - エネミー
		/// <summary>
		/// Grounded obstacles collected by S_GetAttackThrowObsRand_Callback, from which one is
		/// picked at random.
		/// </summary>
		private			BattleObs[]		_obsTbl								= new BattleObs[ENM044_OBS_NUM_MAX];// ターゲットテーブル：プレイヤー以外 - オブスタクル

		/**
		 *	コンストラクタ
		 *	@param	paramId		パラメータＩＤ
		 *	@param	x			ｘ座標値
		 *	@param	y			ｙ座標値
		 */
		public ENM044( int paramId, float x, float y ) : base( paramId, x, y ) 
		{
		}

		// --------------------------------------------------------------------
		// 事前定義
		private	static			int		_g_cntAttcThrw				= 0;								//! 空中投げ：総数


		/**
		 *	初期化
		 */
		public override void OnInitialize()
		{
			// The base setup runs first. IGNORE then keeps the monster untouchable until
			// S_ProcAppear finishes and deletes the flag.
			base.OnInitialize();

			// 無敵モードで初期化
			this.BattleMonster.SetFlag( BattleObject.eFlag.IGNORE );
		}

		/**
		 *	解放
		 */
		public override void OnRelease()
		{
			// エフェクトの解放
			BtlAnm_Leave( ref mEffect );

			// The effect sprite is released before the base release.
			base.OnRelease();
		}

		/**
		 *	起動
		 */
		public override void OnStart()
		{
			// 各種バージョンの設定（引数をそのままＩＤに使用）
			string sVer	= mParam[ Params.Member.Version ];
			          // Lower-casing makes "K" match too. Any other text goes to int.Parse, which
			          // throws on non-numeric input, and a number outside 0–4 later indexes
			          // ENM044_PrefabName out of range.
			          sVer	= sVer.ToLower();
			if ( sVer == "k" ) mVersion	= ENM044_VER_ID_VER5;
			else               mVersion	= int.Parse( sVer );
			// The version must be set before base.OnStart, because GetPrefabName reads mVersion.
			SetVersion( mVersion );

			// プレハブのロード
			base.OnStart( GetPrefabName() );
		}

		/**
		 *	ダメージ開始
		 */
		public override void OnDamage()
		{
			// ダメージ状態へ
			mNextState = StateDamage;

			// Each On* handler only records mNextState; S_FuncMain applies it on its next tick and
			// then runs the matching process.
			base.OnDamage();
		}

		/**
		 *	ブロー開始
		 */
		public override void OnBlow()
		{
			// ブロー状態へ
			mNextState = StateBlow;

			base.OnBlow();
		}


		/**
		 *	捕まり開始
		 */
		public override void OnCatch()
		{
			// 捕まり状態へ
			mNextState = StateCatch;

			base.OnCatch();
		}


		/**
		 *	投げ開始
		 */
		public override void OnThrow()
		{
			// 投げ状態へ
			mNextState = StateThrow;

			base.OnThrow();
		}


		/**
		 *	ガード開始
		 */
		public override void OnGuard()
		{
			// ガード状態へ
			mNextState = StateGuard;

			base.OnGuard();
		}


		/**
		 *	死亡開始
		 */
		public override void OnDead()
		{
			// 死亡状態へ
			mNextState = StateDead;

			base.OnDead();
		}

		/**
		 *	起動処理：オーバーライド
		 */
		protected override void boot()
		{
			// ステートの初期化
			mNextState						= string.Empty;

			// ファンクションの登録
			S_FuncInit();
			// The process slot is not set here; S_FuncInit fills it through
			// S_SetProc(S_ProcAppear).
			Next( PIPELINE_MAIN,			S_FuncMain );													// メインのファンクション
			Next( PIPELINE_DRAW,			S_FuncDraw );													// 描画ファンクション
		}

		/**
		 *	片付け処理：オーバーライド
		 */
		protected override void settle()
		{
			// Ｆｉｂｅｒファンクションの片付け
			S_FuncTerm();

			// マネージャから削除
			BattleMonster.RemoveMonster( BattleMonster.WORLD_ID.UG, this );
		}

		/**
		 *	プレハブ取得
		 */
		private string GetPrefabName()
		{
			// Valid only for versions 0–4, the length of ENM044_PrefabName.
			return ENM044_PrefabName[ mVersion ];
		}

		///
		///　アニメーションテーブル：現在体制参照
		///
		private string[] GetAnimTable()
		{
			// Any version outside 0–3 falls through to the version 5 table.
			if ( mVersion == ENM044_VER_ID_STD )  return ( ENM044_PrefabAnim  );
			if ( mVersion == ENM044_VER_ID_VER2 ) return ( ENM044a_PrefabAnim );
			if ( mVersion == ENM044_VER_ID_VER3 ) return ( ENM044b_PrefabAnim );
			if ( mVersion == ENM044_VER_ID_VER4 ) return ( ENM044c_PrefabAnim );
			return ( ENM044d_PrefabAnim );
		}

		/**
		 *	アニメーション再生
		 *	@param	id		アニメーションＩＤ
		 *  @param	eoa		アニメーションエンド時の挙動（上位 0:アニメ維持 1:最終フレーム維持 2:最初に戻る）
		*/
		private void BtlAnm_SetAnm( int id, int eoa )
		{
			// _anmId is recorded before playback so later comparisons see the newly requested
			// clip.
			_anmId = id;
			BtlAnm_SetAnm( GetAnimTable()[ id ] );
		}

		/**
		 *	バージョン確認
		 */
		private bool VER_IS_STD()   { return ( mVersion == ENM044_VER_ID_STD ); }
		/// <summary>
		/// Version predicates. VER_IS_V3V5 groups the two guarding variants, which share the punch,
		/// guard insertion and damage counting.
		/// </summary>
		private bool VER_IS_VER2()  { return ( mVersion == ENM044_VER_ID_VER2 ); }
		private bool VER_IS_VER3()  { return ( mVersion == ENM044_VER_ID_VER3 ); }
		private bool VER_IS_VER4()  { return ( mVersion == ENM044_VER_ID_VER4 ); }
		private bool VER_IS_VER5()  { return ( mVersion == ENM044_VER_ID_VER5 ); }
		private bool VER_IS_V3V5()  { return ( VER_IS_VER3() || VER_IS_VER5() ); }

		/**
		 *	空中投げ攻撃カウント用
		 */
		private	void S_ClrAttackThrowCnt() { _g_cntAttcThrw = 0; }											//! 空中投げカウント用：クリア
		/// <summary>
		/// Static throw counter shared by all instances. Zero means nobody has started a throw, and
		/// a new throw then picks its own target.
		/// </summary>
		private	void S_IncAttackThrowCnt() { _g_cntAttcThrw++; }											//! 空中投げカウント用：インクリメント
		private	int  S_GetAttackThrowCnt() { return( _g_cntAttcThrw ); }									//! 空中投げカウント用：現在のカウント取得

		/**
		 *	空中投げ管理用
		 */
		private	void S_SetTaskThrowHandle() { _g_hdlThrw = true; }											//! 空中投げ（投げ）を処理中かどうか：登録
		/// <summary>
		/// Static throw-in-flight flag; the Throw fiber's throw_term calls the reset.
		/// </summary>
		private	bool S_GetTaskThrowHandle() { return( _g_hdlThrw ); }										//! 空中投げ（投げ）を処理中かどうか：取得
		private	void S_ResTaskThrowHandle_Callback() { _g_hdlThrw = false; }								//! 空中投げ（投げ）を処理中かどうか：解除：コールバック用

		/**
		 *	ミサイル用
		 */
		private	void S_SetTaskBoomHandle() { _g_hdlBoom = true; }											//! ミサイル処理かどうか：登録
		private	bool S_GetTaskBoomHandle() { return( _g_hdlBoom ); }										//! ミサイル処理かどうか：取得
		/// <summary>
		/// Static missile flag, with register, query and reset helpers.
		/// </summary>
		private	void S_ResTaskBoomHandle_Callback() { _g_hdlBoom = false; }									//! ミサイル処理かどうか：解除：コールバック用

		///
		///　エフェクト用ＡＮＩＭ確認
		///
		private bool S_IsEffectSprite()
		{
			// On the first call the sprite is created and hidden, and false is returned so the
			// calling process returns and retries on the next tick.
			if ( mEffect == null )
			{
				BtlAnm_Entry( ref mEffect, GetPrefabName() );
				BtlAnm_Active( mEffect, false );
				return( false );
			}
			return ( true );
		}


		/**
		 *	プロセス登録
		 */
		private void S_SetProc( System.Action pvProc )
		{
			// The new process is registered first, the common process state reset next, and then
			// _pvProc, _phase and _cnt are set, so the new process starts in phase 0 with a zero
			// counter.
			Next( PIPELINE_PROC, pvProc );																	// プロセスのファンクション
			BtlEnm_InitProc();																				// プロセスの初期化
			_pvProc = pvProc;																				// プロセスの値を取っておく
			_phase = ATTC_CLAW_PHASE_START;																	// 段階
			_cnt  = 0.0f;																					// カウンタ
		}

		/**
		 *	通常プロセス登録
		 */
		private void S_SetProcAction()
		{
			// Half the time the enemy plays the look animation, otherwise it walks.
			if ( Randi( 100 ) < 50 ) S_SetProc( S_ProcIdleLook );											// 見る動作
			else                     S_SetProc( S_ProcMoveNormal );											// 移動モーション
		}

		/**
		 *	攻撃プロセス登録
		 */
		private void S_SetProcAttack()
		{
			// Each version tries its own attack. If the range test fails, or a version 2 throw is
			// already running, control falls to S_SetProcAction.
			if ( VER_IS_STD() )											// 標準：クロー攻撃
			{
				if ( S_IsAttackClawRangeInPly() )						// クロー攻撃範囲に入っていたら
				{
					S_SetProc( S_ProcAttackClaw );						// クロー攻撃：以降の処理を登録
					return;												// 抜ける
				}
			}
			else if ( VER_IS_VER2() )
			{
				// Version 2 has no range check: it throws whenever no instance is in the throw
				// process and no Throw fiber is active.
				if ( ! S_IsAttackThrowSomeone() )
				{
					S_SetProc( S_ProcAttackThrow );
					return;
				}
			}
			else if ( VER_IS_V3V5() )									// 守勢・反撃：パンチ攻撃
			{
				if ( S_IsAttackPunchRangeInPly() )						// パンチ攻撃範囲に入っていたら
				{
					S_SetProc( S_ProcAttackPunch );						// パンチ攻撃：以降の処理を登録
					return;												// 抜ける
				}
			}

			S_SetProcAction();																		// 通常行動へ
		}

		/**
		 *	登場：プロセス
		 */
		private void S_ProcAppear()
		{
			// While the shared appear routine keeps returning true the enemy stays invulnerable;
			// when it ends, IGNORE is lifted and idling starts.
			if ( ! BtlEnm_ProcAppear() )
			{
				this.BattleMonster.DeleteFlag( BattleObject.eFlag.IGNORE );

				S_SetProc( S_ProcIdleNormal );
			}
		}

		/**
		 *	通常モーション：プロセス
		 */
		private void S_ProcIdleNormal()
		{
			// _cnt stays 0 only until the first tick that reaches the counter step at the end, so
			// the idle clip and look timer are set up once per entry.
			if ( _cnt == 0 )
			{
				BtlAnm_SetAnm( ENM044_ANM_ID_IDLE0, 0 );
				_limit = BtlEnm_GetFrq();
				S_ResetTimer( TIMER_ID_LOOK_IN );
			}

			// 追跡
			BtlEnm_Flip2Ply();

			// While the look clip plays, every other decision waits; when it ends the idle clip
			// and a fresh look delay are restored.
			if ( _anmId == ENM044_ANM_ID_IDLE_LOOK )														// 見るアニメーション中は
			{
				if ( BtlAnm_IsEnd() )																	// 終わったら通常待機へ
				{
					BtlAnm_SetAnm( ENM044_ANM_ID_IDLE0, 0 );
					S_ResetTimer( TIMER_ID_LOOK_IN );
				}
				return;
			}

			// 遠くの空中投げ
			if ( _reqID == REQ_ID_THRW )																// 遠くの空中投げのリクエストが来ると
			{
				_reqID = REQ_ID_NON;																	// リクエストを忘れる
				S_SetProc( S_ProcAttackThrow );
				return;																					// 抜ける
			}

			// 守勢
			if ( VER_IS_V3V5() )																			// バージョン３・５なら
			{
				// Both guard timers must read 0. Normally the 1500-ish interval runs out first;
				// after enough damage S_ProcDamage clears it and arms the 120-ish timer, so the
				// guard follows a hit within about 120 time units.
				if ( S_CheckTimer( TIMER_ID_INTR_GUARD ) && S_CheckTimer( TIMER_ID_INTR_GUARD_DMG ) )	// 防御挿入の時間になっていたら
				{
					S_ResetTimer( TIMER_ID_INTR_GUARD );												// タイマーを再設定
					S_SetProc( S_ProcIdleGuard );														// 待機：防御状態へ
					return;																				// 抜ける
				}
			}

			// バージョン４はバンバンボール
			if ( VER_IS_VER4() )
			{
				// A missile needs its timer expired, the player inside the forward box and no
				// other missile in flight from this enemy type.
				if ( S_CheckTimer( TIMER_ID_INTR_BOOM ) && S_IsAttackBoomRangeInPly() && ! S_IsAttackBoomSomeone() )
				{
					S_ResetTimer( TIMER_ID_INTR_BOOM );
					S_SetProc( S_ProcAttackBoom );														// ミサイル攻撃へ
					return;																				// 抜ける
				}
			}

			// 見る動作へ
			if ( S_CheckTimer( TIMER_ID_LOOK_IN ) )
			{
				BtlAnm_SetAnm( ENM044_ANM_ID_IDLE_LOOK, 1 );											// 見る動作へ
				return;
			}

			// リミット時間を超えたら
			if ( _cnt >= _limit )
			{
				if ( BtlEnm_GetFrq() != 0 )																// 攻撃可能なら
				{
					S_SetProcAttack();																	// 攻撃へ
				}
				else
				{
					S_SetProcAction();																	// 攻撃以外
				}
			}
			else																						// リミット時間を超えていなかったら
			{
				_cnt += GetDeltaTime;																	// カウンタを回す
			}
		}

		/**
		 *	見る動作：プロセス
		 */
		private void S_ProcIdleLook()
		{
			// Incrementing _cnt makes the clip start only once.
			if ( _cnt == 0.0f )
			{
				_cnt++;
				BtlAnm_SetAnm( ENM044_ANM_ID_IDLE_LOOK, 1 );											// 見る動作
			}

			// 追跡
			BtlEnm_Flip2Ply();

			if ( BtlAnm_IsEnd() )
			{
				S_SetProc( S_ProcIdleNormal );															// 通常へ
			}
		}

		/**
		 *	防御モーション：プロセス
		 */
		private void S_ProcIdleGuard()
		{
			// The guard effect needs mEffect, so the first tick after creating it is spent
			// waiting.
			if ( ! S_IsEffectSprite() ) return;															// エフェクト関係を使用するので、生成されていなかったら遅らせる

			// 追跡
			BtlEnm_Flip2Ply();

			// 防御に至ったという情報が入ったら
			if ( _flag_guard )																			// 特別にガードしていたら
			{
				_flag_guard = false;
				if ( VER_IS_VER3() )																		// 守勢版なら
				{
					Enm044_SetEffGuard();																// 防御エフェクト
				}
				else if ( VER_IS_VER5() )																// 反撃版なら
				{
					_flag_cunt	= true;																	// 反撃へ引き継ぐ
					_phase	= IDLE_GURD_PHASE_END;														// 防御終了へ
					_cnt	= 0.0f;
				}
			}

			switch( _phase )
			{
				case IDLE_GURD_PHASE_START:																// 防御開始
					if ( _cnt == 0 )
					{
						_cnt++;
						// The guard flag is raised on the first tick of the open clip and stays
						// until the end phase or a damage-type process clears it.
						BtlAnm_SetAnm( ENM044_ANM_ID_IDLE1, 1 );										// 防御突入
						BtlObj_SetFlag( OBJ_FLAG_GUARD );
						_is_SE_044_guard = false;
					}

					// The guard sound plays once, at frame 16 of the open clip.
					if ( BtlAnm_GetFrame() >= 16 && ! _is_SE_044_guard )
					{
						_is_SE_044_guard = true;
						BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_guard, _obj_x );
					}

					if ( BtlAnm_IsEnd() )
					{
						_phase	= IDLE_GURD_PHASE_WAIT;													// 防御時間へ
						_cnt	= 0.0f;																	// カウンタ
					}
					break;

				case IDLE_GURD_PHASE_WAIT:																// 防御中
					if ( _cnt == 0 )
					{
						BtlAnm_SetAnm( ENM044_ANM_ID_IDLE2, 0 );										// 防御待機
						// The hold length is rolled once per guard, for example 180 − 40 = 140
						// time units.
						_limit = CMN_IDLEGURD_TIMER + Randi( -CMN_IDLEGURD_TIMER_RND, CMN_IDLEGURD_TIMER_RND );	// 時間を設定
					}

					if ( _cnt >= _limit )													// リミットタイムに達したら
					{
						_phase	= IDLE_GURD_PHASE_END;														// 防御終了へ
						_cnt = 0f;																// カウンタリセット
					}
					else																				// 時間を超えていなかったら
					{
						_cnt += GetDeltaTime;															// カウンタを回す
					}
					break;

				case IDLE_GURD_PHASE_END:																// 防御終了
					if ( _cnt == 0 )
					{
						// The closing clip starts once and the guard flag is dropped at the same
						// time.
						_cnt++;
						BtlAnm_SetAnm( ENM044_ANM_ID_IDLE3, 1 );										// 防御終了
						BtlObj_ResFlag( OBJ_FLAG_GUARD );
					}

					if ( BtlAnm_IsEnd() )
					{
						// After the closing clip, version 5 with a pending guard hit goes to the
						// counter attack; in every other case the enemy returns to idle.
						if ( _flag_cunt )				// バージョン５：反撃が終わっていなければ
						{
							_flag_cunt	= false;						// バージョン５：反撃終了フラグ
							S_SetProc( S_ProcAttackCount );		// 待機：反撃状態へ
						}
						else											// バージョン５：反撃は終わっていたら
						{
							S_SetProc( S_ProcIdleNormal );													// 通常へ
						}
					}
					break;
			}
		}

		/**
		 *	移動モーション：プロセス
		 */
		private void S_ProcMoveNormal()
		{
			// Movement is planned once on entry: a target point is set in _Next and a per-tick
			// delta in _Move, which S_FuncMain applies.
			if ( _cnt == 0 )
			{
				if ( VER_IS_VER4() )																		// バージョン４の時は逃げるような動き
				{
					int msk;
					int i;

					// 逃走処理
					float ply_len = BtlMath_LengthP2_2D( _obj, _ply );
					// Very close to the player, it rolls a 288–384 distance and takes a bit mask
					// of usable directions from BtlObj_SafeMoveAngle. Each of the 32 bits is an
					// 11.25° step, and 32 × 11.25 = 360.
					if ( ply_len < ENM044_MOVE_RUNAWAY_LENGTH_MIN )
					{
						ply_len = Randf( ENM044_MOVE_RUNAWAY_LENGTH_MIN, ENM044_MOVE_RUNAWAY_LENGTH_MAX );
						msk = BtlObj_SafeMoveAngle( _ply, ply_len, BTLENM_GVA );
					}
					else
					{
						// Farther away, it rolls a short 96–192 hop and clears every direction bit
						// whose end point would land within 288 of the player.
						ply_len = Randf( 96.0f, 192.0f );
						msk =  BtlObj_SafeMoveAngle( _obj, ply_len, BTLENM_GVA );
					    for ( i = 0; i < 32; i++ )
					    {
							if ( (msk & (1 << i)) == 0 ) continue;
							Vector2 pos = BtlMath_Ellipse_Deg( i * 11.25f, ply_len, BTLENM_GVA );
							pos.x += _obj_x;
							pos.y += _obj_y;
							if ( BtlMath_LengthP2_2D( pos, _ply ) < ENM044_MOVE_RUNAWAY_LENGTH_MIN )		// プレイヤーに近づく方向は除外
							{
								msk &= ~(1 << (i & 31));
							}
						}
					}

					// 移動方向
					int mask = msk;
					// A random set bit is chosen. Randi over the bit count gives rnd_msk, and the
					// loop counts set bits down to it. For mask 0b10110 and rnd_msk 1, bit 1 is
					// skipped and the loop stops at i = 2, giving 22.5°. An empty mask never
					// breaks and ends with i = 32, which is 360°.
					int rnd_msk = Randi( MATH_CountPopulation( (uint)mask ) );
					for ( i = 0; i < 32; i++ )
					{
						if ( (mask & 1 ) != 0 )
						{
							if ( rnd_msk == 0 ) break;
							rnd_msk--;
						}
						mask = mask >> 1;
					}
					_Next = BtlMath_Ellipse_Deg( i * 11.25f, ply_len, BTLENM_GVA );
					_Next = _Next + _obj;
				}
				else
				{
					// Angle to the player, and a point 96 units from the player on the enemy's
					// side. For example, at 600 units away that point is roughly 500 away, which
					// exceeds 384, so a 192–384 step toward the player is rolled instead.
					float deg = BtlMath_RadToDeg( BtlMath_AngleP2_2D( _obj, _ply ) );						// プレイヤーとの角度を計算
					Vector2 pos = BtlMath_Ellipse_Deg( deg + 180.0f, 96.0f, BTLENM_GVA );				// プレイヤー補正値
					pos.x += _ply_x;																		// プレイヤーからの距離は一定
					pos.y += _ply_y;
					float dist = BtlMath_LengthP2_2D( _obj, pos );											// 得物との距離
					if ( dist > ENM044_MOVE_LENGTH_MAX )													// 最大が超えていたら
					{
						dist = Randf( ENM044_MOVE_LENGTH_MIN, ENM044_MOVE_LENGTH_MAX );						// 距離をランダムに決める
					}

					_Next = BtlMath_Circle_Deg( deg, dist );												// 移動先
					_Next = _Next + _obj;																	// 補正
				}

				// The returned frame count becomes _limit and _Move receives the per-tick delta;
				// facing follows the sign of its x.
				_limit = BtlMath_LimitMoveByP2Speed_2D( ref _Move, _obj, _Next, ENM044_MOVE_SPEED );
				BtlEnm_SetFlipH( _Move.x > 0.0f );														// 向き転換
				
				// モーションを歩行にする
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_move, _obj_x );
				BtlAnm_SetAnm( ENM044_ANM_ID_MOVE0, 0 );												// 移動アニメーション
			}

			// When the walk time runs out, _Move is zeroed before returning to idle; otherwise
			// S_FuncMain keeps moving the enemy.
			if ( _cnt >= _limit )
			{
				_Move = Vector3.zero;																	// 移動しない
				S_SetProc( S_ProcIdleNormal );															// 通常へ
			}
			else
			{
				_cnt += GetDeltaTime;																	// カウンタを回す
			}
		}

		/**
		 *	クロー攻撃：プロセス
		 */
		private void S_ProcAttackClaw()
		{
			// START shows the move clip for one tick and then hands over to the attack phase.
			switch ( _phase )
			{
				case ATTC_CLAW_PHASE_START:																// クロー攻撃開始
					BtlAnm_SetAnm( ENM044_ANM_ID_MOVE0, 0 );											// 移動アニメーション
					BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_move, _obj_x );

					_phase = ATTC_CLAW_PHASE_ATTACK;													// クロー攻撃：攻撃へ
					_cnt = 0;																			// カウンタ初期化
					break;

				case ATTC_CLAW_PHASE_ATTACK:															// クロー攻撃攻撃中
					if ( _cnt == 0 )
					{
						_cnt++;
						
						BtlAnm_SetAnm( ENM044_ANM_ID_ATTACK0, 1 );										// クロー攻撃アニメーション

						BtlEnm_Flip2Ply();																// 敵フリッピング
						BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_attack0, _obj_x );
						_is_attack_claw	= false;
					}

					// The claw hit is placed 96 units ahead in the current facing, once per swing.
					if ( BtlAnm_GetFrame() >= CMN_ATTCCLAW_DMG_FRAME && ! _is_attack_claw )			// クロー攻撃：当たるはずのフレームが来たら
					{
						_is_attack_claw	= true;
						Vector3 pos = _obj;
						if ( Orient == Rigidbody.ORIENT.L ) pos.x -= CMN_ATTCCLAW_DMG_OFS_X;
						else               pos.x += CMN_ATTCCLAW_DMG_OFS_X;
						BtlDmgEnm_LocateID( DamageParam.eDamageID.ENM044_UG_CLAW, pos );				// クロー攻撃ダメージ
					}

					if ( BtlAnm_IsEnd() )																// アニメーションが終わったら
					{
						_phase = ATTC_CLAW_PHASE_END;													// 終局へ
						_cnt = 0;																		// カウンタ初期化
					}
					break;

				// The claw ends in idle. The punch, by contrast, ends in the guard process.
				case ATTC_CLAW_PHASE_END:																// クロー攻撃の終局
					S_SetProc( S_ProcIdleNormal );														// 待機へ
					break;

			}
		}


		/**
		 *	パンチ攻撃：プロセス
		 */
		private void S_ProcAttackPunch()
		{
			// The punch is used by versions 3 and 5; ending in S_ProcIdleGuard means every punch
			// is followed by a guard.
			switch ( _phase )
			{
				case ATTC_PNCH_PHASE_START:																// パンチ攻撃開始
					BtlAnm_SetAnm( ENM044_ANM_ID_MOVE0, 0 );											// 移動アニメーション
					BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_move, _obj_x );

					_phase = ATTC_CLAW_PHASE_ATTACK;													// パンチ攻撃：攻撃へ
					_cnt = 0;																			// カウンタ初期化
					break;

				case ATTC_PNCH_PHASE_ATTACK:															// パンチ攻撃攻撃中
					if ( _cnt == 0 )
					{
						_cnt++;
						
						BtlAnm_SetAnm( ENM044_ANM_ID_ATTACK1, 1 );										// パンチ攻撃アニメーション

						BtlEnm_Flip2Ply();																// 敵フリッピング
						BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_attack1_B, _obj_x );
						_is_attack_punch_move	= false;
						_is_attack_punch_damage	= false;
					}

					int now_frame = BtlAnm_GetFrame();
					// At frame 20 the enemy steps forward once by 96 / 8 = 12 units, and at frame
					// 24 the punch hit appears 96 ahead.
					if ( now_frame >= CMN_ATTCCLAW_DMG_FRAME && ! _is_attack_punch_move )			// パンチ攻撃：踏み込むフレームが来たら
					{
						_is_attack_punch_move	= true;
						if ( Orient == Rigidbody.ORIENT.L ) _obj_x -= CMN_ATTCPNCH_DMG_OFS_X / 8;
						else               _obj_x += CMN_ATTCPNCH_DMG_OFS_X / 8;
					}

					if ( now_frame >= CMN_ATTCPNCH_DMG_FRAME && ! _is_attack_punch_damage )			// パンチ攻撃：当たるはずのフレームが来たら
					{
						_is_attack_punch_damage	= true;
						Vector3 pos = _obj;
						if ( Orient == Rigidbody.ORIENT.L ) pos.x -= CMN_ATTCPNCH_DMG_OFS_X;
						else               pos.x += CMN_ATTCPNCH_DMG_OFS_X;
						BtlDmgEnm_LocateID( DamageParam.eDamageID.ENM044_UG_PUNCH, pos );				// パンチ攻撃ダメージ
					}

					if ( BtlAnm_IsEnd() )																// アニメーションが終わったら
					{
						_phase = ATTC_PNCH_PHASE_END;													// 終局へ
						_cnt = 0;																		// カウンタ初期化
					}
					break;

				case ATTC_PNCH_PHASE_END:																// パンチ攻撃の終局
					S_SetProc( S_ProcIdleGuard );														// 防御へ
					break;

			}
		}


		/**
		 *　空中投げ前のコールバック
		 */
		private void S_CallBack( ENM044 enm )
		{
			// Called from a Throw fiber on the partner shortly before the thrown object lands, so
			// the partner skips its wait and starts its catch swing at once.
			enm._phase = ATTC_THRW_PHASE_PUT;														// 相手の空中投げ：得物を上へ
			enm._cnt = 0.0f;																		// カウンタ
		}

		/**
		 *	空中投げ：プロセス
		 */
		private void S_ProcAttackThrow()
		{
			switch ( _phase )
			{
				case ATTC_THRW_PHASE_START:																// 空中投げ攻撃開始
					// Only the first thrower, with the static count at 0, chooses a target. Later
					// participants rely on _objThrw handed over by the previous thrower and go
					// back to idle if none was given.
					if ( S_GetAttackThrowCnt() == 0 )													// カウンタが0なら
					{
						BattleObs obs = S_GetAttackThrowObsRand();										// この判定は最初にオブスタクルが走っている時だけ
						// With no grounded obstacle the player is chosen; otherwise the player has
						// a 33 in 100 chance and the obstacle is picked by
						// S_GetAttackThrowObsRand.
						if ( obs == null || Randi( 100 ) < CMN_ATTCTHRW_RATIO_PLY ) _objThrw = BattlePlayer.GetBattlePlayer;
						else                                                        _objThrw = obs;
						_move = _objThrw.ScreenPosition;													// 得物の位置
					}
					else
					if ( _objThrw == null )																// カウンタが1以上で得物が0なら
					{
						S_SetProc( S_ProcIdleNormal );													// 待機へ
						break;
					}

					// The shared count rises with each participant; S_AllClearAttackThrow is the
					// only place that resets it, apart from initialisation.
					S_IncAttackThrowCnt();																// 攻撃数をインクリメント
					_flag_owner	= true;																	// 攻撃の当事者フラグ：ON
					_flag_thrw	= true;																	// 空中投げ参加開始
					_phase = ATTC_THRW_PHASE_MOVE;														// 空中投げ攻撃：移動へ
					_cnt = 0;																			// カウンタ初期化
					break;

				case ATTC_THRW_PHASE_MOVE:																// 空中投げ攻撃移動中
					if ( _cnt == 0 )																	// 最初
					{
						BtlAnm_SetAnm( ENM044_ANM_ID_MOVE0, 0 );										// 移動アニメーションへ
						BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_move, _obj_x );
						
						// 移動を始めたら
						_limit = S_SetMoveParam( _move, CMN_ATTCTHRW_DIS, CMN_ATTCTHRW_SPEED );			// 移動フレームと移動ベクトルを取る
						// _limit comes from S_SetMoveParam, which also fills _m with the per-tick
						// step toward a point 96 short of _move.
						BtlEnm_SetFlipH( _move.x > _obj_x );						// 得物の方へ向く
					}

					// _m is added here directly, because _Move stays zero during the throw.
					_obj = _obj + _m;																	// 移動値を加算
					if ( _cnt >= _limit )																// 移動時間が終わったら
					{
						_phase = ATTC_THRW_PHASE_WAIT;													// 空中投げ攻撃：待機へ
						_cnt = 0;																		// カウンタ初期化
					}
					else																				// 移動時間が終わってない場合
					{
						_cnt += GetDeltaTime;															// カウンタを回す
					}
					break;

				case ATTC_THRW_PHASE_WAIT:																// 空中投げ攻撃待機
					if ( _cnt == 0 )
					{
						_cnt++;
						BtlAnm_SetAnm( ENM044_ANM_ID_IDLE0, 0 );										// 待機へ
						BtlEnm_SetFlipH( _move.x > _obj_x );											// 得物の方へ向く
					}

					// The enemy waits until the target is at most 48 above the ground; this phase
					// has no timeout of its own.
					if ( _objThrw.ZOffset <= 48.0f )													// 得物が低ければ
					{
						_phase = ATTC_THRW_PHASE_PUT;													// 空中投げ攻撃：得物を上へ
						_cnt = 0;																		// カウンタ初期化
					}
					break;

				case ATTC_THRW_PHASE_PUT:																// 空中投げ攻撃投げ開始
					
					if ( _cnt == 0 )																	// 初回時
					{
						BtlAnm_SetAnm( ENM044_ANM_ID_ATTACK2, 1 );										// 空中投げモーション：上下
						BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_attack2_A01, _obj_x );
						_limit = CMN_ATTCTHRW_PUT_TIMER;												// リミット設定
						_is_attack_throw	= false;
					}

					// つかめるフレームで判定
					if ( BtlAnm_GetFrame() >= CMN_ATTCTHRW_CATCH_FRAME && ! _is_attack_throw )			// 空中投げ攻撃：当たるはずのフレームが来たら
					{
						_is_attack_throw	= true;
						Vector3 pos = _obj;
						if ( BtlObj_IsDirLt() ) pos.x -= CMN_ATTCCLAW_CATCH_OFS_X;
						else                    pos.x += CMN_ATTCCLAW_CATCH_OFS_X;
						if ( ! BtlObj_IsInvalid( _objThrw ) &&
							 BtlMath_LengthP2_2D( _objThrw.ScreenPosition, pos ) <= CMN_ATTCCLAW_PUTAREA )
						{
							// If the player is already caught or blown, direct damage is applied
							// first. Every branch here ends with _flag_catch set, so being in
							// range alone decides the catch.
							if      ( _objThrw.Type == BattleObject.eBattleObjectType.PLAYER )
							{
								if ( _objThrw.IsFlag( BattleObject.eFlag.CATCH ) || _objThrw.IsFlag( BattleObject.eFlag.DMG_BLOW ) )
								{
									if      ( BtlDmgEnm_DirectPlyID( DamageParam.eDamageID.ENM044_UG_THROW_CLAW, pos ) == 1 ) _flag_catch	= true;
									else                                                                                      _flag_catch	= true;
								}
								else
								{
									_flag_catch	= true;
								}
							}
							else
							{
								_flag_catch	= true;
							}
							if ( _flag_catch )
							{
								// The target is pinned at the catch point with zero inertia and
								// zero height. A player also gets the CATCH flag, a damage request
								// and PainFrame; any other object gets a CATCH request.
								_objThrw.InertiaVector = Vector2.zero;
								_objThrw.ScreenPosition = pos;
								_objThrw.ZOffset = 0.0f;
								if ( _objThrw.Type == BattleObject.eBattleObjectType.PLAYER )
								{
									_objThrw.SetFlag( BattleObject.eFlag.CATCH );
									_objThrw.SetRequest( BattleObject.eRequestType.DAMAGE );
									_objThrw.PainFrame = BTLENM_GVA;
								}
								else
								{
									_objThrw.SetRequest( BattleObject.eRequestType.CATCH );
								}
							}
						}
					}

					// The swing lasts CMN_ATTCTHRW_PUT_TIMER (54) time units, whether or not
					// anything was caught.
					if ( _cnt >= _limit )																// タイマーが過ぎたら
					{
						_phase = ATTC_THRW_PHASE_THROW;													// 空中投げ攻撃：投げるへ
						_cnt = 0;																		// カウンタ初期化
					}
					else																				// タイマーを超えないなら
					{
						_cnt += GetDeltaTime;															// カウンタを回す
					}

					break;

				case ATTC_THRW_PHASE_THROW:																// 空中投げ攻撃投げ開始
					
					if ( _cnt == 0 )
					{
						_cnt++;

						// With no target the switch is left, but _cnt is already 1, so the setup
						// is not retried and later ticks only wait for the clip to end.
						if ( _objThrw == null ) break;													// 相手がいなければ抜ける
						BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_attack2_A02, _obj_x );
						
						// 投げ位置を決める
						Vector3 pos = Vector3.zero;														// ターゲット位置
						Vector3 outR = Vector3.zero;													// 投げ範囲の下限
						Vector3 outL = Vector3.zero;													// 投げ範囲の上限
						// The throw area spans 384 units each way around the enemy. Both corners
						// are clipped to the field using the target's thickness, a random point is
						// rolled between them and then clipped once more.
						outR.x = _obj_x - 384.0f;
						outL.x = _obj_x + 384.0f;
						outR.y = _obj_y - 384.0f;
						outL.y = _obj_y + 384.0f;
						outR = BtlFld_ClipPos( outR, _objThrw.Thick, _objThrw.Thick / 2.0f );
						outL = BtlFld_ClipPos( outL, _objThrw.Thick, _objThrw.Thick / 2.0f );
						pos.x = Randf( outR.x, outL.x );
						pos.y = Randf( outR.y, outL.y );

						pos.z = 0.0f;
						pos = BtlFld_ClipPos( pos, _objThrw.Thick, _objThrw.Thick / 2.0f );

						// The enemy's own attack hits are enabled for the throw and ignored again
						// from frame 30.
						BtlEnm_SetHitIgnore( false );													// 攻撃ヒット有効化

						// 得物を放り投げる
						if ( _flag_catch )
						{
							// The partner is picked before the damage result is known, so a
							// partner can be found but not used.
							ENM044	mate = S_GetAttackThrowMateRand();										// 投げ攻撃に参加できる相棒を取る
							int res = 0;																// ダメージ結果

							// Throw構造体引数
							ENM044.ARG_ENM044		arg;																// 渡す引数
							arg.obj					= null;																// BattleObject
							arg.thrw				= Vector2.zero;																// 放り投げる位置
							arg.high				= 0.0f;																// 放り投げる高さ
							arg.func				= false;
							arg.pprm				= null;

							if ( _objThrw.Type == BattleObject.eBattleObjectType.PLAYER )			// プレイヤーだったら
							{
								// res is the direct damage result for a player. It is forced to 0
								// when the player's Gravity is zero or above, and then the player
								// is only released.
								res = BtlDmgEnm_DirectPlyID( DamageParam.eDamageID.ENM044_UG_THROW_THRW, _obj );		// ダメージを受けて投げられるとき
								if ( _objThrw.Gravity >= 0.0f ) res = 0;
							}

							// Hand-off to a partner. The partner gets a throw request, the landing
							// point, the same target and the owner role, and this instance keeps
							// _flag_mate so its END phase leaves the shared state alone.
							if ( _objThrw.Type == BattleObject.eBattleObjectType.PLAYER && res == 1 && mate != null )		// プレイヤー：ダメージ + 相棒がいたら
							{
								_flag_mate			= true;												// 相棒に引き継いだフラグ
								_flag_owner			= false;											// 当事者フラグは相棒に譲る
								mate._reqID			= REQ_ID_THRW;												// リクエストを保留させる
								mate._move			= pos;													// 落下地点へ向かわせる
								mate._objThrw		= _objThrw;												// 相棒と同じ得物を狙う。
								mate._flag_owner	= true;												// 相棒の当事者フラグ
								arg.func			= true;
								arg.pprm			= mate;
							}

							arg.obj				= _objThrw;												// 対象オブジェクト
							// A player is thrown to the rolled point with a 768 apex; any other
							// object is thrown at the player's position with a low 128 apex.
							if ( _objThrw.Type == BattleObject.eBattleObjectType.PLAYER )			// プレイヤーなら
							{
								arg.thrw.x			= pos.x;
								arg.thrw.y			= pos.y;
								arg.high			= ENM044_ATTACKTHROW_FLY_HIGH;							// 高く放り上げる
							}
							else																	// プレイヤー以外
							{
								arg.thrw.x			= _ply_x;
								arg.thrw.y			= _ply_y;
								arg.high			= 128.0f;												// 地面を這うような移動にする
							}

							// Only a damaged player or an obstacle is launched. A Throw fiber is
							// started and the static in-flight flag is set, and this instance then
							// drops its reference.
							if ( _objThrw.Type == BattleObject.eBattleObjectType.PLAYER && res == 1 )		// プレイヤーの場合：ダメージを受けて投げられるとき
							{
								BtlEnm044_Thrw( arg );			    										// オブジェクトを放り投げる
								S_SetTaskThrowHandle();													// 放り投げるタスク
								_objThrw = null;														// 保持参照を忘れる
							}
							else if ( _objThrw.Type == BattleObject.eBattleObjectType.OBSTACLE )	// オブスタクルの場合
							{
								// An obstacle that is still moving under inertia is not launched;
								// its reference is dropped either way.
								if ( _objThrw.InertiaVector == Vector2.zero )						// 慣性がなければ
								{
									BtlEnm044_Thrw( arg );			    									// オブジェクトを放り投げる
									S_SetTaskThrowHandle();												// 放り投げるタスク
								}
								_objThrw = null;														// 保持参照を忘れる
							}
							else																	// ダメージを受けていない場合
							{
								// A player who took no throw damage is released in place: the
								// CATCH flag and PainFrame are cleared.
								_objThrw.DeleteFlag( BattleObject.eFlag.CATCH );
								_objThrw.PainFrame = 0.0f;												// 補正
								_flag_catch = false;													// 捕まったフラグがＯＦＦ
							}
						}
					}

					if ( BtlAnm_GetFrame() >= CMN_ATTCTHRW_HIT_IGNR_TIMER )
					{
						BtlEnm_SetHitIgnore( true );													// 攻撃ヒット無効化
					}

					if ( BtlAnm_IsEnd() )																// アニメーションが終わったら
					{
						_phase = ATTC_THRW_PHASE_END;													// 空中投げ攻撃：終局へ
						_cnt = 0;																		// カウンタ初期化
					}
					break;

				// Without a hand-off this instance clears every participant and the shared count.
				// With one, the partner's later END phase does the clearing.
				case ATTC_THRW_PHASE_END:																// 空中投げ攻撃終局
					_flag_owner	= false;																// 空中投げを開始していたＥＮＭ
					_flag_catch	= false;																// つかむを開始していたＥＮＭ

					if ( ! _flag_mate )																// 相棒がいなければ
					{
						S_AllClearAttackThrow();								// 攻撃開始していた数字をクリア
					}
					S_SetProc( S_ProcIdleNormal );														// 待機へ
					break;

			}
		}

		/**
		 *	ミサイル攻撃：プロセス
		 */
		private void S_ProcAttackBoom()
		{
			///
			///　エフェクト関係を使用するので、生成されていなかったら遅らせる
			///
			if ( ! S_IsEffectSprite() ) return;

			// The clip, sound and facing are set once and both latches are reset for this launch.
			if ( _cnt == 0.0f )																			// ミサイル攻撃開始
			{
				_cnt++;
				BtlAnm_SetAnm( ENM044_ANM_ID_ATTACK3, 1 );												// ミサイルモーション
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_attack3_C01, _obj_x );
				BtlEnm_Flip2Ply();																		// 敵フリッピング
				_is_attack_boom			= false;
				_is_SE_044_boomerang	= false;
			}
			
			// アニメーションの途中で、ミサイルブーメランを起動する
			if ( BtlAnm_GetFrame() >= 20 && ! _is_attack_boom )
			{
				_is_attack_boom = true;
				Enm044_SetEffBoom();																	// ブーメランエフェクトを発生
			}
			
			// The boomerang sound plays once, at frame 66.
			if ( BtlAnm_GetFrame() >= 66 && ! _is_SE_044_boomerang )
			{
				_is_SE_044_boomerang = true;
				BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_boomerang, _obj_x );
			}
			
			if ( BtlAnm_IsEnd() )																		// アニメーションが終わったら
			{
				S_SetProc( S_ProcIdleNormal );															// 待機へ
			}
		}

		/**
		 *	反撃攻撃：プロセス
		 */
		private void S_ProcAttackCount()
		{
			// START sets DefenceUp to 0 and puts collision to sleep for the jump and rush. LAND
			// restores 100 and wakes collision.
			switch( _phase )
			{
				case ATTC_CUNT_PHASE_START:																// 反撃攻撃開始
					this.BattleMonster.DefenceUp	= 0;												// 守備力設定
					BtlCol_Sleep( true );
					_phase	= ATTC_CUNT_PHASE_CHRG;													// 反撃攻撃：準備へ
					_cnt	= 0.0f;																		// カウンタ
					break;

				case ATTC_CUNT_PHASE_CHRG:																// 反撃攻撃準備
					if ( _cnt == 0 )
					{
						_cnt++;
						// The counter start clip plays in full before the jump.
						BtlAnm_SetAnm( ENM044_ANM_ID_ATTACK8, 1 );										// 反撃開始へ
						BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_attack4_D_start, _obj_x );
					}
					if ( BtlAnm_IsEnd() )
					{
						_phase	= ATTC_CUNT_PHASE_JUMP;													// 反撃攻撃：ジャンプへ
						_cnt	= 0.0f;																		// カウンタ
					}
					break;

				case ATTC_CUNT_PHASE_JUMP:																// 反撃攻撃ジャンプ
					if ( _cnt == 0 )
					{
						_cnt++;
						BtlAnm_SetAnm( ENM044_ANM_ID_ATTACK4, 1 );										// 反撃突入の準備
						// Gravity is turned off and the enemy rises 6 per tick. With a delta of 1,
						// _cnt runs 1 through 16, giving 16 rises, or 96 units, before the rush.
						BtlEnm_SetGvaEnable( false );
						_m.z	= 6.0f;															// 上昇量
						_limit	= CMN_ATTCCUNT_JMP_FRAME;													// ジャンプフレーム
					}
					// After the jump-prepare clip ends, the rush clip loops for the rest of the
					// rise.
					if ( _anmId == ENM044_ANM_ID_ATTACK4 && BtlAnm_IsEnd() )
					{
						BtlAnm_SetAnm( ENM044_ANM_ID_ATTACK5, 0 );										// 反撃突撃モーション
					}
					_obj_z	= _obj_z + _m.z;														// 移動値を加算
					if ( _cnt >= _limit )															// 移動時間が終わったら
					{
						_phase	= ATTC_CUNT_PHASE_RUSH;													// 反撃攻撃：突進へ
						_cnt	= 0.0f;																	// カウンタ
					}
					else																				// 移動時間が終わってない場合
					{
						_cnt += GetDeltaTime;															// カウンタを回す
					}
					break;
				case ATTC_CUNT_PHASE_RUSH:																// 反撃攻撃突進
					if ( _cnt == 0 )															// 移動を始めたら
					{
						BtlAnm_SetAnm( ENM044_ANM_ID_ATTACK5, 0 );										// 反撃突撃モーションへ

						// 移動を始めたら
						Vector3 pos = _ply;															// 移動先
						pos.z += 48.0f;																// 上
						// The rush aims 48 above the player. The +15 keeps the same _m step for 15
						// more time units, so the enemy carries on past the target.
						_limit = S_SetMoveParam( pos, 0.0f, CMN_ATTCCUNT_SPEED );						// 移動フレームと移動ベクトルを取る
						_limit += 15.0f;															// 補正+15ﾌﾚｰﾑ
					}
					_obj	= _obj + _m;															// 移動値を加算
					// Damage areas appear whenever the truncated counter is a multiple of 16,
					// including the first tick at 0; with a delta of 1 that is at 0, 16, 32 and so
					// on.
					if ( (int)_cnt % CMN_ATTCCUNT_DMG_DELAY == 0 )										// 一定間隔
					{
						Vector3 size = DamageParam.GetDamageParam( DamageParam.eDamageID.ENM044_UG_COUNTER ).Size;

						// 攻撃力アップ
						_atk.AttackUp			= this.BattleMonster.AttackUp;						// 攻撃力アップを調整
						_atk.AttackDown			= this.BattleMonster.AttackDown;						// 攻撃力ダウンを調整
						// Each counter damage area is three times its table size and carries this
						// monster's current attack boosts.
						_atk.ReSizeAttack		= size * 3.0f;										// 再サイズの設定

						// 攻撃出現
						BtlDmgEnm_LocateID( DamageParam.eDamageID.ENM044_UG_COUNTER, _atk, _obj );				// カウンター攻撃
					}
					if ( _cnt >= _limit )															// 移動時間が終わったら
					{
						_phase	= ATTC_CUNT_PHASE_FALL;													// 反撃攻撃：落下へ
						_cnt	= 0.0f;																// カウンタ
					}
					else																				// 移動時間が終わってない場合
					{
						_cnt += GetDeltaTime;															// カウンタを回す
					}
					break;

				case ATTC_CUNT_PHASE_FALL:																// 反撃攻撃落下
					if ( _cnt == 0 )
					{
						_cnt++;
						BtlAnm_SetAnm( ENM044_ANM_ID_ATTACK6, 1 );										// 反撃着地
						BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_attack4_D_end, _obj_x );
					}
					if ( BtlAnm_IsEnd() )															// アニメーションが終わったら
					{
						_phase	= ATTC_CUNT_PHASE_LAND;													// 反撃攻撃：着地へ
						_cnt	= 0.0f;																	// カウンタ
					}
					break;

				case ATTC_CUNT_PHASE_LAND:																// 反撃攻撃着地
					if ( _cnt == 0 )																	// 最初
					{
						_cnt++;
						BtlAnm_SetAnm( ENM044_ANM_ID_ATTACK7, 1 );										// 反撃回復
						// Landing turns gravity back on, sets DefenceUp to 100 and wakes
						// collision.
						BtlEnm_SetGvaEnable( true );													// ＥＮＭの重力起動可能
						this.BattleMonster.DefenceUp	= 100;											// 守備力アップを切る
						BtlCol_Sleep( false );
					}
					if ( BtlAnm_IsEnd() )															// アニメーションが終わったら
					{
						_phase	= ATTC_CUNT_PHASE_END;													// 攻撃終局へ
						_cnt	= 0.0f;																	// カウンタ初期化
					}
					break;

				case ATTC_CUNT_PHASE_END:																// 反撃攻撃終局
					S_SetProc( S_ProcIdleNormal );														// 通常へ
					break;
			}
		}

		/**
		 *	被ダメージ：プロセス
		 */
		private void S_ProcDamage()
		{
			// First tick of a hit: damage and attack hits are disabled, the guard is dropped, a
			// pending counter is cancelled, an owned throw group is released and any walk is
			// stopped.
			if ( _cnt == 0 )
			{
				_cnt++;
				BtlEnm_SetDmgIgnore( true );															// ダメージ判定無効化
				BtlEnm_SetHitIgnore( true );															// 攻撃判定無効化
				BtlObj_ResFlag( OBJ_FLAG_GUARD );														// 防御フラグを解除
				_flag_cunt = false;																		// 反撃状態を引き継がない
				if ( _flag_owner )																		// 空中投げで投げていたら
				{
					S_AllClearAttackThrow();															// 投げ攻撃の実行者を全員開放
				}
				_Move = Vector3.zero;																	// 移動値クリア
			}

			// When the shared damage routine finishes, versions 3 and 5 count the hit. The counter
			// is re-rolled to 2–4 whenever it reaches 0, so it stays at least 1 between hits. For
			// example, with 2 the guard is armed by the second hit.
			if ( ! BtlEnm_ProcDamage( ENM044_ANM_ID_DAMAGE0 ) )
			{
				if ( VER_IS_V3V5() )
				{
					if ( --_GuardDmgCnt == 0 )															// 防御挿入の設定
					{
						// Clearing the long timer makes it read as expired, and the short timer
						// then decides when the guard follows.
						S_ClrTimer( TIMER_ID_INTR_GUARD );												// タイマーを初期化
						S_ResetTimer( TIMER_ID_INTR_GUARD_DMG );										// 守勢状態を挿入する設定
						_GuardDmgCnt = Randi( ENM044_GUARD_FROM_DAMAGE_RATIO_MIN, ENM044_GUARD_FROM_DAMAGE_RATIO_MAX );
					}
				}
				S_SetProc( S_ProcIdleNormal );															// 待機へ
			}
		}

		/**
		 *	被ブロー：プロセス
		 */
		private void S_ProcBlow()
		{
			if ( _cnt == 0 )
			{
				_cnt++;
				BtlEnm_SetDmgIgnore( true );															// ダメージ判定無効化
				BtlEnm_SetHitIgnore( true );															// 攻撃判定無効化
				BtlObj_ResFlag( OBJ_FLAG_GUARD );														// 防御フラグを解除
				_flag_cunt = false;																		// 反撃状態を引き継がない
				if ( _flag_owner )																		// 空中投げで投げていたら
				{
					S_AllClearAttackThrow();															// 投げ攻撃の実行者を全員開放
				}
				_Move = Vector3.zero;																	// 移動値クリア
			}

			// After a blow the guard timers are armed the same way for every version, though only
			// versions 3 and 5 read them in S_ProcIdleNormal.
			if ( ! BtlEnm_ProcBlow( ENM044_ANM_ID_CATCH0 ) )
			{
				S_ClrTimer( TIMER_ID_INTR_GUARD );														// タイマーを初期化
				S_ResetTimer( TIMER_ID_INTR_GUARD_DMG );												// 守勢状態を挿入する設定
				S_SetProc( S_ProcIdleNormal );															// 待機へ
			}
		}

		/**
		 *	被捕獲：プロセス
		 */
		private void S_ProcCatch()
		{
			if ( _cnt == 0 )
			{
				_cnt++;
				BtlObj_ResFlag( OBJ_FLAG_GUARD );														// 防御フラグを解除
				this.BattleMonster.DefenceUp	= 100;													// 守備力アップを切る
				_flag_cunt	= false;																	// 反撃状態を引き継がない
				if ( _flag_owner )																		// 空中投げで投げていたら
				{
					S_AllClearAttackThrow();															// 投げ攻撃の実行者を全員開放
				}
				_Move = Vector3.zero;																	// 移動値クリア
			}

			// When being held ends, the enemy goes into the release process rather than straight
			// to idle.
			if ( ! BtlEnm_ProcCatch( ENM044_ANM_ID_CATCH0 ) )
			{
				S_SetProc( S_ProcRelease );																// 解放状態へ
			}
		}

		/**
		 *	解放：プロセス
		 */
		private void S_ProcRelease()
		{
			if ( _cnt == 0 )
			{
				_cnt++;
				BtlObj_ResFlag( OBJ_FLAG_GUARD );														// 防御フラグを解除
				this.BattleMonster.DefenceUp	= 100;													// 守備力アップを切る
				_flag_cunt	= false;																	// 反撃状態を引き継がない
				if ( _flag_owner )																		// 空中投げで投げていたら
				{
					S_AllClearAttackThrow();															// 投げ攻撃の実行者を全員開放
				}
				_Move = Vector3.zero;																	// 移動値クリア
			}

			// The release process runs the same cleanup on its first tick and idles when the
			// shared routine finishes.
			if ( ! BtlEnm_ProcRelease( ENM044_ANM_ID_CATCH0 ) )
			{
				S_SetProc( S_ProcIdleNormal );															// 待機へ
			}
		}

		/**
		 *	死亡：プロセス
		 */
		private void S_ProcDead()
		{
			if ( _cnt == 0 )
			{
				_cnt++;
				if ( _flag_owner )																		// 空中投げで投げていたら
				{
					S_AllClearAttackThrow();															// 投げ攻撃の実行者を全員開放
				}
				_Move = Vector3.zero;																	// 移動値クリア
			}

			// When the death routine finishes the fiber is killed, and settle removes the monster
			// from the manager.
			if ( ! BtlEnm_ProcDead() )
			{
				Kill();																				// 死んだ
			}
		}

		/**
		 *	特別：プロセス
		 */
		private void S_ProcSpecial()
		{
			if ( _cnt == 0 )
			{
				_cnt++;
				BtlEnm_SetDmgIgnore( true );															// ダメージ判定無効化
				BtlEnm_SetHitIgnore( true );															// 攻撃判定無効化
				BtlObj_ResFlag( OBJ_FLAG_GUARD );														// 防御フラグを解除
				this.BattleMonster.DefenceUp	= 100;													// 守備力アップを切る
				_flag_cunt	= false;																	// 反撃状態を引き継がない
				if ( _flag_owner )																		// 空中投げで投げていたら
				{
					S_AllClearAttackThrow();															// 投げ攻撃の実行者を全員開放
				}
				_Move = Vector3.zero;																	// 移動値クリア
			}

			// Special (pause) performs the same cleanup as damage and then waits for the shared
			// routine before idling.
			if ( ! BtlEnm_ProcSpecial( 0, ENM044_ANM_ID_CATCH0 ) )
			{
				S_SetProc( S_ProcIdleNormal );															// 通常へ
			}
		}

		/**
		 *	タイマーのクリア
		 *	@param	timerID		タイマーＩＤ
		 */
		private void S_ClrTimer( int timerID )
		{
			// Writing 0 makes S_CheckTimer report the timer as expired immediately.
			_timerTbl[ timerID ] = 0.0f;																// インデックスにタイマー値を代入
		}

		/**
		 *	タイマーのセット
		 *	@param	timerID		タイマーＩＤ
		 */
		private void S_ResetTimer( int timerID )
		{
			// The base comes from column 0 and the spread from column 1. For example, the
			// guard-after-damage timer becomes 120 + Randi(-30, 30).
			int    _g		= _g_aTimerTbl[ timerID, 1 ];													// ランダム幅
			_timerTbl[ timerID ]	= _g_aTimerTbl[ timerID, 0 ] + Randi( -_g, _g );						// インデックスにタイマー値を代入
		}

		/**
		 *	タイマーの更新
		 *	@param	timerID		タイマーＩＤ
		 */
		private void S_TickTimer( int timerID )
		{
			// Decides per timer whether the current process lets it run; a timer already at 0 is
			// never decremented.
			bool _is_c = false;																			// 更新するかどうか
			switch ( timerID )
			{
				case TIMER_ID_INTR_GUARD:																// ダメージタイマーを進める
				case TIMER_ID_INTR_GUARD_DMG:															// ダメージタイマーを進める
					// As written, the condition groups as (version 5 and damage) or blow, so guard
					// timers pause during damage only in version 5 but during a blow in every
					// version. They also pause while guarding.
					if ( VER_IS_VER5() && _pvProc == S_ProcDamage || _pvProc == S_ProcBlow ) return;	// バージョン５はダメージ中には進めない
					_is_c = ( _pvProc != S_ProcIdleGuard );												// 防御中以外だったら
					break;

				case TIMER_ID_ATTCCLAW:																	// 空爪攻撃タイマーを進める
					_is_c = ( _pvProc != S_ProcAttackClaw );											// クロー攻撃中以外だったら
					break;

				case TIMER_ID_INTR_BOOM:																// ミサイルタイマーを進める
					_is_c = ( _pvProc != S_ProcAttackBoom );											// ミサイル攻撃中以外だったら
					break;

				case TIMER_ID_LOOK_IN:																	// 見るタイマーを進める
					_is_c = ( _pvProc != null );														// プロセスが生成されていたら
					break;
			}
			// The counter runs down by the frame delta and is clamped at 0, so once expired it
			// stays expired until reset.
			if ( _is_c && _timerTbl[ timerID ] != 0.0f )												// プロセス以外＆タイマーが０以外
			{
				_timerTbl[ timerID ] -= GetDeltaTime;													// フレータイムを減らす
				if ( _timerTbl[ timerID ] < 0.0f )														// タイマーがデクリメントして０を割ったら
				{
					_timerTbl[ timerID ] = 0.0f;														// 0に設定しなおし
				}
			}
		}

		/**
		 *	タイマーのチェック
		 *	@param	timerID		タイマーＩＤ
		 */
		private bool S_CheckTimer( int timerID )
		{
			// Exact zero is reliable because S_TickTimer and S_ClrTimer both store a literal 0.
			return( _timerTbl[ timerID ] == 0 );														// 0なら
		}

		/**
		 *	移動値の設定
		 *	@param	pos			移動先
		 *	@param	dist		移動先との間隔
		 *	@param	speed		移動スピード
		 *	@return	移動フレーム
		 */
		private float S_SetMoveParam( Vector3 pos, float dist, float speed )
		{
			// 移動値を取っておく
			Vector3 _pos = pos;
			// The destination is moved dist units along x toward the enemy's side, so the enemy
			// stops short of pos and does not land on it.
			_pos.x	+= ( _obj_x < pos.x ) ? -dist : dist;

			// 平坦化したスピードを取る
			Vector3 move		= _pos - _obj;
			// The angle of travel is turned into a flattened speed: the length of the ellipse
			// point at that angle with radius speed and ratio CMN_FLAT_X_Y.
			float	move_speed	= Mathf.Atan2( move.y, move.x );
					move_speed	= BtlMath_LengthP2_2D( Vector2.zero, BtlMath_Ellipse_Rad( move_speed, speed, CMN_FLAT_X_Y ) );

			float	len			= BtlMath_LengthP2_3D( Vector3.zero, move );
			// The frame count is the 3D distance over the flattened speed, plus 1. If the speed
			// works out to 12, a 240-unit move gives frm = 21 and a step of about 11.4 per tick in
			// _m.
			float	frm			= ( len / move_speed ) + 1.0f;												// スピードで得物の位置まで移動する時間を取得。

			_m = ( move / frm );

			return( frm );
		}

		/**
		 *	空中投げ攻撃が可能かどうか：メンバー用
		 */
		private bool S_IsAttackThrowMate( ENM044 enm )
		{
			// 波動版以外はＮＧ
			if ( enm.mVersion != ENM044_VER_ID_VER2 ) return ( false );

			// 空中投げに参加中ならＮＧ
			if ( enm._flag_thrw ) return ( false );

			// 相手がＩＤＬＥ状態を保っていなかったらＮＧ
			if ( enm._pvProc != enm.S_ProcIdleNormal || enm._anmId != ENM044_ANM_ID_IDLE0 ) return ( false );

			// 条件をクリアしたＯＫ
			return ( true );
		}

		/**
		 *	空中投げを誰かがやっているかどうか
		 */
		private	bool S_IsAttackThrowSomeone()
		{
			// Enumerates every instance of this type, including this one. The result is true if
			// any of them is in the throw process or a Throw fiber is still in flight.
			_is_attack_throw_someone = false;
			BtlEnm_CallBackEnmByType( ENM044_TYPE_ID, S_IsAttackThrowSomeone_Callback );

			return( _is_attack_throw_someone );
		}

		/**
		 *	空中投げを誰かがやっているかどうか
		 */
		private	bool S_IsAttackThrowSomeone_Callback( int cnt, BattleMonster monster )
		{
			// The cast assumes every monster registered under ENM044_TYPE_ID is an ENM044.
			ENM044	mate = (ENM044)monster.Monster;											// 敵のクラスをとる

			if ( mate._pvProc == mate.S_ProcAttackThrow )
			{
				_is_attack_throw_someone = true;
			}
			else if ( S_GetTaskThrowHandle() )
			{
				_is_attack_throw_someone = true;
			}
			return ( true );																				// 継続
		}

		/**
		 *	投げ攻撃の相棒をランダムに取得
		 */
		private ENM044 S_GetAttackThrowMateRand()
		{
			// The callback stores partners in _mateTbl at the index it is given, and one of the
			// first cnt entries is picked at random; with no partner, null is returned.
			int cnt = BtlEnm_CallBackEnmByType( ENM044_TYPE_ID, S_GetAttackThrowMateRand_Callback );	// コールバックで攻撃可能なやつを列挙

			if ( cnt == 0 ) return( null );																	// 一匹もいなかったら戻る
			return ( _mateTbl[ Randi ( cnt ) ] );															// テーブルからランダムに選ぶ
		}

		/**
		 *	投げ攻撃の相棒を列挙
		 */
		private bool S_GetAttackThrowMateRand_Callback( int cnt, BattleMonster monster )
		{
			// A partner must be version 2, not already in a throw, and idling with the idle clip
			// showing.
			ENM044	mate = (ENM044)monster.Monster;

			if ( ! S_IsAttackThrowMate( mate ) )													// 参加できなければ
				return ( false );

			_mateTbl[ cnt ] = mate;
			return ( true );
		}

		/**
		 *	空中投げ攻撃：オブスタクル
		 */
		private BattleObs S_GetAttackThrowObsRand()
		{
			// Only grounded Obstacle00 objects are collected, and one is picked at random.
			int cnt = BtlObs_CallBackObsByType( ObstacleData.eObstacleType.Obstacle00, S_GetAttackThrowObsRand_Callback );

			if ( cnt == 0 ) return (null);
			return ( _obsTbl[ Randi ( cnt ) ] );
		}

		/**
		 *	空中投げ攻撃：オブスタクルの列挙
		 */
		private bool S_GetAttackThrowObsRand_Callback( int cnt, BattleObs obs )
		{
			// Any obstacle off the ground is skipped and not stored.
			if ( obs.ZOffset != 0.0f ) return (false);												// 浮いてると駄目

			_obsTbl[ cnt ] = obs;
			return ( true );
		}

		/**
		 *	すべてのキャラクターをクリアする
		 */
		private void S_AllClearAttackThrow()
		{
			// Every instance's throw flags are cleared first, then the shared count is reset, so
			// the next throw picks a new target.
			BtlEnm_CallBackEnmByType( ENM044_TYPE_ID, S_AllClearAttackThrow_Callback );

			S_ClrAttackThrowCnt();
		}

		/**
		 *	空中投げ状態のクリア：コールバック
		 */
		private bool S_AllClearAttackThrow_Callback( int cnt, BattleMonster monster )
		{
			ENM044	mate = (ENM044)monster.Monster;

			// 掴んでいたら放す
			if( mate._flag_catch && mate._objThrw != null )
			{
				mate._objThrw.DeleteFlag( BattleObject.eFlag.CATCH );
				mate._objThrw.SetRequest( BattleObject.eRequestType.THROW );
				mate._objThrw.PainFrame = 0.0f;
				mate._objThrw			= null;
			}

			mate._flag_owner			= false;
			mate._flag_thrw				= false;
			mate._flag_mate				= false;
			mate._flag_catch			= false;

			return ( true );
		}

		/**
		 *	ミサイル攻撃を誰かがやっているかどうか
		 */
		private bool S_IsAttackBoomSomeone()
		{
			// Same enumeration pattern as the throw check, applied to the missile process and the
			// static missile flag.
			_is_attack_boom_someone = false;
			BtlEnm_CallBackEnmByType( ENM044_TYPE_ID, S_IsAttackBoomSomeone_Callback );

			return( _is_attack_boom_someone );
		}

		/**
		 *	ミサイル攻撃を誰かがやっているかどうか
		 */
		private bool S_IsAttackBoomSomeone_Callback( int cnt, BattleMonster monster )
		{
			ENM044	mate = (ENM044)monster.Monster;											// 敵のクラスをとる

			if ( mate._pvProc == mate.S_ProcAttackBoom )
			{
				_is_attack_boom_someone = true;
			}
			else if ( S_GetTaskBoomHandle() )
			{
				_is_attack_boom_someone = true;
			}
			return ( true );																				// 継続
		}

		/**
		 *	ミサイル攻撃範囲に入っているかどうかを判定する
		 */
		private bool S_IsAttackBoomRangeInPly()
		{
			// 判定範囲の半分の幅
			float	ENM044_THICK_HF		= ( 384.0f - ( this.BattleMonster.Thick * 2.0f ) ) / 2.0f;
			// A forward box placed 2 × Thick plus a half-width ahead, where the half-width is (384
			// − 2 × Thick) / 2. For Thick 32 the half-width is 160 and the box centre sits 224
			// ahead of the feet, 192 deep and as tall as the player.
			Vector3	pos					= _obj;																								// 足元の位置
					if ( Orient == Rigidbody.ORIENT.L )	pos.x = _obj_x - ( this.BattleMonster.Thick * 2.0f ) - ENM044_THICK_HF;
					else								pos.x = _obj_x + ( this.BattleMonster.Thick * 2.0f ) + ENM044_THICK_HF;
					pos.z = 0.0f;																												// 高さ判定はいらないので
			Vector3	size;
					size.x = ENM044_THICK_HF;																									// 前方向の判定
					size.y = 192.0f;
					size.z = BattlePlayer.GetBattlePlayer.Height;																				// 高さ

			return ( BtlObj_IsHit( BattlePlayer.GetBattlePlayer, pos, size ) );														// 入っていればＯＫ
		}

		/**
		 *	クロー攻撃範囲に入っているかどうかを判定する
		 */
		private bool S_IsAttackClawRangeInPly()
		{
			// The box is centred 96 ahead in the facing direction and sized at three times the
			// claw damage area, so the claw starts a little before the player is strictly within
			// reach.
			Vector3 pos = _obj;

			// 攻撃範囲：正面
			if      ( Orient == Rigidbody.ORIENT.L ) pos.x -= CMN_ATTCCLAW_DMG_OFS_X;
			else                      pos.x += CMN_ATTCCLAW_DMG_OFS_X;

			// 攻撃範囲
			pos.z = 0;
			Vector3 size = DamageParam.GetDamageParam( DamageParam.eDamageID.ENM044_UG_CLAW ).Size * 3.0f;
			size.z = BattlePlayer.GetBattlePlayer.Height;

			return( BtlObj_IsHit( BattlePlayer.GetBattlePlayer, pos, size ) );							// 判定した結果
		}

		/**
		 *	パンチ攻撃範囲に入っているかどうかを判定
		 */
		private bool S_IsAttackPunchRangeInPly()
		{
			// Same test as the claw, using the punch damage area.
			Vector3 pos = _obj;

			// 攻撃範囲：正面
			if      ( Orient == Rigidbody.ORIENT.L ) pos.x -= CMN_ATTCPNCH_DMG_OFS_X;
			else                      pos.x += CMN_ATTCPNCH_DMG_OFS_X;

			// 攻撃範囲
			pos.z = 0;
			Vector3 size = DamageParam.GetDamageParam( DamageParam.eDamageID.ENM044_UG_PUNCH ).Size * 3.0f;
			size.z = BattlePlayer.GetBattlePlayer.Height;

			return( BtlObj_IsHit( BattlePlayer.GetBattlePlayer, pos, size ) );							// 判定した結果
		}
		/**
		 *	初期化ファンクション
		 */
		private void S_FuncInit()
		{
			// バトルエネミー初期化
			BtlEnm_Init();

			// アニメーションテーブル設定
			BtlAnm_SetTable( GetAnimTable(), ENM044_ANM_ID_MAX );										// アニメーションテーブルの設定

			// アニメーション設定
			BtlAnm_SetAnm( ENM044_ANM_ID_IDLE0, 0, true );												// アニメーションの再生

			// プレイヤーの方向に向かせる
			BtlEnm_Flip2Ply();																			// プレイヤーの方向に方向変える

			// タイマー初期化
			for ( int i  = 0 ; i < TIMER_ID_MAX ; i++ )													// 全カウント
			{
				// Every timer starts rolled, so the first guard, missile and look insertions each
				// wait a full interval.
				S_ResetTimer( i );																		// タイマーリセット
			}

			// アタックパラメータ初期化
			_atk = new BattleObject.AttackParam();																	// クラスの初期化

			// 状態解除
			_reqID						= REQ_ID_NON;
			// Per-instance flags reset; the guard-hit and counter flags matter only for version 5.
			_Move						= Vector3.zero;
			_flag_guard					= false;					// バージョン5：待機モーションへ強制移行
			_flag_cunt					= false;					// バージョン5：反撃安定用フラグ
			_flag_owner					= false;
			_flag_catch					= false;
			_flag_thrw					= false;
			_flag_mate					= false;
			// First roll of hits before the guard, 2–4.
			_GuardDmgCnt				= Randi( ENM044_GUARD_FROM_DAMAGE_RATIO_MIN, ENM044_GUARD_FROM_DAMAGE_RATIO_MAX );

			// 初期化
			S_ClrAttackThrowCnt();

			// プロセス設定
			S_SetProc( S_ProcAppear );
		}

		/**
		 *	メインファンクション
		 */
		private void S_FuncMain()
		{
			// ステート実行
			if ( mNextState != string.Empty )																// ステートが変更されていたら
			{
				// ステート呼び出し
				mState = mNextState;																		// ステートを代入
				// Damage, blow, catch and throw wake collision and switch process. Guard only
				// plays a sound and sets _flag_guard for the guard process. Dead puts collision to
				// sleep before dying.
				switch ( mState )
				{
					case StateDamage :																		// ダメージ状態
						BtlCol_Sleep( false );
						S_SetProc( S_ProcDamage );															// 各種設定
						break;

					case StateBlow			:																// ブロー状態
						BtlCol_Sleep( false );
						S_SetProc( S_ProcBlow );															// 各種設定
						break;

					case StateCatch			:																// 捕まり状態
						BtlCol_Sleep( false );
						S_SetProc( S_ProcCatch );															// 各種設定
						break;

					case StateThrow			:																// 投げられ状態
						BtlCol_Sleep( false );
						S_SetProc( S_ProcRelease );															// 各種設定
						break;

					case StateGuard	:																		// ガード状態
						BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_044_guard_hit, _obj_x );
						_flag_guard	= true;																	// 防御フラグを起動
						break;

					case StateDead	:																		// 死亡状態
						BtlCol_Sleep( true );
						S_SetProc( S_ProcDead );															// 各種設定
						break;

					case StateSpecial :																		// 特別：ポーズ
						S_SetProc( S_ProcSpecial );															// 各種設定
						break;

					default:																				// デフォルト
						break;
				}

				// Cleared so the state switch is applied only once per request.
				mNextState = string.Empty;																	// ステートを抜ける
			}

			// タイマー更新
			if ( BtlMgr_GetSeq() == BTL_SEQ_ID_MAIN && ! BtlEnm_IsOff() )										// バトルのシーケンスが起動していたら
			{
				// Each timer is ticked once per main tick, subject to the per-process pauses in
				// S_TickTimer.
				for ( int i  = 0 ; i < TIMER_ID_MAX ; i++ )													// 全カウント
				{
					S_TickTimer( i );																		// タイマーを進める
				}
			}

			// 移動値を足しこむ
			_obj	+= _Move;

			// エネミーの共通処理
			BtlEnm_Main();
		}

		/**
		 *	描画ファンクション
		 */
		private void S_FuncDraw()
		{
			// Draw only calls the shared enemy draw; the effect fibers draw mEffect themselves.
			BtlEnm_Draw();
		}

		/**
		 *	後部処理ファンクション
		 */
		private void S_FuncTerm()
		{
		}

		/**
		 *	ミサイルエフェクトの起動
		 */
		private void Enm044_SetEffBoom()
		{
			// The fiber attaches itself to the fiber manager in its constructor, so no reference
			// is kept here.
			new ENM044.EffBoom( this );
		}

		/**
		 *	防御エフェクトの起動
		 */
		private void Enm044_SetEffGuard()
		{
			// Played only from the version 3 branch of the guard process.
			new ENM044.EffGuard( this );
		}

		/**
		 *	オブジェクト放り投げの起動
		 */
		private void BtlEnm044_Thrw( ENM044.ARG_ENM044 arg )
		{
			// Starts the fiber that carries the thrown object along its arc.
			new ENM044.Throw( this, arg );
		}

		/**
		 *	ミサイルエフェクトクラス
		 */
		private class EffBoom : Fiber
		{
			/// <summary>
			/// Owner whose mEffect, position and helpers the missile uses; the owner fires it only
			/// after S_IsEffectSprite has created mEffect.
			/// </summary>
			private		ENM044			mEnemy;															// 敵の参照

			/// <summary>
			/// _Cnt counts up with the owner's delta. _Limit is the length of the curved flight,
			/// and the missile lives until twice that.
			/// </summary>
			private		float			_Cnt;															// 待ち時間カウンタ
			private		int				_Limit;															// 待ち時間カウンタリミット

			/// <summary>
			/// Launch point fixed at creation; _Boom is the offset along the curve and _MovBoom the
			/// last per-tick step.
			/// </summary>
			private		Vector2			_Shot;															// 発射位置
			private		Vector2			_Boom;															// ブーム位置
			private		Vector2			_MovBoom;														// ブーム移動量

			/// <summary>
			/// Four control points scaled by 3: (0,0), (768,384), (768,−384), (0,−96). The path
			/// swings out and comes back to just in front of the launch point.
			/// </summary>
			private		Vector2[]		_S_BezierOfs = new Vector2[] { new Vector2( 0.0f,   0.0f ) * 3,	// ブーム位置１
													        		   new Vector2( 256.0f, 128.0f ) * 3,	// ブーム位置２
													        		   new Vector2( 256.0f,-128.0f ) * 3,	// ブーム位置３
													        		   new Vector2( 0.0f, -32.0f ) * 3 };	// ブーム位置４
			/// <summary>
			/// Control points after mirroring for facing; y is copied unchanged.
			/// </summary>
			private		Vector2[]		_Bezier = new Vector2[ 4 ];										// ベジェ曲線

			/**
			 *	コンストラクタ
			 */
			public EffBoom( ENM044 monster )
			{
				/// /
				/// ファイバー登録
				/// /
				MonsterManager.Instance.FiberManager.Attach( this );

				// 敵の参照を保持
				mEnemy = monster;

				// フェーズ登録
				effboom_init();
				// Setup runs before the functions are registered, so the sprite is active and
				// positioned on the first draw.
				Next( PIPELINE_MAIN, effboom_main );													// メインのファンクション
				Next( PIPELINE_DRAW, effboom_draw );													// 描画ファンクション
			}

			/**
			 *	まとめ
			 */
			protected override void settle()
			{
				// Ｆｉｂｅｒファンクションの片付け
				effboom_term();
			}

			/**
			 *	初期化ファンクション
			 */
			private void effboom_init()
			{
				// The shared sprite is switched on and plays the missile clip by index, mirrored
				// to match the owner's facing.
				mEnemy.BtlAnm_Active( mEnemy.mEffect, true );
				mEnemy.BtlAnm_SetAnm( mEnemy.mEffect, (int)ENM044c_prefab.ENM044c_10_1, 0, true );

				// ブーメランの向きは敵の向きへ
				mEnemy.BtlAnm_SetFlipH( mEnemy.mEffect, ( mEnemy.Orient == Rigidbody.ORIENT.R ) );

				// 初期化値
				_Limit = 120;

				float l;																				// 向きの値
				// An orient value of 0 mirrors x to −1; any other value keeps +1.
				if ( (int)mEnemy.Orient == 0 ) l = -1.0f;												// 左を向いているなら
				else                           l =  1.0f;												// 右を向いているなら

				// 発射位置
				_Shot = mEnemy._obj;																	// 発射位置

				// ベジェ曲線計算を予め取っておく
				for ( int i = 0 ; i < 4 ; i++ )
				{
					// Precomputed once, so the owner turning later does not bend a missile already
					// in flight.
					_Bezier[ i ].x = _S_BezierOfs[ i ].x * l;
					_Bezier[ i ].y = _S_BezierOfs[ i ].y;
				}
			}

			/**
			 *	エフェクト挙動ファンクション
			 */
			private void effboom_main()
			{
				/// /
				/// 自分の死亡判定取得
				/// /
				if ( mEnemy.BtlEnm_IsEffOff() )
				{
					// Stops when the owner reports its effects off, for example on death.
					Kill();
					return;
				}

				// エフェクトアニメーション進行
				mEnemy.BtlAnm_Main( mEnemy.mEffect );

				// ブーメランの挙動
				if ( _Cnt == 0 )
				{
					// The launch sound plays once, on the first tick.
					mEnemy.BtlSnd_PlaySE( SoundManager.eSELabel.SE_044_attack3_C02, mEnemy._obj_x );
				}

				// カウンタ制限
				if ( _Cnt <= _Limit )
				{
					// 移動量
					Vector2	prim = _Boom;

					// 時間で取る
					_Boom = mEnemy.BtlMath_BezierP4_2D( _Bezier, (float)_Cnt / (float)_Limit );			// 4P制

					// 現在の移動量を計算
					_MovBoom = _Boom - prim;
				}
				else
				{
					// 前回の移動量で進める
					_Boom	+= _MovBoom;
				}

				// 便宜を整える
				Vector3 pos	= _Shot + _Boom;															// 最終的なベクトル

				// 加算設定
				_Cnt += mEnemy.GetDeltaTime;															// カウンタを進める

				// Along the curve up to _Limit (120), then straight on with the last step until
				// 240, when the fiber ends. If the helper is a standard cubic Bézier, at _Cnt 60
				// with facing +1 the offset is (576, −12).
				if ( _Cnt > _Limit * 2 )																// 攻撃判定が終わったら
				{
					Kill();																				// 抜ける
					return;
				}

				// ブーメランの攻撃判定
				mEnemy.BtlDmgEnm_LocateID( DamageParam.eDamageID.ENM044_UG_BOOM, pos );
			}

			/**
			 *	エフェクト描画ファンクション
			 */
			private void effboom_draw()
			{
				// 描画
				Vector3 pos	= _Shot + _Boom;															// 最終的なベクトル
				// Draws at launch point plus curve offset, the same position used for the damage
				// area.
				mEnemy.BtlAnm_SetPos( mEnemy.mEffect, pos );											// 位置を設定
				mEnemy.BtlAnm_Draw( mEnemy.mEffect );													// 描画処理
			}

			/**
			 *	エフェクトオブジェクト終了ファンクション
			 */
			private void effboom_term()
			{
				// Hides the shared sprite so it does not linger after the fiber ends.
				mEnemy.BtlAnm_Active( mEnemy.mEffect, false );
			}
		}

		/**
		 *	エフェクトガードクラス
		 */
		private class EffGuard : Fiber
		{
			/// <summary>
			/// Owner whose mEffect the guard flash plays on.
			/// </summary>
			private		ENM044			mEnemy;															// 敵の参照

			/**
			 *	コンストラクタ
			 */
			public EffGuard( ENM044 monster )
			{
				/// /
				/// ファイバー登録
				/// /
				MonsterManager.Instance.FiberManager.Attach( this );

				// 敵の参照を保持
				mEnemy = monster;

				// フェーズ登録
				effguard_init();
				// Setup runs first, so the flash clip is already playing when the first draw
				// happens.
				Next( PIPELINE_MAIN, effguard_main );													// メインのファンクション
				Next( PIPELINE_DRAW, effguard_draw );													// 描画ファンクション
			}

			/**
			 *	まとめ
			 */
			protected override void settle()
			{
				// Ｆｉｂｅｒファンクションの片付け
				effguard_term();
			}

			/**
			 *	初期化ファンクション
			 */
			private void effguard_init()
			{
				mEnemy.BtlAnm_Active( mEnemy.mEffect, true );
				// Plays the guard flash clip from the version 3 prefab on the shared sprite.
				mEnemy.BtlAnm_SetAnm( mEnemy.mEffect, (int)ENM044b_prefab.ENM044b_00eff_0, 1, true );
	            // Mirrored to match the owner's facing when the flash starts.
	            mEnemy.BtlAnm_SetFlipH( mEnemy.mEffect, ( mEnemy.Orient == Rigidbody.ORIENT.R ) );	// エフェクトを敵と同じ向きにしている
			}

			/**
			 *	エフェクト挙動ファンクション
			 */
			private void effguard_main()
			{
				/// /
				/// 自分の死亡判定取得
				/// /
				if ( mEnemy.BtlEnm_IsEffOff() || mEnemy.BtlAnm_IsEnd( mEnemy.mEffect ) )				// アニメーションの終了確認
				{
					// Ends when the clip finishes or the owner's effects are switched off.
					Kill();																				// おわり
					return;
				}

				// エフェクトアニメーション進行
				mEnemy.BtlAnm_Main( mEnemy.mEffect );
			}

			/**
			 *	エフェクト描画ファンクション
			 */
			private void effguard_draw()
			{
				// 描画
				Vector3 pos	= mEnemy._obj;															// 最終的なベクトル
				// A small y offset is added to the owner's position before drawing the flash.
				pos.y += 0.1f;
					mEnemy.BtlAnm_SetPos( mEnemy.mEffect, pos );										// 位置を設定
					mEnemy.BtlAnm_Draw( mEnemy.mEffect );												// 描画処理
			}

			/**
			 *	エフェクトオブジェクト終了ファンクション
			 */
			private void effguard_term()
			{
				// Hides the shared sprite on settle.
				mEnemy.BtlAnm_Active( mEnemy.mEffect, false );
			}
		}

		/**
		 *	オブジェクト放り投げ処理クラス
		 */
		private class	Throw : Fiber
		{
			/// <summary>
			/// Arc speed for obstacles. Their flight time is the control polygon length divided by
			/// 12, plus 1.
			/// </summary>
			private const	float		CMN_THRW_OBS_SPEED		= 12.0f;		//! オブスタクルスピード：投げ

			private			ENM044		mEnemy;									// 渡されたクラス

			/// <summary>
			/// Target object, landing point with the apex height stored in z, and the partner to
			/// wake near the landing.
			/// </summary>
			private			BattleObject			_object;								// 投げ対象
			private			Vector3					_thrw;									// 投げ先
			/// <summary>
			/// When true, S_CallBack is called on _pprm shortly before landing.
			/// </summary>
			private			bool		_func;
			private			ENM044		_pprm;

			/// <summary>
			/// Start, apex and end points of the arc, sampled each tick.
			/// </summary>
			private			Vector3					_p1;									// 弧運動の開始地点
			private			Vector3					_p2;									// 弧運動の頂点
			private			Vector3					_p3;									// 弧運動の終了地点
			private			float					_cnt;									// カウンタ
			private			float					_limit;									// 移動アニメーションを終了させる値
			/// <summary>
			/// The player's original gravity coefficient, restored on landing.
			/// </summary>
			private			float					_keepGva;								// 重力の初期値保存変数：投げ用
			private			bool					_is_throw_mate;							// 相棒を始動させたかどうか

		   /**
			*	コンストラクタ
			*	@param	monster	ＥＮＭ：クラス
			*	@param	arg		投げ引数
			*/
			public Throw( ENM044 monster, ENM044.ARG_ENM044 arg )
			{
				/// /
				/// ファイバー登録
				/// /
				MonsterManager.Instance.FiberManager.Attach( this );

				// 敵の参照を保持
				mEnemy = monster;

				// フェーズ登録
				throw_init( arg );
				Next( PIPELINE_MAIN, throw_main );											// メインのファンクション
				Next( PIPELINE_DRAW, throw_draw );											// 描画ファンクション
			}

			/**
			 *	まとめ
			 */
			protected override void settle()
			{
				// Ｆｉｂｅｒファンクションの片付け
				throw_term();
			}

			/**
			 *	初期化ファンクション
			 */
			private void throw_init( ENM044.ARG_ENM044 arg )
			{
				_object			= arg.obj;												// オブジェクト
				_thrw			= arg.thrw;												// 投げ先
				// The arc apex height rides in z, separate from the 2D landing point.
				_thrw.z			= arg.high;												// 高さ
				_func			= arg.func;
				_pprm			= arg.pprm;

				_keepGva			= 0.0f;
				// A player flies under gravity coefficient 0.75. _limit is the fall time and the
				// inertia is set so the player drifts to the landing point in exactly _limit
				// ticks; a fall time of 0 or less ends the fiber immediately.
				if ( _object.Type == BattleObject.eBattleObjectType.PLAYER )			// 重力の初期値保存変数：投げ用
				{
					_keepGva			= _object.GravityCof;								// 元の重力係数をとっておく
					_object.GravityCof	= 0.75f;											// 少し重くする
					_limit				= mEnemy.BtlObj_GetFallFrame( _object );			// 着地までの値が帰ってくる
					// A player who was originally heavier than 0.75 gets 2 frames less flight
					// time.
					if ( _keepGva > 0.75f ) _limit -= 2;									// 元の重力が重ければ補正
					if ( _limit <= 0.0f )													// フレームが０以下なら
					{
						Kill();																// 終了する
						return;																// 抜ける
					}
					Vector3 pos			= _object.ScreenPosition;							// オブジェクトの位置を指定
					_object.InertiaVector = ( _thrw - pos ) / _limit;							// 投げベクトル計算
				}
			}

			/**
			 *	メインファンクション
			 */
			private void throw_main()
			{
				// Setup on the first tick: the arc runs from the ground under the object, over the
				// midpoint at apex height, to the ground at the landing point. From (0,0) to
				// (400,200) with apex 768, the midpoint is (200,100,768).
				if ( _cnt == 0 )
				{
					if ( _object.Type == BattleObject.eBattleObjectType.PLAYER ) _object.GravityCof	= 0.75f;

					_p1		= _object.ScreenPosition;
					_p1.z	= 0.0f;
					_p2		= ( _thrw - _p1 ) / 2 + _p1;
					_p2.z	= _thrw.z;
					_p3		= _thrw;
					_p3.z	= 0.0f;

					if ( _object.Type == BattleObject.eBattleObjectType.OBSTACLE )					// オブスタクルの場合は移動時間を距離から決める
					{
						float ll	= mEnemy.BtlMath_LengthP2_3D( _p1, _p2 ) + mEnemy.BtlMath_LengthP2_3D( _p2, _p3 );		// 距離を知る
						// An obstacle's flight time is set from the polygon length. A player's
						// comes from the fall frames computed in throw_init.
						_limit		= ( ll / CMN_THRW_OBS_SPEED ) + 1.0f;												// スピードで得物の位置まで移動する時間を取得。
					}

					// The CATCH request is sent at the start, while the object is carried.
					_object.SetRequest( BattleObject.eRequestType.CATCH );							// 敵で投げる
					_is_throw_mate = false;
				}

				Vector3 pos;
				Vector3[] pos_res = new Vector3[3];
				pos_res[0] = _p1;
				pos_res[1] = _p2;
				pos_res[2] = _p3;
				// Progress is _cnt / _limit. Only obstacles are placed on the curve; a player
				// moves by the inertia set in throw_init.
				pos = mEnemy.BtlMath_BezierP3_3D( pos_res, (float)_cnt / (float)_limit );										// 弧運動の位置
				if ( _object.Type == BattleObject.eBattleObjectType.OBSTACLE )					// オブスタクルの場合
				{
					_object.ScreenPosition	= pos;												// 位置を設定

					_object.ZOffset			= pos.z;											// 高さ設定


					// この対象がオブスタクルの場合は攻撃し続けるように
					mEnemy.BtlDmg_ThrowInit( DamageParam.eDamageID.ENM044_UG_THROW_OBS );
					// A flying obstacle keeps dealing throw damage on every tick of its flight.
					mEnemy.BtlDmg_Throw( _object, BattleDamage.eDamageSrc.ENEMY );
				}

				// Twenty-two time units before landing the partner is woken once, so its catch
				// swing lines up with the arrival.
				if ( ( _limit - _cnt ) <= 22.0f && ! _is_throw_mate )									// ちょっと先に、相棒を始動させる
				{
					_is_throw_mate = true;
					if ( _func ) mEnemy.S_CallBack( _pprm );
				}

				// カウンタを更新して次回に備える
				_cnt += mEnemy.GetDeltaTime;														// カウンタを回す

				// On landing the player is released, and landing damage is tried only while in a
				// blow state with PainFrame at 0; other objects are simply released.
				if ( _cnt >= _limit )																// 時間がきたら
				{
					if ( _object.Type == BattleObject.eBattleObjectType.PLAYER )					// プレイヤー限定のダメージフラグ処理と重力処理
					{
						if ( _object.IsFlag( BattleObject.eFlag.DMG_BLOW ) && _object.PainFrame == 0.0f )	// 吹き飛び中で、まだダメージを受けている最中のみ
						{
							// The CATCH flag and a THROW request are set only when the landing
							// damage connects; otherwise the player stays flagged as caught.
							if      ( mEnemy.BtlDmgEnm_DirectPlyID( DamageParam.eDamageID.ENM044_UG_THROW_LAND, _object.ScreenPosition ) != 0) // 着地ダメージが入ったら
							{
								_object.DeleteFlag( BattleObject.eFlag.CATCH );						// 放した
								_object.SetRequest( BattleObject.eRequestType.THROW );				// 掴むことができなくなる
							}
						}
						else
						{
							_object.DeleteFlag( BattleObject.eFlag.CATCH );							// 放した
							_object.SetRequest( BattleObject.eRequestType.THROW );					// 掴むことができなくなる
						}
						// The player's original gravity is restored however the landing went.
						_object.GravityCof	= _keepGva;												// 重力を戻す
					}
					else																			// プレイヤー以外は
					{
						_object.DeleteFlag( BattleObject.eFlag.CATCH );								// 放した
						_object.SetRequest( BattleObject.eRequestType.THROW );						// 掴むことができなくなる
					}

					Kill();																			// 削除
				}
			}

			/**
			 *	描画ファンクション
			 */
			private void throw_draw()
			{
			}

			/**
			 *	終了ファンクション
			 */
			private void throw_term()
			{
				// Clears the static in-flight flag, so version 2 instances may start a new throw.
				mEnemy.S_ResTaskThrowHandle_Callback();
			}
		}

		/**
		 *	構造体
		 */
		private	struct	ARG_ENM044											// 放り投げ引数
		{
			/// <summary>
			/// Object to throw, its 2D landing point and apex height.
			/// </summary>
			public	BattleObject				obj;								// 対象オブジェクト
			public	Vector2						thrw;								// 放り投げる位置
			public	float						high;								// 放り投げる高さ
			/// <summary>
			/// func and pprm tell the Throw fiber whether to wake partner pprm before landing.
			/// </summary>
			public	bool						func;
			public	ENM044						pprm;
		}
	}
}
