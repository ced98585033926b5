/*
 * Defines enemy bullet patterns as Fiber subclasses nested in Monster, plus the parameter structs
 * that create them. Each fiber attaches itself to the shared FiberManager in its constructor,
 * copies its argument struct in an init method, and registers a per-frame main step in slot 0 and
 * a draw step in slot 1 with Next; settle runs the term method, which releases its animation
 * sprites. Shot_RootLaser lays a zigzag of Shot_RootSub segments into a shared list, then starts a
 * Shot_LaserSub at index 0. Each laser segment spawns the next until the chain ends and all roots
 * are terminated. Shot_Split glides a parent shot to a point and bursts it into a ring of
 * Shot_SplitChild shots; the other fibers fire rotating rings, a decelerating emitter, two shotgun
 * volleys or a curving shot.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security;
using ICSharpCode.SharpZipLib;

namespace mm
{
	public abstract partial class Monster : Rigidbody
	{
		/// <summary>
		/// Bit values so flags can be combined; Idling is bit 2, value 4.
		/// </summary>
		public enum Flag : uint
		{
			None = 0,
			Dead = 1,
			Idling = 1 << 2
		}

		protected partial class Shot_WindMill : Fiber
		{
			/// <summary>
			/// Runs once per frame. While battle manager flag 64 is set it returns early, so the
			/// timer freezes. The fiber ends when enemy effects are off, when the shot owner's
			/// object flag 2 or 4 is set, or when no volleys remain in _num.
			/// </summary>
			void windmill_main()
			{
				if (mMonster.BtlMgr_GetFlag (64u))
					return;

				if (mMonster.BtlEnm_IsEffOff () || 
					mMonster.BtlObj_GetFlag (_shot.enm.BattleMonster, 2u) ||
					mMonster.BtlObj_GetFlag (_shot.enm.BattleMonster, 4u) ||
					_num <= 0
				) {
					Kill();
					return;
				}

				// The timer counts down by frame delta; each time it drops below zero one volley
				// fires and the timer reloads from _rel.
				_cnt -= mMonster.GetDeltaTime;
				if (_cnt < 0f) {
					_num--;
					_cnt = _rel;

					// Shots are spread evenly around the circle, e.g. _way 4 gives ofs 90, so
					// shots go at _agl, _agl+90, _agl+180 and _agl+270. With _way 0 the loop never
					// runs.
					float ofs = 360f / (float)_way;
					Vector3 spd;
					for(int i=0; i<_way; i++) {
						float temp = mMonster.BtlMath_DegToRad (ofs * i + _agl);
						spd.x = Mathf.Cos (temp) * _spd;
						// _flat scales only the vertical speed, e.g. 0.5 squashes the ring into an
						// ellipse half as tall as it is wide.
						spd.y = Mathf.Sin (temp) * _spd * _flat;
						spd.z = 0f;
						mMonster.BtlEnmShot_Single_Entry (_shot, spd, true);
						
					}
					// Turns the start angle of the next volley by _spn, so successive rings
					// rotate.
					_agl += _spn;
				}
			}

			void windmill_draw()
			{
			}

			void windmill_term()
			{
			}
		}

		/// <summary>
		/// Parameters for a blossom pattern: a shot template with launch angle, speed, deceleration
		/// and curve.
		/// </summary>
		protected struct SHOT_BLOSSOM {
			public BTLENMSHOT	shot;
			public float		angle;
			public float		spd;
			public float		dec;
			public float		curve;
		}

		/// <summary>
		/// A tiny shot that first glides out along aglG while slowing to rest, then stays put as an
		/// emitter firing single shotC shots. The aim turns by spnC after each shot and a shot
		/// fires every relC time units, until BtlEnmShotTiny_IsEnd reports it finished.
		/// </summary>
		protected class Shot_Generator : Fiber
		{
			private Monster mMonster;

			private AnimSprite	_anm;
			private BTLENMSHOTTINY	_shotG;
			private	BTLENMSHOT	_shotC;
			private float		_aglC;
			private float		_spnC;
			private float		_spdC;
			private int			_relC;
			private float		_cnt;
			private int			_phase;
			private Vector2		_spd;
			private Vector2		_dec;
			private float		_flat;

			public Shot_Generator(Monster monster, SHOT_GENERATOR arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;

				generator_init (arg);
				Next( 0, generator_main );
				Next( 1, generator_draw );
				// The owner's generator count goes up here and down in settle, so it tracks live
				// generators.
				mMonster._BtlEnmShot_Generator_count++;
			}
			
			protected override void settle()
			{
				generator_term();
				mMonster._BtlEnmShot_Generator_count--;
			}

			void generator_init (SHOT_GENERATOR arg)
			{
				mMonster.BtlEnmShotTiny_SetParam (ref _shotG, arg.shotG);
				_shotC = arg.shotC;
				_aglC = arg.aglC;
				_spnC = arg.spnC;
				_spdC = arg.spdC;
				_relC = arg.relC;
				_flat = arg.flat;
				
				// Speed and deceleration share one direction, so both axes slow in proportion and
				// stop on the same frame.
				float	temp = mMonster.BtlMath_DegToRad (arg.aglG);
				
				_spd.x = Mathf.Cos (temp) * arg.spdG;
				_spd.y = Mathf.Sin (temp) * arg.spdG;
				_dec.x = Mathf.Cos (temp) * arg.decG;
				_dec.y = Mathf.Sin (temp) * arg.decG;
				
				_shotG.cnt = arg.cnt;
				
				// Automatic animation is switched off on the sprite; generator_main calls
				// BtlAnm_Main on each unpaused frame.
				mMonster.BtlAnm_Entry (ref _anm, arg.shotG.dat);
				((SpriteBase)_anm.Sprite).AutoAnimation = false;
				mMonster.BtlAnm_SetAnm (_anm, arg.shotG.seq);
				// The effect flip flag is true when the generator starts moving right.
				mMonster.BtlEnmShotTiny_EffProc (_shotG, _spd.x > 0.0f, 0);
				mMonster.BtlEnmShot_PlaySESetPan (arg.shotG);
			
			}

			/// <summary>
			/// Moves pos by the current speed, then cuts the speed's magnitude by |dec| and clamps
			/// at zero, so the sign of dec is ignored and the speed never reverses. Example: pos 0,
			/// spd 3, dec 2 gives pos 3 and spd 1; the next call gives pos 4, and spd −1 is clamped
			/// to 0. A speed of exactly 0 is left unchanged.
			/// </summary>
			void S_CalcSpeedSub (ref float pos, ref float spd, float dec)
			{
				pos += spd;
				
				if (spd > 0.0f) {
					if (dec < 0.0f) {
						spd += dec;
					} else {
						spd -= dec;
					}
					if (spd < 0.0f) spd = 0.0f;
				} else if (spd < 0.0f) {
					if (dec < 0.0f) {
						spd -= dec;
					} else {
						spd += dec;
					}
					if (spd > 0.0f) spd = 0.0f;
				}
			}

			void generator_main ()
			{
				if (mMonster.BtlMgr_GetFlag (64u))
					return;

				// Once the tiny shot reports its end, the fiber kills itself before moving or
				// firing.
				if (mMonster.BtlEnmShotTiny_IsEnd (ref _shotG, _anm)) {
					Kill();
					return;
				}
				
				mMonster.BtlEnmShotTiny_EffProc (_shotG, false, 1);
				switch (_phase) {
				case 0:
					S_CalcSpeedSub (ref _shotG.pos.x, ref _spd.x, _dec.x);
					S_CalcSpeedSub (ref _shotG.pos.y, ref _spd.y, _dec.y);

					// The glide ends only when both axes are exactly zero. The clamp in
					// S_CalcSpeedSub guarantees this for any nonzero decG, but with decG 0 the
					// generator drifts without firing until it ends.
					if (_spd.x == 0.0f && _spd.y == 0.0f) {
						_phase++;
						// Starting _cnt at zero makes the first child shot fire on the first
						// phase-1 frame with a positive delta.
						_cnt = 0.0f;
					}
					break;
				case 1:
					_cnt -= mMonster.GetDeltaTime;
					if (_cnt < 0.0f) {
						_cnt = _relC;
						// Each child starts from the generator's current position.
						_shotC.pos = _shotG.pos;
						float temp = mMonster.BtlMath_DegToRad (_aglC);
						_spd.x = Mathf.Cos (temp) * _spdC;
						// _spd is reused to hold the child's velocity, because phase 1 no longer
						// moves the generator.
						_spd.y = Mathf.Sin (temp) * _spdC * _flat;
						mMonster.BtlEnmShot_Single_Entry (_shotC, _spd, true);
						// Turns the aim after every shot, e.g. aglC 0 and spnC 15 fire at 0, 15,
						// 30 degrees and onward.
						_aglC += _spnC;
					}
					break;
				}

				mMonster.BtlAnm_Main (_anm);
			}

			void generator_draw ()
			{
				// The sprite is placed from the shot position at draw time, so it shows the latest
				// move.
				mMonster.BtlAnm_SetPos (_anm, _shotG.pos);
				mMonster.BtlAnm_Draw (_anm);
			}

			void generator_term ()
			{
				mMonster.BtlAnm_Leave (ref _anm);
			}
			
		}

		/// <summary>
		/// Parameters for a two-stage burst: a parent shot sent to pos over time, then two release
		/// stages, each with its own wait, count, horizontal and vertical speed and deceleration.
		/// </summary>
		protected struct SHOT_BURST {
			public BTLENMSHOT	shotP;
			public BTLENMSHOT	shotC;
			public Vector3		pos;
			public int			time;
			public int			wait1;
			public int			num1;
			public float		adh1;
			public float		adv1;
			public float		dec1;
			public int			wait2;
			public int			num2;
			public float		adh2;
			public float		adv2;
			public float		dec2;
			public float		flat;
		}

		protected struct SHOT_CHARGE {
			public BTLENMSHOT	shotC;
			public BTLENMSHOT	shotB;
			public Vector3		ad;
		}

		protected struct SHOT_EFFECT {
			public Vector3	pos;
			public bool		isFlip;
			public int		eff;
		}

		protected struct SHOT_FOCUS {
			public BTLENMSHOT	shot;
			public float		angle;
			public float		spd;
			public float		dec;
			public float		acl;
			public Vector3		pos;
		}

		/// <summary>
		/// Argument for Shot_Generator: the G fields drive the emitter's outward glide, the C
		/// fields the shots it fires. relC is the reload time, cnt is copied into the emitter
		/// shot's counter, and flat squashes the child shots' vertical speed.
		/// </summary>
		protected struct SHOT_GENERATOR {
			public BTLENMSHOT	shotG;
			public float		aglG;
			public float		spdG;
			public float		decG;
			public BTLENMSHOT	shotC;
			public float		aglC;
			public float		spnC;
			public float		spdC;
			public int			relC;
			public int			cnt;
			public float		flat;
		}



		protected struct SHOT_BLUR {
			public BTLENMSHOT	shot;
			public float		alpha;
			public float		dec;
		}

		public struct	BTLENM_AURA
		{
			public Monster		enmUG;
			public Monster		enmRG;
			public int			ballPass;
			public float			ballPassTime;
			public bool			ballPassFlag;		//	味方キャラ通過許可フラグ
		}
		
		public struct	BTLOBJ
		{
			public	Vector3		pos;				//	位置情報	ｘｙ：平行ベクトル	ｚなし：バックベクトル	ｚあり：フロントベクトル
			public	int			dir;				//	45度単位の向きベクトル
			
			public	float		gv;					//	垂直ベクトル
			public	float		gva;				//	垂直加速度
			public	float		mx;					//	キャラ速度の上限
			public	float		my;					//	キャラ速度の上限
			public	float		ma;					//	キャラ加速度
			public	float		fric;				//	摩擦
										//	平行判定から外れた際	上値より摩擦抵抗を与える	gv:ｚ軸速度　my：ｚ軸制限速度　ma：ｚ軸加速度
			public	float		bound;				//	はね返りの強さ
			
			public	float		thick;				//	キャラの厚み
			public	float		height;				//	キャラの高さ
		}

		public struct	BTLPOS
		{
			public	Vector3		pos;				//	位置
			public	int			value0;
			public	int			value1;
		}

		/// <summary>
		/// Builds a zigzag path of root segments from the shot position, waits _wait time units,
		/// plays up to two sound effects, then starts the first laser segment at root index 0.
		/// After that it only lives until the root list is empty. An optional start animation plays
		/// at the first root.
		/// </summary>
		protected class Shot_RootLaser : Fiber
		{
			private Monster mMonster;

			private BTLENMSHOT	_shot;
			private BTLENMSHOT	_root;
			
			private	int			_joint;
			private AnimSprite	_rtStart;
			private int 		_size;
			private Vector2		_min;
			private Vector2		_max;
			private float 		_speed;
			private int 		_wait;
			private int 		_lsrWait;
			private int			_rtMov;
			private int 		_se1;
			private int 		_se2;
			
			private float 		_cnt;
			private int 		_phase;

			/// <summary>
			/// Each Shot_RootSub adds itself to this list in its init; the laser segments receive
			/// the same list, and this fiber watches its Count.
			/// </summary>
			List<Shot_RootSub> _listRoot = new List<Shot_RootSub> ();

			public Shot_RootLaser(Monster monster, SHOT_ROOTLASER arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				rootlaser_init (arg);
				Next( 0, rootlaser_main );
				Next( 1, rootlaser_draw );
			}

			protected override void settle()
			{
				rootlaser_term ();
			}

			private void rootlaser_init(SHOT_ROOTLASER arg)
			{
				_shot = arg.shot;
				_shot.seq = arg.shot_seq;
				
				_root = arg.root;
				_root.seq = arg.root_seq;
				_joint = arg.joint;
				
				_size = arg.size;
				_min = arg.min;
				_max = arg.max;
				_speed = arg.speed;
				_wait = arg.wait;
				_lsrWait = arg.lsrWait;
				_rtMov = arg.rtMov;
				
				_se1 = arg.sndIdx1;
				_se2 = arg.sndIdx2;
				_listRoot.Clear ();
				
				// An rtStart of −1 means no start animation; _rtStart stays null, and main and
				// draw skip it.
				if (arg.rtStart != -1) {
					mMonster.BtlAnm_Entry (ref _rtStart, arg.root.dat);
					mMonster.BtlAnm_SetAnm (_rtStart, arg.rtStart);
				}
				
				S_SetRoot ();
				
				_cnt = _wait;
			}

			/// <summary>
			/// Walks from the shot position, toggling dir so the first segment is horizontal and
			/// the next vertical, until x leaves the clip field. The segment that crosses the edge
			/// is still placed. A horizontal length is _min.x plus Randf of (_max.x − _min.x + 1),
			/// and vertical lengths use the y bounds. The method always returns true.
			/// </summary>
			bool S_SetRoot ()
			{
				int dir = 0;
				int temp;
				float size;
				float plyY = mMonster._ply_y;
				Vector3 pos = _shot.pos;
				BattleField.ClipMoveField wk = BattleField.GetBattleField.GetClipField();
				
				while (pos.x >= wk.ClipLeft && pos.x <= wk.ClipRight) {
					dir = (dir + 1) % 2;
					if ( dir == 0 ) {
						size = _min.y + mMonster.Randf ( (_max.y - _min.y) + 1f);
						// A vertical segment heads toward the player's y: below it the walk gets
						// ROOTLASERDIR_DOWN and y grows, otherwise it gets 16384 and y shrinks.
						temp = (pos.y < plyY) ? ROOTLASERDIR_DOWN : 16384;
						
						// A nonzero _rtMov forces only the first vertical segment (2 for
						// ROOTLASERDIR_DOWN, any other value for 16384), then it is cleared.
						if ( _rtMov != 0 ) {
							temp = (( _rtMov == 2 ) ? ROOTLASERDIR_DOWN : 16384);
							_rtMov = 0;
						}
						mMonster.BtlEnmShot_RootSub_Entry ( _root, _listRoot, temp, pos, new Vector2 (1, size) );
						// Lengths are in segment units times _size, e.g. size 3 with _size 16
						// moves the walk 48.
						pos.y += (temp == ROOTLASERDIR_DOWN) ? size * _size : size * -_size;
					} else {
						size = _min.x + mMonster.Randf ( (_max.x - _min.x) + 1f);
						// Facing R tags the segment 32768 and moves the walk right; otherwise it
						// is tagged 0 and moves left.
						temp = (mMonster.Orient == ORIENT.R) ? 32768 : 0;
						mMonster.BtlEnmShot_RootSub_Entry ( _root, _listRoot, temp, pos, new Vector2 (size, 1) );
						pos.x += (temp == 32768) ? size * _size : size * -_size;
					}
				}
				
				return true;
			}

			private void rootlaser_main()
			{
				if (mMonster.BtlEnm_IsEffOff ()) {
					Kill();
					return;
				}
				switch (_phase) {
				case 0://Wait
					// During the wait the laser is cancelled if the owner gets object flag 2, 4 or
					// 16384 or the catch flag.
					if (mMonster.BtlObj_GetFlag (mMonster.BattleMonster, 2u) ||
					    mMonster.BtlObj_GetFlag (mMonster.BattleMonster, 4u) ||
					    mMonster.BtlObj_GetFlag (mMonster.BattleMonster, 16384u) ||
					    mMonster.BtlObj_GetFlag (mMonster.BattleMonster, BTLOBJ_FLG_CATCH)) {
						Kill();
						return;
					}
					
					_cnt -= mMonster.GetDeltaTime;
					if (_cnt < 0) {
						// Each sound is skipped when its index is −1 or it is already playing.
						if ( !mMonster.SndMgr_IsPlaying ( (SoundManager.eSELabel)_se1 ) && _se1 != -1 ) {
							mMonster.BtlSnd_PlaySE_Disp ( _se1, _shot.pos.x );
						}
						if ( !mMonster.SndMgr_IsPlaying ( (SoundManager.eSELabel)_se2 ) && _se2 != -1 ) {
							mMonster.BtlSnd_PlaySE_Disp ( _se2, _shot.pos.x );
						}
						// An empty path, e.g. a start outside the clip field, ends the laser
						// before any segment fires.
						if (_listRoot.Count == 0) {
							Kill();
							return;
						}
						// The larger of _max.x and _max.y is passed on as the maximum segment
						// size.
						mMonster.BtlEnmShot_LaserSub_Entry ( _shot, _listRoot, 0, _joint, _size, (_max.x > _max.y) ? _max.x : _max.y, _speed, _lsrWait );
						_phase++;
					}
					break;
				case 1://Root Idle Check & Root Delete
					if (_listRoot.Count == 0) {
						Kill();
						return;
					}
					break;
				}
				// The start animation is released when it ends, leaving _rtStart null, so later
				// frames stop updating and drawing it.
				if (_rtStart != null) {
					mMonster.BtlAnm_Main (_rtStart);
					if ( mMonster.BtlAnm_IsEnd ( _rtStart ) )
						mMonster.BtlAnm_Leave( ref _rtStart );
				}
			}
			
			void rootlaser_draw ()
			{
				if (_rtStart != null) {
					if (_listRoot.Count == 0)
						return;
					int dir = 0;
					Vector2 size = Vector2.zero;
					Vector3 pos = Vector3.zero;
					// Anchors the start animation at the position of root 0.
					mMonster.BtlEnmShot_RootSub_GetRootPrm ( _listRoot, 0, ref dir, ref pos, ref size );
					mMonster.BtlAnm_SetPos (_rtStart, pos);
					mMonster.BtlAnm_Draw ( _rtStart );
				}
			}
			
			private void rootlaser_term()
			{
				mMonster.BtlAnm_Leave (ref _rtStart);
				// The roots are terminated when the laser ends, so none outlive it.
				mMonster.BtlEnmShot_RootSub_TermAll (_listRoot);
			}
		}
		
		/// <summary>
		/// One path segment. Its public fields hold its position, length and direction, and
		/// _isAlive lets other code end it; main kills the fiber once _isAlive is false.
		/// </summary>
		protected class Shot_RootSub : Fiber
		{
			private Monster mMonster;
			
			private AnimSprite _anm;
			public Vector3 _pos;
			public Vector2 _size;
			public int _dir;
			public bool _isAlive;
			
			public Shot_RootSub(Monster monster, SHOT_ROOTSUB arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				rootsub_init (arg);
				Next( 0, rootsub_main );
				Next( 1, rootsub_draw );
			}

			protected override void settle()
			{
				rootsub_term ();
			}

			void rootsub_init(SHOT_ROOTSUB arg)
			{
				_dir = arg.dir;
				_pos = arg.pos;
				_size = arg.size;
				_isAlive = true;
				// Segments are added to the shared list in creation order, so list order follows
				// the path.
				arg.list.Add (this);
				// With no sprite data the segment stays invisible, but it is still listed and its
				// sound still plays.
				if (arg.root.dat != null) {
					mMonster.BtlAnm_Entry (ref _anm, arg.root.dat);
					mMonster.BtlAnm_SetAnm (_anm, arg.root.seq);
				}
				mMonster.BtlEnmShot_PlaySESetPan (arg.root);
			}
			
			void rootsub_main ()
			{
				if (mMonster.BtlEnm_IsEffOff () || !_isAlive) {
					Kill ();
					return;
				}
				if (_anm != null) {
					mMonster.BtlAnm_Main (_anm);
					if (mMonster.BtlAnm_IsEnd (_anm))
						mMonster.BtlAnm_Leave (ref _anm);
				}
			}
			
			void rootsub_draw()
			{
				if ( _anm != null ) {
					Vector2 size;
					// Vertical segments swap axes because the sprite is rotated, and 0.1 is added
					// along the run.
					if (_dir == 16384 || _dir == ROOTLASERDIR_DOWN) {
						size.x = _size.y;
						size.y = _size.x + 0.1f;//root_joint
					} else {
						size.x = _size.x + 0.1f;//root_joint
						size.y = _size.y;
					}
					// dir counts 65536 per full turn, so 16384 is 90 degrees and 32768 is 180.
					mMonster.BtlAnm_SetAfn ( _anm, 360f * _dir / 65536f, size );
					// The segment uses depth 50.1 while the laser body uses 50, keeping them on
					// distinct layers.
					mMonster.BtlAnm_SetPos ( _anm, _pos, 50.1f );
					mMonster.BtlAnm_Draw( _anm );
				}
			}
			
			private void rootsub_term()
			{
				mMonster.BtlAnm_Leave( ref _anm );
			}
		}

		/// <summary>
		/// One laser segment on one root. Phase 0 stretches it from size 1 to the root's length at
		/// _arg_speed per frame, then moves _pos to the far end and turns it half around. Phase 1
		/// shrinks it toward that end, phase 2 waits _arg_lsrWait then starts the next index or
		/// terminates all roots, and phase 3 ends the fiber. Every frame it moves its damage box to
		/// match.
		/// </summary>
		protected class Shot_LaserSub : Fiber
		{
			private Monster mMonster;
			
			private AnimSprite _anm;
			private AnimSprite _anmSub;	//関節
			private BTLENMSHOT _laser;

			private int _dir;
			private Vector3 _pos;
			private Vector2 _size;
			private Vector2 _rootsize;
			
			private float _arg_speed;
			private int _arg_size;
			private float _arg_maxSize;
			private int _arg_joint;
			private int _arg_lsrWait;

			private float _cnt;
			private int _phase;
			private int	_next;
			
			private List<Shot_RootSub> _list;
			
			private BattleObject.AttackParam _atk;

			public Shot_LaserSub(Monster monster, SHOT_LASERSUB arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				lasersub_init (arg);
				Next( 0, lasersub_main );
				Next( 1, lasersub_draw );
			}

			protected override void settle()
			{
				lasersub_term ();
			}

			void lasersub_init(SHOT_LASERSUB arg)
			{
				_laser = arg.laser;
				_list = arg.list;
				_size.x = 1f;
				_size.y = 1f;

				_arg_joint = arg.joint;
				_arg_size = arg.size;
				_arg_maxSize = arg.maxSize;
				_arg_speed = arg.speed;
				_arg_lsrWait = arg.lsrWait;

				mMonster.BtlAnm_Entry (ref _anm, arg.laser.dat);
				((SpriteBase)_anm.Sprite).AutoAnimation = false;
				mMonster.BtlAnm_SetAnm (_anm, arg.laser.seq, 0);

				mMonster.BtlAnm_Entry (ref _anmSub, arg.laser.dat);
				((SpriteBase)_anmSub.Sprite).AutoAnimation = false;
				mMonster.BtlAnm_SetAnm (_anmSub, _arg_joint, 0);
				
				// Index −1 ends the whole chain at once.
				if (arg.index == -1) {
					mMonster.BtlEnmShot_RootSub_TermAll (_list);
					Kill();
					return;
				}
				
				// Fills direction, start and root size for this index. The returned value is kept
				// as _next, and −1 marks the last segment.
				_next = mMonster.BtlEnmShot_RootSub_GetRootPrm ( arg.list, arg.index, ref _dir, ref _pos, ref _rootsize );
				
				// Attack modifiers are copied from the owner once, at creation.
				_atk = new BattleObject.AttackParam();
				_atk.AttackUp = mMonster.BattleMonster.AttackUp;
				_atk.AttackDown = mMonster.BattleMonster.AttackDown;
				
			}

			void lasersub_main()
			{
				if (mMonster.BtlMgr_GetFlag (64u))
					return;

				if (mMonster.BtlEnm_IsEffOff()) {
					mMonster.BtlEnmShot_RootSub_TermAll (_list);
					Kill();
					return;
				}
				
				switch (_phase) {
				case 0:{//エリアを広げる
						// Growth is a fixed step per frame and is not scaled by delta time, unlike
						// the wait counters.
						if (_dir == 16384 || _dir == ROOTLASERDIR_DOWN) {
							_size.y += _arg_speed;
							if (_size.y >= _rootsize.y) {
								_size.y = _rootsize.y;
								// Example: root length 5 and _arg_size 16 move _pos 80 to the
								// segment's far end, from which phase 1 shrinks.
								if (_dir == 16384) {
									_pos.y -= _rootsize.y * _arg_size;
								} else {
									_pos.y += _rootsize.y * _arg_size;
								}
								// Adds half a turn and wraps, e.g. 0 becomes 32768 and 49152
								// becomes 16384.
								_dir = (_dir + 32768) & 65535;
								_phase++;
							}
						} else {
							_size.x += _arg_speed;
							if (_size.x >= _rootsize.x) {
								_size.x = _rootsize.x;
								if (_dir == 0) {
									_pos.x -= _rootsize.x * _arg_size;
								} else {
									_pos.x += _rootsize.x * _arg_size;
								}
								_dir = (_dir + 32768) & 65535;
								_phase++;
							}
						}
						break;
					}
				case 1:
					if (_dir == 16384 || _dir == ROOTLASERDIR_DOWN) {
						_size.y -= _arg_speed;
						// At or below 1 the segment collapses to zero size, ready for the wait.
						if (_size.y <= 1f) {
							_size = Vector2.zero;
							_phase++;
						}
					} else {
						_size.x -= _arg_speed;
						if (_size.x <= 1f) {
							_size = Vector2.zero;
							_phase++;
						}
					}
					break;
				case 2:
					// _cnt starts at zero and is only used here, counting up to the wait.
					_cnt += mMonster.GetDeltaTime;
					if (_cnt > _arg_lsrWait) {
						if (_next != -1) {
							mMonster.BtlEnmShot_LaserSub_Entry(_laser, _list, _next, _arg_joint, _arg_size, _arg_maxSize, _arg_speed, _arg_lsrWait);
							mMonster.BtlEnmShot_PlaySESetPan ( _laser );
						} else
							mMonster.BtlEnmShot_RootSub_TermAll (_list);
						_phase++;
					}
					break;
				case 3:
					Kill();
					return;
				}
				Vector3 size = Vector3.zero;
				// The damage box half-extents follow the drawn length, e.g. _size.x 4 and
				// _arg_size 16 give 32, and each is kept at least 1 so the box never vanishes.
				size.x = _size.x * _arg_size / 2;
				size.y = _size.y * _arg_size / 2;
				size.z = _pos.z;
				if (size.x < 1f)
					size.x = 1f;
				if (size.y < 1f)
					size.y = 1f;
				_atk.ReSizeAttack = size;
				
				Vector3 pos = _pos;
				// The box center sits half a length behind _pos against its direction; other dir
				// values leave it at _pos.
				switch (_dir) {
				case 0:
					pos.x -= _size.x * _arg_size / 2;
					break;
				case 32768:
					pos.x += _size.x * _arg_size / 2;
					break;
				case 16384:
					pos.y -= _size.y * _arg_size / 2;
					break;
				case 49152:
					pos.y += _size.y * _arg_size / 2;
					break;
				}
				mMonster.BtlDmg_LocateID ( (DamageParam.eDamageID)_laser.dmgID, _atk, pos );
				mMonster.BtlAnm_Main (_anm);
				mMonster.BtlAnm_Main (_anmSub);
			}
			
			void lasersub_draw()
			{
				Vector2 size;
				// Vertical directions swap axes to match the rotated sprite; the joint sprite is
				// drawn unrotated at _pos.
				if (_dir == 16384 || _dir == ROOTLASERDIR_DOWN) {
					size.x = _size.y;
					size.y = _size.x;
				} else {
					size.x = _size.x;
					size.y = _size.y;
				}
				mMonster.BtlAnm_SetAfn (_anm, 360f * _dir / 65536f, size);
				mMonster.BtlAnm_SetPos (_anm, _pos, 50f);
				mMonster.BtlAnm_Draw (_anm);
				
				mMonster.BtlAnm_SetPos (_anmSub, _pos);
				mMonster.BtlAnm_Draw (_anmSub);
			}
			
			private void lasersub_term()
			{
				mMonster.BtlAnm_Leave (ref _anm);
				mMonster.BtlAnm_Leave (ref _anmSub);
			}
		}

		/// <summary>
		/// Fires the slow shotgun volley on the first frame, while _cnt is still exactly 0. Once
		/// _rel time units have passed it fires the fast volley and ends. The owner's object flag 2
		/// or 4, or effects off, cancels whatever has not fired yet.
		/// </summary>
		protected class Shot_RapidSlow : Fiber
		{
			private Monster mMonster;
			
			//Fast
			private BTLENMSHOT			_shotR;
			private float				_spdR;
			private float				_angleR;
			private float				_spreadR;
			private int					_numR;

			//Slow
			private BTLENMSHOT			_shotS;
			private float				_spdS;
			private float				_angleS;
			private float				_spreadS;
			private int					_numS;
			
			private int _rel;
			private float _cnt;
			
			public Shot_RapidSlow(Monster monster, SHOT_RAPIDSLOW arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				rapidslow_init (arg);
				Next( 0, rapidslow_main );
				Next( 1, rapidslow_draw );
			}

			protected override void settle()
			{
				rapidslow_term ();
			}

			void rapidslow_init(SHOT_RAPIDSLOW arg)
			{
				_shotR = arg.shotR;
				_spdR = arg.spdR;
				_angleR = arg.angleR;
				_spreadR = arg.spreadR;
				_numR = arg.numR;
				
				_shotS = arg.shotS;
				_spdS = arg.spdS;
				_angleS = arg.angleS;
				_spreadS = arg.spreadS;
				_numS = arg.numS;
				
				_rel = arg.rel;
			}

			void rapidslow_main()
			{
				if (mMonster.BtlObj_GetFlag (mMonster.BattleMonster, 2u) ||
				    mMonster.BtlObj_GetFlag (mMonster.BattleMonster, 4u)) {
					Kill();
					return;
				}
				if (mMonster.BtlEnm_IsEffOff()) {
					Kill();
					return;
				}
				if (_cnt == 0) {
					mMonster.BtlEnmShot_ShotGun_Entry (_shotS, _angleS, _spdS, _spreadS, _numS);
				}
				_cnt += mMonster.GetDeltaTime;
				// With _rel 0 or less, both volleys go out on the same frame.
				if (_cnt >= _rel) {
					mMonster.BtlEnmShot_ShotGun_Entry ( _shotR, _angleR, _spdR, _spreadR, _numR );
					Kill();
					return;
				}
			}
			
			void rapidslow_draw ()
			{
			}

			private void rapidslow_term()
			{
			}
		}

		/// <summary>
		/// A single shot whose heading turns by _curve and whose speed changes by _acl each frame;
		/// curve 10 with acl 0 turns it 10 degrees a frame, tracing a circle.
		/// </summary>
		protected class Shot_Spiral : Fiber
		{
			private Monster mMonster;
			
			private	AnimSprite	_anm;
			private BTLENMSHOT	_shot;
			
			private float _angle;
			private float _curve;
			private Vector2 _ad;
			private float _spd;
			private float _acl;
			private float _flat;

			public Shot_Spiral(Monster monster, SHOT_SPIRAL arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				spiral_init (arg);
				Next( 0, spiral_main );
				Next( 1, spiral_draw );
			}

			protected override void settle()
			{
				spiral_term ();
			}

			void spiral_init(SHOT_SPIRAL arg)
			{
				_shot = arg.shot;
				_angle = arg.angle;
				_curve = arg.curve;
				_flat = arg.flat;
				float temp;
				_spd = arg.spd;
				_acl = arg.acl;
				
				temp = mMonster.BtlMath_DegToRad (_angle);
				_ad.x = Mathf.Cos (temp) * _spd;
				_ad.y = Mathf.Sin (temp) * _spd;
				
				mMonster.BtlAnm_Entry ( ref _anm, arg.shot.dat );
				mMonster.BtlAnm_SetAnm ( _anm, arg.shot.seq );
				mMonster.BtlEnmShot_EffProc ( _shot, (_shot.enm.Orient == ORIENT.R), 0 );
				mMonster.BtlEnmShot_PlaySESetPan ( _shot );

			}

			void spiral_main()
			{
				if (mMonster.BtlEnmShot_IsEnd ( ref _shot, _anm )) {
					Kill ();
					return;
				}
				mMonster.BtlEnmShot_EffProc ( _shot, false, 1 );
				// The step uses the velocity computed on the previous frame or in init, so a
				// change in angle shows one frame later; _flat scales only the y step.
				_shot.pos.x += _ad.x;
				_shot.pos.y += _ad.y * _flat;
				_angle += _curve;
				_spd += _acl;
				float temp;
				temp = mMonster.BtlMath_DegToRad (_angle);
				_ad.x = Mathf.Cos (temp) * _spd;
				_ad.y = Mathf.Sin (temp) * _spd;

				// Damage is tested at the screen point x, y − z.
				_shot.hit = mMonster.BtlDmg_DisplayID ( (DamageParam.eDamageID)_shot.dmgID, new Vector2 ( _shot.pos.x, _shot.pos.y-_shot.pos.z ) );
			
				
				mMonster.BtlAnm_Main ( _anm );
			}
			
			void spiral_draw ()
			{
				mMonster.BtlAnm_SetPos ( _anm, _shot.pos );
				mMonster.BtlAnm_Draw ( _anm );
			}

			private void spiral_term()
			{
				mMonster.BtlAnm_Leave ( ref _anm );
			}
		}

		/// <summary>
		/// A parent shot eases toward _pos over _time, then waits _wait and releases _num children
		/// in an even ring before ending itself. The ring speed is _adh, its vertical part scaled
		/// by _flat, and each child rises at −_adv on z.
		/// </summary>
		protected class Shot_Split : Fiber
		{
			private Monster mMonster;
			
			private AnimSprite	_anm;
			private BTLENMSHOT	_shotP;
			private BTLENMSHOT	_shotC;
			private Vector3 _pos;
			private float _time;
			private float _wait;
			private int _num;
			private float _adh;
			private float _adv;
			private float _dec;
			private float _flat;

			public Shot_Split(Monster monster, SHOT_SPLIT arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);

				mMonster = monster;
				split_init (arg);
				Next( 0, split_main );
				Next( 1, split_draw );
			}

			protected override void settle()
			{
				split_term ();
			}

			void split_init(SHOT_SPLIT arg)
			{
				_shotP = arg.shotP;
				_shotC = arg.shotC;
				_pos = arg.pos;
				_time = arg.time;
				_wait = arg.wait;
				_num = arg.num;
				_adh = arg.adh;
				_adv = arg.adv;
				_dec = arg.dec;
				_flat = arg.flat;
				
				// Without sprite data the parent is invisible but still moves and splits.
				if (arg.shotP.dat != null) {
					mMonster.BtlAnm_Entry ( ref _anm, arg.shotP.dat );
					mMonster.BtlAnm_SetAnm ( _anm, arg.shotP.seq );
				}
			}
			
			void split_main()
			{
				if (mMonster.BtlEnmShot_IsEnd ( ref _shotP, _anm )) {
					Kill ();
					return;
				}
				// Each axis eases toward the target through SMOOTH_cnt2 with the remaining time.
				mMonster.SMOOTH_cnt2 ( ref _shotP.pos.x, _pos.x, _time );
				mMonster.SMOOTH_cnt2 ( ref _shotP.pos.y, _pos.y, _time );
				mMonster.SMOOTH_cnt2 ( ref _shotP.pos.z, _pos.z, _time );
				
				_time -= mMonster.GetDeltaTime;
				
				if ( _time < 0 ) {
					_wait -= mMonster.GetDeltaTime;
					if (_wait < 0) {
						Vector3 spd;
						float temp;
						float ofs;
						
						// Children are spaced evenly from angle 0, e.g. _num 6 gives 60 degrees
						// apart; _num 0 releases none.
						ofs = 360f / (float)_num;
						for ( int i = 0; i < _num; i++ ) {
							temp = mMonster.BtlMath_DegToRad (ofs * i);
							_shotC.pos = _shotP.pos;
							spd.x = Mathf.Cos ( temp ) * _adh;
							spd.y = Mathf.Sin ( temp ) * _adh * _flat;
							spd.z = -_adv;
							mMonster.BtlEnmShot_SplitChild_Entry ( _shotC, spd, _dec );
						}
						Kill ();
						return;
					}
				}
				
				if (_anm != null) {
					mMonster.BtlAnm_Main (_anm);
				}
			}
			
			void split_draw()
			{
				if ( _anm != null ) {
					mMonster.BtlAnm_SetPos( _anm, _shotP.pos);
					mMonster.BtlAnm_Draw( _anm );
				}
			}

			private void split_term()
			{
				mMonster.BtlAnm_Leave( ref _anm );
			}
		}

		/// <summary>
		/// Parameters for a homing shot: start angle, start and cruise speed, turn speed and a
		/// count.
		/// </summary>
		protected struct SHOT_HOMING {
			public BTLENMSHOT	shot;
			public float		angle;
			public float		startSpd;
			public float		spd;
			public float		turnspd;
			public int			cnt;
		}

		/// <summary>
		/// A child of Shot_Split that moves by its velocity each frame, slowing every axis by a
		/// fixed step, and tests damage at its position.
		/// </summary>
		protected class Shot_SplitChild : Fiber
		{
			private Monster mMonster;
			
			private	AnimSprite	_anm;
			private	BTLENMSHOT	_shot;
			private Vector3 _spd;
			private Vector3 _dec;

			public Shot_SplitChild(Monster monster, SHOT_SPLITCHILD arg)
			{
				MonsterManager.Instance.FiberManager.Attach(this);
				
				mMonster = monster;
				splitchild_init (arg);
				Next( 0, splitchild_main );
				Next( 1, splitchild_draw );
			}

			protected override void settle()
			{
				splitchild_term ();
			}

			/// <summary>
			/// Subtracts dec only while the result keeps the same sign, so the speed never crosses
			/// zero but stops at its last value short of it. Example: spd 5, dec 2 gives 3, then 1,
			/// then stays 1 because 1 − 2 would be negative. A speed of 0 stays 0 when dec is 0.
			/// </summary>
			void S_DecSub (ref float spd, float dec)
			{
				if (spd > 0.0f) {
					if ((spd - dec) > 0.0f) {
						spd = (spd - dec);
					}
				} else {
					if ((spd - dec) < 0.0f) {
						spd = (spd - dec);
					}
				}
			}

			void splitchild_init(SHOT_SPLITCHILD arg)
			{
				_shot = arg.shot;
				_spd = arg.spd;
				// The step per axis is a fixed fraction of the starting speed, e.g. spd (4, 0, −2)
				// with dec 0.1 gives steps (0.4, 0, −0.2), each taking the component's own sign.
				_dec = arg.spd * arg.dec;
				
				mMonster.BtlAnm_Entry ( ref _anm, arg.shot.dat );
				mMonster.BtlAnm_SetAnm ( _anm, arg.shot.seq );
			}
			
			void splitchild_main()
			{
				if (mMonster.BtlEnmShot_IsEnd ( ref _shot, _anm )) {
					Kill ();
					return;
				}
				
				_shot.pos += _spd;
				S_DecSub (ref _spd.x, _dec.x);
				S_DecSub (ref _spd.y, _dec.y);
				S_DecSub (ref _spd.z, _dec.z);
				
				Vector3 hit = _shot.pos;
				// A positive z is cut to three quarters for the damage test only, e.g. 8 becomes
				// 6; drawing uses the full position.
				if (hit.z > 0f) {
					hit.z /= 4f;
					hit.z *= 3f;
				}
				_shot.hit = mMonster.BtlDmg_LocateID ( (DamageParam.eDamageID)_shot.dmgID, hit );
				mMonster.BtlAnm_Main ( _anm );
			}
			
			void splitchild_draw ()
			{
				mMonster.BtlAnm_SetPos ( _anm, _shot.pos );
				mMonster.BtlAnm_Draw ( _anm );
			}

			private void splitchild_term()
			{
				mMonster.BtlAnm_Leave ( ref _anm );
			}
		}
	}
}
