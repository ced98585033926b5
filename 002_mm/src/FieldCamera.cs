using UnityEngine;

/// <summary>
/// The field's camera: it follows the player inside the map's camera frame (FieldDef.GetCamFrame),
/// in field units.
/// </summary>
public class FieldCamera : MonoBehaviour
{
	public Camera cameraObject { get; set; }
	public float halfWidth { get; private set; }
	public float halfHeight { get; private set; }

	private StateFuncs mStateFunc;
	private Vector2 mPos;
	private Rect mFrame;

	private static FieldCamera mFieldCamera = null;
	public static FieldCamera instance {
		get { return mFieldCamera; }
	}

	void Awake()
	{
		mFieldCamera = this;
		cameraObject = this.gameObject.GetComponent("Camera") as Camera;
		if( cameraObject == null ) {
			cameraObject = this.gameObject.AddComponent<Camera>();
		}
		cameraObject.rect = CalcCamera.GetiPhoneAspectRect();
		// The view's half-width in field pixels (FieldBadge, FieldPhone and FieldScanFukidasi read it so).
		cameraObject.orthographicSize = Global.GetVariable.CameraSize;
		// The scene's main camera: touches become field positions through Camera.main.
		this.gameObject.tag = "MainCamera";

		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Setup", State_Setup, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", State_Idle, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Main", State_Main, null));
	}

	void Start()
	{
		mStateFunc.SetState("Setup");
	}

	void LateUpdate()
	{
		mStateFunc.Update();
	}

	public bool IsSetupEnd()
	{
		return mStateFunc.GetStateName() == "Ready";
	}

	public void DoStart()
	{
		mStateFunc.SetState("Main");
	}

	/// <summary>
	/// Takes the new map's frame and puts the camera on the player at once.
	/// </summary>
	public void MapChange()
	{
		mFrame = FieldDef.GetCamFrame((int)FieldMap.IdxToNo((FieldMap.eIdx)Global.GetFieldParam().FldMap));
		Follow();
	}

	/// <summary>
	/// The centre of the view in field units.
	/// </summary>
	public Vector2 GetPos()
	{
		return mPos;
	}

	/// <summary>
	/// Where the camera stands in its frame, 0 at the frame's left/top edge to 1 at the other.
	/// </summary>
	public Vector2 CalcPosInFrameRatio()
	{
		Vector2 ratio = Vector2.zero;
		if( mFrame.width != 0.0f ) ratio.x = (mPos.x - mFrame.x) / mFrame.width;
		if( mFrame.height != 0.0f ) ratio.y = (mPos.y - mFrame.y) / mFrame.height;
		return ratio;
	}

	private void Follow()
	{
		float unit = CalcCamera.PixelSizeToWorldSize(1.0f);
		Rect pixelRect = cameraObject.pixelRect;
		halfHeight = cameraObject.orthographicSize / unit;
		halfWidth = (pixelRect.height != 0.0f) ? halfHeight * pixelRect.width / pixelRect.height : halfHeight;

		Vector2 pos = Global.GetFieldParam().PlayerPos;
		pos.x = Mathf.Clamp(pos.x, mFrame.xMin, mFrame.xMax);
		pos.y = Mathf.Clamp(pos.y, mFrame.yMin, mFrame.yMax);
		mPos = pos;
		cameraObject.transform.position = FieldManager.FieldToWorldPos(mPos, cameraObject.transform.position.z);
	}

	private void State_Setup()
	{
		MapChange();
		mStateFunc.SetState("Ready");
	}

	private void State_Main()
	{
		Follow();
	}

	private void State_Idle()
	{
	}
}
