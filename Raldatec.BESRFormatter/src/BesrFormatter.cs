#region Using Directives

using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Reflection;

#endregion //Using Directives

namespace Raldatec.BESRFormatter
{
	/// <summary>
	/// Transformation utility to generate barcoded BESR Payment slips
	/// </summary>
	public class BESRFormatter : IBESRFormatter
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BESRFormatter()
		{
		}

		private bool showPositionMarks = false;

		/// <summary>
		/// Generate BESR using an incoming BESRData file and a stylesheet
		/// </summary>
		/// <param name="besrDataUri">The file location of the BESR datafile to be formatted (xml)</param>
		/// <param name="stylesheetUri">The file location of the format (stylesheet)</param>
		/// <returns>A Stream object with the generated BESR</returns>
		public Stream GenerateBESR(string besrDataUri, string stylesheetUri)
		{
			if (!File.Exists(besrDataUri))
			{
				throw new FileNotFoundException("File not found", besrDataUri);
			}

			// create a standard XML Document
			XmlDocument document = new XmlDocument();

			// now load the document and create a document
			try
			{
				document.Load(besrDataUri);
			}
			catch (Exception e)
			{
				throw new ApplicationException(string.Format("Unable to read the XML-file '{0}'. Exception thrown: '{1}'", 
					besrDataUri, 
					e.ToString()));
			}

			if (document.DocumentElement == null)
			{
				throw new ApplicationException("The Document has no root element");
			}
			else
			{
				// Any load failure, including a missing or malformed file, surfaces as
				// ApplicationException with the inner exception text folded into the message.
				return GenerateBESR(document.DocumentElement, stylesheetUri);
			}
		}

		/// <summary>
		/// Generate a BESR using an incoming XmlNode (BESRData) and stylesheet
		/// </summary>
		/// <param name="besrDataNode">XmlNode (BESRData)</param>
		/// <param name="stylesheetUri">The file location of the format (stylesheet)</param>
		/// <returns>A Stream object with the generated BESR</returns>
		public Stream GenerateBESR(XmlNode besrDataNode, string stylesheetUri)
		{
			if (besrDataNode == null)
			{
				// Validation and transformation both read the node through an XmlNodeReader, so a
				// null node is rejected here before either step runs.
				throw new ArgumentNullException("The argument cannot be null");
			}
			else
			{
				// validate the node
				ValidateBESRData(besrDataNode);

				// and transform it
				return Transform(besrDataNode, stylesheetUri);
			}
		}

		/// <summary>
		/// Generate a BESR using an incoming BESRData file and stylesheet, write the result as to a file
		/// </summary>
		/// <param name="besrDataUri">The file location of the BESR datafile to be formatted (xml)</param>
		/// <param name="stylesheetUri">The file location of the format (stylesheet)</param>
		/// <param name="outputUri">The file location of the resulting BESR payment form (fo:xml)</param>
		public void GenerateBESR(string besrDataUri, string stylesheetUri, string outputUri)
		{
			try
			{
				// The result is the FO text from the transform, written out as is, so the file
				// holds the stylesheet output and not a PDF.
				Stream result = GenerateBESR(besrDataUri, stylesheetUri);		
				XmlTextWriter writer = new XmlTextWriter(outputUri, System.Text.Encoding.Default);
				writer.Formatting = System.Xml.Formatting.Indented;
				// The XmlTextWriter only opens the output file; its formatting is never applied
				// because the bytes are written through a separate StreamWriter on its base
				// stream.
				StreamWriter sw = new StreamWriter(writer.BaseStream);
				sw.Write(new StreamReader(result).ReadToEnd());
				sw.Flush();
				sw.Close();
			}
			catch (Exception e)
			{
				// Only the message is kept; the exception type and stack trace of the original
				// failure are lost to callers.
				throw new ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// Generate the FO result
		/// </summary>
		/// <param name="besrDataNode">XmlNode (BESRData)</param>
		/// <param name="stylesheetUri">The file location of the format (stylesheet)</param>
		/// <param name="outputUri">The file location of the resulting BESR payment form (fo:xml)</param>
		public void GenerateBESR(System.Xml.XmlNode besrDataNode, string stylesheetUri, string outputUri)
		{
			try
			{
				Stream result = GenerateBESR(besrDataNode, stylesheetUri);
				XmlTextWriter writer = new XmlTextWriter(outputUri, System.Text.Encoding.Default);
				writer.Formatting = System.Xml.Formatting.Indented;

				StreamWriter sw = new StreamWriter(writer.BaseStream);
				sw.Write(new StreamReader(result).ReadToEnd());
				sw.Flush();
				sw.Close();
			}
			catch (Exception e)
			{
				// As in the file overload, callers only ever see ApplicationException here, even
				// for schema or stylesheet errors.
				throw new ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// Create a PDF using FO as the source, and returning a Stream object
		/// </summary>
		/// <param name="foStream">The input Stream object (must contain valid XSLFO data)</param>
		/// <returns>Stream object containing the PDF item</returns>
		public Stream CreatePDF(Stream foStream)
		{
			return GeneratePDF(foStream);
		}

		/// <summary>
		/// Create a PDF using FO as the source (as a file), and returning a Stream object
		/// </summary>
		/// <param name="foUri">The file location of a valid XSLFO file to convert</param>
		/// <returns>Stream object containing the PDF item</returns>
		public Stream CreatePDF(string foUri)
		{
			if (!File.Exists(foUri))
			{
				throw new FileNotFoundException("File not found", foUri);
			}
			else
			{
				using (FileStream source = new FileStream(foUri, FileMode.Open))
				{
					// The source file is disposed when this block exits, after GeneratePDF has
					// copied the result into its own MemoryStream.
					return CreatePDF(source);
				}
			}
		}

		/// <summary>
		/// Create a PDF using FO as the source, and write the results
		/// to a specific file
		/// </summary>
		/// <param name="foStream">The input Stream object (must contain valid XSLFO data)</param>
		/// <param name="outputUri">The file location of the generated PDF</param>
		public void CreatePDF(Stream foStream, string outputUri)
		{
			FileStream output = new FileStream(outputUri, FileMode.Create);

			// now create the PDF
			Stream pdf = GeneratePDF(foStream);
			// A single Read is relied on to fill the buffer, which holds for the MemoryStream that
			// GeneratePDF returns.
			byte[] b = new byte[pdf.Length];
			pdf.Read(b, 0, b.Length);
			output.Write(b, 0, b.Length);

			// and close the streams
			output.Flush();
			output.Close();
		}

		/// <summary>
		/// Create a PDF using FO as the source (as a file), 
		/// and write the generated PDF to a file
		/// </summary>
		/// <param name="foUri">The file location of a valid XSLFO file to convert</param>
		/// <param name="outputUri">The file location of the generated PDF</param>
		public void CreatePDF(string foUri, string outputUri)
		{
			if (!File.Exists(foUri))
			{
				throw new FileNotFoundException("File not found", foUri);
			}
			else
			{
				using (FileStream source = new FileStream(foUri, FileMode.Open))
				{
					// A freshly opened FileStream already starts at zero; CreatePDF(Stream,
					// string) reads from the current position.
					source.Position = 0; // ensure we are at the beginning of the stream
					CreatePDF(source, outputUri);
				}
			}
		}

		#region modules

		/// <summary>
		/// Validate the XML data using the XMLSchema
		/// </summary>
		/// <param name="besrDataNode">XmlNode (BESRData)</param>
		/// <exception cref="XmlSchemaException">if XML data is invalid, an XmlSchemaException will be thrown</exception>
		private void ValidateBESRData(XmlNode besrDataNode)
		{
			try
			{
				// Load the XML schema for the validation
				Stream schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Raldatec.BESRFormatter.Resources.BESRData.xsd");

				// internal error
				if (schemaStream == null)
					throw new ApplicationException("An internal error occured");

				// Passing null as the handler means a malformed embedded schema throws here
				// instead of being reported.
				XmlSchema schema = XmlSchema.Read(schemaStream, null);
				XmlReaderSettings xmlSettings = new XmlReaderSettings();
				xmlSettings.Schemas.Add(schema);
				xmlSettings.ValidationType = ValidationType.Schema;
				// Warnings are raised as events too, but the handler below ignores them, so only
				// errors stop validation.
				xmlSettings.ValidationFlags = xmlSettings.ValidationFlags | XmlSchemaValidationFlags.ReportValidationWarnings;
				xmlSettings.ValidationEventHandler += new ValidationEventHandler(xmlReader_ValidationEventHandler);

				// Validation runs over a reader on the node, so the document is checked as given
				// without being reloaded.
				XmlReader reader = XmlReader.Create(new XmlNodeReader(besrDataNode), xmlSettings);

				// read the complete source to ensure it validates
				while (reader.Read()) ;

				// and close the reader
				reader.Close();
			}
			catch(XmlSchemaException)
			{
				throw;
			}
		}

        private void xmlReader_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // only throw an exception if the schema is not valid
			XmlSeverityType severity = e.Severity;
			if (severity == XmlSeverityType.Error)
			{

				// Throwing from the handler aborts the read loop at the first schema error and
				// propagates out of ValidateBESRData.
				throw e.Exception;
			}
        }

		/// <summary>
		/// Transformation engine, transforms the BESRData using stylesheetUri
		/// </summary>
		/// <param name="besrDataNode">The incoming BESRData-Node</param>
		/// <param name="stylesheetUri">The location of the XSL Stylesheet</param>
		/// <returns></returns>
        private Stream Transform(XmlNode besrDataNode, string stylesheetUri)
        {
			if (!File.Exists(stylesheetUri))
			{
				throw new FileNotFoundException("File not found", stylesheetUri);
			}

            try
            {
                XslCompiledTransform xslTransform = new XslCompiledTransform(true);
				// Scripting is enabled while the document() function stays disabled; the
				// stylesheet may run embedded script code.
				XsltSettings settings = new XsltSettings(false, true);
                xslTransform.Load(stylesheetUri, settings, null);

                XsltArgumentList xslArgs = new XsltArgumentList();
                TransformationExtension transformationExt = new TransformationExtension();
				// Set per call, so a change to ShowPositionMarks applies to the next
				// transformation only.
				transformationExt.PrintPositionMarks = this.showPositionMarks;
                // The stylesheet reaches this object through the urn:transformationExtension
                // namespace; renaming the URI breaks the calls made from it.
                xslArgs.AddExtensionObject("urn:transformationExtension", transformationExt);

                MemoryStream result = new MemoryStream();
                // Rewinding is needed because the transform leaves the position at the end and
                // callers read from the start.
                xslTransform.Transform(new XmlNodeReader(besrDataNode), xslArgs, result);

                // ensure to reset the position
                result.Position = 0;
                return result;
            }
            catch (XsltException)
            {
                throw;
            }
			catch (Exception)
			{
				throw;
			}
        }

		/// <summary>
		/// Uses ibex to convert a XSLFO document to a PDF document
		/// </summary>
		/// <param name="foStream">Stream that contains XSLFO content</param>
		/// <returns>A Stream object containing the created PDF document</returns>
		private Stream GeneratePDF(Stream foStream)
		{
			// create the resulting stream
			MemoryStream pdf = new MemoryStream();
			try
			{
				ibex4.FODocument fo = new ibex4.FODocument();
				// The whole PDF is held in memory; the caller owns the returned stream and must
				// dispose it.
				fo.generate(foStream, pdf, false);
				pdf.Position = 0;
				return pdf;
			}
			catch(Exception)
			{
				throw;
			}
		}

		#endregion //modules

		#region IBESRFormatter

		/// <summary>
		/// Gets or sets a value indicating ShowPositionMarks();
		/// </summary>
		/// <value>A value for detemining to show or not to show position marks</value>
		public bool ShowPositionMarks
		{
			get
			{
				return showPositionMarks;
			}
			set
			{
				showPositionMarks = value;
			}
		}
		#endregion //IBESRFormatter
	}
}
