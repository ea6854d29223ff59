/*
 * Describes a paged, filtered and sorted data request that can be serialized to XML. CreateWhere
 * turns a DevExpress criteria tree into MS SQL WHERE text, and CreateOrder turns sort descriptors
 * into an ORDER BY list. PageCount and RowCount forward to the nested Page object, and only Page
 * is written to XML.
 */
using DevExpress.Data;
using DevExpress.Data.Filtering;
using System;
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL.Common.Core.BusinessLogic
{
    [XmlRoot("BrowserCondition")]
    public class BrowserCondition
    {
        [XmlElement("Page")]
        public PageConfig Page { get; set; }

        [XmlIgnore]
        public int PageCount
        {
            // Depends on Page being non-null, which both constructors ensure.
            get
            {
                return Page.PageCount;
            }
            set
            {
                Page.PageCount = value;
            }
        }

        [XmlIgnore]
        public int RowCount
        {
            get
            {
                return Page.RowCount;
            }
            set
            {
                Page.RowCount = value;
            }
        }

        [XmlElement("Filter")]
        public string Filter { get; set; }

        [XmlElement("Order")]
        public string Order { get; set; }

        public BrowserCondition(int pageCount) : this()
        {
            PageCount = pageCount;
        }

        public BrowserCondition()
        {
            Page = new PageConfig();
        }

        public void CreateWhere(CriteriaOperator criteriaOperator)
        {
            // A null criterion clears Filter instead of keeping the previous value.
            if (!ReferenceEquals(criteriaOperator, null))
                Filter = CriteriaToWhereClauseHelper.GetMsSqlWhere(criteriaOperator);
            else
                Filter = null;
        }

        public void CreateOrder(ServerModeOrderDescriptor[] serverModeOrderDescriptors)
        {
            string order = null;
            if (serverModeOrderDescriptors != null)
            {
                foreach (ServerModeOrderDescriptor sort in serverModeOrderDescriptors)
                {
                    // Each descriptor appends ",Name ASC" or ",Name DESC". For example, Name
                    // ascending then Date descending builds ",Name ASC,Date DESC".
                    order += String.Format(",{0} {1}", sort.SortPropertyName, sort.IsDesc ? "DESC" : "ASC");
                }
            }
            // Substring(1) drops the leading comma, giving "Name ASC,Date DESC". A null or empty
            // array leaves order null, so Order becomes null.
            Order = order?.Substring(1);
        }

        public class PageConfig
        {
            [XmlElement("RowCount")]
            public int RowCount { get; set; }

            [XmlElement("PageCount")]
            public int PageCount { get; set; }

            public PageConfig()
            {
                RowCount = 0;
                // The BrowserCondition(int) constructor replaces this PageCount default
                // afterwards.
                PageCount = 50;
            }
        }
    }
}
