// Engine stand-in: UnityEngine.Resources and TextAsset; assets are files under Engine.ResourcesFolder, a missing one a blank object of the asked type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal string mText = "";

		public string text { get { return mText; } }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> sCache = new Dictionary<string, Object>();

		public static Object Load( string path )
		{
			return Load( path, typeof( Object ) );
		}

		public static T Load<T>( string path ) where T : Object
		{
			return Load( path, typeof( T ) ) as T;
		}

		// The same path and type give the same asset each time.
		public static Object Load( string path, Type systemTypeInstance )
		{
			string key = path.ToLowerInvariant() + "|" + systemTypeInstance.FullName;
			Object asset;
			if( sCache.TryGetValue( key, out asset ) && asset ) return asset;
			string file = FindFile( path );
			Type type = systemTypeInstance;
			// Without an asked type the file's kind decides (a missing one is taken for a prefab).
			if( type == typeof( Object ) ) type = file != null ? TypeOfFile( file ) : typeof( GameObject );
			string name = path.Substring( path.LastIndexOf( '/' ) + 1 );
			asset = Blank( type, name );
			// Unity's Resources.Load gives null when no asset is at the path. Here the blank
			// object is kept and returned, and when it is a game object or sits on one, that
			// object is flagged as a placeholder.
			if( file == null ) {
				GameObject holder = asset is Component ? ( (Component)asset ).mGameObject : asset as GameObject;
				if( holder != null ) holder.mPlaceholder = true;
			}
			TextAsset text = asset as TextAsset;
			if( text != null && file != null ) text.mText = ReadText( file );
			GameObject root = asset is Component ? ( (Component)asset ).mGameObject : asset as GameObject;
			if( root != null && file != null && Path.GetExtension( file ).ToLowerInvariant() == ".prefab" ) AddPrefabChildren( root, file );
			sCache[key] = asset;
			return asset;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Nothing is unloaded here and a new operation is returned, whereas Unity's call frees
			// the assets nothing references any longer.
			return new AsyncOperation();
		}

		internal static Object Blank( Type type, string name )
		{
			if( type == typeof( GameObject ) ) return new GameObject( name, true );
			if( typeof( Component ).IsAssignableFrom( type ) ) {
				var holder = new GameObject( name, true );
				if( type == typeof( Transform ) ) return holder.transform;
				return holder.AddComponent( type );
			}
			Object o = (Object)Object.CreateInstance( type );
			o.name = name;
			return o;
		}

		static Type TypeOfFile( string file )
		{
			switch( Path.GetExtension( file ).ToLowerInvariant() ) {
			case ".prefab":
				return typeof( GameObject );
			case ".mat":
				return typeof( Material );
			case ".png":
			case ".jpg":
			case ".jpeg":
			case ".tga":
			case ".psd":
			case ".bmp":
				return typeof( Texture2D );
			case ".wav":
			case ".ogg":
			case ".mp3":
				return typeof( AudioClip );
			default:
				return typeof( TextAsset );
			}
		}

		// The file at that path with any extension, the names matched without regard to case.
		static string FindFile( string path )
		{
			string folder = Engine.ResourcesFolder;
			if( string.IsNullOrEmpty( folder ) || !Directory.Exists( folder ) ) return null;
			string[] parts = path.Split( new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries );
			if( parts.Length == 0 ) return null;
			for( int i = 0; i < parts.Length - 1; i++ ) {
				string next = null;
				foreach( var dir in Directory.GetDirectories( folder ) ) {
					if( string.Equals( Path.GetFileName( dir ), parts[i], StringComparison.OrdinalIgnoreCase ) ) {
						next = dir;
						break;
					}
				}
				if( next == null ) return null;
				folder = next;
			}
			string leaf = parts[parts.Length - 1];
			string found = null;
			foreach( var file in Directory.GetFiles( folder ) ) {
				string fileName = Path.GetFileName( file );
				if( fileName.EndsWith( ".meta", StringComparison.OrdinalIgnoreCase ) ) continue;
				if( string.Equals( fileName, leaf, StringComparison.OrdinalIgnoreCase ) ) return file;
				if( found == null && string.Equals( Path.GetFileNameWithoutExtension( fileName ), leaf, StringComparison.OrdinalIgnoreCase ) ) found = file;
			}
			return found;
		}

		// A prefab file lists the prefab's child objects, one a line: a name (an empty object) or "Name=ClassA+ClassB".
		static void AddPrefabChildren( GameObject root, string file )
		{
			foreach( var line in File.ReadAllLines( file ) ) {
				string entry = line.Trim();
				if( entry.Length == 0 || entry.StartsWith( "#" ) ) continue;
				string[] parts = entry.Split( '=' );
				var child = new GameObject( parts[0].Trim(), true );
				if( parts.Length > 1 ) {
					foreach( var className in parts[1].Split( new[] { '+' }, StringSplitOptions.RemoveEmptyEntries ) ) {
						Type t = Engine.FindType( className.Trim() );
						if( t == null ) throw new ArgumentException( "Prefab \"" + file + "\" names a class that does not exist: " + className );
						child.AddComponent( t );
					}
				}
				child.mTransform.mParent = root.mTransform;
				root.mTransform.mChildren.Add( child.mTransform );
			}
		}

		static string ReadText( string file )
		{
			using( var reader = new StreamReader( file, Encoding.UTF8, true ) ) {
				return reader.ReadToEnd();
			}
		}
	}
}
