/*
 * Keeps a registry of sprite prefabs loaded from Resources, keyed by an ID name, and spawns
 * PackedSprite instances from them. AddSpritePrefab loads a prefab once per ID through the nested
 * PrefabInfo and returns the existing entry for a repeated ID; CreateSprite looks up the ID and
 * hands instantiation to that entry. Every PrefabInfo keeps a link back to its registry, so each
 * new sprite gets the registry's camera when one was given and can start an animation.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

// Sprite を prefab にして使用するためのクラス
public class SpritePrefab
{
    /// <summary>
    /// Holds PrefabInfo entries; lookup scans it linearly by name and the first match wins.
    /// </summary>
    private ArrayList mPrefabList;

    public SpritePrefab(Camera inCalcCamera)
    {
		mPrefabList = new ArrayList();

		// A null camera leaves ReferCalcCamera null, and spawned sprites then keep the CalcCamera
		// they came with.
		ReferCalcCamera = null;
		if (inCalcCamera != null)
		{
        	ReferCalcCamera = inCalcCamera;
		}
    }

	public Camera ReferCalcCamera 
	{
    	get;
		private set;
	}
	
	// Spriteプレハブを検索
    public PrefabInfo FindSpritePrefab(string inIDName)
    {
        foreach(PrefabInfo info in mPrefabList)
		{
            if (info.mName == inIDName)
            {
                return info;
            }
        }
        return null;
    }

    // インスタンス化できるように prefab を読み込んでおく
    // Resources 以下のフォルダ名を指定する
    public PrefabInfo AddSpritePrefab(string inIDName, string inForderName)
    {
        // A repeated ID returns the existing entry and ignores the new folder name, so each ID
        // loads its prefab only once.
        PrefabInfo tPrefabOjbInfo = FindSpritePrefab(inIDName);
		
		if (tPrefabOjbInfo == null)
		{
	        // prefab を読み込んでInstantiateできるように変換
	        tPrefabOjbInfo	= new PrefabInfo ( this, inIDName, inForderName );
	        mPrefabList.Add( tPrefabOjbInfo );
		}
        return tPrefabOjbInfo;
    }

    // スプライト情報を破棄する
    public void RemoveSpritePrefab( string inIDName )
    {
        PrefabInfo tPrefabOjbInfo = FindSpritePrefab ( inIDName );
        if ( tPrefabOjbInfo != null )
		{
            // Only the registry entry goes; sprites already created from it stay in the scene.
            mPrefabList.Remove ( tPrefabOjbInfo );
        }
    }
    // スプライト情報を全て破棄する
    public void RemoveSpritePrefabALL()
    {
    	mPrefabList.Clear();
    }

    // スプライトをインスタンス化
    // インスタンス化するデータのIDおよび座標を指定
    public PackedSprite CreateSprite(string inName, Vector3 inPosition)
    {
		return CreateSprite(inName, inPosition, null);
    }
    
    // スプライトをインスタンス化
    // インスタンス化するデータのIDおよび座標を指定
    // 実行するアニメも指定できる
    public PackedSprite CreateSprite(string inIDName, Vector3 inPosition, string inPlayAnim)
    {
        PrefabInfo info = FindSpritePrefab ( inIDName );
        if ( info != null ) 
		{
			return info.CreateSprite(inPosition, inPlayAnim);			
		}
		else 
		{
        	// An unknown ID yields null rather than throwing, so callers must check the result.
        	return null;
		}
    }
    
    // prefab に関する情報を保持するクラス
    public class PrefabInfo
    {
        public readonly string mName;

        public PrefabInfo(SpritePrefab inBasePrefab, string inName, string inPrefabName)
        {
            ParentPrefab = inBasePrefab;

            mName = inName;
            // The path is relative to a Resources folder; for example, a prefab name of "Spray"
            // loads "Prefabs/Spray".
            PrefabObject = PackedSprite.LoadFromResource("Prefabs/" + inPrefabName);
        }
        private PackedSprite PrefabObject { get; set; }
        private SpritePrefab ParentPrefab { get; set; }
       	
        public PackedSprite CreateSprite(Vector3 inPosition)
        {
			return CreateSprite(inPosition, null);
		}

        public PackedSprite CreateSprite(Vector3 inPosition, string inPlayAnim)
        {
            PackedSprite sprite =
                PackedSprite.Instantiate(PrefabObject, inPosition, Quaternion.identity);

            if (ParentPrefab.ReferCalcCamera != null)
            {
	            sprite.CalcCamera = ParentPrefab.ReferCalcCamera;
			}
			
			// A null name leaves the sprite in the prefab's starting state.
			if ( inPlayAnim != null )
			{
           		sprite.PlayAnim(inPlayAnim);
			}
			
            return sprite;
        }
        public PackedSprite CreateSprite(Vector3 inPosition, int inPlayAnimID)
        {
            PackedSprite sprite =
                PackedSprite.Instantiate(PrefabObject, inPosition, Quaternion.identity);

            if (ParentPrefab.ReferCalcCamera != null)
            {
	            sprite.CalcCamera = ParentPrefab.ReferCalcCamera;
			}
			
			// A negative ID means no animation is started.
			if ( inPlayAnimID >= 0 )
			{
           		sprite.PlayAnim(inPlayAnimID);
			}
			
            return sprite;
        }
    }
}
