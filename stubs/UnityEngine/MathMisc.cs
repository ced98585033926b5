// Engine stand-in: the engine's math helpers, rectangle, colour, random numbers, layer names and bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Sin( float f ) { return (float)Math.Sin( f ); }
		public static float Cos( float f ) { return (float)Math.Cos( f ); }
		public static float Acos( float f ) { return (float)Math.Acos( f ); }
		public static float Atan2( float y, float x ) { return (float)Math.Atan2( y, x ); }
		public static float Sqrt( float f ) { return (float)Math.Sqrt( f ); }
		public static float Pow( float f, float p ) { return (float)Math.Pow( f, p ); }
		public static float Abs( float f ) { return Math.Abs( f ); }
		public static int Abs( int value ) { return Math.Abs( value ); }
		public static float Min( float a, float b ) { return a < b ? a : b; }
		public static int Min( int a, int b ) { return a < b ? a : b; }
		public static float Max( float a, float b ) { return a > b ? a : b; }
		public static int Max( int a, int b ) { return a > b ? a : b; }
		public static float Round( float f ) { return (float)Math.Round( f ); }
		public static int FloorToInt( float f ) { return (int)Math.Floor( f ); }
		public static int CeilToInt( float f ) { return (int)Math.Ceiling( f ); }

		public static float Clamp( float value, float min, float max )
		{
			if( value < min )
			{
				value = min;
			}
			else if( value > max )
			{
				value = max;
			}
			return value;
		}

		public static int Clamp( int value, int min, int max )
		{
			if( value < min )
			{
				value = min;
			}
			else if( value > max )
			{
				value = max;
			}
			return value;
		}

		public static float Clamp01( float value )
		{
			return Clamp( value, 0f, 1f );
		}

		public static float Lerp( float a, float b, float t )
		{
			return a + ( b - a ) * Clamp01( t );
		}
	}

	public struct Rect
	{
		float m_XMin;
		float m_YMin;
		float m_Width;
		float m_Height;

		public Rect( float x, float y, float width, float height )
		{
			m_XMin = x;
			m_YMin = y;
			m_Width = width;
			m_Height = height;
		}

		public static Rect MinMaxRect( float xmin, float ymin, float xmax, float ymax )
		{
			return new Rect( xmin, ymin, xmax - xmin, ymax - ymin );
		}

		public float x { get { return m_XMin; } set { m_XMin = value; } }
		public float y { get { return m_YMin; } set { m_YMin = value; } }
		public float width { get { return m_Width; } set { m_Width = value; } }
		public float height { get { return m_Height; } set { m_Height = value; } }

		public Vector2 center
		{
			get { return new Vector2( m_XMin + m_Width / 2f, m_YMin + m_Height / 2f ); }
		}

		// Setting a min edge keeps the opposite edge where it was.
		public float xMin
		{
			get { return m_XMin; }
			set
			{
				float max = xMax;
				m_XMin = value;
				m_Width = max - m_XMin;
			}
		}

		public float yMin
		{
			get { return m_YMin; }
			set
			{
				float max = yMax;
				m_YMin = value;
				m_Height = max - m_YMin;
			}
		}

		public float xMax
		{
			get { return m_XMin + m_Width; }
			set { m_Width = value - m_XMin; }
		}

		public float yMax
		{
			get { return m_YMin + m_Height; }
			set { m_Height = value - m_YMin; }
		}

		public bool Contains( Vector2 point )
		{
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}

		public bool Contains( Vector3 point )
		{
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}

		public static bool operator ==( Rect lhs, Rect rhs )
		{
			return lhs.m_XMin == rhs.m_XMin && lhs.m_YMin == rhs.m_YMin && lhs.m_Width == rhs.m_Width && lhs.m_Height == rhs.m_Height;
		}

		public static bool operator !=( Rect lhs, Rect rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object other )
		{
			return other is Rect && this == (Rect)other;
		}

		public override int GetHashCode()
		{
			return m_XMin.GetHashCode() ^ ( m_Width.GetHashCode() << 2 ) ^ ( m_YMin.GetHashCode() >> 2 ) ^ ( m_Height.GetHashCode() >> 1 );
		}

		public override string ToString()
		{
			return String.Format( "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height );
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color( float r, float g, float b, float a )
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color( float r, float g, float b )
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = 1f;
		}

		public static Color white { get { return new Color( 1f, 1f, 1f, 1f ); } }
		public static Color black { get { return new Color( 0f, 0f, 0f, 1f ); } }
		public static Color clear { get { return new Color( 0f, 0f, 0f, 0f ); } }
		public static Color red { get { return new Color( 1f, 0f, 0f, 1f ); } }
		public static Color blue { get { return new Color( 0f, 0f, 1f, 1f ); } }
		public static Color yellow { get { return new Color( 1f, 1f, 0f, 1f ); } }

		public static Color Lerp( Color a, Color b, float t )
		{
			t = Mathf.Clamp01( t );
			return new Color( a.r + ( b.r - a.r ) * t, a.g + ( b.g - a.g ) * t, a.b + ( b.b - a.b ) * t, a.a + ( b.a - a.a ) * t );
		}

		// Equal when the channels differ by (nearly) nothing.
		public static bool operator ==( Color lhs, Color rhs )
		{
			float dr = lhs.r - rhs.r;
			float dg = lhs.g - rhs.g;
			float db = lhs.b - rhs.b;
			float da = lhs.a - rhs.a;
			return dr * dr + dg * dg + db * db + da * da < 1E-10f;
		}

		public static bool operator !=( Color lhs, Color rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object other )
		{
			if( !( other is Color ) )
			{
				return false;
			}
			Color c = (Color)other;
			return r.Equals( c.r ) && g.Equals( c.g ) && b.Equals( c.b ) && a.Equals( c.a );
		}

		public override int GetHashCode()
		{
			return r.GetHashCode() ^ ( g.GetHashCode() << 2 ) ^ ( b.GetHashCode() >> 2 ) ^ ( a.GetHashCode() >> 1 );
		}

		public override string ToString()
		{
			return String.Format( "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a );
		}
	}

	// Xorshift generator; the same seed always gives the same sequence.
	public static class Random
	{
		static int sSeed;
		static uint s0, s1, s2, s3;

		static Random()
		{
			seed = Environment.TickCount;
		}

		public static int seed
		{
			get { return sSeed; }
			set
			{
				sSeed = value;
				s0 = (uint)value;
				s1 = s0 * 1812433253u + 1u;
				s2 = s1 * 1812433253u + 1u;
				s3 = s2 * 1812433253u + 1u;
			}
		}

		static uint Next()
		{
			uint t = s0 ^ ( s0 << 11 );
			s0 = s1;
			s1 = s2;
			s2 = s3;
			s3 = s3 ^ ( s3 >> 19 ) ^ t ^ ( t >> 8 );
			return s3;
		}

		// Inclusive of both ends.
		public static float Range( float min, float max )
		{
			float t = ( Next() & 0x7FFFFF ) / (float)0x7FFFFF;
			return min + ( max - min ) * t;
		}

		// Exclusive of max; returns min when max is not above it.
		public static int Range( int min, int max )
		{
			if( max <= min )
			{
				return min;
			}
			return min + (int)( Next() % (uint)( max - min ) );
		}
	}

	public struct LayerMask
	{
		static readonly List<string> sLayerNames = new List<string>( new string[] {
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "" } );

		// Built-in layers keep their numbers; each other name gets the next free user layer.
		public static int NameToLayer( string layerName )
		{
			// Unity returns -1 for a name that is not defined, but this stub defines it instead.
			// The first two new names get layers 8 and 9, and once 32 layers exist a further name
			// gets -1.
			lock( sLayerNames )
			{
				int index = sLayerNames.IndexOf( layerName );
				if( index >= 0 && layerName != "" )
				{
					return index;
				}
				if( sLayerNames.Count >= 32 )
				{
					return -1;
				}
				sLayerNames.Add( layerName );
				return sLayerNames.Count - 1;
			}
		}
	}

	public struct Bounds
	{
		/// <summary>
		/// Only a size is kept; Unity's Bounds also has a center, extents, min and max.
		/// </summary>
		public Vector3 size;

		public Bounds( Vector3 size )
		{
			this.size = size;
		}
	}
}
