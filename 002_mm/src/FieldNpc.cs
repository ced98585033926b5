/*
 * Runs a small named-state machine for field NPCs as a Unity component. Start enters Setup, and
 * Setup's update moves straight on to Ready. A caller polls IsSetupEnd, calls DoStart to enter
 * Main, later calls Term, and polls IsTermEnd until Term has moved on to Idle. Update forwards
 * each frame to the state machine.
 */
using UnityEngine;

public class FieldNpc:MonoBehaviour 
{
  public FieldNpc(){}
  private const int cNpcNum = 50; // NPC の数
  /// <summary>
  /// Stays null until a FieldNpc's Awake runs, and a second component's Awake overwrites it.
  /// </summary>
  private static FieldNpc mFieldNpc = null;
  public static FieldNpc instance { get { return mFieldNpc; } }
  private StateFuncs mStateFunc;

  // 起動
  private void Awake()
  {
    // mStateFunc is created only here, so calling DoStart, Term, IsSetupEnd or IsTermEnd before
    // Awake dereferences null.
    mFieldNpc = this;
    mStateFunc = new StateFuncs();
    mStateFunc.Add( new StateFuncs.StateFuncBase( "Setup" , State_Setup , State_Setup_Init ) );
    mStateFunc.Add( new StateFuncs.StateFuncBase( "Ready" , State_Ready , null            ) );
    mStateFunc.Add( new StateFuncs.StateFuncBase( "Main"  , State_Main  , State_Main_Init ) );
    mStateFunc.Add( new StateFuncs.StateFuncBase( "Term"  , State_Term  , State_Term_Init ) );
    mStateFunc.Add( new StateFuncs.StateFuncBase( "Idle"  , State_Idle  , null            ) );
  }

  private void Start()
  {
    mStateFunc.SetState( "Setup" );
  }

  private void Update()
  {
    mStateFunc.Update();
  }

  public bool  IsSetupEnd()
  {
    // State names are matched as exact strings, so renaming a state in Awake means changing it
    // here, in IsTermEnd and in every SetState call too.
    return mStateFunc.GetStateName() == "Ready";
  }

  public void DoStart()
  {
    mStateFunc.SetState( "Main" );
  }

  public void  Term()
  {
    mStateFunc.SetState( "Term" );
  }

  public bool IsTermEnd()
  {
    return mStateFunc.GetStateName() == "Idle";
  }

  //============================================================================
  // Setup
  //============================================================================
  private void  State_Setup_Init()
  {
    if( Global.GetFieldParam().FldMap >= 24 )
    {
      return;
    }
  }

  private void  State_Setup()
  {
    mStateFunc.SetState( "Ready" );
  }

  private  void  State_Ready()
  {
  }

  //============================================================================
  // Main
  //============================================================================
  private void  State_Main_Init()
  {
    if( Global.GetFieldParam().FldMap >= 24 )
    {
      return;
    }
  }
	
  private void  State_Main()
  {
  }
	
  //============================================================================
  // Term
  //============================================================================
  private void  State_Term_Init()
  {
  }
	
  private void State_Term()
  {
    mStateFunc.SetState( "Idle" );
  }

  private void  State_Idle()
  {
  }
	
  public void Lock( bool inIsLock )
  {
  }
	
  public void Hide( bool inIsHide )
  {
  }
}
