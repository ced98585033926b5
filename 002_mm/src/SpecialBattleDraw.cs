/// <summary>
/// Static helpers that place battle-screen sprites, load them and play positioned sound. getRect
/// picks the rectangle used for layout: the battle camera's draw rect normally, or the UI camera's
/// screen rect when IsDebugMode is set. The offset getters derive centre, left-edge and corner
/// points from that rectangle. SetLocation and SetLocationLeft add a caller's position to one of
/// those points and convert it to world space through CalcCamera. The sprite builders attach
/// CalcCamera and return the sprite hidden, for the caller to place and show.
/// </summary>
public class SpecialBattleDraw {
	public SpecialBattleDraw(){
		// Constructing any instance resets the shared static IsDebugMode to false, so every helper
		// that goes through getRect returns to the battle camera rectangle.
		IsDebugMode = false;
	}

	//カードゲームの中心座標を返す
	public static UnityEngine.Vector2 GetOffsetCenter(){
		UnityEngine.Rect rect = getRect ();
		UnityEngine.Vector2 offset = UnityEngine.Vector2.zero;
		// Midpoint of the rect; with xMin 0 and xMax 960 the x offset is 480.
		offset.x = rect.xMin + ((rect.xMax-rect.xMin) / 2.0f);
		offset.y = rect.yMin + ((rect.yMax-rect.yMin) / 2.0f);
		return offset;
	}
	
	//カードゲームの上辺の座標を返す
	public static float GetCardGameUP{
		get{
			// Reads the battle camera directly rather than through getRect, so IsDebugMode has no
			// effect here; a height of 640 gives 320, and GetCardGameDown negates it to -320.
			UnityEngine.Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
			return (rect.yMax-rect.yMin) / 2.0f;
		}
	}

	//画面右端の座標を返す
	public static float GetScreenWidth{
		get{
			return BattleCamera.GetBattleCamera.CameraDrawRect.xMax;
		}
	}

	public static float GetScreenHeight{
		get{
			return BattleCamera.GetBattleCamera.CameraDrawRect.yMax;
		}
	}
	
	//カードゲームの下辺の座標を返す
	public static float GetCardGameDown{
		get{
			return - GetCardGameUP;
		}
	}
	
	//カードゲームの右辺の座標を返す
	public static float GetCardGameRight{
		get{
			// Goes through getRect, so unlike GetCardGameUP it follows IsDebugMode; a width of 960
			// gives 480, and GetCardGameLeft is -480.
			UnityEngine.Rect rect = getRect ();   
			return (rect.xMax-rect.xMin) / 2.0f;
		}
	}
	
	//カードゲームの左辺の座標を返す
	public static float GetCardGameLeft{
		get{
			return - GetCardGameRight;
		}
	}
	
	public static UnityEngine.Vector2 GetOffsetLeft(){
		UnityEngine.Rect rect = getRect ();
		UnityEngine.Vector2 offset = UnityEngine.Vector2.zero;
		offset.x = rect.xMin;
		// Left edge, vertically centred in the rect.
		offset.y = rect.yMin+((rect.yMax-rect.yMin) / 2.0f);
		return offset;
	}
	
	/// <summary>
	/// Chooses which camera rectangle getRect returns; it is static, so one setting applies to
	/// every caller.
	/// </summary>
	public static bool IsDebugMode = false;
	private static UnityEngine.Rect getRect(){
		UnityEngine.Rect rect=new UnityEngine.Rect(0,0,0,0);
		if(!IsDebugMode){
			rect=BattleCamera.GetBattleCamera.CameraDrawRect;
		}
		else{
			rect=UICamera.GetUICamera().GetDrawScreenRect();
        }
		return rect;
	}
	
	public static UnityEngine.Vector3 GetOffsetRightTop(){
		UnityEngine.Rect rect = getRect ();
		UnityEngine.Vector2 offset = UnityEngine.Vector2.zero;
		offset.x = rect.xMax;
		offset.y = rect.yMin;
		// The Vector2 is widened to the Vector3 return type with z of 0; this corner pairs xMax
		// with yMin.
		return offset;
	}
	
	public static UnityEngine.Vector2 GetOffsetLeftTop(){
		UnityEngine.Rect rect = getRect ();
		UnityEngine.Vector2 offset = UnityEngine.Vector2.zero;
		offset.x = rect.xMin;
		offset.y = rect.yMin;
		return offset;
	}
	
	/// <summary>
	/// 画面キャンプ関連
	/// </summary>
	public enum ePriority{
        //背景完全描画
        BACK_PARTNER = 41,
		BACK_NEKU = 40,

        /// <summary>
        /// Values are explicit and not in declaration order, so any code comparing members compares
        /// these numbers.
        /// </summary>
        SPECIAL_EFFECT_BGSPRITE = 97,

        //世界観設定座標表示領域
        BACK_POSITION = 42,
		FRAME_POSITION = 43,

        //カットイン
        CUT_IN_BGSPRITE = 20,
		CUT_IN_NEKU=18,
		CUT_IN_PARTNER=19,
		
		//カードゲーム背景
		CARDGAME_BACK = 15,
		
		//ココカラカードゲーム領域■■■■■■■■■■■■
		
		//シンクロバー
		SYNCHRO_BAR_POSITION = 4,
		SYNCHRO_BER_FRAME_POSITION = 5,
		SYNCHRO_PER_NUM=3,
		
		//レベル表示
		MULTIPLY_POSITION = 2,
		MULTIPLY_EFFECT_POSITION = 1,
		
		//カード群
		CARD_POSITION = 11,
		SIDE_CARD_POSITION = 10,
		PRIMARY_CARD_POSITION=9,
		FADE_CARD_POSITION=8,
		EFFECT_CARD_POSITION=7,
		ADD_CARD_POSITION=6,
		QUESTION_CARD_POSITION=12
	
		//ココマデカードゲーム領域■■■■■■■■■■■■
		,
        //袋小路モンスター
        MONSTER=49,
        MONSTER2=50,
        //スペシャル前背景
        COMMONSPLASH=30,
        S_Lv2_BigCat=29,
        S_Lv2_SmallCat=35,
    };
	
	//スプライトにカメラを設定する
	//○○になった時点で設置しないとPackedSpriteが使われるまでInspectorが更新されないため。
	public static void SetCalcCamera(UnityEngine.GameObject pSprite){
		// Looks the component up by its name string; with no PackedSprite on the object the cast
		// yields null and the next line throws NullReferenceException.
		PackedSprite sprite = pSprite.GetComponent("PackedSprite") as PackedSprite ;
		sprite.CalcCamera = CalcCamera.GetCamera;
	}

	public  static  UnityEngine.Vector2  TouchPosToWorldPos( UnityEngine.Vector2 touchPos )
	{
		// The Vector2 is widened with z 0 and the world result narrowed back, dropping z.
		touchPos = UnityEngine.Camera.main.ScreenToWorldPoint(touchPos);
        // globalPosを返し、カメラの遠近感を無視する
        UnityEngine.Vector2 globalPos;
		float z = CalcCamera.PixelSizeToWorldSize(1.0f);
        // Dividing by the world size of one pixel gives pixel-scale units; if a pixel is 0.01
        // world units, a world x of 2.4 becomes 240.
        globalPos = new  UnityEngine.Vector2(touchPos.x/z,touchPos.y/z);
        return globalPos;
	}

	
	/// <summary>
	/// 指定されたポジションへスムーズに移動する
	/// </summary>
	public float smooth_Cnt( float nowXPos, float aimXPos, float cnt ){
		// Each call covers 1/cnt of the remaining distance: from 0 toward 100 with cnt 4 it
		// returns 25, then 43.75 on the next call.
		float newXPos = aimXPos - nowXPos;
		
		// Clamping to 1 stops division by zero and overshoot; a cnt below 1 jumps straight to the
		// target.
		if( cnt < 1.0f ){ cnt = 1.0f; }
		
		newXPos /= cnt;
		nowXPos = newXPos + nowXPos;
		
		return nowXPos;
	}	
	
	//スペシャル戦闘画面の中央に設置する。
	//高さはカメラサイズから合わせる。
	public static void SetLocation(PackedSprite inSprite,UnityEngine.Vector2 inSpecialBattlePos,float inGlobal_z){
		
		UnityEngine.Vector2 specialBattlePos=inSpecialBattlePos;
		
		UnityEngine.Vector2 localpos=GetOffsetCenter();
		UnityEngine.Vector3 offset=new UnityEngine.Vector3(localpos.x+specialBattlePos.x,localpos.y+specialBattlePos.y,0);

		// z stays 0 for the screen-to-world conversion and is then replaced with the caller's
		// depth.
		UnityEngine.Vector3 point = CalcCamera.ScreenToGlobal(offset);	
		point.z=inGlobal_z;
		inSprite.transform.position = point ;
	}
	
	//スペシャル戦闘画面の左に設置する。
	//高さはカメラサイズから合わせる。
	public static void SetLocationLeft(PackedSprite inSprite,UnityEngine.Vector2 inSpecialBattlePos,float inGlobal_z){
		UnityEngine.Vector2 specialBattlePos=inSpecialBattlePos;
		UnityEngine.Vector2 localpos=GetOffsetLeft();
		// Same as SetLocation but measured from the vertically centred left edge.
		UnityEngine.Vector3 offset=new UnityEngine.Vector3(localpos.x+specialBattlePos.x,localpos.y+specialBattlePos.y,0);
		UnityEngine.Vector3 point = CalcCamera.ScreenToGlobal(offset);	
		point.z=inGlobal_z;
		inSprite.transform.position = point ;
	}
	
	//スプライトをロード
	public static PackedSprite makeSprite(string url,int presetAnimNum){
		PackedSprite newSprite=(PackedSprite)PackedSprite.Instantiate(PackedSprite.LoadFromResource(url),UnityEngine.Vector3.zero,UnityEngine.Quaternion.identity);
		newSprite.CalcCamera = CalcCamera.GetCamera;
		// Hidden so it is not drawn at the origin before the caller positions and shows it; the
		// animation still starts.
		newSprite.Hide(true);
		newSprite.PlayAnim(presetAnimNum);
		return newSprite;
	}
	
	//スプライトをロード
	public static PackedSprite makeSprite(string url,string presetAnimName){
		PackedSprite newSprite=(PackedSprite)PackedSprite.Instantiate(PackedSprite.LoadFromResource(url),UnityEngine.Vector3.zero,UnityEngine.Quaternion.identity);
		newSprite.CalcCamera = CalcCamera.GetCamera;
		newSprite.Hide(true);
		newSprite.PlayAnim(presetAnimName);
		return newSprite;
	}
	
	public static Sprite GetBackGroundSprite(string inTextureAdress,SpriteRoot.ANCHOR_METHOD inAnchor){
		//======システム=====================
		//カメラ取得
		UICamera uicamera=UICamera.GetUICamera();
		UnityEngine.Camera camera=uicamera.GetCamera();
		//透過の為にマテリアルを変更する
		UnityEngine.Material material=new UnityEngine.Material ((UnityEngine.Material)UnityEngine.Resources.Load ("Materials/BG/BGAlphaMaterial", typeof(UnityEngine.Material)));

		//テクスチャ取得
		UnityEngine.Texture bgTexture = (UnityEngine.Texture)UnityEngine.Resources.Load (inTextureAdress, typeof(UnityEngine.Texture));
		material.mainTexture =bgTexture;			
				
		//幅と長さを小数に調整
		float width=CalcCamera.PixelSizeToWorldSize((float)bgTexture.width);
		float height=CalcCamera.PixelSizeToWorldSize((float)bgTexture.height);
		
		UnityEngine.Vector3 spritePos=uicamera.transform.position;
		// Placed at the UI camera's x and y with a fixed depth.
		spritePos.z=42.0f;
		//スプライト作成
		Sprite bcsp= Sprite.Create("BGCutIn", spritePos);
		bcsp.CalcCamera=CalcCamera.GetCamera;
		bcsp.Setup(width,
			height,
			new UnityEngine.Vector2(0,0),
			new UnityEngine.Vector2(bgTexture.width,bgTexture.height),
			material);
		bcsp.SetCamera(camera);
		bcsp.anchor=inAnchor;
		// Returned hidden, like the sprites from makeSprite.
		bcsp.Hide(true);
		return bcsp;
	}
	
	//描画優先度の設定をやっとかないと先頭へ描画されてしまう。
	public static void SetSpritePriority(PackedSprite inSprite,UnityEngine.Vector2 inScreenPosition,float inHeightOffset){
		// The height offset shifts only the point used to compute depth order; the sprite itself
		// is placed at the unshifted screen position.
		UnityEngine.Vector2 real_screen=new UnityEngine.Vector2(inScreenPosition.x,inScreenPosition.y+inHeightOffset);
		float priority_z=BattleObject.CalcDrawPriority(real_screen);
		inSprite.transform.position=CalcCamera.ScreenToGlobal(inScreenPosition,priority_z);
	}
	
	//PAN音声画面座標依存対応
	public static void SoundAvoidYandZ(SoundManager.eSELabel label,float x){
		SoundManager sManager = SoundManager.GetSoundManager();
		// y is fixed at 0 and depth at the manager's minimum 3D distance, so only the horizontal
		// screen position changes how the sound is placed.
		SoundManager.PlaySE3D(label,
			CalcCamera.ScreenToGlobal(new UnityEngine.Vector2(
				x,0),
		                sManager.MinDistance3DSE));		
	}
};
