// Engine stand-in: the immediate-mode GUI and text components (GUI, GUILayout, GUIStyle, GUISkin, GUIText, TextMesh, Font); draws nothing, and nothing presses its controls.
namespace UnityEngine
{
	public class Font : Object
	{
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
	}

	public sealed class GUILayoutOption
	{
		internal readonly bool mIsWidth;
		internal readonly float mValue;

		internal GUILayoutOption( bool isWidth, float value )
		{
			mIsWidth = isWidth;
			mValue = value;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label( Rect position, Texture image )
		{
		}

		/// <summary>
		/// Buttons here always return false, and TextArea, Toggle, SelectionGrid and
		/// BeginScrollView hand back what they were given, so no control ever changes a value. In
		/// Unity they report the user's clicks and edits.
		/// </summary>
		public static bool Button( Rect position, Texture image )
		{
			return false;
		}

		public static void DrawTexture( Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend )
		{
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width( float width )
		{
			return new GUILayoutOption( true, width );
		}

		public static GUILayoutOption Height( float height )
		{
			return new GUILayoutOption( false, height );
		}

		public static void Space( float pixels )
		{
		}

		public static void Label( string text, params GUILayoutOption[] options )
		{
		}

		public static void Label( Texture image, params GUILayoutOption[] options )
		{
		}

		public static string TextArea( string text, params GUILayoutOption[] options )
		{
			return text;
		}

		public static bool Button( string text, params GUILayoutOption[] options )
		{
			return false;
		}

		public static bool Button( Texture image, params GUILayoutOption[] options )
		{
			return false;
		}

		public static bool RepeatButton( string text, params GUILayoutOption[] options )
		{
			return false;
		}

		public static bool Toggle( bool value, string text, params GUILayoutOption[] options )
		{
			return value;
		}

		public static int SelectionGrid( int selected, string[] texts, int xCount, GUIStyle style )
		{
			return selected;
		}

		public static void BeginArea( Rect screenRect )
		{
		}

		public static void EndArea()
		{
		}

		public static void BeginHorizontal( params GUILayoutOption[] options )
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void BeginVertical( params GUILayoutOption[] options )
		{
		}

		public static void EndVertical()
		{
		}

		public static Vector2 BeginScrollView( Vector2 scrollPosition, params GUILayoutOption[] options )
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}
	}
}
