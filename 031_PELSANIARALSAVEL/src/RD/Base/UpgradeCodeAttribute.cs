using System;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /// <summary>
    ///     Atrybut przechowuje kod aktualizacji (UpgradeCode) instalatora produktu
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class UpgradeCodeAttribute : Attribute
    {
        public UpgradeCodeAttribute(string guid)
        {
            Value = new Guid(guid);
        }

        public Guid Value { get; private set; }
    }
}
