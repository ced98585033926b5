/*
 * Plays the scripted attack by the two reapers on the player. The sequence runs as a small state
 * machine: player setup, reaper setup, a table-driven scratch effect, a short knock-back, and an
 * end state. The constructor registers the states, measures the camera rect and loads the effect
 * sprite. Each UpDate builds a black background on its first call, then advances the state
 * machine, moves enemies into position, and redraws the player and both reapers from their screen
 * positions. UpDate returns false once the "End" state is reached, and Destroy releases every
 * sprite this class created.
 */
using UnityEngine;

/// <summary>
///
/// 死神戦レベルスクリプト
/// 
/// </summary>
public class ShinigamiLevel : Updater{
	/// <summary>
	/// Bundles a sprite with its name and screen-space position; the position is converted to world
	/// space at draw time.
	/// </summary>
	public struct BtlFeat30Sprite{
		public PackedSprite anm;
		public string name;
		public Vector2 ScreenPosition{get;set;}
	};
	private const float LIGHTBALL_INTERVAL = 5.0f;
	// 出現最大数
	private const int LIGHTBALL_MAX = 48;
	private const float LIGHTBALL_LOOP = 48.0f;
	private const int NUM_SHOW_CHARA = 30;
	private const int ATTACK_WAIT = 8;
	
	// おす死神
	// 「Boss15b」
	private const string cOsuSpriteAdress	= "Prefabs/Boss/Boss15b";
	// めす死神
	// 「Boss16b」
	private const string cMesuSpriteAdress	= "Prefabs/Boss/Boss16b";
	private const int	cNekuDamageNum = 41;
	private const int	cNekuIdleNum = 27;
	private const int	cNekuBigDamage = 34;
	private const int	TAMA_MAX = 10;
	// 規定値
	// 待機ネタ
	private const int PLY_IDOL = 27;
	// 死神から攻撃食らう演出
	private const int PLY_DAMAGE = 41;
	private const int FLY_DAMAGE_BIG = 34;
	// アニメーションINDEX
	private const int IDLE = 0;
	private const int DAMAGE = 1;
	
	// 死神おす
	private const int	OSU_ANM_IDEX = 0; // 登場指定時点で固定
	
	// 死神めす
	private const int	MESU_ANM_INDEX = 0; // 登場指定時点で固定
	
	/// <summary>
	/// Each row of scr_tbl names an effect clip, how long to hold it, and the player animation to
	/// show meanwhile. For example, 'A' builds the clip name "30_ug_0_3a".
	/// </summary>
	public struct SCR_ANM{
		public string	name;
		public char	ch;
		public int	frame;		//再生フレーム
		public int	ply_stat;	//プレイヤーの終了ステータス
		public SCR_ANM( char inNum,  int in_frame, int in_ply_stat){
			ch = inNum;
			name = "30_ug_0_3"+char.ToLower(inNum);
			frame = in_frame;
			ply_stat = in_ply_stat;
		}
	};
	//UG演出テーブル
	private SCR_ANM[] scr_tbl = new SCR_ANM[]{
		//ch,frame,ply_stat
		new SCR_ANM('A',	 36,  cNekuIdleNum	),
		new SCR_ANM('B',	 4,   cNekuDamageNum	),
		new SCR_ANM('A',	 2,   cNekuIdleNum	),
		new SCR_ANM('C',	 6,   cNekuDamageNum	),
		new SCR_ANM('D',	 4,   cNekuDamageNum	),
		new SCR_ANM('D',	 2,   cNekuDamageNum	),
		new SCR_ANM('F',	 4,   cNekuDamageNum	),
		new SCR_ANM('A',	 2,   cNekuIdleNum	),
		new SCR_ANM('G',	 6,   cNekuDamageNum	),
		new SCR_ANM('I',	 4,   cNekuDamageNum	),
		new SCR_ANM('I',	 2,   cNekuDamageNum	),
		new SCR_ANM('J',	 4,   cNekuDamageNum	),
		new SCR_ANM('A',	 2,   cNekuIdleNum	),
		new SCR_ANM('K',	 6,   cNekuDamageNum	),
		new SCR_ANM('M',	 4,   cNekuDamageNum	),
		new SCR_ANM('M',	 2,   cNekuDamageNum	),
		new SCR_ANM('F',	 4,   cNekuDamageNum	),
		new SCR_ANM('A',	 2,   cNekuIdleNum	),
		new SCR_ANM('G',	 6,   cNekuDamageNum	),
		new SCR_ANM('I',	 4,   cNekuDamageNum	),
		new SCR_ANM('I',	 2,   cNekuDamageNum	),
		new SCR_ANM('B',	 4,   cNekuDamageNum	),
		new SCR_ANM('A',	 2,   cNekuIdleNum	),
		new SCR_ANM('C',	 6,   cNekuDamageNum	),
		new SCR_ANM('D',	 4,   cNekuDamageNum	),
		new SCR_ANM('D',	 2,   cNekuDamageNum	),
		new SCR_ANM('A',	35,   cNekuIdleNum	),
		new SCR_ANM('N',	 6,   cNekuDamageNum	),
		new SCR_ANM('O',	 4,   cNekuDamageNum	),
		new SCR_ANM('P',	 2,   41	),
		new SCR_ANM('Q',	 2,   41	),
		new SCR_ANM('A',	1,    cNekuBigDamage	)
	};
	// y座標
	private Vector2 mPlayerPosition = new Vector2();
	private float ShinigamiPositionY;
	
	// 死神黒板爪攻撃演出位置 左
	private float ShinigamiPositionL1;
	// 死神黒板爪攻撃演出位置 右
	private float ShinigamiPositionR1;
	private float ShinigamiPositionL2;
	private float ShinigamiPositionR2;
	private BtlFeat30Sprite spr_ply = new BtlFeat30Sprite();
	// ねく
	private PackedSprite NekuSprite;
	// シンクロ対象 めす
	private PackedSprite MesuSprite;
	// シンクロ対象 おす
	private PackedSprite OsuSprite;
	private BtlFeat30Sprite spr_sini_Osu = new BtlFeat30Sprite();
	private BtlFeat30Sprite spr_sini_Mesu = new BtlFeat30Sprite();
	// 黒板ひっかき演出
	private PackedSprite EffectSprite;
	//UG演出操作用
	private float		scaleX, scaleY, alpha;
	private int			id,cnt,phase;

	//UG:演出再生カウント
	int	cntEff;
	
	/// <summary>
	/// These work fields are shared between states: wkU16a is a table row or step count, wkU16b
	/// counts frames within a row, and wkFX32c is the per-update vertical step.
	/// </summary>
	int	    wkU16a;
	int	    wkU16b;
	float	wkFX32c;
	float	wkFX32b;
	
	/// <summary>
	/// A frame counter used to step the paused reaper animations by hand once the attack clip has
	/// started.
	/// </summary>
	int	    simpleFrame;
	
	//イニシャライズ
	private bool init;
	private StateFuncs mStateFunc;
	private StateFuncs mProcFunc;
	private const float nekuOffsetZ = 4.0f;
	private const float effectOffsetZ = 4.5f;
	private const float bgOffsetZ = 10.0f;
	private float ScreenOffset;		// シンクロ先から見た時のスクリーンオフセット
	private Rect rect;		// 判定矩形
	private float height;	// 高さ
	private float width;	// 横幅
	private Vector2 center;	// 判定矩形の中心
	private int partID;
	private Texture2D BackTexture{get;set;}
	private Material BackMaterial{get;set;}
	private Sprite BackSprite{get;set;}
	
	public ShinigamiLevel(){
		init = false;
		spr_ply = new BtlFeat30Sprite();
		spr_sini_Osu = new BtlFeat30Sprite();
		spr_sini_Mesu = new BtlFeat30Sprite();
		
		// プロシージャの登録
		mStateFunc = new StateFuncs();
		// The state name is paired with its per-update method; prc_SiniScrAttack_i and
		// prc_PlyDmg_i reset the work fields their states read.
		mStateFunc.Add(new StateFuncs.StateFuncBase("InitPC",prc_InitPC,null));	// 主人公の初期化処理
		mStateFunc.Add(new StateFuncs.StateFuncBase("InitSini",prc_InitSini,null));	// 死神の初期化処理
		mStateFunc.Add(new StateFuncs.StateFuncBase("SiniScrAttack",prc_SiniScrAttack,prc_SiniScrAttack_i));	// 死神の攻撃処理
		mStateFunc.Add(new StateFuncs.StateFuncBase("PlyDmg",prc_PlyDmg,prc_PlyDmg_i));	// 主人公ダメージ処理
		mStateFunc.Add(new StateFuncs.StateFuncBase("End",prc_END,null));	// 終了
		mStateFunc.SetState("InitPC");
		rect = BattleCamera.GetBattleCamera.CameraDrawRect;
		width = rect.xMax - rect.xMin;
		height = rect.yMax - rect.yMin;
		center = new Vector2(rect.xMin + width / 2.0f, rect.yMin + height / 2.0f);
		// Offsets are scaled from a 192-unit-high layout; with a rect height of 384, the player
		// sits 120 units from the center.
		mPlayerPosition = new Vector2(center.x, center.y + (60f * height / 192f));
		spr_ply.ScreenPosition = mPlayerPosition ;
		ShinigamiPositionY = center.y + (60f * height / 192f) ;
		// The reapers are placed a fixed 324.21875 units to either side of the center, without
		// scaling by width.
		ShinigamiPositionL1 = center.x + (-324.21875f) ;
		ShinigamiPositionR1 = center.x + 324.21875f ;
		// エフェクトのロード
		EffectSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/Boss/Boss15_16"),Vector3.zero,Quaternion.identity);
		
		EffectSprite.CalcCamera = CalcCamera.GetCamera;
		EffectSprite.pixelPerfect = true;
		EffectSprite.autoResize = true;
		EffectSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(center.x,center.y + 115),effectOffsetZ);
		EffectSprite.Hide(true);
	}

	/// <summary>
	/// 演出再生
	/// </summary>
	private void S_LoadSiniScr( int frame ){
		// An index past the last row (32 rows) hides the effect, which ends the scratch sequence.
		if( frame >= scr_tbl.Length )	{
			EffectSprite.Hide(true);
			return;
		}
		
		// 演出再生
		EffectSprite.PlayAnim(scr_tbl[frame].name);
		EffectSprite.Hide(false);
		switch (scr_tbl[frame].ch){
		case 'B':
		case 'F':
		case 'J':
			SoundManager.PlaySE(SoundManager.eSELabel.SE_B001_SP01);
			break;
		case 'N':
			SoundManager.PlaySE(SoundManager.eSELabel.SE_B001_SP02);
			break;
		}

		// 主人公ダメージ
		if (spr_ply.anm.GetCurAnim().Index != scr_tbl[frame].ply_stat + 1){
			spr_ply.anm.PlayAnim(scr_tbl[frame].ply_stat);
		}
	}
				
		
	
	/// <summary>
	/// 主人公初期化処理
	/// </summary>
	private void prc_InitPC()
	{
		// 主人公
		NekuSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource( "Prefabs/Player/Neku" ), Vector3.zero, Quaternion.identity );
		NekuSprite.CalcCamera = CalcCamera.GetCamera;
		NekuSprite.Hide(true);
		// デモで場所を合わせる
		spr_ply.ScreenPosition = mPlayerPosition;
		NekuSprite.transform.position = CalcCamera.ScreenToGlobal(mPlayerPosition, nekuOffsetZ); 

		// モーション:待機モーション
		NekuSprite.PlayAnim(PLY_IDOL);
		NekuSprite.Hide(false);
		spr_ply.anm = NekuSprite;
		spr_ply.name ="Neku";
		mStateFunc.SetState("InitSini");
	}
	
	private void S_MoveNoise( SPBattleFeat_Enm.BtlFeat_Enm enm ){
		SpecialBattleManager.FeatSub.SetSpclNoiseStat(  SPBattleFeatSub.BTLSPCL_NOISE_STAT.BTLSPL_NOISE_CATCH );
		enm.enemyObje.SetRequest( BattleObject.eRequestType.SPECIAL );

		// Places each enemy 20 layout units left of and above the center; with width 256 and
		// height 192, that is exactly 20 units each way.
		SPBattleFeat_Enm.ScreenCovertWrap( enm.enemyObje, new Vector2(center.x - (20f * width / 256f), center.y - ((height / 192 ) * 20f)) );
	}
	
	/// <summary>
	/// 死神初期化処理
	/// </summary>
	private void prc_InitSini()
	{
		// 描画パーツ：生成
		// おす死神
		// Boss15b
		OsuSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(cOsuSpriteAdress),Vector3.zero,Quaternion.identity);
		spr_sini_Osu.anm = OsuSprite;
		OsuSprite.CalcCamera = CalcCamera.GetCamera;
		OsuSprite.Hide(true);

		// モーション:待機モーション
		OsuSprite.PlayAnim(OSU_ANM_IDEX);

		// 向きの反転
		OsuSprite.transform.eulerAngles = new Vector3(0,180,0);

		// 位置設定
		spr_sini_Osu.ScreenPosition  = new Vector2(ShinigamiPositionL1,ShinigamiPositionY);
		spr_sini_Osu.name = "Osu";
			
		// めす死神
		// Boss16b
		MesuSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(cMesuSpriteAdress),Vector3.zero,Quaternion.identity);
		spr_sini_Mesu.anm = MesuSprite;
		MesuSprite.CalcCamera = CalcCamera.GetCamera;
		MesuSprite.Hide(true);
		// モーション:待機モーション
		MesuSprite.PlayAnim(MESU_ANM_INDEX);
		// 位置設定
		spr_sini_Mesu.ScreenPosition = new Vector2(ShinigamiPositionR1,ShinigamiPositionY);
		spr_sini_Mesu.name = "Mesu";
		
		// サウンド再生
		SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_yashiro_b_btl_atcS04);
		SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_kariya_b_btl_atcM04);
		
		// The reapers are created hidden; S_DrawSprite shows them on the next draw pass.
		mStateFunc.SetState("SiniScrAttack");
	}
	
	private void prc_SiniScrAttack_i()
	{
    	wkU16a = 0;
    	wkU16b = 0;
    	// Row 0 is shown right away, so its hold time starts counting on the first update.
    	S_LoadSiniScr(0);
    	simpleFrame = 0;
	}
	
	private void prc_SiniScrAttack()
	{
    	// Once the attack clip has begun (row 1 onward), both reapers are advanced one frame per
    	// update.
    	if( wkU16a >= 1 )
		{
			simpleFrame++;
			spr_sini_Osu.anm.SetCurFrame(simpleFrame);
			spr_sini_Mesu.anm.SetCurFrame(simpleFrame);
    	}
    	
    	// The post-increment compares the old count, so a row with frame n lasts n+1 updates; row
    	// 0, with 36, stays on screen for 37 updates.
    	if(wkU16b++ == scr_tbl[wkU16a].frame)
		{
	    	wkU16a++;
	    	wkU16b = 0;
	    	
	    	// Entering row 1 switches both reapers to their attack clip and pauses it, so that
	    	// SetCurFrame alone drives them in step with the table.
	    	if (wkU16a == 1)
			{
	    		// 攻撃演出はこれ
				//おす
				OsuSprite.PlayAnim("Boss15b_20_0");
				// めす
				MesuSprite.PlayAnim("Boss16b_20_0");
				spr_sini_Osu.anm.SuperPauseAnim();
				spr_sini_Mesu.anm.SuperPauseAnim();
	    	}
    	}
		else
		{
			return;
		}
    	
    	// After the last row, the state moves to the player damage state; S_LoadSiniScr then gets
    	// an index past the end and hides the effect.
    	if ( wkU16a == scr_tbl.Length )
		{
			mStateFunc.SetState("PlyDmg");
		}
		
		S_LoadSiniScr( wkU16a );
	}
	
	private void prc_PlyDmg_i()
	{
    	wkU16a = 0;
    	// The starting vertical step is -2 layout units, which is -2 at height 192.
    	wkFX32c = -2f *height / 192 ;
	}
	
	private void prc_PlyDmg()
	{
    	wkU16a++;
		simpleFrame++;
		spr_sini_Osu.anm.SetCurFrame(simpleFrame);
		spr_sini_Mesu.anm.SetCurFrame(simpleFrame);
		
		// The step is added to the player's screen Y each update and then grows by 0.05 units,
		// e.g. -2 and then -1.95 at height 192. FuncDraw reads this Y, so the player visibly
		// moves.
		spr_ply.ScreenPosition = new Vector2(spr_ply.ScreenPosition.x,spr_ply.ScreenPosition.y + wkFX32c);
		spr_ply.anm.PlayAnim(FLY_DAMAGE_BIG);
		wkFX32c +=  0.05f *height / 192;
		
		// てきとーに決め打ち
		if(wkU16a == 2){
			mStateFunc.SetState("End");
		}
	}
	
    private void prc_END()
	{
    	if (spr_sini_Osu.anm != null && spr_sini_Mesu.anm != null){
			// The reapers keep stepping frames in the end state while their sprites exist.
			simpleFrame++;
			spr_sini_Osu.anm.SetCurFrame(simpleFrame);
			spr_sini_Mesu.anm.SetCurFrame(simpleFrame);
    	}

	}
	
	private void S_EntryBG()
	{
		// A 1x1 black texture on a copy of the background alpha material gives a flat black
		// backdrop.
		BackTexture = new Texture2D(1,1);
		BackTexture.SetPixel(0,0,Color.black);
		BackTexture.Apply();
		Material mat = Resources.Load("Materials/BG/BGAlphaMaterial",typeof(Material)) as Material;
		BackMaterial = new Material(mat);
		BackMaterial.mainTexture = BackTexture;
		
		BackSprite = Sprite.Create("SpecialEffectBGSprite",CalcCamera.ScreenToGlobal(center,bgOffsetZ));
		BackSprite.CalcCamera = CalcCamera.GetCamera;
		BackSprite.Setup(2048.0f,1520.0f,Vector2.zero, new Vector2(1024.0f, rect.yMax - rect.yMin),BackMaterial);
		BackSprite.transform.position = CalcCamera.ScreenToGlobal(center,bgOffsetZ);
		Vector3 bgPos = BackSprite.transform.position;
		// The z coordinate is overwritten with bgOffsetZ after the conversion, so the backdrop
		// sits at that exact depth.
		bgPos.z = bgOffsetZ;
		BackSprite.transform.position = bgPos;
		BackSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
		BackSprite.Hide(false);
	}
	
	
	/// <summary>
	/// UG演出初期化処理
	/// </summary>
	private void S_FuncInit()
	{
		S_EntryBG();
	}
	/// <summary>
	/// 死神レベルイベントシーケンス
	/// </summary>
	private void FuncMain()
	{
		mStateFunc.Update();
		ScreenOffset -= 6 ;
		// S_MoveNoise is applied to the enemies on every update, so they are held at their catch
		// position.
		SpecialBattleManager.FeatEnm.FeatEnm_InvokeFunc( S_MoveNoise );
	}
	/// <summary>
	/// 3D空間スプライトを描画するために必要な関数
	/// 座標情報の変更
	/// </summary>
	private void S_DrawSprite(BtlFeat30Sprite pspr , Vector2 pos ,float offsetZ)
	{
		// A sprite whose animation is not yet created is skipped; the struct is passed by value,
		// but anm is a reference, so the move applies to the real sprite.
		if( pspr.anm != null )
		{
			pspr.anm.transform.position = CalcCamera.ScreenToGlobal(pos, offsetZ);

			pspr.anm.Hide( false );
		}
	}
	/// <summary>
	/// 描画処理
	/// </summary>
	private void FuncDraw()
	{
		// ねくたいの設定
		S_DrawSprite(spr_ply,new Vector2(mPlayerPosition.x,spr_ply.ScreenPosition.y),nekuOffsetZ);
		// 死神の描画
		S_DrawSprite(spr_sini_Osu,spr_sini_Osu.ScreenPosition,nekuOffsetZ);
		S_DrawSprite(spr_sini_Mesu,spr_sini_Mesu.ScreenPosition,nekuOffsetZ);

	}

	public bool UpDate()
	{
		// The background is built on the first UpDate only, not in the constructor.
		if(!init)
		{
			S_FuncInit();
			init = true;
		}
		// 毎フレーム呼ばれるメソッドを
		FuncMain();
		// ねくたいの３Ｄ空間位置の初期化
		FuncDraw();
		// 削除するかどうか
		return (mStateFunc.GetStateName() != "End");
	}
	
	/// <summary>
	/// Each sprite is deleted and nulled only if it exists, so repeated calls and calls before
	/// setup do nothing.
	/// </summary>
	public void Destroy()
	{
		// ねくたい
		if(NekuSprite != null)
		{
			NekuSprite.Delete();
			GameObject.Destroy(NekuSprite.gameObject);
			NekuSprite = null;
		}
		
		// めすし
		if(MesuSprite != null)
		{
			MesuSprite.Delete();
			GameObject.Destroy(MesuSprite.gameObject);
			MesuSprite = null;
		}
		
		// おすし
		if(OsuSprite != null)
		{
			OsuSprite.Delete();
			GameObject.Destroy(OsuSprite.gameObject);
			OsuSprite = null;
		}
		// 背景
		if(BackSprite != null)
		{
			BackSprite.Delete();
			GameObject.Destroy(BackSprite.gameObject);
			BackSprite = null;
		}
		// エフェクト
		if( EffectSprite != null )
		{
			EffectSprite.Delete();
			GameObject.Destroy(EffectSprite.gameObject);
			EffectSprite = null;
		}
		
	}
	
	private void FuncTerm()
	{
	}
	
	public bool IsReady()
	{
		// Always reports ready; no loading is awaited.
		return true;
	}
}
