/*
 * Runs a bat boss fight. The boss is a large bat shown through one of three pooled sprite sets,
 * with pools for small bats, Denki, Blink, Cross, Sonic and single effect sprites, all loaded in
 * OnStart from the prefab row chosen by mVersion. boot initialises state through S_FuncInit,
 * spawns the opening small bats listed in S_from, and registers S_FuncMain and S_FuncDraw. The
 * process pipeline holds one S_Proc* state at a time, and S_SetProc swaps it and resets _phase and
 * the counters. Each frame S_FuncMain turns the field id into light bits in _flgBright and lost HP
 * into _dam and the stage _erev, derives _step and defence from them, and consumes the damage,
 * blow or death request that OnDamage, OnBlow or OnDead left in mNextState; S_ProcPhase then
 * branches on _step. Attacks and supplies start nested Fiber objects that borrow the boss's
 * sprites by index, read its position and flags, and return pooled slots through the Release
 * methods when they settle.
 */
using mm;
using UnityEngine;
using System.Collections.Generic;

namespace elledex
{
///	<summary>
///	バット
///	</summary>
	public class BOSS00 : Monster
	{
		/// <summary>
		/// Parsed in OnStart and used as a row or element index into Boss00_PrefabName,
		/// Boss00eff_PrefabName, ENM004_PrefabName and ATKFRQ, which all have two rows or entries,
		/// so only 0 and 1 are valid. It also selects the damage scale (100 or 120), the small bat
		/// id (127 or 128) and the death path.
		/// </summary>
		private	int	mVersion;

#region	モーション定数
	// 処理ギア
	private const int	PIPELINE_MAIN	= 0;
	private const int	PIPELINE_PROC	= 1;
	private const int	PIPELINE_DRAW	= 2;

	// サイズ
	private const int	LARGE_SPR_MAX	= 3;					// 大きなバット
	/// <summary>
	/// Size of the small bat pool shared by the BOSS00Small_RG and BOSS00Small_UG spawns. Once all
	/// 40 slots are taken, GetSmallSpriteIndex returns -1 and new spawns are skipped.
	/// </summary>
	private	const int	SMALL_SPR_MAX	= 40;					// 子コウモリ
	private const int	DENKI_SPR_MAX	= 5;					// 電気
	private const int	BLINK_SPR_MAX	= 5;					// 集合時うろつく小さなバット
	private const int	CROSS_SPR_MAX	= 2;					// バットビーム:ブーメラン
	private const int	SONIC_SPR_MAX	= 8;					// バットビーム:ソニック

	// バット
	public	const	int	Boss00_prefab_Boss00_a				= 0;
	public	const	int	Boss00_prefab_Boss00_b				= 1;
	public	const	int	Boss00_prefab_Boss00_c				= 2;
	// バットビーム
	public	enum	Boss00_a_prefab{
		Boss00b_00_0			= 0,			// ★★★ 初  期 ★★★
		Boss00b_0_0				= 1,
		Boss00b_01a_0			= 2,			// ★★★ 起動（きめポーズ）★★★
		Boss00b_01a_1			= 3,
		Boss00b_01b_0			= 4,
		Boss00b_01b_1			= 5,
		Boss00b_01c_0			= 6,
		Boss00b_01c_1			= 7,
		Boss00b_04a_0			= 8,			// ★★★ 起動（うろつき：左）★★★
		Boss00b_04b_0			= 9,			// アニメではあえてh->cした
		Boss00b_04b_1			= 10,
		Boss00b_04c_0			= 11,
		Boss00b_04d_0			= 12,
		Boss00b_04e_0			= 13,
		Boss00b_04f_0			= 14,
		Boss00b_04g_0			= 15,
		Boss00b_04h_0			= 16,
		Boss00b_05a_0			= 17,			// ★★★ 起動（うろつき：右）★★★
		Boss00b_05a_1			= 18,
		Boss00b_05b_0			= 19,
		Boss00b_05c_0			= 20,
		Boss00b_05d_0			= 21,
		Boss00b_05e_0			= 22,
		Boss00b_05f_0			= 23,
		Boss00b_05g_0			= 24,
		Boss00b_05h_0			= 25,
		Boss00b_05h_1			= 26,
		Boss00b_05h_2			= 27,
		Boss00b_05i_0			= 28,
		Boss00b_05i_1			= 29,
	}
	public	enum	Boss00_b_prefab{	
		Boss00b_06a_0			= 0,			// ★★★ 降下→荷物投げつけ：前半 ★★★
		Boss00b_06b_0			= 1,			// (歩→電撃)
		Boss00b_06c_0			= 2,
		Boss00b_06d_0			= 3,
		Boss00b_06e_0			= 4,
		Boss00b_06e_1			= 5,
		Boss00b_06f_0			= 6,
		Boss00b_06g_0			= 7,
		Boss00b_07a_0			= 8,			// ★★★ 降下→横投げ：前半 ★★★
		Boss00b_07b_0			= 9,			// (歩→電撃)
		Boss00b_10a_0			= 10,			// ★★★ アドリブダメージ：死んだふり：気絶 ★★★
		Boss00b_10b_0			= 11,
		Boss00b_10c_0			= 12,
		Boss00b_10d_0			= 13,
		Boss00b_10e_0			= 14,
		Boss00b_10f_0			= 15,
		Boss00b_10g_0			= 16,
		Boss00b_11a_0			= 17,			// ★★★ 蘇 生 ★★★　
		Boss00b_11a_1			= 18,
		Boss00b_11a_2			= 19,
		Boss00b_11b_0			= 20,
		Boss00b_11b_1			= 21,
	}
	public	enum	Boss00_c_prefab{	
		Boss00b_12a_0			= 0,			// ★★★ バットビーム　ブーメラン ★★★
		Boss00b_12b_0			= 1,
		Boss00b_12c_0			= 2,
		Boss00b_12d_0			= 3,
		Boss00b_12e_0			= 4,
		Boss00b_12f_0			= 5,
		Boss00b_12g_0			= 6,
		Boss00b_13a_0			= 7,			// ★★★ 降下→横投げ：後半 ★★★
		Boss00b_14a_0			= 8,			// ★★★ 降下→荷物投げつけ：後半 ★★★
		Boss00b_14b_0			= 9,
		Boss00b_14c_0			= 10,
		Boss00b_14d_0			= 11,
		Boss00b_14e_0			= 12,
		Boss00b_14f_0			= 13,
		Boss00b_14g_0			= 14,
		Boss00b_14h_0			= 15,
		Boss00b_14i_0			= 16,
		Boss00b_14j_0			= 17,
		Boss00s_00_0			= 18,			// ★★★ ：未来ステージでコールリンク ★★★
		Boss00s_00_1			= 19,
		Boss00s_00_2			= 20,
		Boss00s_00_3			= 21,
		Boss00s_00_4			= 22,
		Boss00s_00_5			= 23,
		Boss00sa_00_0			= 24,			// ★★★ 小 コ ウ モ リ ★★★　
		Boss00sa_00_1			= 25,
		Boss00sa_00_2			= 26,
		Boss00sa_00_3			= 27,
		Boss00sa_00_4			= 28,
		Boss00sa_00_5			= 29,
	}
	/// <summary>
	/// Matches Boss00_c_prefab for values 0 to 23, then lists three members from 24 on where the
	/// other lists six.
	/// </summary>
	public	enum	Boss00a_c_prefab{	
		Boss00b_12a_0			= 0,			// ★★★ バットビーム　ブーメラン ★★★
		Boss00b_12b_0			= 1,
		Boss00b_12c_0			= 2,
		Boss00b_12d_0			= 3,
		Boss00b_12e_0			= 4,
		Boss00b_12f_0			= 5,
		Boss00b_12g_0			= 6,
		Boss00b_13a_0			= 7,			// ★★★ 降下→横投げ：後半 ★★★
		Boss00b_14a_0			= 8,			// ★★★ 降下→荷物投げつけ：後半 ★★★
		Boss00b_14b_0			= 9,
		Boss00b_14c_0			= 10,
		Boss00b_14d_0			= 11,
		Boss00b_14e_0			= 12,
		Boss00b_14f_0			= 13,
		Boss00b_14g_0			= 14,
		Boss00b_14h_0			= 15,
		Boss00b_14i_0			= 16,
		Boss00b_14j_0			= 17,
		Boss00s_00_0			= 18,			// ★★★ ：未来ステージでコールリンク ★★★
		Boss00s_00_1			= 19,
		Boss00s_00_2			= 20,
		Boss00s_00_3			= 21,
		Boss00s_00_4			= 22,
		Boss00s_00_5			= 23,
		Boss00f_00_0			= 24,			// ★★★ 小 コ ウ モ リ ★★★　
		Boss00f_00_1			= 25,
		Boss00f_00_2			= 26,
	}
	/// <summary>
	/// Spark builds its animation id as Boss00s_00eff_0 plus the caller's value1, so value1 0 to 3
	/// lands on the four Boss00s_00eff members.
	/// </summary>
	private	enum	Boss00eff_prefab{	
		Boss00b_10eff_0			= 0,			// ★★★ Magic/CrossTime：二段目ダメージフレア ★★★
		Boss00b_10eye_0			= 1,	
		Boss00b_11eff_0			= 2,			// ★★★ 蘇生用暗池★★★
		Boss00b_11eff_1			= 3,
		Boss00b_11eff_2			= 4,
		Boss00b_11eff_3			= 5,
		Boss00b_11eff_4			= 6,
		Boss00b_11eff_5			= 7,
		Boss00b_13eff_0			= 8,			// ★★★ バットビーム　空中滑空（Dash/Jump） ★★★
		Boss00b_14ef_0			= 9,			// ★★★ 出現専用エンペラマイン爆発　 ★★★
		Boss00b_14eff_0			= 10,			// ★★★ カーテン → CrossImpact：横投げ演出 ★★★
		Boss00b_14eff_a_0		= 11,			// ★★★ ソニックビーム：ベーシックチェーン　 ★★★
		Boss00b_14eff_a_1		= 12,
		Boss00s_00eff_0			= 13,			// ★★★ ：未来ステージでコールリンク ★★★
		Boss00s_00eff_1			= 14,
		Boss00s_00eff_2			= 15,
		Boss00s_00eff_3			= 16,
	}
	// バット
	private	string[,]	Boss00_PrefabName =	{
													{"Prefabs/Boss/Boss00_a"	,"Prefabs/Boss/Boss00_b"	,"Prefabs/Boss/Boss00_c"	},
													{"Prefabs/Boss/Boss00a_a"	,"Prefabs/Boss/Boss00a_b"	,"Prefabs/Boss/Boss00a_c"	},
												};
	// バットビーム
	private	string[]	Boss00eff_PrefabName = {
													"Prefabs/Boss/Boss00eff"
												,	"Prefabs/Boss/Boss00a_eff"
												};
	// 子コウモリ
	public	string[]	ENM004_PrefabName = {
													"Prefabs/Enemy/ENM004"
												,	"Prefabs/Enemy/ENM004a"
												};
	public	enum	ENM004_prefab{
		ENM004_01_0				= 0,			// ★★★ 小 バ ッ ト ★★★
		ENM004_01_1				= 1,
		ENM004_01_2				= 2,
		ENM004_02_0				= 3,			// ★★★ 補 充 用 ★★★
		ENM004_02_1				= 4,						
		ENM004_02_2				= 5,			
		ENM004_02_3				= 6,			
		ENM004_02_4				= 7,			
		ENM004_10_0				= 8,			// ★★★ 死 ん だ ふ り　★★★ 
		ENM004_10_1				= 9,			
		ENM004_10_2				= 10,			
		ENM004_11_0				= 11,			// ★★★ 起 き あ が り ★★★　
		ENM004_11_1				= 12,			
		ENM004_11_2				= 13,			
	}
#endregion

	
#region	オフセット値
	/// <summary>
	/// Default depth offset per animation id for sprite set 0. S_FuncDraw negates the entry and
	/// multiplies the offset by 4, so id 2 (-30) draws 120 higher in z. Ids FLY1 and FLY4 skip this
	/// table and use keyframe tables instead.
	/// </summary>
	private	float[]		Boss00_a_Offset	= 	{// Boss00_a_Offset
												-30.0f, 0.0f, -30.0f, -30.0f	,999.0f,999.0f	,-30.0f,-30.0f,-30.0f,-30.0f	,-30.0f,-30.0f,-30.0f,0.0f,-30.0f,-30.0f,
												-30.0f,-30.0f,-30.0f,-40.0f	,-30.0f,-30.0f	,-30.0f,-30.0f,-30.0f,-30.0f	,-30.0f,-30.0f,-30.0f,-30.0f
											};
	/// <summary>
	/// Default depth offsets for sprite set 1, indexed by _anm_id. They are not used for ids 10 to
	/// 14, which have their own keyframe tables.
	/// </summary>
	private	float[]		Boss00_b_Offset = 	{// Boss00_b_Offset
												-30.0f, -30.0f, -33.0f, -38.0f, -87.0f, -87.0f, -87.0f, -38.0f, -30.0f, -30.0f, 
												999.0f, 999.0f, 999.0f, 999.0f, 999.0f, 0.0f	, 0.0f	, -30.0f, -30.0f, -30.0f, -30.0f,-30.0f
											};
	/// <summary>
	/// Depth offsets for sprite set 2, applied for every animation id on that set. The table has 30
	/// entries, so an _anm_id of 30 or more would run past its end.
	/// </summary>
	private	float[]		Boss00_c_Offset =	{// Boss00_c_Offset
												0.0f	, -12.0f, -12.0f, 0.0f	, 0.0f	, -8.0f	, -26.0f, 0.0f,  -30.0f, -50.0f,
												-30.0f, -46.0f, -14.0f, -58.0f, -62.0f,-30.0f	, -30.0f, -30.0f, 0.0f,	  0.0f,
												0.0f	, 0.0f	, 0.0f	, 0.0f  , 0.0f	, 0.0f	, 0.0f  , 0.0f	, 0.0f	, 0.0f
											};
#endregion

#region 蘇生オフセット値　アレンジ注意
	/// <summary>
	/// Keyframe offset lists handed to BtlAnm_GetOffset for FLY1 and FLY4. Each row holds an
	/// integer and an x/z pair, the integer rises row by row, and every list ends with a row whose
	/// integer is -1.
	/// </summary>
	private	Monster.BTLANM_OFFSET[] Boss00b_01b_0_Offset =	new Monster.BTLANM_OFFSET[]{
															new Monster.BTLANM_OFFSET(	2, 	0.0f	, -30.0f),
															new Monster.BTLANM_OFFSET(	10, 	0.0f	, -14.0f),
															new Monster.BTLANM_OFFSET(	-1, 	0.0f, 	0.0f)};
	private	Monster.BTLANM_OFFSET[] Boss00b_01b_1_Offset =	new Monster.BTLANM_OFFSET[]{
															new Monster.BTLANM_OFFSET(	2, 	0.0f	, -30.0f),
															new Monster.BTLANM_OFFSET(	12,	0.0f	, -14.0f),
															new Monster.BTLANM_OFFSET(	-1, 	0.0f,	0.0f)};
	/// <summary>
	/// Keyframe lists for sprite set 1 ids ATTACK0_0 to ATTACK0_4 (10 to 14), picked by S_FuncDraw.
	/// They use the same layout and the same -1 closing row as the lists above.
	/// </summary>
	private	Monster.BTLANM_OFFSET[]	Boss00b_10a_0_Offset =	new Monster.BTLANM_OFFSET[]{
															new Monster.BTLANM_OFFSET(	4, 	-2.0f	,-55.0f),
															new Monster.BTLANM_OFFSET(	20, 	-9.0f	,-50.0f),
															new Monster.BTLANM_OFFSET(	-1, 	0.0f	,0.0f)};
	private	Monster.BTLANM_OFFSET[]	Boss00b_10b_0_Offset =	new Monster.BTLANM_OFFSET[]{
															new Monster.BTLANM_OFFSET(	 4,	-2.0f	, -56.0f),
															new Monster.BTLANM_OFFSET(	 8,	-2.0f	, -55.0f),
															new Monster.BTLANM_OFFSET(	12,	-2.0f	, -55.0f),
															new Monster.BTLANM_OFFSET(	-1, 	0.0f,	0.0f)};
	private	Monster.BTLANM_OFFSET[] Boss00b_10c_0_Offset =	new Monster.BTLANM_OFFSET[]{
															new Monster.BTLANM_OFFSET(	 4,	-2.0f	,-55.0f),
															new Monster.BTLANM_OFFSET(	 8,	-2.0f	,-55.0f),
															new Monster.BTLANM_OFFSET(	12,	-2.0f	,-55.0f),
															new Monster.BTLANM_OFFSET(	16,	-2.0f	,-55.0f),
															new Monster.BTLANM_OFFSET(	-1, 	0.0f	,0.0f)};
	private	Monster.BTLANM_OFFSET[]	Boss00b_10d_0_Offset =	new Monster.BTLANM_OFFSET[]{
															new Monster.BTLANM_OFFSET(	16,	-2.0f	,-55.0f),
															new Monster.BTLANM_OFFSET(	24,	-2.0f	, -55.0f),
															new Monster.BTLANM_OFFSET(	29,	-2.0f	, -55.0f),
															new Monster.BTLANM_OFFSET(	-1,	 0.0f	, 0.0f)};
	private	Monster.BTLANM_OFFSET[] Boss00b_10e_0_Offset =	new Monster.BTLANM_OFFSET[]{
															new Monster.BTLANM_OFFSET(	5,	 	1.0f	, -56.0f),
															new Monster.BTLANM_OFFSET(	11,	-13.0f	, -40.0f),
															new Monster.BTLANM_OFFSET(	15, 	-13.0f	, -40.0f),
															new Monster.BTLANM_OFFSET(	25,	-13.0f	, -40.0f),
															new Monster.BTLANM_OFFSET(	-1,	0.0f,	0.0f)};
#endregion

#region	派生モンスター値
	/// <summary>
	/// Used as a plain distance in several places: the turn-to-centre threshold in S_ProcMove ((96
	/// + Randi(64)) * 3), the edge margin in S_ProcPhase5 (192), and the stand-off distance behind
	/// the player in S_ProcAttackDark.
	/// </summary>
	private	const int	BAT_HANG			= 96;						// 天井にくっつく判定高さ

	/// <summary>
	/// Cruising floor. S_SetAnm_Fly pushes the bat upward whenever _obj_z drops below it, and
	/// several states ease back to it or to twice it.
	/// </summary>
	private	const int	BAT_FLY_HEIGHT		= 48;						// 基本高度
	private	const int	BAT_HIGHEST			= 288;						// 高度最大値

	/// <summary>
	/// Glide timing. The dive in S_ProcAttackGlide reaches z 0 over 25 counts and starts climbing
	/// after 50 (twice this value).
	/// </summary>
	private	const int	BAT_GLIDEPOINT		= 25;						// グライドフレア表示フレーム番号

	/// <summary>
	/// Also used as a bare number: the spawn limit handed to supplies, the range of the random roll
	/// in S_ProcPhase2 for version 1, the launch value of the second Cross, and the threshold in
	/// BOSS00Small_UG that picks the revive path.
	/// </summary>
	private	const int	BAT_SUPPLE_SPEED	= 120;						// 補充移動力
	/// <summary>
	/// Cap checked only by S_SuppleGNoSound, against _GrdSuu. Ceiling supplies have no cap here.
	/// </summary>
	private	const int	BAT_SUPPLE_MAX		= 12;						// 補充最大

	/// <summary>
	/// Sideways jump applied in BOSS00Small_UG.S_FuncInit on the revive path; its sign comes from
	/// the parity of the limit.
	/// </summary>
	private	const float	BAT_REVPOS_X		= 168.0f;					// 蘇生時ジャンプ量
	private	const float	BAT_REVPOS_Y		=  0.0f;					// 
	/// <summary>
	/// Used both as a height (S_ProcMove climbs to 288, Hanten ends at 288) and as a horizontal
	/// distance (the glide stand-off, the dark attack's near/far test, hit box shifts, the
	/// BOSS00Small_UG goal).
	/// </summary>
	private	const float	BAT_REVPOS_Z		=288.0f;					// 

	/// <summary>
	/// Upper bound of the vertical speed _g in S_SetAnm_Fly. It is also the upward kick (-6)
	/// applied at the flight floor and after HangDown.
	/// </summary>
	private	const float	GRAVITE				= 6f;						// 重力加速度

	private	const int	BAT_SPLDMG			= 5;						// 落下スパーク被ダメージ値

	// ふよふよ子バット
	public	const	int	BAT_SML_X			= 360;						// スプライト出現範囲ランダム値
	public	const	int	BAT_SML_Y_G			=   1;						// 地上生成、生成Y座標
	public	const	int	BAT_SML_Y_D			=  -1;						// 天井生成、生成Y座標
	public	const	int	BAT_SML_Z			= 192;						// 生成Z座標

	// 小コウモリ汎用フラグ
	public	const	int	BTLENM_FLAG_SUPPLE			= 128;
	public	const	int	BTLENM_FLAG_CONNECTL		= 256;					
	public	const	int	BTLENM_FLAG_CONNECTR		= 512;				
	public	const	int	BTLENM_FLAG_SBAT_GUARD		= 1024;				
	public	const	int	BTLENM_FLAG_REVIVE			= 2048;				
	// 集合時うろつく小バット専用フラグ
	public	const int	BTLENM_FLAG_HIT				= 128;
	public	const int	BTLENM_FLAG_SILHOUETTE		= 256;
	public	const	int	BTLENM_FLAG_LBAT_SD			= 512;
	// ボスバットフラグ
	public	const	int	BTLENM_FLAG_LIGHT_NONE	  	= 0;
	public	const int	BTLENM_FLAG_LIGHT_LEFT    	= 1;
	public	const int	BTLENM_FLAG_LIGHT_RIGHT	   	= 2;
	/// <summary>
	/// Mask for both light bits. S_FuncMain sets bits 1 and 2 from the field id and derives defence
	/// and _step from this two-bit value.
	/// </summary>
	public	const int	BTLENM_FLAG_LIGHT_DOUBLE	= 3;
	public	const	int	BTLENM_FLAG_REINIT_UG	  	= 4;
	public	const	int	BTLENM_FLAG_REINIT_RG	  	= 8;
	/// <summary>
	/// REINIT_UG (4) plus REINIT_RG (8). S_FuncMain masks these bits out before deciding whether to
	/// start S_ProcSupple.
	/// </summary>
	public	const	int	BTLENM_FLAG_REINIT			= 12;
	public	const	int	BTLENM_FLAG_LIGHT_REVIVE  	= 16;
	/// <summary>
	/// LIGHT_DOUBLE (3) plus LIGHT_REVIVE (16). Comparing (_flgBright &amp; 19) with 3 means both
	/// lights are on and the revive bit is clear.
	/// </summary>
	public	const	int	BTLENM_FLAG_LIGHT_ALL		= 19;
	public	const	int	BTLENM_FLAG_LIGHT_ALL_UG	= 23;
	public	const	int	BTLENM_FLAG_LIGHT_ALL_RG	= 27;
	public	const	int	BTLENM_FLAG_CAMERA_CROSS  	= 32;
	public	const	int	BTLENM_FLAG_CAMERA        	= 64;
	public	const	int	BTLENM_FLAG_HANG          	= 128;
	/// <summary>
	/// Same value as BTLENM_FLAG_SILHOUETTE. S_SetAnm tests this bit on _flag and paints the sprite
	/// black, and S_FuncMain sets SILHOUETTE on _flag when no light bit is on, so in the dark every
	/// new animation starts black.
	/// </summary>
	public	const	int	BTLENM_FLAG_DYING         	= 256;
#endregion

#region	コウモリ汎用値
	/// <summary>
	/// Type G spawns at BAT_SML_Y_G and counts in _GrdSuu. Type D spawns at BAT_SML_Y_D and counts
	/// in _ConSuu_L or _ConSuu_R, depending on the side.
	/// </summary>
	public	const int		SUPPLE_TYPE_G		= 0;
	public	const int		SUPPLE_TYPE_D		= 1;

	public	const int		SUPPLE_DIR_L		= 0;
	public	const int		SUPPLE_DIR_R		= 1;

	private	const float		MOVE_SPEED			= 7.5f;
#endregion

#region	小コウモリ構造体
	/// <summary>
	/// Argument bundle filled in S_Supple_RG and passed by value to each BOSS00Small_RG together
	/// with its pool index.
	/// </summary>
	public	struct	ARG_SMALL
	{
		public	int		id;
		public	int		ver;
		public	Vector3	pos;
		public	int		flag;
		public	int 	limit;
		public	int		dir;
		public	int		type;
		public	bool	supple;
	};
#endregion

#region　アニメ再生相対座標
	/// <summary>
	/// SPR_ID_* values index mLargeSpr. OnStart loads index 0, 1 and 2 from the _a, _b and _c
	/// prefabs, and ANM_ID_* values are animation ids inside that set. FLY, HANG, STUN and DAMAGE
	/// all share set 0.
	/// </summary>
	private	const int		SPR_ID_FLY		= 0;
	/// <summary>
	/// The six flight ids are not in order. S_SetAnm_Fly cycles 2, 4, 6, 3, 5, 7 and back to 2, and
	/// the _cntm property maps that cycle onto one 82-count timeline.
	/// </summary>
	private	const int		ANM_ID_FLY0		= 2;
	private	const int		ANM_ID_FLY1		= 4;
	private	const int		ANM_ID_FLY2		= 6;
	private	const int		ANM_ID_FLY3		= 3;
	private	const int		ANM_ID_FLY4		= 5;
	private	const int		ANM_ID_FLY5		= 7;

	private	const int		SPR_ID_HANG		= 0;
	private	const int		ANM_ID_HANG0	= 8;
	private	const int		ANM_ID_HANG1	= 9;
	private	const int		ANM_ID_HANG2	= 10;
	private	const int		ANM_ID_HANG3	= 11;
	private	const int		ANM_ID_HANG4	= 12;
	private	const int		ANM_ID_HANG5	= 13;
	private	const int		ANM_ID_HANG6	= 14;
	private	const int		ANM_ID_HANG7	= 15;
	private	const int		ANM_ID_HANG8	= 16;

	private	const int		SPR_ID_STUN		= 0;
	private	const int		ANM_ID_STUN0	= 17;
	private	const int		ANM_ID_STUN1	= 18;
	private	const int		ANM_ID_STUN2	= 19;
	private	const int		ANM_ID_STUN3	= 20;
	private	const int		ANM_ID_STUN4	= 21;
	private	const int		ANM_ID_STUN5	= 22;
	private	const int		ANM_ID_STUN6	= 25;
	private	const int		ANM_ID_STUN7	= 26;
	private	const int		ANM_ID_STUN8	= 27;

	private	const int		SPR_ID_DAMAGE	= 0;
	private	const int		ANM_ID_DAMAGE0	= 28;
	private	const int		ANM_ID_DAMAGE1	= 29;

	/// <summary>
	/// REVIVE, BACK, ATTACK0 and ATTACK1 all live in set 1, so S_FuncDraw handles them in the
	/// SPR_ID_ATTACK0 case.
	/// </summary>
	private	const int		SPR_ID_REVIVE	= 1;
	private	const int		ANM_ID_REVIVE0  = 0;
	private	const int		ANM_ID_REVIVE1	= 1;
	private	const int		ANM_ID_REVIVE2	= 2;
	private	const int		ANM_ID_REVIVE3	= 3;
	private	const int		ANM_ID_REVIVE4	= 4;
	private	const int		ANM_ID_REVIVE5	= 6;
	private	const int		ANM_ID_REVIVE6	= 5;
	private	const int		ANM_ID_REVIVE7	= 7;

	private	const int		SPR_ID_BACK		= 1;
	private	const int		ANM_ID_BACK0	= 8;
	private	const int		ANM_ID_BACK1	= 9;

	private	const int		SPR_ID_ATTACK0	= 1;
	private	const int		ANM_ID_ATTACK0_0= 10;
	private	const int		ANM_ID_ATTACK0_1= 11;
	private	const int		ANM_ID_ATTACK0_2= 12;
	private	const int		ANM_ID_ATTACK0_3= 13;
	private	const int		ANM_ID_ATTACK0_4= 14;

	private	const int		SPR_ID_ATTACK1	= 1;
	private	const int		ANM_ID_ATTACK1_0= 17;
	private	const int		ANM_ID_ATTACK1_1= 20;
	private	const int		ANM_ID_ATTACK1_2= 18;
	private	const int		ANM_ID_ATTACK1_3= 21;
	private	const int		ANM_ID_ATTACK1_4= 19;

	private	const int		SPR_ID_ATTACK2	= 2;
	private	const int		ANM_ID_ATTACK2_0= 0;
	private	const int		ANM_ID_ATTACK2_1= 1;
	private	const int		ANM_ID_ATTACK2_2= 2;
	private	const int		ANM_ID_ATTACK2_3= 3;
	private	const int		ANM_ID_ATTACK2_4= 4;
	private	const int		ANM_ID_ATTACK2_5= 5;
	private	const int		ANM_ID_ATTACK2_6= 6;

	private	const int		SPR_ID_ATTACK3	= 2;
	private	const int		ANM_ID_ATTACK3	= 7;
	
	private	const int		SPR_ID_ATTACK4	= 2;
	private	const int		ANM_ID_ATTACK4_0= 8;
	private	const int		ANM_ID_ATTACK4_1= 9;
	private	const int		ANM_ID_ATTACK4_2= 10;
	private	const int		ANM_ID_ATTACK4_3= 11;
	private	const int		ANM_ID_ATTACK4_4= 12;
	private	const int		ANM_ID_ATTACK4_5= 13;
	private	const int		ANM_ID_ATTACK4_6= 14;
	private	const int		ANM_ID_ATTACK4_7= 15;
	private	const int		ANM_ID_ATTACK4_8= 16;
	private	const int		ANM_ID_ATTACK4_9= 17;

	private	const int		SPR_ID_FIDLE	= 2;
	private	const int		ANM_ID_FIDLE	= 24;

	private	const int		SPR_ID_FDAMAGE	= 2;
	private	const int		ANM_ID_FDAMAGE	= 26;

	private	const int		SPR_ID_FMOVE	= 2;
	private	const int		ANM_ID_FMOVE	= 25;

	private	const int		SPR_ID_FBRAKE	= 2;
	private	const int		ANM_ID_FBRAKE	= 26;
#endregion

#region　アニメ再生セッティング
	/// <summary>
	/// S_ProcAppear releases 18 small bats, one every 8 counts, so the intro swarm takes about 144
	/// counts.
	/// </summary>
	private	const int		START_SMALL_COUNT	=18;
	private	const int		START_SMALL_WAIT	= 8;
	/// <summary>
	/// Used in S_ProcMove as a one-in-300-per-call chance of starting a climb. The stun timer
	/// _downCnt is set to the same 300 as a literal.
	/// </summary>
	private	const int		DOWN_CNT			=300;
	// ソニック
	private const int		SONIC_NUM			= 3;
	private const int		SONIC_WAIT			= 26;
	private	const int		SONIC_SET_MIN		= 3;
	private const int		SONIC_SET_WAIT		= 70;
	//
	// ダーク
	private const int		ANM_ID_DARKNESS0	= 0;
	/// <summary>
	/// Extra z added when drawing the darkness and eye effects, on top of the boss position
	/// captured when each one is spawned.
	/// </summary>
	private const float		ANM_ID_DARKNESS0_OFFSET = 220f;
	private const int		ANM_ID_DARKNESS1	= 1;
	private const float		ANM_ID_DARKNESS1_OFFSET = 220f;
	//
	// ソニック
	private const int		ANM_ID_SONIC0		= 2;
	private const int		ANM_ID_SONIC1		= 3;
	private const int		ANM_ID_SONIC2		= 4;
	private const int		ANM_ID_SONIC3		= 5;
	private const int		ANM_ID_SONIC4		= 6;
	private const int		ANM_ID_SONIC5		= 7;
	//
	// グライド
	private const int		ANM_ID_GLIDE0		= 8;
	//
	// クロス
	private const int		ANM_ID_CROSS0		= 9;
	private const int		ANM_ID_CROSS1		= 10;
	//
	// スパーク
	private const int		ANM_ID_SPARK0		= 13;
	private const int		ANM_ID_SPARK1		= 13;
	private const int		ANM_ID_SPARK2		= 13;
	private const int		ANM_ID_SPARK3		= 13;
	/// <summary>
	/// Used as 100 in several roles: the percentage roll size, the _dam threshold for _erev 3, and
	/// the Blink limit offset that marks arrival.
	/// </summary>
	private const int		START_VALUE			= 100;
	/// <summary>
	/// Limit on live Spark fibers, counted in S_num.
	/// </summary>
	private const int		S_MAX				= 1;
#endregion
	
#region　確率値
	/// <summary>
	/// One row of attack weights per form. S_ProcPhase2 adds backStep, dark, glide and hanten into
	/// cumulative thresholds, and tests hang and cross on their own.
	/// </summary>
	private struct AtkFrq{
		public	int		atkFrq;
		public	int		hang;
		public	int		backStep;
		public	int		dark;
		public	int		glide;
		public	int		hanten;
		public	int		cross;
		public AtkFrq(	int	in_atkFrq				,
						int in_hang				,
						int in_backStep			,
						int in_dark				,
						int in_glide			,
						int in_hanten			,
						int in_cross			){
			atkFrq		= in_atkFrq;
			hang		= in_hang;
			backStep	= in_backStep;
			dark		= in_dark;
			glide		= in_glide;
			hanten		= in_hanten;
			cross		= in_cross;
		}
	};
	/// <summary>
	/// First index is mVersion, second is _step (0 to 5). Only S_ProcPhase2 reads this table, for
	/// steps 1 to 3. The two columns with empty comments are dark and glide, by constructor order.
	/// </summary>
	private	AtkFrq[,]	ATKFRQ	= new AtkFrq[,]{	{
													new AtkFrq(
																120,	//攻撃頻度
																0,		//天井ぶら下がり
																15,		//ばくし
																85,		//
																0,		//
																20,		//反対向き
																0		//クロス　三段階目のみ
															)
												,	new AtkFrq(
																120,	//攻撃頻度
																40,		//天井ぶら下がり
																20,		//ばくし
																80,		//
																0,		//
																0,		//反対向き
																0		//クロス　三段階目のみ
															)
												,	new AtkFrq(
																100,	//攻撃頻度
																40,		//天井ぶら下がり
																20,		//ばくし
																80,		//
																0,		//
																0,		//反対向き
																0		//クロス　三段階目のみ
															)
												,	new AtkFrq(
																 80,	//攻撃頻度
																40,		//天井ぶら下がり
																20,		//ばくし
																80,		//
																0,		//
																 0,		//反対向き
																30		//クロス　三段階目のみ
															)
												,	new AtkFrq(
																 0,		//攻撃頻度
																 0,		//天井ぶら下がり
																 0,		//ばくし
																 0,		//
																 0,		//
																 0,		//反対向き
																 0		//クロス　三段階目のみ
															)
												,	new AtkFrq(
																 0,		//攻撃頻度
																 0,		//天井ぶら下がり
																 0,		//ばくし
																 0,		//
																 0,		//
																 0,		//反対向き
																 0		//クロス　三段階目のみ
															)
												}
	,														{
													new AtkFrq(
																120,	//攻撃頻度
																 0,		//天井ぶら下がり
																15,		//ばくし
																85,		//
																 0,		//
																20,		//反対向き
																0		//クロス　三段階目のみ
															)
												,	new AtkFrq(
																120,	//攻撃頻度
																40,		//天井ぶら下がり
																25,		//ばくし
																60,		//
																 0,		//
																35,		//反対向き
																 0		//クロス　三段階目のみ
															)
												,	new AtkFrq(
																100,	//攻撃頻度
																40,		//天井ぶら下がり
																20,		//ばくし
																30,		//
																40,		//
																30,		//反対向き
																 0		//クロス　三段階目のみ
															)
												,	new AtkFrq(
																 80,	//攻撃頻度
																40,		//天井ぶら下がり
																20,		//ばくし
																35,		//
																30,		//
																35,		//反対向き
																40		//クロス　三段階目のみ
															)
												,	new AtkFrq(
																 0,		//攻撃頻度
																 0,		//天井ぶら下がり
																 0,		//ばくし
																 0,		//
																 0,		//
																 0,		//反対向き
																 0		//クロス　三段階目のみ
															)
												,	new AtkFrq(
																 0,		//攻撃頻度
																 0,		//天井ぶら下がり
																 0,		//ばくし
																 0,		//
																 0,		//
																 0,		//反対向き
																 0		//クロス　三段階目のみ
															)
												}
											};
#endregion

#region ボスセレクトマネージャー
	/// <summary>
	/// Set by every constructor call, so with several BOSS00 objects the newest one is returned.
	/// </summary>
	private	static	BOSS00	mInstance	= null;
	public	static	BOSS00	Instance
	{
		get { return mInstance; }
	}
#endregion
		
#region	パブリックメンバ変数
	/// <summary>
	/// Damage stage from 0 to 3, raised in S_FuncMain when _dam passes 20, 60 and 100, and never
	/// lowered there.
	/// </summary>
	public	int			_erev;
	/// <summary>
	/// Number of ceiling small bats on each side. S_Supple_RG raises these counts; the public
	/// setters let other code change them.
	/// </summary>
	public	int			_ConSuu_L;
	public	int			_ConSuu_R;
	/// <summary>
	/// Ground small bat count raised by S_Supple_RG. S_SuppleGNoSound stops at 12 and S_ProcMove
	/// spawns only while it is under 5.
	/// </summary>
	public	int			_GrdSuu;
	/// <summary>
	/// Bit set combining light bits (from the field id), HANG, CAMERA, CAMERA_CROSS and bit 256,
	/// which S_ProcPhase5 uses as an alternation toggle. The Dark and Glide fibers read it to
	/// decide visibility and lifetime.
	/// </summary>
	public	int			_flgBright;
#endregion
	
#region	プライベートメンバ変数
	/// <summary>
	/// Attack parameters reused by every Hanten hit box. Each phase call refreshes AttackUp and
	/// AttackDown and overwrites ReSizeAttack before locating damage.
	/// </summary>
	private	BattleObject.AttackParam	_atk;
	/// <summary>
	/// Three full boss sprite sets, one per prefab (_a, _b, _c). Only mLargeSpr[_spr_id] is
	/// visible; S_SetAnm hides the previous set when switching.
	/// </summary>
	private	AnimSprite[]	mLargeSpr		= new AnimSprite[LARGE_SPR_MAX];
	private	Material[]		mLargeMat		= new Material[LARGE_SPR_MAX];
	/// <summary>
	/// Synchro variants of the large materials, built in OnStart from the colour mask material with
	/// the same texture. They are swapped in on hit while BattleMonster.IsSynchro is true.
	/// </summary>
	private	Material[]		mLargeSyn		= new Material[LARGE_SPR_MAX];

	/// <summary>
	/// Public so the nested BOSS00Small_UG fiber can animate the slot it was given.
	/// </summary>
	public	AnimSprite[]	mSmallSpr		= new AnimSprite[SMALL_SPR_MAX];
	/// <summary>
	/// Slot-in-use markers for mSmallSpr, set by GetSmallSpriteIndex and cleared by
	/// ReleaseSmallSprite.
	/// </summary>
	private	bool[]			mSmallFlag		= new bool[SMALL_SPR_MAX];

	public	AnimSprite[]	mDenkiSpr		= new AnimSprite[DENKI_SPR_MAX];
	public	Material[]		mDenkiMat		= new Material[DENKI_SPR_MAX];
	private	bool[]			mDenkiFlag		= new bool[DENKI_SPR_MAX];

	private	AnimSprite[]	mBlink			= new AnimSprite[BLINK_SPR_MAX];

	private	AnimSprite[]	mCross1			= new AnimSprite[CROSS_SPR_MAX];
	private	AnimSprite[]	mCross2			= new AnimSprite[CROSS_SPR_MAX];

	private	AnimSprite[]	mSonic			= new AnimSprite[SONIC_SPR_MAX];
	/// <summary>
	/// Slot-in-use markers for mSonic. ReleaseSonicSprite, called from Sonic.settle, clears them.
	/// </summary>
	private	bool[]			mSonicFlag		= new bool[SONIC_SPR_MAX];

	private	AnimSprite		mDarkEye;								// 占いの目
	private	AnimSprite		mDarkness;								// ダーク
	private	AnimSprite		mGlide;									// 滑空フレア
	private	AnimSprite		mSpark;									// スパーク
	/// <summary>
	/// Copy of small slot 0's material, taken in OnStart. ReleaseSmallSprite puts it back on any
	/// slot whose material was changed.
	/// </summary>
	private	Material		mSmallMat;

	/// <summary>
	/// Animation id last passed to S_SetAnm. S_FuncDraw uses it to index the offset tables, and
	/// _cntm uses it to place the flight cycle.
	/// </summary>
	private	int				_anm_id;
	/// <summary>
	/// Index of the visible large sprite set. Every large-sprite draw, end check and frame query
	/// goes through it.
	/// </summary>
	private	int				_spr_id;
	/// <summary>
	/// Per-phase timer, advanced either by GetDeltaTime or by ++ in phases that test exact counts,
	/// and reset to 0 by S_SetProc and at most phase changes.
	/// </summary>
	private	float			_cnt;
	/// <summary>
	/// Second counter whose use depends on the state: a round counter in S_ProcSupple, a volley
	/// counter in S_ProcAttackSonic, a frame counter in S_ProcPhase3_4. S_InitProc zeroes it but
	/// S_SetProc does not.
	/// </summary>
	private	float			_cnt1;
	/// <summary>
	/// Time spent in S_ProcMove, compared with the limit from BtlEnm_GetFrq before S_ProcPhase is
	/// picked again.
	/// </summary>
	private	float			_cntMove;
	/// <summary>
	/// Supply roll. The damage path sets it to Randi(5) while _step equals _erev + 1, and
	/// S_ProcMove spawns one ground bat when it is 1, then clears it.
	/// </summary>
	private	int				_splcnt;
	/// <summary>
	/// Current id within the range played by the S_AreaAnm_* helpers. It is separate from _anm_id
	/// so callers can test which id of the range is playing.
	/// </summary>
	private	int				_anmId;
	/// <summary>
	/// Sub-step inside a phase for multi-part moves (HangDown, Hanten).
	/// </summary>
	private	int				_picN;
	private	float			_limit;
	/// <summary>
	/// _phase is the step inside the current state. _step is the form number that S_FuncMain
	/// derives from the light bits and _erev, and that S_ProcPhase branches on.
	/// </summary>
	private	int				_phase;
	private	int				_step;
	/// <summary>
	/// Set when _erev reaches 2, so the next attack roll in S_ProcPhase2 is forced to
	/// S_ProcAttackCross, and then cleared.
	/// </summary>
	private	bool			_isFirstAttack = false;
	private	float			_adx;
	private	float			_ady;
	/// <summary>
	/// Vertical speed for the flight bob. S_SetAnm_Fly subtracts it from _obj_z each call, so a
	/// positive value lowers the bat.
	/// </summary>
	private float			_g;
	/// <summary>
	/// _bx, _by and _bz hold the target position that the SMOOTH_cnt calls in the current phase
	/// ease toward; BtlProc_Hang reuses _bz as a speed.
	/// </summary>
	private	float			_bx;
	private float			_by;
	private	float			_bz;
	/// <summary>
	/// Percent of max HP lost (scaled to 120 in version 1), recomputed only when a damage request
	/// arrives.
	/// </summary>
	private	int				_dam;
	/// <summary>
	/// Hit result from BtlDmgEnm_LocateID in Hanten. While it is 0 each step tries again; after a
	/// non-zero result the remaining hit boxes are skipped until phase 2 resets it.
	/// </summary>
	private	int				_dmgRet;
	/// <summary>
	/// Boss-local bits: 4096 marks the intro (it blocks supply and phase switching in S_FuncMain),
	/// 512 lets a hit in step 4 start S_ProcDamage, and 256 is the silhouette/black-tint bit.
	/// </summary>
	private	int				_flag;

	/// <summary>
	/// Counts calls since the S_AreaAnm helpers last switched ids, so an id is never treated as
	/// ended in the call that started it.
	/// </summary>
	private	int				_area_cnt;

	/// <summary>
	/// Counts non-attack rolls in S_ProcPhase2. Every fifth one may trigger S_ProcLightSupple.
	/// </summary>
	private	int				_moveCnt = 0;
	/// <summary>
	/// Flight segment requested through the _cntm setter, and a flag asking S_SetAnm_Fly to apply
	/// it on its next call.
	/// </summary>
	private	int				_cntm_fly;
	private	bool			_cntm_req;
	/// <summary>
	/// Calls since the current flight segment started; it plays the same role as _area_cnt for the
	/// flight cycle.
	/// </summary>
	private	int				_cntm_cnt;

	/// <summary>
	/// Small bats still to release in S_ProcAppear phase 2.
	/// </summary>
	private	float			_small_cnt;						// 生成残数
	/// <summary>
	/// Stun time left in S_ProcPhase3_4. S_ProcToDown sets it to 300 and S_FuncMain counts it down
	/// to 0.
	/// </summary>
	private	float			_downCnt;

	/// <summary>
	/// Per-cycle one-shot switches in S_ProcLightSupple, re-armed each time _cntSpl restarts from
	/// 0.
	/// </summary>
	private	bool			_flgGrd;							// 地上補充
	private	bool			_flgConL;							// 左補充
	private	bool			_flgConR;							// 右補充
	/// <summary>
	/// Timer for the 5/10/15 spawn schedule in S_ProcLightSupple; it resets to 0 after the
	/// right-side spawn.
	/// </summary>
	private	float			_cntSpl;							// 補充カウント
	/// <summary>
	/// How many more ceiling bats S_ProcLightSupple may add on each side, computed at its start as
	/// 3 minus the current count.
	/// </summary>
	private	int				_cntConL;							// 左
	private	int				_cntConR;							// 右

	/// <summary>
	/// Makes S_ProcDeadExp1 set enemy flag 1u only once, on the first call where the explosion is
	/// active.
	/// </summary>
	private	bool			_isFirst;

	private	bool			_is_attack_dark_1;					// ダーク出現した？ｔ／ｆ

	/// <summary>
	/// Sonic volley state: the gap timer since the last beam and the beams fired in the current
	/// volley.
	/// </summary>
	private	float			_attack_sonic_wait;					// ソニック関係
	private	float			_attack_sonic_num;

	/// <summary>
	/// Private counters for BtlProc_Hang so its bounce sequence can run while _cnt and _phase stay
	/// in use by S_ProcHangUp. BtlProc_Init resets them.
	/// </summary>
	private	float			_BtlProc_cnt;
	private	int				_BtlProc_limit;
	private	int				_BtlProc_phase;

	/// <summary>
	/// Live Spark count. Spark.spark_init raises it and Spark.spark_term lowers it.
	/// </summary>
	private	int				S_num;
#endregion
	
#region	アニメ再生オフセット値
	/// <summary>
	/// Static map from request state name to reaction kind (0 for damage or blow, 1 for death),
	/// built lazily on first use in S_FuncMain and shared by all instances.
	/// </summary>
	private	static Dictionary<string, int>	ve;
#endregion

///	<summary>
///	コンストラクタ
///	</summary>
///	<param	paramId></param>
///	<param	x></param>
///	<param	y></param>
		public	BOSS00( int paramId, 
					    float x    , 
					    float y    )
				:base( paramId,-1024.0f,-1024.0f ){
			// The x and y arguments are not passed on. The base receives -1024 for both, and
			// S_FuncInit also parks the bat at -1024 until S_ProcAppear places it beside the
			// player.
			mInstance		= this;
		}
	
#region	初期化
/* ************************************************************
 *	初期化
 * ************************************************************/
		public	override	void	OnInitialize()
		{
			// Base initialisation runs first. Then world switches are routed to WorldChange so the
			// boss can hide itself.
			base.OnInitialize();
			BattleMonster.WorldChangeAction = WorldChange;
		}
#endregion
	
#region	リリース
/* ************************************************************
 *	リリース
 * ************************************************************/
		public 	override void OnRelease()
		{
			// Each large set is released and the materials cloned in OnStart lose their texture
			// reference. The other pools follow, and base.OnRelease comes last.
			for(int i = 0;i < LARGE_SPR_MAX; i++)
			{	BtlAnm_Leave( ref mLargeSpr[i] );
				if(mLargeMat[i] != null){
					mLargeMat[i].mainTexture	= null;	
					mLargeMat[i]				= null;
				}
				if(mLargeSyn[i] != null){
					mLargeSyn[i].mainTexture	= null;
					mLargeSyn[i]				= null;
				}
			}
			for(int i = 0;i < SMALL_SPR_MAX; i++)
			{	BtlAnm_Leave( ref mSmallSpr[i] );	}
			
			if( mSmallMat != null )
			{	mSmallMat.mainTexture = null;
				mSmallMat					= null;
			}					
							
							
			for(int i = 0;i < DENKI_SPR_MAX; i++)
			{	BtlAnm_Leave( ref mDenkiSpr[i] );
				if(mDenkiMat[i] != null){
					mDenkiMat[i].mainTexture	= null;	
					mDenkiMat[i]				= null;
				}
			}
			for(int i = 0;i < BLINK_SPR_MAX; i++)
			{	BtlAnm_Leave( ref mBlink[i] );	}
			
			for(int i = 0;i < CROSS_SPR_MAX; i++)
			{	BtlAnm_Leave( ref mCross1[i] );	
				BtlAnm_Leave( ref mCross2[i] );	
			}
			for(int i = 0;i < SONIC_SPR_MAX; i++)
			{	BtlAnm_Leave( ref mSonic[i] );	}
			
			BtlAnm_Leave( ref mDarkEye   );
			BtlAnm_Leave( ref mDarkness  );
			BtlAnm_Leave( ref mGlide     );
			BtlAnm_Leave( ref mSpark     );
			
			base.OnRelease();
		}
#endregion
	
#region	スタート
/* ************************************************************
 *	スタート
 * ************************************************************/
		public	override void OnStart()
		{
			// The version comes from the monster parameters as text. It must run before
			// base.OnStart, because the prefab path depends on it.
			mVersion	= int.Parse( mParam[Params.Member.Version] );
			SetVersion	( mVersion );
			base.OnStart(Boss00_PrefabName[mVersion,0]);

			// Sprite set i is loaded from the _a, _b or _c prefab of the version row, which fixes
			// the meaning of the SPR_ID_* values. Auto animation is off because BtlAnm_Main
			// advances the frames from S_FuncMain.
			for(int i = 0;i < LARGE_SPR_MAX; i++)
			{	BtlAnm_Entry( ref mLargeSpr[i], Boss00_PrefabName[mVersion,i], 0 );
				mLargeSpr[i].Sprite.AutoAnimation	= false;
				var	data			= mLargeSpr[i].Sprite.spriteMesh as SpriteMesh;
				// Each large set gets its own material copy so the flash colour and shader swaps
				// in UpdateDamageFlash and OnDamage affect only this instance.
				mLargeMat[i]		= new Material(data.material);
				mLargeMat[i].CopyPropertiesFromMaterial(data.material);
				data.material		= mLargeMat[i];
				// The synchro material takes the colour mask shader, this set's texture and the
				// synchro colour. It is only attached while the flash or damage code sees
				// IsSynchro.
				mLargeSyn[i]		= new Material(BattleManager.GetBattleManager.ColorMaskMaterial);
				mLargeSyn[i].mainTexture = data.texture;
				mLargeSyn[i].SetColor("_Color",BattleDraw.cBigSynchroColor);
			}
			// The small pool loads from the ENM004 prefab for this version, and every slot starts
			// free.
			for(int i = 0;i < SMALL_SPR_MAX; i++)
			{	BtlAnm_Entry( ref mSmallSpr[i], ENM004_PrefabName[mVersion] );	
				mSmallFlag[i]						= false;
			}

			// Only a copy is kept here; the slots keep their original material until
			// ReleaseSmallSprite assigns this one.
			var	smallData	= mSmallSpr[0].Sprite.spriteMesh as SpriteMesh;
			mSmallMat		= new Material(smallData.material);
			mSmallMat.CopyPropertiesFromMaterial(smallData.material);

			for(int i = 0;i < DENKI_SPR_MAX; i++)
			{	BtlAnm_Entry( ref mDenkiSpr[i], Boss00_PrefabName[0,2] );	
				var	data			= mDenkiSpr[i].Sprite.spriteMesh as SpriteMesh;
				mDenkiMat[i]		= new Material(data.material);
				mDenkiMat[i].CopyPropertiesFromMaterial(data.material);
				data.material		= mDenkiMat[i];
				mDenkiFlag[i]		= false;
			}
			// The five Blink decoys use the version's _c prefab, the same file as large set 2.
			for(int i = 0;i < BLINK_SPR_MAX; i++)
			{	BtlAnm_Entry( ref mBlink[i], Boss00_PrefabName[mVersion,2] );	}
			
			// Each Cross slot pairs two sprites from the effect prefab. Auto animation is off
			// because Cross.cross_main drives both.
			for(int i = 0;i < CROSS_SPR_MAX; i++)
			{	BtlAnm_Entry( ref mCross1[i], Boss00eff_PrefabName[mVersion] );	
				BtlAnm_Entry( ref mCross2[i], Boss00eff_PrefabName[mVersion] );	
				mCross1[i].Sprite.AutoAnimation	= false;
				mCross2[i].Sprite.AutoAnimation	= false;
			}
			for(int i = 0;i < SONIC_SPR_MAX; i++)
			{	BtlAnm_Entry( ref mSonic[i], Boss00eff_PrefabName[mVersion] );	
				mSonicFlag[i]						= false;
			}
			
			BtlAnm_Entry( ref mDarkEye  , Boss00eff_PrefabName[mVersion] );	
			BtlAnm_Entry( ref mDarkness , Boss00eff_PrefabName[mVersion] );	
			BtlAnm_Entry( ref mGlide    , Boss00eff_PrefabName[mVersion] );	
			BtlAnm_Entry( ref mSpark    , Boss00eff_PrefabName[mVersion] );			
		}
#endregion
	
#region	被弾
/********************************************************************/
///  @brief		被弾
/********************************************************************/
		public	override	void	OnDamage()
		{
			// A hit first restores the normal material, default shader and white colour on every
			// large set, so a running flash does not stay stuck, and uses the synchro material
			// instead when IsSynchro is on.
			for(int i = 0;i < LARGE_SPR_MAX; i++) {
				var	data			= mLargeSpr[i].Sprite.spriteMesh as SpriteMesh;
				data.material		= mLargeMat[i];
				mLargeMat[i].shader	= mDefaultShader;
				mLargeSpr[i].Sprite.SetColor( new Color(1.0f, 1.0f, 1.0f) );

				if(BattleMonster.IsSynchro) {
					data.material	= mLargeSyn[i];
				}
			}
			// Only recorded here; S_FuncMain picks it up on its next run through the ve map and
			// chooses the reaction there.
			mNextState				= StateDamage;
			base.OnDamage();
		}
#endregion
		
#region	ふきとび	
/********************************************************************/
///  @brief		ふっとび
/********************************************************************/
		public	override	void	OnBlow()
		{
			// Handled through the same ve entry as damage (kind 0).
			mNextState				= StateBlow;
			base.OnBlow();
		}
#endregion
		
#region	死亡
/********************************************************************/
///  @brief		死亡
/********************************************************************/
		public	override	void	OnDead()
		{
			// Mapped to kind 1 in ve, which kills all enemies and switches to S_ProcDead.
			mNextState				= StateDead;
			base.OnDead();
		}
#endregion
		
#region	起動
/* ************************************************************
 *  起動
 * ************************************************************/
		protected	override	void	boot()
		{
			// Clearing the request first means S_FuncMain treats nothing as pending until a real
			// OnDamage, OnBlow or OnDead call arrives.
			mNextState				= string.Empty;
			BattleMonster.DisablePhysics();
			
			// S_FuncInit must run before the small bats spawn and before the pipelines start. It
			// sets the first process (S_ProcAppear) and positions.
			S_FuncInit();
			// With a free pool this creates 13 small bats: 8 ground and 5 ceiling.
			S_EntrySml();
			
			// PIPELINE_PROC is not set here, because S_FuncInit already filled it through
			// S_SetProc.
			Next(PIPELINE_MAIN	, S_FuncMain);
			Next(PIPELINE_DRAW	, S_FuncDraw);
		}
#endregion
		
#region	解放
/* ************************************************************
 *  解放
 * ************************************************************/
		protected	override	void	settle()
		{
			// S_FuncTerm is empty; removal from the UG world list is the only cleanup here.
			S_FuncTerm();
		
			BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
		}
#endregion
		
#region	ワールドチェンジ
/* ************************************************************
 *	ワールドチェンジ
 * ************************************************************/
		protected	virtual void WorldChange(bool inIsEnable)
		{
			// Called with false when the world switches away. The current large sprite and the
			// shadow are hidden right away so nothing is left on screen until the draw pipeline
			// runs again.
			if(!inIsEnable)
			{	BtlAnm_Hide( mLargeSpr[_spr_id] );
				BattleMonster.HideShadow();												// 影消す
			}
		}
#endregion
		
#region	ダメージ点滅フラッシュ
/********************************************************************/
///  @brief		ダメージ点滅フラッシュ
/********************************************************************/
		protected	override	void	UpdateDamageFlash()
		{
			//	死んでいる場合は終わり
			if( mLastRequest == BattleObject.eRequestType.DEAD ) {
				return;
			}
			
			// A new flash request restarts the timer at 0.2 seconds and tints every large material
			// with the flash colour.
			if( BattleMonster.IsFlag(BattleObject.eFlag.DMG_FLASH) ) {
				BattleMonster.DeleteFlag( BattleObject.eFlag.DMG_FLASH );
				mFlashTime	= 0.2f;
				for(int i = 0;i < LARGE_SPR_MAX; i++)
				{	mLargeMat[i].color	= BattleDraw.cFlashColor;	
				}
			}
			
			// No active flash means materials are left as they are.
			if(mFlashTime <= 0.0f)	return;
			
			// The parity of the counter alternates the look every update: even shows the normal
			// material, odd shows the synchro material or the text shader.
			mFlashCount++;

			for(int i = 0;i < LARGE_SPR_MAX; i++)
			{	var	data	= mLargeSpr[i].Sprite.spriteMesh as SpriteMesh;
				// An even count restores the normal material and default shader so the sprite
				// flickers between two looks.
				if((mFlashCount % 2) == 0) {
					data.material	= mLargeMat[i];
					mLargeMat[i].shader	= mDefaultShader;
				}
				else if(BattleMonster.IsSynchro) {
					data.material	= mLargeSyn[i];
				}
				else
				{	data.material	= mLargeMat[i];
					mLargeMat[i].shader	= BattleManager.GetBattleManager.TextShaderMaterial.shader;
				}
			}

			//　ヒットストップされていない場合は減らして色を元に戻す
			if(!BattleMonster.IsHitStop)
			{	mFlashTime	-= Time.deltaTime;
				
				// Once the timer runs out, every set goes back to its own material, the default
				// shader and white, and the counters are zeroed so the next flash starts clean.
				if( mFlashTime <= 0.0f ) {
					for(int i = 0;i < LARGE_SPR_MAX; i++)
					{	var	data	= mLargeSpr[i].Sprite.spriteMesh as SpriteMesh;
						data.material				= mLargeMat[i];
						mLargeMat[i].shader			= mDefaultShader;
						mLargeMat[i].color		= Color.white;
					}
					mFlashTime = 0.0f;
					mFlashCount = 0;
				}
			}
		}
#endregion
	
#region　バット管理
		// スプライト
	public	int		GetSmallSpriteIndex()
	{	for(int i = 0;i < SMALL_SPR_MAX; i++)
		{	if(mSmallFlag[i] == false)
			{	mSmallFlag[i] = true;
				// The first free slot wins and is marked taken before it is returned. -1 means all
				// 40 are in use, and callers then spawn nothing.
				return i;
			}
		}	return -1;
	}
	/// <summary>
	/// Frees a slot and resets what users may have changed on it (material, shader, scale 1.5,
	/// colour, visibility, active state). An index of -1 is ignored, so a failed allocation can be
	/// passed straight back.
	/// </summary>
	public	void	ReleaseSmallSprite( int	index )
	{	if( index != -1 )
		{	mSmallFlag[index] = false;
			if(mSmallSpr[index] != null)
			{	var	data			= mSmallSpr[index].Sprite.spriteMesh as SpriteMesh;
				// Puts the shared copy back on the slot, so a material swapped in by a small bat
				// does not outlive that bat.
				if(mSmallMat != null){
					data.material	= mSmallMat;
				}
				Material	parent	= data.material;
				parent.shader		= mDefaultShader;
				mSmallSpr[index].transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );
				mSmallSpr[index].Sprite.SetColor( new Color( 1.0f, 1.0f, 1.0f, 1.0f ) );	
				mSmallSpr[index].Hide( true );
				mSmallSpr[index].SetActive( false );
			}		
		}	
	}
		// 電気	
	public	int		GetDenkiSpriteIndex()
	{	for(int i = 0;i < DENKI_SPR_MAX; i++)
		{	if(mDenkiFlag[i] == false)
			{	mDenkiFlag[i] = true;   
				// Same first-free scan as the small pool, over the 5 Denki slots.
				return i;
			}
		}	return -1;
	}
	/// <summary>
	/// Restores the slot's own cloned material, default shader, scale, colour and hidden inactive
	/// state, then frees it. -1 is ignored.
	/// </summary>
	public	void	ReleaseDenkiSprite( int	index )
	{	if( index != -1 )
		{	mDenkiFlag[index] = false;
			if(mDenkiSpr[index] != null)
			{	var	data			= mDenkiSpr[index].Sprite.spriteMesh as SpriteMesh;
				if(mDenkiMat[index] != null){
					data.material	= mDenkiMat[index];
				}
				Material	parent	= data.material;
				parent.shader		= mDefaultShader;
				mDenkiSpr[index].transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );
				mDenkiSpr[index].Sprite.SetColor( new Color( 1.0f, 1.0f, 1.0f, 1.0f ) );	
				mDenkiSpr[index].Hide( true );
				mDenkiSpr[index].SetActive( false );
			}		
		}	
	}
		// ソニック
	public	int		GetSonicSpriteIndex()
	{	for(int i = 0;i < SONIC_SPR_MAX; i++)
		{	if(mSonicFlag[i] == false)
			{	mSonicFlag[i] = true;   
				// Same first-free scan over the 8 Sonic slots. Boss00_EntrySonic skips the beam
				// when this returns -1.
				return i;
			}
		}	return -1;
	}
	public	void	ReleaseSonicSprite( int	index )
	{	if( index != -1 )
		{	mSonicFlag[index] = false;
			// Only hides the sprite; Sonic.sonic_term deactivates it right after.
			BtlAnm_Hide( mSonic[index] );
		}	
	}
#endregion
	
#region　Util
	/// <summary>
	/// Shorthands for the currently visible large set.
	/// </summary>
	private bool	BtlAnm_IsEnd()
	{	return BtlAnm_IsEnd( mLargeSpr[_spr_id] );	}
	
	private	int	BtlAnm_GetFrame()
	{	return	BtlAnm_GetFrame(mLargeSpr[_spr_id]);	}

	
/* ************************************************************
 *	補充アクセサ
 * ************************************************************/
	public	int	ConSuu_L
	{	set		{	_ConSuu_L	= value;	}
		get		{	return	_ConSuu_L;	}
	}
	public	int	ConSuu_R
	{	set		{	_ConSuu_R	= value;	}
		get		{	return	_ConSuu_R;	}
	}
#endregion

#region　アニメ再生
	/// <summary>
	/// Switches the visible large set when needed and starts the animation. The colour is reset on
	/// every call: black while bit 256 of _flag is on, white otherwise.
	/// </summary>
	private void S_SetAnm( int spr, int id, int eoa )
	{	if( _spr_id != spr )
		{	BtlAnm_Hide( mLargeSpr[_spr_id] );		}
		_anm_id		= id;
		_spr_id		= spr;
		mLargeSpr[_spr_id].Hide(false);
		BtlAnm_SetAnm( mLargeSpr[_spr_id], id );

		// Bit 256 is also BTLENM_FLAG_SILHOUETTE, which S_FuncMain sets in the dark, so the black
		// tint follows the lighting.
		if((_flag & BTLENM_FLAG_DYING) != 0){
			mLargeSpr[_spr_id].Sprite.SetColor(new Color(0.0f,0.0f,0.0f,1.0f));
		}
		else	mLargeSpr[_spr_id].Sprite.SetColor(new Color(1.0f,1.0f,1.0f,1.0f));
	}
	
	/// <summary>
	/// Starts playing the range at idStart. Only sprId and idStart are used here; Proc and IsEnd
	/// take the rest.
	/// </summary>
	private void S_AreaAnm_Init( int sprId, int idStart, int idEnd, int eoa )
	{	_anmId = idStart;
		S_SetAnm( sprId, idStart, 1 );
		
		_area_cnt = 0;
	}

	/// <summary>
	/// Moves one id forward each time the current clip ends. After idEnd it loops back to idStart
	/// when eoa is 0 and stays on idEnd otherwise, so S_AreaAnm_IsEnd(idEnd) then stays true every
	/// call.
	/// </summary>
	private void S_AreaAnm_Proc( int sprId, int idStart, int idEnd, int eoa )
	{	
		// _area_cnt > 0 requires at least one call on the new id, so the end state of the previous
		// clip never causes an immediate second advance.
		if(BtlAnm_IsEnd() && _area_cnt > 0 )
		{	if( _anmId < idEnd )
			{	_anmId ++;
				S_SetAnm( sprId, _anmId, 1 );
				_area_cnt = 0;
			}else
			if( eoa == 0 )
			{	_anmId = idStart;
				S_SetAnm( sprId, _anmId, 1 );
				_area_cnt = 0;
			}
		}else
		{	_area_cnt ++;		
		}
	}
	
	/// <summary>
	/// True for one call per id, because Proc advances on the same condition. Callers must test
	/// IsEnd before calling Proc in the same call, or the id will have changed already. The last id
	/// of a non-looping range is the exception and stays true.
	/// </summary>
	private bool S_AreaAnm_IsEnd( int id )
	{	if( _anmId == id )
		{	if( BtlAnm_IsEnd() && _area_cnt > 0)
			{	return true;	}		
		}	return false;
	}

	/// <summary>
	/// Maps the flight cycle onto one timeline: the segment start (FLY1 at 14, FLY2 at 24, FLY3 at
	/// 42, FLY4 at 51, FLY5 at 63) plus the current frame. Callers reduce it modulo 82.
	/// </summary>
	private	int	_cntm
	{	get	
		{	int		side;
			switch( _anm_id )
			{	case	ANM_ID_FLY1:	side = 14;	break;	
				case	ANM_ID_FLY2:	side = 24;	break;					
				case	ANM_ID_FLY3:	side = 42;	break;	
				case	ANM_ID_FLY4:	side = 51;	break;					
				case	ANM_ID_FLY5:	side = 63;	break;					
				default	:				side =  0;	break;	
			}	return	side+BtlAnm_GetFrame();
		}
	 // Assigning only picks the segment the value falls in and asks S_SetAnm_Fly to start it. For
	 // example, 14 picks FLY1 from frame 0; the value itself is not stored.
	 set
		{	if(value < 14)					{	_cntm_fly = ANM_ID_FLY0;		_cntm_req = true;	}
			else if(value < 24)				{	_cntm_fly = ANM_ID_FLY1;		_cntm_req = true;	}
			else if(value < 42)				{	_cntm_fly = ANM_ID_FLY2;		_cntm_req = true;	}
			else if(value < 51)				{	_cntm_fly = ANM_ID_FLY3;		_cntm_req = true;	}
			else if(value < 63)				{	_cntm_fly = ANM_ID_FLY4;		_cntm_req = true;	}
			else							{	_cntm_fly = ANM_ID_FLY5;		_cntm_req = true;	}
		}
	}
	
	/// <summary>
	/// Called once per update by every state that shows flight. It advances the flight cycle, plays
	/// wing sounds and applies the vertical bob to _obj_z.
	/// </summary>
	private	void S_SetAnm_Fly()
	{						
		// A segment requested through the _cntm setter takes effect first, and the end check
		// restarts from this call.
		if(_cntm_req)
		{	_cntm_req =	false;
			S_SetAnm( SPR_ID_FLY, _cntm_fly, 1 );
			_cntm_cnt = 0;			
		}
		
		// While a flight clip is showing, the next segment starts when it ends. If any other
		// animation is showing, flight resumes at the last requested segment.
		if(_spr_id == SPR_ID_FLY && _anm_id >= ANM_ID_FLY0 && _anm_id <= ANM_ID_FLY5)
		{	if(BtlAnm_IsEnd() && _cntm_cnt > 0)
			{	switch(_anm_id)
				{	case	ANM_ID_FLY0:	_cntm_fly = ANM_ID_FLY1;	break;
					case	ANM_ID_FLY1:	_cntm_fly = ANM_ID_FLY2;	break;	
					case	ANM_ID_FLY2:	_cntm_fly = ANM_ID_FLY3;	break;					
					case	ANM_ID_FLY3:	_cntm_fly = ANM_ID_FLY4;	break;	
					case	ANM_ID_FLY4:	_cntm_fly = ANM_ID_FLY5;	break;					
					case	ANM_ID_FLY5:	_cntm_fly = ANM_ID_FLY0;	break;					
					default	:				_cntm_fly = ANM_ID_FLY1;	break;	
				}	
				S_SetAnm( SPR_ID_FLY, _cntm_fly, 1 );
				_cntm_cnt = 0;
			}else	
			{_cntm_cnt++;}	
		
		} else
		{	S_SetAnm( SPR_ID_FLY, _cntm_fly, 1 );	
			_cntm_cnt = 0;	
		}
		
		// 羽ばたきＳＥ
		if(_cntm % (82) == 14)
			BtlSnd_PlaySE( SoundManager.eSELabel.SE_lbat_flap, _obj_x );
		// Wing sounds play where FLY1 and FLY4 begin in the 82-count cycle (14 and 51), the same
		// two points where the vertical speed flips sign below.
		if(_cntm % (82) == 51)
			BtlSnd_PlaySE( SoundManager.eSELabel.SE_lbat_flap, _obj_x );
		
		// カーブ
		_g += BTLENM_MA;
		// The speed grows by BTLENM_MA each call and is capped at 6.
		if(_g > GRAVITE)	_g = GRAVITE;
		// Flipping the sign at the two wingbeats turns the downward drift into a lift.
		if(_cntm % (82) == 14 || _cntm % (82) == 51)	_g = -_g;	
		
		// Below the floor the bat gets an upward kick of 6, and the cycle jumps to FLY1 so the
		// next flap matches.
		if(_obj_z < BAT_FLY_HEIGHT)	{ _g = -GRAVITE;	_cntm = 14;	}
		// Subtracting the speed means a positive _g lowers the bat and a negative _g raises it.
		_obj_z	-= _g;	
	}
#endregion

#region　プロセス

/* ************************************************************
 *	出現
 * ************************************************************/
	// ふわふわバットエントリー
	private	void	S_EntrySml()
	{	var	camera = BattleCamera.GetBattleCamera.GetCamera();
		// Spawn spread scales with screen width over 1024 and is capped at 1. A 768-pixel view
		// gives 0.75 and moves the base x to ±270.
		float	scale	= camera.pixelRect.width / 1024;
		if(scale > 1)	scale	= 1;
		// One small bat for each S_from entry, placed on its side, with ceiling or ground height
		// taken from the entry type.
		for(int i = 0; i < S_from.Length; i++)
		{	Vector3	from = Vector3.zero;
			if(S_from[i].dir == SUPPLE_DIR_L)		from.x = -BAT_SML_X * scale;
			else									from.x =  BAT_SML_X * scale;
			Vector2	offset;
			// Ceiling and ground spawns differ in their y and in the second argument given to
			// BtlMath_Circle_Deg: Randi(32) * 3 for the ceiling, Randi(48) * 3 for the ground.
			if( S_from[i].type == SUPPLE_TYPE_D)	{	from.y = BAT_SML_Y_D	;	offset = BtlMath_Circle_Deg(Randi(BAT_SML_X),Randi(32)*3);	}
			else									{	from.y = BAT_SML_Y_G	;	offset = BtlMath_Circle_Deg(Randi(BAT_SML_X),Randi(48)*3);	}
			from.z   = BAT_SML_Z;
			from.x	+= offset.x * BTLENM_GVA  * scale;
			from.z	+= offset.y;
			
			// Limit 0 and supple false mark these as opening bats rather than refills.
			S_Supple_RG( from, 0, S_from[i].dir, S_from[i].type, false );
		}
	}

	/// <summary>
	/// Side and type of one opening small bat, read by S_EntrySml.
	/// </summary>
	public struct	EntrySmlData
	{
		public	int		dir;
		public	int		type;
		public	EntrySmlData(int	in_dir,
							 int	in_type)
		{	dir		= in_dir;
			type	= in_type;
		}
	};
	
	/// <summary>
	/// 8 ground entries alternating right and left, then 5 ceiling entries alternating left and
	/// right. With a free pool the fight starts with _GrdSuu 8, _ConSuu_L 3 and _ConSuu_R 2.
	/// </summary>
	private	EntrySmlData[]	S_from = {	new	EntrySmlData(	SUPPLE_DIR_R,	SUPPLE_TYPE_G)
										,	new	EntrySmlData(	SUPPLE_DIR_L,	SUPPLE_TYPE_G)
										,	new	EntrySmlData(	SUPPLE_DIR_R,	SUPPLE_TYPE_G)
										,	new	EntrySmlData(	SUPPLE_DIR_L,	SUPPLE_TYPE_G)
										,	new	EntrySmlData(	SUPPLE_DIR_R,	SUPPLE_TYPE_G)
										,	new	EntrySmlData(	SUPPLE_DIR_L,	SUPPLE_TYPE_G)
										,	new	EntrySmlData(	SUPPLE_DIR_R,	SUPPLE_TYPE_G)
										,	new	EntrySmlData(	SUPPLE_DIR_L,	SUPPLE_TYPE_G)
										,	new	EntrySmlData(	SUPPLE_DIR_L,	SUPPLE_TYPE_D)
										,	new	EntrySmlData(	SUPPLE_DIR_R,	SUPPLE_TYPE_D)
										,	new	EntrySmlData(	SUPPLE_DIR_L,	SUPPLE_TYPE_D)
										,	new	EntrySmlData(	SUPPLE_DIR_R,	SUPPLE_TYPE_D)
										,	new	EntrySmlData(	SUPPLE_DIR_L,	SUPPLE_TYPE_D)
										};

/* ************************************************************
 *	補充メソッド
 * ************************************************************/		
	// Ｒゲージにふわふわ小バットエントリー
	private	void	S_Supple_RG(	Vector3	b,
									int		lmt,
									int		dir,
									int		type,
									bool	supple)
	{	int	index = GetSmallSpriteIndex();
		// The slot is reserved before anything else, so a full pool leaves the counters unchanged.
		if( index == -1 )	return;

		ARG_SMALL	arg_small;
		// The id handed to BOSS00Small_RG depends only on the version.
		if(mVersion == 0){
			arg_small.id	= 127;
		}else{
			arg_small.id	= 128;
		}
		arg_small.ver		= mVersion;
		arg_small.pos		= b;
		arg_small.limit		= lmt;
		arg_small.dir		= dir;
		arg_small.type		= type;
		arg_small.supple	= supple;

		// Ceiling bats raise the count for their side and carry that side's connect flag. Ground
		// bats raise _GrdSuu and carry the guard flag.
		if(type == SUPPLE_TYPE_D)
		{	if(dir == SUPPLE_DIR_L){
				_ConSuu_L++;
				arg_small.flag = BTLENM_FLAG_CONNECTL;
			}else{
				_ConSuu_R++;
				arg_small.flag = BTLENM_FLAG_CONNECTR;
			}
		}else{
			_GrdSuu++;
			arg_small.flag = BTLENM_FLAG_SBAT_GUARD;
		}
		// The pool index is passed along with the argument copy, and the bat is registered in the
		// RG world.
		Monster	small = new BOSS00Small_RG(
											this,
										 	arg_small,
										 	index);
		BattleMonster.SetMonster( BattleMonster.WORLD_ID.RG, small );
	}

	// Ｕゲージにふわふわ小バットエントリー	
	private	void	S_Supple_UG(
								Vector3	pos,
								int		lmt,
								int		dir)
	{	Monster.BTLPOS	arg = new Monster.BTLPOS();
		// The UG bat starts at pos moved by random steps of 3 on each axis.
		arg.pos.x		= pos.x + (Randi(32) - 16) * 3;
		arg.pos.y		= pos.y + (Randi(16) - 8) * 3;
		arg.pos.z		= pos.z + (Randi(32) - 16) * 3;
		arg.value0		= dir;
		// Halved and rounded up, so 120 becomes 60 and 61 becomes 31. BOSS00Small_UG takes its
		// revive path only when this result is above 120.
		arg.value1		= (lmt / 2) + (lmt % 2);		// 猶予付与
		
		// The fiber attaches itself to the fiber manager in its constructor, so no reference is
		// kept here.
		new	BOSS00Small_UG(	this, arg);
	}

	// 地上補充（ＳＥなし）
	private	void	S_SuppleGNoSound( int lmt, int dir )
	{	if(_GrdSuu >= BAT_SUPPLE_MAX)	return;
		// Ground refills stop at 12 bats. Then the spawn point is built the same way as in
		// S_EntrySml.
		var	camera = BattleCamera.GetBattleCamera.GetCamera();
		float	scale	= camera.pixelRect.width / 1024;
		if(scale > 1)	scale	= 1;
		Vector3	from = Vector3.zero;
		if(dir == SUPPLE_DIR_L)		from.x = -BAT_SML_X * scale;
		else						from.x =  BAT_SML_X * scale;
		from.y	 = BAT_SML_Y_G;
		from.z	 = BAT_SML_Z;
		Vector2	offset = BtlMath_Circle_Deg(Randi(BAT_SML_X),Randi(48)*3);
		from.x	+= offset.x * BTLENM_GVA * scale;
		from.z	+= offset.y;
		
		// Each ground refill also starts a UG bat from the boss's own position, flipped by the
		// boss's orientation.
		S_Supple_RG( from, lmt, dir, SUPPLE_TYPE_G, true );
		S_Supple_UG( _obj, lmt, (int)Orient );
	}

	// 地上補充
	private	void	S_SuppleG( int lmt, int dir )
	{	S_SuppleGNoSound( lmt, dir );
		BtlSnd_PlaySE( SoundManager.eSELabel.SE_sbat_appearalone, _obj_x );
	}

	// 天井補充（ＳＥなし）
	private	void	S_SuppleDNoSound( int lmt, int dir )
	{	var	camera = BattleCamera.GetBattleCamera.GetCamera();
		float	scale	= camera.pixelRect.width / 1024;
		if(scale > 1)	scale	= 1;
		Vector3	from = Vector3.zero;
		if(dir == SUPPLE_DIR_L)		from.x = -BAT_SML_X * scale;
		else						from.x =  BAT_SML_X * scale;
		from.y	 = BAT_SML_Y_D;
		from.z	 = BAT_SML_Z;
		Vector2	offset = BtlMath_Circle_Deg(Randi(BAT_SML_X),Randi(32)*3);
		from.x	+= offset.x * BTLENM_GVA * scale;
		from.z	+= offset.y;
		
		// Ceiling refills have no count cap here; S_ProcLightSupple limits them through _cntConL
		// and _cntConR.
		S_Supple_RG( from, lmt, dir, SUPPLE_TYPE_D, true );
		S_Supple_UG( _obj, lmt, (int)Orient );
	}

	// 天井補充
	private	void	S_SuppleD( int lmt, int dir )
	{	S_SuppleDNoSound( lmt, dir );
		BtlSnd_PlaySE( SoundManager.eSELabel.SE_sbat_appearalone, _obj_x );
	}

/* ************************************************************
 *	プロセス設定
 * ************************************************************/
	private	void	S_InitProc()
	{	_cnt1			 = 0;
		// Clears the per-process counter and the hang and camera bits, so a state started from
		// S_FuncMain does not inherit them from the one it replaces.
		_flgBright		&= ~BTLENM_FLAG_HANG;
		_flgBright		&= ~BTLENM_FLAG_CAMERA_CROSS;
		_flgBright		&= ~BTLENM_FLAG_CAMERA;
	}

	private	void	S_SetProc( System.Action pvProc )
	{	if(BtlObj_GetFlag(4u) && pvProc != new System.Action(S_ProcDead))	return;
		// Reached only when object flag 4u is clear or the target is S_ProcDead; delegate equality
		// compares method and target. The new state then starts at phase 0 with zeroed counters.
		Next( PIPELINE_PROC, pvProc );
		BtlEnm_InitProc();
		_phase			= 0;
		_cnt			= 0.0f;
		_cntMove		= 0.0f;
		_picN			= 0;
	}

	private	void	S_SetProc2( System.Action pvProc )
	{	Next( PIPELINE_PROC, pvProc );
		// Unlike S_SetProc, this keeps _cnt, _cntMove and _picN and skips BtlEnm_InitProc, so the
		// new state can read the counters left by the old one.
		_phase			= 0;
	}
	
	/// <summary>
	/// Fiber that flies one small bat sprite from the boss toward a goal. It borrows a slot from
	/// mSmallSpr and gives it back in settle.
	/// </summary>
	private class	BOSS00Small_UG	: Fiber
	{	private	BOSS00				mBoss;
		private	int					mIndex;

		private	Vector3				_start;
		private	Vector3				_pos;
		private	Vector3				_b;
		private	Vector3				_c;
		private	float				_cnt;
		private	int					_limit;
		private	int					_phase;

		public	BOSS00Small_UG(BOSS00 boss, Monster.BTLPOS arg)
		{	MonsterManager.Instance.FiberManager.Attach(this);
			
			mBoss					= boss;
			// This takes a second pool slot, separate from any slot used by BOSS00Small_RG.
			mIndex					= mBoss.GetSmallSpriteIndex();
			// A full pool ends the fiber at once; no pipeline is registered.
			if(mIndex == -1)
			{	Kill();	
				return;	

			}
			
			// Init must run before Next so the state it picks is already in place.
			S_FuncInit(arg);

			Next(PIPELINE_MAIN	, S_FuncMain);
			Next(PIPELINE_DRAW	, S_FuncDraw);
		}

		protected	override	void	settle()
		{
			S_FuncTerm();
		}

		/// <summary>
		/// The goal lies 288 to the side the sprite faces, at the field's top edge for that x and
		/// at height 448.
		/// </summary>
		private	void	S_SetGoal()
		{	BattleField.ClipMoveField		clip = BattleField.GetBattleField.GetClipField();
			
			// The flip state set in S_FuncInit (right when value0 is SUPPLE_DIR_R) decides the
			// side.
			if(mBoss.BtlAnm_GetFlipH(mBoss.mSmallSpr[mIndex]))		_b.x			= _start.x + BAT_REVPOS_Z;
			else		_b.x			= _start.x - BAT_REVPOS_Z;		
			_b.y			= clip.ClipTop(_b.x);
			_b.z			= 448.0f;
		}

		private	void	S_SetProc( System.Action pvProc )
		{	Next( PIPELINE_PROC, pvProc );
			_phase				= 0;
			_cnt				= 0.0f;
		}
		
		// 出現部分
		private	void	S_ProcSupple()
		{	if(_cnt == 0.0f)	S_SetGoal();
			
			// x and y use SMOOTH_cnt2 while z uses SMOOTH_cnt. All three take the remaining count,
			// so they converge as _cnt nears _limit.
			_pos.x				= mBoss.SMOOTH_cnt2( _pos.x, 	_b.x, 	_limit - _cnt );
			_pos.y				= mBoss.SMOOTH_cnt2( _pos.y, 	_b.y, 	_limit - _cnt );
			_pos.z				= mBoss.SMOOTH_cnt( _pos.z, 	_b.z, 	_limit - _cnt );
			
			// Killing triggers settle, which releases the pool slot.
			if(_cnt > _limit) 	{	Kill();	}
			else				{	_cnt  += mBoss.GetDeltaTime;	}	
		}

		// 蘇生部分
		private	void	S_ProcRevive()
		{	switch(_phase)
			{	default	:	break;
				// First 60 counts: a drifting wobble. The velocity _b gains _c each call and
				// reverses on an axis once that component passes 24 (x) or 18 (z).
				case	0	:
						{	if(_cnt == 0)
							{	int	value	 = mBoss.Randi(7) - 3;
								// With value 0 the start velocity is 12 in x and 9 in z; each step
								// of value trades 2.4 of x against 1.8 of z.
								_b.x		 =  4.0f + 0.8f * value;
								_b.x		*= 3.0f;
								_b.y		 =  0.0f;
								_b.z		 =  3.0f - 0.6f * value;
								_b.z		*= 3.0f;
								_c.x		 =  1.2f;
								_c.y		 =  0.0f;
								_c.z		 =  0.9f;
								// An odd limit sends the wobble the other way in x, matching the
								// ±BAT_REVPOS_X choice in S_FuncInit.
								if(_limit % 2 != 0)
								{	_b.x	*= -1.0f;
									_c.x	*= -1.0f;
								}
								// Overwriting _limit here makes the wobble length fixed, once the
								// parity has been read.
								_limit		= 60;
							}
							// _c changes the velocity and the velocity changes the position, so
							// the path curves rather than steps.
							_b				+=_c;
							if(Mathf.Abs(_b.x) > 24.0f)			_c.x *= -1;
							if(Mathf.Abs(_b.z) > 18.0f)			_c.z *= -1;
							_pos			+= _b;
							if(_cnt >= _limit)	{	_phase++;	_cnt = 0.0f;	}
							else				{	_cnt  += mBoss.GetDeltaTime;	}	
						}	break;
				// Second part: ease to the goal within 30 counts, then end.
				case	1	:
						{	if(_cnt == 0)
							{	_limit		= 30;
								S_SetGoal();
							}
							_pos.x			= mBoss.SMOOTH_cnt( _pos.x, 	_b.x, 	_limit - _cnt );
							_pos.y			= mBoss.SMOOTH_cnt( _pos.y, 	_b.y, 	_limit - _cnt );
							_pos.z			= mBoss.SMOOTH_cnt( _pos.z, 	_b.z, 	_limit - _cnt );
							
							if(_cnt > _limit) 	{	Kill();	}
							else				{	_cnt  += mBoss.GetDeltaTime;	}	
						}	break;
			}
		}
	
		// 処理ギア：反転初期化
		private	void	S_FuncInit(Monster.BTLPOS arg)
		{	_start			= arg.pos;
			// Both the start point and the current position begin at the spawn point; S_SetGoal
			// measures from _start.
			_pos			= arg.pos;
			// value1 as computed by S_Supple_UG; only values above 120 choose the revive path.
			_limit			= arg.value1;
			if( _limit > BAT_SUPPLE_SPEED )
			{	_pos.x			+= (mBoss.Randi(BAT_FLY_HEIGHT) - 24) * 3 + (_limit % 2 != 0 ? BAT_REVPOS_X : -BAT_REVPOS_X);
				_pos.y			  = _pos.y;
				_pos.z			+= (mBoss.Randi(32) - 16) * 3 + ((Mathf.Abs(BAT_REVPOS_Z)));
				S_SetProc		( S_ProcRevive );
			}else
			{	S_SetProc		( S_ProcSupple );
			}
			// Activates the borrowed sprite, starts animation 1 and flips it for rightward travel.
			mBoss.BtlAnm_Active	( mBoss.mSmallSpr[mIndex], true );
			mBoss.BtlAnm_SetAnm	( mBoss.mSmallSpr[mIndex], 1 );
			mBoss.BtlAnm_SetFlipH( mBoss.mSmallSpr[mIndex], arg.value0 == SUPPLE_DIR_R );		
		}
		
		// 処理ギア：演算
		private	void	S_FuncMain()
		{
			// Outside the UG field the bat does not advance; the draw step hides it.
			if(!MonsterManager.Instance.IsFieldUG)
			{	return;	
			}
			
			// Manager flag 2u also pauses the bat; the draw step hides it as well.
			if(mBoss.BtlMgr_GetFlag(2u))										{	return;		}			
			mBoss.BtlAnm_Main( mBoss.mSmallSpr[mIndex] );
		}
		
		// 処理ギア：描画
		private	void	S_FuncDraw()
		{
			if(!MonsterManager.Instance.IsFieldUG)
			{	mBoss.BtlAnm_Hide( mBoss.mSmallSpr[mIndex] );
				return;	
			}
			
			if(mBoss.BtlMgr_GetFlag(2u))	{	mBoss.BtlAnm_Hide( mBoss.mSmallSpr[mIndex] );	return;	}
			
			mBoss.BtlAnm_SetPos( mBoss.mSmallSpr[mIndex], _pos );
			mBoss.BtlAnm_Draw( mBoss.mSmallSpr[mIndex] );
		}
		
		// 処理ギア：解放の儀	
		private	void	S_FuncTerm()
		{
			// Returning the slot here covers every exit path, including the kills in the process
			// states.
			mBoss.ReleaseSmallSprite(mIndex);
		}
	}	
#endregion

#region 出現、補充
	/// <summary>
	/// Intro sequence. Bit 4096 on _flag stops S_FuncMain from switching states until phase 4
	/// clears it.
	/// </summary>
	private	void	S_ProcAppear()
	{	
		switch(_phase)
		{	default	:	break;
			// The object flag, sleeping collision and the boss gauge are set before the bat is
			// placed.
			case	0	:	BtlObj_SetFlag	(32u);
							BtlCol_Sleep	(true);
							BtlEnm_EntryGaugeBS();
							_flag			|=	4096;
							// Placed 384 to the player's left at ground height, in the STUN7 pose.
							_obj_x			= _ply_x - 4.0f * 96;
							_obj_y			= _ply_y;
							_obj_z			= 0.0f;
							S_SetAnm( SPR_ID_STUN, ANM_ID_STUN7, 0 );
							_phase++;
							_cnt			= 0f;
							break;
			
			// Waits 90 counts before the swarm starts.
			case	1	:	_cnt += GetDeltaTime;	
							// Loads the 18-bat counter for phase 2.
							if(_cnt > 90)		{	_phase++;		_cnt = 0; _small_cnt = START_SMALL_COUNT;	}
							break;
			
			// The timer counts down; the first bat leaves on the first call because _cnt starts at
			// 0.
			case	2	:	_cnt -= GetDeltaTime;
							if(_cnt < 0)
							{	_cnt			= START_SMALL_WAIT;
								// A limit of 120 becomes 60 inside S_Supple_UG, which keeps these
								// bats on the plain flight path.
								S_Supple_UG( _obj, BAT_SUPPLE_SPEED, 1 );
								// Pre-decrement: the 18th spawn makes the counter 0 and ends the
								// phase.
								if(--_small_cnt == 0)
								{	_phase++;
									_cnt = 0;	}
							}break;	
							
			// The ++ keeps the range from being reinitialised on later calls.
			case	3	:	if(_cnt == 0)
							{	_cnt ++;
								S_AreaAnm_Init( SPR_ID_REVIVE, 1, 6, 1 );}	
							
							// Moves on once id 4 of the 1 to 6 range is reached, without waiting
							// for the clip to finish.
							if(_anmId >= 4)		{	_phase++;		_cnt = 0f; }
							
							S_AreaAnm_Proc( SPR_ID_REVIVE, 1, 6, 1 );
							break;
							
			// After 90 counts the bat waits until the battle manager sequence reaches 2, then
			// clears the intro bit and starts moving.
			case	4	:	_cnt += GetDeltaTime;
							if( _cnt < 90 )		{							}
							else				{	
													if(BtlMgr_GetSeq() == 2)
													{	_flag	   &= ~4096;
														S_SetProc( S_ProcMove );
													}
													break;
												}
							break;
		}
	}
#endregion	
	
	
#region　フェーズナンバー別振幅	
	/// <summary>
	/// Picks the form's decision routine from _step, which S_FuncMain recomputes every frame.
	/// </summary>
	private	void 	S_ProcPhase()
	{	if(BtlEnm_IsOff())	return;
		// Step 0 (no lights) uses Phase1; steps 1 to 3 share Phase2 with different ATKFRQ rows; 4
		// is the stunned form; 5 is the changed form.
		switch( _step )
		{	case	0	:	S_SetProc( S_ProcPhase1	 );	break;	
			case	1	:	
			case	2	:	
			case	3	:	S_SetProc( S_ProcPhase2	 );	break;	
			case	4	:	S_SetProc( S_ProcPhase3_4);	break;
			case	5	:	S_SetProc( S_ProcPhase5	 );	break;	
		}
		
		// Bit 512 lets a hit start S_ProcDamage. It is cleared for every form but 4 so the damage
		// reaction cannot fire outside that form.
		if(_step != 4)	_flag &= ~512;
	}
#endregion
		
#region　フェーズ１：初期形態
	/// <summary>
	/// Dark form: if an attack is due, 15 in 100 back-steps and the rest use the dark attack;
	/// otherwise the bat keeps flying.
	/// </summary>
	private void 	S_ProcPhase1()
	{	if(BtlEnm_IsOff()) return;
		// The attack timing comes from BtlEnm_IsFrqAtk; the 15 in 100 split is decided here.
		if(BtlEnm_IsFrqAtk())
		{	if(Randi(START_VALUE) < 15)	S_SetProc(S_ProcBackStep); 	
			else 						S_SetProc(S_ProcAttackDark);			
		}else	S_SetProc(S_ProcMove);
	}
#endregion
	
#region　フェーズ２：
	/// <summary>
	/// Lit forms: every S_SetProc call below overwrites the previous one, so the last test that
	/// matches picks the state.
	/// </summary>
	private void 	S_ProcPhase2()
	{	if(BtlEnm_IsOff()) 
			return;
			
		// All weights come from the row for the current version and step.
		int frqAtk		= ATKFRQ[mVersion,_step].atkFrq;
		int hang		= ATKFRQ[mVersion,_step].hang;
		int	backStep	= ATKFRQ[mVersion,_step].backStep;
		int	dark		= ATKFRQ[mVersion,_step].dark;
		int	glide		= ATKFRQ[mVersion,_step].glide;
		int hanten		= ATKFRQ[mVersion,_step].hanten;
		int	cross		= ATKFRQ[mVersion,_step].cross;
		
		// dist (bat to player) limits the near attacks; wpos (bat to field centre) limits the
		// hang.
		float	dist	= Mathf.Abs(_obj_x - _ply_x);
		float	wpos	= Mathf.Abs(_obj_x - BtlFld_GetCenterX());
		// Version 1 rolls from 120, so its weights can add up to more than 100. Version 1 step 2
		// has back 20, dark 30, glide 40 and hanten 30: below 20 back-steps, 20 to 49 dark, 50 to
		// 89 glide, 90 to 119 hanten when the player is more than 144 away.
		int 	rand	= Randi(mVersion == 1 ?BAT_SUPPLE_SPEED :START_VALUE);
		
		// Attack is chosen when a roll below atkFrq falls under FrqAtk; otherwise the bat moves
		// and may refill.
		if(Randi(frqAtk) < FrqAtk)
		{	S_SetProc( S_ProcMove );
			
			// Near attacks apply only within 384 of the player; outside that range the first
			// S_SetProc (move) stays.
			if(dist < 384)
			{	if(		rand < backStep	)												S_SetProc( S_ProcBackStep );
				else if(rand < backStep + dark	)										S_SetProc( S_ProcAttackDark );
				else if(rand < backStep + dark + glide	)								S_SetProc( S_ProcAttackGlide );
				else if(rand < backStep + dark + glide + hanten && dist > 144)			S_SetProc( S_ProcAttackHanten );
			}
			
			// The hang needs the bat between 192 and 672 from the centre and a roll under hang,
			// and overrides the near attack.
			if(192 < wpos && wpos < 672 && rand < hang)									S_SetProc( S_ProcHangUp );
			
			float	wPos	= BtlFld_GetCenterX();
			// The cross needs the player within (centre − 192) of the centre; with a centre at 960
			// that is 768 either way.
			if(Mathf.Abs(_ply_x - wPos) < (wPos - 192) && rand < cross) S_SetProc( S_ProcAttackCross );

			// After _erev reaches 2 the first attack is forced to cross, whatever the roll.
			if(_isFirstAttack == true) 
			{	S_SetProc( S_ProcAttackCross );
				_isFirstAttack = false;
			}
		}
		else
		{	S_SetProc( S_ProcMove );
			// Every fifth move (the counter goes past 4) rolls for a ceiling refill. The chance is
			// 80% with one ceiling bat, 65% with two, 35% otherwise, including none.
			if((_moveCnt+=1) > 4)
			{												_moveCnt = 0;
				int	_conSuu=
					_ConSuu_L + _ConSuu_R;
				if(_conSuu == 1)	rand = 80;
				else if(_conSuu == 2)	rand = 65;
				else	rand = 35;
				if(Randi(START_VALUE) < rand )	S_SetProc(S_ProcLightSupple);	
			}
		}
	}
#endregion

#region　フェーズ３，４：第二形態追跡
	/// <summary>
	/// Stunned form. The first call knocks the bat down through S_ProcToDown; later calls blink the
	/// hanging pose until _downCnt runs out.
	/// </summary>
	private void 	S_ProcPhase3_4()
	{	if(BtlEnm_IsOff())	return;
		// Frame within a 200-count loop used to time the blinks.
		int	animeCurrFlame	= (int)_cnt%200;
		
		// S_SetProc does not clear _cnt1. This call leaves it at 0 and the tail below raises it to
		// 1, so the return from S_ProcToDown takes the blink branch.
		if(_cnt1 == 0)	S_SetProc(S_ProcToDown);	
		else
		{	// ぶら下がりまばたき
			switch(_anm_id)
			{	default	:	break;
				// STUN7 switches to the STUN8 blink at frames 50 and 150 when _cnt1 is odd, and at
				// 100 when it is even; STUN8 returns to STUN7 when it ends.
				case ANM_ID_STUN7	:
						{	if((_cnt1 % 2)==1 && (animeCurrFlame==50 || animeCurrFlame==150)
							 ||(_cnt1 % 2)==0 && animeCurrFlame==100)
								S_SetAnm( SPR_ID_STUN, ANM_ID_STUN8,1);
						}	break;
				case ANM_ID_STUN8	:
						{	if(BtlAnm_IsEnd())	S_SetAnm( SPR_ID_STUN, ANM_ID_STUN7,0);
						}	break;
			}
			
			_cnt					+=GetDeltaTime;
		}	
		
		// When the 300-count stun runs out the bat goes to the ceiling refill and _cnt1 starts
		// over.
		if(_downCnt == 0 && _cnt1 > 0)			
		{	S_SetProc				(S_ProcLightSupple);
			_cnt1 = 0;
		}else
		{	_cnt1++;	
		}
	}
#endregion

#region　フェーズ５：形態チェンジ
	/// <summary>
	/// Changed form: hover, vanish behind Blink decoys, reappear elsewhere. Bit 256 of _flgBright
	/// alternates between reappearing near the field centre and near the player.
	/// </summary>
	private void 	S_ProcPhase5()
	{	if(BtlEnm_IsOff())	return;

		BattleField.ClipMoveField	clip = BattleField.GetBattleField.GetClipField();
		switch(_phase)
		{	default	:	break;
			// Rise to height 96 over 90 plus Randi(60) counts, then choose the vanish path from
			// bit 256.
			case	0	:	if(_cnt == 0)
							{	S_SetAnm	( SPR_ID_FIDLE, ANM_ID_FIDLE, 0 );
								// The random part varies how long the bat hovers before each
								// vanish.
								_limit		= Randi(60) + 90;
								_bz			= BAT_FLY_HEIGHT * 2;
							}
							_obj_z			= SMOOTH_cnt( _obj_z, 	_bz, 		_limit - _cnt);
							// Bit set goes to phase 3 (it clears the bit and reappears near the
							// player); bit clear goes to phase 1 (it reappears at the centre and
							// sets the bit).
							if(_cnt > _limit)
							{	if( (_flgBright & 256) != 0)	_phase = 3;
								else							_phase = 1;
								_cnt					= 0;
							}else	{	_cnt += GetDeltaTime;		}
							break;	
			// Vanish: enemy flag 1u makes S_FuncDraw hide the bat, and the five decoys fly out.
			case	1	:	if(_cnt == 0)
							{	BtlObj_SetFlag		(16u);
								BtlEnm_SetFlag		(1u);
								Boss00_EntryBlink	(true);
								_limit				= 60;
								BtlSnd_PlaySE		( SoundManager.eSELabel.SE_lbat_Sflying01, _obj_x );
							}
							
							if(_cnt > _limit)
							{	_phase					= 4;
								_cnt					= 0;
							}else	{	_cnt += GetDeltaTime;		}
							break;	
			// Reappear near the player on the side the bat faces, at least 192 inside the field
			// edge.
			case	2	:	if(_cnt == 0)
							{	if(Orient == Rigidbody.ORIENT.R){
									// Randi(64, BAT_HANG) * 3 puts the bat that far past the
									// player.
									_obj_x				= _ply_x + Randi(64,BAT_HANG) * 3;
									BtlEnm_SetFlipH		(true);
									// Keeps the bat 192 inside the right edge.
									if(_obj_x > clip.ClipRight - (BAT_HANG * 2))	_obj_x = clip.ClipRight - (BAT_HANG * 2);
								}else{
									_obj_x				= _ply_x - Randi(64,BAT_HANG) * 3;
									BtlEnm_SetFlipH		(false);
									if(_obj_x < clip.ClipLeft  + (BAT_HANG * 2))	_obj_x = clip.ClipLeft + (BAT_HANG * 2);
								}
								// A random y between the field's top at that x and half of
								// ClipDown.
								_obj_y					= Randf(
																clip.ClipTop(_obj_x),
																clip.ClipDown / 2f
															  );
								Boss00_EntryBlink		(false);
								_limit					= 4;
								BtlSnd_PlaySE			( SoundManager.eSELabel.SE_lbat_Sflying02, _obj_x );
							}
							
							if(_cnt > _limit)
							{	S_SetAnm( SPR_ID_FIDLE, ANM_ID_STUN7, 1 );
								BtlEnm_ResFlag		(1u);
								BtlObj_ResFlag		(16u);
								_phase					= 6;
								_cnt					= 0;
							}else	{	_cnt += GetDeltaTime;		}
							break;	
			// Same vanish as phase 1, but it clears bit 256 first so the next cycle reappears at
			// the centre.
			case	3	:	if(_cnt == 0)
							{	_flgBright			&= ~256;
								BtlObj_SetFlag		(16u);
								BtlEnm_SetFlag		(1u);
								Boss00_EntryBlink	(true);
								_limit				= 60;
								BtlSnd_PlaySE		( SoundManager.eSELabel.SE_lbat_Sflying01, _obj_x );
							}
							if(_cnt > _limit)
							{	_phase					= 2;
								_cnt					= 0;	
							}else	{	_cnt += GetDeltaTime;	}
							break;	
			// Reappear (80 − Randi(16)) * 3 from the field centre (240 when Randi returns 0), on
			// the side chosen by orientation, then set bit 256.
			case	4	:	if(_cnt == 0)
							{	if((int)Orient == 0){
									_obj_x				= 
										BtlFld_GetCenterX() - ( 80 - Randi( 16 ) ) * 3;
									BtlEnm_SetFlipH		(true);
								}else{
									_obj_x				= 
										BtlFld_GetCenterX() + ( 80 - Randi( 16 ) ) * 3	;
									BtlEnm_SetFlipH		(false);
								}
								_obj_y					= Randf(
																clip.ClipTop(_obj_x),
																clip.ClipDown / 2f
															   );
								Boss00_EntryBlink		(false);
								_limit					= 4;
								BtlSnd_PlaySE			( SoundManager.eSELabel.SE_lbat_Sflying02, _obj_x );
							}
							
							if(_cnt > _limit)
							{	S_SetAnm( SPR_ID_FIDLE, ANM_ID_STUN7, 1 );
								BtlEnm_ResFlag		(1u);
								BtlObj_ResFlag		(16u);
								_phase					= 6;
								_cnt					= 0;
								// The bit set here sends the next cycle through phase 3.
								_flgBright				|= 256;
							}else	{	_cnt += GetDeltaTime;		}
							break;							
			// Both branches wait for the reappear clip to end before hovering again.
			case	6	:	if((_flgBright & 256) != 0)
							{	if( BtlAnm_IsEnd() )	_phase = 0;	}
							else 
							{	if( BtlAnm_IsEnd() )	_phase = 0;	}
							break;
		}
	}
#endregion

#region　プロセス
	
/* ************************************************************
 *	移動
 * ************************************************************/
	private void S_ProcMove()
	{	
		// ロジック
		if(BtlEnm_IsOff()) 			return;
		
		BattleField.ClipMoveField	clip = BattleField.GetBattleField.GetClipField();
		// Distance from the field centre drives the turn-back and the clip-off switch.
		float	wPos		= Mathf.Abs(_obj_x - BtlFld_GetCenterX());
		
		// アニメ再生
		S_SetAnm_Fly();
		
		// カウント用
		if( _cntMove == 0)
		{	_limit = BtlEnm_GetFrq();	}
		
		// 振り向き
		if(wPos < 384)							BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
		else if(Randi(10) == 0)					BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);	
		// With clip-off the bat may range out to (320 + Randi(64)) * 3 before turning to the
		// centre; otherwise only (96 + Randi(64)) * 3.
		if(BtlObj_GetFlag(BTLOBJ_FLG_CLIP_OFF))	
		{	if(wPos > (320 + Randi(64)) * 3)		BtlEnm_Flip2Center();				}
		else
		{	if(wPos > (BAT_HANG + Randi(64)) * 3)	BtlEnm_Flip2Center();				}	

		// 移動
		if(Orient == Rigidbody.ORIENT.R)	
				_obj_x	+=  _phase != 0 ? MOVE_SPEED / 2 : MOVE_SPEED;
		else	_obj_x	-=  _phase != 0 ? MOVE_SPEED / 2 : MOVE_SPEED;
		

		// 上下移動
		switch( _phase )
		{	default	:	break;
			// Level flight at full speed; with clip-off, each call has a 1 in 300 chance of
			// starting a climb.
			case 0	:	{	if(BtlObj_GetFlag(BTLOBJ_FLG_CLIP_OFF) && Randi(DOWN_CNT) == 0)
							{	_phase++;
							}
						}	break;
			// Climb to 288 over 90 counts, at half speed.
			case 1	:	{	_obj_z	= SMOOTH_cnt( _obj_z, BAT_REVPOS_Z, 90 - _cnt );
							if(_cnt > 90)			{	_phase++;		_cnt = 0f; }
							else					{	_cnt  += GetDeltaTime;		}
						}	break;
			// Stay high until a 1 in 90 roll.
			case 2	:	{	if(Randi(90) == 0)		{	_phase++;	}
						}	break;
			// Descend to 48 over 120 counts, then level flight again.
			case 3	:	{	_obj_z	= SMOOTH_cnt( _obj_z, BAT_FLY_HEIGHT, 120 - _cnt );
							if(_cnt > 120)			{	_phase	= 0;	_cnt = 0f;	}
							else					{	_cnt  += GetDeltaTime;		}
						}	break;	
		}

		// プロセス移行判定
		if(_cntMove > _limit && _phase == 0 && _obj_x > clip.ClipLeft && _obj_x < clip.ClipRight)	S_SetProc( S_ProcPhase );
		else	_cntMove += GetDeltaTime;

		// 生成@地上
		if(_splcnt == 1 && _GrdSuu < 5)
		{	S_SuppleG( BAT_SUPPLE_SPEED, Randi(2) );	}
		// A hit may have set _splcnt to Randi(5); a 1 spawns one ground bat while there are fewer
		// than 5. It is cleared either way, so each roll is used once.
		_splcnt = 0;
	}
#endregion	
	
/* ************************************************************
 *	攻撃
 * ************************************************************/
#region　攻撃：バックステップ
	private void S_ProcBackStep()
	{	if(BtlEnm_IsOff())	return;
		// Back-step: wait for a quiet point in the flight cycle, play FLY3, retreat 384 opposite
		// the facing, play BACK1, choose again.
		switch( _phase )
		{	default	:	break;
			case	0	:	S_SetAnm_Fly();
							// Starts only when the cycle position (mod 82) is below 9 or between
							// 42 and 50.
							if(_cntm % (82) <  9 || (_cntm % (82) >= 42 && _cntm % (82) < 51)) 
							{	_phase++;
								_cnt = 0; }
							break;
							
			// _g is zeroed so the retreat is not mixed with the bob.
			case	1	:	if(_cnt == 0f)
							{	_g	= 0f;
								S_SetAnm( SPR_ID_FLY, ANM_ID_FLY3,1);}
							if(BtlAnm_IsEnd() && _cnt > 0) {	_phase++; _cnt = 0; }
							else						  {	_cnt++;				}
							break;
			
			// The 384 retreat target is fixed once, with y on the player's row and z at cruising
			// height.
			case	2	:	{	if(_cnt == 0)
							{	S_SetAnm( SPR_ID_BACK, ANM_ID_BACK0, 1 );
								BattleField.ClipMoveField clip = BattleField.GetBattleField.GetClipField();
								// The target is checked against the field clip; when the bat is
								// already outside, it stays at its own x.
								if(Orient == Rigidbody.ORIENT.R)
								{	_bx		 = _obj_x - 384;
									if(_bx>clip.ClipRight)
									{	if(_obj_x <= clip.ClipRight)	_bx = clip.ClipRight;
										else				{	_bx =  _obj_x;	}
									}
								}
								else
								{	_bx		 = _obj_x + 384;
									if(_bx < clip.ClipLeft)
									{	if(_obj_x >= clip.ClipLeft)		_bx = clip.ClipLeft;
										else				{	_bx = _obj_x;	}
									}
								}
								_by			= _ply_y;
								_bz			= BAT_FLY_HEIGHT;
							}
							// All three axes reach the target within 10 counts.
							_obj_x			= SMOOTH_cnt( _obj_x, _bx	, 10 - _cnt);
							_obj_y			= SMOOTH_cnt( _obj_y, _by	, 10 - _cnt);
							_obj_z			= SMOOTH_cnt( _obj_z, _bz	, 10 - _cnt);
							if(_cnt > 10)			{	_phase++; _cnt = 0; }
							else					{  	_cnt += GetDeltaTime;	}
							break;	}
			
			// Leaves once BACK1 has played through, at least one call after it started.
			case	3	:	if(_cnt == 0)		{	S_SetAnm( SPR_ID_BACK, ANM_ID_BACK1, 1 );}
							if(BtlAnm_IsEnd() && _cnt > 0)
							{	S_SetProc( S_ProcPhase );	}
							else				 {	_cnt++;		}
							break;
		
		}
	}
#endregion
	
#region　攻撃：吊り下がり→ふり下ろし
	/// <summary>
	/// Hang attack: fly to a quarter point, grab the ceiling, bob, then alternate sonic volleys and
	/// random turns before dropping.
	/// </summary>
	private void S_ProcHangUp()
	{	if(BtlEnm_IsOff())	return;
		BattleField.ClipMoveField	clip = BattleField.GetBattleField.GetClipField();
		switch( _phase )
		{	default	:	break;
			case	0	:	{	
								// _limit is the time left until the next flight mark at 42 or 82,
								// so arrival falls on that mark. A cycle position of 30 gives 12.
								if(_cnt == 0)
								{	if(_cntm % (82) <  42)	_limit = (42) - (_cntm % (82));
									else					_limit = (82) - (_cntm % (82));

									// The quarter point lies on the side of the centre the bat is
									// on, moved 48 toward the edge.
									if(_obj_x < BtlFld_GetCenterX())			
											_bx		=  clip.ClipLeft  + (clip.ClipWidth / 4) - 48;
									else	_bx		=  clip.ClipRight - (clip.ClipWidth / 4) + 48;
									_by				=  clip.ClipDown / 2;
									_bz				=  BAT_FLY_HEIGHT * 2;
								}
								
								S_SetAnm_Fly();
								_obj_x				= SMOOTH_cnt( _obj_x, _bx	, _limit - _cnt);
								_obj_y				= SMOOTH_cnt( _obj_y, _by	, _limit - _cnt);
								_obj_z				= SMOOTH_cnt( _obj_z, _bz	, _limit - _cnt);
								
								// There is no phase 1, so the step jumps from 0 to 2.
								if(_cnt > _limit)
								{	_phase += 2;
									_cnt	= 0;
									_limit	= 0;
								}else	{	_cnt += GetDeltaTime;		}
							}	break;
			// Plays STUN ids 13 to 16 to grab the ceiling.
			case	2	:	if(_cnt == 0)
							{	_cnt++;
								S_AreaAnm_Init( SPR_ID_STUN, 13, 16, 1 );	}
							
							// The x nudges (32 after id 13, 16 after 14) run before Proc in this
							// call, as S_AreaAnm_IsEnd requires.
							if( S_AreaAnm_IsEnd(13) ){	_obj_x	+= (Orient == Rigidbody.ORIENT.R) ? 32.0f : -32.0f;	}
						 	if( S_AreaAnm_IsEnd(14) ){	_obj_x	+= (Orient == Rigidbody.ORIENT.R) ? 16.0f : -16.0f;	}
							// At the end of id 15 the bat counts as hanging and faces the centre.
							if( S_AreaAnm_IsEnd(15) ){	_flgBright	|= BTLENM_FLAG_HANG;
														BtlEnm_Flip2Center();
														_phase			++;
														_cnt			= 0;				}

							S_AreaAnm_Proc( SPR_ID_STUN, 13, 16, 1 );
							break;	
			// The ceiling state is set on the field and the bob sequence starts from its own
			// counters.
			case	3	:	if(_cnt == 0)
							{	_cnt++;	
								BtlProc_Init();	
								BtlSnd_PlaySE_FixPan( SoundManager.eSELabel.SE_lbat_hang );
								// The field is cast to BattleFieldBat to reach SetHang.
								var	fldBat		= BattleField.GetBattleField as BattleFieldBat;
								fldBat.SetHang(true);
							}	
							// BtlProc_Hang returns false when its three bounces are done; only
							// then does the looping hang pose start.
							if(!BtlProc_Hang())
							{	S_SetAnm( SPR_ID_HANG, ANM_ID_HANG0, 0 );
								_phase++;
								_cnt			= 0;
							} 	
							break;
			// Each call has a 1 in 5 chance of a sonic volley; otherwise a 1 in 90 chance of
			// moving on.
			case	4	:	if(Randi(5) == 0)			{	S_SetProc(S_ProcAttackSonic);	}
							else if(Randi(90) == 0)		{	_phase++;	_cnt = 0;		} 	
							break;
			// One-shot HANG0 with a random flip, then drop after 10 counts.
			case	5	:	if(_cnt == 0)
							{	S_SetAnm( SPR_ID_HANG, ANM_ID_HANG0, 1 );
								BtlEnm_SetFlipH(Randi(2) == 0 ? false : true);
							}
							if(_cnt > 10)			{	S_SetProc(S_ProcHangDown);		}
							else					{	_cnt += GetDeltaTime;		}
							break;							
		}
	}
	
	/// <summary>
	/// Drop from the ceiling in four poses (HANG1 to HANG4) with fixed moves, then a 30-count climb
	/// back into flight.
	/// </summary>
	private void S_ProcHangDown()
	{	
		if(BtlEnm_IsOff())	return;
		switch( _phase )
		{	default	:	break;
			// _picN steps through the poses; each one ends when its clip ends, at least one call
			// after it started.
			case	0	:	switch(_picN)
							{	case	0	:	if(_cnt == 0)
												{	var	fldBat	= BattleField.GetBattleField as BattleFieldBat;
													fldBat.SetHang(false);
													S_SetAnm( SPR_ID_HANG, ANM_ID_HANG1, 1 );
													// The field's ceiling state and the HANG bit are
													// cleared as the drop starts.
													_bx		= _obj_x + ( (Orient == Rigidbody.ORIENT.R) ? ( 2 * 3) : (-2 * 3) );
													// _bz is 1.2; it is used as a fall rate scaled by
													// elapsed time.
													_bz		= 24.0f / 20;
													_limit	= 16;
													_flgBright &= ~BTLENM_FLAG_HANG;
												}
												_obj_x	= SMOOTH_cnt( _obj_x, 	_bx, _limit - _cnt );
												// The fall grows each call: 0, 1.2, 2.4 and so on,
												// until HANG1 ends.
												_obj_z -= (_bz * _cnt);
												if(BtlAnm_IsEnd() && _cnt > 0)	{	_picN++;	_cnt = 0;	}
												else							{	_cnt += GetDeltaTime;		}
												break;		
								// The bat jumps 96 up, then eases 96 forward and 24 down within 6
								// counts.
								case	1	:	if(_cnt == 0)
												{	S_SetAnm( SPR_ID_HANG, ANM_ID_HANG2, 1 );
													_obj_z  += 96;
													_bx		 = _obj_x + ( (Orient == Rigidbody.ORIENT.R) ? (32 * 3) : (-32 * 3) );
													_bz		 = _obj_z - 24 			;
													_limit	 = 6;		}
												
												_obj_x	 = SMOOTH_cnt( _obj_x, 	_bx, 	_limit - _cnt );
												_obj_z	 = SMOOTH_cnt( _obj_z, 	_bz, 	_limit - _cnt );

												if(BtlAnm_IsEnd() && _cnt > 0)	{	_picN++;	_cnt = 0;	}
												else							{	_cnt += GetDeltaTime;		}
												break;		
								case	2	:	if(_cnt == 0)
												{	S_SetAnm( SPR_ID_HANG, ANM_ID_HANG3, 1 );
													_bx		 = _obj_x + ( (Orient == Rigidbody.ORIENT.R) ? (46 * 3) : (-46 * 3) );
													_bz		 = _obj_z - 18			;
													_limit	 = 11;		}
												
												_obj_x	 = SMOOTH_cnt( _obj_x, 	_bx, 	_limit - _cnt );
												_obj_z	 = SMOOTH_cnt( _obj_z, 	_bz, 	_limit - _cnt );
												
												if(BtlAnm_IsEnd() && _cnt > 0)	{	_picN++;	_cnt = 0;	}
												else							{	_cnt += GetDeltaTime;		}
												break;	
								case	3	:	if(_cnt == 0)
												{	S_SetAnm( SPR_ID_HANG, ANM_ID_HANG4, 1 );
													_bx		 = _obj_x + ( (Orient == Rigidbody.ORIENT.R) ? (4 * 3) : (-4 * 3) );
													_bz		 = _obj_z + ( 36					);
													_limit	 = 5;	}
																										
												_obj_x	 = SMOOTH_cnt( _obj_x, 	_bx, 	_limit - _cnt );
												_obj_z	 = SMOOTH_cnt( _obj_z, 	_bz, 	_limit - _cnt );
												
												if(BtlAnm_IsEnd() && _cnt > 0)	{	_phase++; _picN=0; _cnt = 0;	}
												else							{	_cnt += GetDeltaTime;			}
												break;						
							}
							break;													
			// Assigning 14 through the _cntm setter restarts flight at FLY1, and the upward kick
			// starts the climb.
			case	1	:	if(_cnt == 0)
							{	_cntm					= 14;
								_g						= -GRAVITE;
								_limit					= 10;
								_bx						= _obj_x + ( (Orient == Rigidbody.ORIENT.R) ? (8 * 3) : (-8 * 3) );							
								_bz						= _obj_z + ( 44 * 3 );
							}
							S_SetAnm_Fly();
							// Moves 24 forward and 132 up over 30 counts, then returns to normal
							// movement.
							_obj_x	= SMOOTH_cnt( _obj_x, 	_bx, 	30 - _cnt );
							_obj_z	= SMOOTH_cnt( _obj_z, 	_bz, 	30 - _cnt );
							
							if(_cnt > 30)			{	S_SetProc(S_ProcMove);
														break;	}
							else					{	_cnt += GetDeltaTime;		}
							break;						
		}
	}
#endregion

#region　攻撃：失敗登場
	/// <summary>
	/// Knock-down: glide to the floor, play the fall and get-up, refill ground bats along the way,
	/// then hand over to the stunned form with a 300-count timer.
	/// </summary>
	private void S_ProcToDown()
	{	if(BtlEnm_IsOff())	return;
		BattleField.ClipMoveField	clip = BattleField.GetBattleField.GetClipField();
		switch( _phase )
		{	default	:	break;
			// Clip-off is cleared and the camera bit is set for the length of the fall.
			case	0	:	BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
							_flgBright 	|= BTLENM_FLAG_CAMERA;
							_phase++;
							break;	
			// The fall time comes from height: _limit = |z| / 12, so z 288 gives 24. The glide
			// goes (24 * 4 + 20) * 3 = 348 forward.
			case	1	:	if(_cnt == 0)
							{	_limit						= (int)(Mathf.Abs(_obj_z) / 4 / 3);
								if(Orient == Rigidbody.ORIENT.R)		_bx = _obj_x + ( _limit * 4 + 20 ) * 3;
								else		_bx					= _obj_x - ( _limit * 4 + 20 ) * 3;
								// One ground refill as the fall begins.
								S_SuppleG(BAT_SUPPLE_SPEED,Randi(2));	
							}
							S_SetAnm_Fly();
							_obj_x						= SMOOTH_cnt( _obj_x, _bx		, _limit + 5- _cnt );
							// y is kept no lower on screen than 48 above ClipDown.
							if(_obj_y > clip.ClipDown - 48	)
							{	_obj_y	= SMOOTH_cnt( _obj_y, clip.ClipDown - 48	, _limit - _cnt );				}
							_obj_z 	= SMOOTH_cnt( _obj_z, 60	, _limit - _cnt );
							
							if(_cnt > _limit)		{	_phase			++;		_cnt	= 0;		}
							else					{	_cnt  += GetDeltaTime;		}
							break;
			// Lands within 5 counts while STUN0 plays. The phase ends only once the clip has ended
			// and z has reached 0.
			case	2	:	if(_cnt == 0){	S_SetAnm( SPR_ID_STUN, ANM_ID_STUN0, 1 );}
							_obj_x						= SMOOTH_cnt( _obj_x	, _bx	, 5- _cnt );
							_obj_z 	= SMOOTH_cnt( _obj_z	, 0		, 5- _cnt );
							
							// z is snapped to exactly 0 so later moves start from the ground.
							if(BtlAnm_IsEnd() && _cnt > 0 && _obj_z <= 0 )	
													{	_obj_z  = 0;
														_phase++;		_cnt = 0;				}
							else					{	_cnt += GetDeltaTime;		}
							break;
			// STUN ids 18 to 25. One random-side refill at the start, then left after id 18 and
			// right after id 20.
			case	3	:	if(_cnt == 0)
							{	_cnt ++;
								S_AreaAnm_Init( SPR_ID_STUN, 18, 25, 1 );
								
								S_SuppleG(BAT_SUPPLE_SPEED,Randi(2));	}
							// These checks run before S_AreaAnm_Proc so the id still matches in
							// this call.
							if(S_AreaAnm_IsEnd(18))	S_SuppleG(BAT_SUPPLE_SPEED,SUPPLE_DIR_L);	
							if(S_AreaAnm_IsEnd(20))	S_SuppleG(BAT_SUPPLE_SPEED,SUPPLE_DIR_R);			
							if(S_AreaAnm_IsEnd(25))	{	_phase++;		_cnt = 0f; }
							
							S_AreaAnm_Proc( SPR_ID_STUN, 18, 25, 1 );
							break;
			// Bit 512 arms the damage reaction used by the stunned form.
			case	4	:	S_SetAnm(SPR_ID_STUN, ANM_ID_STUN7, 0 );
							_flag |= 512;
							_flgBright &= ~BTLENM_FLAG_CAMERA;
							S_SetProc(S_ProcPhase);
							
							// Set after S_SetProc; S_ProcPhase3_4 blinks until S_FuncMain has
							// counted it down to 0.
							_downCnt	= 300.0f;
							break;
		}
	}
#endregion

#region　補充
	/// <summary>
	/// Ground refill rounds started from S_FuncMain when light first returns. _erev + 2 rounds
	/// spawn a left and a right bat, then one idle round ends the state.
	/// </summary>
	private void S_ProcSupple()
	{	if(BtlEnm_IsOff())	return;
		S_SetAnm_Fly();
		switch( _phase )
		{	default	:	break;
			// The round counter and the round limit are set once; _cnt is left at 0 for the round
			// timing.
			case 0	:	if(_cnt == 0)
						{	_phase++;
							_cnt1 = 0;
							// _erev 0 gives rounds 0 and 1 spawning (4 requests) and round 2 idle.
							// _erev 2 gives 4 as the limit.
							_limit = _erev + 2;
						}
						break;
			case 1	:	{	
							// With _erev 2 every round spawns, including the last, so 5 rounds ask
							// for 10 bats; the 12-bat cap still applies.
							if(_cnt1 < _limit || _erev == 2)
							{	if(_cnt == 3) {	S_SuppleG(60,0);}
								if(_cnt == 7) {	S_SuppleG(60,1);}
							}
								
							// Each round lasts 11 calls (_cnt 0 to 10, counted by ++), so the
							// exact tests at 3 and 7 each match once.
							if(_cnt > 10)
							{	_cnt = 0;
								if(_cnt1 >= _limit)
								{
									S_SetProc(S_ProcPhase);
									_cnt1 = 0;
								}else	_cnt1++;
							}else					{	_cnt++;	}
						}	break;
		}
	}
#endregion

#region　復活に失敗
	/// <summary>
	/// Entered from S_FuncMain when _erev goes from 2 to 3. It shrinks the collision size, forces
	/// step 5 and settles at height 48 before the changed form starts.
	/// </summary>
	private	void S_ProcReviveMiss()
	{	
		if(BtlEnm_IsOff())	return;

		if(_cnt == 0)
		{	BattleMonster.Thick=	BattleMonster.Height=	64;
			BattleMonster.MarkOffset = Vector2.zero;
			S_SetAnm		(	SPR_ID_FIDLE, ANM_ID_FIDLE, 0 );
			// S_FuncMain recomputes _step on its next run from the light bits and _erev.
			_step			= 5;
		}
		_obj_z				= SMOOTH_cnt( _obj_z, 	48, 10 - _cnt );
		
		// Hands over after 60 counts.
		if(_cnt > 60)		{	S_SetProc(S_ProcPhase5);	}
		else				{	_cnt  += GetDeltaTime;		}	

	}
#endregion

#region　光射影補充
	/// <summary>
	/// Ceiling refill with the REVIVE animation. It adds up to 3 per side, keeps the total of both
	/// sides at 5, and sets the silhouette bit when done.
	/// </summary>
	private	void S_ProcLightSupple()
	{	if(BtlEnm_IsOff())	return;

		switch(_phase)
		{	default	:	break;
			// processing stays true while fewer than 5 ceiling bats exist, counted again on every
			// call.
			case	0	:	{	bool	processing
									= (_ConSuu_L + _ConSuu_R) < 5;
								
								if(_cnt == 0)
								{	_cnt ++;
									S_AreaAnm_Init( SPR_ID_REVIVE, 1, 6, 1 );
									BtlObj_SetFlag( 16u );
									_cntSpl = 0;
									
									// Top-up per side toward 3. When both full targets would
									// exceed 5, one is taken from the right unless the left has
									// fewer. L 0, R 0 gives 3 left and 2 right; L 1, R 2 gives 1
									// left and 1 right.
									_cntConL= 3 - _ConSuu_L;
									_cntConR= 3 - _ConSuu_R;
									
									// The sum compared here is 6 whenever neither side is above 3.
									if(_cntConL + _ConSuu_L + (_cntConR + _ConSuu_R) > 5)
									{	if(_ConSuu_L<_ConSuu_R)		_cntConL--;
										else						_cntConR--;												
									}
								}
																
								// Spawning waits for the animation to pass id 1. Each cycle spawns
								// ground at 5 counts, left at 10, right at 15, then restarts.
								if(_anmId > 1 && processing)
								{	if(_cntSpl == 0)
									{	_flgGrd		= true;
										_flgConL	= true;
										_flgConR	= true;
									}
									_cntSpl += GetDeltaTime;
									// The ground spawn gets a limit of 60 plus Randi(4) * 8.
									if(_cntSpl >= 5 &&  _flgGrd)
									{	_flgGrd = false;
										S_SuppleG( 	60 + 
													(Randi(4)*START_SMALL_WAIT) ,Randi(2));	
									}else
									if(_cntSpl >= 10 )
									{	if(_flgConL)
										{	_flgConL= false;
											// A side with no top-up left still uses up its turn,
											// so the cycle timing stays the same.
											if(_cntConL > 0) 
											{	_cntConL--;
												S_SuppleD( 	60 + 
															(Randi(4)*START_SMALL_WAIT) ,0);}
										}else									
										if(_cntSpl >= 15 )
										{	if(_flgConR)
											{	_flgConR= false;
												if(_cntConR > 0)
												{	_cntConR--;
													S_SuppleD( 	60 + 
																(Randi(4)*START_SMALL_WAIT) ,1);}
												// The restart comes after the right-side turn, so
												// the next cycle re-arms all three switches.
												_cntSpl = 0;
											}
										}
									}
								}
								
								// Finishes once the animation reaches id 4 and enough ceiling bats
								// exist.
								if( _anmId >= 4 && !processing)	{	_phase++;		_cnt = 0f; }
														
								S_AreaAnm_Proc( SPR_ID_REVIVE, 1, 6, 1 );
							}
							break;
			// After 90 counts the silhouette bit goes on, object flag 16u goes off, and a new
			// choice is made.
			case	1	:	_cnt += GetDeltaTime;
							if(_cnt > 90)	
							{	_flag |= BTLENM_FLAG_SILHOUETTE;
								BtlObj_ResFlag( 16u );
								S_SetProc(S_ProcPhase );
							}
							break;	
		}
	}
#endregion

#region　磁気ダメージ
	/// <summary>
	/// Hit reaction in the stunned form, started through S_SetProc2 so the counters from
	/// S_ProcPhase3_4 are still there on entry.
	/// </summary>
	private	void S_ProcDamage()
	{	switch(_phase)
		{	default	:	break;
			// Phase 0 takes one call and reads the inherited _cnt before clearing it.
			case	0	:	_phase++;
							_cntm			= (int)_cnt;
							_cnt			= 0;
							break;
			
			case	1	:	if(_cnt == 0)
							{	_bx					= _obj_x;
								_by					= _obj_y;
								_bz					= _obj_z;
								// The position is saved, DAMAGE0 plays, and y is pushed by 9.
								S_SetAnm( SPR_ID_DAMAGE, ANM_ID_DAMAGE0, 1 );
								_obj_y		+= (3.0f*3);
								BtlSnd_PlaySE		( SoundManager.eSELabel.SE_lbat_voc_damage, _obj_x );
							}
							if(BtlAnm_IsEnd() && _cnt > 0)
							{	_obj_y		-= (2.0f*3);
								_phase++;	_cnt = 0;	}
							else						{  	_cnt += GetDeltaTime;	}
							break;		
			case	2	:	if(_cnt == 0)
							{	S_SetAnm( SPR_ID_DAMAGE, ANM_ID_DAMAGE1, 1 );
								_obj_y		-= (2.0f*3);
							}
							if(BtlAnm_IsEnd() && _cnt > 0)
							{	_obj_x				= _bx;
								_obj_y				= _by;
								_obj_z				= _bz;
								_flag				|= 512;
								_cnt				= (_cntm + 20);
								_cntm				= 0;
								_limit				= 120;
								S_SetAnm( SPR_ID_STUN, ANM_ID_STUN7, 0 );
								// Return to the stunned form in the STUN7 pose.
								S_SetProc( S_ProcPhase3_4 );
							}
							else					{  	_cnt += GetDeltaTime;	}
							break;	
		}
	}	
#endregion

#region　デッドエクスプロージョン
	/// <summary>
	/// Version 1 death: two boss explosion effects are built from row 1 prefabs (sets _c and _a)
	/// and run until BossExp1_Proc reports done.
	/// </summary>
	private	void S_ProcDeadExp1()
	{	if(_cnt == 0)
		{	_cnt ++;
			_isFirst		= true;
			// S_DeadExp1Data entries 8 and 7 supply the screen offsets for the two parts.
			var	data2	= S_DeadExp1Data[8];

			var	exp1	= new BossDeadEffect.BossExp1Arg( Boss00_PrefabName[1,2], ANM_ID_FIDLE, new Vector2( data2.exp1_OffsetX, data2.exp1_OffsetY )  )
						{
							mDeadDirType = BossDeadEffect.eDeadDirectionType.HIT_DIR,
							mAnimFrame	 = 152,
						};
			var	data1 	= S_DeadExp1Data[7];
			var	exp2  	= new BossDeadEffect.BossExp1Arg( Boss00_PrefabName[1,0], 25, new Vector2( data1.exp1_OffsetX, data1.exp1_OffsetY )  )
						{
							mDeadDirType = BossDeadEffect.eDeadDirectionType.HIT_DIR,
						};
			// Both parts go in one call; the first frame's setup runs only once because _cnt
			// becomes 1.
			BossExp_HasAnimation( exp1, exp2 );
		}

		var	isEnd = BossExp1_Proc();
		// Enemy flag 1u is set once the explosion is active, so S_FuncDraw stops drawing the large
		// sprite.
		if(BossExp1_IsActive() && _isFirst)
		{	BtlEnm_SetFlag(1u);
			_isFirst = false;
		}
		// A false result from BossExp1_Proc ends the boss fiber.
		if(!isEnd)
		{	
			Kill();
		}
	}
#endregion
	
#region　死亡
	/// <summary>
	/// Version 0 dissolves the large sprite with the noise material; version 1 plays the explosion
	/// instead.
	/// </summary>
	private void S_ProcDead()
	{	if(mVersion == 0)
		{	if(_cnt == 0f)
			{	mSprite.transform.position 	= mLargeSpr[_spr_id].transform.position;
				mSprite.transform.rotation	= mLargeSpr[_spr_id].transform.rotation;
				
				var	data		= mLargeSpr[_spr_id].Sprite.spriteMesh as SpriteMesh;
				// The noise material takes the current texture and replaces the sprite's material.
				mNoiseMaterial.mainTexture	= data.texture;
				data.material				= mNoiseMaterial;
			}else
			if(_cnt > 0.1f)
			{	BtlEnm_SetFlag	(1u);
			}
			// This timer uses real Time.deltaTime, so the 0.1 test is in seconds. The large sprite
			// is hidden from then on.
			_cnt += Time.deltaTime;
			// The boss ends when BtlEnm_ProcDeadEnm returns false.
			if(!BtlEnm_ProcDeadEnm()){	Kill();	}
		}else
		{	S_ProcDeadExp1();			
		}
	}
	
#endregion
	
#region　ダークプロジェクション
	/// <summary>
	/// Dark attack: close in or hold position, raise the dark eye, release the darkness at the end
	/// of id 10, rise 72 and choose again.
	/// </summary>
	private	void S_ProcAttackDark()
	{	if(BtlEnm_IsOff())	return;
		// _g is zeroed on every call so the flight bob does not move the bat during the attack.
		_g = 0f;
		switch(_phase)
		{	default	:	break;
			// Within 288 of the player the bat takes the approach path (phase 1); otherwise it
			// attacks in place (phase 2).
			case	0	:	if(Mathf.Abs(_ply_x - _obj_x) < BAT_REVPOS_Z)		_phase++;	// D1：ノーマル
							else												_phase+=2;	// D2：ファストシーク
							break;
			case	1	:
			{	if(_cnt == 0)
				{	BtlSnd_PlaySE	(SoundManager.eSELabel.SE_lbat_voc_attack, _obj_x);
					BtlEnm_Flip2Ply(	);
					// The approach target is (96 + Randi(32)) * 3 back from the player on the side
					// the bat faces, at height 153.
					if(Orient == Rigidbody.ORIENT.R)	_bx		= 
						_ply_x - ( BAT_HANG + Randi(32) ) * 3;
					else								_bx		= 
						_ply_x + ( BAT_HANG + Randi(32) ) * 3;
					_by			= _ply_y;
					_bz			= 51 * 3;
					S_SetAnm	( SPR_ID_FLY, ANM_ID_FLY3, 1 );
					_is_attack_dark_1 = false;
				}
				// ATTACK1 ids 8 and 9 start once, at 9 counts, guarded by the bool.
				if(_cnt >= 9 && _is_attack_dark_1   == false)
				{	_is_attack_dark_1 = true;	S_AreaAnm_Init	(SPR_ID_ATTACK1, 8,9, 1);	}

				if(_cnt > 9)S_AreaAnm_Proc	(SPR_ID_ATTACK1, 8,9, 1);

				_obj_x				= SMOOTH_cnt( _obj_x, 	_bx, 	30 - _cnt );
				_obj_y				= SMOOTH_cnt( _obj_y, 	_by, 	30 - _cnt );
				_obj_z				= SMOOTH_cnt( _obj_z, 	_bz, 	30 - _cnt );
				// After 30 counts the 10 to 14 range starts and phase 2 is skipped.
				if(_cnt > 30)	{	S_AreaAnm_Init	(SPR_ID_ATTACK1, 10, 14, 1);
									_phase+=2; _cnt = 0; }
				else			{  	_cnt += GetDeltaTime;	}	
				break;
			}
			case	2	:	// D2へ
			{	S_SetAnm_Fly();
				if(_cnt == 0)
				{	BtlSnd_PlaySE	(SoundManager.eSELabel.SE_lbat_voc_attack, _obj_x);
					BtlEnm_Flip2Ply	(	);
					_by			= _ply_y;
					_bz			= 51 * 3;
				}
				_obj_y				= SMOOTH_cnt( _obj_y, 	_by, 	30 - _cnt );
				_obj_z				= SMOOTH_cnt( _obj_z, 	_bz, 	30 - _cnt );
				if(_cnt > 30)	{	S_AreaAnm_Init	(SPR_ID_ATTACK1, 10, 14, 1);
									_phase++; _cnt = 0; }
				else			{  	_cnt += GetDeltaTime;	}	
				break;		
			}
			case	3	:	// D3
			{	if(_cnt == 0)	
				{	_cnt++;
					// The eye fiber starts on the first call of phase 3.
					Boss00_EntryDarkEye	();
				}	
				// The darkness fiber starts when id 10 ends; both checks come before Proc as
				// required.
				if( S_AreaAnm_IsEnd(10) )	{	Boss00_EntryDarkness();	}
				// At the end of id 14 the bat sets a rise target 72 above its position, reached in
				// 12 counts.
				if( S_AreaAnm_IsEnd(14) )
				{							_by  = _obj_y;
											_bz  = _obj_z + ( 3 * 24 );
											_cnt = 0;
											_limit	= 12;
											_phase++;
				}
				S_AreaAnm_Proc	(SPR_ID_ATTACK1, 10,14, 1);
				break;
			}
			case	4	:	// D3 分岐
			{	S_SetAnm_Fly();
				_obj_y				= SMOOTH_cnt( _obj_y, 	_by, 	_limit - _cnt );
				_obj_z				= SMOOTH_cnt( _obj_z, 	_bz, 	_limit - _cnt );
				// Collision goes back to sleep before the next choice.
				if(_cnt > _limit)	{	_phase = 0; _cnt = 0; 	BtlCol_Sleep(true);	
										S_SetProc(S_ProcPhase);		}
				else				{  	_cnt += GetDeltaTime;	}	
				break;
			}
		}
	}
#endregion

#region　滑空フレア
	/// <summary>
	/// Glide attack: climb 768 above the player and 288 behind, spawn the Glide effect, dash 1536
	/// forward while diving to the floor, climb back to 48.
	/// </summary>
	private	void S_ProcAttackGlide()
	{	if(BtlEnm_IsOff())	return;
		switch(_phase)
		{	default	:	break;
			case	0	:	S_SetAnm_Fly();
							if(_cnt == 0)
							{	BtlObj_SetFlag	( BTLOBJ_FLG_CLIP_OFF );
								BtlEnm_Flip2Ply	(	);
								if(Orient == Rigidbody.ORIENT.R)	_bx			= _ply_x - ( BAT_REVPOS_Z * 1 );
								else								_bx			= _ply_x + ( BAT_REVPOS_Z * 1 );
								
								_by			= _ply_y;
								_bz			= _ply_z +  ( 8 * 96 );
								BtlSnd_PlaySE	( SoundManager.eSELabel.SE_lbat_voc_attack, _obj_x );
							}
							_obj_x				= SMOOTH_cnt( _obj_x, 	_bx, 	60 - _cnt );
							_obj_y				= SMOOTH_cnt( _obj_y, 	_by, 	60 - _cnt );
							_obj_z				= SMOOTH_cnt( _obj_z, 	_bz, 	60 - _cnt );
							// The ease uses 60 counts but the phase waits 120.
							if(_cnt > 120)		{	_phase++; _cnt = 0; }
							else				{  	_cnt += GetDeltaTime;	}
							break;
			// The Glide fiber is created on the first call; the phase then waits 3 calls, counted
			// by ++.
			case	1	:	if(_cnt == 0)	Boss00_EntryGlide();
							if(_cnt > 2)	 {	_phase++; _cnt = 0;	}	
							else					{  	_cnt	++;	}		
							break;							
			case	2	:	if(_cnt == 0)
							{	
								// The dash target is 32 * 48 = 1536 ahead in the facing direction.
								_bx			= (Orient == Rigidbody.ORIENT.R ? 
								 			  _obj_x + (32*48) :
								 			  _obj_x - (32*48));	
								_bz	= 0;
								S_SetAnm( SPR_ID_ATTACK2, 7, 0 );
								BtlSnd_PlaySE( SoundManager.eSELabel.SE_lbat_flyingattack, _obj_x );	
							}
							_obj_x				= SMOOTH_cnt( _obj_x, 	_bx, 	60 - _cnt );
							// z reaches the floor within 25 counts while x keeps its 60-count
							// ease.
							_obj_z				= SMOOTH_cnt( _obj_z, 	_bz, 	BAT_GLIDEPOINT - _cnt );
							// After 50 counts the bat climbs back toward 48.
							if(_cnt > (BAT_GLIDEPOINT * 2))		
										{	_obj_z	= SMOOTH_cnt( _obj_z, 	BAT_FLY_HEIGHT, 60 - _cnt );					}
							if(_cnt > 60)						{	S_SetProc(S_ProcPhase);		}
							else								{  	_cnt += GetDeltaTime;		}
							break;
		
		}
	}
#endregion

#region　吊り下がり振り向き噛み
	/// <summary>
	/// Turnaround strike: face the player, rise, then run through ten timed poses with hit boxes
	/// laid ahead, and fly off.
	/// </summary>
	private	void S_ProcAttackHanten()
	{	if(BtlEnm_IsOff())	return;
		BattleField.ClipMoveField	clip = BattleField.GetBattleField.GetClipField();
		Monster.BTLPOS	ofsGlide;
		// ofsGlide starts at the bat's current position on every call, so each step's shifts are
		// relative to where the bat is now.
		ofsGlide.pos	= _obj;
		ofsGlide.value0	= (int)Orient;
		ofsGlide.value1	= 0;
		
		// Attack buffs are copied every call so later hit boxes use the current values.
		_atk.AttackUp	= BattleMonster.AttackUp;
		_atk.AttackDown	= BattleMonster.AttackDown;
		
		switch(_phase)
		{	default	:	break;
			case	0	:	S_SetAnm_Fly();
							if(_cnt == 0)
							{	if(_obj_x < clip.ClipLeft || _obj_x > clip.ClipRight)
								{	S_SetProc(S_ProcMove);	// クリップされてた
									return;
								}
								// The bat turns when it faces away from the player.
								if((_obj_x <  _ply_x && (int)Orient == 0) ||
								   (_obj_x >= _ply_x && Orient == Rigidbody.ORIENT.R)			   )
									BtlEnm_FlipReverse();
								BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_voc_attack, _obj_x);
								// Moves 150 ahead and rises to 192 within 20 counts.
								if(Orient == Rigidbody.ORIENT.R)	_bx		= _obj_x + (50 * 3);
								else								_bx		= _obj_x - (50 * 3);
								_bz			= BAT_FLY_HEIGHT * 4;
								_limit		= 20;
							}
							_obj_x			= SMOOTH_cnt( _obj_x, _bx	, _limit - _cnt);
							_obj_z			= SMOOTH_cnt( _obj_z, _bz	, _limit - _cnt);
							if(_cnt > _limit)		{	_cnt = 0; _phase++;	}
							else					{  	_cnt += GetDeltaTime;	}	
							break;	
			// Poses 0 and 1 only move; poses 2 to 7 place hit boxes; 8 and 9 recover. Poses 4 to 7
			// end on time rather than at clip end.
			case	1	:	switch(_picN)
							{	default	:	break;
								case	0	:	if(_cnt == 0)
												{	S_SetAnm( SPR_ID_ATTACK2, ANM_ID_ATTACK2_0, 1 );	
													if(Orient == Rigidbody.ORIENT.R)	_bx		= _obj_x + (24 * 2);
													else								_bx		= _obj_x - (24 * 2);
												}
												_obj_x			= SMOOTH_cnt( _obj_x, _bx	, 4 - _cnt);
												if(BtlAnm_IsEnd() && _cnt > 0) {	_cnt = 0; _picN++;	}
												else					{  	_cnt += GetDeltaTime;		}
												break;	
								case	1	:	if(_cnt == 0)
												{	S_SetAnm( SPR_ID_ATTACK2, ANM_ID_ATTACK2_1, 1 );	
													if(Orient == Rigidbody.ORIENT.R)	_bx		= _obj_x + (12 * 2);
													else								_bx		= _obj_x - (12 * 2);
													_bz		= _obj_z - 24;
												}
												_obj_x			= SMOOTH_cnt( _obj_x, _bx	, 4 - _cnt);
												_obj_z			= SMOOTH_cnt( _obj_z, _bz	, 4 - _cnt);
												if(BtlAnm_IsEnd() && _cnt > 0) {	_cnt = 0; _picN++;	}
												else					{  	_cnt += GetDeltaTime;		}
												break;	
								case	2	:	if(_cnt == 0)
												{	S_SetAnm( SPR_ID_ATTACK2, ANM_ID_ATTACK2_2, 1 );	
													BtlSnd_PlaySE	(SoundManager.eSELabel.SE_lbat_upper, _obj_x);
													if(Orient == Rigidbody.ORIENT.R)	{	_bx		= _obj_x - (24 * 2);	}
													else								{	_bx		= _obj_x + (24 * 2);	}
													_by			= _obj_y + 	24;
													_bz			= _obj_z - (24 * 2);
													// Clearing the result here allows hits in poses 2 to
													// 7.
													_dmgRet		= 0;
												}
												// Hit boxes are tried only until one succeeds. The
												// box sits 288 ahead, 24 up, 144 higher.
												if(_dmgRet == 0)
												{	if(ofsGlide.value0 == 1)	ofsGlide.pos.x += BAT_REVPOS_Z;
													else						ofsGlide.pos.x -= BAT_REVPOS_Z;
													ofsGlide.pos.y				-= 24;
													ofsGlide.pos.z				+= (48 * 3);
													// Hit box size (64, 32, 96) * 3 gives (192, 96,
													// 288).
													_atk.ReSizeAttack			=  new Vector3( 64,
																								32,
																								96 
																							  ) * 3;
													_dmgRet						=
													BtlDmgEnm_LocateID(
																		DamageParam.eDamageID.BOS00_0,
																		_atk, 
																		ofsGlide.pos
																	   );
													if(_dmgRet == 1)	BtlSnd_PlaySE	(SoundManager.eSELabel.SE_lbat_hit, _obj_x);
												}
												_obj_x			= SMOOTH_cnt( _obj_x, _bx	, 4 - _cnt);
												_obj_y			= SMOOTH_cnt( _obj_y, _by	, 4 - _cnt);
												_obj_z			= SMOOTH_cnt( _obj_z, _bz	, 4 - _cnt);
												if(BtlAnm_IsEnd() && _cnt > 0) {	_cnt = 0; _picN++;	}
												else					{  	_cnt += GetDeltaTime;		}
												break;	
								case	3	:	if(_cnt == 0)
												{	S_SetAnm( SPR_ID_ATTACK2, ANM_ID_ATTACK2_3,1 );	
													if(Orient == Rigidbody.ORIENT.R)	_bx		= _obj_x - ( 2 * 48 * 2);
													else								_bx		= _obj_x + ( 2 * 48 * 2);
													_by			= _obj_y + 	24;
													_bz			= _obj_z - (24 * 2);
												}												
												if(_dmgRet == 0)
												{	if(ofsGlide.value0 == 1)	ofsGlide.pos.x += BAT_REVPOS_Z;
													else						ofsGlide.pos.x -= BAT_REVPOS_Z;
													ofsGlide.pos.z				-= 0 		;
													ofsGlide.pos.y				-= (24 * 2);
													_atk.ReSizeAttack			=  new Vector3( 64,
																								48,
																							    128 
																							  ) * 3;
													_dmgRet						=
													BtlDmgEnm_LocateID(	
																		DamageParam.eDamageID.BOS00_0,
																		_atk, 
																		ofsGlide.pos
																	   );
													if(_dmgRet == 1)	BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_hit, _obj_x);
												}
												_obj_x			= SMOOTH_cnt( _obj_x, _bx	, 4 - _cnt);
												_obj_y			= SMOOTH_cnt( _obj_y, _by	, 4 - _cnt);
												_obj_z			= SMOOTH_cnt( _obj_z, _bz	, 4 - _cnt);
												// At the end of pose 3 the ATTACK2_4 clip starts for
												// the timed poses.
												if(BtlAnm_IsEnd() && _cnt > 0) 
												{								_cnt = 0; _picN++;	
																				S_SetAnm( SPR_ID_ATTACK2, ANM_ID_ATTACK2_4,1 );	}
												else					{  	_cnt += GetDeltaTime;		}
												break;	
								case	4	:	if(_cnt == 0)
												{	if(Orient == Rigidbody.ORIENT.R)	_bx		= _obj_x - ( 48 );
													else								_bx		= _obj_x + ( 48 );
													_by			= _obj_y - 	48;
													_bz			= _obj_z + ( 48 * 1.5f);
												}												
												// Here and in the poses after it the hit box shifts
												// are 96, with the box sizes listed in each step.
												if(_dmgRet == 0)
												{	if(ofsGlide.value0 == 1)	ofsGlide.pos.x += 96;
													else						ofsGlide.pos.x -= 96;
													ofsGlide.pos.z				-= (48 * 3)	;
													_atk.ReSizeAttack			=  new Vector3( 128,
																								32 ,
																							    64 
																							  ) * 3;
													_dmgRet						=
													BtlDmgEnm_LocateID(	
																		DamageParam.eDamageID.BOS00_0,
																		_atk, 
																		ofsGlide.pos
																	   );
													if(_dmgRet == 1)	BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_hit, _obj_x);
												}
												_obj_x			= SMOOTH_cnt( _obj_x, _bx	, 4 - _cnt);
												_obj_y			= SMOOTH_cnt( _obj_y, _by	, 4 - _cnt);
												_obj_z			= SMOOTH_cnt( _obj_z, _bz	, 4 - _cnt);
												// Four counts per pose here; pose 7 holds for 10.
												if(_cnt > 4) {	_cnt = 0; _picN++;	}
												else					{  	_cnt += GetDeltaTime;		}
												break;	
								case	5	:	if(_cnt == 0)
												{	if(Orient == Rigidbody.ORIENT.R)	_bx		= _obj_x - ( 24 * 1 );
													else								_bx		= _obj_x + ( 24 * 1 );
													_bz			= _obj_z + ( 48 * 1.5f);
												}												
												if(_dmgRet == 0)
												{	if(ofsGlide.value0 == 1)	ofsGlide.pos.x += 96;
													else						ofsGlide.pos.x -= 96;
													ofsGlide.pos.z				+= 96		;
													_atk.ReSizeAttack			=  new Vector3( 32,
																								16 ,
																							    64 
																							  ) * 3;
													_dmgRet						=
													BtlDmgEnm_LocateID(	
																		DamageParam.eDamageID.BOS00_0,
																		_atk, 
																		ofsGlide.pos
																	   );
													if(_dmgRet == 1)	BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_hit, _obj_x);
												}
												_obj_x			= SMOOTH_cnt( _obj_x, _bx	, 5 - _cnt);
												_obj_z			= SMOOTH_cnt( _obj_z, _bz	, 5 - _cnt);
												if(_cnt > 4) {	_cnt = 0; _picN++;	}
												else					{  	_cnt += GetDeltaTime;		}
												break;
								case	6	:	if(_cnt == 0)
												{	_bz			= _obj_z + ( 24	* 1	);						
												}												
												if(_dmgRet == 0)
												{	if(ofsGlide.value0 == 1)	ofsGlide.pos.x -= 96;
													else						ofsGlide.pos.x += 96;
													ofsGlide.pos.z				+= 96		;
													_atk.ReSizeAttack			=  new Vector3( 32,
																								16 ,
																							    64 
																							  ) * 3;
													_dmgRet						=
													BtlDmgEnm_LocateID(	
																		DamageParam.eDamageID.BOS00_0,
																		_atk, 
																		ofsGlide.pos
																	   );
													if(_dmgRet == 1)	BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_hit, _obj_x);
												}
												_obj_z			= SMOOTH_cnt( _obj_z, _bz	, 5 - _cnt);
												if(_cnt > 4) {	_cnt = 0; _picN++;	}
												else					{  	_cnt += GetDeltaTime;		}
												break;	
								case	7	:	if(_cnt == 0)
												{	_bz			= _obj_z + ( 24	* 1	);						
												}												
												if(_dmgRet == 0)
												{	if(ofsGlide.value0 == 1)	ofsGlide.pos.x -= 96;
													else						ofsGlide.pos.x += 96;
													ofsGlide.pos.z				+= 96		;
													_atk.ReSizeAttack			=  new Vector3( 32,
																								16 ,
																							    64 
																							  ) * 3;
													_dmgRet						=
													BtlDmgEnm_LocateID(	
																		DamageParam.eDamageID.BOS00_0,
																		_atk, 
																		ofsGlide.pos
																	   );
													if(_dmgRet == 1)	BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_hit, _obj_x);
												}
												_obj_z			= SMOOTH_cnt( _obj_z, _bz	, 5 - _cnt);
												if(_cnt > 10) {	_cnt = 0; _picN++;	}
												else					{  	_cnt += GetDeltaTime;		}
												break;	
								case	8	:	if(_cnt == 0)
												{	S_SetAnm( SPR_ID_ATTACK2, ANM_ID_ATTACK2_5, 1);
													_bz			= _obj_z - ( 24	* 1	);						
												}												
												_obj_z			= SMOOTH_cnt( _obj_z, _bz	, 5 - _cnt);
												if(BtlAnm_IsEnd() && _cnt > 0) {	_cnt = 0; _picN++;	}
												else							{  	_cnt += GetDeltaTime;		}
												break;
								case	9	:	if(_cnt == 0)
												{	S_SetAnm( SPR_ID_ATTACK2, ANM_ID_ATTACK2_6,1 );	
													if(Orient == Rigidbody.ORIENT.R)	_bx		= _obj_x - ( 48 );
													else								_bx		= _obj_x + ( 48 );
													_bz			= _obj_z - ( 48	* 1 );						
												}												
												_obj_x			= SMOOTH_cnt( _obj_x, _bx	, 5 - _cnt);
												_obj_z			= SMOOTH_cnt( _obj_z, _bz	, 5 - _cnt);
												if(BtlAnm_IsEnd() && _cnt > 0) {	_cnt = 0;	_picN = 0;
																				_phase++;		}
												else					{  	_cnt += GetDeltaTime;		}
												break;
							}	break;
			// The result is cleared so the next Hanten starts clean.
			case	2	:	S_SetAnm_Fly();
							if(_cnt == 0)
							{	_dmgRet				= 0;

								// Turns away again and flies 150 ahead and up to 288 within 30
								// counts before choosing again.
								BtlEnm_FlipReverse();
								if(Orient == Rigidbody.ORIENT.R)
									_bx				= _obj_x + ( 50 * 3 );
								else
									_bx				= _obj_x - ( 50 * 3 );
								_bz					= BAT_REVPOS_Z;
								_limit				= 30;			}
							_obj_x					= SMOOTH_cnt( _obj_x,	_bx,	_limit - _cnt );
							_obj_z 	= SMOOTH_cnt( _obj_z,	_bz,	_limit - _cnt );
							if(_cnt > _limit)		{	S_SetProc( S_ProcPhase );									}
							else					{	_cnt  += GetDeltaTime;	}
							break;
		}
	}
#endregion

#region　ソニックビーム
	/// <summary>
	/// Sonic volleys from the hang: ATTACK1 ids 17 to 19 loop, 3 beams per volley, then a 70-count
	/// pause and a test for dropping down.
	/// </summary>
	private	void S_ProcAttackSonic()
	{	if(BtlEnm_IsOff())	return;
		BattleField.ClipMoveField		clip = BattleField.GetBattleField.GetClipField();
		switch(_phase)
		{	default	:	break;
			// eoa 0 makes the range loop, so the pose keeps cycling through all volleys.
			case	0	:	if(_cnt == 0)
							{	S_AreaAnm_Init(SPR_ID_ATTACK1, 17, 19, 0);	
								BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_voc_attack, _obj_x);
							}
							// 10 counts of wind-up; the volley counter starts at 0.
							if(_cnt > 10)	
							{	_cnt			= 0;
								_cnt1			= 0;
							 						_phase++;	}
							else					{	_cnt += GetDeltaTime;	}
							break;
			case	1	:	
				if(_cnt == 0)
				{	_attack_sonic_wait =
						_attack_sonic_num =
						0.0f;
				}
				
				// The loop keeps running between beams so _anmId alternates while lanes are
				// chosen.
				S_AreaAnm_Proc(SPR_ID_ATTACK1, 17,19, 0);
				_attack_sonic_wait += GetDeltaTime;
				// A beam every 26 counts.
				if(_attack_sonic_wait >= SONIC_WAIT)
				{	_attack_sonic_wait = 0.0f;
					// wPos is the player's place in fifths of the clip width. modAnm is its
					// distance from fifth 1 (bat left of centre) or 3 (bat right).
					float	wPos	= (_ply_x - clip.ClipLeft) / (clip.ClipWidth / 5);
					// With a clip width of 1000 and the player 550 from the left, wPos is 2.75; a
					// bat left of centre gives modAnm 1.
					int		modAnm	= (int)Mathf.Abs(wPos - ((_obj_x < BtlFld_GetCenterX()) ? 1 : 3));
					int		pos;
					// On id 18 the lane is 1 if modAnm is non-zero, else 0. On ids 17 and 19 it is
					// 2 if modAnm is 2 or more, else 1. The example above on id 17 picks lane 1.
					if( (_anmId - 17) % 2 != 0)	pos		= (modAnm != 0)  ? 1 : 0;
					else						pos		= (modAnm / 2 != 0) ? 2 : 1;
					Boss00_EntrySonic(pos);
					_attack_sonic_num++;					
				}
				// After 3 beams the volley counter rises and the pause starts.
				if(_attack_sonic_num >= SONIC_NUM)
				{	_cnt = 0;
					_cnt1++;
					_phase++;
				}	else					{	_cnt += GetDeltaTime;	}
				break;
			case	2	:	S_AreaAnm_Proc(SPR_ID_ATTACK1, 17,19, 0);
							// After the pause the bat drops when at least 3 volleys are done and
							// the player is behind it or a 1 in 4 roll hits; otherwise it fires
							// another volley.
							if(_cnt > SONIC_SET_WAIT)
							{	if( ((Orient == Rigidbody.ORIENT.R && _ply_x < _obj_x) || 
									((int)Orient == 0 && _ply_x > _obj_x) || Randi(4)==0) && _cnt1 >= SONIC_SET_MIN)
								{	_cnt1 = 0;
									S_SetProc(S_ProcHangDown);
								}else
								{	_cnt = 0;
									_phase--;
								}
							}
							else						{  _cnt += GetDeltaTime;	}
							break;
		}
	}
#endregion

#region　クロスビーム
	/// <summary>
	/// Cross attack: fly to 192 inside the far edge, throw two Cross boomerangs while ATTACK2 ids 8
	/// to 17 play, then drift up for 320 counts.
	/// </summary>
	private	void S_ProcAttackCross()
	{	if(BtlEnm_IsOff())	return;
		BattleField.ClipMoveField		clip = BattleField.GetBattleField.GetClipField();
		// Both argument structs are built fresh each call; they are only filled when a throw
		// happens.
		Monster.BTLPOS offset1	= new Monster.BTLPOS	();
		Monster.BTLPOS offset2	= new Monster.BTLPOS	();
		
		switch(_phase)
		{	default	:	break;
			case	0	:	if(_cnt == 0)
							{	BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_voc_attack, _obj_x);
								// The bat faces toward the centre, away from the side the player
								// is on.
								if(_ply_x < BtlFld_GetCenterX())	BtlEnm_SetFlipH(true);
								else								BtlEnm_SetFlipH(false);
								// The target is 192 inside the edge behind the bat, at the field's
								// centre y for that x and height 96.
								if(Orient == Rigidbody.ORIENT.R)	_bx	= clip.ClipLeft + (2 * 96);
								else								_bx	= clip.ClipRight - (2 * 96);
								_by		= BtlFld_GetCenterY( _bx );
								_bz		= (int)(BAT_FLY_HEIGHT * 2);
								// CAMERA_CROSS stays set until the first throw.
								_flgBright	|= BTLENM_FLAG_CAMERA_CROSS;
								S_AreaAnm_Init(SPR_ID_ATTACK1, 8,9, 1);								
							}
							
							_obj_x		=	SMOOTH_cnt( _obj_x, _bx	, 30 - _cnt);
							_obj_y		=	SMOOTH_cnt( _obj_y, _by	, 30 - _cnt);
							_obj_z		=	SMOOTH_cnt( _obj_z, _bz	, 30 - _cnt);
							
							S_AreaAnm_Proc(SPR_ID_ATTACK1, 8,9, 1);
							if(_cnt > 30)							{	_cnt = 0; _phase++;	}
							else					{  	_cnt += GetDeltaTime;		}
							break;	
			// _cnt is bumped once to mark the range as started; it only advances with time after
			// id 11.
			case	1	:	if(_cnt == 0)
							{	_cnt++;
							 	S_AreaAnm_Init(SPR_ID_ATTACK2, 8,17, 1);
								if(Orient == Rigidbody.ORIENT.R)	_bx	= _obj_x - ( 1.0f * 24 );
								else								_bx	= _obj_x + ( 1.0f * 24 );
								_bz		= _obj_z + ( 2	 * 24 );						}
							// From id 12 on, the bat eases 24 back and 48 up over 16 counts.
							if(_anmId > 11)
							{	_obj_x	= SMOOTH_cnt(	_obj_x,	_bx,	16.0f - _cnt	);
								_obj_z	= SMOOTH_cnt(	_obj_z,	_bz,	16.0f - _cnt	);
														_cnt  += GetDeltaTime;			
							}
							// At the end of id 11: first Cross, 96 ahead at height 144, speed
							// value 150.
							if(S_AreaAnm_IsEnd(11)){
								_flgBright &= ~BTLENM_FLAG_CAMERA_CROSS;
								if( Orient == Rigidbody.ORIENT.R)		offset1.pos.x  = _obj_x + 96;
								else									offset1.pos.x  = _obj_x - 96;
								offset1.pos.y		= _obj_y + ( 24 *  1 );
								offset1.pos.z		= 144.0f;
								// value0 sets both the start speed and the flight time in Cross.
								offset1.value0	= 150;
								offset1.value1	= 0;
								
								Boss00_EntryCross(offset1, 0);	}
							
							// At the end of id 14: second Cross, 192 ahead, 60 lower in y, speed
							// value 120.
							if(S_AreaAnm_IsEnd(14))
							{	if( Orient == Rigidbody.ORIENT.R)		offset2.pos.x  = _obj_x + ( 2 * 96 );
								else									offset2.pos.x  = _obj_x - ( 2 * 96 );
								offset2.pos.y		= _obj_y - ( 24 * 5/2 );
								offset2.pos.z		= 144.0f;
								offset2.value0	= BAT_SUPPLE_SPEED;
								offset2.value1	= 0;
								
								Boss00_EntryCross(offset2, 1);	}								
							
							// The end of id 17 starts a 96 y and 120 z drift over 280 counts, then
							// the bat leaves after 320.
							if(S_AreaAnm_IsEnd(17))
							{	_cnt		= 0;
								_phase++;
								_by			= _obj_y + (BAT_FLY_HEIGHT * 2);
								_bz			= _obj_z +  (5 * 24);							
							}
							
							S_AreaAnm_Proc(SPR_ID_ATTACK2, 8,17, 1);
							break;		
			case	2	:	S_SetAnm_Fly();
				
							_obj_y		= SMOOTH_cnt( _obj_y, _by	, 280.0f - _cnt );
							_obj_z		= SMOOTH_cnt( _obj_z, _bz	, 280.0f - _cnt );
														if(_cnt > 320.0f)	{	S_SetProc(S_ProcPhase);		}
							else			{  	_cnt += GetDeltaTime;		}
							break;	
		}
	}
#endregion

#region　スペシャル
	/// <summary>
	/// Holds in flight until manager flag 2u clears, then chooses again.
	/// </summary>
	private void S_ProcSpecial()
	{	S_SetAnm_Fly();
		if(!BtlMgr_GetFlag(2u))		S_SetProc(S_ProcPhase);
	}
#endregion
	
#region　ふらふらプロセス
	/// <summary>
	/// Resets BtlProc_Hang's private counters; it must be called before each hang sequence.
	/// </summary>
	private	void	BtlProc_Init()
	{	_BtlProc_cnt				= 0.0f;
		_BtlProc_limit				= 0	 ;
		_BtlProc_phase				= 0  ;
	}

	/// <summary>
	/// Three bounces of decreasing size. Each call moves z by −_bz while _bz eases to a negative
	/// value, so the bat dips and rises back. Returns false when done, having reset its own phase.
	/// </summary>
	private	bool BtlProc_Hang()	// UpDown
	{	switch(_BtlProc_phase)
		{	default	:	break;
			// First bounce: speed from 3 toward −1.5 over 16 counts.
			case	0	:	if(_BtlProc_cnt == 0)
							{	_bz				=  		3;
								_BtlProc_limit	=  		16;		}
							// z changes before the speed update, so this call moves by the
							// previous speed.
							_obj_z				-= _bz;
							_bz					= SMOOTH_cnt( _bz , -1.5f ,  _BtlProc_limit - _BtlProc_cnt );
							
							if(_BtlProc_cnt > _BtlProc_limit)	{	_BtlProc_cnt = 0;	_BtlProc_limit = 14; _BtlProc_phase++;	}																
							else								{	_BtlProc_cnt += GetDeltaTime;		}
							break;		
			// Second bounce: speed from 2.1 toward −1.2 over 14 counts.
			case	1	:	if(_BtlProc_cnt == 0)
							{	_bz = 2.1f;	}
							_obj_z				-= _bz;
							_bz					= SMOOTH_cnt( _bz , -1.2f, _BtlProc_limit - _BtlProc_cnt )	;
							
							if(_BtlProc_cnt > _BtlProc_limit)
												{	_BtlProc_cnt = 0;	_BtlProc_limit = 12; _BtlProc_phase++;	}																
							else				{	_BtlProc_cnt += GetDeltaTime;		}											
							break;	
			case	2	:	if(_BtlProc_cnt == 0)
							{	_bz = 1.2f;					}
							_obj_z				-= _bz;
							_bz					= SMOOTH_cnt( _bz , -0.9f, _BtlProc_limit - _BtlProc_cnt )	;
							
							// Third bounce: speed from 1.2 toward −0.9 over 12 counts; the
							// counters are zeroed and false is returned.
							if(_BtlProc_cnt > _BtlProc_limit)	{	_BtlProc_cnt = 0;	_BtlProc_limit = 0;	_BtlProc_phase = 0;	return	false;}																
							_BtlProc_cnt		+= GetDeltaTime;			
							
							break;		}			return	true;
	}	
#endregion

#region　プライベートルーチン
/* ************************************************************
// 処理ギア：初期化
 * ************************************************************/
	private void S_FuncInit()
	{	BtlEnm_Init();
		// Animation mode 1 is set before the first S_SetAnm below.
		BtlAnm_SetMode(1);
		_erev					= 0;
		// Parked off screen at -1024 until S_ProcAppear moves it next to the player. The targets
		// start at the same place.
		_obj_x					= -1024;
		_obj_y					= -1024;
		_obj_z					= 0;
		_bx						= _obj_x;
		_by						= _obj_y;
		_bz						= _obj_z;
		_step					= 0;
		_g						= 0;
		_cntm					= 0;
		_dam					= 0;
		
		_atk					= new BattleObject.AttackParam();
		// The _cntm assignment above goes through the setter and queues FLY0. The first visible
		// pose is FIDLE.
		S_SetAnm(SPR_ID_FIDLE, ANM_ID_FIDLE, 0);
		BtlEnm_Flip2Ply();
		BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);
		BtlObj_ResFlag(2147483648u);
		
		BtlMgr_SetBossBattle(	);
	
		// The intro is the first process; S_SetProc also zeroes the phase and counters.
		S_SetProc(S_ProcAppear);
	}

/* ************************************************************
// 処理ギア：演算
 * ************************************************************/
	private void S_FuncMain()
	{	
		// ボス体力
		BtlMgr_GetBossBattleHP();
		
		// Only field ids 4, 5 and 6 write the light bits: 4 clears both, 5 sets left only, 6 sets
		// both. Ids 0 to 3 and any other id keep the current bits.
		int	id	= MonsterManager.Instance.FieldID;
		switch(id)
		{	default	:	break;
			case	0	:
			case	1	:
			case	2	:
			case	3	:	break;
			case	4	:	_flgBright &= ~3;	break;
			case	5	:	_flgBright &= ~3;
							_flgBright |=  1;
							break;							
			case	6	:	_flgBright |= 3;	break;
			
		}
		
		// The lighting above is updated even while BtlEnm_IsOff() is true; everything after it
		// waits.
		if(BtlEnm_IsOff())	return;
		
		// 射影光
		if(_step < 5)
		{	if((_flgBright & BTLENM_FLAG_LIGHT_DOUBLE) != 0)
			{	if((_flag & BTLENM_FLAG_SILHOUETTE) != 0)
				{	_flag 		   &= ~BTLENM_FLAG_SILHOUETTE;
					// With any light on, the silhouette bit and object flag 524288u are cleared;
					// with none, both are set. Form 5 is excluded.
					BtlObj_ResFlag	   (524288u);	}
			}else
			{	_flag 		   |=  BTLENM_FLAG_SILHOUETTE;
				// Setting this bit also makes S_SetAnm tint new poses black, because it shares
				// value 256 with DYING.
				BtlObj_SetFlag	   (524288u);	}
		}
		
		// バット補充
		if((_flag & 4096) == 0)
		{		
			// Outside the intro: both lights on (with the revive bit clear) below step 4 starts
			// S_ProcPhase once, and _step becomes 4 or 5 later in this call. Any other bit with
			// _step still 0 from the last frame starts the ground refill.
			if((_flgBright & BTLENM_FLAG_LIGHT_ALL) == BTLENM_FLAG_LIGHT_DOUBLE && _step < 4)
			{	S_InitProc( );				S_SetProc	( S_ProcPhase );		}	
			else if((_flgBright & ~BTLENM_FLAG_REINIT) != 0 && _step == 0)
			{	S_InitProc();	S_SetProc(S_ProcSupple);	}
		}
		
		// _erev only rises: above 20% lost it becomes 1, above 60% it becomes 2 and arms the
		// forced cross, above 100 it becomes 3 and starts S_ProcReviveMiss. At 15% HP left,
		// version 1 gives 85 * 120 / 100 = 102.
		switch(_erev)
		{	default	:	break;
			case	0	:	if(_dam > 20)
							{	_erev++; 					}	break;
			case	1	:	if(_dam > 60)
							{	_erev++; 	_isFirstAttack = true;}	break;
			case	2	:	if(_dam > START_VALUE)
							{	_erev++;
								S_InitProc();
								S_SetProc( S_ProcReviveMiss );	}	break;
		}

		// Light picks defence and form. None: no bonus and step 0. One light: half of the Def
		// parameter, with step 1, 2, 3 or 5 from _erev. Both: full Def, step 4, or 5 at _erev 3. A
		// Def of "40" gives 20 with one light.
		switch(_flgBright & BTLENM_FLAG_LIGHT_DOUBLE)
		{	case	0	:	BattleMonster.DefenceUp = 0;
							_step = 0;
							break;
			case	1	:	
			case	2	:	BattleMonster.DefenceUp = int.Parse(mParam[Params.Member.Def])/2;
							switch(_erev)
							{	default	:	break;	
								case	0	:	_step = 1;	break;
								case	1	:	_step = 2;	break;
								case	2	:	_step = 3;	break;
								case	3	:	_step = 5;	break;
							}break;
			case	3	:	BattleMonster.DefenceUp = int.Parse(mParam[Params.Member.Def]);
							if(_erev == 3)	_step = 5;
							else			_step = 4;
							break;
		}
		
		// 被ダメージ反応
		if(mNextState != string.Empty)
		{	mState	= mNextState;
			if(mState != null)
			{	if(ve == null)
				{	ve = new Dictionary<string, int>(3);
					ve.Add(StateDamage, 0);
					ve.Add(StateBlow, 0);
					ve.Add(StateDead, 1);
				}
				int	ve_count;
				if(ve.TryGetValue(mState, out ve_count))
				{	
					// For kind 0, _dam is the percent of HP lost, scaled by 120 in version 1:
					// MaxHP 1000 with HP 700 gives 30 (version 0) or 36 (version 1).
					switch(ve_count)
					{	case 0:
						default:
				#region
							{	if(mVersion == 0)
								{	_dam	= (BattleMonster.MaxHP - BattleMonster.HP) * 100 /       BattleMonster.MaxHP;		}
								else
								{	_dam	= (BattleMonster.MaxHP - BattleMonster.HP) * 120 /       BattleMonster.MaxHP;		}
								// Object flag 16384u is cleared on each hit.
								if(BtlObj_GetFlag(16384u))
											{	BtlObj_ResFlag(16384u);	}
								// In lit forms 1 to 3 (_step equals _erev + 1) a hit may queue a
								// ground refill for S_ProcMove, unless one is already pending.
								if(_step == _erev + 1 && _splcnt == 0)
											{	_splcnt = Randi(5);	}
								// In the stunned form with bit 512 set, the hit starts
								// S_ProcDamage through S_SetProc2 so the blink timer survives; bit
								// 512 is cleared so it runs once per arming.
								if(_step == 4 && (_flag & 512) !=0 )
								{	_flag	&= ~512;	
									S_SetProc2(S_ProcDamage);	}
								else			{	BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_voc_damage, _obj_x);	}	
							}
							break;
				#endregion
						case 1:
				#region
							{	BtlCol_Sleep(true);
								// Death puts collision to sleep, kills all enemies, clears the
								// process bits and starts S_ProcDead.
								BtlEnm_DeadAll();
								
								S_InitProc( );
								S_SetProc(S_ProcDead);
							}
							break;
				#endregion
					}
				}
			}
			mNextState = string.Empty;
		}
		
		// ゆらゆら解除
		if(!BtlObj_GetFlag(BTLOBJ_FLG_CLIP_OFF))
		{	Vector2	p	= BattleMonster.ScreenPosition;
			// Unless clip-off is set, the screen position is clamped by BtlFld_ClipPosX with a 192
			// margin.
			BtlFld_ClipPosX( ref p.x, 192);
			BattleMonster.ScreenPosition = p;
		}
		
		// アニメ再生
		BtlAnm_Main( mLargeSpr[_spr_id] );
		
		// 気絶カウント
		if(_downCnt > 0)	{	_downCnt -= GetDeltaTime;
								// The stun countdown bottoms out at exactly 0, which
								// S_ProcPhase3_4 tests with ==.
								if(_downCnt < 0)		_downCnt = 0;}
	}

/* ************************************************************
// 処理ギア：描画
 * ************************************************************/
	private void S_FuncDraw()
	{
		// The touch flag is cleared every draw.
		if( BattleMonster.IsFlag( BattleObject.eFlag.TOUCH ) )
		{	BattleMonster.DeleteFlag( BattleObject.eFlag.TOUCH );
		}		
		
		// シルエットの場合は非表示
		if(BtlEnm_GetFlag(1u))
		{	BtlAnm_Hide( mLargeSpr[_spr_id] );
			// Enemy flag 1u (vanish in S_ProcPhase5, death in S_ProcDead and S_ProcDeadExp1) hides
			// the bat and its shadow.
			BattleMonster.HideShadow();
		}
		else
		{	Vector3 offset	= Vector3.zero;
		
			// The depth offset comes from the visible set and the animation id. Set 0 uses
			// Boss00_a_Offset or the FLY1/FLY4 keyframes, set 1 uses Boss00_b_Offset or the 10 to
			// 14 keyframes, set 2 uses Boss00_c_Offset.
			switch(_spr_id)
			{	default				:							break;
				// STUN, HANG and DAMAGE poses are on set 0 too, so they take their offsets from
				// Boss00_a_Offset by id.
				case	SPR_ID_FLY	:	switch(_anm_id)
										{	default				:	offset.z = -Boss00_a_Offset[_anm_id]; break;
											case ANM_ID_FLY1	:	offset = BtlAnm_GetOffset(mLargeSpr[_spr_id],Boss00b_01b_0_Offset,1.0f);	break;
											case ANM_ID_FLY4	:	offset = BtlAnm_GetOffset(mLargeSpr[_spr_id],Boss00b_01b_1_Offset,1.0f);	break;
										}									break;
				// BACK, REVIVE and ATTACK1 poses are on set 1 and use Boss00_b_Offset by id,
				// except ids 10 to 14.
				case	SPR_ID_ATTACK0	:	switch(_anm_id)						{
											default				:	offset.z = -Boss00_b_Offset[_anm_id]; 	break;
											case ANM_ID_ATTACK0_0	:	offset = BtlAnm_GetOffset(mLargeSpr[_spr_id],Boss00b_10a_0_Offset,1.0f);	break;
											case ANM_ID_ATTACK0_1	:	offset = BtlAnm_GetOffset(mLargeSpr[_spr_id],Boss00b_10b_0_Offset,1.0f);	break;
											case ANM_ID_ATTACK0_2	:	offset = BtlAnm_GetOffset(mLargeSpr[_spr_id],Boss00b_10c_0_Offset,1.0f);	break;
											case ANM_ID_ATTACK0_3	:	offset = BtlAnm_GetOffset(mLargeSpr[_spr_id],Boss00b_10d_0_Offset,1.0f);	break;
											case ANM_ID_ATTACK0_4	:	offset = BtlAnm_GetOffset(mLargeSpr[_spr_id],Boss00b_10e_0_Offset,1.0f);	break;
										}									break;
				// Every set 2 pose uses Boss00_c_Offset.
				case	SPR_ID_ATTACK2	:	offset.z = -Boss00_c_Offset[_anm_id]; 	break;
			}
				// All offsets are multiplied by 4 before use, so a table entry of -30 gives 120.
				offset	*= 4;
			// The sprite faces right when Orient is R, so the art follows the logical direction.
			BtlAnm_SetFlipH	(mLargeSpr[_spr_id], Orient == Rigidbody.ORIENT.R	);
			BtlAnm_SetPos		( mLargeSpr[_spr_id], _obj + offset );
			BtlAnm_Draw 	( mLargeSpr[_spr_id] );
			BattleMonster.ShowShadow();
		}
	}

/* ************************************************************
// 処理ギア：解放の儀	
 * ************************************************************/
	private void S_FuncTerm()
	{}
#endregion

#region　ライトスプライト派生
	/// <summary>
	/// Starts five Blink decoys. isStart true is a departure (limits 5 to 9); false is an arrival
	/// (value1 105 to 109, above START_VALUE).
	/// </summary>
	private void Boss00_EntryBlink( bool isStart )
	{	Monster.BTLPOS	arg;
		int limit		= isStart? 0: START_VALUE;	
		arg.pos			= _obj;
		arg.value0		= (int) Orient;
		arg.value1		= 0;
		for (int i = 0; i < BLINK_SPR_MAX; i++)
		{	arg.value1	= limit + 5 + i;
			new BOSS00.Blink( this, arg, i );
		}
	}
	
	/// <summary>
	/// One decoy bat flying from or to the boss position along an accelerating or slowing path,
	/// using mBlink[mIndex].
	/// </summary>
	private class	Blink	: Fiber
	{	private	BOSS00			mBoss;
		private	int				mIndex;

		private	Monster.BTLPOS	_pos;
		private	float			_posX;
		private	float			_posY;
		private	float			_posZ;
		private	float			_bx;
		private	float			_bz;
		private	float			_cnt;
		private	int				_limit;
		private	bool			_is_brake;

		public	Blink(BOSS00				boss		,
					  Monster.BTLPOS		arg			,
					  int					index		)
		{	MonsterManager.Instance.FiberManager.Attach(this);
			
			mBoss					= boss;
			mIndex					= index;
			
			blink_init(arg);

			Next(PIPELINE_MAIN	, blink_main);
			Next(PIPELINE_DRAW	, blink_draw);
		}

		protected	override	void	settle()
		{
			blink_term();
		}

		/// <summary>
		/// Sets up the decoy sprite and its path. Per-call steps are 48 / _limit, so a limit of 5
		/// gives 9.6 on x (signed by facing) and on z.
		/// </summary>
		private	void	blink_init(Monster.BTLPOS arg)
		{	mBoss.BtlAnm_Active			(mBoss.mBlink[mIndex], true);
			mBoss.BtlAnm_SetAnm			(mBoss.mBlink[mIndex], 0x19, true);
			mBoss.BtlAnm_SetFlipH		(mBoss.mBlink[mIndex], arg.value0 == 1);
			_pos						= arg;	
			// The remainder removes the arrival mark and leaves only the length.
			_limit	= _pos.value1 % START_VALUE;
			_posX					= _pos.pos.x;
			_posY					= _pos.pos.y - 1;
			_posZ					= _pos.pos.z;
			if(_pos.value0 == 1)	_bx	= (16.0f/_limit) * 3;
			else					_bx	= -((16.0f/_limit) * 3);
			_bz						= (16.0f/_limit) * 3;
			
			Color	color			= mBoss.mBlink[mIndex].Color;
			// Decoys longer than 5 (all but the first) are half transparent.
			if(_limit > 5)	color.a	= 0.5f;
			else		color.a	= 1.0f;
			mBoss.mBlink[mIndex].Color	= color;
			// An arrival first moves the start back by the sum of steps for counts 0 to _limit, 15
			// steps for a limit of 5 (144 at 9.6). The slowing steps in blink_main then bring it
			// back to the start.
			if(_pos.value1 > START_VALUE)
			{	_cnt = 0.0f;
				while(_cnt <= _limit)
				{	_posX -= (_bx * _cnt);
					_posZ -= (_bz * _cnt);
					_cnt++;			}
				_cnt = 0;
			}
		}

		/// <summary>
		/// Advances one decoy per call. Departure steps grow with _cnt; arrival steps shrink with
		/// _limit − _cnt.
		/// </summary>
		private	void	blink_main()
		{
			if(_cnt == 0.0f)	
			{	mBoss.BtlAnm_SetAnm		(mBoss.mBlink[mIndex], 0x19, 0, true);
				_is_brake				= false;
			}
			
			// With a step of 1 per call and a limit of 5, arrival moves 5 + 4 + 3 + 2 + 1 + 0 = 15
			// steps and ends at the boss's new position.
			if(_pos.value1 > START_VALUE)
			{	_posX		+= (_bx * (_limit - _cnt));
				_posZ		+= (_bz * (_limit - _cnt));			}
			else
			{	_posX		+= (_bx * _cnt);
				_posZ		+= (_bz * _cnt);			}
			
			// An arriving decoy switches once to the braking clip one count before the end.
			if((_cnt >= _limit - 1) && _pos.value1 > START_VALUE && _is_brake == false)
			{	_is_brake	= true;
				mBoss.BtlAnm_SetAnm		(mBoss.mBlink[mIndex], 0x1A, 0, true);			}
			
			mBoss.BtlAnm_Main			(mBoss.mBlink[mIndex]);
			// Ends after _limit counts; settle deactivates the sprite.
			if(_cnt >= _limit)		Kill();
			else					_cnt += mBoss.GetDeltaTime;
		}

		private	void	blink_draw()
		{	mBoss.BtlAnm_SetPos			(mBoss.mBlink[mIndex],	
										 new Vector3(_posX, _posY, _posZ)	);
			mBoss.BtlAnm_Draw			(mBoss.mBlink[mIndex]);
		}

		private	void	blink_term()
		{	mBoss.BtlAnm_Active			(mBoss.mBlink[mIndex], false);	}
	}
#endregion	

#region　クロスビーム	
	/// <summary>
	/// Starts a boomerang in Cross slot index (0 or 1). Each slot drives mCross1 and mCross2
	/// together.
	/// </summary>
	private	void Boss00_EntryCross(Monster.BTLPOS arg,int index)
	{	new BOSS00.Cross(this, arg, index);	}
		
	/// <summary>
	/// Boomerang. It waits value1 counts, then flies out in the boss's facing direction while its
	/// speed eases through zero to a return speed. It ends 300 past the field edge on the side it
	/// was thrown from.
	/// </summary>
	private class	Cross	: Fiber
	{	private	const float	SPIN_MAX	= 6.0f;
		
		private	BOSS00			mBoss;
		private	int				mIndex;

		private	Monster.BTLPOS	_pos;
		private	bool			_isDisp;
		private	float			_posX;
		private	float			_posY;
		private	float			_posZ;
		private	float			_bx;
		private	float			_by;
		private	float			_cx;
		private	float			_cnt;
		private	int				_cnt1;
		private	int				_limit;
		private	int				_phase;


		public	Cross(	BOSS00				boss,
						Monster.BTLPOS		arg,
						int					index)
		{	MonsterManager.Instance.FiberManager.Attach(this);
			
			mBoss					= boss;
			mIndex					= index;
			
			cross_init(arg);

			Next(PIPELINE_MAIN	, cross_main);
			Next(PIPELINE_DRAW	, cross_draw);
		}

		protected	override	void	settle()
		{
			cross_term();
		}

		private	void	cross_init(Monster.BTLPOS arg)
		{	_pos					= arg;	
			_posX					= _pos.pos.x;
			_posY					= _pos.pos.y;
			_posZ					= _pos.pos.z;

			mBoss.BtlAnm_Active		(mBoss.mCross1[mIndex], true);
			mBoss.BtlAnm_SetAnm		(mBoss.mCross1[mIndex], 0x9, true);
			mBoss.BtlAnm_SetFlipH	(mBoss.mCross1[mIndex], _posX < mBoss.BtlFld_GetCenterX());
			mBoss.BtlAnm_Active		(mBoss.mCross2[mIndex], true);
			mBoss.BtlAnm_SetAnm		(mBoss.mCross2[mIndex], 0xA, true);
			mBoss.BtlAnm_SetFlipH	(mBoss.mCross2[mIndex], _posX < mBoss.BtlFld_GetCenterX());

			// Start speed is (value0 * 3) / 20 in integer maths: 150 gives 22 and 120 gives 18; it
			// is negated when facing left.
			if(mBoss.Orient == Rigidbody.ORIENT.R)	_bx	= (_pos.value0 * 3) / 20;
			else						_bx	= -1 * (_pos.value0 * 3) / 20;
			
			_by						= _posY + 48;							

			// Return target speed: (−_bx / value0) * 20 * 18. For value0 150 that is about −52.8,
			// so the boomerang reverses and comes back faster.
			_cx						= ((-_bx) / _pos.value0) * 20;
			_cx						*= ((3.0f * 6.0f));
		}

		private	void	cross_main()
		{	
			if(!MonsterManager.Instance.IsFieldUG)
			{	return;	}

			if(mBoss.BtlEnm_IsEffOff())
			{	Kill();
				return;	}

			switch( _phase )
			{	default	:	break;
				// Phase 0 waits value1 counts (0 for both shown throws), playing the flap sound
				// once.
				case 0	:	if(_cnt == 0.0f)	{	_limit	= _pos.value1;
												mBoss.BtlSnd_PlaySE( SoundManager.eSELabel.SE_lbat_crossflap, _posX );}
							if(_cnt > _limit )	{	_phase++; _cnt	= 0.0f; }
							else				{	_cnt += mBoss.GetDeltaTime;	}							
							break;
				// Flight time is (2500 / value0) * 20 in integer maths: 150 gives 16 * 20 = 320,
				// and 120 gives 20 * 20 = 400.
				case 1	:	if(_cnt == 0.0f)	{	_limit = (2500 / _pos.value0) * 20;
												mBoss.BtlSnd_PlaySE( SoundManager.eSELabel.SE_lbat_crossinitial, _posX );}
							
							// For the first 30 counts y eases toward 48 higher with the remaining
							// count held at _limit/2; after that it shrinks with time.
							mBoss.SMOOTH_cnt	( ref _posY	, _by, 
													_limit/2 - ((_cnt < (1.5f * 20)) ? 0 : _cnt - (1.5f * 20))	);
							_posX					+= _bx;
							mBoss.SMOOTH_cnt	( ref _bx	, _cx, _limit - _cnt 	);
							
							_cnt					+= mBoss.GetDeltaTime;

							if(mBoss.BtlDmgEff_LocateID
							   	(DamageParam.eDamageID.BOS00_4, new Vector3(_posX, _posY,_posZ)) == 1) 
										{mBoss.BtlSnd_PlaySE( SoundManager.eSELabel.SE_lbat_hit, _posX );}
							
							float spin;
							// Spin grows with speed: |22| / 6 * 150 / 20 / 10 = 2.75 at launch,
							// capped at 6. At zero speed it spins at the cap.
							if(_bx != 0f) 
							{	spin = Mathf.Abs(_bx)/6.0f*_pos.value0/20.0f/10.0f;
								if(spin > SPIN_MAX)	{spin = SPIN_MAX;}
							}else			{spin = SPIN_MAX;}
							mBoss.BtlAnm_Main(mBoss.mCross1[mIndex], spin);
							
							// The second sprite is hidden while the speed is below 2, around the
							// turn.
							if(Mathf.Abs(_bx)<2.0)_isDisp = false;
							else 				_isDisp = true;
							
							// The second sprite faces the current travel direction, so it flips
							// when the boomerang reverses.
							mBoss.BtlAnm_SetFlipH	(mBoss.mCross2[mIndex], _bx>0);
							mBoss.BtlAnm_Main		(mBoss.mCross2[mIndex]);				
							
							BattleField.ClipMoveField		clip = BattleField.GetBattleField.GetClipField();
							
							// The edge test uses the launch x, so a boomerang thrown on the right
							// half is removed past the right edge only.
							if(	( _pos.pos.x > mBoss.BtlFld_GetCenterX() && _posX > clip.ClipRight + 300) ||
								( _pos.pos.x < mBoss.BtlFld_GetCenterX() && _posX < clip.ClipLeft  - 300)		)
							{	Kill();	return;	}								
							break;
			}
			mBoss.BtlAnm_Main(mBoss.mCross1[mIndex],2.0f);
		}

		private	void	cross_draw()
		{	if(!MonsterManager.Instance.IsFieldUG)
			{	mBoss.BtlAnm_Hide		(mBoss.mCross1[mIndex]);	
				mBoss.BtlAnm_Hide		(mBoss.mCross2[mIndex]);
				return;	}

				mBoss.BtlAnm_SetPos		(mBoss.mCross1[mIndex],	
										 new Vector3(_posX, _posY, _posZ));
				mBoss.BtlAnm_Draw		(mBoss.mCross1[mIndex]);
			if(_isDisp == false)
			{	mBoss.BtlAnm_Hide		(mBoss.mCross2[mIndex]);	}
			else
			{	
				mBoss.BtlAnm_SetPos		(mBoss.mCross2[mIndex],	
										 new Vector3(_posX, _posY, _posZ));
				mBoss.BtlAnm_Draw		(mBoss.mCross2[mIndex]);	
			}
		}

		private	void	cross_term()
		{	mBoss.BtlAnm_Active			(mBoss.mCross1[mIndex], false);	
			mBoss.BtlAnm_Active			(mBoss.mCross2[mIndex], false);	
		}
	}
#endregion

#region　ダークプロジェクション派生
	/// <summary>
	/// Darkness and eye share the Dark fiber; value1 0 picks darkness and 1 picks the eye.
	/// </summary>
	private	void Boss00_EntryDarkness()
	{	Monster.BTLPOS	arg;
		arg.pos			= _obj;
		arg.value0		= (int) Orient;
		arg.value1		= 0;
		new BOSS00.Dark( this, arg );
	}
	
	private	void Boss00_EntryDarkEye()
	{	Monster.BTLPOS	arg;
		arg.pos			= _obj;
		arg.value0		= (int) Orient;
		arg.value1		= 1;
		new BOSS00.Dark( this, arg );
	}

	private	void Boss00_EntryGlide()
	{	new BOSS00.Glide( this );	}

	
	/// <summary>
	/// Either the darkness sweep (with hit boxes) or the eye, both placed at the boss position
	/// captured at spawn.
	/// </summary>
	private class	Dark	: Fiber
	{	private	BOSS00			mBoss;

		private	Monster.BTLPOS	_pos;
		private	float			_posX;
		private	float			_posY;
		private	float			_posZ;
		private	int				_dmgRet;
		private	int				_cnt;
		private bool		    _disp;

		public	Dark(	BOSS00				boss,
						Monster.BTLPOS		arg	)
		{	MonsterManager.Instance.FiberManager.Attach(this);
			mBoss					= boss;
			
			// The pipelines are registered for the chosen kind only, so the two kinds never share
			// state.
			if(arg.value1 == 0)
			{	darkness_init(arg);
				Next(PIPELINE_MAIN	, darkness_main);
				Next(PIPELINE_DRAW	, darkness_draw);
			}
			else
			{	darkeye_init(arg);
				Next(PIPELINE_MAIN	, darkeye_main);
				Next(PIPELINE_DRAW	, darkeye_draw);
			}
		}

		protected	override	void	settle()
		{
			dark_term();
		}

		private	void	darkness_init(Monster.BTLPOS arg)
		{	_pos					 = arg;	
			_posX					 = _pos.pos.x;
			_posY					 = _pos.pos.y;
			_posZ					 = _pos.pos.z;

			mBoss.BtlAnm_Active		 (mBoss.mDarkness, true	);
			mBoss.BtlAnm_SetAnm		 (mBoss.mDarkness, ANM_ID_DARKNESS0, true);
			mBoss.BtlAnm_SetFlipH	 (mBoss.mDarkness, _pos.value0 == 1);
		}
		
		private	void	darkeye_init(Monster.BTLPOS arg)
		{	_pos					 = arg;	
			_posX					 = _pos.pos.x;
			_posY					 = _pos.pos.y;
			_posZ					 = _pos.pos.z;

			mBoss.BtlAnm_Active		(mBoss.mDarkEye, true);
			mBoss.BtlAnm_SetAnm		(mBoss.mDarkEye, ANM_ID_DARKNESS1, true);
			mBoss.BtlAnm_SetFlipH	(mBoss.mDarkEye, _pos.value0 == 1);
		}

		private	void	darkness_main()
		{	
			if(!MonsterManager.Instance.IsFieldUG)
			{	return;	}

			if(mBoss.BtlEnm_IsEffOff())	{	return;	}

			// Restarts the darkness clip on the first running call.
			if(_cnt == 0)	
			{	_cnt++;
				mBoss.BtlAnm_SetAnm		(mBoss.mDarkness, ANM_ID_DARKNESS0, 1, true);	
				mBoss.BtlSnd_PlaySE		(SoundManager.eSELabel.SE_lbat_flap_large_hit, _posX);	}
			
			int _frame	= mBoss.BtlAnm_GetFrame(mBoss.mDarkness);
			// Hit boxes step outward as the clip plays: frames 4 to 11 at 312 ahead, 12 to 19 at
			// 408, 20 to 27 at 504, each 60 above the start. A hit stops further tries.
			if(_dmgRet == 0)
			{	Vector3 id	= new Vector3(	_posX			,	_posY,	_posZ+60	);
				// Before frame 4 nothing is tested.
				if(_frame < 4)			{	}
				else if(_frame < 12)
				{	id.x	+= (_pos.value0 == 1 ? 104 : -104) * 3;
					_dmgRet	= mBoss.BtlDmgEff_LocateID(DamageParam.eDamageID.BOS00_1, id);	}
				else if(_frame < 20)
				{	id.x	+= (_pos.value0 == 1 ? 136 : -136) * 3;
					_dmgRet	= mBoss.BtlDmgEff_LocateID(DamageParam.eDamageID.BOS00_1, id);	}
				else if(_frame < 28)
				{	id.x	+= (_pos.value0 == 1 ? 168 : -168) * 3;
					_dmgRet	= mBoss.BtlDmgEff_LocateID(DamageParam.eDamageID.BOS00_1, id);	}
				if(_dmgRet == 1)	mBoss.BtlSnd_PlaySE	(SoundManager.eSELabel.SE_lbat_hit, _posX);
			}
			// The stretch sound plays on each step's first frame and at 28.
			if(_frame == 4 || _frame == 12 || _frame == 20 || _frame == 28)
				mBoss.BtlSnd_PlaySE		(SoundManager.eSELabel.SE_lbat_strechFX, _posX);
			
			mBoss.BtlAnm_Main		(mBoss.mDarkness);
			if(mBoss.BtlAnm_IsEnd	(mBoss.mDarkness))		{	Kill();	}
		}

		private	void	darkeye_main()
		{	
			if(!MonsterManager.Instance.IsFieldUG)
			{	return;	}

			if(mBoss.BtlEnm_IsEffOff())	{	return;	}

			if(_cnt == 0)	
			{	_cnt++;
				mBoss.BtlAnm_SetAnm		(mBoss.mDarkEye, ANM_ID_DARKNESS1, 1, true);	}
			
			// The eye is hidden while either light bit or the revive bit is set (LIGHT_ALL already
			// includes LIGHT_LEFT).
			if((mBoss._flgBright & (BTLENM_FLAG_LIGHT_ALL | 
										BTLENM_FLAG_LIGHT_LEFT)) != 0)	_disp = false;
			else 															_disp = true;
			
			mBoss.BtlAnm_Main		(mBoss.mDarkEye);
			if(mBoss.BtlAnm_IsEnd		(mBoss.mDarkEye))		{	Kill();	}
		}
		
		

		private	void	darkness_draw()
		{	
			if(!MonsterManager.Instance.IsFieldUG || mBoss.BtlEnm_IsEffOff())
			{	mBoss.BtlAnm_Hide		(mBoss.mDarkness);	
				return;	
			}
			mBoss.BtlAnm_SetPos		(mBoss.mDarkness,	
										 new Vector3(_posX, _posY, _posZ+ANM_ID_DARKNESS0_OFFSET));
			mBoss.BtlAnm_Draw		(mBoss.mDarkness);
		}

		private	void	darkeye_draw()
		{	
			if(!MonsterManager.Instance.IsFieldUG || mBoss.BtlEnm_IsEffOff())
			{	mBoss.BtlAnm_Hide		(mBoss.mDarkEye);	
				return;	
			}
			if(_disp == true)
			{	mBoss.BtlAnm_SetPos		(mBoss.mDarkEye,	
											 new Vector3(_posX, _posY, _posZ+ANM_ID_DARKNESS1_OFFSET));
				mBoss.BtlAnm_Draw		(mBoss.mDarkEye);
			}
			else
			{	mBoss.BtlAnm_Hide		(mBoss.mDarkEye);	}
		}		

		/// <summary>
		/// Only the sprite this fiber used is deactivated.
		/// </summary>
		private	void	dark_term()
		{	if(_pos.value1 == 0) 			mBoss.BtlAnm_Active	(mBoss.mDarkness , false);
			else			 				mBoss.BtlAnm_Active	(mBoss.mDarkEye  , false);
		}		
	}
#endregion

#region　グライドフレア
	/// <summary>
	/// Glide effect following the boss. It tries one hit 48 above the bat until it lands and ends
	/// after 40 counts or when both lights are on.
	/// </summary>
	private class	Glide	: Fiber
	{	private	BOSS00			mBoss;
		
		private	int				_dmgRet;
		private float		    _cnt;
		private	int				_limit;

		public	Glide(	BOSS00				boss)
		{	MonsterManager.Instance.FiberManager.Attach(this);
			mBoss					= boss;
			glide_init();
			Next(PIPELINE_MAIN	, glide_main);
			Next(PIPELINE_DRAW	, glide_draw);
		}

		protected	override	void	settle()
		{
			glide_term();
		}

		private	void	glide_init()
		{	mBoss.BtlAnm_Active(mBoss.mGlide, true);
			mBoss.BtlAnm_SetAnm(mBoss.mGlide, 0x8, true);
			mBoss.BtlAnm_SetFlipH(mBoss.mGlide, mBoss.Orient == Rigidbody.ORIENT.R);
		}

		private	void	glide_main()
		{	
			if(!MonsterManager.Instance.IsFieldUG)
			{	return;	}

			if(mBoss.BtlEnm_IsEffOff())	{	return;	}

			// The limit is set on the first call.
			if(_cnt == 0f)	_limit	= 40;
			
			// The hit point follows the boss each call until one hit registers.
			if(_dmgRet == 0)
			{	Vector3 dID	= mBoss._obj;	dID.z += 48;
				_dmgRet 	= 
					mBoss.BtlDmgEff_LocateID(DamageParam.eDamageID.BOS00_3, dID);
				if(_dmgRet == 1)
				{	mBoss.BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_hit, dID.x);	}
			}
		
			mBoss.BtlAnm_Main		(mBoss.mGlide);
			_cnt 					+= mBoss.GetDeltaTime;
			// Both lights on (revive bit clear) end the effect early.
			if(_cnt>_limit || (mBoss._flgBright & BTLENM_FLAG_LIGHT_ALL) == BTLENM_FLAG_LIGHT_DOUBLE)			{	Kill();		}
		}

		private	void	glide_draw()
		{	
			if( !MonsterManager.Instance.IsFieldUG || mBoss.BtlEnm_IsEffOff())
			{	mBoss.BtlAnm_Hide		( mBoss.mGlide );
				return;	
			}
			
			mBoss.BtlAnm_SetPos		(mBoss.mGlide, 	mBoss._obj);
			mBoss.BtlAnm_Draw		(mBoss.mGlide);
		}

		private	void	glide_term()
		{	mBoss.BtlAnm_Active(mBoss.mGlide, false);	}		
	}
#endregion

#region　ソニック
	/// <summary>
	/// Fires one beam in lane value1 (0 to 2) from the boss position. A full Sonic pool skips the
	/// beam.
	/// </summary>
	private	void Boss00_EntrySonic( int	value1 )
	{	Monster.BTLPOS	arg;
		arg.pos			= _obj;
		arg.value0		= (int) Orient;
		arg.value1		= value1;
		
		int	sonicIndex	= GetSonicSpriteIndex();
		// The pool index is taken before the fiber exists; Sonic.settle returns it.
		if( sonicIndex != -1 )
		{	new BOSS00.Sonic( this, arg, 	sonicIndex	);	}
	}	
	
	/// <summary>
	/// One sonic beam flying from the boss to a random point in a fifth of the field at the
	/// player's y and height 120; it ends after a distance-based time.
	/// </summary>
	private class	Sonic	: Fiber
	{	private	BOSS00			mBoss;
		private	int				mIndex;
		private	Monster.BTLPOS	_pos;
		
		private	float			_posX;
		private	float			_posY;
		private	float			_posZ;
		private	float			_bx;
		private	float			_by;
		private	float			_bz;
		private	int				_dmgRet;

		private float		    _cnt;
		private	int				_limit;

		public	Sonic(	BOSS00				boss,
						Monster.BTLPOS		arg 		,
						int					index	)
		{	MonsterManager.Instance.FiberManager.Attach(this);
			mBoss					= boss;
			mIndex					= index;
		
			sonic_init(arg);

			Next(PIPELINE_MAIN	, sonic_main);
			Next(PIPELINE_DRAW	, sonic_draw);
		}

		/// <summary>
		/// The slot is freed before the sprite is deactivated, which follows in sonic_term.
		/// </summary>
		protected	override	void	settle()
		{	mBoss.ReleaseSonicSprite(mIndex);	
			sonic_term();
		}

		private	void	sonic_init(Monster.BTLPOS arg)
		{	_pos					= arg;
			_posX					= _pos.pos.x;
			_posY					= _pos.pos.y;
			_posZ					= _pos.pos.z;	

			mBoss.BtlAnm_Active		(mBoss.mSonic[mIndex], true					);
			mBoss.BtlAnm_SetAnm		(mBoss.mSonic[mIndex], 0x2, true			);
			mBoss.BtlAnm_SetFlipH	(mBoss.mSonic[mIndex], _pos.value0 == 1		);
		}

		private	void	sonic_main()
		{	
			if(!MonsterManager.Instance.IsFieldUG)
			{	return;	}

			if(mBoss.BtlEnm_IsEffOff())
			{	Kill();
				return;
			}
			
			// The target lane is chosen on the first running call, when the clip bounds are
			// current.
			if(_cnt == 0.0f)
			{	mBoss.BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_beam, _posX);
				BattleField.ClipMoveField		clip = BattleField.GetBattleField.GetClipField();
				// The clip is split into five equal lanes, and each target is a random point
				// within one lane.
				float	width	= clip.ClipWidth / 5;
				float[] pos	= new float[5];
				pos[0]	= clip.ClipLeft + (width * 0);
				pos[1]	= clip.ClipLeft + (width * 1);
				pos[2]	= clip.ClipLeft + (width * 2);
				pos[3]	= clip.ClipLeft + (width * 3);
				pos[4]	= clip.ClipLeft + (width * 4);
				// Lane 0 aims at fifth 1 (facing non-zero) or 3, lane 1 at fifth 2 either way,
				// lane 2 at fifth 4 or 0. Start offsets grow with the lane: 36, 48 or 60 forward
				// and 96, 108 or 120 up.
				switch(_pos.value1)
				{	case	0	:	if(_pos.value0 != 0){	_posX += 12 * 3;
															_bx	  = pos[1] + mBoss.Randf(width);}
									else				{	_posX -= 12 * 3;
															_bx	  = pos[3] + mBoss.Randf(width);}	
									_posZ += 32 * 3;	break;
					case	1	:	if(_pos.value0 != 0){	_posX += 16 * 3;
															_bx	  = pos[2] + mBoss.Randf(width);}
									else				{	_posX -= 16 * 3;
															_bx	  = pos[2] + mBoss.Randf(width);}
									_posZ += 36 * 3;	break;
					case	2	:	if(_pos.value0 != 0){	_posX += 20 * 3;
															_bx	  = pos[4] + mBoss.Randf(width);}
									else				{	_posX -= 20 * 3;
															_bx	  = pos[0] + mBoss.Randf(width);}
									_posZ += 40 * 3;	break;
				}
				_by = mBoss._ply_y;
				_bz = 120;
				// Flight time is the Manhattan distance to the target divided by 3 (the /24*24
				// pair leaves the value nearly unchanged). A distance of 600 gives 200 counts.
				_limit	= ((int)((Mathf.Abs(_bx - _posX) + Mathf.Abs(_by - _posY) + Mathf.Abs(_bz - _posZ))/(24.0f)*(24.0f)))/3;
				// Lanes 1 and 2 use SONIC4/5 when the player's y is above 0 and SONIC2/3
				// otherwise; lane 0 uses SONIC0/1.
				if(_pos.value1 !=0)
				{	if(_by > 0)		mBoss.BtlAnm_SetAnm(mBoss.mSonic[mIndex], ANM_ID_SONIC4, 1);
					else			mBoss.BtlAnm_SetAnm(mBoss.mSonic[mIndex], ANM_ID_SONIC2, 1);	}
				else				mBoss.BtlAnm_SetAnm(mBoss.mSonic[mIndex], ANM_ID_SONIC0, 1	);					
			}
			
			// When the start clip ends, the matching loop clip takes over.
			if(mBoss.BtlAnm_IsEnd(mBoss.mSonic[mIndex]))
			{	if(_pos.value1 !=0)
				{	if(_by > 0)		mBoss.BtlAnm_SetAnm(mBoss.mSonic[mIndex], ANM_ID_SONIC5, 0);
					else			mBoss.BtlAnm_SetAnm(mBoss.mSonic[mIndex], ANM_ID_SONIC3, 0);	}
				else				mBoss.BtlAnm_SetAnm(mBoss.mSonic[mIndex], ANM_ID_SONIC1, 0	);						
			}
			
			_posX	= mBoss.SMOOTH_cnt( _posX, 	_bx, 	_limit - _cnt	);
			_posY	= mBoss.SMOOTH_cnt( _posY, 	_by, 	_limit - _cnt	);
			_posZ	= mBoss.SMOOTH_cnt( _posZ, 	_bz, 	_limit - _cnt	);
			
			// The hit point trails the beam by 24 per lane number along x and sits 120 below it;
			// one hit ends the checks.
			if(_dmgRet == 0)
			{	Vector3 dID;
				// (24 + 72) / 6 / 2 * 3 = 24, so lane 2 shifts the hit point by 48.
				if(_pos.value0 != 0)	dID.x	= _posX + ((_pos.value1 * ((24+72)/6) / 2) * 3);
				else					dID.x	= _posX - ((_pos.value1 * ((24+72)/6) / 2) * 3);
				dID.y	= _posY	;
				dID.z	= _posZ	- 120;
				_dmgRet	= mBoss.BtlDmgEff_LocateID(DamageParam.eDamageID.BOS00_2, dID);
				if(_dmgRet == 1)
				{	mBoss.BtlSnd_PlaySE(SoundManager.eSELabel.SE_lbat_hit, _posX);		}
			}
			mBoss.BtlAnm_Main	(mBoss.mSonic[mIndex]);			
			_cnt += mBoss.GetDeltaTime;
			// Ends once the flight time has passed.
			if(_cnt > _limit)
			{	Kill();
			}
		}

		private	void	sonic_draw()
		{	
			if(!MonsterManager.Instance.IsFieldUG)
			{	mBoss.BtlAnm_Hide		(mBoss.mSonic[mIndex]);
				return;	
			}
			mBoss.BtlAnm_SetPos		(mBoss.mSonic[mIndex],	
									 new Vector3(_posX, _posY, _posZ));
			mBoss.BtlAnm_Draw		(mBoss.mSonic[mIndex]);
		}

		private	void	sonic_term()
		{	mBoss.BtlAnm_Active		(mBoss.mSonic[mIndex], false);	}
	}
#endregion

#region　スパーク派生
	/// <summary>
	/// Public entry for other code. It is ignored while effects are off or while a spark is already
	/// live.
	/// </summary>
	public	void BOSS00_Spark(Monster.BTLPOS arg)
	{	if(BtlEnm_IsEffOff())	return;
		// With S_MAX 1 at most one Spark exists, since the fiber counts itself in S_num.
		if(S_num < S_MAX)		new BOSS00.Spark( this, arg );
	}

	private class	Spark	: Fiber
	{	private	BOSS00			mBoss;
		private	Monster.BTLPOS	_pos;

		public	Spark(BOSS00				boss		,
					  Monster.BTLPOS		arg			)
		{	MonsterManager.Instance.FiberManager.Attach(this);
			mBoss					= boss;
			spark_init(arg);
			Next(PIPELINE_MAIN	, spark_main);
			Next(PIPELINE_DRAW	, spark_draw);
		}

		protected	override	void	settle()
		{
			spark_term();
		}
	
		/// <summary>
		/// Raises the live count first, then starts the shared mSpark sprite on effect id
		/// Boss00s_00eff_0 + value1, flipped by value0.
		/// </summary>
		private	void	spark_init(Monster.BTLPOS arg)
		{	mBoss.S_num++;
			_pos					= arg;	
			mBoss.BtlAnm_Active		(mBoss.mSpark, true);
			mBoss.BtlAnm_SetAnm		(mBoss.mSpark, (int)Boss00eff_prefab.Boss00s_00eff_0 + _pos.value1, 1, true);
			mBoss.BtlAnm_SetFlipH	(mBoss.mSpark, _pos.value0 == 1);
			mBoss.BtlSnd_PlaySE		(SoundManager.eSELabel.SE_sbat_spark, _pos.pos.x);
		}

		private	void	spark_main()
		{	
			// Unlike the other effects, a spark ends at once on the UG field and otherwise runs
			// until its clip ends.
			if(MonsterManager.Instance.IsFieldUG || mBoss.BtlEnm_IsEffOff() || mBoss.BtlAnm_IsEnd(mBoss.mSpark))
			{	Kill();
				return;
			}
			mBoss.BtlAnm_Main(mBoss.mSpark);
		}

		private	void	spark_draw()
		{	if(MonsterManager.Instance.IsFieldUG || mBoss.BtlEnm_IsEffOff())	{	return;	}

			mBoss.BtlAnm_SetPos		(mBoss.mSpark,	_pos.pos);
			mBoss.BtlAnm_Draw		(mBoss.mSpark);
		}

		/// <summary>
		/// Lowers the live count so BOSS00_Spark may start another spark.
		/// </summary>
		private	void	spark_term()
		{	mBoss.S_num--;
			mBoss.BtlAnm_Active		(mBoss.mSpark, false);	}
	}	
#endregion	
	}
}
