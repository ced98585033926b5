/*
 * A debug MonoBehaviour that drives a CardGame through a small state machine. In GameReady it
 * waits for the game's setup and then starts it; in Game it updates the game until IsEnd; after
 * that it returns to Idle. The latest instance to run Awake is exposed through the static instance
 * property.
 */
using UnityEngine;

public class DebugCardGame : MonoBehaviour {
	Font						mDebugFont;
	bool						mNowSPUI;
	CardGame					mCardGame;
	StateFuncs					mStateFunc;

	// -----------------------------------------------------------
	static DebugCardGame        mDebugCardGame = null;
    public static DebugCardGame instance {
        get {
            return mDebugCardGame;
        }
    }
    // -----------------------------------------------------------
    private DebugTouch DebugTouchInfo{get;set;}
    // -----------------------------------------------------------
    private void Awake () {
		mDebugCardGame = this;
        DebugTouchInfo = new DebugTouch(320f, 1024f);
        DebugTouchInfo.GUIMatrixScale = 1.25f;

		// The states are registered in Awake, so they already exist when Start sets the Idle
		// state.
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle", Idle, Idle_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Game", Game, Game_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("GameReady", GameReady, GameReady_Init));

	}
    // -----------------------------------------------------------
    private void Start () {
		mNowSPUI = false;
		mStateFunc.SetState("Idle");
	}
    // -----------------------------------------------------------
    public void ReturnDebugMode () {
    }
    // -----------------------------------------------------------
    private void Idle_Init () {
	}
    // -----------------------------------------------------------
    private void Idle () {

	}
    // -----------------------------------------------------------
    private void Game_Init () {
    }
    // -----------------------------------------------------------
    private void Game () {
		// The game keeps updating until it reports the end, and then the driver falls back to
		// Idle.
		if(!mCardGame.IsEnd()){
			mCardGame.Update();
		}else{
			mStateFunc.SetState("Idle");
		}
	}
    // -----------------------------------------------------------
    private void GameReady_Init () {
        // Unlike GameReady, this init calls into mCardGame without a null check.
        mCardGame.SynchroBarAndMultiplyMake();
    }
    // -----------------------------------------------------------
    private void GameReady () {
		if(mCardGame == null){
			return;
		}
		if(mCardGame.IsSetupReady()){
			mCardGame.BarAndMultiSetup();
		}
		if(mCardGame.GetSpecialBattleState == CardGame.SpecialBattleState.READY){
			mCardGame.StartCardGame();
			mStateFunc.SetState("Game");
		}else{
			mCardGame.Update();
		}

    }
    // -----------------------------------------------------------
    private void Update () {
		// This per-frame call is the only place that advances the state machine.
		mStateFunc.Update();
	}
    // -----------------------------------------------------------
}
