/*
 * Draws a translucent shadow sprite for a player's badge whenever the badge reports that its
 * shadow should show, copying the badge's position, draw offset and shadow scale each frame.
 * Tsk_OtosuGame_shadow_Entry creates the sprite, tints it with alpha 0.3, starts its single
 * animation, records the player index and resets state through S_FuncInit. S_FuncMain then polls
 * the badge, S_FuncDraw places or hides the sprite, and S_FuncTerm destroys it.
 */
using System;
using UnityEngine;

public class TSK_Shadow
{
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private const int SE_TIME = 30;

	private const int anim_no = 41;


	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private Vector2 afn;
	private Vector2 ofs;
	private Vector2 pos;

	private bool is_draw;
	
	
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

		afn.x = 1.0f;
		afn.y = 1.0f;

		S_ObjAnimeInit();

		return ( true );
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncMain()
	{
		// The condition both stores the badge's shadow flag in is_draw and tests it. Position,
		// offset and scale are refreshed only while the flag is true; otherwise the last values
		// are kept but not drawn.
		if( is_draw = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_IsShadow() )
		{
			ofs   = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
			pos   = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPos();
			afn.x = afn.y = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetShadowScale();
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

			// The shadow is shifted 4.5 units on both axes from the badge and drawn at depth 18.1,
			// larger than the 9.6 to 16 used by the other sprites in these files.
			anm.transform.position = BayBg.calcoffset(
				new Vector3(
					pos.x - ofs.x + 4.5f,
					pos.y - ofs.y + 4.5f,
				    18.1f
				)
			);

			// The badge's shadow scale is enlarged 1.5 times, so a scale of 1 draws the sprite at
			// 1.5.
			anm.transform.localScale = new UnityEngine.Vector3( afn.x*1.5f, afn.y*1.5f, 1.0f );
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

	public void Tsk_OtosuGame_shadow_Entry( int playerno )
	{
		anm = PackedSprite.Instantiate( BayBg.uiPrefab ) as PackedSprite;

		anm.CalcCamera = CalcCamera.GetCamera;
	
		// Sets the sprite's color to white at alpha 0.3.
		anm.SetColor( new UnityEngine.Color( 1,1,1, 0.3f ) );

		// The animation is started only here; S_FuncMain and S_FuncDraw never change it.
		anm.PlayAnim( anim_no );

		this.parent = playerno;

		S_FuncInit();
	}


}
