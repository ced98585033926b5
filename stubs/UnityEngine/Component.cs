// Engine stand-in: UnityEngine.Component, the base of everything attached to a GameObject.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Lookups and the name go through the component's GameObject, so renaming a component renames
	/// that object.
	/// </summary>
	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }

		public Transform transform { get { return mGameObject != null ? mGameObject.mTransform : null; } }

		// A component is named after its GameObject.
		internal override string GetName()
		{
			return mGameObject != null ? mGameObject.name : base.GetName();
		}

		internal override void SetName( string value )
		{
			if( mGameObject != null ) mGameObject.name = value;
			else base.SetName( value );
		}

		public Component GetComponent( Type type )
		{
			return mGameObject.GetComponent( type );
		}

		public T GetComponent<T>() where T : Component
		{
			return mGameObject.GetComponent<T>();
		}

		public Component GetComponent( string type )
		{
			return mGameObject.GetComponent( type );
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return mGameObject.GetComponentInChildren<T>();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}
}
