/*
 * Drives a speech-balloon event scene from an int array. ChangeEventState hands over the array,
 * and Check walks it. Character records load a bust sprite for the left or right side. Text
 * records restyle and move the single balloon sprite, show the message and reveal the speaking
 * side. Each side's sprite is driven by an SPEvCharacter that slides it in from off-screen left
 * the first time that side speaks, so Update must run every frame to advance the slide. Destroy
 * releases the sprites and the text object.
 */
using UnityEngine;

public class SPUIFukidashi
{
	/// <summary>
	/// Surprise-style balloon spot. Before the constructor shifts its y, it is also the base that
	/// the other three balloon positions are derived from.
	/// </summary>
	private Vector2 mFukidashiSurprisePosition = new Vector2(208f,  42f);
	private Vector2 mFukidashiNormalPosition;
	private Vector2 mFukidashiToughtPosition;
	private Vector2 mFukidashiGonyoPosition;
	/// <summary>
	/// Left edge and top of the bust sprites. Both sides share it, and the constructor adds
	/// EventHati's vertical offset to y.
	/// </summary>
	private Vector2 cCharaPosition = new Vector2(20f, 90f);
	private Vector2 mCharaLeftPosition;
	private Vector2 mCharaRightPosition;

	/// <summary>
	/// Current bust sprite per side: null until a character record for that side is read, then
	/// replaced by each later one.
	/// </summary>
	private PackedSprite mCharaLeftSprite;
	private PackedSprite mCharaRightSprite;
	private PackedSprite mFukidashiSprite;
	private SpriteText mSpriteText;

	//Z優先
	private float mZOffset;

	//表示するイベント文字すべて
	private int[] mEventData;
	//現在参照しているイベント配列位置
	private int index;

	//Sprite切り替え用ステート
	private StateFuncs mStateFunc;
	
	//キャラPrefab名
	readonly string[] prefName = 
	{
        "EVE_PC0", "EVE_PC1", "EVE_PC2", "EVE_PC3", "EVE_EVC06", "EVE_EVC00", "EVE_EVC01", "EVE_EVC02",
        "EVE_EVC03", "EVE_EVC04", "EVE_EVC05", "EVE_EVC07", "EVE_EVC08", "EVE_EVC09",
        "EVE_NPC01","EVE_NPC02","EVE_NPC03","EVE_NPC04","EVE_NPC05","EVE_NPC06","EVE_NPC07","EVE_NPC08",
        "EVE_NPC09","EVE_NPC10","EVE_NPC11","EVE_NPC12","EVE_NPC13","EVE_NPC14","EVE_NPC15",
		"EVE_GPC01", "EVE_GPC02", "EVE_GPC03", "EVE_GPC04", "EVE_GPC05", "EVE_GPC06"
    };

	/// <summary>
	/// Created once and handed every new bust sprite. Because their move state survives sprite
	/// replacement, a side that has already slid in is not slid in again.
	/// </summary>
	private SPEvCharacter LeftCharacter = null;
	private SPEvCharacter RightCharacter = null;

	public SPUIFukidashi(float zOffset)
	{
		mZOffset = zOffset;
		mCharaLeftSprite = null;
		mCharaRightSprite = null;

		//吹き出しテキスト生成
		GameObject lPrefab = (Global.LanguageType == Global.eLanguageType.EN ? Resources.Load("Prefabs/Event/Mess_E") : Resources.Load("Prefabs/Event/Mess")) as GameObject;
		// The prefab chosen above is Mess_E for English and Mess for every other language.
		GameObject obj = GameObject.Instantiate(lPrefab,Vector3.zero,Quaternion.identity) as GameObject;
		mSpriteText = obj.GetComponent("SpriteText") as SpriteText;
		mSpriteText.CalcCamera = CalcCamera.GetCamera;

		// Japanese text uses size 64 with line spacing 0.72; all other languages use 56 with 0.85.
		if( Global.LanguageType == Global.eLanguageType.JP ){
			mSpriteText.SetCharacterSize(64);
			mSpriteText.SetLineSpacing(0.72f);
		} else {
			mSpriteText.SetCharacterSize(56);
			mSpriteText.SetLineSpacing(0.85f);
		}
		// Kept hidden until TextDraw sets a message.
		mSpriteText.Hide(true);
		
		cCharaPosition.y += EventHati.instance.mCalcOfset;
		// These three are computed from the unshifted surprise y, which is shifted afterwards, so
		// each position gets mCalcOfset once. With offset 0: normal 64.5, thought 57, gonyo 49,
		// surprise 42.
		mFukidashiNormalPosition = new Vector2(mFukidashiSurprisePosition.x,mFukidashiSurprisePosition.y + 22.5f + EventHati.instance.mCalcOfset);
		mFukidashiToughtPosition = new Vector2( mFukidashiSurprisePosition.x,mFukidashiSurprisePosition.y + 15 + EventHati.instance.mCalcOfset);
		mFukidashiGonyoPosition = new Vector2(mFukidashiSurprisePosition.x,mFukidashiSurprisePosition.y + 7f + EventHati.instance.mCalcOfset);
		mFukidashiSurprisePosition.y += EventHati.instance.mCalcOfset;

        mFukidashiSprite = null;
		mFukidashiSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/SpecialUI/SPUI_Fukidashi"),Vector3.zero,Quaternion.identity);
		mFukidashiSprite.CalcCamera = CalcCamera.GetCamera;
		mFukidashiSprite.anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
		mFukidashiSprite.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		mFukidashiSprite.PlayAnim("normal");
		mFukidashiSprite.Hide(true);
		mFukidashiSprite.transform.position = EventUtility.FieldToWorldPos(mFukidashiSurprisePosition,(zOffset));
		// The balloon shows at once, with the normal animation at the surprise spot, until the
		// first text record moves it.
		mFukidashiSprite.Hide(false);

		mStateFunc = new StateFuncs();
		// Only an Idle state is registered, and both of its handlers are empty.
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle",new StateFuncs.dStateFunc(State_Idle),new StateFuncs.dStateFunc(State_Idle_Init)));
		mStateFunc.SetState("Idle");

        LeftCharacter = new SPEvCharacter(mZOffset);
        RightCharacter = new SPEvCharacter(mZOffset);

	}

	void State_Idle_Init()
	{
	}
	
	void State_Idle()
	{
	}
	
	void State_Doing_Init()
	{
	}
	
	void State_Doing()
	{
	}
	
	public void Destroy()
	{//mono破棄、イベント終了

		// Each object is hidden, deleted, destroyed and nulled; the null checks make a repeated
		// call do nothing.
		if( mCharaLeftSprite != null)
		{
			mCharaLeftSprite.Hide(true);
			mCharaLeftSprite.Delete();
			GameObject.Destroy(mCharaLeftSprite.gameObject);
			mCharaLeftSprite = null;

		}
		if( mCharaRightSprite != null)
		{
			mCharaRightSprite.Hide(true);
			mCharaRightSprite.Delete();
			GameObject.Destroy(mCharaRightSprite.gameObject);
			mCharaRightSprite = null;
		}
		if( mFukidashiSprite != null)
		{
			mFukidashiSprite.Hide(true);
			mFukidashiSprite.Delete();
			GameObject.Destroy(mFukidashiSprite.gameObject);
			mFukidashiSprite = null;
		}
		if( mSpriteText != null )
		{
			mSpriteText.Hide(true);
			mSpriteText.Delete();
			GameObject.Destroy(mSpriteText.gameObject);
			mSpriteText = null;
		}
	}

	public void Update(SPUITouchCheck touch)
	{
		// Ticks the state machine, then advances any character slide by one frame.
		mStateFunc.Update();
		CharacterMove();
	}

	public void ChangeEventState(int[] eventData)
	{
		mEventData = eventData;
		// Set to -1 so that Check, which starts at index + 1, reads from element 0.
		index = -1;
		Check();
	}
	
	private void Check()
	{
		//次表示する情報を検索
		int i = index + 1;
		// Scans the whole array in one call. Values matching no tag are skipped one at a time.
		// Each record branch advances i onto its last operand, so the loop's i++ lands on the next
		// tag. Records must be complete, because operands are read without checking Length.
		for( ; i < mEventData.Length; i++)
		{
			int tag = mEventData[i];
			// Left-side record: the tag, then a face number; tag 0x0e adds a move count.
			if( tag == 0x0c || tag == 0x0e )
			{
				int face = mEventData[++i];
				
				//左キャラ表示、一旦削除
				if( mCharaLeftSprite != null )
				{
					mCharaLeftSprite.Hide(true);
					mCharaLeftSprite.Delete();
					GameObject.Destroy(mCharaLeftSprite.gameObject);
					mCharaLeftSprite = null;
				}
				
				// Face number to prefab index, which also selects the animation base in
				// BustShotToAnim.
				int prefabNum = S_get_BUSTSHOT_TASK(face);
				mCharaLeftSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/Event/" + prefName[prefabNum]),Vector3.zero,Quaternion.identity);
				mCharaLeftSprite.CalcCamera = CalcCamera.GetCamera;
				mCharaLeftSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_LEFT);
				// The sprite is turned 180 degrees about Y and its x is moved right by its width.
				// For example, a 200-wide bust goes to x 20 + 200 = 220.
				mCharaLeftSprite.transform.eulerAngles = new Vector3(0, 180, 0);

				mCharaLeftPosition = cCharaPosition;
				mCharaLeftSprite.PlayAnim(BustShotToAnim(face,prefabNum));
				mCharaLeftPosition.x += mCharaLeftSprite.width;
				mCharaLeftSprite.transform.position = EventUtility.FieldToWorldPos(mCharaLeftPosition,mZOffset);
                LeftCharacter.SetSprite(mCharaLeftSprite);
				// Stays hidden until SpriteDisplay picks this side.
				mCharaLeftSprite.Hide(true);
				
				if(tag == 0x0e)
				{
					// Overrides the slide duration, in frames, for this side.
					int count = mEventData[++i];
					LeftCharacter.setMoveCount(count);
				}

			}
			//右キャラ
			else if( tag == 0x0b || tag == 0x0d )
			{
				int face = mEventData[++i];
				
				//右キャラ表示、一旦削除
				if( mCharaRightSprite != null )
				{
					mCharaRightSprite.Hide(true);
					mCharaRightSprite.Delete();
					GameObject.Destroy(mCharaRightSprite.gameObject);
					mCharaRightSprite = null;
				}
				
				int prefabNum = S_get_BUSTSHOT_TASK(face);
				mCharaRightSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/Event/" + prefName[prefabNum]),Vector3.zero,Quaternion.identity);
				mCharaRightSprite.CalcCamera = CalcCamera.GetCamera;
				mCharaRightSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_LEFT);
				mCharaRightSprite.transform.eulerAngles = new Vector3(0, 180, 0);

				mCharaRightPosition = cCharaPosition;
				mCharaRightSprite.PlayAnim(BustShotToAnim(face,prefabNum));
				mCharaRightPosition.x += mCharaRightSprite.width;
				mCharaRightSprite.transform.position = EventUtility.FieldToWorldPos(mCharaRightPosition,mZOffset);
                RightCharacter.SetSprite(mCharaRightSprite);
				mCharaRightSprite.Hide(true);

				if(tag == 0x0d)
				{
					int count = mEventData[++i];
					RightCharacter.setMoveCount(count);
				}
			}
			else if( tag == 0x20 || tag == 0x1d || tag == 0x1f )
			{
				// Layout: tag, side value (below 0x80 means left), then message id at tag + 3. For
				// example, [0x20, 0x05, x, 42] shows message 42 on the left. The tag alone picks
				// the balloon style.
				bool isLeft = mEventData[i + 1] < 0x80;
				i+=3;
				
				if(tag == 0x20)	// 通常
				{
					mFukidashiSprite.PlayAnim("normal");
					mFukidashiSprite.transform.position = EventUtility.FieldToWorldPos(mFukidashiNormalPosition,mZOffset);
				}
				else if(tag == 0x1d) // 驚いた
				{
					mFukidashiSprite.PlayAnim("surprise");
					mFukidashiSprite.transform.position = EventUtility.FieldToWorldPos(mFukidashiSurprisePosition,mZOffset);
				}
				else if (tag == 0x1f) // 思考
				{
					mFukidashiSprite.PlayAnim("thought");
					mFukidashiSprite.transform.position = EventUtility.FieldToWorldPos(mFukidashiToughtPosition,mZOffset);
				}

				// Every text record in the array redraws the balloon and text, so the last one
				// scanned is what stays on screen.
				TextDraw(mEventData[i]);
				SpriteDisplay(isLeft);
			}
			else if( tag == 0x22 )
			{
				// Layout: side value at tag + 1, message id at tag + 5, style at tag + 6. Styles
				// other than 0x0a and 0x0c keep the previous balloon.
				bool isLeft = mEventData[++i] < 0x80;
				i+=4;
				
				if( mEventData[i + 1] == 0x0a)	// 通常 
				{
					mFukidashiSprite.PlayAnim("normal");
					mFukidashiSprite.transform.position = EventUtility.FieldToWorldPos(mFukidashiNormalPosition,mZOffset);
				}
				else if( mEventData[i + 1] == 0x0c) // 驚いた
				{
					mFukidashiSprite.PlayAnim("surprise");
					mFukidashiSprite.transform.position = EventUtility.FieldToWorldPos(mFukidashiSurprisePosition,mZOffset);
				}
				
				TextDraw(mEventData[i]);
				SpriteDisplay(isLeft);
				// Leaves i at tag + 8, so the next tag read is at tag + 9.
				i+=3;
			}
			else if( tag == 0x24 )
			{
				// Layout: side value at tag + 1, message id at tag + 3, style at tag + 4 (0x0a,
				// 0x1a or 0x10). i ends at tag + 5.
				bool isLeft = mEventData[++i] < 0x80;
				
				if( mEventData[i + 3] == 0x0a)		// 通常
				{
					mFukidashiSprite.PlayAnim("normal");
					mFukidashiSprite.transform.position = EventUtility.FieldToWorldPos(mFukidashiNormalPosition,mZOffset);
				}
				else if( mEventData[i + 3] == 0x1a) // 驚いた
				{
					mFukidashiSprite.PlayAnim("surprise");
					mFukidashiSprite.transform.position = EventUtility.FieldToWorldPos(mFukidashiSurprisePosition,mZOffset);
				}
				else if( mEventData[i + 3] == 0x10) // ゴニョ
				{
					mFukidashiSprite.PlayAnim("gonyo");
					mFukidashiSprite.transform.position = EventUtility.FieldToWorldPos(mFukidashiGonyoPosition,mZOffset);
				}
				
				TextDraw(mEventData[i + 2]);
				SpriteDisplay(isLeft);
				i+=4;
			}
		}
		
		// After a full scan, index goes back to -1 and the state machine to Idle, ready for the
		// next ChangeEventState.
		if( i >= mEventData.Length)
		{
			index = -1;
			mStateFunc.SetState("Idle");
		}
		else
		{//次処理を実行するまで
			index = i;
		}
	}
	
	/// <summary>
	/// Shows the speaking side and hides the other. A side whose sprite is still null is left
	/// alone, since its SPEvCharacter has no sprite to act on.
	/// </summary>
	private void SpriteDisplay(bool isLeft)
	{
		if(isLeft)
		{
			if(mCharaLeftSprite != null)
			{
                LeftCharacter.Enter(true);
			}
			if(mCharaRightSprite != null)
			{
                RightCharacter.Enter(false);
			}
		}
		else
		{
			if(mCharaLeftSprite != null)
			{
                LeftCharacter.Enter(false);
			}
			if(mCharaRightSprite != null)
			{
                RightCharacter.Enter(true);
			}
		}
	}

    /// <summary>
    /// Both controllers are created in the constructor, so these checks pass; each update only
    /// moves a sprite that is in the MOVE state.
    /// </summary>
    public void CharacterMove()
    {

        if (LeftCharacter != null)
        {
            LeftCharacter.update();
        }

        if (RightCharacter != null)
        {
            RightCharacter.update();
        }

    }

    /// <summary>
    /// Slides one bust sprite horizontally from off-screen to its resting x over a fixed number of
    /// frames. NONE means it has never entered, MOVE means sliding, and MOVED means it has arrived.
    /// </summary>
    public class SPEvCharacter
    {
        private PackedSprite mSprite = null;

        private Vector2 mScreenPosition = new Vector2(0, 0);
        private Vector2 mAimScreenPosition = new Vector2(0, 0);
        private float mZOffset = 0.0f;

        /// <summary>
        /// Its own rest point, used without EventHati's vertical offset.
        /// </summary>
        private Vector2 cCharaPosition = new Vector2(20f, 90f);
        /// <summary>
        /// Slide length in frames: 20 unless setMoveCount changes it.
        /// </summary>
        private int cMoveCount = 20;
        private int mMoveCount = 0;

        public enum eMoveState
        {
            NONE = 0,
            MOVE,
            MOVED,
        }
        eMoveState mMoveState;


        public SPEvCharacter(float inZOffset)
        {
            mZOffset = inZOffset;
            mMoveState = eMoveState.NONE;
        }

        public void setMoveCount(int count)
        {
            cMoveCount = count;

        }

        /// <summary>
        /// Before the first entry it prepares a slide from -width to 20 + width. Once entered, it
        /// puts the new sprite straight at the rest point.
        /// </summary>
        public void SetSprite(PackedSprite inSprite)
        {
            mSprite = inSprite;
            if (mMoveState == eMoveState.NONE)
            {
                // For a 200-wide sprite: start x -200, aim x 220, y 90.
                mAimScreenPosition = new Vector2(cCharaPosition.x + (mSprite.width), cCharaPosition.y);
                mScreenPosition = new Vector2(0 - mSprite.width, cCharaPosition.y);
            }
            else
            {
                mScreenPosition = new Vector2(cCharaPosition.x + (mSprite.width), cCharaPosition.y);
                mSprite.transform.position = EventUtility.FieldToWorldPos(mScreenPosition, mZOffset);
            }

        }

        /// <summary>
        /// mMoveCount is never reset, so a side slides in only once per instance.
        /// </summary>
        public void update()
        {
            if (mMoveState == eMoveState.MOVE)
            {
                mMoveCount++;

                // Passes the frames left: with the default 20, that is 19 on the first call and 0
                // on the twentieth.
                mScreenPosition.x = EventUtility.SMOOTH_cnt2(mScreenPosition.x, mAimScreenPosition.x, cMoveCount - mMoveCount);

                mSprite.transform.position = EventUtility.FieldToWorldPos(mScreenPosition, mZOffset);

                // Equality, not >=, ends the slide, so the count must reach exactly cMoveCount.
                if (mMoveCount == cMoveCount)
                {
                    mMoveState = eMoveState.MOVED;
                }
            }

        }

        /// <summary>
        /// b true shows the sprite, and on the first entry starts the slide from the off-screen
        /// start point; b false hides it in every state.
        /// </summary>
        public void Enter(bool b)
        {

            if (b == false)
            {
                mSprite.Hide(true);
            }

            switch (mMoveState)
            {
                case eMoveState.NONE:
                    if (b == true)
                    {
                        mMoveState = eMoveState.MOVE;
                        mSprite.transform.position = EventUtility.FieldToWorldPos(mScreenPosition, mZOffset);
                        mSprite.Hide(false);
                    }
                    else
                    {
                        mSprite.Hide(true);
                    }
                    break;

                case eMoveState.MOVE:
                    if (b == true)
                    {
                        mSprite.Hide(false);
                    }
                    else
                    {
                        mSprite.Hide(true);
                    }
                    break;

                case eMoveState.MOVED:
                    if (b == true)
                    {
                        mSprite.Hide(false);
                    }
                    else
                    {
                        mSprite.Hide(true);
                    }

                    break;
            }

        }


    };

	/// <summary>
	/// Shows one message centred in the balloon area, with the message looked up by id in
	/// TOUCH_TEXT.
	/// </summary>
	private void TextDraw(int inEventData)
	{
		mSpriteText.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
		mSpriteText.SetAlignment(SpriteText.Alignment_Type.Center);
        // A colour tag is prefixed to the message so SpriteText renders it in that colour.
        string lStr = "[#000000]" + TOUCH_TEXT.GetMessage(inEventData);
        mSpriteText.Text = lStr;

		// Fixed centre at x 480 and y 104 plus the event offset, with depth mZOffset - 0.05 so the
		// text sits at a different depth from the balloon and busts.
		mSpriteText.transform.position = EventUtility.FieldToWorldPos(new Vector2(480,104 + EventHati.instance.mCalcOfset),mZOffset - 0.05f);
		mSpriteText.Hide(false);
	}
	
	//BUSTSHOTからAnimNoを算出
	private int BustShotToAnim(int inFace,int inPrefabNum)
	{
		// Same boundaries as in S_get_BUSTSHOT_TASK, shifted one place with g_001a first. So
		// tbl[p] is the lower bound of prefab group p.
		EventDef.BUSTSHOT[] tbl = new EventDef.BUSTSHOT[]
		{
			EventDef.BUSTSHOT.g_001a,
			EventDef.BUSTSHOT.HERO_MAX,
			EventDef.BUSTSHOT.PARTNER_MAX,
			EventDef.BUSTSHOT.r_MAX,
			EventDef.BUSTSHOT.b_MAX,
			EventDef.BUSTSHOT.m01_MAX,
			EventDef.BUSTSHOT.ra_MAX,
			EventDef.BUSTSHOT.h01_MAX,
			EventDef.BUSTSHOT.h02_MAX,
			EventDef.BUSTSHOT.h03_MAX,
			EventDef.BUSTSHOT.h04_MAX,
			EventDef.BUSTSHOT.s_MAX,
			EventDef.BUSTSHOT.m02_MAX,
			EventDef.BUSTSHOT.h03a_MAX,
			EventDef.BUSTSHOT.nr_MAX,
			EventDef.BUSTSHOT.npc_001_MAX,
			EventDef.BUSTSHOT.npc_002_MAX,
			EventDef.BUSTSHOT.npc_003_MAX,
			EventDef.BUSTSHOT.npc_004_MAX,
			EventDef.BUSTSHOT.npc_005_MAX,
			EventDef.BUSTSHOT.npc_006_MAX,
			EventDef.BUSTSHOT.npc_007_MAX,
			EventDef.BUSTSHOT.npc_008_MAX,
			EventDef.BUSTSHOT.npc_009_MAX,
			EventDef.BUSTSHOT.npc_010_MAX,
			EventDef.BUSTSHOT.npc_011_MAX,
			EventDef.BUSTSHOT.npc_012_MAX,
			EventDef.BUSTSHOT.npc_013_MAX,
			EventDef.BUSTSHOT.npc_014_MAX,
			EventDef.BUSTSHOT.npc_015_MAX,
			EventDef.BUSTSHOT.mini_001_MAX,
			EventDef.BUSTSHOT.mini_002_MAX,
			EventDef.BUSTSHOT.mini_003_MAX,
			EventDef.BUSTSHOT.mini_004_MAX,
			EventDef.BUSTSHOT.mini_005_MAX,
			EventDef.BUSTSHOT.mini_006_MAX, 
		};
		
		// The animation number is the face's offset within its group. If HERO_MAX <= face <
		// PARTNER_MAX, the prefab index is 1 and the result is face - HERO_MAX.
		return inFace - (int)tbl[inPrefabNum];
	}

    //BUSTSHOTTASK取得
    public int S_get_BUSTSHOT_TASK(int inFace)
    {
        // Treated as ascending group upper bounds, 36 entries.
        EventDef.BUSTSHOT[] tbl = new EventDef.BUSTSHOT[]
		{
			EventDef.BUSTSHOT.HERO_MAX,
			EventDef.BUSTSHOT.PARTNER_MAX,
			EventDef.BUSTSHOT.r_MAX,
			EventDef.BUSTSHOT.b_MAX,
			EventDef.BUSTSHOT.m01_MAX,
			EventDef.BUSTSHOT.ra_MAX,
			EventDef.BUSTSHOT.h01_MAX,
			EventDef.BUSTSHOT.h02_MAX,
			EventDef.BUSTSHOT.h03_MAX,
			EventDef.BUSTSHOT.h04_MAX,
			EventDef.BUSTSHOT.s_MAX,
			EventDef.BUSTSHOT.m02_MAX,
			EventDef.BUSTSHOT.h03a_MAX,
			EventDef.BUSTSHOT.nr_MAX,
			EventDef.BUSTSHOT.npc_001_MAX,
			EventDef.BUSTSHOT.npc_002_MAX,
			EventDef.BUSTSHOT.npc_003_MAX,
			EventDef.BUSTSHOT.npc_004_MAX,
			EventDef.BUSTSHOT.npc_005_MAX,
			EventDef.BUSTSHOT.npc_006_MAX,
			EventDef.BUSTSHOT.npc_007_MAX,
			EventDef.BUSTSHOT.npc_008_MAX,
			EventDef.BUSTSHOT.npc_009_MAX,
			EventDef.BUSTSHOT.npc_010_MAX,
			EventDef.BUSTSHOT.npc_011_MAX,
			EventDef.BUSTSHOT.npc_012_MAX,
			EventDef.BUSTSHOT.npc_013_MAX,
			EventDef.BUSTSHOT.npc_014_MAX,
			EventDef.BUSTSHOT.npc_015_MAX,
			EventDef.BUSTSHOT.mini_001_MAX,
			EventDef.BUSTSHOT.mini_002_MAX,
			EventDef.BUSTSHOT.mini_003_MAX,
			EventDef.BUSTSHOT.mini_004_MAX,
			EventDef.BUSTSHOT.mini_005_MAX,
			EventDef.BUSTSHOT.mini_006_MAX,
			EventDef.BUSTSHOT.shop_031_02,
		};
        
        int i = 0;

        // Returns the first index whose bound exceeds the face. If no bound does, the loop ends at
        // 36.
        for (i = 0; i < tbl.Length; i++)
        {
            if (inFace < (int)tbl[i])
                break;
        }

        return i;
    }
}
