/*
 * Holds one stage obstacle: a sprite at a fixed position with a radius, drawn relative to a scroll
 * offset supplied from outside. Tsk_OtosuGame_obstacle_Entry creates the sprite from the obstacle
 * prefab, plays the animation chosen by the type, stores the position and radius, and then runs
 * S_FuncInit. After that, the owner passes the offset in with Tsk_OtosuGame_obstacle_SetOfs and
 * calls S_FuncMain and S_FuncDraw. Position and radius are exposed through getters, and S_FuncTerm
 * destroys the sprite.
 */
using System;
using UnityEngine;

public class TSK_Obstacle
{
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	private Vector2 ofs;
	private Vector2 pos;
	/// <summary>
	/// radius is kept only for Tsk_OtosuGame_obstacle_GetRadius; nothing in this class draws or
	/// tests with it.
	/// </summary>
	private float radius;

	/// <summary>
	/// is_shake is raised by Tsk_OtosuGame_obstacle_Shake and lowered by the next S_FuncMain.
	/// </summary>
	private bool is_shake;

	/// <summary>
	/// stage_type also serves as the animation index played on entry.
	/// </summary>
	private int stage_type;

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
		ofs.x = 0;
		ofs.y = 0;

		is_shake = false;

		S_ObjAnimeInit();

		return ( true );
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncMain()
	{
		if( is_shake )
		{
			is_shake = false;
		}

		return ( true );
	}
	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public bool S_FuncDraw()
	{
		// The sprite is shown on every draw; an obstacle has no hidden state.
		anm.gameObject.active = true;

        // ofs is whatever SetOfs last stored (zero after S_FuncInit). The value 16 is the depth
        // handed to BayBg.calcoffset.
        anm.transform.position = BayBg.calcoffset(
			new Vector3(
				pos.x - ofs.x,
				pos.y - ofs.y,
				16.0f
			)
		);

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

	public void Tsk_OtosuGame_obstacle_Entry( int Obtype, Vector2 Obpos, float Obradius )
	{
		anm = PackedSprite.Instantiate( BayBg.obstaclePrefab ) as PackedSprite;

		anm.CalcCamera = CalcCamera.GetCamera;

		stage_type = Obtype;
		pos = Obpos;
		radius = Obradius;

		anm.PlayAnim( stage_type );

		// S_FuncInit can run after pos and radius are set because it resets only ofs and the shake
		// flag.
		S_FuncInit();
	}


	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public void Tsk_OtosuGame_obstacle_SetOfs( Vector2 iofs )
	{
		// ofs is not cleared between frames, so the last value stays in effect until the next
		// call.
		this.ofs = iofs;
	}

	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public Vector2 Tsk_OtosuGame_obstacle_GetPos()
	{
		return ( pos );
	}

	
	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public float Tsk_OtosuGame_obstacle_GetRadius()
	{
		return ( radius );
	}
	

	// -------------------------------------------------------
	//
	// -------------------------------------------------------

	public void Tsk_OtosuGame_obstacle_Shake()
	{
		is_shake = true;
	}


}
