/*
 * Shows a status animation over a player's badge for as long as that badge reports a positive piyo
 * time. It steps through five animations as the time runs down and repeats a sound at a fixed
 * interval. Tsk_OtosuGame_piyo_Entry creates the sprite and stores the player index.
 * Tsk_OtosuGame_piyo_SetTime gives the full duration that turns the remaining time into a
 * percentage; it must be called with a nonzero value before S_FuncMain runs while the badge time
 * is positive. Each frame, S_FuncMain polls the badge and S_FuncDraw shows or hides the sprite.
 */
using System;
using UnityEngine;

public class TSK_Piyo
{
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private const int SE_TIME = 30;


	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private Vector2 ofs;
	private Vector2 pos;

	private bool is_draw;

	private int time;
	private int se_timer;
	/// <summary>
	/// nowanim is the animation now playing, or -1 when none, so the animation is restarted only
	/// when the chosen band changes.
	/// </summary>
	private int nowanim;
	
	/// <summary>
	/// Animation indices ordered from most time left (index 0) to least (index 4).
	/// </summary>
	private int[] animofs = {
		49, 50, 51, 52, 53
	};


	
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
		is_draw = false;

		ofs.x = 0;
		ofs.y = 0;
		pos.x = 0;
		pos.y = 0;

		S_ObjAnimeInit();

		return ( true );
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncMain()
	{
		int piyo_timer = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPiyoTime();
		if( piyo_timer > 0 )
		{
			ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
			pos = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPos();

			// Remaining time becomes an integer percentage of the full duration. For example, time
			// 120 and piyo_timer 90 give 75, which falls in the band above 60 up to 80 and picks
			// animofs[1].
			piyo_timer = piyo_timer * 100 / time;

			int anno;
			if( piyo_timer <= 20 )
			{
				anno = animofs[4];
			}
			else if( piyo_timer <= 40 )
			{
				anno = animofs[3];
			}
			else if( piyo_timer <= 60 )
			{
				anno = animofs[2];
			}
			else if( piyo_timer <= 80 )
			{
				anno = animofs[1];
			}
			else
			{
				anno = animofs[0];
			}

			// Calling PlayAnim every frame would restart the animation, so it is called only when
			// the band changes or after nowanim was reset to -1.
			if( nowanim != anno )
			{
				if( anm.gameObject.active == false )
				{
					anm.gameObject.active = true;
				}

				anm.PlayAnim( anno );

				nowanim = anno;
			}
				
			// se_timer is 1 after SetTime, so the sound plays on the first active frame and then
			// every SE_TIME frames, panned by the badge position and offset.
			if( --se_timer <= 0 )
			{
				BeBadge_Scene_Game.SetSEPanVol( SoundManager.eSELabel.SE_baybadge_piyori, pos, ofs );
				se_timer = SE_TIME;
			}

			is_draw = true;
		}
		else
		{
			is_draw = false;
			// Resetting nowanim makes the next active period replay its animation even if it
			// starts in the same band.
			nowanim = -1;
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

	public void Tsk_OtosuGame_piyo_Entry( int playerno )
	{
		anm = PackedSprite.Instantiate( BayBg.uiPrefab ) as PackedSprite;

		anm.CalcCamera = CalcCamera.GetCamera;

		this.parent = playerno;
	}


	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public void Tsk_OtosuGame_piyo_SetTime( int itime )
	{
		time = itime;
		// A fresh duration also rearms the sound for the next active frame and forces the next
		// animation to play.
		se_timer = 1;
		nowanim = -1;
	}

}
