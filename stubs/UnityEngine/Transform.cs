// Engine stand-in: UnityEngine.Transform, an object's place: parent and children, local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		internal Vector3 mLocalPosition = new Vector3( 0f, 0f, 0f );
		internal Quaternion mLocalRotation = new Quaternion( 0f, 0f, 0f, 1f );
		internal Vector3 mLocalScale = new Vector3( 1f, 1f, 1f );

		internal Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return mLocalPosition; }
			set { mLocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return mLocalRotation; }
			set { mLocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return mLocalScale; }
			set { mLocalScale = value; }
		}

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint( mLocalPosition ); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint( value ); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse( mParent.rotation ) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler( value ); }
		}

		internal Vector3 lossyScale
		{
			get { return mParent == null ? mLocalScale : Mul( mParent.lossyScale, mLocalScale ); }
		}

		// Keeps the world position, rotation and scale, as the engine does.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				if( value == mParent ) return;
				for( Transform t = value; t != null; t = t.mParent ) {
					if( t == this ) return;
				}
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				bool was = mGameObject.activeInHierarchy;
				if( mParent != null ) mParent.mChildren.Remove( this );
				mParent = value;
				if( value != null ) value.mChildren.Add( this );
				position = pos;
				rotation = rot;
				mLocalScale = value == null ? scale : Div( scale, value.lossyScale );
				bool now = mGameObject.activeInHierarchy;
				if( was != now ) Engine.ActiveChanged( mGameObject, now );
			}
		}

		internal Transform root
		{
			get
			{
				Transform t = this;
				while( t.mParent != null ) t = t.mParent;
				return t;
			}
		}

		public int childCount { get { return mChildren.Count; } }

		// A child by name, or by a path of names ("Child/Grandchild").
		public Transform Find( string name )
		{
			Transform t = this;
			foreach( var part in name.Split( '/' ) ) {
				Transform found = null;
				foreach( var child in t.mChildren ) {
					if( child.mGameObject.name == part ) {
						found = child;
						break;
					}
				}
				if( found == null ) return null;
				t = found;
			}
			return t;
		}

		public void Rotate( float xAngle, float yAngle, float zAngle )
		{
			mLocalRotation = mLocalRotation * Quaternion.Euler( xAngle, yAngle, zAngle );
		}

		public Vector3 right { get { return rotation * new Vector3( 1f, 0f, 0f ); } }

		public Vector3 TransformDirection( Vector3 direction )
		{
			return rotation * direction;
		}

		public Vector3 TransformPoint( Vector3 p )
		{
			Vector3 local = mLocalRotation * Mul( mLocalScale, p ) + mLocalPosition;
			return mParent == null ? local : mParent.TransformPoint( local );
		}

		internal Vector3 InverseTransformPoint( Vector3 p )
		{
			Vector3 q = mParent == null ? p : mParent.InverseTransformPoint( p );
			return Div( Quaternion.Inverse( mLocalRotation ) * ( q - mLocalPosition ), mLocalScale );
		}

		public IEnumerator GetEnumerator()
		{
			return mChildren.ToArray().GetEnumerator();
		}

		static Vector3 Mul( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x * b.x, a.y * b.y, a.z * b.z );
		}

		static Vector3 Div( Vector3 a, Vector3 b )
		{
			return new Vector3( b.x != 0f ? a.x / b.x : 0f, b.y != 0f ? a.y / b.y : 0f, b.z != 0f ? a.z / b.z : 0f );
		}
	}
}
