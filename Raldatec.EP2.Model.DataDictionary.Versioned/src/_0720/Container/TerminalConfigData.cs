namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using Raldatec.EP2.Model.Common;
	using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
	using Raldatec.EP2.Model.Security;

	/// <summary>
	/// Terminal Config Data
	/// </summary>
	[Ep2XmlItem(Name = "tcd")]
	public class TerminalConfigData : Ep2Container
	{
		// ReSharper disable UnusedMember.Local

		/// <summary>
		/// When not delete COI condition
		/// </summary>
		public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
		{
			#region Implementation of IWhen

			/// <summary>
			/// Indicates if the annotation or field specifying the condition code should be applied.
			/// </summary>
			/// <param name="instance">
			/// An instance of an <see cref="Ep2Container"/> containing fields and annotations to be evaluated.
			/// </param>
			/// <returns>
			/// A <c>System.Boolean</c> indicating if the field or annotation should be evaluated.
			/// </returns>
			public bool DoesApply(Ep2Container instance)
			{
				// This condition is written only for terminal config data records. Any other
				// container makes it return false, so a field carrying this condition is never
				// treated as mandatory on another type.
				if (!(instance is TerminalConfigData))
				{
					// A false result means the condition code attached to the field is not applied
					// at all for this instance.
					return false;
				}

				// The condition only holds when the record sits directly inside a COI
				// ConfigDataNotification. A record under a SICONFIG message, under any other
				// parent, or with no parent returns false here. Those records are covered by
				// WhenTerminalTcd instead. The pattern variable binds the parent so its processing
				// command can be read on the next step.
				if (!(instance.ParentContainer is Messages.COI.ConfigDataNotification configDataNotification))
				{
					// Without a COI notification parent there is no processing command to check,
					// so the "not delete" rule cannot hold.
					return false;
				}

				// The notification's command is stored as a short, so the Delete enum member is
				// converted with Convert.ToInt16 before comparing. Any other command value
				// applies, including one not defined in the enum. On a delete, fields marked
				// Mandatory or TagMandatory through this condition may be left out of the record.
				// For example, a delete notification may carry only the terminal ID.
				return configDataNotification.DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
			}

			#endregion
		}

		/// <summary>
		/// When not delete COI and the service type is not e-commerce condition
		/// </summary>
		public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
		{
			#region Implementation of IWhen

			/// <summary>
			/// Indicates if the annotation or field specifying the condition code should be applied.
			/// </summary>
			/// <param name="instance">
			/// An instance of an <see cref="Ep2Container"/> containing fields and annotations to be evaluated.
			/// </param>
			/// <returns>
			/// A <c>System.Boolean</c> indicating if the field or annotation should be evaluated.
			/// </returns>
			public new bool DoesApply(Ep2Container instance)
			{
				// DoesApply hides the base method with "new" rather than overriding it. Listing
				// IWhen again on this class makes interface calls land here and not on the base
				// version. Without that re-listing, the condition code machinery would run only
				// the base check and ignore the service type. The base check runs first, so the
				// type test and the COI and non-delete rules are already settled before the
				// service type is read.
				if (base.DoesApply(instance) && instance is TerminalConfigData terminal)
				{
					// When ServiceType (SCType) is absent, the method falls through to false.
					// Fields tied to this condition are then not mandatory for an incoming COI
					// record, because ServiceType is itself optional and no e-commerce decision
					// can be made.
					if (terminal.ServiceType != null)
					{
						// The enum type is fully qualified because the property ServiceType has
						// the same name as the enum. The cast from short never throws, so an
						// undefined value within the 0 to 5 range reaches IsECommerce unchanged.
						// The result is negated: the card-handling fields guarded by this
						// condition are required only when the service type is not e-commerce.
						return !((Unversioned.DataElements.ServiceType)terminal.ServiceType.Value).IsECommerce();
					}
				}

				// This is reached on delete, on a non-COI parent, on another container type, or
				// when ServiceType is missing. In every one of these cases the guarded fields are
				// not required by this condition.
				return false;
			}

			#endregion
		}

		/// <summary>
		/// When terminal configuration data is found for the terminal
		/// </summary>
		public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
		{
			#region Implementation of IWhen

			/// <summary>
			/// Indicates if the annotation or field specifying the condition code should be applied.
			/// </summary>
			/// <param name="instance">
			/// An instance of an <see cref="Ep2Container"/> containing fields and annotations to be evaluated.
			/// </param>
			/// <returns>
			/// A <c>System.Boolean</c> indicating if the field or annotation should be evaluated.
			/// </returns>
			public bool DoesApply(Ep2Container instance)
			{
				// This applies for a terminal config data record inside a SICONFIG
				// ConfigDataNotification or ConfigDataResponse. It ignores any processing command
				// and service type, so nearly every field becomes mandatory in both directions
				// (Direction.Any). The check does not depend on WhenNotDeleteCoi. A record under a
				// COI parent never matches here, and a record under a SICONFIG parent never
				// matches the COI conditions, so on any one record at most one of the two groups
				// of conditions is active.
				return instance is TerminalConfigData &&
					(instance.ParentContainer is Messages.SICONFIG.ConfigDataNotification ||
					instance.ParentContainer is Messages.SICONFIG.ConfigDataResponse);
			}

			#endregion
		}

		// ReSharper restore UnusedMember.Local

		/// <summary>
		/// Additional terminal capabilities
		/// </summary>
		[MaxLength(5)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AddTrmCap")]
		public byte[] AdditionalTerminalCapabilities { get; set; }

		/// <summary>
		/// Administrative remark
		/// </summary>
		[StringLength(255)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
		[Ep2XmlItem(Name = "AdminRem")]
		public string AdminRemark { get; set; }

		/// <summary>
		/// Automatic decline of referral
		/// </summary>
		[Range(0, 1)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AutoDeclRef")]
		public short? AutoDeclineOfReferral { get; set; }

		/// <summary>
		/// Card reader type
		/// </summary>
		[Range(0, 30)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CrdRdType")]
		public short? CardReaderType { get; set; }

		/// <summary>
		/// Cash register integration type
		/// </summary>
		[Range(0, 1)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CashRegIntgT")]
		public short? CashRegisterIntegrationType { get; set; }

		/// <summary>
		/// Communication address of the PMS
		/// </summary>
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CommAddrPMS")]
		public CommunicationAddress CommunicationAddressPms { get; set; }

		/// <summary>
		/// Communication address for the SC configuration
		/// </summary>
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CommAddrSCConf")]
		public CommunicationAddress CommunicationAddressScConfig { get; set; }

		/// <summary>
		/// Communication type
		/// </summary>
		[Range(3, 99)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2XmlItem(Name = "CommType")]
		public short? CommunicationType { get; set; }

		/// <summary>
		/// Component secret
		/// </summary>
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
		[Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:CompSecret", Reencrypt = true, ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
		[Ep2XmlItem(Name = "CompSecret")]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

		/// <summary>
		/// Configuration activation date
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
		[Ep2XmlItem(Name = "ConfActivDate")]
		public string ConfigurationActivationDate { get; set; }

		/// <summary>
		/// Contactless default authorisation amount
		/// </summary>
		[Range(0d, 999999999999d)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessDefAuthAmt", DefaultValue = "150")]
		public long? ContactlessDefaultAuthorisationAmount { get; set; }

		/// <summary>
		/// Contactless indicator
		/// </summary>
		[Range(0, 9)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessInd")]
		public short? ContactlessIndicator { get; set; }

		/// <summary>
		/// Contactless RRP parameters
		/// </summary>
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		public ContactlessRrpParameters ContactlessRrpParameters { get; set; }

		/// <summary>
		/// Contract partner number
		/// </summary>
		[StringLength(20)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "ContractPNo")]
		public string ContractPartnerNumber { get; set; }

		/// <summary>
		/// Contactless default currency code
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessDefCurrC", DefaultValue = "756")]
		public short? ContactlessDefaultCurrencyCode { get; set; }

		/// <summary>
		/// Date of the last data change
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
		[Ep2XmlItem(Name = "DataLastChDate")]
		public string DataLastChangeDate { get; set; }

		/// <summary>
		/// Data status
		/// </summary>
		[Range(0, 2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "DataStatus")]
		public short? DataStatus { get; set; }

		/// <summary>
		/// Data submission maximum retry
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "DataSubmMaxRetry")]
		public short? DataSubmissionMaxRetry { get; set; }

		/// <summary>
		/// Data submission mode
		/// </summary>
		[Range(0, 4)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "DSub")]
		public short? DataSubmissionMode { get; set; }

		/// <summary>
		/// Data submission retry delay
		/// </summary>
		[Range(0, 999999)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "DataSubmRetryDel")]
		public int? DataSubmissionRetryDelay { get; set; }

		/// <summary>
		/// Data submission time
		/// </summary>
		[RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "DataSubmTime")]
		public string DataSubmissionTime { get; set; }

		/// <summary>
		/// Data submission trigger
		/// </summary>
		[Range(0, 3)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "DataSubmTrigg")]
		public short? DataSubmissionTrigger { get; set; }

		/// <summary>
		/// Data transmission maximum retry
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "DataTransMaxRetry")]
		public int? DataTransmissionMaxRetry { get; set; }

		/// <summary>
		/// Data transmission retry delay
		/// </summary>
		[Range(0, 999999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "DataTransRetryDel")]
		public int? DataTransmissionRetryDelay { get; set; }

		/// <summary>
		/// Data transmission time
		/// </summary>
		[RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "DataTransTime")]
		public string DataTransmissionTime { get; set; }

		/// <summary>
		/// Data transmission trigger
		/// </summary>
		[Range(0, 3)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "DataTransTrigg")]
		public int? DataTransmissionTrigger { get; set; }

		/// <summary>
		/// DCC service provider
		/// </summary>
		[Range(0, 8)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "DCCProvider")]
		public short? DccServiceProvider { get; set; }

		/// <summary>
		/// List of AIDs
		/// </summary>
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
		[Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
		public List<byte[]> ListOfAids { get; set; }

		/// <summary>
		/// Maximum storage percentage
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "MaxStor")]
		public int? MaxStoragePercentage { get; set; }

		/// <summary>
		/// Maximum deferred storage percentage
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "MaxDfrdStor")]
		public int? MaxStorageDeferredPercentage { get; set; }

		/// <summary>
		/// Merchant ID
		/// </summary>
		[RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "MctID")]
		public string MerchantId { get; set; }

		/// <summary>
		/// Multiple reversal limit
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "MultipleRevLim")]
		public short? MultipleReversalLimit { get; set; }

		/// <summary>
		/// Multiple shift reversal not allowed flag
		/// </summary>
		[Range(0, 9)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "MultipleShiftRevNotAllowedFlag")]
		public short? MultipleShiftReversalNotAllowedFlag { get; set; }

		/// <summary>
		/// Phone number prefix
		/// </summary>
		[Range(0d, 999999999999d)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "PhonePrfx")]
		public long? PhoneNumberPrefix { get; set; }

		/// <summary>
		/// PMS ID
		/// </summary>
		[Range(0d, 99999999999d)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "PMSID")]
		public long? PmsId { get; set; }

		/// <summary>
		/// PMS public key
		/// </summary>
		[MaxLength(304)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "PMSPubKey")]
		public byte[] PmsPublicKey { get; set; }

		/// <summary>
		/// Reversal message retry delay
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "RevRetryDel")]
		public int? ReversalMessageRetryDelay { get; set; }

		/// <summary>
		/// SC configuration time
		/// </summary>
		[RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SCConfTime")]
		public string SCConfigTime { get; set; }

		/// <summary>
		/// SC ID
		/// </summary>
		[Range(0d, 99999999999d)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SCID")]
		public long? SCId { get; set; }

		/// <summary>
		/// SC configuration interval
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SCIntConf")]
		public short? SCIntervalConfig { get; set; }

		/// <summary>
		/// Service type
		/// </summary>
		[Range(0, 5)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "SCType")]
		public short? ServiceType { get; set; }

		/// <summary>
		/// SC public key
		/// </summary>
		[MaxLength(304)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SCPubKey")]
		public byte[] SCPublicKey { get; set; }

		/// <summary>
		/// Contactless terminal capabilities per kernel
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlEp2ContainerListItem(Name = "SetCtlessTrmCap")]
		public List<ContactlessTerminalCapabilitiesPerKernel> ContactlessTerminalCapabilities { get; set; }

		/// <summary>
		/// Submission interval
		/// </summary>
		[Range(0, 999999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SubmInt")]
		public int? SubmissionInterval { get; set; }

		/// <summary>
		/// Support phone number
		/// </summary>
		[StringLength(64)]
		[RegularExpression("^[0-9]*$")]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SuppPhone")]
		public string SupportPhoneNumber { get; set; }

		/// <summary>
		/// Terminal capabilities
		/// </summary>
		[MinLength(3)]
		[MaxLength(3)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmCap")]
		public byte[] Capabilities { get; set; }

		/// <summary>
		/// Terminal country code
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmCntryC")]
		public short? CountryCode { get; set; }

		/// <summary>
		/// Terminal ID
		/// </summary>
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }

		/// <summary>
		/// Terminal local language
		/// </summary>
		[StringLength(2)]
		[RegularExpression("^[A-Za-z]*$")]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmLng")]
		public string LocalLanguage { get; set; }

		/// <summary>
		/// Terminal product
		/// </summary>
		[StringLength(128)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2XmlItem(Name = "TrmProd")]
		public string Product { get; set; }

		/// <summary>
		/// Terminal risk management capability
		/// </summary>
		[MaxLength(1)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmRMCap")]
		public byte[] RiskManagementCapability { get; set; }

		/// <summary>
		/// Terminal supplier ID
		/// </summary>
		[Range(0d, 99999999999d)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2XmlItem(Name = "TSUID")]
		public long? SupplierId { get; set; }

		/// <summary>
		/// Terminal supplier name
		/// </summary>
		[StringLength(128)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2XmlItem(Name = "TSUName")]
		public string SupplierName { get; set; }

		/// <summary>
		/// Terminal transaction functions capabilities
		/// </summary>
		[MaxLength(6)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmTrxFctCap")]
		public byte[] TrxFunctionsCapabilities { get; set; }

		/// <summary>
		/// Terminal type
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmType")]
		public short? Type { get; set; }

		/// <summary>
		/// Terminal options bitmap
		/// </summary>
		[MinLength(6)]
		[MaxLength(6)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmOptionsBits")]
		public byte[] TerminalOptionsBitmap { get; set; }

		/// <summary>
		/// Timeout for the acquirer data submission
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TODataSubSrv")]
		public short? TimeoutAcquirerDataSubmission { get; set; }

		/// <summary>
		/// Timeout for the acquirer initialisation
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOInitSrv")]
		public short? TimeoutAcquirerInit { get; set; }

		/// <summary>
		/// Timeout for the authorisation
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOAuthSrv")]
		public short? TimeoutAuthorisation { get; set; }

		/// <summary>
		/// Timeout for the card insertion
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOCardIn")]
		public short? TimeoutCardInsertion { get; set; }

		/// <summary>
		/// Timeout for the card removal
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOCardRem")]
		public short? TimeoutCardRemove { get; set; }

		/// <summary>
		/// Timeout for the check-in server communication
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "TOCheckinSrv")]
		public int? TimeoutCheckInServerCommunication { get; set; }

		/// <summary>
		/// Timeout for the confirmation of the transaction amount
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOConfTrx")]
		public short? TimeoutConfirmationTrxAmount { get; set; }

		/// <summary>
		/// Timeout for the data entry
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TODatEntry")]
		public short? TimeoutDataEntry { get; set; }

		/// <summary>
		/// Timeout for the fallback
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOFB")]
		public short? TimeoutFallback { get; set; }

		/// <summary>
		/// Timeout for an ICC command
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOICC")]
		public short? TimeoutIccCommand { get; set; }

		/// <summary>
		/// Timeout for the PMS
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOPMS")]
		public short? TimeoutPms { get; set; }

		/// <summary>
		/// Timeout for the POS transaction request
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOPosTrxRq")]
		public short? TimeoutPosTransactionRequest { get; set; }

		/// <summary>
		/// Timeout for the reminder
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TORmdr")]
		public short? TimeoutReminder { get; set; }

		/// <summary>
		/// Timeout for the SC configuration request
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOSCReq")]
		public short? TimeoutSCConfig { get; set; }

		/// <summary>
		/// Timeout for the transmission of the transaction amount
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TOTrxTrans")]
		public short? TimeoutTransmissionTrxAmount { get; set; }

		/// <summary>
		/// Transaction limit for the transmission
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrxTransLim")]
		public long? TransactionLimitTransmission { get; set; }

		/// <summary>
		/// Transaction limit for the submission
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrxSubmLim")]
		public long? TransactionLimitSubmission { get; set; }

		/// <summary>
		/// Transaction limit for deferred authorisation
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TrxDfrdLim")]
		public long? TransactionLimitDeferredAuthorisation { get; set; }

		/// <summary>
		/// Transmission interval
		/// </summary>
		[Range(0, 999999)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TransInt")]
		public int? TransmissionInterval { get; set; }

		/// <summary>
		/// User entry retry count
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "UsrRetryCnt")]
		public short? UserEntryRetryCount { get; set; }

		/// <summary>
		/// Software version number
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "VersSW")]
		public long? VersionNumberSoftware { get; set; }
	}
}
