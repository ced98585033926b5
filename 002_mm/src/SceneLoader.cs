/*
 * Persistent singleton that starts scene loads and tracks them until they all finish. A load
 * started while the list is empty replaces the current scenes, and later loads in the same batch
 * are additive. Update clears the list once every operation is done. The static helpers rely on
 * Awake having already set mSceneLoader.
 */
using UnityEngine;
using System.Collections;

public class SceneLoader:MonoBehaviour
{
	private bool mIsLoading;
	private ArrayList mAsyncOperationList = new ArrayList();
	
	private static SceneLoader mSceneLoader = null;
	public static SceneLoader GetSceneLoader
	{
		get{return mSceneLoader;}
	}
	
	public ArrayList AsyncOperationList
	{
		get{return mAsyncOperationList;}
	}
	
	public bool IsLoading
	{
		get{return mIsLoading;}
	}
	
	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
		mSceneLoader = this;
	}

	void Update ()
	{
		if(mIsLoading)
		{
			foreach(AsyncOperation asyncOperation in mAsyncOperationList)
			{
				if(!asyncOperation.isDone)
				{
					// A single unfinished operation keeps the whole batch, so loads started
					// meanwhile stay additive.
					return;
				}
			}
			mIsLoading = false;
			
			
			// With the list empty, the next DoSceneLoad starts a replacing load again.
			mAsyncOperationList.Clear();
		}
	}
	
	public void DoSceneLoad( string inAsyncLoadScene)
	{
		AsyncOperation asyncOperation = null;
		
		//Load the level first and then the additional content for the level
		if(mAsyncOperationList.Count == 0)
		{
			//level
			asyncOperation = Application.LoadLevelAsync(inAsyncLoadScene);
		}
		else
		{
			//content
			asyncOperation = Application.LoadLevelAdditiveAsync(inAsyncLoadScene);
		}
		
		
		if(asyncOperation != null)
		{
			mIsLoading = true;
			mAsyncOperationList.Add(asyncOperation);
		}
	}
	
	public static void AddSceneLoad(string inAsyncLoadScene)
	{
		SceneLoader sceneLoader = SceneLoader.GetSceneLoader;
		sceneLoader.DoSceneLoad(inAsyncLoadScene);
	}
	
	public static float SceneLoadProgress()
	{
		SceneLoader sceneLoader = SceneLoader.GetSceneLoader;
		float totProgress = 0;
		// Only unfinished operations are averaged, so 0.4 and 0.8 give 0.6, while an empty or
		// finished list returns 100.
		int nLoadingAsync = 0;
		
		foreach(AsyncOperation asyncOperation in sceneLoader.AsyncOperationList)
		{
			if(!asyncOperation.isDone)
			{
				totProgress+=asyncOperation.progress;
				nLoadingAsync++;
			}
		}
		
		//if we have no progress then its done so return 100 percent else have the actual progress
		if(nLoadingAsync == 0)
			return 100;
		else
			return (totProgress/nLoadingAsync);
	}
	
	public static int SceneLoadingCount()
	{
		SceneLoader sceneLoader = SceneLoader.GetSceneLoader;
		
		// Finished operations are still counted until Update clears the list.
		return sceneLoader.AsyncOperationList.Count;
	}
}
