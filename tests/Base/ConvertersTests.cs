/*
 * Checks both directions of three storage converters: Clarion day and time integers to DateTime
 * and TimeSpan, and stored enum text to the enum. The read-back values are built with plain
 * DateTime and TimeSpan constructors, so each assertion fixes one exact mapping.
 */
using System;
using PELSANIA.RALSAVEL.Common.Base.ValueConverters;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;
using PELSANIA.RALSAVEL.Common.Model.BUF.ValueConverters;
using Xunit;

namespace Tests.Base
{
    // J21: the converters XPO uses for the buffer's Clarion dates and times and its enum text columns.
    public class ConvertersTests
    {
        [Fact]
        public void ClarionDatesAndTimesConvertBothWaysAndTheirNullMarkersReadAsNull()
        {
            // Day number 4 reads as 1 January 1801. Day 80000 must survive a read followed by a
            // write unchanged, so both directions use the same day offset.
            var date = new ClarionDateToDateTimeValueConverter();
            Assert.Equal(new DateTime(1801, 1, 1), date.ConvertFromStorageType(4));
            Assert.Equal(80000, date.ConvertToStorageType(date.ConvertFromStorageType(80000)));
            // Both 0 and 99999 come back as null rather than as a date or an exception, so an
            // empty or marker day number in a row reads as no date.
            Assert.Null(date.ConvertFromStorageType(0));
            Assert.Null(date.ConvertFromStorageType(99999));

            var time = new ClarionTimeToTimeSpanValueConverter();
            // The time integer is counted in hundredths of a second: 4953050 / 100 = 49530.5 s,
            // which is 13 h 45 min 30.5 s. The write direction must give back the same integer.
            Assert.Equal(new TimeSpan(0, 13, 45, 30, 500), time.ConvertFromStorageType(4953050));
            Assert.Equal(4953050, time.ConvertToStorageType(new TimeSpan(0, 13, 45, 30, 500)));
        }

        [Fact]
        public void EnumTextIsReadByNameDbValueOrDisplayNameAndStoredAsDbValue()
        {
            var converter = new KierunekDokumentuToEnumValueConverter();
            // Reading accepts the stored code ("z", "S") and also the display text with Polish
            // letters ("Sprzedaż"). Text matching neither gives null rather than throwing. Writing
            // Zakup produces the stored code "z", not the name.
            Assert.Equal(KierunekDokumentu.Zakup, converter.ConvertFromStorageType("z"));
            Assert.Equal(KierunekDokumentu.Sprzedaz, converter.ConvertFromStorageType("S"));
            Assert.Equal(KierunekDokumentu.Sprzedaz, converter.ConvertFromStorageType("Sprzedaż"));
            Assert.Null(converter.ConvertFromStorageType("x"));
            Assert.Equal("z", converter.ConvertToStorageType(KierunekDokumentu.Zakup));
        }
    }
}
