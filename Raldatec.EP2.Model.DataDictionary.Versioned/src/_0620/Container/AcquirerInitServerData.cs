namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
	using System.ComponentModel.DataAnnotations;
	using Model.DataDictionary.Versioned.Validation;
	using Validation;
	using Versioned.Common;
	using Versioned.Common.Attributes;
	using Versioned.Common.Enums;

	/// <summary>
	///     5.3.2.1 Acquirer Initialization Server Data
	///     OCL: self.acqid->notEmpty() and (self.acqid->size()>0)
	/// </summary>
	[Ep2XmlItem(Name = "aisd")]
	public class AcquirerInitServerData : Ep2Container
	{
		/// <summary>
		///     4.3.15.2 Acquirer contact address
		///     Source Group: 210-44 Acquirer Contact Address - M (1) TAG 'AcqCctAddr'
		///     <br />
		///     ED: 210-44 Acquirer Contact Address - Address of the Acquirer contact.<br />
		///     OCL: self.acqcontactaddr->notEmpty() and (self.acqcontactaddr->size()>0)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
		[Ep2XmlItem(Name = "AcqCctAddr")]
		[ValidateEp2Container]
		public AcquirerContactAddress AcquirerContactAddress { get; set; }

		/// <summary>
		///     4.3.2.1 EFT CUP acquirer ID
		///     Source Group: 210-1 EFT CUP Acquirer ID - M (1) TAG 'AcqID'
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AcqID")]
		[Range(0, 99_999_999_999)]
		public long AcquirerId { get; set; }

		/// <summary>
		///     4.2.1.3 Acquirer Initialization Public key
		///     Source Group: 210-48 Acquirer Initialization Public Key - M (1) TAG 'AcqInitPubKey'
		///     <br />
		///     ED: 210-48 Acquirer Initialization Public Key - Public key for encryption of sensitive data by the Acquirer upon
		///     initialization<br />
		///     OCL: self.acqinitpubkey.datatype=hexBinary and self.acqinitpubkey.value->notEmpty() and
		///     (self.acqinitpubkey.value->size()>0)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2XmlItem(Name = "AcqInitPubKey")]
		[MaxLength(283)]
		public byte[] InitPublicKey { get; set; }

		/// <summary>
		///     4.1.3.5 Administration remark
		///     Source Group: 210-62 Administration Remark - O (0-1) TAG 'AdminRem'
		///     <br />
		///     ED: 210-62 Administration Remark - Optional administration remark.<br />
		///     OCL: self.adminrem=BLANK or (self.adminrem.value->notEmpty() and (self.adminrem.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[StringLength(255)]
		[Ep2XmlItem(Name = "AdminRem")]
		public string AdminRemark { get; set; }

		/// <summary>
		///     4.3.15.7 Communication address
		///     Source Group: 210-51 Communication Address - M (1) TAG 'CommAddrAcqInitSrv'
		///     <br />
		///     ED: 210-51 communication Address - Communication address of an EP 2.0 Acquirer initialization server.<br />
		///     OCL: self.commaddracqinitsrv->notEmpty() and (self.commaddracqinitsrv->size()>0)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
		[Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
		[ValidateEp2Container]
		public CommunicationAddress InitServerCommunicationAddress { get; set; }

		/// <summary>
		///     4.1.3.3 Configuration-activation date
		///     Source Group: 210-49 Configuration-Activation Date - O (0-1) TAG 'ConfActivDate'
		///     <br />
		///     ED: 210-49 Configuration-Activation Date - Optional indication of the date when the transmitted configuration data (e.g.
		///     TID/MID, language supported) are activated.<br />
		///     OCL: self.confactivdate=BLANK or (self.confactivdate.value->notEmpty() and (self.confactivdate.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2XmlItem(Name = "ConfActivDate")]
		public string ConfigurationActivationDate { get; set; }

		/// <summary>
		///     4.1.3.2 Data last change date
		///     Source Group: 210-50 Data Last Change Date - O (0-1) TAG 'DataLastChDate'
		///     <br />
		///     ED: 210-50 Data Last Change Date - Optional indication of the date at which the data status has been set.<br />
		///     OCL: self.datalastchdate=BLANK or (self.datalastchdate.value->notEmpty() and (self.datalastchdate.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2XmlItem(Name = "DataLastChDate")]
		public string DataLastChangeDate { get; set; }

		/// <summary>
		///     4.1.3.1 Data status
		///     Source Group: 210-44 Acquirer Contact Address - O (0-1) TAG 'DataStatus'
		///     <br />
		///     ED: 210-30 Data status - Indication of what part of the acceptance network data has been processed (changed,
		///     rejected, or =stored for future):<br />
		///     0 = Acquirer Contact Address, Acquirer Initiation Data, and Server Communication Address have changed.<br />
		///     1 = Administration Remark has changed.<br />
		///     OCL: self.datastatus=BLANK or (self.datastatus.value->notEmpty() and (self.datastatus.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
		[Range(0, 2)]
		[Ep2XmlItem(Name = "DataStatus")]
		public short? DataStatus { get; set; }
	}

	/// <summary>
	/// Status counterpart of AcquirerInitServerData, and it is serialized under the same "aisd"
	/// element name, so the tag alone does not tell the two apart; which class is used depends on
	/// the message that holds it. Only AcquirerId is mandatory in both directions. The activation
	/// and last-change dates are TagMandatory here rather than Optional, and both must match the
	/// "yyyyMMdd" pattern, for example "20240131". DataStatus must be present on outgoing messages
	/// and, when given, must lie in 0 to 2. There is no contact address, public key, remark or
	/// server address in this type, so nothing from those fields carries over when data is reported
	/// back as a status. Keep the AcqID range of 0 to 99,999,999,999 identical to the one on
	/// AcquirerInitServerData, since an ID accepted by one class and refused by the other would
	/// fail on only one leg of the exchange.
	/// </summary>
	[Ep2XmlItem(Name = "aisd")]
	public class AcquirerInitServerDataStatus : Ep2Container
	{
		/// <summary>
		///     4.3.2.1 EFT CUP acquirer ID
		///     Source Group: 210-1 EFT CUP Acquirer ID - M (1) TAG 'AcqID'
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AcqID")]
		[Range(0, 99_999_999_999)]
		public long AcquirerId { get; set; }

		/// <summary>
		///     4.1.3.3 Configuration-activation date
		///     Source Group: 210-49 Configuration-Activation Date - O (0-1) TAG 'ConfActivDate'
		///     <br />
		///     ED: 210-49 Configuration-Activation Date - Optional indication of the date when the transmitted configuration data (e.g.
		///     TID/MID, language supported) are activated.<br />
		///     OCL: self.confactivdate=BLANK or (self.confactivdate.value->notEmpty() and (self.confactivdate.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2XmlItem(Name = "ConfActivDate")]
		public string ConfigurationActivationDate { get; set; }

		/// <summary>
		///     4.1.3.2 Data last change date
		///     Source Group: 210-50 Data Last Change Date - O (0-1) TAG 'DataLastChDate'
		///     <br />
		///     ED: 210-50 Data Last Change Date - Optional indication of the date at which the data status has been set.<br />
		///     OCL: self.datalastchdate=BLANK or (self.datalastchdate.value->notEmpty() and (self.datalastchdate.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2XmlItem(Name = "DataLastChDate")]
		public string DataLastChangeDate { get; set; }

		/// <summary>
		///     4.1.3.1 Data status
		///     Source Group: 210-44 Acquirer Contact Address - O (0-1) TAG 'DataStatus'
		///     <br />
		///     ED: 210-30 Data status - Indication of what part of the acceptance network data has been processed (changed,
		///     rejected, or =stored for future):<br />
		///     0 = Acquirer Contact Address, Acquirer Initiation Data, and Server Communication Address have changed.<br />
		///     1 = Administration Remark has changed.<br />
		///     OCL: self.datastatus=BLANK or (self.datastatus.value->notEmpty() and (self.datastatus.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Out)]
		[Range(0, 2)]
		[Ep2XmlItem(Name = "DataStatus")]
		public short? DataStatus { get; set; }
	}
}
