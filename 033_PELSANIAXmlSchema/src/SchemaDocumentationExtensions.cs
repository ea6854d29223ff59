/*
 * Builds one string from the inner text of all markup nodes across a source's schema documentation
 * entries.
 */
using PELSANIA.Xml.Schema.Interface;
using System;
using System.Linq;
using System.Xml.Schema;

namespace PELSANIA.Xml.Schema
{
    public static class SchemaDocumentationExtensions
    {
        public static string GetDocumentations(this ISchemaDocumentation source)
        {
            var result = "";
            foreach (XmlSchemaDocumentation item in source.SchemaDocumentations)
                result += Environment.NewLine + String.Join(Environment.NewLine, item.Markup.Select(x => x.InnerText));
            return result;
        }
    }
}
