/*
 * Runs one flying battle enemy in four versions, three standard and one boss, as a per-frame state
 * machine. boot puts the main and draw functions on their pipelines, and S_SetProc puts the
 * current behaviour on the proc pipeline, resetting _phase and _cnt so each proc runs its setup
 * while _cnt is 0. S_ProcIdle holds the enemy at its resting height, then picks a glide, scratch,
 * feather, obstacle-carry or badge-steal action from a weighted table plus overrides, and these
 * actions lead back to idle, some through a glide. Damage, blow, catch, throw and death callbacks
 * queue a state name that S_FuncMain applies on its next tick, dropping any carried obstacle
 * first. Nested Fiber tasks animate the feather projectiles and badge effects on sprites the enemy
 * creates in OnStart.
 */
using elledex;
namespace mm
{
	using UnityEngine;
	using System.Collections.Generic;

	public class ENM011 : Monster	{
		#region variables

		/// <summary>
		/// boot puts S_FuncMain in slot 0 and S_FuncDraw in slot 2, and S_SetProc puts the current
		/// behaviour in slot 1.
		/// </summary>
		private const int PIPELINE_MAIN = 0;
		private const int PIPELINE_PROC = 1;
		private const int PIPELINE_DRAW = 2;

		/// <summary>
		/// Version index taken from the Version parameter; it selects the prefab, the animation
		/// table and the row of enm011_actPerTbl.
		/// </summary>
		private const int ENM011_VER_STD0 = 0;
		private const int ENM011_VER_STD1 = 1;
		private const int ENM011_VER_STD2 = 2;
		private const int ENM011_VER_BOSS = 3;
		private const int ENM011_VER_MAX = 4;

		/// <summary>
		/// Indexed by _ver; the boss entry reuses the first prefab.
		/// </summary>
		private string[] ENM011_PrefabName = new string[ENM011_VER_MAX]{
			"Prefabs/Enemy/ENM011",
			"Prefabs/Enemy/ENM011a",
			"Prefabs/Enemy/ENM011c",
			"Prefabs/Enemy/ENM011"
		};
		/// <summary>
		/// Each table has ANM_ID_MAX entries in ANM_ID_* order, so GetAnimName(id) maps an id
		/// straight to the clip for the current version.
		/// </summary>
		private string[] ENM011_PrefabAnim = new string[]{
			"ENM011_00_0",
			"ENM011_01_0",
			"ENM011_00_0",
			"ENM011_00_1",
			"ENM011_02_0",
			"ENM011_02_1",
			"ENM011_02_2",
			"ENM011_02_3",
			"ENM011_02_4",
			"ENM011_10_0",
			"ENM011_10_1",
			"ENM011_10_2",
			"ENM011_11_0",
			"ENM011_11_1",
			"ENM011_00_2",
			"ENM011_00_3",
			"ENM011_00eff_0"
		};
		private string[] ENM011a_PrefabAnim = new string[]{
			"ENM011a_00_0",
			"ENM011a_01_0",
			"ENM011a_00_0",
			"ENM011a_00_1",
			"ENM011a_02_0",
			"ENM011a_02_1",
			"ENM011a_02_2",
			"ENM011a_02_3",
			"ENM011a_02_4",
			"ENM011a_10_0",
			"ENM011a_10_1",
			"ENM011a_10_2",
			"ENM011a_11_0",
			"ENM011a_11_1",
			"ENM011a_00_2",
			"ENM011a_00_3",
			"ENM011a_00eff_0"
		};
		private string[] ENM011c_PrefabAnim = new string[]{
			"ENM011c_00_0",
			"ENM011c_01_0",
			"ENM011c_00_0",
			"ENM011c_00_1",
			"ENM011c_02_0",
			"ENM011c_02_1",
			"ENM011c_02_2",
			"ENM011c_02_3",
			"ENM011c_02_4",
			"ENM011c_10_0",
			"ENM011c_10_1",
			"ENM011c_10_2",
			"ENM011c_11_0",
			"ENM011c_11_1",
			"ENM011c_00_2",
			"ENM011c_00_3",
			"ENM011c_00eff_0"
		};

		private const int ANM_ID_IDLE			= 0;
		private const int ANM_ID_MOVE0			= 1;
		private const int ANM_ID_MOVE1			= 2;
		private const int ANM_ID_MOVE2			= 3;
		private const int ANM_ID_DAMAGE0		= 4;
		private const int ANM_ID_DAMAGE1		= 5;
		private const int ANM_ID_DAMAGE2		= 6;
		private const int ANM_ID_CATCH0			= 7;
		private const int ANM_ID_CATCH1			= 8;
		private const int ANM_ID_ATTACK0		= 9;
		private const int ANM_ID_ATTACK0_E		= 10;
		private const int ANM_ID_EFF			= 11;
		private const int ANM_ID_ATTACK1_0		= 12;
		private const int ANM_ID_ATTACK1_1		= 13;
		private const int ANM_ID_ATTACK2_0		= 14;
		private const int ANM_ID_ATTACK2_1		= 15;
		private const int ANM_ID_ATTACK2_E		= 16;
		private const int ANM_ID_MAX			= 17;

		/// <summary>
		/// Counts S_ProcAppearFade waits before idling, advanced in GetDeltaTime steps.
		/// </summary>
		private const int APPEAR_CNT = 120;

		/// <summary>
		/// GLIDE_V_X is the top glide speed, GLIDE_V_Y bounds the random vertical drift, and
		/// GLIDE_Z is the dive height and also the feather lunge distance; the SIGN values make the
		/// wind-up before a dive rise 60 back and 120 up over 72 counts.
		/// </summary>
		private const float GLIDE_V_X		= 12.0f;
		private const float GLIDE_V_Y		= 2.4f;
		private const float GLIDE_Z			= 96.0f;
		private const float GLIDE_SIGN_X	= 60.0f;
		private const float GLIDE_SIGN_Z	= 120.0f;
		private const int GLIDE_SIGN_CNT	= 72;
		private const int GLIDE_WAIT_CNT	= 36;

		private const float FLY_V = 3.0f;

		/// <summary>
		/// SCRATCH_RANGE is the horizontal reach for starting a scratch; SCRATCH_X, SCRATCH_Y and
		/// SCRATCH_ZR randomise the approach point, and SCRATCH_Y also times the glide dive.
		/// </summary>
		private const float SCRATCH_V		= 6.0f;
		private const int SCRATCH_RANGE		= 240;
		private const int SCRATCH_X			= 120;
		private const int SCRATCH_Y			= 60;
		private const int SCRATCH_ZR			= 12;
		private const int SCRATCH_Z			= 150;
		private const int SCRATCH_SIGN_CNT	= 72;

		private const int FEATHER_X			= 96;
		private const int FEATHER_CNT		= 36;

		/// <summary>
		/// OBS_MAX obstacles present removes the carry attack from the draw; the OUT values are
		/// off-field offsets of 384 and 576, IN and AIM are heights of 288 and 192, and OBS_OFS_Z
		/// is a margin taken from the obstacle height.
		/// </summary>
		private const int OBS_MAX			= 2;
		private const int OBS_OUT_X			= 64*6;
		private const int OBS_OUT_Z			= 64*9;
		private const int OBS_IN_Z			= 64*9/2;
		private const int OBS_AIM_X			= 64*3;
		private const int OBS_AIM_Z			= 64*3;
		private const int OBS_OFS_Z			= 30;

		/// <summary>
		/// Divisor for the badge steal roll in idle, which fires when Randi(BADGE_FRQ) gives 0.
		/// </summary>
		private const int BADGE_FRQ		= 3;

		/// <summary>
		/// Static, so shared by every ENM011 instance: the monster holding the obstacle-carry
		/// claim, letting only one carry at a time.
		/// </summary>
		private static BattleMonster S_penmAttackObs = null;
		/// <summary>
		/// Becomes SEQ_ID_SCRATCH when a swing lands with result 1; idle and the scratch proc then
		/// chain another scratch.
		/// </summary>
		private int S_seq = SEQ_ID_NONE;
		private int _dmgRet;

		private int _ver;

		/// <summary>
		/// _cnt grows by GetDeltaTime and each proc treats _cnt == 0 as its first tick; steps that
		/// do not advance _cnt on that tick bump it with _cnt++ or 0.001 so the setup runs only
		/// once. _limit is the step length and _phase the step within the current proc.
		/// </summary>
		private float _cnt;
		private int _limit;
		private int _phase;
		private System.Action _pvProc;
		/// <summary>
		/// _v is the current velocity, _vf the top or exit velocity, _a the per-tick change, and
		/// _pos the target for flying moves.
		/// </summary>
		private Vector3 _v;
		private Vector3 _vf;
		private Vector3 _a;
		private Vector3 _pos;
		/// <summary>
		/// 0 means Anm_Loop restarts the clip when it ends; 1 lets it stop on its last frame.
		/// </summary>
		private int _anmID = ANM_ID_MAX;
		private int _anmLoop = 1;
		private int _anmID_Scrach;
		/// <summary>
		/// Resting height: the Height parameter times three, set in S_FuncInit.
		/// </summary>
		private float _para_height;
		/// <summary>
		/// Obstacle being carried; S_ObsRelease clears it.
		/// </summary>
		private BattleObs _pobs;
		private AnimSprite mEffBadge;
		private AnimSprite mEffBadgeHit;
		private bool _is_SE_011_move = false;

		/// <summary>
		/// Badge this enemy took; S_BadgeReturn asks for its recovery when the fiber settles.
		/// </summary>
		private BattleBadge _pBadge = null;
		/// <summary>
		/// Set once the current dive lands, so S_Attack is not called again for the rest of that
		/// dive.
		/// </summary>
		private bool _isHit = false;

		private const int SEQ_ID_NONE 		= 0;
		private const int SEQ_ID_SCRATCH 	= 1;

		private const int EFF_FEATHER_MAX = 3;
		/// <summary>
		/// Slot flags for the three feather sprites: a feather task sets its slot true on start and
		/// false on end, so at most three feathers fly at once.
		/// </summary>
		private bool[] mEffFeatherFlag = new bool[EFF_FEATHER_MAX];
		private AnimSprite[] mEffFeather = new AnimSprite[EFF_FEATHER_MAX];
		private int _attack_feather_cnt;

		private static Dictionary<string, int> wm;

		/// <summary>
		/// Indexes into enm011_pvActList and the columns of enm011_actPerTbl in S_ProcIdle.
		/// </summary>
		private const int ACT_ID_MOV_GLIDE 	= 0;
		private const int ACT_ID_ATK_GLIDE 	= 1;
		private const int ACT_ID_ATK_SCRATCH	= 2;
		private const int ACT_ID_ATK_FEATHER	= 3;
		private const int ACT_ID_ATK_OBS		= 4;
		private const int ACT_ID_MAX			= 5;

		/// <summary>
		/// Feather spawn offset ahead of the enemy and its per-tick speeds, added each main tick
		/// without delta scaling.
		/// </summary>
		private const int OFS_X = 72;
		private const float SPEED_X = 15f;
		private const float SPEED_Z = 15f;
		#endregion

		#region constructors and destructors
		public ENM011(int paramId, float x, float y) : base(paramId, x, y) {
		}
		#endregion

		#region methods
		public override void OnInitialize()	{ base.OnInitialize(); }
		/// <summary>
		/// Frees the five effect sprites made in OnStart before the base release.
		/// </summary>
		public override void OnRelease() {
			for(int i = 0; i < EFF_FEATHER_MAX; i++) {
				BtlAnm_Leave(ref mEffFeather[i]);
			}

			BtlAnm_Leave(ref mEffBadge);
			BtlAnm_Leave(ref mEffBadgeHit);

			base.OnRelease();
		}

		/// <summary>
		/// Version is either "boss" in any letter case or an integer parsed as the index, and
		/// int.Parse throws on other text. _ver must be set before GetPrefabName is called, since
		/// the body and every effect sprite load from that prefab.
		/// </summary>
		public override void OnStart() {
			string sstr = mParam[Params.Member.Version];

			if(sstr.ToLower() == "boss") {
				_ver = ENM011_VER_BOSS;
			} else {
				_ver = int.Parse(sstr);
			}

			SetVersion(_ver);

			base.OnStart(GetPrefabName());

			// The three feather sprites and two badge sprites start hidden and inactive; the
			// effect tasks switch them on.
			for(int i = 0; i < EFF_FEATHER_MAX; i++) {
				mEffFeatherFlag[i] = false;
				BtlAnm_Entry(ref mEffFeather[i], GetPrefabName());
				BtlAnm_Active(mEffFeather[i], false);
			}

			BtlAnm_Entry(ref mEffBadge, GetPrefabName());
			BtlAnm_Active(mEffBadge, false);

			BtlAnm_Entry(ref mEffBadgeHit, GetPrefabName());
			BtlAnm_Active(mEffBadgeHit, false);
		}

		/// <summary>
		/// Each callback only queues a state name; S_FuncMain swaps in the matching proc on its
		/// next tick.
		/// </summary>
		public override void OnDamage() {
			mNextState = StateDamage;
			base.OnDamage();
		}

		public override void OnBlow() {
			mNextState = StateBlow;
			base.OnBlow();
		}

		public override void OnCatch() {
			mNextState = StateCatch;
			base.OnCatch();
		}

		public override void OnThrow() {
			mNextState = StateThrow;
			base.OnThrow();
		}

		public override void OnDead() {
			mNextState = StateDead;
			base.OnDead();
		}

		/// <summary>
		/// Clears any pending state before init so the first main tick makes no transition.
		/// </summary>
		protected override void boot() {
			mNextState = string.Empty;
			S_FuncInit();
			Next(PIPELINE_MAIN, S_FuncMain);
			Next(PIPELINE_DRAW, S_FuncDraw);
		}

		/// <summary>
		/// Returns a stolen badge before the monster leaves the UG list.
		/// </summary>
		protected override void settle()
		{
			S_FuncTerm();
			BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
		}

		private string GetPrefabName() {
			return ENM011_PrefabName[_ver];
		}
		/// <summary>
		/// The boss version falls through to the base table.
		/// </summary>
		private string[] GetAnimTable() {
			if(_ver == ENM011_VER_STD0) {
				return ENM011_PrefabAnim;
			}
			if(_ver == ENM011_VER_STD1) {
				return ENM011a_PrefabAnim;
			}
			if(_ver == ENM011_VER_STD2) {
				return ENM011c_PrefabAnim;
			}
			return ENM011_PrefabAnim;
		}

		private string GetAnimName(int id) {
			return GetAnimTable()[id];
		}

		/// <summary>
		/// Besides starting the clip, records the id, which the sound and scratch damage checks
		/// read, and the loop mode: eoa 0 loops through Anm_Loop, 1 plays once.
		/// </summary>
		private void BtlAnm_SetAnm(int id, int eoa) {
			BtlAnm_SetAnm(GetAnimName(id), true);
			_anmID = id;
			_anmLoop = eoa;
		}
		private void Anm_LoopEnd() {
			_anmLoop = 1;
		}

		/// <summary>
		/// Runs from S_FuncDraw each tick and restarts a looping clip once it ends.
		/// </summary>
		private void Anm_Loop() {
			if(this.BtlAnm_IsEnd() && _anmLoop == 0) {
				this.BtlAnm_Reboot();
			}
		}

		/// <summary>
		/// Plays the wing sound on set frames of the flying clips: frame 34 of IDLE and MOVE1,
		/// frame 18 of MOVE2.
		/// </summary>
		private void BtlEnm011_PlaySEFly() {
			if(_anmID == ANM_ID_IDLE && BtlAnm_GetFrame() == 34) {
				BtlEnm_PlaySE(SoundManager.eSELabel.SE_011_idle);
			}
			if(_anmID == ANM_ID_MOVE1 && BtlAnm_GetFrame() == 34) {
				BtlEnm_PlaySE(SoundManager.eSELabel.SE_011_idle);
			}
			if(_anmID == ANM_ID_MOVE2 && BtlAnm_GetFrame() == 18) {
				BtlEnm_PlaySE(SoundManager.eSELabel.SE_011_idle);
			}
		}

		/// <summary>
		/// Only the horizontal gap counts: at most 240 units from the player is in range.
		/// </summary>
		private bool S_IsScratchable() {
			if(Mathf.Abs(_obj_x - _ply_x) <= SCRATCH_RANGE) {
				return true;
			}

			return false;
		}
		private bool S_SeqIsScratch() {
			return S_seq == SEQ_ID_SCRATCH;
		}

		/// <summary>
		/// Random target inside the clip field: x between the side edges, y between the top edge at
		/// that x and the bottom, z at resting height.
		/// </summary>
		private void S_InitPos() {
			BattleField.ClipMoveField clipMoveField = BattleField.GetBattleField.GetClipField();
			_pos.x = Randf(clipMoveField.ClipLeft, clipMoveField.ClipRight);
			_pos.y = Randf(clipMoveField.ClipTop(_pos.x), clipMoveField.ClipDown);
			_pos.z = _para_height;
		}

		/// <summary>
		/// Resets _phase and _cnt so the new proc starts with its first-tick setup; when several
		/// calls happen in one tick, the last one wins.
		/// </summary>
		private void S_SetProc(System.Action pvProc) {
			Next(PIPELINE_PROC, pvProc);
			BtlEnm_InitProc();
			_pvProc = pvProc;
			_phase = 0;
			_cnt = 0;
		}

		/// <summary>
		/// Runs the shared appear sequence, then idles with collision asleep.
		/// </summary>
		private void S_ProcAppear() {
			if(!BtlEnm_ProcAppear()) {
				S_SetProc(S_ProcIdle);
				BtlCol_Sleep(true);
			}
		}
		private void S_ProcAppearFade() {
			if(_cnt == 0) {
				// セット適当なアニメ
				BtlAnm_SetAnm(ANM_ID_IDLE, 0);
				_limit = APPEAR_CNT;
			}
			if(_cnt > _limit) {
				S_SetProc(S_ProcIdle);
			} else {
				_cnt += GetDeltaTime;
			}
		}
		private const int SUPPLE_CNT = 90;
		/// <summary>
		/// Boss entry when the boss-01 sequence is not 1. The enemy starts past the field edge on
		/// the side where the random target lies relative to the player, up to a quarter field
		/// width out and at height (80 + Randf(192)) times three. It eases toward the target over
		/// 90 counts, then waits for the battle manager sequence to reach 2 before idling.
		/// </summary>
		private void S_ProcSupple() {
			switch(_phase) {
				case 0:
					// アニメをMOVE1にセットして一定距離移動
					if(_cnt == 0) {
						BtlAnm_SetAnm(ANM_ID_MOVE1, 0);
						_limit = SUPPLE_CNT;
						S_InitPos();
						BattleField.ClipMoveField clipMoveField = BattleField.GetBattleField.GetClipField();
						if(_pos.x < _ply_x) {
							_obj_x = clipMoveField.ClipLeft - Randf(clipMoveField.ClipWidth / 4);
						} else {
							_obj_x = clipMoveField.ClipRight + Randf(clipMoveField.ClipWidth / 4);
						}
						_obj_y = Randf(clipMoveField.ClipTop(_obj_x), clipMoveField.ClipDown);
						_obj_z = (80 + Randf(192.0f)) * 3;
						BtlEnm_Flip2Ply();
					}
					// Passes the remaining count, _limit - _cnt, to SMOOTH_cnt2 on each axis every
					// tick.
					_obj_x = SMOOTH_cnt2(_obj_x, _pos.x, _limit - _cnt);
					_obj_y = SMOOTH_cnt2(_obj_y, _pos.y, _limit - _cnt);
					_obj_z = SMOOTH_cnt2(_obj_z, _pos.z, _limit - _cnt);

					if(_cnt >= _limit) {
						_phase++;
						_cnt = 0;
					} else {
						_cnt += GetDeltaTime;
					}
					break;
				case 1:
					// 所定の位置にいたらIDLEにしてpvProc設定
					if(BtlMgr_GetSeq() == 2) {
						S_SetProc(S_ProcIdle);
					}
					break;
			}

		}

		#region バッジ
		/// <summary>
		/// True while any badge in the battle is LOST, whoever took it, so idle and S_AttackBadge
		/// start no new steal until it is recovered.
		/// </summary>
		private bool S_IsBadgeSteal() {
			BattleManager battleManager = BattleManager.GetBattleManager;
			foreach(BattleBadge badge in battleManager.BadgeList) {
				if(badge.Status == BattleBadge.eBadgeState.LOST) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Candidates skip IDs 212 to 217, the CHARGELASER_PP and BADGEFORMATION_PBT psychics, and
		/// any badge whose AbilityID is not 9999. One candidate is picked at random, asked to
		/// become LOST and kept for later return, and the badge and hit effect tasks start. With no
		/// candidate nothing changes.
		/// </summary>
		private void S_BadgeSteal() {
			BattleBadge pbadge;
			BattleBadge[] badgeList = new BattleBadge[6];
			int num = 0;
			BattleManager battleManager = BattleManager.GetBattleManager;
			foreach(BattleBadge badge in battleManager.BadgeList) {
				if(212 <= badge.ID && badge.ID <= 217) {
					continue;
				}
				switch(badge.Param.PsychicsID) {
					case BadgeParam.ePsychicsType.CHARGELASER_PP:
					case BadgeParam.ePsychicsType.BADGEFORMATION_PBT:
						continue;
				}
				if(badge.Param.AbilityID != 9999) {
					continue;
				}
				badgeList[num++] = badge;
			}
			if(num == 0) {
				return;
			}
			pbadge = badgeList[Randi(num)];
			pbadge.PostRequest(BattleBadge.eBadgeRequest.LOST);
			_pBadge = pbadge;
			BtlEnm011_EntryBadge();
			BtlEnm011_EntryBadgeHit();
		}

		/// <summary>
		/// Requests RECOVER once, then forgets the badge so a second call does nothing.
		/// </summary>
		private void S_BadgeReturn() {
			if(_pBadge != null) {
				_pBadge.PostRequest(BattleBadge.eBadgeRequest.RECOVER);
				_pBadge = null;
			}
		}
		#endregion

		/// <summary>
		/// Adds row _ver weights until the running sum exceeds per and returns that index. For STD0
		/// {100,60,40,0,10}: per 150 passes 100, stops at 160 and gives 1; per 205 gives 4. A zero
		/// weight leaves the sum unchanged, so its index is never chosen, and a per at or above the
		/// full sum gives 0.
		/// </summary>
		private int BtlUtil_GetPerIdx(int[,] perTbl, int perTblMax, int per) {
			int sum = 0;
			int res = 0;
			for(int idx = 0; idx < perTblMax; idx++) {
				sum += perTbl[_ver, idx];
				if(per < sum) {
					res = idx;
					break;
				}
			}
			return res;
		}

		private void S_ProcIdle() {
			System.Action[] enm011_pvActList = new System.Action[] {
				S_ProcMoveGlide,
				S_ProcAttackGlide,
				S_ProcAttackScratch,
				S_ProcAttackFeather,
				S_ProcAttackObs
			};

			int[,] enm011_actPerTbl = new int[,] {
				{100,60,40, 0,10}, //STD0
				{100,30,30,40,10}, //STD1
				{100,30,30,40,10}, //STD2
				{100,40,40,0,30} //BOSS
			};

			// _cnt is set just above zero so this runs once while the wait still starts near zero.
			// The wait length is whatever _limit the previous proc left, since idle never sets it.
			// Entering idle also drops this monster's obstacle claim and zeroes gravity.
			if(_cnt == 0) {
				_cnt = 0.001f;
				BtlAnm_SetAnm(ANM_ID_IDLE, 0);
				BtlEnm_Flip2Ply();
				
				if(S_penmAttackObs == mBattleMonster) {
					S_penmAttackObs = null;
				}
				
				BattleMonster.GravityCof = 0.0f;
				BattleMonster.Gravity = 0.0f;
			}

			// Height is corrected first, 6 per tick toward _para_height, and the wait does not
			// count until it is reached.
			if(_obj_z < _para_height) {
				_obj_z += 6.0f;
				if(_obj_z > _para_height) {
					_obj_z = _para_height;
				}
				return;
			}
			if(_obj_z > _para_height) {
				_obj_z -= 6.0f;
				if(_obj_z < _para_height) {
					_obj_z = _para_height;
				}
				return;
			}

			// The draw sums row _ver, dropping the obstacle weight when OBS_MAX obstacles exist or
			// another monster holds the claim. Later overrides win, so by priority: outside the
			// field forces a glide, a live scratch chain forces a scratch, a non-boss steals a
			// badge on a zero roll when none is lost, and with no obstacle and no claimant this
			// monster takes the claim and carries one.
			if(_cnt > _limit) {
				// 抽選
				int sum = 0;
				int res = 0;
				int i;
				for(i = 0; i < ACT_ID_MAX; i++) {
					sum += enm011_actPerTbl[_ver, i];
				}
				if(BtlObs_GetEntryNum() >= (OBS_MAX) || S_penmAttackObs != null) {
					sum -= enm011_actPerTbl[_ver, ACT_ID_ATK_OBS];
				}
				res = Randi(sum);
				i = BtlUtil_GetPerIdx(enm011_actPerTbl, ACT_ID_MAX, res);

				S_SetProc(enm011_pvActList[i]);

				// 特殊処理
				if(BtlObs_GetEntryNum() == 0 && S_penmAttackObs == null) {
					S_penmAttackObs = mBattleMonster;
					S_SetProc(S_ProcAttackObs);
				}
				if(_ver != ENM011_VER_BOSS && S_IsBadgeSteal() == false && Randi(BADGE_FRQ) == 0) {
					S_SetProc(S_ProcAttackBadge);
				}
				if(S_SeqIsScratch() == true) {
					S_SetProc(S_ProcAttackScratch);
				}

				BattleField.ClipMoveField clipMoveField = BattleField.GetBattleField.GetClipField();
				if(_obj_x < clipMoveField.ClipLeft || _obj_x > clipMoveField.ClipRight) {
					S_SetProc(S_ProcMoveGlide);
				}
			} else {
				_cnt += GetDeltaTime;
			}
		}

		/// <summary>
		/// Three steps: wait for the clip to end, accelerate across the field, then slow down and
		/// idle, or glide again if still more than twice the thickness outside the clip field.
		/// Facing the field centre sets the direction.
		/// </summary>
		private void S_ProcMoveGlide() {
			BattleField.ClipMoveField clipMoveField = BattleField.GetBattleField.GetClipField();
			switch(_phase) {
				case 0:
					if(_cnt == 0) {
						_cnt++;
						BtlEnm_Flip2Center();
						if(BtlObj_IsDirLt()) {
							_vf.x = -GLIDE_V_X;
						} else {
							_vf.x = GLIDE_V_X;
						}
						_vf.y = Randf(-GLIDE_V_Y, GLIDE_V_Y);
						_vf.z = 0;
						_pos.z = _obj_z;
					}
					if(BtlAnm_IsEnd()) {
						Anm_LoopEnd();
						_phase++;
						_cnt = 0;
					}
					break;
				case 1:
					if(_cnt == 0) {
						BtlAnm_SetAnm(ANM_ID_MOVE2, 0);
						// _limit is 30 only long enough to size the acceleration: _a.x = 9 / 30 =
						// 0.3 per tick from a start of 3, capped at 12 by _vf. The real length is
						// half the ticks needed to cross the field at 12 plus a random extra; a
						// 960-wide field gives 40 plus the extra.
						_limit = OBS_OFS_Z;
						_v.x = FLY_V;
						_v.y = 0;
						_v.z = 0;
						_a.x = (FLY_V * 3) / _limit;
						_a.y = _vf.y / _limit;
						_a.z = 0;
						if(BtlObj_IsDirLt()) {
							_v.x = -_v.x;
							_a.x = -_a.x;
						}
						_limit = (int)(clipMoveField.ClipWidth / GLIDE_V_X) / 2 + Randi(ANM_ID_ATTACK0_E);
						_is_SE_011_move = false;
					}
					// After 20 counts the clip switches to MOVE0 and the move sound plays, once
					// per glide because of _is_SE_011_move.
					if(_cnt >= 20 && !_is_SE_011_move) {
						_is_SE_011_move = true;
						BtlAnm_SetAnm(ANM_ID_MOVE0, 0);
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_011_move);
					}
					_v += _a;
					if(Mathf.Abs(_v.x) > Mathf.Abs(_vf.x)) {
						_v.x = _vf.x;
					}
					if(Mathf.Abs(_v.y) > Mathf.Abs(_vf.y)) {
						_v.y = _vf.y;
					}
					_obj_x += _v.x * GetDeltaTime;
					_obj_y += _v.y * GetDeltaTime;
					if(_cnt > _limit) {
						_phase++;
						_cnt = 0;
					} else {
						_cnt += GetDeltaTime;
					}
					break;
				case 2:
					if(_cnt == 0) {
						BtlAnm_SetAnm(ANM_ID_IDLE, 0);
						// Slows over 36 counts, taking _a.x = 9 / 36 = 0.25 off each tick, so a
						// glide at 12 ends near 3.
						_limit = GLIDE_WAIT_CNT;
						_a.x = (FLY_V * 3) / _limit;
						_a.y = _vf.y / _limit;
						if(BtlObj_IsDirLt()) {
							_a.x = -_a.x;
						}
					}
					_v -= _a;
					_obj_x += _v.x * GetDeltaTime;
					_obj_y += _v.y * GetDeltaTime;
					if(_cnt >= _limit) {
						if(_obj_x < clipMoveField.ClipLeft - this.BattleMonster.Thick * 2 || _obj_x > clipMoveField.ClipRight + this.BattleMonster.Thick * 2) {
							S_SetProc(S_ProcMoveGlide);
						} else {
							S_SetProc(S_ProcIdle);
						}
					} else {
						_cnt += GetDeltaTime;
					}
					break;
			}
		}

		/// <summary>
		/// Eases x, y and z toward _pos over _limit counts and returns false once _cnt reaches
		/// _limit. Callers set _pos and _limit on their first tick and advance _cnt themselves; the
		/// clip is set to MOVE1 on the first tick.
		/// </summary>
		private bool S_ProcMoveFly(int anmID) {
			if(_cnt == 0) {
				// セット適当なアニメ・計算
				BtlAnm_SetAnm(ANM_ID_MOVE1, 0);
			}
			_obj_x = SMOOTH_cnt(_obj_x, _pos.x, _limit - _cnt);
			_obj_y = SMOOTH_cnt(_obj_y, _pos.y, _limit - _cnt);
			_obj_z = SMOOTH_cnt(_obj_z, _pos.z, _limit - _cnt);

			if(_cnt >= _limit) {
				return false;
			}
			return true;
		}
		private bool S_ProcMoveFly1() {
			return S_ProcMoveFly(ANM_ID_MOVE1);
		}
		private bool S_ProcMoveFly2() {
			return S_ProcMoveFly(ANM_ID_MOVE2);
		}
				
		#region 滑空攻撃
		/// <summary>
		/// Places the glide hitbox at the enemy; any nonzero result counts as a hit.
		/// </summary>
		private bool S_AttackGlide() {
			_dmgRet = BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM011_UG_0, _obj);
			return (_dmgRet != 0);
		}
		#endregion

		#region バッジ奪い
		/// <summary>
		/// Does nothing while any badge is lost; otherwise a hit also steals a badge.
		/// </summary>
		private bool S_AttackBadge() {
			if(true == S_IsBadgeSteal()) {
				return false;
			}

			_dmgRet = BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM011_UG_0, _obj);

			if(0 != _dmgRet) {
				S_BadgeSteal();
			}

			return (_dmgRet != 0);
		}
		#endregion

		/// <summary>
		/// Dive shared by the glide and badge attacks, which differ only in clip and hit test.
		/// Steps: wait for the clip, rise 60 away from the player and 120 up over 72 counts, hold
		/// 36, dive, then fly on until well past the field edge.
		/// </summary>
		private void S_ProcAttackGlideSub(int anmID, System.Func<bool> S_Attack) {
			switch(_phase) {
				case 0:
					if(BtlAnm_IsEnd()) {
						Anm_LoopEnd();
						_phase++;
						_cnt = 0;
					}
					break;
				case 1:
					if(_cnt == 0) {
						BtlEnm_Flip2Ply();
						_limit = GLIDE_SIGN_CNT;
						if(BtlObj_IsDirLt()) {
							_pos.x = _obj_x + GLIDE_SIGN_X;
						} else {
							_pos.x = _obj_x - GLIDE_SIGN_X;
						}
						_pos.y = _obj_y;
						_pos.z = _obj_z + GLIDE_SIGN_Z;
					}
					if(!S_ProcMoveFly1()) {
						_phase++;
						_cnt = 0;
					} else {
						_cnt += GetDeltaTime;
					}
					break;
				case 2:
					if(_cnt == 0) {
						_limit = GLIDE_WAIT_CNT;
					}
					if(_cnt >= _limit) {
						_phase++;
						_cnt = 0;
					} else {
						_cnt += GetDeltaTime;
					}
					break;
				case 3:
					// Dives over 60 counts to the player's y plus 1 and height 96 while x speeds
					// up from 3 by 9 / 60 = 0.15 per tick; _vf holds the exit speed of 12 in the
					// facing direction.
					if(_cnt == 0) {
						BtlAnm_SetAnm(anmID, 0);
						_limit = SCRATCH_Y;
						_pos.x = _ply_x;
						_pos.y = _ply_y + 1;
						_pos.z = GLIDE_Z;
						_vf.x = GLIDE_V_X;
						_vf.y = 0;
						_vf.z = 0;
						_v.x = FLY_V;
						_v.y = 0;
						_v.z = 0;
						_a.x = (FLY_V * 3) / _limit;
						_a.y = 0;
						_a.z = 0;
						if(BtlObj_IsDirLt()) {
							_vf.x = -_vf.x;
							_v.x = -_v.x;
							_a.x = -_a.x;
						}
						_isHit = false;
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_011_move);
					}
					_v += _a;
					_obj_x += _v.x * GetDeltaTime;
					_obj_y = SMOOTH_cnt2(_obj_y, _pos.y, _limit - _cnt);
					_obj_z = SMOOTH_cnt2(_obj_z, _pos.z, _limit - _cnt);
					if(!_isHit) {
						_isHit = S_Attack();
					}
					if(_cnt >= _limit) {
						_phase++;
						_cnt = 0;
					} else {
						_cnt += GetDeltaTime;
					}
					break;
				// Flies on at 12 and can still land the one hit; past the field by twice the
				// thickness it snaps to resting height and glides back.
				case 4:
					if(_cnt == 0) {
						_cnt++;
						_v.x = _vf.x;
					}
					_obj_x += _v.x * GetDeltaTime;
					if(!_isHit) {
						_isHit = S_Attack();
					}
					BattleField.ClipMoveField clipMoveField = BattleField.GetBattleField.GetClipField();
					if(_obj_x < clipMoveField.ClipLeft - mBattleMonster.Thick * 2 || _obj_x > clipMoveField.ClipRight + mBattleMonster.Thick * 2) {
						_obj_z = _para_height;
						S_SetProc(S_ProcMoveGlide);
					}
					break;
			}
		}

		private void S_ProcAttackGlide() {
			S_ProcAttackGlideSub(ANM_ID_ATTACK0, S_AttackGlide);
		}
		private void S_ProcAttackBadge() {
			S_ProcAttackGlideSub(ANM_ID_MOVE0, S_AttackBadge);
		}

		#region パンチ攻撃
		/// <summary>
		/// Approaches a random point near the player and swings; while swings land with result 1,
		/// each finished swing has even odds of another.
		/// </summary>
		private void S_ProcAttackScratch() {
			switch(_phase) {
				case 0:
					if(BtlAnm_IsEnd()) {
						Anm_LoopEnd();
						if(S_SeqIsScratch() || S_IsScratchable()) {
							_phase++;
							_cnt = 0;
						} else {
							S_SetProc(S_ProcIdle);
						}
					}
					break;
				case 1:
					// Approach takes 72 counts within 240; farther away, which happens when a
					// chain continues, it takes the gap over 6, so a gap of 300 takes 50 counts.
					// The target is within 120 in x and 60 in y of the player, at height 150 give
					// or take 12.
					if(_cnt == 0) {
						float diff = Mathf.Abs(_obj_x - _ply_x);
						BtlEnm_Flip2Ply();
						if(diff < SCRATCH_RANGE) {
							_limit = SCRATCH_SIGN_CNT;
						} else {
							_limit = (int)(diff / SCRATCH_V);
						}
						if(Randi(2) != 0) {
							_pos.x = _ply_x - Randi(SCRATCH_X);
						} else {
							_pos.x = _ply_x + Randi(SCRATCH_X);
						}
						if(Randi(2) != 0) {
							_pos.y = _ply_y - Randi(SCRATCH_Y);
						} else {
							_pos.y = _ply_y + Randi(SCRATCH_Y);
						}
						if(Randi(2) != 0) {
							_pos.z = SCRATCH_Z - Randi(SCRATCH_ZR);
						} else {
							_pos.z = SCRATCH_Z + Randi(SCRATCH_ZR);
						}
					}
					if(!S_ProcMoveFly1()) {
						if(Randi(2) != 0) {
							_anmID_Scrach = ANM_ID_ATTACK1_0;
						} else {
							_anmID_Scrach = ANM_ID_ATTACK1_1;
						}
						_phase++;
						_cnt = 0;
					} else {
						_cnt += GetDeltaTime;
					}
					break;
				case 2:
					// Each swing clears the chain flag and tests the damage id matching the chosen
					// clip until a hit reports nonzero. Resetting _cnt to 0 below replays this
					// step for another swing.
					if(_cnt == 0) {
						_cnt++;
						BtlAnm_SetAnm(_anmID_Scrach, 1);
						BtlAnm_Reboot();
						_dmgRet = 0;
						S_seq = SEQ_ID_NONE;
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_011_foot);
					}
					if(_dmgRet == 0) {
						DamageParam.eDamageID id;
						if(_anmID == ANM_ID_ATTACK1_0) {
							id = DamageParam.eDamageID.ENM011_UG_1_A;
						} else {
							id = DamageParam.eDamageID.ENM011_UG_1_B;
						}
						_dmgRet = BtlDmgEnm_LocateID(id, _obj);
						if(_dmgRet == 1) {
							S_seq = SEQ_ID_SCRATCH;
						}
					}
					if(BtlAnm_IsEnd()) {
						Anm_LoopEnd();
						if(S_SeqIsScratch() && Randi(2) != 0) {
							_cnt = 0;
						} else {
							S_SetProc(S_ProcIdle);
						}
					}
					break;
			}
		}
		#endregion

		#region 羽攻撃
		/// <summary>
		/// Rises to resting height, flaps once, then lunges and launches a feather; after each
		/// lunge it idles when Randi(5) gives 0 or three feathers have been launched, otherwise it
		/// flaps again.
		/// </summary>
		private void S_ProcAttackFeather() {
			switch(_phase) {
				case 0:
					if(_obj_z < _para_height) {
						_obj_z += FLY_V;
					} else {
						if(BtlAnm_IsEnd()) {
							Anm_LoopEnd();
							BtlEnm_Flip2Ply();
							_phase++;
							_cnt = 0;
							_attack_feather_cnt = 0;
						}
						break;
					}
					break;
				case 1:
					if(_cnt == 0) {
						_cnt++;
						BtlAnm_SetAnm(ANM_ID_ATTACK2_0, 1);
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_011_wing);
					}
					if(BtlAnm_IsEnd()) {
						Anm_LoopEnd();
						_phase++;
						_cnt = 0;
					}
					break;
				case 2:
					// The lunge covers GLIDE_Z, 96 units, left when BtlObj_IsDirLt is true; the
					// launch count rises even when no feather slot was free.
					if(_cnt == 0) {
						BtlAnm_SetAnm(ANM_ID_ATTACK2_1, 1);
						_limit = FEATHER_CNT;
						if(BtlObj_IsDirLt()) {
							_pos.x = _obj_x - GLIDE_Z;
						} else {
							_pos.x = _obj_x + GLIDE_Z;
						}
						BtlEnm011_EntryFeather();
						_attack_feather_cnt++;
					}
					_obj_x = SMOOTH_cnt2(_obj_x, _pos.x, _limit - _cnt);
					if(_cnt >= _limit) {
						if(Randi(5) == 0 || _attack_feather_cnt >= EFF_FEATHER_MAX) {
							S_SetProc(S_ProcIdle);
						} else {
							_phase--;
							_cnt = 0;
						}
					} else {
						_cnt += GetDeltaTime;
					}
					break;
			}
		}
		#endregion

		private ObstacleData.eObstacleType S_GetBombObsID() {
			return BTLOBS_ID_BOMB[Randi(BtlObs_GetBombMax()-1)];
		}
		/// <summary>
		/// Returns the val-th non-bomb among the 24 types, counting only non-bombs: with 4 bombs
		/// max is 20, and val 5 returns the sixth non-bomb. Obstacle00 if the walk finds none.
		/// </summary>
		private ObstacleData.eObstacleType S_GetNotBombObsID() {
			int i;
			int idx = 0;
			int max = 24 - BtlObs_GetBombMax();
			int val = Randi(max);
			for(i = 0; i < 24; i++) {
				if(BtlObs_IsBombID((ObstacleData.eObstacleType)i) == false) {
					if(idx >= val) {
						return (ObstacleData.eObstacleType)i;
					}
					idx++;
				}
			}
			return ObstacleData.eObstacleType.Obstacle00;
		}

		#region 障害物
		/// <summary>
		/// Tallies up to two distinct types among existing obstacles and ignores any further types.
		/// Both present picks the rarer, with ties going to the second; one present answers a bomb
		/// with a non-bomb and a non-bomb with a bomb; none picks any of 24. The new obstacle
		/// starts 576 left of the field at y 0 marked CATCH, and _pobs stays null if the spawn
		/// fails.
		/// </summary>
		private void S_ObsEntry() {
			BattleObs pobs;

			var si = new ObstacleData.eObstacleType[OBS_MAX];
			si[0] = ObstacleData.eObstacleType.None;
			si[1] = ObstacleData.eObstacleType.None;
			var obsCnt = new int[OBS_MAX];
			obsCnt[0] = 0;
			obsCnt[1] = 0;
			BattleManager battleManager = BattleManager.GetBattleManager;
			for(int i = 0; i < battleManager.ObstacleList.Count; i++) {
				pobs = battleManager.ObstacleList[i] as BattleObs;
				if(pobs.ObstacleType == si[0]) {
					obsCnt[0]++;
				} else if(pobs.ObstacleType == si[1]) {
					obsCnt[1]++;
				} else if(si[0] == ObstacleData.eObstacleType.None) {
					si[0] = pobs.ObstacleType;
					obsCnt[0]++;
				} else if(si[1] == ObstacleData.eObstacleType.None) {
					si[1] = pobs.ObstacleType;
					obsCnt[1]++;
				}
			}
			var eObsCtrlstate = ObstacleData.eObstacleType.None;
			if(obsCnt[0] > 0 && obsCnt[1] > 0) {
				// 交互に出すために少ない方
				eObsCtrlstate = obsCnt[0] < obsCnt[1] ? si[0] : si[1];
			} else if(obsCnt[0] > 0) {
				// 爆弾が爆発しないように爆弾以外
				if(BtlObs_IsBombID(si[0])) {
					eObsCtrlstate = S_GetNotBombObsID();
				} else {
					eObsCtrlstate = S_GetBombObsID();
				}
			} else if(obsCnt[1] > 0) {
				// 爆弾が爆発しないように爆弾以外
				if(BtlObs_IsBombID(si[1])) {
					eObsCtrlstate = S_GetNotBombObsID();
				} else {
					eObsCtrlstate = S_GetBombObsID();
				}
			} else {
				eObsCtrlstate = (ObstacleData.eObstacleType)Randi(24);
			}
			Vector2 pos;
			BattleField.ClipMoveField cmf = BattleField.GetBattleField.GetClipField();
			pos.x = cmf.ClipLeft + -((float)OBS_OUT_Z);
			pos.y = 0.0f;
			_pobs = BattleObs.EntryCatchObs(eObsCtrlstate, pos);
			if(_pobs != null) {
				_pobs.SetFlag(BattleObject.eFlag.CATCH);
			}
		}
		/// <summary>
		/// Clears CATCH, gives the object a zero-power THROW request and drops the static claim
		/// when this monster holds it; with _pobs null only the claim is checked.
		/// </summary>
		private void S_ObsRelease() {
			if(_pobs != null) {
				_pobs.DeleteFlag(BattleObject.eFlag.CATCH);
				BtlEnm_ReleaseObj(_pobs);
				_pobs = null;
			}

			if(S_penmAttackObs == mBattleMonster) {
				S_penmAttackObs = null;
			}
		}

		/// <summary>
		/// Spawns the obstacle, flies off the nearer side at height 576, then comes back toward the
		/// player and drops it.
		/// </summary>
		private void S_ProcAttackObs() {
			BattleField.ClipMoveField clipMoveField = BattleField.GetBattleField.GetClipField();
			// The local keeps the object after S_ObsRelease clears _pobs, so the throw below still
			// reaches it.
			BattleObs pobs = _pobs;
			Vector3 vw = Vector3.zero;

			switch(_phase) {
				case 0:
					// 適当待機
					if(BtlAnm_IsEnd()) {
						Anm_LoopEnd();
						S_ObsEntry();
						if(_pobs == null) {
							S_SetProc(S_ProcIdle);
						} else {
							_phase++;
							_cnt = 0;
						}
					}
					break;
				case 1:
					// Target is 384 past the nearer edge; BtlMath_LimitMoveByP2Speed_3D gives the
					// move length for speed 3.
					if(_cnt == 0) {
						if(_obj_x < BtlFld_GetCenterX()) {
							BtlEnm_SetFlipH(false);
							_pos.x = clipMoveField.ClipLeft + -((float)OBS_OUT_X);
						} else {
							BtlEnm_SetFlipH(true);
							_pos.x = clipMoveField.ClipRight + OBS_OUT_X;
						}
						_pos.y = _obj_y;
						_pos.z = OBS_OUT_Z;
						_limit = BtlMath_LimitMoveByP2Speed_3D(ref vw, _obj, _pos, FLY_V);
					}
					if(!S_ProcMoveFly1()) {
						_phase++;
						_cnt = 0;
					} else {
						_cnt += GetDeltaTime;
					}
					break;
				case 2:
					// Jumps to the player's y and a start height, then flies to 192 from the
					// player on its own side. Under height 210 it goes from 288 down to 192;
					// taller, it starts at height + 18 and aims 96 higher, so height 300 goes from
					// 318 to 414.
					if(_cnt == 0) {
						if(_obj_x < BtlFld_GetCenterX()) {
							BtlEnm_SetFlipH(true);
							_pos.x = _ply_x + -((float)OBS_AIM_X);
						} else {
							BtlEnm_SetFlipH(false);
							_pos.x = _ply_x + OBS_AIM_X;
						}
						_obj_y = _ply_y;
						_pos.y = _ply_y;
						if(pobs.Height < 210.0f) {
							_obj_z = OBS_IN_Z;
							_pos.z = OBS_AIM_Z;
						} else {
							_obj_z = pobs.Height - OBS_OFS_Z + 48;
							_pos.z = pobs.Height - OBS_OFS_Z + 48 + (OBS_IN_Z - OBS_AIM_Z);
						}
						BtlFld_ClipPos(ref _pos.x, ref _pos.y, pobs.Thick, pobs.Thick / 2);
						_limit = BtlMath_LimitMoveByP2Speed_3D(ref vw, _obj, _pos, FLY_V);
					}
					// Each tick the obstacle takes the monster's screen position with y one less,
					// a ZOffset following the monster's height, and no gravity.
					bool res = S_ProcMoveFly1();
					Vector2 sp;
					sp = BattleMonster.ScreenPosition;
					sp.y--;
					pobs.ScreenPosition = sp;
					pobs.ZOffset = _obj_z - (_pobs.Height - OBS_OFS_Z);
					pobs.Gravity = 0.0f;
					// On arrival the carry ends, then the obstacle is thrown with inertia 3 in the
					// facing direction and no gravity.
					if(!res) {
						S_ObsRelease();
						BtlEnm_ThrowObj(DamageParam.eDamageID.ENM011_UG_OBS, pobs, BtlObj_IsDirLt() ? -FLY_V : FLY_V, 0, 0);
						BtlEnm_PlaySE(SoundManager.eSELabel.SE_011_obj_fall);
						S_SetProc(S_ProcIdle);
					} else {
						_cnt += GetDeltaTime;
					}
					break;
			}
		}
		#endregion

		/// <summary>
		/// CLIP_OFF is cleared for the reaction and set back before idling; _cnt++ keeps the clear
		/// to the first tick.
		/// </summary>
		private void S_ProcDamage() {
			if(_cnt == 0) {
				_cnt++;
				BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
			}
			if(!BtlEnm_ProcDamage(ANM_ID_DAMAGE0)) {
				BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);
				S_SetProc(S_ProcIdle);
			}
		}

		private void S_ProcBlow() {
			if(_cnt == 0) {
				_cnt++;
				BtlObj_ResFlag(BTLOBJ_FLG_CLIP_OFF);
			}
			if(!BtlEnm_ProcBlowAir(ANM_ID_DAMAGE0)) {
				BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);
				S_SetProc(S_ProcIdle);
			}
		}

		/// <summary>
		/// Catch leads into release, and release into idle.
		/// </summary>
		private void S_ProcCatch() {
			if(!BtlEnm_ProcCatch(ANM_ID_CATCH0)) {
				S_SetProc(S_ProcRelease);
			}
		}

		private void S_ProcRelease() {
			if(!BtlEnm_ProcRelease(ANM_ID_CATCH0)) {
				S_SetProc(S_ProcIdle);
			}
		}

		private void S_ProcDead() {
			if(!BtlEnm_ProcDead())
			{
				Kill();
			}
		}

		private void S_ProcSpecial() {
			if(!BtlEnm_ProcSpecial(ANM_ID_IDLE, ANM_ID_CATCH0)) {
				S_SetProc(S_ProcIdle);
			}
		}

		#region ボス
		/// <summary>
		/// Walks entries from last to first and returns the _seqBoss01 of a Boss01_a, so the
		/// earliest in the list wins; 6 when none exists.
		/// </summary>
		private int seqBoss01() {
			var SEQ01_BATTLE = 6;
			var seq = SEQ01_BATTLE;
			var max = BtlEnm_GetEntryNum();
			while(max > 0) {
				max--;
				BattleMonster enmt = BtlEnm_GetEntry(max);
				if(enmt.MonsterId == mm.EMonster.Boss01_a) {
					var boss01 = (BOSS01)enmt.Monster;
					seq = boss01._seqBoss01;
				}
			}
			return seq;
		}
		#endregion

		/// <summary>
		/// Resets counters and animation, puts collision to sleep, zeroes gravity and the mark y
		/// offset, then picks the entry proc. A Height parameter of "40" gives a resting height of
		/// 120.
		/// </summary>
		private void S_FuncInit() {
			_cnt = 0;
			_limit = 0;
			_phase = 0;
			_pBadge = null;

			BtlEnm_Init();
			BtlAnm_SetTable(GetAnimTable(), ANM_ID_MAX);
			BtlAnm_SetAnm(ANM_ID_IDLE, 0);
			BtlEnm_Flip2Ply();
			BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);

			BtlCol_Sleep(true);
			BattleMonster.GravityCof = 0.0f;
			Vector2 offset = BattleMonster.MarkOffset;
			offset.y = 0;
			BattleMonster.MarkOffset = offset;

			_para_height = float.Parse(mParam[Params.Member.Height]) * 3.0f;
			BtlEnm_SetDamageZOffset(_para_height);
			// A boss fades in at a random spot when the boss-01 sequence is 1, otherwise it starts
			// at x -384 and flies in through S_ProcSupple; standard versions start at resting
			// height with the shared appear.
			if(_ver == ENM011_VER_BOSS) {
				// BOSS条件：ボス01前後
				if(seqBoss01() == 1) {
					S_InitPos();
					_obj_x = _pos.x;
					_obj_y = _pos.y;
					_obj_z = _pos.z;
					BtlEnm_Flip2Ply();
					S_SetProc(S_ProcAppearFade);
				} else {
					_obj_x = -OBS_OUT_X;
					S_SetProc(S_ProcSupple);
				}
			} else {
				_obj_z = _para_height;
				S_SetProc(S_ProcAppear);
			}
		}

		/// <summary>
		/// Applies a queued state once: every listed state drops a carried obstacle and installs
		/// its reaction proc, while other names only update mState.
		/// </summary>
		private void S_FuncMain() {
			if(mNextState != string.Empty)
			{
				mState = mNextState;
				switch(mState)
				{
					case StateDamage:
						S_ObsRelease();
						S_SetProc(S_ProcDamage);
						break;
					case StateBlow:
						S_ObsRelease();
						S_SetProc(S_ProcBlow);
						break;
					case StateCatch:
						S_ObsRelease();
						S_SetProc(S_ProcCatch);
						break;
					case StateThrow:
						S_ObsRelease();
						S_SetProc(S_ProcRelease);
						break;
					case StateDead:
						S_ObsRelease();
						S_SetProc(S_ProcDead);
						break;
					case StateSpecial:
						S_ObsRelease();
						S_SetProc(S_ProcSpecial);
						break;
					default: break;
				}
				mNextState = string.Empty;
			}

			BtlEnm011_PlaySEFly();

			BtlEnm_Main();
		}

		/// <summary>
		/// Clip looping is left alone during the damage, blow, catch, release and special procs.
		/// </summary>
		private void S_FuncDraw() {
			BtlEnm_Draw();
			if(_pvProc != S_ProcDamage && _pvProc != S_ProcBlow && _pvProc != S_ProcCatch && _pvProc != S_ProcRelease && _pvProc != S_ProcSpecial) {
				Anm_Loop();
			}
		}

		private void S_FuncTerm() {
			if(_pBadge != null) {
				S_BadgeReturn();
			}
		}

		/// <summary>
		/// Gives a released obstacle a zero-power ENM011_UG_OBS throw.
		/// </summary>
		private void BtlObj_ClearThrow(BattleObs pobs) {
			BattleObject.AttackParam attackParam = new BattleObject.AttackParam();
			attackParam.Power = 0;
			attackParam.AttackUp = 100;
			attackParam.AttackDown = 100;
			pobs.ThrowInfo.DamageID = DamageParam.eDamageID.PHYSICS_S;
			pobs.ThrowInfo.SetParam(BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.ENM011_UG_OBS, attackParam);
		}

		void BtlEnm_ReleaseObj(BattleObs pobs) {
			pobs.PsychicCatchPriority = PsychicUtility.ePsychicCatchPriority.NONE;
			pobs.SetRequest(BattleObject.eRequestType.THROW);
			BtlObj_ClearThrow(pobs);
		}
		/// <summary>
		/// Sets inertia and gravity, requests THROW only if the object is not DEAD, and writes the
		/// throw damage info either way.
		/// </summary>
		void BtlEnm_ThrowObj(DamageParam.eDamageID dmgID, BattleObs pobs, float mx, float my, float gv) {
			BattleObject.AttackParam attackParam = new BattleObject.AttackParam();
			attackParam.AttackUp = pobs.RevThrow;
			pobs.InertiaVector = new Vector2(mx, my);
			pobs.Gravity = gv;
			pobs.PsychicCatchPriority = PsychicUtility.ePsychicCatchPriority.NONE;
			if(!pobs.IsFlag(BattleObject.eFlag.DEAD)) {
				pobs.SetRequest(BattleObject.eRequestType.THROW);
			}
			pobs.ThrowInfo.SetParam(BattleDamage.eDamageSrc.ENEMY, dmgID, attackParam);
		}

		#region タスク生成
		private void BtlEnm011_EntryBadge() {
			new TaskBtlEnm011_EffBadge(this);
		}
		private void BtlEnm011_EntryBadgeHit() {
			new TaskBtlEnm011_EffBadgeHit(this);
		}
		/// <summary>
		/// First free feather slot, or -1 when all three are busy, in which case no feather spawns.
		/// </summary>
		private int GetSpriteEffFeatherIndex() {
			for(int i = 0; i < EFF_FEATHER_MAX; i++) {
				if(mEffFeatherFlag[i] == false) {
					return i;
				}
			}
			return -1;
		}
		private void BtlEnm011_EntryFeather() {
			int i = GetSpriteEffFeatherIndex();
			if(i != -1)
				new TaskBtlEnm011_EffFeather(this, i);
		}
		#endregion

		/// <summary>
		/// Shows the badge effect on the enemy and follows its position each main tick until the
		/// enemy's flag 4u is set.
		/// </summary>
		private class TaskBtlEnm011_EffBadge : Fiber {
			private ENM011 _enm;
			private Vector3 _pos;

			/// <summary>
			/// Attaches to the fiber manager first, then runs its setup and registers its main and
			/// draw steps.
			/// </summary>
			public TaskBtlEnm011_EffBadge(ENM011 monster) {
				MonsterManager.Instance.FiberManager.Attach(this);
				_enm = monster;
				_pos = _enm._obj;

				S_FuncInit();
				Next(PIPELINE_MAIN, S_FuncMain);
				Next(PIPELINE_DRAW, S_FuncDraw);
			}

			protected override void settle() { S_FuncTerm(); }
			private void S_FuncInit() {
				_enm.BtlAnm_Active(_enm.mEffBadge, true);
				_enm.mEffBadge.Hide(false);
				_enm.BtlAnm_SetAnm(_enm.mEffBadge, _enm.GetAnimName(ANM_ID_EFF), 0);
			}
			private void S_FuncMain() {
				if(_enm.BtlObj_GetFlag(4u)) {
					Kill();
					return;
				}
				_pos = _enm._obj;
			}
			private void S_FuncDraw() {
				_enm.BtlAnm_SetPos(_enm.mEffBadge, _pos);
				_enm.BtlAnm_Draw(_enm.mEffBadge);
			}
			private void S_FuncTerm() {
				_enm.BtlAnm_Active(_enm.mEffBadge, false);
			}
		}

		/// <summary>
		/// Plays the hit effect once where the badge was taken, with the badge sound, and ends when
		/// the clip ends.
		/// </summary>
		private class TaskBtlEnm011_EffBadgeHit : Fiber {
			private ENM011 _enm;
			private Vector3 _pos;

			public TaskBtlEnm011_EffBadgeHit(ENM011 monster) {
				MonsterManager.Instance.FiberManager.Attach(this);
				_enm = monster;
				_pos = _enm._obj;

				S_FuncInit();
				Next(PIPELINE_MAIN, S_FuncMain);
				Next(PIPELINE_DRAW, S_FuncDraw);
			}

			protected override void settle() { S_FuncTerm(); }
			private void S_FuncInit() {
				_enm.BtlAnm_Active(_enm.mEffBadgeHit, true);
				_enm.mEffBadgeHit.Hide(false);
				_enm.BtlAnm_SetAnm(_enm.mEffBadgeHit, _enm.GetAnimName(ANM_ID_ATTACK0_E));
				_enm.BtlEnm_PlaySE(SoundManager.eSELabel.SE_011_badge_get);
			}
			private void S_FuncMain() {
				if(_enm.BtlAnm_IsEnd(_enm.mEffBadgeHit)) {
					Kill();
				}
			}
			private void S_FuncDraw() {
				_enm.BtlAnm_SetPos(_enm.mEffBadgeHit, _pos);
				_enm.BtlAnm_Draw(_enm.mEffBadgeHit);
			}
			private void S_FuncTerm() {
				_enm.BtlAnm_Active(_enm.mEffBadgeHit, false);
			}
		}

		/// <summary>
		/// One feather in a reserved slot: it starts 72 ahead of the enemy, moves 15 sideways and
		/// 15 down per tick, tests ENM011_UG_2 each tick and ends on a hit, lands at height 0 and
		/// lingers, then frees its slot.
		/// </summary>
		private class TaskBtlEnm011_EffFeather : Fiber {
			private ENM011 _enm;

			private Vector3 _pos;
			private Vector3 _v;

			private int _index;
			private float _cnt;
			private int _limit;
			private int _phase;

			public TaskBtlEnm011_EffFeather(ENM011 monster, int index) {
				MonsterManager.Instance.FiberManager.Attach(this);
				_enm = monster;
				_index = index;
				_pos = _enm._obj;

				S_FuncInit();
				Next(PIPELINE_MAIN, S_FuncMain);
				Next(PIPELINE_DRAW, S_FuncDraw);
			}

			protected override void settle() { S_FuncTerm(); }
			private void S_FuncInit() {
				_cnt = 0;
				_limit = 0;
				_phase = 0;

				if(_enm.Orient == Rigidbody.ORIENT.R) {
					_pos.x += OFS_X;
					_v.x = SPEED_X;
				} else {
					_pos.x -= OFS_X;
					_v.x = -SPEED_X;
				}
				_v.y = 0;
				_v.z = -SPEED_Z;
				// Claiming the slot here pairs with the release in S_FuncTerm.
				_enm.mEffFeatherFlag[_index] = true;
				_enm.BtlAnm_Active(_enm.mEffFeather[_index], true);
				_enm.mEffFeather[_index].Hide(false);
				_enm.BtlAnm_SetAnm(_enm.mEffFeather[_index], _enm.GetAnimName(ANM_ID_ATTACK2_E));
				_enm.BtlAnm_SetFlipH(_enm.mEffFeather[_index], _enm.Orient == Rigidbody.ORIENT.R);
				_enm.BtlAnm_SetPos(_enm.mEffFeather[_index], _pos);
				_enm.BtlAnm_Draw(_enm.mEffFeather[_index]);
			}

			private void S_FuncMain() {
				// Ends at once when the enemy reports its effects off.
				if(_enm.BtlEnm_IsEffOff() == true) {
					Kill();
					return;
				}
				switch(_phase) {
					case 0:
						_pos += _v;
						int res = _enm.BtlDmgEff_LocateID(DamageParam.eDamageID.ENM011_UG_2, _pos);
						if(res != 0) {
							Kill();
							return;
						}
						// A feather starting at height 120 lands after 8 ticks.
						if(_pos.z <= 0) {
							_pos.z = 0;
							_phase++;
							_cnt = 0;
						}
						break;
					case 1:
						// Lingers until _cnt passes 10, the value of ANM_ID_ATTACK0_E.
						if(_cnt == 0) {
							_limit = ANM_ID_ATTACK0_E;
						}
						if(_cnt > _limit) {
							Kill();
							return;
						} else {
							_cnt += _enm.GetDeltaTime;
						}
						break;
				}
			}
			private void S_FuncDraw() {
				_enm.BtlAnm_SetPos(_enm.mEffFeather[_index], _pos);
				_enm.BtlAnm_Draw(_enm.mEffFeather[_index]);
			}
			private void S_FuncTerm() {
				_enm.BtlAnm_Active(_enm.mEffFeather[_index], false);
				_enm.mEffFeatherFlag[_index] = false;
			}
		}
		#endregion
	}
}
