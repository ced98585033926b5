/*
 * Keeps a fixed pool of hidden sprites for battle pop-ups and queues pop tasks on the battle task
 * manager. The constructor registers the instance as the static GetBattleCommonUI and fills the
 * pool. BorrowSprite hands out a sprite marked active, and ReturnSprite hides and deactivates it.
 * EntryPopMessage and EntryPopStatusAilments borrow a sprite for their task, while the number and
 * experience pops pass this object to the task instead. ReleaseTexture deletes the whole pool,
 * after which borrowing is no longer possible.
 */
using UnityEngine;

/// <summary>
/// バトル共通　UIの管理.
/// </summary>
public class BattleCommonUI
{
	/// <summary>
    /// コンストラクタ.
    /// </summary>
    public BattleCommonUI()
    {
		// Each construction overwrites the static reference, so GetBattleCommonUI returns the most
		// recently created instance.
		BattleCommonUI.sBattleCommonUI = this;
        
		BattleManagerObject = BattleManager.GetBattleManager;

		SpritePrefab SpriteData = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo PreinstalledSpriteData
			= SpriteData.FindSpritePrefab("Touch");

		CommonSpriteList = new AnimSprite[cCommonSpriteMax];
		for ( int i = 0; i < cCommonSpriteMax; ++i )
		{
			CommonSpriteList[i] = new AnimSprite(PreinstalledSpriteData.CreateSprite(Vector3.zero));
			// Every pool sprite starts hidden and inactive; the active state is the only marker
			// BorrowSprite uses to find a free slot.
			CommonSpriteList[i].Hide(true);
			CommonSpriteList[i].SetActive( false );
		}
    }

	/// <summary>
	/// BattleCommonUIバトルマネージャースタティックアクセス.
	/// </summary>
	public static BattleCommonUI GetBattleCommonUI
	{
		get
		{
			return sBattleCommonUI;
		}
	}
	
	/// <summary>
	/// テクスチャを開放.
	/// </summary>
	public void ReleaseTexture()
	{
		foreach ( AnimSprite CommonSprite in CommonSpriteList )
		{
			CommonSprite.DeleteSprite();
		}
		// With the array set to null, BorrowSprite and a second ReleaseTexture would dereference
		// null, so this must be the last call on the instance.
		CommonSpriteList = null;

	}

    /// <summary>
    /// スプライトを借りる.
    /// </summary>
    /// <returns>スプライト</returns>
    public AnimSprite BorrowSprite()
    {
        // まだ使われていない.
		AnimSprite FirstSprite = null;
		foreach ( AnimSprite CommonSprite in CommonSpriteList )
		{
			// Active sprites count as on loan and are skipped; the first inactive one is claimed.
			if ( CommonSprite.IsActive() == true )
			{
				continue;
			}

			// イメージを関連つける.
			CommonSprite.SetActive( true );

            // スプライトを返却.
            FirstSprite = CommonSprite;
			break;
		}

		// 空きが無かった.
		if ( FirstSprite == null )
		{
            // Reached only when all 196 sprites are active. The sprite whose current animation has
            // the largest duration is handed out again while still on loan, and the strict
            // greater-than keeps the earliest sprite on ties. That sprite is already active, so no
            // SetActive call is made.
            float LongAnimTime = float.MinValue;

            // 最長のアニメーションが終了しそうなやつ.
            foreach (AnimSprite CommonSprite in CommonSpriteList)
			{
                AnimationInstance CurAnim = CommonSprite.Sprite.GetCurAnim();
                float AnimTime = CurAnim.GetDuration();
                if (AnimTime > LongAnimTime)
                {
                    LongAnimTime = AnimTime;
                    FirstSprite = CommonSprite;
                }
            }
		}

		// Scale and rotation are reset on every borrow, since a sprite may still carry the
		// transform its previous task left.
		FirstSprite.Sprite.transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );
		FirstSprite.Sprite.transform.rotation = Quaternion.Euler( 0.0f, 0.0f, 0.0f );

        return FirstSprite;
    }

    /// <summary>
    /// スプライトを返却.
    /// </summary>
    /// <param name="inSprite">それをしてく貸し出していたスプライト</param>
    public void ReturnSprite(AnimSprite inSprite)
    {
		inSprite.SetShow(false);
		// Hiding and deactivating together put the sprite back into the free state that
		// BorrowSprite looks for.
		inSprite.SetActive(false);
    }

	/// <summary>
	/// 数値ポップ.
	/// </summary>
	/// <param name="inObject">ポップ対象オブジェクト.</param>
	/// <param name="inNumber">数値.</param>
	/// <param name="inColor">数値色.</param>
	/// <param name="inAttribute">属性.</param>
    /// <param name="inScale">大きさを倍率で指定.</param>
	public void EntryPopNumber( BattleObject inObject,
								int inNumber,
								PopNumberTask.eColor inColor,
								PopNumberTask.eAttribute inAttrbute,
                                float inScale)
	{
		// 数値ポップ開始.
		PopNumberTask Task = new PopNumberTask( this,
							  					inNumber,
							  					inObject.ScreenPosition,
							  					inObject.ZOffset,
							  					inObject.MarkOffset,
							  					inColor,
												inAttrbute,
									   inScale );

		// The task receives the object's screen position and offsets as they are at the time of
		// this call.
		BattleManagerObject.BattleTaskManager.AddTask( Task );
	}

	/// <summary>
	/// 言葉のポップ.
	/// </summary>
	/// <param name="inType">enumで指定.</param>
	/// <param name="inScreenPosition">ポップ位置.</param>
    public void EntryPopMessage(PopMessageTask.eType inType, Vector2 inScreenPosition, float inZOffset)
	{
		// タスク設定.
		PopMessageTask Task = new PopMessageTask( BorrowSprite(),
												  inType,
												  inScreenPosition,
												  inZOffset );
		// BorrowSprite is called before the task exists, so each message pop takes one pool sprite
		// at entry time.
		BattleManagerObject.BattleTaskManager.AddTask( Task );
	}

	/// <summary>
	/// StatusAilmentsのポップ.
	/// </summary>
	/// <param name="inTargetObject">アイコンを表示させるオブジェクト.</param>
    public void EntryPopStatusAilments(BattleObject inTargetObject)
	{
		// タスク設定.
		PopStatusAilmentsTask Task = new PopStatusAilmentsTask( BorrowSprite(), 
															    inTargetObject );
		BattleManagerObject.BattleTaskManager.AddTask( Task );
	}

	/// <summary>
	/// 熟練度上昇メッセージ.
	/// </summary>
	/// <param name="inTechnicalValue">上昇値.</param>
	public void EntryTechnicalExp( int inTechnicalValue )
	{
		// タスク設定.
		PopTechnicalExpTask Task = new PopTechnicalExpTask( this, inTechnicalValue );
		BattleManagerObject.BattleTaskManager.AddTask( Task );
	}

	/// <summary>
	/// BattleManager変数.
	/// </summary>
    private BattleManager BattleManagerObject 
	{ 
		get; 
		set; 
	}

	/// <summary>
	/// BattleCommonUI変数.
	/// </summary>
    private static BattleCommonUI sBattleCommonUI = null;

	/// <summary>
	/// スプライトリスト用変数.
	/// </summary>
	private AnimSprite[] CommonSpriteList;

	private const int cCommonSpriteMax = 196;
}
