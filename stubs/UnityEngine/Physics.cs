// Engine stand-in: the physics queries the game makes (ray casts) and the character controller, its only collider.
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
