using System;
using System.Collections.Generic;

namespace PELSANIA.RALSAVEL.Classes
{
    /// <summary>A date range whose ends may be open (null); a null range means the full range.</summary>
    public class SelectionRangeEx
    {
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }

        public SelectionRangeEx() { }

        public SelectionRangeEx(DateTime? start, DateTime? end)
        {
            Start = start;
            End = end;
        }
    }

    /// <summary>The quick-access periods listed by DateQuickAccess.</summary>
    public class QuickAccessDateList : List<QuickAccessDate> { }

    public enum EnumOperationKind { Default, Primary, Insignificant }

    /// <summary>Helpers imported with using static by DXCommonExtensions.</summary>
    public static class CommonUtils { }
}
