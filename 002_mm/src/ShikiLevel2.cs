/*
 * Drives a two-part cat effect. ShikiLevel2 runs a Shiki half and then a Neku half, each with a
 * scrolling background, splash effects, a stream of small cats and one big cat crossing the
 * screen. Small cats come from SPEffectSmallCatStreamer, and its count of created cats acts as the
 * clock for the state machine: at 10 cats the big cat joins, and at 20 the half ends. Between the
 * halves a white camera fade covers the swap, and its end callback destroys the Shiki objects and
 * builds the Neku splashes. Both cat classes take their screen positions from the battle camera's
 * draw rectangle and mirror the sprite about Y for the Neku side.
 */
using System;
using UnityEngine;

/// <summary>
/// A big cat that enters from off-screen, crosses a 150-pixel middle band more slowly, then leaves
/// off the opposite side; each leg runs as its own state.
/// </summary>
public class SPEffectBigCat {
	private const	string	cSpriteAdress = "Prefabs/PartnerBattle/01";
	private const	float	cMiddleWidth = 150.0f;
	private const	float	cZOffset = 29.0f;
	
	PackedSprite mCatSprite = null;

	StateFuncs mStateFunc = null;
	float mEnterX;
	float mMiddleStartX;
	float mMiddleEndX;
	float mOutX;
	float mWidth;
	float mHeight;
	float mTop;
	float mY;
	float mLeft;
	private bool mIsShiki = true;
	private float drawSizeX;
	MyCounter mMyCounter = null;
	
	public SPEffectBigCat(bool inIsShiki) {
		mCatSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(cSpriteAdress), Vector3.zero, Quaternion.identity);
		mCatSprite.CalcCamera = CalcCamera.GetCamera;
		mCatSprite.Hide(true);

		mStateFunc = new StateFuncs();

		mIsShiki = inIsShiki;
		
		//  カメラの描画サイズ
		Rect drawRect = BattleCamera.GetBattleCamera.CameraDrawRect;
		
		float left = drawRect.xMin;
		float top = drawRect.yMin;
		float width = drawRect.xMax - drawRect.xMin;
		float height = drawRect.yMax - drawRect.yMin;
		
		mWidth = width;
		mLeft = left;
		mTop = top;
		mHeight = height;
		
		if (mIsShiki) {
			mCatSprite.PlayAnim(3);
		} else {
			mCatSprite.PlayAnim(3);
		}
		
		drawSizeX = mCatSprite.width;
		
		mCatSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;

		// Example with a draw rect of left 0 and width 960 on the Shiki side: entry is at 960 plus
		// the sprite width, the middle band runs from 555 to 405, and exit is at minus the sprite
		// width, so the cat moves right to left. The Neku side mirrors these values.
		mY = mTop + (mHeight/2.0f);
		if(mIsShiki){
			mEnterX = mLeft + mWidth + drawSizeX;
			mMiddleStartX = mLeft + ((mWidth - cMiddleWidth)/2) + cMiddleWidth;
			mMiddleEndX = mLeft + ((mWidth - cMiddleWidth)/2.0f);
			mOutX = mLeft - drawSizeX;
		}else{
			mEnterX = mLeft - drawSizeX;
			mMiddleStartX = mLeft + ((mWidth - cMiddleWidth)/2.0f);
			mMiddleEndX = mLeft + ((mWidth - cMiddleWidth)/2.0f) + cMiddleWidth;
			mOutX = mLeft + drawSizeX + mWidth;
		}
		
		// The cat is placed at the entry point while still hidden; EnterProc_Init makes it
		// visible.
		mCatSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(mEnterX, mY), cZOffset);
		
		//	ステート関係
		mStateFunc = new StateFuncs();

		mStateFunc.Add(new StateFuncs.StateFuncBase("Enter", new StateFuncs.dStateFunc(EnterProc), new StateFuncs.dStateFunc(EnterProc_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Middle", new StateFuncs.dStateFunc(MiddleProt), new StateFuncs.dStateFunc(MiddleProc_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Out", new StateFuncs.dStateFunc(OutProc), new StateFuncs.dStateFunc(OutProc_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("End", new StateFuncs.dStateFunc(End), null));
		mStateFunc.SetState("Enter");
		
		if (!mIsShiki) {
			// Mirrors the sprite for the Neku side, whose x values increase from entry to exit.
			mCatSprite.transform.eulerAngles = new Vector3(0, 180.0f, 0);
		}
	}
	
	/// <summary>
	/// Leg durations in seconds: 0.3 s for each off-screen leg and 0.5 s for the 150-pixel middle
	/// band.
	/// </summary>
	private float cFirstSpeedTime = 0.3f;
	private float cMiddleSpeedTime = 0.5f;
	private float cEndSpeedTime = 0.3f;
	
	//	迎撃なので、XからMidXまでを移動
	private void EnterProc_Init() {
		mCatSprite.Hide(false);
		// Each leg replaces mMyCounter with one running from that leg's start x to its end x over
		// the leg's time. The matching proc reads getPoint until IsEnd, then moves to the next
		// state.
		mMyCounter = new MyCounter(cFirstSpeedTime, mEnterX, mMiddleStartX);
		SoundManager.PlaySE(SoundManager.eSELabel.SE_girl_SP_Lv2_02);
	}
	private void EnterProc() {
		if(! mMyCounter.IsEnd){
			float nowX = mMyCounter.getPoint();
			mCatSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(nowX, mY), cZOffset);
		}else{
			mStateFunc.SetState("Middle");
		}
	}
	
	//	MidStartXからMidEndXまで移動
	private void MiddleProc_Init() {
		mMyCounter = new MyCounter(cMiddleSpeedTime, mMiddleStartX, mMiddleEndX);
	}
	private void MiddleProt() {
		if(! mMyCounter.IsEnd){
			float nowX = mMyCounter.getPoint();
			mCatSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(nowX, mY), cZOffset);
		}else{
			mStateFunc.SetState("Out");
		}
	}
	
	private void OutProc_Init() {
		mMyCounter = new MyCounter(cEndSpeedTime, mMiddleEndX, mOutX);
	}
	private void OutProc() {
		if(! mMyCounter.IsEnd){
			float nowX = mMyCounter.getPoint();
			mCatSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(nowX, mY), cZOffset);
		}else{
			// Hidden before End, so the sprite stays out of view until SpriteDestroy deletes it.
			mCatSprite.Hide(true);
			mStateFunc.SetState("End");
		}
	}
	
	// 終了
	private void End() {
	}

	// 持続処理
	public bool update() {
		mStateFunc.Update();
		// Returns false from the first update that finds the state at "End", which tells the
		// caller the crossing is over.
		return mStateFunc.GetStateName() != "End";
	}
	// 消滅
	public void SpriteDestroy() {
		if (mCatSprite != null) {
			mCatSprite.Delete();
			//		スプライトを削除
			GameObject.Destroy(mCatSprite.gameObject);
			// Cleared so that a second call skips the deletion.
			mCatSprite = null;
		}
	}
}

/// <summary>
/// One small cat that accelerates across the screen from one edge at a random height, then ends
/// itself once fully past the opposite edge; it reports its state through the SpbEffStreamer
/// interface.
/// </summary>
public class SPEffectSmallCat : SpbEffStreamer {
	private const	string	cNekoAdress = "Prefabs/PartnerBattle/01";
	PackedSprite mCatSprite;
	bool mIsShiki = true;
	StateFuncs mStateFunc = null;
	
	private const	float	cZOffset = 35.0f;
	private const	float	cRate = 64.0f;

	float mCatWidth = 0.0f;
	float mStartX = 0.0f;
	float mY = 0.0f;
	MyCounter mMyCounter = null;
	private float mSpeed = 0.0f;
	
	//	目的地にちゃんといったら帰ってもらう
	private float mCountPosX;
	private float mCountTime;
	
	private float mAccel = 10.0f;
	
	//	ね〜こだよー☆
	public SPEffectSmallCat(bool inIsShiki) {
		mCatSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(cNekoAdress), Vector3.zero, Quaternion.identity);
		mCatSprite.CalcCamera = CalcCamera.GetCamera;
		mCatSprite.Hide(true);
		
		mIsShiki = inIsShiki;

		// アニメ設定
		int dir = UnityEngine.Random.Range(0, 3);

		// Random.Range with ints excludes the upper bound, so dir is 0, 1 or 2. The Shiki side
		// plays animations 0 to 2 and the Neku side plays 4 to 6.
		if (mIsShiki) {
			mCatSprite.PlayAnim(dir);
		} else {
			mCatSprite.PlayAnim(dir+4);
		}
		
		//	スプライトの描画サイズ
		mCatWidth = mCatSprite.width;
		float mCatHeight = mCatSprite.height;
		
		//  カメラの描画サイズ  
		Rect drawRect = BattleCamera.GetBattleCamera.CameraDrawRect;
		
		// Starts one sprite width beyond the edge it enters from, pulled 40 pixels back toward the
		// screen.
		mStartX = (mIsShiki ? drawRect.xMax  + mCatWidth - 40.0f : drawRect.xMin - mCatWidth + 40.0f);
		
		mCatSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;

		// Height is random between the top plus half the sprite plus 20 pixels and the bottom
		// minus half the sprite, so the whole sprite stays inside vertically.
		float startY = drawRect.yMin + mCatHeight / 2.0f + 20.0f;
		float endY = drawRect.yMax - mCatHeight / 2.0f;
		mY = UnityEngine.Random.Range(startY, endY);
		if (!mIsShiki) {
			mCatSprite.transform.eulerAngles = new Vector3(0, 180.0f, 0);
		}

		//	ステート
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Enter", new StateFuncs.dStateFunc(Enter), new StateFuncs.dStateFunc(Enter_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Main2", new StateFuncs.dStateFunc(ProcMain2), new StateFuncs.dStateFunc(ProcMain2_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("End", new StateFuncs.dStateFunc(End), null));
		mStateFunc.SetState("Enter");
	}

	// 参照削除
	bool SpbEffStreamer.isDestroyed() {
		// True once ProcMain2 has seen the cat leave the camera and switched to End.
		return mStateFunc.GetStateName() == "End";
	}
	 
	// 毎フレームの更新処理
	bool SpbEffStreamer.update() {
		mStateFunc.Update();
		return mStateFunc.GetStateName() != "End";
	}

	// Destroyされた時
	void SpbEffStreamer.forceDestroy() {
		mCatSprite.Delete();
		//		スプライトを削除
		GameObject.Destroy(mCatSprite.gameObject);
	}
	// 入ってるとき
	private void Enter_Init() {
		Rect drawRect = BattleCamera.GetBattleCamera.CameraDrawRect;

		mCountPosX = mStartX;
		// Length of the acceleration phase in seconds; after it, ProcMain2 keeps the speed reached
		// here.
		mCountTime = 0.703125f;
		
		// Acceleration scales with the draw width: a 960-pixel rect gives 22.4 × 960 / 256 = 84,
		// added to mSpeed per second.
		mAccel = (22.4f) * ((drawRect.xMax - drawRect.xMin) / 256.0f);

		mCatSprite.Hide(false);
	}

	private void Enter() {
		// mSpeed is added once per frame, so it is a distance per frame: Shiki cats move toward
		// smaller x and Neku cats toward larger x. Speed grows only after the move, so the first
		// frame moves by 0.
		mCountPosX += mIsShiki ? - mSpeed : mSpeed;
		mCatSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(mCountPosX, mY), cZOffset);
		
		//	速度 更新
		mSpeed += mAccel * Time.deltaTime;
		
		mCountTime -= Time.deltaTime;
		if (mCountTime < 0) {
			mStateFunc.SetState("Main2");
		}
	}
	
	private void ProcMain2_Init() {
		
	}

	/// <summary>
	/// Ends once the centre is half a sprite width past the far edge, which puts the whole sprite
	/// outside the camera.
	/// </summary>
	private void ProcMain2() {
		// 左右位置の更新
		mCountPosX += mIsShiki ? - mSpeed : mSpeed;
		// スプライトが作られてなかったら、そんな処理は（って言うか、スプライトの参照とるなよ）
		if (mCatSprite != null) {
			mCatSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(mCountPosX, mY), cZOffset);
		}

		// カメラから出ているかどうか
		if (mIsShiki ? mCountPosX < BattleCamera.GetBattleCamera.CameraDrawRect.xMin - mCatSprite.width * 0.5f :
					mCountPosX > BattleCamera.GetBattleCamera.CameraDrawRect.xMax + mCatSprite.width * 0.5f) {
			// 破棄
			selfDestroy();
			mStateFunc.SetState("End");
		}
	}

	// 自壊
	private void selfDestroy() {
		// Nulls the reference, so later calls here and the null check in ProcMain2 skip the
		// sprite.
		if (mCatSprite != null) {
			mCatSprite.Delete();
			GameObject.Destroy(mCatSprite.gameObject);
			mCatSprite = null;
		}
	}
	
	// 終了
	private void End() {
	}
}

/// <summary>
/// Wraps a SpbStrmrGenerator that creates small cats through makeCat and counts every cat created;
/// ShikiLevel2 uses that count as its timeline.
/// </summary>
public class SPEffectSmallCatStreamer {
	SpbStrmrGenerator mGenerator = null;
	private const	int		quantity			= 7;
	/// <summary>
	/// About 0.294, passed to the generator together with quantity.
	/// </summary>
	private const	float	cRangeTime	= 0.25f / 0.85f;
	private const	float	cSpeedTime	= 0.5f;
	private bool mIsShiki;
	private int mMadeNum;
	
	public SPEffectSmallCatStreamer(bool inIsShiki) {		
		//	ネコ出現のための
		mGenerator = new SpbStrmrGenerator(quantity, cRangeTime, makeCat);
		mIsShiki = inIsShiki;
		mMadeNum = 0;
	}
	
	public SpbEffStreamer makeCat() {
		SPEffectSmallCat pNeko = new SPEffectSmallCat(mIsShiki);
		// Incremented for each cat the generator requests and never reset, so thresholds compare
		// against this streamer's total.
		mMadeNum ++;
		return pNeko;
	}
	
	public void update() {
		mGenerator.update();
	}
	
	public void Destory() {
		mGenerator.forceDestroy();
	}
	
	public int GetMadeNum{
		get{
			return mMadeNum;
		}
	}
}

public class ShikiLevel2 : Updater {
	private const	float	cNekuEffectTime = 10.0f;
	private const	float	cNekuCommingTime = 2.0f;
	private const	int	cSplashQuantity = 6;
	private const	float	cSplashRangeTime = 0.2f;
	private const	int		cOneSplashQuantity = 4;
	/// <summary>
	/// Number of created cats at which the big cat joins a half.
	/// </summary>
	private const	int	cShikiBigCatCommingNum = 10;	//	ヤツ★じゃなくて、ヤツラが来る以上
	/// <summary>
	/// Number of created cats at which a half ends.
	/// </summary>
	private const	int	cShikiTurnEndNum = 20;
	private const	float	cStreamSpeed = 6.0f;
	
	private StateFuncs mStateFunc;	// ステートの関数
	
	private SPEffectUsefulBG mShikiBG;
	private SPEffectUsefulBG mNekuBG;
	private SPEffectBigCat mShikiCat;
	private SPEffectBigCat mNekuCat;
	private SPEffectSmallCatStreamer mShikiMiniCats;
	private SPEffectSmallCatStreamer mNekuMiniCats;
	private SPEffUsefulSplashEnm mSplashEnm;
	private SPEffUsefulSplashEnm mSplashBG;
	private float mTime;
	
	/// <summary>
	/// Fade durations in seconds: first to white, then back from white.
	/// </summary>
	private float cShikiFadeOutTime = 0.3f;
	private float cNekuFadeInTime = 0.3f;	
	
    public ShikiLevel2() {
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Shiki",	new StateFuncs.dStateFunc(ShikiTurn),new StateFuncs.dStateFunc(ShikiTurn_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ShikiComming",	new StateFuncs.dStateFunc(ShikiComming),new StateFuncs.dStateFunc(ShikiComming_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("FadeShikiToNeku",	new StateFuncs.dStateFunc(FadeShikiToNeku),new StateFuncs.dStateFunc(FadeShikiToNeku_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Neku",new StateFuncs.dStateFunc(NekuTurn),new StateFuncs.dStateFunc(NekuTurn_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("NekuComming",new StateFuncs.dStateFunc(NekuCommig),new StateFuncs.dStateFunc(NekuComming_Init)));
		mStateFunc.Add(new StateFuncs.StateFuncBase("End",new StateFuncs.dStateFunc(End),null));
		
		mStateFunc.SetState("Shiki");		
		
		// Both sides' big cats and small-cat streamers are built up front, and each half updates
		// only its own side's objects.
		mShikiCat = new SPEffectBigCat(true);
		mNekuCat = new SPEffectBigCat(false);

		mShikiMiniCats = new SPEffectSmallCatStreamer(true);
		mNekuMiniCats = new SPEffectSmallCatStreamer(false);
		
		// シキが最初
		mStateFunc.SetState("Shiki");
		
		mShikiBG = new SPEffectUsefulBG("01_RG_0_0");
		mShikiBG.setupStreamPatturn(cStreamSpeed, SPEffectUsefulBG.eStreamgType.LEFT);
		mNekuBG = new SPEffectUsefulBG("01_UG_0_0");
		mNekuBG.setupStreamPatturn(cStreamSpeed, SPEffectUsefulBG.eStreamgType.RIGHT);
	}
	
	//	初期化
	private void ShikiTurn_Init()
	{
		mSplashEnm = new SPEffUsefulSplashEnm();
		// The Shiki splashes are entered with the SHIKI type, while the background splash uses the
		// NEKU type.
		mSplashEnm.SplashRandEntry(cOneSplashQuantity, 94, SoundManager.eSELabel.SE_girl_SP_Lv2_01, 30.0f, SPEffectOneSplash.eEffType.SHIKI);
		mSplashBG = new SPEffUsefulSplashEnm();
		mSplashBG.SplashBGEntry(SPEffectOneSplash.eEffType.NEKU);
		
		mTime = 0.0f;
	}
	//	シキがスプラッシュ中の思考
	private void ShikiTurn()
	{
		mTime += Time.deltaTime;
		
		mShikiMiniCats.update();
		mSplashEnm.update();
		mSplashBG.update();
		mShikiBG.update();
		
		// Example: once the Shiki streamer has made 10 cats, the big cat starts moving. The
		// small-cat stream keeps running, so the count can go on to reach 20.
		if (cShikiBigCatCommingNum <= mShikiMiniCats.GetMadeNum) {
			mStateFunc.SetState("ShikiComming");
		}
	}
	
	//	荒らしが来た
	private void ShikiComming_Init()
	{
		
	}
	//	荒らしが来たが、スプラッシュはながれ続ける
	private void ShikiComming()
	{
		mTime += Time.deltaTime;
		
		mShikiCat.update();
		mShikiMiniCats.update();
		mShikiBG.update();
		mSplashEnm.update();
		mSplashBG.update();
		
		if (cShikiTurnEndNum <= mShikiMiniCats.GetMadeNum) {
			
			// フェード切り替え
			mStateFunc.SetState("FadeShikiToNeku");
			// The overlay starts as transparent white and fades to opaque white over 0.3 s;
			// FadeOutShiki runs when that fade ends.
			Global.CameraFade.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 0.0f));
			Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), cShikiFadeOutTime, FadeOutShiki);
		}
	}
	
	private void FadeShikiToNeku_Init(){
		
	}
	
	/// <summary>
	/// Keeps the Shiki objects moving under the fade until the callback swaps the halves.
	/// </summary>
	private void FadeShikiToNeku(){
		mShikiCat.update();
		mShikiMiniCats.update();
		mShikiBG.update();
		mSplashEnm.update();
		mSplashBG.update();
	}
	
	//	しきパートを抹殺してねく行きの準備をする
	private void FadeOutShiki()
	{
		// Runs under full white. The Shiki-side objects are released here, which is why Destroy
		// releases only the Neku side.
		mShikiBG.Destroy();
		mShikiCat.SpriteDestroy();
		mShikiMiniCats.Destory();
		mSplashBG.Destroy();
		mSplashEnm.Destroy();
		
		// ネクパートの用意
		mSplashEnm = new SPEffUsefulSplashEnm();
		// The Neku half reuses the same splash fields with the effect types swapped.
		mSplashEnm.SplashRandEntry(cOneSplashQuantity, 94, SoundManager.eSELabel.SE_girl_SP_Lv2_01, 30.0f, SPEffectOneSplash.eEffType.NEKU);
		mSplashBG = new SPEffUsefulSplashEnm();
		mSplashBG.SplashBGEntry(SPEffectOneSplash.eEffType.SHIKI);
		
		// Unregistered before the fade back in starts, so this swap is no longer attached to the
		// fade.
		Global.CameraFade.RemoveFadeEndFunction(FadeOutShiki);
		Global.CameraFade.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
		Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), cNekuFadeInTime);
		
		mStateFunc.SetState("Neku");	
	}
	
	// ネこ登場
	private void NekuTurn_Init()
	{
		mTime = 0.0f;
	}

	private void NekuTurn()
	{
		mTime += Time.deltaTime;
		
		mNekuBG.update();
		mNekuMiniCats.update();
		mSplashEnm.update();
		mSplashBG.update();

		// Same thresholds as the Shiki half: 10 cats bring in the Neku big cat, and 20 end the
		// half.
		if ( mNekuMiniCats.GetMadeNum >= cShikiBigCatCommingNum) {
			mStateFunc.SetState("NekuComming");
		}		
	}
	
	// ねく小が全部来た
	private void NekuComming_Init()
	{}
	
	// ねくこ来た
	private void NekuCommig()
	{
		mTime += Time.deltaTime;
		
		mNekuCat.update();
		mNekuBG.update();
		mNekuMiniCats.update();
		mSplashEnm.update();
		mSplashBG.update();
		
		if ( mNekuMiniCats.GetMadeNum >= cShikiTurnEndNum) {
			mStateFunc.SetState("End");
		}
	}
	
	// ネく終了
	private void End()
	{
		// End keeps the Neku objects moving, but UpDate already reports false once this state is
		// current.
		mNekuCat.update();
		mNekuBG.update();
		mNekuMiniCats.update();
		mSplashEnm.update();
		mSplashBG.update();
	}
	
	public	bool UpDate()
	{
		mStateFunc.Update();
		// Returns true while any state other than End is current.
		if(mStateFunc.GetStateName() != "End") return true;
		return	false;
	}
	
	/// <summary>
	/// Releases the Neku-side objects and the current splash managers; the Shiki side was released
	/// by FadeOutShiki.
	/// </summary>
	public	void Destroy()
	{
		mNekuBG.Destroy();
		mNekuCat.SpriteDestroy();
		mNekuMiniCats.Destory();
		mSplashEnm.Destroy();
		mSplashBG.Destroy();
	}
	
	public bool IsReady()
	{
		// Always ready, so the owner can start this event immediately.
		return	true;
	}
}
