/*
 * Drives the battle view's orthographic camera and a second camera used for touch input, which it
 * keeps at the same size and position. Awake stores the only static instance, fixes the base size
 * and registers three named states; Start fetches the battle manager and field and enters
 * StartDirect, which hands over to Main at once. Each Update, unless loading or paused, runs the
 * current state to move ScreenPosition and the zoom, applies a one-frame shake, clips to the field
 * and refreshes the visible rectangle. Outside calls only set AimPosition, ZoomScale or the follow
 * and zoom-stop flags, which the states read on later frames.
 */
using UnityEngine;

public class BattleCamera : MonoBehaviour {

	// Yオフセットの初期値
	public const float cAimOffsetY = -120f;
	private const float cAimSpeedMin = 3f;
	private const float cAimSpeedMax = 6f;

	// プロパティ↓--------------------------------------------

	bool IsSceneLoading { get; set; }
	
	// 描画を行うカメラ
	Camera CameraObject { get; set; }
	
	// 入力を取るカメラ
	Camera TouchCamera { get; set; }
	
	// バトルフィールド
	BattleField Field { get; set; }

	// 移動範囲
	Rect FieldRect { get; set; }

	// バトルマネージャー
	BattleManager BattleManagerObject { get; set; }
	
	// ラジアルディストーション
	Material RadialDistortionMaterial { get; set; }
	
	// 基準となる視点の範囲
	float BaseSize { get; set; }

	// 揺れのオフセット
	public Vector2 ShakeOffset { get; set; }

	// ステートマシン
	StateFuncs StateFunc { get; set; }
	
	
	// Yオフセット値
	public float AimOffsetY { get; set; }
		
	// 現在座標[画面座標]
	Vector2 mScreenPosition;
	/// <summary>
	/// ScreenPosition is where the camera is now, in screen coordinates. The states move it toward
	/// AimPosition, and Update turns it into a world position after clipping.
	/// </summary>
	public Vector2 ScreenPosition {
		get { return mScreenPosition; }
		private set { mScreenPosition = value; }
	}
	
	// 目標座標[画面座標]
	Vector2 mAimPosition;
	public Vector2 AimPosition {
		get { return mAimPosition; }
		private set { mAimPosition = value; }
	}
	
	// ズームスケール値
	float mZoomScale;
	/// <summary>
	/// The setter clamps to 0.5 to 3.0, so ZoomCamera(pos, 5f) gives a target size of 480 × 3 =
	/// 1440.
	/// </summary>
	float ZoomScale {
		get { return mZoomScale; }
		set { mZoomScale = Mathf.Clamp(value, 0.5f, 3.0f); }
	}

	
	// カメラの描画領域
	public Rect CameraDrawRect { get; private set; }
	
	
	// フォローを開始した座標[画面座標]
	Vector2 FollowStartPosition { get; set; }
	/// <summary>
	/// FollowFrame counts down by Time.deltaTime in func_Follow, so the follow length is measured
	/// in scaled seconds. BaseFollowFrame keeps the starting length, and the ratio between the two
	/// gives the progress.
	/// </summary>
	float FollowFrame { get; set; }
	float BaseFollowFrame { get; set; }
	// フォロー中か？
	public bool IsFollowCamera { get; private set; }
	/// <summary>
	/// IsFollowEnd is set when the follow timer reaches zero. IsFollowCamera stays true until
	/// ResetFollowMode, so outside aim and zoom requests are still refused after the move has
	/// finished.
	/// </summary>
	public bool IsFollowEnd { get; private set; }



	// ズーム止め
	public bool IsZoomStop { get; private set; }

	// オリジンナビゲーターが優先されているか
	public bool IsSetPriority { get; set; }
	
	// プロパティ↑--------------------------------------------



	// カレントのインスタンス
	static BattleCamera mBattleCamera = null;
	
	/// <summary>
	/// カレントのインスタンスを取得
	/// </summary>
	/// <value>The get battle camera.</value>
	public static BattleCamera GetBattleCamera { get { return mBattleCamera; } }
	
	/// <summary>
	/// カメラを取得
	/// </summary>
	/// <returns>The camera.</returns>
	public Camera GetCamera()
	{
		return CameraObject;
	}
	
	/// <summary>
	/// タッチ判定用カメラを取得
	/// </summary>
	/// <returns>The touch camera.</returns>
	public Camera GetTouchCamera()
	{
		return TouchCamera;
	}

	/// <summary>
	/// 起動時処理
	/// </summary>
	void Awake () 
	{
		// Each Awake overwrites the static, so the camera that woke most recently is the one
		// GetBattleCamera returns.
		mBattleCamera = this;
		
		CameraObject = gameObject.GetComponent("Camera") as Camera;
		// Every zoom target is BaseSize × ZoomScale, so this 480 is the size used at a zoom of 1.
		CameraObject.orthographicSize = 480f;	// 基準画面サイズ
		BaseSize = CameraObject.orthographicSize;
		
		ZoomScale = 1f;

		// バトルに入ったときはすぐに位置調整するため。Skipすると反映されなかった。
		ShakeOffset = Vector2.zero;

		IsSceneLoading = true;

		AimOffsetY = cAimOffsetY;
		
		// SetState looks states up by these exact strings, so a renamed entry here must be renamed
		// in every SetState call.
		StateFunc = new StateFuncs();
		StateFunc.Add(new StateFuncs.StateFuncBase("StartDirect"	, new StateFuncs.dStateFunc(Func_StartDirect	), null));
		StateFunc.Add(new StateFuncs.StateFuncBase("Main"			, new StateFuncs.dStateFunc(Func_Main		), null));
		StateFunc.Add(new StateFuncs.StateFuncBase("Follow"			, new StateFuncs.dStateFunc(func_Follow		), null));
		
		// The loaded material is copied into a new Material, and the distortion components only
		// take its shader.
		RadialDistortionMaterial = new Material(Resources.Load("Materials/Shader/RadialDistortion") as Material);
		
		IsFollowCamera	= false;
		IsFollowEnd		= true;		
		IsSetPriority	= false;

		IsZoomStop = false;
		
		// Awake needs a scene object named TouchCamera that has a Camera component.
		GameObject obj = GameObject.Find("TouchCamera");
		TouchCamera = obj.GetComponent("Camera") as Camera;
		TouchCamera.orthographicSize = CameraObject.orthographicSize;
	}

	/// <summary>
	/// 開始時処理
	/// </summary>
	void Start () 
	{
		// Update returns early until this flag clears, so state logic never runs before Field and
		// BattleManagerObject have been set here.
		IsSceneLoading = false;
		
		// バトルマネージャー
		BattleManagerObject = BattleManager.GetBattleManager;

		// フィールド
		Field = BattleField.GetBattleField;
		FieldRect = Field.CalcCameraClip(GetCameraWidthHeight());
		
		StateFunc.SetState("StartDirect");
	}
	
	/// <summary>
	/// フレーム毎処理
	/// </summary>
	void Update () 
	{
		
		// シーン開始中は処理しない(スタートが呼ばれてないのでフィールドがNullになることがある)
		if (IsSceneLoading)
		{
			return;
		}

		// ポーズ中
		if(BattleManagerObject.IsPause == true)
		{
			return;
		}
		
		StateFunc.Update();
		
		Vector2 work_screenpos = ScreenPosition;
		
		// 揺れがある
		if(ShakeOffset.sqrMagnitude > 0f)
		{
			// Shake中の座標クリップ
			Vector3 _clip_camerapos = ClipCameraPosition(CalcCamera.ScreenToGlobal(ScreenPosition, 0.0f));
			// The camera point is clipped before the shake is added, and FixPosition clips again
			// afterwards. At a field edge, any shake on that axis that pushes outward is therefore
			// cut off.
			work_screenpos = CalcCamera.GlobalToScreen(_clip_camerapos);
		
			// ShakeOffset is cleared right after use, so a shake only lasts while the caller sets
			// it again every frame.
			work_screenpos += ShakeOffset;
			
			// 揺れのオフセット座標をクリア
			ShakeOffset = Vector2.zero;
		}
		
		// Only the world transform gets the shaken and clipped value. ScreenPosition stays
		// unshaken, so the easing in Main is not disturbed.
		FixPosition(CalcCamera.ScreenToGlobal(work_screenpos, 0.0f));

		CameraDrawRect = GetDrawScreenRect();
	}

	/// <summary>
	/// ゲーム開始演出ステート
	/// </summary>
	void Func_StartDirect()
	{
		// StartDirect does no work of its own and moves to Main on its first update.
		StateFunc.SetState("Main");
	}
	
	/// <summary>
	/// メインステート
	/// </summary>
	void Func_Main()
	{
		// Each 60 fps frame closes 1/32 of the gap. A 320 gap moves 10 per frame. Axes whose step
		// falls below 1.2, a gap under 38.4, keep moving 1.2 per 60 fps frame until the gap is
		// closed, never past the aim.
		Vector2 work = AimPosition - ScreenPosition;
		work.x = work.x / 32f;
		work.y = work.y / 32f;
		// 指定した値以下ならさらに近づける
		if (Mathf.Abs(work.x) < 1.2f)
		{
			work.x = Mathf.Clamp((AimPosition.x - ScreenPosition.x) / (60f * Time.deltaTime), -1.2f, 1.2f);
		}
		if (Mathf.Abs(work.y) < 1.2f)
		{
			work.y = Mathf.Clamp((AimPosition.y - ScreenPosition.y) / (60f * Time.deltaTime), -1.2f, 1.2f);
		}
		ScreenPosition += work * 60f * Time.deltaTime;
		
		// ズーム値が違えば
		if (CameraObject.orthographicSize != BaseSize * ZoomScale)
		{
			// The zoom step is clamped to ±4 per 60 fps frame. Going from 480 to 720 (ZoomScale
			// 1.5) takes about 60 frames, then the size snaps once the gap is within 1. During a
			// zoom stop it snaps straight away. FieldRect is recomputed after each change because
			// the visible size changed.
			float work2 = BaseSize * ZoomScale - CameraObject.orthographicSize;
			// 指定した値以上なら近づける
			if (Mathf.Abs(work2) > 1f && !IsZoomStop)
			{
				work2 = Mathf.Clamp(work2, -4f, 4f);
				CameraObject.orthographicSize += work2 * 60.0f * Time.deltaTime;
			}
			else
			{
				CameraObject.orthographicSize = BaseSize * ZoomScale;
			}
			
			TouchCamera.orthographicSize = CameraObject.orthographicSize;
			FieldRect = Field.CalcCameraClip(GetCameraWidthHeight());
		}
	}
	
	/// <summary>
	/// フォローステート
	/// </summary>
	void func_Follow()
	{
		if (IsFollowEnd) return;

		// スローでのフォローにもかかるように
		FollowFrame -= Time.deltaTime;
		// The progress runs from 0 to 1. With a length of 0.5, after 0.25 s work is 0.5 and the
		// camera sits halfway between the start and the aim.
		float work = Mathf.Clamp((BaseFollowFrame - FollowFrame) / BaseFollowFrame, 0f, 1f);
		ScreenPosition = Vector2.Lerp(FollowStartPosition, AimPosition, work);
		CameraObject.orthographicSize = Utility.Smooth(BaseSize, CameraObject.orthographicSize, work);
		TouchCamera.orthographicSize = CameraObject.orthographicSize;
		
		// Once the timer ends, the Follow state stays active but does nothing, so the camera holds
		// at the aim until ResetFollowMode switches back to Main.
		if (FollowFrame <= 0f)
		{
			FollowFrame = 0f;
			IsFollowEnd = true;
		}
	}
	
	/// <summary>
	/// ステージ範囲に制限したカメラ座標を取得
	/// </summary>
	/// <returns>The camera position.</returns>
	/// <param name="inCameraPos">制限したいカメラ座標</param>
	public Vector3 ClipCameraPosition(Vector3 inCameraPos)
	{
		// This works in world coordinates. x and y are pinned to FieldRect and z passes through
		// unchanged.
		Vector3 work = inCameraPos;
		// 範囲内に
		if (work.x < FieldRect.xMin) work.x = FieldRect.xMin;
		else if (work.x > FieldRect.xMax) work.x = FieldRect.xMax;
		if (work.y < FieldRect.yMin) work.y = FieldRect.yMin;
		else if (work.y > FieldRect.yMax) work.y = FieldRect.yMax;

		return work;
	}
	
	/// <summary>
	/// カメラ座標をクリップ
	/// </summary>
	/// <param name="inSetPosition">カメラ座標</param>
	void FixPosition(Vector3 inSetPosition)
	{
		// Every placement goes through the field clip, so the transform can never leave FieldRect.
		Vector3 work = ClipCameraPosition(inSetPosition);
		// 表示に必要
		work.z = -1f;
		
		// Both cameras are moved together so that touch hits line up with what is drawn.
		transform.position = work;
		TouchCamera.transform.position = work;		
	}
	
	/// <summary>
	/// カメラの描画領域を取得
	/// </summary>
	/// <returns>The draw screen rect.</returns>
	private Rect GetDrawScreenRect()
	{
		// The rectangle is centred on the camera's screen position. It uses GetCameraWidthHeight
		// as half-extents, so its width and height are twice those values.
		Vector2 work = GetCameraWidthHeight();
		Vector2 work2 = CalcCamera.GlobalToScreen(transform.position);
		
		// With a size of 480 on a 1136×640 pixel rect, the half-extents are (480, about 270.4),
		// giving a 960 by about 540.8 rectangle.
		Rect rect = new Rect( work2.x - work.x , work2.y - work.y , work.x * 2f , work.y * 2f );
		
		return rect;
	}
	
	/// <summary>
	/// [Global]はみ出してるかチェックし、どっち方向にはみ出してるか判定
	/// </summary>
	/// <returns><c>true</c>, if check camera out was ised, <c>false</c> otherwise.</returns>
	/// <param name="inScreenPos">Screen position.</param>
	/// <param name="inMargin">Margin.</param>
	public bool IsCheckCameraOut(Vector2 inScreenPos, float inMargin)
	{
		Rect work		= CameraDrawRect;
		Vector2 work2	= inScreenPos;
		// The comparisons are strict, so a point exactly on the widened edge counts as out. This
		// reads the CameraDrawRect set by the last Update or UpdateFieldRectFix.
		if (work2.x > (work.xMin - inMargin) && work2.x < (work.xMax + inMargin) && work2.y > (work.yMin - inMargin) && work2.y < (work.yMax + inMargin))
		{
			// はみ出てない
			return false;
		}
		// はみ出た
		return true;
	}
	
	/// <summary>
	/// [Global]カメラ内に収まるように座標調整
	/// </summary>
	/// <returns>The draw camera.</returns>
	/// <param name="inScreenPos">Screen position.</param>
	/// <param name="inMargin">Margin.</param>
	public Vector2 FixDrawCamera(Vector2 inScreenPos, float inMargin)
	{
		// The point is pushed inward so that it lies at least inMargin inside the rectangle. Each
		// axis is checked against the low edge first.
		Rect work		= CameraDrawRect;
		Vector2 work2	= inScreenPos;
		
		// 制限をOver
		if (work2.x - inMargin < work.xMin)
		{
			work2.x = work.xMin + inMargin;
		}
		else if (work2.x + inMargin > work.xMax)
		{
			work2.x = work.xMax - inMargin;
		}
		if (work2.y - inMargin < work.yMin)
		{
			work2.y = work.yMin + inMargin;
		}
		else if (work2.y + inMargin > work.yMax)
		{
			work2.y = work.yMax - inMargin;
		}
		
		return work2;
	}

	/// <summary>
	/// すぐに指定座標に設定
	/// </summary>
	/// <param name="inScreenPos">Screen position.</param>
	public void SetPosition(Vector2 inScreenPos)
	{
		// SetPosition snaps both the current and aim positions with no AimOffsetY, so Main has
		// nothing left to ease.
		if (IsFollowCamera || IsZoomStop || IsSetPriority) return;
		
		AimPosition		= inScreenPos;
		ScreenPosition	= inScreenPos;
	}
	
	/// <summary>
	/// 指定座標に移動
	/// </summary>
	/// <param name="inScreenPos">Screen position.</param>
	public void AimCamera(Vector2 inScreenPos)
	{
		if (IsFollowCamera || IsZoomStop || IsSetPriority) return;
		
		// Targets given to AimCamera are shifted by AimOffsetY (-120 by default), and the zoom is
		// reset to 1.
		inScreenPos.y += AimOffsetY;
		AimPosition		= inScreenPos;
		ZoomScale		= 1f;
	}
	
	/// <summary>
	/// 指定座標にズーム付きで移動
	/// </summary>
	/// <param name="inScreenPos">Screen position.</param>
	/// <param name="inZoomSize">Zoom size.</param>
	public void ZoomCamera(Vector2 inScreenPos, float inZoomSize)
	{
		if (IsFollowCamera || IsZoomStop || IsSetPriority) return;
		
		// ZoomCamera applies no AimOffsetY, unlike AimCamera.
		AimPosition = inScreenPos;
		ZoomScale = inZoomSize;
	}
	 
	/// <summary>
	/// 指定座標でズームして止める
	/// </summary>
	/// <param name="inScreenPos">Screen position.</param>
	/// <param name="inZoomSize">Zoom size.</param>
	public void ZoomStop(Vector2 inScreenPos, float inZoomSize)
	{
		if (IsFollowCamera) return;
		
		// The current position, aim and zoom are backed up for CancelZoomStop. Calling ZoomStop
		// again while already stopped overwrites this backup with the stopped values.
		mBackupScreenPosition		= ScreenPosition;
		mBackupAimPosition			= AimPosition;
		mBackupZoomScale			= ZoomScale;
		// Moving both positions at once removes any pan. Because IsZoomStop is set, Main snaps the
		// size to the new zoom on its next run.
		ScreenPosition = AimPosition = inScreenPos;
		ZoomScale = inZoomSize;
		IsZoomStop	= true;
	}
	
	// ストップバックアップ用メンバ
	Vector2 mBackupScreenPosition;
	Vector2 mBackupAimPosition;
	float mBackupZoomScale;
	
	/// <summary>
	/// ズーム停止をキャンセル
	/// </summary>
	public void CancelZoomStop()
	{
		// Cancelling restores the backup instantly, including the size, instead of easing back.
		// FieldRect is recomputed to match the restored size.
		if (!IsZoomStop) return;
		
		IsZoomStop		= false;
		ScreenPosition	= mBackupScreenPosition;
		AimPosition		= mBackupAimPosition;
		ZoomScale		= mBackupZoomScale;
		
		// ズーム値が違えば
		CameraObject.orthographicSize = BaseSize * ZoomScale;
		TouchCamera.orthographicSize = CameraObject.orthographicSize;
		FieldRect = Field.CalcCameraClip(GetCameraWidthHeight());
	}
	
	/// <summary>
	/// [World]表示領域の横幅と高さを取得
	/// </summary>
	/// <returns>The camera width height.</returns>
	public Vector2 GetCameraWidthHeight()
	{
		// x is always orthographicSize, and y is orthographicSize scaled by the shorter pixel side
		// over the longer one. For 1136×640 at a size of 480, the result is (480, about 270.4).
		Camera camera = gameObject.GetComponent("Camera") as Camera;
		Vector2 size = Vector2.zero;
		
		Rect rect = camera.pixelRect;
		
		// 横に長い
		if (rect.width >= rect.height)
		{
			size.x = camera.orthographicSize;
			size.y = (rect.height * camera.orthographicSize) / rect.width;
		}
		// 縦に長い
		else
		{
			size.x = camera.orthographicSize;
			size.y = (rect.width * camera.orthographicSize) / rect.height;
		}
		
		return size;
	}

	/// <summary>
	/// カメラの移動可能最大最小領域を再計算
	/// </summary>
	public void UpdateFieldRectFix()
	{
		// This recomputes the clip, position and visible rectangle immediately rather than waiting
		// for the next Update.
		FieldRect = Field.CalcCameraClip(GetCameraWidthHeight());
		FixPosition(CalcCamera.ScreenToGlobal(ScreenPosition, 0.0f));

		CameraDrawRect = GetDrawScreenRect();
	}

	/// <summary>
	/// フォローモードに移行
	/// </summary>
	/// <param name="inTargetPosition">指定座標</param>
	/// <param name="inFollowFrame">何フレームで移動完了するか</param>
	public void SetFollowMode(Vector2 inTargetPosition, float inFollowFrame)
	{
		// This overload starts the move from wherever the camera currently is.
		SetFollowMode(ScreenPosition, inTargetPosition, inFollowFrame);
	}
	
	/// <summary>
	/// フォローモードに移行
	/// </summary>
	/// <param name="inStartPosition">開始座標</param>
	/// <param name="inTargetPosition">目標座標</param>
	/// <param name="inFollowFrame">何フレームで移動完了するか</param>
	public void SetFollowMode(Vector2 inStartPosition, Vector2 inTargetPosition, float inFollowFrame)
	{
		Vector2 startPos = inStartPosition;
		ScreenPosition = startPos;
		FollowStartPosition = startPos;
		
		inTargetPosition.y += AimOffsetY;
		
		AimPosition = inTargetPosition;
		ZoomScale	= 1f;
		
		// The state is only switched when not already following, so a second call during a follow
		// restarts the interpolation from the new start without entering the state again. The call
		// also clears IsSetPriority.
		BaseFollowFrame	= FollowFrame = inFollowFrame;
		if (!IsFollowCamera)
		{
			StateFunc.SetState("Follow");
		}
		IsFollowCamera	= true;
		IsFollowEnd		= false;
		
		IsSetPriority	= false;
	}
	
	/// <summary>
	/// 通常のカメラモードに戻る
	/// </summary>
	public void ResetFollowMode()
	{
		// Main then eases on from wherever the follow left the camera, toward the same
		// AimPosition.
		if (IsFollowCamera)
		{
			StateFunc.SetState("Main");
		}
		
		IsFollowCamera	= false;
		IsFollowEnd		= true;
	}
	
	/// <summary>
	/// バトルに戻った際にカメラ位置を再設定
	/// </summary>
	public void ReEntryBattleCamera()
	{
		// The field is fetched again and the size is set directly at the base zoom, with no
		// easing.
		Field = BattleField.GetBattleField;
		
		ZoomScale = 1f;
		AimOffsetY = cAimOffsetY;
		
		CameraObject.orthographicSize = BaseSize * ZoomScale;
		FieldRect = Field.CalcCameraClip(GetCameraWidthHeight());
	}
	
	
	// ---- インアウト画面ノイズ(RadialDistortion)制御 ----
	
	/// <summary>
	/// ポーズ中かどうかを取得するデリゲート
	/// </summary>
	/// <returns></returns>
	private bool RadialDistortionIsPauseDelegate()
	{
		// The distortion components call this so they can see when the battle is paused.
		return BattleManagerObject.IsPause;
	}
	
	/// <summary>
	/// 指定座標から広がるラジアルディストーションを作成
	/// </summary>
	/// <param name="inScreenPosition"></param>
	/// <param name="inRadiusSpeed"></param>
	public void EntryRadialDistortionExpansion(Vector2 inScreenPosition, float inRadiusSpeed)
	{
		EntryRadialDistortionExpansion(inScreenPosition, inRadiusSpeed, 0.25f);
	}
	
	/// <summary>
	/// 指定座標から広がるラジアルディストーションを作成
	/// </summary>
	/// <param name="inScreenPosition"></param>
	/// <param name="inRadiusSpeed"></param>
	public void EntryRadialDistortionExpansion(Vector2 inScreenPosition, float inRadiusSpeed, float inWidth)
	{
		// The point is first clamped into the visible rectangle, then converted to world and then
		// to viewport coordinates (0 to 1), which the shader uses as its centre.
		Vector2 fixScreenPosition		= FixDrawCamera(inScreenPosition, 0f);
		Vector3 globalScreenPosition	= CalcCamera.ScreenToGlobal(fixScreenPosition);
		Vector2 cameraViewportPosition	= CameraObject.WorldToViewportPoint(globalScreenPosition);
		
		// Each call adds a new component to this GameObject.
		RadialDistortion_Expansion work	= gameObject.AddComponent("RadialDistortion_Expansion") as RadialDistortion_Expansion;
		work.shader			= RadialDistortionMaterial.shader;
		work.mCenter		= cameraViewportPosition;
		work.mWidth			= inWidth;
		
		work.mIsPauseDelegate = RadialDistortionIsPauseDelegate;
		// A speed of 0 or less leaves the component's own default radius speed in place.
		if (inRadiusSpeed > 0f)
		{
			work.mRadiusSpeed	= inRadiusSpeed;
		}
	}
	
	/// <summary>
	/// ディストーションを徐々に低減させる演出を乗せる
	/// </summary>
	/// <param name="inScreenPosition"></param>
	/// <param name="inReductionTime"></param>
	public void EntryRadialDistortionReduction(Vector2 inScreenPosition, float inReductionTime)
	{
		EntryRadialDistortionReduction(inScreenPosition, inReductionTime, 0.25f);
	}
	
	/// <summary>
	/// ディストーションを徐々に低減させる演出を乗せる
	/// </summary>
	/// <param name="inScreenPosition"></param>
	/// <param name="inReductionTime"></param>
	public void EntryRadialDistortionReduction(Vector2 inScreenPosition, float inReductionTime, float inWidth)
	{
		// This uses the same clamp-to-screen and viewport conversion as the expansion effect.
		Vector2 fixScreenPosition		= FixDrawCamera(inScreenPosition, 0f);
		Vector3 globalScreenPosition	= CalcCamera.ScreenToGlobal(fixScreenPosition);
		Vector2 cameraViewportPosition	= CameraObject.WorldToViewportPoint(globalScreenPosition);
		
		RadialDistortion_Reduction work	= gameObject.AddComponent("RadialDistortion_Reduction") as RadialDistortion_Reduction;
		work.shader			= RadialDistortionMaterial.shader;
		// 中心を設定しないと着弾後に中心に寄ってしまう
		work.mCenter		= cameraViewportPosition;
		work.mIsPauseDelegate = RadialDistortionIsPauseDelegate;
		work.mWidth			= inWidth;
		if (inReductionTime > 0f)
		{
			work.mReductionTime = inReductionTime;	// 何フレームで終わるか? 0以下で初期化時の値
		}
		// Reset runs last so that it sees the centre, width and time set above.
		work.Reset();
	}
}
