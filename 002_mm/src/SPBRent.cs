/*
 * Keeps a singleton pool of PackedSprite clones, grouped by a type string. MakeSprite loads one
 * seed sprite per type and clones it a given number of times. rentSprite hands out a free clone
 * and grows the pool when every clone of that type is busy. PayBackSprite returns a clone to the
 * pool. SetUp must run before any other call because it creates both lists, and Reset destroys
 * everything and nulls the lists again. The colour-mask methods find the pooled entry behind a
 * PackedSprite and swap its mesh material.
 */
using UnityEngine;
using System.Collections.Generic;
public class SPBRent
{
	/// <summary>
	/// Pairs a pooled PackedSprite with its type key, an in-use flag and the materials swapped in
	/// by the colour mask.
	/// </summary>
	public class SPBPackedSprite
	{
		/// <summary>
		/// Wraps the loaded seed as-is; seed entries live only in mSeedSprites and are never
		/// rented.
		/// </summary>
		public SPBPackedSprite( string inTypeIndex ,PackedSprite inSeedSprite)
		{
			TypeIndex	=	inTypeIndex;
			IsUsing		=	false;
			mSprite		=	inSeedSprite;
		}
		
		public SPBPackedSprite( SPBPackedSprite sprite )
		{
			// Each clone is a new instance of the seed's sprite, with the shared camera assigned
			// and the object left inactive until it is rented.
			mSprite	    = PackedSprite.Instantiate( sprite.mSprite);
			mSprite.CalcCamera = CalcCamera.GetCamera;
			TypeIndex	= sprite.TypeIndex;
			IsUsing		= false;
			
			mSprite.gameObject.active = false;
		}
		
		public string TypeIndex { get; set; }
		// いま使用されているかどうか
		public bool IsUsing { get; set; }
		public PackedSprite mSprite;

		private Material BaseMaterial {get;set;}
		private Material EffectMaterial {get;set;}
		
		public PackedSprite UseSprite()
		{
			// Marks the entry busy and activates its GameObject before handing the sprite to the
			// renter.
			IsUsing = true;
			mSprite.gameObject.active = true;
			return mSprite;
		}
		
		/// <summary>
		/// Hides and deactivates the sprite and resets its rotation, so the next renter starts from
		/// a neutral state.
		/// </summary>
		public void PayBack()
		{
			mSprite.Hide(true);
			mSprite.gameObject.active = false;
			IsUsing = false;
			// もともとの状態に戻す
			mSprite.transform.eulerAngles = new Vector3(0.0f,0.0f,0.0f);

			// A colour mask is active only while EffectMaterial is set; the saved BaseMaterial
			// goes back on the mesh and the effect material is dropped.
			if(EffectMaterial != null)
			{
				SpriteMesh meshs = mSprite.spriteMesh as SpriteMesh;
				meshs.material = BaseMaterial;
				EffectMaterial.mainTexture = null;
				EffectMaterial = null;
			}
		}
		
		public void SetColorMask( Color inColor )
		{
			// Copies the battle's shared mask material so that each sprite can carry its own
			// colour; the current mesh material is copied into BaseMaterial for PayBack to
			// restore.
			EffectMaterial	= new Material(BattleManager.GetBattleManager.ColorMaskMaterial);
			SpriteMesh meshs = mSprite.spriteMesh as SpriteMesh;
			BaseMaterial = new Material(meshs.material);
			BaseMaterial.CopyPropertiesFromMaterial(meshs.material);
			// The mask material takes over the mesh's texture, so the same image is drawn with the
			// mask colour.
			EffectMaterial.mainTexture = meshs.texture;
			
			meshs.material = EffectMaterial;
			
			EffectMaterial.color	=	inColor;
		}
		
		
		public void ChangeColorMask( Color inColor )
		{
			// Does nothing until SetColorMask has created the effect material.
			if(EffectMaterial == null){return;}
			
			EffectMaterial.color	=	inColor;
		}
		
		public Color getColorMaskColor(  )
		{
			// Sprites without a mask report Color.clear.
			if(EffectMaterial == null){return Color.clear;}
			
			return EffectMaterial.color;
		}
		
		public void Destroy()
		{
			// Each reference is checked for null, so calling Destroy a second time does nothing.
			if(mSprite != null)
			{
				mSprite.Delete();
				GameObject.Destroy(mSprite.gameObject);
				mSprite = null;
			}

			if(BaseMaterial != null)
			{
				BaseMaterial.mainTexture = null;
				BaseMaterial = null;
			}

			if(EffectMaterial != null)
			{
				EffectMaterial.mainTexture = null;
				EffectMaterial = null;
			}
		}
	}
	

	
	
	// シードになるリスト
	List<SPBPackedSprite> mSeedSprites;
	/// <summary>
	/// Rentable clones of all types; entries are added but only removed by Reset.
	/// </summary>
	List<SPBPackedSprite> mBufferSpriteList;
	private SPBRent()
	{
	
	}
	/// <summary>
	/// Created when the class is first used; getInstance always returns this one object.
	/// </summary>
	private static SPBRent mInstance = new SPBRent();
	
	// インスタンスとる
	public static SPBRent getInstance()
	{
		return mInstance;
	}
	
	// 事前設定メソッド
	public void SetUp()
	{
		// Called again after Reset, because Reset sets both lists to null.
		mBufferSpriteList = new List<SPBPackedSprite>();
		mSeedSprites      = new List<SPBPackedSprite>();
	}
	// 描画するスプライトの登録（すべてのスプライトの種類）
	public void MakeSprite( string inAdress , int inInitCapacity )
	{
		// 同じのはやめよう
		foreach (SPBPackedSprite sprites in mSeedSprites)
		{
			// A type already registered is ignored, including its capacity, so a second call with
			// a larger count adds no clones.
			if( sprites.TypeIndex == inAdress)
			{
				return;
			}
		}
		// スプライトのロード
		PackedSprite sprite =  PackedSprite.Instantiate( PackedSprite.LoadFromResource( inAdress ), Vector3.zero, Quaternion.identity );
		SPBPackedSprite seedSprite = new SPBPackedSprite( inAdress , sprite);
		
	    mSeedSprites.Add(seedSprite);
		// 個数分複製する
		for ( int i = 0 ; i < inInitCapacity ; i++ )
		{
			// For example, inInitCapacity 3 gives one seed plus three rentable clones; with 0, no
			// clones are made.
			mBufferSpriteList.Add(new SPBPackedSprite(seedSprite));
		}
	}
	
	
	/// <summary>
	/// Matches by reference against pooled clones only, so seeds and foreign sprites yield null and
	/// the colour-mask wrappers then do nothing.
	/// </summary>
	private SPBPackedSprite getSPBPackedSpriteFromSprite(PackedSprite sprite)
	{
		for( int i = 0 ; i < mBufferSpriteList.Count ; i++ )
		{
			if( sprite == mBufferSpriteList[i].mSprite )
			{
				return mBufferSpriteList[i];
			}
		}
		return null;
	}
	
	
	/// <summary>
	/// カラーマスクを掛ける
	/// </summary>
	/// <param name="sprite">Sprite.</param>
	/// <param name="inColor">In color.</param>
	public void SetColorMask(PackedSprite sprite , Color inColor)
	{
		SPBPackedSprite inSprite = getSPBPackedSpriteFromSprite(sprite);
		if(inSprite == null){return;}
		
		inSprite.SetColorMask(inColor);
	}
	public void ChangeColorMask(PackedSprite sprite , Color inColor)
	{
		SPBPackedSprite inSprite = getSPBPackedSpriteFromSprite(sprite);
		if(inSprite == null){return;}
		
		inSprite.ChangeColorMask(inColor);
	}
	public Color GetColorMaskColor(PackedSprite sprite)
	{
		SPBPackedSprite inSprite = getSPBPackedSpriteFromSprite(sprite);
		if(inSprite == null){return Color.clear;}
		
		return inSprite.getColorMaskColor();
	}
	/// <summary>
	/// 使用中じゃないスプライトをレンタルする
	/// </summary>
	/// <param name="inTypeIndex">スプライトの種類</param>
	public PackedSprite rentSprite(string inTypeIndex)
	{
		bool existBuffer = false;
		for(int i = 0 ; i < mBufferSpriteList.Count ; i++)
		{
			SPBPackedSprite buffer = mBufferSpriteList[i];
			// 同種類のスプライトであった場合
			if(buffer.TypeIndex == inTypeIndex)
			{
				// Records that the type has clones in the pool, which allows the pool to grow
				// below.
				existBuffer = true;
				// 誰かが利用していない場合
				if(!buffer.IsUsing)
				{
					return buffer.UseSprite();
				}
			}
		}
		
		if(existBuffer)
		{
			// 同種類のスプライトはすべて使用中
			SPBPackedSprite newSprite = new SPBPackedSprite(getSeedSprite(inTypeIndex));
			mBufferSpriteList.Add(newSprite);
			return newSprite.UseSprite();
		}
		// Reached when no clone of the type exists, such as an unregistered type or one registered
		// with capacity 0.
		return null;
	}

	

	/// <summary>
	/// スプライトを返却する
	/// </summary>
	/// <param name="sprite">返却するスプライト</param>
	public void PayBackSprite(ref PackedSprite sprite)
	{
		// The ref parameter lets a match set the caller's variable to null; an unknown sprite
		// leaves the variable unchanged.
		for ( int i = 0 ; i < mBufferSpriteList.Count ; i++ )
		{
			if(sprite == mBufferSpriteList[i].mSprite)
			{
				mBufferSpriteList[i].PayBack();
				sprite = null;
				return;
			}
		}
	}

	/// <summary>
	/// 指定したインデックスのスプライトのシードスプライトを返す
	/// </summary>
	/// <returns>The seed sprite.</returns>
	/// <param name="inTypeIndex">In type index.</param>
	SPBPackedSprite getSeedSprite(string inTypeIndex)
	{
		// Returns null when no seed with that type key exists.
		if(mSeedSprites.Count == 0){return null;}

		for( int i = 0 ; i < mSeedSprites.Count ; i++ )
		{
			if( mSeedSprites[i].TypeIndex == inTypeIndex )
			{
				return mSeedSprites[i];
			}
		}
		return null;
	}
	
	// リセット
	public void Reset()
	{
		// The decrement and increment cancel out, so i stays 0 and each pass destroys and removes
		// the head element until the list is empty.
		for ( int i = 0 ; i < mBufferSpriteList.Count ; i-- , i++ )
		{
			mBufferSpriteList[i].Destroy();
			mBufferSpriteList[i] = null;
			mBufferSpriteList.RemoveAt( i ) ;
		}
		
		mBufferSpriteList = null;
		for ( int i = 0 ; i < mSeedSprites.Count ; i-- , i++ )
		{
			mSeedSprites[i].Destroy();
			mSeedSprites[i] = null;
			mSeedSprites.RemoveAt( i ) ;
		}
		mSeedSprites = null;
	}
}
