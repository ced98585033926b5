/*
 * Animates one smoke puff for a player's badge. The puff drifts from a start point in a given
 * direction while slowing, plays three animations in turn, and then hides.
 * Tsk_OtosuGame_smoke_Entry creates the sprite and stores the player index, and it must come
 * first. Tsk_OtosuGame_smoke_WakeUp launches a puff and sets how long the middle stage lasts. Once
 * per frame, S_FuncMain moves the puff and advances its state using the badge's draw offset, and
 * S_FuncDraw places or hides the sprite.
 */
using System;
using UnityEngine;

public class TSK_Smoke
{
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	int[] animofs = {
		34, 35, 36
	};

	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private Vector2 ofs;
	private Vector2 pos;
	private float	pos_z;

	private Vector2 nml;

	private float spd;
	/// <summary>
	/// reduce is the speed lost per frame while spd is positive; spd is clamped at 0 once it gets
	/// there.
	/// </summary>
	private float reduce;

	private int parent;

	private bool is_draw;

	private SMOKE_STATE	state;
	/// <summary>
	/// timer counts the frames spent in MOVE before the last animation starts.
	/// </summary>
	private int timer;
	
	private PackedSprite anm;

	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	enum ANIM_PROC
	{
		PROC_MAIN,
		PROC_DRAW,
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private enum SMOKE_STATE
	{
		STATE_SLEEP,

		STATE_BIRTH,
		STATE_MOVE,
		STATE_DELETE,

	}

	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private void S_AnmProc(ANIM_PROC iproc)
	{
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private void S_ObjAnimeInit()
	{
		
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncInit()
	{
		is_draw = false;
		state = SMOKE_STATE.STATE_SLEEP;

		ofs.x = 0;
		ofs.y = 0;
		pos.x = 0;
		pos.y = 0;
		pos_z = 0;
		nml.x = 0;
		nml.y = 0;

		S_ObjAnimeInit();

		return ( true );
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncMain()
	{
		// Movement runs in every awake state, including BIRTH and DELETE, so the puff keeps
		// drifting while its first and last animations play.
		if( state != SMOKE_STATE.STATE_SLEEP )
		{
			ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();

			if( spd > 0 )
			{
				// Speed drops before each move: speed 4 with reduce 0.5 steps through 3.5, 3, ...
				// 0.5, then 0, covering 14 units in total.
				spd -= reduce;
				if( spd < 0 ) spd = 0;
			}

			pos = VEC2D.MultAdd( spd, nml, pos );
			
			is_draw = true;
		}

		switch( state )
		{
			case SMOKE_STATE.STATE_SLEEP:
				is_draw = false;
				break;

			case SMOKE_STATE.STATE_BIRTH:
				// BIRTH lasts until the sprite's current animation stops, so the first animation
				// must end on its own for the puff to move on.
				if( anm.IsAnimating() == false )
				{
					if( anm.gameObject.active == false )
					{
						anm.gameObject.active = true;
					}

					anm.PlayAnim( animofs[1] );

					state = SMOKE_STATE.STATE_MOVE;
				}
				break;

			case SMOKE_STATE.STATE_MOVE:
				// The countdown starts on the first frame after entering MOVE; an itime of 1 or
				// less starts DELETE on that frame.
				if( --timer <= 0 )
				{
					if( anm.gameObject.active == false )
					{
						anm.gameObject.active = true;
					}

					anm.PlayAnim( animofs[2] );

					state = SMOKE_STATE.STATE_DELETE;
				}
				break;

			case SMOKE_STATE.STATE_DELETE:
				// The puff is hidden in the same frame its last animation finishes.
				if( anm.IsAnimating() == false )
				{
					state = SMOKE_STATE.STATE_SLEEP;
					is_draw = false;
				}
				break;
		}

		return ( true );
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncDraw()
	{
		if( is_draw )
		{
			anm.gameObject.active = true;

		    anm.transform.position = BayBg.calcoffset(
				new Vector3(
					pos.x - ofs.x,
					pos.y - ofs.y + pos_z,
					10.0f
				)
			);
		}
		else
		{
			anm.gameObject.active = false;
		}

		return ( true );

	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncTerm()
	{
		UnityEngine.Object.Destroy( anm.gameObject );

		return ( true );
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public void Tsk_OtosuGame_smoke_Entry( int playerno )
	{
		anm = PackedSprite.Instantiate( BayBg.uiPrefab ) as PackedSprite;

		anm.CalcCamera = CalcCamera.GetCamera;

		this.parent = playerno;
	}

	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public void Tsk_OtosuGame_smoke_WakeUp( Vector2 ipos, float iangle, float ispeed, float ireduce, int itime )
	{
		// iangle is in radians: 0 moves along +x and π/2 along +y.
		pos = ipos;
		pos_z = 0;

		spd = ispeed;
		reduce = ireduce;
		
		float cs = UnityEngine.Mathf.Cos( iangle );
		float sn = UnityEngine.Mathf.Sin( iangle );

		nml.x = cs;
		nml.y = sn;

		timer = itime;
		
		if( anm.gameObject.active == false )
		{
			anm.gameObject.active = true;
		}

		anm.PlayAnim( animofs[0] );

		// WakeUp does not check the current state, so calling it during a puff restarts that puff
		// from BIRTH with the new values.
		state = SMOKE_STATE.STATE_BIRTH;

	}

}
