/*
 * Makes the attached Camera the shared event camera, sets its viewport and orthographic size, and
 * moves it every frame so that world coordinates line up with the screen. DoStart, Term,
 * IsSetupEnd and IsTermEnd drive and report a five-state machine, where Setup moves to Ready and
 * Term moves to Idle after one update each.
 */
using UnityEngine;

public class EventCamera : MonoBehaviour  
{
	public Camera cameraObject { get; set; }
	private StateFuncs mStateFunc;
	
	private static EventCamera mEventCamera = null;
	public static EventCamera instance {
		get { return mEventCamera; }
	}
	void Awake() {
		mEventCamera = this;
		
		cameraObject = this.gameObject.GetComponent("Camera") as Camera;
		
		cameraObject.rect = CalcCamera.GetiPhoneAspectRect();
		
	    // With size 480, the view is 960 world units tall.
	    cameraObject.orthographicSize = 480.0f;  // orthographicSizeの1単位＝半分
	    
		// Update overwrites this position every frame.
		cameraObject.transform.position = new Vector3(-200, -630.0f, -1000);
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Setup", 	State_Setup, 	State_Setup_Init ));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", 	State_Ready, 	null				 ));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Main", 	State_Main, 	State_Main_Init  ));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Term", 	State_Term, 	State_Term_Init  ));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle", 	State_Idle, 	null				 ));
	}
	
	void Start () 
	{
		mStateFunc.SetState("Setup");
		
	}
	
	void Update () 
	{
		mStateFunc.Update();
		
		// The world length of one screen pixel. Placing the camera half a viewport right and half
		// a viewport down puts world (0,0) at the top-left, with y negative downward. For example,
		// with 1 unit per pixel and a width of 640, x is 320.
		float unit = Vector3.Distance(
			cameraObject.ScreenToWorldPoint(new Vector3(0.0f, 1.0f, 0.0f)),
			cameraObject.ScreenToWorldPoint(new Vector3(0.0f, 0.0f, 0.0f)));
		Rect Rect1 = cameraObject.pixelRect;
		Vector3 pos;
		pos.x = unit * (Rect1.width / 2.0f);
		pos.y = -unit * (Rect1.height / 2.0f);
		pos.z = -100.0f;
		cameraObject.transform.position = pos;
	}
	
	//動作準備完了判定
	public bool IsSetupEnd()
	{
		return ( mStateFunc.GetStateName() == "Ready" ) ? true : false;
	}
	
	public void DoStart()
	{
		mStateFunc.SetState("Main");
	}
	
	public void Term()
	{
		mStateFunc.SetState("Term");
	}
	
	public bool IsTermEnd()
	{
		// Becomes true one update after Term, when State_Term switches to Idle.
		return ( mStateFunc.GetStateName() == "Idle" ) ? true : false;
	}
	
	
	private void State_Setup_Init()
	{

	}

	private void State_Setup()
	{
		mStateFunc.SetState("Ready");
	}

	private void State_Ready()
	{
	
	}
	

	private void State_Main_Init()
	{

	}

	private void State_Main() 
	{
		

	}

	private void State_Term_Init()
	{
	}

	private void State_Term()
	{
		mStateFunc.SetState("Idle");
	}

	private void State_Idle()
	{
	
	}




}
