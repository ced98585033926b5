/*
 * Draws a bar stretched between the two ends of a player's slash, scaled and rotated to span them,
 * and shrinks it away after the slash ends. S_FuncMain runs a three-state machine driven by the
 * badge's slash flag. STATE_SLEEP waits for a slash; STATE_DRAW rebuilds the bar from the slash
 * endpoints and repeats a sound; STATE_END eases the bar's length down over 16 frames before
 * returning to sleep. The loop around the switch lets some state changes take effect in the same
 * frame. Tsk_OtosuGame_slash_Entry must run first to create the sprite, and S_FuncInit puts the
 * machine to sleep.
 */
using System;
using UnityEngine;

public class TSK_Slash
{
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private const int SLASH_BAR_LENGTH = 144;

	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private Vector2 afn;
	/// <summary>
	/// afn_rot is the bar's angle in radians; S_FuncDraw converts it to degrees and negates it.
	/// </summary>
	private float afn_rot;
	private Vector2 ofs;
	private Vector2 pos;

	private bool is_draw;

	private int timer;

	private SLASH_STATE state;

	private PackedSprite anm;

	private int parent;

	/// <summary>
	/// tame_anim marks that animation 43 is playing instead of 42, so that animation 42 is restored
	/// when the slash starts again.
	/// </summary>
	private bool tame_anim;

	/// <summary>
	/// counter holds the seconds since the last slash sound.
	/// </summary>
	private float counter;
	
	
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

	private enum SLASH_STATE
	{
		STATE_SLEEP,

		STATE_DRAW,
		STATE_END,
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
		afn.x = 1.0f;
		afn.y = 1.0f;
		afn_rot = 0.0f;
		pos.x = 0;
		pos.y = 0;
		timer = 0;

		state = SLASH_STATE.STATE_SLEEP;

		S_ObjAnimeInit();

		return ( true );
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncMain()
	{
		bool is_slash = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_IsSlash();
		// The pen offset is read on every frame in every state, and it is used both to build the
		// bar and to draw it.
		ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPenOfs();

		bool is_cont = true;
		// is_cont stays true only across transitions whose next state must run in the same frame:
		// SLEEP to DRAW and DRAW to END.
		while( is_cont )
		{	
			switch( state )
			{
				case SLASH_STATE.STATE_SLEEP:
					if( is_slash )
					{
						// Animation 42 is restarted if animation 43 was last playing or nothing
						// was drawn. A bar still visible from STATE_END keeps its current
						// animation.
						if( tame_anim || is_draw == false )
						{
							if( anm.gameObject.active == false )
							{
								anm.gameObject.active = true;
							}
							
							anm.PlayAnim( 42 );
						}

						tame_anim = false;

						is_draw = true;
						state = SLASH_STATE.STATE_DRAW;
						// Starting counter at 1.0 puts it past the 0.5 threshold, so the sound
						// plays on the first DRAW frame.
						counter = 1.0f;
					}
					else
					{
						is_draw = false;
						is_cont = false;
					}
						break;

				case SLASH_STATE.STATE_DRAW:
					if( is_slash )
					{
						Vector2 tmp_s = new Vector2();
						Vector2 tmp_e = new Vector2();

						BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetSlashPos( out tmp_s, out tmp_e );

						{
							// Both endpoints are shifted by (-480, -320) and then by the pen
							// offset before the bar is built.
							tmp_s.x = tmp_s.x - 480;
							tmp_s.y = tmp_s.y - 320;
							
							tmp_e.x = tmp_e.x - 480;
							tmp_e.y = tmp_e.y - 320;
							
							tmp_s = VEC2D.Add( tmp_s, ofs );
							tmp_e = VEC2D.Add( tmp_e, ofs );

							
							// The bar is centered on the midpoint and scaled on y by its length.
							// For example, endpoints (0,0) and (0,144) give hosei (0,144), pos
							// (0,72), afn.y 1 and afn_rot = atan2(144,0) + π/2 = π.
							Vector2 hosei = VEC2D.Subtract( tmp_e, tmp_s );

							pos = VEC2D.MultAdd( 0.5f, hosei, tmp_s );
							
							float dis = VEC2D.Mag( hosei );

							afn.y = dis / SLASH_BAR_LENGTH;

							afn_rot = (float)Math.Atan2( hosei.y, hosei.x ) + (float)(Math.PI * 0.5);
						}

						// Animation 43 starts once when the badge reports IsSlashTame; tame_anim
						// blocks a restart while it is set.
						if( BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_IsSlashTame() && tame_anim == false )
						{
							if( anm.gameObject.active == false )
							{
								anm.gameObject.active = true;
							}
							
							anm.PlayAnim( 43 );

							tame_anim = true;
						}

						// Unlike the frame counters elsewhere, this interval uses Time.deltaTime,
						// so the sound repeats a little over every half second regardless of frame
						// rate.
						counter += UnityEngine.Time.deltaTime;
						if( counter > 0.5 )
						{
							counter = 0;
							SoundManager.PlaySE( SoundManager.eSELabel.SE_baybadge_arrow );
						}

						is_cont = false;
					}
					else
					{
						// Releasing the slash starts a 16-frame shrink. The break leaves the
						// switch with is_cont still true, so STATE_END runs in this same frame.
						timer = 16;
						state = SLASH_STATE.STATE_END;
							break;
					}

					break;

				case SLASH_STATE.STATE_END:
					if( is_slash )
					{
						state = SLASH_STATE.STATE_DRAW;

						// Resuming a slash during the shrink skips STATE_SLEEP, so animation 42 is
						// restored here if 43 was showing. The bar geometry is rebuilt on the next
						// frame.
						if( tame_anim )
						{
							anm.gameObject.active = true;
							anm.PlayAnim( 42 );
							
							tame_anim = false;
						}

						is_cont = false;
					}
					else
					{
						if( --timer > 0 )
						{
							// Each step covers 1/timer of the remaining distance to 0.125, so
							// afn.y lands exactly on 0.125 when timer reaches 1. The bar stays
							// drawn until STATE_SLEEP clears is_draw.
							afn.y += (0.125f - afn.y) / timer;
						}
						else
						{
							state = SLASH_STATE.STATE_SLEEP;
						}

						is_cont = false;
					}

					break;
			}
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
					pos.y - ofs.y,
				    10.0f
				)
			);

			anm.transform.localScale = new UnityEngine.Vector3( afn.x*1.5f, afn.y*1.5f, 1.0f );
			// eulerAngles take degrees, so the radian angle is converted and negated here.
			anm.transform.eulerAngles = new UnityEngine.Vector3( 0, 0, -afn_rot * Mathf.Rad2Deg );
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

	public void Tsk_OtosuGame_slash_Entry( int playerno )
	{
		anm = PackedSprite.Instantiate( BayBg.uiPrefab ) as PackedSprite;

		anm.CalcCamera = CalcCamera.GetCamera;

		this.parent = playerno;

		tame_anim = false;
	}

}
