using System.Xml.Serialization;

namespace FIBUExport.Configuration.OrganizationFolder
{
	/// <summary>
	/// A branch with the account the EFT wizard books it on.
	/// </summary>
	public class WizardBranchSet
	{
		private CPBranch branch;

		public WizardBranchSet() { }

		/// <summary>
		/// The branch is looked up in the organization structure, which must be loaded first.
		/// </summary>
		[XmlAttribute("LocationId")]
		public string LocationId
		{
			get { return branch != null ? branch.LocationId : ""; }
			set
			{
				if (value.Length > 0) { branch = FibuSyncConfiguration.Instance.OrganizationStructure.getCPBranch(value); }
			}
		}

		[XmlAttribute("accountNo")]
		public string AccountNo { get; set; }

		[XmlAttribute("description")]
		public string Description { get; set; }
	}
}
