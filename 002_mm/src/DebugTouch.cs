/*
 * Turns touch or mouse input into a pan offset and zoom scale for the debug GUI. TouchUpdate
 * gathers this frame's contacts into NowTouchParamList, emulating touches from mouse button 0 and
 * a two-point pinch from the scroll wheel. It then runs a None/Drag/Pinch state machine that moves
 * GUIMatrixPosition, clamps GUIMatrixScale and records GUIDragVector. GUIMatrixUpdate later turns
 * position and scale into GUI.matrix over a 960×640 layout. The static accessor returns the most
 * recently constructed instance.
 */
using UnityEngine;

/// <summary>
/// デバッグ用のタッチコントロール
/// </summary>
public class DebugTouch
{
	/// <summary>
	/// Both thresholds are compared against squared distances. A per-frame move must exceed 12
	/// pixels, and a release must land more than 48 pixels from the last move, to count.
	/// </summary>
	private const float cDragCheckLength = 12.0f;
	private const float cFlickCheckLength = 48.0f;

	/// <summary>
	/// Zoom scale is clamped to the range 0.5 to 2.0.
	/// </summary>
	const float cMaxScale = 2.0f;
	const float cMinScale = 0.5f;

	/// <summary>
	/// タッチ情報構造体
	/// </summary>
	private struct TouchParam
	{
		public Vector2 Position;
		public TouchPhase Phase;

		public TouchParam(Vector2 inPosition, TouchPhase inPhase)
		{
			Position = inPosition;
			Phase = inPhase;
		}
	}
	
	private enum eTouchParamPhase
	{
		None,
		Drag,
		Pinch,
	}

	private static DebugTouch mDebugTouch = null;

	public DebugTouch(float inScreenWidth, float inScreenHeight)
	{
		mDebugTouch = this;

		// Stored negated. The pan position is clamped between these negative limits and zero, so a
		// 960×640 screen allows offsets down to (-960, -640).
		MaxScreenSize = new Vector2(-inScreenWidth, -inScreenHeight);
		NowTouchParamList = new System.Collections.ArrayList();
		ResetGUIMatrix();
	}
	
	/// <summary>
	/// 最大スクリーンサイズ
	/// </summary>
	private Vector2 MaxScreenSize {get;set;}

	/// <summary>
	/// 現在のタッチ情報のリスト
	/// </summary>
	private System.Collections.ArrayList NowTouchParamList {get;set;}
	
	/// <summary>
	/// 前のタッチの状態
	/// </summary>
	private eTouchParamPhase TouchParamPhase {get;set;}
	
	/// <summary>
	/// 前のタッチの位置
	/// </summary>
	private Vector2 PrevTouchPosition {get;set;}

	/// <summary>
	/// 前のピンチの長さ
	/// </summary>
	private float PrevPinchLength {get;set;}
	
	/// <summary>
	/// GUIマトリックスの位置
	/// </summary>
	public Vector3 GUIMatrixPosition {get;set;}

	/// <summary>
	/// GUIマトリックススケール
	/// </summary>
	public float GUIMatrixScale {get;set;}

	/// <summary>
	/// GUIドラッグベクトル値
	/// </summary>
	public Vector2 GUIDragVector {get;set;}
	
	/// <summary>
	/// タッチクラスのゲッタ
	/// </summary>
	public static DebugTouch GetDebugTouch
	{
		get {return mDebugTouch;}
	}
	
	/// <summary>
	/// Ends any drag or pinch but keeps position and scale, unlike ResetGUIMatrix.
	/// </summary>
	public void ClearTouch()
	{
		TouchParamPhase = eTouchParamPhase.None;
	}

	/// <summary>
	/// GUIマトリックスのリセット
	/// </summary>
	public void ResetGUIMatrix()
	{
		TouchParamPhase = eTouchParamPhase.None;
		GUIMatrixPosition = Vector3.zero;
		GUIMatrixScale = 1.0f;
	}

	/// <summary>
	/// パラメータ取得
	/// </summary>
	private void UpdateTouchParam()
	{
		// Rebuilt every frame. An empty list, meaning nothing pressed, is what returns Drag and
		// Pinch to None.
		NowTouchParamList.Clear();
		
		if (Input.touchCount > 0)
		{
			// タッチスクリーンの入力
			for (int i=0; i < Input.touchCount; ++i)
			{
				TouchParam Temp = new TouchParam(Input.GetTouch(i).position, Input.GetTouch(i).phase);
				NowTouchParamList.Add(Temp);
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			// マウスクリック1を検知
			TouchParam Temp = new TouchParam(Input.mousePosition, TouchPhase.Began);
			NowTouchParamList.Add(Temp);
		}
		else if (Input.GetMouseButton(0))
		{
			// マウスクリック1のホールド状態を検知
			TouchParam Temp = new TouchParam(Input.mousePosition, TouchPhase.Moved);
			NowTouchParamList.Add(Temp);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// マウスクリック1のリリースを検知
			TouchParam Temp = new TouchParam(Input.mousePosition, TouchPhase.Ended);
			NowTouchParamList.Add(Temp);
		}
		else
		{
			// マウスホイールの変化を検知
			float Temp = Input.GetAxisRaw("Mouse ScrollWheel");
			// The wheel fakes a pinch with points at (0,0) and (10,0), a length of 10.
			// PrevPinchLength is preset to 0 or 20 so the Pinch case sees +10 or -10, changing
			// scale by 0.1 per wheel frame. Wheel input during a drag is ignored.
			if (Temp != 0.0f)
			{
				// 待機中かピンチ状態ならばピンチ状態に設定
				if (TouchParamPhase == eTouchParamPhase.None || TouchParamPhase == eTouchParamPhase.Pinch)
				{
					TouchParamPhase = eTouchParamPhase.Pinch;

					TouchParam Temp2 = new TouchParam(Vector2.zero, TouchPhase.Moved);
					NowTouchParamList.Add(Temp2);

					if (Temp > 0.0f)
					{
						// プラス値
						PrevPinchLength = 0.0f;
						Temp2 = new TouchParam(new Vector2(10.0f, 0.0f), TouchPhase.Moved);
						NowTouchParamList.Add(Temp2);
					}
					else
					{
						// マイナス値
						PrevPinchLength = 20.0f;
						Temp2 = new TouchParam(new Vector2(10.0f, 0.0f), TouchPhase.Moved);
						NowTouchParamList.Add(Temp2);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// GUIマトリックスパラメータの更新
	/// </summary>
	private void UpdateGUIMatrixParam()
	{
		// Cleared each frame, so GUIDragVector is non-zero only on a frame where a move or flick
		// was applied.
		GUIDragVector = Vector2.zero;

		switch (TouchParamPhase)
		{
		case eTouchParamPhase.None:
			// 待機中
			if (NowTouchParamList.Count == 1)
			{
				// A drag starts only from exactly one contact in its Began phase. Two or more
				// touches leave the state at None, and Pinch is set only by the wheel branch
				// above.
				TouchParam tp = (TouchParam)NowTouchParamList[0];
				if (tp.Phase == TouchPhase.Began)
				{
					// ドラッグ状態にして
					TouchParamPhase = eTouchParamPhase.Drag;
					// 開始位置保存
					PrevTouchPosition = tp.Position;
				}
			}
			break;
		case eTouchParamPhase.Drag:
			// ドラッグ状態
			if (NowTouchParamList.Count <= 0)
			{
				// タッチ情報が無くなった、リリースしていることにする
				TouchParamPhase = eTouchParamPhase.None;
			}
			else
			{
				// The last contact in the list drives the drag.
				TouchParam TempParam = (TouchParam)NowTouchParamList[NowTouchParamList.Count - 1];

				switch (TempParam.Phase)
				{
				case TouchPhase.Moved:
					// 移動
					Vector2 TempDistance = TempParam.Position - PrevTouchPosition;
					if (TempDistance.sqrMagnitude > cDragCheckLength * cDragCheckLength)
					{
						// 一定以上動いたら判定
						CalcMoveGUIMatricPosition(TempDistance);
					}
					// Updated even when the move was too short, so a drag slower than 12 pixels
					// per frame never pans.
					PrevTouchPosition = TempParam.Position;
					break;
				case TouchPhase.Ended:
					// タッチを終了
					Vector2 TempFlickDistance = TempParam.Position - PrevTouchPosition;
					if (TempFlickDistance.sqrMagnitude > cFlickCheckLength * cFlickCheckLength)
					{
						PrevTouchPosition = TempParam.Position;

						// 押してすぐに戻すとフリック判定
						float TempFlickLength = TempFlickDistance.sqrMagnitude / 2.0f;
						CalcMoveGUIMatricPosition(TempFlickDistance.normalized * TempFlickLength);
					}
					
					// ドラッグ終了、待機中にして
					TouchParamPhase = eTouchParamPhase.None;
					break;
				}

			}
			break;
		case eTouchParamPhase.Pinch:
			// ピンチ状態
			if (NowTouchParamList.Count <= 1)
			{
				// タッチ情報が無くなった、リリースしていることにする
				TouchParamPhase = eTouchParamPhase.None;
			}
			else
			{
				// ピンチ長を計算
				float TempPinchLength = GetPinchLength((TouchParam)NowTouchParamList[NowTouchParamList.Count - 1], (TouchParam)NowTouchParamList[NowTouchParamList.Count - 2]);
				// Equal lengths leave both the scale and PrevPinchLength unchanged.
				if (TempPinchLength > PrevPinchLength)
				{
					// ズームイン
					CalcMoveGUIMatricScale(TempPinchLength - PrevPinchLength);
					PrevPinchLength = TempPinchLength;
				}
				else if (TempPinchLength < PrevPinchLength)
				{
					// ズームアウト
					CalcMoveGUIMatricScale(TempPinchLength - PrevPinchLength);
					PrevPinchLength = TempPinchLength;
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// ピンチの長さ計算
	/// </summary>
	/// <returns>長さ</returns>
	/// <param name="inTouch1">入力情報１</param>
	/// <param name="inTouch2">入力情報２</param>
	private float GetPinchLength(TouchParam inTouch1, TouchParam inTouch2)
	{
		return Vector2.Distance(inTouch1.Position, inTouch2.Position);
	}
	
	/// <summary>
	/// ピンチによるGUIマトリックススケール計算
	/// </summary>
	/// <param name="inPinchLength">ピンチ値</param>
	private void CalcMoveGUIMatricScale(float inPinchLength)
	{
		// Each pixel of pinch change moves the scale by 0.01. From 1.95, a change of +10 gives
		// 2.05, which is clamped to 2.0.
		float TempScale = GUIMatrixScale + inPinchLength * 0.01f;
		if (TempScale > cMaxScale)
		{
			TempScale = cMaxScale;
		}
		else if (TempScale < cMinScale)
		{
			TempScale = cMinScale;
		}

		GUIMatrixScale = TempScale;
	}

	/// <summary>
	/// 移動によるGUIマトリックス位置計算
	/// </summary>
	/// <param name="inDragVector">ドラッグベクトル</param>
	private void CalcMoveGUIMatricPosition(Vector2 inDragVector)
	{
		// Only the vertical component is used, negated because Input positions grow upward while
		// GUI space grows downward. Dragging up 20 pixels moves the GUI up 20, no further than
		// MaxScreenSize.y. The x value never changes here.
		Vector3 TempPosition = GUIMatrixPosition + new Vector3(0.0f, -inDragVector.y, 0.0f);
		
		if (TempPosition.x > 0.0f)
		{
			TempPosition.x = 0.0f;
		}
		else if (TempPosition.x < MaxScreenSize.x)
		{
			TempPosition.x = MaxScreenSize.x;
		}
		
		if (TempPosition.y > 0.0f)
		{
			TempPosition.y = 0.0f;
		}
		else if (TempPosition.y < MaxScreenSize.y)
		{
			TempPosition.y = MaxScreenSize.y;
		}

		GUIMatrixPosition = TempPosition;
		// Records the unclamped drag, even when the clamped position did not move.
		GUIDragVector = inDragVector;
	}

	/// <summary>
	/// タッチパラメータの更新
	/// </summary>
	public void TouchUpdate()
	{
		// タッチパラメータ更新
		UpdateTouchParam();
		
		// GUIのタッチコントロール更新
		UpdateGUIMatrixParam();
	}

	/// <summary>
	/// GUIのマトリックス更新
	/// </summary>
	public void GUIMatrixUpdate()
	{
		float Width = Screen.width;
		float Height = Screen.height;
		// Maps a 960×640 layout onto the real screen, times zoom. A 1920×1280 screen at zoom 1.5
		// gives a scale of (3, 3), with the position applied as an unscaled translation.
		Vector3 TempScaleVector = new Vector3(Width / 960.0f * GUIMatrixScale, Height / 640.0f * GUIMatrixScale, 1.0f);
		GUI.matrix = Matrix4x4.TRS(GUIMatrixPosition, Quaternion.identity, TempScaleVector);
	}
}
