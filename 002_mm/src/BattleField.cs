/*
 * Builds and owns the background of a battle. A static factory picks a BattleField component, or a
 * subclass for some boss enemy sets, from the current BattleParam. EntryBattleFieldParam then
 * registers that component as the single static instance and loads its BattleFieldParam from fixed
 * tables. Unity's Start later loads the background texture into a sprite, adds an optional
 * foreground sprite (BattleFieldFront) and sets the 3D sound distances. BattleFieldParam turns
 * each table row into a screen rectangle, a screen centre and a ClipMoveField, which is the
 * movable area whose top edge may slope. The clip and over-checks work in screen coordinates where
 * y grows downward, and EntryBattleFieldParam must run before Start.
 */
using UnityEngine;

/// <summary>
/// BattleField class
/// </summary>
public class BattleField : MonoBehaviour
{
	public BattleField()
	{
	}

	/// <summary>Field BG material</summary>
	protected Material BGMaterial { get; set; }
	/// <summary>Field BG Sprite</summary>
	protected Sprite BGSprite { get; set; }
	/// <summary>Field BG texture</summary>
	protected Texture BGTexture { get; set; }
	/// <summary>Field Front BG</summary>
	protected BattleFieldFront FrontBG { get; set; }
	/// <summary>Is Special Mode Material</summary>
	protected bool IsBGMaterialSpecial { get; set; }
	/// <summary>Field Parameter</summary>
	protected BattleFieldParam FieldParamData { get; set; }
	/// <summary>Entry Start/End wait flag</summary>
	protected bool IsStartEnd { get; set; }
	/// <summary>BattleCamera object</summary>
	protected BattleCamera BattleCameraObject { get; set; }
	/// <summary>BattleField object</summary>
	protected static BattleField mBattleField = null;

	/// <summary>BattleField object</summary>
	public static BattleField GetBattleField { get { return mBattleField; } }
	/// <summary>BattleField object</summary>
	public static BattleField SetBattleField { set { mBattleField = value; } }
	
	// Use this for initialization
	void Start ()
	{
		// Special Setting
		IsBGMaterialSpecial = false;
		// DoStart is virtual, so the flag is reset here before it runs. The alpha material is
		// chosen only if the flag becomes true between this line and the check in DoStart, for
		// example in an override that sets it before calling the base.
		this.DoStart();
	}

	/// <summary>Start Process</summary>
	protected virtual void DoStart()
	{
		// new Material copies the loaded asset, so setting mainTexture below changes only this
		// field's copy and not the shared resource.
		if ( !IsBGMaterialSpecial ) {
			BGMaterial = new Material( Resources.Load( "Materials/BG/BGMaterial", typeof( Material) ) as Material) ;
		}
		else {
			BGMaterial = new Material( Resources.Load( "Materials/BG/BGAlphaMaterial", typeof( Material) ) as Material) ;
		}
		// Reads FieldParamData, which stays null until EntryBattleFieldParam has run.
		// EntryBattleField calls that right after adding the component, before Unity calls Start.
		// The texture path is Textures/BG/ followed by the row's Name.
		BGTexture = Resources.Load( "Textures/BG/" + FieldParamData.Name, typeof( Texture) ) as Texture ;
		BGMaterial.mainTexture = BGTexture;

		// Sprite size World Size
		float sprite_width = CalcCamera.PixelSizeToWorldSize(BGTexture.width) * FieldParamData.ScreenSize.x / BGTexture.width;
		// Each dimension is the texture's world size scaled by the table's ScreenSize over the
		// texture's pixel size. The background is therefore drawn at ScreenSize even when the
		// texture has other dimensions; a texture whose pixel size equals ScreenSize gives a
		// factor of 1.
		float sprite_height = CalcCamera.PixelSizeToWorldSize(BGTexture.height) * FieldParamData.ScreenSize.y / BGTexture.height;

		// The sprite is placed at ScreenCenter and anchored at bottom centre below, so
		// ScreenCenter is the middle of the background's bottom edge. For a flat row its y works
		// out to 320 + move height / 2 + offset y.
		BGSprite = Sprite.Create( "BGSprite", CalcCamera.ScreenToGlobal( FieldParamData.ScreenCenter, 99f ) ) ;
		BGSprite.Setup( sprite_width, sprite_height, Vector2.zero, new Vector2( BGTexture.width, BGTexture.height ), BGMaterial ) ;
		BGSprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER ;
		BGSprite.CalcCamera = CalcCamera.GetCamera;

		// Cached for ScrollStart and ScrollEnd, which use it without a null check, so neither may
		// be called before this point.
		BattleCameraObject = BattleCamera.GetBattleCamera;

		// Returns null for fields without a foreground layer, and every later use of FrontBG
		// checks for that. The sound call that follows sets the minimum distance to 100 minus the
		// camera's local z, so a camera at z -100 gives 200. The maximum is the clip width in
		// world units. IsStartEnd is set last, once all setup is done.
		FrontBG = this.EntryBattleFieldFront();

		// Setup 3DSE/DistanceMin/DistanceMax
		SoundManager.SetDistance3DSE( 100f + -BattleCamera.GetBattleCamera.camera.transform.localPosition.z,
										CalcCamera.PixelSizeToWorldSize(FieldParamData.ClipField.ClipWidth));
		// Start End
		IsStartEnd = true;
	}

	/// <summary>Remove Field</summary>
	protected virtual void RemoveField()
	{
		// The foreground is released first, so its sprite and material go before this GameObject
		// is destroyed.
		if ( FrontBG != null ) {
			FrontBG.RemoveBattleFieldFront();
		}
		FrontBG = null;

		// Needs DoStart to have run, because BGSprite and BGMaterial are only created there.
		// Unity's Destroy is deferred to the end of the frame, so the objects still exist until
		// then.
		Destroy( BGSprite.gameObject ) ;
		BGSprite = null ;

		BGTexture = null ;
		// Clearing mainTexture on the per-field copy of the material drops its reference to the
		// loaded texture.
		BGMaterial.mainTexture = null ;
		BGMaterial = null ;

		Destroy(this.gameObject) ;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// IsStartEnd is cleared by EntryBattleFieldParam and set only at the end of DoStart.
		// Nothing past this guard runs while the field is half built.
		if ( IsStartEnd == false ) {
			return ;
		}
	}

	/// <summary>カメラのサイズを考慮して可動域フィールドの中央を割り出す</summary>
	/// <param name="inCameraSize">カメラサイズ(ピクセル)</param>
	public virtual Rect CalcCameraClip( Vector2 inCameraSize )
	{
		// Works in FieldParamData's screen coordinates, where y grows downward. The two corners
		// are converted with CalcCamera.ScreenToGlobal, and the rectangle's size is their
		// difference, so its signs follow the global axes.
		Vector2 screen_pos = Vector2.zero ;
		Vector2 tmp_center = FieldParamData.ScreenCenter ;
		Vector2 field_size = FieldParamData.ScreenSize ;

		// Calc camera size Up Left
		screen_pos = new Vector2( tmp_center.x - Mathf.Abs( field_size.x/2f - inCameraSize.x ),
									tmp_center.y - inCameraSize.y ) ;
		// Example with the first table row (ScreenCenter 480, 525.5; ScreenSize 1152, 1152) and a
		// camera size of 480, 320: the upper-left screen point is (480 - abs(576 - 480), 525.5 -
		// 320) = (384, 205.5).
		Vector2 up_left = CalcCamera.ScreenToGlobal( screen_pos ) ;

		// Calc camera size Down Right
		screen_pos = new Vector2( tmp_center.x + Mathf.Abs( field_size.x/2f - inCameraSize.x ),
									tmp_center.y - field_size.y + inCameraSize.y ) ;
		// Same example: the lower-right point is (480 + 96, 525.5 - 1152 + 320) = (576, -306.5).
		// Mathf.Abs keeps the horizontal span symmetric around the centre even when the camera is
		// wider than half the field.
		Vector2 down_right = CalcCamera.ScreenToGlobal( screen_pos ) ;

		return new Rect( up_left.x, up_left.y, down_right.x - up_left.x, down_right.y - up_left.y ) ;
	}

	/// <summary>オブジェクトを可動域内に収める</summary>
	/// <param name="inScreenPos">画面位置( 固定値:スクリーン480 x 320 )</param>
	/// <param name="inOffsetSize">オフセットサイズ</param>
	public Vector2 ClipObjectPosition( Vector2 inScreenPos, Vector2 inOffsetSize )
	{
		Vector2 out_pos = inScreenPos ;
		// The result comes from ClipField, which clamps x first and then clamps y against the top
		// line at the clamped x.
		out_pos = FieldParamData.ClipField.ClipObjectPosition( inScreenPos, inOffsetSize ) ;
		return out_pos ;
	}

	/// <summary>オブジェクトを可動域内に収める(縦のみ)</summary>
	/// <param name="inScreenPos">画面位置( 固定値:スクリーン480 x 320 )</param>
	/// <param name="inHeight">オフセットサイズ(マーカの高さ)</param>
	public Vector2 ClipObjectVertical( Vector2 inScreenPos, float inHeight )
	{
		Vector2 out_pos = inScreenPos ;

		// ClipYObjectPosition reads only the y of the offset, so x passes through unchanged and
		// only the height is clamped.
		Vector2 height = new Vector2( 0, inHeight ) ;
		out_pos.y = FieldParamData.ClipField.ClipYObjectPosition( inScreenPos, height ) ;
		return out_pos ;
	}

	/// <summary>可動域の上にオーバーした, under=true, over=false</summary>
	public bool IsFieldOverMoveUp( Vector2 inScreenPos, float inHeight )
	{
		ClipMoveField clip = FieldParamData.ClipField ;
		// Returns true when the object's top, y minus inHeight, lies above the field's top line at
		// the object's x. A smaller y is higher in these screen coordinates.
		return clip.IsClipYTop( inScreenPos, inHeight ) ;
	}

	/// <summary>可動域からオーバーした, over=true, under=false</summary>
	public bool IsFieldOver( Vector2 inScreenPos, float inWidth, float inHeight )
	{
		ClipMoveField clip = FieldParamData.ClipField ;
		// One crossed edge is enough. The x extent is inScreenPos.x plus or minus inWidth, so
		// inWidth acts as a half-width. The top uses the sloped line and the bottom uses ClipDown
		// with inHeight added.
		if ( inScreenPos.x - inWidth < clip.ClipLeft ) {
			return true ;
		}
		if ( inScreenPos.x + inWidth > clip.ClipRight ) {
			return true ;
		}
		if ( clip.IsClipYTop( inScreenPos, inHeight ) ) {
			return true ;
		}
		if ( inScreenPos.y + inHeight > clip.ClipDown ) {
			return true ;
		}

		return false ;
	}

	/// <summary>画面領域からオーバーした, over=true, under=false</summary>
	public bool IsScreenOver( Vector2 inScreenPos, float inMarginWidth, float inMarginHeight )
	{
		Rect rect = FieldParamData.ScreenRect ;
		// Unlike IsFieldOver, the margins push the test outward, so true means the object is
		// entirely outside ScreenRect even allowing for the margin. With the first row's rect
		// starting at x -96, x = -100 with margin 10 gives -90, which is not below -96, so this
		// test is not over.
		if ( inScreenPos.x + inMarginWidth < rect.xMin ) {
			return true ;
		}
		if ( inScreenPos.x - inMarginWidth > rect.xMax ) {
			return true ;
		}
		if ( inScreenPos.y + inMarginHeight < rect.yMin ) {
			return true ;
		}
		if ( inScreenPos.y - inMarginHeight > rect.yMax ) {
			return true ;
		}
		return false ;
	}

	/// <summary>可動域情報</summary>
	public ClipMoveField GetClipField()
	{
		// Returns the live ClipMoveField object; its public setters let callers change the bounds
		// every clip check uses.
		return FieldParamData.ClipField ;
	}

	/// <summary>画面領域</summary>
	public Rect GetScreenRect()
	{
		// Rect is a struct, so callers get a copy and changes to it do not reach FieldParamData.
		return FieldParamData.ScreenRect ;
	}

	/// <summary>カメラ移動開始</summary>
	public virtual void ScrollStart()
	{
		// カメラを開始させる
		Vector2 center = FieldParamData.ScreenCenter ;
		Vector2 fieldsize = FieldParamData.ScreenSize ;
		// BattleCameraObject is assigned only in DoStart, so calling this before Start has run
		// throws.
		Vector2 camerasize = BattleCameraObject.GetCameraWidthHeight() ;

		// The target y is ScreenCenter.y minus field height minus camera height. With the first
		// row and a 320-high camera that is 525.5 - 1152 - 320 = -946.5. The x of 480 and the
		// second vector (480, 320) are fixed, and 3f is passed as the speed.
		Vector2 tempVector = new Vector2( 480, center.y - fieldsize.y - camerasize.y ) ;
		// Camera Up/Down Speed 3.0f
		BattleCameraObject.SetFollowMode( tempVector, new Vector2( 480, 320 ), 3f ) ;
	}

	/// <summary>カメラ移動終了</summary>
	public virtual void ScrollEnd()
	{
		// Scroll OFF
		BattleCameraObject.ResetFollowMode() ;
	}

	/// <summary>特殊背景設定</summary>
	public virtual void SetSpecial( bool inIsSpecial )
	{
		// Fields without a foreground have FrontBG null, so the call is skipped for them.
		if ( FrontBG != null ) {
			FrontBG.SetSpecial( inIsSpecial ) ;
		}
	}

	/// <summary>Entry BattleField Parameter</summary>
	public virtual void EntryBattleFieldParam()
	{
		// Registers this instance as the static field whether or not EntryBattleField set it
		// through SetBattleField. GetBattleField returns the most recently entered component until
		// RemoveBattleField clears it.
		mBattleField = this ;
		// For Custom fields this yields table row 0; see GetBattleFieldParam.
		FieldParamData = BattleField.BattleFieldParam.GetBattleFieldParam( BattleParam.GetBattleParam.Field ) ;
		// Every row in the tables below passes 0.8 as the shadow alpha.
		ObjectShadow.SetShadowAlpha( FieldParamData.ShadowAlpha ) ;

		// Entry end
		IsStartEnd = false ;
	}

	/// <summary>
	/// Creates a new GameObject named BattleField and attaches a component by type name. For Custom
	/// fields the current enemy set picks the subclass; any other field gets the base class. Start
	/// on the new component runs later, so EntryBattleFieldParam below completes before DoStart
	/// reads the parameters.
	/// </summary>
	public static void EntryBattleField()
	{
		GameObject fieldGO = new GameObject( "BattleField" ) ;
		switch ( BattleParam.GetBattleParam.Field ) {
		case BattleParam.eBattleField.Custom:
			BattleParam param = BattleParam.GetBattleParam ;
			switch ( param.CurrentEnemySetID ) {
			// Several enemy-set IDs share one subclass: both BOS_00 sets use BattleFieldBat, the
			// five BOS_02 sets use BattleFieldTiger and the two BOS_05 sets use BattleFieldCobra.
			// An unlisted set falls back to BattleField.
			case mm.EMonsterSet.BOS_00      : // グバババットベース
			case mm.EMonsterSet.BOS_00_01   : // グバババットベース
				SetBattleField = fieldGO.AddComponent( "BattleFieldBat" ) as BattleField ;
				break ;
			case mm.EMonsterSet.BOS_02_00:
			case mm.EMonsterSet.BOS_02_01:
			case mm.EMonsterSet.BOS_02_02:
			case mm.EMonsterSet.BOS_02_03:
			case mm.EMonsterSet.BOS_02_04:
				SetBattleField = fieldGO.AddComponent( "BattleFieldTiger" ) as BattleField ;
				break ;
			case mm.EMonsterSet.BOS_04:
				SetBattleField = fieldGO.AddComponent( "BattleFieldSheep" ) as BattleField ;
				break ;
			case mm.EMonsterSet.BOS_05_00 :
			case mm.EMonsterSet.BOS_05_01 :
				SetBattleField = fieldGO.AddComponent( "BattleFieldCobra" ) as BattleField ;
				break ;
			case mm.EMonsterSet.BOS_06 :
				SetBattleField = fieldGO.AddComponent( "BattleFieldDragon" ) as BattleField ;
				break ;
			case mm.EMonsterSet.BOS_11 :
				SetBattleField = fieldGO.AddComponent( "BattleFieldKitanigi" ) as BattleField ;
				break ;
			default:
				SetBattleField = fieldGO.AddComponent( "BattleField" ) as BattleField ;
				break ;
			}
			break ;
		default:
			fieldGO.AddComponent( "BattleField" ) ;
			break ;
		}
		// Looks the component up by the name BattleField and calls EntryBattleFieldParam on it,
		// which loads the parameters and registers it as the static instance.
		BattleField field = fieldGO.GetComponent( "BattleField" ) as BattleField ;
		field.EntryBattleFieldParam() ;
	}

	public static void ReEntryBattleField()
	{
		// The old field is destroyed with Unity's deferred Destroy, so its GameObject still exists
		// until the end of the frame while the new one is created.
		RemoveBattleField() ;
		EntryBattleField() ;
	}

	/// <summary>Remove BattleField Object</summary>
	public static void RemoveBattleField()
	{
		BattleField field = BattleField.GetBattleField ;
		// Throws a NullReferenceException when no field is registered, for example on a second
		// call with no EntryBattleField in between.
		field.RemoveField() ;
		mBattleField = null ;
	}

	/// <summary>Entry BattleField Front Parameter</summary>
	public BattleFieldFront EntryBattleFieldFront()
	{
		// Front BG
		BattleParam.eBattleField battlefield_enum = BattleParam.GetBattleParam.Field;
		BattleFieldFront front_bg_param = null;
		// Only these fourteen field IDs get a foreground. They are exactly the IDs that
		// BattleFieldFront maps to an eFontID, so its constructor never takes its early return
		// when called from here.
		switch ( battlefield_enum ) {
			case BattleParam.eBattleField.CE001:
			case BattleParam.eBattleField.CE003:
			case BattleParam.eBattleField.NO004:
			case BattleParam.eBattleField.NO005:
			case BattleParam.eBattleField.NO008:
			case BattleParam.eBattleField.NO009:
			case BattleParam.eBattleField.NO010:
			case BattleParam.eBattleField.MK002:
			case BattleParam.eBattleField.MK005:
			case BattleParam.eBattleField.MK007:
			case BattleParam.eBattleField.MK008:
			case BattleParam.eBattleField.MK013:
			case BattleParam.eBattleField.MK014:
			case BattleParam.eBattleField.WE001 :
				front_bg_param = new BattleFieldFront( battlefield_enum, FieldParamData );
				break ;
		}

		// Null for every other field ID.
		return front_bg_param ;
	}


	// ========================================================
	/// <summary>可動域計測クラス</summary>
	public class ClipMoveField
	{
		/// <summary>Constructor</summary>
		/// <param name="inLeft">Left</param>
		/// <param name="inDown">down position</param>
		/// <param name="inWidth">width</param>
		/// <param name="inLeftHeight">Left side height</param>
		/// <param name="inRightHeight">Right side height</param>
		public ClipMoveField( float inLeft, float inDown, float inWidth, float inLeftHeight, float inRightHeight )
		{
			// Defines a band bounded by the left and right x, a flat bottom at inDown, and a top
			// line that starts inLeftHeight above the bottom at the left edge. Example with the
			// WE001 row: left -96, down 447.5, width 1152, heights 255 and 342 give TopBase 192.5.
			ClipLeft = inLeft ;
			ClipWidth = inWidth ;
			ClipDown = inDown ;
			TopBase = inDown - inLeftHeight ;
			// Incline is the angle whose tangent is (left height - right height) / width, so equal
			// heights give 0 and a flat top. In the WE001 example atan2(-87, 1152) is about
			// -0.0753 radians.
			Incline = Mathf.Atan2( inLeftHeight - inRightHeight, ClipWidth ) ;
		}
		/// <summary>Left Left Screen position</summary>
		public float ClipLeft { get; set ; }
		/// <summary>becomes width</summary>
		public float ClipWidth { get; set ; }

		/// <summary>Right Screen position</summary>
		public float ClipRight { get { return ClipLeft + ClipWidth ; } }
		/// <summary>Down Screen position</summary>
		public float ClipDown { get; set ; }

		/// <summary>slopes</summary>
		private float Incline { get; set ; }
		/// <summary>Top Screen basic position</summary>
		private float TopBase { get; set ; }

		/// <summary>Clip輪郭線の高さ(垂直値)</summary>
		public float ClipTop( float inScreenX )
		{
			// Starts at TopBase at ClipLeft and moves by sin(Incline) per unit of x. WE001
			// example: sin(-0.0753) is about -0.0753, so at the right edge (x 1056) the top is
			// 192.5 - 86.8, about 105.7. A flat field returns TopBase for every x.
			return TopBase + (Mathf.Sin( Incline ) * ( inScreenX - ClipLeft )) ;
		}

		/// <summary>Clip水平値</summary>
		public float ClipXObjectPosition( Vector2 inScreenPos, Vector2 inOffsetSize )
		{
			float objcetX = inScreenPos.x ;
			// inOffsetSize.x is a half-width. With left -96, right 1056 and offset 20, x -100 is
			// clamped to -76 and x 1050 to 1036. If the offset exceeds half the field width both
			// branches fire and the right clamp wins.
			if ( objcetX - inOffsetSize.x < ClipLeft ) {
				objcetX = ClipLeft + inOffsetSize.x ;
			}
			if ( objcetX + inOffsetSize.x > ClipRight ) {
				objcetX = ClipRight - inOffsetSize.x ;
			}

			return objcetX ;
		}

		/// <summary>毎現在の垂直value</summary>
		public bool IsClipYTop( Vector2 inScreenPos, float inOffsetHeight )
		{
			// The comparison is strict, so an object whose top sits exactly on the line is not
			// over.
			if ( inScreenPos.y - inOffsetHeight < ClipTop( inScreenPos.x ) ) {
				return true ;
			}
			return false ;
			}

		/// <summary>毎現在の垂直value</summary>
		public float GetClipYTop( Vector2 inScreenPos, Vector2 inOffsetSize )
		{
			float objcetY = inScreenPos.y ;
			float clipTop = ClipTop( inScreenPos.x ) ;
			// Only pushes the object down to clipTop plus its offset and never moves it up; the
			// bottom is handled by ClipYObjectPosition.
			if ( objcetY - inOffsetSize.y < clipTop ) {
				objcetY = clipTop + inOffsetSize.y ;
			}

			return objcetY ;
		}

		/// <summary>垂直値</summary>
		public float ClipYObjectPosition( Vector2 inScreenPos, Vector2 inOffsetSize )
		{
			float objcetY = inScreenPos.y ;

			// Clip Top
			objcetY = GetClipYTop( inScreenPos, inOffsetSize ) ;

			// The top is clamped before the bottom. When the field is shorter than twice the
			// offset, the bottom clamp wins and the object ends above the top line.
			if ( objcetY + inOffsetSize.y > ClipDown ) {
				objcetY = ClipDown - inOffsetSize.y ;
			}

			return objcetY ;
		}

		/// <summary>オブジェクトを可動域内に収める</summary>
		public Vector2 ClipObjectPosition( Vector2 inScrrenPostion, Vector2 inOffsetSize )
		{
			Vector2 outPostion = inScrrenPostion ;

			// x is clamped first and y is computed from the clamped x, which matters on a sloped
			// top where ClipTop depends on x.
			outPostion.x = ClipXObjectPosition( outPostion, inOffsetSize ) ;
			outPostion.y = ClipYObjectPosition( outPostion, inOffsetSize ) ;

			return outPostion ;
		}

		/// <summary>Clip Fieldからオーバーした場合 オーバー:true</summary>
		public bool IsClipFieldX( float inObjectX, float inOffsetX )
		{
			// Same tests as ClipXObjectPosition, but it reports instead of correcting; equality
			// counts as inside.
			if ( inObjectX - inOffsetX < ClipLeft ) {
				return true ;
			}
			if ( inObjectX + inOffsetX > ClipRight ) {
				return true ;
			}

			return false ;
		}

		/// <summary>Clip Fieldからオーバーした場合 オーバー:true</summary>
		public bool IsClipFieldY( float inObjectX, float inObjectY, float inOffsetY )
		{
			// Uses the sloped top at inObjectX and the flat ClipDown, both with inOffsetY acting
			// as a half-height.
			if ( inObjectY - inOffsetY < ClipTop( inObjectX ) ) {
				return true ;
			}
			if ( inObjectY + inOffsetY > ClipDown ) {
				return true ;
			}
			return false ;
		}
	}

	// ========================================================
	/// <summary>可動域作成データクラス</summary>
	public class BattleFieldParam
	{
		/// <summary>Battle BG Table</summary>
		static private BattleFieldParam[] mFieldTable = new BattleFieldParam[]{
			// CE001 baldan2 - 1
			new BattleFieldParam( "bt_no001bu_1152_1152", new Vector2( 1152, 1152 ), new Vector2( 0, 48 ), new Vector2( 1152, 315 ), 0.8f ),
			// CE001 boss - 2
			new BattleFieldParam( "bt_ce001bu_1536_1152", new Vector2( 1536, 1152 ), new Vector2( 0, 48 ), new Vector2( 1536, 507 ), 0.8f ),
			// CE002 tyuuen - 3
			new BattleFieldParam( "bt_ce002bu_1152_816", new Vector2( 1152, 816 ), new Vector2( 0, 48 ), new Vector2( 1152, 204 ), 0.8f ),
			// CE003 sunahama - 4
			new BattleFieldParam( "bt_ce003bu_1152_960", new Vector2( 1152, 960 ), new Vector2( 0, 48 ), new Vector2( 1152, 327 ), 0.8f ),
			// CE004 kokutou - 5
			new BattleFieldParam( "bt_ce004bu_912_816", new Vector2( 1024, 816 ), new Vector2( 0, 48 ), new Vector2( 1024, 171 ), 0.8f ),
			// NO001 baldan - 6
			new BattleFieldParam( "bt_no001bu_1152_1152", new Vector2( 1152, 1152 ), new Vector2( 0, 48 ), new Vector2( 1152, 315 ), 0.8f ),
			// NO002(NO006) balgame - 7
			new BattleFieldParam( "bt_no002bu_1188_960", new Vector2( 1188, 960 ), new Vector2( 0, 48 ), new Vector2( 1188, 324 ), 0.8f ),
			// NO003, ... , balryulink1 - 8
			new BattleFieldParam( "bt_no003bu_1392_816", new Vector2( 1392, 816 ), new Vector2( 0, 48 ), new Vector2( 1392, 192 ), 0.8f ),
			// NO004 bigfort - 9
			new BattleFieldParam( "bt_no004bu_1152_960", new Vector2( 1152, 960 ), new Vector2( 0, 48 ), new Vector2( 1152, 327 ), 0.8f ),
			// NO005 bigroad - 10
			new BattleFieldParam( "bt_no005bu_1392_960", new Vector2( 1392, 960 ), new Vector2( 0, 48 ), new Vector2( 1392, 381 ), 0.8f ),
			// NO006 bigsea2 - 11
			new BattleFieldParam( "bt_no006bu_912_960", new Vector2( 1024, 960 ), new Vector2( 0, 48 ), 1024, 204, 267, 0.8f ),
			// NO006 bigfort - 12
			new BattleFieldParam( "bt_no006bu_912_960", new Vector2( 1024, 960 ), new Vector2( 0, 48 ), 1024, 204, 267, 0.8f ),
			// NO008(NO002,006,015) balyttr - 13
			new BattleFieldParam( "bt_no008bu_1152_960", new Vector2( 1152, 960 ), new Vector2( 0, 48 ), new Vector2( 1152, 324 ), 0.8f ),
			// NO009 bigty - 14
			new BattleFieldParam( "bt_no009bu_1152_1056", new Vector2( 1152, 1056 ), new Vector2( 0, 48 ), new Vector2( 1152, 432 ), 0.8f ),
			// NO010 bigyama - 15
			new BattleFieldParam( "bt_no010bu_1152_960", new Vector2( 1152, 960 ), new Vector2( 0, 48 ), new Vector2( 1152, 321 ), 0.8f ),
			// WE001 big - 16
			new BattleFieldParam( "bt_ea001bu_1152_960", new Vector2( 1152, 960 ), new Vector2( 0, 48 ), 1152, 255, 342, 0.8f ),
			// WE002 cave - 17
			new BattleFieldParam( "bt_ea002bu_1152_816", new Vector2( 1152, 816 ), new Vector2( 0, 48 ), new Vector2( 1152, 204 ), 0.8f ),
			// WE002 kitaetoc - 18
			new BattleFieldParam( "bt_ea003bu_1392_864", new Vector2( 1392, 864 ), new Vector2( 0, 48 ), new Vector2( 1392, 183 ), 0.8f ),
			// SO001 sorelozes - 19
			new BattleFieldParam( "bt_so001bu_1152_1008", new Vector2( 1152, 1008 ), new Vector2( 0, 48 ), new Vector2( 1152, 324 ), 0.8f ),
			// SO002 sogland - 20
			new BattleFieldParam( "bt_so002bu_1392_816", new Vector2( 1392, 816 ), new Vector2( 0, 48 ), new Vector2( 1392, 174 ), 0.8f ),
			// WE002 kitaetoc - 21
			new BattleFieldParam( "bt_we001bu_1392_960", new Vector2( 1392, 960 ), new Vector2( 0, 48 ), 1392, 342, 225, 0.8f ),
			// WE002 kitaetoc2 - 22
			new BattleFieldParam( "bt_we001bu_1392_960", new Vector2( 1392, 960 ), new Vector2( 0, 48 ), 1392, 342, 225, 0.8f ),
			// WE002 sanroka - 23
			new BattleFieldParam( "bt_we003bu_912_888", new Vector2( 1024, 888 ), new Vector2( 0, 48 ), new Vector2( 1024, 315 ), 0.8f ),
			// WE002 yukiyama - 24
			new BattleFieldParam( "bt_we004bu_1392_1008", new Vector2( 1392, 1008 ), new Vector2( 0, 48 ), new Vector2( 1392, 342 ), 0.8f ),
			// CE002 sunahama - 25
			new BattleFieldParam( "bs_ex001bu_1152_1056", new Vector2( 1152, 1056 ), new Vector2( 0, 48 ), new Vector2( 1152, 429 ), 0.8f ),
			// NO002 sunahama - 26
			new BattleFieldParam( "bs_ex001bu_1152_1056", new Vector2( 1152, 1056 ), new Vector2( 0, 48 ), new Vector2( 1152, 429 ), 0.8f ),
			// SO001 sogland - 27
			new BattleFieldParam( "bs_so001bu2_1152_1008", new Vector2( 1152, 1008 ), new Vector2( 0, 48 ), new Vector2( 1152, 324 ), 0.8f ),
			// NO002 balgame - 28
			new BattleFieldParam( "bt_no002bumk_1188_960", new Vector2( 1188, 960 ), new Vector2( 0, 48 ), new Vector2( 1188, 324 ), 0.8f ),
			// NO009 bigty - 29
			new BattleFieldParam( "bt_no009bumk_1152_1056", new Vector2( 1152, 1056 ), new Vector2( 0, 48 ), new Vector2( 1152, 432 ), 0.8f ),
			// WE002 kitaetoc - 30
			new BattleFieldParam( "bt_ea003bumk_1392_864", new Vector2( 1392, 864 ), new Vector2( 0, 48 ), new Vector2( 1392, 183 ), 0.8f ),
			// CE002 tyuuen - 31
			new BattleFieldParam( "bt_ce002bumk_1152_816", new Vector2( 1152, 816 ), new Vector2( 0, 48 ), new Vector2( 1152, 204 ), 0.8f ),
			// NO010 bigyama - 32
			new BattleFieldParam( "bt_no010bumk_1152_960", new Vector2( 1152, 960 ), new Vector2( 0, 48 ), new Vector2( 1152, 321 ), 0.8f ),
			// NO006 bigsea2 - 33
			new BattleFieldParam( "bt_no006bumk_912_960", new Vector2( 1024, 960 ), new Vector2( 0, 48 ), 1024, 204, 267, 0.8f ),
			// NO008(NO002,006,015) balyttr - 34
			new BattleFieldParam( "bt_no008bumk_1152_960", new Vector2( 1152, 960 ), new Vector2( 0, 48 ), new Vector2( 1152, 324 ), 0.8f ),
			// NO005 bigroad - 35
			new BattleFieldParam( "bt_no005bumk_1392_960", new Vector2( 1392, 960 ), new Vector2( 0, 48 ), new Vector2( 1392, 381 ), 0.8f ),
			// WE002 yukiyama - 36
			new BattleFieldParam( "bt_we004bumk_1392_1008", new Vector2( 1392, 1008 ), new Vector2( 0, 48 ), new Vector2( 1392, 342 ), 0.8f ),
			// CE004 kokutou - 37
			new BattleFieldParam( "bt_ce004bumk_912_816", new Vector2( 1024, 816 ), new Vector2( 0, 48 ), new Vector2( 1024, 171 ), 0.8f ),
			// WE002 sanroka - 38
			new BattleFieldParam( "bt_we003bumk_912_888", new Vector2( 1024, 888 ), new Vector2( 0, 48 ), new Vector2( 1024, 315 ), 0.8f ),
			// NO001 baldan - 39
			new BattleFieldParam( "bt_no001bumk_1152_1152", new Vector2( 1152, 1152 ), new Vector2( 0, 48 ), new Vector2( 1152, 315 ), 0.8f ),
			// CE001 boss - 40
			new BattleFieldParam( "bt_ce001bumk_1536_1152", new Vector2( 1536, 1152 ), new Vector2( 0, 48 ), new Vector2( 1536, 507 ), 0.8f ),
			// MK014 kokutou - 41
			new BattleFieldParam( "bs_mk014su_1152_1056", new Vector2( 1152, 1056 ), new Vector2( 0, 48 ), new Vector2( 1152, 420 ), 0.8f ),
			// CE004 nohatirings - 42
			new BattleFieldParam( "bt_ce004bu_912_816", new Vector2( 1024, 816 ), new Vector2( 0, 48 ), new Vector2( 1024, 171 ), 0.8f ),
			// NO001 ug baldan - 43
			new BattleFieldParam( "bt_no001_ug_1152_1152", new Vector2( 2048, 1152 ), new Vector2( 0, 0 ),   new Vector2( 2048, 640 ), 0.8f ),
		} ;

		/// <summary>Battle BG Table</summary>
		static private BattleFieldParam[] mBatFieldTable = new BattleFieldParam[]{
			// LaLa - 0
			new BattleFieldParam( "bs_we003sr_ll_864_860", new Vector2( 1024, 1020 ), new Vector2( 0, 306 ), new Vector2( 1024, 186 ), 0.8f ),
			// LaLd - 1
			new BattleFieldParam( "bs_we003sr_ld_864_860", new Vector2( 1024, 1020 ), new Vector2( 0, 306 ), new Vector2( 1024, 186 ), 0.8f ),
			// LdLa - 2
			new BattleFieldParam( "bs_we003sr_dl_864_860", new Vector2( 1024, 1020 ), new Vector2( 0, 306 ), new Vector2( 1024, 186 ), 0.8f ),
			// LdLd - 3
			new BattleFieldParam( "bs_we003sr_dd_864_860", new Vector2( 1024, 1020 ), new Vector2( 0, 306 ), new Vector2( 1024, 186 ), 0.8f ),
			// 1F - 4
			new BattleFieldParam( "bs_we003su_1338_860", new Vector2( 1338, 784 ), new Vector2( 0, 48 ), new Vector2( 1338, 246 ), 0.8f ),
			// 2F - 5
			new BattleFieldParam( "bs_we003su2_1338_860", new Vector2( 1338, 784 ), new Vector2( 0, 48 ), new Vector2( 1338, 246 ), 0.8f ),
			// 3F - 6
			new BattleFieldParam( "bs_we003su3_1338_860", new Vector2( 1338, 784 ), new Vector2( 0, 48 ), new Vector2( 1338, 246 ), 0.8f )
		} ;

		/// <summary>Battle BG Table</summary>
		static private BattleFieldParam[] mSheepFieldTable = new BattleFieldParam[] {
			// SheepNormal - 0
			new BattleFieldParam( "bs_so003su_704_544", new Vector2( 1056, 816 ), new Vector2( 0, 18 ), new Vector2( 1056, 252 ), 0.8f )
		} ;

		/// <summary>Tiger Battle BG Table</summary>
		static private BattleFieldParam[] mTigerFieldTable = new BattleFieldParam[] {
			// First - 0
			new BattleFieldParam( "bs_ce001a_1536_1152", new Vector2( 1536, 1152 ), new Vector2( 0, 48 ), new Vector2( 1536, 507 ), 0.8f ),
			// Second - 1
			new BattleFieldParam( "bs_ce001b_1152_1064", new Vector2( 1152, 1064 ), new Vector2( 0, 48 ), new Vector2( 1152, 720 ), 0.8f ),
			// Third - 2
			new BattleFieldParam( "bs_ce001c_1344_1152", new Vector2( 1344, 1152 ), new Vector2( 0, 48 ), new Vector2( 1344, 720 ), 0.8f ),
			// Fourth - 3
			new BattleFieldParam( "bs_ex001bu_1152_1056", new Vector2( 1152, 1056 ), new Vector2( 0, 48 ), new Vector2( 1152, 429 ), 0.8f )
		} ;

		/// <summary>Cobra Battle BG Table</summary>
		static private BattleFieldParam[] mCobraFieldTable = new BattleFieldParam[] {
			// First Cobra01 - 0
			new BattleFieldParam( "bs_ex006sr_1056_672", new Vector2( 1056, 768 ), new Vector2( 0, 48 ), 440, 112, 162, 0.8f, 160 ),
			// First CobraW01 - 1
			new BattleFieldParam( "bs_ex006su_1248_1296", new Vector2( 1248, 1296 ), new Vector2( 0, 48 ), new Vector2( 1248, 820 ), 0.8f ),
			// Second Cobra02 - 2
			new BattleFieldParam( "bs_ex006sr2_1056_672", new Vector2( 1056, 768 ), new Vector2( 0, 48 ), 600, 176, 176, 0.8f, 456 ),
			// Second CobraW02 - 3
			new BattleFieldParam( "bs_ex006su2_1248_1296", new Vector2( 1248, 1296 ), new Vector2( 0, 48 ), new Vector2( 1248, 820 ), 0.8f ),
			// Third Cobra03 - 4
			new BattleFieldParam( "bs_ex006sr3_1056_672", new Vector2( 1056, 768 ), new Vector2( 0, 48 ), new Vector2( 864, 186 ), 0.8f ),
			// Third CobraW03 - 5
			new BattleFieldParam( "bs_ex006su3_1248_1296", new Vector2( 1248, 1296 ), new Vector2( 0, 48 ), new Vector2( 1248, 820 ), 0.8f )
		} ;

		/// <summary>Kitanigi Battle BG Table</summary>
		static private BattleFieldParam[] mKitanigiFieldTable = new BattleFieldParam[] {
			// Kitanigi Second Stage 0 - 0
			new BattleFieldParam( "bs_ex004su0_1152_960", new Vector2( 1152, 960 ), new Vector2( 0, 48 ), new Vector2( 1152, 384 ), 0.8f ),
			// Kitanigi Second Stage 1 - 1
			new BattleFieldParam( "bs_ex004su1_1152_960", new Vector2( 1152, 960 ), new Vector2( 0, 48 ), new Vector2( 1152, 384 ), 0.8f )
		} ;


		/// <summary>
		/// Flat-topped field: the move area is inMoveSize wide and high and centred on x 480 +
		/// offset x, and ScreenCenter.y reduces to 320 + inMoveSize.y / 2 + offset y. First row
		/// (1152 x 1152, offset 0, 48, move 1152 x 315): ScreenCenter (480, 525.5); clip left -96,
		/// down 477.5, top 162.5; ScreenRect x -96, y 525.5 - 1152 - 48 = -674.5, size 1152 x 1152.
		/// </summary>
		public BattleFieldParam( string inName, Vector2 inScreenSize, Vector2 inScreenOffset, Vector2 inMoveSize, float inShadowAlpha )
		{
			Name = inName ;
			ScreenSize = inScreenSize ;
			ShadowAlpha = inShadowAlpha ;
			// ScreenCenter is set before ClipField and ScreenRect because ScreenRect reads it and
			// the clip's left edge is taken from its x.
			ScreenCenter = new Vector2( 480 + inScreenOffset.x, 320 + (ScreenSize.y - (ScreenSize.y - inMoveSize.y + inMoveSize.y / 2)) + inScreenOffset.y ) ;
			ClipField = new ClipMoveField( ScreenCenter.x - inMoveSize.x / 2, 320 + inMoveSize.y / 2, inMoveSize.x, inMoveSize.y, inMoveSize.y ) ;
			ScreenRect = new Rect( ScreenCenter.x - ScreenSize.x / 2, ScreenCenter.y - ScreenSize.y - inScreenOffset.y, ScreenSize.x, ScreenSize.y ) ;
		}
		/// <summary>
		/// Sloped-top field: movYBase, the smaller of the two heights, sets the bottom and the
		/// centre, while the clip top runs from the left height to the right height. WE001 row
		/// (1152 x 960, offset 0, 48, width 1152, heights 255 and 342): movYBase 255, clip left
		/// -96, down 447.5, ScreenCenter (480, 495.5).
		/// </summary>
		public BattleFieldParam( string inName, Vector2 inScreenSize, Vector2 inScreenOffset, float inMoveWidth, float inMoveLeftHeight, float inMoveRightHeight, float inShadowAlpha )
		{
			Name = inName ;
			ScreenSize = inScreenSize ;
			ShadowAlpha = inShadowAlpha ;
			float centerX = 480 + inScreenOffset.x ;
			float movYBase = inMoveLeftHeight > inMoveRightHeight ? inMoveRightHeight : inMoveLeftHeight ;
			ClipField = new ClipMoveField( centerX - inMoveWidth / 2, 320 + movYBase / 2, inMoveWidth, inMoveLeftHeight, inMoveRightHeight ) ;
			ScreenCenter = new Vector2( centerX, 320 + (ScreenSize.y - (ScreenSize.y - movYBase + movYBase / 2)) + inScreenOffset.y ) ;
			ScreenRect = new Rect( ScreenCenter.x - ScreenSize.x / 2, ScreenCenter.y - ScreenSize.y - inScreenOffset.y, ScreenSize.x, ScreenSize.y ) ;
		}
		/// <summary>
		/// Like the sloped constructor, except the clip's left edge is half of ScreenSize.x left of
		/// the centre plus inMoveLeftStart, so the move area need not be centred. Cobra01 row (1056
		/// x 768, width 440, heights 112 and 162, start 160): left 480 - 528 + 160 = 112, right
		/// 552, down 376, ScreenCenter y 320 + 56 + 48 = 424.
		/// </summary>
		public BattleFieldParam( string inName, Vector2 inScreenSize, Vector2 inScreenOffset, float inMoveWidth, float inMoveLeftHeight, float inMoveRightHeight, float inShadowAlpha, float inMoveLeftStart )
		{
			Name = inName ;
			ScreenSize = inScreenSize ;
			ShadowAlpha = inShadowAlpha ;
			float centerX = 480 + inScreenOffset.x ;
			float movYBase = inMoveLeftHeight > inMoveRightHeight ? inMoveRightHeight : inMoveLeftHeight ;
			ClipField = new ClipMoveField( centerX - ScreenSize.x / 2 + inMoveLeftStart, 320 + movYBase / 2, inMoveWidth, inMoveLeftHeight, inMoveRightHeight ) ;
			ScreenCenter = new Vector2( centerX, 320 + (ScreenSize.y - (ScreenSize.y - movYBase + movYBase / 2)) + inScreenOffset.y ) ;
			ScreenRect = new Rect( ScreenCenter.x - ScreenSize.x / 2, ScreenCenter.y - ScreenSize.y - inScreenOffset.y, ScreenSize.x, ScreenSize.y ) ;
		}

		/// <summary>BG name</summary>
		public string Name { get; private set; }
		/// <summary>Screen size</summary>
		public Vector2 ScreenSize { get; private set; }
		/// <summary>Screen Shadow alpha</summary>
		public float ShadowAlpha { get; private set; }
		/// <summary>Screen center position</summary>
		public Vector2 ScreenCenter { get; private set; }
		/// <summary>Clip Move Field position</summary>
		public ClipMoveField ClipField { get; private set; }
		/// <summary>Screen Rect</summary>
		public Rect ScreenRect { get; set; }

		/// <summary>BattleField Parameter</summary>
		static public BattleFieldParam GetBattleFieldParam( BattleParam.eBattleField inBattleFieldID )
		{
			// The enum value is used directly as an index into the 43-row table, so it must be
			// below 43; a larger value throws IndexOutOfRangeException. The table comments count
			// from 1, so index n is the row labelled n + 1.
			BattleFieldParam param = mFieldTable[ (int)inBattleFieldID ] ;
			switch ( inBattleFieldID ) {
			case BattleParam.eBattleField.CE004 :
				// 灰都
				FieldParam fparam = Global.GetFieldParam() ;
				// When the global NOHATI flag is set, CE004 uses index 41, the row labelled 42,
				// instead of its own row.
				if ( fparam.GetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.NOHATI ) ) {
					// 灰都解放と時計はカリン地面を白に
					param = mFieldTable[ 41 ] ;
				}
				break;
			case BattleParam.eBattleField.Custom:
				// 初期化ボスは使わない
				param = mFieldTable[0] ;
				break;
			}
			return param ;
		}
		/// <summary>Bat BattleField Parameter</summary>
		static public BattleFieldParam GetBattleFieldBatParam( BattleFieldBat.eBatFieldID inBatFieldID )
		{
			// Indexes directly by the enum value into the seven-row table.
			return mBatFieldTable[ (int)inBatFieldID ] ;
		}
		/// <summary>Sheep BattleField Parameter</summary>
		static public BattleFieldParam GetBattleFieldSheepParam()
		{
			return mSheepFieldTable[ 0 ] ;
		}
		/// <summary>Tiger BattleField Parameter</summary>
		static public BattleFieldParam GetBattleFieldTigerParam( mm.EMonsterSet inTigerSetID )
		{
			// Set IDs not listed below keep index 0, the first row; BOS_02_02 and BOS_02_03 share
			// row 2.
			int index = 0;
			switch ( inTigerSetID ) {
				// 第一段階
				case mm.EMonsterSet.BOS_02_00 :
					index = 0;
					break;
				// 第2段階(1戦目)
				case mm.EMonsterSet.BOS_02_01 :
					index = 1;
					break;
				// 第2段階(2戦目)
				case mm.EMonsterSet.BOS_02_02 :
				// 第2段階(3戦目)
				case mm.EMonsterSet.BOS_02_03 :
					index = 2;
					break;
				// 第3段階
				case mm.EMonsterSet.BOS_02_04 :
					index = 3;
					break;
			}
			return mTigerFieldTable[ index ];
		}
		/// <summary>Cobra BattleField Parameter</summary>
		static public BattleFieldParam GetBattleFieldCobraParam( BattleFieldCobra.eCobraFieldID inCobraFieldID )
		{
			// The stage comes from the current enemy set, not from the argument: BOS_05_00 starts
			// at row 0, BOS_05_01 at 2, BOS_06 at 4, and any other set at 0. The argument then
			// picks within the pair, so BOS_05_01 with a field ID of value 1 gives row 3.
			BattleParam param = BattleParam.GetBattleParam;
			int index = 0;
			switch ( param.CurrentEnemySetID ) {
			case mm.EMonsterSet.BOS_05_00 :	// 第一段階
				index = 0;
				break;
			case mm.EMonsterSet.BOS_05_01 :	// 第二段階
				index = 2;
				break;
			case mm.EMonsterSet.BOS_06 :	// 第三段階
				index = 4;
				break;
			}
			return mCobraFieldTable[ index + (int)inCobraFieldID ] ;
		}
		/// <summary>Kitanigi BattleField Parameter</summary>
		static public BattleFieldParam GetBattleFieldKitanigiParam( int inIndex )
		{
			// inIndex must be 0 or 1; any other value throws.
			return mKitanigiFieldTable[ inIndex ] ;
		}
	}

	// ========================================================
	public class BattleFieldFront
	{
		/// <summary>
		/// Indexes cFontBGParam, so its order must match that array's rows. Max equals the row
		/// count of 14, and None marks a field without a foreground.
		/// </summary>
		private enum eFontID
		{
			CE001=0,
			CE003,
			NO004,
			NO005,
			NO008,
			NO009,
			NO010,
			WE001,
			MK002,
			MK005,
			MK007,
			MK008,
			MK013,
			MK014,
			Max,
			None
		} ;

		private class FrontParam
		{
			/// <summary>
			/// This form always anchors at bottom centre with an offset. The other form sets the
			/// anchor and leaves OffsetPosition at its default of Vector2.zero.
			/// </summary>
			public FrontParam( string inName, Vector2 inSize, Vector2 inOffset )
			{
				TextureName = inName ;
				ScreenSize = inSize ;
				AnchorType = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER ;
				OffsetPosition = inOffset ;
			}
			public FrontParam( string inName, Vector2 inSize, SpriteRoot.ANCHOR_METHOD inAnchor )
			{
				TextureName = inName ;
				ScreenSize = inSize ;
				AnchorType = inAnchor ;
			}

			public string TextureName { get; set; }
			public Vector2 ScreenSize { get; set; } 
			public Vector2 OffsetPosition { get; set; }
			public SpriteRoot.ANCHOR_METHOD AnchorType { get; set; }
		} ;

		/// <summary>
		/// Row i is used for the eFontID with value i, so a new foreground needs an enum member
		/// before Max and a row at the same position.
		/// </summary>
		private FrontParam[] cFontBGParam = new FrontParam[] {
			new FrontParam( "bt_ce001bu_f_1536_288", new Vector2( 384, 1152 ), new Vector2( 576, 0 ) ),
			new FrontParam( "bt_ce003bu_f_1152_240", new Vector2( 1152, 240 ), new Vector2( 0, 0 ) ),
			new FrontParam( "bt_no004bu_f_1152_120", new Vector2( 1152, 120 ), new Vector2( 0, 0 ) ),
			new FrontParam( "bt_no005bu_f_696_960", new Vector2( 696, 960 ), new Vector2( 348, 0 ) ),
			new FrontParam( "bt_no008bu_f_144_960", new Vector2( 144, 960 ), new Vector2( 504, 0 ) ),
			new FrontParam( "bt_no009bu_f_144_1056", new Vector2( 144, 1056 ), new Vector2( 504, 0 ) ),
			new FrontParam( "bt_no010bu_f_1152_120", new Vector2( 1152, 120 ), new Vector2( 0, 0 ) ),
			new FrontParam( "bt_we001bu_f_1392_120", new Vector2( 1392, 120 ), new Vector2( 0, 0 ) ),
			new FrontParam( "bt_no009bumk_f_144_1056", new Vector2( 144, 1056 ), new Vector2( 504, 0 ) ),
			new FrontParam( "bt_no010bumk_f_1152_120", new Vector2( 1152, 120 ), new Vector2( 0, 0 ) ),
			new FrontParam( "bt_no008bumk_f_144_960", new Vector2( 144, 960 ), new Vector2( 504, 0 ) ),
			new FrontParam( "bt_no005bumk_f_696_960", new Vector2( 696, 960 ), new Vector2( 348, 0 ) ),
			new FrontParam( "bt_ce001bumk_f_1536_288", new Vector2( 384, 1152 ), new Vector2( 576, 0 ) ),
			new FrontParam( "bs_mk014su_f_144_528", new Vector2( 144, 528 ), new Vector2( 504, 0 ) ),
		} ;

		/// <summary>Front BG material</summary>
		private Material FrontMaterial { get; set; }
		/// <summary>Front BG Sprite</summary>
		private Sprite FrontSprite { get; set; }
		/// <summary>Front BG texture</summary>
		private Texture FrontTexture { get; set; }

		/// <summary>Constructor Create Front Sprite and Material,Texture</summary>
		public BattleFieldFront( BattleParam.eBattleField inBattleFieldID, BattleFieldParam inParam )
		{
			// Field IDs without a foreground, including Custom, leave None; the constructor then
			// returns with every property null.
			eFontID fontID = eFontID.None ;
			switch ( inBattleFieldID ) {
			case BattleParam.eBattleField.CE001 :
				fontID = eFontID.CE001 ;
				break ;
			case BattleParam.eBattleField.CE003 :
				fontID = eFontID.CE003 ;
				break ;
			case BattleParam.eBattleField.NO004 :
				fontID = eFontID.NO004 ;
				break ;
			case BattleParam.eBattleField.NO005 :
				fontID = eFontID.NO005 ;
				break ;
			case BattleParam.eBattleField.NO008 :
				fontID = eFontID.NO008 ;
				break ;
			case BattleParam.eBattleField.NO009 :
				fontID = eFontID.NO009 ;
				break ;
			case BattleParam.eBattleField.NO010 :
				fontID = eFontID.NO010 ;
				break ;
			case BattleParam.eBattleField.WE001 :
				fontID = eFontID.WE001 ;
				break ;
			case BattleParam.eBattleField.MK002 :
				fontID = eFontID.MK002 ;
				break ;
			case BattleParam.eBattleField.MK005 :
				fontID = eFontID.MK005 ;
				break ;
			case BattleParam.eBattleField.MK007 :
				fontID = eFontID.MK007 ;
				break ;
			case BattleParam.eBattleField.MK008 :
				fontID = eFontID.MK008 ;
				break ;
			case BattleParam.eBattleField.MK013 :
				fontID = eFontID.MK013 ;
				break ;
			case BattleParam.eBattleField.MK014 :
				fontID = eFontID.MK014 ;
				break ;
			case BattleParam.eBattleField.Custom :
				break ;
			}

			if ( fontID == eFontID.None ) {
				return ;
			}

			FrontParam fparam = cFontBGParam[ (int)fontID ] ;

			Material backg_material = Resources.Load( "Materials/BG/BGAlphaMaterial", typeof( Material) ) as Material;
			// The shared alpha material is copied, so setting its texture changes only this
			// foreground.
			FrontMaterial = new Material( backg_material ) ;
			FrontTexture = Resources.Load( "Textures/BG/" + fparam.TextureName, typeof( Texture) ) as Texture ;
			FrontMaterial.mainTexture = FrontTexture ;

			// Sprite size World Size
			float world_width = CalcCamera.PixelSizeToWorldSize(FrontTexture.width);
			// Same scaling as the background: the texture's world size times ScreenSize over the
			// texture's pixel size.
			float sprite_width = world_width * fparam.ScreenSize.x / FrontTexture.width ;
			float sprite_height = CalcCamera.PixelSizeToWorldSize(FrontTexture.height) * fparam.ScreenSize.y / FrontTexture.height ;

			if ( fparam.AnchorType == SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT ) {
				// Bottom-left anchor: x moves from ScreenCenter to the left edge of ScreenRect,
				// and y stays at ScreenCenter.y.
				Vector2 front_pos = inParam.ScreenCenter ;
				front_pos.x -= inParam.ScreenRect.width/2 ;
				FrontSprite = Sprite.Create( "FrontBGSprite", CalcCamera.ScreenToGlobal( front_pos, 98.9999f ) ) ;
				FrontSprite.Setup( sprite_width, sprite_height, Vector2.zero, new Vector2( FrontTexture.width-1, FrontTexture.height-1 ), FrontMaterial ) ;
				FrontSprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT ;
			}
			else {
				// Bottom-centre anchor: placed at ScreenCenter plus the row's offset. The NO008
				// row adds 504 to x, giving 984 with the centre of 480 that a zero screen offset
				// produces.
				FrontSprite = Sprite.Create( "FrontBGSprite", CalcCamera.ScreenToGlobal( inParam.ScreenCenter + fparam.OffsetPosition, 48 ) ) ;
				FrontSprite.Setup( sprite_width, sprite_height, Vector2.zero, new Vector2( FrontTexture.width-1, FrontTexture.height-1 ), FrontMaterial ) ;
				FrontSprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER ;
			}
			FrontSprite.CalcCamera = CalcCamera.GetCamera;
		}

		/// <summary>Remove Battle BG</summary>
		public void RemoveBattleFieldFront()
		{
			// Nothing happens for a front that never built a sprite, and a second call does
			// nothing.
			if ( FrontSprite != null ) {
				Destroy( FrontSprite.gameObject ) ;
				FrontSprite = null ;

				FrontMaterial.mainTexture = null ;
				FrontMaterial = null ;
				FrontTexture = null ;
			}
			FrontSprite = null ;
		}

		/// <summary>特殊背景設定</summary>
		public void SetSpecial( bool inIsSpecail )
		{
			// Forwards the flag to Hide on the foreground sprite, which exists for every front
			// built through EntryBattleFieldFront.
			FrontSprite.Hide( inIsSpecail ) ;
		}
	}
}
