// Engine stand-in: UnityEngine.Input, Touch and TouchPhase; the only input is the touches the host feeds, which also press mouse button 0.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		internal int mFingerId;
		internal Vector2 mPosition;
		internal TouchPhase mPhase;

		public int fingerId { get { return mFingerId; } }
		public Vector2 position { get { return mPosition; } }
		public TouchPhase phase { get { return mPhase; } }
		public float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Input
	{
		static List<Touch> sTouches = new List<Touch>();
		internal static Vector3 sMousePosition;
		// Set by ResetInputAxes: buttons read as released for the rest of the frame.
		static bool sReset;

		internal static void Feed( float x, float y, TouchPhase phase )
		{
			var t = new Touch();
			t.mFingerId = 0;
			t.mPosition = new Vector2( x, y );
			t.mPhase = phase;
			sTouches.Add( t );
			sMousePosition = new Vector3( x, y, 0f );
		}

		internal static void Clear()
		{
			sTouches.Clear();
			sReset = false;
		}

		public static int touchCount { get { return sTouches.Count; } }

		public static Touch GetTouch( int index )
		{
			return sTouches[index];
		}

		public static Touch[] touches { get { return sTouches.ToArray(); } }

		public static Vector3 mousePosition { get { return sMousePosition; } }

		static bool AnyTouch( TouchPhase a, TouchPhase b, TouchPhase c )
		{
			if( sReset ) return false;
			foreach( var t in sTouches ) {
				if( t.mPhase == a || t.mPhase == b || t.mPhase == c ) return true;
			}
			return false;
		}

		public static bool GetMouseButton( int button )
		{
			return button == 0 && AnyTouch( TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary );
		}

		public static bool GetMouseButtonDown( int button )
		{
			return button == 0 && AnyTouch( TouchPhase.Began, TouchPhase.Began, TouchPhase.Began );
		}

		public static bool GetMouseButtonUp( int button )
		{
			return button == 0 && AnyTouch( TouchPhase.Ended, TouchPhase.Canceled, TouchPhase.Canceled );
		}

		// "Fire1" is mouse button 0 (there are no keys here).
		public static bool GetButton( string buttonName )
		{
			return buttonName == "Fire1" && GetMouseButton( 0 );
		}

		public static bool GetButtonDown( string buttonName )
		{
			return buttonName == "Fire1" && GetMouseButtonDown( 0 );
		}

		public static bool GetButtonUp( string buttonName )
		{
			return buttonName == "Fire1" && GetMouseButtonUp( 0 );
		}

		// No wheel or stick here.
		public static float GetAxisRaw( string axisName )
		{
			return 0f;
		}

		// The device lies still, face up: only gravity.
		public static Vector3 acceleration { get { return new Vector3( 0f, 0f, -1f ); } }

		public static void ResetInputAxes()
		{
			sReset = true;
		}
	}
}
