using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.ProductFolder
{
    /// <summary>
    /// A product representation
    /// </summary>
    public class Product
	{
		private int productId;
		private string acquirerId = string.Empty;
		private string acquirerName = string.Empty;
		private string brand = string.Empty;

		/// <summary>
		/// Constructor
		/// </summary>
		public Product()
		{
			// Defaults apply when the XML omits the attribute, so a product without Active stays
			// active.
			CardType = 0;
			ValutaOffset = 0;
			Active = true;
		}

		/// <summary>
		/// Clone method
		/// </summary>
		/// <returns>A copy of this Product</returns>
		public Product Clone()
		{
			// The copy keeps acquirer, brand, product id, CardType, ValutaOffset and Active.
			return new Product
			{
				AcquirerId = this.AcquirerId,
				AcquirerName = this.AcquirerName,
				Brand = this.Brand,
				ProductId = this.ProductId,
				CardType = this.CardType,
				ValutaOffset = this.ValutaOffset,
				Active = this.Active,
			};
		}

		/// <summary>
		/// The acquirerId attribute
		/// </summary>
		[XmlAttribute("AcquirerId")]
		public string AcquirerId
		{
			get { return acquirerId; }
			set { acquirerId = value; }
		}

		/// <summary>
		/// The AcquirerName attribute
		/// </summary>
		[XmlAttribute("AcquirerName")]
		public string AcquirerName
		{
			get { return acquirerName; }
			set { acquirerName = value; }
		}

		/// <summary>
		/// The brand attribut
		/// </summary>
		[XmlAttribute("Brand")]
		public string Brand
		{
			get { return brand; }
			set { brand = value; }
		}

		/// <summary>
		/// The cardType attribute used to filter inside an acquirer
		/// </summary>
		[XmlAttribute("CardType")]
		public int CardType { get; set; }

		/// <summary>
		/// The product id attribute
		/// </summary>
		[XmlAttribute("ProductId")]
		public int ProductId
		{
			get { return productId; }
			set { productId = value; }
		}

		/// <summary>
		/// Determines if the product is deleted or not
		/// </summary>
		[XmlAttribute("Active")]
		public bool Active { get; set; }

		/// <summary>
		/// Offset added to transaction date to determine the valuation date
		/// </summary>
		[XmlAttribute("ValutaOffset")]
		public int ValutaOffset { get; set; }
	}

	/// <summary>
	/// The product pool
	/// </summary>
	[XmlRoot("ProductPool")]
	public class ProductPool
	{
		private List<Product> products;

		/// <summary>
		/// Constructor
		/// </summary>
		public ProductPool()
		{
			products = new List<Product>();
		}

        /// <summary>
        /// Get the product by Ep2 elements
        /// </summary>
        /// <param name="acqID"></param>
        /// <param name="aid"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public Product getProductByEp2(string acqID, string aid, FormatEp2AID aidFormat)
        {
            // Resolution runs acquirer, then brand, then product; each missing step throws with
            // the value that failed, so a null is never returned.
            var acquirer = FibuSyncConfiguration.Instance.AcquirerPool.getAcquirerByEp2AcqID(acqID);
            if (acquirer == null)
                throw new Exception(String.Format("Acquirer ID '{0}' could not be found in configuration.", acqID));

            var brand = FibuSyncConfiguration.Instance.BrandPool.getBrandByAID(aid, aidFormat);
            if (brand == null)
                throw new Exception(String.Format("Brand AID '{0}' ({1}) could not be found in configuration.", FibuSyncConfiguration.Instance.BrandPool.getHexBrandAID(aid, aidFormat), aid));

            // The product is matched on the acquirer's AcquirerId, not its Ep2AcqID, together with
            // the brand's CardType.
            var product = getProductByCardType(acquirer.AcquirerId, brand.CardType);
            if (product == null)
                throw new Exception(String.Format("Product with AcquirerId='{0}' and CardType='{1}' could not be found in configuration.", acquirer.AcquirerId, brand.CardType));

            return product;
        }

        /// <summary>
        /// Get the product by card type (int)
        /// </summary>
        /// <param name="cardType"></param>
        /// <returns></returns>
        public Product getProductByCardType(string acquirerId, int cardType)
            => products.FirstOrDefault(x => x.CardType == cardType && x.AcquirerId == acquirerId);


        public Product getProductByBrand(string acquirerId, string brand)
            => products.FirstOrDefault(x => x.Brand == brand && x.AcquirerId == acquirerId);

        //Get by ID
        public Product getProductById(int productId)
            => products.FirstOrDefault(x => x.ProductId == productId);
        

        /// <summary>
        /// Add product
        /// </summary>
        /// <param name="product">Product to add</param>
        public void addProduct(Product product)
        {
            //Add product
            if (!products.Contains(product))
                products.Add(product);
        }


        /// <summary>
        /// Remove product from pool
        /// </summary>
        /// <param name="product">Product to remove</param>
        public void removeProduct(Product product)
        {
            //Remove product
            products.Remove(product);
        }


        /// <summary>
        /// Products property
        /// </summary>
        [XmlElement("Product", Type = typeof(Product))]
        public List<Product> Products
        {
            get { return products; }
            set { products = value; }
        }


        /// <summary>
        /// Returns a list of active products
        /// </summary>
        [XmlIgnore] //No serialization
        public List<Product> ActiveProducts
        {
            // Returns a new list on every read, so adding to it does not change the pool.
            get { return products.Where(x => x.Active == true).ToList(); }
        }
    }
}
