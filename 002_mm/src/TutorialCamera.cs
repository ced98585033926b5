/*
 * Sets up the camera for the tutorial scene and runs a small named-state machine that other code
 * polls. Awake registers the static instance, sizes and places the camera, and registers the
 * states. Start enters Setup, which moves to Ready on its first update. Callers wait for
 * IsSetupEnd, call DoStart to enter Main, and later call Term and wait for IsTermEnd, which turns
 * true once Term has passed to Idle.
 */
using UnityEngine;

/// <summary>
/// シーン作成時のカメラ初期化.
/// </summary>
public class TutorialCamera : MonoBehaviour
{
    private static TutorialCamera mTutorialCamera = null;
    public Camera cameraObject
    {
        get;
        set;
    }
    public static TutorialCamera instance
    {
        get { return mTutorialCamera; }
    }
    public Rect CameraDrawRect
    {
        get;
        private set;
    }

	/// <summary>
	/// 初期化.
	/// </summary>
	void Awake()
	{
        // Set in Awake so that objects reading instance from their own Start find it populated.
        mTutorialCamera = this;
		cameraObject = gameObject.GetComponent("Camera") as Camera;
        // Orthographic size is 512 when the iPad screen path applies and 480 otherwise.
        cameraObject.orthographicSize = CalcCamera.IsNeedIPadScreenProccess() == false ? 480 : 512;
		transform.position = new Vector3(0f, 0f, -1000f);

        // The viewport rect comes from CalcCamera, and the tutorial's icon hit test divides by the
        // same rect.
        cameraObject.rect = CalcCamera.GetiPhoneAspectRect();
        mStateFunc = new StateFuncs();
        mStateFunc.Add(new StateFuncs.StateFuncBase("Setup", new StateFuncs.dStateFunc(State_Setup), new StateFuncs.dStateFunc(State_Setup_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", new StateFuncs.dStateFunc(State_Ready), null));

        mStateFunc.Add(new StateFuncs.StateFuncBase("Main", new StateFuncs.dStateFunc(State_Main), new StateFuncs.dStateFunc(State_Main_Init)));

        mStateFunc.Add(new StateFuncs.StateFuncBase("Term", new StateFuncs.dStateFunc(State_Term), new StateFuncs.dStateFunc(State_Term_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Idle", new StateFuncs.dStateFunc(State_Idle), null));
	}

    /// <summary>
    /// 開始.
    /// </summary>
    void Start()
    {
        mStateFunc.SetState("Setup");
    }

	/// <summary>
	/// 毎フレーム処理.
	/// </summary>
    void Update()
    {
        mStateFunc.Update();
    }

    /// <summary>
    /// セットアップ完了しているか.
    /// </summary>
    /// <returns>セットアップ完了ならtrue</returns>
    public bool IsSetupEnd()
    {
        return mStateFunc.GetStateName() == "Ready";
    }

    public void DoStart()
    {
        mStateFunc.SetState("Main");
    }

    public void Term()
    {
        mStateFunc.SetState("Term");
    }

    /// <summary>
    /// 終了しているか.
    /// </summary>
    /// <returns>終了しているならtrue</returns>
    public bool IsTermEnd()
    {
        return mStateFunc.GetStateName() == "Idle";
    }



    #region ■ステートマシン.

    void State_Setup_Init()
    {
    }
    void State_Setup()
    {
        // Setup finishes at once: its first update moves to Ready, which IsSetupEnd checks for.
        mStateFunc.SetState("Ready");
    }

    void State_Ready()
    {
    }


    void State_Main_Init()
    {
    }
    void State_Main()
    {
    }



    void State_Term_Init()
    {
    }
    void State_Term()
    {
        // Term likewise passes straight to Idle, which IsTermEnd checks for.
        mStateFunc.SetState("Idle");
    }

    void State_Idle()
    {
    }

    #endregion ■ステートマシン.

    /// <summary>
    /// カメラの幅と高さを取得する.
    /// </summary>
    /// <returns>カメラの幅と高さを格納したVector2</returns>
    public Vector2 GetCameraWidthHeight()
    {
        Vector2 width_height = Vector2.zero;

        // 現在カメラの描画領域を取得
        Rect camRect = cameraObject.pixelRect;

        // カメラの縦横が大きい方のサイズをそのまま使用し、短い方のサイズはOrthographicSizeで計算する
        if (camRect.width >= camRect.height)
        {
            width_height.x = cameraObject.orthographicSize;
            width_height.y = (camRect.height * cameraObject.orthographicSize) / camRect.width;
        }
        else
        {
            width_height.x = cameraObject.orthographicSize;
            width_height.y = (camRect.width * cameraObject.orthographicSize) / camRect.height;
        }

        return width_height;
    }

    private StateFuncs mStateFunc;
}
