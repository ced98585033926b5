using System.Collections.Generic;
using UnityEngine;

namespace mm
{
	/// <summary>
	/// What the forms of the third boss (BOSS03_00 to BOSS03_04) share: the prefabs, the hand-over
	/// from one form to the next, the forbidden noise (kindan) the boss throws into the battle as
	/// badges, and the flash, rush and catch effects.
	/// </summary>
	public class BOSS03
	{
		public BOSS03(Monster monster)
		{
			mInstance = this;
			mMonster = monster;
		}

		private static BOSS03 mInstance = null;
		public static BOSS03 GetInstance { get { return mInstance; } }
		private Monster mMonster = null;

		// Carried-over parameters
		public struct BOSS03_SEQCHG_PARAM
		{
			public Monster enm;
			public int seqID;
		}

		public struct BOSS03_SEQ1_CONNECT
		{
			public bool isToSeq2;
			public int cntTotalKill;
			public int cntKill;
		}

		public struct BOSS03_SEQ2_CONNECT
		{
			public float timerNoisAttk;
		}

		public struct BOSS03_SEQ4_CONNECT
		{
		}

		public string[] PrefabName = {
			"Prefabs/Boss/Boss03",
			"Prefabs/Boss/Boss03a",
			"Prefabs/Boss/Boss03b",
			"Prefabs/Boss/Boss03c",
		};
		public string[] PrefabNameMad = {
			"Prefabs/Boss/Boss03_Ex",
			"Prefabs/Boss/Boss03a_Ex",
			"Prefabs/Boss/Boss03b_Ex",
			"Prefabs/Boss/Boss03c_Ex",
		};

		public string GetPrefabName(int id)
		{
			return GetPrefabName(id, false);
		}

		public string GetPrefabName(int id, bool isMad)
		{
			return isMad ? PrefabNameMad[id] : PrefabName[id];
		}

		private AnimSprite[] mSpr = null;
		/// <summary>
		/// Loads the prefabs once, for every form to share.
		/// </summary>
		public void SetupSprite()
		{
			if (mSpr == null)
			{
				mSpr = new AnimSprite[PrefabName.Length];
				for (int i = 0; i < PrefabName.Length; i++)
				{
					mMonster.BtlAnm_Entry(ref mSpr[i], PrefabName[i]);
				}
			}
		}

		// Per-frame offsets of the lion's animations; no frame is moved.
		public Monster.BTLANM_OFFSET[] Boss03_11_1_Offset = { new Monster.BTLANM_OFFSET(-1, 0f, 0f) };
		public Monster.BTLANM_OFFSET[] Boss03_11_2_Offset = { new Monster.BTLANM_OFFSET(-1, 0f, 0f) };
		public Monster.BTLANM_OFFSET[] Boss03_11_4_Offset = { new Monster.BTLANM_OFFSET(-1, 0f, 0f) };
		public Monster.BTLANM_OFFSET[] Boss03_11_5_Offset = { new Monster.BTLANM_OFFSET(-1, 0f, 0f) };
		public Monster.BTLANM_OFFSET[] Boss03_02_11_Offset = { new Monster.BTLANM_OFFSET(-1, 0f, 0f) };

		// ---------------------------------------------
		// Progress switching

		// The form each sequence brings in; the human form comes back as its next version.
		private static readonly EMonster[] S_seqForm = {
			EMonster.Boss03_00_a, EMonster.Boss03_01_a, EMonster.Boss03_02_a, EMonster.Boss03_03_a, EMonster.Boss03_04_a,
		};
		private int _seq1Count;

		/// <summary>
		/// Brings in the form of the sequence where the calling form stands; the caller then
		/// leaves by itself.
		/// </summary>
		public Monster Boss03_SeqChg_Entry(BOSS03_SEQCHG_PARAM param)
		{
			EMonster id = S_seqForm[param.seqID];
			if (param.seqID == 1)
			{
				id = (EMonster)((int)EMonster.Boss03_01_a + Mathf.Min(_seq1Count, 2));
				_seq1Count++;
			}
			Monster enm = param.enm.BtlEnm_EntryTask((int)id, param.enm._obj);
			if (enm != null)
			{
				enm.Orient = param.enm.Orient;
			}
			return enm;
		}

		// A random place inside the field, away from its edges.
		public void Boss03_SetPosRand(ref Vector3 pos)
		{
			var field = BattleField.GetBattleField.GetClipField();
			pos.x = mMonster.Randf(field.ClipLeft + POS_MARGIN_X, field.ClipRight - POS_MARGIN_X);
			pos.y = mMonster.Randf(field.ClipTop(pos.x) + POS_MARGIN_Y, field.ClipDown - POS_MARGIN_Y);
		}

		private const float POS_MARGIN_X = 96f;
		private const float POS_MARGIN_Y = 48f;
		private const int SIMPLE_FLASH_FRAME = 16;

		// The screen flashes white and clears.
		public void Boss03_SimpleFlashIn(int bri)
		{
			mMonster.EasyFade_Set(Monster.EASYFADE_MODE_INSTANT, bri, 1f);
		}

		// True while the flash is still clearing.
		public bool Boss03_SimpleFlashOut(int cnt)
		{
			return cnt < SIMPLE_FLASH_FRAME;
		}

		// ---------------------------------------------
		// Forbidden noise management

		private class Kindan
		{
			public EMonster id;
			public Monster enm;
			public bool await;
			public bool fly;
		}

		private List<Kindan> _kindan = null;
		private bool _kindanReappear;
		private bool _kindanBlackBall;
		private System.Action<int> _kindanDeadCallback;

		public bool Boss03_KindanMgr_IsInit()
		{
			return _kindan != null;
		}

		/// <summary>
		/// The kindan are the other enemies of the battle's set; each waits to be thrown in.
		/// </summary>
		public void Boss03_KindanMgr_Init(Monster enm)
		{
			mMonster = enm;
			_kindan = new List<Kindan>();
			foreach (BattleMonster obj in BattleManager.GetBattleManager.EnemyList)
			{
				if (obj.Monster == null || S_IsBoss03(obj.Monster))
				{
					continue;
				}
				_kindan.Add(new Kindan { id = obj.MonsterId, enm = obj.Monster, await = false });
			}
		}

		private static bool S_IsBoss03(Monster enm)
		{
			return enm is BOSS03_00 || enm is BOSS03_01 || enm is BOSS03_02 || enm is BOSS03_03 || enm is BOSS03_04;
		}

		private static bool S_IsAlive(Kindan k)
		{
			return k.enm != null && k.enm.BattleMonster != null && !k.enm.BattleMonster.IsDead
				&& (k.enm.GetFlag() & (uint)Monster.Flag.Dead) == 0;
		}

		// isBlackBall: the black balls may be used and the dead kindan don't come back.
		public void Boss03_KindanMgr_ResetAppeared(bool isBlackBall)
		{
			_kindanBlackBall = isBlackBall;
			_kindanReappear = !isBlackBall;
			Boss03_KindanMgr_Update();
		}

		public void Boss03_KindanMgr_SetDeadKindanCallback(System.Action<int> callback)
		{
			_kindanDeadCallback = callback;
		}

		// Dead kindan wait to be thrown in again while they may reappear.
		private void Boss03_KindanMgr_Update()
		{
			if (_kindan == null)
			{
				return;
			}
			int dead = 0;
			foreach (Kindan k in _kindan)
			{
				if (k.enm != null && !S_IsAlive(k))
				{
					k.enm = null;
					dead++;
				}
				if (k.enm == null && !k.await && !k.fly && _kindanReappear)
				{
					k.await = true;
				}
			}
			if (dead > 0 && _kindanDeadCallback != null)
			{
				_kindanDeadCallback(dead);
			}
		}

		public int Boss03_KindanMgr_AwaitKindanCnt()
		{
			Boss03_KindanMgr_Update();
			int num = 0;
			if (_kindan != null)
			{
				foreach (Kindan k in _kindan)
				{
					if (k.await) num++;
				}
			}
			return num;
		}

		public int Boss03_GetKindanEnmEntryNum()
		{
			int num = 0;
			if (_kindan != null)
			{
				foreach (Kindan k in _kindan)
				{
					if (S_IsAlive(k)) num++;
				}
			}
			return num;
		}

		public bool Boss03_KindanMgr_IsDeadAll()
		{
			return Boss03_GetKindanEnmEntryNum() == 0 && Boss03_KindanMgr_AwaitKindanCnt() == 0;
		}

		public void Boss03_KindanMgr_DeadAll()
		{
			if (_kindan == null)
			{
				return;
			}
			foreach (Kindan k in _kindan)
			{
				if (S_IsAlive(k))
				{
					k.enm.Kill();
				}
				k.enm = null;
				k.await = false;
			}
		}

		// The boss takes in the black balls: the kindan left dead stay dead.
		public void Boss03_KindanMgr_SetBlackBallAbsor()
		{
			if (_kindan == null || !_kindanBlackBall)
			{
				return;
			}
			_kindanReappear = false;
			foreach (Kindan k in _kindan)
			{
				k.await = false;
			}
		}

		// True when every live kindan stands in its idle animation.
		public bool Boss03_KindanMgr_AllAnmIdle()
		{
			if (_kindan == null)
			{
				return true;
			}
			foreach (Kindan k in _kindan)
			{
				if (S_IsAlive(k) && k.enm.Sprite != null && k.enm.Sprite.CurAnimIndex != 0)
				{
					return false;
				}
			}
			return true;
		}

		// ---------------------------------------------
		// Badge throw

		private bool _throwBadgeMad;

		// Throws one badge for the first waiting kindan; where it lands the kindan comes back.
		public void Boss03_SetThrowBadge(Monster enm, int type)
		{
			if (_kindan == null)
			{
				return;
			}
			foreach (Kindan k in _kindan)
			{
				if (!k.await)
				{
					continue;
				}
				k.await = false;
				k.fly = true;
				Vector3 pos = enm._obj;
				Boss03_SetPosRand(ref pos);
				new Badge(this, enm, enm._obj, pos, k);
				return;
			}
		}

		public void Boss03_SetThrowBadgeLion(Monster enm)
		{
			Boss03_SetThrowBadge(enm, 1);
		}

		public void Boss03_SetThrowBadgeMadFlag(bool flag)
		{
			_throwBadgeMad = flag;
		}

		// A badge thrown at the player with the given speed; it hits while the mad throw lasts.
		public void Boss03_SetThrowBadgeMad(Monster enm, Vector2 spd, float ang, int frame)
		{
			Vector2 v = enm.BtlMath_Circle_Deg(ang, spd.magnitude);
			Vector3 to = enm._obj + new Vector3(v.x * frame, v.y * frame, 0f);
			new Badge(this, enm, enm._obj, to, null, frame);
		}

		class Badge : Fiber
		{
			private const int FLY_FRAME = 30;

			public Badge(BOSS03 common, Monster monster, Vector3 from, Vector3 to, Kindan kindan)
				: this(common, monster, from, to, kindan, FLY_FRAME)
			{
			}

			public Badge(BOSS03 common, Monster monster, Vector3 from, Vector3 to, Kindan kindan, int frame)
			{
				MonsterManager.Instance.FiberManager.Attach(this);
				mCommon = common;
				mMonster = monster;
				_from = from;
				_to = to;
				_kindan = kindan;
				_frame = frame;
				_atk = new BattleObject.AttackParam();
				_atk.AttackUp = 100;
				_atk.AttackDown = 100;
				mMonster.BtlAnm_Entry(ref _anm, mCommon.GetPrefabName(0), 0);
				Next(0, S_FuncMain);
				Next(1, S_FuncDraw);
			}

			protected override void settle()
			{
				mMonster.BtlAnm_Leave(ref _anm);
			}

			private void S_FuncMain()
			{
				_cnt += mMonster.GetDeltaTime;
				_pos = Vector3.Lerp(_from, _to, Mathf.Clamp01(_cnt / _frame));
				if (_kindan == null && mCommon._throwBadgeMad && !_hit)
				{
					_hit = mMonster.BtlDmgEnm_LocateID(DamageParam.eDamageID.PHYSICS_S, _atk, _pos) != Monster.BTLDMG_RET_NULL;
				}
				if (_cnt < _frame)
				{
					return;
				}
				if (_kindan != null)
				{
					_kindan.enm = mMonster.BtlEnm_EntryTask((int)_kindan.id, _to);
					_kindan.fly = false;
				}
				Kill();
			}

			private void S_FuncDraw()
			{
				mMonster.BtlAnm_SetPos(_anm, _pos);
				mMonster.BtlAnm_Draw(_anm);
			}

			private BOSS03 mCommon;
			private Monster mMonster;
			private AnimSprite _anm;
			private BattleObject.AttackParam _atk;
			private Kindan _kindan;
			private Vector3 _from;
			private Vector3 _to;
			private Vector3 _pos;
			private float _cnt;
			private int _frame;
			private bool _hit;
		}

		// ---------------------------------------------
		// Effects

		// An effect sprite that plays once where it is put (or follows the monster) and leaves.
		class Eff : Fiber
		{
			public Eff(BOSS03 common, Monster monster, int anim, bool follow)
			{
				MonsterManager.Instance.FiberManager.Attach(this);
				mMonster = monster;
				_follow = follow;
				_pos = monster._obj;
				monster.BtlAnm_Entry(ref _anm, common.GetPrefabName(0), anim);
				Next(0, S_FuncMain);
				Next(1, S_FuncDraw);
			}

			public bool IsEnd { get { return _end; } }

			protected override void settle()
			{
				_end = true;
				mMonster.BtlAnm_Leave(ref _anm);
			}

			private void S_FuncMain()
			{
				if (_follow)
				{
					_pos = mMonster._obj;
				}
				if (mMonster.BtlAnm_IsEnd(_anm))
				{
					Kill();
				}
			}

			private void S_FuncDraw()
			{
				mMonster.BtlAnm_SetPos(_anm, _pos);
				mMonster.BtlAnm_Draw(_anm);
			}

			private Monster mMonster;
			private AnimSprite _anm;
			private Vector3 _pos;
			private bool _follow;
			private bool _end;
		}

		private const int EFF_ANM_SHOT = 10;
		private const int EFF_ANM_RUSH = 11;
		private const int EFF_ANM_NOIS = 12;
		private const int EFF_ANM_CATCH_SIGN = 13;
		private const int EFF_ANM_CATCH_POSTURE = 14;
		private const int EFF_ANM_CATCH = 15;

		private Eff _effRush;
		private Eff _effCatch;

		public void Boss03_SetShotEff(Monster enm, int ver)
		{
			new Eff(this, enm, EFF_ANM_SHOT, false);
		}

		public void Boss03_EffRush_Entry(Monster enm, AnimSprite spr)
		{
			Boss03_EffRush_Kill();
			_effRush = new Eff(this, enm, EFF_ANM_RUSH, true);
		}

		public void Boss03_EffRush_Kill()
		{
			if (_effRush != null)
			{
				_effRush.Kill();
				_effRush = null;
			}
		}

		// The noise strikes the player where they stand.
		public void Boss03_NoisAttk_Entry()
		{
			new Eff(this, mMonster, EFF_ANM_NOIS, false);
			mMonster.BtlDmgEnm_LocateID(DamageParam.eDamageID.PHYSICS_M, mMonster._ply);
		}

		private void Boss03_CatchEff_Entry(Monster enm, int anim)
		{
			Boss03_CatchEff_Clear();
			_effCatch = new Eff(this, enm, anim, true);
		}

		public void Boss03_CatchEffSign_Entry(Monster enm)
		{
			Boss03_CatchEff_Entry(enm, EFF_ANM_CATCH_SIGN);
		}

		public bool Boss03_CatchEffSign_IsEnd()
		{
			return _effCatch == null || _effCatch.IsEnd;
		}

		public void Boss03_CatchEffPosture_Entry(Monster enm)
		{
			Boss03_CatchEff_Entry(enm, EFF_ANM_CATCH_POSTURE);
		}

		public void Boss03_CatchEffCatch_Entry(Monster enm)
		{
			Boss03_CatchEff_Entry(enm, EFF_ANM_CATCH);
		}

		// The player is held: the catch effect stays until cleared.
		public void Boss03_CatchEff_Set()
		{
			BattlePlayer.GetBattlePlayer.SetFlag(BattleObject.eFlag.CATCH);
		}

		public void Boss03_CatchEff_Clear()
		{
			if (_effCatch != null)
			{
				_effCatch.Kill();
				_effCatch = null;
			}
			BattlePlayer.GetBattlePlayer.DeleteFlag(BattleObject.eFlag.CATCH);
		}

		// The held player is let go and drops to the ground.
		public void Boss03_SetFallPly(Monster enm)
		{
			BattleObject ply = BattlePlayer.GetBattlePlayer;
			ply.DeleteFlag(BattleObject.eFlag.CATCH);
			ply.ZOffset = 0f;
		}
	}
}
