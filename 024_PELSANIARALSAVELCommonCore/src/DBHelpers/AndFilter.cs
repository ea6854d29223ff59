/*
 * Joins child filters into one parenthesised condition with AND, itself an IFilter so it can nest
 * inside other filters; children sit in a FilterExpressionList and are rendered each time
 * FilterString is read.
 */
using PELSANIA.RALSAVEL.Common.Core.DBHelpers.Interfaces;
using System;

namespace PELSANIA.RALSAVEL.Common.Core.DBHelpers
{
    [Serializable]
    public class ANDFilter : IFilter
    {
        private FilterExpressionList m_filterExpressionList = new FilterExpressionList();

        public ANDFilter(IFilter filterExpressionLeft, IFilter filterExpressionRight)
        {
            m_filterExpressionList.Add(filterExpressionLeft);
            m_filterExpressionList.Add(filterExpressionRight);
        }
        public ANDFilter(FilterExpressionList filterExpressionList)
        {
            // Keeps the caller's list itself, so later additions to that list still appear in the
            // output.
            m_filterExpressionList = filterExpressionList;
        }

        public string FilterString
        {
            get
            {
                string result = "";

                if (m_filterExpressionList.Count > 0)
                {
                    for (int i = 0; i < m_filterExpressionList.Count - 1; i++)
                    {
                        result += m_filterExpressionList[i].FilterString + " AND ";
                    }
                    result += m_filterExpressionList[m_filterExpressionList.Count - 1].FilterString;
                    // Children "x=1" and "y=2" give "(x=1 AND y=2)"; an empty list yields ""
                    // without parentheses.
                    result = "(" + result + ")";
                }

                return result;
            }
        }
    }
}
