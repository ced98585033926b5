/*
 * Plays a scripted sequence on a scrolling background, driven by a named-state machine: a short
 * Wait, then NekuBattle, which releases one pre-built slash character from mNekuTable per wait
 * interval. ShikiTurn then adds a falling character and a doll, and BigCatTurn adds a single large
 * character. Each frame the owner calls UpDate, which steps the background, the state machine, the
 * shared splash effect and every live character, and removes characters whose Update returns
 * false. ShikiTurn moves on only after that list empties, and UpDate returns false once the big
 * character reports it has ended.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShikiLevel1 : Updater
{
	private StateFuncs mStateFunc;
	private SPEffectUsefulBG mBGSprite;
	private bool mIsReady = false;
	private SPS1CharaNeku mTestChara;

	private const int cEntMultiMax = 32;
	private const float cStreamSpeed = 6.0f;

	private const SPS1CharaNeku.eMoveType CAT = SPS1CharaNeku.eMoveType.BigCat1;
	private const SPS1CharaNeku.eMoveType SideSlash = SPS1CharaNeku.eMoveType.NekuSideSlash;		// スライドしながら切る
	private const SPS1CharaNeku.eMoveType UpperSlash = SPS1CharaNeku.eMoveType.NekuUpperSlash;		// 上移動しながら切る
	private const SPS1CharaNeku.eMoveType DownSlash = SPS1CharaNeku.eMoveType.NekuDownSlash;		// 下移動しながら切る
	private const SPS1CharaNeku.eMoveType FALL = SPS1CharaNeku.eMoveType.Fall;						// 真ん中に落ちる
	private const SPS1CharaNeku.eMoveType SmallDoll = SPS1CharaNeku.eMoveType.DollCome;

	private const float simpleWaitTime = 0.1f;
	private const float cDollDifX = -30.0f;
	private const float cDollDifY = -10.0f;

	/// <summary>
	/// Shared singleton: the constructor sets it up and preloads sprite prefabs with counts before
	/// any character is built, and Destroy resets it.
	/// </summary>
	private SPBRent rent;
	/// <summary>
	/// One splash manager shared by every character, each of which receives it at construction;
	/// UpDate updates it once per frame.
	/// </summary>
	private SPEffUsefulSplashEnm mSplash;
	/// <summary>
	/// Countdown in seconds until the next table entry is released; dropping below zero triggers
	/// the release.
	/// </summary>
	private float mTime;													// 時間のカウンタ
	private int mIndex;														// 生成テーブルのインデックス
	/// <summary>
	/// Characters currently playing. UpDate drives them and removes those that finish, and
	/// ShikiTurn waits for this list to be empty.
	/// </summary>
	private List<SPS1CharaNeku>	mCharacters;								// 生成したキャラクタを記憶
	/// <summary>
	/// Built once in the constructor and played in order by NekuBattle; start points alternate
	/// between x = 480 and x = -480.
	/// </summary>
	private readonly SPS1CharaNeku[] mNekuTable;							// 生成テーブル

	private SPS1CharaNeku mBigCat = null;
	private bool mIsEnd = false;
	
	
    public ShikiLevel1()
    {
		mIsReady = false;
		
		// 最初に用意する
		rent = SPBRent.getInstance();
		rent.SetUp();
		rent.MakeSprite("Prefabs/Player/SHIKI",11);
		rent.MakeSprite("Prefabs/Player/NEKU",23);
		rent.MakeSprite("Prefabs/Player/Psychics/BtlPsy_P0_Slush",6);
		rent.MakeSprite("Prefabs/PartnerBattle/00",1);
		
		// 初期化
		mStateFunc = new StateFuncs();
		// Each state is registered with its per-frame function first and its init function second,
		// and SetState looks states up by these names.
		mStateFunc.Add(new StateFuncs.StateFuncBase("Wait", new StateFuncs.dStateFunc(Wait), new StateFuncs.dStateFunc(Wait_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("NekuBattle",new StateFuncs.dStateFunc(NekuBattle), new StateFuncs.dStateFunc(NekuBattle_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ShikiTurn",new StateFuncs.dStateFunc(ShikiTurn),new StateFuncs.dStateFunc(ShikiTurn_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("BigCatTurn",new StateFuncs.dStateFunc(BigCatTurn),new StateFuncs.dStateFunc(BigCatTurn_Init)));
	
		mSplash = new SPEffUsefulSplashEnm();

		// 背景のスプライト作成
		mBGSprite = new SPEffectUsefulBG("00_UG_0_0");
		mBGSprite.setupStreamPatturn(cStreamSpeed, SPEffectUsefulBG.eStreamgType.UP);
		
		// キャラクタ管理構造体生成
		mCharacters = new List<SPS1CharaNeku>();

		// シキのネズミ演出を設定
		mNekuTable = new SPS1CharaNeku[] {
			new SPS1CharaNeku(DownSlash, new Vector2(480, 230), new Vector2(70, 160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(SideSlash, new Vector2(-480, -110), new Vector2(-70, -160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(UpperSlash, new Vector2(480, 100), new Vector2(60, 20), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(DownSlash, new Vector2(-480, 230), new Vector2(-60, 160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(SideSlash, new Vector2(480, -150), new Vector2(-60, -180), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(UpperSlash, new Vector2(-480, 0), new Vector2(0, 0), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(DownSlash, new Vector2(480, 270), new Vector2(70, -160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(SideSlash, new Vector2(-480, 160), new Vector2(-70, 160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(UpperSlash, new Vector2(480, 50), new Vector2(0, 0), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(DownSlash, new Vector2(-480, 270), new Vector2(60, -180), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(SideSlash, new Vector2(480, -160), new Vector2(70, -160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(UpperSlash, new Vector2(-480, cDollDifX), new Vector2(-60, 20), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(DownSlash, new Vector2(480, 220), new Vector2(70, 160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(SideSlash, new Vector2(-480, -150), new Vector2(-70, -160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(UpperSlash, new Vector2(480, -70), new Vector2(60, 20), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(DownSlash, new Vector2(-480, 200), new Vector2(-60, 160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(SideSlash, new Vector2(480, -150), new Vector2(-60, -180), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(UpperSlash, new Vector2(-480, 0), new Vector2(0, 0), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(DownSlash, new Vector2(480, 240), new Vector2(70, -160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(SideSlash, new Vector2(-480, 260), new Vector2(-70, 160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(UpperSlash, new Vector2(480, -135), new Vector2(0, 0), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(DownSlash, new Vector2(-480, 110), new Vector2(60, -180), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(SideSlash, new Vector2(480, 90), new Vector2(70, -160), 30, simpleWaitTime, mSplash),
			new SPS1CharaNeku(UpperSlash, new Vector2(-480, 20), new Vector2(-60, 20), 30, simpleWaitTime, mSplash),
		};

		// ステートをセットする
		mStateFunc.SetState("Wait");
		
	}
	
	// 何もずに待ち
	private void Wait_Init()
	{}
	/// <summary>
	/// Timer thresholds order the start: after 0.01 s the event reports ready, and after 0.07 s the
	/// battle begins.
	/// </summary>
	private void Wait()
	{
		if (mStateFunc.Timer > 0.01f) {
			mIsReady = true;
		}
		if (mStateFunc.Timer > 0.07f) {
			mStateFunc.SetState("NekuBattle");
		}
	}
	
	// ネズミ軍団登場
	private void NekuBattle_Init()
	{
		mTime = 0;		// 攻撃時間の秒数カウンタ 現在の画面上にあるオブジェクトを動かすのに使う
		
		// SE再生
		SoundManager.PlaySE(SoundManager.eSELabel.SE_sp_start);
		
		//	とりあえず一匹ずつ送る
		mIndex = 0;
		SoundManager.PlaySE(SoundManager.eSELabel.SE_sp_neku_move);
	}
	
	/// <summary>
	/// Example: mTime starts at 0, so the first frame's subtraction makes it negative and entry 0
	/// plays at once. mTime is then reloaded from that entry's mNextWaitTime, so each of the 24
	/// entries waits for the previous interval to run out. After the last entry, one more expiry
	/// switches to ShikiTurn.
	/// </summary>
	private void NekuBattle()
	{
		mTime -= Time.deltaTime;							// 前のフレームから現在のフレームの時間を引いたものを減算	
		if (mTime < 0) {
			if (mIndex < mNekuTable.Length) {				// テーブルが終わってなければ
			
				SPS1CharaNeku pS1Chara = mNekuTable[mIndex];
				
				// Only one entry is released per expiry, even if a long frame overshoots the wait
				// by more than one interval.
				mTime = pS1Chara.mNextWaitTime;
				
				pS1Chara.Play();							// 再生
				mCharacters.Add(pS1Chara);					// リストに追加する
					
				mIndex++;
		
			} else {
				mStateFunc.SetState("ShikiTurn");
				
			}		
		}
	}
	
	private void ShikiTurn_Init()
	{
		// Both extra characters go straight into mCharacters, so they are updated and removed the
		// same way as the table entries.
		mCharacters.Add(new SPS1CharaNeku(SPS1CharaNeku.eMoveType.Fall, new Vector2(0, -500), new Vector2(0, 180), 30, 0, mSplash));
		
		mCharacters.Add(new SPS1CharaNeku(SPS1CharaNeku.eMoveType.DollCome, new Vector2(-710, 170), new Vector2(cDollDifX, 170), 29, 0, mSplash));
						
	}
	
	private void ShikiTurn()
	{
		// This also waits for any table characters still playing, since they share the same list.
		if( mCharacters.Count == 0){	// リスの数が0になったら、を設定
			mStateFunc.SetState("BigCatTurn");		
		}
	}
	
	//  おおきいのがくる
	private void BigCatTurn_Init()
	{
		// Kept in mBigCat as well as in the list so that BigCatTurn can poll IsBigCatEnd.
		mBigCat = new SPS1CharaNeku(SPS1CharaNeku.eMoveType.BigCat1, new Vector2(0, -700), Vector2.zero, 30, 0, mSplash);
		mCharacters.Add(mBigCat);
	}
	
	private void BigCatTurn()
	{
		if( mBigCat != null){
			// mIsEnd only ever goes from false to true, and UpDate returns its negation to stop
			// the event.
			if( 	mIsEnd == false &&			
					mBigCat.IsBigCatEnd){
				mIsEnd = true;
			}		
		}
	}
	
	public bool UpDate()
	{
		if (mBGSprite != null) {
			mBGSprite.update();
		}
		mStateFunc.Update();
		
		// これ切った時に消したい アニメが終了したらこっそりパーティクル消す☆
		mSplash.update();
		
		// 座標の更新処理
		if( mCharacters != null){
			if( mCharacters.Count > 0){
				for( int i = 0 ; i < mCharacters.Count ; i ++){
					// Stepping i back after RemoveAt keeps the element that shifted into slot i
					// from being skipped. With five characters and index 2 removed, the old index
					// 3 is checked next as index 2.
					if(! mCharacters[i].Update()){

						//  送れネコ
						mCharacters[i].Destory();			// 削除
						mCharacters.RemoveAt(i);			// リストから除外
						i--;
					}
				}
			}	
		}
		
		return	! mIsEnd;
	}
	
	
	
	// イベントの破棄
	public void Destroy()
	{
		// リストが消えてもパラメータテーブルは消しちゃいけないので、ヌルでオブジェクトのリストだけを解放する
		if( mNekuTable != null){
			// Only the table slots are cleared here; objects still in mCharacters are handled by
			// the loop below.
			for( int i = 0 ; i < mNekuTable.Length; i ++){
				mNekuTable[i] = null;
			}
		}
		
		// 座標の更新処理
		if( mCharacters != null){
			
			if( mCharacters.Count > 0){
				// Same update-and-remove pass as UpDate: only characters whose Update returns
				// false are destroyed here.
				for( int i = 0 ; i < mCharacters.Count ; i ++){
					if(! mCharacters[i].Update()){
						//  送れネコ
						mCharacters[i].Destory();			// 削除
						mCharacters.RemoveAt(i);			// リストから除外
						i--;
					}
				}
			}
		}
		
		mBigCat = null;
		
		
		
		// 背景削除
		mBGSprite.Destroy();
		// レントを解放
		SPBRent.getInstance().Reset();
	}
	
	// イベントが実施可能かどうか
	public bool IsReady()
	{
		// Steps the state machine on every poll, so Wait can set mIsReady before UpDate is ever
		// called.
		mStateFunc.Update();
		return	mIsReady;
	}

	/// <summary>
	/// Animation numbers for the three slash moves and their effect animations, given explicit
	/// values rather than relying on declaration order.
	/// </summary>
	public enum eAnimNum
	{
		NekuSideSlash = 57,
		NekuDownSlash = 55,
		NekuUpperSlash = 63,
		
		NekuEffSideSlash = 36,
		NekuEffDownSlash = 35,
		NekuEffUpperSlash = 37,
	};
}
