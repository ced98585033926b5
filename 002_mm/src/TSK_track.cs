/*
 * A short track mark that slides sideways from a point near a player's badge. WakeUp sets its
 * start position, a fixed velocity and one of three animations chosen by length. Main moves it and
 * follows the badge offset while the sprite animates, and ends it when the animation stops.
 */
using UnityEngine;

public class TSK_Track{
	const int ENTRY_RADIUS = 36;
	
	const float TRACK_SPEED = 1.5f; 
	
	private enum ANIM_PROC{
		PROC_MAIN,
		PROC_DRAW,
	}

	Vector2 ofs;
	Vector2 pos;
	
	Vector2 speed;
		
	bool is_wakeup;
	bool is_draw;
	
	PackedSprite anm;
	
	int count;
	int counter;
	
	int parent;
	
	int[] animofs = {
		54,55,56
	};
	
	private void S_AnmProc(ANIM_PROC iproc)
	{
	}

	private void S_ObjAnimeInit()
	{
	}
	
	public bool S_FuncInit()
	{	
		is_wakeup = false;
		is_draw = false;
		
		ofs.x = 0.0f;
		ofs.y = 0.0f;
		
		pos.x = 0.0f;
		pos.y = 0.0f;
	
		S_ObjAnimeInit();
		
		return true;
	}
	
	public bool S_FuncMain()
	{	
		if(is_wakeup)
		{
			// Like the warp task, the effect lasts exactly as long as the sprite animation.
			if( !anm.IsAnimating() )
			{
				is_wakeup = false;
				is_draw = false;
			}else{
				TSK_Badge Badge = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent];
				ofs = Badge.Tsk_OtosuGame_badge_GetDrawOfs();
		
				// The mark moves 1.5 units per update along the direction chosen in WakeUp.
				pos = VEC2D.Add(pos,speed);
				
				is_draw = true;
			}
		}
	
		return true;
	}
	
	public bool S_FuncDraw()
	{		
		if(is_draw)
		{
			anm.gameObject.active = true;
	
			Vector2 cam = new Vector2();
			cam.x = pos.x - 480f - ofs.x ;
			cam.y = 320f - pos.y + ofs.y;

			anm.transform.position = BayBg.calcoffset(new Vector3(pos.x - ofs.x , pos.y - ofs.y , 18.6f));
		}else{
			anm.gameObject.active = false;		
		}
	
		return true;
	}
	
	public bool S_FuncTerm()
	{
		Object.Destroy(anm.gameObject);
		
		return true;
	}

	//  タスク起動時に一度だけ呼ぶ処理（一度だけ生成したい物はここで生成）
	public void Tsk_OtosuGame_track_Entry(int playerno) 
	{
		anm = PackedSprite.Instantiate(BayBg.uiPrefab);
		anm.CalcCamera = CalcCamera.GetCamera;
		
		parent = playerno;
	}

	public void Tsk_OtosuGame_track_WakeUp(Vector2 ipos, float iangle, bool iis_minus, float ilen)
	{
		is_wakeup = true;
		
		int ofs = 0;
		
		float xx,yy;
				
		// The start point is 36 units from ipos at iangle ±135°, with the sign chosen by
		// iis_minus.
		float angle = iangle + ((iis_minus )? -135 * Mathf.Deg2Rad : 135 * Mathf.Deg2Rad);
		
		xx = Mathf.Cos(angle) * ENTRY_RADIUS;
		yy = Mathf.Sin(angle) * ENTRY_RADIUS;
		
		pos.x = xx;
		pos.y = yy;
		
		pos = VEC2D.Add(ipos,pos);
		
		// The velocity is at iangle ±90° with the same sign, so the mark moves at right angles to
		// iangle.
		angle = iangle + ((iis_minus )? -90 * Mathf.Deg2Rad : 90 * Mathf.Deg2Rad);
		
		xx = Mathf.Cos(angle) * TRACK_SPEED;
		yy = Mathf.Sin(angle) * TRACK_SPEED;
		
		speed.x = xx;
		speed.y = yy;
		
		// Lengths under 6 use animation 56, lengths over 9 use 54, and lengths from 6 to 9
		// inclusive use 55. For example, 7.5 gives 55.
		if(ilen < 6f )
		{
			ofs = animofs[2];
		}else if(ilen > 9f )
		{
			ofs = animofs[0];
		}else{
			ofs = animofs[1];
		}
		
		if( !anm.gameObject.active )
		{
			anm.gameObject.active = true;
		}	

		anm.PlayAnim(ofs);
	}
}
