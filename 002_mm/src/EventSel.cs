// イベント再生選択オブジェクト
public class EventSel
{
	// イベント参照情報
	public class EventData
	{
		/// <summary>
		/// Map index, stored as an int cast from FieldMap.eIdx.
		/// </summary>
		public int	fld_map;
		/// <summary>
		/// Event id, stored as an int cast from EventList.FLD_EVENT.
		/// </summary>
		public int	_event;

		/// <summary>
		/// Converts both enum values to plain ints when the entry is built, so readers of the table
		/// work with numbers only.
		/// </summary>
		public EventData(EventList.FLD_EVENT inEvent, FieldMap.eIdx inFldMap)
		{
			fld_map		= (int)inFldMap;
			_event		= (int)inEvent;
		}
	};

	// イベントテーブル
	public class EventTblData
	{
		/// <summary>
		/// Label for this table entry. The table below gives English labels that name a character,
		/// day or group.
		/// </summary>
		public string		name;
		/// <summary>
		/// Events of this entry. The constructor stores the array it receives by reference, so it
		/// is the same array held in the EventSelData classes and is not a copy.
		/// </summary>
		public EventData[]	pData;
		public EventTblData(EventData[] inData, string inName)
		{
			pData	= inData;
			name	= inName;
		}
	};

	/// <summary>
	/// Entries in listed order. First come seven days for each of three characters, then three
	/// secret sets, one general set and the tutorial. Writer A sets, five Shinigami sets, writer B
	/// sets and wall sets follow, 46 entries in all. No entry records its own position, so
	/// inserting or reordering rows changes the index at which every later row is found. The array
	/// is readonly, but that keeps only the field fixed, so its elements can still be replaced.
	/// </summary>
	public static readonly EventTblData[] _eventTblData = 
	{
		new EventTblData( EventSelData_i._e_01,				"Shiki Day-1" ),
		new EventTblData( EventSelData_i._e_02,				"Shiki Day-2" ),
		new EventTblData( EventSelData_i._e_03,				"Shiki Day-3" ),
		new EventTblData( EventSelData_i._e_04,				"Shiki Day-4" ),
		new EventTblData( EventSelData_i._e_05,				"Shiki Day-5" ),
		new EventTblData( EventSelData_i._e_06,				"Shiki Day-6" ),
		new EventTblData( EventSelData_i._e_07,				"Shiki Day-7" ),

		// ジョシュア
		new EventTblData( EventSelData_i._r_01,				"Joshua Day-1" ),
		new EventTblData( EventSelData_i._r_02,				"Joshua Day-2" ),
		new EventTblData( EventSelData_i._r_03,				"Joshua Day-3" ),
		new EventTblData( EventSelData_i._r_04,				"Joshua Day-4" ),
		new EventTblData( EventSelData_i._r_05,				"Joshua Day-5" ),
		new EventTblData( EventSelData_i._r_06,				"Joshua Day-6" ),
		new EventTblData( EventSelData_i._r_07,				"Joshua Day-7" ),

		// ビート
		new EventTblData( EventSelData_i._b_01,				"Beat Day-1" ),
		new EventTblData( EventSelData_i._b_02,				"Beat Day-2" ),
		new EventTblData( EventSelData_i._b_03,				"Beat Day-3" ),
		new EventTblData( EventSelData_i._b_04,				"Beat Day-4" ),
		new EventTblData( EventSelData_i._b_05,				"Beat Day-5" ),
		new EventTblData( EventSelData_i._b_06,				"Beat Day-6" ),
		new EventTblData( EventSelData_i._b_07,				"Beat Day-7" ),

		// 隠し
		new EventTblData( EventSelData_i._m_01,				"Secret 1" ),
		new EventTblData( EventSelData_i._m_01s,			"Secret 2" ),
		new EventTblData( EventSelData_i._m_02s,			"Secret 3" ),

		// 総合
		new EventTblData( EventSelData_i._g,				"General" ),

		// チュートリアル
		new EventTblData( EventSelData_w._tutrial,			"Tutrial" ),

		// インタール
		new EventTblData( EventSelData_w._e02_w,			"Shiki Day-2 Writer A" ),
		new EventTblData( EventSelData_w._e03_w,			"Shiki Day-3 Writer A" ),
		new EventTblData( EventSelData_w._e04_w,			"Shiki Day-4 Writer A" ),
		new EventTblData( EventSelData_w._e05_w,			"Shiki Day-5 Writer A" ),
		new EventTblData( EventSelData_w._e06_w,			"Shiki Day-6 Writer A" ),
		new EventTblData( EventSelData_w._e07_w,			"Shiki Day-7 Writer A" ),

		new EventTblData( EventSelData_w._r03_w,			"Joshua Day-3 Writer A" ),
		new EventTblData( EventSelData_w._r07_w,			"Joshua Day-7 Writer A" ),

		new EventTblData( EventSelData_w._b07_w,			"Beat Day-7 Writer A" ),

		// しにが
		new EventTblData( EventSelData_w._d01_q01,			"Shinigami 1" ),
		new EventTblData( EventSelData_w._d02_q01,			"Shinigami 2 A" ),
		new EventTblData( EventSelData_w._d02_q02,			"Shinigami 2 B" ),
		new EventTblData( EventSelData_w._d02_q03,			"Shinigami 2 C" ),
		new EventTblData( EventSelData_w._d03_q01,			"Shinigami 3" ),

		// インタール
		new EventTblData( EventSelData_y._e_y,				"Shiki Writer B" ),
		new EventTblData( EventSelData_y._r_y,				"Joshua Writer B" ),
		new EventTblData( EventSelData_y._b_y,				"Beat Writer B" ),

		// 壁画
		new EventTblData( EventSelData_wall._e_wall,		"Wall Shiki" ),
		new EventTblData( EventSelData_wall._r_wall,		"Wall Joshua" ),
		new EventTblData( EventSelData_wall._b_wall,		"Wall Beat" ),
	};

}
