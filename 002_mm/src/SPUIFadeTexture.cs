/*
 * Draws a full-screen colour overlay from a 1×1 texture, whose single pixel is rewritten whenever
 * the colour changes, on a sprite centred in the battle camera's draw rect. StartFade records the
 * start colour, the target colour and a duration. update must then run every frame to lerp toward
 * the target and, at the end, invoke the end callbacks. A duration of zero or less, or an
 * unchanged colour, applies the colour and fires the callbacks at once. Callbacks stay registered
 * until RemoveFadeEndFunction removes them, so they fire again at every later fade end.
 */
using UnityEngine;

public class SPUIFadeTexture
{
	private Texture2D FadeTexture{ get; set;}						// テクスチャ
	private Material FadeMaterial{get; set;}						// マテリアル
	private Sprite FadeSprite{ get; set;}							// スプライト
	
	private Color CurrentScreenOverlayColor{ get; set; }			// 現在のスクリーンオーバーレイ色
	private Color TargetScreenOverlayColor{ get; set; }				// ターゲットスクリーンオーバーレイ色
	private Color StartScreenOverlayColor{ get; set; }				// スタート時のスクリーンオーバーレイ色
	
	/// <summary>
	/// update lowers this by Time.deltaTime capped at 1/60, so a duration of 1.0 needs at least 60
	/// updates.
	/// </summary>
	private float FadeFrame{ get; set; }							// フェード残りフレーム
	/// <summary>
	/// A value above zero means a fade is running. It is also the divisor of the lerp fraction.
	/// </summary>
	private float LimitFrame{ get; set; }							// 最大フレーム
	
	
	private float mOffsetZ;
	
	Rect rect;
	Vector2 mCenterPosition;

	public delegate void FadeEndDelegate();							// フェード終了時に呼ばれるデリゲート関数
	FadeEndDelegate FadeEndDelegateFunction{ get; set; }

	public SPUIFadeTexture( float inOffsetZ)
	{
		
		mOffsetZ = inOffsetZ;
		
		// フェード終了時に呼ばれるデリゲート
		this.FadeEndDelegateFunction = null;
		
		// フレーム設定
		this.LimitFrame = this.FadeFrame = 0.0f;
		
		// テクスチャ作成
		this.FadeTexture = new Texture2D( 1, 1 );
		// Transparent white, so nothing shows until a colour is set.
		this.FadeTexture.SetPixel( 0, 0, new Color( 1, 1, 1, 0 ) );
		this.FadeTexture.Apply();
		
		// マテリアルを作成
		Material baseFadeMaterial = Resources.Load( "Materials/BG/BGAlphaMaterial" , typeof( Material ) ) as Material;
		this.FadeMaterial = new Material( baseFadeMaterial );
		this.FadeMaterial.mainTexture = this.FadeTexture;

		rect = BattleCamera.GetBattleCamera.CameraDrawRect;
		
		float width = rect.xMax - rect.xMin;
		float height = rect.yMax - rect.yMin;
		
		// Example: xMin 0, xMax 1024, yMin 0, yMax 768 gives a centre of (512, 384).
		mCenterPosition = new Vector2( rect.xMin + width* 0.5f, rect.yMax - height*0.5f );
		
		// スプライトを作成
		this.FadeSprite = Sprite.Create( "FadeSprite" , CalcCamera.ScreenToGlobal(mCenterPosition, mOffsetZ) );
		this.FadeSprite.CalcCamera = CalcCamera.GetCamera;
		this.FadeSprite.Setup( CalcCamera.PixelSizeToWorldSize(1024.0f), CalcCamera.PixelSizeToWorldSize(768.0f), Vector2.zero, new Vector2( 1024, rect.yMax - rect.yMin ), this.FadeMaterial );
		this.FadeSprite.anchor = Sprite.ANCHOR_METHOD.MIDDLE_CENTER;

		
		
		
		// スクリーンオーバーレイ各カラーをクリアで初期化
		this.CurrentScreenOverlayColor = Color.clear;
		this.TargetScreenOverlayColor = Color.clear;
		this.StartScreenOverlayColor = Color.clear;
		this.SetScreenOverlayColor( this.CurrentScreenOverlayColor );
	}

	public Color CurrentColor
	{
		get
		{
			return CurrentScreenOverlayColor;
		}
	}

	public float OffsetZ
	{
		set
		{
			if( FadeSprite!= null )
			{
				// Only the depth changes. The x and y of the sprite are kept.
				FadeSprite.transform.position = new Vector3( FadeSprite.transform.position.x,FadeSprite.transform.position.y,value );
			}
		}
	}



	// スクリーンオーバーレイ色を設定
	public void SetScreenOverlayColor( Color newScreenOverlayColor )
	{
		this.CurrentScreenOverlayColor = newScreenOverlayColor;
		FadeTexture.SetPixel( 0, 0, CurrentScreenOverlayColor );
		// Apply is what uploads the SetPixel change so that it becomes visible.
		FadeTexture.Apply();
		FadeMaterial.mainTexture = FadeTexture;
	}

	// フェード開始設定
	public void StartFade( Color newScreenOverlayColor, float fadeDuration, FadeEndDelegate inFadeEndDelegate )
	{
		// 変化前と変化後が同じだったらフェードしない
		if( ( fadeDuration <= 0.0f ) || ( this.CurrentScreenOverlayColor == newScreenOverlayColor ) )
		{
			this.FadeFrame = 0.0f;
			this.LimitFrame = 0.0f;
			
			// 色を変更設定する
			SetScreenOverlayColor( newScreenOverlayColor );
			
			// デリゲートを登録
			if( inFadeEndDelegate != null )
			{
				// += appends to the delegate, so registering the same method twice makes it run
				// twice.
				this.FadeEndDelegateFunction += inFadeEndDelegate;
			}
			
			// デリゲート呼び出し
			if(  this.FadeEndDelegateFunction != null )
			{
				// This also runs callbacks that earlier fades registered.
				this.FadeEndDelegateFunction();
			}
		}
		else
		{
			this.FadeFrame = this.LimitFrame = fadeDuration;
			
			this.TargetScreenOverlayColor = newScreenOverlayColor;
			// The fade starts from the colour shown now, so a fade that interrupts another
			// continues from its midpoint colour.
			this.StartScreenOverlayColor = this.CurrentScreenOverlayColor;
			
			// デリゲートを登録
			if( inFadeEndDelegate != null )
			{
				this.FadeEndDelegateFunction += inFadeEndDelegate;
			}
		}
	}

	/*************************************************
		更新
	 *************************************************/
	public void update()
	{
		// フェード中
		if( this.LimitFrame > 0.0f )
		{
			// 目標色まで補間
			Color newColor = Color.Lerp( this.StartScreenOverlayColor,  this.TargetScreenOverlayColor,  ( this.LimitFrame - this.FadeFrame ) / this.LimitFrame );
			SetScreenOverlayColor( newColor );
			
			// フェード終了
			if( this.FadeFrame <= 0.0f )
			{
				// Clearing this makes later update calls do nothing until the next StartFade.
				this.LimitFrame = 0.0f;
				
				if(  this.FadeEndDelegateFunction != null )
				{
					this.FadeEndDelegateFunction();
				}
			}
			// 終了まで残りフレーム減らす
			else
			{
				float delta = UnityEngine.Time.deltaTime;
				// A slow frame cannot jump the fade ahead, so below 60 fps the fade takes longer
				// in real time.
				if( delta >= 0.016666668f )
				{
					delta = 0.016666668f;
				}

				this.FadeFrame -= delta;
			}
		}
	}
	
	public void updatePosition()
	{
		// Moves the sprite to the battle camera's current screen position. Call this after the
		// camera moves.
		FadeSprite.transform.localPosition = CalcCamera.ScreenToGlobal(BattleCamera.GetBattleCamera.ScreenPosition);
	}

	// フェード終了時呼ばれる関数を削除する
	public void RemoveFadeEndFunction( FadeEndDelegate inFadeEndDelegate )
	{
		if( inFadeEndDelegate != null )
		{
			// C# delegate removal drops only the last matching registration.
			this.FadeEndDelegateFunction -= inFadeEndDelegate;
		}
	}

	public void Destroy()
	{
		// This guard makes a second Destroy call do nothing.
		if( FadeSprite != null )
		{
			FadeSprite.Delete();
			
			GameObject.Destroy( FadeSprite.gameObject );
			
			this.FadeSprite = null;
			this.FadeTexture = null;
			this.FadeMaterial.mainTexture = null;
			this.FadeMaterial = null;
		}
	}

}
