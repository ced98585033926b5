/*
 * Shows an arrow and a plate sprite pointing toward another player's badge whenever that badge is
 * far from the base player's badge. Tsk_OtosuGame_arrow_Entry must run first, since it stores both
 * player indices and creates both sprites hidden. S_FuncMain then decides each frame whether to
 * show them, and S_FuncDraw places and rotates them or hides them. S_FuncTerm destroys both sprite
 * objects.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class TSK_Arrow
{
	private enum ANIM_PROC
	{
		PROC_MAIN = 0,
		PROC_DRAW = 1
	}

	private const int ARROW_RADIUS = 200;

	private const int PLATE_RADIUS = 180;

	private Vector2 afn;

	private float rot;

	private bool is_draw;

	private float radius;

	private float angle;

	private float scale_base;

	private int parent;

	private int baseplayer;

	private PackedSprite anm_pl;

	private PackedSprite anm_ar;

	public TSK_Arrow()
	{
	}

	private void S_AnmProc(ANIM_PROC iproc)
	{
	}

	private void S_ObjAnimeInit()
	{
	}

	public bool S_FuncInit()
	{
		is_draw = false;
		S_ObjAnimeInit();
		return true;
	}

	public bool S_FuncMain()
	{
		Vector2 base_pos = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[baseplayer].Tsk_OtosuGame_badge_GetPos();
		Vector2 parent_pos = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPos();
		// The indicator shows when the badges are more than 480 apart horizontally or more than
		// 320 apart vertically; a gap of (500, 0) shows it.
		if (Mathf.Abs(base_pos.x - parent_pos.x) > 480f || Mathf.Abs(base_pos.y - parent_pos.y) > 320f)
		{
			is_draw = true;
		}
		else
		{
			is_draw = false;
		}
		return true;
	}

	public bool S_FuncDraw()
	{
		if (is_draw)
		{
			anm_pl.gameObject.active = true;
			anm_ar.gameObject.active = true;
			Vector2 draw_ofs = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetDrawOfs();
			Vector2 pos = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent].Tsk_OtosuGame_badge_GetPos();
			pos.x -= draw_ofs.x;
			// The draw offset is removed and y is negated before normalizing, so the direction
			// points from the origin toward the parent badge.
			pos.y = 0f - pos.y + draw_ofs.y;
			Vector2 dir = VEC2D.Normalize(pos);
			pos = VEC2D.Mult(PLATE_RADIUS, dir);
			anm_pl.transform.position = new Vector3(pos.x, pos.y, 10f);
			float arrow_rot = Mathf.Atan2(pos.y, 0f - pos.x);
			// For a direction straight up, Atan2(180, 0) gives PI/2, minus PI/2 gives 0, so the
			// arrow gets no rotation.
			arrow_rot -= (float)Math.PI / 2f;
			pos = VEC2D.Mult(ARROW_RADIUS, dir);
			anm_ar.transform.position = new Vector3(pos.x, pos.y, 10f);
			anm_ar.transform.eulerAngles = new Vector3(0f, 0f, (0f - arrow_rot) * 57.29578f);
		}
		else
		{
			anm_pl.gameObject.active = false;
			anm_ar.gameObject.active = false;
		}
		return true;
	}

	public bool S_FuncTerm()
	{
		Object.Destroy(anm_ar.gameObject);
		Object.Destroy(anm_pl.gameObject);
		return true;
	}

	public void Tsk_OtosuGame_arrow_Entry(int playerno, int myno)
	{
		parent = playerno;
		baseplayer = myno;
		anm_pl = PackedSprite.Instantiate(BayBg.uiPrefab);
		anm_pl.CalcCamera = CalcCamera.GetCamera;
		// Each player uses its own animation pair, 139 + 2n for the plate and 140 + 2n for the
		// arrow, so player 1 gets 141 and 142.
		anm_pl.PlayAnim(139 + playerno * 2);
		anm_pl.Hide(false);
		anm_pl.gameObject.active = false;
		anm_ar = PackedSprite.Instantiate(BayBg.uiPrefab);
		anm_ar.CalcCamera = CalcCamera.GetCamera;
		anm_ar.PlayAnim(140 + playerno * 2);
		anm_ar.Hide(false);
		anm_ar.gameObject.active = false;
		S_FuncInit();
	}

	public void Tsk_OtosuGame_arrow_Hide()
	{
		anm_ar.gameObject.active = false;
		anm_pl.gameObject.active = false;
	}
}
