/*
 * Reads a stream from its current position to its end into a new byte array; the source stream is
 * left open.
 */
using System.IO;

namespace PELSANIA.RALSAVEL.Common.Base.Extensions
{
    public static class StreamExtensions
    {
        public static byte[] ToByteArray(this Stream stream)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
