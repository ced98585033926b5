/*
 * Drives one hammer fragment: once woken, it slides out from a start point in a random direction,
 * hops under gravity and shrinks away over a fixed frame count, then hides. Entry must run first
 * because it creates the sprite that every other method uses. WakeUp arms the motion, S_FuncMain
 * advances it one frame and S_FuncDraw copies position, scale and spin onto the sprite. The
 * fragment is offset by its badge's draw offset, read from the shared player table on each live
 * frame.
 */
using UnityEngine;

public class TSK_HammerHahen
{
	const float HAMMERHAHEN_SCALE = 2f;

	enum ANIM_PROC
	{
		PROC_MAIN,
		PROC_DRAW,
	}

	Vector2			afn;
	float			afn_rot;
	Vector2			ofs;
	Vector2			pos;
	float			pos_z;
	Vector2			nml;
	float			spd;
	float			spd_z;
	float			rot_speed;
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
		ofs.y		= 0;
		pos.x		=
		pos.y		=
		pos_z		=
		nml.x		=
		nml.y		= 0;
		afn.x		=
		afn.y		= HAMMERHAHEN_SCALE;
		afn_rot		= 0;
		S_ObjAnimeInit();

        return true;
    }

    public bool S_FuncMain()
    {
		if (is_wakeup)
		{
			ofs		= BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
		    if (--counter <= 0)
		    {
				is_wakeup	=
				is_draw		= false;
			}
			else
		    {
				// Scale shrinks linearly from about 2 toward 0 as counter runs down (counter 12 of
				// count 24 gives 1). From the first frame on, this replaces the scale passed to
				// WakeUp.
				afn.x	=
				afn.y	= (float)counter * 2 / count;
				afn_rot	+= rot_speed;
				if ((spd -= 0.075f) < 0)
					spd	= 0;
				spd_z	+= 0.25f;
				pos		= VEC2D.MultAdd(spd, nml, pos);
				pos_z	+= spd_z;
				// pos_z is height, with negative meaning up. spd_z gains 0.25 per frame as
				// gravity, and reaching the ground clamps the height and flips the fall into a
				// bounce.
				if (pos_z > 0)
				{
					pos_z = 0f;
					if (spd_z > 0)
						spd_z *= -1f;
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
			anm.transform.position		= BayBg.calcoffset(new Vector3(pos.x - ofs.x, pos.y - ofs.y + pos_z * 3, 10f));
			anm.transform.localScale	= new Vector3(afn.x, afn.y, 1f);
			anm.transform.eulerAngles	= new Vector3(0f, 0f, -afn_rot * Mathf.Rad2Deg);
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

	public void Tsk_OtosuGame_hammerhahen_Entry(int playerno)
    {
        anm = PackedSprite.Instantiate(BayBg.uiPrefab) as PackedSprite;
        anm.CalcCamera = CalcCamera.GetCamera;
		parent = playerno;
	}

	public void Tsk_OtosuGame_hammerhahen_WakeUp(Vector2 ipos, Vector2 iafn, float iafn_rot, int iidx)
    {
		is_wakeup	= true;
		afn.x		= iafn.x;
		afn.y		= iafn.y;
		afn_rot		= iafn_rot;
		pos.x		= ipos.x;
		pos.y		= ipos.y;
		pos_z		= 0f;
		spd			= Random.Range(3f, 9.5f);
		spd_z		= -Random.Range(2f, 4f);
		// spd_z lies between -4 and -2, so the lifetime is 24 to 48 frames; spd_z -2 gives 2 /
		// 0.25 * 3 = 24.
		counter		=
		count		= (int)Mathf.Abs(spd_z / 0.25f * 3f);
		float		angle	= Random.Range(0f, (float)(Mathf.PI * 2.0f));
		float		cosw	= Mathf.Cos(angle);
		float		sinw	= Mathf.Sin(angle);
		nml.x		= cosw;
		nml.y		= sinw;

		rot_speed	= 0.5f + Random.Range(0f, 0.5f);

		if (!anm.gameObject.active)
		    anm.gameObject.active = true;
		// Index 0 plays animation 33; any other index plays 32.
		anm.PlayAnim(32 + (iidx == 0 ? 1 : 0));
	}
}
