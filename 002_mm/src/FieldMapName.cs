/*
 * Shows the current field map's name as two PackedSprites: a name sprite and a base sprite behind
 * it. Awake publishes the component through a static instance. Start loads both sprites, choosing
 * the name prefab by language. Each Update follows the camera and switches the name animation
 * whenever the field map changes. Scan and ScanMode hide or show both sprites, and Term destroys
 * them.
 */
using UnityEngine;


public class FieldMapName : MonoBehaviour {
	
	//	ファイルパス
	private const string cFilePath = "Prefabs/UI/UI_Field/fname";
	//	Ｙオフセット
	private const float cYOffset = 20.0f;
	private const string cBaseFilePath = "Prefabs/UI/UI_Field/UI_Field";
	private const int cBaseAnmIdx = 53;
	private PackedSprite	mSprite;
	private PackedSprite	mBaseSprite;

	//	アニメーションインデックス
	private int	mAnmIdx;

	//	インスタンスを取得
	private static	FieldMapName	mFieldMapName = null;
	/// <summary>
	/// Returns the last FieldMapName whose Awake ran. It is null before then, and Term does not
	/// clear it.
	/// </summary>
	public static	FieldMapName	instance
	{
		get
		{
			return( mFieldMapName );
		}
	}

	//	初期化
	void Awake()
	{
		mFieldMapName = this;
	}

	void Start()
	{
		// フィールドマップ名生成
		string Path = cFilePath;
		// For English the path becomes Prefabs/UI/UI_Field/fname_N; every other language loads the
		// plain fname prefab.
		if( Global.LanguageType == Global.eLanguageType.EN )
		{
			Path += "_N";
		}

		mSprite = PackedSprite.Instantiate(
			PackedSprite.LoadFromResource(Path),
			Vector3.zero,
			Quaternion.identity
		);
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.Hide( false );
		// Start takes its animation from GetNameAnimEx, but Update compares against GetNameAnim
		// for the current FldMap. If the two differ, the first Update replays the animation once.
		mAnmIdx = FieldMarker.GetNameAnimEx();
		mSprite.PlayAnim( mAnmIdx );
		mBaseSprite = PackedSprite.Instantiate(
			PackedSprite.LoadFromResource(cBaseFilePath),
			Vector3.zero,
			Quaternion.identity
		);
		mBaseSprite.CalcCamera = CalcCamera.GetCamera;
		mBaseSprite.Hide( false );
		mBaseSprite.PlayAnim( cBaseAnmIdx );
		mBaseSprite.transform.localScale = new Vector3( 1f , 1f , 1f );
	}

	void Update()
	{
		float Height = FieldCamera.instance.cameraObject.orthographicSize;
		Rect rect = FieldCamera.instance.cameraObject.pixelRect;
		// Example: with orthographicSize 360 and a 1280×720 pixelRect, 720 × 360 / 1280 gives
		// 202.5, so the sprites sit 182.5 above the camera position.
		float Width = ( rect.height * Height / rect.width );
		// フィールドマップ名位置設定
		Vector2 Pos = FieldCamera.instance.GetPos();
		Pos.y += Width-cYOffset;
		// The name sprite uses depth -90 and the base uses -89, so the two are always placed one
		// unit apart in depth.
		mSprite.transform.position = FieldManager.FieldToWorldPos( Pos , -90f );
		int anm = FieldMarker.GetNameAnim( (FieldMap.eIdx)Global.GetFieldParam().FldMap );
		if( mAnmIdx != anm )
		{
			mSprite.PlayAnim( anm );
			mAnmIdx = anm;
		}
		mBaseSprite.transform.position = FieldManager.FieldToWorldPos( Pos , -89f );
	}

	/// <summary>
	/// Unlike ScanMode, this has no null checks, so it is only valid between Start and Term.
	/// </summary>
	public void Scan( bool inIsScan )
	{
		mSprite.Hide( inIsScan );
		mBaseSprite.Hide( inIsScan );
	}

	//	破棄
	public void Term()
	{
		if( mSprite != null )
		{
			Destroy( mSprite.gameObject );
			mSprite = null;
		}
		if( mBaseSprite != null )
		{
			Destroy( mBaseSprite.gameObject );
			mBaseSprite = null;
		}
	}

	public void ScanMode( bool inIsScan )
	{
		if( mSprite != null )
		{
			mSprite.Hide( inIsScan );
		}
		if( mBaseSprite != null )
		{
			mBaseSprite.Hide( inIsScan );
		}
	}
}
