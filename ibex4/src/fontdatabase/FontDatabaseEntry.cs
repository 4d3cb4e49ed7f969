/*
 * Describes one font known to the font database: its names, file paths, registry name, style
 * flags, font type, collection index and optional logical font. Constructors set only the type and
 * logical font.
 */
namespace ibex4.fontdatabase {
	using ibex4.interfaces;
	using ibex4.constants;


	internal class FontDatabaseEntry {

		public string name;
		public string filename;
		public string filename_pfm;
		public string name_in_registry;
		public bool bold;
		public bool italic_or_oblique;
		public ILogicalFont logical;
		public font_type type;
		public int truetype_collection_index;

		public FontDatabaseEntry () {
		}

		public FontDatabaseEntry (font_type atype) {
			this.type = atype;
		}

		public FontDatabaseEntry (ILogicalFont logicalFont, font_type atype) {
			this.logical = logicalFont;
			this.type = atype;
		}
	}
}
