/*
 * Runs a peer-to-peer multiplayer link by wrapping static calls into the Android Java plugin
 * created in Initialize and building every packet by hand. Each packet starts with a 4-byte
 * little-endian MiscParam.CalcCrc32 value over everything after it, then a CommHeaderID byte at
 * offset 4, then payload. Receivers recompute that value and ask for a resend on mismatch. Callers
 * poll these static methods once per frame: open or search, swap player lists or settle
 * parent/child roles, announce stage and random seed, then trade touch input in lockstep keyed by
 * syncCounter. All methods share the same static fields, so only one session exists at a time and
 * the calls must follow that order.
 */
using UnityEngine;
using System.IO;
using System;

namespace CommRaw
{
	public class GameKitControl {

		private const int cmaxbuffersize = 64;				//最大バッファサイズ
		/// <summary>
		/// Limit on resend requests after bad checksums before a method closes the link; the
		/// running count is retryCount (retry_count for the friend-data exchange), reset to 0
		/// whenever a good packet arrives.
		/// </summary>
		private const int RETRY_MAX = 5;					//送信リトライ最大回数

		//Native呼び出し用プラグインデリゲート(BT用)
		public static AndroidJavaObject btPlugin;

		public enum CommMode {
			FRIENDEX,
			MBSPARENT,
			MBSCHILD,
		};

		/// <summary>
		/// Built by casting the plugin's integer buffer status, so the order is the mapping: 0
		/// DISCONNECTED, 1 NOT_USED, 2 BUFFER_NULL, 3 BUFFER_READY. Several methods compare against
		/// the raw 0 instead of the name, so reordering breaks them.
		/// </summary>
		public enum CommState {
			DISCONNECTED,
			NOT_USED,		//非常に発生確率が低いので省略
			BUFFER_NULL,	//BT用なのでNull発生しないが一応
			BUFFER_READY,
		}

		/// <summary>
		/// Each value is written as the byte at offset 4 of a packet and compared there on receipt,
		/// so the order is the wire format shared with the other device; inserting or reordering
		/// entries changes every ID after it.
		/// </summary>
		public enum CommHeaderID {
			PLAYERLIST,			//親からの接続リスト報告
			GAMECANCEL,			//ゲーム中止通知(子から出ない) ※unityから使われている
			STAGESEL_I,			//Staege数通知
			STAGESEL,			//Staege番号通知(親から出ない)
			GAMESTART,			//ゲーム開始通知
			KEYDATA_PARENT,		//キーデータ(親から)
			KEYDATA_CHILD,		//キーデータ(子から)
			ENDINGSEL,			//コンティニュー/ゲーム終了(子から出ない)
			GAMECONTINUE,		//ゲームコンティニュー通知(子から出ない)
			GAMEEXIT,			//ゲーム終了通知(子から出ない)
			RETRYREQ,			//リトライ要求
			FRIENDDATA,			//交流救出ゲームのデータ
			DATA_ACK,			//B親へのデータACK
			DATA_NACK,			//B親へのデータNACK
			PARENTCHILD,		//B親子選択
		}

		/// <summary>
		/// Result of CheckPickerKindParent and CheckPickerKindChild while two devices settle which
		/// one hosts; the *REQ values come from role packets, PARENT/CHILD from a received player
		/// list, and the *FIX values from game-flow packets that settle the roles outright.
		/// </summary>
		public enum PlayerKind {
			NOTMATCH,			//認識不能データ
			PARENT,				//親
			CHILD,				//子
			PARENTREQ,			//親要求
			CHILDREQ,			//子要求
			CONCLUTION,			//結論出ず
			PARENTFIX,			//親確定
			CHILDFIX,			//子確定
			DISCONNECTED,		//切断
			OTHERPACKET,		//親子キネマ用でないパケット(子の場合はキャンセル通知の見落とし等もP親確定とする)
		};

		//プレイヤーステイト
		[System.Serializable]
		public class playerstate {

			/// <summary>
			/// Display name; when read from a packet it is the UTF-8 text recovered from the Base64
			/// form that Serialize writes.
			/// </summary>
			public string name { get; set; }
			public string uniqueID { get; set; }
			/// <summary>
			/// Always six entries, allocated by the constructor; Copy, Serialize and Deserialize
			/// all assume exactly six.
			/// </summary>
			public ushort[] badge_id { get; set; }

			/// <summary>
			/// With imode true the object describes the local device (name, device id, equipped
			/// badges); with false it is an empty slot whose null uniqueID marks it as free in
			/// CommParentWaiting.
			/// </summary>
			public playerstate(bool imode) {

				badge_id = new ushort[6];
				if(imode == true) {
					// The name is the Twitter name when that option is on and the name is set,
					// else the account name, else the device name reported by Unity.
					if(MiscParam.GetMiscParam.IsUseTwitter && MiscParam.GetMiscParam.MyTwitterName != string.Empty && MiscParam.GetMiscParam.MyTwitterName != null) {
						name = MiscParam.GetMiscParam.MyTwitterName;
					} else
					if(MiscParam.GetMiscParam.MyAccount != string.Empty && MiscParam.GetMiscParam.MyAccount != null) {
						name = MiscParam.GetMiscParam.MyAccount;
					}
					else {
						name = SystemInfo.deviceName;
					}

					// uniqueID is what other devices use to recognise this player across packets
					// and to break the parent/child tie through GetUniqueNum.
					uniqueID = SystemInfo.deviceUniqueIdentifier;

					int i;
					int maxbadgenum = ParameterUtility.GetBadgeSlotEquipNum();
					// Compacts the equipped badges to the front: each entry is written at index
					// nonempty, and that index only advances when the entry is not 65535, so such
					// an entry is overwritten by the next one. Example: equipped [12, 65535, 40]
					// gives [12, 40, ...].
					int nonempty = 0;
					for(i = 0; i < maxbadgenum; i++) {
						badge_id[nonempty] = PlayerParam.GetPlayerParam.SetBadge.SetBadgeArray[i].ID;
						if(badge_id[nonempty] != 65535) {
							nonempty++;
						}
					}
					// Pads the unused tail with 304, so [12, 40] becomes [12, 40, 304, 304, 304,
					// 304].
					for(; nonempty < 6; nonempty++) {
						badge_id[nonempty] = 304;
					}
					// When nothing was equipped the whole array is 304, and slot 0 is then
					// replaced by 229, giving [229, 304, 304, 304, 304, 304].
					if(badge_id[0] == 304) badge_id[0] = 229;
				}
				else {
					name = null;
					uniqueID = null;
				}
			}

			/// <summary>
			/// Copies values into this object's own badge array instead of sharing the source
			/// array, so later changes to istate do not leak into this slot.
			/// </summary>
			public void Copy(playerstate istate) {

				name = istate.name;
				uniqueID = istate.uniqueID;
				for(int i = 0; i < 6; i++) {
					badge_id[i] = istate.badge_id[i];
				}
			}

			/// <summary>
			/// Only name and uniqueID are reset; badge_id keeps its old values, and a null uniqueID
			/// is what marks the slot free.
			/// </summary>
			public void Clear() {
				name = null;
				uniqueID = null;
			}

			/// <summary>
			/// Reduces the uniqueID string to a 32-bit number by taking the low 8 bits of each
			/// character and running MiscParam.CalcCrc32 over them. Both devices derive the same
			/// number from the same string, which lets the role packets compare identities in 4
			/// bytes. uniqueID must be non-null.
			/// </summary>
			public uint GetUniqueNum() {
				byte[] data = new byte[uniqueID.Length];
				for(int i = 0; i < uniqueID.Length; i++) {
					data[i] = (byte)uniqueID.ToCharArray()[i];
				}

				uint result = MiscParam.CalcCrc32(data, 0, uniqueID.Length);
				return result;
			}

			/// <summary>
			/// Wire layout: six ushorts (12 bytes, little-endian through BinaryWriter), then the
			/// name as a length-prefixed string holding Base64 of its UTF-8 bytes, then uniqueID as
			/// a length-prefixed string. Base64 keeps the name's string field ASCII-only.
			/// </summary>
			public virtual void Serialize(BinaryWriter inBinaryWrite) {
				for(int i = 0; i < 6; i++) {
					inBinaryWrite.Write(badge_id[i]);
				}

				byte[] bytesToEncode = System.Text.Encoding.UTF8.GetBytes(name);
				string encodedText = Convert.ToBase64String(bytesToEncode);
				inBinaryWrite.Write(encodedText);
				inBinaryWrite.Write(uniqueID);
			}

			/// <summary>
			/// Reads the layout written by Serialize in the same order. A stream that ends early
			/// throws EndOfStreamException out of this method.
			/// </summary>
			public virtual void Deserialize(BinaryReader inBinaryReader) {
				for(int i = 0; i < 6; i++) {
					badge_id[i] = inBinaryReader.ReadUInt16();
				}

				name = inBinaryReader.ReadString();
				// If the name field is not valid Base64, FormatException is caught and the raw
				// string read from the stream is kept as the name.
				try {
					byte[] decodedBytes = Convert.FromBase64String(name);
					name = System.Text.Encoding.UTF8.GetString(decodedBytes);
				}
				catch (ArgumentNullException) {
					name = String.Empty;
				}
				catch (FormatException) {
				}
				uniqueID = inBinaryReader.ReadString();
			}

		};

		//タッチステイト
		[System.Serializable]
		public class TouchState
		{
			public bool isTouched { get; set; }
			public ushort PosX { get; set; }
			public ushort PosY { get; set; }

			public TouchState() {
				isTouched = false;
				PosX = 0;
				PosY = 0;
			}

			//タッチ情報のデパック
			public void DePack(uint indata) {
				// Only the low 21 bits are meaningful: bit 0 is the touch flag, bits 1-10 are X
				// and bits 11-20 are Y, matching what Pack produces and what fits into the 3 bytes
				// sent per player.
				uint data = indata & 0x001fffff;

				if((data & 1) != 0) {
					isTouched = true;
				} else {
					isTouched = false;
				}
				// Each coordinate is 10 bits, range 0-1023.
				PosX = (ushort)(data >> 1 & 0x3ff);
				PosY = (ushort)(data >> 11 & 0x3ff);
			}

			//タッチ情報のパック
			public uint Pack() {
				// Inverse of DePack. Example: touched, X=100, Y=200 gives 1 | 200 | 409600 =
				// 409801. Coordinates above 1023 keep only their low 10 bits, so X=1030 is sent as
				// 6.
				uint result = (uint)(isTouched ? 1 : 0);
				result |= (uint)((uint)(PosX & 0x3ff) << 1);
				result |= (uint)((uint)(PosY & 0x3ff) << 11);

				return result;
			}

			public void Copy(TouchState intouch) {
				isTouched = intouch.isTouched;
				PosX = intouch.PosX;
				PosY = intouch.PosY;
			}

			public void Clear() {
				isTouched = false;
				PosX = 0;
				PosY = 0;
			}
		};

		/// <summary>
		/// Selects between the picker path and the search path when opening, and also decides
		/// channel numbering: with the picker a child talks to its parent on channel 1 and the
		/// parent addresses child slot i as channel i; otherwise the child uses channel 0 and the
		/// parent maps slots through idconv.
		/// </summary>
		public static bool UsePicker = true;

		//情報
		public static playerstate[] players;
		/// <summary>
		/// Names of up to three parent candidates found while searching, kept index-aligned with
		/// idconv in that mode.
		/// </summary>
		private static string[] parents;
		/// <summary>
		/// Touch input of the last completed lockstep frame for each player slot, read by the game
		/// through gettouch; only the first playerNum entries are used.
		/// </summary>
		private static TouchState[] touchdata = new TouchState[4];			//有効人数分のみ0～
		/// <summary>
		/// Number of players in the session. It is 1 for a freshly opened room, grows as children
		/// join, is set to 2 once picker roles are settled, and is taken from the parent's list on
		/// a child.
		/// </summary>
		private static int playerNum = 0;
		/// <summary>
		/// Has two uses depending on the mode. On a parent it maps player slot to plugin channel,
		/// with slot 0 mapped to 0 for the parent itself. While searching it maps parent-candidate
		/// slot to plugin index. -1 marks an empty entry, and entries are kept packed at the front.
		/// </summary>
		private static int[] idconv;
		/// <summary>
		/// This device's player slot: 0 for the parent, otherwise the index where its own uniqueID
		/// appears in the parent's list.
		/// </summary>
		private static int MyNumber = 0;

		//通信用
		private static TouchState[] touchstock = new TouchState[4];
		/// <summary>
		/// Lockstep frame number. The parent sends the key packet for frame N only after every
		/// child sent frame N, and both sides increment it after a frame completes; it is reset to
		/// 0 when the game starts.
		/// </summary>
		private static int syncCounter;
		/// <summary>
		/// Frame number last accepted from each child slot on the parent; -1 after SendGameStart,
		/// so no child counts as ready for frame 0 until its packet arrives.
		/// </summary>
		private static int[] playerSyncCounter;
		/// <summary>
		/// Friend data received in the exchange, valid only while fromdataready is true.
		/// </summary>
		private static MiscParam.ExchangeData fromData;
		private static bool fromdataready = false;
		/// <summary>
		/// Consecutive checksum failures since the last good packet, shared by all lobby and game
		/// methods; retry_count below is the separate counter used by CommCheckFriendData.
		/// </summary>
		private static int retryCount;
		private static int retry_count = 0;



		#region native用プラグイン引き渡し

		//BT関連
		private static void _searchPeer(int mode, string name) {
			// Each wrapper forwards its arguments to the static Java method of the same name on
			// btPlugin through AndroidJavaObject.CallStatic; Initialize must have created btPlugin
			// first.
			btPlugin.CallStatic("_searchPeer", new object[] { mode, name });
		}
		private static void _openPicker(int mode, string name) {
			btPlugin.CallStatic("_openPicker", new object[] { mode, name });
		}
		private static int _getPickerStatus() {
			// Returned value is passed straight through by GetPickerState, where 1 is the only
			// value this code acts on.
			return btPlugin.CallStatic<int>("_getPickerStatus", new object[] { });
		}
		private static void _sendDataParent(byte[] data, int length) {
			btPlugin.CallStatic("_sendDataParent", new object[] { data, length });
		}
		private static void _sendDataChild(byte[] data, int length) {
			btPlugin.CallStatic("_sendDataChild", new object[] { data, length });
		}
		private static void _finalizeComm() {
			btPlugin.CallStatic("_finalizeComm", new object[] { });
		}
		private static int _getBufferStatus(int player) {
			return btPlugin.CallStatic<int>("_getBufferStatus", new object[] { player });
		}
		private static void _bufferReaded(int player) {
			btPlugin.CallStatic("_bufferReaded", new object[] { player });
		}
		private static byte[] _getReceiveBuffer(int player) {
			// The returned array is the raw packet; _getReceiveLength gives how many bytes of it
			// are valid, and every caller checks its checksum against that length.
			return btPlugin.CallStatic<byte[]>("_getReceiveBuffer", new object[] { player });
		}
		private static int _getReceiveLength(int player) {
			return btPlugin.CallStatic<int>("_getReceiveLength", new object[] { player });
		}
		private static string _getPlayerName(int player) {
			return btPlugin.CallStatic<string>("_getPlayerName", new object[] { player });
		}
		private static void _requestConnect(int player) {
			btPlugin.CallStatic("_requestConnect", new object[] { player });
		}
		private static void _roomClose() {
			btPlugin.CallStatic("_roomClose", new object[] { });
		}
		private static void _sendDataToOnlyChild(byte[] data, int length, int player) {
			btPlugin.CallStatic("_sendDataToOnlyChild", new object[] { data, length, player });
		}
		private static void _sendDataRetry(int player) {
			btPlugin.CallStatic("_sendDataRetry", new object[] { player });
		}
		private static void _sendDataKey(byte[] data, int length) {
			btPlugin.CallStatic("_sendDataKey", new object[] { data, length });
		}

		#endregion


		//初期化
		public static void Initialize() {
			// A failure to create the Java object is swallowed, leaving btPlugin null.
			try {
				btPlugin = new AndroidJavaObject(Global.mPackageName + ".bt.BluetoothPlugin");
			}
			catch(Exception) {
			}
		}

		//子・交流用----------------------------------------------------------------------------

		//オープンH
		public static void CommOpenPeer() {
			// Clears fromdataready so data from an earlier exchange is not reported as received,
			// then opens in mode 0 with no name.
			fromdataready = false;
			_searchPeer(0, null);
		}

		//オープン完了のチェック
		//未オープンならfalseを返す
		public static bool CommCheckPeer() {
			// Returns true once channel 0 reports BUFFER_NULL (2) or BUFFER_READY (3), i.e. the
			// link is open whether or not a packet is waiting.
			bool result = false;

			//ここではCHILDと親が逆転してる...が仕様なのでこのままとする
			if(_getBufferStatus(0) == 2 || _getBufferStatus(0) == 3) {
				result = true;
			}
			return result;
		}

		//交流援助の親からの救助情報の送信
		//データを受け取る前は毎フレームCommに入っても良い
		public static bool CommSendPeer(MiscParam.ExchangeData idata) {
			// Returns false and closes only when channel 0 reports DISCONNECTED; otherwise the
			// data is sent and true is returned, so calling it every frame resends the same data.
			bool result = true;
			if(_getBufferStatus(0) == 0) {
				CommClose();
				return false;
			}

			// The payload is serialized into a memory stream first, because its length is needed
			// to size the packet and the header bytes sit in front of it.
			using(MemoryStream ms = new MemoryStream()) {
				BinaryWriter outBinaryWrite = new BinaryWriter(ms);
				idata.Serialize(outBinaryWrite);
				ms.Seek(0, SeekOrigin.Begin);

				uint length = (uint)outBinaryWrite.BaseStream.Length;
				byte[] bufferout = new byte[length + 5];
				// Copies the serialized bytes to offset 5, leaving room for the 4 checksum bytes
				// and the header byte.
				ms.Read(bufferout, 5, (int)length);
				outBinaryWrite.Close();

				bufferout[4] = (byte)CommHeaderID.FRIENDDATA;
				// The checksum covers the header byte plus the payload, which is length + 1 bytes
				// starting at offset 4; this is the same rule every receiver uses when it checks
				// length - 4 bytes from offset 4.
				uint crc32 = MiscParam.CalcCrc32(bufferout, 4, (int)length + 1);
				bufferout[0] = (byte)(crc32 & 0xff);
				bufferout[1] = (byte)(crc32 >> 8 & 0xff);
				bufferout[2] = (byte)(crc32 >> 16 & 0xff);
				bufferout[3] = (byte)(crc32 >> 24 & 0xff);

				_sendDataParent(bufferout, bufferout.Length);
			}
			return result;
		}

		//キャリブレーションデータの受信
		public static int CommCheckFriendData() {
			// Poll for the friend exchange on channel 0. Returns 1 when FRIENDDATA was decoded, 2
			// when an ACK arrives after our own data was received, -2 on NACK, -1 after disconnect
			// or too many bad packets, and 0 otherwise. The buffer is released after every packet
			// read here.
			int result = 0;

			CommState state = (CommState)_getBufferStatus(0);
			switch(state) {
				case CommState.BUFFER_READY:
					using(MemoryStream ms = new MemoryStream()) {
						BinaryReader inBinaryReader = new BinaryReader(ms);
						int length = _getReceiveLength(0);
						byte[] buffer = _getReceiveBuffer(0);

						// A packet of 4 bytes or fewer cannot hold a header byte, so it is treated
						// like a checksum failure.
						if(length > 4) {
							uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
							uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
							if(crc32 == calculatecrc) {
								retry_count = 0;
								//データ
								if(buffer[4] == (byte)CommHeaderID.FRIENDDATA) {
									// The payload starts after the checksum and the header byte,
									// so length - 5 bytes from offset 5 are decoded.
									ms.Write(buffer, 5, length - 5);
									ms.Seek(0, SeekOrigin.Begin);

									fromData = new MiscParam.ExchangeData();
									fromData.Deserialize(inBinaryReader);
									fromdataready = true;
									result = 1;
								//無印Ack
								} else if(buffer[4] == (byte)CommHeaderID.DATA_ACK) {
									// An ACK only completes the exchange if the peer's data
									// already arrived; an ACK before that is answered with a NACK.
									if(fromdataready == true) {
										result = 2;
									} else {
										CommStateSend(false);
									}
								//異常通知
								} else if(buffer[4] == (byte)CommHeaderID.DATA_NACK) {
									result = -2;
								}
							} else {
								// Each bad packet sends a NACK and counts up. retry_count goes 0
								// to 5 over five failures, and the sixth consecutive failure
								// closes the link with -1.
								if(retry_count < RETRY_MAX) {
									CommStateSend(false);
									retry_count++;
								} else {
									CommClose();
									result = -1;
								}
							}
						} else {
							if(retry_count < RETRY_MAX) {
								CommStateSend(false);
								retry_count++;
							} else {
								CommClose();
								result = -1;
							}
						}
						inBinaryReader.Close();
					}
					// Releases the plugin's receive buffer so the next packet can arrive.
					_bufferReaded(0);
					break;
				case CommState.DISCONNECTED:
					CommClose();
					result = -1;
					break;
			}

			return result;
		}

		//交流コイン用データの受け取り
		public static MiscParam.ExchangeData CommGetExchangeData() {
			// Returns null until CommCheckFriendData has decoded data in this session.
			if(fromdataready == true) {
				return fromData;
			} else {
				return null;
			}
		}

		//交流ステート用の送信
		public static void CommStateSend(bool state) {
			// A 5-byte packet holding only the checksum and one header byte; true sends DATA_ACK,
			// false sends DATA_NACK, and the checksum covers just that header byte.
			byte[] bufferout = new byte[5];

			bufferout[4] = state?(byte)CommHeaderID.DATA_ACK:(byte)CommHeaderID.DATA_NACK;
			uint crc32 = MiscParam.CalcCrc32(bufferout, 4, 1);
			bufferout[0] = (byte)(crc32 & 0xff);
			bufferout[1] = (byte)(crc32 >> 8 & 0xff);
			bufferout[2] = (byte)(crc32 >> 16 & 0xff);
			bufferout[3] = (byte)(crc32 >> 24 & 0xff);

			_sendDataParent(bufferout, bufferout.Length);
		}

		//親子PickerStateチェック
		//戻り値は _getPickerStatus の返り値をそのまま扱って良い
		public static int GetPickerState() {
			// A status of 1 means a peer was picked, and the session is then sized for two
			// players.
			int result = _getPickerStatus();
			if(result == 1) {
				playerNum = 2;
			}

			return result;
		}

		//親子Padを送る
		public static int PickerSendMyData() {
			// Sends the local player's data (slot 4) as a PLAYERLIST packet on channel 1 whenever
			// that channel is open, whether or not a packet is waiting. Returns 1 when sent, -1
			// after closing on disconnect, and 0 otherwise. It never releases the receive buffer,
			// leaving any waiting packet for CheckPickerKindParent or CheckPickerKindChild.
			int result = 0;
			CommState state = (CommState)_getBufferStatus(1);			//クライアント側
			switch(state) {
				case CommState.BUFFER_NULL:
				case CommState.BUFFER_READY:
					using(MemoryStream ms = new MemoryStream()) {
						BinaryWriter outBinaryWrite = new BinaryWriter(ms);
						// Slot 4 always holds the local device's own data, filled by CommOpenRoom
						// or CommSearchParent.
						players[4].Serialize(outBinaryWrite);
						ms.Seek(0, SeekOrigin.Begin);

						byte[] bufferout = new byte[outBinaryWrite.BaseStream.Length + 5];
						ms.Read(bufferout, 5, (int)outBinaryWrite.BaseStream.Length);
						bufferout[4] = (byte)CommHeaderID.PLAYERLIST;
						uint crc32 = MiscParam.CalcCrc32(bufferout, 4, (int)outBinaryWrite.BaseStream.Length + 1);
						bufferout[0] = (byte)(crc32 & 0xff);
						bufferout[1] = (byte)(crc32 >> 8 & 0xff);
						bufferout[2] = (byte)(crc32 >> 16 & 0xff);
						bufferout[3] = (byte)(crc32 >> 24 & 0xff);

						outBinaryWrite.Close();

						_sendDataToOnlyChild(bufferout, bufferout.Length, 1);
						// A successful send clears the shared failure count.
						retryCount = 0;
					}
					result = 1;
					break;
				case CommState.DISCONNECTED:
					_finalizeComm();
					result = -1;
					break;
				default:
					result = 0;
					break;
			}


			return result;
		}

		//親子　親ID送信
		public static int SendPickerKindParent() {
			// Sends a 10-byte role packet on channel 1: header PARENTCHILD, role byte 1 for
			// parent, then the local GetUniqueNum value little-endian. The peer uses that number
			// to break a tie when both sides ask for the same role.
			int result = 0;
			CommState state = (CommState)_getBufferStatus(1);		//相手側は1でinitされてる
			switch(state) {
				case CommState.BUFFER_NULL:
				case CommState.BUFFER_READY:
					byte[] bufferout = new byte[10];

					bufferout[4] = (byte)CommHeaderID.PARENTCHILD;
					bufferout[5] = 0x01;						//親ID

					uint uniquenum1 = players[4].GetUniqueNum();
					bufferout[6] = (byte)((uint)uniquenum1 & 0xff);
					bufferout[7] = (byte)((uint)uniquenum1 >> 8 & 0xff);
					bufferout[8] = (byte)((uint)uniquenum1 >> 16 & 0xff);
					bufferout[9] = (byte)((uint)uniquenum1 >> 24 & 0xff);
					// The checksum covers 6 bytes: header, role byte and the 4-byte number.
					uint crc32 = MiscParam.CalcCrc32(bufferout, 4, 6);
					bufferout[0] = (byte)(crc32 & 0xff);
					bufferout[1] = (byte)(crc32 >> 8 & 0xff);
					bufferout[2] = (byte)(crc32 >> 16 & 0xff);
					bufferout[3] = (byte)(crc32 >> 24 & 0xff);

					_sendDataToOnlyChild(bufferout, bufferout.Length, 1);

					result = 1;												//送信！
					break;
				case CommState.DISCONNECTED:
					_finalizeComm();
					result = -1;
					break;
				default:
					break;
			}

			return result;
		}

		//親子　子ID送信
		public static int SendPickerKindChild() {
			// Same 10-byte layout as SendPickerKindParent, with role byte 2 for child.
			int result = 0;
			CommState state = (CommState)_getBufferStatus(1);		//相手側は1でinitされてる
			switch(state) {
				case CommState.BUFFER_NULL:
				case CommState.BUFFER_READY:
					byte[] bufferout = new byte[10];

					bufferout[4] = (byte)CommHeaderID.PARENTCHILD;
					bufferout[5] = 0x02;						//子ID

					uint uniquenum2 = players[4].GetUniqueNum();
					bufferout[6] = (byte)((uint)uniquenum2 & 0xff);
					bufferout[7] = (byte)((uint)uniquenum2 >> 8 & 0xff);
					bufferout[8] = (byte)((uint)uniquenum2 >> 16 & 0xff);
					bufferout[9] = (byte)((uint)uniquenum2 >> 24 & 0xff);
					uint crc32 = MiscParam.CalcCrc32(bufferout, 4, 6);
					bufferout[0] = (byte)(crc32 & 0xff);
					bufferout[1] = (byte)(crc32 >> 8 & 0xff);
					bufferout[2] = (byte)(crc32 >> 16 & 0xff);
					bufferout[3] = (byte)(crc32 >> 24 & 0xff);

					_sendDataToOnlyChild(bufferout, bufferout.Length, 1);

					result = 1;												//送信！
					break;
				case CommState.DISCONNECTED:
					_finalizeComm();
					result = -1;
					break;
				default:
					break;
			}

			return result;
		}

		//親子　親子をチェック
		public static PlayerKind CheckPickerKindParent() {
			// Reads one packet from channel 1 on the side that wants to be parent and reports what
			// it means. It returns NOTMATCH when nothing useful arrived or the checksum failed; in
			// both cases the buffer is still released.
			PlayerKind result = PlayerKind.NOTMATCH;
			CommState state = (CommState)_getBufferStatus(1);		//相手側は1でinitされてる
			switch(state) {
				case CommState.BUFFER_READY:
					int length = _getReceiveLength(1);
					byte[] buffer = _getReceiveBuffer(1);

					// Rebuilds the sender's little-endian checksum from bytes 0-3 and compares it
					// with a fresh one over the remaining length - 4 bytes.
					uint headercrc = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
					uint calccrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
					if(headercrc == calccrc) {
						switch((CommHeaderID)buffer[4]) {
							case CommHeaderID.PARENTCHILD:
								// If the peer asks to be child there is no conflict, so this side
								// is parent.
								if(buffer[5] == 0x02) {
									result = PlayerKind.PARENTREQ;
									MyNumber = 0;
								} else if(buffer[5] == 0x01) {
									// Both want to be parent, so the larger unique number wins.
									// Example: ours 10 and theirs 20 makes this side CHILDREQ with
									// MyNumber 1; equal numbers give CONCLUTION. If ours is
									// larger, result stays NOTMATCH and this side keeps asking for
									// parent.
									uint uniquenum1 = players[4].GetUniqueNum();
									uint uniquenum2 = (uint)((uint)buffer[6] + ((uint)buffer[7] << 8) + ((uint)buffer[8] << 16) + ((uint)buffer[9] << 24));
									if(uniquenum1 < uniquenum2) {
										result = PlayerKind.CHILDREQ;
										MyNumber = 1;
									} else if(uniquenum1 == uniquenum2) {
										result = PlayerKind.CONCLUTION;
									}
								}
								break;
							case CommHeaderID.PLAYERLIST:								//親キー
								// The peer's player data starts after the header byte with no
								// count byte, matching PickerSendMyData, and is kept in slot 2
								// until roles are settled.
								using(MemoryStream ms = new MemoryStream()) {
									BinaryReader inBinaryReader = new BinaryReader(ms);
									ms.Write(buffer, 5, length - 5);
									ms.Seek(0, SeekOrigin.Begin);

									players[2].Deserialize(inBinaryReader);
									inBinaryReader.Close();
								}
								result = PlayerKind.PARENT;
								MyNumber = 0;
								break;
							//以下は親子用でないが検出目的で書いている
							case CommHeaderID.DATA_ACK:
								break;
							// A stage packet means the game already moved on with this side as
							// parent, so the final list is built: self in slot 0 and the peer
							// (held in slot 2) in slot 1.
							case CommHeaderID.STAGESEL_I:
							case CommHeaderID.STAGESEL:
								players[0].Copy(players[4]);						//親にする
								players[1].Copy(players[2]);						//子にする
								result = PlayerKind.PARENTFIX;
								playerNum = 2;
								MyNumber = 0;
								break;
							// Any other valid packet is reported as OTHERPACKET so the caller can
							// decide whether to treat this side as parent.
							default:
								result = PlayerKind.OTHERPACKET;
								break;
						}
					} else {
					}

					_bufferReaded(1);
					break;
				case CommState.DISCONNECTED:
					_finalizeComm();
					result = PlayerKind.DISCONNECTED;
					break;
				default:
					break;
			}

			return result;
		}

		//親子　親子をチェック
		public static PlayerKind CheckPickerKindChild() {
			// Mirror of CheckPickerKindParent for the side that wants to be child. A peer asking
			// to be parent settles it at once. When both ask to be child, this side becomes parent
			// only if its unique number is larger.
			PlayerKind result = PlayerKind.NOTMATCH;
			CommState state = (CommState)_getBufferStatus(1);		//相手側は1でinitされてる
			switch(state) {
				case CommState.BUFFER_READY:
					int length = _getReceiveLength(1);
					byte[] buffer = _getReceiveBuffer(1);

					uint headercrc = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
					uint calccrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
					if(headercrc == calccrc) {
						switch((CommHeaderID)buffer[4]) {
							case CommHeaderID.PARENTCHILD:
								if(buffer[5] == 0x01) {
									result = PlayerKind.CHILDREQ;
									MyNumber = 1;
								} else if(buffer[5] == 0x02) {
									uint uniquenum1 = players[4].GetUniqueNum();
									uint uniquenum2 = (uint)((uint)buffer[6] + ((uint)buffer[7] << 8) + ((uint)buffer[8] << 16) + ((uint)buffer[9] << 24));
									// Example: ours 30 and theirs 20 makes this side PARENTREQ
									// with MyNumber 0; a smaller number leaves NOTMATCH so it
									// keeps asking to be child.
									if(uniquenum1 > uniquenum2) {
										result = PlayerKind.PARENTREQ;
										MyNumber = 0;
									} else if(uniquenum1 == uniquenum2) {
										result = PlayerKind.CONCLUTION;
									}
								}
								break;
							case CommHeaderID.PLAYERLIST:								//親キー
								using(MemoryStream ms = new MemoryStream()) {
									BinaryReader inBinaryReader = new BinaryReader(ms);
									ms.Write(buffer, 5, length - 5);
									ms.Seek(0, SeekOrigin.Begin);

									players[2].Deserialize(inBinaryReader);
									inBinaryReader.Close();
								}
								result = PlayerKind.CHILD;
								MyNumber = 1;
								break;
							//以下は親子用でないが検出目的で書いている
							case CommHeaderID.DATA_ACK:
								// An ACK or a stage packet means the peer is already running as
								// parent, so the list becomes peer (from slot 2) in slot 0 and
								// self in slot 1.
								players[0].Copy(players[2]);								//親になる
								players[1].Copy(players[4]);								//子になる
								result = PlayerKind.CHILDFIX;
								playerNum = 2;
								MyNumber = 1;
								break;
							case CommHeaderID.STAGESEL_I:
							case CommHeaderID.STAGESEL:
								players[0].Copy(players[2]);								//親になる
								players[1].Copy(players[4]);								//子になる
								result = PlayerKind.CHILDFIX;
								playerNum = 2;
								MyNumber = 1;
								break;
							default:
								result = PlayerKind.OTHERPACKET;
								break;
						}
					} else {
					}

					_bufferReaded(1);
					break;
				case CommState.DISCONNECTED:
					_finalizeComm();
					result = PlayerKind.DISCONNECTED;
					break;
				default:
					break;
			}

			return result;
		}



		//親・交流用子-------------------------------------------------------------
		//すれ違い用、対戦用ルーム開き
		public static void CommOpenRoom() {
			// Starts a new room as parent and discards any previous session. Only slot 4 gets the
			// local data. idconv[0] is 0 because the parent occupies slot 0 itself, and the other
			// entries are -1 until children join.
			players = new playerstate[5];
			idconv = new int[4];
			playerSyncCounter = new int[4];
			for(int i = 0; i < 5; i++) {
				players[i] = new playerstate((i == 4)?true:false);
				if(i < 4) {
					idconv[i] = (i == 0)?0:-1;
					touchdata[i] = new TouchState();
					touchstock[i] = new TouchState();
				}
			}

			//アカウント名は比較目的なのでちょっとその辺りの違いで接続できないのはありだとおもうので別々に入力★
			if(MiscParam.GetMiscParam.MyAccount != string.Empty && MiscParam.GetMiscParam.MyAccount != null) {
				// The open call gets the same name choice as playerstate, except the device name
				// is never used; without an account name the open passes null.
				string accountname = MiscParam.GetMiscParam.MyAccount;
				if(MiscParam.GetMiscParam.IsUseTwitter && MiscParam.GetMiscParam.MyTwitterName != string.Empty && MiscParam.GetMiscParam.MyTwitterName != null) {
					accountname = MiscParam.GetMiscParam.MyTwitterName;
				}
				//Pickerはローカルアドレスズ取っているので名前有りでOpenしても問題ないはず(ネームタグだけ)
				if(UsePicker) {
					// Mode 1 opens as parent, through the picker or through the search call
					// depending on UsePicker.
					_openPicker(1, accountname);			//親(1)
				} else {
					_searchPeer(1, accountname);			//親(1)
				}
			}
			else {
				if(UsePicker) {
					_openPicker(1, null);					//親(1)
				} else {
					_searchPeer(1, null);					//親(1)
				}
			}
			// The room starts with the parent alone, at frame and retry counts of zero.
			playerNum = 1;
			retryCount = 0;
			MyNumber = 0;
		}

		//すれ違い用親候補探し楽
		public static void CommSearchParent() {
			// Resets the shared state for searching as a child: all three candidate slots and all
			// idconv entries start at -1, and slot 4 gets the local data. Mode 2 is the search
			// mode for both open calls.
			players = new playerstate[5];
			parents = new string[3];
			idconv = new int[4];
			playerSyncCounter = new int[4];
			for(int i = 0; i < 5; i++) {
				players[i] = new playerstate((i == 4)?true:false);
				if(i < 3) {
					parents[i] = null;
				}
				if(i < 4) {
					touchdata[i] = new TouchState();
					touchstock[i] = new TouchState();
					idconv[i] = -1;
				}
			}

			//検索中に断線しても検出されるので親の最大数に関しては検索通知の段階では関知しない
			//たとえ切断されても検索を継続できるので連続接続機能を実装することが可能
			//Picker版ではPickerを使うので無関係
			//実機テストで子切断になかなか検出できない理由として、接続元名が空だと名前接続ストリームにTagが無いので、
			//名前探索できず、親アドレスの重いストリーム全探索をするので見つけられないことが起こる、を解析しました★↓
			if(MiscParam.GetMiscParam.MyAccount != string.Empty && MiscParam.GetMiscParam.MyAccount != null) {
				string accountname = MiscParam.GetMiscParam.MyAccount;
				if(MiscParam.GetMiscParam.IsUseTwitter && MiscParam.GetMiscParam.MyTwitterName != string.Empty && MiscParam.GetMiscParam.MyTwitterName != null) {
					accountname = MiscParam.GetMiscParam.MyTwitterName;
				}
				//Pickerはローカルアドレスズ取っているので名前有りでOpenしても問題ないはず(ネームタグだけ)
				if(UsePicker) {
					_openPicker(2, accountname);			//検索(2)
				} else {
					_searchPeer(2, accountname);			//検索(2)
				}
			}
			else {
				if(UsePicker) {
					_openPicker(2, null);					//検索(2)
				} else {
					_searchPeer(2, null);					//検索(2)
				}
			}
			retryCount = 0;
		}

		/// <summary>
		/// Releases the channel's buffer before asking for a resend, then sends a 5-byte RETRYREQ
		/// on that channel only and counts one more failure.
		/// </summary>
		public static void CommSendRetryRequest(int player) {
			//受信バッファを手動で解放する
			_bufferReaded(player);

			byte[] buffer = new byte[5];

			buffer[4] = (byte)CommHeaderID.RETRYREQ;
			uint crc32 = MiscParam.CalcCrc32(buffer, 4, 1);
			buffer[0] = (byte)(crc32 & 0xff);
			buffer[1] = (byte)(crc32 >> 8 & 0xff);
			buffer[2] = (byte)(crc32 >> 16 & 0xff);
			buffer[3] = (byte)(crc32 >> 24 & 0xff);

			_sendDataToOnlyChild(buffer, buffer.Length, player);
			retryCount++;
		}

		/// <summary>
		/// Formats a byte as two uppercase hex digits, e.g. 60 gives "3C".
		/// </summary>
		private static string tohex(byte inchar) {
			string[] hextbl = {"0","1","2","3","4","5","6","7","8","9","A","B","C","D","E","F"};
			string result = hextbl[(inchar >> 4) & 0xf] + hextbl[inchar & 0xf];
			return result;
		}

		private static void datadump(byte[] data, int length) {
			int i = 0;
			int datacount = 0;
			string outstr = string.Empty;
			while(i < length) {
				outstr += tohex(data[i]) + " ";
				i++;
				datacount ++;
				if(datacount == 8) {			//8で出してみる★
					datacount = 0;
					outstr = string.Empty;
				}
			}

			//出力
			if(datacount > 0) {
			}
		}

		//子待ち
		public static bool CommParentWaiting() {
			// Parent poll for channels 1-3 while waiting in the lobby. Returns true when the
			// player list may have changed: a new child, a disconnect, or a resend request. Joins
			// and leaves update players, idconv and playerNum together.
			bool result = false;

			for(int i = 1; i < 4; i++) {
				// Channel numbers here start at 1 and are not player slots; idconv records which
				// slot each channel filled.
				if(_getBufferStatus(i) == (int)CommState.BUFFER_READY) {
					using(MemoryStream ms = new MemoryStream()) {
						BinaryReader inBinaryReader = new BinaryReader(ms);
						playerstate temp = new playerstate(false);
						int length = _getReceiveLength(i);
						byte[] buffer = _getReceiveBuffer(i);

						//テスト時に比較対象が変わっていたが、この形で進めることにする
						uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
						// On a bad checksum the child is asked to resend its data.
						uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
						if(crc32 == calculatecrc) {
							//子のプレイヤー情報
							if(buffer[4] == (byte)CommHeaderID.PLAYERLIST) {
								// Child lobby packets carry one serialized playerstate after the
								// header byte.
								ms.Write(buffer, 5, length - 5);
								ms.Seek(0, SeekOrigin.Begin);

								temp.Deserialize(inBinaryReader);
								// A child already listed under the same uniqueID is not added
								// again and does not set the result.
								int j = 1;
								for(; j < 4; j++) {
									if(players[j].uniqueID == temp.uniqueID) break;
								}
								// A new child takes the first free slot in 1-3. When the room is
								// full it is not stored, but the result is still true.
								if(j == 4) {
									j = 1;
									for(; j < 4; j++) {
										if(players[j].uniqueID == null) break;
									}
									if(j < 4) {
										players[j].Copy(temp);
										idconv[j] = i;
										playerNum++;
									}
									result = true;
								}
								retryCount = 0;
							} else if(buffer[4] == (byte)CommHeaderID.RETRYREQ) {
								// A resend request from a child also returns true, so the caller
								// resends the list as it would after a change.
								result = true;				//リトライリクエストは再接続として扱っちゃいます(そっちの方が実装が楽になる)
							}
						} else {
							CommSendRetryRequest(i);
						}
						inBinaryReader.Close();
					}
					_bufferReaded(i);
				} else
				//切断チェック
				if(_getBufferStatus(i) == (int)CommState.DISCONNECTED) {
					// Finds the slot mapped to the lost channel; if none is found j ends at 4 and
					// nothing is changed.
					int j = 1;
					for(; j < 4; j++) {
						if(idconv[j] == i) break;
					}
					// Shifts later slots down one place so the list stays packed. Example:
					// channels in slots 1-3 as [1, 2, 3], losing channel 2 leaves [1, 3, -1] with
					// playerNum one lower.
					for(; j < 3; j++) {
						players[j].Copy(players[j + 1]);
						idconv[j] = idconv[j + 1];
					}
					// After a found slot is removed, the loop has always ended at 3, so the last
					// slot is freed here.
					if(j == 3) {
						players[j].Clear();
						idconv[j] = -1;
						playerNum--;
					}
					_bufferReaded(i);
					result = true;			//切断も変化ありとして扱う(感度は変わるが...)
				}
			}

			return result;
		}

		//子への送信値
		public static int GetPlayerNum() {
			return playerNum;
		}

		//プレイヤー名を返す(先に上でプレイヤー数入手しておけばforで回せる)
		public static string GetPlayerName(int player) {
			// Valid indexes are 0 to playerNum - 1; anything else gives null.
			if(player >= 0 && player < playerNum) {
				return players[player].name;
			}
			return null;
		}

		/// <summary>
		/// Sends the current list to all children. The layout is the header byte, then a count
		/// byte, then playerNum serialized playerstates, which is what GetChildList expects.
		/// </summary>
		public static void CommParentSendList() {
			using(MemoryStream ms = new MemoryStream()) {
				BinaryWriter outBinaryWrite = new BinaryWriter(ms);
				for(int i = 0; i < playerNum; i++) {
					players[i].Serialize(outBinaryWrite);
				}
				ms.Seek(0, SeekOrigin.Begin);

				// Six bytes sit before the payload: 4 checksum, 1 header and 1 count.
				byte[] bufferout = new byte[outBinaryWrite.BaseStream.Length + 6];
				ms.Read(bufferout, 6, (int)outBinaryWrite.BaseStream.Length);
				bufferout[4] = (byte)CommHeaderID.PLAYERLIST;
				bufferout[5] = (byte)playerNum;
				// The checksum covers header, count and payload, which is the payload length + 2.
				uint crc32 = MiscParam.CalcCrc32(bufferout, 4, (int)outBinaryWrite.BaseStream.Length + 2);
				bufferout[0] = (byte)(crc32 & 0xff);
				bufferout[1] = (byte)(crc32 >> 8 & 0xff);
				bufferout[2] = (byte)(crc32 >> 16 & 0xff);
				bufferout[3] = (byte)(crc32 >> 24 & 0xff);

				outBinaryWrite.Close();

				_sendDataParent(bufferout, bufferout.Length);
			}
		}


		//親・交流用子-------------------------------------------------------------
		//親候補を探す
		//探して変化があったかを返す
		public static bool CommSearchParents() {
			// Child-side scan of plugin indexes 0-2 for parent candidates, keeping parents and
			// idconv packed. Returns true if a candidate appeared, vanished or changed its name.
			bool result = false;
			for(int i = 0; i < 3; i++) {
				// A null name means nothing is present at that plugin index.
				string pname = _getPlayerName(i);
				if(pname != null) {							//発見したので
					//すでに見つけているか
					int j = 0;
					// Checks whether this plugin index is already tracked; j reaches 3 when it is
					// not.
					for(; j < 3; j++) {
						if(idconv[j] == i) break;
					}
					// A new candidate goes to the first free slot; when all three are taken it is
					// ignored.
					if(j == 3) {							//無かった＝新規探し
						j = 0;
						for(; j < 3; j++) {
							if(idconv[j] == -1) break;
						}
						if(j < 3) {
							idconv[j] = i;
							parents[j] = pname;
							result = true;					//変化あり
						}
					}
					else {									//あった...親の名前が異なる場合がある
						// A tracked candidate can report a different name, which is copied and
						// counted as a change.
						if(parents[j] != pname) {
							parents[j] = pname;
							result = true;					//変化あり
						}
					}
				}
				else {	//無くなったので削除をしてしめる★
					// A tracked candidate that disappeared is removed and the later entries move
					// down.
					int j = 0;
					for(; j < 3; j++) {
						if(idconv[j] == i) break;
					}
					if(j < 3) {								//あった
						//戻してしめる
						for(; j < 2; j++) {
							// Example: tracked [5, 7, 9] losing 7 becomes [5, 9, -1]; the freed
							// name becomes an empty string.
							idconv[j] = idconv[j + 1];
							parents[j] = parents[j + 1];
						}
						idconv[j] = -1;
						parents[j] = string.Empty;
						result = true;						//変化あり★
					}
				}
			}
			return result;
		}

		public static int CommChildFoundParentsNo() {
			// Counts entries before the first -1. This equals the number of candidates because
			// removals keep the list packed.
			int result = 0;
			for(; result < 3; result ++) {
				if(idconv[result] == -1) break;
			}
			return result;
		}

		public static string CommChildGetParentName(int iNo) {
			if(iNo >= 0 && iNo < 3) {
				// Returns null for an index out of 0-2 or an empty slot.
				if(idconv[iNo] != -1) {
					return parents[iNo];
				}
			}
			return null;
		}

		public static void CommConnectParent(int iNo) {
			if(iNo >= 0 && iNo < 3) {
				if(idconv[iNo] != -1) {
					// Connects to the plugin index that was stored for this candidate slot, not to
					// the slot number itself.
					_requestConnect(idconv[iNo]);
				}
			}
		}

		//送信はコルーチンでは出来るだけ毎フレームsendまで発行できるように設計すべし！
		//接続完了で送るとするとcrcエラーでrecignする際こんがらがるので★

		public static int CommCheckConnectParent() {
			// Child poll after requesting a connection. While channel 0 is open it resends the
			// local PLAYERLIST every call and returns 1; it returns -1 after closing on disconnect
			// and 0 otherwise. Resending each frame means a lost or corrupted copy is replaced by
			// the next one.
			int result = 0;

			CommState state = (CommState)_getBufferStatus(0);
			switch(state) {
				case CommState.BUFFER_NULL:
				case CommState.BUFFER_READY:
					using(MemoryStream ms = new MemoryStream()) {
						BinaryWriter outBinaryWrite = new BinaryWriter(ms);
						players[4].Serialize(outBinaryWrite);
						ms.Seek(0, SeekOrigin.Begin);

						byte[] bufferout = new byte[outBinaryWrite.BaseStream.Length + 5];
						ms.Read(bufferout, 5, (int)outBinaryWrite.BaseStream.Length);
						bufferout[4] = (byte)CommHeaderID.PLAYERLIST;
						uint crc32 = MiscParam.CalcCrc32(bufferout, 4, (int)outBinaryWrite.BaseStream.Length + 1);
						bufferout[0] = (byte)(crc32 & 0xff);
						bufferout[1] = (byte)(crc32 >> 8 & 0xff);
						bufferout[2] = (byte)(crc32 >> 16 & 0xff);
						bufferout[3] = (byte)(crc32 >> 24 & 0xff);

						outBinaryWrite.Close();

						// Channel 0 is the parent's channel in this mode.
						_sendDataToOnlyChild(bufferout, bufferout.Length, 0);
						retryCount = 0;
					}
					result = 1;
					break;
				case CommState.DISCONNECTED:
					_finalizeComm();
					result = -1;
					break;
				default:
					result = 0;
					break;
			}


			return result;
		}

		//切断問わずクローズ
		public static void CommClose() {
			// Finalizes the plugin session whatever state it is in.
			_finalizeComm();
		}

		//親より子ID受領(親子らしくないけど便宜上)
		public static int GetChildList() {
			// Child poll on channel 0 for the parent's lobby packets. Returns 1 for a new list, 2
			// when stage select starts and this player was found, -2 on cancel, -1 on disconnect
			// or too many bad packets, and 0 otherwise.
			int result = 0;
			if(_getBufferStatus(0) == (int)CommState.BUFFER_READY) {
				using(MemoryStream ms = new MemoryStream()) {
					BinaryReader inBinaryReader = new BinaryReader(ms);
					int length = _getReceiveLength(0);
					byte[] buffer = _getReceiveBuffer(0);

					uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
					uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
					if(crc32 == calculatecrc) {
						datadump(buffer, length);
						//親リスト
						if(buffer[4] == (byte)CommHeaderID.PLAYERLIST && length >= 6 && (buffer[5] & 0xff) <= idconv.Length) {
							// Accepted only if the packet has a count byte and the count fits
							// idconv (at most 4). The list then replaces slots 0 to count - 1, and
							// on the child idconv becomes the identity mapping for them.
							playerNum = (buffer[5] & 0xff);
							ms.Write(buffer, 6, length - 6);
							ms.Seek(0, SeekOrigin.Begin);
							int i = 0;
							for(; i < playerNum; i++) {
								players[i].Deserialize(inBinaryReader);
								idconv[i] = i;
							}
							// Slots past the count are marked empty.
							for(; i < 4; i++) {
								idconv[i] = -1;
							}
							inBinaryReader.Close();
							_bufferReaded(0);
							return 1;
						}
						//ステージ選択開始通知
						else if(buffer[4] == (byte)CommHeaderID.STAGESEL_I) {
							// The buffer is released first because every path below returns
							// directly.
							_bufferReaded(0);
							//まず既存の情報が有るかを探す
							int i = 1;
							// Looks for this device's own uniqueID in slots 1 onward to learn its
							// player number. If it is not in the list, the parent has dropped it,
							// and the link is closed.
							for(; i < playerNum; i++) {
								if(players[i].uniqueID == players[4].uniqueID) break;
							}
							if(i < playerNum) {
								MyNumber = i;
							}
							//無いので切断とする
							else {
								_finalizeComm();
								return -1;				//切断扱いとする
							}
							return 2;
						}
						//ゲーム中止通知
						else if(buffer[4] == (byte)CommHeaderID.GAMECANCEL) {
							// A cancel from the parent ends the session; -2 tells the caller this
							// was not a line failure.
							_finalizeComm();
							return -2;					//切断通知
						}
						//リトライリクエスト
						else if(buffer[4] == (byte)CommHeaderID.RETRYREQ) {
							// The parent asked for a resend, so this device's PLAYERLIST is
							// rebuilt and sent again on channel 0.
							using(MemoryStream ms2 = new MemoryStream()) {
								BinaryWriter outBinaryWrite = new BinaryWriter(ms2);
								players[4].Serialize(outBinaryWrite);
								ms2.Seek(0, SeekOrigin.Begin);

								byte[] bufferout = new byte[outBinaryWrite.BaseStream.Length + 5];
								ms2.Read(bufferout, 5, (int)outBinaryWrite.BaseStream.Length);
								bufferout[4] = (byte)CommHeaderID.PLAYERLIST;
								uint crc322 = MiscParam.CalcCrc32(bufferout, 4, (int)outBinaryWrite.BaseStream.Length + 1);
								bufferout[0] = (byte)(crc322 & 0xff);
								bufferout[1] = (byte)(crc322 >> 8 & 0xff);
								bufferout[2] = (byte)(crc322 >> 16 & 0xff);
								bufferout[3] = (byte)(crc322 >> 24 & 0xff);

								outBinaryWrite.Close();

								_sendDataToOnlyChild(bufferout, bufferout.Length, 0);
							}
						}
					} else {
						//リトライ通知の送信　※リトライは受信（親からの）時だけ
						if(retryCount < RETRY_MAX) {
							// A bad packet triggers a resend request until RETRY_MAX is reached;
							// beyond that the link is closed and -1 returned.
							CommSendRetryRequest(0);
						}
						else {
							//リトライ超過	※送信はタイムアウトだけ
							_finalizeComm();
							return -1;
						}
					}
					_bufferReaded(0);
				}
			} else if(_getBufferStatus(0)==(int)CommState.DISCONNECTED) {
				_finalizeComm();
				return -1;										//切断通知
			}
			return result;
		}

		//子で自番号を取る
		public static int ChildCheckMyNumber() {
			// Valid after GetChildList returned 2 or the picker role checks set it.
			return MyNumber;
		}


		//親からゲーム開始告知を送ります
		public static bool SendStageSelectIn() {
			// Refuses and closes the session if any of channels 1-3 reports DISCONNECTED (0);
			// otherwise it sends a 5-byte STAGESEL_I to all children.
			bool result = true;

			for(int i = 1; i < 4; i++) {
				if(_getBufferStatus(i) == 0) {
					_finalizeComm();
					return false;
				}
			}

			byte[] bufferout = new byte[5];

			bufferout[4] = (byte)CommHeaderID.STAGESEL_I;
			uint crc32 = MiscParam.CalcCrc32(bufferout, 4, 1);
			bufferout[0] = (byte)(crc32 & 0xff);
			bufferout[1] = (byte)(crc32 >> 8 & 0xff);
			bufferout[2] = (byte)(crc32 >> 16 & 0xff);
			bufferout[3] = (byte)(crc32 >> 24 & 0xff);

			_sendDataParent(bufferout, bufferout.Length);

			return result;
		}

		//子の通知のみ
		public static void SendChildStageSelectIn() {
			// Same 5-byte STAGESEL_I packet as SendStageSelectIn, sent without checking any
			// channel first.
			byte[] bufferout = new byte[5];

			bufferout[4] = (byte)CommHeaderID.STAGESEL_I;
			uint crc32 = MiscParam.CalcCrc32(bufferout, 4, 1);
			bufferout[0] = (byte)(crc32 & 0xff);
			bufferout[1] = (byte)(crc32 >> 8 & 0xff);
			bufferout[2] = (byte)(crc32 >> 16 & 0xff);
			bufferout[3] = (byte)(crc32 >> 24 & 0xff);

			_sendDataParent(bufferout, bufferout.Length);
		}

		//ステージ選択結果告知
		public static bool SendStageSelStage(int stagenumber) {
			// Checks channels 1-3 the same way as SendStageSelectIn, then sends a 6-byte STAGESEL
			// whose stage byte is covered by the checksum with the header.
			bool result = true;

			for(int i = 1; i < 4; i++) {
				if(_getBufferStatus(i) == 0) {
					_finalizeComm();
					return false;
				}
			}

			byte[] bufferout = new byte[6];

			bufferout[4] = (byte)CommHeaderID.STAGESEL;
			// Only the low 8 bits of the stage number are sent.
			bufferout[5] = (byte)stagenumber;
			uint crc32 = MiscParam.CalcCrc32(bufferout, 4, 2);
			bufferout[0] = (byte)(crc32 & 0xff);
			bufferout[1] = (byte)(crc32 >> 8 & 0xff);
			bufferout[2] = (byte)(crc32 >> 16 & 0xff);
			bufferout[3] = (byte)(crc32 >> 24 & 0xff);

			_sendDataParent(bufferout, bufferout.Length);

			return result;
		}

		//子から切断通知(Unityからのみ使用)
		public static void SendBackButton() {
			// Sends a 5-byte GAMECANCEL packet; no channel state is checked first.
			byte[] bufferout = new byte[5];

			bufferout[4] = (byte)CommHeaderID.GAMECANCEL;
			uint crc32 = MiscParam.CalcCrc32(bufferout, 4, 1);
			bufferout[0] = (byte)(crc32 & 0xff);
			bufferout[1] = (byte)(crc32 >> 8 & 0xff);
			bufferout[2] = (byte)(crc32 >> 16 & 0xff);
			bufferout[3] = (byte)(crc32 >> 24 & 0xff);

			_sendDataParent(bufferout, bufferout.Length);
		}

		//子でステージ数通知待ち/ステージ番号通知待ち
		public static int ChildStageSelectWait() {
			// Child poll during stage select, reading channel 1 with the picker and channel 0
			// otherwise. Returns -2 for cancel and the stage number for STAGESEL. For GAMESTART it
			// seeds UnityEngine.Random and returns the stage + 10. It returns -1 on disconnect or
			// too many bad packets, and 0 when nothing useful arrived.
			int result = 0;

			if(UsePicker) {
				if(_getBufferStatus(1) == (int)CommState.BUFFER_READY) {			//ステージ番号通知待ち
					int length = _getReceiveLength(1);
					byte[] buffer = _getReceiveBuffer(1);

					uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
					uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
					if(crc32 == calculatecrc) {
						switch((CommHeaderID)buffer[4]) {
							//ゲーム中止通知
							case CommHeaderID.GAMECANCEL:
								_finalizeComm();
								result = -2;
								break;
							//ステージ選択結果
							case CommHeaderID.STAGESEL:
								// STAGESEL carries the chosen stage in its one payload byte.
								result = buffer[5];
								break;
							case CommHeaderID.GAMESTART:					//FIX
								// Rebuilds the parent's seed from 4 little-endian bytes, so this
								// device's UnityEngine.Random starts from the same seed as the
								// parent's.
								int seed = buffer[5] + (buffer[6] << 8) + (buffer[7] << 16) + (buffer[8] << 24);
								UnityEngine.Random.seed = seed;
								// Adding 10 lets the caller tell a game start from a plain stage
								// choice; a GAMESTART for stage 3 returns 13.
								result = buffer[9] + 10;					//10を足してFie面の区別待ちやめる
								// The lockstep frame count starts from zero on both sides together
								// with the seed.
								syncCounter = 0;
								break;
							default:
								break;
						}
						retryCount = 0;
					} else {
						//リトライ通知の送信　※リトライは受信（親から）時だけ
						if(retryCount < RETRY_MAX) {
							CommSendRetryRequest(1);
						}
						else {
							//リトライ超過	※送信はタイムアウトだけ
							_finalizeComm();
							result = -1;
						}
					}
					// The buffer is kept when the result is negative, because in those cases the
					// session has just been finalized.
					if(result >= 0) {
						_bufferReaded(1);
					}
				} else if(_getBufferStatus(1) == (int)CommState.DISCONNECTED) {
					_finalizeComm();
					result = -1;											//切断
				}
			} else {
				// Same handling as the picker branch, on channel 0 as used in the search mode.
				if(_getBufferStatus(0) == (int)CommState.BUFFER_READY) {			//ステージ番号通知待ち
					int length = _getReceiveLength(0);
					byte[] buffer = _getReceiveBuffer(0);

					uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
					uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
					if(crc32 == calculatecrc) {
						switch((CommHeaderID)buffer[4]) {
							//ゲーム中止通知
							case CommHeaderID.GAMECANCEL:
								_finalizeComm();
								result = -2;
								break;
							//ステージ選択結果
							case CommHeaderID.STAGESEL:
								result = buffer[5];
								break;
							case CommHeaderID.GAMESTART:					//FIX
								int seed = buffer[5] + (buffer[6] << 8) + (buffer[7] << 16) + (buffer[8] << 24);
								UnityEngine.Random.seed = seed;
								result = buffer[9] + 10;					//10を足してFie面の区別待ちやめる
								syncCounter = 0;
								break;
							default:
								break;
						}
						retryCount = 0;
					} else {
						//リトライ通知の送信　※リトライは受信（親から）時だけ
						if(retryCount < RETRY_MAX) {
							CommSendRetryRequest(0);
						}
						else {
							//リトライ超過	※送信はタイムアウトだけ
							_finalizeComm();
							result = -1;
						}
					}
					if(result >= 0) {
						_bufferReaded(0);
					}
				} else if(_getBufferStatus(0) == (int)CommState.DISCONNECTED) {
					_finalizeComm();
					result = -1;											//切断
				}
			}

			return result;
		}

		//ゲーム開始通知と乱数シードのタイムスタンプを駆使したSync
		public static bool SendGameStart(int stagenumber) {
			// Parent side of the game start. After checking channels 1-3 as the other senders do,
			// it sends a 10-byte GAMESTART with the current seed and stage. It then resets the
			// lockstep counters.
			bool result = true;

			for(int i = 1; i < 4; i++) {
				if(_getBufferStatus(i) == 0) {
					_finalizeComm();
					return false;
				}
			}

			byte[] bufferout = new byte[10];

			bufferout[4] = (byte)CommHeaderID.GAMESTART;
			// The seed is read, not set, so the parent keeps its own random state and children
			// copy it.
			int seed = UnityEngine.Random.seed;			//初期値
			bufferout[5] = (byte)(seed & 0xff);
			bufferout[6] = (byte)((seed >> 8) & 0xff);
			bufferout[7] = (byte)((seed >> 16) & 0xff);
			bufferout[8] = (byte)((seed >> 24) & 0xff);
			// The stage number is cut to its low 8 bits.
			bufferout[9] = (byte)(stagenumber & 0xff);
			uint crc32 = MiscParam.CalcCrc32(bufferout, 4, 6);
			bufferout[0] = (byte)(crc32 & 0xff);
			bufferout[1] = (byte)(crc32 >> 8 & 0xff);
			bufferout[2] = (byte)(crc32 >> 16 & 0xff);
			bufferout[3] = (byte)(crc32 >> 24 & 0xff);

			_sendDataParent(bufferout, bufferout.Length);

			// Frame 0 is the first one ParentSendKey waits for.
			syncCounter = 0;
			// Marks every child as not yet synced for frame 0.
			for(int i = 0; i < 4; i++) {
				playerSyncCounter[i] = -1;								//初期化
			}

			return result;
		}


		//リトライ要求が無いか確認する
		public static bool ParentCheckRetry() {
			// Parent poll over channels 1-3 that answers resend requests with _sendDataRetry. It
			// returns false after closing on a disconnect or when bad packets exceed the limit,
			// and true otherwise.
			bool result = true;

			for(int i = 1; i < 4; i++) {
				//まず受信（c++からだとナンセンス…送信はデータを取りに来る）
				//送信結果はデフォレベルで分からない
				if(_getBufferStatus(i) == (int)CommState.BUFFER_READY) {
					int length = _getReceiveLength(i);
					byte[] buffer = _getReceiveBuffer(i);

					uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
					uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
					if(crc32 == calculatecrc) {
						//親からの送信連打
						if(buffer[4] == (byte)CommHeaderID.RETRYREQ) {
							// The plugin resends the last packet on that channel.
							_sendDataRetry(i);		//親側で実施
							retryCount = 0;
						}
					} else {
						// A corrupted packet is answered the same way; this branch leaves
						// retryCount unchanged.
						if(retryCount < RETRY_MAX) {
							_sendDataRetry(i);
						} else {
							_finalizeComm();
							return false;
						}
					}
					_bufferReaded(i);
				} else if(_getBufferStatus(i) == (int)CommState.DISCONNECTED) {
					_finalizeComm();					//切断
					return false;
				}
			}

			return result;
		}

		//ゲーム開始通知受け取りチェック
		public static int CheckAck() {
			// Reads channel 1 and returns 1 only for a valid DATA_ACK, -1 after closing on
			// disconnect, and 0 otherwise; any other valid packet is discarded.
			int result = 0;

			if(_getBufferStatus(1) == (int)CommState.BUFFER_READY) {
				int length = _getReceiveLength(1);
				byte[] buffer = _getReceiveBuffer(1);

				uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
				uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
				if(crc32 == calculatecrc) {
					if(buffer[4] == (byte)CommHeaderID.DATA_ACK) {			//AckとstageIinは一緒でよい★
						result = 1;
					}
				}

				_bufferReaded(1);
			}
			else if(_getBufferStatus(1) == (int)CommState.DISCONNECTED) {
				_finalizeComm();					//切断
				result = -1;
			}

			return result;
		}

		//ステージ全体選択の段階の通知打ち切りを検出(Android版)
		public static int CheckStageSelIn() {
			// Reads channel 1 and returns 1 for a valid STAGESEL_I, -1 after closing on
			// disconnect, and 0 otherwise.
			int result = 0;

			if(_getBufferStatus(1) == (int)CommState.BUFFER_READY) {
				int length = _getReceiveLength(1);
				byte[] buffer = _getReceiveBuffer(1);

				uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
				uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
				if(crc32 == calculatecrc) {
					if(buffer[4] == (byte)CommHeaderID.STAGESEL_I) {		//キャンセル機能は継続(Ack返している所から実施する)
						result = 1;
					}
				}

				_bufferReaded(1);
			}
			else if(_getBufferStatus(1) == (int)CommState.DISCONNECTED) {
				_finalizeComm();					//切断
				result = -1;
			}

			return result;
		}

		//親がキー情報を送る
		public static int ParentSendKey(int timeoutcount) {
			// Parent half of the lockstep. It gathers frame syncCounter from every child into
			// touchstock, and once all have arrived copies them to touchdata and broadcasts one
			// KEYDATA_PARENT packet. It returns 1 when a frame was sent and 0 while waiting. It
			// returns -1 after closing on disconnect or too many bad packets. timeoutcount drives
			// how often stalled children are asked to resend.
			int result = 0;
			if(UsePicker) {
				bool iscontinue = true;

				//__ 配列呼んでるのを、先にまとめて見る
				//全キーチェック
				int keynum = 1;									//0は親
				// Child slots are 1 to playerNum - 1 and slot i is channel i in the picker mode.
				// keynum starts at 1 because the parent's own key in slot 0 is always ready.
				for(int i = 1; i < playerNum; i++) {
					// Only children that have not yet delivered this frame are read for keys.
					if(playerSyncCounter[i] != syncCounter) {
						CommState state = (CommState)_getBufferStatus(i);		//_↓
						if(state == CommState.BUFFER_READY) {
							byte[] buffer = _getReceiveBuffer(i);
							int length = _getReceiveLength(i);

							//カウンターが一致するか
							uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
							uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
							if(crc32 == calculatecrc) {
								// A child key packet must hold 12 bytes: checksum, header, 4-byte
								// frame number and a 3-byte packed touch.
								if(buffer[4] == (byte)CommHeaderID.KEYDATA_CHILD && length >= 12) {
									uint ucounter = (uint)((uint)buffer[5] + ((uint)buffer[6] << 8) + ((uint)buffer[7] << 16) + ((uint)buffer[8] << 24));
									// The touch is 3 bytes little-endian, i.e. the 21 bits
									// TouchState.Pack produces.
									uint utdata = (uint)((uint)buffer[9] + ((uint)buffer[10] << 8) + ((uint)buffer[11] << 16));
									// Only a packet for the current frame is accepted; an older or
									// newer frame number leaves the child pending.
									if(ucounter == syncCounter) {
										touchstock[i].DePack(utdata);
										playerSyncCounter[i] = (int)ucounter;
										retryCount = 0;
									} else {
										//停止していたら再度送信要求する
										if(timeoutcount%30 == 0) {
											// Resend requests are rate-limited to calls where
											// timeoutcount is a multiple of 30, e.g. 0, 30, 60.
											_sendDataRetry(i);
										}
									}
								} else if(buffer[4] == (byte)CommHeaderID.RETRYREQ) {
									//リトライパケット処理
									_sendDataRetry(i);		//親側で実施
								}
								// Any packet with a good checksum clears the failure count, even
								// one that did not deliver this frame.
								retryCount = 0;
							} else {
								//リトライ通知の送信　※リトライは受信（親から）時だけ
								if(retryCount < RETRY_MAX) {
									// A corrupted packet asks the child to resend, until RETRY_MAX
									// is exceeded.
									CommSendRetryRequest(i);
								}
								else {
									//リトライ超過	※送信はタイムアウトだけ
									_finalizeComm();
									return -1;
								}
							}
							_bufferReaded(i);
						} else if(state == CommState.DISCONNECTED) {
							_finalizeComm();
							return -1;								//切断
						} else {
							//_↑　これで見るとBufferNull,NotUsedということになるが、
							//NotUsedは状態が落ち着かないと起きないものなのでNullになるのでここは
							//止まっているのと同じである！mod_iosの仕様がよく分かる:-)
							//だいたい再要求が効いてくるのもこの辺りからでいいのでは(｀・ω・´)★

							//停止していたら再度送信要求する
							if(timeoutcount%30 == 0) {
								_sendDataRetry(i);
							}
						}
					} else {
						// A child that already delivered this frame still has extra packets
						// drained and its disconnect watched.
						CommState state = (CommState)_getBufferStatus(i);
						if(state == CommState.BUFFER_READY) {
							_bufferReaded(i);
						} else if(state == CommState.DISCONNECTED) {
							_finalizeComm();
							return -1;								//切断
						}
					}

					// Counts children now synced for this frame, whether they were synced before
					// or just now.
					if(playerSyncCounter[i] == syncCounter) {
						keynum++;
					}
				}
				//キーが全部そろってなかったらパスする★
				if(keynum == playerNum) {
					// All players are present. Example: playerNum 3 needs keynum 3, the parent
					// plus two synced children.
					iscontinue = true;
					//GetReceiveが呼べていない配列は無視するとして
					//キー情報をキーに送る
					for(int i = 0; i < playerNum; i++) {
						// Slot 0 holds the parent's own key set through SetTouchkey.
						touchdata[i].Copy(touchstock[i]);
					}
				} else {
					iscontinue = false;
				}

				//キーを全体に送信いたす
				if(iscontinue) {
					// Layout is 9 bytes of checksum, header and frame number, then 3 bytes per
					// player in slot order. Example: 3 players gives 18 bytes with the checksum
					// over the last 14.
					byte[] buffer = new byte[9 + 3 * playerNum];
					buffer[4] = (byte)CommHeaderID.KEYDATA_PARENT;
					buffer[5] = (byte)(syncCounter & 0xff);
					buffer[6] = (byte)((syncCounter >> 8) & 0xff);
					buffer[7] = (byte)((syncCounter >> 16) & 0xff);
					buffer[8] = (byte)((syncCounter >> 24) & 0xff);
					
					for(int i = 0; i < playerNum; i++) {
						uint data = touchdata[i].Pack();
						buffer[9 + i * 3 + 0] = (byte)(data & 0xff);
						buffer[9 + i * 3 + 1] = (byte)((data >> 8) & 0xff);
						buffer[9 + i * 3 + 2] = (byte)((data >> 16) & 0xff);
					}
					uint crc32 = MiscParam.CalcCrc32(buffer, 4, 5 + 3 * playerNum);
					buffer[0] = (byte)(crc32 & 0xff);
					buffer[1] = (byte)(crc32 >> 8 & 0xff);
					buffer[2] = (byte)(crc32 >> 16 & 0xff);
					buffer[3] = (byte)(crc32 >> 24 & 0xff);
					_sendDataKey(buffer, buffer.Length);

					// Moving to the next frame makes every child pending again, because their
					// playerSyncCounter now trails syncCounter.
					syncCounter++;
					result = 1;
				}
			} else {
				// Same lockstep as the picker branch, except child slot i is reached through
				// channel idconv[i].
				bool iscontinue = true;

				//__ 配列呼んでるのを、先にまとめて見る
				//全キーチェック
				int keynum = 1;									//0は親
				for(int i = 1; i < playerNum; i++) {
					if(playerSyncCounter[i] != syncCounter) {
						// idconv[i] turns the player slot into the plugin channel that child
						// joined on.
						CommState state = (CommState)_getBufferStatus(idconv[i]);		//_↓
						if(state == CommState.BUFFER_READY) {
							byte[] buffer = _getReceiveBuffer(idconv[i]);
							int length = _getReceiveLength(idconv[i]);

							//カウンターが一致するか
							uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
							uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
							if(crc32 == calculatecrc) {
								if(buffer[4] == (byte)CommHeaderID.KEYDATA_CHILD && length >= 12) {
									uint ucounter = (uint)((uint)buffer[5] + ((uint)buffer[6] << 8) + ((uint)buffer[7] << 16) + ((uint)buffer[8] << 24));
									uint utdata = (uint)((uint)buffer[9] + ((uint)buffer[10] << 8) + ((uint)buffer[11] << 16));
									if(ucounter == syncCounter) {
										// Stock and sync arrays stay indexed by player slot; only
										// the plugin calls use the channel number.
										touchstock[i].DePack(utdata);
										playerSyncCounter[i] = (int)ucounter;
										retryCount = 0;
									} else {
										//停止していたら再度送信要求する
										if(timeoutcount%30 == 0) {
											_sendDataRetry(idconv[i]);
										}
									}
								} else if(buffer[4] == (byte)CommHeaderID.RETRYREQ) {
									//リトライパケット処理
									_sendDataRetry(idconv[i]);		//親側で実施
								}
								retryCount = 0;
							} else {
								//リトライ通知の送信　※リトライは受信（親から）時だけ
								if(retryCount < RETRY_MAX) {
									CommSendRetryRequest(idconv[i]);
								}
								else {
									//リトライ超過	※送信はタイムアウトだけ
									_finalizeComm();
									return -1;
								}
							}
							_bufferReaded(idconv[i]);
						} else if(state == CommState.DISCONNECTED) {
							_finalizeComm();
							return -1;								//切断
						} else {
							//_↑　これで見るとBufferNull,NotUsedということになるが、
							//NotUsedは状態が落ち着かないと起きないものなのでNullになるのでここは
							//止まっているのと同じである！mod_iosの仕様がよく分かる:-)
							//だいたい再要求が効いてくるのもこの辺りからでいいのでは(｀・ω・´)★

							//停止していたら再度送信要求する
							if(timeoutcount%30 == 0) {
								_sendDataRetry(idconv[i]);
							}
						}
					} else {
						CommState state = (CommState)_getBufferStatus(idconv[i]);
						if(state == CommState.BUFFER_READY) {
							_bufferReaded(idconv[i]);
						} else if(state == CommState.DISCONNECTED) {
							_finalizeComm();
							return -1;								//切断
						}
					}

					if(playerSyncCounter[i] == syncCounter) {
						keynum++;
					}
				}
				//キーが全部そろってなかったらパスする★
				if(keynum == playerNum) {
					iscontinue = true;
					//GetReceiveが呼べていない配列は無視するとして
					//キー情報をキーに送る
					for(int i = 0; i < playerNum; i++) {
						touchdata[i].Copy(touchstock[i]);
					}
				} else {
					iscontinue = false;
				}

				//キーを全体に送信いたす
				if(iscontinue) {
					// Same broadcast packet as the picker branch: 9 + 3 * playerNum bytes.
					byte[] buffer = new byte[9 + 3 * playerNum];
					buffer[4] = (byte)CommHeaderID.KEYDATA_PARENT;
					buffer[5] = (byte)(syncCounter & 0xff);
					buffer[6] = (byte)((syncCounter >> 8) & 0xff);
					buffer[7] = (byte)((syncCounter >> 16) & 0xff);
					buffer[8] = (byte)((syncCounter >> 24) & 0xff);
					
					for(int i = 0; i < playerNum; i++) {
						uint data = touchdata[i].Pack();
						buffer[9 + i * 3 + 0] = (byte)(data & 0xff);
						buffer[9 + i * 3 + 1] = (byte)((data >> 8) & 0xff);
						buffer[9 + i * 3 + 2] = (byte)((data >> 16) & 0xff);
					}
					uint crc32 = MiscParam.CalcCrc32(buffer, 4, 5 + 3 * playerNum);
					buffer[0] = (byte)(crc32 & 0xff);
					buffer[1] = (byte)(crc32 >> 8 & 0xff);
					buffer[2] = (byte)(crc32 >> 16 & 0xff);
					buffer[3] = (byte)(crc32 >> 24 & 0xff);
					_sendDataKey(buffer, buffer.Length);

					syncCounter++;
					result = 1;
				}
			}

			return result;
		}


		//子がキー情報を送る
		public static void ChildSendKeyFirst() {
			// Sends the child's key for the current frame (0 right after GAMESTART) without
			// waiting for the parent. The parent emits nothing until every child has sent frame 0,
			// so this call must come before the ChildSendKey loop.
			byte[] bufferout = new byte[12];
			bufferout[4] = (byte)CommHeaderID.KEYDATA_CHILD;
			bufferout[5] = (byte)(syncCounter & 0xff);
			bufferout[6] = (byte)((syncCounter >> 8) & 0xff);
			bufferout[7] = (byte)((syncCounter >> 16) & 0xff);
			bufferout[8] = (byte)((syncCounter >> 24) & 0xff);
			// Slot 0 of touchstock is always this device's outgoing key, set through SetTouchkey.
			uint data = touchstock[0].Pack();
			bufferout[9] = (byte)(data & 0xff);
			bufferout[10] = (byte)((data >> 8) & 0xff);
			bufferout[11] = (byte)((data >> 16) & 0xff);

			// The checksum covers the 8 bytes after the checksum field.
			uint outcrc32 = MiscParam.CalcCrc32(bufferout, 4, bufferout.Length - 4);
			bufferout[0] = (byte)(outcrc32 & 0xff);
			bufferout[1] = (byte)(outcrc32 >> 8 & 0xff);
			bufferout[2] = (byte)(outcrc32 >> 16 & 0xff);
			bufferout[3] = (byte)(outcrc32 >> 24 & 0xff);

			_sendDataChild(bufferout, bufferout.Length);
		}

		//子がキー情報を送る
		public static int ChildSendKey(int timeoutcount) {
			// Child half of the lockstep, on channel 1 with the picker and channel 0 otherwise.
			// When the parent's packet for frame syncCounter arrives, all players' touches go into
			// touchdata, the counter advances and this device's key for the next frame is sent. It
			// returns 1 then, 2 on ENDINGSEL, -1 on disconnect or too many bad packets, and 0
			// otherwise.
			int result = 0;
			if(UsePicker) {
				CommState state = (CommState)_getBufferStatus(1);
				if(state == CommState.BUFFER_READY) {
					byte[] buffer = _getReceiveBuffer(1);
					int length = _getReceiveLength(1);

					uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
					uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
					if(crc32 == calculatecrc) {
						// The packet must hold 3 bytes for every player this device knows of, so a
						// shorter one is ignored.
						if(buffer[4] == (byte)CommHeaderID.KEYDATA_PARENT && length >= 9 + 3 * playerNum) {
							uint ucounter = (uint)((uint)buffer[5] + ((uint)buffer[6] << 8) + ((uint)buffer[7] << 16) + ((uint)buffer[8] << 24));
							// Example: with syncCounter 4, a parent packet for frame 4 is applied
							// and the child then sends its key tagged 5; a packet tagged 3 is a
							// repeat and only triggers a rate-limited resend.
							if(ucounter == syncCounter) {
								for(int i = 0; i < playerNum; i++) {
									int recoffset = 9 + i * 3;
									// Player i's touch sits at offset 9 + 3 * i, e.g. bytes 15-17
									// for player 2.
									uint utdata = (uint)((uint)buffer[recoffset] + ((uint)buffer[recoffset + 1] << 8) + ((uint)buffer[recoffset + 2] << 16));
									touchdata[i].DePack(utdata);
								}
								result = 1;				//結果が返却された
								// The counter advances before the reply is built, so the reply
								// carries the next frame's number.
								syncCounter++;
								byte[] bufferout = new byte[12];
								bufferout[4] = (byte)CommHeaderID.KEYDATA_CHILD;
								bufferout[5] = (byte)(syncCounter & 0xff);
								bufferout[6] = (byte)((syncCounter >> 8) & 0xff);
								bufferout[7] = (byte)((syncCounter >> 16) & 0xff);
								bufferout[8] = (byte)((syncCounter >> 24) & 0xff);
								uint data = touchstock[0].Pack();
								bufferout[9] = (byte)(data & 0xff);
								bufferout[10] = (byte)((data >> 8) & 0xff);
								bufferout[11] = (byte)((data >> 16) & 0xff);
	
								uint outcrc32 = MiscParam.CalcCrc32(bufferout, 4, bufferout.Length - 4);
								bufferout[0] = (byte)(outcrc32 & 0xff);
								bufferout[1] = (byte)(outcrc32 >> 8 & 0xff);
								bufferout[2] = (byte)(outcrc32 >> 16 & 0xff);
								bufferout[3] = (byte)(outcrc32 >> 24 & 0xff);
	
								_sendDataChild(bufferout, bufferout.Length);
							} else {
								//停止していたら再度送信要求する
								if(timeoutcount%30 == 0) {
									_sendDataRetry(1);
								}
							}
						} else if(buffer[4] == (byte)CommHeaderID.RETRYREQ) {
							//リトライパケット処理
							_sendDataRetry(1);		//子側で実施
						} else if(buffer[4] == (byte)CommHeaderID.ENDINGSEL) {
							// ENDINGSEL ends the lockstep; 2 tells the caller to move to the end
							// menu.
							result = 2;				//結果が返却された
						}
						retryCount = 0;
					} else {
						//リトライ通知の送信　※リトライは受信（親から）時だけ
						if(retryCount < RETRY_MAX) {
							// A corrupted packet asks the parent to resend, until RETRY_MAX is
							// exceeded.
							CommSendRetryRequest(1);
						}
						else {
							//リトライ超過	※送信はタイムアウトだけ
							_finalizeComm();
							return -1;
						}
					}
					_bufferReaded(1);
				} else if(state == CommState.DISCONNECTED) {
					_finalizeComm();
					return -1;				//切断
				} else {
					//停止していたら再度送信要求する
					if(timeoutcount%30 == 0) {
						// With no packet waiting, the last packet is resent every 30th call so a
						// lost key does not stall both sides.
						_sendDataRetry(1);
					}
				}
			} else {
				// Same handling as the picker branch, on channel 0.
				CommState state = (CommState)_getBufferStatus(0);
				if(state == CommState.BUFFER_READY) {
					byte[] buffer = _getReceiveBuffer(0);
					int length = _getReceiveLength(0);

					uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
					uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
					if(crc32 == calculatecrc) {
						if(buffer[4] == (byte)CommHeaderID.KEYDATA_PARENT && length >= 9 + 3 * playerNum) {
							uint ucounter = (uint)((uint)buffer[5] + ((uint)buffer[6] << 8) + ((uint)buffer[7] << 16) + ((uint)buffer[8] << 24));
							if(ucounter == syncCounter) {
								for(int i = 0; i < playerNum; i++) {
									int recoffset = 9 + i * 3;
									uint utdata = (uint)((uint)buffer[recoffset] + ((uint)buffer[recoffset + 1] << 8) + ((uint)buffer[recoffset + 2] << 16));
									touchdata[i].DePack(utdata);
								}
								result = 1;				//結果が返却された
								syncCounter++;
								byte[] bufferout = new byte[12];
								bufferout[4] = (byte)CommHeaderID.KEYDATA_CHILD;
								bufferout[5] = (byte)(syncCounter & 0xff);
								bufferout[6] = (byte)((syncCounter >> 8) & 0xff);
								bufferout[7] = (byte)((syncCounter >> 16) & 0xff);
								bufferout[8] = (byte)((syncCounter >> 24) & 0xff);
								uint data = touchstock[0].Pack();
								bufferout[9] = (byte)(data & 0xff);
								bufferout[10] = (byte)((data >> 8) & 0xff);
								bufferout[11] = (byte)((data >> 16) & 0xff);
	
								uint outcrc32 = MiscParam.CalcCrc32(bufferout, 4, bufferout.Length - 4);
								bufferout[0] = (byte)(outcrc32 & 0xff);
								bufferout[1] = (byte)(outcrc32 >> 8 & 0xff);
								bufferout[2] = (byte)(outcrc32 >> 16 & 0xff);
								bufferout[3] = (byte)(outcrc32 >> 24 & 0xff);
	
								_sendDataChild(bufferout, bufferout.Length);
							} else {
								//停止していたら再度送信要求する
								if(timeoutcount%30 == 0) {
									_sendDataRetry(0);
								}
							}
						} else if(buffer[4] == (byte)CommHeaderID.RETRYREQ) {
							//リトライパケット処理
							_sendDataRetry(0);		//子側で実施
						} else if(buffer[4] == (byte)CommHeaderID.ENDINGSEL) {
							result = 2;				//結果が返却された
						}
						retryCount = 0;
					} else {
						//リトライ通知の送信　※リトライは受信（親から）時だけ
						if(retryCount < RETRY_MAX) {
							CommSendRetryRequest(0);
						}
						else {
							//リトライ超過	※送信はタイムアウトだけ
							_finalizeComm();
							return -1;
						}
					}
					_bufferReaded(0);
				} else if(state == CommState.DISCONNECTED) {
					_finalizeComm();
					return -1;				//切断
				} else {
					//停止していたら再度送信要求する
					if(timeoutcount%30 == 0) {
						_sendDataRetry(0);
					}
				}
			}

			return result;
		}


		//キー情報を取る
		public static TouchState gettouch(int iplayer) {
			// Returns the stored object itself for a valid slot, so changes by the caller alter
			// the shared frame data. An out-of-range slot gets a fresh untouched state.
			if(iplayer >= 0 && iplayer < playerNum) {
				return touchdata[iplayer];
			}
			return new TouchState();
		}

		//キーをセットする
		public static void SetTouchkey(TouchState itouch) {
			// Copies the value, so the caller may reuse its own object; the copy is what the next
			// key packet sends.
			touchstock[0].Copy(itouch);
		}


		//親がゲーム続行通知(true)ゲーム終了通知(false)を送る(EndingSelWait()時)
		public static bool ParentSendEndMenuSelect(bool isContinue) {
			// Checks each child slot's channel (i with the picker, idconv[i] otherwise) and closes
			// on a DISCONNECTED one. It then sends a 5-byte GAMECONTINUE when isContinue is true
			// and a GAMEEXIT when it is false.
			bool result = true;

			for(int i = 1; i < playerNum; i++) {
				if(_getBufferStatus(UsePicker ? i : idconv[i]) == 0) {
					_finalizeComm();
					return false;
				}
			}

			byte[] bufferout = new byte[5];
			if(isContinue) {
				bufferout[4] = (byte)CommHeaderID.GAMECONTINUE;
			} else {
				bufferout[4] = (byte)CommHeaderID.GAMEEXIT;
			}
			uint crc32 = MiscParam.CalcCrc32(bufferout, 4, 1);
			bufferout[0] = (byte)(crc32 & 0xff);
			bufferout[1] = (byte)(crc32 >> 8 & 0xff);
			bufferout[2] = (byte)(crc32 >> 16 & 0xff);
			bufferout[3] = (byte)(crc32 >> 24 & 0xff);

			_sendDataParent(bufferout, bufferout.Length);

			return result;
		}

		//子がゲーム続行(2)ゲーム終了(1)中断(-2)を送る(EndingSelWait()時)
		//結果報告(1)切断(-1)
		public static int ChildWaitEndMenuSelect() {
			// Child poll after the game: reads channel 1 with the picker and channel 0 otherwise.
			// Returns 2 for GAMECONTINUE and 1 for GAMEEXIT, which also closes the session. It
			// returns -1 on disconnect or too many bad packets and 0 otherwise.
			int result = 0;
			if(UsePicker) {
				if(_getBufferStatus(1) == (int)CommState.BUFFER_READY) {
					int length = _getReceiveLength(1);
					byte[] buffer = _getReceiveBuffer(1);

					uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
					uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
					if(crc32 == calculatecrc) {
						if(buffer[4] == (byte)CommHeaderID.GAMECONTINUE) {
							result = 2;
						} else if(buffer[4] == (byte)CommHeaderID.GAMEEXIT) {
							_finalizeComm();
							// Returns without releasing the buffer because the session was just
							// finalized.
							return 1;
						}
						retryCount = 0;
					} else {
						//リトライ通知の送信　※リトライは受信（親から）時だけ
						if(retryCount < RETRY_MAX) {
							CommSendRetryRequest(1);
						}
						else {
							//リトライ超過	※送信はタイムアウトだけ
							_finalizeComm();
							return -1;
						}
					}
					// The buffer is released for continue packets and for any other packet read
					// here.
					_bufferReaded(1);
				} else if(_getBufferStatus(1) == (int)CommState.DISCONNECTED) {
					_finalizeComm();
					return -1;				//切断
				}
			} else {
				if(_getBufferStatus(0) == (int)CommState.BUFFER_READY) {
					int length = _getReceiveLength(0);
					byte[] buffer = _getReceiveBuffer(0);

					uint crc32 = (uint)((uint)buffer[0] + ((uint)buffer[1] << 8) + ((uint)buffer[2] << 16) + ((uint)buffer[3] << 24));
					uint calculatecrc = MiscParam.CalcCrc32(buffer, 4, length - 4);
					if(crc32 == calculatecrc) {
						if(buffer[4] == (byte)CommHeaderID.GAMECONTINUE) {
							result = 2;
						} else if(buffer[4] == (byte)CommHeaderID.GAMEEXIT) {
							_finalizeComm();
							return 1;
						}
						retryCount = 0;
					} else {
						//リトライ通知の送信　※リトライは受信（親から）時だけ
						if(retryCount < RETRY_MAX) {
							CommSendRetryRequest(0);
						}
						else {
							//リトライ超過	※送信はタイムアウトだけ
							_finalizeComm();
							return -1;
						}
					}
					_bufferReaded(0);
				} else if(_getBufferStatus(0) == (int)CommState.DISCONNECTED) {
					_finalizeComm();
					return -1;				//切断
				}
			}
			return result;
		}

	}
}
