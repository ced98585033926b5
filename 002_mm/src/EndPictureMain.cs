/*
 * Plays the ending picture scene as a chain of StateFuncs states, where fade-completion callbacks,
 * not the per-frame state functions, move the flow forward. Setup waits for the camera, loads the
 * normal or true-ending picture and fades it in. Main waits for a tap or Fire1 after five seconds,
 * and a white fade then a black fade lead into Save. Save sets the chapter, writes an auto-save
 * and shows the save icon for 1.5 seconds. End destroys the picture and icon and loads the title
 * scene, while the "Fade" state does nothing per frame and only holds the flow while a fade runs.
 */
using UnityEngine;
using SaveLoad;

public class EndPictureMain : MonoBehaviour {

    private const int cAnmIdx = 52;
    private const float cShowTime = 1.5f;
    private const float cYOffset = 48f;
    private const float cXOffset = 86f;

    /// <summary>
    /// Static flag that picks the true-ending picture; State_End_Init sets it back to false, so a
    /// later ending starts from the normal picture unless it is set again.
    /// </summary>
    public static bool mIsTrueEnd = false;

    private StateFuncs mState;
    private PackedSprite SaveIcon { get; set; } // セーブマーク

    private Color mPreviouseColor;
    private TutorialCamera mCamera;
    private SPBTexture mMainTexture;
	void Start () {
        mState = new StateFuncs();
        mState.Add(new StateFuncs.StateFuncBase("Setup", this.State_SetUp, this.State_SetUp_Init));
        mState.Add(new StateFuncs.StateFuncBase("Main", this.State_Main, this.State_Main_Init));
        // Fade has no init and an empty update, so it only parks the machine until a fade callback
        // calls SetState.
        mState.Add(new StateFuncs.StateFuncBase("Fade", this.State_Fade, null));
        mState.Add(new StateFuncs.StateFuncBase("Save", this.State_Save, this.State_Save_Init));
        mState.Add(new StateFuncs.StateFuncBase("End", this.State_End, this.State_End_Init));
        mState.SetState("Setup");
	}
    private void State_Fade()
    {
    }
    private void State_SetUp_Init()
    {
        // Takes the current fade color at full alpha and applies it as the overlay, so the screen
        // is fully covered before the picture is built.
        mPreviouseColor = Global.CameraFade.CurrentColor;
        mPreviouseColor.a = 1f;
        Global.CameraFade.SetScreenOverlayColor(mPreviouseColor);
        mCamera = TutorialCamera.instance;
        mCamera.transform.position = Vector3.zero;
    }
    private void State_SetUp()
    {
        // Nothing happens until the camera reports its setup is done; the body then runs once,
        // because it switches the state to Fade.
        if (mCamera.IsSetupEnd())
        {
            mCamera.DoStart();
            string path = "Textures/BG/N_Ending";
            if (mIsTrueEnd)
            {
                // The true ending loads the same path with "_S" appended.
                path += "_S";
            }
	    	mMainTexture = new SPBTexture("EndPicture", path, Vector2.zero, -170f, SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
            mMainTexture.Hide(false);
            mState.SetState("Fade");
			// With alpha 0, mPreviouseColor becomes the fade target, so the 4-second fade below
			// clears the overlay and reveals the picture.
			mPreviouseColor.a = 0f;
            CreateSaveIcon(); // セーブマーク生成
            if (mIsTrueEnd)
            {
            //ipadは縮小なし
                if (!CalcCamera.IsNeedIPadScreenProccess())
                {
                const float normalWidth = 960f;
                const float ipadBattleScreen = 900f;
                // Shrinks the picture by the 900/960 ratio: same = (960 - 900) / 960 = 0.0625, so
                // value = 1 - 0.0625 = 0.9375 on x and y.
                float same = (normalWidth - ipadBattleScreen) / normalWidth;
                float value = 1f - same;
                mMainTexture.getSprite().transform.localScale = new Vector3(value, value, 1f);
                }
                // The true-ending picture is raised to y 240 whether or not it was scaled.
                mMainTexture.getSprite().transform.position = new Vector3(0f, 240f, 50f);
            }
            else
            {
                mMainTexture.getSprite().transform.position = new Vector3(0f, 0f, 50f);
            }
			Global.CameraFade.StartFade(mPreviouseColor, 4f, this.GoMain);
        }
    }

	private void GoMain()
	{
		// Unregisters this callback from the camera fade before changing state.
		Global.CameraFade.RemoveFadeEndFunction(this.GoMain);
		mState.SetState("Main");
	}

    private void State_Main_Init()
    {
    }
    private void State_Main()
    {
        // Input is ignored until the state timer is above 5.
        if (mState.Timer > 5f)
        {
            if (Input.touchCount > 0 || Input.GetButton("Fire1"))
            {
                mState.SetState("Fade");
                // The overlay is reset to transparent white first, so the fade below goes from
                // clear to opaque white over 4 seconds.
                Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0f));
                Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), 4f, this.EndDeligate);
            }
        }
    }

    private void EndDeligate()
    {
        Global.CameraFade.RemoveFadeEndFunction(this.EndDeligate);
        // Runs while the screen is fully white: the picture is hidden and the camera background
        // set to black, then the overlay fades to transparent black over 3 seconds, which leaves a
        // black screen.
        mMainTexture.Hide(true);
        mCamera.camera.backgroundColor = Color.black;
        Global.CameraFade.StartFade(new Color(0f, 0f, 0f, 0f), 3f, this.SaveDeligate);
    }

    private void SaveDeligate()
    {
        Global.CameraFade.RemoveFadeEndFunction(this.SaveDeligate);
        mState.SetState("Save");
    }

    private void State_Save_Init()
    {
        // The chapter is set to Secret and ChapterInit runs before BackupSave is added to the
        // flags and the auto-save runs, so the save is taken after these changes.
        PlayerParam.eChapterType type = PlayerParam.eChapterType.Secret;
        PlayerParam.GetPlayerParam.ChapterID = type;
        ChapterInit.Init();
        PlayerParam.eGameFlag flag = PlayerParam.GetPlayerParam.GameFlag;
        PlayerParam.GetPlayerParam.GameFlag = flag | PlayerParam.eGameFlag.BackupSave;
        SaveLoad.BackUpProcess.AutoSaveProcess();
        SaveIcon.Hide(false);
        SaveIcon.PlayAnim(cAnmIdx);
    }

    private void State_Save()
    {
        // Once the icon is hidden this branch is skipped, so the closing fade is started only
        // once, on the first frame the timer reaches 1.5 seconds.
        if (!SaveIcon.IsHidden())
        {
            if (mState.Timer >= cShowTime)
            {
                SaveIcon.Hide(true);
                // Fades to opaque black over 3 seconds; its callback moves to End.
                Global.CameraFade.StartFade(new Color(0f, 0f, 0f, 1f), 3f, this.AfterSaveFadeOutDeligate);
            }
        }
    }

    private void AfterSaveFadeOutDeligate()
    {
        Global.CameraFade.RemoveFadeEndFunction(this.AfterSaveFadeOutDeligate);
        mState.SetState("End");
    }
    private void State_End_Init()
    {
        // Runs once on entering End: frees the picture and the icon, unloads unused assets, clears
        // the true-ending flag and loads "UI_Title".
        mMainTexture.Destroy();
        Destroy(SaveIcon.gameObject);
        SaveIcon = null;
        Resources.UnloadUnusedAssets();
        mIsTrueEnd = false;
        Utility.ChangeLoadLevel("UI_Title");
    }

    private void State_End()
    {
    }

    private void CreateSaveIcon()
    {
        // セーブマーク生成
        PackedSprite packedSprite = PackedSprite.LoadFromResource("Prefabs/UI/UI_Field/UI_Field");
        // The icon is created during Setup but stays hidden until State_Save_Init shows it and
        // plays animation 52.
        SaveIcon = PackedSprite.Instantiate(packedSprite,Vector3.zero, Quaternion.identity);
        SaveIcon.CalcCamera = CalcCamera.GetCamera;
        SaveIcon.Hide(true);
        Vector2 pos = new Vector2(-394f, 272f);
        // The pixel position (-394, 272) is converted to world units with y negated, at z -1.
        SaveIcon.transform.position = new Vector3(CalcCamera.PixelSizeToWorldSize(pos.x),
            CalcCamera.PixelSizeToWorldSize(-pos.y), -1.0f);
    }

	void Update () {
        // Runs the current state's update function each frame.
        mState.Update();
	}
}
