/*
 * A stream dictionary whose unique name is GRP followed by its object number, created on first
 * request and then reused.
 */
using ibex4.destinations.pdf.primitives;

namespace ibex4.destinations.pdf.writers {

	internal class PDFTransparencyGroup : PDFDictionaryWithStream {
		private Name _name;

		public PDFTransparencyGroup(int number) : base(number) {}

		public Name getUniqueName() {
			if (_name == null) {
				_name = new Name("GRP" + getNumber());
			}
			return _name;
		}
	}
}
