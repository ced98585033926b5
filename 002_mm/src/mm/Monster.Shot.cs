/*
 * Starts the enemy shot patterns: each Entry method copies its arguments into the pattern's
 * parameter struct and constructs the matching Shot_ fiber with this monster, keeping no reference
 * to it, since, as Shot_Burst shows, the constructor attaches the fiber to MonsterManager's
 * FiberManager, which then drives it. Shot_Burst moves its parent shot and throws rings of
 * children back through BtlEnmShot_SplitChild_Entry. Monster-wide state ties some patterns to
 * their callers: the blossom hit flag, the generator count behind BtlEnmShot_Generator_IsBusy, and
 * the root segment lists that the RootSub and LaserSub entries share.
 */
using UnityEngine;
using System.Collections.Generic;

namespace mm
{
	/// <summary>
	/// The entries of the enemy shot patterns: each fills its pattern's parameters and starts the
	/// pattern's fiber, which moves the bullets each frame and hits the player through the damage
	/// calls.
	/// </summary>
	public abstract partial class Monster : Rigidbody
	{
		/// <summary>
		/// End-of-animation keys kept in a shot's eoa. BindKillAll plays the animation once and
		/// ends it, as a root segment does.
		/// </summary>
		public static class EndOfAerialFlag
		{
			public const int BindKillAll = BTLANM_EOA_END;
		}

		public void BtlObj_SetDirLt(ref BTLOBJ obj)
		{
			obj.dir = BTLOBJ_DIR_LT;
		}

		public void BtlObj_SetDirRt(ref BTLOBJ obj)
		{
			obj.dir = BTLOBJ_DIR_RT;
		}

		#region Afterimage
		protected void BtlEnmShot_Blur_Entry (BTLENMSHOT shot, float alpha, float dec)
		{
			// SHOT_BLUR, like the other parameter types here, is a struct declared without new, so
			// every field must be assigned before the value is passed on or the code will not
			// compile; a field added to one of these structs needs a line in its Entry method.
			SHOT_BLUR sb;
			sb.shot = shot;
			sb.alpha = alpha;
			sb.dec = dec;
			new Shot_Blur (this, sb);
		}
		#endregion

		#region Blossom
		protected int BtlEnmShot_Blossom_IsHit ()
		{
			return _BtlEnmShot_Blossom_hit;
		}

		protected void BtlEnmShot_Blossom_Entry (BTLENMSHOT shot, float angle, float spd, float dec, float curve)
		{
			SHOT_BLOSSOM sb;
			sb.shot = shot;
			sb.angle = angle;
			sb.spd = spd;
			sb.dec = dec;
			sb.curve = curve;
			new Shot_Blossom (this, sb);
			// Cleared after the fiber is built, so BtlEnmShot_Blossom_IsHit reads 0 for the
			// pattern just started until the flag is set again.
			_BtlEnmShot_Blossom_hit = 0;
		}
		#endregion

		#region Homing
		protected void BtlEnmShot_Homing_Entry (BTLENMSHOT shot, float angle, float startSpd, float spd, float turnspd, int cnt)
		{
			SHOT_HOMING sh;
			sh.shot = shot;
			sh.angle = angle;
			sh.startSpd = startSpd;
			sh.spd = spd;
			sh.turnspd = turnspd;
			sh.cnt = cnt;
			new Shot_Homing (this, sh);
		}
		#endregion

		#region Focus and charge
		// The throw at angle is squashed vertically by flat, as the ring patterns are; the braking
		// shrinks with it, so the throw lasts spd / dec as in the plain focus.
		protected void BtlEnmShot_Focus_EntryBoss15Ex (BTLENMSHOT shot, float angle, float flat, float spd, float dec, float acl, Vector3 pos)
		{
			float rad = BtlMath_DegToRad (angle);
			// Example: angle 45 and flat 0.5 give v = (0.707, 0.354), so rate is about 0.791 and
			// the thrown angle about 26.6 degrees; at angle 0 or with flat 1 the rate is 1 and the
			// focus runs unchanged.
			Vector2 v = new Vector2 (Mathf.Cos (rad), Mathf.Sin (rad) * flat);
			float rate = v.magnitude;
			BtlEnmShot_Focus_Entry (shot, BtlMath_RadToDeg (Mathf.Atan2 (v.y, v.x)), spd * rate, dec * rate, acl, pos);
		}

		protected void BtlEnmShot_Charge_Entry (BTLENMSHOT shotC, BTLENMSHOT shotB, Vector3 ad)
		{
			SHOT_CHARGE sc;
			sc.shotC = shotC;
			sc.shotB = shotB;
			sc.ad = ad;
			new Shot_Charge (this, sc);
		}
		#endregion

		#region Windmill and generator
		protected void BtlEnmShot_WindMill_Entry (BTLENMSHOT shot, float spd, float agl, float spn, int way, int rel, int num, float flat)
		{
			SHOT_WINDMILL sw;
			sw.shot = shot;
			sw.spd = spd;
			sw.agl = agl;
			sw.spn = spn;
			sw.way = way;
			sw.rel = rel;
			sw.num = num;
			sw.flat = flat;
			new Shot_WindMill (this, sw);
		}

		protected bool BtlEnmShot_Generator_IsBusy ()
		{
			return _BtlEnmShot_Generator_count > 0;
		}

		protected void BtlEnmShot_Generator_Entry (BTLENMSHOT shotG, float aglG, float spdG, float decG
		                                           , BTLENMSHOT shotC, float aglC, float spnC, float spdC, int relC
		                                           , int cnt, float flat)
		{
			SHOT_GENERATOR sg;
			sg.shotG = shotG;
			sg.aglG = aglG;
			sg.spdG = spdG;
			sg.decG = decG;
			sg.shotC = shotC;
			sg.aglC = aglC;
			sg.spnC = spnC;
			sg.spdC = spdC;
			sg.relC = relC;
			sg.cnt = cnt;
			sg.flat = flat;
			new Shot_Generator (this, sg);
		}
		#endregion

		#region Root laser
		protected void BtlEnmShot_RootLaser_EntryEx (SHOT_ROOTLASER arg)
		{
			new Shot_RootLaser (this, arg);
		}

		protected void BtlEnmShot_RootSub_Entry (BTLENMSHOT root, List<Shot_RootSub> list, int dir, Vector3 pos, Vector2 size)
		{
			SHOT_ROOTSUB sr;
			sr.root = root;
			sr.list = list;
			sr.dir = dir;
			sr.pos = pos;
			sr.size = size;
			new Shot_RootSub (this, sr);
		}

		// Reads the segment at index and returns the index of the one after it, -1 after the last.
		protected int BtlEnmShot_RootSub_GetRootPrm (List<Shot_RootSub> list, int index, ref int dir, ref Vector3 pos, ref Vector2 size)
		{
			// An index outside the list, -1 included, returns -1 and leaves dir, pos and size as
			// the caller had them.
			if (index < 0 || index >= list.Count) {
				return -1;
			}
			Shot_RootSub root = list[index];
			dir = root._dir;
			pos = root._pos;
			size = root._size;
			// With three segments, index 0 gives 1 and index 2 gives -1, so starting at 0 and
			// feeding the result back as index walks the path once and stops.
			return (index + 1 < list.Count) ? index + 1 : -1;
		}

		// Ends every segment of the path; each one kills itself on its next update.
		protected void BtlEnmShot_RootSub_TermAll (List<Shot_RootSub> list)
		{
			foreach (Shot_RootSub root in list) {
				root._isAlive = false;
			}
			// Cleared only after every flag is set, since afterwards the list no longer reaches
			// the segments; the emptied list can then take new segments.
			list.Clear ();
		}

		protected void BtlEnmShot_LaserSub_Entry (BTLENMSHOT laser, List<Shot_RootSub> list, int index, int joint, int size, float maxSize, float speed, int lsrWait)
		{
			SHOT_LASERSUB sl;
			sl.laser = laser;
			sl.list = list;
			sl.index = index;
			sl.joint = joint;
			sl.size = size;
			sl.maxSize = maxSize;
			sl.speed = speed;
			sl.lsrWait = lsrWait;
			new Shot_LaserSub (this, sl);
		}
		#endregion

		#region Rapid throw and spiral
		protected void BtlEnmShot_RapidSlow_Entry (BTLENMSHOT shotR, float spdR, float angleR, float spreadR, int numR
		                                           , BTLENMSHOT shotS, float spdS, float angleS, float spreadS, int numS
		                                           , int rel)
		{
			SHOT_RAPIDSLOW rs;
			rs.shotR = shotR;
			rs.spdR = spdR;
			rs.angleR = angleR;
			rs.spreadR = spreadR;
			rs.numR = numR;
			rs.shotS = shotS;
			rs.spdS = spdS;
			rs.angleS = angleS;
			rs.spreadS = spreadS;
			rs.numS = numS;
			rs.rel = rel;
			new Shot_RapidSlow (this, rs);
		}

		protected void BtlEnmShot_Spiral_Entry (BTLENMSHOT shot, float angle, float spd, float acl, float curve, float flat)
		{
			SHOT_SPIRAL sp;
			sp.shot = shot;
			sp.angle = angle;
			sp.spd = spd;
			sp.acl = acl;
			sp.curve = curve;
			sp.flat = flat;
			new Shot_Spiral (this, sp);
		}
		#endregion

		#region Split and burst
		protected void BtlEnmShot_Split_EntryEx (SHOT_SPLIT arg)
		{
			new Shot_Split (this, arg);
		}

		protected void BtlEnmShot_SplitChild_Entry (BTLENMSHOT shot, Vector3 spd, float dec)
		{
			SHOT_SPLITCHILD sc;
			sc.shot = shot;
			sc.spd = spd;
			sc.dec = dec;
			new Shot_SplitChild (this, sc);
		}

		protected void BtlEnmShot_Burst_EntryEx (SHOT_BURST arg)
		{
			new Shot_Burst (this, arg);
		}

		/// <summary>
		/// A split shot that bursts twice: the parent eases to its point, after wait1 it throws
		/// the first ring of children, after wait2 the second, and ends.
		/// </summary>
		protected class Shot_Burst : Fiber
		{
			private Monster mMonster;

			private AnimSprite	_anm;
			private BTLENMSHOT	_shotP;
			private BTLENMSHOT	_shotC;
			private SHOT_BURST	_arg;
			/// <summary>
			/// _time counts down the easing toward arg.pos; _wait only starts counting once _time
			/// is below zero, and _phase is 0 until the first ring is thrown.
			/// </summary>
			private float _time;
			private float _wait;
			private int _phase;

			public Shot_Burst(Monster monster, SHOT_BURST arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				burst_init (arg);
				// burst_init runs before the steps are set, since both steps read the _shotP and
				// _anm it fills.
				Next( 0, burst_main );
				Next( 1, burst_draw );
			}

			protected override void settle()
			{
				// Releases the animation made in burst_init through BtlAnm_Leave by ref, and is
				// called even when shotP.dat was null and no animation was made.
				burst_term ();
			}

			void burst_init(SHOT_BURST arg)
			{
				_arg = arg;
				_shotP = arg.shotP;
				_shotC = arg.shotC;
				_time = arg.time;
				_wait = arg.wait1;

				// Without animation data _anm stays null and the main and draw steps skip their
				// animation calls, while the shot still moves and bursts.
				if (arg.shotP.dat != null) {
					mMonster.BtlAnm_Entry ( ref _anm, arg.shotP.dat );
					mMonster.BtlAnm_SetAnm ( _anm, arg.shotP.seq );
				}
			}

			void S_Ring (int num, float adh, float adv, float dec)
			{
				Vector3 spd;
				// ofs spreads num children evenly round the circle: num 8 gives 0, 45, ... 315
				// degrees; num 0 makes ofs infinite in float arithmetic and the loop throws
				// nothing.
				float ofs = 360f / num;
				for ( int i = 0; i < num; i++ ) {
					float temp = mMonster.BtlMath_DegToRad (ofs * i);
					// _shotC is the template for every child, so its position is reset to the
					// parent's before each entry. Example: num 4, adh 2, flat 0.5 give speeds of
					// about (2, 0), (0, 1), (-2, 0), (0, -1), each with z speed -adv.
					_shotC.pos = _shotP.pos;
					spd.x = Mathf.Cos ( temp ) * adh;
					spd.y = Mathf.Sin ( temp ) * adh * _arg.flat;
					spd.z = -adv;
					mMonster.BtlEnmShot_SplitChild_Entry ( _shotC, spd, dec );
				}
			}

			void burst_main()
			{
				// A parent reported ended kills the fiber before it moves or throws, so no further
				// ring comes from it.
				if (mMonster.BtlEnmShot_IsEnd ( ref _shotP, _anm )) {
					Kill ();
					return;
				}
				// Each axis is moved toward arg.pos by SMOOTH_cnt2 with _time as its count, which
				// falls by the frame's delta time just below.
				mMonster.SMOOTH_cnt2 ( ref _shotP.pos.x, _arg.pos.x, _time );
				mMonster.SMOOTH_cnt2 ( ref _shotP.pos.y, _arg.pos.y, _time );
				mMonster.SMOOTH_cnt2 ( ref _shotP.pos.z, _arg.pos.z, _time );

				_time -= mMonster.GetDeltaTime;

				// Example: time 1, wait1 0.5 and wait2 0.3 ease for about 1 second, throw the
				// first ring near 1.5 seconds and the second near 1.8 seconds, then end; time left
				// below zero is not carried into _wait.
				if ( _time < 0 ) {
					_wait -= mMonster.GetDeltaTime;
					if (_wait < 0) {
						if (_phase == 0) {
							S_Ring (_arg.num1, _arg.adh1, _arg.adv1, _arg.dec1);
							_wait = _arg.wait2;
							_phase++;
						} else {
							S_Ring (_arg.num2, _arg.adh2, _arg.adv2, _arg.dec2);
							Kill ();
							return;
						}
					}
				}

				if (_anm != null) {
					mMonster.BtlAnm_Main (_anm);
				}
			}

			void burst_draw()
			{
				if ( _anm != null ) {
					mMonster.BtlAnm_SetPos( _anm, _shotP.pos);
					mMonster.BtlAnm_Draw( _anm );
				}
			}

			private void burst_term()
			{
				mMonster.BtlAnm_Leave( ref _anm );
			}
		}
		#endregion
	}
}
