/*
 * Queues PsychicsBase commands against battle objects so they run later in first-in, first-out
 * order instead of at the moment they are requested. EntryCommand appends, GetCommand removes and
 * returns the oldest entry, and UpdateCheckList drops queued entries whose target is guarded,
 * broken or pierceable. ClearCommand empties the queue.
 */
using UnityEngine;
using System.Collections;

/**
 *	コマンド実行予約管理.
 */
public class CommandReserve
{
	/** 実行管理リスト.	*/
	private ArrayList	mCommandList;

	/**
	 *	コンストラクタ.
	 */
	public CommandReserve()
	{
		mCommandList = new ArrayList();
	}

	/**
	 *	リストチェックの更新.
	 *
	 *	撃破していて攻撃の出来ないオブジェクトは最初から実行しない
	 */
	public void UpdateCheckList()
	{
		// The scan restarts after every removal because an ArrayList cannot be modified during
		// foreach. Each pass removes one matching entry, and the loop ends on the first pass that
		// finds none.
		while(true)
		{
			CommandItem	removeItem	= null;
			bool	isRemoved	= false;
			
			foreach( CommandItem item in mCommandList )
			{
				if( item.TargetObject.IsFlag(	BattleObject.eFlag.GUARD|				/* ガード */
												BattleObject.eFlag.BREAK|				/* 部位ブレイク */
												BattleObject.eFlag.PIERCE ) == true ){	/* ピアス可能状態 */
					removeItem	= item;
					isRemoved	= true;
					break;
				}
			}
			
			if( isRemoved == true && removeItem != null )
			{
				mCommandList.Remove( removeItem );
				continue;
			}
			
			//除外するデータがなかったら終り.
			break;
		}
	}
	
	/**
	 *	コマンド実行予約を行う.
	 *
	 *	コマンド実行を行いたい場合はこの関数をコールします.
	 *	戦闘中の物理オブジェクトを叩くタイミングは、フレームの最終にしたいので、
	 *	逐次のコマンド実行は行わない.
	 *
	 *	@param[in]	inPsychics		実行するサイコキネシス.
	 *	@param[in]	inTargetObject	実行する対象.
	 *	@param[in]	inValue			値（ダメージ値とか）.
	 */
	public void	EntryCommand( PsychicsBase inPsychics, BattleObject inTargetObject, int inValue )
	{
		CommandItem	item	= new CommandItem( inPsychics, inTargetObject, inValue );
		mCommandList.Add( item );
		return;
	}
	
	/**
	 *	コマンド実行予約を消す
	 */
	public void ClearCommand(){
		mCommandList.Clear();
	}

	/**
	 *	コマンド実行予約を参照する.
	 *
	 *	@return	実行予約コマンドアイテム.
	 */
	public CommandItem	GetCommand()
	{
		// Null on an empty queue; otherwise the entry is removed, so each one is handed out once.
		if( mCommandList.Count == 0 )
		{
			return	null;
		}
		
		CommandItem	item	= mCommandList[0] as CommandItem;
		mCommandList.RemoveAt( 0 );
		
		return	item;
	}
	
	/**
	 *	実行コマンド情報.
	 *
	 *	コマンド実行の命令と、パラメータを保持するための情報です.
	 */
	public class CommandItem
	{
		/** 実行対象サイコキネシス	*/
		private PsychicsBase	mPsychics;
		/** 実行対象オブジェクト	*/
		private BattleObject	mTargetObject;
		/** 値	*/
		private int				mValue;

		/**
		 *	コンストラクタ.
		 *
		 *	@param[in]	inPsychics		実行するサイコキネシス.
		 *	@param[in]	inTargetObject	実行する対象.
		 *	@param[in]	inValue			パラメータ（ダメージ値とか）.
		 */
		public CommandItem( PsychicsBase inPsychics, BattleObject inTargetObject, int inValue )
		{
			// Values are fixed at construction and only exposed through read-only properties.
			mPsychics	= inPsychics;
			mTargetObject	= inTargetObject;
			mValue		= inValue;
		}
		
		/**
		 *	対象オブジェクト参照プロパティ.
		 */
		public	BattleObject	TargetObject {
			get {
				return	mTargetObject;
			}
		}

		/**
		 *	サイコキネシス参照プロパティ.
		 */
		public	PsychicsBase	Psychics {
			get {
				return	mPsychics;
			}
		}

		/**
		 *	値プロパティ.
		 */
		public	int	Value {
			get {
				return	mValue;
			}
		}
	};
};
