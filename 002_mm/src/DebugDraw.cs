/*
 * Keeps one shared debug text buffer and a single live component that copies the buffer into its
 * GUIText each frame. Static methods can append to, replace or clear the buffer. Awake registers
 * the newest instance, and Start creates the empty buffer and keeps the object across scene loads.
 * Until Start runs the buffer is null, and every text call is ignored.
 */
using UnityEngine;
using System.Diagnostics;

public class DebugDraw : MonoBehaviour {

	private static string	mDebugDrawString;
	
	private static	DebugDraw	sDebugDraw = null;
	public static	DebugDraw	Instance {
		get {
			return sDebugDraw;
		}
	}

	void Awake()
	{
		//重複しないように(念のため)
		if ( sDebugDraw != null ) {
			// The previous instance's whole GameObject is destroyed, so the most recently awakened
			// component is the one Instance returns.
			Destroy ( sDebugDraw.gameObject );
		}
		sDebugDraw = this;

		
	}

	
	// Use this for initialization
	void Start () {
		mDebugDrawString = string.Empty;
		DontDestroyOnLoad( this.gameObject );
	}
	
	// Update is called once per frame
	void Update () {
		//文字をセットする
		if (mDebugDrawString.Length > 0) {
			// Copies only when the buffer has text, so after ClearDebugText the GUIText keeps
			// showing the last non-empty text.
			this.guiText.text = mDebugDrawString;
		}
	}

	/// <summary>
	/// 文字列を終端に加える
	/// </summary>
	/// <param name='inString'>
	/// In string.
	/// </param>
	public static void AddDebugText( string inString ) {
		if (mDebugDrawString != null) {
			if (mDebugDrawString.Length > 0) {
				mDebugDrawString += '\n';
			}
			mDebugDrawString += inString;
		}
	}

	/// <summary>
	/// 文字列をセット
	/// </summary>
	/// <param name='inString'>
	/// In string.
	/// </param>
	public static void SetDebugText( string inString ) {
		if (mDebugDrawString != null) {
			mDebugDrawString = inString;
		}
	}

	/// <summary>
	/// 文字列をクリア
	/// </summary>
	public static void ClearDebugText() {
		if (mDebugDrawString != null) {
			mDebugDrawString = string.Empty;
		}
	}

	/// <summary>
	/// 有効になっているかどうかの判定
	/// </summary>
	/// <returns>
	/// The enable debug draw.
	/// </returns>
	public static bool IsEnableDebugDraw() {
		if (sDebugDraw == null) {
			return	false;
		}
		// Returns false when no instance has awakened or when its GameObject is inactive.
		if ( !sDebugDraw.gameObject.active) {
			return	false;
		}
		return true;
	}

	/// <summary>
	/// Calls to this method are removed at compile time unless UNITY_DEBUG is defined.
	/// </summary>
	[Conditional("UNITY_DEBUG")]
	public static void DebugDrawObject ()
	{
	}

	public static void DebugDrawSheep ()
	{
		{
			Material	material = Resources.Load( "Materials/Test/GRtest01", typeof(Material) ) as Material;

			Sprite	sprite = Sprite.Create( "TestSprite", CalcCamera.ScreenToGlobal( new Vector2( 480f, 480f ), 98.9998f ) );

			// Scales the world size of 512 pixels by 384/512, which is three quarters; the height
			// below uses 288/256, giving 1.125 times the world size of 256 pixels.
			float	base_width = CalcCamera.PixelSizeToWorldSize( 512f ) * 384f / 512f;
			float	base_height = CalcCamera.PixelSizeToWorldSize( 256f ) * 288f / 256f;
			sprite.Setup( base_width, base_height, Vector2.zero, new Vector2( 512, 256 ), material );
			sprite.CalcCamera = CalcCamera.GetCamera;
			sprite.anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
			
			sprite.transform.localScale = new Vector3( 2f, 2f, 1f );


		}

		{
			// The loaded material is copied, so setting mainTexture changes only this sprite's
			// material and not the shared asset.
			Material	material = new Material( Resources.Load( "Materials/Test/HDTest", typeof(Material) ) as Material );

			// Pads to two digits: 11 gives "11", so the texture path becomes
			// Textures/Test/HDtest11.
			string	number_suffix = string.Format( "{0:00}", 11 );

			string	texture_name = "Textures/Test/HDtest" + number_suffix;
			Texture	texture = Resources.Load( texture_name, typeof(Texture) ) as Texture;

			material.mainTexture = texture;

			Sprite	sprite = Sprite.Create( "TestSprite", CalcCamera.ScreenToGlobal( new Vector2( 640f, 480f ), 98.9997f ) );

			sprite.Setup( 1024f, 512f, Vector2.zero, new Vector2( 1024, 512 ), material );
			sprite.CalcCamera = CalcCamera.GetCamera;
			sprite.anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
			sprite.pixelPerfect = true;
			sprite.autoResize = true;
			
			sprite.transform.localScale = new Vector3( 1.5f, 1.5f, 1f );

		}

	}
}
