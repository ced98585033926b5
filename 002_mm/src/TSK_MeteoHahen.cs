/*
 * Drives one meteor fragment: once woken at a point, it slides outward in a random direction with
 * decaying speed, hops under gravity, shrinks and then hides. TSK_Meteo owns eight of these and
 * calls each of their methods. Entry creates the sprite and must come first.
 */
using UnityEngine;

public class TSK_MeteoHahen
{
    const float METEOHAHEN_SCALE = 1.5f;

	enum ANIM_PROC
	{
		PROC_MAIN,
		PROC_DRAW,
	}

	Vector2			afn;
	Vector2			ofs;
	Vector2			pos;
	float			pos_z;
	Vector2			nml;
	float			spd;
	float			spd_z;
	bool			is_wakeup;
	bool			is_draw;
	int				count;
	int				counter;
	PackedSprite	anm;
	int				parent;
    
    //---- Private.

	void S_AnmProc(ANIM_PROC iproc)
    {
    }

	void S_ObjAnimeInit()
    {
    }

    //---- Public.

    public bool S_FuncInit()
    {
		is_wakeup	=
		is_draw		= false;
		ofs.x		=
		ofs.y		=
		pos.x		=
		pos.y		=
		pos_z		=
		nml.x		=
		nml.y		= 0f;
		afn.x		=
		afn.y		= METEOHAHEN_SCALE;
		S_ObjAnimeInit();
		
		return true;
	}

    public bool S_FuncMain()
    {
		if (is_wakeup)
		{
			if (--counter <= 0)
			{
				is_wakeup	=
				is_draw		= false;
			}
			else
			{
			    ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
				afn.x	=
				afn.y	= (float)counter * METEOHAHEN_SCALE / (float)count;
				// Horizontal speed loses 0.075 per frame and stops at 0. Vertical speed gains 0.25
				// per frame, and on reaching the ground (pos_z above 0) the height is clamped and
				// the fall reversed into a bounce.
				if ((spd -= 0.075f) < 0)
					spd	= 0;
				spd_z	+= 0.25f;
				pos		= VEC2D.MultAdd(spd, nml, pos);
				pos_z	+= spd_z;
				if ((pos_z) > 0)
				{
					pos_z	= 0;
					if (spd_z > 0)
						spd_z *= -1;
				}
				is_draw	= true;
			}
		}

		return true;
	}

    public bool S_FuncDraw()
    {
		if (is_draw)
		{
		    anm.gameObject.active = true;
		    Vector2		wk	= new Vector2();
			wk.x		= pos.x - 480f;
			wk.y		= 320f - pos.y;
			anm.transform.position		= BayBg.calcoffset(new Vector3(pos.x - ofs.x, pos.y - ofs.y + pos_z, 10f));
		}
		else
		    anm.gameObject.active = false;

		return true;
	}

    public bool S_FuncTerm()
    {
		Object.Destroy(anm.gameObject);
		
		return true;
	}

	public void Tsk_OtosuGame_meteohahen_Entry(int playerno)
    {
        anm = PackedSprite.Instantiate(BayBg.uiPrefab) as PackedSprite;
        anm.CalcCamera = CalcCamera.GetCamera;
		parent = playerno;
	}

	public void Tsk_OtosuGame_meteohahen_WakeUp(Vector2 ipos)
    {
		float		angle;
		float		cosw;
		float		sinw;

		is_wakeup	= true;
		afn.x		=
		afn.y		= METEOHAHEN_SCALE;
		pos.x		= ipos.x;
		pos.y		= ipos.y;
		pos_z		= 0f;
		spd			= 3 + Random.Range(0f, 6.5f);
		spd_z		= -2 - Random.Range(0f, 2f);
		counter		=
		count		= (int)Mathf.Abs(spd_z / 0.25f * 3f);
		angle		= Random.Range(0f, (float)(Mathf.PI * 2.0f));
		cosw		= Mathf.Cos(angle);
		sinw		= Mathf.Sin(angle);
		nml.x		= cosw;
		nml.y		= sinw;

		if (!anm.gameObject.active)
		    anm.gameObject.active = true;
		// Integer Random.Range excludes its upper bound, so the animation is one of 25 to 31.
		anm.PlayAnim(25 + Random.Range(0, 7));
	}
}
