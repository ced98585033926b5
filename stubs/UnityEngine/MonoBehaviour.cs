// Engine stand-in: UnityEngine.Behaviour and MonoBehaviour, the script base whose messages (Awake, Start, Update...) the engine calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		// Inverted so that a component made without its constructor starts enabled.
		internal bool mDisabled;

		public bool enabled
		{
			get { return !mDisabled; }
			set
			{
				if( mDisabled == !value ) return;
				mDisabled = !value;
				MonoBehaviour mb = this as MonoBehaviour;
				if( mb != null && mb.mAwoken && !mb.mDestroyed && mGameObject != null && mGameObject.activeInHierarchy ) mb.SetLive( value );
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly string[] sMessageNames = Enum.GetNames( typeof( Engine.Msg ) );
		static Dictionary<Type, MethodInfo[]> sMessages = new Dictionary<Type, MethodInfo[]>();

		internal bool mAwoken;
		internal bool mStarted;
		// Between OnEnable and OnDisable.
		internal bool mLive;
		List<Coroutine> mCoroutines;

		/// <summary>
		/// Starts false in this stub, where Unity's useGUILayout starts true.
		/// </summary>
		public bool useGUILayout { get; set; }

		// The class's own message methods, public or not, the nearest declaration first.
		static MethodInfo[] MessagesOf( Type type )
		{
			MethodInfo[] found;
			if( sMessages.TryGetValue( type, out found ) ) return found;
			found = new MethodInfo[sMessageNames.Length];
			for( int i = 0; i < found.Length; i++ ) found[i] = FindMethod( type, sMessageNames[i] );
			sMessages[type] = found;
			return found;
		}

		static MethodInfo FindMethod( Type type, string name )
		{
			for( Type t = type; t != null && t != typeof( MonoBehaviour ); t = t.BaseType ) {
				foreach( var m in t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
					if( m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition ) return m;
				}
			}
			return null;
		}

		internal object Call( Engine.Msg message )
		{
			MethodInfo m = MessagesOf( GetType() )[(int)message];
			if( m == null ) return null;
			// An exception thrown by the message method reaches the caller here, while Unity logs
			// it and goes on with the other scripts.
			return m.Invoke( this, BindingFlags.DoNotWrapExceptions, null, null, null );
		}

		internal void CallStart()
		{
			IEnumerator routine = Call( Engine.Msg.Start ) as IEnumerator;
			if( routine != null ) StartCoroutine( routine );
		}

		internal void SetLive( bool live )
		{
			if( mLive == live ) return;
			mLive = live;
			Call( live ? Engine.Msg.OnEnable : Engine.Msg.OnDisable );
		}

		public Coroutine StartCoroutine( IEnumerator routine )
		{
			return Begin( routine, null );
		}

		public Coroutine StartCoroutine( string methodName )
		{
			MethodInfo m = null;
			for( Type t = GetType(); t != null && m == null; t = t.BaseType ) {
				m = t.GetMethod( methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null );
			}
			// A missing method throws here, whereas Unity only logs an error and starts nothing.
			if( m == null ) throw new ArgumentException( "Coroutine '" + methodName + "' couldn't be started: " + GetType().Name + " has no such method" );
			IEnumerator routine = (IEnumerator)m.Invoke( this, BindingFlags.DoNotWrapExceptions, null, null, null );
			return Begin( routine, methodName );
		}

		Coroutine Begin( IEnumerator routine, string methodName )
		{
			var co = new Coroutine( routine, methodName );
			if( mCoroutines == null ) mCoroutines = new List<Coroutine>();
			mCoroutines.Add( co );
			co.Step();
			if( co.mDone ) mCoroutines.Remove( co );
			return co;
		}

		// Stops the coroutines started by that method name.
		public void StopCoroutine( string methodName )
		{
			if( mCoroutines == null ) return;
			foreach( var co in mCoroutines.ToArray() ) {
				if( co.mMethodName == methodName ) {
					co.Stop();
					mCoroutines.Remove( co );
				}
			}
		}

		public void StopAllCoroutines()
		{
			if( mCoroutines == null ) return;
			foreach( var co in mCoroutines ) co.Stop();
			mCoroutines.Clear();
		}

		internal void StepCoroutines()
		{
			if( mCoroutines == null || mCoroutines.Count == 0 ) return;
			foreach( var co in mCoroutines.ToArray() ) {
				if( co.mDone || !co.Ready() ) continue;
				co.Step();
				if( mDestroyed || !mGameObject.activeInHierarchy ) return;
			}
			mCoroutines.RemoveAll( co => co.mDone );
		}
	}
}
