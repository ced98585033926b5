/*
 * Animates a hammer that grows out from a badge player, winds up, spins around the badge a set
 * number of turns, wobbles to a stop and retracts, one step per S_FuncMain call. S_FuncMain reads
 * the parent badge's position each frame and runs a state machine. The machine steps three
 * keyframe players (shaft length, head scale and radial offset, spin rotation) and writes
 * positions, rotations and scales into fields that S_FuncDraw copies onto two PackedSprites.
 * Tsk_OtosuGame_hammer_Entry must run before S_FuncInit, S_FuncMain, S_FuncDraw or S_FuncTerm,
 * because it creates the sprites and the fragment tasks those methods use.
 * Tsk_OtosuGame_hammer_WakeUp starts a cycle, and the collision queries report a hit circle only
 * while the spin state is active.
 */
using UnityEngine;

/// <summary>
/// TSK_Hammer
/// ハンマー処理
/// </summary>
public class TSK_Hammer
{
	/// <summary>
	/// ハンマーの動作用。
	/// </summary>
	private const int HAMMER_ATTACK_RADIUS = 16 * 3;
	/// <summary>
	/// Number of spin frames between smoke spawns; WakeUp sets smoke_timer to 1 so the first spin
	/// frame spawns smoke at once.
	/// </summary>
	private const int HAMMER_SMOKE_TIME = 4;

	/// <summary>
	/// The states run in order INIT, APPEAR, SPIN_START, SPIN, SPIN_END, RECEIVE, then back to
	/// SLEEP.
	/// </summary>
	enum HAMMER_STATE
	{
		STATE_SLEEP,					// 何もしていない
		STATE_INIT,						// 出現前の待ち
		STATE_APPEAR,					// 出現アニメ
		STATE_SPIN_START,				// 回転にうつる準備
		STATE_SPIN,						// 回転中
		STATE_SPIN_END,					// 回転を徐々に止める
		STATE_RECEIVE,					// ハンマーがもとにもっていくやつ
		STATE_END,						// 終了時のフック
	};

	/// <summary>
	/// Fragment task count; in WakeUpHahen index 0 takes the head pose and indices 1 to 3 sit along
	/// the shaft.
	/// </summary>
	private const int HAHEN_MAX = ( 4 );

	/// <summary>
	/// Keyframe player for the shaft's vertical scale. Init sets frame to the first entry's count
	/// plus one because Main decrements before testing, so each entry is held for exactly its frame
	/// count of Main calls. For example, appear entry 0 (frame 2) gives frame 3, and calls 1 and 2
	/// stay on idx 0.
	/// </summary>
	private class ShaftAnmRec
	{
		private class ShaftAnmDat
		{
			public int frame
			{
				get;
				set;
			}
			public float scale_y
			{
				get;
				set;
			}

			public ShaftAnmDat()
			{
				return;
			}
			public ShaftAnmDat(int iframe, float iscale_y )
			{
				frame = iframe;
				scale_y = iscale_y;
			}

		};

		private SHAFTANIM pdat;
		private int idx;
		private int max;
		private int frame;

		/// <summary>
		/// Both tables sum to 22 frames (appear 2+1+1+2+2+2+3+9, receive 15+3+2+2), matching the
		/// head tables, so shaft and head finish on the same call.
		/// </summary>
		private ShaftAnmDat[] shaft_appear = new ShaftAnmDat[8];
		private ShaftAnmDat[] shaft_receive = new ShaftAnmDat[4];

		public ShaftAnmRec()
		{
			this.shaft_appear[0] = new ShaftAnmDat(2, 0.5f);
			this.shaft_appear[1] = new ShaftAnmDat(1, 1.1f);
			this.shaft_appear[2] = new ShaftAnmDat(1, 1.3f);
			this.shaft_appear[3] = new ShaftAnmDat(2, 1.4f);
			this.shaft_appear[4] = new ShaftAnmDat(2, 3.8f);
			this.shaft_appear[5] = new ShaftAnmDat(2, 4.0f);
			this.shaft_appear[6] = new ShaftAnmDat(3, 3.8f);
			this.shaft_appear[7] = new ShaftAnmDat(9, 4.0f);
			this.shaft_receive[0] = new ShaftAnmDat(15, 4.0f);
			this.shaft_receive[1] = new ShaftAnmDat(3, 3.5f);
			this.shaft_receive[2] = new ShaftAnmDat(2, 2.8f);
			this.shaft_receive[3] = new ShaftAnmDat(2, 1.8f);
		}

		public void Init(SHAFTANIM ipdat)
		{
			this.pdat = ipdat;
			this.idx = 0;
			switch( this.pdat ) {
			case SHAFTANIM.ANIM_APPEAR:
				this.frame = this.shaft_appear[this.idx].frame + 1;
				this.max = 8;
				break;
			case SHAFTANIM.ANIM_RECEIVE:
				this.frame = this.shaft_receive[this.idx].frame + 1;
				this.max = 4;
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Returns true while an entry is current. Once idx reaches max it returns false, and keeps
		/// returning false until Init is called again.
		/// </summary>
		public bool Main()
		{
			if ( this.idx >= this.max ) {
				return ( false );
			}
			if ( --this.frame <= 0 ) {
				++this.idx;
				if ( this.idx >= this.max ) {
					return ( false );
				}
				switch( this.pdat ) {
				case SHAFTANIM.ANIM_APPEAR:
					this.frame = this.shaft_appear[this.idx].frame;
					break;
				case SHAFTANIM.ANIM_RECEIVE:
					this.frame = this.shaft_receive[this.idx].frame;
					break;
				default:
					break;
				}
			}
			return ( true );
		}

		public float GetScaleY()
		{
			// After the sequence ends the scale reads as 0.
			if( this.idx >= this.max ) {
				return( 0.0f );
			}
			switch( this.pdat ) {
			case SHAFTANIM.ANIM_APPEAR:
				return( this.shaft_appear[this.idx].scale_y );
			case SHAFTANIM.ANIM_RECEIVE:
				return( this.shaft_receive[this.idx].scale_y );
			default:
				break;
			}
			return( 0.0f );
		}
	};

	/// <summary>
	/// Keyframe player for the head's horizontal scale and radial offset, using the same
	/// frame-counting scheme as ShaftAnmRec.
	/// </summary>
	private class HeadAnmRec
	{
		private class HeadAnmDat
		{
			public int frame
			{
				get;
				set;
			}
			public float scale_x
			{
				get;
				set;
			}
			public int trans_y
			{
				get;
				set;
			}

			public HeadAnmDat()
			{
				return;
			}
			public HeadAnmDat(int iframe, float iscale_x, int itrans_y)
			{
				frame = iframe;
				scale_x = iscale_x;
				// Offsets are multiplied by 3, the same factor applied to radius_start and the
				// spin offsets; for example, -16 becomes -48.
				trans_y = itrans_y * 3;
			}
		};

		private HEADANIM pdat;
		private int idx;
		private int max;
		private int frame;
		private HeadAnmDat[] head_appear = new HeadAnmDat[6];
		private HeadAnmDat[] head_receive = new HeadAnmDat[5];

		public HeadAnmRec()
		{
			// The head stays at scale 0 for its first 15 frames, so it remains hidden while the
			// shaft grows; appear totals 22 frames (15+1+1+1+3+1).
			this.head_appear[0] = new HeadAnmDat(15, 0.0f, 0);
			this.head_appear[1] = new HeadAnmDat(1, 0.05f, 0);
			this.head_appear[2] = new HeadAnmDat(1, 0.3f, 0);
			this.head_appear[3] = new HeadAnmDat(1, 0.5f, 0);
			this.head_appear[4] = new HeadAnmDat(3, 1.2f, 1);
			this.head_appear[5] = new HeadAnmDat(1, 1.0f, 0);
			// Receive totals 22 frames (5+8+3+3+3). The negative offsets pull the head inward past
			// the shrinking shaft end, while its width shrinks to 0.1.
			this.head_receive[0] = new HeadAnmDat(5, 1.0f, 0);
			this.head_receive[1] = new HeadAnmDat(8, 1.2f, 3);
			this.head_receive[2] = new HeadAnmDat(3, 0.8f, -3);
			this.head_receive[3] = new HeadAnmDat(3, 0.6f, -7);
			this.head_receive[4] = new HeadAnmDat(3, 0.1f, -16);
		}

		public void Init(HEADANIM ipdat)
		{
			this.pdat = ipdat;
			this.idx = 0;
			switch( this.pdat ) {
			case HEADANIM.ANIM_APPEAR:
				this.max = 6;
				this.frame = this.head_appear[this.idx].frame + 1;
				break;
			case HEADANIM.ANIM_RECEIVE:
				this.max = 5;
				this.frame = this.head_receive[this.idx].frame + 1;
				break;
			default:
				break;
			}
		}

		public bool Main()
		{
			if ( idx >= max ) {
				return ( false );
			}
			if ( --this.frame <= 0 ) {
				++this.idx;
				if ( this.idx >= this.max ) {
					return ( false );
				}
				switch( this.pdat ) {
				case HEADANIM.ANIM_APPEAR:
					this.frame = this.head_appear[this.idx].frame;
					break;
				case HEADANIM.ANIM_RECEIVE:
					this.frame = this.head_receive[this.idx].frame;
					break;
				default:
					break;
				}
			}
			return ( true );
		}

		public float GetScaleX()
		{
			if ( this.idx >= this.max ) {
				return ( 0.0f );
			}
			switch ( this.pdat ) {
			case HEADANIM.ANIM_APPEAR:
				return ( this.head_appear[this.idx].scale_x );
			case HEADANIM.ANIM_RECEIVE:
				return ( this.head_receive[this.idx].scale_x );
			default:
				break;
			}
			return ( 0.0f );
		}

		public float GetTransY()
		{
			if( this.idx >= this.max ) {
				return ( 0.0f );
			}
			switch( this.pdat ) {
			case HEADANIM.ANIM_APPEAR:
				return ( this.head_appear[this.idx].trans_y );
			case HEADANIM.ANIM_RECEIVE:
				return ( this.head_receive[this.idx].trans_y );
			default:
				break;
			}
			return ( 0.0f );
		}
	};

	/// <summary>
	/// The afn vectors are used as sprite localScale in S_FuncDraw, and the rot values are radians.
	/// </summary>
	private Vector2				head_afn;					//位置と回転
	private float				head_rot;
	private Vector2				shaft_afn;					//位置と回転
	private float				shaft_rot;
	/// <summary>
	/// Draw offset taken from the parent badge and subtracted from every drawn position.
	/// </summary>
	private Vector2				ofs;						//オフセット
	private Vector2				head_pos;					//座標
	private Vector2				shaft_pos;
	/// <summary>
	/// Parent badge position, refreshed every frame while the hammer is shown; all positions are
	/// measured from it.
	/// </summary>
	private Vector2				center_pos;
	private float				pos_z;
	private bool 				is_draw;					//表示フラグ
	private bool 				is_draw_head;
	private bool				is_draw_shaft;
	/// <summary>
	/// Distance from center_pos to the head, always 16 times shaft_afn.y; the shaft sprite sits at
	/// half this distance.
	/// </summary>
	private float				radius;						//半径
	/// <summary>
	/// Angle a phase starts from. The wind-up, spin and stop offsets are applied relative to it.
	/// </summary>
	private float				angle_base;
	private float				angle;
	/// <summary>
	/// Set to shaft_afn.y / 4 when the spin ends, so that the receive table's first entry (4.0)
	/// reproduces the current shaft length.
	/// </summary>
	private float				scale_base;
	private HAMMER_STATE		state;						//ステート
	private int 				timer;						//タイマー
	/// <summary>
	/// Stored by WakeUp already converted into scale units.
	/// </summary>
	private float				radius_start;
	private float				radius_end;					
	private int 				spin_time;
	private int 				spin_num;
	private int 				smoke_timer;

	private TSK_Hammer.ShaftAnmRec shaft_effect = new TSK_Hammer.ShaftAnmRec();
	private TSK_Hammer.HeadAnmRec head_effect = new TSK_Hammer.HeadAnmRec();
	private TSK_Hammer.SpinAnmRec spin_effect = new TSK_Hammer.SpinAnmRec();
	/// <summary>
	/// Elements stay null until Tsk_OtosuGame_hammer_Entry fills them.
	/// </summary>
	private TSK_HammerHahen[] 	tsk_hahen = new TSK_HammerHahen[HAHEN_MAX];

	/// <summary>
	/// Keyframe player for angular offsets; degrees are converted to radians on construction, and
	/// the same frame-counting scheme is used.
	/// </summary>
	private class SpinAnmRec
	{
		private class SpinAnmDat
		{
			public int frame
			{
				get;
				set;
			}
			public float rotate
			{
				get;
				set;
			}
			public float trans_x
			{
				get;
				set;
			}

			public SpinAnmDat()
			{
				return;
			}
			public SpinAnmDat(int iframe, float irotate, float itrans_x)
			{
				frame = iframe;
				rotate = irotate * Mathf.Deg2Rad;
				trans_x = itrans_x * 3.0f;
			}
		};

		private SPINANIM pdat;
		private int idx;
		private int max;
		private int frame;

		private SpinAnmDat[] spin_start = new SpinAnmDat[5];
		private SpinAnmDat[] spin_end = new SpinAnmDat[7];

		public SpinAnmRec()
		{
			// The wind-up offsets are positive, while STATE_SPIN subtracts from angle_base, so the
			// hammer first swings against the spin direction; the wind-up totals 27 frames.
			this.spin_start[0] = new SpinAnmDat(5, 0.0f, 0.0f);
			this.spin_start[1] = new SpinAnmDat(5, 37.0f, 0.0f);
			this.spin_start[2] = new SpinAnmDat(5, 50.0f, 0.0f);
			this.spin_start[3] = new SpinAnmDat(6, 52.0f, 0.0f);
			this.spin_start[4] = new SpinAnmDat(6, 50.0f, 0.0f);
			// Small alternating offsets around the angle where the spin stopped, lasting 16
			// frames.
			this.spin_end[0] = new SpinAnmDat(4, -8.0f, 0.0f);
			this.spin_end[1] = new SpinAnmDat(3, 0.0f, 0.0f);
			this.spin_end[2] = new SpinAnmDat(2, -2.0f, -1.0f);
			this.spin_end[3] = new SpinAnmDat(1, 2.0f, 1.0f);
			this.spin_end[4] = new SpinAnmDat(1, -4.0f, -2.0f);
			this.spin_end[5] = new SpinAnmDat(2, 0.0f, 0.0f);
			this.spin_end[6] = new SpinAnmDat(3, -2.0f, -1.0f);
		}

		public void Init(SPINANIM ipdat)
		{
			this.pdat = ipdat;
			this.idx = 0;
			switch( this.pdat ) {
			case SPINANIM.ANIM_START:
				this.max = 5;
				this.frame = this.spin_start[this.idx].frame + 1;
				break;
			case SPINANIM.ANIM_END:
				this.max = 7;
				this.frame = this.spin_end[this.idx].frame + 1;
				break;
			default:
				break;
			}
		}

		public bool Main()
		{
			if ( this.idx >= this.max ) {
				return ( false );
			}
			if ( --this.frame <= 0 ) {
				++this.idx;
				if ( this.idx >= this.max ) {
					return ( false );
				}
				switch( this.pdat ) {
				case SPINANIM.ANIM_START:
					this.frame = this.spin_start[this.idx].frame;
					break;
				case SPINANIM.ANIM_END:
					this.frame = this.spin_end[this.idx].frame;
					break;
				default:
					break;
				}
			}
			return ( true );
		}

		public float GetRotate()
		{
			if ( this.idx >= this.max ) {
				return ( 0.0f );
			}
			switch( this.pdat ) {
			case SPINANIM.ANIM_START:
				return( this.spin_start[this.idx].rotate );
			case SPINANIM.ANIM_END:
				return( this.spin_end[this.idx].rotate );
			default:
				break;
			}
			return ( 0.0f );
		}

		public float GetTransX()
		{
			if( this.idx >= this.max ) {
				return ( 0.0f );
			}
			switch( this.pdat ) {
			case SPINANIM.ANIM_START:
				return( this.spin_start[this.idx].trans_x );
			case SPINANIM.ANIM_END:
				return( this.spin_end[this.idx].trans_x );
			default:
				break;
			}
			return ( 0.0f );
		}
	};

	private BeBadge_Scene_Game.ZoomAnmRec		zoom;

	private PackedSprite						headanm;
	private PackedSprite						shaftanm;
	/// <summary>
	/// Index into BadgePlayer that selects which badge this hammer follows.
	/// </summary>
	private int 						parent;

	private enum ANIM_PROC
	{
		PROC_MAIN = 0,
		PROC_DRAW,
	};

	public enum SHAFTANIM
	{
		ANIM_APPEAR = 0,
		ANIM_RECEIVE,
	};
	public enum HEADANIM
	{
		ANIM_APPEAR = 0,
		ANIM_RECEIVE,
	};
	public enum SPINANIM 
	{
		ANIM_START = 0,
		ANIM_END,
	};


	private void S_AnmProc(ANIM_PROC iproc)
	{
		return;
	}


	private void S_ObjAnimeInit()
	{
		return;
	}

	/// <summary>
	/// ハンマータスク　イニシャル処理
	/// </summary>
	public bool S_FuncInit()
	{
		// Resets the pose to unit scales and zero rotation, and parks the machine in SLEEP.
		this.is_draw = false;
		this.ofs.x = 0.0f;
		this.ofs.y = 0.0f;
		this.head_pos.x = 0.0f;
		this.head_pos.y = 0.0f;
		this.shaft_pos.x = 0.0f;
		this.shaft_pos.y = 0.0f;
		this.center_pos.x = 0.0f;
		this.center_pos.y = 0.0f;
		this.radius_start = 0.0f;
		this.radius_end = 0.0f;
		this.spin_time = 0;
		this.spin_num = 0;
		this.head_afn.x = 1.0f;
		this.head_afn.y = 1.0f;
		this.head_rot = 0.0f;
		this.shaft_afn.x = 1.0f;
		this.shaft_afn.y = 1.0f;
		this.shaft_rot = 0.0f;
		this.state = HAMMER_STATE.STATE_SLEEP;
		this.S_ObjAnimeInit();
		// Needs the fragment tasks created by Tsk_OtosuGame_hammer_Entry; before that the array
		// holds nulls.
		for ( int cnt = 0 ; cnt < HAHEN_MAX ; cnt++ ) {
			this.tsk_hahen[cnt].S_FuncInit();
		}

		return ( true );
	}

	/// <summary>
	/// ハンマータスク　メイン処理
	/// </summary>
	public bool S_FuncMain()
	{
		// If the parent badge stops reporting a hammer, the state is forced to SLEEP, which
		// abandons any cycle in progress this frame.
		this.is_draw = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[this.parent].Tsk_OtosuGame_badge_IsHammer();
		if ( this.is_draw == true ) {
			this.ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[this.parent].Tsk_OtosuGame_badge_GetDrawOfs();
			this.center_pos = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[this.parent].Tsk_OtosuGame_badge_GetPos();
			this.pos_z = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[this.parent].Tsk_OtosuGame_badge_GetPosZ();

		} else {
			this.state = HAMMER_STATE.STATE_SLEEP;
		}

		// Each state either finishes this frame's pose and clears exec, or switches state and
		// loops, so the next phase starts in the same frame with no idle frame between phases.
		bool exec = true;
		while( exec == true ) {
			switch( this.state ) {
			case HAMMER_STATE.STATE_SLEEP:
				this.is_draw = false;
				exec = false;
				break;
			case HAMMER_STATE.STATE_INIT:
				// The shaft is shown at once; the head is shown only once its table scale becomes
				// positive.
				this.is_draw_head = false;
				this.is_draw_shaft = true;
				shaft_effect.Init(SHAFTANIM.ANIM_APPEAR);
				head_effect.Init(HEADANIM.ANIM_APPEAR);
				this.angle_base = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[this.parent].Tsk_OtosuGame_badge_GetHammerAngle();
				this.angle = this.angle_base;
				// Both sprites are rotated a quarter turn from the radial angle; the same offset
				// is used in every phase.
				this.shaft_rot = this.angle + ( 90.0f * Mathf.Deg2Rad );
				this.head_rot = this.angle + ( 90.0f * Mathf.Deg2Rad );
				this.radius = 0.0f;
				this.state = HAMMER_STATE.STATE_APPEAR;
				BeBadge_Scene_Game.SetSEPanVol( SoundManager.eSELabel.SE_baybadge_hummer01, this.head_pos, this.ofs );
				break;
			case HAMMER_STATE.STATE_APPEAR:
				{
					bool shaft_moving = shaft_effect.Main();
					if ( shaft_moving == true ) {
						// Shaft scale is the table value times radius_start. For example,
						// radius_start 3.0 and entry 4.0 give shaft_afn.y 12 and radius 192; the
						// shaft is centered halfway out.
						this.shaft_afn.y = this.shaft_effect.GetScaleY() * this.radius_start;
						this.radius = this.shaft_afn.y * 16.0f;
						float dx = this.radius * Mathf.Cos( this.angle );
						float dy = this.radius * Mathf.Sin( this.angle );
						this.shaft_pos.x = this.center_pos.x + ( dx / 2.0f );
						this.shaft_pos.y = this.center_pos.y + ( dy / 2.0f );
					}
					bool head_moving = head_effect.Main();
					if ( head_moving == true ) {
						// The head sits at the shaft's end plus the table's radial offset.
						float head_radius = this.radius + this.head_effect.GetTransY();
						float dx = head_radius * Mathf.Cos( this.angle );
						float dy = head_radius * Mathf.Sin( this.angle );
						this.head_afn.x = this.head_effect.GetScaleX();
						// is_draw_head is not cleared again until the next INIT, so the head stays
						// visible through the rest of the cycle.
						if ( this.head_afn.x > 0.0f ) {
							this.is_draw_head = true;
						}
						this.head_pos.x = this.center_pos.x + dx;
						this.head_pos.y = this.center_pos.y + dy;
					}
					// APPEAR ends only after both players return false, on the 23rd call after
					// INIT.
					if ( shaft_moving == true || head_moving == true ) {
						exec = false;
					} else {
						spin_effect.Init(SPINANIM.ANIM_START);
						state = HAMMER_STATE.STATE_SPIN_START;
						BeBadge_Scene_Game.SetSEPanVol( SoundManager.eSELabel.SE_baybadge_hummer02, this.head_pos, this.ofs );
					}
					break;
				}
			case HAMMER_STATE.STATE_SPIN_START:
				// The wind-up only rotates; radius keeps the value APPEAR left.
				if ( spin_effect.Main() == true ) {
					this.angle = this.angle_base + spin_effect.GetRotate();
					float dx = this.radius * Mathf.Cos( this.angle );
					float dy = this.radius * Mathf.Sin( this.angle );
					this.head_rot = ( this.shaft_rot = this.angle + ( 90.0f * Mathf.Deg2Rad ) );
					this.head_pos.x = this.center_pos.x + dx;
					this.head_pos.y = this.center_pos.y + dy;
					this.shaft_pos.x = this.center_pos.x + ( dx / 2.0f );
					this.shaft_pos.y = this.center_pos.y + ( dy / 2.0f );
					exec = false;
				} else {
					// timer counts down the spin; because of the pre-decrement, the spin runs
					// spin_time - 1 frames.
					this.timer = this.spin_time;
					this.state = HAMMER_STATE.STATE_SPIN;
				}
				break;
			case HAMMER_STATE.STATE_SPIN:
				if ( --this.timer > 0 ) {
					// Moves 1/timer of the remaining gap each frame, giving a linear change that
					// lands on the target when timer is 1. For example, a gap of 10 with timer 5
					// gives steps of 2. The target is radius_end × 4, so when radius_end equals
					// radius_start the length does not change.
					this.shaft_afn.y += ( ( this.radius_end * 4.0f ) - this.shaft_afn.y ) / this.timer;
					this.radius = this.shaft_afn.y * 16.0f;
					// Angle decreases by 2π·spin_num·elapsed/spin_time. For example, with
					// spin_time 60 and spin_num 2, at timer 30 the angle is angle_base - 2π.
					// spin_time is nonzero here, because timer was positive.
					this.angle = this.angle_base - ( ( Mathf.PI * 2.0f ) * this.spin_num * ( this.spin_time - this.timer ) / this.spin_time );
					float dx = this.radius * Mathf.Cos( this.angle );
					float dy = this.radius * Mathf.Sin( this.angle );
					this.head_rot = ( this.shaft_rot = this.angle + ( 90.0f * Mathf.Deg2Rad ) );
					this.head_pos.x = this.center_pos.x + dx;
					this.head_pos.y = this.center_pos.y + dy;
					this.shaft_pos.x = this.center_pos.x + ( dx / 2.0f );
					this.shaft_pos.y = this.center_pos.y + ( dy / 2.0f );
					// Spawns smoke at the head every HAMMER_SMOKE_TIME frames.
					if ( --smoke_timer <= 0 ) {
						BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[this.parent].Tsk_OtosuGame_badge_WakeUpHammerSmoke( this.head_pos, this.angle );
						this.smoke_timer = HAMMER_SMOKE_TIME;
					}
					exec = false;
				} else {
					// Rebases on the last spin angle so the stopping wobble is applied where the
					// spin stopped.
					this.angle_base = this.angle;
					spin_effect.Init(SPINANIM.ANIM_END);
					this.state = HAMMER_STATE.STATE_SPIN_END;
				}
				break;
			case HAMMER_STATE.STATE_SPIN_END:
				if ( spin_effect.Main() == true ) {
					this.angle = this.angle_base + spin_effect.GetRotate();
					float dx = this.radius * Mathf.Cos( this.angle );
					float dy = this.radius * Mathf.Sin( this.angle );
					this.head_rot = ( this.shaft_rot = this.angle + ( 90.0f * Mathf.Deg2Rad ) );
					this.head_pos.x = this.center_pos.x + dx;
					this.head_pos.y = this.center_pos.y + dy;
					this.shaft_pos.x = this.center_pos.x + ( dx / 2.0f );
					this.shaft_pos.y = this.center_pos.y + ( dy / 2.0f );
					exec = false;
				} else {
					// Converts the current shaft length into the receive table's scale, since the
					// table starts at 4.0.
					this.scale_base = this.shaft_afn.y / 4.0f;
					head_effect.Init( HEADANIM.ANIM_RECEIVE );
					shaft_effect.Init( SHAFTANIM.ANIM_RECEIVE );
					this.state = HAMMER_STATE.STATE_RECEIVE;
					BeBadge_Scene_Game.SetSEPanVol( SoundManager.eSELabel.SE_baybadge_hummer03, this.head_pos, this.ofs );
				}
				break;
			case HAMMER_STATE.STATE_RECEIVE:
				{
					// Same placement as APPEAR, but scaled by scale_base instead of radius_start,
					// so the shaft shrinks from its spun length.
					bool shaft_moving = this.shaft_effect.Main();
					if ( shaft_moving == true ) {
						this.shaft_afn.y = this.shaft_effect.GetScaleY() * this.scale_base;
						this.radius = this.shaft_afn.y * 16.0f;
						float dx = this.radius * Mathf.Cos( this.angle );
						float dy = this.radius * Mathf.Sin( this.angle );
						this.shaft_pos.x = this.center_pos.x + ( dx / 2.0f );
						this.shaft_pos.y = this.center_pos.y + ( dy / 2.0f );
					}
					bool head_moving = this.head_effect.Main();
					if ( head_moving == true ) {
						float head_radius = this.radius + this.head_effect.GetTransY();
						float dx = head_radius * Mathf.Cos( this.angle );
						float dy = head_radius * Mathf.Sin( this.angle );
						this.head_afn.x = this.head_effect.GetScaleX();
						this.head_pos.x = this.center_pos.x + dx;
						this.head_pos.y = this.center_pos.y + dy;
					}
					if ( head_moving == true || shaft_moving == true ) {
						exec = false;
					} else {
						// On the next loop pass SLEEP clears is_draw, so the hammer disappears in
						// the same frame the retract ends.
						this.state = HAMMER_STATE.STATE_SLEEP;
					}
					break;
				}
			// STATE_END and any other value stop the loop without changing anything.
			case HAMMER_STATE.STATE_END:
			default:
				exec = false;
				break;
			}
		}

		// Fragments update every frame whatever the hammer's state.
		for ( int cnt = 0 ; cnt < HAHEN_MAX ; cnt++ ) {
			this.tsk_hahen[cnt].S_FuncMain();
		}


		return( true );
	}

	/// <summary>
	/// ハンマータスク　描画処理
	/// </summary>
	public bool S_FuncDraw()
	{
		if ( this.is_draw == true ) {
			if ( this.is_draw_head == true ) {
				this.headanm.gameObject.active = true;
				// The position is made screen-relative with ofs, the badge height pos_z is added
				// to y, and the result goes through BayBg.calcoffset. The head and shaft use
				// different z values, so their layering stays fixed.
				this.headanm.transform.position = BayBg.calcoffset(new Vector3(this.head_pos.x - this.ofs.x, this.head_pos.y - this.ofs.y + this.pos_z, 10.0f));
				// Rotation is negated and converted from radians to degrees.
				this.headanm.transform.eulerAngles = new Vector3(0.0f, 0.0f, -this.head_rot * Mathf.Rad2Deg);
				this.headanm.transform.localScale = new Vector3(this.head_afn.x, this.head_afn.y, 1.0f);
			} else {
				this.headanm.gameObject.active = false;
			}
			if ( this.is_draw_shaft == true ) {
				this.shaftanm.gameObject.active = true;
				this.shaftanm.transform.position = BayBg.calcoffset(new Vector3(this.shaft_pos.x - this.ofs.x, this.shaft_pos.y - this.ofs.y + this.pos_z, 18.5f));
				this.shaftanm.transform.eulerAngles = new Vector3(0.0f, 0.0f, -this.shaft_rot * Mathf.Rad2Deg);
				// The shaft's y scale is halved, matching its placement at the midpoint between
				// center and head.
				this.shaftanm.transform.localScale = new Vector3(this.shaft_afn.x, this.shaft_afn.y / 2.0f, 1.0f);
			} else {
				this.shaftanm.gameObject.active = false;
			}
		} else {
			// When not drawn, both sprites are deactivated rather than destroyed; they are
			// destroyed only by S_FuncTerm.
			this.headanm.gameObject.active = false;
			this.shaftanm.gameObject.active = false;
		}
		for ( int cnt = 0 ; cnt < HAHEN_MAX ; cnt++ ) {
			this.tsk_hahen[cnt].S_FuncDraw();
		}

		return ( true );
	}

	/// <summary>
	/// ハンマータスク　ターム処理
	/// </summary>
	public bool S_FuncTerm()
	{
		// Destroys the sprites created in Entry, then terminates each fragment.
		UnityEngine.GameObject.Destroy(headanm.gameObject);
		UnityEngine.GameObject.Destroy(shaftanm.gameObject);
		for ( int cnt = 0 ; cnt < HAHEN_MAX ; cnt++ ) {
			this.tsk_hahen[cnt].S_FuncTerm();
		}
		return ( true );
	}

	/// <summary>
	/// ハンマータスク　エントリー処理
	/// </summary>
	public void Tsk_OtosuGame_hammer_Entry(int playerno)
	{
		
		// Head and shaft come from the same prefab and differ only in the animation index played.
		this.headanm = PackedSprite.Instantiate(BayBg.uiPrefab);
		this.headanm.CalcCamera = CalcCamera.GetCamera;
		this.headanm.PlayAnim(33);
		
		// parent must be set before the fragment entries, which receive it.
		this.parent = playerno;
		
		this.shaftanm = PackedSprite.Instantiate(BayBg.uiPrefab);
		this.shaftanm.CalcCamera = CalcCamera.GetCamera;
		this.shaftanm.PlayAnim(32);
		for ( int i = 0 ; i < HAHEN_MAX ; i++ ) {
			this.tsk_hahen[ i ] = new TSK_HammerHahen();
			this.tsk_hahen[ i ].Tsk_OtosuGame_hammerhahen_Entry( this.parent );
		}

		return;
	}

	/// <summary>
	/// ハンマータスク　特弾１取得処理
	/// </summary>
	public _Collision Tsk_OtosuGame_hammer_GetSpecial1(out int iret)
	{
		// Outside STATE_SPIN the caller gets a default _Collision and iret 0.
		_Collision tmppara = new _Collision();
		if ( this.state != HAMMER_STATE.STATE_SPIN ) {
			iret = 0;
			return( tmppara );
		}
		float sin = Mathf.Sin( this.angle );
		float cos = Mathf.Cos( this.angle );
		// Takes the point at radius along angle and shifts it 16 units along the perpendicular
		// (-sin, cos). For example, at angle 0 the center is center_pos + (radius, 16), with a
		// radius of 48.
		tmppara.pos.x = this.center_pos.x + ( this.radius * cos ) - ( 16.0f * sin );
		tmppara.pos.y = this.center_pos.y + ( this.radius * sin ) + ( 16.0f * cos );
		tmppara.radius = HAMMER_ATTACK_RADIUS;
		iret = 1;
		return( tmppara );
	}

	/// <summary>
	/// ハンマータスク　特弾２取得処理
	/// 左右が逆らしい。
	/// </summary>
	public _Collision Tsk_OtosuGame_hammer_GetSpecial2(out int iret)
	{
		_Collision tmppara = new _Collision();
		if ( this.state != HAMMER_STATE.STATE_SPIN ) {
			iret = 0;
			return( tmppara );
		}
		float sin = Mathf.Sin( this.angle );
		float cos = Mathf.Cos( this.angle );
		// Same as GetSpecial1 but offset to the other side; at angle 0 the center is center_pos +
		// (radius, -16).
		tmppara.pos.x = this.center_pos.x + ( this.radius * cos ) - ( -( 16.0f ) * sin );
		tmppara.pos.y = this.center_pos.y + ( this.radius * sin ) + ( -( 16.0f ) * cos );
		tmppara.radius = HAMMER_ATTACK_RADIUS;
		iret = 1;
		return( tmppara );
	}

	/// <summary>
	/// ハンマータスク　非休止情報取得処理
	/// </summary>
	public bool Tsk_OtosuGame_hammer_IsBusy()
	{
		// True for every state except SLEEP, including INIT right after WakeUp and before any
		// S_FuncMain.
		return ( this.state != HAMMER_STATE.STATE_SLEEP ? true : false );
	}

	/// <summary>
	/// ハンマータスク　起床処理
	/// </summary>
	public void Tsk_OtosuGame_hammer_WakeUp(float iradius_start, float iradius_end, int ispin_time, int ispin_num)
	{
		// Divides by 4096 and multiplies by 3; for example, 4096 becomes 3.0 and 2048 becomes 1.5.
		this.radius_start = ( iradius_start / 4096.0f ) * 3.0f;
		this.radius_end = ( iradius_end / 4096.0f ) * 3.0f;
		this.spin_time = ispin_time;
		this.spin_num = ispin_num;
		this.smoke_timer = 1;
		// The cycle starts on the next S_FuncMain; calling this mid-cycle restarts from INIT,
		// which resets the pose.
		this.state = HAMMER_STATE.STATE_INIT;
	}

	/// <summary>
	/// ハンマータスク　休止処理
	/// </summary>
	public void Tsk_OtosuGame_hammer_Sleep()
	{
		// Only cuts a spin short. Setting timer to 0 makes the next SPIN step's pre-decrement go
		// negative, so the machine rebases the angle and enters SPIN_END in that same frame.
		if ( this.state != HAMMER_STATE.STATE_SPIN ) {
			return;
		}
		this.timer = 0;
	}

	/// <summary>
	/// ハンマータスク　角度情報取得処理
	/// </summary>
	public float Tsk_OtosuGame_hammer_GetAngle()
	{
		// Radians, the last angle computed by S_FuncMain.
		return ( this.angle );
	}

	/// <summary>
	/// ハンマー破片起床処理
	/// </summary>
	public void Tsk_OtosuGame_hammer_WakeUpHahen()
	{
		Vector2 scale;
		float angle;
		Vector2 pos;
		for ( int cnt = 0 ; cnt < HAHEN_MAX ; cnt++ ) {
			// Fragment 0 copies the head's scale, rotation and position.
			if ( cnt == 0 ) {
				scale = this.head_afn;
				angle = this.head_rot;
				pos = this.head_pos;
			} else {
				scale = this.shaft_afn;
				angle = this.shaft_rot;
				// Shaft fragments use the center-to-head vector scaled by cnt / 4.0f (0.25, 0.5,
				// 0.75) and combined with center_pos. The float divisor keeps these values from
				// truncating to 0.
				pos = VEC2D.Subtract( this.head_pos, this.center_pos );
				pos = VEC2D.MultAdd( cnt / 4.0f, pos, this.center_pos );
			}
			this.tsk_hahen[ cnt ].Tsk_OtosuGame_hammerhahen_WakeUp( pos, scale, angle, cnt );
		}
	}

};
