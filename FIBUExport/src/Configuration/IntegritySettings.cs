using System.Collections.Generic;
using System.Xml.Serialization;
using FIBUExport.Configuration.ProductFolder;

namespace FIBUExport.Configuration
{
    /// <summary>
    /// What the EFT integrity checks demand: the amount sources every required product must be
    /// booked for, and whether settlement totals are checked on import. Products are stored by
    /// their ids and resolved through the product pool, which is loaded before the settings.
    /// </summary>
    public class IntegritySettings
    {
        public IntegritySettings()
        {
            RequiredProducts = new List<Product>();
            RequiresGrossAmountRule = true;
            RequiresCommissionAmountRule = true;
            TestSettlements = true;
        }

        [XmlElement("RequiresGrossAmountRule")]
        public bool RequiresGrossAmountRule { get; set; }

        [XmlElement("RequiresNetAmountRule")]
        public bool RequiresNetAmountRule { get; set; }

        [XmlElement("RequiresCommissionAmountRule")]
        public bool RequiresCommissionAmountRule { get; set; }

        [XmlElement("RequiresRoundingDifferenceRule")]
        public bool RequiresRoundingDifferenceRule { get; set; }

        [XmlElement("RequiresOriginalAmountRule")]
        public bool RequiresOriginalAmountRule { get; set; }

        [XmlElement("TestSettlements")]
        public bool TestSettlements { get; set; }

        [XmlIgnore]
        public List<Product> RequiredProducts { get; set; }

        [XmlElement("RequiredProductId")]
        public int[] RequiredProductIds
        {
            get { return RequiredProducts.ConvertAll(x => x.ProductId).ToArray(); }
            set
            {
                RequiredProducts = new List<Product>();
                foreach (int productId in value ?? new int[0])
                {
                    Product product = FibuSyncConfiguration.Instance.ProductPool.getProductById(productId);
                    if (product != null)
                    {
                        RequiredProducts.Add(product);
                    }
                }
            }
        }
    }
}
