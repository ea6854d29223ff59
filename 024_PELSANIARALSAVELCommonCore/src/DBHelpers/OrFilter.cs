/*
 * Joins child filters into one parenthesised condition with OR, in the same way as the AND filter:
 * children are kept in a FilterExpressionList and rendered on every read of FilterString.
 */
using PELSANIA.RALSAVEL.Common.Core.DBHelpers.Interfaces;
using System;

namespace PELSANIA.RALSAVEL.Common.Core.DBHelpers
{
    [Serializable]
    public class ORFilter : IFilter
    {
        private FilterExpressionList FilterExpressionList = new FilterExpressionList();

        public ORFilter(IFilter filterExpressionLeft, IFilter filterExpressionRight)
        {
            FilterExpressionList.Add(filterExpressionLeft);
            FilterExpressionList.Add(filterExpressionRight);
        }
        public ORFilter(FilterExpressionList filterExpressionList)
        {
            // Stores a reference to the caller's list rather than a copy.
            FilterExpressionList = filterExpressionList;
        }

        public string FilterString
        {
            get
            {
                string result = "";

                if (FilterExpressionList.Count > 0)
                {
                    for (int i = 0; i < FilterExpressionList.Count - 1; i++)
                    {
                        result += FilterExpressionList[i].FilterString + " OR ";
                    }
                    result += FilterExpressionList[FilterExpressionList.Count - 1].FilterString;
                    // Children "a=1" and "b=2" give "(a=1 OR b=2)"; a single child still gets
                    // parentheses, and an empty list yields "".
                    result = "(" + result + ")";
                }

                return result;
            }
        }
    }
}
