#region Using Directives

using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	/// <summary>
	/// Specific parameters for one Ctless kernel indicated by KernelID
	/// </summary>
	[ Ep2XmlItem( Name = "CtlessTrmCapPerKnl" ) ]
	public class ContactlessTerminalCapabilitiesPerKernel : Ep2Container
	{
		/// <summary>
		/// Specific additional terminal capability values for this Ctless kernelid (Required for Kernel3) format of reader.
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessAddTrmCap" ) ]
		[ MaxLength( 5 ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public byte[] AdditionalTerminalCapabilities { get; set; }

		/// <summary>
		/// Specific terminal capability values for this Ctless kernelid.
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessTrmCap" ) ]
		[ MaxLength( 3 ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any ) ]
		public byte[] ContactlessTerminalCapabilities { get; set; }

		/// <summary>
		/// Indicates whether the terminal checks if the data exchange data is present in the response. This is necessary for some applications.
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessDataExchangeFlag" ) ]
		[ Range( 0, 1 ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any ) ]
		public short? DataExchangeFlag { get; set; }

		/// <summary>
		/// Specific parameters for one ctless kernel indicated by KernelID
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessKnlID" ) ]
		[ Range( 0, 99 ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public short KernelId { get; set; }

		/// <summary>
		/// Specific parameters for one ctless kernel indicated by KernelID
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessKnlVers" ) ]
		[ StringLength( 16 ) ]
		[ RegularExpression( @"^[\u0000-\u007E|\u00A0-\u00FF]*$" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.TagMandatory, Direction.Any ) ]
		public string KernelVersion { get; set; }

		/// <summary>
		/// Transaction mode for this kernel
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessTrxMode" ) ]
		[ Range( 0, 2 ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any ) ]
		public short? TrxMode { get; set; }

		#region Overrides of object

		/// <summary>
		/// Builds a plain concatenation with no separators, so different field splits can give the
		/// same text; for example KernelId 12 with version "3" and KernelId 1 with version "23"
		/// both yield "...123...".
		/// </summary>
		public override string ToString()
		{
			// The capabilities byte array is Base64-encoded because its default ToString would
			// give only the type name; null values add nothing to the result.
			// ContactlessTerminalCapabilities is not included.
			return String.Concat( AdditionalTerminalCapabilities != null ? Convert.ToBase64String( AdditionalTerminalCapabilities ) : null, DataExchangeFlag, KernelId, KernelVersion, TrxMode );
		}

		#endregion
	}
}
