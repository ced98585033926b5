/*
 * Declares value-type parameter sets nested in Monster for its shot patterns, one struct per
 * pattern. Each carries a BTLENMSHOT reference for the shot it drives, plus that pattern's numeric
 * settings in int, float or vector fields. Because these are structs, assigning one copies its
 * fields, so changing a copy does not alter the stored original.
 */
using UnityEngine;
using System.Collections.Generic;

namespace mm
{
	public abstract partial class Monster : Rigidbody
	{
		protected struct SHOT_LASERSUB
		{
			public Monster.BTLENMSHOT laser;

			/// <summary>
			/// List is a reference type, so every copy of this struct points at the same list, and
			/// items added or removed through any copy show in all of them.
			/// </summary>
			public List<Monster.Shot_RootSub> list;

			public int index;

			public int joint;

			public int size;

			public float maxSize;

			public float speed;

			public int lsrWait;
		}

		protected struct SHOT_MACHINEGUN
		{
			public Monster.BTLENMSHOT shot;

			public float spd;

			public int num;

			public int rel;

			public int shotPtn;

			public bool isRot;

			public int angle;

			public bool isLostChk;
		}

		protected struct SHOT_OPTION
		{
			public Monster.BTLENMSHOT shot;

			public float spd;

			public int cnt;

			public int thick;

			public int height;

			public int ground;
		}

		/// <summary>
		/// Holds two parallel groups of settings, the fields ending in R and those ending in S,
		/// each with its own shot, speed, angle, spread and count; rel is the only field outside
		/// both groups.
		/// </summary>
		protected struct SHOT_RAPIDSLOW
		{
			public Monster.BTLENMSHOT shotR;

			public float spdR;

			public float angleR;

			public float spreadR;

			public int numR;

			public Monster.BTLENMSHOT shotS;

			public float spdS;

			public float angleS;

			public float spreadS;

			public int numS;

			public int rel;
		}

		protected struct SHOT_ROOTLASER
		{
			public Monster.BTLENMSHOT shot;

			public int shot_seq;

			public Monster.BTLENMSHOT root;

			public int root_seq;

			public int joint;

			public int rtStart;

			public int size;

			public Vector2 min;

			public Vector2 max;

			public float speed;

			public int wait;

			public int lsrWait;

			public int rtMov;

			public int sndIdx1;

			public int sndIdx2;
		}

		protected struct SHOT_ROOTSUB
		{
			public Monster.BTLENMSHOT root;

			public List<Monster.Shot_RootSub> list;

			public int dir;

			public Vector3 pos;

			public Vector2 size;
		}

		/// <summary>
		/// Here spd is a Vector3, unlike the single float spd in most other structs.
		/// </summary>
		protected struct SHOT_SINGLE
		{
			public Monster.BTLENMSHOT shot;

			public Vector3 spd;

			public bool isHit2D;

			public bool isRot;

			public int angle;
		}

		protected struct SHOT_SPIRAL
		{
			public Monster.BTLENMSHOT shot;

			public float angle;

			public float spd;

			public float acl;

			public float curve;

			public float flat;
		}

		protected struct SHOT_SPLIT
		{
			/// <summary>
			/// Holds two shot references side by side; SHOT_SPLITCHILD below also has a dec field
			/// and a Vector3 speed.
			/// </summary>
			public Monster.BTLENMSHOT shotP;

			public Monster.BTLENMSHOT shotC;

			public Vector3 pos;

			public int time;

			public int wait;

			public int num;

			public float adh;

			public float adv;

			public float dec;

			public float flat;
		}

		protected struct SHOT_SPLITCHILD
		{
			public Monster.BTLENMSHOT shot;

			public Vector3 spd;

			public float dec;
		}

		protected struct SHOT_WAVE
		{
			public Monster.BTLENMSHOT shot;

			public int angle;

			public float spd;

			public float shake;

			public int shspd;
		}

		protected struct SHOT_WINDMILL
		{
			public Monster.BTLENMSHOT shot;

			public float spd;

			public float agl;

			public float spn;

			public int way;

			public int rel;

			public int num;

			public float flat;
		}
	}

}
