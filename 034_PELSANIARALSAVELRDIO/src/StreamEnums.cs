/*
 * Two matching enums name the stream operations Read, Write, Seek and SetLength with fixed values.
 */
namespace PELSANIA.RALSAVEL.RD.IO
{
    public enum FileStreamOperationType
    {
        Read = 0,
        Write = 1,
        Seek = 2,
        SetLength = 3
    }

    public enum StreamOperationType
    {
        Read = 0,
        Write = 1,
        Seek = 2,
        SetLength = 3,
    };
}
