#region Using Directives


#endregion //Using Directives

namespace Raldatec.BESRFormatter
{
	/// <summary>
	/// Extension object passed to the stylesheet during the transformation.
	/// </summary>
	internal class TransformationExtension
	{
		/// <summary>
		/// One instance is made for each transformation, so the flag never leaks between calls.
		/// </summary>
		public TransformationExtension()
		{
		}

		private bool printPositionMarks = false;

		public bool PrintPositionMarks
		{
			get
			{
				return printPositionMarks;
			}
			set
			{
				printPositionMarks = value;
			}
		}

		/// <summary>
		/// Decides wether to show position marks
		/// </summary>
		/// <returns>true if position marks are to be printed</returns>
		/// <remarks>Method is called inside the BESRTransformation.xsl</remarks>
		public bool ShowPositionMarks()
		{
			// Exposed as a method because XSLT extension objects are called as functions from the
			// stylesheet.
			return printPositionMarks;
		}
	}
}
