/*
 * Atomizes names with a plain list. Add returns the stored instance of an equal string, adding the
 * string first if it is absent, and Get returns that instance or null without adding anything.
 */
using System.Collections.Generic;
using System.Xml;

namespace PELSANIA.Xml
{
    public class SimpleNameTable : XmlNameTable
    {
        private List<string> cache = new List<string>();

        public override string Add(string array)
        {
            // Linear search, so each lookup takes time proportional to the number of stored names.
            var result = cache.Find(s => s == array);
            if (result != null)
                return result;

            cache.Add(array);

            return array;
        }

        public override string Add(char[] array, int offset, int length)
        {
            return Add(new string(array, offset, length));
        }

        public override string Get(string array)
        {
            return cache.Find(s => s == array);
        }

        public override string Get(char[] array, int offset, int length)
        {
            return Get(new string(array, offset, length));
        }
    }
}
