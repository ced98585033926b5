/// <summary>
/// Plays a scripted battle effect as a table of step functions that S_FuncMain calls once per tick,
/// indexed by phase. Steps ending in _i only set counters and return RETRY, so the next step runs
/// in the same tick. Other steps return CONTINUE to end the tick, and prc_End returns END to stop.
/// The script creates a scrolling background and walks the chain sprites through their six states.
/// It then calls BtlFeat21_Multi_Entry on a shrinking timer until cntEff reaches 40, waits, and
/// ends. The nested BGTask fiber separately keeps a scrolling screen sprite pinned to the camera's
/// draw rect.
/// </summary>
public class BeatLevel2 : SPBtlFeat, Updater
{
	public struct BtlFeat21Sprite
	{
		public PackedSprite anm;

		public float posX;

		public float posY;
	}

	/// <summary>
	/// Shows a 1024x1024 sprite whose texture scrolls vertically, repositioned to the battle
	/// camera's draw rect on every task_00 call; settle deletes the sprite and destroys its
	/// GameObject.
	/// </summary>
	protected class BGTask : mm.Fiber
	{
		protected Sprite mBGSprite;

		protected UnityEngine.Material mMaterial;

		protected float mOffset;

		protected override void boot()
		{
			UnityEngine.Material mat = UnityEngine.Resources.Load("Materials/BG/BGAlphaMaterial", typeof(UnityEngine.Material)) as UnityEngine.Material;
			// Copies the loaded material so that the offset changes in task_00 touch only this
			// sprite and not the shared asset.
			mMaterial = new UnityEngine.Material(mat);
			UnityEngine.Texture tex = UnityEngine.Resources.Load("Textures/BG/sp_screen", typeof(UnityEngine.Texture)) as UnityEngine.Texture;
			mMaterial.mainTexture = tex;
			mBGSprite = Sprite.Create("SpecialBG", CalcCamera.ScreenToGlobal(new UnityEngine.Vector2(512f, 512f), 97f));
			mBGSprite.Setup(1024f, 1024f, UnityEngine.Vector2.zero, new UnityEngine.Vector2(1024f, 1024f), mMaterial);
			mBGSprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;
			mBGSprite.pixelPerfect = true;
			mBGSprite.autoResize = true;
			Next(task_00);
		}

		protected override void settle()
		{
			mBGSprite.Delete();
			UnityEngine.Object.Destroy(mBGSprite.gameObject);
		}

		private void task_00()
		{
			// The offset grows by 4 per second and wraps to 0 at 1, so one full scroll of the
			// texture takes about 0.25 s.
			mOffset += 4f * UnityEngine.Time.deltaTime;
			if (mOffset >= 1f)
			{
				mOffset = 0f;
			}
			mMaterial.SetTextureOffset("_MainTex", new UnityEngine.Vector2(0f, mOffset));
			UnityEngine.Rect rectDraw = BattleCamera.GetBattleCamera.CameraDrawRect;
			float x = rectDraw.xMin;
			float y = rectDraw.yMin;
			float width = rectDraw.xMax - rectDraw.xMin;
			float height = rectDraw.yMax - rectDraw.yMin;
			// x + width/2 and y + height put the BOTTOM_CENTER anchor set in boot at the middle of
			// the rect's yMax edge; recomputing it every call follows any change of the draw rect.
			mBGSprite.transform.position = CalcCamera.ScreenToGlobal(new UnityEngine.Vector2(x + width * 0.5f, y + height), 97f);
		}
	}

	private const int cWaitCntMax = 8;

	private const int cCntInit = 4;

	private const float ChainPivotOffsetZ = 50f;

	private const int LIGHTBALL_INTERVAL = 5;

	private const int LIGHTBALL_MAX = 25;

	private const int LIGHTBALL_LOOP = 25;

	private const int NUM_SHOW_CHARA = 40;

	private const int ATTACK_WAIT = 8;

	private const int CHAIN_WAIT = 3;

	private SPBtlFeat.BTLFEAT_PROC[] prctbl;

	private BtlFeat21Sprite spr_chara;

	private BtlFeat21Sprite spr_aura;

	private SPBTexture pmap;

	/// <summary>
	/// Background scroll position in pixels, advanced by 18 on every tick that does not end.
	/// </summary>
	private float scrOfs;

	private float scaleX;

	private float scaleY;

	private int id;

	/// <summary>
	/// Index into prctbl of the step to run next; only prc_Next changes it.
	/// </summary>
	private int phase;

	/// <summary>
	/// Number of BtlFeat21_Multi_Entry calls made so far by prc_NRM_MakeMultiT.
	/// </summary>
	private int cntEff;

	/// <summary>
	/// Shared counter: the chain state index in prc_Chain and the ticks left in prc_wait. prc_wait
	/// leaves it at 0, which is the value prc_Chain starts from.
	/// </summary>
	private int wkU16a;

	/// <summary>
	/// Ticks left before prc_Chain shows the next chain state.
	/// </summary>
	private int mWaitCount;

	private int wkU16c;

	/// <summary>
	/// Seconds left before prc_NRM_MakeMultiT makes its next entry.
	/// </summary>
	private float mWaitTime;

	private float wkFX32a;

	private float wkFX32b;

	private float wkFX32c;

	public UnityEngine.Rect localRect;

	private SPBtlFeat.BTLFEAT_PROC[] prcset_BtlFeat21;

	private SPBFeat21_Chain chainScr;

	public BeatLevel2()
	{
		// The chain sprites are created here, hidden, before the script starts.
		chainScr = new SPBFeat21_Chain(50f);
		phase = 0;
		// Captured once, so prc_Init sizes the background to the draw rect as it was at
		// construction.
		localRect = BattleCamera.GetBattleCamera.CameraDrawRect;
		// Runs top to bottom. Each prc_wait needs its _i step first, because it only counts down
		// whatever that step stored in wkU16a.
		prcset_BtlFeat21 = new SPBtlFeat.BTLFEAT_PROC[14]
		{
			prc_NRM_SetReg,
			prc_Init,
			prc_Chain_i,
			prc_wait10frame_i,
			prc_wait,
			prc_Chain,
			prc_NRM_MakeMulti_i,
			prc_NRM_MakeMultiT,
			prc_wait30frame_i,
			prc_wait,
			prc_wait10frame_i,
			prc_wait,
			prc_NRM_ResReg,
			prc_End
		};
	}

	private void prc_Next()
	{
		phase++;
	}

	private void SETPRCSET(SPBtlFeat.BTLFEAT_PROC[] proc)
	{
		prctbl = proc;
	}

	private SPBtlFeat.RETPRC prc_End()
	{
		return SPBtlFeat.RETPRC.END;
	}

	private SPBtlFeat.RETPRC prc_NRM_SetReg()
	{
		prc_Next();
		return SPBtlFeat.RETPRC.CONTINUE;
	}

	private SPBtlFeat.RETPRC prc_NRM_ResReg()
	{
		prc_Next();
		return SPBtlFeat.RETPRC.CONTINUE;
	}

	private SPBtlFeat.RETPRC prc_Init()
	{
		pmap = new SPBTexture("BeatLevel2BackTexture", "Textures/BG/21_UG_0_0", 512f, 512f, new UnityEngine.Vector2(localRect.center.x, localRect.center.y), 97f, SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
		// Scales the 512-pixel texture to the draw rect width plus 30 pixels; a width of 994 gives
		// 1024 / 512 = 2.
		float scale = (localRect.width + 30f) / 512f;
		pmap.localScale = new UnityEngine.Vector3(scale, scale, 1f);
		scrOfs = 0f;
		prc_Next();
		return SPBtlFeat.RETPRC.CONTINUE;
	}

	private int S_LoadChainScreen(int num)
	{
		// World 1 selects the pos_UG segments in SPBFeat21_Chain; num must be between 0 and
		// ChainArrayNum - 1.
		chainScr.showChainSrc(1, num);
		return chainScr.ChainArrayNum;
	}

	private SPBtlFeat.RETPRC prc_Chain_i()
	{
		wkU16a = 0;
		// With a count of 3, the first chain state appears on the third prc_Chain call.
		mWaitCount = 3;
		prc_Next();
		return SPBtlFeat.RETPRC.RETRY;
	}

	private SPBtlFeat.RETPRC prc_Chain()
	{
		// Every third call shows state wkU16a, the first one with a sound. Once state 5 has been
		// shown, wkU16a equals 6 (ChainArrayNum) and the phase advances.
		mWaitCount--;
		if (mWaitCount == 0)
		{
			if (wkU16a == 0)
			{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_beat_SP_Lv2_01);
			}
			int num = S_LoadChainScreen(wkU16a);
			mWaitCount = 3;
			wkU16a++;
			if (wkU16a == num)
			{
				prc_Next();
				return SPBtlFeat.RETPRC.CONTINUE;
			}
		}
		return SPBtlFeat.RETPRC.CONTINUE;
	}

	private SPBtlFeat.RETPRC prc_NRM_MakeMulti_i()
	{
		cntEff = 0;
		mWaitCount = 0;
		mWaitTime = 0f;
		prc_Next();
		return SPBtlFeat.RETPRC.RETRY;
	}

	private SPBtlFeat.RETPRC prc_NRM_MakeMultiT()
	{
		// Once 40 entries have been counted the phase advances, but the rest of this call still
		// runs.
		if (cntEff == 40)
		{
			prc_Next();
		}
		if (0f < mWaitTime)
		{
			mWaitTime -= UnityEngine.Time.deltaTime;
			return SPBtlFeat.RETPRC.CONTINUE;
		}
		// The wait shrinks with cntEff: 15 frames at cntEff 0 or 1, falling to 7 frames from
		// cntEff 16 on. Each frame counts as 0.6/60 s, so the wait goes from 0.15 s down to 0.07
		// s.
		int num = 15 - ((cntEff / 2 > 8) ? 8 : (cntEff / 2));
		mWaitTime = (float)num / 60f * 0.6f;
		if (cntEff == 4)
		{
			BtlFeat_SplashRndEntry(5, 25, SoundManager.eSELabel.SE_beat_SP_Lv2_hit);
		}
		// isEnd is set at the 33rd entry, while this script keeps running until prc_End.
		if (cntEff == 32)
		{
			isEnd = true;
		}
		int[][] value = new int[8][]
		{
			new int[3],
			new int[3]
			{
				1,
				1,
				0
			},
			new int[3]
			{
				0,
				1,
				1
			},
			new int[3]
			{
				1,
				0,
				0
			},
			new int[3]
			{
				0,
				0,
				1
			},
			new int[3]
			{
				1,
				1,
				1
			},
			new int[3]
			{
				0,
				1,
				0
			},
			new int[3]
			{
				1,
				0,
				1
			}
		};
		// Cycles through the eight 0/1 triples; cntEff 9 gives 9 % 8 = 1 and passes 1, 1, 0.
		int num2 = cntEff % 8;
		BtlFeat21_Multi_Entry(value[num2][0], value[num2][1], value[num2][2], cntEff);
		cntEff++;
		return SPBtlFeat.RETPRC.CONTINUE;
	}

	private SPBtlFeat.RETPRC prc_NRM_MakeMulti()
	{
		if (cntEff == 40)
		{
			prc_Next();
		}
		if (mWaitCount > 0)
		{
			mWaitCount--;
			return SPBtlFeat.RETPRC.CONTINUE;
		}
		int num = (cntEff / 2 > 8) ? 8 : (cntEff / 2);
		mWaitCount = 15 - num;
		if (cntEff == 4)
		{
			BtlFeat_SplashRndEntry(5, 25, SoundManager.eSELabel.SE_beat_SP_Lv2_hit);
		}
		if (cntEff == 32)
		{
			isEnd = true;
		}
		int[][] value = new int[8][]
		{
			new int[3],
			new int[3]
			{
				1,
				1,
				0
			},
			new int[3]
			{
				0,
				1,
				1
			},
			new int[3]
			{
				1,
				0,
				0
			},
			new int[3]
			{
				0,
				0,
				1
			},
			new int[3]
			{
				1,
				1,
				1
			},
			new int[3]
			{
				0,
				1,
				0
			},
			new int[3]
			{
				1,
				0,
				1
			}
		};
		int num2 = cntEff % 8;
		BtlFeat21_Multi_Entry(value[num2][0], value[num2][1], value[num2][2], cntEff);
		cntEff++;
		return SPBtlFeat.RETPRC.CONTINUE;
	}

	private SPBtlFeat.RETPRC prc_wait10frame_i()
	{
		wkU16a = 10;
		prc_Next();
		return SPBtlFeat.RETPRC.RETRY;
	}

	private SPBtlFeat.RETPRC prc_wait30frame_i()
	{
		wkU16a = 30;
		prc_Next();
		return SPBtlFeat.RETPRC.RETRY;
	}

	private SPBtlFeat.RETPRC prc_wait60frame_i()
	{
		wkU16a = 60;
		prc_Next();
		return SPBtlFeat.RETPRC.RETRY;
	}

	/// <summary>
	/// Counts down one per tick and advances on the tick it finds 0, so a value of 10 holds this
	/// step for 11 ticks.
	/// </summary>
	private SPBtlFeat.RETPRC prc_wait()
	{
		if (wkU16a == 0)
		{
			prc_Next();
		}
		else
		{
			wkU16a--;
		}
		return SPBtlFeat.RETPRC.CONTINUE;
	}

	protected override bool S_FuncInit()
	{
		SETPRCSET(prcset_BtlFeat21);
		return true;
	}

	protected override bool S_FuncMain()
	{
		// Past the last step, every call returns false without running anything.
		if (phase >= prctbl.Length)
		{
			return false;
		}
		SPBtlFeat.RETPRC retprc;
		// Keeps running steps until one ends the tick; RETRY means the step only prepared state
		// and the next step must run now.
		do
		{
			retprc = prctbl[phase]();
		}
		while (retprc == SPBtlFeat.RETPRC.RETRY);
		if (retprc == SPBtlFeat.RETPRC.END)
		{
			return false;
		}
		scrOfs += 18f;
		// pmap is still null on the first tick, because prc_NRM_SetReg returns CONTINUE before
		// prc_Init can run.
		if (pmap != null)
		{
			// The offset covers one full texture height every 512 / 18, about 28.4 ticks.
			pmap.SetBGOfs(0f, scrOfs / 512f);
			pmap.Hide(false);
		}
		return true;
	}

	protected override bool S_FuncDraw()
	{
		return true;
	}

	protected override bool S_FuncTerm()
	{
		pmap.Destroy();
		if (chainScr != null)
		{
			chainScr.Destroy();
			// Nulled so that a second call skips the chain cleanup.
			chainScr = null;
		}
		return true;
	}
}
