using UnityEngine;

namespace mm
{
	/// <summary>
	/// The light battle objects the enemies move on their own (a doll, a thrown body): a position
	/// with its height in z, a fall speed and its gravity, and the facing, moved the way the
	/// battle objects are.
	/// </summary>
	public abstract partial class Monster : Rigidbody
	{
		// BTLOBJ.dir counts eighths of a turn from the right: 4 faces left.
		private const int BTLOBJ_DIR_RT = 0;
		private const int BTLOBJ_DIR_LT = 4;

		public void BtlObj_Init(ref BTLOBJ obj)
		{
			obj.pos = Vector3.zero;
			obj.gv = 0f;
			obj.gva = BTLENM_GVA;
			obj.ma = BTLENM_MA;
			obj.dir = BTLOBJ_DIR_LT;
		}

		// One frame of fall: the height drops by the fall speed, which grows by the gravity up
		// to the battle objects' cap; on the ground it stops.
		public void BtlObj_Phys(ref BTLOBJ obj)
		{
			float dt = GetDeltaTime;
			obj.pos.z -= obj.gv * dt;
			obj.gv += obj.gva * dt;
			if (obj.gv > BattleObject.cObjectGravityMax)
			{
				obj.gv = BattleObject.cObjectGravityMax;
			}
			if (obj.pos.z <= 0f && obj.gv > 0f)
			{
				obj.pos.z = 0f;
				obj.gv = 0f;
			}
		}

		// A jump that comes back down after the given frames.
		public void BtlObj_SetGrv(ref BTLOBJ obj, int frame)
		{
			obj.gv = -obj.gva * frame * 0.5f;
		}

		public void BtlObj_LookPos(ref BTLOBJ obj, float x)
		{
			if (x < obj.pos.x)
			{
				obj.dir = BTLOBJ_DIR_LT;
			}
			else if (x > obj.pos.x)
			{
				obj.dir = BTLOBJ_DIR_RT;
			}
		}

		public bool BtlObj_IsDirLt(BTLOBJ obj)
		{
			return obj.dir > 2 && obj.dir < 6;
		}

		public bool BtlObj_IsDirRt(BTLOBJ obj)
		{
			return !BtlObj_IsDirLt(obj);
		}

		// The frames the object takes to land from its height at its fall speed and gravity.
		public int BtlObj_GetFallFrame(BattleObject obj)
		{
			float z = obj.ZOffset;
			float g = obj.Gravity;
			int frame = 0;
			while (z > 0f && frame < 600)
			{
				z -= g;
				g = Mathf.Min(g + obj.GravityCof, BattleObject.cObjectGravityMax);
				frame++;
			}
			return frame;
		}

		// Drops what the battle object was asked to do.
		public void BtlObj_ClearState()
		{
			BattleMonster.GetRequest();
			BattleMonster.Gravity = 0f;
		}

		public void BtlMgr_Move(ref float x, ref float y, float angle, float len)
		{
			float rad = BtlMath_DegToRad(angle);
			x += Mathf.Cos(rad) * len;
			y += Mathf.Sin(rad) * len;
		}
	}
}
