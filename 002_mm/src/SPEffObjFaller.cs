/*
 * Spawns a fixed script of eighteen falling objects one after another, each waiting out the delay
 * carried by the entry before it, then updates every live object and removes it once it reports
 * IsEnd. All objects share one splash manager, which this class updates each frame and destroys
 * along with them. A state machine runs Drop until the script is spent and then End, which sets
 * the finished flag 0.8 s later for IsFallEnd to report.
 */
using System.Collections.Generic;
using UnityEngine;

public class SPEffObjFaller
{
	private const int DROP_DELAY_1 = 13;

	private const int DROP_DELAY_2 = 10;

	private StateFuncs mStateFunc;

	public SPEffUsefulSplashEnm mSimpleSplash;

	private List<SPEffFallObject> mFallObjectList;

	private SPEffObjFaller.FallObjectStatus[] mFallObjectTable;

	private int mFallCount;

	private float mTime;

	private bool mIsEnd;

	public SPEffObjFaller()
	{
		this.mFallObjectList = new List<SPEffFallObject>();
		this.mSimpleSplash = new SPEffUsefulSplashEnm();
		this.mStateFunc = new StateFuncs();
		this.mStateFunc.Add(new StateFuncs.StateFuncBase("Drop", new StateFuncs.dStateFunc(this.State_Drop), new StateFuncs.dStateFunc(this.State_Drop_Init)));
		this.mStateFunc.Add(new StateFuncs.StateFuncBase("End", new StateFuncs.dStateFunc(this.State_End), new StateFuncs.dStateFunc(this.State_End_Init)));
		this.mStateFunc.SetState("Drop");
	}

	private void State_Drop_Init()
	{
		this.mFallCount = 0;
		this.mTime = 0f;
		// Each entry gives the animation, the x in the 256-wide layout, the frame delay at 60 fps
		// before the next spawn, and the engine; the delays add up to 230 frames, about 3.8 s,
		// before End begins.
		this.mFallObjectTable = new SPEffObjFaller.FallObjectStatus[]
		{
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.A00, 30f, 13, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_C),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.A00, 226f, 10, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_A),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.A01, 90f, 13, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_C),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.A01, 166f, 10, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_B),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.A02, 80f, 13, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_A),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.A02, 176f, 10, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_C),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.B00, 10f, 13, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_C),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.B00, 246f, 10, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_B),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.C00, 80f, 13, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_C),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.C00, 176f, 10, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_A),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.D00, 60f, 13, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_C),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.D00, 196f, 10, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_C),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.E00, 10f, 13, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_A),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.E00, 246f, 60, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_B),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.F00, 60f, 3, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_A),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.F01, 190f, 10, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_A),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.F01, 60f, 3, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_B),
			new SPEffObjFaller.FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType.F00, 190f, 3, SPEffObjFaller.FallObjectStatus.eEngineType.ENGINE_B)
		};
	}

	private void State_Drop()
	{
		// The timer starts at 0, so the first object spawns on the first update; a spawn only
		// happens on a frame after the countdown has reached zero or below.
		if (this.mTime > 0f)
		{
			this.mTime -= Time.deltaTime;
		}
		else if (this.mFallCount < this.mFallObjectTable.Length)
		{
			this.mFallObjectList.Add(new SPEffFallObject(this.mFallObjectTable[this.mFallCount], this.mSimpleSplash));
			// The delay of the object just spawned sets the wait before the next one; the last
			// entry's 3 frames still run out before the state switches to End.
			this.mTime = this.mFallObjectTable[this.mFallCount].DelayTime;
			this.mFallCount++;
		}
		else
		{
			this.mStateFunc.SetState("End");
		}
	}

	private void State_End_Init()
	{
		this.mTime = 0f;
	}

	private void State_End()
	{
		this.mTime += Time.deltaTime;
		// Raises the finished flag 0.8 s after spawning stops; this check does not look at whether
		// live objects have ended.
		if (this.mTime > 0.8f)
		{
			this.mIsEnd = true;
		}
	}

	public void Destroy()
	{
		this.mSimpleSplash.Destroy();
		// Destroys the shared splash first, then each object still in the list.
		if (this.mFallObjectList != null && this.mFallObjectList.Count != 0)
		{
			for (int i = 0; i < this.mFallObjectList.Count; i++)
			{
				this.mFallObjectList[i].Destory();
			}
		}
	}

	public void update()
	{
		this.mStateFunc.Update();
		this.mSimpleSplash.update();
		this.S_FuncDraw();
	}

	private void S_FuncDraw()
	{
		if (this.mFallObjectList != null && this.mFallObjectList.Count > 0)
		{
			for (int i = 0; i < this.mFallObjectList.Count; i++)
			{
				SPEffFallObject sPEffFallObject = this.mFallObjectList[i];
				if (sPEffFallObject.IsEnd)
				{
					// Destory clears the sprite if it is still present; i is then stepped back so
					// the element that shifted into this slot is not skipped.
					sPEffFallObject.Destory();
					this.mFallObjectList.RemoveAt(i);
					i--;
				}
				else
				{
					sPEffFallObject.update();
				}
			}
		}
	}

	public bool IsFallEnd()
	{
		return this.mIsEnd;
	}

	public float GetFallingTime()
	{
		return 0f;
	}

	/// <summary>
	/// Describes one scripted fall; every entry loads the same prefab and picks its look by
	/// animation number.
	/// </summary>
	public struct FallObjectStatus
	{
		public string mPrefabAdress;

		/// <summary>
		/// The values are animation indices, not a sequence: A00 2, A01 3, A02 4, C00 5, E00 6, B00
		/// 7, D00 9, F00 10, F01 11.
		/// </summary>
		public enum eAnimType
		{
			A00 = 2,
			A01,
			A02,
			B00 = 7,
			C00 = 5,
			D00 = 9,
			E00 = 6,
			F00 = 10,
			F01
		}

		public enum eEngineType
		{
			ENGINE_A,
			ENGINE_B,
			ENGINE_C
		}

		public SPEffObjFaller.FallObjectStatus.eAnimType AnimType { get; private set; }

		public float ScreenPositionX { get; private set; }

		public int AnimNum { get; private set; }

		public float DelayTime { get; private set; }

		public SPEffObjFaller.FallObjectStatus.eEngineType Engine { get; private set; }

		public FallObjectStatus(SPEffObjFaller.FallObjectStatus.eAnimType inAnimType, float inPositionX, int inDelayFrame, SPEffObjFaller.FallObjectStatus.eEngineType inEngineType) : this()
		{
			this.mPrefabAdress = "Prefabs/Player/JOSHUA_A";
			this.AnimType = inAnimType;
			// PlayAnim receives this integer, so changing an enum value changes which animation
			// plays.
			this.AnimNum = (int)inAnimType;
			this.ScreenPositionX = inPositionX;
			// Converts frames at 60 fps to seconds: 13 frames is about 0.217 s, and 60 frames is 1
			// s.
			this.DelayTime = (float)inDelayFrame / 60f;
			this.Engine = inEngineType;
		}
	}
}
