// Engine stand-in: UnityEngine.Object, the base of every engine object and asset (Destroy, Instantiate, Find).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool mDestroyed;
		// Destroy was called this frame: the object goes at the frame's end and gets no more calls.
		internal bool mDestroyQueued;

		public string name
		{
			get { return GetName(); }
			set { SetName( value ); }
		}

		internal virtual string GetName() { return mName ?? ""; }
		internal virtual void SetName( string value ) { mName = value; }

		static bool IsNull( Object o )
		{
			return ReferenceEquals( o, null ) || o.mDestroyed;
		}

		public static implicit operator bool( Object o )
		{
			return !IsNull( o );
		}

		public static bool operator ==( Object a, Object b )
		{
			bool an = IsNull( a );
			bool bn = IsNull( b );
			if( an || bn ) return an && bn;
			return ReferenceEquals( a, b );
		}

		public static bool operator !=( Object a, Object b )
		{
			return !( a == b );
		}

		public override bool Equals( object other )
		{
			if( other != null && !( other is Object ) ) return false;
			return this == (Object)other;
		}

		public override int GetHashCode()
		{
			return RuntimeHelpers.GetHashCode( this );
		}

		// Ends the object (a GameObject with its children and components) at the end of the frame.
		public static void Destroy( Object obj )
		{
			if( IsNull( obj ) ) return;
			Engine.QueueDestroy( obj );
		}

		public static void DontDestroyOnLoad( Object target )
		{
			if( IsNull( target ) ) return;
			GameObject go = target as GameObject;
			if( go == null && target is Component ) go = ( (Component)target ).mGameObject;
			if( go == null ) return;
			go.mTransform.root.mGameObject.mKeep = true;
		}

		public static T Instantiate<T>( T original ) where T : Object
		{
			return (T)Clone( original, false, Vector3.zero, Quaternion.identity );
		}

		public static T Instantiate<T>( T original, Vector3 position, Quaternion rotation ) where T : Object
		{
			return (T)Clone( original, true, position, rotation );
		}

		public static Object FindObjectOfType( Type type )
		{
			foreach( var go in Engine.sObjects ) {
				if( go.mDestroyed || !go.activeInHierarchy ) continue;
				foreach( var c in go.mComponents ) {
					if( !c.mDestroyed && type.IsInstanceOfType( c ) ) return c;
				}
			}
			return null;
		}

		// The array's element type is the asked type, so "as T[]" works on it.
		public static Object[] FindObjectsOfType( Type type )
		{
			var found = new List<Object>();
			foreach( var go in Engine.sObjects ) {
				if( go.mDestroyed || !go.activeInHierarchy ) continue;
				foreach( var c in go.mComponents ) {
					if( !c.mDestroyed && type.IsInstanceOfType( c ) ) found.Add( c );
				}
			}
			Array result = Array.CreateInstance( type, found.Count );
			for( int i = 0; i < found.Count; i++ ) result.SetValue( found[i], i );
			return (Object[])result;
		}

		static Object Clone( Object original, bool place, Vector3 position, Quaternion rotation )
		{
			if( IsNull( original ) ) throw new ArgumentException( "The Object you want to instantiate is null." );
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if( go == null && comp == null ) {
				Object copy = (Object)original.MemberwiseClone();
				copy.mName = original.name + "(Clone)";
				return copy;
			}
			GameObject source = go != null ? go : comp.mGameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone;
			Engine.sSuspendAwake++;
			try {
				clone = CloneTree( source, map );
				foreach( var pair in map ) {
					if( pair.Key is Component ) CopyFields( (Component)pair.Key, (Component)pair.Value, map );
				}
			} finally {
				Engine.sSuspendAwake--;
			}
			clone.name = source.name + "(Clone)";
			if( place ) {
				clone.mTransform.position = position;
				clone.mTransform.rotation = rotation;
			}
			Engine.Activate( clone );
			return go != null ? clone : map[comp];
		}

		static GameObject CloneTree( GameObject source, Dictionary<Object, Object> map )
		{
			var clone = new GameObject( source.name );
			clone.mActiveSelf = source.mActiveSelf;
			clone.mPlaceholder = source.mPlaceholder;
			clone.tag = source.tag;
			clone.layer = source.layer;
			map[source] = clone;
			Transform st = source.mTransform;
			Transform ct = clone.mTransform;
			ct.mLocalPosition = st.mLocalPosition;
			ct.mLocalRotation = st.mLocalRotation;
			ct.mLocalScale = st.mLocalScale;
			map[st] = ct;
			foreach( var c in source.mComponents ) {
				if( c is Transform || c.mDestroyed ) continue;
				Component copy = clone.AddComponent( c.GetType() );
				if( c is Behaviour ) ( (Behaviour)copy ).mDisabled = ( (Behaviour)c ).mDisabled;
				map[c] = copy;
			}
			foreach( var child in st.mChildren ) {
				GameObject cc = CloneTree( child.mGameObject, map );
				cc.mTransform.mParent = ct;
				ct.mChildren.Add( cc.mTransform );
			}
			return clone;
		}

		// Fields are copied shallowly; references to objects inside the copied hierarchy point at their copies.
		static void CopyFields( Component from, Component to, Dictionary<Object, Object> map )
		{
			// Unity's Instantiate copies only serialized fields, deep-copying serializable plain
			// classes and lists, and leaves other fields as the clone's constructor set them; this
			// stub copies every instance field of the derived types, private and non-serialized
			// included, by reference, so a clone shares lists, arrays and plain objects with its
			// original.
			for( Type t = from.GetType(); t != null && !IsEngineBase( t ); t = t.BaseType ) {
				foreach( var f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
					object value = f.GetValue( from );
					Object o = value as Object;
					Object mapped;
					if( !ReferenceEquals( o, null ) && map.TryGetValue( o, out mapped ) ) value = mapped;
					f.SetValue( to, value );
				}
			}
		}

		// Made through its parameterless constructor, else the first constructor that takes blank arguments.
		internal static object CreateInstance( Type type )
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			if( type.GetConstructor( all, null, Type.EmptyTypes, null ) != null ) return Activator.CreateInstance( type, true );
			var ctors = new List<ConstructorInfo>( type.GetConstructors( all ) );
			ctors.Sort( ( a, b ) => a.GetParameters().Length - b.GetParameters().Length );
			foreach( var ctor in ctors ) {
				ParameterInfo[] ps = ctor.GetParameters();
				var args = new object[ps.Length];
				for( int i = 0; i < ps.Length; i++ ) args[i] = ps[i].ParameterType.IsValueType ? Activator.CreateInstance( ps[i].ParameterType ) : null;
				try {
					return ctor.Invoke( args );
				} catch( TargetInvocationException ) {
				}
			}
			return RuntimeHelpers.GetUninitializedObject( type );
		}

		static bool IsEngineBase( Type t )
		{
			return t == typeof( Object ) || t == typeof( Component ) || t == typeof( Behaviour ) || t == typeof( MonoBehaviour ) || t == typeof( Transform );
		}
	}
}
