/*
 * Shows a background texture from Textures/BG centred on the battle camera rect at twice its size,
 * and can scroll it endlessly. setupStreamPatturn turns scrolling on with a per-call speed and
 * direction; each update then adds the speed to a running offset and passes it to the texture
 * offset in 256 by 192 units.
 */
using UnityEngine;

//定数
//冒頭に並べることで、開発側から弄りやすくする

//ステートマシン
//共有するものと演出の違う差分ものの二つを用意する
public class SPEffectUsefulBG
{
	public SPBTexture mTextrue;
	Rect rect;
	
	bool isStream;
	float mSpeed;
	float mOffset;
	
	public enum eStreamgType
	{
		UP,
		DOWN,
		LEFT,
		RIGHT,
		DOWN_RIGHT,
		DOWN_LEFT,
	}
	
	eStreamgType mSreamType;

	// **エネミーターンテック演出２を移植の際に独自に追加**
	static float zOffset = 97.0f;
	// コンストラクター
	public SPEffectUsefulBG( string inTextureName)
	:this( inTextureName, zOffset)
	{
	}
	
	// コンストラクタ
	public SPEffectUsefulBG( string inTextureName, float inZOffset)
	{
		rect = BattleCamera.GetBattleCamera.CameraDrawRect;
		// Without a Z offset the texture is placed at a depth of 97.
		mTextrue = new SPBTexture( inTextureName, "Textures/BG/" + inTextureName, rect.center, inZOffset, SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER );
		
		// 2倍に拡大
		mTextrue.localScale = new Vector3( 2.0f, 2.0f, 1.0f );
		
		mTextrue.Hide( false );
	}
	
	// **エネミーターンテック演出２を移植の際に独自に追加**
	public void setupStreamPatturn( float inSpeed , eStreamgType type )
	{
		isStream = true;
		mOffset = 0;
		mSpeed = inSpeed;
		mSreamType = type;
	}

	// **テックアタックを移植の際に独自に追加**
	//追加
	//インスペクタでデータを数値で変更した際にアニメその他共に適応されるようにテクスチャのサイズを変更
	public void ChangeRectForJoshuaLevel2 () {

		mTextrue.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		// Resets the doubling and resizes the sprite to 1024 by 768 pixels of the texture.
		mTextrue.changeRect (1024.0f, 768.0f);
	}

	//  **エネミーターンテック演出２を移植の際に独自に追加**
	public void update()
	{
		if( isStream )
		{
			// The offset grows by mSpeed each call; e.g. speed 2 reaches 128 after 64 calls, a
			// horizontal texture offset of 0.5.
			mOffset += mSpeed;
			float x = 0;
			float y = 0;
			switch( mSreamType )
			{
			case eStreamgType.DOWN:
				y = mOffset;
				break;
			case eStreamgType.UP:
				y = -mOffset;
				break;
			case eStreamgType.RIGHT:
				x = -mOffset;
				break;
			case eStreamgType.LEFT:
				x = mOffset;
				break;
			case eStreamgType.DOWN_RIGHT:
				y = mOffset * 1;
				x = -mOffset;
				break;
			case eStreamgType.DOWN_LEFT:
				y = mOffset * 1;
				x = mOffset;
				break;
			}
			mTextrue.SetBGOfs( x / 256, y / 192 );
		}
	}

	public void Destroy()
	{
		if( mTextrue != null )
		{
			mTextrue.Destroy();
			mTextrue = null;
		}
	}
}
