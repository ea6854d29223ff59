/*
 * Renders a column-IN-values condition from a name and a StringCollection, quoting every value as
 * a text literal.
 */
using PELSANIA.RALSAVEL.Common.Core.DBHelpers.Interfaces;
using System;
using System.Collections.Specialized;

namespace PELSANIA.RALSAVEL.Common.Core.DBHelpers
{
    [Serializable]
    public class INFilter : IFilter
    {
        string StrFilterName;
        StringCollection StrColFilterValues;

        public INFilter(string strFilterName, StringCollection strColValues)
        {
            StrFilterName = strFilterName;
            StrColFilterValues = strColValues;
        }

        public string FilterString
        {
            get
            {
                string result = "";
                if (StrColFilterValues.Count > 0)
                {
                    for (int i = 0; i < StrColFilterValues.Count - 1; i++)
                    {
                        // Doubling each single quote keeps the value inside its literal; the last
                        // value is added after the loop so it gets no trailing comma.
                        result += "'" + StrColFilterValues[i].ToString().Replace("'", "''") + "',";
                    }
                    result += "'" + StrColFilterValues[StrColFilterValues.Count - 1].ToString().Replace("'", "''") + "'";
                    // Name "Kod" with values "A" and "O'B" gives "Kod IN('A','O''B')"; an empty
                    // collection gives "".
                    result = StrFilterName + " IN(" + result + ")";
                }
                return result;
            }
        }

    }

}
