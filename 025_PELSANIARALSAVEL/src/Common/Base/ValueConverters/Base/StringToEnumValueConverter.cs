/*
 * Base XPO value converter that stores an enum as a string. On read it tries, in order, the member
 * name, then an EnumDbStringValue, then a DisplayAttribute name, each first as given and then with
 * its case changed.
 */
using System;
using PELSANIA.RALSAVEL.Common.Base.Attributes;
using PELSANIA.RALSAVEL.Common.Base.Extensions;
using DevExpress.Xpo.Metadata;
using PELSANIA.RALSAVEL.RD.Base;
using System.ComponentModel.DataAnnotations;

namespace PELSANIA.RALSAVEL.Common.Base.ValueConverters.Base
{
    public abstract class StringToEnumValueConverter<TEnum> : ValueConverter where TEnum : struct, Enum
    {
        public override object ConvertFromStorageType(object value)
        {
            if (value is null) { return null; }
            // Enum.TryParse is case-sensitive and also accepts numeric strings; a member A stored
            // as "a" fails the first attempt and matches on the upper-cased retry.
            if (Enum.TryParse((string)value, out TEnum res) || Enum.TryParse(((string)value).ToUpper(), out res)) { return res; }
            if (typeof(TEnum).TryGetValueFromEnumDbStringValue((string)value, out res) || typeof(TEnum).TryGetValueFromEnumDbStringValue(((string)value).ToLower(), out res))
            {
                return res;
            }
            // Text that matches nothing reads back as null rather than throwing.
            return typeof(TEnum).TryGetValueFromName((string)value, out res) || typeof(TEnum).TryGetValueFromName(((string)value).ToLower(), out res) ? res : (object)null;
        }

        public override object ConvertToStorageType(object value)
        {
            if (value is null) { return null; }
            TEnum en = (TEnum)value;
            var dbValue = en.GetAttribute<EnumDbStringValue>();
            // On write the EnumDbStringValue wins over the Display name; a member with neither is
            // stored as null.
            return dbValue != null ? dbValue.Value : en.GetAttribute<DisplayAttribute>()?.Name;
        }

        public override Type StorageType 
            => typeof(string);
    }
}
