/*
 * Codes written into the type byte of a frame header and cast back from it when decoding.
 */
namespace SmsService.SmsServer
{
    public enum PacketType : byte
    {
        Retransmit = 0x00,

		KeepAlive = 0x01,
		SendText = 0x02,
		SetNumPipe = 0x03,
		ReadStatus = 0x0A,

		ReadMessage = 0x82,
		ReadPipe = 0x83,
		ReadConfirmedIds = 0x84,
		ResetId = 0xFE,
		DiagMessage = 0xFC,
		ResetDevice = 0xFD,

        

    }
}
