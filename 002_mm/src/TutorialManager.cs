/*
 * Shows a sequence of full-screen tutorial images, moving one page on per tap on an OK/NEXT icon,
 * then loads either the battle scene or the top menu. Start builds the Icon and a named-state
 * machine. SetUpCheck waits for TutorialCamera to be ready and works out the first image number
 * and page count, Draw loads the current image, Fade waits on the camera fade callbacks, and
 * TouchCheck moves to the next page on an icon tap. IsHelpTutorial chooses between the battle
 * flow, driven by the battle ID, and the help flow, driven by the player's tutorial count, and
 * also picks the fade colours, sounds and scene to load.
 */
using UnityEngine;

/// <summary>
/// チュートリアル.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// チュートリアルフラグ.
    /// </summary>
    public enum TutorialFlug
    {
        /// <summary>
        /// Each flag is a distinct power of two, so several can be packed into one int and tested
        /// with isFlag.
        /// </summary>
        None = 0,
        Tutorial_0 = 1,
        Tutorial_1 = 2,
        Tutorial_2 = 4,
        Tutorial_3 = 8,
        Tutorial_4 = 16,        
        Tutorial_5 = 32,        
        Tutorial_6 = 64,
        Tutorial_7 = 128,
        Tutorial_8 = 256,
        Tutorial_9 = 512,
        Tutorial_10 = 1024,
        Tutorial_11 = 2048,
    };

    /// <summary>
    /// ヘルプ中一致フラグOnOff.
    /// </summary>
    public static bool IsHelpTutorial { get; set; }

    /// <summary>
    /// チュートリアルフラグが一致しているか.
    /// </summary>
    /// <param name="inFlagData">フラグ.</param>
    /// <param name="inFlag">調べるフラグ.</param>
    /// <returns>一致しているならtrue</returns>
	public bool isFlag( int inFlagData, TutorialFlug inFlag )
	{
        // Bitwise test: inFlagData 5 has bits 1 and 4 set, so Tutorial_0 and Tutorial_2 return
        // true and Tutorial_1 returns false.
        return ((inFlagData & (int)inFlag) > 0);
	}

    private static TutorialManager mInstance = null;
    public static TutorialManager getInstance()
    {
        return mInstance;
    }

    #region ■MonoBehaviour.

    /// <summary>
    /// 開始.
    /// </summary>
    void Start()
    {
		TestTextrue = null;
        mInstance = this;
        mTime = 0.0f;

        // TutorialCamera sets its instance in Awake, which Unity runs for the scene's objects
        // before their Start, so a camera in the same scene is available here.
        tutoCamera = TutorialCamera.instance;

        // A default only; the battle flow replaces it from BattleParam in Func_SetUpCheck, and the
        // help flow never reads it.
        mTutID = BattleParam.eBattleID.B1_SPB_01;

		mIcon = new Icon( true );

        mStateFunc = new StateFuncs();
        
        mStateFunc.Add(new StateFuncs.StateFuncBase("Fade", new StateFuncs.dStateFunc(this.Func_Fade), null));
        mStateFunc.Add(new StateFuncs.StateFuncBase("SetUpCheck", new StateFuncs.dStateFunc(this.Func_SetUpCheck), new StateFuncs.dStateFunc(this.Func_SetUpCheck_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Draw", new StateFuncs.dStateFunc(this.Func_Draw), new StateFuncs.dStateFunc(this.Func_Draw_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Wait", new StateFuncs.dStateFunc(this.Func_Wait), new StateFuncs.dStateFunc(this.Func_Wait_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("TouchCheck", new StateFuncs.dStateFunc(this.Func_TouchCheck), new StateFuncs.dStateFunc(this.Func_TouchCheck_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("End", new StateFuncs.dStateFunc(this.Func_End), new StateFuncs.dStateFunc(this.Func_End_Init)));

        // Nothing is drawn before SetUpCheck has decided the page range.
        mStateFunc.SetState("SetUpCheck");
	}
    #endregion ■MonoBehaviour.

    /// <summary>
    /// Empty update: the Fade state only waits until one of the CameraFade end callbacks changes
    /// the state.
    /// </summary>
    void Func_Fade()
    {
    }

    /// <summary>
    /// セットアップの確認.
    /// </summary>
    void Func_SetUpCheck_Init()
    {
        // Covers the screen fully before any image is drawn. The help flow uses opaque black; the
        // battle flow keeps the fade's current colour at full alpha, so Func_Draw can later fade
        // that same colour out.
        if (IsHelpTutorial == true)
        {
            Global.CameraFade.SetScreenOverlayColor(new Color(0, 0, 0, 1));
        }
        else
        {
            mPreviousColor = Global.CameraFade.CurrentColor;
            mPreviousColor.a = 1;
            Global.CameraFade.SetScreenOverlayColor(mPreviousColor);
        }
    }

    /// <summary>
    /// セットアップの確認.
    /// </summary>
    void Func_SetUpCheck()
    {
        // Polled every frame until the camera reaches Ready, then the camera is moved to its Main
        // state.
        if (tutoCamera.IsSetupEnd() == true)
        {
            tutoCamera.DoStart();

            if (IsHelpTutorial == false)
            {
                mTutID = BattleParam.GetBattleParam.ID;
                BattleParam battleParam = BattleParam.GetBattleParam;

                // Per battle ID, this starts or sets background music and sets battle flags before
                // the battle scene loads; IDs not listed change nothing here.
                switch ( mTutID )
                {
                case BattleParam.eBattleID.E1_SPB_03:
                    SoundManager.PlayBGM(SoundManager.eBGMLabel.Bz02);
                    BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOREPLAY_BGM);
                    break;
                case BattleParam.eBattleID.E1_SPB_05:
                    SoundManager.PlayBGM(SoundManager.eBGMLabel.Bz01);
                    BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOREPLAY_BGM);
                    break;
                case BattleParam.eBattleID.E3_SPB_01:    // 敵三体.
                case BattleParam.eBattleID.TUTORIAL_06:    // 攻撃SKILL.
                case BattleParam.eBattleID.TUTORIAL_07:    // 回復SKILL.
                case BattleParam.eBattleID.TUTORIAL_08:    // 特殊スキル.
                case BattleParam.eBattleID.R1_SPB_03:    // 守備SKILL.
                    // Selects the first enemy set so BattleBGM can pick music for it.
                    battleParam.CurrentEnemySetID = battleParam.EnemySet[0];
                    BattleBGM.SetBattleBGM();
                    BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOSTOP_BGM);
                    BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOREPLAY_BGM);
                    break;
                case BattleParam.eBattleID.B1_SPB_03:
                    battleParam.CurrentEnemySetID = battleParam.EnemySet[0];
                    BattleBGM.SetBattleBGM();
                    BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOREPLAY_BGM);
                    break;
                }
            }

            // Must run after mTutID is read above, since the battle flow maps that ID to its page
            // range.
            setInitNumber();

            mStateFunc.SetState("Draw");
        }
    }

    void Func_Draw_Init()
    {
        // Uses the OK icon on the last page and NEXT on every earlier one; SetAnimType also
        // returns the icon to its hidden state until Func_Draw shows it.
        if (mCurrentIndex == mMaxIndex - 1)
        {
            mIcon.SetAnimType( true );
        }
        else
        {
			mIcon.SetAnimType( false );
        }
        

        Draw();
    }
    void Func_Draw()
    {
        // isCompleteDraw returns true, so this branch runs on the first update after Draw.
        if (isCompleteDraw())
        {
            // Switching to Fade first stops this block from running again on later frames while
            // the fade-in plays.
            mStateFunc.SetState("Fade");
            mIcon.Show();

            if( IsHelpTutorial == true )
            {
                Global.CameraFade.StartFade(new Color(0,0,0,0), 0.5f, new CameraFade.FadeEndDelegate(this.FadeEndDraw));
            }
            else
            {
                mPreviousColor.a = 0;
                Global.CameraFade.StartFade(mPreviousColor, 0.5f, new CameraFade.FadeEndDelegate(this.FadeEndDraw));
                // Clearing the stored colour means later fades in this flow start from transparent
                // black.
                mPreviousColor = new Color(0, 0, 0, 0);
            }
        }
    }
    void FadeEndDraw()
    {
        // Unregisters itself so that a later StartFade does not call this handler again.
        Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeEndDraw));
        mStateFunc.SetState("TouchCheck");
    }




    void Func_Wait_Init()
	{
		mTime = 0.0f;
	}
    void Func_Wait()
	{
		// Adds frame time and moves to TouchCheck once more than one second has passed since
		// Func_Wait_Init reset it.
		mTime += Time.deltaTime;
		if( mTime > 1.0f )
		{
			mStateFunc.SetState("TouchCheck");
		}
	}

    void Func_TouchCheck_Init()
	{
	}
    void Func_TouchCheck()
	{
		if( Input.touchCount > 0 )
		{
			// With several fingers down, only the last touch in the list is used; without touches,
			// the left mouse button stands in.
			Touch touch = Input.GetTouch( Input.touchCount - 1 );
			mTouchPosition = touch.position;
		}
		else if( Input.GetMouseButton( 0 ) )
		{
			mTouchPosition = Input.mousePosition;
		}
		else
		{
			// Releasing clears the latch, so the next press can be handled.
			isTouched = false;
			return;
		}

		// Latch: a held press triggers at most one action until every finger and the button are
		// released.
		if( isTouched == true )
		{
			return;
		}
		isTouched = true;

        // A press outside the icon still sets the latch, so the finger must be lifted before
        // another try.
        if (mIcon.isIconPosition(mTouchPosition) == true)
        {
            mIcon.SwitchOn(true);
            mCurrentIndex++;
            // 今のインデックスが最大値かどうか.
            if (mCurrentIndex < mMaxIndex)
            {
                // More pages remain: a 0.2 second fade to black, after which FadeEndReturn draws
                // the next page.
                mStateFunc.SetState("Fade");
                SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
				
                Global.CameraFade.SetScreenOverlayColor( new Color( 0.0f,0.0f,0.0f,0.0f ));
                Global.CameraFade.StartFade(new Color(0, 0, 0), 0.2f, new CameraFade.FadeEndDelegate(this.FadeEndReturn));
            }
            else
            {
                // Last page: a 0.8 second fade, to black in help and to white in battle, after
                // which FadeEndFunction enters End.
                mStateFunc.SetState("Fade");                
                if (IsHelpTutorial == true)
                {
                    SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
                }
                else
                {
                    SoundManager.PlaySE(SoundManager.eSELabel.SE_battle_in);
                }
    
                if (IsHelpTutorial == true)
                {
                    Global.CameraFade.SetScreenOverlayColor(new Color(0, 0, 0, 0));
                    Global.CameraFade.StartFade(new Color(0, 0, 0), 0.8f, new CameraFade.FadeEndDelegate(this.FadeEndFunction));
                }
                else
                {
                    Global.CameraFade.SetScreenOverlayColor(new Color(1, 1, 1, 0));
                    Global.CameraFade.StartFade(new Color(1, 1, 1), 0.8f, new CameraFade.FadeEndDelegate(this.FadeEndFunction));
                }
            }
        }
	}

    void FadeEndReturn()
    {
        Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeEndReturn));
        // Going back through Draw reruns Func_Draw_Init, which picks OK or NEXT for the new index
        // and fades the page in.
        mStateFunc.SetState("Draw");
    }
    void FadeEndFunction()
    {
        Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeEndFunction));
        mStateFunc.SetState("End");
    }

    void Func_End_Init()
	{
        // TestTextrue was created by Draw, which runs before End can be reached; the icon sprite
        // is destroyed as well before unused assets are unloaded.
        TestTextrue.Destroy();
        mIcon.Destroy();

		Resources.UnloadUnusedAssets();

        if (IsHelpTutorial == false)
        {
            // バトルの本番へGO！.
            Utility.ChangeLoadLevel("Battle");
        }
        else
        {
            // Clearing the flag makes the next tutorial run in battle mode unless a caller sets it
            // again.
            IsHelpTutorial = false;
            Utility.ChangeLoadLevel("UI_Top");
        }
	}
    void Func_End()
	{
	}

    void Update()
	{
		// The state machine runs before the icon, so a state set this frame reaches the icon in
		// the same update.
		mStateFunc.Update();
		mIcon.Update();
    }

    void Draw()
	{
        // Only one tutorial image exists at a time; the previous page is destroyed before the next
        // one loads.
        if (TestTextrue != null)
        {
            TestTextrue.Destroy();
            TestTextrue = null;
        }

        string adress = getGraphAdress();

        TestTextrue = new SPBTexture("TutorialTex", adress, Vector2.zero, 50.0f, SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
        TestTextrue.Hide(false);
        // The image sits at z -150, while the icon sprite is placed at z -170.
        TestTextrue.getSprite().transform.position = new Vector3(0.0f, 0.0f, -150.0f);
	}

    void setInitNumber()
    {
        if (IsHelpTutorial == false)
        {
            setBattleGraphicNum();
        }
        else
        {
            setHelpGraphicNum();
        }
	}

    void setHelpGraphicNum()
    {
        // 最低.
        mGraphicNumber = 1;
        
        // キャラParameterのチュートリアルnoを取得.
        mTutorialCount = PlayerParam.GetPlayerParam.TutorialCount;

        // 回復、攻撃、守備は見ていない前提.
        if (mTutorialCount < 1 || 13 <= mTutorialCount)
        {
            // Counts outside 1 to 12 fall back to 1, which keeps the summing loop inside the
            // 12-entry sceneGraphicsNum table.
            mTutorialCount = 1;
        }
        // 回復、攻撃、守備は見ている為Tutorial06に戻す.
        if (mTutorialCount >= 7 && mTutorialCount <= 9)
        {
            // A count of 7, 8 or 9 becomes 9 only when all three chapter flags are on, and 6
            // otherwise.
            if (ChapterStub.isFlagON((int)ChapterStub.eADV_FLAG.SECRET_PICNIC) == true &&
                ChapterStub.isFlagON((int)ChapterStub.eADV_FLAG.CHAIN_STRIKE) == true &&
                ChapterStub.isFlagON((int)ChapterStub.eADV_FLAG.GUARD) == true)
            {
                mTutorialCount = 9;
            }
            else
            {
                mTutorialCount = 6;
            }
        }

        int num = 0;
        // 数を足し算.
        for (int i = 0; i < mTutorialCount; i++)
        {
            num += sceneGraphicsNum[i];
        }
        // The help flow shows images from 1 up to this total: count 6 sums 3+1+1+1+1+1 = 8 pages,
        // and count 9 gives 11. mCurrentIndex is not reset here, so it starts from its current
        // field value.
        mMaxIndex = num;
    }
    void setBattleGraphicNum()
    {
        mGraphicNumber = 1;

        // Maps the battle ID to a tutorial number from 1 to 12; unlisted IDs use 1.
        switch (mTutID)
        {
        case BattleParam.eBattleID.E1_SPB_01:
            mGraphicNumber = 1;
            break;
        case BattleParam.eBattleID.E1_SPB_02:
            mGraphicNumber = 2;
            break;
        case BattleParam.eBattleID.TUTORIAL_02:
            mGraphicNumber = 3;
            break;
        case BattleParam.eBattleID.E1_SPB_03:
            mGraphicNumber = 4;
            break;
        case BattleParam.eBattleID.E1_SPB_04:
            mGraphicNumber = 5;
            break;
        case BattleParam.eBattleID.E1_SPB_05:
            mGraphicNumber = 6;
            break;
        case BattleParam.eBattleID.TUTORIAL_06:	// 攻撃SKILL.
            mGraphicNumber = 7;
            break;
        case BattleParam.eBattleID.TUTORIAL_07:	// 回復SKILL.
            mGraphicNumber = 8;
            break;
        case BattleParam.eBattleID.TUTORIAL_08:	// 特殊スキル.
            mGraphicNumber = 9;
            break;
        case BattleParam.eBattleID.E3_SPB_01:	// 敵三体.
            mGraphicNumber = 10;
            break;
        case BattleParam.eBattleID.R1_SPB_03:	// 守備SKILL.
            mGraphicNumber = 11;
            break;
        case BattleParam.eBattleID.B1_SPB_03:
            mGraphicNumber = 12;
            break;
        default:
            mGraphicNumber = 1;
            break;
        }

        // Stores the tutorial number on the player parameters, where the help flow later reads it
        // as TutorialCount.
        PlayerParam.GetPlayerParam.TutorialCount = (ushort)mGraphicNumber;

        int num = 0;
        // 数を足し算.
        for (int i = 0; i < mGraphicNumber - 1; i++)
        {
            // Sums the page counts of all earlier tutorials, giving this tutorial's offset into
            // the image numbers.
            num += sceneGraphicsNum[i];
        }
        // Example: TUTORIAL_06 gives number 7. The earlier pages total 3+1+1+1+1+1 = 8, this
        // tutorial has sceneGraphicsNum[6] = 1 page, and mGraphicNumber becomes 9.
        mMaxIndex = sceneGraphicsNum[mGraphicNumber-1];

        // アドレスに使われるインデクス.
        mGraphicNumber = num + 1;
        // The battle flow always starts from the first page of its range.
        mCurrentIndex = 0;
    }

    string getGraphAdress()
    {
        // The language setting picks between the two base path prefixes.
        string adress   
            = (int)Global.LanguageType == (int)Global.eLanguageType.JP ?
              "Textures/BG/tutBG_000" : 
              "Textures/BG/N_tutBG_000";

        // The image number is the range start plus the page index, for example 9 + 0 = 9 in the
        // case above.
        int number = mGraphicNumber + mCurrentIndex;
        if (number >= 8)
        {
            // Numbers from 8 up shift by one, so image 8 is never requested: 7 stays 7, 8 becomes
            // 9, and 9 becomes 10.
            number++;
        }

        // Two-digit suffix: numbers up to 9 get a leading zero ("09"), and 10 and above are
        // appended as they are ("10").
        if (number - 9 > 0)
        {
            adress += number;
        }
        else
        {
            adress += "0" + number;
        }
        return adress;
    }

    bool isCompleteDraw()
    {
        // Always true, so Func_Draw moves on without waiting.
        return true;
    }

    private bool checkMode;
    private TutorialCamera tutoCamera;
    private PackedSprite TestSprite;
    private Vector2 mTouchPosition;
    private SPBTexture TestTextrue;
    private int mGraphicNumber;
    private BattleParam.eBattleID mTutID;
    private Icon mIcon;
    private StateFuncs mStateFunc;
    private int mTutorialCount;
    private int mCurrentIndex;
    private int mMaxIndex;
    private float mTime;
    private Color mPreviousColor;
    private bool isTouched;
    /// <summary>
    /// Page count per tutorial number, indexed by number minus one; the 12 entries add up to 15
    /// images.
    /// </summary>
    private int[] sceneGraphicsNum = new int[] { 3, 1, 1, 1, 1, 1, 1, 1, 1, 2, 1, 1 };

    /// <summary>
    /// TutorialCommand.
    /// </summary>
    public abstract class TutorialCommand
    {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="inAdress"></param>
        /// <param name="inXPos"></param>
        /// <param name="inYPos"></param>
        /// <param name="inWidth"></param>
        /// <param name="inHeight"></param>
        public TutorialCommand( string inAdress, float inXPos, float inYPos,
                                float inWidth, float inHeight, float inIdleSize )
        {
			mAdress = inAdress;
            // Converts a pixel position in a 960x640 layout to centre-relative coordinates; for
            // example, the Icon's (842, 570) becomes (362, 250).
            mScreenPosition = new Vector2(inXPos - 480, inYPos - 320);
			mIconWidth = inWidth;
			mIconHeight = inHeight;
            mIdleSize = inIdleSize;
            
			mStateFunc = new StateFuncs();

            mCommandSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(mAdress), Vector3.zero, Quaternion.identity);
            mCommandSprite.CalcCamera = CalcCamera.GetCamera;

            // y is negated for the world position because mScreenPosition counts downward from the
            // top, matching the flip in isIconPosition.
            mCommandSprite.transform.position = new Vector3(CalcCamera.PixelSizeToWorldSize(mScreenPosition.x), CalcCamera.PixelSizeToWorldSize(-mScreenPosition.y), -170f);
        }

        public bool isIconPosition( Vector2 worldPosition )
        {
            // Virtual layout size: 960x640, or 1024x768 on the iPad screen path.
            float width = 960;
            float height = 640;
            if (CalcCamera.IsNeedIPadScreenProccess() == true)
            {
                width = 1024;
                height = 768;
            }

            Vector2 normalizationScreenPosition = worldPosition;
            Rect camWH = CalcCamera.GetiPhoneAspectRect();
            // Dividing by the normalised viewport size spreads the layout over the whole screen;
            // with a 1 by 1 viewport the sizes stay unchanged.
            width = width / camWH.width;
            height = height / camWH.height;

            Vector2 pixelTouchPosition = new Vector2(normalizationScreenPosition.x / Screen.width * width, normalizationScreenPosition.y / Screen.height * height);
            // Input y counts up from the bottom. The flip makes it count down from the top like
            // mScreenPosition, and subtracting half the size centres both axes.
            pixelTouchPosition = new Vector2(pixelTouchPosition.x, height - pixelTouchPosition.y);
            pixelTouchPosition = new Vector2(pixelTouchPosition.x - width / 2, pixelTouchPosition.y - height / 2);

            // The hit box is the icon rectangle widened by mIdleSize on each side, with exclusive
            // bounds; for Icon that is x between 357 and 461 and y between 245 and 319.
            if (pixelTouchPosition.x > mScreenPosition.x - mIdleSize 
             && pixelTouchPosition.x < mScreenPosition.x + mIconWidth + mIdleSize
             && pixelTouchPosition.y > mScreenPosition.y - mIdleSize
             && pixelTouchPosition.y < mScreenPosition.y + mIconHeight + mIdleSize)
            {
                return true;
            }

			return false;;
        }

        public void Destroy()
		{
            if (mCommandSprite != null)
            {
                mCommandSprite.Delete();
                GameObject.Destroy(mCommandSprite.gameObject);
                // The reference is cleared, so a second call skips the deletion.
                mCommandSprite = null;
            }
		}

        /// <summary>
        /// 抽象化Update.
        /// </summary>
        public abstract bool Update();

        protected PackedSprite mCommandSprite;

        protected string mAdress;
        protected Vector2 mScreenPosition;
        protected StateFuncs mStateFunc;
        private float mIconWidth;
        private float mIconHeight;
        private float mIdleSize;
    }

    /// <summary>
    /// OK,NEXTアイコン.
    /// </summary>
    public class Icon : TutorialCommand
    {
        public Icon(bool firstIsOk)
        : base( cCommandSpriteAdress,
                cIconXPixelPosition, 
                cIconYPixelPosition, 
                cIconWidth,
                cIconHeight,
                cIdleSize )
        {
            // The icon starts hidden in the Hide state and appears only once Show is called.
            mCommandSprite.Hide(true);

            mStateFunc.Add(new StateFuncs.StateFuncBase("Show", new StateFuncs.dStateFunc(this.Func_Show), new StateFuncs.dStateFunc(this.Func_Show_Init)));
            mStateFunc.Add(new StateFuncs.StateFuncBase("Hide", new StateFuncs.dStateFunc(this.Func_Hide), new StateFuncs.dStateFunc(this.Func_Hide_Init)));
            mStateFunc.Add(new StateFuncs.StateFuncBase("Wait", new StateFuncs.dStateFunc(this.Func_Wait), null));

            mStateFunc.SetState("Hide");
        }
        
        /// <summary>
        /// 表示.
        /// </summary>
        public void Show()
        {
            mStateFunc.SetState("Show");
        }

        void Func_Hide_Init()
        {
            mCommandSprite.Hide(true);
        }

        void Func_Hide()
        {
        }

        void Func_Wait()
        {
        }
        
        /// <summary>
        /// テクスチャのアニメの種類を遷移する.
        /// </summary>
        /// <param name="isOK">OKならtrue</param>
        public void SetAnimType( bool isOK )
        { 
            // Plays the released frame for the chosen kind and records the kind, which SwitchOn
            // uses to pick the matching pressed or released frame.
            if (isOK == true)
		    {
			    mCommandSprite.PlayAnim( cOKOff );
		    }
		    else
		    {
			    mCommandSprite.PlayAnim( cNEXTOff );
		    }

            mIsOK = isOK;

            // Returning to Hide keeps the icon invisible after each page change until Func_Draw
            // calls Show.
            mStateFunc.SetState("Hide");
        }

        /// <summary>
        /// 遷移スイッチ.
        /// </summary>
        /// <param name="isOnSwitch"></param>
        public void SwitchOn( bool isOnSwitch )
        {
            if (isOnSwitch == true)
		    {
                if (mIsOK == true)
                {
			        mCommandSprite.PlayAnim( cOKOn );
                }
                else
                {
			        mCommandSprite.PlayAnim( cNEXTOn );
                }
		    }
		    else
            {
                if (mIsOK == true)
                {
                    mCommandSprite.PlayAnim(cOKOff);
                }
                else
                {
                    mCommandSprite.PlayAnim(cNEXTOff);
                }
		    }
        }

        void Func_Show_Init()
        {
			// Resets the tint to opaque white before unhiding.
			mCommandSprite.Color = new Color(1.0f,1.0f,1.0f,1.0f);
            mCommandSprite.Hide(false);
        }
        void Func_Show()
        {
        }
    
        public override bool Update()
        {
            mStateFunc.Update();

			// Always returns true, whatever the state.
			return true;
        }

        private bool mIsOK = false;

        // アイコンの表示位置.
        private const float cIconXPixelPosition = 842;
        /// <summary>
        /// Top-left corner of the icon in the 960x640 layout, with y counted from the top; the base
        /// constructor shifts it to centred coordinates.
        /// </summary>
        private const float cIconYPixelPosition = 570;

		// 画像のサイズ.
		private const float cIconWidth = 94;
		private const float cIconHeight = 64;

        // アイコンの当たり判定のサイズ.
        private const float cIdleSize = 5;

		// 基本となるスプライトのアドレス
		private const string cCommandSpriteAdress = "Prefabs/UI/UI_Tutrial/UI_Tutrial";

        private const float cTIme = 0.5f;

        // アニメの種類.
        private const int cOKOff    = 2;         // OKOFF.
        private const int cOKOn     = 3;         // OKON.
        private const int cNEXTOff  = 0;         // NEXTOFF.
        private const int cNEXTOn   = 1;         // NEXTON.
    }
}
