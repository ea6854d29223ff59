/*
 * XPO converter that stores a TimeSpan? property as an int of hundredths of a second through
 * ClarionTimeConverterHelper, so anything finer than 10 milliseconds is lost on write.
 */
using System;
using PELSANIA.RALSAVEL.Common.Base.Helpers;
using DevExpress.Xpo.Metadata;

namespace PELSANIA.RALSAVEL.Common.Base.ValueConverters
{
    public class ClarionTimeToTimeSpanValueConverter : ValueConverter
    {
        public override object ConvertFromStorageType(object value) 
            => ClarionTimeConverterHelper.ToTimeSpan((int?)value);

        public override object ConvertToStorageType(object value) 
            => ClarionTimeConverterHelper.ToClarionTime((TimeSpan?)value);

        public override Type StorageType 
            => typeof(int);
    }
}
