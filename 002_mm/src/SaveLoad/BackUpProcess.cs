using System;
using System.IO;
using UnityEngine;

namespace SaveLoad
{
	/// <summary>
	/// The save: PlayerParam then FieldParam, through their own Serialize and Deserialize, in one
	/// file in the app's files folder. The file starts with the CRC32 of the rest, so a save that
	/// was cut short or changed reads as broken.
	/// </summary>
	public class BackUpProcess
	{
		private const string cFileName = "BackUp.dat";
		private const int cHeaderSize = 4;

		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, cFileName); }
		}

		/// <summary>
		/// Reads the save into new params and makes them the current ones. On any result other than
		/// Success the current params are left as they were.
		/// </summary>
		public static eLoadResult LoadProcess()
		{
			if( !File.Exists(FilePath) )
			{
				return eLoadResult.NotFileExists;
			}

			byte[] data;
			try
			{
				data = File.ReadAllBytes(FilePath);
			}
			catch( Exception )
			{
				return eLoadResult.Failure;
			}

			if( data.Length <= cHeaderSize )
			{
				return eLoadResult.FileBroken;
			}
			uint crc32 = (uint)data[0] | ((uint)data[1] << 8) | ((uint)data[2] << 16) | ((uint)data[3] << 24);
			if( crc32 != MiscParam.CalcCrc32(data, cHeaderSize, data.Length - cHeaderSize) )
			{
				return eLoadResult.FileBroken;
			}

			// The constructors make each new param the current one, so the old ones are kept to put
			// back if the read fails.
			PlayerParam oldPlayerParam = PlayerParam.GetPlayerParam;
			FieldParam oldFieldParam = FieldParam.GetFieldParam;
			MiscParam oldMiscParam = MiscParam.GetMiscParam;
			PlayerParam playerParam = new PlayerParam();
			FieldParam fieldParam = new FieldParam();
			MiscParam miscParam = new MiscParam();
			try
			{
				using( MemoryStream ms = new MemoryStream(data, cHeaderSize, data.Length - cHeaderSize) )
				using( BinaryReader reader = new BinaryReader(ms) )
				{
					playerParam.Deserialize(reader);
					fieldParam.Deserialize(reader);
					miscParam.Deserialize(reader);
					if( ms.Position != ms.Length )
					{
						throw new InvalidDataException();
					}
				}
			}
			catch( Exception )
			{
				PlayerParam.SetPlayerParam = oldPlayerParam;
				FieldParam.SetFieldParam = oldFieldParam;
				MiscParam.SetMiscParam = oldMiscParam;
				return eLoadResult.FileBroken;
			}

			PlayerParam.SetPlayerParam = playerParam;
			FieldParam.SetFieldParam = fieldParam;
			if( Global.GetVariable != null )
			{
				Global.SetPlayerParam(playerParam);
				Global.SetFieldParam(fieldParam);
				Global.SetMiscParam(miscParam);
			}
			return eLoadResult.Success;
		}

		/// <summary>
		/// Writes the current params. The file is written beside the save first and then moved over
		/// it, so a failed write leaves the last save whole.
		/// </summary>
		public static eSaveResult SaveProcess()
		{
			// Each save keeps the past report's snapshot of this moment.
			PlayerParam.GetPlayerParam.SavePastReportDataMake(PlayerParam.eChapterType.None);
			byte[] data;
			using( MemoryStream ms = new MemoryStream() )
			{
				BinaryWriter writer = new BinaryWriter(ms);
				writer.Write((uint)0);
				PlayerParam.GetPlayerParam.Serialize(writer);
				CurrentFieldParam().Serialize(writer);
				MiscParam.GetMiscParam.Serialize(writer);
				writer.Flush();
				data = ms.ToArray();
			}
			uint crc32 = MiscParam.CalcCrc32(data, cHeaderSize, data.Length - cHeaderSize);
			data[0] = (byte)(crc32 & 0xff);
			data[1] = (byte)(crc32 >> 8 & 0xff);
			data[2] = (byte)(crc32 >> 16 & 0xff);
			data[3] = (byte)(crc32 >> 24 & 0xff);

			string tempPath = FilePath + ".tmp";
			try
			{
				Directory.CreateDirectory(Application.persistentDataPath);
				File.WriteAllBytes(tempPath, data);
				File.Move(tempPath, FilePath, true);
			}
			catch( Exception )
			{
				return eSaveResult.Failure;
			}
			return eSaveResult.Success;
		}

		/// <summary>
		/// The save made without the player asking: on the field, and at the title (inIsField false).
		/// Both write the same params.
		/// </summary>
		public static eSaveResult AutoSaveProcess(bool inIsField = true)
		{
			return SaveProcess();
		}

		public static void DeleteSave()
		{
			if( File.Exists(FilePath) )
			{
				File.Delete(FilePath);
			}
		}

		// The field code works on Global's FieldParam while Global is up.
		private static FieldParam CurrentFieldParam()
		{
			if( Global.GetVariable != null )
			{
				return Global.GetFieldParam();
			}
			return FieldParam.GetFieldParam;
		}
	}
}
