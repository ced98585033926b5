/*
 * Moves the player's collision body across the field toward the cursor with a CharacterController
 * and keeps the shared field parameters (PlayerPos, PlayerVec, CharaVec) in step with it. Awake
 * publishes the instance and registers the Idle and Move states, and Start fetches the controller
 * and parks the body in Idle. DoStart places the body at the stored field position, warping it to
 * nearby ground when needed, and switches to Move. From then on Update runs State_Move every
 * frame, which moves the body, rolls the move back when it is rejected, and starts a map jump or a
 * wall action when the body crosses a line. Field coordinates are 2D, while world coordinates put
 * field Y on the Z axis with Y as height, so every conversion swaps y and z.
 */
using System;
using UnityEngine;

public class FieldPlayerCol : MonoBehaviour
{
	//キャラクターのコリジョン
	public bool mIsFirstMapEnter;

	StateFuncs mStateFunc;

	/// <summary>
	/// Assigned in Start and used by State_Move, so DoStart has to come after Start has run.
	/// </summary>
	CharacterController mController;

	/// <summary>
	/// Cleared at the top of every State_Move call and set only once the lock and cursor checks
	/// pass, so IsMove reports whether a move was attempted this frame.
	/// </summary>
	bool mIsMove;

	public static FieldPlayerCol instance
	{
		get
		{
			return mFieldPlayerCol;
		}
	}

	public bool isLock{get;set;}
	static FieldPlayerCol mFieldPlayerCol = null;

	void Awake()
	{
		// Set in Awake so other components can reach the body before their own Start runs; a later
		// Awake replaces it.
		mFieldPlayerCol = this;

		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle",State_Idle,null)); 
		mStateFunc.Add(new StateFuncs.StateFuncBase("Move",State_Move,null)); 
	}
	void Start()
	{
		mController = GetComponent("CharacterController") as CharacterController;

		isLock = false;

		mIsMove = false;

		mIsFirstMapEnter = false;

		// State_Idle is empty, so the body stays where it is until DoStart switches to Move.
		mStateFunc.SetState("Idle");
	}

	void Update()
	{
		mStateFunc.Update();
	}

	//------------------------------------------
	//既に開始動作中かどうか
	//------------------------------------------
	public bool IsSetupEnd()
	{
		return true;
	}

	//-------------------------------------------------
	//呼び出し
	//-------------------------------------------------
	public void DoStart()
	{
		bool isSameOut,isDstMap;

		Vector3 playerPos = FieldManager.FieldToWorldPos(Global.GetFieldParam().PlayerPos);

		// Field Y becomes world Z, and the height is set to 50 so that the downward ray of length
		// 100 starts above the ground.
		playerPos.z = playerPos.y;

		playerPos.y = 50;

		Vector3 dir = new Vector3(0,-1,0);

		RaycastHit hitInfo;

		//開始時に地面がない位置に立っていたら、次に近い地面の位置にワープ
		if (!Physics.Raycast(playerPos,dir,out hitInfo, 100)) 
		{
			Global.GetFieldParam().PlayerPos = FieldMap.GetDstNearPlayerPos(Global.GetFieldParam().FldMap,Global.GetFieldParam().PlayerPos);

			playerPos = FieldManager.FieldToWorldPos(Global.GetFieldParam().PlayerPos);
			playerPos.z = playerPos.y;
			playerPos.y = 50;
		}
		
		// With a zero move vector, a non-null result means the start position already lies on a
		// destination line, so the body is pushed to the nearest open position instead.
		FieldMapJump.LineDst dst = FieldMap.PlayerIsOut(Global.GetFieldParam().FldMap,Global.GetFieldParam().PlayerPos,out isSameOut,out isDstMap,Vector2.zero,false);
		
		if(dst != null)	//移動先の壁の上に出たので、ワープ
		{
			Global.GetFieldParam().PlayerPos = FieldMap.GetDstNearPlayerPos(Global.GetFieldParam().FldMap,Global.GetFieldParam().PlayerPos);
			
			playerPos = FieldManager.FieldToWorldPos(Global.GetFieldParam().PlayerPos);
			playerPos.z = playerPos.y;
			playerPos.y = 50;
		}
		
		mIsFirstMapEnter = false;

		transform.position = playerPos;
		Global.GetFieldParam().PlayerVec = Vector2.zero;
		Global.GetFieldParam().CharaVec = Vector2.zero;

		// A second check, this time with the last argument true; when the body starts inside a
		// destination line that is not isSameOut, mIsFirstMapEnter blocks the jump on the first
		// step.
		dst = FieldMap.PlayerIsOut(Global.GetFieldParam().FldMap, Global.GetFieldParam().PlayerPos,out isSameOut,out isDstMap,Vector2.zero,true);
		

		if(isDstMap == true && dst != null && isSameOut == false)//移動先の線の内側だったら、次の移動でマップジャンプを起こさないようにフラグを立てる
		{
			mIsFirstMapEnter = true;
		}

		mStateFunc.SetState("Move");
	
	}


	private void State_Idle()
	{
	}

	private void State_Move()
	{
		mIsMove = false;

		if(isLock)
		{
			return;
		}

		if(FieldCursor.instance.isValid == false)
		{
			return;
		}

		mIsMove = true;

		Vector2 cursorPos = FieldCursor.instance.GetPos();

		Vector2 playerPos = Global.GetFieldParam().PlayerPos;

		// This is the remaining distance to the cursor in field units.
		Vector2 vec = (cursorPos - playerPos);

		//微妙な位置では停止
		if(vec.magnitude < 5)
		{
			// A zero vector normalizes to zero, so the step below becomes zero and the body stops
			// instead of jittering around the cursor.
			vec = Vector2.zero;
		}

		// The speed is per 1/60 s, so multiplying by 60·deltaTime keeps movement frame-rate
		// independent; at 30 fps a speed of 2 gives about 4 units, which GetScale then scales by
		// depth.
		float charaDist = FieldPlayer.instance.GetSpeed() * 60 * Time.deltaTime;//GetPosの値が大きいから、その辺の調整
		charaDist *= FieldManager.instance.GetScale(playerPos.y);
		Vector2 moveVec = vec.normalized * (charaDist);

		// CharaVec keeps the full unclamped step, while the actual move may be shortened below.
		Global.GetFieldParam().CharaVec = moveVec;

		// The step is clamped to avoid overshooting: with 8 units left and a 12-unit step, the
		// body moves 8.
		if (vec.magnitude < moveVec.magnitude) 
		{
			moveVec = vec;
		}

		Vector3 tmpPos = FieldManager.FieldToWorldPos(moveVec);

		tmpPos.z = tmpPos.y;
		// Zeroing Y keeps the controller move horizontal on the world X/Z plane.
		tmpPos.y = 0;

		Vector3 tmpOldPos = transform.position;

		//コントローラで移動
		mController.Move(tmpPos);

		Vector3 fixPos = transform.position;

		Vector3 playerP2 = fixPos;
		Vector3 dir = new Vector3(0,-1,0);
		
		RaycastHit hitInfo;

		//コントローラでの移動の結果地面が無い位置なら、移動を失敗させる
		//エディット時のみ場外に出ても判定しない
		if (Global.GetFieldParam().isEnableCollision && !Physics.Raycast(playerP2,dir,out hitInfo, 100)) 
		{
			mIsMove = false;
			
			Global.GetFieldParam().PlayerPos = playerPos;
			Global.GetFieldParam().PlayerVec = Vector2.zero;
			transform.position = tmpOldPos;
			FieldCursor.instance.PlayerTouch();

			return;
		}

		fixPos.y = fixPos.z;
		fixPos.z = 0;

		Vector2 pPos = FieldManager.WorldToFieldPos(fixPos) ;

		Global.GetFieldParam().PlayerVec = (pPos - Global.GetFieldParam().PlayerPos);
		Global.GetFieldParam().CharaVec = moveVec;

		// If the controller was blocked and moved the body less than one screen pixel, the move
		// counts as failed and is rolled back the same way.
		float camCheck1  = CalcCamera.PixelSizeToWorldSize(1);
		//移動の結果移動できない距離になっていたら、移動を失敗させる
		if(Global.GetFieldParam().PlayerVec.magnitude < camCheck1)
		{
			mIsMove = false;

			Global.GetFieldParam().PlayerPos = playerPos;
			Global.GetFieldParam().PlayerVec = Vector2.zero;
			transform.position = tmpOldPos;
			FieldCursor.instance.PlayerTouch();

			return;
		}
		
		{
			// The move is committed here, before the line check, so the returns further down keep
			// the new position.
			Global.GetFieldParam().PlayerPos = FieldManager.WorldToFieldPos(fixPos);

			bool isSameOut,isDstMap;
			
			FieldMapJump.LineDst dst = FieldMap.PlayerIsOut(Global.GetFieldParam().FldMap,Global.GetFieldParam().PlayerPos,out isSameOut,out isDstMap,moveVec,true);

			if(isDstMap == true && dst != null)//壁踏破判定
			{
				if(isSameOut)
				{
					//離れた壁を踏破不可能なら抑制する

					if((int)dst.mDstMap < 70)
					{
						// When dst.mDstMap is below 70, the crossing is rolled back in full.
						Global.GetFieldParam().PlayerPos = playerPos;
						Global.GetFieldParam().PlayerVec = Vector2.zero;
						transform.position = tmpOldPos;
						mIsMove = false;

						if(Global.GetFieldParam().RoadStatus[(int)dst.mRoad] == FieldMapJump.FLD_PASSAGE.STOPNONAMENOWALL)
						{
							//進行不可能-アクションなし
							return;
						}
						else
						{
							//離れた壁

							//見える壁が必要。でもアクションを起こすかは別
							FieldMapJump.eLine currLine = dst.mSrcLine;			//今いる壁

							// Only lines numbered 12 or higher, other than MapCenter and
							// MapDstPos, are offset by 12 into a direction for FieldWall.Action,
							// and only while no wait animation is playing.
							if((int)currLine < 12)				//中央以外
							{
								return;
							}

							if(currLine == FieldMapJump.eLine.MapCenter || currLine == FieldMapJump.eLine.MapDstPos)
							{
								return;
							}

							currLine = (FieldMapJump.eLine)((int)currLine - 12);

							FieldMapJump.eDir currDir = FieldMapLineDst.GetDir((int)currLine);

							//見える壁起動
							if(FieldPlayer.instance.IsWaitAnim() == false)
							{
								FieldWall.instance.Action(currDir);
							}
						}
					}
				}
				else
				{
					//どこでも踏破可能。

					//でも通れない壁があるので

					if((PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Shiki_Day2) && 
					   ((int)Global.GetFieldParam().FldMap == 17) && 
					   (dst.mDstMap == FieldMap.eIdx.ce004) &&				//紫貴のキーアイテムでなければいかない
					   (ChapterStub.isFlagOFF(44)))
					{
						return;
					}

					if((PlayerParam.GetPlayerParam.ChapterID == PlayerParam.eChapterType.Joshua_Day1) && 
					   ((int)Global.GetFieldParam().FldMap == 3) && 
					   ((int)dst.mDstMap == 0) &&				//晃介の未踏破の見える壁以外には行けない
					   //八代クリア(第1合格判定)
					   ChapterStub.isFlagOFF(35))
					{
						return;
					}


					//ここで、最初のマップエンター判定
					if(mIsFirstMapEnter == false)
					{
						//壁の踏破
						FieldManager.instance.MapJump(dst);
					}
				}
			}
			else
			{
				mIsFirstMapEnter = false;
			}
		}
	}

	public bool IsMove()
	{
		return mIsMove;
	}
}
