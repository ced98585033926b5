/*
 * Shows a one-shot sprite animation and a 3D sound next to the player when the player hits a wall,
 * run by a state machine with named states. Start enters Setup, whose init creates the hidden
 * sprite; the next update moves to Ready, which waits until DoStart switches to Main. Action only
 * fires in Main: it places, scales and plays the sprite, then enters Action, which waits for the
 * animation to end, hides the sprite and returns to Main.
 */
using UnityEngine;

//フィールドで壁にぶつかっている時に出る崩れた小人
public class FieldWall : MonoBehaviour
{
	public enum eType	//SE再生時に使用する
	{
		NONE	= 0,
		UP,
		DOWN,
		LEFT,
		RIGHT,
	}

	/// <summary>
	/// State names are plain strings, so every name passed to SetState or compared against
	/// GetStateName must match one registered in Awake.
	/// </summary>
	private StateFuncs mStateFunc;

	private PackedSprite mSprite;

	private eType mType;

	private static FieldWall mFieldWall = null;

	public static FieldWall instance
	{
		get
		{
			return mFieldWall;
		}
	}
	
	void Awake()
	{
		mFieldWall = this;

		mStateFunc = new StateFuncs();
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Setup",	State_Setup,	State_Setup_Init) );	//ここだけはInitの方から来る
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Ready",	State_Ready) );
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Main",	State_Main,		State_Main_Init) );
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Action", State_Action ) );
	}

	public void Term()
	{
		if( mSprite != null )
		{
			GameObject.Destroy( mSprite.gameObject );
			mSprite = null;
		}
	}

    void Start()
    {
		mType	= eType.NONE;

		mStateFunc.SetState( "Setup" );
    }

	private void Update()
	{
		mStateFunc.Update();
	}

	public bool IsSetupEnd()
	{
		// True only while in Ready; once DoStart has switched to Main, it returns false again.
		return mStateFunc.GetStateName() == "Ready";
	}

	//始動
	public void DoStart()
	{
		mStateFunc.SetState( "Main" );
	}

	//生成
	private void State_Setup_Init()
	{
		mSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource( "Prefabs/UI/UI_Field/UI_Field" ), Vector2.zero, Quaternion.identity );
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.Hide( true );
	}

	//生成待ち
	private void State_Setup()
	{
		mStateFunc.SetState( "Ready" );
	}

	//待機状態
	private void State_Ready()
	{
	}

	private void State_Main_Init()
	{
	}
	
	private void State_Main()
	{
	}

	//モーション再生中
	private void State_Action()
	{
		if( mSprite.IsAnimating() == true )
		{
			return;
		}

		mSprite.Hide( true );
		mStateFunc.SetState( "Main" ) ;
	}
	
	public void MapChange()
	{
		// Forces Main even in the middle of an animation, which cuts off the current effect.
		mSprite.Hide( true );
		mStateFunc.SetState( "Main" ) ;
	}

	//壁に当たって出る小人のモーション再生
	public void Action( FieldMapJump.eDir	inDir )
	{
		// Hits outside Main are ignored, including while the previous animation still plays.
		if( mStateFunc.GetStateName() != "Main" )
		{
			return;
		}

		Vector2 pos = Global.GetFieldParam().PlayerPos;

		float scale = FieldManager.instance.GetScale( Global.GetFieldParam().PlayerPos.y );
		float size_wf = 64.0f * scale;
		// Every direction moves the sprite by size_wf on y, and all but D and U also move it by
		// size_bf on x; at scale 0.5 these are 32 and 12.
		float size_bf = 24.0f * scale;

		//プレイヤー縦の１／４をベースにして出す
		switch( inDir )
		{
			case FieldMapJump.eDir.DR:
			{
				pos.y += size_wf;
				pos.x += size_bf;
				mType = eType.RIGHT;
			}
			break;

			case FieldMapJump.eDir.D:
			{
				pos.y += size_wf;
				mType = eType.DOWN;
			}
			break;

			case FieldMapJump.eDir.DL:
			{
				pos.y += size_wf;
				pos.x -= size_bf;
				mType = eType.DOWN;
			}
			break;

			case FieldMapJump.eDir.L:
			{
				pos.x -= size_bf;
				pos.y += size_wf;
				mType = eType.LEFT;
			}
			break;

			case FieldMapJump.eDir.UL:
			{
				pos.y += size_wf;
				pos.x -= size_bf;
				mType = eType.LEFT;
			}
			break;

			case FieldMapJump.eDir.U:
			{
				pos.y += size_wf;
				mType = eType.UP;
			}
			break;

			case FieldMapJump.eDir.UR:
			{
				pos.y += size_wf;
				pos.x += size_bf;
				mType = eType.UP;
			}
			break;
			
			case FieldMapJump.eDir.R:
			{
				pos.y += size_wf;
				pos.x += size_bf;
				mType = eType.RIGHT;
			}
			break;
		}
		
		// Directions outside the eight cases leave pos at the player position and mType at its
		// last value, which is NONE at first.
		float pri = FieldPri.GetPriority( Global.GetFieldParam().PlayerPos.y );
		// DOWN draws at a priority 0.1 lower than the player, and every other type draws 0.1
		// higher.
		if( mType == eType.DOWN )
		{
			pri -= 0.1f;
		}
		else
		{
			pri += 0.1f;
		}
		mSprite.transform.position = FieldManager.FieldToWorldPos( pos, pri );
		mSprite.transform.localScale = new Vector3( scale, scale, 1.0f );
		mSprite.Hide( false );
		// The animation index is the type's value, so RIGHT plays animation 4.
		mSprite.PlayAnim( (int)mType );
		SoundManager.PlaySE3D( SoundManager.eSELabel.SE_mapjump_guard, mSprite.transform.position );

		mStateFunc.SetState( "Action" );
	}
}
