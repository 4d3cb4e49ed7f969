/*
 * Fields produced by Track2Parser. ServiceCode stays null and DiscretionaryData empty when absent.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
	public class Track2Data
	{
		public string Pan { get; set; }

		public short ExpirationMonth { get; set; }

		public short ExpirationYear { get; set; }

		public short? ServiceCode { get; set; }

		public string DiscretionaryData { get; set; }
	}
}
