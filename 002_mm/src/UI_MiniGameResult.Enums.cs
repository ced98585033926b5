/*
 * Declares the nested types used by the mini-game result UI: a step counter, enums for roles,
 * member commands, menu requests, results, screen and button kinds, and animation indices, plus
 * process callback delegates. The two OtosuMenuObj menu methods are step dispatchers. Each call
 * reads the counter from seqMain and runs exactly one step: an entry step, then the shared
 * Seq_OtosuMenu_Main, then Seq_Term. The dispatchers never move the counter themselves, so it only
 * advances when IncStat is called.
 */
using UnityEngine;

public partial class UI_MiniGameResult : MonoBehaviour
{
	/// <summary>
	/// Starts at 0 and only grows, by one per IncStat call. Nothing resets it, so a sequence cannot
	/// restart on the same instance.
	/// </summary>
	public class SeqMain_
	{
		private int status
		{
			get;
			set;
		}

		public SeqMain_()
		{
			status = 0;
		}
		
		public void IncStat()
		{
			// This is an unchecked int increment. Past int.MaxValue it wraps to a negative value,
			// which the dispatchers route to Seq_Term.
			status ++;
		}
		
		public int GetStat()
		{
			return status;
		}
	}
	
	public enum OtosuRole
	{
		UNKNOWN = 0,
		PARENT,
		CHILD
	}
	
	/// <summary>
	/// MAX equals the number of commands (9) and serves as a count, not as a command.
	/// </summary>
	public enum OM_MEMBER_CMD : int
	{
		DATA = 0,		// 自分の状態
		CANCEL,			// 自分の生存報告(戻ってないかも知れないから)
		NEXT,			// シーンを一つ進む
		DISCONNECT,		// 切断した
		STAGESEL_I,		// ステージ初期化
		STAGESEL,		// 子がステージ指定
		STAGESEL_E,		// ステージ終了
		GAMEAGAIN,		// ゲーム　もう一戦
		GAMEQUIT,		// ゲーム　やめる
		
		MAX,
	};
	
	
	public enum OTOSUMENU_REQ_
	{
		NONE = 0,
		BAYBADGE1P ,
		BAYBADGE,
		RESULTMENU,
		FIELD,
		MAINMENU,
		TITLE_FILESEL,
		FIELD_FORCE,
	}
	
	public enum OTOSU_RESULT_
	{
		DRAW = 0,
		LOSE,
		WIN,
	};
	
	/// <summary>
	/// PRCFUNC takes the PrcMgr and answers with a RETPRC value: continue, end or retry.
	/// </summary>
	public delegate void PRCINIT ( params object[] args ) ;
	public delegate void PRCREGR ( ) ;
	public delegate void PRCDRAW( ) ;
	public delegate RETPRC PRCFUNC( PrcMgr imgr ) ;
	public delegate void PRCTERM ( ) ;
	
	public enum RETPRC
	{
		PRC_CONTINUE,
		PRC_END,
		PRC_RETRY
	};
	
	private partial class OtosuMenuObj
	{
		private delegate void SeqMgrFunc();
		
		public void Seq_FirstDataInitMenu()
		{
			// The counter value is the array index: 0 runs Seq_FirstDataInit_Init, 1 runs
			// Seq_OtosuMenu_Main and 2 runs Seq_Term. The array is rebuilt on every call.
			SeqMgrFunc[] seqMgrFunc = new SeqMgrFunc[]{
				Seq_FirstDataInit_Init,
				Seq_OtosuMenu_Main,
				Seq_Term,
			};
			
			
			int nStatus = seqMain.GetStat();
			
			// Out-of-range values also terminate instead of throwing IndexOutOfRangeException. For
			// example, status 3 after the third IncStat fails 3 >= 3 and calls Seq_Term again, as
			// does any negative value.
			if ( nStatus < 0 || nStatus >= seqMgrFunc.Length )
			{
				Seq_Term();
				return ;
			}
			
			seqMgrFunc[nStatus]();
		}
		
		public void Seq_ReadFailMenu()
		{
			// Only step 0 differs from the first-data menu; this one uses the read-failure entry
			// step and shares the main and terminate steps.
			SeqMgrFunc[] seqMgrFunc = new SeqMgrFunc[]{
				Seq_ReadFail_Init,
				Seq_OtosuMenu_Main,
				Seq_Term,
			};
			
			
			int nStatus = seqMain.GetStat();
			
			if ( nStatus < 0 || nStatus >= seqMgrFunc.Length )
			{
				Seq_Term();
				return ;
			}
			
			seqMgrFunc[nStatus]();
		}
		
		public enum MENUSCRKIND:int
		{
			SelRole = 0,
			WaitStartP,
			WaitStartC,
			SelStageP,
			WaitStartCS,
			SelStageC,
		};
		
		public enum SCRKIND_
		{
			PARENT_RETRY = 0,
			CHILD_WAIT,
			MONOPLAY,
		}
		
		
		private enum SELROLEBTNKIND
		{
			Close = 0,
			Parent,
			Child,
			Practice,
			ComWin,
			Ok,
			
			MAX
		}
		
		public enum SSPBTNKIND
		{
			Close = 0,
			Stg0,
			Stg1,
			Stg2,
			Stg3,
			Stg4,
			Stg5,
			Stg6,
			Stg7,
			Stg8,
			MAX
		}
		public enum SSPBSKIND
		{
			Player = 0,
			Stage,
			Cursor,
			Stage8,
			MAX
		}
		
		/// <summary>
		/// MAX is the count of the twelve window kinds before it.
		/// </summary>
		public enum DELWIN_ : int
		{
			BROKEN = 0,
			FIRST,
			READERR,
			BROKENEND,
			FIRSTEND,
			WRITEERR,
			DELMAIN0,
			DELMAIN1,
			DELMAIN2,
			DELMAIN3,
			DELMAIN4,
			ERROR_2,
			
			MAX
		};
		
		private enum WSCBTNKIND
		{
			Close = 0,
			Group1,
			Group2,
			Group3,
			
			MAX,
		}
		
		private enum WSPBTNKIND
		{
			Close = 0,
			Start,
			
			MAX
		}
		
		private enum ANIMIVJN_
		{
			CloseOff = 0,
			CloseOn,
			StartLck,
			StartOff,
			StartOn,
			GroupOff,
			GroupOn,
			StartLckE,
			StartOffE,
			StartOnE,
		}
		
		private enum ANIMRK_
		{
			Rank1 = 0,
			Rank2,
			Rank3,
			Rank4,
			Plate1,
			Plate2,
			Plate3,
			Plate4,
			NumY0,
			NumY1,
			NumY2,
			NumY3,
			NumY4,
			NumY5,
			NumY6,
			NumY7,
			NumY8,
			NumY9,
			NumB0,
			NumB1,
			NumB2,
			NumB3,
			NumB4,
			NumB5,
			NumB6,
			NumB7,
			NumB8,
			NumB9,
			
			CancelOff,
			CancelOn,
			OkOff,
			OkOn,
			
			bp_b,
			bp_y,
			pp_b,
			pp_y,
			
			RankBase,
			
			RetryOff,
			RetryOn,
			
			
			CancelOffE,
			CancelOnE,
			OkOffE,
			OkOnE,
			RetryOffE,
			RetryOnE,
			
			
			DCancelOff,
			DCancelOn,
			DOkOff,
			DOkOn,
			
			DCancelOffE,
			DCancelOnE,
			DOkOffE,
			DOkOnE,
		}
		
		
		private enum BTNKIND_
		{
			CANCEL = 0,
			RETRY,
			OK,
		}
		
		private enum ANIMSS2_
		{
			Stage0 = 0,
			Stage1,
			Stage2,
			Stage3,
			Stage4,
			Stage5,
			Stage6,
			Stage7
		}
		private enum ANIMSS_
		{
			CloseOff = 0,
			CloseOn,
			Player1,
			Player2,
			Player3,
			Player4,
			Stage8,
			StageBtn0,
			StageBtn1,
			StageBtn2,
			StageBtn3,
			StageBtn4,
			StageBtn5,
			StageBtn6,
			StageBtn7,
			StageBtn8,
			StageSelCur,
			Stage8E,
			StageBtn0E,
			StageBtn1E,
			StageBtn2E,
			StageBtn3E,
			StageBtn4E,
			StageBtn5E,
			StageBtn6E,
			StageBtn7E,
			StageBtn8E,
		};
		
		private enum ANIMTM_
		{
			CloseOff = 0,
			CloseOn,
			InviteOff,
			InviteOn,
			JoinOff,
			JoinOn,
			PracticeOff,
			PracticeOn,
			
			InviteOffE,
			InviteOnE,
			JoinOffE,
			JoinOnE,
			PracticeOffE,
			PracticeOnE,
			ComWin,
			
			OkOff,
			OkOn,
			OkOffE,
			OkOnE,
		}
			
		private enum ANIMTT_
		{
			Plate = 0,	
			Start,
			TLogo,
			TLogoE,
			StartE,
		}
		
		private enum CNFBTN_
		{
			CANCEL = 0,
			OK,
			MAX,
		};
	}
}
