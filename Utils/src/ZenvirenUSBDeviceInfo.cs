using System;

namespace SmsService.Utils
{
    /// <summary>
    /// Signal level (0-31) and error bits of the modem, as last read.
    /// </summary>
    [Serializable]
    public class ZenvirenUSBDeviceInfo
    {
        public int SignalIntesity;

        public int ErrorCode;
    }
}
