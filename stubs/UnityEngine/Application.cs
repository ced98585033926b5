// Engine stand-in: UnityEngine.Application, scene loading from the host's scene table, paths and quitting.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public static class Application
	{
		// The scene replaces the objects not kept with DontDestroyOnLoad at the start of the next frame.
		public static void LoadLevel( string name )
		{
			Engine.RequestLoad( name, false );
		}

		public static void LoadLevelAdditive( string name )
		{
			Engine.RequestLoad( name, true );
		}

		public static AsyncOperation LoadLevelAsync( string levelName )
		{
			Engine.RequestLoad( levelName, false );
			return new AsyncOperation();
		}

		public static AsyncOperation LoadLevelAdditiveAsync( string levelName )
		{
			Engine.RequestLoad( levelName, true );
			return new AsyncOperation();
		}

		public static string loadedLevelName { get { return Engine.sLoadedLevelName; } }

		public static int targetFrameRate { get; set; }

		public static bool isEditor { get { return false; } }

		// The installed package: on the device a zip archive of the app. This one holds no files.
		public static string dataPath
		{
			get
			{
				string path = Path.Combine( AppContext.BaseDirectory, "base.apk" );
				lock( sPackageLock ) {
					if( !File.Exists( path ) ) {
						string temp = path + "." + Guid.NewGuid().ToString( "N" );
						using( ZipFile.Open( temp, ZipArchiveMode.Create ) ) {
						}
						File.Move( temp, path, true );
					}
				}
				return path;
			}
		}

		static readonly object sPackageLock = new object();

		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory( Engine.DataFolder );
				return Engine.DataFolder;
			}
		}

		public static SystemLanguage systemLanguage { get { return SystemLanguage.Japanese; } }

		// No browser here: the request is only logged.
		public static void OpenURL( string url )
		{
			Engine.Log( "open url: " + url );
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}
}
