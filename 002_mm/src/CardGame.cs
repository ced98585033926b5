/*
 * Runs the shared frame loop and helpers for a card mini-game whose concrete rules live in a
 * subclass. The subclass passes a per-second synchro rate and a start position for the multiplier
 * to the constructor. SynchroBarAndMultiplyMake must then build the synchro bar, multiplier and
 * background before any method that uses them. CardGameUpdate runs each frame: it tints the
 * background from the bar's percentage, applies any camera shake, polls touch and sound, and then
 * calls the subclass Update. Game start, game end and combo hits go out to a single listener, and
 * the class also offers helpers for splitting cards by position, hit-testing touches and shuffling
 * integers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class CardGame {

	/// <summary>
	/// In this class only BarAndMultiSetup assigns a value to the state, and it sets READY; any
	/// other transitions belong to subclasses.
	/// </summary>
	public enum SpecialBattleState{
		AWAKE,             
        SET_UP,            
        READY,             
        GAME_SET_UP,   
		PLAYING,		  
		END				  
	}
	
	protected SpecialBattleState mSpecialBattleState;
	
	// シンクロが100%になったかどうか
	const float cSynchroPercent = 100.0f;

	// 画面全体をプレイヤーの出す情報によって
	const float shakeOffsetY = 70.0f;
	const float shakeOffsetX = 80.0f;
	protected BeatCardTouch mTouch;			//タッチ操作.
	
	// データ等を流す先のオブジェクト
	protected SynchroBar mSynchroBar;	// 中央のバー	
	protected Multiply mMultiply;		// 画面右上のマルチプライ
	
	public CardGameWaitSE SePlayer;				// 作成したSEプレイヤー
	/// <summary>
	/// Holds one listener, and addListener replaces it. It stays null until addListener runs, so
	/// callGameStart, callGameEnd and callHitCommbo throw a NullReferenceException if they are
	/// called before that.
	/// </summary>
	SPCardGamelistener mListen = null;
	
	Vector2 mInitMultiplyPosition;

	public abstract bool IsEnd();						// このゲームが終わったかをチェックする
	protected abstract void DestroyAllObject();			// オブジェクトを破棄する
	protected abstract void DontDisplayAllObject();		// オブジェクトを不表示にする
	public abstract void ResetState();					// 状態をリセットする
	public abstract void Update();
	public abstract void StartCardGame ();
	
	// 背景の色を替える
	protected CardGameBackTexture BackTexture { get; set; }
	/// <summary>
	/// Shake timer state: shakeTime is the length of the shake, shakeCount the seconds elapsed, and
	/// the two Euler values are the sine phases for the vertical and horizontal offsets.
	/// </summary>
	private float shakeTime=0.0f;
	private float shakeCount=0.0f;
	private float shakeEulerY=0.0f;
	private float shakeEulerX=0.0f;

	protected float mSynchroBarValPerSec;
	
	private bool nowShake = false;						// 画面をシェイク中か
	public SPUIFadeTexture FadeTexture {get;set;}	//	やばいところを知らせる用のオブジェクト
	public bool IsNowShake{
		get{
			return nowShake;
		}
	}
	// リスナーを追加する.
	public void addListener(SPCardGamelistener listen){
		mListen = listen;
	}
	
	// コンストラクタ
	public CardGame(float inSynchroBarValPerSec, Vector2 initMultiplyPosition) {
		mInitMultiplyPosition= initMultiplyPosition;
		
		mSynchroBarValPerSec = inSynchroBarValPerSec;
		
		SePlayer = new CardGameWaitSE();

		mTouch = new BeatCardTouch();		
		mTouch.IsEnable = true;
	}
	
	// シンクロバーとマルチプライのセットアップ
	public void SynchroBarAndMultiplyMake() {
		mSynchroBar = new SynchroBar();
		mMultiply = new Multiply(mInitMultiplyPosition);
        BackTexture = new CardGameBackTexture();
	}
	// シンクロバーとマルチプライのセットアップ
	public void RebootSynchroBarAndMultiply() {
	}
	public void InitSynchroBarPerset(){
		mSynchroBar.setInitEigenPerSec(mSynchroBarValPerSec);
	}
	/// <summary>
	/// Reports ready once the synchro bar is idle.
	/// </summary>
	public bool IsSetupReady(){
		return mSynchroBar.IsIdle();
	}
	/// <summary>
	/// Fills the bar toward cSynchroPercent, prepares the multiplier and background, and moves the
	/// state to READY.
	/// </summary>
	public void BarAndMultiSetup(){
		mSynchroBar.SetupBar(cSynchroPercent);
		mMultiply.SetupMultiply();	
		mSpecialBattleState= SpecialBattleState.READY;
        BackTexture.setUp();
	}
	public SpecialBattleState GetSpecialBattleState{
		get{
			return mSpecialBattleState;	
		}
	}
	
	// ゲーム終了時に破棄する.
	public void DestroyObject(){
		DestroyAllObject();
		mSynchroBar.RemoveSprite();
		
        BackTexture.Destroy();	
		SePlayer = null;
	}
	
	//  マルチプライを取ってくる
	public Multiply getMyMult(){
		return mMultiply;	
	}
	
	// 表示を終了に検ずる.
	public void DontDisplayObject(){
		mSynchroBar.DontDisplay();
		DontDisplayAllObject();
		mSynchroBar.Stay();
        BackTexture.DontDisplay();
	}
	
	// チェック用の関数
	protected bool checkFinish() {
		return mSynchroBar.IsOver();
	}

	// クリックした際、カードの位置を二つに分ける
	protected SpecialBattleCard[][] devideCardXequalZero(SpecialBattleCard[] inDivedeCards) {
		SpecialBattleCard[] paramCards = null;
		SpecialBattleCard[] matter_statis_data = null;
		if(inDivedeCards != null){
			int plus_count = 0;
			for (int i = 0; i < inDivedeCards.Length; i++) {
				if (inDivedeCards[i].getWaitX() >= 0.0f) plus_count++;
			}
		
			int match_count = inDivedeCards.Length - plus_count;
			// 済の数がfalseの判定出なかったら
			if (plus_count != 0) paramCards = new SpecialBattleCard[plus_count];
			// プラス判定と判定のあったもの分の数を返す
			if (match_count != 0) matter_statis_data = new SpecialBattleCard[match_count];
		
			int param_count = 0;
			int matter_statis_count = 0;
			for (int i = 0; i < inDivedeCards.Length; i++) {
				if (inDivedeCards[i].getWaitX() >= 0.0f) {
					paramCards[param_count] = inDivedeCards[i];
					param_count++;
				} else {
					matter_statis_data[matter_statis_count] = inDivedeCards[i];
					matter_statis_count++;
				}
			}
		}
		SpecialBattleCard[][] cards = new SpecialBattleCard[][]{paramCards,matter_statis_data};
		return cards;
	}
	
	
	// yの０以上、以下に分ける
	protected SpecialBattleCard[][] devideCardYequalZero(SpecialBattleCard[] inDivedeCards){
		SpecialBattleCard[] pcard = null;
		SpecialBattleCard[] Ncard = null;
		if(inDivedeCards != null){
			int p=0;
			for(int i=0;i<inDivedeCards.Length;i++){
				if(inDivedeCards[i].getWaitY() >= 0.0f) p++;
			}	
			
			int n = inDivedeCards.Length - p;
			
			if(p != 0) pcard = new SpecialBattleCard[p];
			if(n != 0) Ncard = new SpecialBattleCard[n];
			
			int ip=0;
			int ni=0;
			for(int i=0; i<inDivedeCards.Length;i++){
				if(inDivedeCards[i].getWaitY() >= 0) {
					pcard[ip] = inDivedeCards[i];
					ip++;
				}else{
					Ncard[ni] = inDivedeCards[i];
					ni++;
				}
			}
		}
		SpecialBattleCard[][] cards = new SpecialBattleCard[][]{pcard,Ncard};
		return cards;		
	}
	
	// タッチした判定のカードの情報を返す　最初に当たったものだけを返す
	protected int checkTouchState(SpecialBattleCard[] checkCrads){
		int id=-1;
		if(mTouch.NowTouched() == false){return -1;}
		if(mTouch.IsBegan) {
			for(int i=0;i<checkCrads.Length;i++){
				if(checkCrads[i].IsExist(mTouch.getSimplePosition())){
					id = i;
					break;
				}			
			}
		}else{
			return -1;
		}
		return id;
	}
	
	// 二枚以上のタッチの判定を見る.
	protected SpecialBattleCard[] getTouchedSpecialCards(SpecialBattleCard[] checkCards){
		List<SpecialBattleCard> cardList = new List<SpecialBattleCard>();
		
		if(Input.touchCount > 0){
			Touch[] touches = Input.touches;
			for(int i=0;i<touches.Length;i++){
				if(touches[i].phase == TouchPhase.Began){
					for(int j=0;j<checkCards.Length;j++){
						// Each touch's screen position is converted to world space with the main
						// camera and then to this game's screen space by CalcCamera, so the hit
						// test runs in the same coordinates as the cards.
						if(checkCards[j].IsExist(CalcCamera.GlobalToScreen(Camera.main.ScreenToWorldPoint(touches[i].position))) 
							&& !cardList.Contains(checkCards[j])){
							cardList.Add(checkCards[j]);
							break;
						}	
					}
				}
			}
		}else if(Input.GetButtonDown("Fire1")){
			for(int i=0;i<checkCards.Length;i++){
				if(checkCards[i].IsExist(CalcCamera.GlobalToScreen(Camera.main.ScreenToWorldPoint(Input.mousePosition)))){
					cardList.Add(checkCards[i]);
					break;
				}
			}
		}
		
		SpecialBattleCard[] cards;
		if(cardList.Count>0){
			cards = new SpecialBattleCard[cardList.Count];
			for(int i=0;i<cardList.Count;i++){
				cards[i] = cardList[i];
			}
		}else{
			cards = null;
		}
		
		return cards;		
	}
	
	// 指定した番号内をランダムで　each_are
	protected int[] getRandumIntArray(int first, int last) {

		int all_length = last-first+1;
		int length = all_length;
		
		int[] index = new int[all_length];
		for (int i = 0; i < all_length; i++) {
			index[i] = i+first;
		}
		int[] use_ind = new int[all_length];
		
		for (int i = 0; i < all_length; i++) {
			// The integer overload of Random.Range excludes its upper bound, so the pick always
			// falls within the length-1 remaining slots.
			int rlength = UnityEngine.Random.Range(0, length);
			use_ind[i] = index[rlength];
			index[rlength] = index[length-1];
			length--;
		}		
		return use_ind;
	}
	
	// 得点を加算する関数
	protected void addPoint(float point, Multiply.eAddEffectType inEffType) {
		mMultiply.addVal(point, inEffType);
	}
	// 全体の更新
	public void CardGameUpdate(){
        
		BackTexture.updateBackGround(mSynchroBar.SynchroPercent);
		shakeProc();
		mTouch.Update();
		
		if(SePlayer != null){
			SePlayer.upDate();	
		}
		
		// カードのアップデート
		Update();
	}
	// シェイクのセットアップ
	public void CallShake(float time){
		shakeTime = time;
		shakeCount = 0;
		shakeEulerY = 0;
		nowShake = true;
	}
	// シェイク処理
	private void shakeProc(){
		if(nowShake){
			shakeCount+=Time.deltaTime;
			if(shakeCount > shakeTime){
				shakeCount = 0.0f;
				shakeEulerY = 0.0f;
				shakeEulerX = UnityEngine.Random.Range(0.0f, 50.0f);
				nowShake = false;
				shakeTime = 0;
			}else{
				shakeEulerY += Time.deltaTime * shakeOffsetY;
				shakeEulerX += Time.deltaTime * shakeOffsetX;
				// Each axis swings within ±15 units; the different phase speeds keep the two axes
				// out of step.
				BattleCamera.GetBattleCamera.ShakeOffset = new Vector2(15.0f*Mathf.Sin(shakeEulerX), 15.0f*Mathf.Sin(shakeEulerY));
				
			}
		}
	}
	
	// ゲームのスタート
	protected void callGameStart(){
		mSynchroBar.StartSynchrobar();
		mListen.GameStart();	
	}

	// ゲームのエンドタイミングをリスナーにつたえる.
	protected void callGameEnd(){
		mListen.GameEnd();
	}

	protected void callHitCommbo(int hitcount){
		mListen.addHitCount(hitcount);
	}
}
