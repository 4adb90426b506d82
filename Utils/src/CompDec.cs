/*
 * Turns text into GZip-compressed UTF-8 bytes and back again; Unzip reads exactly what Zip writes,
 * and the tests build the contact list for SendMessageCompacted with Zip.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace SmsService.Utils
{
    /// <summary>
    /// GZip of UTF-8 text, used to send long contact lists in one call.
    /// </summary>
    public static class CompDec
    {
        public static byte[] Zip(string text)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    gzip.Write(bytes, 0, bytes.Length);
                }
                // This runs only after the inner using has disposed the GZip stream, which writes
                // the last block and footer. MemoryStream.ToArray still returns the bytes even
                // though that dispose also closed the stream.
                return output.ToArray();
            }
        }

        public static string Unzip(byte[] data)
        {
            using (var gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
