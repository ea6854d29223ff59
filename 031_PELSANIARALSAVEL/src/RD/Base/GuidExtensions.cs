/*
 * Rebuilds a GUID so that each of the first three hex groups of its string form is written
 * backwards and the two hex digits of every later byte are swapped.
 */
using System;

namespace PELSANIA.RALSAVEL.RD.Base
{
    public static class GuidExtensions
    {
        public static Guid RegistryRevers(this Guid guid)
        {
            var gb = guid.ToByteArray();
 
            // ToByteArray stores the first three groups little-endian, so reversing bytes 0–3, 4–5
            // and 6–7 and swapping the nibbles of every byte reverses those groups: 12345678
            // becomes 87654321, and a later byte ab becomes ba.
            return new Guid(new[]
                { (byte)((gb[3]  & 0xF) << 4 | (gb[3] & 0xF0) >> 4), 
                  (byte)((gb[2]  & 0xF) << 4 | (gb[2] & 0xF0) >> 4), 
                  (byte)((gb[1]  & 0xF) << 4 | (gb[1] & 0xF0) >> 4), 
                  (byte)((gb[0]  & 0xF) << 4 | (gb[0] & 0xF0) >> 4), 
                  (byte)((gb[5]  & 0xF) << 4 | (gb[5] & 0xF0) >> 4), 
                  (byte)((gb[4]  & 0xF) << 4 | (gb[4] & 0xF0) >> 4), 
                  (byte)((gb[7]  & 0xF) << 4 | (gb[7] & 0xF0) >> 4), 
                  (byte)((gb[6]  & 0xF) << 4 | (gb[6] & 0xF0) >> 4), 
                  (byte)((gb[8]  & 0xF) << 4 | (gb[8] & 0xF0) >> 4), 
                  (byte)((gb[9]  & 0xF) << 4 | (gb[9] & 0xF0) >> 4), 
                  (byte)((gb[10] & 0xF) << 4 | (gb[10]& 0xF0) >> 4), 
                  (byte)((gb[11] & 0xF) << 4 | (gb[11]& 0xF0) >> 4), 
                  (byte)((gb[12] & 0xF) << 4 | (gb[12]& 0xF0) >> 4), 
                  (byte)((gb[13] & 0xF) << 4 | (gb[13]& 0xF0) >> 4), 
                  (byte)((gb[14] & 0xF) << 4 | (gb[14]& 0xF0) >> 4), 
                  (byte)((gb[15] & 0xF) << 4 | (gb[15]& 0xF0) >> 4)});
        }
    }
}
