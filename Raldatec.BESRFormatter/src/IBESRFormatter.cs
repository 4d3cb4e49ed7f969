#region Using Directives

using System.IO;
using System.Xml;

#endregion //Using Directives

namespace Raldatec.BESRFormatter
{
	/// <summary>
	/// Interface definition for the BESRFormatter
	/// </summary>
	internal interface IBESRFormatter
	{
		/// <summary>
		/// Generate a BESR using an incoming BESRData file and stylesheet
		/// </summary>
		/// <param name="besrDataUri">The file location of the BESR datafile to be formatted (xml)</param>
		/// <param name="stylesheetUri">The file location of the format (stylesheet)</param>
		/// <returns>A Stream object with the generated BESR</returns>
		Stream GenerateBESR(string besrDataUri, string stylesheetUri);

		/// <summary>
		/// Generate a BESR using an incoming XmlNode (BESRData) and stylesheet
		/// </summary>
		/// <param name="besrData">XmlNode (BESRData)</param>
		/// <param name="stylesheetUri">The file location of the format (stylesheet)</param>
		/// <returns>A Stream object with the generated BESR</returns>
		Stream GenerateBESR(XmlNode besrData, string stylesheetUri);

		/// <summary>
		/// Generate a BESR using an incoming BESRData file and stylesheet, write the result as to a file
		/// </summary>
		/// <param name="besrDataUri">The file location of the BESR datafile to be formatted (xml)</param>
		/// <param name="stylesheetUri">The file location of the format (stylesheet)</param>
		/// <param name="outputUri">The file location of the resulting BESR payment form (fo:xml)</param>
		void GenerateBESR(string besrDataUri, string stylesheetUri, string outputUri);

		/// <summary>
		/// Generate a BESR using an incoming XmlNode (BESRData) and stylesheet, write the result as to a file
		/// </summary>
		/// <param name="besrData">The xml node containing the BESR Data</param>
		/// <param name="stylesheetUri">The file location of the format (stylesheet)</param>
		/// <param name="outputUri">The file location of the resulting BESR payment form (fo:xml)</param>
		void GenerateBESR(XmlNode besrData, string stylesheetUri, string outputUri);

		/// <summary>
		/// Create a PDF using FO as the source, and returning a Stream object
		/// </summary>
		/// <param name="foStream">The input Stream object (must contain valid XSLFO data)</param>
		/// <returns>Stream object containing the PDF item</returns>
		Stream CreatePDF(Stream foStream);

		/// <summary>
		/// Create a PDF using FO as the source (as a file), and returning a Stream object
		/// </summary>
		/// <param name="foUri">The file location of a valid XSLFO file to convert</param>
		/// <returns>Stream object containing the PDF item</returns>
		Stream CreatePDF(string foUri);

		/// <summary>
		/// Create a PDF using FO as the source, and write the results
		/// to a specific file
		/// </summary>
		/// <param name="foStream">The input Stream object (must contain valid XSLFO data)</param>
		/// <param name="outputUri">The file location of the generated PDF</param>
		void CreatePDF(Stream foStream, string outputUri);

		/// <summary>
		/// Create a PDF using FO as the source (as a file), 
		/// and write the generated PDF to a file
		/// </summary>
		/// <param name="foUri">The file location of a valid XSLFO file to convert</param>
		/// <param name="outputUri">The file location of the generated PDF</param>
		void CreatePDF(string foUri, string outputUri);

		/// <summary>
		/// Gets or sets a value indicating ShowPositionMarks();
		/// </summary>
		/// <value>A value for detemining to show or not to show position marks</value>
		bool ShowPositionMarks{get; set;}

	}
}
