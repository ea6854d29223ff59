using System;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /// <summary>
    ///     Atrybut przechowuje adres strony produktu
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LinkToAttribute : Attribute
    {
        public LinkToAttribute(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }
}
