// Stand-in for the engine's bridge to the Android Java side: no Java runs; calls answer default values (a store answers unpaid, no peer is found), the activity's files dir is persistentDataPath.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// Answers a test has given for a Java class's methods or fields, by class name and member name.
		private static Dictionary<string, object> sAnswers = new Dictionary<string, object>();
		// The store's transaction state by class: a purchase or restore started is refused (3) until reset.
		private static Dictionary<string, int> sTransaction = new Dictionary<string, int>();

		protected string mClassName;
		private object[] mArgs;

		public AndroidJavaObject( string className, params object[] args )
		{
			mClassName = className;
			mArgs = args ?? new object[0];
		}

		internal static void Reset()
		{
			sAnswers.Clear();
			sTransaction.Clear();
		}

		public static void SetAnswer( string className, string memberName, object value )
		{
			sAnswers[className + "." + memberName] = value;
		}

		public void Call( string methodName, params object[] args )
		{
		}

		public T Call<T>( string methodName, params object[] args )
		{
			return Answer<T>( methodName );
		}

		public void CallStatic( string methodName, params object[] args )
		{
			if( methodName == "_inAppPurchaseStart" || methodName == "_restoreStart" ) {
				sTransaction[mClassName] = 3;
			} else if( methodName == "_resetTransaction" ) {
				sTransaction.Remove( mClassName );
			}
		}

		public T CallStatic<T>( string methodName, params object[] args )
		{
			return Answer<T>( methodName );
		}

		public T GetStatic<T>( string fieldName )
		{
			return Answer<T>( fieldName );
		}

		public void Dispose()
		{
		}

		private T Answer<T>( string name )
		{
			object value;
			if( sAnswers.TryGetValue( mClassName + "." + name, out value ) ) {
				return (T)value;
			}
			object own = Own( name );
			if( own is T ) {
				return (T)own;
			}
			return default( T );
		}

		// The player's activity, its files dir (a java.io.File) and that file's path.
		private object Own( string name )
		{
			if( mClassName == "com.unity3d.player.UnityPlayer" && name == "currentActivity" ) {
				return new AndroidJavaObject( "android.app.Activity" );
			}
			if( mClassName == "android.app.Activity" && name == "getFilesDir" ) {
				return new AndroidJavaObject( "java.io.File", Application.persistentDataPath );
			}
			if( mClassName == "java.io.File" && ( name == "getPath" || name == "getAbsolutePath" ) && mArgs.Length > 0 ) {
				return mArgs[0] as string;
			}
			if( name == "_getTransactionState" ) {
				int state;
				return sTransaction.TryGetValue( mClassName, out state ) ? state : 0;
			}
			if( mClassName.EndsWith( ".Utilities" ) && name == "getInternalUseableSize" ) {
				return new System.IO.DriveInfo( Application.persistentDataPath ).AvailableFreeSpace;
			}
			return null;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass( string className ) : base( className )
		{
		}
	}
}
