using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <container tag="CtlessConfigOptions">
	///		<comment>
    ///			PREREQ applies Contactless configuration options.
	///		</comment>
	/// </container>
	[Ep2XmlItem(Name = "CtlessConfigOptions")]
	public class ContactlessConfigurationOptions
        : Ep2Container
    {
        /// <item tag="CtlessChipCVMCapCVMReq">
		///		<comment>cvmBits_BitString8 (0F00.01)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
		[MaxLength(1)]
		public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        /// <item tag="CtlessCBData">
        ///		<comment>CtlessCBData Tag (various)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///		</validation>
		///	</item>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "CtlessCBData")]
		public ContactlessCashbackData ContactlessCashbackData { get; set; }

        /// <item tag="CtlessChipCVMCapNoCVMReq">
		///		<comment>cvmBits_BitString8 (0F00.01)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        [MaxLength(1)]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /// <item tag="CtlessDataExchangeFlag">
		///		<comment>Image Conf Contactless Data Exchange Flag</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<rulePresent item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel3" />
		///			<ruleValidate type="Range" min="0" max="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        [Range(0, 1)]
        public short? ContactlessDataExchangeFlag { get; set; }

        /// <item tag="CtlessDataStorageFlag">
		///		<comment>Image Conf Contactless Data Storage Flag</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<rulePresent item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel3" />
		///			<ruleValidate type="Range" min="0" max="3" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessDataStorageFlag")]
        [Range(0, 3)]
        public short? ContactlessDataStorageFlag { get; set; }

        /// <item tag="CtlessMagCVMCapCVMReq">
		///		<comment>mvt_BitString (0F00.07)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessMagCVMCapCVMReq")]
		[MaxLength(1)]
		public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        /// <item tag="CtlessMagCVMCapNoCVMReq">
		///		<comment>mvt_BitString (0F00.07)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessMagCVMCapNoCVMReq")]
		[MaxLength(1)]
		public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <item tag="CtlessMaxTimeTornTrx">
		///		<comment>Image Conf Contactless Max Time Torn Transaction</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<rulePresent item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel3" />
		///			<ruleValidate type="Range" min="0" max="9999" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessMaxTimeTornTrx")]
        [Range(0, 9999)]
        public short? ContactlessMaxTimeTornTrx { get; set; }

        /// <item tag="CtlessMaxNoTornTrx">
		///		<comment>Image Conf Contactless Max No Of Torn Trx</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<rulePresent item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel3" />
		///			<ruleValidate type="Range" min="0" max="99" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessMaxNoTornTrx")]
        [Range(0, 99)]
        public short? ContactlessMaxNoTornTrx { get; set; }

        /// <item tag="CtlessOffBalanceFlag">
		///		<comment>optSupport_BitString6 (0F00.9F70), bit 4,5</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="Range" min="0" max="3" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessOffBalanceFlag")]
        [Range(0, 3)]
        public short? ContactlessOffBalanceFlag { get; set; }

		/// <item tag="CtlessOnDeviceCVMFlag">
		///		<comment>onDeviceCVMSupported_Boolean (0F00.9F71)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="Range" min="0" max="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessOnDeviceCVMFlag")]
        [Range(0, 1)]
        public short? ContactlessOnDeviceCvmFlag { get; set; }

        /// <item tag="CtlessPANRetrieval">
        ///		<comment>
		///			PREREQ applies PAN Retrieval config options.
        ///		</comment>
        ///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///		</validation>
        /// </item>
		[ValidateEp2Container]
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		public ContactlessPanRetrievalData ContactlessPanRetrievalData { get; set; }

        /// <item tag="CtlessTrmRiskMgmtData">
        ///		<comment>CtlessTrmRiskMgmtData Tag (DF00.06)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="8" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessTrmRiskMgmtData")]
        [MaxLength(8)]
        public byte[] ContactlessTerminalRiskManagementData { get; set; }

        /// <item tag="CtlessSecCap">
		///		<comment>securityCapability_BitString8 (0F00.9F69)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessSecCap")]
        [MaxLength(1)]
        public byte[] ContactlessSecCap { get; set; }

        /// <item tag="CtlessTornFlag">
		///		<comment>tornSupported_Boolean (0F00.9F6E), bit 8</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="Range" min="0" max="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessTornFlag")]
        [Range(0, 1)]
        public short? ContactlessTornFlag { get; set; }

        /// <item tag="CtlessTrxMode">
		///		<comment>trxMode_BitString3 (0F00.9F6D)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="Range" min="0" max="2" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessTrxMode")]
        [Range(0, 2)]
        public short? ContactlessTrxMode { get; set; }

        /// <summary>
		/// Determines whether the configuration data is in use when kernel 2.
		/// </summary>
		public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Determines whether the configuration data is in use when executing the kernel 2.
			/// </summary>
			/// <param name="instance">The instance.</param>
			/// <returns>
			///   <c>true</c> if it is in use; otherwise, <c>false</c>.
			/// </returns>
			public bool DoesApply(Ep2Container instance)
			{
				// The same condition type is named by every item attribute in this class. If it is
				// handed a container of another type, the items are reported as not applying
				// instead of throwing.
				if (!(instance is ContactlessConfigurationOptions)) return false;

				// ParentContainer must already be set when this runs. If the options container is
				// checked before it is attached to its application config, the parent test below
				// fails and the Mandatory items are not enforced.
				var parent = instance.ParentContainer;
				// Only an options container held directly by the application config can be judged.
				// A missing (null) or different parent gives false, never an exception, so a
				// detached container has none of its items required.
				if (!(parent is TerminalContactlessApplicationConfigData)) return false;

				// The cast cannot fail, because the type test just above returned early for
				// anything else.
				var applConfig = (TerminalContactlessApplicationConfigData)parent;
				// Only the kernel id held by the application config decides the result. This makes
				// every Mandatory item of this class required exactly when that config selects
				// kernel 2.
				return applConfig.ContactlessKernelId.IsKernel2();
			}
		}
    }

    /// <container tag="CtlessPANRetrieval">
	///		<comment>
    ///			PANRetrieval.
	///		</comment>
	/// </container>
	[Ep2XmlItem(Name = "CtlessPANRetrieval")]
	public class ContactlessPanRetrievalData
        : Ep2Container
    {
        /// <item tag="CtlessChipCVMCapCVMReq">
		///		<comment>cvmBits_BitString8 (0F00.01)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
		[MaxLength(1)]
		public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        /// <item tag="CtlessChipCVMCapNoCVMReq">
		///		<comment>cvmBits_BitString8 (0F00.01)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        [MaxLength(1)]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /// <item tag="CtlessMagCVMCapCVMReq">
		///		<comment>mvt_BitString (0F00.07)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessMagCVMCapCVMReq")]
		[MaxLength(1)]
		public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        /// <item tag="CtlessMagCVMCapNoCVMReq">
		///		<comment>mvt_BitString (0F00.07)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessMagCVMCapNoCVMReq")]
		[MaxLength(1)]
		public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <item tag="SetTrmCtlessLim">
        ///		<comment>Terminal Contactless Limit</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///		</validation>
		///	</item>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        /// <item tag="TACDef">
		///		<comment>Image Conf Contactless Terminal Action Code - Default</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
        ///			<rulePresent item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel3" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="5" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TACDef")]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeDefault { get; set; }

        /// <item tag="TACDen">
		///		<comment>Image Conf Contactless Terminal Action Code - Denial</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
        ///			<rulePresent item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel3" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="5" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TACDen")]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeDenial { get; set; }

        /// <item tag="TACOnl">
		///		<comment>Image Conf Contactless Terminal Action Code - Online</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
        ///			<rulePresent item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel3" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="5" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TACOnl")]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
		/// Determines whether the configuration data is in use when kernel 2.
		/// </summary>
		public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Determines whether the configuration data is in use when executing the kernel 2.
			/// </summary>
			/// <param name="instance">The instance.</param>
			/// <returns>
			///   <c>true</c> if it is in use; otherwise, <c>false</c>.
			/// </returns>
			public bool DoesApply(Ep2Container instance)
			{
				// This nested WhenKernel2 is separate from the one in
				// ContactlessConfigurationOptions. Its instance test accepts only PAN retrieval
				// data, so the two are not interchangeable in the attributes.
				if (!(instance is ContactlessPanRetrievalData)) return false;
				
				// The immediate parent must be the options container. A PAN retrieval container
				// placed straight under the application config is rejected here.
				var parent = instance.ParentContainer;
				// A null parent also fails this test, so a detached container yields false.
				if (!(parent is ContactlessConfigurationOptions)) return false;
				
                // The walk climbs exactly two levels, from the PAN retrieval data through its
                // ContactlessConfigurationOptions to the application config. The kernel id is read
                // only from that grandparent, so a PAN retrieval container attached anywhere else
                // never counts as in use, even when the kernel is kernel 2.
                parent = parent.ParentContainer;
                // A null or foreign grandparent yields false, so no item of this container is
                // required.
                if (!(parent is TerminalContactlessApplicationConfigData)) return false;

				// This cast is safe only because of the type test just above.
				var applConfig = (TerminalContactlessApplicationConfigData)parent;
				// The decision rests on the kernel id two levels up, never on any value inside
				// this container.
				return applConfig.ContactlessKernelId.IsKernel2();
			}
		}
    }

	/// <container tag="CtlessCBData">
	///		<comment>
    ///			PREREQ applies Contactless Cashback data.
	///		</comment>
	/// </container>
	[Ep2XmlItem(Name = "CtlessCBData")]
	public class ContactlessCashbackData
        : Ep2Container
    {
        /// <item tag="TACDef">
		///		<comment>Image Conf Contactless Terminal Action Code - Default</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<rulePresent item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel3" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="5" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TACDef")]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeDefault { get; set; }

        /// <item tag="TACDen">
		///		<comment>Image Conf Contactless Terminal Action Code - Denial</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<rulePresent item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel3" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="5" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TACDen")]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeDenial { get; set; }

        /// <item tag="TACOnl">
		///		<comment>Image Conf Contactless Terminal Action Code - Online</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<rulePresent item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel3" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="5" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TACOnl")]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
		/// Determines whether the cashback data is in use when kernel 2.
		/// </summary>
		public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Determines whether the cashback data is in use when executing the kernel 2.
			/// </summary>
			/// <param name="instance">The instance.</param>
			/// <returns>
			///   <c>true</c> if it is in use; otherwise, <c>false</c>.
			/// </returns>
			public bool DoesApply(Ep2Container instance)
			{
				// Cashback items use this condition; another container type returns false instead
				// of throwing.
				if (!(instance is ContactlessCashbackData)) return false;
				
				// The parent must be attached before validation, or every item below reads as not
				// applying.
				var parent = instance.ParentContainer;
				// The direct parent must be ContactlessConfigurationOptions, which is where the
				// CtlessCBData property lives. A null parent fails here as well.
				if (!(parent is ContactlessConfigurationOptions)) return false;
				
                // Cashback data is two levels below the application config, with
                // ContactlessConfigurationOptions in between. This step reaches the grandparent
                // that holds the kernel id. If the nesting changes, the check silently returns
                // false, and every Mandatory cashback item is then treated as not applying.
                parent = parent.ParentContainer;
                // Any break in the chain, including null, gives false.
                if (!(parent is TerminalContactlessApplicationConfigData)) return false;

				// The type test above guarantees this cast succeeds.
				var applConfig = (TerminalContactlessApplicationConfigData)parent;
				// Cashback action codes are required only when the application config selects
				// kernel 2. Because the cashback property in the options container is itself
				// Optional, its items are checked only if it is present.
				return applConfig.ContactlessKernelId.IsKernel2();
			}
		}
    }

    /// <container tag="CtlessRRP">
	///		<comment>
    ///			PREREQ applies CTLESS RRP term.
	///		</comment>
	/// </container>
	[Ep2XmlItem(Name = "CtlessRRP")]
	public class ContactlessRrpParameters
        : Ep2Container
    {
        /// <item tag="CtlessMaxGraceRRP">
		///		<comment>maxRRPGracePeriod_ConfigurableNumber2 (0F00.9F56)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="2" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessMaxGraceRRP")]
		[MaxLength(2)]
		public byte[] ContactlessMaxGraceRrp { get; set; }

        /// <item tag="CtlessMinGraceRRP">
		///		<comment>minRRPGracePeriod_ConfigurableNumber2 (0F00.9F57)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="2" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessMinGraceRRP")]
		[MaxLength(2)]
		public byte[] ContactlessMinGraceRrp { get; set; }

        /// <item tag="CtlessRRPAccuracyTh">
		///		<comment>rrpAccuracyThreshold_ConfigurableNumber2 (0F00.9F5B)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="2" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessRRPAccuracyTh")]
		[MaxLength(2)]
		public byte[] ContactlessRrpAccuracyThreshold { get; set; }

        /// <item tag="CtlessRRPTransTimeMismatchTh">
		///		<comment>rrpTransactionTimeMismatchThreshold_ConfigurableNumber1 (0F00.9F58), value shall be encoded using only digits 0-9 in Appendix E-18</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="1" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessRRPTransTimeMismatchTh")]
		[MaxLength(1)]
		public byte[] ContactlessRrpTransTimeMismatchThreshold { get; set; }

        /// <item tag="CtlessRRPTrmExpTransTimeCAPDU">
		///		<comment>rrpTerminalExpectedTransmissionTimeForC_APDUs_ConfigurableNumber2 (0F00.9F74)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="2" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessRRPTrmExpTransTimeCAPDU")]
		[MaxLength(2)]
		public byte[] ContactlessRrpTrmExpTransTimeCApdu { get; set; }

        /// <item tag="CtlessRRPTrmExpTransTimeRAPDU">
		///		<comment>rrpTerminalExpectedTransmissionTimeForR_APDUs_ConfigurableNumber2 (0F00.9F7D)</comment>
		///		<validation>
		///			<ruleEnableIf item="TrmCtlessAppCfg.Ep2Kernel 3" operator="eq" value="Kernel2" />
		///			<ruleValidate type="FixedLengthNumber" itemLength="2" />
		///		</validation>
		///	</item>
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessRRPTrmExpTransTimeRAPDU")]
		[MaxLength(2)]
		public byte[] ContactlessRrpTrmExpTransTimeRApdu { get; set; }

        /// <summary>
		/// Determines whether the configuration data is in use when kernel 2.
		/// </summary>
		public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Determines whether the configuration data is in use when executing the kernel 2.
			/// </summary>
			/// <param name="instance">The instance.</param>
			/// <returns>
			///   <c>true</c> if it is in use; otherwise, <c>false</c>.
			/// </returns>
			public bool DoesApply(Ep2Container instance)
			{
				// The instance must be RRP parameters; any other container type returns false.
				if (!(instance is ContactlessRrpParameters)) return false;
				
				// If ParentContainer is not yet set, the check returns false below, and none of
				// the RRP timing values are required.
				var parent = instance.ParentContainer;
				// The RRP container must sit directly under ContactlessConfigurationOptions; a
				// null or other parent gives false.
				if (!(parent is ContactlessConfigurationOptions)) return false;
				
                // Climbs from the options container to its own parent. The rule only applies when
                // the RRP parameters sit under ContactlessConfigurationOptions, which in turn sits
                // under a TerminalContactlessApplicationConfigData. Any other placement makes
                // every RRP item not apply.
                parent = parent.ParentContainer;
                // The grandparent must be the application config, because that is the only place
                // the kernel id is read from.
                if (!(parent is TerminalContactlessApplicationConfigData)) return false;

				// The preceding type test makes this cast unable to throw.
				var applConfig = (TerminalContactlessApplicationConfigData)parent;
				// All six RRP items become required together, and only for kernel 2.
				return applConfig.ContactlessKernelId.IsKernel2();
			}
		}
    }
}
