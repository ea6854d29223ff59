/*
 * Frames strings on a stream for the pipe exchange: each string goes out as a two-byte big-endian
 * byte count followed by its UTF-16 little-endian bytes, with no byte-order mark. WriteString and
 * ReadString mirror each other.
 */
using System;
using System.IO;
using System.Text;

namespace AlmeVik
{
    /// <summary>
    /// Reads and writes strings on a pipe stream: a two-byte big-endian length, then the string in
    /// UTF-16.
    /// </summary>
    public class StreamString
    {
        private readonly Stream ioStream;
        private readonly UnicodeEncoding streamEncoding;

        public StreamString(Stream ioStream)
        {
            this.ioStream = ioStream;
            streamEncoding = new UnicodeEncoding();
        }

        public string ReadString()
        {
            // The high byte comes first: bytes 0x01 and 0x2C give 256 + 44 = 300 bytes, which is
            // 150 characters. At end of stream ReadByte returns -1, so the length goes negative.
            int len = ioStream.ReadByte() * 256;
            len += ioStream.ReadByte();
            if (len < 0) throw new EndOfStreamException();
            byte[] inBuffer = new byte[len];
            int odczytano = 0;
            while (odczytano < len)
            {
                // Read may return fewer bytes than asked, so the loop repeats until the whole
                // count has arrived; 0 means the other end closed.
                int n = ioStream.Read(inBuffer, odczytano, len - odczytano);
                if (n <= 0) throw new EndOfStreamException();
                odczytano += n;
            }
            return streamEncoding.GetString(inBuffer);
        }

        public int WriteString(string outString)
        {
            byte[] outBuffer = streamEncoding.GetBytes(outString);
            int len = outBuffer.Length;
            // The count field holds at most 65535, so the bytes of a longer string are cut to that
            // many.
            if (len > UInt16.MaxValue) len = (int)UInt16.MaxValue;
            ioStream.WriteByte((byte)(len / 256));
            ioStream.WriteByte((byte)(len & 255));
            ioStream.Write(outBuffer, 0, len);
            ioStream.Flush();
            return outBuffer.Length + 2;
        }
    }
}
