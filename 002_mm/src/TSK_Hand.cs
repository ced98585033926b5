/*
 * Shows a hand sprite that pops out beside a player's badge, plays a flip animation and folds
 * away, driven by a small state machine. WakeUp only sets the INIT state, and S_FuncMain does the
 * rest one step per frame. Each step reads the badge's direction, position and draw offset from
 * the shared player table. Entry must run before the other methods because it creates the sprite.
 */
using UnityEngine;

public class TSK_Hand
{
    //---- Private.

	enum ANIM_PROC
	{
		PROC_MAIN,
		PROC_DRAW,
	}

	enum HAND_STATE
	{
		STATE_SLEEP,
		STATE_INIT,
		STATE_ENTRY,
		STATE_FLIP,
		STATE_LEAVE,
	};

    const int HAND_RADIUS = 168;
    const float HAND_SCALE = 2f;
    const int ANIMOFS = 37;

	Vector2			afn;
	float			afn_rot;
	Vector2			ofs;
	Vector2			pos;
	Vector2			dir;
	bool			is_draw;
	HAND_STATE		state;
	int				timer;
	PackedSprite	anm;
	int				parent;
    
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
		afn_rot		= 0;
		afn.x		=
		afn.y		= HAND_SCALE;
		state		= HAND_STATE.STATE_SLEEP;
		S_ObjAnimeInit();

        return true;
    }

    public bool S_FuncMain()
    {
		bool		loop = true;
		
		// The loop lets INIT fall straight into ENTRY in the same frame. Each other listed state
		// clears loop, so it takes one step per call.
		while (loop)
		{
		    switch (state)
		    {
			case HAND_STATE.STATE_SLEEP:
		        is_draw = false;
				loop = false;
				break;
				
			case HAND_STATE.STATE_INIT:
				is_draw = true;
		        dir = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDir();
		        dir = VEC2D.Mult(-1f, dir);
				// Rotation follows the reversed badge direction plus a three-quarter-turn offset.
				// The hand starts with zero height so it can grow in.
				afn_rot = Mathf.Atan2(dir.y, dir.x) + (float)(Mathf.PI * 1.5);
				afn.y = 0f;
				state = HAND_STATE.STATE_ENTRY;
				timer = 4;
				if (!anm.gameObject.active)			anm.gameObject.active = true;
		        anm.PlayAnim(ANIMOFS);
				break;

			case HAND_STATE.STATE_ENTRY:			
				ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
		        pos = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPos();
		        // The hand sits HAND_RADIUS (168) units from the badge centre along dir. The
		        // position is re-read every frame, so the hand follows a moving badge.
		        pos = VEC2D.MultAdd(HAND_RADIUS, dir, pos);
				if (timer > 0)
				{
					// Dividing the remaining gap by the frames left grows afn.y linearly. Starting
					// at 0 with timer 4, it goes 0.5, 1, 1.5, 2.
					afn.y += (HAND_SCALE - afn.y) / timer;
					timer--;
				}
				// The state moves on only when the entry animation ends, whatever the scale timer
				// is doing.
				if (!anm.IsAnimating())
				{
					state = HAND_STATE.STATE_FLIP;
					anm.PlayAnim(ANIMOFS + 1);
				}
				loop = false;
				break;

			case HAND_STATE.STATE_FLIP:
				ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
				if (!anm.IsAnimating())
				{
					state = HAND_STATE.STATE_LEAVE;
					timer = 4;
					anm.PlayAnim(ANIMOFS + 2);
				}
				loop = false;
				break;

			case HAND_STATE.STATE_LEAVE:
				ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
				if (timer > 0)
				{
					// The same easing runs toward 0 (2, 1.5, 1, 0.5, 0). Once timer reaches 0, the
					// next frame sleeps and hides the hand.
					afn.y += (0f - afn.y) / timer;
					timer--;
				}
				else
				{
					state = HAND_STATE.STATE_SLEEP;
					is_draw = false;
				}
				loop = false;
				break;

			default:
				break;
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
			anm.transform.position		= BayBg.calcoffset(new Vector3(pos.x - ofs.x, pos.y - ofs.y, 10f));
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

	public void Tsk_OtosuGame_hand_Entry(int playerno)
    {
        anm = PackedSprite.Instantiate(BayBg.uiPrefab) as PackedSprite;
        anm.CalcCamera = CalcCamera.GetCamera;
		parent = playerno;
	}

	public void Tsk_OtosuGame_hand_WakeUp()
    {
		state = HAND_STATE.STATE_INIT;
	}
}
