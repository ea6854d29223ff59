/*
 * Converts a decimal to the 16 bytes of its four Decimal.GetBits integers and back, using the
 * running machine's byte order.
 */
using System;

namespace PELSANIA.RALSAVEL.RD.Base
{
    public static class DecimalExtensions
    {
        [System.Diagnostics.DebuggerStepThrough]
        public static Byte[] GetBytes(this Decimal value)
        {
            var bits = Decimal.GetBits(value);
            var bytes = new byte[bits.Length * 4];
            Buffer.BlockCopy(bits, 0, bytes, 0, bytes.Length);

            return bytes;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static Decimal ToDecimal(this Byte[] bytes)
        {
            // Decimal(int[]) needs exactly four integers, so only a 16-byte array converts.
            var bits = new Int32[bytes.Length / 4];
            Buffer.BlockCopy(bytes, 0, bits, 0, bits.Length * 4);

            return new Decimal(bits);
        }
    }
}
