/*
 * Implements a timed card-matching game on a moving table of enemy cards, driven by a two-state
 * machine. In SlideCards an init dealer deals the cards in, and once it finishes the state becomes
 * Playable. There a tap rejects a card and flags its neighbours. Each card reports back through
 * the AddCheckList and PointUp callbacks. Once no card is moving, CheckCommbo compares marks with
 * the neighbours, so matching neighbours play combo effects and flagged mismatches shake the
 * screen. CheckGoGabageCard then packs the surviving cards toward the centre, and new cards slide
 * in from the edges on empty dealers. The game ends when the synchro bar reports that it is over.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardGameWithBeat:CardGame {
	// シンクロバーの加速めり値
	const float cSynchroBarValPerSec = 6.0f;				// １秒あたりの溜まる量
	
	// 主にアニメーション関係
	const float cShakeTime = 0.3f;							// シェイクの時間
	/// <summary>
	/// Fade time of 8/15 s passed to every hit and combo effect.
	/// </summary>
	const float cHitFadeTime = 8/15.0f;						// カードがフェードアウトする時間            
	const int cSpecialCount = 2;							// スペシャルで使用できるカードの数
	
	// 演出関係の定数 //
	const float cHitPoint = 0.1f;							// ヒットで溜まる量(base)
	const float cPerfectPoint = 0.1f;						// 全てコンボした時に溜まる量(山)
	/// <summary>
	/// Per-step delay of 5/32 s (0.15625 s); the chained combo checks stagger each further card by
	/// this amount.
	/// </summary>
	const float cInducedExplosionDiffTime = 5.0f/32;// カードがバーンする時間のDiff
	const float cCommboEffectWiteTime = 5.0f/32;		// コンボした際の透けブレ演出の溜め時間
	
	// タイミングSEの調整項 //
	const float cSeCommingCardDiff = 0.0f;					// カードが到着するSEと実際に到着するタイミングとの調整
	const float cSeCommboCardDiff = 0.0f;					// コンボを決めた時の値が入るSEと実際値が入る時との調整
	const float cSESlideCardDiff = 0.0f;					// カードが横からスライドして出てくるSEと実際にスライドするタイミングの調整
	const float cSEHitCardDiff = 0.0f;						// カードが高速ワイプが出るSEと実際にワイプが出るタイミングの調整
	const float cSETurnInitDiff = 0.0f;						// ターンが初期値に戻る時の時間差
	const float cSEReverseDiff = 0.0f;						// カードを裏にめくる時の音の調整
	const float cSEFlichDiff = 0.0f;						// 裏に一瞬にしてなる音の調整
	/// <summary>
	/// Delay before the scheduled PERFECT bonus in PointUp fires.
	/// </summary>
	const float cCommboBornusStartTime = 0.3f;				// コンボのボーナスが始まる時間
	
	// Blend時の設定
	const float cHitWaitSynchroMag = 1.0f;					// ヒットの演出中、シンクロバーの増減具合を上昇させる
	
	// ウェーブ時の設定
	const float cWaveYRangeMax = 130.0f;					// ウェーブを開始する上限
	const float cWaveYRangeMin = 43.0f;						// ウェーブを開始する下限
	const float cWaveSpeedMax = 357.0f;							// ウェーブ開始時の速さの上限
	const float cWaveSpeedMin = 170.0f;							// ウェーブ開始時の速さの下限
	const int cWaveCount = 20;								//ウェーブで増える最大の回数
	//F中的な定数
	const float FailWaitTime = 0.6f;
	const float upDownTime=1.0f;										
	
	/// <summary>
	/// Cards created in the constructor; CheckGoGabageCard's replacement cards are added only to
	/// mAllBeatCardList.
	/// </summary>
	BeatCard[] mAllCards = null;							// カード全体.
	
	// 状態用変数
	
	BeatCard[] mEnemyCards = null;							// エネミーのカードの情報(専用なので今まで通りは送れません.
	/// <summary>
	/// Every live card, including replacements. This list is what gets updated, hidden, destroyed
	/// and garbage-collected each frame.
	/// </summary>
	public List<BeatCard> mAllBeatCardList;
	/// <summary>
	/// Snapshot of the slot array taken before the last rebuild; EmptyDealSetting passes it to its
	/// dealers.
	/// </summary>
	BeatCard[] mOldEnemyCards = null;						// 前のカードの状態
	
	// ウェーブ時に使うと見られる
	int waveCount  = 0;										// ウェーブに使われるカウント
	/// <summary>
	/// Set by AddCheckList or a tap, and consumed once cards stop moving to trigger a rebuild and a
	/// deal.
	/// </summary>
	bool IsMakeCardTurm = false;							// カードが動く時間間隔を作るかの判定
	
	// 終了したか
	bool isEnd = false;
	
	// 主に動作用
	StateFuncs mStateFunc;									// ステート用オブジェクト
	BeatTurnTable mTable;									// ビートの回転テーブル
	List<CardGameDealer> mDealers =null;						// このオブジェクトが使うディーラー
	
	// ギミック系用
	BeatCardInitDealer mInitDealer = null;					// 初期化時に使われるディーラー
	List<BeatCard> mCheckCardList;							// 同じカードが存在するかを調べるリスト
	/// <summary>
	/// NowHit is true while cards are moving or showing effects. NowHitCount counts the combo hits
	/// PointUp receives during that phase, and it is reset when the phase begins.
	/// </summary>
	bool NowHit = false;									// ヒット判定中
	int NowHitCount = 0;									// ヒット判定中にいくつコンボしたかカウント
	
	int multiPoint_Count=0;
	int mCommboCount;										// 現在何コンボあるか.
	int mRightComboCount;									// 右のコンボ数
	int mLeftComboCount;									// 左のコンボ数
	
	/// <summary>
	/// Passes a rate of 6 per second and a multiplier position of (0,200) to the base. Each card
	/// gets OffsetZ 1.0 - 0.01*i, for example 1.0 for card 0 and 0.97 for card 3. The slot array
	/// holds the same card objects, numbered from 1 on the left.
	/// </summary>
	public CardGameWithBeat():base(cSynchroBarValPerSec, new Vector2(0.0f, 200.0f)) {
		// タッチ情報をROM
		mTouch.IsEnable = true;
		
		// ディーラークリア
		mDealers = null;
		
		// テーブル情報をROM
		mTable = BeatTurnTable.Instance;
		mTable.aChangeTime = 1.0f;
		
		// カードの生成
		int l = mTable.EnemyCardLength;
		mAllCards = new BeatCard[l];
		for (int i=0; i < l; i++) {
			mAllCards[i] = new BeatCard (true, BeatCard.eMark.HEART, Vector2.zero, 0.0f, AddCheckList,PointUp);
			mAllCards[i].OffsetZ = (1.0f-(0.01f*i));
		}
		// カードのコピー
		mEnemyCards = new BeatCard[mTable.EnemyCardLength];
		for (int i = 0,j=0; i < l; i++, j++) {
			mEnemyCards[j] = mAllCards[i];
			mEnemyCards[j].setCardNumFromLeft(j+1);
		}
		
		// オブジェクトの作成
		defineStateFuncs ();
	}
	
	// ウェーブの最大値を定める
	void WaveCountUpdate() {
		// With the constants, each wave step adds (130-43)/20 = 4.35 to waveMax and (357-170)/20 =
		// 9.35 to waveSpeed, so waveCount 20 gives 130 and 357.
		float y = (cWaveYRangeMax - cWaveYRangeMin) / cWaveCount;
		float speed = (cWaveSpeedMax - cWaveSpeedMin) / cWaveCount;
		mTable.waveMax = cWaveYRangeMin + y * waveCount;
		mTable.waveSpeed = cWaveSpeedMin + speed * waveCount;
	}
	
	// カードがタッチされた時に呼ばれる.
	public void PointUp(float point, BeatCard card) {
		if (card.mEnemyCardType == BeatCard.eEnemyCardType.Commbo) {
            NowHitCount++;
			SePlayer.CallSE(SoundManager.eSELabel.SE_cardcombo, 0.0f, card.getSpriteUnityPosition());
			waveCount++;
			if(waveCount>cWaveCount) waveCount = cWaveCount;
			WaveCountUpdate ();
			callHitCommbo(1);
			if(card.isCommboLastCard){
				mMultiply.addVal( 0.1f,Multiply.eAddEffectType.BIG);
				mMultiply.makeAddValTask(0.1f, Multiply.eAddEffectType.PERFECT, cCommboBornusStartTime, CommboAddCountFunc); 
			}else{
				mMultiply.addVal( point,Multiply.eAddEffectType.BIG);
			}
			BackTexture.callFlush();
		} else {
			SePlayer.CallSE(SoundManager.eSELabel.SE_cardhit, 0.0f, card.getSpriteUnityPosition());
		}
	}
	public void CommboAddCountFunc() {
		SePlayer.CallSE(SoundManager.eSELabel.SE_cardcombo, 0.0f);
		callHitCommbo (1);
	}
	
	/// <summary>
	/// Resets the lists, the wave and the card layout, then enters SlideCards. It needs the base
	/// SynchroBarAndMultiplyMake to have run, because it sets the bar's OffsetZ. It must also run
	/// before Update, because Update relies on the lists created here.
	/// </summary>
	public void FirstSetup() {
		// カードの位置を決める.
		// カードは右側から並ばせる.
		
		mSynchroBar.OffsetZ=0.9f;
		
		mAllBeatCardList = new List<BeatCard>();
		mCheckCardList = new List<BeatCard>();
		mDealers = new List<CardGameDealer>();
		for(int i=0;i<mAllCards.Length;i++){
			mAllCards[i].IsMove = false;
			mAllBeatCardList.Add(mAllCards[i]);
		}
		
		// ウェーブの値を戻す
		waveCount = 0;
		WaveCountUpdate ();
		
		// 移動感覚の作成
		IsMakeCardTurm = false;
		
		// カードを初期化	
		resetBeatCard(mAllCards);
		setWaitePosition();
		setEnemyCardMarking();
		foreach(BeatCard card in mAllCards){
			card.IsBack = false;
		}
		
		mStateFunc.SetState("SlideCards");
	}
	
	/// <summary>
	/// 座標、位置、表示状態、エフェクト状態
	/// </summary>
	public void resetBeatCard(BeatCard[] cards){
		foreach(BeatCard card in cards){
			card.setRot(0.0f, true);
			card.setLocation(0.0f, 0.0f);
			card.EffHide();
			card.Hide(true);
		}
	}
	
	void setWaitePosition(){
		for(int i=0;i<mEnemyCards.Length;i++){
			mEnemyCards[i].InitEnemyAimPosition = mTable.cEnemyCardVector(i);
			mEnemyCards[i].setLocation(mTable.cEnemyCardVector(i));
			mEnemyCards[i].Hide(false);
		}
	}
	void setEnemyCardMarking(){
		
		// Each card's mark comes from getRandomMark with the previous card's mark, starting from a
		// random seed mark, so each pick excludes the index tied to its left neighbour's mark.
		BeatCard.eMark previousMark = getMarkFromNum(Random.Range(0,4));
		for(int i=0;i<mEnemyCards.Length;i++){
			previousMark = getRandomMark(previousMark);
			mEnemyCards[i].setMark(previousMark);
		}
	}
	/// <summary>
	/// Collects the three indices 0..3 whose value plus one differs from the integer value of
	/// previousMark, then picks one at random. getMarkFromNum turns it into a mark offset from
	/// SPADE.
	/// </summary>
	BeatCard.eMark getRandomMark(BeatCard.eMark previousMark){
		
		int[] mark_list = new int[3];
		for(int i = 0,j=0;i<4;i++){
			if(i+1 != (int)previousMark){
				mark_list[j] = i;
				j++;
			}
		}
		return getMarkFromNum(mark_list[Random.Range(0, 3)]);
	}
	BeatCard.eMark getRandomMark(){
		return getMarkFromNum(Random.Range(0,4));
	}
	public BeatCard.eMark getMarkFromNum(int num){
		BeatCard.eMark tmpMark = BeatCard.eMark.SPADE;
		// Mark arithmetic relies on the enum values following SPADE in order, as num is added to
		// SPADE directly.
		return (BeatCard.eMark)(tmpMark+num);
	}
	
	void defineStateFuncs() {
        mStateFunc = new StateFuncs();
		// Registers each state by name together with its per-frame function and its init function;
		// SetState selects them by name.
		mStateFunc.Add(new StateFuncs.StateFuncBase("SlideCards", StateSlideCards, StateSlideCards_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Playable", StatePlayable, StatePlayable_Init));
	}
	
	void StateSlideCards_Init() {
		// SE
		SePlayer.CallSE(SoundManager.eSELabel.SE_cardslide, 0.0f);
		// The init dealer stays in mDealers after the state change, and DealersUpdate removes it
		// once it reports IsEnd.
		mInitDealer = new BeatCardInitDealer();
		mInitDealer.setupDeal(mEnemyCards);
		mDealers.Add((CardGameDealer)mInitDealer);
	}
	
	/// <summary>
	/// Switches to Playable on the first frame the init dealer reports IsDealEnd, but still runs
	/// the dealers and the table for that frame.
	/// </summary>
	void StateSlideCards() {
		bool flag = false;
		
		// カードの初期化が終わるまldealerを動かし続ける.
		if (!mInitDealer.IsDealEnd) flag = true;
		
		// カードの初期化が終わったらStatePlayable状態へ
		if (!flag) {
			mInitDealer = null;
			mStateFunc.SetState("Playable");
		}
		
		// Dealerを動かす.
		DealersUpdate ();
		mTable.TableUpdate ();
		ChangeForTablePosition ();
	}
	
	/// <summary>
	/// Starts the base timer and notifies the listener, so addListener must have been called before
	/// this state is entered.
	/// </summary>
	void StatePlayable_Init() {
		callGameStart();	// タイムスタート
		SePlayer.CallSE(SoundManager.eSELabel.SE_cardstart,0.0f);
		foreach(BeatCard card in mEnemyCards){
			card.setupPlayableState(false);
		}
  	}
	
	/// <summary>
	/// Taps are accepted only while nothing is shaking, moving or showing an effect. Combo checks
	/// and the rebuild run once movement alone has stopped, so they can run while effects are still
	/// playing. During a shake the dealers and the table are not updated, which freezes them for
	/// that time.
	/// </summary>
	void StatePlayable() {
		// カードが動いてる最中にタップさせない・
		if (!IsNowShake && !IsMoveAndEffectCardExist()) {
            if (NowHit) {
                NowHit = false;
            }
			TouchCheck ();
		}else if(!NowHit){
            NowHit = true;
            NowHitCount = 0;
		}
		
		// カードが動き終わったら、次のアクションを起こす(カードの移動、開始の挙動)
		if (!IsNowShake && !IsMoveCardExist ()){
			CheckCommbo ();
			if (IsMakeCardTurm){
				CheckGoGabageCard ();
				EmptyDealSetting();		// カードが動いたら開始
				IsMakeCardTurm = false;
			}
		}
	
			
		// 全てのカードを更新 (順序のためにディーラーの上に)
		AllCardUpdate();
		
		// テーブルに合わせてカードの位置を変える。
		ChangeForTablePosition ();
		
		// Dealerを動かす.
		if(!IsNowShake) {DealersUpdate ();}
		
		// テーブルの動きをつける
		if(!IsNowShake) {mTable.TableUpdate (); }
	}
	
	void ChangeForTablePosition(){
		for (int i = 0; i < mEnemyCards.Length; i++) {
			Vector2 tmpVec = mEnemyCards [i].CurrentPosition;
			// Keeps each card's x and takes its y from the table curve at that x.
			Vector2 tmpVec2 = new Vector2 (tmpVec.x, mTable.getYPos(tmpVec.x));
			
			mEnemyCards [i].setMagicActualPosition (tmpVec2);
		}
	}
	
	// コンボ候補を追加.
	public void AddCheckList(BeatCard card){
		mCheckCardList.Add(card);
		IsMakeCardTurm = true;
	}
	
	// カードが動いでいるが存在しているかを調べる.
	private bool IsMoveAndEffectCardExist(){
		bool check = false;
		for (int i = 0; i < mAllBeatCardList.Count; i++)
		{
			if(mAllBeatCardList[i].IsMove) check = true;
			if(mAllBeatCardList[i].IsNowEffect) check = true;
		}		
		
		return check;
	}
	// カードが動いている最中かを調べる
	private bool IsMoveCardExist(){
		bool check = false;
		for (int i = 0; i < mAllBeatCardList.Count; i++)
		{
			if(mAllBeatCardList[i].IsMove) check = true;
		}	
		
		return check;
	}
	
	/// <summary>
	/// Must run after CheckGoGabageCard, which fills mOldEnemyCards. Moving cards go to the left or
	/// right dealer by slot index; with 6 slots, indices 3 to 5 go right. A dealer is kept only if
	/// NeedSet reports work.
	/// </summary>
	private void EmptyDealSetting(){
		BeatCardEmptyDealer left_dealer = new BeatCardEmptyDealer(true, AddCheckList);
		BeatCardEmptyDealer right_Dealer = new BeatCardEmptyDealer(false, AddCheckList);
		
		BeatCard[] list = new BeatCard[mOldEnemyCards.Length];
		for(int i=0;i<mOldEnemyCards.Length;i++){
			list[i] = mOldEnemyCards[i];
		}
		
		
		for(int i=0;i<mEnemyCards.Length;i++){
			if(mEnemyCards[i].IsMove){
				if(i >= mEnemyCards.Length / 2){
					right_Dealer.addCard(mEnemyCards[i]);	
				}else{
					left_dealer.addCard(mEnemyCards[i]);
				}
			}
		}
		if(left_dealer.NeedSet()){
			mDealers.Add(left_dealer);	
			left_dealer.SetUp(list);
		}else{
			left_dealer = null;
		}
		if(right_Dealer.NeedSet()){
			mDealers.Add(right_Dealer);	
			right_Dealer.SetUp(list);
		}else{
			right_Dealer = null;
		}
	}
	
	// ゴミとなるカードを決める.
	// 左と右の端に行ったカードから捨てる.
	private void CheckGoGabageCard(){
		
		BeatCard[] newbeatcard = new BeatCard[mEnemyCards.Length];
		mOldEnemyCards = new BeatCard[mEnemyCards.Length];
		for(int i=0; i < mEnemyCards.Length; i++){
			mOldEnemyCards[i] = mEnemyCards[i];
		}
		
		// 片方ずつの処理.
		for(int i = mEnemyCards.Length/2;i>0;i--){
			int left_idx = i-1;
			int left_Card = canCard(left_idx,true);
			// スペースが合った処理.
			if(left_Card == -1){
				newbeatcard[left_idx] = null;
			}else{
				newbeatcard[left_idx] = mEnemyCards[left_Card];
				if(left_idx != left_Card) newbeatcard[left_idx].IsMove = true;
				mEnemyCards[left_Card] = null; 
			}
		}
		for(int i = mEnemyCards.Length/2;i<mEnemyCards.Length;i++){
			int rifht_Card = canCard(i,false);
			if(rifht_Card == -1){
				newbeatcard[i] = null;
			}else{
				newbeatcard[i] = mEnemyCards[rifht_Card];
				if(i != rifht_Card) newbeatcard[i].IsMove = true;
				mEnemyCards[rifht_Card] = null; 
			}
		}
		
		// 新しいマークのセット
		BeatCard.eMark beatmark = getRandomMark();
		// Walks outward from the centre. Each new card draws its mark with getRandomMark using the
		// mark of the card just processed, so it avoids the index tied to that neighbour. It is
		// marked MoveInitCard so it slides into place.
		for(int i=newbeatcard.Length/2-1; i > -1 ; i--){
			if(newbeatcard[i] != null){
				beatmark = newbeatcard[i].Mark;
			}else{
				newbeatcard[i] = new BeatCard(false,getRandomMark(beatmark),new Vector2(-450.0f,0.0f),0.0f, AddCheckList, PointUp);
				newbeatcard[i].OffsetZ = 0.99f;
				beatmark = newbeatcard[i].Mark;
				mAllBeatCardList.Add(newbeatcard[i]);
				newbeatcard[i].IsMove = true;
				newbeatcard[i].mCommboCheckType = BeatCard.CommboCheckType.MoveInitCard;
			}
		}
		// The right half starts from whatever beatmark the left loop ended with, which is the
		// outermost left slot's mark, and new cards here are placed at x=450.
		for(int i=newbeatcard.Length/2; i<newbeatcard.Length;i++){
			if(newbeatcard[i] != null){
				beatmark = newbeatcard[i].Mark;
			}else{
				newbeatcard[i] = new BeatCard(false,getRandomMark(beatmark),new Vector2(450.0f,0.0f),0.0f, AddCheckList,PointUp);
				newbeatcard[i].OffsetZ = 0.99f;
				beatmark = newbeatcard[i].Mark;
				mAllBeatCardList.Add(newbeatcard[i]);
				newbeatcard[i].IsMove = true;
				newbeatcard[i].mCommboCheckType = BeatCard.CommboCheckType.MoveInitCard;
			}
		}
		
		// 全てのカードに対して番号付け.
		for(int i=0;i<newbeatcard.Length;i++){
			newbeatcard[i].setCardNumFromLeft(i+1);
		}		
		
		mEnemyCards = newbeatcard;
	}
	
	// スペースを開けるカードを決める.
	int canCard(int idx, bool isLeft){
		int Card_num = -1;
		
		// カードの数より多い、かつ空じゃない  
		if(idx >= mEnemyCards.Length || idx < 0){return Card_num;}
		
		if(mEnemyCards[idx] == null || mEnemyCards[idx].IsGoGabage){
			Card_num = canCard(isLeft ? idx-1 : idx+1,isLeft);
		}else{
			Card_num = idx;	
		}
		return Card_num;
	}
	
	/// <summary>
	/// Flags are indexed by card number minus 1, so the numbers must cover 1..EnemyCardLength.
	/// </summary>
	private bool[] getDisappearFlugs(){
		bool[] flgs = new bool[mTable.EnemyCardLength];
		foreach(BeatCard card in mEnemyCards){
			int num = card.GetCardNumberFromLeft - 1;
			if(card.IsDisappearState){
				flgs[num] = true;	
			}else{
				flgs[num] = false;
			}
		}
		return flgs;
	}

	// マルチプライドをリセットする.
	private void MultiplyStateReset(){
		// Takes the smaller of the left and right combo counts plus one; for example, left 2 and
		// right 0 give 1.
		multiPoint_Count = (mLeftComboCount < mRightComboCount ? mLeftComboCount : mRightComboCount)+1;
		
		// 一つ以上何かあったときの処理
		if(mCommboCount > 1){

		}
	}
	
	// タッチしたかの判定をとる.
	public void TouchCheck(){
		// コンボの情報をリセットする.
		if (mTouch.NowTouched () && mTouch.HasAlwaysTouchedCard (mEnemyCards) && mTouch.IsBegan) {
			mCommboCount = 1;
			mRightComboCount = -1;
			mLeftComboCount = -1;
			BeatCard touchCard = (BeatCard)mTouch.GetTouchedCard (mEnemyCards);

			// 待機状態へ
			touchCard.setupRejectEnemyCard();
			
			// 左右のカードのコンボ状態を更新．
			int leftCardNum = touchCard.GetCardNumberFromLeft-1;
			int rightCardNum = touchCard.GetCardNumberFromLeft+1;

			BeatCard leftCard =getNumCard(leftCardNum);
			if(leftCard != null) leftCard.mCommboCheckType = BeatCard.CommboCheckType.HitSoCheck;
			BeatCard rightCard = getNumCard(rightCardNum);
			if(rightCard != null) rightCard.mCommboCheckType = BeatCard.CommboCheckType.HitSoCheck;
			IsMakeCardTurm = true;
		}
	}
	BeatCard getNumCard(int numberFromLeft){
		for(int i=0;i<mEnemyCards.Length;i++){
			if(mEnemyCards[i].GetCardNumberFromLeft == numberFromLeft) return mEnemyCards[i];
		}
		return null;
	}
	
	/// <summary>
	/// 全てのカードを同時に更新させる処理
	/// </summary>
	private void AllCardUpdate(){
		// テーブル上のカード
		for (int i = 0; i < mAllBeatCardList.Count; i++)
		{
			mAllBeatCardList[i].updatePlayableState();
		}	
	}
	
	// カードがかぶっていないか調べる.
	int AllCollisionCheck(BeatCard card){		
		// Returns the last slot whose card contains this card's wait position, is idle and has the
		// same mark, or -1 if none.
		int cid = -1; 
		
		// カードとカードが当たり判定においてかぶっているかのチェック(右)
		for(int i=0;i<mEnemyCards.Length;i++){
			BeatCard target = mEnemyCards[i];
			
			if (target.IsExistForScreenPos(card.WaitPosition)) {
				// 現在カードが消えるアニメーションか、エフェクトがはっているもの、移動中じゃないもので
				if(!target.IsResequence && !target.IsNowEffectionState && !target.IsMove){
					// マークが同じものを拾う
					if(target.Mark == card.Mark){
						cid = i;
					}
				}				
			}
		}		
		
		
		return cid;
	}

	// カードが横に揺れるか判定.
	void CheckShake(BeatCard card){
		// Only HitSoCheck cards shake, and the flag is cleared, so each flagged card triggers at
		// most one shake.
		if (card.mCommboCheckType == BeatCard.CommboCheckType.HitSoCheck) {
			// シェイク
			SoundManager.PlaySE(SoundManager.eSELabel.SE_cardfail);
			CallShake(cShakeTime);
			card.mCommboCheckType = BeatCard.CommboCheckType.None;
		}		
	}
	
	/// <summary>
	/// 連続して当てているかをチェックする
	/// </summary>
	private void CheckCommbo(){
		// 空なら抜ける
		if(mCheckCardList.Count == 0) {return;}
		// Only the first queued card is examined.
		BeatCard BaseCard = mCheckCardList[0];
		
		// 左右を見る
		CheckEachSide(BaseCard);
		BaseCard.mCommboCheckType = BeatCard.CommboCheckType.None;
		
		// リストの削除
		for(int i=0;i<mCheckCardList.Count;i--,i++){
			mCheckCardList.RemoveAt(i);
		}
	}
	
	/// <summary>
	/// Checks only the direct neighbours, and gives each match a 5/32 s delay. The base card gets
	/// the main hit effect only if some neighbour matched and it has no hit effect yet.
	/// </summary>
	bool CheckEachSide(BeatCard card){
		bool ret = false;
		BeatCard left =getNumCard(card.GetCardNumberFromLeft-1);
		BeatCard right =getNumCard(card.GetCardNumberFromLeft+1);
		
		if(left != null){
			if(left.Mark == card.Mark) {
				left.setupHitCommboEnemyCard(5.0f/32*1.0f,cHitFadeTime);
				// Treats the pair as ending the combo when the card beyond the matching neighbour
				// and the card on the base's other side both exist, their marks differ, and at
				// least one combo hit has already been counted in this phase.
				if(isLastCommboCard(getNumCard(left.GetCardNumberFromLeft -1),getNumCard(card.GetCardNumberFromLeft +1))){
					left.isCommboLastCard = true;
					card.isCommboLastCard = true;
				}
				ret = true;
			}else{
				CheckShake(left);
			}
		}
		if(right!=null){
			if(right.Mark == card.Mark) {
				right.setupHitCommboEnemyCard(5.0f/32*1.0f,cHitFadeTime);
				if(isLastCommboCard(getNumCard(right.GetCardNumberFromLeft + 1),getNumCard(card.GetCardNumberFromLeft -1))){
					right.isCommboLastCard = true;
					card.isCommboLastCard = true;
				}
				ret = true;
			}else{
				CheckShake(right);
			}
		}
		
		if(ret){
			if (card.IsHitEffect == false) {				
				card.setupHitMainEnemyCard(cHitFadeTime);
			}
		}
				
		return ret;
	}
	// 今回押したカードが最後のメインカードだった場合ブーストタイムをいれる
	bool isLastCommboCard(BeatCard aCard,BeatCard bCard){
		bool flag = false;
		if(NowHitCount > 0){
			if(aCard != null && bCard != null){
                if (aCard.Mark != bCard.Mark) {
                   flag = true; 
                }
			}else{
				flag = false;
			}
		}
		return flag;
	}
	// 左側をチェック.
	bool CheckLeftMark(BeatCard card){	
		bool ret = false;
		
		// コンボチェック
		if(card.GetCardNumberFromLeft-1 > 0){
			foreach(BeatCard target in mEnemyCards){
				// ひだりによる
				if(target.GetCardNumberFromLeft == card.GetCardNumberFromLeft-1){
					// 同じマークだったら
					if(card.Mark == target.Mark){
						// エフェクトが決まっていない場合
						if(!target.IsNowEffectionState){
							mCommboCount++;
							mLeftComboCount++;
							ret = true;
							target.setupHitCommboEnemyCard(
									5.0f/32+mLeftComboCount*5.0f/32,cHitFadeTime);
							CheckLeftMark(target);
						}
					}else{
						CheckShake(target);
					}
				}
			}
		}
		return ret;
	}
	// 右側をチェック.
	bool CheckRightMark(BeatCard card){
		bool ret = false;
		
		// コンボチェック
		if(card.GetCardNumberFromLeft < mEnemyCards.Length){
			foreach(BeatCard target in mEnemyCards){
				// みぎによる
				if(target.GetCardNumberFromLeft == card.GetCardNumberFromLeft+1){
					// 同じマークだったら
					if(card.Mark == target.Mark){
						// エフェクトが決まっていない場合
						if(!target.IsNowEffectionState){
							mCommboCount++;
							mRightComboCount++;
							ret = true;
							target.setupHitCommboEnemyCard(
									5.0f/32+mRightComboCount*5.0f/32,cHitFadeTime);
							CheckRightMark(target);
						}
					}else{
						CheckShake(target);
					}
					
				}
			}
		}
		return ret;
	}
	
	// 終了したかどうかを返す.
	public override bool IsEnd() {
		return isEnd;
	}
	
	// オブジェクトを破棄する
	protected override void DestroyAllObject() {
		// 全体から破棄していく
		foreach(BeatCard card in mAllBeatCardList){
			card.DestroyCards();
		}
	}
	protected override void DontDisplayAllObject() {		
		// 全体から不表示にしていく
		foreach(BeatCard card in mAllBeatCardList){
			card.DontDisplayCard();
		}
	}
	
	// 状態をリセットする.
	public override void ResetState() {
	}
	
	// アップデートを変更.
	public override void Update(){
		// finishPorc runs on every Update in which checkFinish is true; otherwise the bar, the
		// multiplier, the current state and the garbage sweep are advanced.
		if (checkFinish ()) {
	            finishPorc ();
		} else {		
			// ソーバーのアップデート
			mSynchroBar.Update ();
			
			// マルチプライヤのアップデート
			mMultiply.Update ();
			// 状態の更新
			mStateFunc.Update ();
			
			// スプライトのゴミを調べる。
			MySpriteGarbageCollection();	
		}
	}

	void noProc(){
	}
		
	// デイラーを移動させる処理
	void DealersUpdate() {
		if(mDealers != null){
			for(int i=0;i<mDealers.Count;i++) {
				CardGameDealer d = mDealers[i];
				
				// The index steps back after RemoveAt, so the element shifted into slot i is not
				// skipped; the same pattern is used in MySpriteGarbageCollection.
				if(d.IsEnd) {
					d.Destroy();
					mDealers.RemoveAt(i);
					i--;
				}else{
					d.Update();
				}
			}
		}
	}
	void MySpriteGarbageCollection(){
		for(int i=0;i<mAllBeatCardList.Count;i++){
			if(mAllBeatCardList[i].IsGabage){
				mAllBeatCardList[i].DestroyCards();
				mAllBeatCardList.RemoveAt(i);
				i--;
			}
		}
	}
	
	public override void StartCardGame(){
		isEnd = false;
		FirstSetup();
	}
	
	// 終わりの処理.
	public void finishPorc(){
		// みんなの当たり判定を消してやろうか.
		if(mAllBeatCardList.Count != 0){
			for(int i=0;i<mAllBeatCardList.Count;i++){
				mAllBeatCardList[i].OffsetZ = 11.0f;
			}
		}
		mSynchroBar.OffsetZ= 4.0f;
		callGameEnd();
		isEnd = true;
	}

}
