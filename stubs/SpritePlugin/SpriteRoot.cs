// Stand-in for the sprite and button plug-in: the base of every sprite (size, anchor, colour, hidden flag, camera).
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public enum ANCHOR_METHOD
	{
		UPPER_LEFT,
		UPPER_CENTER,
		UPPER_RIGHT,
		MIDDLE_LEFT,
		MIDDLE_CENTER,
		MIDDLE_RIGHT,
		BOTTOM_LEFT,
		BOTTOM_CENTER,
		BOTTOM_RIGHT,
		TEXTURE_OFFSET,
		HALF_UP,
		LOWER_LEFT = BOTTOM_LEFT,
		LOWER_CENTER = BOTTOM_CENTER,
		MIDDLE = MIDDLE_CENTER,
	}

	public enum WINDING_ORDER
	{
		CCW,
		CW,
	}

	public ANCHOR_METHOD anchor = ANCHOR_METHOD.TEXTURE_OFFSET;
	public WINDING_ORDER winding = WINDING_ORDER.CW;
	public float width;
	public float height;
	public Vector3 offset;
	public Color color = Color.white;
	public bool pixelPerfect;
	public bool autoResize;
	public Vector2 bleedCompensation;
	public Camera renderCamera;

	protected bool hidden;
	protected SpriteMesh mSpriteMesh;

	public ANCHOR_METHOD Anchor
	{
		get { return anchor; }
		set { SetAnchor( value ); }
	}

	public Color Color
	{
		get { return color; }
		set { SetColor( value ); }
	}

	// The camera the sprite is drawn through.
	public Camera CalcCamera
	{
		get { return renderCamera; }
		set { renderCamera = value; }
	}

	public SpriteMesh spriteMesh
	{
		get
		{
			if( mSpriteMesh == null ) {
				mSpriteMesh = new SpriteMesh( this );
			}
			return mSpriteMesh;
		}
	}

	// A copy made by Instantiate gets a mesh of its own.
	protected virtual void Awake()
	{
		if( mSpriteMesh != null && !mSpriteMesh.IsOf( this ) ) {
			mSpriteMesh = mSpriteMesh.CopyFor( this );
		}
	}

	public virtual void SetAnchor( ANCHOR_METHOD a )
	{
		anchor = a;
		spriteMesh.Rebuild();
	}

	public virtual void SetColor( Color c )
	{
		color = c;
	}

	public void SetCamera( Camera c )
	{
		renderCamera = c;
	}

	public void SetOffset( Vector3 o )
	{
		offset = o;
		spriteMesh.Rebuild();
	}

	public void SetSize( float w, float h )
	{
		width = w;
		height = h;
		spriteMesh.Rebuild();
	}

	public virtual void Hide( bool tf )
	{
		hidden = tf;
	}

	public bool IsHidden()
	{
		return hidden;
	}

	public void SetUVs( Rect uv )
	{
		spriteMesh.uvRect = uv;
	}

	public Rect GetUVs()
	{
		return spriteMesh.uvRect;
	}

	// Takes the UVs as they now stand; nothing is drawn, so they are only kept.
	public void UpdateUVs()
	{
	}

	public void SetVertexColors( Color[] colors )
	{
		spriteMesh.colors = (Color[])colors.Clone();
	}

	public Vector3[] GetVertices()
	{
		return spriteMesh.vertices;
	}

	public void Delete()
	{
		Object.Destroy( gameObject );
	}

	// The sprite's rectangle in its local space: the anchor decides where the transform's origin lies in it.
	public Rect LocalRect()
	{
		float x = 0f;
		float y = 0f;
		switch( anchor ) {
		case ANCHOR_METHOD.UPPER_LEFT:		x = 0f;				y = -height;		break;
		case ANCHOR_METHOD.UPPER_CENTER:	x = -width * 0.5f;	y = -height;		break;
		case ANCHOR_METHOD.UPPER_RIGHT:		x = -width;			y = -height;		break;
		case ANCHOR_METHOD.MIDDLE_LEFT:		x = 0f;				y = -height * 0.5f;	break;
		case ANCHOR_METHOD.MIDDLE_RIGHT:	x = -width;			y = -height * 0.5f;	break;
		case ANCHOR_METHOD.BOTTOM_LEFT:		x = 0f;				y = 0f;				break;
		case ANCHOR_METHOD.BOTTOM_CENTER:	x = -width * 0.5f;	y = 0f;				break;
		case ANCHOR_METHOD.BOTTOM_RIGHT:	x = -width;			y = 0f;				break;
		default:							x = -width * 0.5f;	y = -height * 0.5f;	break;
		}
		return new Rect( x + offset.x, y + offset.y, width, height );
	}

	// The sprite's rectangle on the screen in pixels, through its camera; with no camera the world is the screen.
	public Rect ScreenRect()
	{
		Rect r = LocalRect();
		Vector3 a = transform.TransformPoint( new Vector3( r.xMin, r.yMin, 0f ) );
		Vector3 b = transform.TransformPoint( new Vector3( r.xMax, r.yMax, 0f ) );
		Camera cam = renderCamera != null ? renderCamera : Camera.main;
		if( cam != null ) {
			a = cam.WorldToScreenPoint( a );
			b = cam.WorldToScreenPoint( b );
		}
		return Rect.MinMaxRect( Mathf.Min( a.x, b.x ), Mathf.Min( a.y, b.y ), Mathf.Max( a.x, b.x ), Mathf.Max( a.y, b.y ) );
	}
}
