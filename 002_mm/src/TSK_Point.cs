/*
 * Pops up a score above a player's badge as up to four sprites, each hopping in after a staggered
 * delay and settling with a damped bounce; all of them hide after 60 frames.
 * Tsk_OtosuGame_point_Entry creates the four sprites and runs S_FuncInit, which creates their
 * PointRec slots, so it must precede Tsk_OtosuGame_point_WakeUp. WakeUp picks each sprite's
 * animation, putting the score's ones digit in slot 2 and its tens digit in slot 3. S_FuncMain
 * advances the delays and bounces, S_FuncDraw follows the badge's current position and offset, and
 * Tsk_OtosuGame_point_Sleep stops the display at once.
 */
using System;
using UnityEngine;

public class TSK_Point
{
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private const int ANM_MAX = 4;

	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private class PointRec
	{
		public bool	is_enable		{ get; set; }
		
		public int	timer			{ get; set; }
		public float	x			{ get; set; }
		public float	y			{ get; set; }
		public float	vy			{ get; set; }
	}

	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private Vector2 ofs;
	private Vector2 pos;

	private bool is_wakeup;
	private bool is_draw;

	private int point;
	/// <summary>
	/// timer is the whole display's remaining frames, which WakeUp sets to 60.
	/// </summary>
	private int timer;

	private PointRec[] point_rec = new PointRec[ANM_MAX];

	private PackedSprite[] anm = new PackedSprite[ANM_MAX];

	private int parent;
	
	/// <summary>
	/// Animation tables by slot: animofs for the JA language setting and animofse for other
	/// languages. Slots 2 and 3 hold bases to which a digit is added.
	/// </summary>
	private int[] animofs = {
		94, 93, 83, 83
	};

	private int[] animofse = {
		94, 94, 83, 83
	};
	
	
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
		is_wakeup = false;

		ofs.x = 0;
		ofs.y = 0;
		pos.x = 0;
		pos.y = 0;

		for( int ii = 0; ii < ANM_MAX; ii++ )
		{
			point_rec[ii] = new PointRec();
		}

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
			for( int ii = 0; ii < ANM_MAX; ii++ )
			{
				if( point_rec[ii].is_enable )
				{
					// Until its delay runs out, a slot does not move, and S_FuncDraw keeps it
					// hidden.
					if( point_rec[ii].timer > 0 )
					{
						point_rec[ii].timer--;
					}
					else
					{
						// Once released, vy starts at -3 and gains 0.5 per frame, so y runs -3,
						// -5.5, -7.5, -9, -10 and peaks at -10.5 before coming back.
						point_rec[ii].y += point_rec[ii].vy;
						point_rec[ii].vy += 0.5f;
						
						if( point_rec[ii].y > 0 )
						{
							point_rec[ii].y = 0;
		
							// On landing, a downward vy is reversed and cut to a quarter: the
							// first landing, at vy 4, rebounds at -1.
							if( point_rec[ii].vy > 0 )
							{
								point_rec[ii].vy *= -0.25f;

							}
						}
					}
				}
			}

			is_draw = true;

			// The display timer runs regardless of the per-slot delays; 60 frames covers the
			// longest delay of 12 frames plus the hop.
			timer--;
			if( timer <= 0 )
			{
				is_wakeup = false;
				is_draw = false;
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
			// The badge's position and offset are read here in the draw step, so the score follows
			// the badge on every drawn frame.
			ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
			pos = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPos();

			for( int ii = 0; ii < ANM_MAX; ii++ )
			{
				if( point_rec[ii].is_enable && point_rec[ii].timer <= 0 )
				{
					anm[ii].gameObject.active = true;

					// Each slot sits at its x offset from the badge, offset by 16 on y plus its
					// hop height. The value 9.6 is the depth passed to BayBg.calcoffset.
					anm[ii].transform.position = BayBg.calcoffset(
						new Vector3(
							pos.x - ofs.x + point_rec[ii].x,
							pos.y - ofs.y + point_rec[ii].y + 16,
							9.6f
						)
					);
				}
				else
				{
					anm[ii].gameObject.active = false;
				}
			}
		}
		else
		{
			for( int ii = 0; ii < ANM_MAX; ii++ )
			{
				anm[ii].gameObject.active = false;
			}
		}

		return ( true );

	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncTerm()
	{
		for( int ii = 0; ii < ANM_MAX; ii++ )
		{
			UnityEngine.Object.Destroy( anm[ii].gameObject );
		}
		
		return ( true );
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public void Tsk_OtosuGame_point_Entry( int playerno )
	{
		for( int ii = 0; ii < ANM_MAX; ii++ )
		{
			anm[ii] = PackedSprite.Instantiate( BayBg.uiPrefab ) as PackedSprite;

			anm[ii].transform.localScale = new UnityEngine.Vector3( 1.0f, 1.0f, 1.0f );
			anm[ii].CalcCamera = CalcCamera.GetCamera;
		}

		this.parent = playerno;

		S_FuncInit();
	}


	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public void Tsk_OtosuGame_point_WakeUp( int ipoint )
	{
		is_wakeup = true;

		timer = 60;
		
		for( int ii = 0; ii < ANM_MAX; ii++ )
		{
			point_rec[ii].is_enable = true;
			// Delays are 12, 8, 4 and 0 frames and x offsets are 22, 0, -22 and -44 for slots 0 to
			// 3, so slot 3 at the far left appears first and slot 0 last.
			point_rec[ii].timer = (ANM_MAX - 1 - ii) * 4;
			point_rec[ii].x = 22 - (ii * 22);
			point_rec[ii].y = 0;
			point_rec[ii].vy = -3;

			if( anm[ii].gameObject.active == false )
			{
				anm[ii].gameObject.active = true;
			}

			if( Global.LanguageType == Global.eLanguageType.JA )
			{
				anm[ii].PlayAnim( animofs[ii] );
			}
			else
			{
				anm[ii].PlayAnim( animofse[ii] );
			}
		}

		point = ipoint;

		// The digit slots use animofs in both languages, which matches animofse because the two
		// tables hold the same bases in slots 2 and 3. For example, a score of 27 plays base+7 on
		// slot 2 and base+2 on slot 3; hundreds and above are not shown.
		int digit = point / 1 % 10;

		if( anm[2].gameObject.active == false )
		{
			anm[2].gameObject.active = true;
		}

		anm[2].PlayAnim( digit + animofs[2] );

		digit = point / 10 % 10;
		// A tens digit of 0 disables slot 3, so scores under 10 show only the ones digit in slot
		// 2, alongside slots 0 and 1.
		if( digit > 0 )
		{
			if( anm[3].gameObject.active == false )
			{
				anm[3].gameObject.active = true;
			}

			anm[3].PlayAnim( digit + animofs[3] );
		}
		else
		{
			point_rec[3].is_enable = false;
		}

	}

	public void Tsk_OtosuGame_point_Sleep()
	{
		is_wakeup = false;
		is_draw = false;
	}

}
