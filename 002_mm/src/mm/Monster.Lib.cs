/*
 * Thin adapters for the enemy scripts: eFlag overloads cast to uint, a flag read on any object
 * that tolerates null, SE play and stop looked up in the sound manager's SE list, Bezier points
 * from arrays, and the battle manager's obstacle list. Most members forward to overloads elsewhere
 * in Monster, so the argument's type at the call site picks which list or sound path is used.
 */
using UnityEngine;

namespace mm
{
	/// <summary>
	/// The rest of the battle library the enemies call: the enemy flags given as battle-object
	/// flags, another object's flags, SE labels played and stopped, Bezier curves given as point
	/// tables, and the obstacles on the field.
	/// </summary>
	public abstract partial class Monster : Rigidbody
	{
		// The parameter IDs of the monsters ENM026 stands for (their EMonster numbers).
		public static class ParamID
		{
			/// <summary>
			/// Each constant equals the number in its name, fifty of them from 66 to 115 with no
			/// gaps.
			/// </summary>
			public const int ID_ENM_066 = 66;
			public const int ID_ENM_067 = 67;
			public const int ID_ENM_068 = 68;
			public const int ID_ENM_069 = 69;
			public const int ID_ENM_070 = 70;
			public const int ID_ENM_071 = 71;
			public const int ID_ENM_072 = 72;
			public const int ID_ENM_073 = 73;
			public const int ID_ENM_074 = 74;
			public const int ID_ENM_075 = 75;
			public const int ID_ENM_076 = 76;
			public const int ID_ENM_077 = 77;
			public const int ID_ENM_078 = 78;
			public const int ID_ENM_079 = 79;
			public const int ID_ENM_080 = 80;
			public const int ID_ENM_081 = 81;
			public const int ID_ENM_082 = 82;
			public const int ID_ENM_083 = 83;
			public const int ID_ENM_084 = 84;
			public const int ID_ENM_085 = 85;
			public const int ID_ENM_086 = 86;
			public const int ID_ENM_087 = 87;
			public const int ID_ENM_088 = 88;
			public const int ID_ENM_089 = 89;
			public const int ID_ENM_090 = 90;
			public const int ID_ENM_091 = 91;
			public const int ID_ENM_092 = 92;
			public const int ID_ENM_093 = 93;
			public const int ID_ENM_094 = 94;
			public const int ID_ENM_095 = 95;
			public const int ID_ENM_096 = 96;
			public const int ID_ENM_097 = 97;
			public const int ID_ENM_098 = 98;
			public const int ID_ENM_099 = 99;
			public const int ID_ENM_100 = 100;
			public const int ID_ENM_101 = 101;
			public const int ID_ENM_102 = 102;
			public const int ID_ENM_103 = 103;
			public const int ID_ENM_104 = 104;
			public const int ID_ENM_105 = 105;
			public const int ID_ENM_106 = 106;
			public const int ID_ENM_107 = 107;
			public const int ID_ENM_108 = 108;
			public const int ID_ENM_109 = 109;
			public const int ID_ENM_110 = 110;
			public const int ID_ENM_111 = 111;
			public const int ID_ENM_112 = 112;
			public const int ID_ENM_113 = 113;
			public const int ID_ENM_114 = 114;
			public const int ID_ENM_115 = 115;
		}

		/// <summary>
		/// The eFlag overloads only cast to uint and pass on to the uint overloads, so both
		/// spellings set, clear and read the same bits.
		/// </summary>
		public void BtlEnm_SetFlag(BattleObject.eFlag stat)
		{
			BtlEnm_SetFlag((uint)stat);
		}

		public void BtlEnm_SetFlag(Monster monster, BattleObject.eFlag stat)
		{
			BtlEnm_SetFlag(monster, (uint)stat);
		}

		public void BtlEnm_ResFlag(BattleObject.eFlag stat)
		{
			BtlEnm_ResFlag((uint)stat);
		}

		public bool BtlEnm_GetFlag(BattleObject.eFlag stat)
		{
			return BtlEnm_GetFlag((uint)stat);
		}

		/// <summary>
		/// Unlike the flag reads on BattleMonster, a null object answers false instead of throwing.
		/// </summary>
		public bool BtlObj_GetFlag(BattleObject obj, uint flag)
		{
			return obj != null && obj.IsFlag((BattleObject.eFlag)flag);
		}

		// ---------------------------------------------
		// Sound (SE labels)

		public SoundObject BtlSnd_PlaySE_Disp(int id, float x)
		{
			// The int is cast straight to eSELabel, so the SE is panned by x through BtlSnd_Pos,
			// like the label overload.
			return BtlSnd_PlaySE((SoundManager.eSELabel)id, x);
		}

		public SoundObject BtlSnd_PlaySE(SoundManager.eStreamLabel id, float x)
		{
			// x is ignored: streams play with no pan, the same as the overload without x.
			return SoundManager.PlayStream(id);
		}

		private static SoundObject SndMgr_GetPlaying(SoundManager.eSELabel id)
		{
			SoundManager instance = SoundManager.GetSoundManager();
			// SE labels are searched in PlaySEList and stream labels in PlayStreamList, so the
			// label's type decides which list IsPlaying and StopSE look in.
			return instance.GetPlaySE((int)id, instance.PlaySEList);
		}

		public bool SndMgr_IsPlaying(SoundManager.eSELabel id)
		{
			return SndMgr_GetPlaying(id) != null;
		}

		public void SndMgr_StopSE(SoundManager.eSELabel id)
		{
			SoundObject playing = SndMgr_GetPlaying(id);
			// Stopping a label that isn't playing does nothing.
			if (playing != null)
			{
				playing.Stop();
			}
		}

		// ---------------------------------------------
		// Math (curves from a point table)

		public Vector3 BtlMath_BezierP3_3D(Vector3[] p, float t)
		{
			// The table needs at least three points (four for the cubic). Later entries are
			// ignored, and a shorter array throws IndexOutOfRangeException.
			return BtlMath_BezierP3_3D(p[0], p[1], p[2], t);
		}

		public Vector2 BtlMath_BezierP4_2D(Vector2[] p, float t)
		{
			return BtlMath_BezierP4_2D(p[0], p[1], p[2], p[3], t);
		}

		// ---------------------------------------------
		// Obstacles

		public int BtlObs_GetEntryNum()
		{
			return BattleManager.GetBattleManager.ObstacleList.Count;
		}

		public BattleObs BtlObs_GetEntry(int idx)
		{
			// An entry that isn't a BattleObs comes back as null.
			return BattleManager.GetBattleManager.ObstacleList[idx] as BattleObs;
		}

		public BattleObs BtlObs_Entry(int id, Vector3 pos)
		{
			return BattleObs.EntryBattleObs((ObstacleData.eObstacleType)id, pos);
		}

		// Hands each obstacle of the type (-1: every type) to pfunc with the count so far; the
		// ones it answers true for are counted.
		public int BtlObs_CallBackObsByType(ObstacleData.eObstacleType type, System.Func<int, BattleObs, bool> pfunc)
		{
			// pfunc receives the number of obstacles accepted so far. If three matching obstacles
			// answer true, false, true, they see 0, 1, 1 and the result is 2.
			int cnt = 0;
			foreach (BattleObject obj in BattleManager.GetBattleManager.ObstacleList)
			{
				BattleObs obs = obj as BattleObs;
				// Entries that aren't BattleObs are skipped without calling pfunc.
				if (obs == null)
				{
					continue;
				}
				if ((int)type == -1 || obs.ObstacleType == type)
				{
					if (pfunc(cnt, obs))
					{
						cnt++;
					}
				}
			}
			return cnt;
		}
	}
}
