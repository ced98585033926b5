// Engine stand-in: the engine's rotation quaternion and 4x4 matrix.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion( float x, float y, float z, float w )
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion( 0f, 0f, 0f, 1f ); } }

		// Rotation about z, then x, then y (degrees), as the engine composes Euler angles.
		public static Quaternion Euler( float x, float y, float z )
		{
			return AngleAxis( y, new Vector3( 0f, 1f, 0f ) ) * AngleAxis( x, new Vector3( 1f, 0f, 0f ) ) * AngleAxis( z, new Vector3( 0f, 0f, 1f ) );
		}

		public static Quaternion Euler( Vector3 euler )
		{
			return Euler( euler.x, euler.y, euler.z );
		}

		public static Quaternion AngleAxis( float angle, Vector3 axis )
		{
			Vector3 n = axis.normalized;
			double half = angle * Mathf.Deg2Rad * 0.5;
			float s = (float)Math.Sin( half );
			return new Quaternion( n.x * s, n.y * s, n.z * s, (float)Math.Cos( half ) );
		}

		public static Quaternion Inverse( Quaternion q )
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if( n <= 0f )
			{
				return identity;
			}
			return new Quaternion( -q.x / n, -q.y / n, -q.z / n, q.w / n );
		}

		public Vector3 eulerAngles
		{
			get
			{
				// Inverse of Euler(): R = Ry * Rx * Rz.
				float m12 = 2f * ( y * z - w * x );
				float sx = Mathf.Clamp( -m12, -1f, 1f );
				float ex, ey, ez;
				if( Math.Abs( sx ) < 0.999999f )
				{
					ex = (float)Math.Asin( sx );
					ey = (float)Math.Atan2( 2f * ( x * z + w * y ), 1f - 2f * ( x * x + y * y ) );
					ez = (float)Math.Atan2( 2f * ( x * y + w * z ), 1f - 2f * ( x * x + z * z ) );
				}
				else
				{
					ex = (float)( Math.PI * 0.5 * Math.Sign( sx ) );
					ey = (float)Math.Atan2( -2f * ( x * z - w * y ), 1f - 2f * ( y * y + z * z ) );
					ez = 0f;
				}
				return new Vector3( Wrap360( ex * Mathf.Rad2Deg ), Wrap360( ey * Mathf.Rad2Deg ), Wrap360( ez * Mathf.Rad2Deg ) );
			}
			set
			{
				this = Euler( value );
			}
		}

		static float Wrap360( float deg )
		{
			deg %= 360f;
			if( deg < 0f )
			{
				deg += 360f;
			}
			if( deg >= 360f )
			{
				deg -= 360f;
			}
			return deg + 0f;
		}

		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}

		public static Vector3 operator *( Quaternion q, Vector3 v )
		{
			float tx = 2f * ( q.y * v.z - q.z * v.y );
			float ty = 2f * ( q.z * v.x - q.x * v.z );
			float tz = 2f * ( q.x * v.y - q.y * v.x );
			return new Vector3(
				v.x + q.w * tx + ( q.y * tz - q.z * ty ),
				v.y + q.w * ty + ( q.z * tx - q.x * tz ),
				v.z + q.w * tz + ( q.x * ty - q.y * tx ) );
		}

		public static bool operator ==( Quaternion a, Quaternion b )
		{
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w > 0.999999f;
		}

		public static bool operator !=( Quaternion a, Quaternion b )
		{
			return !( a == b );
		}

		public override bool Equals( object other )
		{
			if( !( other is Quaternion ) )
			{
				return false;
			}
			Quaternion q = (Quaternion)other;
			return x.Equals( q.x ) && y.Equals( q.y ) && z.Equals( q.z ) && w.Equals( q.w );
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ ( y.GetHashCode() << 2 ) ^ ( z.GetHashCode() >> 2 ) ^ ( w.GetHashCode() >> 1 );
		}

		public override string ToString()
		{
			return String.Format( "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w );
		}
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// Only identity and TRS build these matrices here; unlike Unity's Matrix4x4, nothing
		/// multiplies, inverts or applies them to points.
		/// </summary>
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		public static Matrix4x4 identity
		{
			get
			{
				Matrix4x4 r = new Matrix4x4();
				r.m00 = 1f;
				r.m11 = 1f;
				r.m22 = 1f;
				r.m33 = 1f;
				return r;
			}
		}

		// Translation * rotation * scale.
		public static Matrix4x4 TRS( Vector3 pos, Quaternion q, Vector3 s )
		{
			Vector3 cx = q * new Vector3( s.x, 0f, 0f );
			Vector3 cy = q * new Vector3( 0f, s.y, 0f );
			Vector3 cz = q * new Vector3( 0f, 0f, s.z );
			Matrix4x4 r = new Matrix4x4();
			r.m00 = cx.x; r.m01 = cy.x; r.m02 = cz.x; r.m03 = pos.x;
			r.m10 = cx.y; r.m11 = cy.y; r.m12 = cz.y; r.m13 = pos.y;
			r.m20 = cx.z; r.m21 = cy.z; r.m22 = cz.z; r.m23 = pos.z;
			r.m33 = 1f;
			return r;
		}
	}
}
