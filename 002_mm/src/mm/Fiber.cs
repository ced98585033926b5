using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace mm
{
	/// <summary>
	/// ファイバークラス
	/// </summary>
	public class Fiber : System.IComparable, FiberManager.IFiber
	{
		//パイプラインの数
		private const int	PIPELINE_MAX = 4;

		//ファイバーマネージャーの参照を保持
		private FiberManager	mManager;
		//現在のパイプライン
		private	int				mThisPipeline;
		//優先度
		private	uint			mPriority;
		//初めての実行か？
		private	bool			mFirst;
		//次に実行する関数テーブル
		private	System.Action[]	mFunction = new System.Action[PIPELINE_MAX];

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		protected Fiber()
		{
			//優先度を低く設定しておく
			mPriority = ushort.MaxValue;
			//初めての実行
			mFirst = true;
		}

		/// <summary>
		/// 優先度指定コンストラクタ
		/// </summary>
		/// <param name='priority'>
		/// 優先度
		/// </param>	
		protected Fiber( uint priority )
		{
			mPriority = priority;
			//初めての実行
			mFirst = true;
		}

		///----------------- FiberManager.IFiber I/F -----------------
		
		/// <summary>
		/// 子クラスの実行
		/// </summary>
		/// <param name='pipeline'>
		/// パイプライン番号
		/// </param>
		void	FiberManager.IFiber.Execution( int pipeline )
		{
			// Records the lane being run so the parameterless Next, Zombie and IsZombie act on it.
			mThisPipeline	= pipeline;
			if( mFunction[pipeline] != null )
			{
				mFunction[pipeline]();
			}
		}
		
		/// <summary>
		/// マネージャーの設定
		/// </summary>
		/// <param name='manager'>
		/// マネージャー
		/// </param>
		void	FiberManager.IFiber.SetManager( FiberManager manager )
		{
			mManager = manager;
		}

		/// <summary>
		/// 初めて実行できるか？
		/// </summary>
		bool	FiberManager.IFiber.First
		{
			get { return mFirst; }
			set { mFirst = value; }
		}

		/// <summary>
		/// マネージャーから解体処理時に呼ばれる
		/// </summary>
		void	FiberManager.IFiber.Settle()
		{
			settle();
		}

		void	FiberManager.IFiber.Boot()
		{
			boot();
		}

		///----------------- FiberManager.IFiber I/F -----------------

		/// <summary>
		/// ファイバーマネージャーの参照
		/// </summary>
		public FiberManager	Manager
		{
			get { return mManager; }
		}

		/// <summary>
		/// 優先度
		/// </summary>
		public uint	Priority
		{
			get { return mPriority; }
		}

		/// <summary>
		/// パイプの最大数
		/// </summary>
		/// <value>
		/// パイプの最大数
		/// </value>
		public int	PipeLineMax
		{
			get { return PIPELINE_MAX; }
		}

		/// <summary>
		/// ファイバーにぶら下がっているマネージャーから削除する
		/// </summary>
		public void Kill()
		{
			if( mManager != null )
			{
				// With no manager, for example after Detach, the call has no effect.
				mManager.EntryKillList( this );
			}
		}

		/// <summary>
		/// 最初の実行前に呼ばれる
		/// </summary>
		protected virtual void boot()
		{
		}

		/// <summary>
		/// 削除された時に呼ばれる
		/// </summary>
		protected virtual void settle()
		{
		}

		/// <summary>
		/// 次に実行する関数の指定
		/// </summary>
		/// <param name='function'>
		/// 次に実行させたい関数
		/// </param>
		protected	void		Next( System.Action function ) 
		{
			// Writes the lane that is currently executing, so Next called from a task replaces
			// that lane's next step.
			mFunction[mThisPipeline]	= function;
		}

		/// <summary>
		/// 別のパイプラインも指定して関数を指定する
		/// </summary>
		/// <param name='pipeline'>
		/// パイプライン番号
		/// </param>
		/// <param name='function'>
		/// 次に実行させたい関数
		/// </param>
		protected	void		Next( int pipeline, System.Action function )
		{
			mFunction[pipeline]	= function;
		}

		/// <summary>
		/// 別のパイプラインを指定して自分の次に実行される関数を返す
		/// </summary>
		/// <returns>自分の次に実行される関数</returns>
		protected	System.Action	GetAction( int pipeline )
		{
            return mFunction[pipeline];
		}

		/// <summary>
		/// 自分のパイプラインを止める
		/// </summary>
		protected	void		Zombie() 
		{
			mFunction[mThisPipeline]	= null;
		}

		/// <summary>
		/// 別のパイプラインを指定して止める
		/// </summary>
		/// <param name='pipeline'>
		/// パイプライン番号
		/// </param>
		protected	void		Zombie( int pipeline ) 
		{
			mFunction[pipeline]	= null;
		}

		/// <summary>
		/// 自分のパイプラインが止まっているかチェック
		/// </summary>
		protected	bool		IsZombie()
		{
			return mFunction[mThisPipeline] == null;
		}
		
		/// <summary>
		/// 別のパイプラインが止まっているかチェック
		/// </summary>
		/// <param name='pipeline'>
		/// パイプライン番号
		/// </param>	
		protected	bool		IsZombie( int pipeline )
		{
			return mFunction[pipeline] == null;
		}

		/// <summary>
		/// 指定したパイプラインの次に実行する関数が設定されているかチェック
		/// </summary>
		/// <param name='pipeline'>
		/// パイプライン番号
		/// </param>
		protected	System.Action		IsFunction( int pipeline )
		{
			return mFunction[pipeline];
		}

		/// <summary>
		/// 優先度の比較
		/// </summary>
		/// <param name='obj'>
		/// 比較対象
		/// </param>
		public	int	CompareTo( object obj )
		{
			if( mPriority >  (obj as Fiber).mPriority )	{ return  1; }
			if( mPriority <  (obj as Fiber).mPriority )	{ return -1; }
			// Equal priorities never return 0, so the sort has no stable order among them; only
			// lower values are sure to run first.
			return  1;
		}
	}

	/// <summary>
	/// ファイバーマネージャー
	/// </summary>
	public class FiberManager
	{
		/// <summary>
		/// ファイバーインターフェイス
		/// </summary>
		protected internal interface IFiber
		{
			void	Execution( int pipeline );
			void	SetManager( FiberManager manager );

			bool First
			{
				get;
				set;
			}
			void	Settle();
			void	Boot();
		};
		
		//ファイバーリスト
		private	List<Fiber>		mFiberList;
		//削除リスト
		private	List<Fiber>		mKillList;
		//起動リスト
		private	List<Fiber>		mAttachList;

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public FiberManager()
		{
			mFiberList	= new List<Fiber>();
			mKillList	= new List<Fiber>();
			mAttachList	= new List<Fiber>();
		}
		
		/// <summary>
		/// 解体処理
		/// </summary>
		public void Release()
		{
			foreach( var fiber in mFiberList )
			{
				// A fiber still flagged First never booted, so settle is skipped for it;
				// attach-list fibers are settled only while First holds.
				if( !((IFiber)fiber).First )
				{
					((IFiber)fiber).Settle();
				}
			}
			foreach( var fiber in mAttachList )
			{
				if( ((IFiber)fiber).First )
				{
					((IFiber)fiber).Settle();
				}
			}
			mFiberList.Clear();
			// After Release the lists are null, and Execution, Attach, Detach and EntryKillList
			// all return early.
			mFiberList	= null;
			mKillList.Clear();
			mKillList	= null;
			mAttachList.Clear();
			mAttachList	= null;
		}

		/// <summary>
		/// クリア処理
		/// </summary>
		public void Clear()
		{
			foreach( var fiber in mFiberList )
			{
				if( !((IFiber)fiber).First )
				{
					((IFiber)fiber).Settle();
				}
			}
			foreach( var fiber in mAttachList )
			{
				if( ((IFiber)fiber).First )
				{
					((IFiber)fiber).Settle();
				}
			}
			mFiberList.Clear();
			mKillList.Clear();
			mAttachList.Clear();
		}

		/// <summary>
		/// ファイバー実行。
		/// </summary>
		public void Execution()
		{
			if( mFiberList == null || mKillList == null || mAttachList == null )
			{
				return;
			}
			
			//起動リストにファイバーが追加されているか？
			if( mAttachList.Count > 0 )
			{
				// New fibers join and are sorted only at the start of a pass, so ones attached
				// during a pass wait until the next call.
				foreach( var fiber in mAttachList )
				{
					mFiberList.Add( fiber );
				}
				mAttachList.Clear();
				// Sorting by priority sets the run order for every lane of this pass.
				mFiberList.Sort();
			}
			
			//ファイバーリスト
			if( mFiberList.Count > 0 )
			{
				foreach( var fiber in mFiberList )
				{
					if( fiber == null )
					{
						continue;
					}
					//初めてか？
					if( ((IFiber)fiber).First )
					{
						((IFiber)fiber).First = false;
						((IFiber)fiber).Boot();
					}
				}

				///パイプラインのぶん回す
				for( int j = 0; j < 4; j ++ )
				{
					// Fibers must not Attach or Detach during this loop, since changing the list
					// would break the foreach.
					foreach( var fiber in mFiberList )
					{
						//飛ばす
						if( fiber == null )
						{
							continue;
						}
						((IFiber)fiber).Execution( j );
					}
				}
			}
			
			//KillList
			if( mKillList.Count > 0 )
			{
				// Removal is deferred to here, so a fiber that calls Kill still finishes every
				// lane this pass.
				foreach( var fiber in mKillList )
				{
					//mFiberList から外す
					Detach( fiber );
					//解体処理を呼ぶ
					((IFiber)fiber).Settle();
				}
				mKillList.Clear();
			}
		}
		
		
		/// <summary>
		/// ファイバーの登録
		/// </summary>
		/// <param name='fiber'>
		/// ファイバー
		/// </param>
		public Fiber	Attach( Fiber fiber )
		{
			if( mAttachList == null )
			{
				return fiber;
			}
			
			//ファイバーのリストに登録
			mAttachList.Add( fiber );
			//ファイバーからマネージャーの参照セット
			((IFiber)fiber).SetManager( this );
			
			return fiber;
		}
		
		/// <summary>
		/// ファイバーの登録を解除
		/// </summary>
		/// <param name='fiber'>
		/// ファイバー
		/// </param>
		public void	Detach( Fiber fiber )
		{
			if( mFiberList == null )
			{
				return;
			}
			
			//ファイバーのリストに登録されているかチェック
			if( mFiberList.Contains( fiber ) )
			{
				//ファイバー参照をくずす
				((IFiber)fiber).SetManager( null );
				//ファイバーのリストから外す
				mFiberList.Remove( fiber );
			}
			else if( mAttachList.Remove( fiber ) )
			{
				//ファイバー参照をくずす
				((IFiber)fiber).SetManager( null );
			}
		}
		
		/// <summary>
		/// 削除リストに登録する
		/// </summary>
		public void	EntryKillList( Fiber fiber )
		{
			if( mKillList == null )
			{
				return;
			}
			
			// Duplicate Kill calls are ignored, so settle runs once per kill.
			if( !mKillList.Contains( fiber ) )
			{
				mKillList.Add( fiber );
			}
		}
	}
}
