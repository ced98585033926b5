/*
 * Shows a marker sprite over a player's badge at the level the badge reports, and hides it at
 * level 0. S_FuncMain polls that level every frame and restarts the animation only when the level
 * changes. S_FuncDraw places the sprite at the badge position minus its draw offset. Entry must
 * run first because it creates the sprite.
 */
using UnityEngine;

/// <summary>
/// Marker levels shown over a badge: 0 is none.
/// </summary>
public enum MARKER_TYPE
{
	MARKER_TYPE_SIGHT = 1,
	MARKER_TYPE_LOCKON
}

public class TSK_Marker
{
	enum ANIM_PROC
	{
		PROC_MAIN,
		PROC_DRAW,
	}

	Vector2			ofs;
	Vector2			pos;
	int				is_draw;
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
		is_draw		= 0;
		ofs.x		=
		ofs.y		=
		pos.x		=
		pos.y		= 0f;
		S_ObjAnimeInit();
		
		return true;
	}

    public bool S_FuncMain()
    {
		int			tmp;

		// tmp keeps last frame's level, so the animation and colour are reset only when the level
		// changes.
		tmp	= is_draw;
		if ((is_draw = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_IsMarker()) > 0)
		{
			if (is_draw != tmp)
			{
				if (!anm.gameObject.active)
					anm.gameObject.active = true;
				// The animation index is 15 plus the level, so level 1 plays 16. Level 3 is tinted
				// orange and every other level is white.
				anm.PlayAnim(15 + is_draw);

				if (is_draw == 3)			anm.SetColor(new Color((255f / 255f), (153f / 255f), (  0f / 255f)));
				else						anm.SetColor(new Color((255f / 255f), (255f / 255f), (255f / 255f)));
			}
			ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
			pos = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPos();
		}
		
		return true;
	}

    public bool S_FuncDraw()
    {
		if (is_draw > 0)
		{
		    anm.gameObject.active = true;
		    Vector2		wk						= new Vector2();
			wk.x								= pos.x - 480f;
			wk.y								= 320f - pos.y;
			anm.transform.position		= BayBg.calcoffset(new Vector3(pos.x - ofs.x, pos.y - ofs.y, 10f));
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

	public void Tsk_OtosuGame_marker_Entry(int playerno)
    {
        anm = PackedSprite.Instantiate(BayBg.uiPrefab) as PackedSprite;
        anm.CalcCamera = CalcCamera.GetCamera;
		parent = playerno;
	}
}
