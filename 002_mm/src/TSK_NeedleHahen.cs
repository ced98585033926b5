/*
 * Animates one short-lived fragment sprite that flies out from a point near a player's badge,
 * bouncing and shrinking until it disappears. Tsk_OtosuGame_needlehahen_Entry creates the sprite
 * and records the player index, and it must come first because the other methods use that sprite.
 * Tsk_OtosuGame_needlehahen_WakeUp launches the fragment with a random speed, direction, lift and
 * animation. S_FuncMain then advances it once per frame while tracking the badge's draw offset,
 * and S_FuncDraw places the sprite from that state. S_FuncTerm destroys the sprite.
 */
using System;
using UnityEngine;

public class TSK_NeedleHahen
{
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private const float NEEDLEHAHEN_SCALE = 1.0f;

	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private Vector2 afn;
	/// <summary>
	/// afn holds the drawn x/y scale; ofs is the parent badge's draw offset, which is subtracted
	/// from pos when drawing.
	/// </summary>
	private Vector2 ofs;
	private Vector2 pos;
	/// <summary>
	/// pos_z is a height added to the drawn y. It starts at 0, and S_FuncMain clamps it so it never
	/// goes above 0.
	/// </summary>
	private float pos_z;
	private Vector2 nml;
	/// <summary>
	/// spd is the ground speed along the unit vector nml. spd_z is the height velocity; it starts
	/// negative and gains 0.25 each frame.
	/// </summary>
	private float spd;
	private float spd_z;

	private bool is_wakeup;
	private bool is_draw;

	/// <summary>
	/// count is the total lifetime in frames set by WakeUp. counter counts down from it and drives
	/// both expiry and shrinking.
	/// </summary>
	private int count;
	private int counter;

	private PackedSprite anm;

	private int parent;
	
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
		is_wakeup = false;
		is_draw = false;
		
		ofs.x = 0;
		ofs.y = 0;
		pos.x = 0;
		pos.y = 0;
		pos_z = 0;
		nml.x = 0;
		nml.y = 0;

		afn.x = NEEDLEHAHEN_SCALE;
		afn.y = NEEDLEHAHEN_SCALE;

		S_ObjAnimeInit();

		return ( true );
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncMain()
	{
		if( is_wakeup )
		{
			ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();

			// Life ends when counter reaches 0. Both flags drop, so S_FuncDraw hides the sprite.
			if( --counter <= 0 )
			{
				is_wakeup = false;
				is_draw = false;
			}
			else
			{
				{
					// Scale shrinks linearly from 1 toward 0 over the lifetime: with count 36 and
					// counter 18, the sprite is drawn at half size.
					float tmp = counter * 1.0f / count;
					
					afn.x = tmp;
					afn.y = tmp;
				}

				// Ground speed decays by 0.075 per frame and is clamped at 0. A launch speed of 3
				// stops after 40 frames, while faster launches may still be moving when life ends.
				spd -= 0.075f;
				if( spd < 0 ) spd = 0;

				spd_z += 0.25f;
				
				pos = VEC2D.MultAdd( spd, nml, pos );
				pos_z += spd_z;
				
				// Passing height 0 counts as landing. The height is clamped, and a positive spd_z
				// is reversed at full size, so the fragment rebounds with no loss of speed.
				if( pos_z > 0 )
				{
					pos_z = 0;

					if( spd_z > 0 )
					{
						spd_z = spd_z * -1;
					}
				}

				is_draw = true;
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

		    // The screen position is the world position minus the badge's draw offset, with pos_z
		    // added on y. The value 10 is the depth passed to BayBg.calcoffset.
		    anm.transform.position = BayBg.calcoffset(
				new Vector3(
					pos.x - ofs.x,
					pos.y - ofs.y + pos_z,
					10.0f
				)
			);

		    anm.transform.localScale = new Vector3( afn.x, afn.y, 1.0f );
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

	public void Tsk_OtosuGame_needlehahen_Entry( int playerno )
	{
		anm = PackedSprite.Instantiate( BayBg.uiPrefab ) as PackedSprite;

		anm.CalcCamera = CalcCamera.GetCamera;

		this.parent = playerno;
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public void Tsk_OtosuGame_needlehahen_WakeUp( Vector2 ipos )
	{
		is_wakeup = true;
		
		afn.x = NEEDLEHAHEN_SCALE;
		afn.y = NEEDLEHAHEN_SCALE;

		pos.x = ipos.x;
		pos.y = ipos.y;
		pos_z = 0;
		
		spd = UnityEngine.Random.Range( 3.0f, 9.5f );
		spd_z = -UnityEngine.Random.Range( 2.0f, 4.0f );
		// Lifetime is three times the number of frames spd_z needs to climb back to 0. For
		// example, spd_z = -3 gives |-3 / 0.25 * 3| = 36 frames, so lifetimes range from 24 to 48
		// frames.
		counter = count = (int)( UnityEngine.Mathf.Abs( spd_z / 0.25f * 3 ) );
		
		// Random.Range with a float maximum picks an angle over the full circle, and its cosine
		// and sine give a unit direction in nml.
		float angle = UnityEngine.Random.Range( 0, (float)(Math.PI * 2) );
		float cs = UnityEngine.Mathf.Cos( angle );
		float sn = UnityEngine.Mathf.Sin( angle );
		
		nml.x = cs;
		nml.y = sn;
		
		if( anm.gameObject.active == false )
		{
			anm.gameObject.active = true;
		}
		
		// The integer overload of Random.Range excludes its maximum, so this picks one of the
		// animations 2 through 12.
		anm.PlayAnim( 2 + UnityEngine.Random.Range( 0, 11 ) );
	}

}
