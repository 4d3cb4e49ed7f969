using System;
using System.Diagnostics;

namespace Raldatec.BESRFormatter.Utils
{
    class Util
    {
		/// <summary>
		/// In builds without DEBUG, call sites are removed by the compiler, so any arguments passed
		/// are not evaluated.
		/// </summary>
		[Conditional("DEBUG")]
		public static void DebugWriteLine(string location, string message, TraceCategory category)
		{
		}

		internal enum TraceCategory
		{
            Exception,				//!< Exception raised
			XmlValidation,			//!< Pass XML Validation messages to the console
		}

    }
}
