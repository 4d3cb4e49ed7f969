/*
 * Matches Ep2 brand AIDs against the configured brands. Each Brand carries a card type, a name and
 * a list of AID strings, and BrandPool returns the first brand whose list holds a given AID. When
 * the AID arrives as Base64, getHexBrandAID first turns it into a hex string and caches that per
 * input value, so repeated lookups skip decoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.ProductFolder
{
    /// <summary>
    /// Brand from Ep2 file
    /// </summary>
    public class Brand
	{
		public Brand() { }

		/// <summary>
		/// Card Type used to link with product
		/// </summary>
		[XmlAttribute("CardType")]
		public int CardType { get; set; }

		/// <summary>
		/// Own brand name
		/// </summary>
		[XmlAttribute("Name")]
		public string Name { get; set; }

		/// <summary>
		/// Ep2 AID List
		/// </summary>
		[XmlElement("Ep2AID", Type = typeof(string))]
		public List<string> Ep2AIDs { get; set; }
	}

	/// <summary>
	/// The pool of Brands
	/// </summary>
	public class BrandPool
	{
        /// <summary>
        /// Keyed by the raw Base64 input; entries are only added, never removed.
        /// </summary>
        Dictionary<string, string> brandBase64ToHexDic = new Dictionary<string, string>();

        /// <summary>
        /// Example: "AQI=" decodes to bytes 01 02, BitConverter gives "01-02", and the result is
        /// "0102".
        /// </summary>
        string Base64ToHexString(string base64Value)
            => BitConverter.ToString(Convert.FromBase64String(base64Value)).Replace("-", string.Empty);

        public string getHexBrandAID(string aid, FormatEp2AID aidFormat)
        {
            string aidHex = aid;
            try
            {
                if (aidFormat == FormatEp2AID.Base64)
                {
                    if (brandBase64ToHexDic.ContainsKey(aid))
                        aidHex = brandBase64ToHexDic[aid];
                    else
                    {
                        aidHex = Base64ToHexString(aid);
                        // Cached only after a successful decode, so invalid input is never stored.
                        brandBase64ToHexDic.Add(aid, aidHex);
                    }
                }

                return aidHex;
            }
            catch (Exception)
            {
                // When decoding throws, aidHex still holds the raw input, so that value is
                // returned unchanged.
                return aidHex;
            }
        }

        //Get by Card AID (hex)
        public Brand getBrandByAID(string aid, FormatEp2AID aidFormat)
        {
            string aidHex = "";
            try
            {
                aidHex = getHexBrandAID(aid, aidFormat);
            }
            catch (Exception)
            {
                aidHex = aid;
            }

            // Returns null when no brand lists the value; if several do, the first in list order
            // wins.
            return Brands.FirstOrDefault(x => x.Ep2AIDs.Contains(aidHex));
        }

        
        /// <summary>
        /// The Brand list
        /// </summary>
        [XmlElement("Brand", Type = typeof(Brand))]
        public List<Brand> Brands { get; set; }
	}
}
