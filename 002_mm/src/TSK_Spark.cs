/*
 * A single spark particle used through per-frame Main/Draw calls. Entry creates its sprite once,
 * and WakeUp gives it a random speed, direction, bounce and sprite variant. Main counts down a
 * lifetime while moving and bouncing it, and Draw shows the sprite at the result until the count
 * runs out.
 */
using UnityEngine;

public class TSK_Spark{
	private const int SPARK_JUMP = 2;

	private const float SPARK_SPEED_REDUCE = 0.02f;

	private const float SPARK_GRAVITY = 0.04f;

	private const float SPARK_FLOOR_REDUCE = 0.5f;

	private const float SPARK_SCALE = 2.0f;
	
	// 直接指定
	const int animoffset = 46;
	
	private enum ANIM_PROC{
		PROC_MAIN,
		PROC_DRAW,
	}

	Vector2 afn;
	Vector2 ofs;
	
	Vector2 pos;
	float pos_z;
	
	Vector2 nml;
	float spd;
	float spd_z;
	
	bool is_wakeup;
	bool is_draw;
	
	int count;
	int counter;
	
	PackedSprite anm;
	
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
		pos_z = 0.0f;
		
		nml.x = 0.0f;
		nml.y = 0.0f;
		
		afn.x = 2.0f;
		afn.y = 2.0f;
		
		S_ObjAnimeInit();
		
		return true;
	}
	
	public bool S_FuncMain()
	{	
		if(is_wakeup)
		{
			// The lifetime ends when counter reaches 0, and the sprite is then hidden.
			if( (counter-=1) <= 0 )
			{
				//　プログラム的に再生終了
				is_wakeup = false;
				is_draw = false;
			}else{
				// afn shrinks in a straight line from 2 toward 0 as counter falls. With count 36
				// and counter 18, it is 1.
				afn.x = afn.y = ((float)counter * 2.0f )/ count;
				
				// The planar speed drops by 0.075 per update and stops at 0.
				spd -= 0.075f;
				if(spd < 0.0f) spd = 0.0f;
				
				// The height velocity rises by 0.25 per update. pos_z never goes above 0; when it
				// would, it is held at 0 and a positive velocity is reversed, which makes the
				// bounce.
				spd_z += 0.25f;
								
				pos = VEC2D.MultAdd(spd,nml,pos);
				pos_z += spd_z;
				
				if(pos_z > 0.0f)
				{
					pos_z = 0.0f;
					
					if( spd_z > 0.0f )
					{
						spd_z = -spd_z;
					}
				}
				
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
			cam.x = pos.x - 480f;
			cam.y = 320f - pos.y;
			
			// The height pos_z is added to y only at draw time, and the sprite offset ofs is
			// subtracted.
			anm.transform.position = BayBg.calcoffset(new Vector3(pos.x - ofs.x , pos.y - ofs.y + pos_z , 10f));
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
	public void Tsk_OtosuGame_spark_Entry() 
	{
		// The sprite is made once here and is hidden until Draw enables it.
		anm = PackedSprite.Instantiate(BayBg.uiPrefab);
		anm.CalcCamera = CalcCamera.GetCamera;
		
		anm.Hide(false);
		anm.gameObject.active = false;
	}

	public void Tsk_OtosuGame_spark_SetOfs(Vector2 iofs) 
	{
		ofs = iofs;
	}

	public void Tsk_OtosuGame_spark_WakeUp(Vector2 ipos)
	{
		is_wakeup = true;
			
		afn.x = 2.0f;
		afn.y = 2.0f;
		
		pos = ipos;
		pos_z = 0.0f;
		
		// The speed is 3 to 9.5, and the initial height velocity is -2 to -4.
		spd = Random.Range(3f,9.5f);
		spd_z = -Random.Range(2f,4f);
		
		// The lifetime is three times the updates needed to cancel spd_z at +0.25 each. For spd_z
		// = -3, count = 36; over the whole range, it is 24 to 48.
		count = (int)Mathf.Abs(spd_z / 0.25f * 3f);
		counter = (int)Mathf.Abs(spd_z / 0.25f * 3f);
		
		// 角度ランダム
		float angle = Random.Range(0.0f,2.0f*Mathf.PI);
		
		// 方向ベクトル
		float xx = Mathf.Cos(angle);
		float yy = Mathf.Sin(angle);
		
		// 方向ベクトル
		nml.x = xx;
		nml.y = yy;
  
		// The object is enabled only around PlayAnim, which picks variant 46, 47 or 48, and then
		// disabled. S_FuncDraw enables it once Main sets is_draw.
		anm.gameObject.active = true;
		// 種類ランダム
		anm.PlayAnim(animoffset + Random.Range(0,3));

		anm.gameObject.active = false;
	}
}
