/*
 * Runs XSLT transformations with one shared XslCompiledTransform: every public transform first
 * builds an XmlReader for the stylesheet, loads it through LoadXsltReader, then builds a reader
 * for the input with the same reader settings and writes the result to a memory stream, string or
 * file. The stylesheet is reloaded on every call, so the compiled stylesheet and any resolvers set
 * by earlier calls stay in the instance until a later call replaces them. The async methods run
 * the path-based methods on the thread pool against this same state.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Xsl;

namespace PELSANIA.Xml.Xsl
{
    public class XmlTransform
    {
        #region  Private Variable

        private XslCompiledTransform XslCompiledTransform { get; set; }

        private XmlReaderSettings XmlReaderSettings { get; set; }

        private XsltSettings XsltSettings { get; set; }

        /// <summary>
        /// Resolver passed to XslCompiledTransform.Load for xsl:import, xsl:include and document()
        /// lookups while compiling. It starts as an XmlUrlResolver and is replaced by the overloads
        /// that take a resolver, so later overloads without one keep the last resolver set.
        /// </summary>
        private XmlResolver XslResolver { get; set; }

        /// <summary>
        /// Null when the parameterless constructor is used. Transform accepts a null argument list,
        /// so stylesheets then run without parameters or extension objects.
        /// </summary>
        private XsltArgumentList XsltArgumentList { get; set; }

        #endregion

        public XmlTransform()
        {
            XslCompiledTransform = new XslCompiledTransform();

            // Ignore dtd and disable xml validation
            XmlReaderSettings = new XmlReaderSettings();
            XmlReaderSettings.DtdProcessing = DtdProcessing.Ignore;
            XmlReaderSettings.ValidationType = ValidationType.None;

            // Set xslt setting to enable document function and disable script
            XsltSettings = new XsltSettings();
            XsltSettings.EnableDocumentFunction = true;
            XsltSettings.EnableScript = false;

            // Set xslt resolver to handle embeded schema
            XslResolver = new XmlUrlResolver();
        }

        public XmlTransform(XsltArgumentList argumentList) : this()
        {
            XsltArgumentList = argumentList;
        }

        public MemoryStream TransformToMemoryStream(Stream xslStream, Stream xmlStream, XmlResolver xmlResolver, XmlResolver xslResolver)
        {
            try
            {

                // This assignment stays on the shared reader settings, so readers made by later
                // calls on this instance, including the path-based overloads, also resolve through
                // this resolver.
                XmlReaderSettings.XmlResolver = xmlResolver;
                XslResolver = xslResolver;

                // Load xslt from stream
                LoadXsltReader(CreateXsltReader(xslStream));

                // Generate output to memory stream
                MemoryStream outputMemoryStream = new MemoryStream();
                // Using the stylesheet's own output settings keeps its xsl:output choices, such as
                // method, encoding and indentation. The writer is disposed, which flushes it,
                // before the stream is returned.
                using (XmlWriter outputWriter = XmlWriter.Create(outputMemoryStream, XslCompiledTransform.OutputSettings))
                {
                    XslCompiledTransform.Transform(CreateXmlReader(xmlStream), XsltArgumentList, outputWriter, xslResolver);
                }

                // The stream's position is at the end of the written output, so a caller must seek
                // to zero before reading it.
                return outputMemoryStream;
            }
            catch (XsltException ex)
            {
                throw ex;
            }
        }

        public string TransformToString(Stream xslStream, Stream xmlStream, XmlResolver xslResolver)
        {
            try
            {
                XslResolver = xslResolver;

                // Load xslt from stream
                LoadXsltReader(CreateXsltReader(xslStream));

                // Transform Xml to string
                using (StringWriter outputStringWriter = new StringWriter())
                {
                    using (XmlWriter outputWriter = XmlWriter.Create(outputStringWriter))
                    {
                        // The resolver passed here serves document() calls made while
                        // transforming, separately from the one used when loading the stylesheet.
                        XslCompiledTransform.Transform(CreateXmlReader(xmlStream), XsltArgumentList, outputWriter, xslResolver);
                        return outputStringWriter.ToString();
                    }
                }
            }
            catch (XsltException ex)
            {
                throw ex;
            }
        }

        public string TransformToString(Stream xslStream, Stream xmlStream)
        {
            try
            {
                // Load xslt from stream
                LoadXsltReader(CreateXsltReader(xslStream));

                // Transform Xml to string
                using (StringWriter outputStringWriter = new StringWriter())
                {
                    // Writing to a TextWriter lets the transform apply the stylesheet's xsl:output
                    // settings itself.
                    XslCompiledTransform.Transform(CreateXmlReader(xmlStream), XsltArgumentList, outputStringWriter);
                    return outputStringWriter.ToString();
                }
            }
            catch (XsltException ex)
            {
                throw ex;
            }
        }

        public string TransformToString(string xslSchemaFilePath, string xmlFilePath)
        {
            try
            {
                LoadXsltReader(CreateXsltReader(xslSchemaFilePath));

                // Transform Xml to string
                using (StringWriter outputStringWriter = new StringWriter())
                {
                    XslCompiledTransform.Transform(CreateXmlReader(xmlFilePath), XsltArgumentList, outputStringWriter);
                    return outputStringWriter.ToString();
                }
            }
            catch (XsltException ex)
            {

                throw ex;
            }
        }

        public void TransformToFile(string xslSchemaFilePath, string xmlFilePath, string outputFilePath)
        {
            try
            {
                // Load xsl from file
                LoadXsltReader(CreateXsltReader(xslSchemaFilePath));

                // Write Xml to file
                using (XmlWriter xmlWriter = XmlWriter.Create(outputFilePath))
                {
                    // XmlWriter.Create with a path creates or overwrites the output file, and the
                    // using block closes it.
                    XslCompiledTransform.Transform(CreateXmlReader(xmlFilePath), XsltArgumentList, xmlWriter);
                }
            }
            catch (XsltException ex)
            {
                throw ex;
            }
        }

        public async Task<string> TransformToStringAsync(string xslSchemaFilePath, string xmlFilePath)
        {
            // Task.Run moves the synchronous transform onto a thread-pool thread, and any
            // exception surfaces when the task is awaited.
            return await Task.Run(() => TransformToString(xslSchemaFilePath, xmlFilePath));
        }

        public async Task TransformToFileAsync(string xslSchemaFilePath, string xmlFilePath, string outputFilePath)
        {
            await Task.Run(() => TransformToFile(xslSchemaFilePath, xmlFilePath, outputFilePath));
        }

        #region Private Method
        private XmlReader CreateXsltReader(Stream xslStream)
        {
            return XmlReader.Create(xslStream, XmlReaderSettings);
        }

        private XmlReader CreateXmlReader(Stream xmlStream)
        {
            return XmlReader.Create(xmlStream, XmlReaderSettings);
        }

        private XmlReader CreateXsltReader(string xslSchemaFile)
        {
            return XmlReader.Create(xslSchemaFile, XmlReaderSettings);
        }

        private XmlReader CreateXmlReader(string xmlFile)
        {
            return XmlReader.Create(xmlFile, XmlReaderSettings);
        }

        /// <summary>
        /// Every public transform reaches here before transforming, recompiling the stylesheet with
        /// document() enabled and embedded script disabled.
        /// </summary>
        private void LoadXsltReader(XmlReader xsltReader)
        {
            XslCompiledTransform.Load(xsltReader, XsltSettings, XslResolver);
        }

        #endregion
    }
}
