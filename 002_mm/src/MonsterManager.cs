/*
 * Runs a tree of mm objects once per frame through a root Node, and makes itself reachable through
 * the static Instance set in Awake. Add and Remove only queue objects. The next unpaused Update
 * applies the removals first (Release, then detach) and then the additions (attach, then
 * Initialize). It then runs Pret on the tree, then the manager's fibers, then Update, and
 * LateUpdate runs Post. A battle pause or a global hit stop skips that work, and SetHitStopAll
 * also pauses or resumes every registered sprite's animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using mm;

public class MonsterManager : MonoBehaviour, IDisposable
{
    #region 静的変数
    // 会議室のインスタンス取得プロパティ
    private static MonsterManager mInstance = null;
    #endregion

    /// <summary>
    /// Only the static reference is cleared; the root tree, queues and sprite list are left as they
    /// are, and Instance returns null afterwards.
    /// </summary>
    public void Dispose()
    {
        // 自分自身を破棄
        mInstance = null;
    }
    #region プロパティ

    public static MonsterManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public FiberManager FiberManager
    {
        get
        {
            return mFiberManager;
        }
    }
    public World World
    {
        get
        {
            // This scans only the root's direct children and returns the first World found. It is
            // null when none is attached, including while a World still sits in the add queue
            // before the next Update.
            foreach (var child in mRoot.Child)
            {
                if (child is World)
                {
                    return (World)child;
                }
            }
            return null;
        }
    }

    public Params Param
    {
        get { return mParams; }
    }

    // 現在居るフィールドが地上か地下なのか
    public bool FieldUG
    {
        get { return mFieldUG; }
        set { mFieldUG = value; }
    }

    /// <summary>
    /// This is a read-only view of the same flag that FieldUG sets.
    /// </summary>
    public bool IsFieldUG
    {
        get { return mFieldUG; }
    }

    public int FieldID
    {
        get { return mFieldID; }
        set { mFieldID = value; }
    }

    public bool HitStopAll
    {
        get { return mHitStopAll; }
    }

    #endregion



    #region プライベート変数	

    private FiberManager mFiberManager;

    private Node mRoot;								// ノード群を束ねて管理する（ワールド）

    /// <summary>
    /// These queues are applied and emptied only inside an unpaused Update, so Add and Remove take
    /// effect at the start of the next such frame.
    /// </summary>
    private List<mm.Object> mAddList;
    private List<mm.Object> mRemoveList;

    private Params mParams;							// MMのパラメータテーブル

    private bool mFieldUG;                          // 現在のフィールドが地上か地下なのか

    private int mFieldID;

    /// <summary>
    /// Sprites are registered through AddSprite and RemoveSprite; SetHitStopAll walks this list.
    /// </summary>
    private List<AnimSprite> mSpriteList;           // 速度調整用スプライトのリスト
    private bool mHitStopAll = false;
    #endregion

    #region Unity関数
    /// <summary>
    /// Each Awake overwrites the static reference, so a later instance replaces an earlier one.
    /// </summary>
    private void Awake()
    {
        // 会議室のインスタンス生成
        mInstance = this;

        mFiberManager = new FiberManager();

        mRoot = new Node();

        mAddList = new List<mm.Object>();
        mRemoveList = new List<mm.Object>();

        mParams = new Params();

        mFieldUG = true;
        mFieldID = 0;

        mSpriteList = new List<AnimSprite>();
        mHitStopAll = false;
		//----- 地上フィールド、地下フィールド、ワールド情報の初期化
		BattleMonster.mEnemyWorldList = new System.Collections.ArrayList();
		BattleMonster.mCurrentEnemyWorldId = BattleMonster.WORLD_ID.UG;
		BattleMonster.mWorldParamUG = new World.FactoryParam();
		BattleMonster.mWorldParamRG = new World.FactoryParam();
		BattleMonster.mWorldUG = null;
		BattleMonster.mWorldRG = null;
		BattleMonster.mMonsterSet = EMonsterSet.START;
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (BattleManager.GetBattleManager.IsPause)
        {
            return;
        }

        if (HitStopAll)
            return;

        // Removals run before additions. If an object is queued for both in the same frame, it is
        // first released and its detach returns false because it is not yet a child; it is then
        // attached and initialized, so it stays in the tree.
        if (mRemoveList.Count > 0)
        {
            foreach (var o in mRemoveList)
            {
                o.Release();
                mRoot.DetachChild(o);
            }

            mRemoveList.Clear();
        }

        if (mAddList.Count > 0)
        {
            foreach (var o in mAddList)
            {
                // The attach comes before Initialize so that the object already has its parent set
                // when its initialization runs.
                mRoot.AttachChild(o);
                o.Initialize();
            }

            mAddList.Clear();
        }

        // This order means every object's Pret finishes before the fibers run, and the fibers
        // finish before any object's Update.
        mRoot.Pret();
        mFiberManager.Execution();
        mRoot.Update();

    }

    /// <summary>
    /// This checks neither the pause nor the hit-stop flag, so Post still runs on frames where
    /// Update returned early.
    /// </summary>
    public void LateUpdate()
    {
        mRoot.Post();
    }
    #endregion

    public void Add(mm.Object child)
    {
        mAddList.Add(child);
    }

    public void Remove(mm.Object child)
    {
        mRemoveList.Add(child);
    }


    /// <summary>
    /// The flag also makes World.OnUpdate return early. Entries that are null or have no Sprite are
    /// skipped.
    /// </summary>
    public void SetHitStopAll(bool isHitStop)
    {
        mHitStopAll = isHitStop;
        foreach(var spr in mSpriteList)
        {
            if(spr != null && spr.Sprite != null)
            {
                if (isHitStop)
                {
                    spr.Sprite.SuperPauseAnim();
                }
                else
                {
                    spr.Sprite.SuperUnpauseAnim();
                }
            }
        }
    }

    public void AddSprite(AnimSprite spr)
    {
        mSpriteList.Add(spr);
    }

    public void RemoveSprite(AnimSprite spr)
    {
        mSpriteList.Remove(spr);
    }

}
