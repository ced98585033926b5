// Engine stand-in: the physics queries the game makes (ray casts), the character controller and the box collider.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		// Distance along the ray to the first hit, or a negative value; a ray starting inside is not a hit.
		internal virtual float Intersect( Vector3 origin, Vector3 direction, out Vector3 normal )
		{
			normal = Vector3.zero;
			return -1f;
		}
	}

	// A box about center with the given size, in the object's own space.
	public class BoxCollider : Collider
	{
		public Vector3 center = new Vector3( 0f, 0f, 0f );
		public Vector3 size = new Vector3( 1f, 1f, 1f );

		internal override float Intersect( Vector3 origin, Vector3 direction, out Vector3 normal )
		{
			normal = Vector3.zero;
			// The ray in local space keeps its parameter, so t is still the world distance.
			Vector3 lo = transform.InverseTransformPoint( origin );
			Vector3 ld = transform.InverseTransformPoint( origin + direction ) - lo;
			float[] o = { lo.x, lo.y, lo.z };
			float[] d = { ld.x, ld.y, ld.z };
			float[] c = { center.x, center.y, center.z };
			float[] h = { size.x * 0.5f, size.y * 0.5f, size.z * 0.5f };
			float near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			int axis = -1;
			for( int i = 0; i < 3; i++ )
			{
				if( Math.Abs( d[i] ) < 1E-12f )
				{
					if( Math.Abs( o[i] - c[i] ) > h[i] ) return -1f;
					continue;
				}
				float t0 = ( c[i] - h[i] - o[i] ) / d[i];
				float t1 = ( c[i] + h[i] - o[i] ) / d[i];
				if( t0 > t1 ) { float t = t0; t0 = t1; t1 = t; }
				if( t0 > near ) { near = t0; axis = i; }
				if( t1 < far ) far = t1;
			}
			if( axis < 0 || near > far || near < 0f ) return -1f;
			float side = d[axis] > 0f ? -1f : 1f;
			normal = ( transform.rotation * new Vector3( axis == 0 ? side : 0f, axis == 1 ? side : 0f, axis == 2 ? side : 0f ) ).normalized;
			return near;
		}
	}

	// A capsule standing on the object's up axis: height 2 and radius 0.5 about the object's position, scaled with it.
	public class CharacterController : Collider
	{
		const float cHeight = 2f;
		const float cRadius = 0.5f;

		// Moves by the motion; nothing stands in its way (no other solid colliders exist).
		public void Move( Vector3 motion )
		{
			transform.position = transform.position + motion;
		}

		internal override float Intersect( Vector3 origin, Vector3 direction, out Vector3 normal )
		{
			normal = Vector3.zero;
			Vector3 scale = transform.lossyScale;
			float radius = cRadius * Math.Max( Math.Abs( scale.x ), Math.Abs( scale.z ) );
			float half = Math.Max( 0f, cHeight * Math.Abs( scale.y ) * 0.5f - radius );
			Vector3 center = transform.position;
			Vector3 axis = transform.rotation * Vector3.up;
			Vector3 a = center - axis * half;
			Vector3 b = center + axis * half;

			if( ( origin - ClosestOnSegment( a, b, origin ) ).sqrMagnitude <= radius * radius )
			{
				return -1f;
			}

			float best = -1f;
			// Side of the cylinder between the two end points.
			Vector3 oc = origin - a;
			float dDotAxis = Vector3.Dot( direction, axis );
			float ocDotAxis = Vector3.Dot( oc, axis );
			Vector3 dPerp = direction - axis * dDotAxis;
			Vector3 ocPerp = oc - axis * ocDotAxis;
			float qa = Vector3.Dot( dPerp, dPerp );
			float qb = 2f * Vector3.Dot( dPerp, ocPerp );
			float qc = Vector3.Dot( ocPerp, ocPerp ) - radius * radius;
			if( qa > 1E-12f )
			{
				float disc = qb * qb - 4f * qa * qc;
				if( disc >= 0f )
				{
					float t = ( -qb - (float)Math.Sqrt( disc ) ) / ( 2f * qa );
					float along = ocDotAxis + t * dDotAxis;
					if( t >= 0f && along >= 0f && along <= half * 2f )
					{
						best = t;
					}
				}
			}
			// The two end spheres.
			foreach( Vector3 c in new Vector3[] { a, b } )
			{
				float t = RaySphere( origin, direction, c, radius );
				if( t >= 0f && ( best < 0f || t < best ) )
				{
					best = t;
				}
			}
			if( best >= 0f )
			{
				Vector3 p = origin + direction * best;
				normal = ( p - ClosestOnSegment( a, b, p ) ).normalized;
			}
			return best;
		}

		static Vector3 ClosestOnSegment( Vector3 a, Vector3 b, Vector3 p )
		{
			Vector3 ab = b - a;
			float len = ab.sqrMagnitude;
			if( len < 1E-12f )
			{
				return a;
			}
			return a + ab * Mathf.Clamp01( Vector3.Dot( p - a, ab ) / len );
		}

		static float RaySphere( Vector3 origin, Vector3 direction, Vector3 center, float radius )
		{
			Vector3 oc = origin - center;
			float b = Vector3.Dot( oc, direction );
			float c = oc.sqrMagnitude - radius * radius;
			float disc = b * b - c;
			if( disc < 0f )
			{
				return -1f;
			}
			return -b - (float)Math.Sqrt( disc );
		}
	}

	public struct RaycastHit
	{
		internal Collider mCollider;
		internal Vector3 mNormal;

		public Collider collider { get { return mCollider; } }
		public Vector3 normal { get { return mNormal; } }
	}

	public static class Physics
	{
		const int cIgnoreRaycastLayer = 2;

		// The nearest collider of an active object that the ray meets within the distance.
		public static bool Raycast( Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance )
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if( dir == Vector3.zero )
			{
				return false;
			}
			float best = -1f;
			foreach( Collider col in (Collider[])Object.FindObjectsOfType( typeof( Collider ) ) )
			{
				if( col.gameObject.layer == cIgnoreRaycastLayer )
				{
					continue;
				}
				Vector3 normal;
				float t = col.Intersect( origin, dir, out normal );
				if( t < 0f || t > distance || ( best >= 0f && t >= best ) )
				{
					continue;
				}
				best = t;
				hitInfo.mCollider = col;
				hitInfo.mNormal = normal;
			}
			return best >= 0f;
		}
	}
}
