// 034 (J22): a file copied through StreamWithEvents: the source reports how far it has been read, the target how long
// it has grown; the context carries the file name to the handlers.
using System;
using System.IO;
using PELSANIA.RALSAVEL.RD.IO;

namespace Examples
{
    static class Streams
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("stream <source> <target>"); return 2; }
            using (var source = new StreamWithEvents<FileStream, string>(File.OpenRead(args[0]), args[0]))
            using (var target = new StreamWithEvents<FileStream, string>(File.Create(args[1]), args[1]))
            {
                source.PositionChanged += (s, e) => Console.WriteLine($"{e.Context}: {e.Operation} do {e.Stream.Position} z {e.Stream.Length} ({100 * e.Stream.Position / Math.Max(1, e.Stream.Length)}%)");
                target.LengthChanged += (s, e) => Console.WriteLine($"{e.Context}: {e.Operation}, długość {e.Stream.Length}");
                var buffer = new byte[Math.Max(1, source.Length / 4)];
                for (int n; (n = source.Read(buffer, 0, buffer.Length)) > 0;)
                    target.Write(buffer, 0, n);
            }
            return 0;
        }
    }
}
