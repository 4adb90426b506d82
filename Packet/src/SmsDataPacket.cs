/*
 * Holds one frame's fields and payload in decoded form; Serialize encodes it as a single frame
 * through SmsPacket.GetPacket.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmsService.SmsServer
{
    public class SmsDataPacket
    {
        public byte[] Serialize()
        {
            // Yields null when Data holds more than 56 bytes.
            return SmsPacket.GetPacket((byte)ControlID, (byte)Type, (byte)PacketPart, (byte)PacketTotal, Data.ToArray());
            
        }

        public int ControlID = 0;
        public PacketType Type = PacketType.Retransmit;

		public int PacketPart = 1;
        public int PacketTotal = 1;


        public List<byte> Data = new List<byte>();
    }
}
