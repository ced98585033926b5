using UnityEngine;

namespace mm
{
	/// <summary>
	/// The flat battle library the enemies call by name: object flags and facing, the battle
	/// manager's flags and boss gauge, the field's clip area, sounds and the angle and ellipse
	/// math, all done on the battle's own objects.
	/// </summary>
	public abstract partial class Monster : Rigidbody
	{
		/// <summary>
		/// End-of-animation modes for the table animations: Loop repeats, Warp jumps back to the
		/// first frame and stops.
		/// </summary>
		public enum BTLANM_EOA
		{
			Loop = BTLANM_EOA_LOOP,
			Warp = BTLANM_EOA_END,
		}

		public BattleMonster BattleMonster
		{
			get { return mBattleMonster; }
		}

		public AnimSprite Sprite
		{
			get { return mSprite; }
		}

		// Resistances and action rates (the battle object's copy of the parameter table)
		public int RegSla { get { return BattleMonster.RegSla; } set { BattleMonster.RegSla = value; } }
		public int RegPsy { get { return BattleMonster.RegPsy; } set { BattleMonster.RegPsy = value; } }
		public bool RegCatch { get { return BattleMonster.RegCatch; } set { BattleMonster.RegCatch = value; } }
		public bool RegBlow { get { return BattleMonster.RegBlow; } set { BattleMonster.RegBlow = value; } }
		public bool RegSlip { get { return BattleMonster.RegSlip; } set { BattleMonster.RegSlip = value; } }
		public bool RegStun { get { return BattleMonster.RegStun; } set { BattleMonster.RegStun = value; } }
		public bool RegAtkdown { get { return BattleMonster.RegAtkdown; } set { BattleMonster.RegAtkdown = value; } }
		public bool RegDefdown { get { return BattleMonster.RegDefdown; } set { BattleMonster.RegDefdown = value; } }
		public bool RegForward { get { return BattleMonster.RegForward; } set { BattleMonster.RegForward = value; } }
		public bool RegBack { get { return BattleMonster.RegBack; } set { BattleMonster.RegBack = value; } }
		public int Frq { get { return BattleMonster.Frq; } set { BattleMonster.Frq = value; } }
		public int FrqAtk { get { return BattleMonster.FrqAtk; } set { BattleMonster.FrqAtk = value; } }
		public int AgiAtk { get { return BattleMonster.AgiAtk; } set { BattleMonster.AgiAtk = value; } }

		// Monster flags (Dead, Idling) kept in mFlag.
		public uint GetFlag()
		{
			return mFlag;
		}

		public void SetFlag(Monster.Flag flag)
		{
			mFlag |= (uint)flag;
		}

		public void ResetFlag(Monster.Flag flag)
		{
			mFlag &= ~(uint)flag;
		}

		// ---------------------------------------------
		// Battle object

		public void BtlObj_SetFlag(uint flag)
		{
			BattleMonster.SetFlag((BattleObject.eFlag)flag);
		}

		public void BtlObj_ResFlag(uint flag)
		{
			BattleMonster.DeleteFlag((BattleObject.eFlag)flag);
		}

		public bool BtlObj_GetFlag(uint flag)
		{
			return BattleMonster.IsFlag((BattleObject.eFlag)flag);
		}

		public bool BtlObj_IsDirLt()
		{
			return BattleMonster.Dir == BattleObject.eBattleObjectDir.LEFT;
		}

		public bool BtlObj_IsDirRt()
		{
			return BattleMonster.Dir == BattleObject.eBattleObjectDir.RIGHT;
		}

		public void BtlObj_SetDirLt()
		{
			BtlObj_SetDirLt(BattleMonster);
		}

		public void BtlObj_SetDirRt()
		{
			BtlObj_SetDirRt(BattleMonster);
		}

		public void BtlObj_SetDirLt(BattleObject obj)
		{
			obj.Dir = BattleObject.eBattleObjectDir.LEFT;
		}

		public void BtlObj_SetDirRt(BattleObject obj)
		{
			obj.Dir = BattleObject.eBattleObjectDir.RIGHT;
		}

		// Turns to face the given x.
		public void BtlObj_LookPos(float x)
		{
			if (x < _obj_x)
			{
				BtlObj_SetDirLt();
			}
			else if (x > _obj_x)
			{
				BtlObj_SetDirRt();
			}
		}

		public void BtlObj_LookPos(Vector2 pos)
		{
			BtlObj_LookPos(pos.x);
		}

		// Dead or gone objects can no longer be hit or caught.
		public bool BtlObj_IsInvalid()
		{
			return BtlObj_IsInvalid(BattleMonster);
		}

		public bool BtlObj_IsInvalid(BattleObject obj)
		{
			return obj == null || obj.IsDead;
		}

		// Whether the object's body (its thickness across, its height up from the feet) meets the
		// box of the given half size around pos. A monster's box never takes the monster itself.
		public bool BtlObj_IsHit(BattleObject obj, Vector3 pos, Vector3 size)
		{
			if (BtlObj_IsInvalid(obj) || obj == BattleMonster)
			{
				return false;
			}
			Vector2 p = obj.ScreenPosition;
			float half = obj.Thick * 0.5f;
			return p.x + half > pos.x - size.x && p.x - half < pos.x + size.x
				&& p.y > pos.y - size.y && p.y - obj.Height < pos.y + size.y;
		}

		public bool BtlObj_OnField()
		{
			var field = BattleField.GetBattleField.GetClipField();
			return _obj_x >= field.ClipLeft && _obj_x <= field.ClipRight
				&& _obj_y >= field.ClipTop(_obj_x) && _obj_y <= field.ClipDown;
		}

		// The safe directions: bit n is set when the point of the ellipse of the given radius at
		// sector n (of 32, 11.25 degrees each) around pos lies inside the field.
		public int BtlObj_SafeMoveAngle(Vector3 pos, float radius, float flat)
		{
			int mask = 0;
			for (int i = 0; i < 32; i++)
			{
				Vector2 v = BtlMath_Ellipse_Deg(i * 11.25f, radius, flat);
				if (BtlFld_PointIn(new Vector2(pos.x + v.x, pos.y + v.y)))
				{
					mask |= 1 << i;
				}
			}
			return mask;
		}

		public bool TestFlag(Monster.Flag flag)
		{
			return (mFlag & (uint)flag) != 0;
		}

		public void BtlObj_SetFlag(BattleObject.eFlag flag)
		{
			BattleMonster.SetFlag(flag);
		}

		public void BtlObj_ResFlag(BattleObject.eFlag flag)
		{
			BattleMonster.DeleteFlag(flag);
		}

		public bool BtlObj_GetFlag(BattleObject.eFlag flag)
		{
			return BattleMonster.IsFlag(flag);
		}

		// ---------------------------------------------
		// Battle manager

		// The library's BTLMGR_FLG bits are the manager's flags except the battle-kind bits on top; the
		// direct kind keeps its own bit, as the manager's DIRECT_WIN (BtlMgr_DirectWin) ends the battle.
		private static int BtlMgr_ToFlag(uint flag)
		{
			uint ret = flag & 0x3fffffffu;
			if ((flag & BTLMGR_FLG_ONESIDE_BATTLE) != 0) ret |= (uint)BattleManager.eFlag.ONESIDE_BATTLE;
			if ((flag & BTLMGR_FLG_CHAIN_BATTLE) != 0) ret |= (uint)BattleManager.eFlag.CHAIN_BATTLE;
			return (int)ret;
		}

		public void BtlMgr_SetFlag(uint flag)
		{
			BattleManager.GetBattleManager.SetFlag((BattleManager.eFlag)BtlMgr_ToFlag(flag));
		}

		public void BtlMgr_ResFlag(uint flag)
		{
			BattleManager.GetBattleManager.DeleteFlag((BattleManager.eFlag)BtlMgr_ToFlag(flag));
		}

		public bool BtlMgr_GetFlag(uint flag)
		{
			return BattleManager.GetBattleManager.IsFlag((BattleManager.eFlag)BtlMgr_ToFlag(flag));
		}

		// The battle manager's flow (BattleManager.FLOW) by the state it runs; the monsters update
		// before the manager, so its start is the battle once its preparation has ended.
		public int BtlMgr_GetSeq()
		{
			switch (BattleManager.GetBattleManager.DebugStateString)
			{
			case "StartDirect":
				return BattleManager.GetBattleManager.IsPreparation ? (int)BattleManager.FLOW.START : (int)BattleManager.FLOW.BATTLE;
			case "Main":
				return (int)BattleManager.FLOW.BATTLE;
			case "SpecialDirect":
				return (int)BattleManager.FLOW.SPECIAL;
			case "PostBattle":
			case "EndDirect":
			case "FadeOut":
				return (int)BattleManager.FLOW.END;
			default:
				return (int)BattleManager.FLOW.START;
			}
		}

		public EMonsterSet BtlMgr_GetMonsterSet()
		{
			return BattleMonster.MonsterSet;
		}

		public bool BtlMgr_IsSpecial()
		{
			return BattleManager.GetBattleManager.IsSpecial();
		}

		public void BtlMgr_SetMode_Direct()
		{
			BtlMgr_SetFlag(BTLMGR_FLG_DIRECT_WIN);
		}

		// Ends the battle won at once, whatever enemies are left.
		public void BtlMgr_DirectWin()
		{
			BattleManager.GetBattleManager.SetFlag(BattleManager.eFlag.DIRECT_WIN);
		}

		// The boss gauge: the battle is won when its HP runs out. The boss is the gauge's
		// object (GAUGE_BS): its damage sets the gauge and it dies the boss's death.
		public void BtlMgr_SetBossBattle()
		{
			BtlMgr_SetBossBattle(BattleMonster.MaxHP, BattleMonster.HP);
			BtlObj_SetFlag(BTLOBJ_FLG_GAUGE_BS);
		}

		public void BtlMgr_SetBossBattle(int maxHP, int hp)
		{
			BattleParam param = BattleParam.GetBattleParam;
			param.IsBossBattle = true;
			param.BossMaxHP = maxHP;
			param.BossNowHP = hp;
			_BtlMgr_bossHP = BattleMonster.HP;
		}

		// The boss's HP at the gauge's last look (-1: none yet).
		private int _BtlMgr_bossHP = -1;

		// Watches the boss gauge: what the boss lost or regained since the last look moves it (a
		// GAUGE_BS object's damage sets the gauge itself).
		public int BtlMgr_GetBossBattleHP()
		{
			BattleParam param = BattleParam.GetBattleParam;
			if (_BtlMgr_bossHP >= 0 && !BtlObj_GetFlag(BTLOBJ_FLG_GAUGE_BS))
			{
				param.BossNowHP += BattleMonster.HP - _BtlMgr_bossHP;
			}
			_BtlMgr_bossHP = BattleMonster.HP;
			return param.BossNowHP;
		}

		public bool BtlMgr_IsBossBattleHP0()
		{
			return BattleParam.GetBattleParam.BossNowHP <= 0;
		}

		// Keeps the gauge from running out before the last form.
		public void BtlMgr_LimitBossBattleHP1()
		{
			BattleParam param = BattleParam.GetBattleParam;
			if (param.BossNowHP < 1)
			{
				param.BossNowHP = 1;
			}
			if (BattleMonster.HP < 1)
			{
				BattleMonster.HP = 1;
			}
		}

		// A boss that joins the battle later (a next form) is a gauge object too: its death takes it
		// off the boss list.
		public void BtlMgr_AddBossBattle()
		{
			BattleUtility.AddBossList(BattleMonster);
			BtlObj_SetFlag(BTLOBJ_FLG_GAUGE_BS);
		}

		public void BtlMgr_RemoveBossBattle()
		{
			BtlMgr_RemoveBossBattle(BattleMonster);
		}

		public void BtlMgr_RemoveBossBattle(BattleMonster monster)
		{
			BattleManager.GetBattleManager.BossList.Remove(monster);
		}

		public void BtlMgr_GainEnmHP(int value)
		{
			BattleManager.GetBattleManager.GainEnemyHP(BattleMonster, value);
		}

		public void BtlMgr_GainExpCore(int exp)
		{
			BattleManager.GetBattleManager.GainExpCore(exp);
		}

		// Moves the position by len in the direction of the angle (deg).
		public void BtlMgr_Move(ref Vector3 pos, float angle, float len)
		{
			float rad = BtlMath_DegToRad(angle);
			pos.x += Mathf.Cos(rad) * len;
			pos.y += Mathf.Sin(rad) * len;
		}

		// ---------------------------------------------
		// Field

		public float BtlFld_GetCenterX()
		{
			var field = BattleField.GetBattleField.GetClipField();
			return field.ClipLeft + field.ClipWidth * 0.5f;
		}

		public float BtlFld_GetCenterY(float x)
		{
			var field = BattleField.GetBattleField.GetClipField();
			return (field.ClipTop(x) + field.ClipDown) * 0.5f;
		}

		public float BtlFld_GetBaseX()
		{
			return BattleField.GetBattleField.GetClipField().ClipLeft;
		}

		public float BtlFld_GetBaseY(float x)
		{
			return BattleField.GetBattleField.GetClipField().ClipDown;
		}

		public float BtlFld_GetWidth()
		{
			return BattleField.GetBattleField.GetClipField().ClipWidth;
		}

		public float BtlFld_GetStageSizeX()
		{
			return BtlFld_GetWidth();
		}

		public float BtlFld_GetStageSizeY()
		{
			var field = BattleField.GetBattleField.GetClipField();
			return field.ClipDown - field.ClipTop(BtlFld_GetCenterX());
		}

		public bool BtlFld_PointIn(Vector2 pos)
		{
			var field = BattleField.GetBattleField.GetClipField();
			return pos.x >= field.ClipLeft && pos.x <= field.ClipRight
				&& pos.y >= field.ClipTop(pos.x) && pos.y <= field.ClipDown;
		}

		public bool BtlFld_PointIn(Vector3 pos)
		{
			return BtlFld_PointIn((Vector2)pos);
		}

		// The clip functions pull the value inside the field (less the margin) and say whether
		// it had to be moved.
		public bool BtlFld_ClipX(ref float x, float margin)
		{
			var field = BattleField.GetBattleField.GetClipField();
			float v = Mathf.Clamp(x, field.ClipLeft + margin, field.ClipRight - margin);
			bool clip = v != x;
			x = v;
			return clip;
		}

		public bool BtlFld_ClipPosX(ref float x, float margin)
		{
			return BtlFld_ClipX(ref x, margin);
		}

		public bool BtlFld_ClipY(ref float y, float margin, float x)
		{
			var field = BattleField.GetBattleField.GetClipField();
			float v = Mathf.Clamp(y, field.ClipTop(x) + margin, field.ClipDown - margin);
			bool clip = v != y;
			y = v;
			return clip;
		}

		public bool BtlFld_ClipPos(ref float x, ref float y, float w, float h)
		{
			bool clipX = BtlFld_ClipX(ref x, w);
			bool clipY = BtlFld_ClipY(ref y, h, x);
			return clipX || clipY;
		}

		public Vector3 BtlFld_ClipPos(Vector3 pos, float w, float h)
		{
			BtlFld_ClipPos(ref pos.x, ref pos.y, w, h);
			return pos;
		}

		// Keeps a point of an oval move inside the field.
		public Vector3 BtlFld_ReviseOvalVec(Vector3 v)
		{
			BtlFld_ClipPos(ref v.x, ref v.y, 0f, 0f);
			return v;
		}

		// Points the battle field's aim at the position.
		public void BtlFld_SetAim(Vector2 pos)
		{
			BattleManager.GetBattleManager.CommonTouchPosition = pos;
		}

		// ---------------------------------------------
		// Sound

		// The pan follows the battle x of the sound.
		private static Vector3 BtlSnd_Pos(float x)
		{
			return new Vector3(CalcCamera.PixelSizeToWorldSize(x), 0f, 0f);
		}

		public SoundObject BtlSnd_PlaySE(SoundManager.eSELabel id, float x)
		{
			return SoundManager.PlaySE3D(id, BtlSnd_Pos(x));
		}

		public SoundObject BtlSnd_PlaySE(SoundManager.eStreamLabel id)
		{
			return SoundManager.PlayStream(id);
		}

		public SoundObject BtlSnd_PlaySE_Disp(SoundManager.eSELabel id, float x)
		{
			return BtlSnd_PlaySE(id, x);
		}

		public SoundObject BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel id, float x)
		{
			return SoundManager.PlayStream(id);
		}

		public SoundObject BtlSnd_PlaySE_FixPan(SoundManager.eSELabel id)
		{
			return SoundManager.PlaySE(id);
		}

		private static SoundObject SndMgr_GetPlaying(SoundManager.eStreamLabel id)
		{
			SoundManager instance = SoundManager.GetSoundManager();
			return instance.GetPlaySE((int)id, instance.PlayStreamList);
		}

		public bool SndMgr_IsPlaying(SoundManager.eStreamLabel id)
		{
			return SndMgr_GetPlaying(id) != null;
		}

		public void SndMgr_StopSE(SoundManager.eStreamLabel id)
		{
			SoundObject playing = SndMgr_GetPlaying(id);
			if (playing != null)
			{
				playing.Stop();
			}
		}

		// ---------------------------------------------
		// Math

		public float BtlMath_DegToRad(float deg)
		{
			return deg * Mathf.Deg2Rad;
		}

		public float BtlMath_RadToDeg(float rad)
		{
			return rad * Mathf.Rad2Deg;
		}

		public float BtlMath_LengthP2_2D(Vector2 a, Vector2 b)
		{
			return (b - a).magnitude;
		}

		public float BtlMath_LengthP2_3D(Vector3 a, Vector3 b)
		{
			return (b - a).magnitude;
		}

		// Angle (rad) from a to b.
		public float BtlMath_AngleP2_2D(Vector2 a, Vector2 b)
		{
			return Mathf.Atan2(b.y - a.y, b.x - a.x);
		}

		public Vector2 BtlMath_CenterP2_2D(Vector2 a, Vector2 b)
		{
			return (a + b) * 0.5f;
		}

		// A step of the given speed from a toward b.
		public Vector2 BtlMath_InclineP2_2D(Vector2 a, Vector2 b, float speed)
		{
			Vector2 d = b - a;
			float len = d.magnitude;
			if (len == 0f)
			{
				return Vector2.zero;
			}
			return d * (speed / len);
		}

		public Vector3 BtlMath_InclineP2_3D(Vector3 a, Vector3 b, float speed)
		{
			Vector3 d = b - a;
			float len = d.magnitude;
			if (len == 0f)
			{
				return Vector3.zero;
			}
			return d * (speed / len);
		}

		// A point on the circle of the radius at the angle (deg).
		public Vector2 BtlMath_Circle_Deg(float deg, float radius)
		{
			float rad = BtlMath_DegToRad(deg);
			return new Vector2(Mathf.Cos(rad) * radius, Mathf.Sin(rad) * radius);
		}

		// A point on the ellipse whose height is the radius times flat, at the angle.
		public Vector2 BtlMath_Ellipse_Deg(float deg, float radius, float flat)
		{
			return BtlMath_Ellipse_Rad(BtlMath_DegToRad(deg), radius, flat);
		}

		public Vector2 BtlMath_Ellipse_Rad(float rad, float radius, float flat)
		{
			return new Vector2(Mathf.Cos(rad) * radius, Mathf.Sin(rad) * radius * flat);
		}

		// The frames it takes to go from pos to next at no more than speed a frame; move is set to
		// the even step that arrives on the last of them (zero when already there).
		public int BtlMath_LimitMoveByP2Speed_2D(ref Vector2 move, Vector2 pos, Vector2 next, float speed)
		{
			Vector2 d = next - pos;
			int frame = BtlMath_LimitFrame(d.magnitude, speed);
			move = (frame > 0) ? d / frame : Vector2.zero;
			return frame;
		}

		public int BtlMath_LimitMoveByP2Speed_2D(ref Vector3 move, Vector2 pos, Vector2 next, float speed)
		{
			Vector2 step = Vector2.zero;
			int frame = BtlMath_LimitMoveByP2Speed_2D(ref step, pos, next, speed);
			move.x = step.x;
			move.y = step.y;
			return frame;
		}

		public int BtlMath_LimitMoveByP2Speed_3D(ref Vector3 move, Vector3 pos, Vector3 next, float speed)
		{
			Vector3 d = next - pos;
			int frame = BtlMath_LimitFrame(d.magnitude, speed);
			move = (frame > 0) ? d / frame : Vector3.zero;
			return frame;
		}

		private static int BtlMath_LimitFrame(float len, float speed)
		{
			if (len <= 0f || speed <= 0f)
			{
				return 0;
			}
			return Mathf.CeilToInt(len / speed);
		}

		// The index whose share of the ratio table holds r (0..99).
		public int BtlMath_RatioIdx(int[] tbl, int num, int r)
		{
			int sum = 0;
			for (int i = 0; i < num; i++)
			{
				sum += tbl[i];
				if (r < sum)
				{
					return i;
				}
			}
			return num - 1;
		}

		// Points of the quadratic and cubic Bezier curves at t (0..1).
		public Vector3 BtlMath_BezierP3_3D(Vector3 p0, Vector3 p1, Vector3 p2, float t)
		{
			float u = 1f - t;
			return p0 * (u * u) + p1 * (2f * u * t) + p2 * (t * t);
		}

		public Vector2 BtlMath_BezierP4_2D(Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3, float t)
		{
			float u = 1f - t;
			return p0 * (u * u * u) + p1 * (3f * u * u * t) + p2 * (3f * u * t * t) + p3 * (t * t * t);
		}

		// The number of bits set.
		public static int MATH_CountPopulation(uint bits)
		{
			int count = 0;
			for (; bits != 0; bits &= bits - 1)
			{
				count++;
			}
			return count;
		}
	}
}
