/*
 * Holds static culture-keyed lookup tables of the style words for bold, italic and oblique, each
 * filled with a single "de" entry by the static constructor.
 */
namespace ibex4.fontdatabase {
	using System.Collections;

	public class CultureFontStrings
	{
		static public Hashtable bold;
		static public Hashtable italic;
		static public Hashtable oblique;

		private CultureFontStrings()
		{
		}

		static CultureFontStrings()
		{
			bold = new Hashtable();
			bold["de"] = "fett";

			italic = new Hashtable();
			italic["de"] = "kursiv";

			oblique = new Hashtable();
			oblique["de"] = "kursiv";
		}
	}
}
