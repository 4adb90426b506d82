/*
 * Checks the framing of SMS packet data. Serialize cuts a payload into frames that each carry a
 * checksummed header and checksummed data. Desserialize reads frames back out of a raw byte
 * stream, skips bytes it can't use and reports through its ref argument how far it got.
 * MergePackets rebuilds whole payloads from parts that arrive out of order.
 */
using System.Collections.Generic;
using System.Linq;
using SmsService.SmsServer;
using Xunit;

namespace SmsService.Tests
{
    public class SmsPacketTests
    {
        private static byte[] Data(int length)
        {
            // Byte i holds i cast to byte, so values wrap after 255. The tests can then compare
            // payloads position by position.
            return Enumerable.Range(0, length).Select(i => (byte)i).ToArray();
        }

        [Fact]
        public void SplitsDataInPartsOf56WithHeaderAndDataChecksums()
        {
            var frames = SmsPacket.Serialize(9, PacketType.SendText, Data(120));

            // 120 bytes become two full parts of 56 and one part of 8. Each frame adds a 7-byte
            // header and 1 trailing checksum, so the sizes are 64, 64 and 16.
            Assert.Equal(new[] { 64, 64, 16 }, frames.Select(f => f.Length));
            for (int i = 0; i < 3; i++)
            {
                var f = frames[i];
                // The header holds start byte 0x55, then 0x02 here for SendText, the data length
                // (frame length minus 8), the control id, the 1-based part number and the part
                // count.
                Assert.Equal(new byte[] { 0x55, 0x02, (byte)(f.Length - 8), 9, (byte)(i + 1), 3 }, f.Take(6));
                // Byte 6 is chosen so the first seven bytes add up to 0 modulo 256. The data bytes
                // together with the last byte follow the same rule.
                Assert.Equal(0, f.Take(7).Sum(b => b) & 0xFF);
                Assert.Equal(0, f.Skip(7).Sum(b => b) & 0xFF);
            }
            // A KeepAlive has no data, so its frame is only the 7-byte header with no data
            // checksum. Worked sum: 0x55+0x01+0+4+1+1 = 0x5C, and 0x5C+0xA4 = 0x100, which is 0
            // modulo 256.
            Assert.Equal(new byte[] { 0x55, 0x01, 0, 4, 1, 1, 0xA4 }, SmsPacket.Serialize(4, PacketType.KeepAlive)[0]);
        }

        [Fact]
        public void ResynchronisesAfterBadBytesAndBadHeader()
        {
            var frame = SmsPacket.Serialize(3, PacketType.ReadMessage, Data(10))[0];
            var badHeader = (byte[])frame.Clone();
            badHeader[6]++;
            // The stream is a stray 0x01, a lone 0x55 followed by a header whose checksum is off
            // by one, and then a good frame. The reader has to slide past both false starts to
            // find the real frame.
            var input = new byte[] { 0x01, 0x55 }.Concat(badHeader.Take(7)).Concat(frame).ToArray();

            int proc = 0;
            var parts = SmsPacket.Desserialize(input, ref proc);

            Assert.Single(parts);
            Assert.Equal(PacketType.ReadMessage, parts[0].Type);
            Assert.Equal(Data(10), parts[0].Data);
            // proc reaching the end shows that the skipped bytes also count as consumed.
            Assert.Equal(input.Length, proc);
        }

        [Fact]
        public void PartialFrameOrHeaderIsLeftForTheNextRead()
        {
            var frames = SmsPacket.Serialize(5, PacketType.ReadMessage, Data(120));

            // Cut 3 leaves only part of the second header. Cut 30 gives a full header but short
            // data. In both cases proc stops after the first frame, so the partial bytes are read
            // again once more arrive.
            foreach (int cut in new[] { 3, 30 })
            {
                var input = frames[0].Concat(frames[1].Take(cut)).ToArray();
                int proc = 0;
                var parts = SmsPacket.Desserialize(input, ref proc);

                Assert.Single(parts);
                Assert.Equal(frames[0].Length, proc);
            }
        }

        [Fact]
        public void MergesCompleteGroupsInPartOrderAndDropsIncompleteOnes()
        {
            var a = SmsPacket.GetPacketCtrl(1, PacketType.ReadMessage, Data(100));
            var b = SmsPacket.GetPacketCtrl(2, PacketType.ReadMessage, Data(100));
            // Packet a gives both of its parts (56 + 44 bytes) in reverse order, while b gives
            // only its first. b's group is dropped and a's parts are joined by part number.
            var list = new List<SmsDataPacket> { a[1], b[0], a[0] };

            var merged = SmsPacket.MergePackets(list);

            Assert.Single(merged);
            Assert.Equal(1, merged[0].ControlID);
            Assert.Equal(Data(100), merged[0].Data);
        }
    }
}
