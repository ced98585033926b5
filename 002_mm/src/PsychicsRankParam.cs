/// <summary>
/// Builds a fixed grid of four-number parameter sets once and returns one set for a given psychic
/// type and rank. The grid is created by the type initializer the first time the class is touched.
/// It has 66 rows and 10 columns. The row is the type and the column is the rank, both reached by
/// casting the caller's BadgeParam enums straight to int. Each cell is a PsychicsRankData whose
/// four floats are set by position in its constructor, so nothing is parsed or computed after
/// start-up. GetPsychicsRankParam is the class's only public static member, and it hands out the
/// stored cells themselves, so every caller shares the same objects.
/// </summary>
public class PsychicsRankParam
{
	/// <summary>
	/// Holds one cell of the grid: four floats kept in a private array and reached through
	/// RankValue. Only their position in the array tells the four numbers apart. The same position
	/// holds very different values from row to row, such as 10 in the fourth slot of the first row,
	/// 0.12 in the third slot of another row and -4 in the second slot of others. So a position has
	/// no single range that every cell keeps, and negative values are valid data here.
	/// </summary>
	public class PsychicsRankData
	{
		/// <summary>
		/// Names of the four RankValue indices, counted from 1.
		/// </summary>
		public enum eRankValueType
		{
			/// <summary>
			/// With default enum numbering PSYCHICS_1 has the value 0. So (int)PSYCHICS_1 selects
			/// RankValue[0], the slot the constructor fills from inParam0; in the first grid cell
			/// that is 3.
			/// </summary>
			PSYCHICS_1,
			/// <summary>
			/// PSYCHICS_2 has the value 1 and selects RankValue[1], filled from inParam1. In the
			/// first grid cell this slot holds 6, and in the second cell of the first row it holds
			/// 8.
			/// </summary>
			PSYCHICS_2,
			/// <summary>
			/// PSYCHICS_3 has the value 2 and selects RankValue[2], filled from inParam2. This is
			/// the slot where fractional grid entries such as 1.25, 0.75, 0.12 and 0.15 appear.
			/// </summary>
			PSYCHICS_3,
			/// <summary>
			/// PSYCHICS_4 has the value 3, the last index the length-4 array accepts. Adding a
			/// fifth label would not grow the array, and indexing RankValue with a value of 4 or
			/// more throws IndexOutOfRangeException.
			/// </summary>
			PSYCHICS_4,
		}

		/// <summary>
		/// Exposes the backing array itself rather than a copy, because float[] is a reference
		/// type. Code that reads RankValue and then stores into an element writes into this
		/// object's storage. Since GetPsychicsRankParam returns the grid's own cells, such a write
		/// is seen by every later lookup of the same type and rank.
		/// </summary>
		public float[] RankValue {
			// No work is done on read: no bounds check, no copy, no lazy creation. The array
			// already exists because the field initializer ran when the object was built.
			get {
				// Returns the same reference on every call until the setter replaces it, so two
				// reads in a row always see the same values.
				return this.mRankValue;
			}
			// The setter stores whatever array it is given, including null or one shorter than
			// four. The constructor and the four eRankValueType labels assume at least four
			// elements. With a shorter array, reads past its end throw IndexOutOfRangeException;
			// with null, any index read throws NullReferenceException.
			set {
				// Only the reference changes. The old array keeps its contents, so a caller still
				// holding it keeps seeing the old numbers, while later reads through this object
				// see the new array.
				this.mRankValue = value;
			}
		}

		/// <summary>
		/// Takes the four values in array order, so argument position alone fixes each value's
		/// slot. For example, new PsychicsRankData(3f, 8f, 1.25f, 10f) leaves RankValue as {3, 8,
		/// 1.25, 10}. Because all four parameters are float, swapping two arguments in a grid entry
		/// compiles without complaint and quietly changes which slot a caller reads.
		/// </summary>
		public PsychicsRankData(float inParam0, float inParam1, float inParam2, float inParam3)
		{
			// Writing through RankValue works here because, in C#, instance field initializers run
			// before the constructor body. The length-4 mRankValue array therefore already exists,
			// the getter returns it, and the store goes straight into it.
			this.RankValue[0] = inParam0;
			// inParam1 goes to index 1, the slot labelled PSYCHICS_2.
			this.RankValue[1] = inParam1;
			// inParam2 goes to index 2. Literals such as 1.25f and 0.75f are exact in binary
			// floating point. Ones such as 0.12f, 0.15f, 0.3f and 0.7f are stored as the nearest
			// float, so comparing them with == against a double literal such as 0.12 gives false.
			this.RankValue[2] = inParam2;
			// inParam3 fills index 3. Every grid entry supplies all four arguments, so a slot is
			// zero only when its literal is 0f.
			this.RankValue[3] = inParam3;
		}

		/// <summary>
		/// Created by the field initializer for each instance, so each of the grid's 660 cells owns
		/// a separate array and a write into one cell never changes another. The length of 4 is
		/// what the four constructor stores and the four eRankValueType labels rely on.
		/// </summary>
		private float[] mRankValue = new float[4];
	}

	/// <summary>
	/// A rectangular array, not a jagged one: C# requires every row of the initializer to have the
	/// same length, so adding a rank column means adding a cell to all 66 rows. Readonly only stops
	/// the field from being pointed at another grid; cells and their arrays stay writable. Many
	/// rows are entirely zeros, and many fill only their first few columns. For example, the first
	/// row's columns 4 to 8 are {0, 0, 0, 0}, while its column 9 is {0, 0, 0, 1}.
	/// </summary>
	private static readonly PsychicsRankParam.PsychicsRankData[,] sPsychicsRankDataTable = new PsychicsRankParam.PsychicsRankData[,]
	{
		{
			new PsychicsRankParam.PsychicsRankData(3f, 6f, 1f, 10f),
			new PsychicsRankParam.PsychicsRankData(3f, 8f, 1.25f, 10f),
			new PsychicsRankParam.PsychicsRankData(3f, 8f, 0.75f, 10f),
			new PsychicsRankParam.PsychicsRankData(3f, 6f, 0.75f, 10f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 1f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(2f, 2f, 1f, 10f),
			new PsychicsRankParam.PsychicsRankData(2f, 1f, 1.25f, 10f),
			new PsychicsRankParam.PsychicsRankData(2f, 4f, 0.75f, 10f),
			new PsychicsRankParam.PsychicsRankData(2f, 2f, 1f, 10f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(9f, 1f, 10f, 0f),
			new PsychicsRankParam.PsychicsRankData(9f, 1.25f, 10f, 0f),
			new PsychicsRankParam.PsychicsRankData(9f, 0.75f, 10f, 0f),
			new PsychicsRankParam.PsychicsRankData(9f, 1f, 10f, 0f),
			new PsychicsRankParam.PsychicsRankData(9f, 1f, 10f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(2f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(2f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(3f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(3f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(16f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(16f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(8f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(20f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(40f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(10f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(600f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(180f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(360f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0.7f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 1f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0.5f, 1f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0.3f, 1f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 1f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(20f, 2f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(90f, 100f, 0.12f, 2.5f),
			new PsychicsRankParam.PsychicsRankData(180f, 150f, 0.12f, 2.5f),
			new PsychicsRankParam.PsychicsRankData(270f, 200f, 0.15f, 2.5f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(30f, 50f, 0f, 2f),
			new PsychicsRankParam.PsychicsRankData(60f, 100f, 0f, 2f),
			new PsychicsRankParam.PsychicsRankData(90f, 150f, 0f, 2f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(5f, 30f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(6f, -4f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(8f, -4f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(80f, 40f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(40f, 20f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 30f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(300f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(8f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(11f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(14f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(60f, 8f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 8f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 8f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 8f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 8f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 8f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 8f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 8f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 8f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 8f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(5f, -4f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(8f, -4f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(5f, -4f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(2f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(5f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(3f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(1f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(3f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(5f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(1.5f, 1.5f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(2f, 2f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(3f, 3f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 12f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(30f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(80f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(60f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(50f, 1f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(30f, 2f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(70f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(30f, 1f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(30f, 1f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(30f, 1f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(10f, 2f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(6f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(6f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(6f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(6f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(6f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(6f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(6f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(6f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(6f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(6f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(50f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(20f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(20f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(50f, 70f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(20f, 70f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(20f, 70f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(20f, 100f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(20f, 100f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(20f, 100f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		},
		{
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f),
			new PsychicsRankParam.PsychicsRankData(0f, 0f, 0f, 0f)
		}
	};

	/// <summary>
	/// Finds one cell by plain two-dimensional indexing, with no clamping and no fallback. Both
	/// enums are cast to int, so their numeric values, not their names, pick the cell. A type of 0
	/// with a rank of 1 gives the first row's second entry, {3, 8, 1.25, 10}. A type of 2 with a
	/// rank of 0 gives {9, 1, 10, 0}. A type outside 0 to 65, or a rank outside 0 to 9, throws
	/// IndexOutOfRangeException instead of returning null or a default.
	/// </summary>
	public static PsychicsRankParam.PsychicsRankData GetPsychicsRankParam(BadgeParam.ePsychicsType inPsychicType, BadgeParam.ePsychicsRank inRank)
	{
		// Returns the grid's own stored instance, not a copy, so two calls with the same arguments
		// give the same object, and a write to its RankValue changes the answer for every later
		// caller. Unused cells come back as objects holding four zeros, so checking for null
		// cannot tell them from real entries. Rows that repeat one entry across all ten columns,
		// such as those with 60 or 300 in the first slot, give the same result for any rank. As a
		// worked case, a type of 1 with a rank of 1 returns {2, 1, 1.25, 10}.
		return PsychicsRankParam.sPsychicsRankDataTable[(int)inPsychicType, (int)inRank];
	}
}
