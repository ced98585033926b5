/*
 * Moves one character sprite and a matching effect sprite along a fixed line across the battle
 * camera's draw rect. The constructor picks the line from table entries chosen by eng, chara and
 * id, backs the start up 20 units and sets a starting speed from cnt. On the first call only,
 * UpDate runs S_FuncInit. Every call then runs one tick of the step table and S_FuncDraw, which
 * maps the 256 by 192 grid position to the draw rect. The steps are an accelerating move, a short
 * constant-speed move and then prc_End. UpDate returns false once prc_End has run, and Destroy
 * frees both sprites.
 */
using System;
using UnityEngine;

public class SPBtlFeat21_Multi
{
	public struct BTLANM_DAT
	{
		public string name;

		public int num;

		public BTLANM_DAT(string world, string inName, int inNum)
		{
			// Builds names such as "21_UG_PC0eff_2" from world, name and number.
			name = "21_" + world + "_" + inName + "_" + inNum;
			num = inNum;
		}
	}

	public struct ARG
	{
		public int world;

		public BtlFeat21_MultiSprite spr_chara;
	}

	public enum RETPRC
	{
		CONTINUE,
		RETRY,
		END
	}

	/// <summary>
	/// A step returns RETRY when it only prepares state, so S_FuncMain runs the next step in the
	/// same tick.
	/// </summary>
	public delegate RETPRC BTLFEAT_PROC();

	public struct BtlFeat21_MultiSprite
	{
		public PackedSprite anm;

		public float offsetZ;

		public float posX;

		public float posY;

		public float dirX;

		public float dirY;

		public float scaleX;

		public float scaleY;

		public float alpha;

		public float spd_i;

		public bool bFlip;

		public int chara;

		public int id;
	}

	private const float cCharaOffsetZ = 30f;

	/// <summary>
	/// A tenth below the character's Z, so the two sprites get separate depths.
	/// </summary>
	private const float cEffOffsetZ = 29.9f;

	private const float cMainSpeed = 0.8f;

	private const float cSubSpeed = 15f;

	private const float cMainAccel = 0.2f;

	private bool g_feat_killtasl;

	private BTLFEAT_PROC[] prctbl;

	private int world;

	private BtlFeat21_MultiSprite spr_chara;

	private BtlFeat21_MultiSprite spr_eff;

	private int eng;

	private int cnt;

	private int phase;

	private int wkU16a;

	private float mSpeed;

	private float mAccel;

	private float wkFX32c;

	private int rwk16a;

	private int rwk16b;

	private int rwk16c;

	private BTLFEAT_PROC[] prcset_BtlFeat21_Multi_RG;

	private BTLFEAT_PROC[] prcset_BtlFeat21_Mulri_UG;

	private float mEndTime;

	private Rect rect;

	private bool isEnd;

	private BTLANM_DAT[] S_anmTblPC0_RG = new BTLANM_DAT[4]
	{
		new BTLANM_DAT("RG", "PC0", 0),
		new BTLANM_DAT("RG", "PC0", 1),
		new BTLANM_DAT("RG", "PC0eff", 0),
		new BTLANM_DAT("RG", "PC0eff", 1)
	};

	private BTLANM_DAT[] S_anmTblPC3_RG = new BTLANM_DAT[4]
	{
		new BTLANM_DAT("RG", "PC3", 0),
		new BTLANM_DAT("RG", "PC3", 1),
		new BTLANM_DAT("RG", "PC3eff", 0),
		new BTLANM_DAT("RG", "PC3eff", 1)
	};

	private BTLANM_DAT[] S_anmTblPC0_UG = new BTLANM_DAT[4]
	{
		new BTLANM_DAT("UG", "PC0", 0),
		new BTLANM_DAT("UG", "PC0", 1),
		new BTLANM_DAT("UG", "PC0eff", 0),
		new BTLANM_DAT("UG", "PC0eff", 2)
	};

	private BTLANM_DAT[] S_anmTblPC3_UG = new BTLANM_DAT[4]
	{
		new BTLANM_DAT("RG", "PC3", 0),
		new BTLANM_DAT("RG", "PC3", 1),
		new BTLANM_DAT("RG", "PC3eff", 0),
		new BTLANM_DAT("RG", "PC3eff", 1)
	};

	private bool init = true;

	public SPBtlFeat21_Multi(int inEng, int chara, int id, int cnt)
	{
		rect = BattleCamera.GetBattleCamera.CameraDrawRect;
		isEnd = false;
		prcset_BtlFeat21_Multi_RG = new BTLFEAT_PROC[5]
		{
			prc_NRM_Main1_i,
			prc_NRM_Main1,
			prc_NRM_Main2_i,
			prc_NRM_Main2,
			prc_End
		};
		prcset_BtlFeat21_Mulri_UG = new BTLFEAT_PROC[5]
		{
			prc_NRM_Main1_i,
			prc_NRM_Main1,
			prc_NRM_Main2_i,
			prc_NRM_Main2,
			prc_End
		};
		int[][][] posTableRG = new int[2][][]
		{
			new int[2][]
			{
				new int[5]
				{
					160,
					0,
					64,
					192,
					0
				},
				new int[5]
				{
					256,
					48,
					0,
					112,
					0
				}
			},
			new int[2][]
			{
				new int[5]
				{
					92,
					0,
					140,
					192,
					0
				},
				new int[5]
				{
					256,
					190,
					0,
					56,
					0
				}
			}
		};
		int[][][] posTableUG = new int[2][][]
		{
			new int[2][]
			{
				new int[5]
				{
					224,
					0,
					100,
					192,
					0
				},
				new int[5]
				{
					0,
					164,
					256,
					96,
					1
				}
			},
			new int[2][]
			{
				new int[5]
				{
					51,
					0,
					100,
					192,
					0
				},
				new int[5]
				{
					256,
					143,
					0,
					19,
					0
				}
			}
		};
		eng = inEng;
		// eng 0 reads the UG table and any other value reads RG; chara picks the row and id the
		// entry, and both must be 0 or 1.
		if (eng == 0)
		{
			spr_chara.posX = posTableUG[chara][id][0];
			spr_chara.posY = posTableUG[chara][id][1];
			spr_chara.bFlip = ((posTableUG[chara][id][4] == 1) ? true : false);
			float dx = posTableUG[chara][id][2] - posTableUG[chara][id][0];
			float dy = posTableUG[chara][id][3] - posTableUG[chara][id][1];
			float length = Mathf.Sqrt(dx * dx + dy * dy);
			spr_chara.dirX = dx / length;
			spr_chara.dirY = dy / length;
		}
		else
		{
			spr_chara.posX = posTableRG[chara][id][0];
			spr_chara.posY = posTableRG[chara][id][1];
			spr_chara.bFlip = ((posTableRG[chara][id][4] == 1) ? true : false);
			float dx = posTableRG[chara][id][2] - posTableRG[chara][id][0];
			float dy = posTableRG[chara][id][3] - posTableRG[chara][id][1];
			float length = Mathf.Sqrt(dx * dx + dy * dy);
			spr_chara.dirX = dx / length;
			spr_chara.dirY = dy / length;
		}
		// Moves the start 20 grid units back along the direction of travel.
		spr_chara.posX += (0f - spr_chara.dirX) * 20f;
		spr_chara.posY += (0f - spr_chara.dirY) * 20f;
		spr_chara.chara = chara;
		spr_chara.id = id;
		// cnt 10 gives 10 × 0.8 + 15 = 23 grid units per frame at 60 fps.
		spr_chara.spd_i = (float)cnt * 0.8f + 15f;
	}

	private void prc_Next()
	{
		phase++;
		// wkU16a is cleared on every step change.
		wkU16a = 0;
	}

	private void SETPRCSET(BTLFEAT_PROC[] proc)
	{
		prctbl = proc;
	}

	private RETPRC prc_End()
	{
		isEnd = true;
		return RETPRC.END;
	}

	private RETPRC prc_NRM_SetReg()
	{
		prc_Next();
		return RETPRC.CONTINUE;
	}

	private RETPRC prc_NRM_ResReg()
	{
		prc_Next();
		return RETPRC.CONTINUE;
	}

	private RETPRC prc_NRM_Main1_i()
	{
		// Faster sprites run for less time: spd_i 23 gives cnt 27, so 0.45 s at 1380 units/s. When
		// spd_i is above 50, cnt and the time go negative and Main1 advances on its first call.
		cnt = (int)(50f - spr_chara.spd_i);
		spr_chara.alpha = 16f;
		mEndTime = (float)cnt / 60f;
		mSpeed = spr_chara.spd_i * 60f;
		// Adds 12 units/s to the speed each second.
		mAccel = 12f;
		prc_Next();
		return RETPRC.RETRY;
	}

	private RETPRC prc_NRM_Main1()
	{
		float velX = spr_chara.dirX * mSpeed;
		float velY = spr_chara.dirY * mSpeed;
		spr_chara.posX += velX * Time.deltaTime;
		spr_chara.posY += velY * Time.deltaTime;
		mSpeed += mAccel * Time.deltaTime;
		// The move happens before this check, so the tick that advances still moves the sprite.
		if (mEndTime < 0f)
		{
			prc_Next();
		}
		mEndTime -= Time.deltaTime;
		cnt--;
		return RETPRC.CONTINUE;
	}

	private RETPRC prc_NRM_Main2_i()
	{
		// Main2 keeps the speed Main1 reached for 15/60 = 0.25 s.
		cnt = 15;
		mEndTime = (float)cnt / 60f;
		prc_Next();
		return RETPRC.RETRY;
	}

	private RETPRC prc_NRM_Main2()
	{
		spr_chara.posX += spr_chara.dirX * mSpeed * Time.deltaTime;
		spr_chara.posY += spr_chara.dirY * mSpeed * Time.deltaTime;
		if (cnt != 0)
		{
			cnt--;
		}
		if (0f < mEndTime)
		{
			mEndTime -= Time.deltaTime;
		}
		else
		{
			prc_Next();
		}
		return RETPRC.CONTINUE;
	}

	private RETPRC prc_wait60frame_i()
	{
		wkU16a = 60;
		prc_Next();
		return RETPRC.RETRY;
	}

	private RETPRC prc_wait()
	{
		if (wkU16a == 0)
		{
			prc_Next();
		}
		else
		{
			wkU16a--;
		}
		return RETPRC.CONTINUE;
	}

	private bool S_FuncInit()
	{
		int anmIndex;
		// eng 0 takes the UG animation tables and any other value the RG ones.
		BTLANM_DAT[] anmTblPC0 = (eng == 0) ? S_anmTblPC0_UG : S_anmTblPC0_RG;
		BTLANM_DAT[] anmTblPC3 = (eng == 0) ? S_anmTblPC3_UG : S_anmTblPC3_RG;
		if (spr_chara.chara == 0)
		{
			// id 0 or 1 picks the character clip, and id + 2 picks the effect clip from the same
			// table.
			anmIndex = spr_chara.id;
			spr_chara.anm = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/21"), Vector3.zero, Quaternion.identity);
			spr_chara.anm.CalcCamera = CalcCamera.GetCamera;
			spr_chara.anm.PlayAnim(anmTblPC0[anmIndex].name);
		}
		else
		{
			anmIndex = spr_chara.id;
			spr_chara.anm = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/21"), Vector3.zero, Quaternion.identity);
			spr_chara.anm.CalcCamera = CalcCamera.GetCamera;
			spr_chara.anm.PlayAnim(anmTblPC3[anmIndex].name);
		}
		spr_chara.offsetZ = cCharaOffsetZ;
		if (spr_chara.bFlip)
		{
			// A 180° turn about Y mirrors the sprite horizontally.
			spr_chara.anm.transform.eulerAngles = new Vector3(1f, 180f, 1f);
		}
		if (spr_chara.chara == 0)
		{
			spr_eff.anm = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/21"), Vector3.zero, Quaternion.identity);
			spr_eff.anm.CalcCamera = CalcCamera.GetCamera;
			spr_eff.anm.Hide(false);
			spr_eff.anm.PlayAnim(anmTblPC0[spr_chara.id + 2].name);
		}
		else
		{
			spr_eff.anm = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/21"), Vector3.zero, Quaternion.identity);
			spr_eff.anm.CalcCamera = CalcCamera.GetCamera;
			spr_eff.anm.Hide(false);
			spr_eff.anm.PlayAnim(anmTblPC3[spr_chara.id + 2].name);
		}
		spr_eff.offsetZ = cEffOffsetZ;
		if (spr_eff.bFlip)
		{
			spr_eff.anm.transform.eulerAngles = new Vector3(1f, 180f, 1f);
		}
		// Both step tables hold the same steps.
		if (eng == 0)
		{
			SETPRCSET(prcset_BtlFeat21_Mulri_UG);
		}
		else
		{
			SETPRCSET(prcset_BtlFeat21_Multi_RG);
		}
		return true;
	}

	private bool S_FuncMain()
	{
		// UpDate ignores this result and reports the end through isEnd.
		if (phase >= prctbl.Length)
		{
			return false;
		}
		RETPRC retprc;
		do
		{
			retprc = prctbl[phase]();
		}
		while (retprc == RETPRC.RETRY);
		if (retprc == RETPRC.END)
		{
			return false;
		}
		if (g_feat_killtasl)
		{
			return false;
		}
		return true;
	}

	private bool S_FuncDraw()
	{
		spr_eff.posX = spr_chara.posX;
		spr_eff.posY = spr_chara.posY;
		float screenX = spr_chara.posX;
		float screenY = spr_chara.posY;
		// posX 128 in a draw rect 1024 wide starting at x 0 maps to screen x 512.
		screenX = screenX * rect.width / 256f;
		screenX += rect.xMin;
		screenY = screenY * rect.height / 192f;
		screenY += rect.yMin;
		spr_eff.anm.transform.position = CalcCamera.ScreenToGlobal(new Vector2(screenX, screenY), spr_eff.offsetZ);
		// The effect is at Z 29.9 and the character at Z 30, both at the same screen point.
		spr_chara.anm.transform.position = CalcCamera.ScreenToGlobal(new Vector2(screenX, screenY), spr_chara.offsetZ);
		spr_chara.anm.Hide(false);
		return true;
	}

	private bool S_FuncTerm()
	{
		if (spr_chara.anm != null)
		{
			spr_chara.anm.Delete();
			UnityEngine.Object.Destroy(spr_chara.anm.gameObject);
			spr_chara.anm = null;
		}
		if (spr_eff.anm != null)
		{
			spr_eff.anm.Delete();
			UnityEngine.Object.Destroy(spr_eff.anm.gameObject);
			spr_eff.anm = null;
		}
		return false;
	}

	public bool UpDate()
	{
		// Sprites are made on the first UpDate, not in the constructor, so Destroy before that
		// finds null sprites and frees nothing.
		if (init)
		{
			S_FuncInit();
			init = false;
		}
		S_FuncMain();
		S_FuncDraw();
		// Returns false after prc_End sets isEnd; the sprites stay until Destroy is called.
		return !isEnd;
	}

	public void Destroy()
	{
		S_FuncTerm();
	}
}
