/*
 * Writes one timestamped DEBUG line to the System.Diagnostics trace listeners.
 */
using System;
using System.Diagnostics;

namespace SmsService.Utils
{
    public static class Logger
    {
        public static void Debug(string message)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} DEBUG {1}", DateTime.Now, message));
        }
    }
}
