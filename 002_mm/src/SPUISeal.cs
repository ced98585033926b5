/*
 * Builds one touchable seal sprite of a given type, looked up in a fixed five-entry table. The
 * sprite is placed at the entry's centre plus a vertical offset, and its animation is chosen by
 * type. The table's entries also supply the touch size and the centre that other code reads.
 */
using UnityEngine;

public class SPUISeal : TouchSeal
{
	private const string cAdress = "Prefabs/UI/SpecialUI/SPUI_Seal";

	public enum eSealType
	{
		EXIT,
		STROKE,
		SEARCH,
		LICH,
		TEN_YEN,
		MAX,
		NO_SEAL = -10,
	}

	private PackedSprite mSprite;

	private SealData mSealData;

	//位置補正
	private float mCalcOffset = 0.0f;

	/// <summary>
	/// type must be one of the five table entries. For MAX or NO_SEAL, getSeal returns null and the
	/// position read below throws.
	/// </summary>
	public SPUISeal(float zPriority, eSealType type, float inCalcOffset)
	{
		mCalcOffset = inCalcOffset;
		mSprite = null;
		mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(cAdress),Vector3.zero,Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.Hide(true);

		mSealData = SealTable.getSeal(type);
		//印の位置をここでセットする
		Vector2 pos = mSealData.position;
		pos.y += mCalcOffset;
		mSprite.transform.position = EventUtility.FieldToWorldPos(pos, zPriority);
		mSprite.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		// TEN_YEN keeps its default animation. Every other type plays its _B animation, except
		// LICH and STROKE, which then switch to _A.
		if (type != eSealType.TEN_YEN)
			mSprite.PlayAnim(mSealData.name + "_B");
		if (mSealData.type == eSealType.LICH || mSealData.type == eSealType.STROKE)
			mSprite.PlayAnim(mSealData.name + "_A");
		if (type == eSealType.STROKE || type == eSealType.EXIT)
		{
			// Only STROKE and EXIT get this small horizontal shift of the texture.
			mSprite.spriteMesh.material.SetTextureOffset("_MainTex", new Vector2(0.001f, 0.0f));
		}
		// 表示ＯＮ
		mSprite.Hide(false);
	}
	
	public Vector3 getGlobalPosition()
	{
		return mSprite.transform.position;
	}

	// ============================================================================
	// イベントとぐろ用
	public eSealType GetSealType
	{
		get{ return mSealData.type; }
	}

	/// <summary>
	/// Selection toggles between _A and _B, but LICH and STROKE always end on _A and TEN_YEN is
	/// never changed.
	/// </summary>
	public void TaskFldTouchSeal_SetAnime(bool isSelect)
	{
		if (mSealData.type != eSealType.TEN_YEN){
			if (isSelect)
				mSprite.PlayAnim(mSealData.name + "_A");
			else
				mSprite.PlayAnim(mSealData.name + "_B");
		}
		
		if (mSealData.type == eSealType.LICH || mSealData.type == eSealType.STROKE)
			mSprite.PlayAnim(mSealData.name + "_A");
	}
	// ============================================================================

	public void Destroy()
	{
		if( mSprite != null )
		{
			mSprite.Hide(true);
			mSprite.Delete();
			GameObject.Destroy(mSprite.gameObject);
			mSprite = null;
		}
	}
	
	public float TouchWidth
	{
		get {return mSealData.widh;}
	}
	
	public float TouchHeight
	{
		get {return mSealData.height;}
	}
	
	public Vector2 ScreenPosition
	{
		// Returns the stored centre without mCalcOffset, unlike the sprite position set in the
		// constructor.
		get { return mSealData.position;}
	}

	public bool IsInvalid
	{
		get; set;
	}

	// ============================================================================
	// ============================================================================
	// ============================================================================
    public class SealTable
    {
		/// <summary>
		/// Runs once, while the static instance field is initialised. table has no initializer of
		/// its own, so the array filled here stays for getSeal.
		/// </summary>
		private SealTable()
		{
			table = new SealData[5];
			//クソキツイが、座標補正込み
			table[0] = new SealData(eSealType.EXIT, "Exit", new Vector2(790, 572 - 36), 162, 134);
			table[1] = new SealData(eSealType.LICH, "Lick", new Vector2(796, 90), 156, 146);
			table[2] = new SealData(eSealType.SEARCH, "Search", new Vector2(218, 584 - 40), 180, 128);
			table[3] = new SealData(eSealType.STROKE, "Stroke", new Vector2(796, 90), 156, 146);
			table[4] = new SealData(eSealType.TEN_YEN, "10Yen", Vector2.zero, 132, 132);
		}
        public static SealTable instance = new SealTable();

        private static SealData[] table;

        /// <summary>
        /// Linear search returning the first entry of that type, or null if none matches.
        /// </summary>
        public static SealData getSeal(eSealType type)
        {
            for (int i = 0; i < table.Length; i++)
            {
                if (table[i].type == type)
                    return table[i];
            }

            return null;
        }

    }

    public class SealData
    {
        public eSealType type;
        public string name;
        public Vector2 position;
        public float widh;
        public float height;

        public SealData(eSealType sealType, string sealName, Vector2 sealPosition, float width, float height)
        {
            this.type = sealType;
            this.name = sealName;
            this.widh = width;
            this.height = height;
            // Converts the given top-left corner into a centre, with y lowered by 40. EXIT: (790,
            // 536) with size 162x134 gives (871, 563).
            float x = sealPosition.x + this.widh * 0.5f;
			float y = sealPosition.y + this.height * 0.5f - 40;	//40はイベント用調整値
            this.position = new Vector2(x, y);
        }

    }
}
