/*
 * XPO converter that stores a DateTime? property as an int day count through
 * ClarionDateConverterHelper; the stored no-date integers read back as null, and a null date is
 * stored as null.
 */
using System;
using PELSANIA.RALSAVEL.Common.Base.Helpers;
using DevExpress.Xpo.Metadata;

namespace PELSANIA.RALSAVEL.Common.Base.ValueConverters
{
    public class ClarionDateToDateTimeValueConverter : ValueConverter
    {
        public override object ConvertFromStorageType(object value) 
            => ClarionDateConverterHelper.ToDateTime((int?)value);

        public override object ConvertToStorageType(object value) 
            => ClarionDateConverterHelper.ToClarionDate((DateTime?)value);

        public override Type StorageType 
            => typeof(int);
    }
}
