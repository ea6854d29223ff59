/*
 * Defines ICSAttr, a name and value pair whose value can be replaced after it is built. Also
 * defines ICSException, whose copy constructor keeps only the message of the given exception and
 * sets no inner exception.
 */
using System;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.DMS.Library.Klasy.Slowotoki.Pobieracze;
using PELSANIA.RALSAVEL.DMS.Library.Klasy.ParserICS;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ParserICS
{
    public class ICSAttr
    {
        private string name = "";
        private string value = "";

        public ICSAttr(String name, String value)
        {
            this.name = name;
            this.value = value;
        }

        public String getName() => this.name;

        public String getValue() => this.value;

        public void setValue(String str)
        {
            this.value = str;
        }
    }

    public class ICSException : Exception
    {
        public ICSException(String message) : base(message) { }
        public ICSException(ICSException ex) : base(ex.Message) { }
    }
}
