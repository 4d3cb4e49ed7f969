/*
 * Maps Latin character names to their numeric codes in several single-byte encodings, all held in
 * one static table of Pair rows. Callers use contains to test whether a name is in the table, or
 * getCodeForName to get its code in one of the two encodings chosen by ENCODING_MACROMAN or
 * ENCODING_WINANSI. Both lookups scan the table from the start and compare names exactly, so row
 * order does not matter to them, and if a name were listed twice the first row would win. Nothing
 * changes the table during these lookups, so the calls may come in any order.
 */
using ibex4.exceptions;

namespace ibex4.fonts
{
	/*
	 * Adobe standard Latin character set, covering Basic Latin and Latin-1 Supplement.
	 *
	 * Each Pair holds a character name and its codes in the standard,
	 * MacRoman, WinAnsi and PDF encodings.
	 *
	 * see PDF Reference 1.3 or higher, Appendix D Fonts and Encodings.
	 */
	internal class Pair
	{
		/// <summary>
		/// Key compared exactly and case-sensitively by both lookups, so "A" and "a" are separate
		/// rows and "a" never matches "A".
		/// </summary>
		public string name;
		/// <summary>
		/// Code returned by getCodeForName for ENCODING_MACROMAN. A 0 in this column comes back as
		/// 0, so "Eth" yields 0 here while an unlisted name yields -1.
		/// </summary>
		public int romanCode;
		/// <summary>
		/// Code returned by getCodeForName for ENCODING_WINANSI; for example "Euro" gives 128 here.
		/// </summary>
		public int winAnsiCode;
		/// <summary>
		/// Set from the second constructor argument. The lookups in this class return only the
		/// MacRoman and WinAnsi codes.
		/// </summary>
		public int stdCode;
		/// <summary>
		/// Set from the last constructor argument. It can differ from the WinAnsi column: "Euro"
		/// has 160 here but 128 for WinAnsi.
		/// </summary>
		public int pdfCode;

		/// <summary>
		/// The argument order is name, standard, MacRoman, WinAnsi, PDF, which is not the order the
		/// fields are declared in. For example, new Pair("AE", 225, 174, 198, 198) stores stdCode
		/// 225, romanCode 174, winAnsiCode 198 and pdfCode 198. Swapping two numbers in a row
		/// silently gives an encoding the wrong code.
		/// </summary>
		public Pair(string astring, int astd, int aroman, int aansi, int apdf)
		{
			this.name = astring;
			this.romanCode = aroman;
			this.winAnsiCode = aansi;
			this.stdCode = astd;
			this.pdfCode = apdf;
		}
	}

	internal class AdobeStandardLatinCharacterSet
	{
		/// <summary>
		/// Encoding selectors accepted by getCodeForName. They are compared by value, and any other
		/// int makes a lookup of a listed name throw.
		/// </summary>
		public static readonly int ENCODING_WINANSI = 1;
		public static readonly int ENCODING_MACROMAN = 2;

		/// <summary>
		/// One row per character name, read in order by contains and getCodeForName. A new row
		/// becomes visible to both lookups at once, but one placed after an existing row with the
		/// same name would never be reached.
		/// </summary>
		public static Pair[] data = {
										new Pair("A", 65, 65, 65, 65),
										new Pair("AE", 225, 174, 198, 198),
										new Pair("Aacute", 0, 231, 193, 193),
										new Pair("Acircumflex", 0, 229, 194, 194),
										new Pair("Adieresis", 0, 128, 196, 196),
										new Pair("Agrave", 0, 203, 192, 192),
										new Pair("Aring", 0, 129, 197, 197),
										new Pair("Atilde", 0, 204, 195, 195),
										new Pair("B", 66, 66, 66, 66),
										new Pair("C", 67, 67, 67, 67),
										new Pair("Ccedilla", 0, 130, 199, 199),
										new Pair("D", 68, 68, 68, 68),
										new Pair("E", 69, 69, 69, 69),
										new Pair("Eacute", 0, 131, 201, 201),
										new Pair("Ecircumflex", 0, 230, 202, 202),
										new Pair("Edieresis", 0, 232, 203, 203),
										new Pair("Egrave", 0, 233, 200, 200),
										new Pair("Eth", 0, 0, 208, 208),
										new Pair("Euro", 0, 0, 128, 160),
										new Pair("F", 70, 70, 70, 70),
										new Pair("G", 71, 71, 71, 71),
										new Pair("H", 72, 72, 72, 72),
										new Pair("I", 73, 73, 73, 73),
										new Pair("Iacute", 0, 234, 205, 205),
										new Pair("Icircumflex", 0, 235, 206, 206),
										new Pair("Idieresis", 0, 236, 207, 207),
										new Pair("Igrave", 0, 237, 204, 204),
										new Pair("J", 74, 74, 74, 74),
										new Pair("K", 75, 75, 75, 75),
										new Pair("L", 76, 76, 76, 76),
										new Pair("Lslash", 232, 0, 0, 149),
										new Pair("M", 77, 77, 77, 77),
										new Pair("N", 78, 78, 78, 78),
										new Pair("Ntilde", 0, 132, 209, 209),
										new Pair("O", 79, 79, 79, 79),
										new Pair("OE", 234, 206, 140, 150),
										new Pair("Oacute", 0, 238, 211, 211),
										new Pair("Ocircumflex", 0, 239, 212, 212),
										new Pair("Odieresis", 0, 133, 214, 214),
										new Pair("Ograve", 0, 241, 210, 210),
										new Pair("Oslash", 233, 175, 216, 216),
										new Pair("Otilde", 0, 205, 213, 213),
										new Pair("P", 80, 80, 80, 80),
										new Pair("Q", 81, 81, 81, 81),
										new Pair("R", 82, 82, 82, 82),
										new Pair("S", 83, 83, 83, 83),
										new Pair("Scaron", 0, 0, 138, 151),
										new Pair("T", 84, 84, 84, 84),
										new Pair("Thorn", 0, 0, 222, 222),
										new Pair("U", 85, 85, 85, 85),
										new Pair("Uacute", 0, 242, 218, 218),
										new Pair("Ucircumflex", 0, 243, 219, 219),
										new Pair("Udieresis", 0, 134, 220, 220),
										new Pair("Ugrave", 0, 244, 217, 217),
										new Pair("V", 86, 86, 86, 86),
										new Pair("W", 87, 87, 87, 87),
										new Pair("X", 88, 88, 88, 88),
										new Pair("Y", 89, 89, 89, 89),
										new Pair("Yacute", 0, 0, 221, 221),
										new Pair("Ydieresis", 0, 217, 159, 152),
										new Pair("Z", 90, 90, 90, 90),
										new Pair("Zcaron", 0, 0, 142, 153),
										new Pair("a", 97, 97, 97, 97),
										new Pair("aacute", 0, 135, 225, 225),
										new Pair("acircumflex", 0, 137, 226, 226),
										new Pair("acute", 194, 171, 180, 180),
										new Pair("adieresis", 0, 138, 228, 228),
										new Pair("ae", 241, 190, 230, 230),
										new Pair("agrave", 0, 136, 224, 224),
										new Pair("ampersand", 38, 38, 38, 38),
										new Pair("aring", 0, 140, 229, 229),
										new Pair("asciicircum", 94, 94, 94, 94),
										new Pair("asciitilde", 126, 126, 126, 126),
										new Pair("asterisk", 42, 42, 42, 42),
										new Pair("at", 64, 64, 64, 64),
										new Pair("atilde", 0, 139, 227, 227),
										new Pair("b", 98, 98, 98, 98),
										new Pair("backslash", 92, 92, 92, 92),
										new Pair("bar", 124, 124, 124, 124),
										new Pair("braceleft", 123, 123, 123, 123),
										new Pair("braceright", 125, 125, 125, 125),
										new Pair("bracketleft", 91, 91, 91, 91),
										new Pair("bracketright", 93, 93, 93, 93),
										new Pair("breve", 198, 249, 0, 24),
										new Pair("brokenbar", 0, 0, 166, 166),
										new Pair("bullet", 183, 165, 149, 128),
										new Pair("c", 99, 99, 99, 99),
										new Pair("caron", 207, 255, 0, 25),
										new Pair("ccedilla", 0, 141, 231, 231),
										new Pair("cedilla", 203, 252, 184, 184),
										new Pair("cent", 162, 162, 162, 162),
										new Pair("circumflex", 195, 246, 136, 26),
										new Pair("colon", 58, 58, 58, 58),
										new Pair("comma", 44, 44, 44, 44),
										new Pair("copyright", 0, 169, 169, 169),
										new Pair("currency", 168, 219, 164, 164),
										new Pair("d", 100, 100, 100, 100),
										new Pair("dagger", 178, 160, 134, 129),
										new Pair("daggerdbl", 179, 224, 135, 130),
										new Pair("degree", 0, 161, 176, 176),
										new Pair("dieresis", 200, 172, 168, 168),
										new Pair("divide", 0, 214, 247, 247),
										new Pair("dollar", 36, 36, 36, 36),
										new Pair("dotaccent", 199, 250, 0, 27),
										new Pair("dotlessi", 245, 245, 0, 154),
										new Pair("e", 101, 101, 101, 101),
										new Pair("eacute", 0, 142, 233, 233),
										new Pair("ecircumflex", 0, 144, 234, 234),
										new Pair("edieresis", 0, 145, 235, 235),
										new Pair("egrave", 0, 143, 232, 232),
										new Pair("eight", 56, 56, 56, 56),
										new Pair("ellipsis", 188, 201, 133, 131),
										new Pair("emdash", 208, 209, 151, 132),
										new Pair("endash", 177, 208, 150, 133),
										new Pair("equal", 61, 61, 61, 61),
										new Pair("eth", 0, 0, 240, 240),
										new Pair("exclam", 33, 33, 33, 33),
										new Pair("exclamdown", 161, 193, 161, 161),
										new Pair("f", 102, 102, 102, 102),
										new Pair("fi", 174, 222, 0, 147),
										new Pair("five", 53, 53, 53, 53),
										new Pair("fl", 175, 223, 0, 148),
										new Pair("florin", 166, 196, 131, 134),
										new Pair("four", 52, 52, 52, 52),
										new Pair("fraction", 164, 218, 0, 135),
										new Pair("g", 103, 103, 103, 103),
										new Pair("germandbls", 251, 167, 223, 223),
										new Pair("grave", 193, 96, 96, 96),
										new Pair("greater", 62, 62, 62, 62),
										new Pair("guillemotleft", 171, 199, 171, 171),
										new Pair("guillemotright", 187, 200, 187, 187),
										new Pair("guilsinglleft", 172, 220, 139, 136),
										new Pair("guilsinglright", 173, 221, 155, 137),
										new Pair("h", 104, 104, 104, 104),
										new Pair("hungarumlaut", 205, 253, 0, 28),
										new Pair("hyphen", 45, 45, 45, 45),
										new Pair("i", 105, 105, 105, 105),
										new Pair("iacute", 0, 146, 237, 237),
										new Pair("icircumflex", 0, 148, 238, 238),
										new Pair("idieresis", 0, 149, 239, 239),
										new Pair("igrave", 0, 147, 236, 236),
										new Pair("j", 106, 106, 106, 106),
										new Pair("k", 107, 107, 107, 107),
										new Pair("l", 108, 108, 108, 108),
										new Pair("less", 60, 60, 60, 60),
										new Pair("logicalnot", 0, 194, 172, 172),
										new Pair("lslash", 248, 0, 0, 155),
										new Pair("m", 109, 109, 109, 109),
										new Pair("macron", 197, 248, 175, 175),
										new Pair("minus", 0, 0, 0, 138),
										new Pair("mu", 0, 181, 181, 181),
										new Pair("multiply", 0, 0, 215, 215),
										new Pair("n", 110, 110, 110, 110),
										new Pair("nine", 57, 57, 57, 57),
										new Pair("ntilde", 0, 150, 241, 241),
										new Pair("numbersign", 35, 35, 35, 35),
										new Pair("o", 111, 111, 111, 111),
										new Pair("oacute", 0, 151, 243, 243),
										new Pair("ocircumflex", 0, 153, 244, 244),
										new Pair("odieresis", 0, 154, 246, 246),
										new Pair("oe", 250, 207, 156, 156),
										new Pair("ogonek", 206, 254, 0, 29),
										new Pair("ograve", 0, 152, 242, 242),
										new Pair("one", 49, 49, 49, 49),
										new Pair("onehalf", 0, 0, 189, 189),
										new Pair("onequarter", 0, 0, 188, 188),
										new Pair("onesuperior", 0, 0, 185, 185),
										new Pair("ordfeminine", 227, 187, 170, 170),
										new Pair("ordmasculine", 235, 188, 186, 186),
										new Pair("oslash", 249, 191, 248, 248),
										new Pair("otilde", 0, 155, 245, 245),
										new Pair("p", 112, 112, 112, 112),
										new Pair("paragraph", 182, 166, 182, 182),
										new Pair("parenleft", 40, 40, 40, 40),
										new Pair("parenright", 41, 41, 41, 41),
										new Pair("percent", 37, 37, 37, 37),
										new Pair("period", 46, 46, 46, 46),
										new Pair("periodcentered", 180, 225, 183, 183),
										new Pair("perthousand", 189, 228, 137, 139),
										new Pair("plus", 43, 43, 43, 43),
										new Pair("plusminus", 0, 177, 177, 177),
										new Pair("q", 113, 113, 113, 113),
										new Pair("question", 63, 63, 63, 63),
										new Pair("questiondown", 191, 192, 191, 191),
										new Pair("quotedbl", 34, 34, 34, 34),
										new Pair("quotedblbase", 185, 227, 132, 140),
										new Pair("quotedblleft", 170, 210, 147, 141),
										new Pair("quotedblright", 186, 211, 148, 142),
										new Pair("quoteleft", 96, 212, 145, 143),
										new Pair("quoteright", 39, 213, 146, 144),
										new Pair("quotesinglbase", 184, 226, 130, 145),
										new Pair("quotesingle", 169, 39, 39, 39),
										new Pair("r", 114, 114, 114, 114),
										new Pair("registered", 0, 168, 174, 174),
										new Pair("ring", 202, 251, 176, 30),
										new Pair("s", 115, 115, 115, 115),
										new Pair("scaron", 0, 0, 154, 157),
										new Pair("section", 167, 164, 167, 167),
										new Pair("semicolon", 59, 59, 59, 59),
										new Pair("seven", 55, 55, 55, 55),
										new Pair("six", 54, 54, 54, 54),
										new Pair("slash", 47, 47, 47, 47),
										new Pair("space", 32, 32, 32, 32),
										new Pair("sterling", 163, 163, 163, 163),
										new Pair("t", 116, 116, 116, 116),
										new Pair("thorn", 0, 0, 254, 254),
										new Pair("three", 51, 51, 51, 51),
										new Pair("threequarters", 0, 0, 190, 190),
										new Pair("threesuperior", 0, 0, 179, 179),
										new Pair("tilde", 196, 247, 152, 31),
										new Pair("trademark", 0, 170, 153, 146),
										new Pair("two", 50, 50, 50, 50),
										new Pair("twosuperior", 0, 0, 178, 178),
										new Pair("u", 117, 117, 117, 117),
										new Pair("uacute", 0, 156, 250, 250),
										new Pair("ucircumflex", 0, 158, 251, 251),
										new Pair("udieresis", 0, 159, 252, 252),
										new Pair("ugrave", 0, 157, 249, 249),
										new Pair("underscore", 95, 95, 95, 95),
										new Pair("v", 118, 118, 118, 118),
										new Pair("w", 119, 119, 119, 119),
										new Pair("x", 120, 120, 120, 120),
										new Pair("y", 121, 121, 121, 121),
										new Pair("yacute", 0, 0, 253, 253),
										new Pair("ydieresis", 0, 216, 255, 255),
										new Pair("yen", 165, 180, 165, 165),
										new Pair("z", 122, 122, 122, 122),
										new Pair("zcaron", 0, 0, 158, 158),
										new Pair("zero", 48, 48, 48, 48)
									};

		/// <summary>
		/// Returns true as soon as a row's name equals the argument exactly. A null name, an
		/// unlisted name or one differing only in case returns false after scanning every row.
		/// </summary>
		public static bool contains(string name)
		{
			int l = data.Length;
			for (int i = 0; i < l; i++)
			{
				Pair p = data[i];
				// Rows with a null name are skipped so that Equals is never called on a null
				// reference.
				if (p.name != null)
				{
					if (p.name.Equals(name))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Finds the first row whose name matches exactly and returns that row's code for the
		/// requested encoding. For example, "OE" gives 206 for ENCODING_MACROMAN and 140 for
		/// ENCODING_WINANSI. The encoding is checked only after a match, so an unknown encoding
		/// combined with an unlisted name returns -1 rather than throwing.
		/// </summary>
		public static int getCodeForName(string name, int encoding)
		{
			int l = data.Length;
			for (int i = 0; i < l; i++)
			{
				Pair p = data[i];
				if (p.name != null)
				{
					if (p.name.Equals(name))
					{
						// A row holding 0 in the requested column returns 0, so callers must tell
						// 0 apart from -1: "Lslash" gives 0 for both MacRoman and WinAnsi.
						if (encoding == ENCODING_MACROMAN)
						{
							return p.romanCode;
						}
						else if (encoding == ENCODING_WINANSI)
						{
							return p.winAnsiCode;
						}
						else
						{
                            // Thrown only when the name matched but the encoding is neither of the
                            // two constants.
                            throw new IbexException("unknown encoding used in AdobeStandardLatinCharacterSet.getCodeForName");
						}
					}
				}
			}
			// Reached when no row matches, including when the name is null.
			return -1;
		}
	}
}
