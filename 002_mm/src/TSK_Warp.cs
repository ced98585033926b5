/*
 * A one-shot warp animation tied to a player's badge. WakeUp places it and starts an animation.
 * Each Main update then copies the badge's draw offset so the effect moves with the badge, and the
 * task ends itself once the sprite animation stops.
 */
using UnityEngine;

public class TSK_Warp{
	private enum ANIM_PROC{
		PROC_MAIN,
		PROC_DRAW,
	}
	
	Vector2 ofs;
	Vector2 pos;

	bool is_draw;
	bool is_wakeup;
		
	PackedSprite anm;
	
	int parent;
	
	private void S_AnmProc(ANIM_PROC iproc)
	{
	}

	private void S_ObjAnimeInit()
	{
	}
	
	public bool S_FuncInit()
	{	
		is_draw = false;
		is_wakeup = false;
		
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
			// The animation's own playback decides how long this lasts. When the sprite stops
			// animating, the task is hidden and no longer reports busy.
			if( anm.IsAnimating() )
			{
				// The offset is read every frame from the badge of the player number given at
				// Entry.
				TSK_Badge Badge = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[parent];
				ofs = Badge.Tsk_OtosuGame_badge_GetDrawOfs();
				
				is_draw = true;
			}else{
				is_wakeup = false;
				is_draw = false;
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
			cam.x = pos.x - 480f ;
			cam.y = 320f - pos.y ;
			
			anm.transform.position = BayBg.calcoffset(new Vector3(pos.x - ofs.x , pos.y - ofs.y , 10f));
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
	public void Tsk_OtosuGame_warp_Entry(int playerno) 
	{
		anm = PackedSprite.Instantiate(BayBg.uiPrefab);
		anm.CalcCamera = CalcCamera.GetCamera;

		parent = playerno;
	
		S_FuncInit();
	}
	
	public void Tsk_OtosuGame_warp_WakeUp(Vector2 ipos, int ianm_no)
	{
		is_wakeup = true;
		
		pos = ipos;
			
		if( !anm.gameObject.active )
		{
			anm.gameObject.active = true;
		}	
		
		// The animation index is 61 plus ianm_no.
		anm.PlayAnim(61 + ianm_no);
	}
	
	// ビジーチェック
	public bool Tsk_OtosuGame_warp_IsBusy()
	{
		// This stays true from WakeUp until the animation ends.
		return is_wakeup;
	}
}
