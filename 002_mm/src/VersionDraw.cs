/*
 * Registers itself as the static instance on Awake, caches the Global component found on the
 * GameObject named Global, and blanks the attached GUIText. Update does nothing.
 */
using UnityEngine;

public class VersionDraw : MonoBehaviour
{
	public VersionDraw()
	{
	}
	
	private Global mGlobal {get;set;}
	
	private static VersionDraw sInstance {get;set;}
	
	public static VersionDraw Instance
	{
		get
		{
			return sInstance;
		}
	}
	
	void Awake()
	{
		sInstance = this;

		GameObject GameObject = GameObject.Find("Global");
		mGlobal = GameObject.GetComponent("Global") as Global;

		guiText.text = null;
	}
	
	void Update()
	{
	}
}
