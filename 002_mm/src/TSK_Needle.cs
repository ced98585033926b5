/*
 * Runs a needle special on a player's badge: the needle grows in, holds an attack window and
 * shrinks away, and it owns eight fragments. WakeUp stores the wait and attack lengths and sets
 * INIT. S_FuncMain then steps through INIT, WAIT, ATTACK and END, playing a sound as ATTACK and
 * END begin, and drops to SLEEP whenever the badge stops reporting a needle. Entry must run before
 * S_FuncInit because it creates the sprite and the fragments that Init walks. GetSpecial reports
 * the hit circle and whether the attack is live.
 */
using UnityEngine;

public class TSK_Needle
{
    const int NEEDLE_ATTACK_RADIUS = 96;
    const int HAHEN_MAX = 8;

	enum ANIM_PROC
	{
		PROC_MAIN,
		PROC_DRAW,
	}
    
	enum NEEDLE_STATE
	{
		STATE_SLEEP,
		STATE_INIT,
		STATE_WAIT,
		STATE_ATTACK,
		STATE_END,
	}

	Vector2				afn;
	Vector2				ofs;
	Vector2				pos;
	float				pos_z;
	bool				is_draw;
	int					wait_time;
	int					attack_time;
	int					timer;
	int					timer_sub;
	NEEDLE_STATE		state;
	PackedSprite		anm;
	int					parent;
	TSK_NeedleHahen[]	tsk_hahen = new TSK_NeedleHahen[HAHEN_MAX];
	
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
		is_draw		= false;
		ofs.x		=
		ofs.y		=
		pos.x		=
		pos.y		=
		pos_z		= 0f;
		afn.x		=
		afn.y		= 1f;
		state		= NEEDLE_STATE.STATE_SLEEP;
		S_ObjAnimeInit();
		
		for (int i = 0; i < HAHEN_MAX; i++)
			tsk_hahen[i].S_FuncInit();
		
		return true;
	}

    public bool S_FuncMain()
    {
        if ((is_draw = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_IsNeedle()))
		{
		    ofs		= BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
		    pos		= BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPos();
		    pos_z	= BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPosZ();
		}
		else
		    state = NEEDLE_STATE.STATE_SLEEP;

		switch (state)
		{
		case NEEDLE_STATE.STATE_SLEEP:
		    is_draw = false;
			break;
		    
		case NEEDLE_STATE.STATE_INIT:
			afn.x		=
			afn.y		= 0.6f;
			if (!anm.gameObject.active)
			    anm.gameObject.active = true;
			anm.PlayAnim(13);
			timer		= wait_time;
			state		= NEEDLE_STATE.STATE_WAIT;
			// INIT already performs the first WAIT step, so the scale grows linearly from 0.6 to 1
			// over wait_time frames. With wait_time 4 it goes 0.7, 0.8, 0.9, 1.0.
			afn.x		+= (1f - afn.x) / timer;
			afn.y		= afn.x;
			timer--;
			break;

		case NEEDLE_STATE.STATE_WAIT:
			afn.x		+= (1f - afn.x) / timer;
			afn.y		= afn.x;
			if (--timer <= 0)
			{
				if (!anm.gameObject.active)
				    anm.gameObject.active = true;
				anm.PlayAnim(14);
				BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_needle01, pos, ofs);
				timer	= attack_time;
				// timer_sub counts down a 30-frame span from the start of the attack. Sleep uses
				// it as the shortest remaining attack.
				timer_sub = 30;
	            state	= NEEDLE_STATE.STATE_ATTACK;
				if (timer_sub > 0) timer_sub--;
				timer--;
			}
			break;

		case NEEDLE_STATE.STATE_ATTACK:
			if (timer_sub > 0) timer_sub--;
			if (--timer <= 0)
			{
				if (!anm.gameObject.active)
				    anm.gameObject.active = true;
				anm.PlayAnim(15);
				BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_needle03, pos, ofs);
				// END eases the scale back to 0.6 in 14 linear steps, and the first step is done
				// here.
				timer = 14;
				state = NEEDLE_STATE.STATE_END;
				afn.x		+= (0.6f - afn.x) / timer;
				afn.y		= afn.x;
				timer--;
			}
			break;

		case NEEDLE_STATE.STATE_END:
			afn.x		+= (0.6f - afn.x) / timer;
			afn.y		= afn.x;
			if (--timer <= 0)
				state	= NEEDLE_STATE.STATE_SLEEP;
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
			anm.transform.position				= BayBg.calcoffset(new Vector3(pos.x - ofs.x, pos.y - ofs.y + pos_z, 10f));
			anm.transform.localScale			= new Vector3(afn.x, afn.y, 1f);
		}
		else
		    anm.gameObject.active = false;

		for (int i = 0; i < HAHEN_MAX; i++) tsk_hahen[i].S_FuncDraw();
		
		return true;
	}

    public bool S_FuncTerm()
    {
		Object.Destroy(anm.gameObject);
		
		for (int i = 0; i < HAHEN_MAX; i++) tsk_hahen[i].S_FuncTerm();
		
		return true;
	}

	public void Tsk_OtosuGame_needle_Entry(int playerno)
    {
        anm = PackedSprite.Instantiate(BayBg.uiPrefab) as PackedSprite;
        anm.CalcCamera = CalcCamera.GetCamera;
		parent = playerno;

		for (int i = 0; i < HAHEN_MAX; i++)
		{
		    tsk_hahen[i] = new TSK_NeedleHahen();
		    tsk_hahen[i].Tsk_OtosuGame_needlehahen_Entry(parent);
		}
	}

	public _Collision Tsk_OtosuGame_needle_GetSpecial(out int opnum)
    {
		_Collision		cl = new _Collision();

		// opnum is 1 only during ATTACK, which tells the caller the circle can currently hit.
		opnum = (state == NEEDLE_STATE.STATE_ATTACK ? 1 : 0);
		cl.pos		= pos;
		cl.radius	= NEEDLE_ATTACK_RADIUS;

		return cl;
	}

	public void Tsk_OtosuGame_needle_WakeUp(int iwait_time, int iattack_time)
    {
		wait_time	= iwait_time;
		attack_time	= iattack_time;
		state		= NEEDLE_STATE.STATE_INIT;
	}

	public void Tsk_OtosuGame_needle_Sleep()
    {
		// Outside ATTACK this does nothing. Inside ATTACK, the remaining attack time becomes
		// whatever is left of the first 30 frames. Called 10 frames into the attack, about 19
		// frames remain; called after 30 frames, the attack ends on the next update.
		if (state != NEEDLE_STATE.STATE_ATTACK)
			return;
		
		timer		= timer_sub;
	}

	public bool Tsk_OtosuGame_needle_IsBusy()
    {
		return (state != NEEDLE_STATE.STATE_SLEEP ? true : false);
	}

	public void Tsk_OtosuGame_needle_WakeUpHahen()
    {
		// Fragments start from the needle position stored at the last update.
		for (int i = 0; i < HAHEN_MAX; i++) tsk_hahen[i].Tsk_OtosuGame_needlehahen_WakeUp(pos);
	}
}
