/*
 * Plays a timed full-screen battle effect: a white overlay quad, a scrolling background, and
 * bursts of pooled animated sprites driven by fibers. Awake builds the overlay mesh and disables
 * the component, so Start and Update only run once other code enables it. Start then loads four
 * prefabs, pre-warms the sprite pool and attaches the Sequence fiber. Each frame, Update runs the
 * fiber manager, and Sequence attaches the background, fade and sprite fibers, which borrow
 * sprites through FindPassiveSprite and disable them in settle to hand them back. When Sequence
 * ends, LateUpdate calls EndAction and tears everything down, including this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/////////////////////////////////////////////////////////////////////////////////
///
///		バトルのSpecialDummy
///		
////////////////////////////////////////////////////////////////////////////////
public class SpecialDummy : MonoBehaviour
{
	/// <summary>
	/// Owns every fiber of this effect; it is created in Awake, stepped once per Update, and
	/// released and nulled in LateUpdate after the sequence ends.
	/// </summary>
	private mm.FiberManager mFiberManager;

	//メッシュレンダラ.
	protected MeshRenderer mMeshRenderer;

	//メッシュフィルタ.
	protected MeshFilter mMeshFilter;

	//アルファ値.
	protected float mAlpha;

	//繰り返しファイバー.
	protected mm.Fiber mSequenceFiber;

	//終了アクション.
	protected Action mEndAction;

	//動的生成スプライト.
	protected List<PackedSprite> mSpriteList;

	//プレハブ管理.
	protected Hashtable mPrefabMap;

	//ランダムシード管理.
	protected static int seed = System.Environment.TickCount;

	//乱数.
	protected System.Random mRand = new System.Random(seed++);

	//終了アクション設定.
	public Action EndAction{ set { mEndAction = value; } }

	//アルファ設定.
	public float Alpha { set { mAlpha = value; } }

	//===========

	/*
	 * 頂点情報.
	 */
	protected Vector3[] m_vertices = new Vector3[]
	{
		new Vector3(-0.5f, -0.5f, 0.0f),
		new Vector3( 0.5f, -0.5f, 0.0f),
		new Vector3(-0.5f,  0.5f, 0.0f),
		new Vector3( 0.5f,  0.5f, 0.0f),
	};


	/*
	 * フェイス情報.
	 */
	protected int[] m_faces = new int[]
	{
		0, 1, 2,
		1, 3, 2,
	};


	/*
	 * パッシブスプライトを検索して取得する.
	 */
	public PackedSprite FindPassiveSprite(string name)
	{
		// Works as a pool keyed by name prefix: the first disabled sprite whose name starts with
		// the key is re-enabled and returned, so a fiber hands a sprite back just by disabling it.
		// Prefix matching fits Unity clones, which are named after the prefab with "(Clone)"
		// appended.
		foreach (PackedSprite sprite in mSpriteList)
		{
			if (sprite.enabled == false && sprite.name.StartsWith(name) == true)
			{
				sprite.enabled = true;
				return sprite;
			}
		}

		// With no free sprite, a new one is cloned from the prefab that Start stored under the
		// exact key; an unknown key gives null from the Hashtable and so a null result.
		UnityEngine.Object obj = mPrefabMap[name] as UnityEngine.Object;
		if (obj == null) return null;

		PackedSprite spr = Instantiate(obj) as PackedSprite;
		// Every clone stays in the pool, so the pool grows to the peak number in use at once and
		// is destroyed as a whole in LateUpdate.
		mSpriteList.Add(spr);
		return spr;
	}

	/*
	 * 開始.
	 */
	void Awake()
	{
		// Disabling here keeps Unity from calling Start and Update until other code enables the
		// component, so Alpha and EndAction can be set first.
		enabled = false;
		mFiberManager = new mm.FiberManager();

		//メッシュ.
		mMeshFilter = gameObject.GetComponent(typeof(MeshFilter)) as MeshFilter;
		if (mMeshFilter == null) mMeshFilter = gameObject.AddComponent(typeof(MeshFilter)) as MeshFilter;
		mMeshRenderer = gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
		if (mMeshRenderer == null) mMeshRenderer = gameObject.AddComponent(typeof(MeshRenderer)) as MeshRenderer;
		// The quad is a unit square centred on the origin, made of triangles 0-1-2 and 1-3-2; an
		// existing shared mesh is cleared and refilled rather than replaced.
		if (mMeshFilter.sharedMesh == null) mMeshFilter.sharedMesh = new Mesh();
		mMeshFilter.sharedMesh.Clear();
		mMeshFilter.sharedMesh.vertices = m_vertices;
		mMeshFilter.sharedMesh.triangles = m_faces;

		mMeshRenderer.enabled = false;
		// Scaled to 2000 by 2000 units the quad spans the screen, and its material colour is white
		// with alpha mAlpha, so it acts as a white overlay whose strength follows the Alpha
		// setter.
		mMeshRenderer.transform.localScale = new Vector3(2000.0f, 2000.0f, 1.0f);
		mMeshRenderer.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
		mMeshRenderer.sharedMaterial = new Material(Shader.Find("GUI/Text Shader"));
		mMeshRenderer.sharedMaterial.color = new Color(1.0f, 1.0f, 1.0f, mAlpha);

		//パッシブスプライト格納.
		mSpriteList = new List<PackedSprite>();
		//プレハブ格納.
		mPrefabMap = new Hashtable();
	}


	/*
	 * 開始.
	 */
	void Start()
	{
		//プレハブ.
		{
			// Each prefab is stored under its asset name, the string that FindPassiveSprite and
			// the fibers look it up by; every load must succeed and every name must differ, or
			// obj.name and Hashtable.Add throw.
			UnityEngine.Object obj;
			obj = Resources.Load("Prefabs/Player/NEKU", typeof(PackedSprite));
			mPrefabMap.Add(obj.name, obj);
			obj = Resources.Load("Prefabs/UI/Touch/TouchPrefab", typeof(PackedSprite));
			mPrefabMap.Add(obj.name, obj);
			obj = Resources.Load("Prefabs/Player/Psychics", typeof(PackedSprite));
			mPrefabMap.Add(obj.name, obj);
			obj = Resources.Load("Prefabs/Player/SHIKI", typeof(PackedSprite));
			mPrefabMap.Add(obj.name, obj);
		}


		//プレイヤー２匹.
		{
			// Both sprites are disabled only after both calls, so the second call cannot reuse the
			// first; afterwards the pool holds them as free sprites.
			PackedSprite[] sprite = new PackedSprite[4];
			sprite[0] = FindPassiveSprite("NEKU");
			sprite[1] = FindPassiveSprite("NEKU");
			sprite[0].enabled = false;
			sprite[1].enabled = false;
		}
		{
			PackedSprite[] sprite = new PackedSprite[2];
			sprite[0] = FindPassiveSprite("Psychics");
			sprite[1] = FindPassiveSprite("Psychics");
			sprite[0].enabled = false;
			sprite[1].enabled = false;
		}

		//タッチ４つ.
		{
			// Four touch sprites match the four that each Splash borrows at once.
			PackedSprite[] sprite = new PackedSprite[4];
			sprite[0] = FindPassiveSprite("TouchPrefab");
			sprite[1] = FindPassiveSprite("TouchPrefab");
			sprite[2] = FindPassiveSprite("TouchPrefab");
			sprite[3] = FindPassiveSprite("TouchPrefab");
			sprite[0].enabled = false;
			sprite[1].enabled = false;
			sprite[2].enabled = false;
			sprite[3].enabled = false;
		}

		//宮子２つ.
		{
			PackedSprite[] sprite = new PackedSprite[2];
			sprite[0] = FindPassiveSprite("SHIKI");
			sprite[1] = FindPassiveSprite("SHIKI");
			sprite[0].enabled = false;
			sprite[1].enabled = false;
		}


		//繰り返し.
		mSequenceFiber = mFiberManager.Attach(new Sequence(this));
	}


	/*
	 * 更新.
	 */
	void Update()
	{
		// Fibers are stepped first; the overlay is then hidden outright at alpha exactly 0 rather
		// than drawn fully transparent.
		mFiberManager.Execution();
		if (mAlpha == 0.0f)mMeshRenderer.enabled = false;
		else mMeshRenderer.enabled = true;

		Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
		float l = rect.xMin;
		float t = rect.yMin;
		float w = rect.xMax - rect.xMin;
		float h = rect.yMax - rect.yMin;
		// Keeps the quad centred on the battle camera's draw rect: for a rect from (0,0) to
		// (960,640) it goes to screen point (480,320) at depth -10, converted to world space.
		mMeshRenderer.transform.position = CalcCamera.ScreenToGlobal(new Vector3(l + w * 0.5f, t + h * 0.5f, -10.0f));
		mMeshRenderer.sharedMaterial.color = new Color(1.0f, 1.0f, 1.0f, mAlpha);
	}


	/*
	 * 最後.
	 */
	void LateUpdate()
	{
		// A fiber whose Manager is null has finished, so this fires when Sequence kills itself;
		// clearing mSequenceFiber stops it firing again before the deferred Destroy takes effect.
		if (mSequenceFiber != null && mSequenceFiber.Manager == null)
		{
			//終了アクション.
			if (mEndAction != null) mEndAction();

			//シーケンスファイバー解放.
			mSequenceFiber = null;

			//ファイバーマネージャー解放.
			mFiberManager.Release();
			mFiberManager = null;

			//スプライト破棄.
			foreach (PackedSprite sprite in mSpriteList)
			{
				// Pooled sprites are destroyed whether or not a fiber still holds them.
				sprite.Delete();
				GameObject.Destroy(sprite.gameObject);
			}

			//自分自身解放.
			Destroy(mMeshFilter);
			// Only the two mesh components and this script are destroyed; the GameObject itself
			// stays.
			Destroy(mMeshRenderer);
			Destroy(this);
		}
	}


	/*
	 * 範囲を指定しての乱数を返す
	 */
	public float IntervalRandom(double min, double max)
	{
		//範囲を調整して値を返す
		return (float)(min + (max - min) * mRand.NextDouble());
	}


	/*
	 * ランダム.
	 */
	protected int Random(int min, int max)
	{
		// Both bounds are inclusive because System.Random.Next excludes its upper bound: Random(0,
		// 2) calls Next(0, 3) and yields 0, 1 or 2. Each instance seeds from a shared counter
		// started at the tick count and bumped per instance, so two instances made in the same
		// tick still differ.
		return mRand.Next(min, max + 1);
	}

	//==================================

	/*
	 * ホワイトイン.
	 */
	protected class WhiteIn : mm.Fiber
	{
		//経過時間.
		private float mTime;

		/*
		 * 開始.
		 */
		public WhiteIn(SpecialDummy entity)
		{
			// Starts a camera fade towards transparent white; the fiber then just counts one
			// second, so a caller can wait for its Manager to become null.
			Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), 1.0f);

			Next(task_00);
		}

		/*
		 * 動作:フェードイン.
		 */
		private void task_00()
		{
			//指定時間経過で終了.
			mTime += Time.deltaTime;
			// Time accumulates from the field's default of 0, so the fiber ends on the first frame
			// where the sum reaches one second.
			if (mTime >= 1.0f)
			{
				Kill();
			}
		}
	}


	/*
	 * ホワイトアウト.
	 */
	protected class WhiteOut : mm.Fiber
	{
		//経過時間.
		private float mTime;

		/*
		 * 開始.
		 */
		public WhiteOut(SpecialDummy entity)
		{
			// Same timing as WhiteIn but fading towards opaque white; Sequence waits on this
			// before ending.
			Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), 1.0f);

			Next(task_00);
		}

		/*
		 * 動作:フェードアウト.
		 */
		private void task_00()
		{
			//指定時間経過で終了.
			mTime += Time.deltaTime;
			if (mTime >= 1.0f)
			{
				Kill();
			}
		}
	}

	//==================================

	/*
	 * プレイヤーがドカーンとする.
	 */
	protected class Player : mm.Fiber
	{
		private SpecialDummy mEntity;

		//自身と連動のエフェクトのスプライト.
		protected AnimSprite mSprite;
		protected AnimSprite mSpriteEffect;

		//座標.
		protected Vector3 mPos;

		//スケール.
		protected Vector3 mScale = new Vector3();

		//時間.
		protected float mTime;

		/*
		 * 開始
		 */
		public Player(SpecialDummy entity)
		{
			mEntity = entity;
			// The position is a screen offset from the draw rect's top-left corner (xMin, yMin),
			// chosen once here and kept for the fiber's life; a NextDouble of 0.5 gives x = 100 +
			// 760 * 0.5 = 480.
			mPos = new Vector3(
				mEntity.IntervalRandom(100.0, 860.0),
				mEntity.IntervalRandom(100.0, 540.0),
				0.0f);
		}


		/*
		 * 開始
		 */
		protected override void boot()
		{
			// One draw of 0, 1 or 2 picks matching animations for the body and its effect, so both
			// always play the same direction.
			int dir = mEntity.Random(0, 2);

			mSprite = new AnimSprite(mEntity.FindPassiveSprite("NEKU"));
			switch(dir)
			{
			case 0: mSprite.PlayAnimation("PC0_U_11_SPSlushSide", true); break;
			case 1: mSprite.PlayAnimation("PC0_U_10_SPSlushDown", true); break;
			case 2: mSprite.PlayAnimation("PC0_U_12_SPSlushUp", true); break;
			}
			mSprite.Sprite.pixelPerfect = true;
			mSprite.Sprite.autoResize = true;
			// Random(0, 1) is a coin flip for the winding order; the effect copies the body's
			// winding below so the two stay alike.
			if (mEntity.Random(0, 1) == 0)
				mSprite.Sprite.winding = SpriteRoot.WINDING_ORDER.CCW;
			else
				mSprite.Sprite.winding = SpriteRoot.WINDING_ORDER.CW;

			mSpriteEffect = new AnimSprite(mEntity.FindPassiveSprite("Psychics"));
			switch(dir)
			{
			case 0: mSpriteEffect.PlayAnimation("PC0_U_11E_SlushSide", true); break;
			case 1: mSpriteEffect.PlayAnimation("PC0_U_10E_SlushDown", true); break;
			case 2: mSpriteEffect.PlayAnimation("PC0_U_12E_SlushUp", true); break;
			}
			mSpriteEffect.Sprite.pixelPerfect = true;
			mSpriteEffect.Sprite.autoResize = true;
			mSpriteEffect.Sprite.winding = mSprite.Sprite.winding;

			//ニュルニュルスケール.
			mScale.x = 0.0f;
			// Starting at scale (0, 3) and easing halfway each frame towards (1, 1) gives x 0,
			// 0.5, 0.75 and y 3, 2, 1.5, a quick stretch into shape.
			mScale.y = 3.0f;
			mScale.z = 1.0f;

			//時間.
			mTime = 0.0f;

			// task_00 starts the scale steps, while task3_draw goes under slot 3, apart from the
			// step chain, so it keeps placing the sprites as task_00 to task_02 hand over to each
			// other.
			Next(task_00);
			Next(3, task3_draw);
		}

		/*
		 * 終了
		 */
		protected override void settle()
		{
			// Disabling rather than destroying returns both sprites to the pool for reuse.
			mSprite.Sprite.enabled = false;
			mSpriteEffect.Sprite.enabled = false;
		}

		/*
		 * 動作:描画.
		 */
		private void task3_draw()
		{
			Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
			float l = rect.xMin;
			float t = rect.yMin;
			mSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector3(l + mPos.x, t + mPos.y, 0.0f));
			// Body and effect get the same position and the eased scale times 1.5, so the effect
			// stays on the body.
			mSprite.transform.localScale = new Vector3(mScale.x, mScale.y, mScale.z) * 1.5f;
			mSpriteEffect.transform.position = mSprite.transform.position;
			mSpriteEffect.transform.localScale = mSprite.transform.localScale;
		}

		/*
		 * 動作:横に伸びる.
		 */
		private void task_00()
		{
			// task_00 and task_01 apply the same easing towards (1, 1); splitting them only
			// restarts the timer, holding the shape for about 0.2 s in all.
			mScale.x = mScale.x + ((1.0f) - mScale.x) * 0.5f;
			mScale.y = mScale.y + ((1.0f) - mScale.y) * 0.5f;

			//時間経過.
			mTime += Time.deltaTime;
			if (mTime > 0.1f)
			{
				mTime = 0.0f;
				Next(task_01);
			}
		}

		/*
		 * 動作:通常.
		 */
		private void task_01()
		{
			mScale.x = mScale.x + ((1.0f) - mScale.x) * 0.5f;
			mScale.y = mScale.y + ((1.0f) - mScale.y) * 0.5f;

			//時間経過.
			mTime += Time.deltaTime;
			if (mTime > 0.1f)
			{
				mTime = 0.0f;
				Next(task_02);
			}
		}

		/*
		 * 動作:縦に伸びる.
		 */
		private void task_02()
		{
			// Eases back towards the starting (0, 3) squash and kills the fiber after about 0.1 s.
			mScale.x = mScale.x + ((0.0f) - mScale.x) * 0.5f;
			mScale.y = mScale.y + ((3.0f) - mScale.y) * 0.5f;

			//時間経過.
			mTime += Time.deltaTime;
			if (mTime > 0.1f)
			{
				Kill();
			}
		}
	}


	/*
	 * 画面上のチョン.
	 */
	protected class Splash : mm.Fiber
	{
		private SpecialDummy mEntity;

		//時間.
		protected float mTime;

		//自身と連動のエフェクトのスプライト.
		protected AnimSprite[] mSprite = new AnimSprite[4];

		//力.
		protected Vector3[] mForce = new Vector3[4];

		//座標.
		protected Vector3[] mPos = new Vector3[4];

		/*
		 * 開始
		 */
		public Splash(SpecialDummy entity)
		{
			mEntity = entity;
		}


		/*
		 * 開始
		 */
		protected override void boot()
		{
			//座標.
			Vector3 pos = new Vector3(
				mEntity.IntervalRandom(100.0, 860.0),
				mEntity.IntervalRandom(100.0, 540.0),
				0.0f);
			// All four splash sprites start from one shared random point and then fly apart.
			for (int i = 0; i < 4; i++) mPos[i] = pos;

			//タッチスプライト.
			for (int i = 0; i < 4; i++)
			{
				mSprite[i] = new AnimSprite(mEntity.FindPassiveSprite("TouchPrefab"));
				// Random(0, 4) is inclusive, so all five animation cases can be picked.
				switch (mEntity.Random(0, 4))
				{
				case 0: mSprite[i].PlayAnimation("EFF_Hit_U_Splash_Big1"); break;
				case 1: mSprite[i].PlayAnimation("EFF_Hit_U_Splash_Big2"); break;
				case 2: mSprite[i].PlayAnimation("EFF_Hit_U_Splash_Mid1"); break;
				case 3: mSprite[i].PlayAnimation("EFF_Hit_U_Splash_Mid2"); break;
				case 4: mSprite[i].PlayAnimation("EFF_Hit_U_Splash_Small"); break;
				}
				mSprite[i].Sprite.pixelPerfect = true;
				mSprite[i].Sprite.autoResize = true;
				mSprite[i].transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);

				//力の方向.
				int rot = mEntity.Random(-180, 180);
				// A random angle in degrees becomes a unit vector with sine for x and cosine for
				// y: rot 0 gives (0, 1), rot 90 gives (1, 0).
				mForce[i].x = (float)Math.Sin(Math.PI * rot / 180.0);
				mForce[i].y = (float)Math.Cos(Math.PI * rot / 180.0);
				// Scaled to 10 to 30 screen units added each frame, so distance depends on frame
				// rate: at 60 fps over 0.4 s, 24 frames at 20 units cover 480.
				mForce[i] *= mEntity.IntervalRandom(10.0, 30.0);
			}

			//時間.
			mTime = 0.0f;

			Next(task_00);
			Next(3, task3_draw);
		}

		/*
		 * 終了
		 */
		protected override void settle()
		{
			// Disabling hands all four touch sprites back to the pool.
			for (int i = 0; i < 4; i++)
			{
				mSprite[i].Sprite.enabled = false;
			}
		}

		/*
		 * 動作:描画.
		 */
		private void task3_draw()
		{
			Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
			float l = rect.xMin;
			float t = rect.yMin;
			for (int i = 0; i < 4; i++)
			{
				mSprite[i].transform.position = CalcCamera.ScreenToGlobal(new Vector3(l + mPos[i].x, t + mPos[i].y, 0.0f));
			}
		}


		/*
		 * 動作:飛び跳ねる.
		 */
		private void task_00()
		{
			for (int i = 0; i < 4; i++)
			{
				mPos[i] += mForce[i];
			}

			//時間経過.
			mTime += Time.deltaTime;
			// Movement is applied before the time check, so sprites also move on the frame that
			// ends the fiber.
			if (mTime > 0.4f)
			{
				Kill();
				return;
			}
		}
	}


	/*
	 * 宮子が飛ぶ.
	 */
	protected class Cat : mm.Fiber
	{
		private SpecialDummy mEntity;

		//自身と連動のエフェクトのスプライト.
		protected AnimSprite mSprite;

		//座標.
		protected Vector3 mPos;

		//スケール.
		protected Vector3 mScale = new Vector3();

		//時間.
		protected float mTime;

		/*
		 * 開始
		 */
		public Cat(SpecialDummy entity)
		{
			mEntity = entity;
			// A smaller area than Player's: 100-700 by 100-350 screen units from the draw rect's
			// corner.
			mPos = new Vector3(
				mEntity.IntervalRandom(100.0, 700.0),
				mEntity.IntervalRandom(100.0, 350.0),
				0.0f);
		}


		/*
		 * 開始
		 */
		protected override void boot()
		{
			// Picks one of three attack animations; scaling and drawing follow the same pattern as
			// Player, without an effect sprite.
			int dir = mEntity.Random(0, 2);

			mSprite = new AnimSprite(mEntity.FindPassiveSprite("SHIKI"));
			switch(dir)
			{
			case 0: mSprite.PlayAnimation("PC1_R_doll_10_SPAttack1", true); break;
			case 1: mSprite.PlayAnimation("PC1_R_doll_10_SPAttack2", true); break;
			case 2: mSprite.PlayAnimation("PC1_R_doll_10_SPAttack3", true); break;
			}
			mSprite.Sprite.pixelPerfect = true;
			mSprite.Sprite.autoResize = true;
			if (mEntity.Random(0, 1) == 0)
				mSprite.Sprite.winding = SpriteRoot.WINDING_ORDER.CCW;
			else
				mSprite.Sprite.winding = SpriteRoot.WINDING_ORDER.CW;

			//ニュルニュルスケール.
			mScale.x = 0.0f;
			mScale.y = 3.0f;
			mScale.z = 1.0f;

			//時間.
			mTime = 0.0f;

			Next(task_00);
			Next(3, task3_draw);
		}

		/*
		 * 終了
		 */
		protected override void settle()
		{
			// Returns the sprite to the pool.
			mSprite.Sprite.enabled = false;
		}

		/*
		 * 動作:描画.
		 */
		private void task3_draw()
		{
			Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
			float l = rect.xMin;
			float t = rect.yMin;
			mSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector3(l + mPos.x, t + mPos.y, 0.0f));
			mSprite.transform.localScale = new Vector3(mScale.x, mScale.y, mScale.z) * 1.5f;
		}

		/*
		 * 動作:横に伸びる.
		 */
		private void task_00()
		{
			mScale.x = mScale.x + ((1.0f) - mScale.x) * 0.5f;
			mScale.y = mScale.y + ((1.0f) - mScale.y) * 0.5f;

			//時間経過.
			mTime += Time.deltaTime;
			if (mTime > 0.1f)
			{
				mTime = 0.0f;
				Next(task_01);
			}
		}

		/*
		 * 動作:通常.
		 */
		private void task_01()
		{
			mScale.x = mScale.x + ((1.0f) - mScale.x) * 0.5f;
			mScale.y = mScale.y + ((1.0f) - mScale.y) * 0.5f;

			//時間経過.
			mTime += Time.deltaTime;
			if (mTime > 0.1f)
			{
				mTime = 0.0f;
				Next(task_02);
			}
		}

		/*
		 * 動作:縦に伸びる.
		 */
		private void task_02()
		{
			mScale.x = mScale.x + ((0.0f) - mScale.x) * 0.5f;
			mScale.y = mScale.y + ((3.0f) - mScale.y) * 0.5f;

			//時間経過.
			mTime += Time.deltaTime;
			if (mTime > 0.1f)
			{
				Kill();
			}
		}
	}


	/*
	 * 繰り返す.
	 */
	protected class Sequence : mm.Fiber
	{
		private SpecialDummy mEntity;
		private mm.Fiber mCutInFiber;
		private mm.Fiber mFadeFiber;
		protected float mTime;
		protected float mTime2;
		protected float mTime3;

		/*
		 * 開始
		 */
		public Sequence(SpecialDummy entity)
		{
			mEntity = entity;
		}


		/*
		 * 開始
		 */
		protected override void boot()
		{
			Next(task_00);
		}


		private void task_00()
		{
			// Once no cut-in fiber is running, starts the background and the white fade-in
			// together and resets both spawn timers.
			if (mCutInFiber == null || mCutInFiber.Manager == null)
			{
				mCutInFiber = null;

				//BG.
				Manager.Attach(new BGTask());

				//ホワイトイン.
				mFadeFiber = Manager.Attach(new WhiteIn(mEntity));

				mTime2 = 0.0f;
				mTime3 = 0.0f;

				Next(task_01);
			}
		}

		/*
		 * ドカン達が飛ぶ.
		 */
		private void task_01()
		{
			mTime2 += Time.deltaTime;
			// Each time more than 0.2 s has built up, one Player and one Splash are attached.
			if (mTime2 > 0.2f)
			{
				mTime2 = 0.0f;
				Manager.Attach(new Player(mEntity));
				Manager.Attach(new Splash(mEntity));
			}

			mTime3 += Time.deltaTime;
			// A Cat comes on a separate 0.4 s timer, half the Player rate.
			if (mTime3 > 0.4f)
			{
				mTime3 = 0.0f;
				Manager.Attach(new Cat(mEntity));
			}

			//時間経過後、終了.
			mTime += Time.deltaTime;
			// mTime is never reset, so this runs once, 4 s after task_01 starts; the fade-out
			// replaces the fade-in reference and spawning stops.
			if (mTime >= 4.0f)
			{
				//ホワイトアウト.
				mFadeFiber = Manager.Attach(new WhiteOut(mEntity));
				Next(task_02);
				return;
			}
		}

		/*
		 * フェード終了待ち.
		 */
		private void task_02()
		{
			// Sequence ends only after the white-out fiber finishes; its Manager then becomes
			// null, which LateUpdate watches to run EndAction and tear down.
			if (mFadeFiber.Manager == null)
			{
				mFadeFiber = null;
				Kill();
				return;
			}
		}
	}

	//==================================

	/*
	 * BG処理.
	 */
	protected class BGTask : mm.Fiber
	{
		//BGのスプライト.
		protected Sprite mBGSprite;

		//マテリアル.
		protected Material mMaterial;

		//オフセット.
		protected float mOffset;

		/*
		 * 開始.
		 */
		public BGTask()
		{
		}

		/*
		 * 開始.
		 */
		protected override void boot()
		{
			// The loaded material's texture offset is changed every frame in task_00.
			mMaterial = Resources.Load("Materials/BG/SpecialBG", typeof(Material)) as Material;

			// A 1024 by 1024 sprite over the whole texture region, placed at depth value 97,
			// unlike the overlay's -10 and the sprites' 0.
			mBGSprite = Sprite.Create("SpecialBG", CalcCamera.ScreenToGlobal(new Vector2(512.0f, 512.0f), 97.0f));
			mBGSprite.Setup(
				1024.0f, 1024.0f,
				new Vector2(0.0f, 0.0f), new Vector2(1024.0f, 1024.0f),
				mMaterial);
			mBGSprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;
			mBGSprite.pixelPerfect = true;
			mBGSprite.autoResize = true;

			Next(task_00);
		}

		/*
		 * 終了.
		 */
		protected override void settle()
		{
			mBGSprite.Delete();
			GameObject.Destroy(mBGSprite.gameObject);
		}

		/*
		 * 動作:スクロール.
		 */
		private void task_00()
		{
			// Scrolls the texture vertically by 4 per second and snaps to 0 on reaching 1; at 60
			// fps that is about 0.067 per frame, wrapping after 15 frames.
			mOffset += 4.0f * Time.deltaTime;
			if (mOffset >= 1.0f)mOffset = 0.0f;
			mMaterial.SetTextureOffset("_MainTex", new Vector2(0.0f, mOffset));

			Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
			float l = rect.xMin;
			float t = rect.yMin;
			float w = rect.xMax - rect.xMin;
			float h = rect.yMax - rect.yMin;
			// With the BOTTOM_CENTER anchor, the sprite's bottom centre is pinned to the
			// horizontal centre of the draw rect at its yMax edge.
			mBGSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(l + w * 0.5f, t + h), 97.0f);
		}
	}

	/*
	 * カットイン描画.
	 */
	protected class CutIn : mm.Fiber
	{
		private SpecialDummy mEntity;

		//ドカンのスプライト.
		protected AnimSprite mSprite;

		//ドカンのスプライト2.
		protected AnimSprite mSprite2;

		//加算座標.
		protected float mAdd;
		protected float mAdd2;

		//時間.
		protected float mTime;

		//座標.
		protected Vector3 mPos = new Vector3();
		protected Vector3 mPos2 = new Vector3();

		//BGのスプライト.
		protected Sprite mBGSprite;

		//BGマテリアル.
		protected Material mBGMaterial;

		//BGオフセット.
		protected float mBGOffset;

		/*
		 * 開始.
		 */
		public CutIn(SpecialDummy entity)
		{
			mEntity = entity;
		}

		/*
		 * 開始.
		 */
		protected override void boot()
		{
			//BGスプライト.
			Texture tex = Resources.Load("Textures/BG/Btl_Spe_BG_UG_A", typeof(Texture)) as Texture;
			// CutIn builds its own material around the loaded texture, so changing its offset
			// affects only this sprite.
			mBGMaterial = new Material(Shader.Find("Mobile/Particles/Alpha Blended"));
			mBGMaterial.SetTexture("_MainTex", tex);
			mBGSprite = Sprite.Create("Btl_Spe_BG_UG_A", CalcCamera.ScreenToGlobal(Vector2.zero, 20.0f));
			mBGSprite.Setup(
				4096.0f, 1024.0f,
				new Vector2(0.0f, 0.0f), new Vector2(tex.width, tex.height),
				mBGMaterial);
			mBGSprite.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;

			//ドカンプレハブ.
			PackedSprite spr = Resources.Load("Prefabs/PartnerBattle/CutIn/Btl_Spe_Siki1", typeof(PackedSprite)) as PackedSprite;
			// Both character sprites are separate clones of one prefab outside the pool, playing
			// different animations at double scale; settle releases them with DeleteSprite.
			mSprite = new AnimSprite(Instantiate(spr, Vector3.zero, Quaternion.identity) as PackedSprite);
			mSprite.Sprite.pixelPerfect = true;
			mSprite.Sprite.autoResize = true;
			mSprite.PlayAnimation("Btl_Spe_PC0_A_chr");
			mSprite.transform.localScale = new Vector3(2, 2, 1);

			mSprite2 = new AnimSprite(Instantiate(spr, Vector3.zero, Quaternion.identity) as PackedSprite);
			mSprite2.Sprite.pixelPerfect = true;
			mSprite2.Sprite.autoResize = true;
			mSprite2.PlayAnimation("Btl_Spe_PC0_A_chr_s");
			mSprite2.transform.localScale = new Vector3(2, 2, 1);

			//位置.
			mPos.x = 0.0f;
			mPos.y = 0.0f;

			// Starts its own fade-in; slot 1 runs the movement steps and slot 2 the drawing.
			Manager.Attach(new WhiteIn(mEntity));

			Next(1, task1_00);
			Next(2, task2_draw);
		}


		/*
		 * 終了
		 */
		protected override void settle()
		{
			mSprite.DeleteSprite();
			mSprite2.DeleteSprite();

			mBGSprite.Delete();
			GameObject.Destroy(mBGSprite.gameObject);
		}

		/*
		 * 動作:描画.
		 */
		private void task2_draw()
		{
			Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
			float l = rect.xMin;
			float t = rect.yMin;
			float h = rect.yMax - rect.yMin;

			mSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector3(l + mPos.x, t + mPos.y, 0.0f));
			mSprite2.transform.position = CalcCamera.ScreenToGlobal(new Vector3(l + mPos2.x, t + mPos2.y, 0.0f));

			// The background's left edge follows the draw rect at mid-height; its offset is
			// applied before being lowered by 0.2 per second, scrolling it horizontally.
			mBGSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(l, t + h * 0.5f), 20.0f);
			mBGMaterial.SetTextureOffset("_MainTex", new Vector2(mBGOffset, 0.0f));
			mBGOffset -= Time.deltaTime * 0.2f;
		}

		/*
		 * 動作:ドカンズ登場.
		 */
		private void task1_00()
		{
			Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
			float w = rect.xMax - rect.xMin;
			float h = rect.yMax - rect.yMin;

			// mPos.x moves a fifth of the remaining distance to 40% of the rect width each frame:
			// for w = 960 the target is 384, so x goes 0, 76.8, 138.24; y is pinned to half the
			// height.
			mPos.x += (0.4f * w - mPos.x) / 5.0f;
			mPos.y = 0.5f * h;
			mPos2.x = mPos.x;
			mPos2.y = mPos.y;

			// Within 10 units of the target the sprites split apart, with speeds starting at 0 and
			// 0.5 and the timer reset.
			if (Math.Abs(0.4f * w - mPos.x) < 10.0f)
			{
				mAdd = 0.0f;
				mAdd2 = 0.5f;
				mTime = 0.0f;
				Next(task1_01);
			}
		}


		/*
		 * 動作:ドカンズ加速.
		 */
		private void task1_01()
		{
			// Per-frame speeds grow by 0.02 and 0.04, so the second sprite pulls ahead: after 10
			// frames the first has moved 1.1 units and the second 7.2.
			mAdd += 0.02f;
			mPos.x += mAdd;
			mAdd2 += 0.04f;
			mPos2.x += mAdd2;

			mTime += Time.deltaTime;
			// At one second the white-out starts; mTime is not reset, so task1_02 keeps the same
			// motion for one more second, the length of WhiteOut's timer, before the fiber kills
			// itself.
			if (mTime >= 1.0f)
			{
				//ホワイトアウト.
				Manager.Attach(new WhiteOut(mEntity));

				Next(task1_02);
			}
		}

		/*
		 * 動作:ドカンズ加速.
		 */
		private void task1_02()
		{
			mAdd += 0.02f;
			mPos.x += mAdd;
			mAdd2 += 0.04f;
			mPos2.x += mAdd2;

			mTime += Time.deltaTime;
			if (mTime >= 2.0f)
			{
				Kill();
				return;
			}
		}
	}
}
