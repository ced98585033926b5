/*
 * Base class for debug menu pages and the immediate-mode GUI widgets they are built from. A page
 * is created with its parent DebugMenu and must implement InitDebugMenu and UpdateDebugMenu;
 * SetParamMenu and ReleaseDebugMenu do nothing by default. Each widget's OnGUIDraw is meant to be
 * called in an OnGUI pass every frame. It opens a GUILayout area shifted 20 units right of the
 * given rect, draws itself, reports clicks through an optional ButtonPressFunc and returns whether
 * it is open. DebugButtonList holds child widgets and draws them stacked below its own button
 * while it is open, which is how menus nest.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// デバッグメニュー
/// </summary>
public abstract class DebugMenuObject
{
	/// <summary>
	/// 親メニュー
	/// </summary>
	protected DebugMenu DebugMenuParent { get; set; }

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public DebugMenuObject( DebugMenu inParentMenu ) {
		DebugMenuParent = inParentMenu;
	}
	
	/// <summary>
	/// 初期化処理を行う
	/// </summary>
	public abstract void InitDebugMenu();
	
	/// <summary>
	/// 更新
	/// </summary>
	public abstract void UpdateDebugMenu();
	
	//-------------

	/// <summary>
	/// パラメータのセットメニュー
	/// </summary>
	public virtual void SetParamMenu()
	{
	}

	/// <summary>
	/// デバッグメニューの解放
	/// </summary>
	public virtual void ReleaseDebugMenu()
	{
	}


	//----------------------------
	//ボタンベース
	//----------------------------
	/// <summary>
	/// ボタンベース
	/// </summary>
	protected class DebugButtonBase
	{
		/// <summary>
		/// Horizontal indent added to the rect before each BeginArea. A child's area is nested
		/// inside its parent list's area, so the indent grows by 20 per nesting level.
		/// </summary>
		protected const float cWidthCounter	= 20.0f;
		protected const float cHeightCounter = 55.0f;
		
		/// <summary>
		/// True while the widget is expanded. It is also the value OnGUIDraw returns, which a
		/// parent DebugButtonList reads as a selection.
		/// </summary>
		public bool IsOpenButton { get; set; }
		public string Name { get; set; }
		public int ParamInteger { get; set; }
		public string ParamString { get; set; }
		
		/// <summary>
		/// Called after a click with the widget and its new open state. For buttons and lists the
		/// returned value replaces IsOpenButton, so a handler can keep a widget closed by returning
		/// false. Toggles pass their new toggle state and ignore the return value.
		/// </summary>
		public delegate bool ButtonPressDelegate( DebugButtonBase inButton, bool inIsOpenButton );
		public ButtonPressDelegate ButtonPressFunc;

		public DebugButtonBase( string inName )
		{
			Name = inName;
			IsOpenButton = false;
		}

		/// <summary>
		/// アイテムの描画
		/// </summary>
		protected virtual bool OnItemDraw( string inItemName )
		{
			return GUILayout.Button( inItemName, GUILayout.Width( 200f ), GUILayout.Height( 50f ) );	//ボタン
		}

		/// <summary>
		/// GUI描画
		/// </summary>
		public virtual bool OnGUIDraw( Rect inBaseRect )
		{
			Rect	rect = new Rect( inBaseRect.xMin + cWidthCounter, inBaseRect.yMin, inBaseRect.width, inBaseRect.height );
			
			GUILayout.BeginArea( rect );

			//ボタン
			if ( OnItemDraw( Name ) ) {
				//ボタン
				IsOpenButton = !IsOpenButton;
				if ( ButtonPressFunc != null ) {
					IsOpenButton = ButtonPressFunc( this, IsOpenButton );
				}
			}

			GUILayout.EndArea();

			return IsOpenButton;
		}
	}
	
	protected class DebugButtonLabel : DebugButtonBase
	{
		public DebugButtonLabel( string inName ) : base ( inName )
		{
		}
		
		protected override bool OnItemDraw( string inItemName )
		{
			GUILayout.Label( inItemName, GUILayout.Width( 200f ), GUILayout.Height( 50f ) );	
			// Draws plain text, so there is never a click to report.
			return false;
		}

		/// <summary>
		/// GUI描画
		/// </summary>
		public override bool OnGUIDraw( Rect inBaseRect )
		{
			Rect	rect = new Rect( inBaseRect.xMin + cWidthCounter, inBaseRect.yMin, inBaseRect.width, inBaseRect.height );
			
			GUILayout.BeginArea( rect );

			OnItemDraw( Name );

			GUILayout.EndArea();

			// Always false, so a label inside a DebugButtonList never becomes the selected item.
			return false;
		}
	}
	
	/// <summary>
	/// ボタントグル
	/// </summary>
	protected class DebugButtonToggle : DebugButtonBase
	{
		public DebugButtonToggle( string inName ) : base ( inName )
		{
			IsToggle = false;
		}
		
		public bool IsToggle { get; set; }

		/// <summary>
		/// アイテムの描画
		/// </summary>
		protected override bool OnItemDraw( string inItemName )
		{
			// The old state is kept so ButtonPressFunc fires only on the frame the toggle actually
			// changes, not on every frame it is drawn.
			bool	toggle_status = IsToggle;
			
			IsToggle = GUILayout.Toggle( IsToggle, inItemName, GUILayout.Width( 200f ), GUILayout.Height( 30f ) );	//ボタン
			if (toggle_status != IsToggle) {
				if ( ButtonPressFunc != null ) {
					ButtonPressFunc( this, IsToggle );
				}
			}

			
			// Returns false whatever the toggle state, so IsOpenButton is never set and a parent
			// list never selects a toggle.
			return false;
		}

		/// <summary>
		/// GUI描画
		/// </summary>
		public override bool OnGUIDraw( Rect inBaseRect )
		{
			Rect	rect = new Rect( inBaseRect.xMin + cWidthCounter, inBaseRect.yMin, inBaseRect.width, inBaseRect.height );
			
			GUILayout.BeginArea( rect );
			
			OnItemDraw( Name );

			GUILayout.EndArea();
			
			return false;
		}
	}
	
	//----------------------------
	//ボタン数値入力
	//----------------------------
	/// <summary>
	/// ボタンの数値設定モード
	/// </summary>
	protected class DebugNumberButton : DebugButtonBase
	{
		public int	mButtonNumber;
		/// <summary>
		/// The getter clamps the stored value into [MinNumber, MaxNumber] and skips any bound that
		/// is negative. For example, with MaxNumber 50 a stored 72 reads as 50 while mButtonNumber
		/// stays 72.
		/// </summary>
		public	int	ButtonNumber {
			get {
				int	btn_num = mButtonNumber;
				if ( MaxNumber >= 0 ) {
					if ( btn_num > MaxNumber ) {
						btn_num = MaxNumber;
					}
				}
				if ( MinNumber >= 0 ) {
					if ( btn_num < MinNumber ) {
						btn_num = MinNumber;
					}
				}
				return btn_num;
			}
			set {
				mButtonNumber = value;
			}
		}
		
		/// <summary>
		/// ボタン数
		/// </summary>
		public int ButtonFigure { get; set; }
		
		/// <summary>
		/// 最大数
		/// </summary>
		public int MaxNumber { get; set; }
		/// <summary>
		/// 最小数
		/// </summary>
		public int MinNumber { get; set; }
		
		public DebugNumberButton( string inName ) : base ( inName )
		{
			ButtonNumber = 0;
			ButtonFigure = 3;

			// -1 means no upper or lower bound; only bounds of 0 or more are applied.
			MaxNumber = -1;
			MinNumber = -1;
		}
		
		/// <summary>
		/// アイテムの描画
		/// </summary>
		protected override bool OnItemDraw( string inItemName )
		{
			return GUILayout.Button( inItemName + " : " + ButtonNumber, GUILayout.Width( 200f ), GUILayout.Height( 50f ) );	//ボタン
		}

		public override bool OnGUIDraw( Rect inBaseRect )
		{
			Rect	rect = new Rect( inBaseRect.xMin + cWidthCounter, inBaseRect.yMin, inBaseRect.width, inBaseRect.height );
			
			GUILayout.BeginArea( rect );
	
			//ボタン
			if ( OnItemDraw( Name ) ) {
				//ボタン
				IsOpenButton = !IsOpenButton;
				if ( ButtonPressFunc != null ) {
					IsOpenButton = ButtonPressFunc( this, IsOpenButton );
				}
			}
			
			// Each digit button is 80 wide, or 50 wide when there are more than six digits.
			int	width = 80;
			if (ButtonFigure > 6) {
				width = 50;
			}
			
			//数値を設定できるようなボタンを描画
			if ( IsOpenButton ) {
				GUILayout.BeginHorizontal( GUILayout.Width( 400f ) );
				
				int	num_pos = ButtonNumber;
				int	set_num = 0;
				int	space_num = 1;
				// space_num becomes 10^(ButtonFigure-1), the place value of the leftmost digit;
				// with 3 digits it is 100. The modulo below then drops any digits above the shown
				// ones, so 1472 becomes 472.
				for ( int iterator = 0; iterator < ButtonFigure - 1; iterator++  ) {
					space_num *= 10;
				}
				
				num_pos %= space_num * 10;
				
				// Rebuilds the number from one button per digit, left to right; clicking a digit
				// raises it by one and wraps 9 to 0. Tracing 472 with a click on the middle digit:
				// 4 gives 400, 7 becomes 8 giving 480, and 2 gives 482.
				for ( int iterator = ButtonFigure - 1; iterator >= 0; iterator-- ) {
					int	value = num_pos / space_num;
					if (GUILayout.Button (value.ToString (), GUILayout.Width( width ), GUILayout.Height( 50f ))) {
						value++;
						if (value >= 10) {
							value = 0;
						}
					}
					
					set_num += value * space_num;
					num_pos %= space_num;
					
					space_num /= 10;
				}
				
				// Above MaxNumber the value wraps to 0 instead of being clamped; the MinNumber
				// check below may then raise it back to the minimum.
				if ( MaxNumber >= 0 ) {
					if ( set_num > MaxNumber ) {
						set_num = 0;
					}
				}
						
				if ( MinNumber >= 0 ) {
					if ( set_num < MinNumber ) {
						set_num = MinNumber;
					}
				}
				
				// Written back on every frame while open, so the stored value is replaced by the
				// digit-built, bounded number even without a click.
				ButtonNumber = set_num;
				
				GUILayout.EndHorizontal();
			}
			
			GUILayout.EndArea();
			
			return IsOpenButton;
		}
	}
	
	/// <summary>
	/// ボタンリスト
	/// </summary>
	protected class DebugButtonList : DebugButtonBase
	{
		/// <summary>
		/// ボタンリストオブジェクト
		/// </summary>
		public System.Collections.ArrayList ButtonList { get; set; }
		/// <summary>
		/// 選択したIndex
		/// </summary>
		public int SelectListIndex { get; set; }
		/// <summary>
		/// 選択したら閉じる
		/// </summary>
		public bool IsSelectClose { get; set; }
		/// <summary>
		/// 先頭がアイテム名かどうか
		/// </summary>
		public bool IsItemName { get; set; }
		/// <summary>
		/// 開始時点のYスペース
		/// </summary>
		public float StartYSpace { get; set; }
		/// <summary>
		/// 各アイテムのYスペース
		/// </summary>
		public float YSpace { get; set; }

		public DebugButtonList( string inName ) : base ( inName )
		{
			ButtonList = new System.Collections.ArrayList();
			// -1 means nothing is selected yet, so the header shows only Name.
			SelectListIndex = -1;
			IsSelectClose = true;
			IsItemName = true;
			StartYSpace = 55.0f;
			// YSpace copies the initial StartYSpace of 55, so a subclass that changes StartYSpace
			// later does not change the item spacing.
			YSpace = StartYSpace;
		}

		/// <summary>
		/// アイテムの描画
		/// </summary>
		protected override bool OnItemDraw( string inItemName )
		{
			// When IsItemName is false, the header ignores the selection suffix and shows only
			// Name.
			if (IsItemName) {
				return base.OnItemDraw( inItemName );
			}

			return base.OnItemDraw( Name );
		}
		/// <summary>
		/// GUI描画
		/// </summary>
		public override bool OnGUIDraw( Rect inBaseRect )
		{
			Rect	rect = new Rect( inBaseRect.xMin + cWidthCounter, inBaseRect.yMin, inBaseRect.width, inBaseRect.height );
			
			GUILayout.BeginArea( rect );
			string	look_name = Name;
			// Finds the selected child by walking the list and appends its Name to the header
			// text, giving for example "Mode : Easy".
			if ( SelectListIndex >= 0 ) {
				int	count = 0;
				foreach ( DebugButtonBase base_list in ButtonList ) {
					if ( SelectListIndex == count ) {
						look_name = look_name + " : " + base_list.Name;
						break;
					}
					count++;
				}
			}
			
			//ボタン
			if ( OnItemDraw( look_name ) ) {
				//ボタン
				IsOpenButton = !IsOpenButton;
				if ( ButtonPressFunc != null ) {
					IsOpenButton = ButtonPressFunc( this, IsOpenButton );
				}
			}

			if ( IsOpenButton ) {
				// Setting yMin moves the top edge and keeps the bottom. Children therefore start
				// StartYSpace below the top of this list's area, and each next child is YSpace
				// lower.
				rect.yMin = StartYSpace;
				
				int	count = 0;
				foreach ( DebugButtonBase base_list in ButtonList ) {
					// A child that returns true (an open button or list) becomes the selection.
					// With IsSelectClose the loop stops there, so children after it are not drawn
					// this frame; otherwise the last open child wins.
					if ( base_list.OnGUIDraw( rect ) ) {
						SelectListIndex = count;
						
						if ( IsSelectClose ) {
							break;
						}
					}
					rect.yMin += YSpace;
					count++;
				}
			}
	
			GUILayout.EndArea();
			
			return IsOpenButton;
		}
	}
	
	/// <summary>
	/// ボタンルートリスト
	/// 初期状態「で開いている」状態のリスト
	/// </summary>
	protected class DebugRootList : DebugButtonList
	{
		public DebugRootList( string inName ) : base ( inName )
		{
			//ルートのリストは基本的に開きます
			IsOpenButton = true;
			IsItemName = true;
			// Children start 30 below the top, matching the 30-high label drawn by OnItemDraw.
			StartYSpace = 30.0f;
		}
		
		/// <summary>
		/// アイテムの描画
		/// </summary>
		protected override bool OnItemDraw( string inItemName )
		{
			if (IsItemName) {
				GUILayout.Label( inItemName, GUILayout.Width( 200f ), GUILayout.Height( 30f ) );	//ボタン
			}
			else {
				GUILayout.Label( Name, GUILayout.Width( 200f ), GUILayout.Height( 30f ) );	//ボタン
			}
			// A label cannot be clicked, so the root's open state changes only if other code sets
			// IsOpenButton.
			return false;
		}
	}
	
	/// <summary>
	/// ボタンスクロールリスト
	/// </summary>
	protected class DebugScrollList : DebugButtonBase
	{
		public Vector2 ScrollPosition { get; set; }
		public int GridIndex { get; set; }
		private string[] GridStringList { get; set; }
		private GUIStyle GUIListStyle { get; set; }
		private Vector2 ListSize { get; set; }
		
		public DebugScrollList( GUIStyle inStyle, string inName, Vector2 inListSize ) : base ( inName )
		{
			GridIndex = 0;
			GUIListStyle = inStyle;
			ListSize = inListSize;
			GridStringList = null;
		}

		/// <summary>
		/// GUI描画
		/// </summary>
		public override bool OnGUIDraw( Rect inBaseRect )
		{
			Rect	rect = new Rect( inBaseRect.xMin + cWidthCounter, inBaseRect.yMin, inBaseRect.width, inBaseRect.height );
			
			GUILayout.BeginArea( rect );
			
			// Before SetScrollList is called the header shows the name with nothing after the
			// colon; after that, GridIndex must stay below the list's length.
			string	select_name = string.Empty;
			if ( GridStringList != null ) {
				select_name = GridStringList[GridIndex];
			}

			//ボタン
			if ( OnItemDraw( Name + ":" + select_name ) ) {
				//ボタン
				IsOpenButton = !IsOpenButton;
				if ( ButtonPressFunc != null ) {
					IsOpenButton = ButtonPressFunc( this, IsOpenButton );
				}
			}

			if ( IsOpenButton ) {
				GUILayout.BeginHorizontal();
				
				if ( GridStringList != null ) {
					ScrollPosition = GUILayout.BeginScrollView( ScrollPosition, GUILayout.Width( ListSize.x ), GUILayout.Height( ListSize.y ) );
					// One column, so the strings are laid out as a vertical list inside the scroll
					// view, and the clicked entry's index becomes GridIndex.
					GridIndex = GUILayout.SelectionGrid( GridIndex, GridStringList, 1, GUIListStyle );
					GUILayout.EndScrollView();
				}
				GUILayout.Space( 10.0f );
				
				GUILayout.BeginVertical();
				
				// RepeatButton reports true on every frame it is held, so the view keeps moving 30
				// units per frame. Vector2 is a value type, so the property's copy is changed and
				// then assigned back.
				if ( GUILayout.RepeatButton( "↑", GUILayout.Width( 50f ), GUILayout.Height( 80f ) ) ) {
					Vector2	scroll_position = ScrollPosition;
					scroll_position.y -= 30.0f;
					ScrollPosition = scroll_position;
				}
				
				GUILayout.Space( 5.0f );
				
				if ( GUILayout.RepeatButton( "↓", GUILayout.Width( 50f ), GUILayout.Height( 80f ) ) ) {
					Vector2	scroll_position = ScrollPosition;
					scroll_position.y += 30.0f;
					ScrollPosition = scroll_position;
				}
				
				GUILayout.EndVertical();
				
				GUILayout.EndHorizontal();
			}
			
			GUILayout.EndArea();
			
			return IsOpenButton;
		}

		/// <summary>
		/// スクロールリストのセット
		/// </summary>
		/// <param name='inScrollList'>
		/// In scroll list.
		/// </param>
		public void SetScrollList( string[] inScrollList )
		{
			// The strings are copied into a new array, so later changes to the caller's array do
			// not show in the list.
			GridStringList = new string[inScrollList.Length];

			for ( int iterator = 0; iterator < inScrollList.Length; iterator++ ) {
				GridStringList[iterator] = inScrollList[iterator];
			}
		}
	}
	
	/// <summary>
	/// ボタンスクロールリスト
	/// </summary>
	protected class DebugSelectBox : DebugButtonBase
	{
		public int GridIndex { get; set; }
		private string[] GridStringList { get; set; }
		private Vector2 ListSize { get; set; }
		
		public DebugSelectBox( string inName, Vector2 inListSize ) : base ( inName )
		{
			GridIndex = 0;
			ListSize = inListSize;
			GridStringList = null;
		}

		/// <summary>
		/// GUI描画
		/// </summary>
		public override bool OnGUIDraw( Rect inBaseRect )
		{
			Rect	rect = new Rect( inBaseRect.xMin + cWidthCounter, inBaseRect.yMin, inBaseRect.width, inBaseRect.height );
			
			GUILayout.BeginArea( rect );
			
			string	select_name = string.Empty;
			if ( GridStringList != null ) {
				select_name = GridStringList[GridIndex];
			}

			//ボタン
			if ( OnItemDraw( Name + ":" + select_name ) ) {
				//ボタン
				IsOpenButton = !IsOpenButton;
				if ( ButtonPressFunc != null ) {
					IsOpenButton = ButtonPressFunc( this, IsOpenButton );
				}
			}

			if ( IsOpenButton ) {
				GUILayout.BeginVertical();
				if ( GridStringList != null ) {
					GUILayout.Label( "[" + GridStringList[GridIndex] + "]" );
				}
				
				GUILayout.Space( 10.0f );
				
				GUILayout.BeginHorizontal();
				
				// The arrows step GridIndex through the list and wrap at both ends: with 3
				// entries, < from 0 goes to 2 and > from 2 goes to 0. Both use
				// GridStringList.Length, so SetScrollList must have been called before either is
				// pressed.
				if ( GUILayout.Button( "<", GUILayout.Width( 50f ), GUILayout.Height( 50f ) ) ) {
					GridIndex--;
					if ( GridIndex < 0 ) {
						GridIndex = GridStringList.Length - 1;
					}
				}
				
				GUILayout.Space( 5.0f );
				
				if ( GUILayout.Button( ">", GUILayout.Width( 50f ), GUILayout.Height( 50f ) ) ) {
					GridIndex++;
					if ( GridIndex > GridStringList.Length - 1 ) {
						GridIndex = 0;
					}
				}
				
				GUILayout.EndHorizontal();
				GUILayout.EndVertical();
			}
			
			GUILayout.EndArea();
			
			return IsOpenButton;
		}

		/// <summary>
		/// スクロールリストのセット
		/// </summary>
		/// <param name='inScrollList'>
		/// In scroll list.
		/// </param>
		public void SetScrollList( string[] inScrollList )
		{
			GridStringList = new string[inScrollList.Length];

			for ( int iterator = 0; iterator < inScrollList.Length; iterator++ ) {
				GridStringList[iterator] = inScrollList[iterator];
			}
		}
	}
}
