using System;
using System.Collections.Generic;
using System.IO;

namespace PELSANIA.RALSAVEL.RD.IO
{
    /// <summary>
    ///     Porównuje ścieżki folderów: Equals(folder, ścieżka) jest prawdą, gdy ścieżka jest tym folderem lub leży w nim
    ///     (bez względu na wielkość liter i końcowe separatory).
    /// </summary>
    public class PathChildComparer : IEqualityComparer<string>
    {
        public bool Equals(string directory, string path)
        {
            if (directory == null || path == null) return directory == path;
            var dir = Trim(directory);
            var child = Trim(path);
            return child.Equals(dir, StringComparison.OrdinalIgnoreCase) ||
                   child.StartsWith(dir + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) ||
                   child.StartsWith(dir + Path.AltDirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        // A folder and the paths under it differ as strings, so they can only share one hash.
        public int GetHashCode(string path) => 0;

        static string Trim(string path) => path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
    }
}
