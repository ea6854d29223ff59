using System;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /// <summary>
    ///     Atrybut przechowuje unikalny identyfikator wartości wyliczeniowej
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class UniqueIDAttribute : Attribute
    {
        public UniqueIDAttribute(string uniqueID)
        {
            UniqueID = uniqueID;
        }

        public string UniqueID { get; private set; }
    }
}
