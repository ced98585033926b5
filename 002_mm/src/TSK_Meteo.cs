/*
 * Runs a meteor special attached to one player's badge, along with eight fragment objects it owns.
 * The caller starts a phase with WakeUpJump, WakeUpFall or WakeUpLand. S_FuncMain then counts that
 * phase down to SLEEP, and forces SLEEP whenever the badge stops reporting a meteor. Entry must
 * run before S_FuncInit, because Entry creates the sprite and fills the fragment array that Init
 * walks. Main, Draw and Term forward to every fragment on each call, so fragments keep flying
 * after the meteor sleeps.
 */
using UnityEngine;

public class TSK_Meteo
{
    const int METEO_ATTACK_RADIUS = 87;
    const int HAHEN_MAX = 8;
    const int METEO_LAND_TIME = 30;

	enum ANIM_PROC
	{
		PROC_MAIN,
		PROC_DRAW,
	}
    
	enum METEO_STATE
	{
		STATE_SLEEP,
		STATE_JUMP,
		STATE_FALL,
		STATE_LAND,
	}

	Vector2							afn;
	Vector2							ofs;
	Vector2							pos;
	float							pos_z;
	bool							is_draw;
	METEO_STATE						state;
	int								timer;
	BeBadge_Scene_Game.ZoomAnmRec	zoom;
	PackedSprite					anm;
	int								parent;
	TSK_MeteoHahen[]				tsk_hahen = new TSK_MeteoHahen[HAHEN_MAX];
	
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
		ofs.x		=
		ofs.y		=
		pos.x		=
		pos.y		=
		pos_z		= 0f;
		is_draw		= false;
		state		= METEO_STATE.STATE_SLEEP;
		afn.x		=
		afn.y		= 1f;
		S_ObjAnimeInit();
		
		for (int i = 0; i < HAHEN_MAX; i++)
			tsk_hahen[i].S_FuncInit();
		
		return true;
	}

    public bool S_FuncMain()
    {
		// is_draw follows the badge flag here, and the SLEEP case below clears it. The meteor
		// therefore shows only while the flag is set and a phase is active.
		if ((is_draw = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_IsMeteo()))
		{
		    ofs		= BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
		    pos		= BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPos();
		    pos_z	= BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPosZ();
		}
		else
			state	= METEO_STATE.STATE_SLEEP;

		switch (state)
		{
		case METEO_STATE.STATE_SLEEP:
		    is_draw = false;
			break;

		case METEO_STATE.STATE_JUMP:
			if (--timer <= 0)
				state = METEO_STATE.STATE_SLEEP;
			break;

		case METEO_STATE.STATE_FALL:
		    if (timer > 0)
		    {
				// Stretches afn.y from 0.01 toward 1 linearly over the 4 frames set by WakeUpFall.
				afn.y += (1f - afn.y) / timer;
				timer--;
			}
			break;

		case METEO_STATE.STATE_LAND:
			zoom.Update();
			afn						= zoom.getscale();
			
			// timer equals METEO_LAND_TIME only on the first landing frame, so all fragments
			// launch once, from the landing position.
			if (timer == METEO_LAND_TIME)
				for (int i = 0; i < HAHEN_MAX; i++)
				    tsk_hahen[i].Tsk_OtosuGame_meteohahen_WakeUp(pos);
			
			if (--timer <= 0)
				state = METEO_STATE.STATE_SLEEP;
			break;
		}

		for (int i = 0; i < HAHEN_MAX; i++)
		    tsk_hahen[i].S_FuncMain();
		
		return true;
	}

    public bool S_FuncDraw()
    {
		if (is_draw)
		{
		    anm.gameObject.active = true;
		    Vector2		wk						= new Vector2();
			wk.x								= pos.x - 480f;
			wk.y								= 320f - pos.y;
			anm.transform.position		= BayBg.calcoffset(new Vector3(pos.x - ofs.x, pos.y - ofs.y + pos_z, 9.8f));
			anm.transform.localScale			= new Vector3(afn.x, afn.y, 1f);
		}
		else
		    anm.gameObject.active = false;

		for (int i = 0; i < HAHEN_MAX; i++)
		    tsk_hahen[i].S_FuncDraw();
		
		return true;
	}

    public bool S_FuncTerm()
    {
		Object.Destroy(anm.gameObject);
		
		for (int i = 0; i < HAHEN_MAX; i++)
		    tsk_hahen[i].S_FuncTerm();
		
		return true;
	}

	public void Tsk_OtosuGame_meteo_Entry(int playerno)
    {
        anm = PackedSprite.Instantiate(BayBg.uiPrefab) as PackedSprite;
        anm.CalcCamera = CalcCamera.GetCamera;
		parent = playerno;

		for (int i = 0; i < HAHEN_MAX; i++)
		{
		    tsk_hahen[i] = new TSK_MeteoHahen();
		    tsk_hahen[i].Tsk_OtosuGame_meteohahen_Entry(parent);
		}
	}

	/// <summary>
	/// Returns the hit circle: radius 87 around the badge position from the last update.
	/// </summary>
	public _Collision Tsk_OtosuGame_meteo_GetSpecial()
    {
		_Collision		cl = new _Collision();

		cl.pos		= pos;
		cl.radius	= METEO_ATTACK_RADIUS;

		return cl;
	}

	public void Tsk_OtosuGame_meteo_WakeUpJump(int itime)
    {
		timer		= itime;
		afn.x		=
		afn.y		= 1f;
		if (!anm.gameObject.active)			anm.gameObject.active = true;
		anm.PlayAnim(16);
		state		= METEO_STATE.STATE_JUMP;
	}

	public void Tsk_OtosuGame_meteo_WakeUpFall()
    {
		timer		= 4;
		afn.x		= 1f;
		afn.y		= 0.01f;
		if (!anm.gameObject.active)			anm.gameObject.active = true;
		anm.PlayAnim(19);
		state		= METEO_STATE.STATE_FALL;
	}

	public void Tsk_OtosuGame_meteo_WakeUpLand()
    {
		timer		= METEO_LAND_TIME;
		if (!anm.gameObject.active)			anm.gameObject.active = true;
		anm.PlayAnim(20);
		zoom		= new BeBadge_Scene_Game.ZoomAnmRec(BeBadge_Scene_Game.ZoomAnimID.zoom_land);
		state		= METEO_STATE.STATE_LAND;
	}
}
