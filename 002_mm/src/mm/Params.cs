/*
 * The constructor loads the text once and splits it into a fixed array of rows, with line i
 * becoming the row for id i. Each Param keeps its trimmed cells and is read by Member, whose order
 * is the column order.
 */
using UnityEngine;

namespace mm
{
	/// <summary>
	/// Monster parameter table: one row per EMonster id, one column per Member, read as text from
	/// the comma separated resource mm/Params (a cell the table doesn't hold reads "0").
	/// </summary>
	public class Params
	{
		public enum Member
		{
			Label,
			Version,
			Hitpnt,
			Atk,
			Def,
			Agi,
			AgiAtk,
			AgiRnd,
			Frq,
			FrqAtk,
			FrqRnd,
			Exp,
			BP,
			Score,
			Time,
			Height,
			ColW,
			ColH,
			SizW,
			MarkX,
			MarkY,
			Weight,
			Throw,
			RegSla,
			RegPsy,
			Catch,
			Blow,
			Slip,
			Stun,
			Atkdown,
			Defdown,
			Forward,
			Back,
			Taboo,
			Boss,
			OneSide,
			BothSide,
			MM_DROP_RATE_EASY,
			MM_DROP_RATE_NORMAL,
			MM_DROP_RATE_HARD,
			MM_DROP_RATE_ULTIMATE,
			MM_DROP_ITEM_EASY,
			MM_DROP_ITEM_NORMAL,
			MM_DROP_ITEM_HARD,
			MM_DROP_ITEM_ULTIMATE,
		}

		public class Param
		{
			private string[] mValue;

			public Param(string[] value)
			{
				mValue = value;
			}

			public string this[Member member]
			{
				get
				{
					int i = (int)member;
					// A row too short for the member's column, or an empty cell, reads "0", so
					// callers never get an empty string.
					if (i < mValue.Length && mValue[i].Length > 0)
					{
						return mValue[i];
					}
					return "0";
				}
			}
		}

		private const string ResourcePath = "mm/Params";

		private Param[] mParam;

		public Params()
		{
			TextAsset text = Resources.Load(ResourcePath, typeof(TextAsset)) as TextAsset;
			// A missing resource loads as empty text, which leaves every row reading "0".
			Load((text != null) ? text.text : "");
		}

		private void Load(string text)
		{
			// Carriage returns are dropped so CRLF text splits the same way. The row count comes
			// from EMonster, so extra lines are ignored and missing lines give empty rows.
			string[] lines = (text ?? "").Replace("\r", "").Split('\n');
			int num = (int)EMonster.BossPlayer01_a + 1;
			mParam = new Param[num];
			for (int i = 0; i < num; i++)
			{
				string[] cells = (i < lines.Length) ? lines[i].Split(',') : new string[0];
				for (int j = 0; j < cells.Length; j++)
				{
					cells[j] = cells[j].Trim();
				}
				mParam[i] = new Param(cells);
			}
		}

		public Param this[int id]
		{
			// An id outside 0..BossPlayer01_a throws IndexOutOfRangeException.
			get { return mParam[id]; }
		}
	}
}
