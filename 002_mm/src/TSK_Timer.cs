/*
 * A countdown of whole seconds shown as three digit sprites. The count is kept in 60 fps frames
 * and drops by one per Main call. The digit sprites are redrawn whenever the whole-second value
 * changes. At 20 seconds left, the digits turn red and a sound plays on each second from then on.
 * Callers read the remaining frames and a one-frame flag for when the hurry phase starts.
 */
using UnityEngine;

public class TSK_Timer{
	const int TIMER_DIGIT_MAX = 3;
	const int HURRY_TIME = 20*60;	//60fps*20秒=1200
	
	const int ANMOFS = 68;
	
	const int TIMER_POS_X = 404;
	const int TIMER_POS_Y = 400;
		
	bool is_draw;
	
	int timer;
	bool is_hurry_trg;
	
	PackedSprite[] anm = new PackedSprite[TIMER_DIGIT_MAX];
	
	private enum ANIM_PROC{
		PROC_MAIN,
		PROC_DRAW,
	}
	
	private void S_AnmProc(ANIM_PROC iproc)
	{
	}

	private void S_ObjAnimeInit()
	{
		// Digits are taken least significant first and written from the last sprite back. 2700
		// frames is 45 s, giving sprite 2 = 5, sprite 1 = 4 and sprite 0 = 0. Values of 1000 s or
		// more lose their top digit.
		int time = timer / 60;
		
		for(int i=0;i<TIMER_DIGIT_MAX;i++)
		{
			int num = time % 10;
			
			if( !anm[TIMER_DIGIT_MAX-1-i].gameObject.active )
			{
				anm[TIMER_DIGIT_MAX-1-i].gameObject.active = true;
			}
			
			anm[TIMER_DIGIT_MAX-1-i].PlayAnim(ANMOFS + num);
			
			time /= 10;
		}
	}
	
	public bool S_FuncInit()
	{	
		is_draw = true;
		is_hurry_trg = false;
	
		S_ObjAnimeInit();
		
		return true;
	}
	
	public bool S_FuncMain()
	{		
		int now_timer = timer;

		if( timer > 0 )
		{	
			// When isDeugMode returns true, the timer does not count down.
			if( !BayBg.isDeugMode() )
				--timer;
		}
		
		// The sound plays on each whole-second change at or below 1200 frames. Going from 1200 to
		// 1199 frames changes the second from 20 to 19 and plays it.
		if( now_timer / 60 != timer / 60 )
		{
			//　残り秒がハリーだったら
			if( timer <= HURRY_TIME )
			{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_countdown);
			}
		}
		
		//　ハリーへ移行
		if( now_timer >= HURRY_TIME && timer < HURRY_TIME )
		{
			//　色の変更
			for(int i=0;i<TIMER_DIGIT_MAX;i++)
			{
				if( !anm[i].gameObject.active )
				{
					anm[i].gameObject.active = true;
				}
				
				anm[i].SetColor(new Color(1.0f, 0f, 0f, 1.0f));
			}
			
			// is_hurry_trg is true only on the single frame where timer crosses from 1200 or more
			// to below 1200. It is cleared on every other frame.
			is_hurry_trg = true;
		}else{
			is_hurry_trg = false;
		}
				
		// The sprites are updated only when the second changes, not on every frame.
		if( timer/60 != now_timer/60 )
		{
			int local = timer / 60;
			
			for(int i=0;i<TIMER_DIGIT_MAX;i++)
			{
				int num = local % 10;
				
				if( !anm[TIMER_DIGIT_MAX-1-i].gameObject.active )
				{
					anm[TIMER_DIGIT_MAX-1-i].gameObject.active = true;
				}
				
				anm[TIMER_DIGIT_MAX-1-i].PlayAnim(ANMOFS + num);
				
				local /= 10;
			}
		}
		
		return true;
	}
	
	public bool S_FuncDraw()
	{		
		if(is_draw)
		{
			for(int i=0;i<TIMER_DIGIT_MAX;i++)
			{
				anm[i].gameObject.active = true;
			}
		}else{
			for(int i=0;i<TIMER_DIGIT_MAX;i++)
			{
				anm[i].gameObject.active = false;
			}
		}
	
		return true;
	}
	
	public bool S_FuncTerm()
	{
		for(int i=0;i<TIMER_DIGIT_MAX;i++)
		{
			Object.Destroy(anm[i].gameObject);
		}
		
		return true;
	}


	//  タスク起動時に一度だけ呼ぶ処理（一度だけ生成したい物はここで生成）
	public void Tsk_OtosuGame_timer_Entry(int itime) 
	{
		for(int i=0;i<TIMER_DIGIT_MAX;i++)
		{
			anm[i] = PackedSprite.Instantiate(BayBg.uiPrefab);
			// The digits sit 36 units apart from x 404 (404, 440, 476). Their z is derived from
			// the y position.
			anm[i].transform.position = new Vector3(36 * i + TIMER_POS_X, TIMER_POS_Y, TIMER_POS_Y/50.0f);
			anm[i].CalcCamera = CalcCamera.GetCamera;
			
			anm[i].transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
		}
	
		// The time given in seconds is stored as 60 fps frames, so 45 becomes 2700.
		timer = itime * 60;
		
		S_FuncInit();
	}
	
	// 残り時間の取得
	public int Tsk_OtosuGame_timer_GetTime() 
	{
		return timer;
	}
	
	// ハリーに切り替わったフレームかを返す
	public bool Tsk_OtosuGame_timer_IsHurryTrg()
	{
		return is_hurry_trg;
	}
}
