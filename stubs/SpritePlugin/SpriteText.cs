// Stand-in for the sprite and button plug-in: a line or block of text shown as a sprite.
using System.Text.RegularExpressions;
using UnityEngine;

public class SpriteText : SpriteBase
{
	public enum Anchor_Pos
	{
		Upper_Left,
		Upper_Center,
		Upper_Right,
		Middle_Left,
		Middle_Center,
		Middle_Right,
		Lower_Left,
		UperMiddle = Upper_Center,
	}

	public enum Alignment_Type
	{
		Left,
		Center,
		Right,
	}

	public Anchor_Pos anchorPos = Anchor_Pos.Upper_Left;
	public Alignment_Type alignment = Alignment_Type.Left;
	public float characterSize = 1f;
	public float lineSpacing = 1.1f;
	// Width a line may take before it wraps; 0 does not wrap.
	public float maxWidth;

	private string text = "";

	public string Text
	{
		get { return text; }
		set { text = value ?? ""; }
	}

	// The text without its colour tags ("[#RRGGBB]").
	public string PlainText
	{
		get { return Regex.Replace( text, @"\[#[0-9A-Fa-f]{6,8}\]", "" ); }
	}

	// Width of the widest line in world units: every character is taken as characterSize wide, lines wrap at maxWidth.
	public float TotalWidth
	{
		get
		{
			float widest = 0f;
			foreach( string line in PlainText.Split( '\n' ) ) {
				float w = line.Length * characterSize;
				if( maxWidth > 0f && w > maxWidth ) {
					w = maxWidth;
				}
				widest = Mathf.Max( widest, w );
			}
			return widest;
		}
	}

	public float TotalScreenWidth
	{
		get
		{
			float w = TotalWidth;
			Camera cam = renderCamera != null ? renderCamera : Camera.main;
			if( cam == null ) {
				return w;
			}
			Vector3 a = cam.WorldToScreenPoint( transform.position );
			Vector3 b = cam.WorldToScreenPoint( transform.position + transform.right * w );
			return Vector3.Distance( a, b );
		}
	}

	public void SetAnchor( Anchor_Pos a )
	{
		anchorPos = a;
	}

	public void SetAlignment( Alignment_Type a )
	{
		alignment = a;
	}

	public void SetCharacterSize( float size )
	{
		characterSize = size;
	}

	public void SetLineSpacing( float spacing )
	{
		lineSpacing = spacing;
	}
}
