/*
 * Base class for battle effect sequences, driven once per frame through UpDate or simpleUpdate,
 * which perform the same steps. The first call runs S_FuncInit once; every call then runs
 * S_FuncMain and S_FuncDraw from the subclass, advances any full-screen splash effects and the
 * list of extra multi effects, and returns false once isEnd is set. Destroy tears down those
 * shared effects before calling the subclass's S_FuncTerm. Helpers convert positions laid out in a
 * 256 by 192 space to the battle camera's draw rect and start a white screen fade.
 */
using System.Collections.Generic;
using UnityEngine;

//SPBtlFeat
//全機体戦闘演出基底クラス
//時間管理、ステートマシン処理等

public abstract class SPBtlFeat : Updater
{
	public delegate RETPRC BTLFEAT_PROC() ;
	// 定数
	protected const float cRate						= 60.0f ;
	protected const int FALSE = 0 ;
	protected const int TRUE  = 1 ;
	protected const float FX32_0 = 0.0f ;

	// 演出状態
	public enum RETPRC {
		CONTINUE = 0 , // "継続"
		END      = 1 , // "終了"
		RETRY    = 2   // "進行リトライ" // リトライ禁止
	}

	protected enum EASYFADE_MODE_ {
		UNIFORM // "均一"
	}

	// 状態変数
	protected bool isEnd ;

	protected Rect rect;

	private bool init = true;

	//============================================================
	// public
	//============================================================
	public SPBtlFeat()
	{
		isEnd   = false;
		init = true;
		multi21 = null;
	}

	// 更新
	public bool UpDate() {
		// init is cleared after the first call, so S_FuncInit runs exactly once before the first
		// S_FuncMain.
		if( init ){
			S_FuncInit() ;
			init = false;
		}
		S_FuncMain() ;
		S_FuncDraw() ;

		// 画面全体を覆うエフェクトを更新
		splashUpdate();

		//☆
		multi21Update();

		// Returns true while the effect should keep being updated.
		return !isEnd;
	}
	//ティラノの挙動
	//対象となる時間 0～(Max更新フレーム数)
	//持続する時間　0～（Max更新フレーム数+Max更新フレーム数のInt値)
	//持続する時間の間は、ティラノの場合は汎用処理が入る(大抵BG演出)、
	//Simple関数を呼び出しているもの場合、Nextで飛ぶぶちぎり演出が気もち入っているループ処理を放り込んである
	public bool simpleUpdate() {
		if( init ){
			S_FuncInit() ;
			init = false;
		}
		S_FuncMain() ;
		S_FuncDraw() ;

		// 画面全体を覆うエフェクトを更新
		splashUpdate();

		//☆
		multi21Update();

		return !isEnd;
	}
	// **フィニッシュインパクトを移植の際に独自に追加**
	// __________________________________________________
	// 画面全体を覆うエフェクト発生
	protected void BtlFeat_SplashRndEntry( int RangeTime, int max, SoundManager.eSELabel label )
	{
		// Creates a random splash emitter and a background splash and marks them started, so both
		// are updated each frame and destroyed in Destroy; the camera rect captured here feeds the
		// resize helpers.
		mSplash = new SPEffUsefulSplashEnm();
		mSplash.SplashRandEntry( RangeTime, max,  label, 30.0f );
		splashStart = true;
		nowFading = false;
		rect = BattleCamera.GetBattleCamera.CameraDrawRect;
		mBGSplash = new SPEffUsefulSplashEnm();
		mBGSplash.SplashBGEntry();
	}
	// 画面全体を覆うエフェクトを更新
	void splashUpdate()
	{
		if( splashStart )
		{
			mSplash.update();
			mBGSplash.update();
		}
	}
	// -------------------------------------------------

	// **エフェクトSPスキル演出追加を移植の際に独自に追加**
	protected void BtlFeat21_Multi_Entry( int world, int chara, int id, int cntEff )
	{
		// The list is made on the first entry; a world value of 1 still creates the list but adds
		// no effect.
		if( nomulti21 ){
			multi21 = new List<SPBtlFeat21_Multi>() ;
			nomulti21 = false;
		}
		if( world == 1 ){
			return;
		}
		SPBtlFeat21_Multi mltFeat = new SPBtlFeat21_Multi( world, chara, id, cntEff );
		multi21.Add( mltFeat );
	}

	void multi21Update()
	{
		if( nomulti21 ){
			return;
		}

		if( multi21.Count != 0 ){
			int i;
			for( i = 0 ; i < multi21.Count ; i++ ){
				SPBtlFeat21_Multi mltFeat = multi21[ i ];
				// A finished effect is destroyed and removed; i is stepped back so the element
				// shifted into slot i is not skipped.
				if( mltFeat.UpDate() == false ){
					mltFeat.Destroy();
					multi21.RemoveAt( i );
					i--;
				}
			}
		}
	}
	// -----------------------------------------------------------------

	//★
	//リソースを静的に親クラスで一度開放・パーティクル消去
	//その上で子クラス毎でState開放という順で進める
	// 強制解放
	public void Destroy()
	{
		// Multi effects are destroyed first, then the splashes, and the subclass's own teardown
		// runs last.
		if( !nomulti21 ){
			for( int i = 0 ; i < multi21.Count ; i++ ){
				SPBtlFeat21_Multi mltFeat = multi21[ i ];
				if( mltFeat != null ){
					mltFeat.Destroy();
				}
			}
		}
		
		//☆
		if( splashStart ){
			mSplash.Destroy();
			mBGSplash.Destroy();
		}
		// -------------------------------------------------

		S_FuncTerm();
	}

	//============================================================
	// protected
	//============================================================
	// FadeEND
	private void SPBtlFeatFadeEnd()
	{
		// Unregisters itself so the callback fires once per fade, then clears the fading flag.
		Global.CameraFade.RemoveFadeEndFunction( SPBtlFeatFadeEnd );
		nowFading = false;
	}
	// 単色フェードの設定
	protected void	EasyFade_Set( EASYFADE_MODE_ mode , int alpha , float changePointPerRate )
	{
		float str1 ;
		float end1 ;
		switch( mode )
		{
		case EASYFADE_MODE_.UNIFORM :
		default:
			// An alpha of 16 fades the white overlay in from clear to opaque; any other value
			// fades it out from opaque to clear.
			if( alpha == 16 ){			// 16なら濃度0から1へ
				str1 = 0.0f;			// スタート濃度
				end1 = 1.0f;			// エンド濃度
			} else {					// そうでなければ濃度1から0へ
				str1 = 1.0f;			// スタート濃度
				end1 = 0.0f;			// エンド濃度
			}
			break;
		}

		// Duration is 16 steps at changePointPerRate per frame at 60 frames per second; e.g. a
		// rate of 1 gives 16 / 1 / 60 ≈ 0.27 s.
		float fadeTime = (float)(16.0f / changePointPerRate / cRate);

		CameraFade mCameraFade = Global.CameraFade;
		mCameraFade.SetScreenOverlayColor( new Color(1, 1, 1, str1) );
		mCameraFade.StartFade ( new Color(1, 1, 1, end1) , fadeTime , SPBtlFeatFadeEnd );

		nowFading = true;

	}


	//============================================================
	// 移植用
	//============================================================
	protected float FX32_CONST( float x )
	{
		return x ;
	}

	// ----------------------------------------

	protected float FX32_CONST( int x )
	{
		return x ;
	}
	
	protected float FX32_CONST( double x )
	{
		return (float)x ;
	}

	// Rect対応
	protected float WidthResize{
		get{
			// Ratio of the captured camera rect to a 256-wide layout; within this class rect is
			// assigned only in BtlFeat_SplashRndEntry, so before that it is zero.
			return rect.width / 256.0f;
		}
	}
	
	// Rect対応
	protected float HeightResize{
		get{
			return rect.height / 192.0f;
		}
	}
	
	protected void	ScrMgr_SetOfs( SPBTexture texture , float ofsX , float ofsY  )
	{
		texture.ScreenPosition = new Vector2( ofsX, ofsY ) ;
	}

	protected void BtlAnm_SetPos( PackedSprite sprite, float x, float y ) 
	{
		sprite.gameObject.transform.position = CalcCamera.ScreenToGlobal( new Vector2( rect.xMin + x, rect.yMin + y ) );
	}
	
	protected void BtlAnm_SetPosPortingRG( PackedSprite sprite, float x, float y ) 
	{
		// Maps the 256 by 192 layout onto the rect, with y first shifted down by 192; e.g. x =
		// 128, y = 288 lands at half the width and half the height from the rect's minimum corner.
		x = x / 256.0f * rect.width;
		y = ( y - 192.0f ) / 192.0f * rect.height;
		sprite.gameObject.transform.position = CalcCamera.ScreenToGlobal( new Vector2( rect.xMin + x, rect.yMin + y ) );
	}

	protected void	BtlAnm_Draw( PackedSprite sprite ) 
	{
		sprite.Hide( false );
	}

	public bool IsReady() {
		return true;
	}
	
	//============================================================
	// private
	//============================================================

	// **フィニッシュインパクトを移植の際に独自に追加**
	// _____________________________________________________
	// 画面全体を覆うエフェクト
	SPEffUsefulSplashEnm mSplash;
	SPEffUsefulSplashEnm mBGSplash;
	bool splashStart;
	// -----------------------------------------------------

	// **エフェクトSPスキル演出追加を移植の際に独自に追加**
	private List<SPBtlFeat21_Multi> multi21;
	private bool nomulti21 = true;
	// ------------------------------------------------------

	protected bool nowFading;

	protected abstract bool S_FuncMain() ;
	protected abstract bool S_FuncInit() ;
	protected abstract bool S_FuncDraw() ;
	protected abstract bool S_FuncTerm() ;
}
