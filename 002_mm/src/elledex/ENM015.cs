/*
 * Drives a large stationary enemy in three variants (standard, boss, and a second standard) that
 * chooses between a nose swing and a foot stamp on timers. boot calls Enm015_FuncInit, which
 * installs the appear step on the proc pipeline, while S_FuncMain and S_FuncDraw run each frame on
 * their own pipelines. Enm015_SetProc swaps the proc step and resets the shared _phase and _cnt.
 * State changes arrive through mNextState from the On* callbacks and are applied at the top of
 * S_FuncMain. Attacks spawn nested Fiber tasks for a swing effect, expanding stamp rings and a
 * camera shake, and these tasks reach back into the enemy's sprites, slot flags and shake offset.
 */
using mm;
using UnityEngine;
using System.Collections.Generic;

namespace elledex {
public class ENM015 : Monster
{
	/// <summary>
	/// Variant index stored in _ver; it selects a row of PrefabName, one of the three animation
	/// tables and a row of AnimTransY, so all of these must stay in the same order.
	/// </summary>
	private const int ENM015_STD = 0;
	private const int ENM015_BOSS = 1;
	private const int ENM015_STD_2 = 2;	// 友情特殊ステージ	ダウンライター

	private const int ENM015_VNUM = 3;
	private string[] PrefabName = new string[]{
		"Prefabs/Enemy/ENM015",	// 標準
		"Prefabs/Enemy/ENM015b",// bossバージョン
		"Prefabs/Enemy/ENM015a",// 友情特殊ステージ	ダウンライター

	};

	/// <summary>
	/// Animation IDs index the AnimName tables and the second dimension of AnimTransY, so each
	/// table must hold ENM015_ANM_ID_MAX entries in this order.
	/// </summary>
	private const int ENM015_ANM_ID_IDLE = 0;
	private const int ENM015_ANM_ID_DAMAGE0 = 1;
	private const int ENM015_ANM_ID_DAMAGE1 = 2;
	private const int ENM015_ANM_ID_DAMAGE2 = 3;
	private const int ENM015_ANM_ID_CATCH0 = 4;
	private const int ENM015_ANM_ID_CATCH1 = 5;
	private const int ENM015_ANM_ID_CATCH2 = 6;
	private const int ENM015_ANM_ID_STAMP0 = 7;
	private const int ENM015_ANM_ID_STAMP1 = 8;
	private const int ENM015_ANM_ID_SWING = 9;
	private const int ENM015_ANM_ID_EFF_STAMP	= 10;
	private const int ENM015_ANM_ID_EFF_SWING	= 11;

	private const int ENM015_ANM_ID_MAX	= 12;	// アニメ数

	private string[] AnimName015 = new string[]{
		"ENM015_00_0",
		"enm015_01_0","enm015_01_1","enm015_01_2",
		"enm015_02_0","enm015_02_1","enm015_02_2",
		"enm015_10_a_0",
		"enm015_10_b_0",
		"enm015_11_0",
		"ENM015_10eff_0",
		"enm015_11eff_0",
	};

	private string[] AnimName015b = new string[]{
		"enm015b_00_0",
		"enm015b_01_0","enm015b_01_1","enm015b_01_2",
		"enm015b_02_0","enm015b_02_1","enm015b_02_2",
		"enm015b_10_a_0",
		"enm015b_10_b_0",
		"enm015b_11_0",
		"ENM015b_10eff_0",
		"enm015b_11eff_0",
	};

	private string[] AnimName015a = new string[]{
		"enm015a_00_0",
		"enm015a_01_0","enm015a_01_1","enm015a_01_2",
		"enm015a_02_0","enm015a_02_1","enm015a_02_2",
		"enm015a_10_a_0",
		"enm015a_10_b_0",
		"enm015a_11_0",
		"ENM015a_10eff_0",
		"enm015a_11eff_0",
	};

	/// <summary>
	/// Per-variant depth offset for each animation ID, multiplied by 3 in GetAnimTransY; all three
	/// rows hold the same values.
	/// </summary>
	private float[,] AnimTransY = new float[,]
	{
		// STD	ver
		{
		   0f,
		   0f,0f,0f,
		   -108f,-108f,-108f,
		   -139.5f,-139.5f,
		    0f,
		    0f,
		   -36f
		},
		// Boss	ver
		{
		   0f,
		   0f,0f,0f,
		 -108f,-108f,-108f,
		 -139.5f,-139.5f,
		   0f,
		   0f,
		 -36f
		},
		// STD_2	ver
		{
		   0f,
		   0f,0f,0f,
		-108f,-108f,-108f,
		-139.5f,-139.5f,
		   0f,
		   0f,
		 -36f
		}
	};

	#region ---Z defines

	private const int ENM015_STAMP_START	= 63;

	/// <summary>
	/// Times on _cnt during a swing at which the voice plays and the swing effect appears; the hit
	/// and the nose-attack sound follow at ENM015_SWING_ATK + 1.
	/// </summary>
	private const int ENM015_SWING_SHOUT	= 0;
	private const int ENM015_SWING_ATK	= 43;

	/// <summary>
	/// Number of stamp sub-effect slots; each slot owns one sprite in mSpriteEffStampSub and one
	/// busy flag in _sprEffStampSubFlag.
	/// </summary>
	private const int EFF_STAMP_SUB_MAX	= 10;

	private const bool EASYTASK_HDL_INVALID = false;
	private const bool EASYTASK_HDL_VALID = true;

	private const int PIPELINE_MAIN	= 0;
	private const int PIPELINE_PROC	= 1;
	private const int PIPELINE_DRAW	= 2;

	/// <summary>
	/// Fixed draw offset that S_FuncDraw passes to BtlEnm_Draw together with -_transY.
	/// </summary>
	private const float ENM015_OFS_X	= 36;
	private const float ENM015_OFS_Y	= 30;

	#endregion

	/// <summary>
	/// Starts at ENM015_ANM_ID_MAX, which is out of range, until FuncInit sets it to idle;
	/// S_FuncMain plays footsteps only while it is idle.
	/// </summary>
	private int _anmID = ENM015_ANM_ID_MAX;

	/// <summary>
	/// Scaled depth offset of the current body animation; S_FuncDraw negates it.
	/// </summary>
	private float _transY;

	/// <summary>
	/// Called from the shake task's settle so that Enm015_SetShakeEff can start a new shake.
	/// </summary>
	private void ResetShakeTaskFlag()
	{
		G_Enm015UG_ShakeHdl = false;
	}

	Vector2 _shakeOffset = Vector2.zero;

	private BattleCamera _camera = BattleCamera.GetBattleCamera;

	/// <summary>
	/// Step counter and sub-step of whichever proc is active; Enm015_SetProc zeroes both on every
	/// switch.
	/// </summary>
	private float _cnt;
	private int _phase;
	/// <summary>
	/// _pvProc is the current proc step, which S_FuncMain compares against; _pvNextProc is where
	/// the appear, damage, release and special steps go when they finish.
	/// </summary>
	private System.Action _pvProc;
	private System.Action _pvNextProc;
	private int _hit;
	/// <summary>
	/// HP at the end of the previous main step, so that a damage state can add the HP lost since
	/// then to _dmg, which in turn drives the swing interval.
	/// </summary>
	private int _hpOld;
	private int _dmg;
		
	// 行動パターン
	private float _swgTimer;
	/// <summary>
	/// Swing and stamp countdowns, decreased by GetDeltaTime in Enm015_SelectCmd; an action becomes
	/// due once its timer goes below zero.
	/// </summary>
	private float _stpTimer;

	private int _ver;

	// アニメーションスプライト
	private AnimSprite mSpriteEff;

	// エフェクトスプライトシーケンス
	private bool[] _sprEffStampSubFlag = new bool[EFF_STAMP_SUB_MAX];
	private AnimSprite[] mSpriteEffStampSub = new AnimSprite[EFF_STAMP_SUB_MAX];

	// スイング時の振り上げた位置
	private float _dx;
	/// <summary>
	/// Target of the current swing, taken from the player position when the swing starts; the swing
	/// effect and its damage are placed there even if the player has moved.
	/// </summary>
	private float _dy;
	private float _dz;

	/// <summary>
	/// Counts stamps; its lowest bit alternates the ring pattern between the 5-point and the
	/// 4-point layout.
	/// </summary>
	private int _stpPtn;

	/// <summary>
	/// UG内で使用するデータ
	/// </summary>
	#region ---UG Z define

	private const int ENM015UG_IDLESTEP_START	= 0;
	private const int ENM015UG_IDLESTEP_MAIN	= 1;

	private const int ENM015UG_STAMPSTEP_START	= 0;
	private const int ENM015UG_STAMPSTEP_MAIN	= 1;
	private const int ENM015UG_STAMPSTEP_END	= 2;

	private const int ENM015UG_SWINGSTEP_START	= 0;
	private const int ENM015UG_SWINGSTEP_MAIN	= 1;

	#endregion

	/// <summary>
	/// UG内で使用するメンバ
	/// </summary>
	#region ---UG内member

	bool G_Enm015UG_ShakeHdl;

	int _penm_frq;
	int _penm_frqAtk;

	/// <summary>
	/// Swing intervals for falling HP bands, chosen by Enm015_GetNextSwingTime; each one is a base
	/// value plus Randi(n) minus an offset, multiplied by 60.
	/// </summary>
	int ENM015_SWING_NEXTTIME_1()
	{
		return (20 + Randi(7) - 3)*60;
	}
	
	int ENM015_SWING_NEXTTIME_2()
	{
		// Uses ENM015_ANM_ID_MAX only as the number 12 for its base.
		return (ENM015_ANM_ID_MAX + Randi(5) - 2)*60;
	}
	
	int ENM015_SWING_NEXTTIME_3()
	{
		return (8 + Randi(5) - 2)*60;
	}
	
	int ENM015_SWING_NEXTTIME_4()
	{
		return (5 + Randi(3) - 1)*60;
	}
	
	int ENM015_SWING_NEXTTIME_5()
	{
		return (3 + Randi(3) - 1)*60;
	}
	
	/// <summary>
	/// Stamp interval built from the Frq and FrqAtk parameters that Enm015_FuncInit parses.
	/// </summary>
	int ENM015_STAMP_NEXTTIME_UG()
	{
		return _penm_frq + Randi(_penm_frqAtk);
	}

	/// <summary>
	/// Swing limits lie 90 units inside the clip field's left and right edges, with 150 subtracted
	/// from the top edge evaluated at ClipRight.
	/// </summary>
	float ENM015_SWING_RANGE_MIN_X()
	{
		BattleField.ClipMoveField cmFld = BattleField.GetBattleField.GetClipField();	
		float min_x = cmFld.ClipLeft + 90f;
		return min_x;
	}
	
	float ENM015_SWING_RANGE_MAX_X()
	{
		BattleField.ClipMoveField cmFld = BattleField.GetBattleField.GetClipField();
		float max_x = cmFld.ClipRight - 90f;
		return max_x;
	}
	
	float ENM015_SWING_RANGE_Y()
	{
		BattleField.ClipMoveField cmFld = BattleField.GetBattleField.GetClipField();
		float range_y = cmFld.ClipTop(cmFld.ClipRight) - 150f;
		return range_y;
	}

	/// <summary>
	/// Anchors the body at the horizontal centre of the clip field and 40 past its top at x = 0;
	/// S_FuncMain reapplies this every frame except during the special step.
	/// </summary>
	private Vector3 Get_ENM015UG_POS()
	{
		Vector3 ret;
		BattleField.ClipMoveField pFld = BattleField.GetBattleField.GetClipField();
		ret.x = pFld.ClipLeft + pFld.ClipWidth / 2f;
		ret.y = pFld.ClipTop(0f) + 40f;
		ret.z = 0f;

		return ret;
	}

	#endregion

	private string GetPrefabName()
	{
		return PrefabName[_ver];
	}
	
	/// <summary>
	/// A version outside the three known values falls back to the standard table.
	/// </summary>
	private string[] GetAnimTable()
	{
		if(_ver == ENM015_STD)
		{
			return AnimName015;
		}
		else if(_ver == ENM015_BOSS)
		{
			return AnimName015b;
		}
		else if(_ver == ENM015_STD_2)
		{
			return AnimName015a;
		}

		return AnimName015;
	}

	private string GetAnimName(int id)
	{
		return GetAnimTable()[id];
	}

	/// <summary>
	/// Example: the stamp animations store -139.5, so _transY becomes -418.5 and S_FuncDraw passes
	/// 418.5 as the z of its draw offset.
	/// </summary>
	private float GetAnimTransY(int id)
	{
		return AnimTransY[_ver, id] * 3f;
	}

	/// <summary>
	/// Schedules the new step on the proc pipeline through Next, then resets the base proc state,
	/// records the step as _pvProc and zeroes _phase and _cnt so that the step starts at its first
	/// case.
	/// </summary>
	private void Enm015_SetProc(System.Action function)
	{
		Next ( PIPELINE_PROC, function );

		BtlEnm_InitProc();
		_pvProc	= function;
		_phase	= 0;
		_cnt	= 0f;
	}

	private void Enm015_SetProc(int pipeline, System.Action function)
	{
		Next ( pipeline, function );

		BtlEnm_InitProc();
		_pvProc	= function;
		_phase	= 0;
		_cnt	= 0f;
	}

	/// <summary>
	/// こちらで暫定的にfx32をここでもつ
	/// </summary>

	private int Fx32_ToInt(float value)
	{
		return (int)value;
	}

	private float Fx32_IntTo(int value)
	{
		return (float)value;
	}

	private int FX_Whole(float v)
	{
		// Floors, whereas Fx32_ToInt truncates toward zero: -1.5 gives -2 here and -1 there.
		return Mathf.FloorToInt(v);
	}
	
	/// <summary>
	/// Set once the shadow has been shown during the appear step, so that the shadow start runs
	/// only once.
	/// </summary>
	private bool _bShadowChange = false;

    // パラメータ
    private Params.Param _param;

    /// <summary>
    /// Looks up this monster's parameter row by paramId; Enm015_FuncInit later parses Frq and
    /// FrqAtk from it.
    /// </summary>
    public ENM015(int paramId, float x, float y) : base(paramId, x, y)
    {
        _param = MonsterManager.Instance.Param[paramId];
    }

    public override void OnInitialize ()
    {
        base.OnInitialize ();
    }

    public override void OnRelease ()
    {
		// Releases the swing effect sprite and every stamp slot sprite created in OnStart before
		// the base release runs.
		BtlAnm_Leave(ref mSpriteEff);
		for(int i = 0; i < EFF_STAMP_SUB_MAX; i++) { BtlAnm_Leave(ref mSpriteEffStampSub[i]); }

		base.OnRelease ();
    }

	public override void OnStart ()
	{
		// The value "boss", in any letter case, selects the boss variant; any other value is
		// parsed as the numeric variant index, so "0" and "2" pick the standard and second
		// standard variants.
		string version = mParam[Params.Member.Version];
		if(version.ToLower() == "boss")
		{
			_ver = ENM015_BOSS;
		}
		else
		{
			_ver = int.Parse(version);
		}

		SetVersion(_ver);

		base.OnStart ( GetPrefabName() );

		// Effect sprites come from the same prefab as the body and stay inactive until a task
		// activates them; every slot flag starts free.
		BtlAnm_Entry(ref mSpriteEff, GetPrefabName());
		BtlAnm_Active(mSpriteEff, false);
		for(int i = 0; i < EFF_STAMP_SUB_MAX; i++)
		{
			_sprEffStampSubFlag[i] = false;
			BtlAnm_Entry(ref mSpriteEffStampSub[i], GetPrefabName());
			BtlAnm_Active(mSpriteEffStampSub[i], false);
		}
	}

	public override void OnDamage()
	{
		// The On* callbacks only record the next state; S_FuncMain applies it on its next run.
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

	public override void OnCatch()
	{
		mNextState = StateCatch;

		base.OnCatch();
	}

	public override void OnThrow()
	{
		mNextState = StateThrow;

		base.OnThrow();
	}

	protected override void boot()
	{
		// Clears any pending state, initialises with idle as the step that follows the appear
		// step, and registers the per-frame main and draw steps on their pipelines.
		mNextState = string.Empty;

		Enm015_FuncInit(this.S_ProcIdle);

		Next ( PIPELINE_MAIN, S_FuncMain );
		Next ( PIPELINE_DRAW, S_FuncDraw );

		_shakeOffset.x = 0f;
		_shakeOffset.y = 0f;
	}
	
	protected override void settle()
	{
		// Releases the shadow and removes the enemy from the UG world's list of damageable
		// monsters.
		Enm015_ReleaseShadow();

		// 喰らい判定
		global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG, this);
	}

	/// <summary>
	/// The first run sets the idle animation and its depth offset; each later run asks
	/// Enm015_SelectCmd whether a swing or a stamp should start.
	/// </summary>
	private void S_ProcIdle()
	{
		switch(_phase)
		{
		// 初期化
		case ENM015UG_IDLESTEP_START:

			BtlAnm_SetAnm(ENM015_ANM_ID_IDLE, 0);
			_anmID = ENM015_ANM_ID_IDLE;
			_transY = GetAnimTransY(_anmID);
			++_phase;

			_cnt = 0;

			break;

		// メイン
		case ENM015UG_IDLESTEP_MAIN:
			// 行動設定
			Enm015_SelectCmd(S_ProcSwing, S_ProcStamp, _penm_frqAtk);
			
			break;
		}
	}


	/// <summary>
	/// Stamp in three sub-steps: a wind-up animation with a voice; then, when it ends, the landing
	/// animation, an expanding ring of hits, a stun call on the player and a screen shake; then a
	/// return to idle when the landing animation ends.
	/// </summary>
	private void S_ProcStamp()
	{
		switch(_phase)
		{
		// 初期化
		case ENM015UG_STAMPSTEP_START:
			BtlAnm_SetAnm(ENM015_ANM_ID_STAMP0, 1);
			_anmID = ENM015_ANM_ID_STAMP0;
			_transY = GetAnimTransY(_anmID);
			BtlEnm_PlaySE(SoundManager.eSELabel.SE_015_voc_attack);

			++_phase;

			_cnt = 0f;

			break;

		// メイン
		case ENM015UG_STAMPSTEP_MAIN:

			if(BtlAnm_IsEnd())
			{
				BtlAnm_SetAnm(ENM015_ANM_ID_STAMP1, 1);
				_anmID = ENM015_ANM_ID_STAMP1;
				_transY = GetAnimTransY(_anmID);
				BtlEnm_PlaySE(SoundManager.eSELabel.SE_015_footstamp01);

				// _stpPtn & 1 is 0 on the first stamp and 1 on the second, so the ring patterns
				// alternate.
				Enm015_SetStampEff((ushort)(_stpPtn&1));
				++_stpPtn;

				BtlDmg_SetStun(0);
				Enm015_SetShakeEff();

				++_phase;

				_cnt = 0f;
			}

			break;

		case ENM015UG_STAMPSTEP_END:

			if(BtlAnm_IsEnd())
			{
				Enm015_SetProc(S_ProcIdle);
			}

			break;
		}
	}
	
	// SE・SE_VOICE・エフェクト追加
	private void S_ProcSwing()
	{
		switch(_phase)
		{
		// 初期化
		case ENM015UG_SWINGSTEP_START:
			BtlAnm_SetAnm(ENM015_ANM_ID_SWING, 1);
			_anmID = ENM015_ANM_ID_SWING;
			_transY = GetAnimTransY(_anmID);
			// The player position is captured once here and reused for both the effect and the
			// hit.
			_dx	= _ply_x;
			_dy	= _ply_y;
			_dz	= 0;
			++_phase;

			_cnt = 0f;
			// ボイス再生
			_SE_015_voc_attack = false;
			_EFF_SWING_Flag = false;
			_SE_015_noseattack_Flag = false;
			break;

		// メイン
		case ENM015UG_SWINGSTEP_MAIN:
			// ボイス再生
			if(_cnt >= ENM015_SWING_SHOUT && !_SE_015_voc_attack)
			{
				BtlEnm_PlaySE(SoundManager.eSELabel.SE_015_voc_attack);
				_SE_015_voc_attack = true;
			}
			if(_cnt >= ENM015_SWING_ATK && !_EFF_SWING_Flag)
			{
				Enm015_SetEff(ENM015_ANM_ID_EFF_SWING, _dx, _dy, _dz);
				_EFF_SWING_Flag = true;
			}
			// SE再生
			if(_EFF_SWING_Flag && _cnt >= ENM015_SWING_ATK+1 && !_SE_015_noseattack_Flag)
			{
				BtlEnm_PlaySE(SoundManager.eSELabel.SE_015_noseattack);

				int ret;
				Vector3 pos;
				pos.x	= _dx;
				pos.y	= _dy;
				pos.z	= _dz;
				ret = BtlDmg_LocateID(DamageParam.eDamageID.ENM015_UG_SWING, pos);
				if(ret == 1)
				{
					// 対処なし
				}
				_SE_015_noseattack_Flag = true;
			}

			// _cnt advances only after the checks, so it is still 0 on the first main frame.
			_cnt += GetDeltaTime;

			if(BtlAnm_IsEnd())
			{
				Enm015_SetProc(S_ProcIdle);
			}
			break;
		}
	}

	///<summary>
	/// エフェクトを生成する
	///</summary>
	///<param name="anmID">エフェクトのアニメーションID</param>
	///<param name="x">エフェクトの出現したX座標</param>
	private void Enm015_SetEff(int anmID, float x, float y, float z)
	{
		Vector3 pos;
		pos.x = x;
		pos.y = y;
		pos.z = z;

		// Swing effects use the single shared effect sprite; stamp effects need a free slot and
		// are dropped when all EFF_STAMP_SUB_MAX slots are busy.
		if(anmID != ENM015_ANM_ID_EFF_STAMP)
		{
			new Task_BtlEnm015_Eff(this, pos, anmID);
		}
		else
		{
			int index = GetSprEffStampSubIndex();
			if(index != -1) // 生成済みのStampを消してない場合は生成しない
				new Task_BtlEnm015_EffStampSub(this, index, pos, anmID);
		}

	}

	/// <summary>
	/// Returns the first slot whose flag is clear, or -1 when all are in use; a slot is marked busy
	/// only when its sub task initialises.
	/// </summary>
	private int GetSprEffStampSubIndex()
	{
		for(int i = 0; i < EFF_STAMP_SUB_MAX; i++)
		{
			if(!_sprEffStampSubFlag[i]) { return i; }
		}
		return -1;
	}

	private void Enm015_SetStampEff(ushort ptn)
	{
		// Any value other than 1 maps to pattern 0.
		ushort stuampStepPtn = (ushort)(ptn == 1 ? 1 : 0);

		// The ring centre is the enemy's _obj position at the moment of the stamp.
		new Task_BtlEnm015_EffStamp(this, _obj, stuampStepPtn);
	}

	private void Enm015_SetShakeEff()
	{
		// Only one shake task may run; the task's settle clears the flag, so overlapping stamps
		// and landings do not stack shakes.
		if(G_Enm015UG_ShakeHdl) { return; }

		G_Enm015UG_ShakeHdl = true;

		new Task_BtlEnm015_Shake(this);
	}

	// 残りHPに応じて次のスイングまでの時間を決める
	private int Enm015_GetNextSwingTime()
	{
		// Example: MaxHP 1000 and _dmg 250 give hpUnit 100 and hpRest 749, so level 7 picks
		// NEXTTIME_2. More damage moves to shorter intervals, and NEXTTIME_5 applies once the
		// remaining HP reaches 0 or the level drops to 0.
		int hpUnit = BattleMonster.MaxHP / 10;
		int hpRest = BattleMonster.MaxHP - (_dmg + 1);
		if(hpRest <= 0) { return ENM015_SWING_NEXTTIME_5(); }

		int level = hpRest / hpUnit;
		if(level >= 8) { return ENM015_SWING_NEXTTIME_1(); }
		if(level >= 6) { return ENM015_SWING_NEXTTIME_2(); }
		if(level >= 4) { return ENM015_SWING_NEXTTIME_3(); }
		if(level >= 1) { return ENM015_SWING_NEXTTIME_4(); }

		return ENM015_SWING_NEXTTIME_5();
	}

	// 行動選択
	private bool Enm015_SelectCmd(System.Action swing, System.Action stamp, int atkFrq)
	{
		// Both timers run down on every idle frame, including frames on which no action is taken.
		_swgTimer -= GetDeltaTime;
		_stpTimer -= GetDeltaTime;

		// When Randi(atkFrq) returns 0, the decision is skipped for this frame even if a timer has
		// expired.
		if(Randi(atkFrq) == 0) { return false; }

		// Swing is checked before stamp, so when both are due the stamp waits for a later idle
		// frame with its timer still negative.
		if(_swgTimer < 0f)
		{
			_swgTimer = Enm015_GetNextSwingTime();
			Enm015_SetProc(swing);
			return true;
		}

		if(_stpTimer < 0f)
		{
			_stpTimer = ENM015_STAMP_NEXTTIME_UG();
			Enm015_SetProc(stamp);
			return true;
		}

		return false;
	}

	///<summary>
	/// Effを作るタスク	定数化するとき	
	///
	/// 定数化するもの	
	///		ゆれフレーム	
	///		ゆれ距離		
	///
	///
	///</summary>
	protected class Task_BtlEnm015_Shake : Fiber
	{
		private const float ENM015_SHAKE_VAL	= 15f;
		private const float ENM015_SHAKE_DEC	= 1.5f;

		private ENM015 _enm;

		// 揺れ幅
		float _val;

		// 揺れパターン
		int _ptn;

		Vector2 _pFld_ofs;

		public Task_BtlEnm015_Shake(ENM015 monster)
		{
			_enm = monster;

			// Attaching to the fiber manager and registering S_FuncMain_Shake on pipeline 0 makes
			// the shake run every frame until Kill.
			MonsterManager.Instance.FiberManager.Attach( this );

			S_FuncInit_Shake();

			Next ( 0, S_FuncMain_Shake );
		}

		protected override void settle()
		{
			// Clearing the flag allows the next shake, and zeroing the offset leaves the enemy
			// with no leftover value.
			_enm.ResetShakeTaskFlag();

			_val = 0;
			_pFld_ofs.x = 0;
			_pFld_ofs.y = 0;
			_enm._shakeOffset = _pFld_ofs;
		}

		private void S_FuncInit_Shake()
		{
			_val = ENM015_SHAKE_VAL;
		}
		
		private void S_FuncMain_Shake()
		{
            if ( _enm.BtlObj_GetFlag( 4u ) || _enm.BtlEnm_IsEffOff() )
            {
				Kill();
				return;
			}

			// The pattern advances by Randi(3) + 1 modulo 4; patterns 0 and 3 give a negative y
			// offset, and patterns 1 and 2 a positive one.
			_ptn = (ushort)((_ptn+(_enm.Randi(3) + 1))%4);

			_pFld_ofs.x = 0;
			switch(_ptn)
			{
			case 0:	_pFld_ofs.y = -_val; break;
			case 1:	_pFld_ofs.y = +_val; break;
			case 2:	_pFld_ofs.y = +_val; break;
			case 3:	_pFld_ofs.y = -_val; break;
			}

			// The amplitude goes 15, 13.5, and so on down to 1.5 over ten steps; after the tenth
			// step it reaches 0 and the task ends, though that step's offset is still written.
			_val -= ENM015_SHAKE_DEC;
			if(_val <= 0)
			{
				_val = 0;
				Kill();
			}
			_enm._shakeOffset = _pFld_ofs;
		}
	}

	///<summary>
	/// Effを作るタスク
	///<summary>
	protected class Task_BtlEnm015_Eff : Fiber
	{
		private ENM015 _enm;
		
		private Vector3 _pos;
		private int _anmID;

		int _cnt;
		float _transY;

		public Task_BtlEnm015_Eff(ENM015 monster, Vector3 pos, int anmID)
		{
			_enm = monster;

			_pos = pos;
			_anmID = anmID;
			
			MonsterManager.Instance.FiberManager.Attach( this );

			S_FuncInit_Eff();

			Next( 0, S_EasyTask_Func_Eff );
			Next( 1, EffectDraw_Eff );
			
		}

		protected override void settle()
		{
			_enm.BtlAnm_Active(_enm.mSpriteEff, false);
		}
		
		private void S_FuncInit_Eff()
		{
			_cnt = 0;

			_enm.BtlAnm_Active(_enm.mSpriteEff, true);
			// The sprite is active only around SetAnm and is then hidden again until the first
			// update.
			_enm.BtlAnm_SetAnm(_enm.mSpriteEff, _enm.GetAnimName(_anmID), true);
			_enm.BtlAnm_Active(_enm.mSpriteEff, false);
			
			_transY = _enm.GetAnimTransY(_anmID);
		}

		private void S_EasyTask_Func_Eff()
		{
			if(_cnt == 0)
			{
				_enm.BtlAnm_Active ( _enm.mSpriteEff, true );
				_enm.BtlAnm_Draw( _enm.mSpriteEff );

				_cnt++;
			}
			
			// 消去
			if(_enm.BtlEnm_IsEffOff()) { Kill(); return; }

			// 吸い込み消去
			if(_enm.BtlObj_GetFlag(4u)) { Kill(); return; }

			// アニメ終了
			if(_enm.BtlAnm_IsEnd(_enm.mSpriteEff)) { Kill(); return; }
		}

		private void EffectDraw_Eff()
		{
			Vector3 pos = _pos;
			pos.z += _transY;
			_enm.BtlAnm_SetPos(_enm.mSpriteEff, pos);
			_enm.BtlAnm_Draw( _enm.mSpriteEff );
		}
		
	}

	///<summary>
	/// Effを作るタスク
	///<summary>
	protected class Task_BtlEnm015_EffStamp : Fiber
	{
		private const int ENM015_EFFSTAMP_PTN1_NUM	= 5;
		private const int ENM015_EFFSTAMP_PTN2_NUM	= 4;
		private const int ENM015_EFFSTAMP_FRQ		= 60;
		private const int ENM015_EFFSTAMP_SPEED		= 150;

		private ENM015 _enm;
		
		private Vector3 _pos;

		// 種類(二種類ある)
		private ushort _ptn;

		float _cnt;
		int _timeStamp;

		public Task_BtlEnm015_EffStamp(ENM015 monster, Vector3 pos, ushort stepPtn)
		{
			_enm = monster;

			_pos = pos;
			_ptn = stepPtn;

			MonsterManager.Instance.FiberManager.Attach( this );

			S_FuncInit_EffStamp();

			Next ( 0, S_EasyTask_Func_EffStamp );
		}

		// 引数のポジションが画面内かどうか
		private bool S_CheckScreenOut(float x, float y)
		{
			
			BattleField.ClipMoveField cmFld = BattleField.GetBattleField.GetClipField();
			// A point counts as off screen when it lies 72 or more beyond the clip field's left,
			// right or bottom edge, or 72 or more past its top, whose position depends on x.
			if(x >= cmFld.ClipRight+72 || x <= cmFld.ClipLeft-72	||
				y >= cmFld.ClipDown+72  || y <= cmFld.ClipTop(x)-72	)
			{
				return true;
			}

			return false;
		}
		
		private void S_FuncInit_EffStamp()
		{
			// Starting _cnt at the interval makes the first ring, with radius 150, fire on the
			// first update.
			_cnt = ENM015_EFFSTAMP_FRQ;
			_timeStamp = 1;
		}

		private void S_EasyTask_Func_EffStamp()
		{
            if ( _enm.BtlObj_GetFlag( 4u ) || _enm.BtlEnm_IsEffOff() )
            {
				Kill();
				return;
			}
			
			// S_FuncMainUG returns false when every point of a ring is off screen or the pattern
			// is unknown, and that ends the task.
			if(!S_FuncMainUG()) { Kill(); return; }
			
		}
		
		private bool S_FuncMainUG()
		{
			float x, y;
			int n, val_stamp;
			float angle = 0;
			int cnt = 0;
			float add = Mathf.PI/4;

			switch(_ptn)
			{
			case 0:
	 			
				if(_cnt >= ENM015_EFFSTAMP_FRQ)
				{
					_cnt = 0;
					
					val_stamp = _timeStamp;
					
					for(n = 0; n < ENM015_EFFSTAMP_PTN1_NUM; ++n)
					{
						
						// Pattern 0 uses the angles 0, π/4, π/2, 3π/4 and π. For example, ring 2
						// has radius 300, so its π/2 point sits at _pos.x and _pos.y + 150,
						// because y is halved.
						x = _pos.x + Mathf.Cos(angle)*(ENM015_EFFSTAMP_SPEED*val_stamp);
						y = _pos.y + Mathf.Sin(angle)*(ENM015_EFFSTAMP_SPEED*val_stamp)/2.0f;
						angle += add;

						// cnt counts off-screen points across the whole ring; the task stops only
						// when all of them are off screen, and a partly visible ring still spawns
						// its visible points.
						if(S_CheckScreenOut(x, y))
						{
							cnt += 1;
							if(cnt >= ENM015_EFFSTAMP_PTN1_NUM)
							{ 
								return false;
							}
						}
						else
						{
							_enm.Enm015_SetEff(ENM015_ANM_ID_EFF_STAMP, x, y, 0);
						}
					}
					_timeStamp++;
				}
			
				break;

			case 1:
				if(_cnt >= ENM015_EFFSTAMP_FRQ)
				{
					_cnt = 0;

					val_stamp = _timeStamp;
					// Pattern 1 places its 4 points at π/8, 3π/8, 5π/8 and 7π/8, between the
					// pattern 0 angles.
					angle = add/2.0f;
					for(n = 0; n < ENM015_EFFSTAMP_PTN2_NUM; ++n)
					{
						x = _pos.x + Mathf.Cos(angle)*(ENM015_EFFSTAMP_SPEED*val_stamp);
						y = _pos.y + Mathf.Sin(angle)*(ENM015_EFFSTAMP_SPEED*val_stamp)/2.0f;
						angle += add;

						if(S_CheckScreenOut(x, y))
						{
							cnt += 1;
							if(cnt >= ENM015_EFFSTAMP_PTN2_NUM) 
							{
								return false;
							}
						}
						else
						{
							_enm.Enm015_SetEff(ENM015_ANM_ID_EFF_STAMP, x, y, 0);
						}
					}
					_timeStamp++;
				}
			
				break;
			default:
				return false;

			}

			// _cnt is reset to 0 when a ring fires and then grows by delta time, so rings are
			// spaced ENM015_EFFSTAMP_FRQ apart.
			_cnt += _enm.GetDeltaTime;

			return true;
		}

	}
	
	/// <summary>
	/// One falling stamp hit bound to a slot of mSpriteEffStampSub: it marks the slot busy, shows
	/// its sprite, strikes once on landing and frees the slot in settle.
	/// </summary>
	protected class Task_BtlEnm015_EffStampSub : Fiber
	{
		private const float ENM015_EFFSTAMP_STARTZ		= 0;
		private const float ENM015_EFFSTAMP_FALL		= 45f;
		private const int	ENM015_EFFSTAMP_WAIT		= 60;

		private const float	ENM015_EFFSTAMP_STUN		= 1/60f;

		private ENM015 _enm;

		private int _entryIndex;
		
		private Vector3 _pos;
		private int _anmID;

		float _cnt;
		int _phase;
		
		float _x, _y, _z;
		float _transY;

		public Task_BtlEnm015_EffStampSub(ENM015 monster, int entryIndex, Vector3 pos, int anmID)
		{
			_enm = monster;

			_entryIndex = entryIndex;
			_pos = pos;
			_anmID = anmID;
			
			MonsterManager.Instance.FiberManager.Attach( this );

			S_FuncInit_EffStampSub();

			Next( 0, S_FuncMain_EffStampSub );
			Next( 1, EffectDraw_EffStampSub );
		}
		
		protected override void settle()
		{
			// Clearing the slot flag here lets GetSprEffStampSubIndex hand the slot to a new hit.
			_enm._sprEffStampSubFlag[_entryIndex] = false;
			_enm.BtlAnm_Active(_enm.mSpriteEffStampSub[_entryIndex], false);
		}

		private void S_FuncInit_EffStampSub()
		{
			_cnt = 0;
			_phase = 0;
			
			_x = _pos.x;
			_y = _pos.y;
			_z = ENM015_EFFSTAMP_STARTZ;
			
			_enm._sprEffStampSubFlag[_entryIndex] = true;
			_enm.BtlAnm_Active(_enm.mSpriteEffStampSub[_entryIndex], true);
			_enm.BtlAnm_SetAnm(_enm.mSpriteEffStampSub[_entryIndex], _enm.GetAnimName(_anmID), true);
			_enm.BtlAnm_Active(_enm.mSpriteEffStampSub[_entryIndex], false);
			
			_transY = _enm.GetAnimTransY(_anmID);

		}
		
		private void S_FuncMain_EffStampSub()
		{
			int ret;
			DamageParam.eDamageID dmgID = DamageParam.eDamageID.ENM015_UG_STAMP;

			// 消去
			if(_enm.BtlObj_GetFlag(4u) || _enm.BtlEnm_IsEffOff()) { Kill(); return; }

			switch(_phase)
			{
			case 0:
				// _cnt is 0 only on the first update, when the sprite is shown; it is then 1 until
				// landing.
				if(_cnt == 0f)
				{
					_enm.BtlAnm_Active ( _enm.mSpriteEffStampSub[_entryIndex], true );
					_enm.BtlAnm_Draw( _enm.mSpriteEffStampSub[_entryIndex] );

					_cnt++;
				}

				// z starts at 0 and falls 45 per update, so it is -45 after the first update and
				// the landing branch runs on that same update.
				_z -= ENM015_EFFSTAMP_FALL;
				
				if(_z <= ENM015_EFFSTAMP_STARTZ)
				{
					// Each landing may start a shake if none is running, and it plays the landing
					// sound only if that sound is not already playing, so a whole ring makes one
					// sound.
					_enm.Enm015_SetShakeEff();
					if(!_enm.SndMgr_IsPlaying(SoundManager.eSELabel.SE_015_footstamp02))
					{
						_enm.BtlSnd_PlaySE_FixPan(SoundManager.eSELabel.SE_015_footstamp02);
					}
					
					Vector3 pos;
					pos.x	= _x;
					pos.y	= _y;
					pos.z	= _z;
					ret = _enm.BtlDmg_LocateID(dmgID, pos);
					// A locate result of 1 or 2 does nothing more; any other result tries to stun
					// the player and, if that succeeds, sets the player's PainFrame to 1/60.
					if(ret == 1){
						// 対処なし
					} else if(ret != 2)
					{
						if(_enm.BtlDmg_SetStun(0))
						{
							BattlePlayer btlPly = BattlePlayer.GetBattlePlayer;
							btlPly.PainFrame = ENM015_EFFSTAMP_STUN;
						}
					}
					
					_phase++;
					// After landing, the task waits ENM015_EFFSTAMP_WAIT of delta time before
					// ending.
					_cnt = ENM015_EFFSTAMP_WAIT;
				}
				break;
				
			case 1:
				_cnt -= _enm.GetDeltaTime;
				if(_cnt < 0) { Kill(); }
				break;
				
			}

		}
		
		private void EffectDraw_EffStampSub()
		{
			// Drawn at the spawn point _pos shifted in depth by the animation offset; _x, _y and
			// _z do not affect drawing.
			Vector3 pos = _pos;
			pos.z += _transY;
			_enm.BtlAnm_SetPos(_enm.mSpriteEffStampSub[_entryIndex], pos);
			_enm.BtlAnm_Draw( _enm.mSpriteEffStampSub[_entryIndex] );
		}
		
	}
	
	/// <summary>
	/// Runs the base appear each frame, shows the shadow once when collision is no longer asleep,
	/// and switches to _pvNextProc when the base appear returns false.
	/// </summary>
	private void Enm015_ProcAppear()
	{
		bool appear = BtlEnm_ProcAppear();

		// 影描画開始	出現演出の一番後ろで影を出すのではなく、スリープ時以外で影開始を行う
		if(!_bShadowChange && !BattleMonster.CollisionInfo.IsSleep)
		{
			_bShadowChange = true;

			BtlObj_SetFlag((uint)0x80000000);
			
			Enm015_DispShadow(true);
		}

		if(appear == false)
		{
			Enm015_SetProc(_pvNextProc);
		}
	}

	/// <summary>
	/// The damage, dead, release and special steps each run a base routine every frame and move on
	/// when it returns false: to _pvNextProc, or to Kill for the dead step.
	/// </summary>
	private void Enm015_ProcDamage()
	{
		var hor	= Hor_ProcDamage(1);	// 即時モード

		if(hor == false)
		{
			Enm015_SetProc(_pvNextProc);
		}
	}
	
	private void Enm015_ProcDead()
	{
		var hor	= Hor_ProcDead();

		if(hor == false)
		{
			Kill();
		}
	}

	private void Enm015_ProcRelease()
	{
		var rel	= BtlEnm_ProcRelease(5);

		if(rel == false)
		{
			Enm015_SetProc(_pvNextProc);
		}
	}

	private void Enm015_ProcChange()
	{
	}
	
	// 特殊処理
	// 石に指定回数当たり、特定の処理を行う(石演出などは、falseを返している間継続します）
	private void Enm015_ProcSpecial()
	{
		var spe = BtlEnm_ProcSpecial(0, 5);

		if(spe == false)
		{
			Enm015_SetProc(_pvNextProc);
		}
	}

	#region ---- UG
	
	/// <summary>
	/// Parses Frq and FrqAtk, installs the animation table, seeds both attack timers, schedules the
	/// appear step with pvNextProc as its follow-up, places the enemy, puts collision to sleep,
	/// creates a hidden shadow and, for the boss variant, starts a boss battle and its gauge.
	/// </summary>
	private void Enm015_FuncInit (System.Action pvNextProc)
	{
		// int.Parse throws if either parameter is not an integer string.
		_penm_frq = int.Parse(_param[Params.Member.Frq]);
		_penm_frqAtk = int.Parse(_param[Params.Member.FrqAtk]);
		
		_cnt = 0;
		_phase = 0;

		_SE_015_footstep_Flag = false;

		_pvNextProc	= pvNextProc;
		
		BtlEnm_Init ();
		
		BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);

		BtlAnm_SetTable ( GetAnimTable(), ENM015_ANM_ID_MAX );
		BtlAnm_SetAnm(ENM015_ANM_ID_IDLE, 0);
		_anmID = ENM015_ANM_ID_IDLE;

		_transY = GetAnimTransY(_anmID);
		

		BtlEnm_SetFlipH ( false );

		_swgTimer = ENM015_SWING_NEXTTIME_1();
		_stpTimer = ENM015_STAMP_NEXTTIME_UG();

		G_Enm015UG_ShakeHdl = false;
		
		Enm015_SetProc ( this.Enm015_ProcAppear );
		
		// _obj must be set before Enm015_ShadowInit, which places the shadow at _obj.
		_obj = Get_ENM015UG_POS();

		_mShadow = null;
		_bShadowChange = false;
		
		BtlCol_Sleep ( true );

		Enm015_ShadowInit();

		if(_ver == ENM015_BOSS)
		{
			BtlMgr_SetBossBattle();
			BtlEnm_EntryGaugeBS();
		}
	}

	int BtlAnm_GetSeq()
	{
		return BtlAnm_GetFrame();
	}

	/// <summary>
	/// The footstep flag is reset in FuncInit and by S_FuncMain; the other three flags are reset at
	/// the start of each swing.
	/// </summary>
	bool _SE_015_footstep_Flag;
	bool _SE_015_voc_attack;
	bool _EFF_SWING_Flag;
	bool _SE_015_noseattack_Flag;

	// メインス
	private void S_FuncMain()
	{
		// ボスバトルゲージ
		if(_ver == ENM015_BOSS)
		{
			BtlMgr_GetBossBattleHP();
		}

		// Pending state is applied once here and then cleared. Damage adds the HP lost since the
		// last frame to _dmg; for example, _hpOld 500 and HP 420 add 80. Death puts collision to
		// sleep, hides the shadow and starts the dead step, and special starts the special step.
		if(mNextState != string.Empty)
		{
			mState = mNextState;

			switch(mState)
			{
			case ENM015.StateDamage:
				_dmg += _hpOld - BattleMonster.HP;
				break;

			case ENM015.StateDead:
	            BtlCol_Sleep ( true );
				Enm015_DispShadow(false);
	            
				Enm015_SetProc(this.Enm015_ProcDead);
				break;

			case ENM015.StateCatch:
			case ENM015.StateThrow:
				break;

			case ENM015.StateBlow:
				break;

			case ENM015.StateSpecial:
				// 石状態に移行するとき処理
				Enm015_SetProc(this.Enm015_ProcSpecial);
				break;

			}
			
			mNextState = string.Empty;
		}
		
		// Recorded after the state handling, so that the next damage state measures only the HP
		// lost since this frame.
		_hpOld = BattleMonster.HP;

        BtlEnm_Main ();

		// In battle sequence 2, with effects on and the idle animation playing, the footstep sound
		// plays once per idle loop when the frame reaches 108, and is re-armed when the frame
		// falls back below 108.
		if(BtlMgr_GetSeq() == 2 && !BtlEnm_IsEffOff() && _anmID == ENM015_ANM_ID_IDLE)
		{
			int _anmFrm = BtlAnm_GetSeq();
			
			if(_anmFrm >= 108)
			{
				if(!_SE_015_footstep_Flag)
				{
					BtlEnm_PlaySE(SoundManager.eSELabel.SE_015_footstep);
					_SE_015_footstep_Flag = true;
				}
			}
			else
			{
				_SE_015_footstep_Flag = false;
			}
		}

		// Delegate equality compares target and method, so this holds for every proc except the
		// special step; during that step _obj is not reset here.
		if(_pvProc != new System.Action(Enm015_ProcSpecial))
		{
			_obj = Get_ENM015UG_POS();
		}

		
		// The camera receives the shake offset only while a shake task is running.
		if(G_Enm015UG_ShakeHdl)
		{
			_camera.ShakeOffset = _shakeOffset;
		}

	}

	protected void S_FuncDraw ()
	{
		// The z of the offset is -_transY; for example, idle gives 0 and the stamp animations give
		// 418.5.
		Vector3 targetPos = new Vector3( ENM015_OFS_X, ENM015_OFS_Y, -_transY );

		BtlEnm_Draw ( targetPos );

		BtlEnm_SetFlipH ( false );
	}
	
	/// <summary>
	/// Wraps BattleDamage.SetStan for the current player and returns its result, which the stamp
	/// hit uses to decide whether to set PainFrame.
	/// </summary>
	bool BtlDmg_SetStun ( int span )
	{
		BattlePlayer btlPly = BattlePlayer.GetBattlePlayer;

		return BattleDamage.SetStan ( btlPly, span );
	}

	#endregion

    #region ObjectShadow

	private ObjectShadow _mShadow;

	private void Enm015_ShadowInit()
	{
		// The shadow is created hidden and placed at _obj; the appear step shows it.
		_mShadow = new ObjectShadow(ObjectShadow.eShadowSize.HUGE);
		Enm015_DispShadow(false);
		Enm015_UpdateShadow();
	}

	private void Enm015_UpdateShadow()
	{
		if(_mShadow != null) {
			_mShadow.UpdateShadow((Vector2)_obj);
		}
	}

	private void Enm015_DispShadow(bool bDisp)
	{
		if(_mShadow != null) {
			_mShadow.SetShow(bDisp);
		}
	}

	private void Enm015_ReleaseShadow()
	{
		if(_mShadow != null) {
			_mShadow.ReleaseShadow();
			_mShadow = null;
		}
	}
	#endregion

	static Dictionary<string, int> ws;

}
}
