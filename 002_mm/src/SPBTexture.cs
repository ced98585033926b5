/*
 * Places a single textured quad on screen from a resource path and lets callers move, scale,
 * rotate, retexture and scroll it. Each constructor clones the shared background alpha material,
 * binds the loaded texture to it and builds a Sprite whose world size comes from the texture's
 * pixel size through CalcCamera. The screen position, the extra offset and the Z offset are kept
 * as fields, and every setter of those three reruns Pack so the sprite's transform follows.
 * changeRect and scaleChange rebuild the sprite geometry and share the inner scale factors, so a
 * scaleChange call affects later changeRect results.
 */
using System;
using UnityEngine;

public class SPBTexture
{
	//===============================================================
	// public
	//===============================================================

	// コンストラクタ
	public SPBTexture( string name, string adress, float width, float height, Vector2 position, float offsetZ, SpriteRoot.ANCHOR_METHOD anchor )
	{
		Material tmpMat = Resources.Load( "Materials/BG/BGAlphaMaterial", typeof( Material ) ) as Material;
		// The loaded asset is copied, so assigning this instance's texture or texture offset
		// leaves the shared material asset and other SPBTexture instances unchanged.
		MMaterial = new Material( tmpMat );
		MTextrue = Resources.Load( adress, typeof( Texture ) ) as Texture;
		
		positionOffset = Vector2.zero;
		this.position = position;
		ofsZ = offsetZ;
		
		//大きさをTextrueの時点で縮小率として保有しておく
		sizeWidth = width;
		sizeHeight = height;

		MMaterial.mainTexture = MTextrue;
		mSprite = Sprite.Create( name, Vector3.zero );
		// The world size of the full texture is scaled by requested pixels over texture pixels;
		// e.g. a 512-pixel-wide texture with width 256 gives half the world width of 512 pixels.
		float setWidth = CalcCamera.PixelSizeToWorldSize( MTextrue.width ) * width / MTextrue.width;
		float setHeight = CalcCamera.PixelSizeToWorldSize( MTextrue.height ) * height / MTextrue.height;
		mSprite.Setup( setWidth, setHeight, Vector2.zero, new Vector2( MTextrue.width, MTextrue.height ), MMaterial );
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.anchor = anchor;
		// The initial placement uses the raw position; positionOffset is still zero here, so this
		// matches what Pack would compute.
		mSprite.gameObject.transform.position = CalcCamera.ScreenToGlobal( position, offsetZ );
	}
	
	// コンストラクタ
	public SPBTexture( string name, string adress, Vector2 position, float offsetZ, SpriteRoot.ANCHOR_METHOD anchor )
	{
		Material tmpMat = Resources.Load( "Materials/BG/BGAlphaMaterial", typeof( Material ) ) as Material;
		MMaterial = new Material( tmpMat );
		MTextrue = Resources.Load( adress, typeof( Texture ) ) as Texture;
		
		positionOffset = Vector2.zero;
		this.position = position;
		ofsZ = offsetZ;

		//大きさをTextrueの横幅および縦幅のSizeで保有
		sizeWidth  = MTextrue.width;
		sizeHeight = MTextrue.height;
		
		MMaterial.mainTexture = MTextrue;
		mSprite = Sprite.Create( name, Vector3.zero );
		// With no size given, the sprite takes the texture's own pixel size converted to world
		// units.
		float setWidth = CalcCamera.PixelSizeToWorldSize( MTextrue.width );
		float setHeight = CalcCamera.PixelSizeToWorldSize( MTextrue.height );
		mSprite.Setup( setWidth, setHeight, Vector2.zero, new Vector2( MTextrue.width, MTextrue.height ), MMaterial );
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.anchor = anchor;
		mSprite.gameObject.transform.position = CalcCamera.ScreenToGlobal( position, offsetZ );
	}

	// Textureを取得
	Texture MTextrue
	{
		get;
		set;
	}
	
	//Materialを取得
	Material MMaterial
	{
		get;
		set;
	}

	// ZOffsetの設定/取得
	public float OffsetZ
	{
		get 
		{
			return ofsZ;
		}
		set 
		{ 
			ofsZ = value;
			// Every position-related setter repositions the sprite at once, so callers need no
			// separate refresh call.
			Pack();
		}
	}

	// 機体オフセットポジションの設定/取得
	public Vector2 PositionOffset
	{
		get 
		{
			return positionOffset;
		}
		set 
		{ 
			positionOffset = value;
			Pack();
		}
	}

	// 機体スクリーン物理ポジションの設定/取得
	public Vector2 ScreenPosition
	{
		get 
		{
			return position;
		}
		set 
		{
			position = value;
			Pack();
		}
	}
	
	//********************************************
	//
	//			Sprite用外部要素
	//
	//********************************************
	
	// Spriteの表示/非表示
	public void Hide( bool b )
	{ 
		mSprite.Hide(b);
	}

	// Spriteの拡縮を取得/設定
	public Vector3 localScale
	{
		get 
		{
			return mSprite.transform.localScale;
		}
		set 
		{
			mSprite.transform.localScale = value;
		}
	}
	
	// Spriteの回転を取得/設定
	public float EEAngle
	{
		get 
		{
			return mSprite.transform.eulerAngles.z;
		}
		set 
		{
			// Only the Z rotation is replaced; the X and Y Euler angles already on the transform
			// are kept.
			Vector3 setAngle = mSprite.transform.eulerAngles; 
			setAngle.z = value;
			mSprite.transform.eulerAngles = setAngle;
		}
	}

	// アンカーの設定
	public void SetAnchor( SpriteRoot.ANCHOR_METHOD anchor )
	{
		mSprite.SetAnchor( anchor );
	}

	//Textrueを差し替え
	public void ReloadTextrue( string adress )
	{
		// The texture reference is replaced and the material is pointed at the new texture; the
		// sprite size is not recomputed (changeRect and scaleChange set it).
		MTextrue = null;
		
		MTextrue = Resources.Load( adress, typeof( Texture ) ) as Texture;
		MMaterial.mainTexture = MTextrue;
	}
	
	// 破棄
	public void Destroy()
	{
		// After the first call mSprite is null, so calling Destroy again does nothing.
		if( mSprite != null ){
			mSprite.Delete();
			UnityEngine.Object.Destroy( mSprite.gameObject );
			mSprite = null;
			
			MMaterial.mainTexture = null;
			MMaterial = null;
			MTextrue = null;
		}
	}
	
	// BG用独自のOffset
	public void SetBGOfs( float x, float y )
	{
		MMaterial.SetTextureOffset( "_MainTex", new Vector2( x, y ) );
	}
	
	// **オーバーワールド(?)を移植の際に独自に追加**
	// BG用独自のOffset(移植用：数値を２５６、１９２で割る)
	public void SetBGOfsPorting( float x, float y )
	{
		// Takes offsets in a 256 by 192 coordinate space and converts them to texture-offset
		// units; e.g. x = 128 becomes 0.5.
		MMaterial.SetTextureOffset( "_MainTex", new Vector2( x / 256, y / 192) );
	}
	
	//***************************************************
	//
	//			private
	//
	//***************************************************
	
	// 機体パックポジション
	void Pack()
	{
		// After Destroy the sprite is gone, so position changes are only stored.
		if( mSprite != null )
		{
			// The drawn position is the base screen position plus the offset, converted with the
			// stored Z offset.
			mSprite.gameObject.transform.position = CalcCamera.ScreenToGlobal( position + positionOffset, ofsZ );
		}
	}

	// **オーバーワールド(?)を移植の際に独自に追加**
	//インスペクタでデータを数値で変更した際にアニメその他共に適応されるようにテクスチャのサイズを変更
	public void changeRect( float width, float height )
	{
		// scaleWidth is the requested pixel width over the texture width; e.g. a 512-wide texture
		// asked for 1024 gives 2, and setWidth then equals the requested 1024.
		float scaleWidth = width / MTextrue.width;
		float scaleHeight = height / MTextrue.height;
		float setWidth = MTextrue.width * scaleWidth;
		float setHeight = MTextrue.height * scaleHeight;

		float setSizeWidth = CalcCamera.PixelSizeToWorldSize( MTextrue.width );
		float setSizeHeight = CalcCamera.PixelSizeToWorldSize( MTextrue.height );
		// The inner scale left by scaleChange (1 until it is called) multiplies the result, so
		// both kinds of resize combine.
		setSizeWidth  *= scaleWidth  * mInnerScaleWidth;
		setSizeHeight *= scaleHeight * mInnerScaleHeight;
		mSprite.Setup( setSizeWidth, setSizeHeight, Vector2.zero, new Vector2( setWidth, setHeight ), MMaterial );
	}

	// **ワンダバベルを移植の際に独自に追加**
	//インスペクタでアニメを付けず、預かったティラノのデータから数値で変更する際にアニメその他共に適応されるように、テクスチャのサイズを拡縮を参照に変更
	public void scaleChange( float width, float height )
	{
		// Records how far the requested size is from the stored size; e.g. sizeWidth 256 asked for
		// 512 stores 2, which changeRect later reuses.
		mInnerScaleWidth  = width  / sizeWidth;
		mInnerScaleHeight = height / sizeHeight;

		// Converts the stored size to world units, then scales it to the requested size; the pixel
		// rectangle passed on stays the full texture.
		float setSizeWidth = CalcCamera.PixelSizeToWorldSize( sizeWidth )  / sizeWidth  * width;
		float setSizeHeight = CalcCamera.PixelSizeToWorldSize( sizeHeight ) / sizeHeight * height;
		mSprite.Setup( setSizeWidth, setSizeHeight, Vector2.zero, new Vector2( MTextrue.width, MTextrue.height ), MMaterial );
	}

	// **ワンダバベルを移植の際に独自に追加**
	//外部からテクスチャを取得
	public Texture getTexture()
	{
		return MTextrue;
	}

	// **ワンダバベルを移植の際に独自に追加**
	//外部からスプライトを取得
	public Sprite getSprite()
	{
		return mSprite;
	}

	// **ワンダバベルを移植の際に独自に追加**
	//外部からマテリアルを取得
	public Material getMaterial()
	{
		return MMaterial;
	}

	
	//***************************************************
	//
	//			private
	//
	//***************************************************
	float ofsZ;
	Vector2 position;		// Texture表示絶対座標
	Vector2 positionOffset;	// Texture表示オフセット座標
	private Sprite mSprite;
	
	/// <summary>
	/// Holds the constructor's requested size, or the texture's pixel size when none was given;
	/// scaleChange measures against it.
	/// </summary>
	public float sizeWidth;			//テクスチャの横幅
	public float sizeHeight;		//テクスチャの縦幅
	
	float mInnerScaleWidth = 1.0f;		// ワンダバベルを移植の際に独自に追加、
	float mInnerScaleHeight = 1.0f;		// インスペクタにAddessを入れてサイズを口で言う際に拡縮を参照する

}
