/*
 * Groups up to four entries, one each for roman, bold, italic and bold italic.
 */
namespace ibex4.fontdatabase {
	internal class FontList  {
		public FontDatabaseEntry roman;
		public FontDatabaseEntry bold;
		public FontDatabaseEntry italic;
		public FontDatabaseEntry bolditalic;
	}
}
