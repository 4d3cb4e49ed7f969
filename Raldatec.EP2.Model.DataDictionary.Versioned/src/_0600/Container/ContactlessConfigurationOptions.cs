using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	/// <summary>
	/// Container whose fields are all mandatory only when WhenKernel2 applies; under any other
	/// parent or kernel every field here carries no mandatory rule, so all of them are nullable or
	/// reference types that may stay unset.
	/// </summary>
	[ Ep2XmlItem( Name = "CtlessConfigOptions" ) ]
	public class ContactlessConfigurationOptions : Ep2Container
	{
		/// <summary>
		/// Indicates the CVM capabilities of the terminal if the CVM Requirement is of type CVM required
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessChipCVMCapCVMReq" ) ]
		[ MaxLength( 1 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public byte[] ContactlessChipCvmCapCvmReq { get; set; }

		/// <summary>
		/// Indicates the CVM capabilities of the terminal if the CVM Requirement is of type No CVM required
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessChipCVMCapNoCVMReq" ) ]
		[ MaxLength( 1 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

		/// <summary>
		/// Indicates whether the terminal checks if the data exchange data is present in the response. This is necessary for some applications.
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessDataExchangeFlag" ) ]
		[ Range( 0, 1 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public short? ContactlessDataExchangeFlag { get; set; }

		/// <summary>
		/// Bitmask, that tells which data storage features should be supported by the terminal (sender to EP2 or from EP2)
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessDataStorageFlag" ) ]
		[ Range( 0, 3 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public short? ContactlessDataStorageFlag { get; set; }

		/// <summary>
		/// Indicates the CVM capabilities of the terminal if the CVM Requirement is of type CVM required
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessMagCVMCapCVMReq" ) ]
		[ MaxLength( 1 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public byte[] ContactlessMagCvmCapCvmReq { get; set; }

		/// <summary>
		/// Indicates the CVM capabilities of the terminal if the CVM Requirement is of type No CVM required.
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessMagCVMCapNoCVMReq" ) ]
		[ MaxLength( 1 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

		/// <summary>
		/// Total time in milliseconds,used to retry a torn transaction.
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessMaxTimeTornTrx" ) ]
		[ Range( 0, 9999 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public short? ContactlessMaxTimeTornTrx { get; set; }

		/// <summary>
		/// Maximum number of torn transaction retries
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessMaxNoTornTrx" ) ]
		[ Range( 0, 99 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public short? ContactlessMaxNoTornTrx { get; set; }

		/// <summary>
		/// Indicator field for terminal off balance contactless transactions
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessOffBalanceFlag" ) ]
		[ Range( 0, 3 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public short? ContactlessOffBalanceFlag { get; set; }

		/// <summary>
		/// Indicating whether card must support on device CVM. 0=NO, 1=EP2 marks cryptogram requests which have On Device CVM performed set to true.
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessOnDeviceCVMFlag" ) ]
		[ Range( 0, 1 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public short? ContactlessOnDeviceCvmFlag { get; set; }

		/// <summary>
		/// Security capabilities of the terminalfor that specific kernel.
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessSecCap" ) ]
		[ MaxLength( 1 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public byte[] ContactlessSecCap { get; set; }

		/// <summary>
		/// Indicator field if the value 'OfflineDataAuthenticationWasPerformed' must be checked. E.g. TornTransactionsAllowed if TCIS set to 1 or if the terminal offline authorisation capability is explicitly disabled for the torn transaction remote authorisation 1 = if online processing is possible the terminal will force the contactless tx to remote authorisation but without verifying if CARDCAPTURE or CONSUMED was set if OFFLINENOTPOSSIBLE 0 = if no card authorization then online authorization will be chosen after the card tap (also if there were previous online comsuptions on the card) Default value is 1.
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessTornFlag" ) ]
		[ Range( 0, 1 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public short? ContactlessTornFlag { get; set; }

		/// <summary>
		/// Transaction mode for the highest priority Ctless Kernel for which there is not some Ctless Errorcode in previous round-trip.
		/// </summary>
		[ Ep2XmlItem( Name = "CtlessTrxMode" ) ]
		[ Range( 0, 2 ) ]
		[ Ep2ConditionCode( typeof ( WhenKernel2 ), Ep2ConditionCode.Mandatory, Direction.Any ) ]
		public short? ContactlessTrxMode { get; set; }

		/// <summary>
		/// Condition type named by the Ep2ConditionCode attributes above; the attribute machinery
		/// calls DoesApply to decide whether the Mandatory rule is enforced for a given container.
		/// </summary>
		public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
		{
			#region Implementation of IWhen

			/// <summary>
			/// Returns true only when the instance is this container type, its parent is a
			/// TerminalContactlessApplicationConfigData, and that parent's kernel id reports
			/// IsKernel2; a null parent or any other parent type gives false.
			/// </summary>
			public bool DoesApply( Ep2Container instance )
			{
				// The "is" pattern fails on a null ParentContainer, so the kernel id is only read
				// from a parent that exists and has the right type.
				return instance is ContactlessConfigurationOptions && instance.ParentContainer is TerminalContactlessApplicationConfigData ctlessList && ctlessList.ContactlessKernelId.IsKernel2();
			}

			#endregion
		}
	}
}
