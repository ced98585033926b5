// Engine stand-in: the host-facing side of the engine (scene table, frames, fed touches); not part of the real engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>();
		public static Func<string, Type> ResolveType;
		public static string DataFolder = Path.Combine( Directory.GetCurrentDirectory(), "data" );
		public static string ResourcesFolder = DefaultResourcesFolder();
		public static Action<string> Log = Console.WriteLine;
		public static bool QuitRequested;

		// The messages a MonoBehaviour's class may declare.
		internal enum Msg
		{
			Awake,
			Start,
			Update,
			LateUpdate,
			FixedUpdate,
			OnEnable,
			OnDisable,
			OnDestroy,
			OnLevelWasLoaded,
		}

		/// <summary>
		/// Every frame advances exactly 1/60 s whatever the real time, unlike Unity, where frame
		/// time follows the clock. With 0.02 s fixed steps, FixedUpdate runs about five times in
		/// six frames, because six frames give 0.1 s, which is five steps.
		/// </summary>
		internal const float FrameTime = 1f / 60f;
		const double FixedTime = 0.02;

		// The live objects (not assets), in creation order.
		internal static List<GameObject> sObjects = new List<GameObject>();
		internal static List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		internal static List<Object> sDestroyQueue = new List<Object>();
		internal static int sFrame;
		static double sFixedTime;
		internal static int sSuspendAwake;

		struct LoadRequest
		{
			public string name;
			public bool additive;
		}
		static List<LoadRequest> sPendingLoads = new List<LoadRequest>();
		internal static string sLoadedLevelName = "";

		static string DefaultResourcesFolder()
		{
			string inWork = Path.Combine( Directory.GetCurrentDirectory(), "Resources" );
			if( Directory.Exists( inWork ) ) return inWork;
			return Path.Combine( AppContext.BaseDirectory, "Resources" );
		}

		public static void Reset()
		{
			foreach( var go in sObjects.ToArray() ) {
				go.mDestroyed = true;
				foreach( var c in go.mComponents ) c.mDestroyed = true;
			}
			sObjects.Clear();
			sBehaviours.Clear();
			sDestroyQueue.Clear();
			sPendingLoads.Clear();
			sLoadedLevelName = "";
			sFrame = 0;
			sFixedTime = 0;
			sSuspendAwake = 0;
			QuitRequested = false;
			Input.Clear();
			Input.sMousePosition = Vector3.zero;
			Resources.sCache.Clear();
			AndroidJavaObject.Reset();
			// A run is the same for the same touches.
			Random.seed = 0;
			Application.targetFrameRate = -1;
		}

		public static GameObject CreateSceneObject( string name, params Type[] behaviours )
		{
			sSuspendAwake++;
			GameObject go;
			try {
				go = new GameObject( name );
				foreach( var t in behaviours ) go.AddComponent( t );
			} finally {
				sSuspendAwake--;
			}
			Activate( go );
			return go;
		}

		public static void Touch( float x, float y, TouchPhase phase )
		{
			Input.Feed( x, y, phase );
		}

		public static void Frame()
		{
			ApplyPendingLoads();
			RunStarts();

			sFixedTime += FrameTime;
			while( sFixedTime >= FixedTime ) {
				sFixedTime -= FixedTime;
				foreach( var mb in sBehaviours.ToArray() ) {
					if( mb.mStarted && IsRunnable( mb ) ) mb.Call( Msg.FixedUpdate );
				}
			}

			foreach( var mb in sBehaviours.ToArray() ) {
				if( mb.mStarted && IsRunnable( mb ) ) mb.Call( Msg.Update );
			}
			// What Update made starts before coroutines and LateUpdate, as the engine's delayed calls do.
			RunStarts();
			foreach( var mb in sBehaviours.ToArray() ) {
				if( !mb.mDestroyed && mb.mGameObject.activeInHierarchy ) mb.StepCoroutines();
			}
			foreach( var mb in sBehaviours.ToArray() ) {
				if( mb.mStarted && IsRunnable( mb ) ) mb.Call( Msg.LateUpdate );
			}
			FlushDestroyQueue();

			sFrame++;
			// Fed touches last only this frame, so a touch held down must be fed again each frame.
			// In Unity a touch stays, as Moved or Stationary, until the finger lifts.
			Input.Clear();
		}

		internal static bool IsRunnable( MonoBehaviour mb )
		{
			if( mb.mDestroyed || mb.mDestroyQueued || !mb.mAwoken || !mb.enabled || !mb.mGameObject.activeInHierarchy ) return false;
			for( Transform t = mb.mGameObject.mTransform; t != null; t = t.mParent ) {
				if( t.mGameObject.mDestroyQueued ) return false;
			}
			return true;
		}

		static void RunStarts()
		{
			bool any = true;
			while( any ) {
				any = false;
				foreach( var mb in sBehaviours.ToArray() ) {
					if( mb.mStarted || !IsRunnable( mb ) ) continue;
					mb.mStarted = true;
					any = true;
					mb.CallStart();
				}
			}
		}

		// Awake (and OnEnable) for every component of the object and its children that has not woken yet.
		internal static void Activate( GameObject go )
		{
			if( go.mAsset || go.mDestroyed || !go.activeInHierarchy ) return;
			foreach( var c in go.mComponents.ToArray() ) Awaken( c );
			foreach( var child in go.mTransform.mChildren.ToArray() ) Activate( child.mGameObject );
		}

		internal static void Awaken( Component c )
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if( mb == null || mb.mAwoken || mb.mDestroyed ) return;
			mb.mAwoken = true;
			mb.Call( Msg.Awake );
			if( mb.enabled && !mb.mDestroyed ) mb.SetLive( true );
		}

		// OnEnable/OnDisable for the object and its children after its place in an active hierarchy changed.
		internal static void ActiveChanged( GameObject go, bool active )
		{
			if( go.mAsset || go.mDestroyed ) return;
			if( active ) {
				if( !go.activeInHierarchy ) return;
				foreach( var c in go.mComponents.ToArray() ) {
					MonoBehaviour mb = c as MonoBehaviour;
					if( mb == null ) continue;
					if( !mb.mAwoken ) Awaken( mb );
					else if( mb.enabled ) mb.SetLive( true );
				}
			} else {
				foreach( var c in go.mComponents.ToArray() ) {
					MonoBehaviour mb = c as MonoBehaviour;
					if( mb == null ) continue;
					mb.SetLive( false );
					mb.StopAllCoroutines();
				}
			}
			foreach( var child in go.mTransform.mChildren.ToArray() ) {
				if( child.mGameObject.mActiveSelf ) ActiveChanged( child.mGameObject, active );
			}
		}

		internal static void QueueDestroy( Object obj )
		{
			obj.mDestroyQueued = true;
			if( !sDestroyQueue.Contains( obj ) ) sDestroyQueue.Add( obj );
		}

		static void FlushDestroyQueue()
		{
			while( sDestroyQueue.Count > 0 ) {
				var list = sDestroyQueue.ToArray();
				sDestroyQueue.Clear();
				foreach( var obj in list ) DestroyNow( obj );
			}
		}

		internal static void DestroyNow( Object obj )
		{
			if( obj.mDestroyed ) return;
			GameObject go = obj as GameObject;
			if( go != null ) {
				DestroyGameObject( go );
				return;
			}
			Component c = obj as Component;
			if( c != null && c.mGameObject != null ) {
				if( c is Transform ) {
					DestroyGameObject( c.mGameObject );
					return;
				}
				EndComponent( c );
				c.mGameObject.mComponents.Remove( c );
				return;
			}
			obj.mDestroyed = true;
		}

		static void DestroyGameObject( GameObject go )
		{
			if( go.mDestroyed ) return;
			foreach( var child in go.mTransform.mChildren.ToArray() ) DestroyGameObject( child.mGameObject );
			foreach( var c in go.mComponents.ToArray() ) EndComponent( c );
			go.mDestroyed = true;
			Transform parent = go.mTransform.mParent;
			if( parent != null ) parent.mChildren.Remove( go.mTransform );
			go.mTransform.mParent = null;
			sObjects.Remove( go );
		}

		static void EndComponent( Component c )
		{
			if( c.mDestroyed ) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if( mb != null ) {
				mb.SetLive( false );
				mb.StopAllCoroutines();
				if( mb.mAwoken ) mb.Call( Msg.OnDestroy );
				sBehaviours.Remove( mb );
			}
			c.mDestroyed = true;
		}

		internal static void RequestLoad( string name, bool additive )
		{
			if( Scenes == null || !Scenes.ContainsKey( name ) ) {
				// An unknown scene name throws here, unlike Unity's LoadLevel, which logs an error
				// and carries on.
				throw new ArgumentException( "The scene table has no scene named \"" + name + "\"" );
			}
			sPendingLoads.Add( new LoadRequest { name = name, additive = additive } );
		}

		static void ApplyPendingLoads()
		{
			while( sPendingLoads.Count > 0 ) {
				LoadRequest req = sPendingLoads[0];
				sPendingLoads.RemoveAt( 0 );
				LoadScene( req.name, req.additive );
			}
		}

		static void LoadScene( string name, bool additive )
		{
			if( !additive ) {
				FlushDestroyQueue();
				foreach( var go in sObjects.ToArray() ) {
					if( go.mDestroyed || go.mTransform.mParent != null || go.mKeep ) continue;
					DestroyGameObject( go );
				}
			}
			var roots = new List<GameObject>();
			sSuspendAwake++;
			try {
				// An entry is a class name (an object named after it), or "Object=ClassA+ClassB", or
				// "Object#Tag=ClassA+ClassB" for a tagged object.
				foreach( var entry in Scenes[name] ) {
					string[] parts = entry.Split( '=' );
					string[] named = parts[0].Split( '#' );
					var go = new GameObject( named[0] );
					if( named.Length > 1 ) go.tag = named[1];
					foreach( var className in parts[parts.Length - 1].Split( '+' ) ) {
						Type t = FindType( className );
						if( t == null ) throw new ArgumentException( "Scene \"" + name + "\" names a class that does not exist: " + className );
						go.AddComponent( t );
					}
					roots.Add( go );
				}
			} finally {
				sSuspendAwake--;
			}
			foreach( var go in roots ) {
				foreach( var c in go.mComponents ) FillSceneReferences( c );
			}
			if( !additive ) sLoadedLevelName = name;
			Log( "scene: " + name );
			foreach( var go in roots ) Activate( go );
			if( !additive ) {
				foreach( var mb in sBehaviours.ToArray() ) {
					if( IsRunnable( mb ) ) mb.Call( Msg.OnLevelWasLoaded );
				}
			}
		}

		// The scenes are not written, so a behaviour's inspector references to art and prefabs (its public
		// fields of an engine object type, left unset) get blank placeholders named after the field, which
		// like a missing prefab hold whatever component is asked of them (e.g. the Animation played on one).
		static void FillSceneReferences( Component c )
		{
			if( !( c is MonoBehaviour ) ) return;
			for( Type t = c.GetType(); t != null && t != typeof( MonoBehaviour ); t = t.BaseType ) {
				foreach( var f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly ) ) {
					if( !typeof( Object ).IsAssignableFrom( f.FieldType ) || f.FieldType.IsAbstract || f.IsInitOnly ) continue;
					if( !ReferenceEquals( f.GetValue( c ), null ) ) continue;
					Object blank = Resources.Blank( f.FieldType, f.Name );
					GameObject holder = blank is Component ? ( (Component)blank ).mGameObject : blank as GameObject;
					if( holder != null ) holder.mPlaceholder = true;
					f.SetValue( c, blank );
				}
			}
		}

		// A class name the game's scripts or the engine declare.
		internal static Type FindType( string name )
		{
			Type t = ResolveType != null ? ResolveType( name ) : null;
			if( t == null ) t = typeof( Engine ).Assembly.GetType( "UnityEngine." + name );
			return t;
		}
	}
}
