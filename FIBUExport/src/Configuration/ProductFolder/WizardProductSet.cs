using System;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.ProductFolder
{
	
	/// <summary>
	/// Class used to store product that need accounts 
	/// per account type.
	/// </summary>
	public class WizardProductSet
	{
		/// <summary>
		/// Empty contructor
		/// </summary>
		public WizardProductSet() {}


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="product">Product</param>
		/// <param name="accountNo">Account number</param>
		/// <param name="description">Account description</param>
		public WizardProductSet(Product product,string accountNo,string description) : this()
		{	//Just set properties
			this.Product = product;
			this.accountNo = accountNo;
			this.description = description;
		}
		
		
		/// <summary>
		/// ProductId property - used for deserialization
		/// </summary>
		[XmlAttribute("ProductId")]
		public string ProductId
		{
			get 
			{	//Build productId string from product
				// Without a product the id is written as an empty string, which the setter skips
				// when reading it back.
				if (product!=null)
					return product.ProductId.ToString();
				else
					return "";
			}
			set 
			{	//Convert to int and try to assign product
				// The product lookup goes through the global product pool, so products must be
				// loaded before wizard sets are deserialized; an id that is not found leaves
				// Product null and a non-numeric value throws.
				if (value.Length>0) { product = FibuSyncConfiguration.Instance.ProductPool.getProductById(Int32.Parse(value)); }
			}
		}
		
		
		/// <summary>
		/// Product property
		/// </summary>
		[XmlIgnore]
		private Product product;
		[XmlIgnore]
		public Product Product 
		{ 
			get { return product; }
			set { product = value; }
		}
		
		
		/// <summary>
		/// Account number property
		/// </summary>
		private string accountNo;
		[XmlAttribute("accountNo")]
		public string AccountNo 
		{ 
			get { return accountNo; }
			set { accountNo = value; }
		}
		
		
		/// <summary>
		/// Private attribute used to store the description
		/// </summary>
		private string description;
		
		/// <summary>
		/// Property to manage the description
		/// </summary>
		[XmlAttribute("description")]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
	}
}
