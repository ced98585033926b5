/*
 * Shows one animated sprite at a fixed field point and, when Leave is called, hides it, then plays
 * a flash and a sound at that sprite's hit circle. A static table of 14 hit circles, given as
 * centre and radius in field coordinates, is shared by all instances. getTouchKind maps the
 * current touch to the index of the first circle containing it. The sprite's animation index and
 * the table index are the same dirtyNum, so it must be below HachiMax. Destroy can be called more
 * than once because it nulls each sprite.
 */
using UnityEngine;

public class DirtyHati
{
	public bool IsInvalid{ get; set; }
    private SPUITouchCheck touch;
	private int mDirtyNum;
	
	private const string cAdress = "Prefabs/UI/SpecialUI/Hachi";
    private const float xPoint = 636.0f;
    private const float yPoint = 372.0f;
	
	private float priority;
	
	private PackedSprite mShineSprite;
	private PackedSprite mSprite;
	
	private static int sHachiMax = 13;
	
    /// <summary>
    /// Gives 14, which equals the number of entries in mPastHitTable.
    /// </summary>
    public static int HachiMax { get { return sHachiMax + 1; } }

    /// <summary>
    /// Returns the first table index whose circle strictly contains the touch, so overlapping
    /// circles go to the lower index; e.g. a touch at (541,240) is 11 from entry 0, under 35, so it
    /// returns 0. With no touch or no hit it returns the table length.
    /// </summary>
    public static int getTouchKind()
    {
        SPUITouchCheck touchCheck = EventHati.touch;

        Vector2 touchpos = touchCheck.getEventTouch();

        if (touchCheck.IsTouch)
        {
            for (int i = 0; i < mPastHitTable.Length; i++)
            {
                SetHit hit = mPastHitTable[i];

                float distance = Mathf.Sqrt(
                                     (hit.cx - touchpos.x) * (hit.cx - touchpos.x) +
                                     (hit.cy - touchpos.y) * (hit.cy - touchpos.y)
                                 );

                if (distance < hit.r)
                {
                    return i;
                }
            }
        }

        return mPastHitTable.Length;
    }

    /// <summary>
    /// Returns a new SetHit with the same values, or null when i is at or past the table length.
    /// </summary>
    private static SetHit getLocalHit(int i)
    {
        SetHit localHit = null;

        if (i < mPastHitTable.Length)
        {
            float cx = mPastHitTable[i].cx;
            float cy = mPastHitTable[i].cy;
            float r = mPastHitTable[i].r;

            localHit = new SetHit(cx, cy, r);
        }

        return localHit;
    }

	public DirtyHati( int dirtyNum, float zPriority )
	{
		priority = zPriority;
		mDirtyNum = dirtyNum;
		
		mSprite = null;
		// The sprite is kept hidden while it is moved, then shown and started on animation
		// dirtyNum.
		mSprite = PackedSprite.Instantiate(
					PackedSprite.LoadFromResource(cAdress),
					Vector3.zero,
					Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;
        mSprite.Hide(true);
        // The y coordinate is shifted by the shared field offset, so the position depends on
        // EventHati.instance already existing.
        mSprite.transform.position = EventUtility.FieldToWorldPos(new Vector2(xPoint, yPoint + EventHati.instance.mCalcOfset), zPriority);
        mSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        mSprite.Hide(false);
        mSprite.PlayAnim(dirtyNum);
        
        mShineSprite = null;
        mShineSprite = PackedSprite.Instantiate(
        			PackedSprite.LoadFromResource("Prefabs/UI/SpecialUI/SPUIIcon"),
        			Vector3.zero,
        			Quaternion.identity);
        mShineSprite.CalcCamera = CalcCamera.GetCamera;
        mShineSprite.Hide(true);
        // The flash sprite stays hidden and unplaced until Leave positions it.
        mShineSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

    public void Leave()
    {
        mSprite.Hide(true);

        // Throws if mDirtyNum is negative or not below the table length.
        SetHit hit = mPastHitTable[mDirtyNum];

        mShineSprite.transform.position = EventUtility.FieldToWorldPos(
			new Vector2(hit.cx, hit.cy),
			priority - 3);
		mShineSprite.PlayAnim("flush");

        SoundManager.PlaySE3D(SoundManager.eSELabel.SE_hachikou_touch, mSprite.transform.position);
        mShineSprite.Hide(false);
    }

	public void Destroy()
	{
		if (mSprite != null)
        {
			mSprite.Hide(true);
			mSprite.Delete();
			GameObject.Destroy(mSprite.gameObject);
            mSprite = null;
        }
		
		if (mShineSprite != null)
        {
			mShineSprite.Hide(true);
			mShineSprite.Delete();
			GameObject.Destroy(mShineSprite.gameObject);
			mShineSprite = null;
        }
	}
	
	/// <summary>
	/// Static initializers run in textual order, so both radii must stay above mPastHitTable or its
	/// entries would get radius 0.
	/// </summary>
	static float cSmallRange = 35.0f;
    static float cWideRange = 50.0f;
    public static SetHit[] mPastHitTable = new SetHit[]{
            new SetHit(541.0f, 229.0f, cSmallRange),
            new SetHit(600.0f, 210.0f, cSmallRange),
            new SetHit(555.0f, 275.0f, cSmallRange),
            new SetHit(624.0f, 295.0f, cSmallRange),

            new SetHit(633.0f, 330.0f, cWideRange),
            new SetHit(560.0f, 375.0f, cWideRange),

            new SetHit(664.0f, 378.0f, cSmallRange),
            new SetHit(555.0f, 419.0f, cSmallRange),
            new SetHit(616.0f, 460.0f, cSmallRange),
            new SetHit(678.0f, 438.0f, cSmallRange),

            new SetHit(523.0f, 509.0f, cSmallRange),
            new SetHit(620.0f, 506.0f, cWideRange),
            new SetHit(695.0f, 509.0f, cWideRange),

            new SetHit(720.0f, 506.0f, cSmallRange),

        };

    public class SetHit
    {
        public SetHit(float inLx, float inUy, float inR)
        {
            cx = inLx;
            cy = inUy;
            r = inR;
        }

        public float cx;
        public float cy;
        public float r;
    }
}
