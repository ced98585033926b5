/*
 * Keeps the field's noise symbols in two layers: a static table of rows in the global field
 * parameters (position, party, kind, move pattern, status, defeat flag) and a fixed array of
 * FieldNSymbol handles that show and update the live ones. The static methods rebuild that table
 * per map: fixed rows first, then random normal and forbidden rows, then flag-driven rows and an
 * optional door. They also settle the table after a battle win or escape. The component side runs
 * a small state machine: Awake registers Setup, Ready and Main, Start creates the handles, Entry
 * switches to Main, AddNSymbolS or AddNSymbol fill handles, and Leave drops back to Ready. In
 * Main, each player contact grows a chain that fills battle enemy slots, scales the luck value and
 * extends the scan wait, and handle i is read together with table row i.
 */
using System;
using UnityEngine;

/// <summary>
/// フィールドのノイズシンボルを管理するクラス
/// </summary>
public class FieldNSymbolMgr : MonoBehaviour {
	//繰越系数の上限
	private const int cMax = 10;

	/// <summary>
	/// ステート
	/// </summary>
	private StateFuncs mStateFunc = null;

	/// <summary>
	/// ノイズシンボルの配列
	/// </summary>
	FieldNSymbol[] mHdl = new FieldNSymbol[Global.NOISE_LIMIT];

	/// <summary>
	/// バトルに行くかどうか
	/// </summary>
	public bool ToBattle = false;

	/// <summary>
	///ノイズが書くプレイヤとして動いているかどうか 
	/// </summary>
	public bool ToPlayerAnim = false;

	/// <summary>
	/// 繰越系数
	/// </summary>
	private int mChain;
	/// <summary>
	/// ノイズの数
	/// </summary>
	private int mMax = 0;
	/// <summary>
	/// 取得したラック値
	/// </summary>
	private int mLuck = 0;
	/// <summary>
	/// タッチ回数
	/// </summary>
	private int mTouchCnt = 0;

	/// <summary>
	/// 本クラス
	/// </summary>
	private static FieldNSymbolMgr mFieldNSymbolMgr = null;
	/// <summary>
	/// フィールドのノイズシンボル管理クラスを返す
	/// </summary>
	/// <value>The instance.</value>
	public static FieldNSymbolMgr instance {
		// Set by Awake of the most recently woken instance, and null until one has woken.
		get { return mFieldNSymbolMgr; }
	}

	/// <summary>
	/// 起動時の処理
	/// </summary>
	private void Awake(){
		mFieldNSymbolMgr = this;

		//ステートマネージャを初期化する
		mStateFunc = new StateFuncs();
		//ステートを追加
		mStateFunc.Add(new StateFuncs.StateFuncBase("Setup", State_Setup, State_Setup_Init));
		// Ready and Main have no init callback, and Ready does nothing, so the manager idles there
		// until Entry switches to Main.
		mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", State_Ready));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Main", State_Main));
	}

	/// <summary>
	/// 終了時の処理
	/// </summary>
	public void Term(){
		//存在するノイズ分だけ動かす
		for(int i = 0 ; i < Global.NOISE_LIMIT ; ++i){
			if(mHdl[i] != null){
				// Term walks the whole array rather than stopping at mMax, so it reaches every
				// handle created in Start.
				mHdl[i].Term();
			}
		}
	}

	/// <summary>
	/// スタートの処理
	/// </summary>
	private void Start(){
		//ラック値を格納しておく
		mLuck = PlayerParam.GetPlayerParam.Neku.Luck;
		// The chain starts at 1, not 0; State_Main writes the first chained enemy into battle slot
		// 1 and compares mChain with the scan's chain maximum.
		mChain = 1;
		mMax = 0;
		mTouchCnt = 0;

		//現在マップにある情報を全部取得する
		for(int i = 0 ; i < Global.NOISE_LIMIT ; ++i){
			// Handles are allocated once for all NOISE_LIMIT slots; later code reuses them through
			// Entry and Leave and only loops up to mMax.
			mHdl[i] = new FieldNSymbol ();
		}

		// Setup switches to Ready on its first state update, which is the state IsSetupEnd
		// reports.
		mStateFunc.SetState("Setup");

	}


	/// <summary>
	/// 更新処理
	/// </summary>
	private void Update() {
		//存在するノイズ分だけ動かす
		for(int i = 0 ; i < mMax ; ++i){
			// Slots below mMax can be invalid, for example rows that AddNSymbolS skipped, so each
			// one is checked before it is updated.
			if(mHdl[i].IsInvalid()){
				continue;
			}
			mHdl[i].Update();
		}

		// The state function runs after every handle has updated for this frame.
		mStateFunc.Update();
	}

	/// <summary>
	/// コックピット用
	/// </summary>
	/// <returns><c>true</c>, if setup end was ised, <c>false</c> otherwise.</returns>
	public bool IsSetupEnd(){
		// True only while in Ready, so it turns false again once Entry switches to Main.
		return mStateFunc.GetStateName() == "Ready";
	}
	private void State_Setup_Init(){
		;
	}
	private void State_Setup(){
		mStateFunc.SetState("Ready");
	}

	private void State_Ready(){
		;
	}


	/// <summary>
	/// メイン処理
	/// </summary>
	private void State_Main(){

		//シーケンスがスキャン準備中なら処理しない
		if(FieldScan.instance.Seq_Fld_IsScanClose()){
			// While the scan is closing, no contact is processed and the chain cannot grow.
			return;
		}
		// Handle i is paired with table row i below (enmParty and type); AddNSymbolS keeps the two
		// indices in step.
		for(int i = 0 ; i < mMax ; ++i){
			if(mHdl[i].IsInvalid()){
				continue;
			}

			//プレイヤーにあたり判定
			if( mHdl[i].TaskFldNSymbol_isPlayerTouch()
			){
				
				// chainMax comes from the scan and caps mChain; once it is reached, every later
				// contact stops at the next check.
				int chainMax = FieldScan.instance.Seq_Fld_canChainMax();
				
				if(mChain >= chainMax){
					break;
				}
				if(FieldScan.instance.Seq_Fld_IsUpdownEffect()){
					break;
				}
				// Without an active encounter, contact only flags the first touched symbol, once
				// per Entry, and never grows the chain.
				if(!FieldScan.instance.Seq_Fld_IsEncount()){
					if(mTouchCnt == 0){
						mHdl[i].TaskFldNSymbol_SetFlag();
						++mTouchCnt;
					}
					break;
				}
				
				mHdl[i].TaskFldNSymbol_SetFlag();
				mHdl[i].Leave();
				
				BattleParam btlParam = BattleParam.GetBattleParam;
				// The slot index is mChain before the increment, so with mChain 1 the first
				// chained symbol fills slot 1 and the second fills slot 2.
				btlParam.EnemySet[mChain] = (mm.EMonsterSet) Global.GetFieldParam().NSymbol [i].enmParty;
				++mChain;
				// Example: with chainMax 4, the third chained symbol raises mChain to 4, the scan
				// wait is reset, and the check above blocks further contacts.
				if(mChain >= chainMax){

					//最高値に達したらスキャンを禁止にする。
					FieldScan.instance.ResetScanWait();
				}
				btlParam.Chain = mChain;
				

				//ラックを掛ける繰り越しVP取得
				int chainCnt = mChain;
				// The multiplier is clamped to cMax, so luck grows with the chain only up to ten
				// times the base.
				if(chainCnt >= cMax){
					chainCnt = cMax;
				}
				
				// Luck is recomputed from the base each time rather than accumulated. Base luck
				// 150 at chain 3 gives 450, and at chain 12 the clamp gives 1500. Base luck 1200
				// at chain 10 gives 12000, which the next check caps at 9999.
				mLuck = PlayerParam.GetPlayerParam.Neku.Luck * chainCnt;
				
				if(mLuck >= 9999){
					mLuck = 9999;
				}
				FieldLuck.instance.setLuck(mLuck);

				// Each chained symbol adds 80 to the scan wait.
				FieldScan.instance.Seq_Fld_AddScanWait(80);

				//ネガティブかどうかの判定
				if(Global.GetFieldParam().NSymbol [i].type >= (int)FieldNSymbol.NSYMBOL_KIND.DOOR + 1 &&
				   Global.GetFieldParam().NSymbol [i].type <(int) (FieldNSymbol.NSYMBOL_KIND.MAX)
				){
					// Kinds strictly above DOOR and below MAX count as negative here, and chaining
					// one marks the scan forbidden.
					FieldScan.instance.SetForbidden();
				}


				// FieldChain receives the new chain count only after all bookkeeping is done.
				FieldChain.instance.Entry(mChain);
			}
		}
	}

	/// <summary>
	/// ノイズシンボル関連のデータを初期化する
	/// </summary>
	public static void NSymbol_Global_Data_Init()
	{
		// The count must be reset first: every initializer below appends from NSymbol_TblNum, and
		// the fixed initializer writes from row 0.
		Global.GetFieldParam().NSymbol_TblNum = 0;

		// 位置固定ノイズの初期化
		S_NSymbol_Fix_Init();

		// ランダムシンボルの初期化
		S_NSymbol_Init_Rand(FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.NORMAL);		// 通常
		// Forbidden random rows follow the normal random rows, and both are bounded by
		// NOISE_LIMIT.
		S_NSymbol_Init_Rand(FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.FORBIDDEN);	// ネガティブ
		
		//フラグによるノイズ
		S_fixNoiseOfFlagKind();

		// The door row is added only on map mk004 once the road door status reaches passage value
		// 4 or higher, and it is always appended last.
		if(	Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.mk004 &&		// トンネル平地
			Global.GetFieldParam().RoadStatus[(int)FieldParam.GRE_MAIN_FLAG.ROAD_DOOR] >= (FieldMapJump.FLD_PASSAGE)4)		// ドアが開通して入れる状態か
		{
			// 出口シンボルの初期化
			S_NSymbol_Init_Door();
		}
	}

	/// <summary>
	/// //フラグによるノイズ
	/// </summary>
	public static void S_fixNoiseOfFlagKind(){
		// Each entry's position i doubles as its pig-flag index: it is read with
		// Seq_Fld_GetPigFlg(i) and stored as SetFlg so that a win sets that same flag.
		for (int i = 0; i < FieldNoiseOfFlag.fixNoiseOfFlagKindSize (); i++) {

			// numNoise is the next free row, and it is committed only by incrementing
			// NSymbol_TblNum, so a row abandoned midway is overwritten by the next one.
			int numNoise = Global.GetFieldParam().NSymbol_TblNum;
			FieldParam.FIX_NOISE_OF_FLAG_KIND noiseData = FieldNoiseOfFlag.fixNoiseOfFlagKind[i];

			//リゲインとかバトルチケットを持っていない場合は吹っ飛ばす

			if((noiseData.flag & FieldParam.FIX_NOISE_OF_FLAG_KIND.FLAG_REGAIN_FORBIDDEN)!= 0){
				// Entries marked FLAG_REGAIN_FORBIDDEN appear only while this item check passes.
				if(!ParameterUtility.CheckItemHave(712, 1, 0)){
					continue;
				}
			}


			// The entry applies only on its own map and when the current chapter lies in
			// startChapter..endChapter, both ends included.
			if( (int)noiseData.map == Global.GetFieldParam().FldMap &&
			    (int)noiseData.startChapter <= (int)PlayerParam.GetPlayerParam.ChapterID
			    && (int)PlayerParam.GetPlayerParam.ChapterID <= (int)noiseData.endChapter
			    ){

				// A set pig flag means this entry has been defeated before.
				if(Global.GetFieldParam().Seq_Fld_GetPigFlg(i)){

					//一回倒してたらNPZになる
					if(FieldNoiseOfFlag.fixNoiseOfFlagKind[i].party == 190){
						// After defeat, only an entry whose party is 190 is replaced: a random
						// normal symbol takes its spot, moves randomly and sets no flag. Other
						// defeated entries add nothing.
						Global.GetFieldParam().NSymbol[numNoise].x = noiseData.x;
						Global.GetFieldParam().NSymbol[numNoise].y = noiseData.y;

						Global.GetFieldParam().NSymbol[numNoise].enmParty = FieldMapEnmSet.FLD_GetEnmParty ( FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.NORMAL );
						// With no random party available the row is abandoned; TblNum is not
						// incremented, so the x and y written above get overwritten.
						if( Global.GetFieldParam().NSymbol[numNoise].enmParty == -1 ) continue;
							

						Global.GetFieldParam().NSymbol[numNoise].status = 1;			//生きている

						Global.GetFieldParam().NSymbol[numNoise].type = (int)FieldBtlEnmSmb.Fld_BtlEnmSmb_GetSymbolKind ( Global.GetFieldParam().NSymbol[numNoise].enmParty );
						Global.GetFieldParam().NSymbol[numNoise].move = (int)FieldNSymbol.FLD_NSYMBOL_MOVE.RANDOM;					//ランダム移動
						Global.GetFieldParam().NSymbol[numNoise].SetFlg = uint.MaxValue;				//倒したときに入れるフラグの値
						Global.GetFieldParam().NSymbol[numNoise].flagType = 0;			//1なら豚フラグ
						
						Global.GetFieldParam().NSymbol_TblNum = Global.GetFieldParam().NSymbol_TblNum + 1;
					}
					
				}else{
					// An undefeated entry is placed with its own party and waits in place.
					Global.GetFieldParam().NSymbol[numNoise].x = noiseData.x;
					Global.GetFieldParam().NSymbol[numNoise].y = noiseData.y;
					
					Global.GetFieldParam().NSymbol[numNoise].status = 1;			//生きている
					Global.GetFieldParam().NSymbol[numNoise].enmParty = noiseData.party;
					Global.GetFieldParam().NSymbol[numNoise].type = (int)FieldBtlEnmSmb.Fld_BtlEnmSmb_GetSymbolKind ( noiseData.party );
					Global.GetFieldParam().NSymbol[numNoise].move = (int)FieldNSymbol.FLD_NSYMBOL_MOVE.WAIT;							//待機
					
					
					FieldNSymbol.NSYMBOL_KIND type = (FieldNSymbol.NSYMBOL_KIND)Global.GetFieldParam().NSymbol[numNoise].type;
					
					// Kinds from PLAYER up to DOOR (exclusive) get no defeat flag. Every other
					// kind stores index i with flagType 1, so NSymbol_Global_Data_Win sets pig
					// flag i.
					if(FieldNSymbol.NSYMBOL_KIND.PLAYER <= type && type < FieldNSymbol.NSYMBOL_KIND.DOOR)	//豚じゃないとき
					{
						Global.GetFieldParam().NSymbol[numNoise].SetFlg = uint.MaxValue;				//倒したときに入れるフラグの値
						Global.GetFieldParam().NSymbol[numNoise].flagType = 0;			//1なら豚フラグ
					}
					else
					{
						Global.GetFieldParam().NSymbol[numNoise].SetFlg = (uint)i;				//倒したときに入れるフラグの値
						Global.GetFieldParam().NSymbol[numNoise].flagType = 1;			//入れるフラグの種類
					}
					
					Global.GetFieldParam().NSymbol_TblNum = Global.GetFieldParam().NSymbol_TblNum + 1;
				}
			}
		}
	}

	/// <summary>
	/// 位置固定ノイズの初期化
	/// </summary>
	public static void S_NSymbol_Fix_Init()
	{
		// CheckReloadFixNoise runs only when no table is loaded; if it assigns none either, no
		// fixed rows are added and NSymbol_TblNum stays as it was.
		if( Global.GetFieldParam().FixNoiseDataTbl == null && CheckReloadFixNoise()==false)
		{
			return;
		}
		int targetMapTbl;
		// The search has no upper bound, so the table must end with an entry whose mapNum is
		// IMD_MAX; reaching it returns with no fixed rows added.
		for( targetMapTbl = 0;; targetMapTbl++ )
		{
			if( Global.GetFieldParam().FixNoiseDataTbl[targetMapTbl].mapNum == FieldMap.eIdx.IMD_MAX )
			{
				return;
			}
			else if ( (int)Global.GetFieldParam().FixNoiseDataTbl[targetMapTbl].mapNum == Global.GetFieldParam().FldMap &&
				FieldManager.Seq_Fld_GetBitFlgAnd( Global.GetFieldParam().FixNoiseDataTbl[targetMapTbl].checkBitFlg ) == Global.GetFieldParam().FixNoiseDataTbl[targetMapTbl].equalBitFlg)
			{
				// The first entry for this map wins when its checkBitFlg bits, ANDed with the
				// field flags, equal equalBitFlg, so table order sets priority.
				break;
			}
		}
		int i, tblNum = Global.GetFieldParam().FixNoiseDataTbl[targetMapTbl].fixTblSize;
		FixNoiseTbl[]	fixTbl = Global.GetFieldParam().FixNoiseDataTbl[targetMapTbl].fixTbl;
		for( i=0; i<tblNum; i++ )
		{
			// enmParty -1 asks for a random normal party at a fixed position; if none is
			// available, filling stops and the remaining rows are dropped.
			if( fixTbl[i].enmParty == -1 )
			{
				Global.GetFieldParam().NSymbol[i].enmParty = FieldMapEnmSet.FLD_GetEnmParty ( FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.NORMAL );
				if( Global.GetFieldParam().NSymbol[i].enmParty == -1 ) break;
			}
			else
			{
				Global.GetFieldParam().NSymbol[i].enmParty = fixTbl[i].enmParty;
			}
			Global.GetFieldParam().NSymbol[i].x = fixTbl[i].x;
			Global.GetFieldParam().NSymbol[i].y = fixTbl[i].y;
			Global.GetFieldParam().NSymbol[i].SetFlg = fixTbl[i].SetFlg;
			// Fixed rows use field flags, never pig flags.
			Global.GetFieldParam().NSymbol[i].flagType = 0;
			Global.GetFieldParam().NSymbol[i].status = 1;
			Global.GetFieldParam().NSymbol[i].type = (int)FieldBtlEnmSmb.Fld_BtlEnmSmb_GetSymbolKind( Global.GetFieldParam().NSymbol[i].enmParty );
			Global.GetFieldParam().NSymbol[i].move = (int)FieldNSymbol.FLD_NSYMBOL_MOVE.WAIT;
			// Every kind below PIG is shifted by NEG, so fixed-position symbols of these
			// kinds are placed as their negative counterparts.
			if(Global.GetFieldParam().NSymbol[i].type < (int)FieldNSymbol.NSYMBOL_KIND.PIG)//豚じゃないとき
			{
				Global.GetFieldParam().NSymbol[i].type = Global.GetFieldParam().NSymbol[i].type + (int)FieldNSymbol.NSYMBOL_KIND.NEG;
			}
			
			// A row whose defeat flag is already set stays in the table with status 0, so it still
			// counts toward NSymbol_TblNum and toward the total in NSymbol_Global_GetLivePer.
			if(Global.GetFieldParam().NSymbol[i].SetFlg!=uint.MaxValue && FieldManager.Seq_Fld_GetFlg( (int)fixTbl[i].SetFlg) )
			{
				Global.GetFieldParam().NSymbol[i].status = 0;	// 倒した判定(何もしてないのと同じ)
			}
		}
		// i is the number of rows filled, which is fewer than fixTblSize when random parties ran
		// out.
		Global.GetFieldParam().NSymbol_TblNum = i;
	}

	/// <summary>
	/// 指定種類の存在個数分、座標も種類もランダムに初期化する
	/// </summary>
	/// <param name="inKind">種類</param>
	public static void S_NSymbol_Init_Rand( FieldNoiseSymbolCnt.SYMBOL_CNT_KIND inKind )
	{
		int i, nextNum, max;
		nextNum = Global.GetFieldParam().NSymbol_TblNum;
		// max is the current count plus this kind's symbol count, clamped to NOISE_LIMIT; for
		// example, 5 existing rows plus 8 random symbols fill rows 5 to 12.
		max = Global.GetFieldParam().NSymbol_TblNum + FieldNoiseSymbolCnt.Fld_NoiseSymbolKindCnt( inKind );
		if( max >= Global.NOISE_LIMIT ) max = Global.NOISE_LIMIT;
		UnityEngine.Rect rect = FieldDef.GetCamFrame((int)FieldMap.IdxToNo((FieldMap.eIdx)Global.GetFieldParam().FldMap));
		// The spawn area is the camera frame grown by 480 on each horizontal side and 240 on each
		// vertical side; a frame at x 0 with width 960 yields x from -480 to 1440.
		rect.width += 960.0f;
		rect.height += 480.0f;
		rect.x -= 480.0f;
		rect.y -= 240.0f;
		for( i=nextNum; i<max; i++ )
		{
			Global.GetFieldParam().NSymbol[i].enmParty = FieldMapEnmSet.FLD_GetEnmParty( inKind );
			// Running out of parties ends the loop early, and TblNum then counts only the rows
			// filled.
			if( Global.GetFieldParam().NSymbol[i].enmParty == -1 ) break;
			// The float overload of Random.Range returns a value within both bounds, and the int
			// cast truncates toward zero.
			Global.GetFieldParam().NSymbol[i].x = (int)UnityEngine.Random.Range( rect.x, rect.x + rect.width );
			Global.GetFieldParam().NSymbol[i].y = (int)UnityEngine.Random.Range( rect.y, rect.y + rect.height );
			Global.GetFieldParam().NSymbol[i].status = 1;
			Global.GetFieldParam().NSymbol[i].type = (int)FieldBtlEnmSmb.Fld_BtlEnmSmb_GetSymbolKind( Global.GetFieldParam().NSymbol[i].enmParty );
			Global.GetFieldParam().NSymbol[i].move = (int)FieldNSymbol.FLD_NSYMBOL_MOVE.RANDOM;
			Global.GetFieldParam().NSymbol[i].SetFlg = uint.MaxValue;
			Global.GetFieldParam().NSymbol[i].flagType = 0;
		}
		Global.GetFieldParam().NSymbol_TblNum = i;
    }

	/// <summary>
	/// ネガティブかどうか
	/// </summary>
	/// <param name="inKind">種類</param>
	/// <returns>The negative.</returns>
	public static bool S_isNegative(FieldNSymbol.NSYMBOL_KIND inKind){
		// The range is half-open: NEG counts as negative and MAX does not.
		if(	FieldNSymbol.NSYMBOL_KIND.NEG <= inKind && inKind < FieldNSymbol.NSYMBOL_KIND.MAX){
			return true;;
		}

		return false;

	}

	/// <summary>
	/// 他のノイズが残っているか
	/// </summary>
	/// <returns><c>true</c>, if not pig live was ised, <c>false</c> otherwise.</returns>
	private static bool S_isNotPigLive(){
		
		// Only filled rows are scanned, and only rows with status 1 count as alive.
		for(int i = 0 ; i < Global.GetFieldParam().NSymbol_TblNum ; ++i){
			
			// 豚以外の生存を確かめる
			if(Global.GetFieldParam().NSymbol[i].status == 1 ){	
				if(Global.GetFieldParam().NSymbol[i].type != (int)FieldNSymbol.NSYMBOL_KIND.PIG){
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// 豚ノイズを出現させてよいかどうかのチェック
	/// </summary>
	/// <returns><c>true</c>, if pig dell check was ised, <c>false</c> otherwise.</returns>
	/// <param name="inIdx">インデックス</param>
	public static bool S_isPigDellCheck(int inIdx){
		
		//豚じゃないとき
		if(Global.GetFieldParam().NSymbol[inIdx].type != (int)FieldNSymbol.NSYMBOL_KIND.PIG){
			return false;
	}
		
		//エリアの外にある場合
		if(Global.GetFieldParam().FldMap < (int)FieldMap.eIdx.mk001 ||
		   (int)FieldMap.eIdx.mk013 < Global.GetFieldParam().FldMap){
			// Outside maps mk001 to mk013 (inclusive), a pig is never held back.
			return false;
		}
		
		// Inside that range, a pig is held back while any non-pig row is alive, so it appears only
		// after the other symbols are defeated.
		return S_isNotPigLive();
			
	}
	/// <summary>
	/// 出口シンボルの初期化
	/// </summary>
	public static void S_NSymbol_Init_Door()
	{
		// The door is appended at the next free row with party 0, at fixed position 460, 760.
		int nextNum = Global.GetFieldParam().NSymbol_TblNum;

		Global.GetFieldParam().NSymbol[nextNum].enmParty = 0;
		Global.GetFieldParam().NSymbol[nextNum].x = 460;
		Global.GetFieldParam().NSymbol[nextNum].y = 760;
		Global.GetFieldParam().NSymbol[nextNum].status = 1;
		Global.GetFieldParam().NSymbol[nextNum].type = (int)FieldNSymbol.NSYMBOL_KIND.DOOR;
		Global.GetFieldParam().NSymbol[nextNum].move = (int)FieldNSymbol.FLD_NSYMBOL_MOVE.WAIT;
		Global.GetFieldParam().NSymbol[nextNum].SetFlg = uint.MaxValue;
		Global.GetFieldParam().NSymbol[nextNum].flagType = 0;

		Global.GetFieldParam().NSymbol_TblNum++;

    }

	/// <summary>
	/// フラグによるノイジェンを出現させていいかチェック
	/// </summary>
	/// <returns><c>true</c>, if it is fix noise of flag kind, <c>false</c> otherwise.</returns>
	public static bool S_fixNoiseIsPig( ){
		// Uses the same eligibility rules as S_fixNoiseOfFlagKind, and also skips FLAG_REGAIN
		// entries and already defeated ones. It returns true at the first eligible entry whose
		// party maps to the PIG kind.
		for (int i = 0; i < FieldNoiseOfFlag.fixNoiseOfFlagKindSize (); i++) {
			
			//倒したら出てきてほしくない
			if((FieldNoiseOfFlag.fixNoiseOfFlagKind[i].flag & FieldParam.FIX_NOISE_OF_FLAG_KIND.FLAG_REGAIN) !=0){
				continue;
			}
			
			//リゲインとかバトルチケットを持っていない場合は吹っ飛ばす
			if((FieldNoiseOfFlag.fixNoiseOfFlagKind[i].flag & FieldParam.FIX_NOISE_OF_FLAG_KIND.FLAG_REGAIN_FORBIDDEN)!= 0){
				if(!ParameterUtility.CheckItemHave(712, 1, 0)){
					continue;
				}
			}

			if(FieldNoiseOfFlag.fixNoiseOfFlagKind[i].map == (FieldMap.eIdx)Global.GetFieldParam().FldMap &&
			   FieldNoiseOfFlag.fixNoiseOfFlagKind[i].startChapter <= PlayerParam.GetPlayerParam.ChapterID
			   && PlayerParam.GetPlayerParam.ChapterID <= FieldNoiseOfFlag.fixNoiseOfFlagKind[i].endChapter
			   ){
				//一回倒したノイズは出ない
				if(Global.GetFieldParam().Seq_Fld_GetPigFlg(i)){
					continue;
				}

				if(FieldBtlEnmSmb.Fld_BtlEnmSmb_GetSymbolKind(FieldNoiseOfFlag.fixNoiseOfFlagKind[i].party) ==
					FieldNSymbol.NSYMBOL_KIND.PIG
				   )
				{
					return true;
				}


			}
		}

		return false;
	}

	/// <summary>
	/// ノイズとのバトルが終わった直後にノイズシンボルのデータを更新する処理
	/// </summary>
	public static void NSymbol_Global_Data_Win()
	{
		int i;
		int maxNSymbol = 0;
		for( i=0; i<Global.GetFieldParam().NSymbol_TblNum; i++ )
		{
			// Status 2 rows are the ones just fought, and each one becomes 0.
			if( Global.GetFieldParam().NSymbol[i].status == 2 )
			{
				Global.GetFieldParam().NSymbol[i].status = 0;		// 倒した判定

				// ななくさ戦1回勝利をカウント
				maxNSymbol++;
				// The per-map battle counter advances only on the tracked map, and only when the
				// tracked kind is MAX (any kind) or equals this row's type.
				if( Global.GetFieldParam().NSymbol_BattleCntMap == Global.GetFieldParam().FldMap )
				{
					if( Global.GetFieldParam().NSymbol_BattleCntKind == (int)FieldNSymbol.NSYMBOL_KIND.MAX || 
						Global.GetFieldParam().NSymbol_BattleCntKind == Global.GetFieldParam().NSymbol[i].type )	// 倒すタイプ指定なし　OR　指定したノイズを倒した
					{
						Global.GetFieldParam().NSymbol_BattleCnt++;
					}
				}

				// フラグ管理
				if( Global.GetFieldParam().NSymbol[i].flagType == 1 )
				{
					// flagType 1 rows set the pig flag by index; other rows set a field flag
					// unless SetFlg is uint.MaxValue, which means no flag.
					Global.GetFieldParam().Seq_Fld_SetPigFlg( (int)Global.GetFieldParam().NSymbol[i].SetFlg );
				}
				else if( Global.GetFieldParam().NSymbol[i].SetFlg != uint.MaxValue )
				{
					FieldManager.Seq_Fld_SetFlg( (int)Global.GetFieldParam().NSymbol[i].SetFlg );
				}
			}
		}
		// NSymbol_Chain keeps the most rows defeated in a single win; a previous best of 2 and a
		// win over 3 rows store 3.
		if( maxNSymbol >= Global.GetFieldParam().NSymbol_Chain )
		{
			// 戦闘勝利数が過去最大ならカウント更新
			Global.GetFieldParam().NSymbol_Chain = maxNSymbol;
		}
	}

	/// <summary>
	/// ノイズが豚かどうか
	/// </summary>
	/// <returns><c>true</c>, if is pig was noise_ ised, <c>false</c> otherwise.</returns>
	public static bool NSymbol_isPig(){
	
		return S_fixNoiseIsPig();
	}

	/// <summary>
	/// ノイズシンボルのデータを逃げた直後の処理
	/// </summary>
	public static void NSymbol_Global_Data_Escape()
	{
		for(int i=0; i<Global.GetFieldParam().NSymbol_TblNum; i++)
		{
			if( Global.GetFieldParam().NSymbol[i].status == 2 )
			{
				// Escaping returns status 2 rows to alive so they appear again.
				Global.GetFieldParam().NSymbol[i].status = 1;	// 倒してない判定
			}
		}
	}

	
	/// <summary>
	/// 生存しているノイズのパーセント取得
	/// </summary>
	/// <returns>ノイズであればパーセント、特殊マップならー１</returns>
	public static int NSymbol_Global_GetLivePer()
	{
		// シンボルがない場合
		if( Global.GetFieldParam().NSymbol_TblNum == 0 ) return 0;

		int i;
		int dieNum=0;
		for( i=0; i<Global.GetFieldParam().NSymbol_TblNum; i++ )
		{
			// Alive rows are counted in dieNum, while the divisor counts every filled row,
			// defeated ones included.
			if( Global.GetFieldParam().NSymbol[i].status == 1 )
			{
				FieldNSymbol.NSYMBOL_KIND kind = (FieldNSymbol.NSYMBOL_KIND)Global.GetFieldParam().NSymbol[i].type;
				if(		FieldNSymbol.NSYMBOL_KIND.PLAYER <= kind && kind < FieldNSymbol.NSYMBOL_KIND.DOOR )
				{
					// Any alive row of a kind from PLAYER up to DOOR (exclusive) makes the whole
					// map report -1.
					return -1;	//特殊マップの場合
				}
				dieNum++;
			}
		}
		// Integer percentage of alive rows: 3 alive out of 8 gives 300 / 8 = 37.
		return dieNum*100 / Global.GetFieldParam().NSymbol_TblNum;	// 生存している数の割合
	}

	/// <summary>
	/// シブヤコックピット画面のアンテナ用
	/// </summary>
	public static void S_cockpit_Anntena()
	{
	}
	/// <summary>
	/// 登録
	/// </summary>
	public void Entry(){
		
		// Repeats the resets done in Start, so each entry begins at chain 1 with the base luck.
		mLuck = PlayerParam.GetPlayerParam.Neku.Luck;

		mMax = 0;
		mTouchCnt = 0;
		mChain = 1;

		// The battle chain is reset to match mChain.
		BattleParam.GetBattleParam.Chain = 1;

		FieldLuck.instance.Entry(mLuck);
		// mMax is 0 at this point; AddNSymbolS or AddNSymbol fill the handles afterwards.
		mStateFunc.SetState("Main");

	}

	/// <summary>
	/// 抜ける
	/// </summary>
	public void Leave(){
		FieldChain.instance.Leave();
		FieldLuck.instance.Leave();
		//存在するノイズ分だけ動かす
		for(int i = 0 ; i < mMax ; ++i){
			if(mHdl[i].IsInvalid()){
				continue;
			}
			mHdl[i].Leave();
		}
		// With mMax at 0, Update and State_Main skip every handle, and Ready stops contact
		// processing.
		mMax = 0;
		
		mStateFunc.SetState("Ready");
	}

	/// <summary>
	/// 指定したもの以外を消す
	/// </summary>
	/// <param name="inKind"></param>
	public void S_LeaveDifferKind(FieldNSymbol.NSYMBOL_KIND inKind){
		// Keeps only symbols in the triggered symbol's category (pig, negative, or other), pairing
		// handle i with row i.
		for (int i = 0; i < mMax; ++i) {

			if(inKind == FieldNSymbol.NSYMBOL_KIND.PIG){
				if(Global.GetFieldParam().NSymbol[i].type != (int)FieldNSymbol.NSYMBOL_KIND.PIG){
					mHdl[i].Leave();
				}
			}else if(S_isNegative(inKind)){
				if(!S_isNegative((FieldNSymbol.NSYMBOL_KIND)Global.GetFieldParam().NSymbol[i].type)){
					mHdl[i].Leave();
				}
			}else{

				if(Global.GetFieldParam().NSymbol[i].type == (int)FieldNSymbol.NSYMBOL_KIND.PIG ||
				   S_isNegative((FieldNSymbol.NSYMBOL_KIND)Global.GetFieldParam().NSymbol[i].type)){
					mHdl[i].Leave();
				}
			}
		}

	}

	/// <summary>
	/// 指定したノイズタスクを実行状態に
	/// </summary>
	/// <param name="inIdx"></param>
	public void S_SetTrg(int inIdx){
		// The index is stored before the handle is triggered, so it is already set for anything
		// reading NSymbol_TrigerIdx.
		Global.GetFieldParam().NSymbol_TrigerIdx = inIdx;
		mHdl[inIdx].TaskFldNSymbol_SetTrigger();
		
		// A door trigger skips the luck display, the removal of other kinds and the forbidden
		// check.
		if(Global.GetFieldParam().NSymbol[inIdx].type != (int)FieldNSymbol.NSYMBOL_KIND.DOOR){
			FieldLuck.instance.setIsDisp(true);
			
			S_LeaveDifferKind((FieldNSymbol.NSYMBOL_KIND)Global.GetFieldParam().NSymbol[inIdx].type);
			
			//ネガティブかどうかの判定
			if(Global.GetFieldParam().NSymbol [inIdx].type >= (int)FieldNSymbol.NSYMBOL_KIND.DOOR + 1 &&
			   Global.GetFieldParam().NSymbol [inIdx].type <(int) (FieldNSymbol.NSYMBOL_KIND.MAX)
			   ){
				FieldScan.instance.SetForbidden();
			}
			
		}
	}
	
	/// <summary>
	/// 触っているかのチェック1
	/// </summary>
	/// <returns><c>true</c>, if 触っている check was taskned, <c>false</c> otherwise.</returns>
	public bool TaskFldNSymbolMgr_isTouch()
	{	
		//まずステータスがタッチ情報になっているか確認
		for(int i = 0 ; i < mMax; ++i){
			if(mHdl[i].IsInvalid()){
				continue;
			}
						
			// First pass: a row already at status 2 takes priority over any new touch, and the
			// first such row is triggered.
			if(Global.GetFieldParam().NSymbol[i].status == 2){
				S_SetTrg(i);
				return true;
			}
		}

		//フィールドに触っていたらそれを優先する（２箇所同時に押すのはナシでOK）
		if(FieldManager.instance.Seq_Fld_IsFldTouch()){
			// A field or badge touch wins over symbol touches, so only one touch is handled at a
			// time.
			return false;
		}

		//バッジに触っていたらそれを優先する
		if(FieldBadge.instance.IsTouch()){
			return false;
		}

		//それでもなければタッチの判定
		for(int i = 0 ; i < mMax; ++i){
			if(mHdl[i].IsInvalid()){
				continue;
			}
						
			// Last pass: the first valid handle that reports a touch is triggered.
			if(mHdl[i].TaskFldNSymbol_isTouch()){
				S_SetTrg(i);
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// 生きているノイズを抜けさせる
	/// </summary>
	public void TaskFldNSymbolMgr_LeaveLive()
	{	

		//生きていたら抜けさせる
		for(int i = 0 ; i < mMax ; ++i){
			if(mHdl[i].IsInvalid()){
				continue;
			}

			
			// Only alive rows leave; status 2 rows keep their handles.
			if(Global.GetFieldParam().NSymbol[i].status == 1){
				mHdl[i].Leave();
			}
		}

	}
	/// <summary>
	/// 現在地のノイズパターンをリストに入れる
	/// </summary>
	/// <param name="inIsMapPos">マップ遷移後の開始地点かどうか</param>
	public void AddNSymbolS(bool inIsMapPos)
	{

		//現在マップにある情報を全部取得する
		for(int i = 0 ; i < Global.GetFieldParam().NSymbol_TblNum ; ++i, ++mMax){

			//豚ノイズとして活性化させてよくない判定
			if(S_isPigDellCheck(i)){
				// continue still advances mMax in the loop header, so handle and row indices stay
				// equal. Starting from mMax 0, row 3 goes into handle 3 even when row 1 was
				// skipped.
				continue;
			}

			
			//生きていたら、ノイズ初期化
			if(Global.GetFieldParam().NSymbol[i].status == 1){
				
				// Once mMax reaches NOISE_LIMIT, the remaining rows get no handle.
				if(mMax >= Global.NOISE_LIMIT){
					
					return;
				}


				// Only alive rows get an Entry call; handles for other rows are left as they are.
				Vector2 pos = new Vector2((float)Global.GetFieldParam().NSymbol[i].x, (float)Global.GetFieldParam().NSymbol[i].y);
				FieldNSymbol.NSYMBOL_KIND kind = (FieldNSymbol.NSYMBOL_KIND)Global.GetFieldParam().NSymbol[i].type;					
				int move = Global.GetFieldParam().NSymbol[i].move;
				//追加
				mHdl[mMax].Entry (pos ,kind, (FieldNSymbol.FLD_NSYMBOL_MOVE)move , 0, true, i, false);
			}
		}
	}



	/// <summary>
	/// 現在地のラック値を取得する
	/// </summary>
	/// <returns>ラック値</returns>
	public int TaskFldNSymbolMgr_GetLuck(){
		// Holds the value last set by Start, Entry or the chain update in State_Main.
		return mLuck;
	}
	/// <summary>
	/// ノイズ追加
	/// </summary>
	/// <returns>追加に成功したかどうか</returns>
	/// <param name="inX">座標X</param>
	/// <param name="inY">Y</param>
	/// <param name="inParty">ﾊﾟｰﾃｨｰno</param>
	/// <param name="inMove">移動ﾊﾟﾀｰﾝ</param>
	/// <param name="inFlag">倒したときに立てるﾌﾗｸﾞ</param>
	/// <param name="inIsSetBattleFlag">バトル開始時に立てる場合はtrue</param>
	public bool AddNSymbol( int inX, int inY, int inParty, int inMove, int inFlag, bool inIsSetBattleFlag = false)
	{
		
		if(mMax >= Global.NOISE_LIMIT){
			
			return false;
		}

		// Party 0 asks for a random normal party, falling back to party 1 when none is available.
		if(inParty == 0)
		{
			inParty = FieldMapEnmSet.FLD_GetEnmParty( FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.NORMAL );
			if(inParty == -1) inParty = 1;
		}

		FieldNSymbol.NSYMBOL_KIND type = FieldBtlEnmSmb.Fld_BtlEnmSmb_GetSymbolKind ( inParty );
		// FOLLOW symbols of kinds below PIG are shifted by NEG, as fixed rows are.
		if(inMove == (int)FieldNSymbol.FLD_NSYMBOL_MOVE.FOLLOW){
			if(type < FieldNSymbol.NSYMBOL_KIND.PIG){
				type += (int)FieldNSymbol.NSYMBOL_KIND.NEG;
			}
		}
		Vector2 pos = new Vector2(inX, inY);
		mHdl[mMax].Entry( pos, type, (FieldNSymbol.FLD_NSYMBOL_MOVE)inMove, inFlag, false, -1, inIsSetBattleFlag );
		// The table row is written at mMax, the same index as the handle; NSymbol_TblNum is left
		// unchanged.
		Global.GetFieldParam().NSymbol[mMax].enmParty = inParty;
		Global.GetFieldParam().NSymbol[mMax].status = 1;
		Global.GetFieldParam().NSymbol[mMax].type = (int)type;
		Global.GetFieldParam().NSymbol[mMax].move = inMove;
		Global.GetFieldParam().NSymbol[mMax].x = inX;
		Global.GetFieldParam().NSymbol[mMax].y = inY;
		Global.GetFieldParam().NSymbol[mMax].flagType = 0;
		Global.GetFieldParam().NSymbol[mMax].SetFlg = uint.MaxValue;
		mMax++;
		return true;
	}


	/// <summary>
	/// チャプターのフラグによって位置固定ノイズのテーブルを差し替えられるかどうか
	/// </summary>
	/// <returns><c>true</c>, if the table was replaced, <c>false</c> otherwise.</returns>
	private static bool CheckReloadFixNoise(){
		// Within a chapter, later flag checks overwrite earlier ones, so the last set flag picks
		// the table; on Beat_Day4 with flags 4 and 7 set, B4_03 is used.
		PlayerParam.eChapterType chapter = PlayerParam.GetPlayerParam.ChapterID;
		bool isReload = false;

		if(chapter == PlayerParam.eChapterType.Shiki_Day2){
			if(ChapterStub.isFlagON(33)){
				Global.GetFieldParam().FixNoiseDataTbl = ChapterE2.FixNoiseDataE2_01;
				isReload = true;
			}
			if(ChapterStub.isFlagON(42)){
				Global.GetFieldParam().FixNoiseDataTbl = ChapterE2.FixNoiseDataE2_02;
				isReload = true;
			}
		}else if(chapter == PlayerParam.eChapterType.Shiki_Day5){
			if(ChapterStub.isFlagON(5)){
				Global.GetFieldParam().FixNoiseDataTbl = ChapterE5.FixNoiseDataE5_01;
				isReload = true;
			}
			if(ChapterStub.isFlagON(9)){
				Global.GetFieldParam().FixNoiseDataTbl = ChapterE5.FixNoiseDataE5_02;
				isReload = true;
			}
		}else if(chapter == PlayerParam.eChapterType.Joshua_Day7){
			if(ChapterStub.isFlagON(3)){
				Global.GetFieldParam().FixNoiseDataTbl = ChapterR7.FixNoiseDataR7_01;
				isReload = true;
			}
			if(ChapterStub.isFlagON(5)){
				Global.GetFieldParam().FixNoiseDataTbl = ChapterR7.FixNoiseDataR7_02;
				isReload = true;
			}
		}else if(chapter == PlayerParam.eChapterType.Beat_Day4){
			if(ChapterStub.isFlagON(4)){
				Global.GetFieldParam().FixNoiseDataTbl = ChapterB4.FixNoiseDataB4_01;
				isReload = true;
			}
			if(ChapterStub.isFlagON(6)){
				Global.GetFieldParam().FixNoiseDataTbl = ChapterB4.FixNoiseDataB4_02;
				isReload = true;
			}
			if(ChapterStub.isFlagON(7)){
				Global.GetFieldParam().FixNoiseDataTbl = ChapterB4.FixNoiseDataB4_03;
				isReload = true;
			}
		}

		// True when any table was assigned; S_NSymbol_Fix_Init then reads the table set here.
		return isReload;
	}

	/// <summary>
	/// 位置固定ノイズのデータ
	/// </summary>
	public class FixNoiseTbl {
		/// <summary>
		/// One fixed-position row: SetFlg uint.MaxValue means no defeat flag, and enmParty -1 means
		/// a random normal party.
		/// </summary>
		public int x;
		public int y;
		public uint SetFlg;
		public int enmParty;

		public FixNoiseTbl(int inX, int inY, uint inFlg, int inParty){
			x = inX;
			y = inY;
			SetFlg = inFlg;
			enmParty = inParty;
		}
	}

	/// <summary>
	/// ノイズ発生時のデータ
	/// </summary>
	public class FixNoiseData{
		/// <summary>
		/// mapNum IMD_MAX marks the end of a table. checkBitFlg is ANDed with the field flags and
		/// must equal equalBitFlg for the entry to apply, and only the first fixTblSize rows of
		/// fixTbl are read.
		/// </summary>
		public FieldMap.eIdx mapNum;
		public uint checkBitFlg;
		public uint equalBitFlg;
		public int fixTblSize;
		public FixNoiseTbl[]	fixTbl;

		public FixNoiseData(FieldMap.eIdx inMapNum, uint inCheckBitFlg, uint inEqualBitFlg, int inFixTblSize,
		                    FixNoiseTbl[] inFixTbl){
			mapNum = inMapNum;
			checkBitFlg = inCheckBitFlg;
			equalBitFlg = inEqualBitFlg;
			fixTblSize = inFixTblSize;
			fixTbl = inFixTbl;
		}
	}

}
