/*
 * Pairs a matched font database entry with a flag for faking bold.
 */
namespace ibex4.fontdatabase {
	internal class FontDatabaseMatchResult  {
		public bool useFakeBold;
		public FontDatabaseEntry entry;
	}
}
