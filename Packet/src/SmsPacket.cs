/*
 * Encodes payloads into byte frames and decodes a received stream back into SmsDataPacket objects.
 * A frame is a seven-byte header (starter 'U', type, data length, order, part, total, header
 * checksum) followed, when data is present, by up to 56 data bytes and one data checksum byte.
 * GetPackets splits a payload into numbered parts, Desserialize scans a buffer for frames, and
 * MergePackets joins parts back together. Exceptions are caught and returned as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmsService.SmsServer
{
    public class SmsPacket
    {
        public const byte HeaderStarter = (byte)'U'; //0x55;
		public const int HeaderLength = 7;
		public const int MaxPacketSize = 64;
        public const int	IntervalBetweenPackets = 200;

        //Max Packet Size = 64 byte
        //Header Size = 7 byte + 1 byte data checksum
        //Data Size Max = 56 byte

		private const int	MaxDataSize = 56;
        /// <summary>
        /// Byte offsets of the header fields; data starts right after the header checksum.
        /// </summary>
        private const int	_position_HeaderStarter = 0;
        private const int	_position_PacketType = 1;
        private const int	_position_DataLength = 2;
        private const int	_position_PacketOrder = 3;
		private const int	_position_PacketPart = 4;
		private const int	_position_PacketTotal = 5;
        private const int	_position_HeaderCheckSum = 6;
        private const int	_position_Data = 7;

        /// <summary>
        /// Builds one frame for a payload of at most 56 bytes and returns null when it is longer; a
        /// null or empty payload yields a bare seven-byte header with no data checksum.
        /// </summary>
        public static byte[] GetPacket(byte pckOrder, byte pckType, byte part, byte total, byte[] data)
        {
            if ((data != null) && (data.Length > MaxDataSize))
            {
				return null;
			}

			try
			{
				byte[] header = new byte[HeaderLength];
				header [_position_HeaderStarter] = HeaderStarter;
				header [_position_PacketType] = pckType;
				header [_position_DataLength] = (byte)(data != null ? data.Length : 0);
				header [_position_PacketOrder] = pckOrder;
				header [_position_PacketPart] = part;
				header [_position_PacketTotal] = total;
				// The checksum slot is still zero here, so summing the whole header equals summing
				// its first six bytes, which Desserialize checks by passing excludeLast.
				header [_position_HeaderCheckSum] = CalcCheckSum(header, false);

				List<byte> packet = new List<byte>();

				packet.AddRange(header);

				if ((data != null) && (data.Length > 0))
				{
					byte dataCheckSum = CalcCheckSum (data, false);
					packet.AddRange (data);
					packet.Add (dataCheckSum);
				}

				return packet.ToArray();
			}
			catch(Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Round-trips a payload through Serialize and Desserialize to get its split parts as
		/// decoded objects; the consumed-byte count is discarded.
		/// </summary>
		public static List<SmsDataPacket> GetPacketCtrl(byte packetOrder, PacketType pckType, byte[] arr = null)
        {
			List<byte[]> packets = Serialize(packetOrder, pckType, arr);
            List<byte> allPacketBytes = new List<byte>();
            foreach (byte[] packet in packets)
            {
                allPacketBytes.AddRange(packet);
            }


			int proc = 0;
            List<SmsDataPacket> pckList = Desserialize(allPacketBytes.ToArray(), ref proc);
            return pckList;
        }

		public static List<byte[]> Serialize(byte packetOrder, PacketType pckType, byte[] arr = null)
		{
			return GetPackets((byte)pckType, packetOrder, arr);

		}
		/// <summary>
		/// Only ControlID, Type and Data are used; PacketPart and PacketTotal are recomputed by the
		/// split.
		/// </summary>
		public static List<byte[]> Serialize(SmsDataPacket packet)
        {
			return Serialize((byte)packet.ControlID, packet.Type,  packet.Data.ToArray());
        }

		private static List<byte[]> GetPackets(byte pckType, byte pckOrder, byte[] dataList)
		{
			try
			{
				List<byte> packetDataList = new List<byte>();
				if ((dataList != null) && (dataList.Length > 0))
				{
					packetDataList.AddRange(dataList);
				}
				List<byte[]> packetList = new List<byte[]>();

				// Part count rounds up: 120 bytes gives 120/56 = 2 with remainder 8, so 3 parts of
				// 56, 56 and 8 bytes; an empty payload still counts as one part.
				int pTotal = packetDataList.Count() / MaxDataSize;
				if (pTotal == 0)
				{
					pTotal = 1;
				}
				else
				{
					var rem = packetDataList.Count() % MaxDataSize;
					if (rem > 0) pTotal++;
				}

				int packetCount = 1;

				// A do-while, so an empty payload still emits one header-only frame.
				do
				{
					int crPacketDataSize = packetDataList.Count() > MaxDataSize ? MaxDataSize : packetDataList.Count();
					byte[] dataPart = new byte[crPacketDataSize];
					Array.ConstrainedCopy(packetDataList.ToArray(), 0, dataPart, 0, crPacketDataSize);
					packetDataList.RemoveRange(0, crPacketDataSize);

					byte[] header = new byte[HeaderLength];
					header[_position_HeaderStarter] = HeaderStarter;
					header[_position_PacketType] = pckType;
					header[_position_DataLength] = (byte)crPacketDataSize;
					header[_position_PacketOrder] = pckOrder;
					header[_position_PacketPart] = (byte)packetCount;
					header[_position_PacketTotal] = (byte)pTotal;
					header[_position_HeaderCheckSum] = CalcCheckSum(header, false);

					List<byte> packet = new List<byte>();

					packet.AddRange(header);

					if (crPacketDataSize > 0)
					{
						byte dataCheckSum = CalcCheckSum(dataPart, false);
						packet.AddRange(dataPart);
						packet.Add(dataCheckSum);
					}

					packetCount++;

					packetList.Add(packet.ToArray());

				} while
				(packetDataList.Any());

				return packetList;
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Adds to proc, without resetting it, the bytes it skips or consumes, so a caller can drop
		/// them from its buffer and keep an incomplete trailing frame for the next read. Returns
		/// null for a null array or one shorter than a header.
		/// </summary>
		public static List<SmsDataPacket> Desserialize(byte[] arr, ref int proc)
        {
            try
            {
                if ((arr != null) && (arr.Length >= HeaderLength))
                {
					List<byte> bArr = arr.ToList();
					List<SmsDataPacket> packetList = new List<SmsDataPacket>();

					while (bArr.Any())
                    {
                        // Bytes before a starter are skipped one at a time until the scan lands on
                        // a 'U'.
                        if (bArr[0] == HeaderStarter)
                        {
                            // A header not yet complete waits for more input, like a partial frame below.
                            if (bArr.Count < HeaderLength) break;

                            //Header Check
                            byte[] header = new byte[HeaderLength];
							Array.ConstrainedCopy(bArr.ToArray(), 0, header, 0, HeaderLength);
							if (CalcCheckSum(header, true) == header[_position_HeaderCheckSum])
                            {
                                SmsDataPacket pck = new SmsDataPacket();

                                byte dataLength = header[_position_DataLength];
								pck.ControlID = bArr[_position_PacketOrder];
								pck.PacketPart = bArr[_position_PacketPart];
								pck.PacketTotal = bArr[_position_PacketTotal];
								pck.Type = (PacketType)bArr[_position_PacketType];


								// A full frame is header, data and one checksum byte: with
								// dataLength 10 that needs 18 bytes.
								if ((dataLength > 0) && (bArr.Count >= (dataLength + HeaderLength + 1)))
                                {
                                    byte[] data = new byte[dataLength];
                                    Array.ConstrainedCopy(bArr.ToArray(), _position_Data, data, 0, dataLength);

                                    // On a data checksum mismatch the packet is still added, with
                                    // Data left empty.
                                    if (CalcCheckSum(data, false) == bArr[_position_Data + dataLength])
                                    {
                                        pck.Data = data.ToList();
									}
									packetList.Add(pck);
									// 8 is the header length plus the data checksum byte.
									bArr.RemoveRange(0, 8 + dataLength);
									proc += 8 + dataLength;
								}
                                else
                                {
                                    if (dataLength == 0)
                                    {
										packetList.Add(pck);
										bArr.RemoveRange(0, HeaderLength);
										proc += HeaderLength;
									}
                                    else
                                    {
                                        // The data has not all arrived, so the scan stops and
                                        // these bytes stay out of proc.
                                        break;
                                    }
                                }
                            }
                            else
                            {
								// A bad header checksum means this 'U' was not a frame start;
								// dropping one byte lets the scan try the next.
								bArr.RemoveAt(0);
								proc++;
							}
                        }
                        else
                        {
							bArr.RemoveAt(0);
							proc++;
						}
                    }

                    return packetList;

                }

                return null;
            }
            catch (Exception ex)
            {
                return null;  
            }
        }

		/// <summary>
		/// Joins parts into one packet per ControlID, in PacketPart order, only when a group holds
		/// as many entries as its first entry's PacketTotal; other groups are left out of the
		/// result.
		/// </summary>
		public static List<SmsDataPacket> MergePackets(List<SmsDataPacket> list)
		{
			try
			{
				List<SmsDataPacket> newList = new List<SmsDataPacket>();
				// Sorting before grouping keeps each group's parts ascending, since GroupBy keeps
				// source order within a group.
				list = list.OrderBy(t => t.PacketPart).ToList();
				var grpByPackOd = list.GroupBy(t => t.ControlID);
				foreach (var item in grpByPackOd)
				{
					int count = item.First().PacketTotal;
					if (count == item.Count())
					{
						SmsDataPacket packet = new SmsDataPacket();

						foreach (var list_item in item)
						{
							packet.Data.AddRange(list_item.Data);
							// The merged Type ends up as the type of the last part.
							packet.Type = list_item.Type;
						}
						packet.ControlID = item.Key;
						packet.PacketPart = 1;
						packet.PacketTotal = 1;
						

						newList.Add(packet);
					}
				}
				return newList;
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the two's complement of the byte sum truncated to a byte, so sum plus checksum
		/// is 0 mod 256: bytes 0x55, 0x02, 0x03 sum to 0x5A, giving 0xA6.
		/// </summary>
		private static byte CalcCheckSum(byte[] arr, bool excludeLast = false)
		{
			int sum = 0;
			for (int i = 0; i < arr.Length; i += 1)
			{
				if (!excludeLast || (i != (arr.Length - 1)))
				{
					sum += arr[i];
				}
			}

			sum = ~sum;
			sum = sum + 1;

			return (byte)sum;

		}
    }
}
