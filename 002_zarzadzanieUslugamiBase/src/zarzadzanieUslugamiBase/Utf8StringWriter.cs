using System.IO;
using System.Text;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// Reports UTF-8 instead of the StringWriter's UTF-16, so an XmlWriter over it
    /// declares that encoding in its header.
    /// </summary>
    internal class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
