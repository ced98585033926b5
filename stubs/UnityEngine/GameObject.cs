// Engine stand-in: UnityEngine.GameObject, a named object in the scene that holds a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal Transform mTransform;
		internal List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		// An asset (from Resources) is no part of the scene: it gets no messages and Find does not see it.
		internal bool mAsset;
		// Kept across LoadLevel (DontDestroyOnLoad).
		internal bool mKeep;
		// A blank stand-in for a missing prefab (and its copies): it holds whatever component is asked of it.
		internal bool mPlaceholder;
		string mTag = "Untagged";

		public GameObject() : this( "New Game Object" )
		{
		}

		public GameObject( string name ) : this( name, false )
		{
		}

		internal GameObject( string name, bool asset )
		{
			this.name = name;
			mAsset = asset;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add( mTransform );
			if( !asset ) Engine.sObjects.Add( this );
		}

		public Transform transform { get { return mTransform; } }

		public GameObject gameObject { get { return this; } }

		public int layer { get; set; }

		public string tag
		{
			get { return mTag; }
			set { mTag = value; }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive( value ); }
		}

		public bool activeInHierarchy
		{
			get
			{
				if( !mActiveSelf ) return false;
				Transform parent = mTransform.mParent;
				return parent == null || parent.mGameObject.activeInHierarchy;
			}
		}

		public void SetActive( bool value )
		{
			if( mActiveSelf == value ) return;
			bool was = activeInHierarchy;
			mActiveSelf = value;
			bool now = activeInHierarchy;
			if( was != now ) Engine.ActiveChanged( this, now );
		}

		public Component GetComponent( Type type )
		{
			foreach( var c in mComponents ) {
				if( !c.mDestroyed && type.IsInstanceOfType( c ) ) return c;
			}
			return PlaceholderPart( type );
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent( typeof( T ) ) as T;
		}

		// By class name: the component whose class (or a base class) has that name.
		public Component GetComponent( string type )
		{
			foreach( var c in mComponents ) {
				if( c.mDestroyed ) continue;
				for( Type t = c.GetType(); t != null; t = t.BaseType ) {
					if( t.Name == type ) return c;
				}
			}
			return mPlaceholder ? PlaceholderPart( Engine.FindType( type ) ) : null;
		}

		Component PlaceholderPart( Type type )
		{
			if( !mPlaceholder || mDestroyed || type == null || type.IsAbstract || !typeof( Component ).IsAssignableFrom( type ) ) return null;
			return AddComponent( type );
		}

		public Component GetComponentInChildren( Type type )
		{
			if( activeInHierarchy ) {
				Component c = GetComponent( type );
				if( c != null ) return c;
			}
			foreach( var child in mTransform.mChildren ) {
				Component c = child.mGameObject.GetComponentInChildren( type );
				if( c != null ) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentInChildren( typeof( T ) ) as T;
		}

		public Component AddComponent( Type componentType )
		{
			Component c = (Component)Object.CreateInstance( componentType );
			c.mGameObject = this;
			mComponents.Add( c );
			MonoBehaviour mb = c as MonoBehaviour;
			if( mb != null && !mAsset ) Engine.sBehaviours.Add( mb );
			if( Engine.sSuspendAwake == 0 && !mAsset && activeInHierarchy ) Engine.Awaken( c );
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent( typeof( T ) );
		}

		// By class name; null when no such class exists.
		public Component AddComponent( string className )
		{
			Type t = Engine.FindType( className );
			if( t == null || !typeof( Component ).IsAssignableFrom( t ) ) {
				Engine.Log( "AddComponent: no component class named " + className );
				return null;
			}
			return AddComponent( t );
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// An active object by name, or by a path of names ("Parent/Child"; a leading "/" means a root object).
		public static GameObject Find( string name )
		{
			string[] parts = name.Split( '/' );
			bool rooted = name.StartsWith( "/" );
			foreach( var go in Engine.sObjects ) {
				if( go.mDestroyed || !go.activeInHierarchy ) continue;
				if( MatchesPath( go, parts, rooted ) ) return go;
			}
			return null;
		}

		static bool MatchesPath( GameObject go, string[] parts, bool rooted )
		{
			Transform t = go.mTransform;
			int i = parts.Length - 1;
			for( ; i >= 0 && parts[i].Length > 0; i-- ) {
				if( t == null || t.mGameObject.name != parts[i] ) return false;
				t = t.mParent;
			}
			return !rooted || t == null;
		}

		public static GameObject FindWithTag( string tag )
		{
			foreach( var go in Engine.sObjects ) {
				if( !go.mDestroyed && go.activeInHierarchy && go.mTag == tag ) return go;
			}
			return null;
		}
	}
}
