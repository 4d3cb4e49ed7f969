/*
 * Builds a PDF name tree dictionary in which each added name maps to a new dictionary whose D
 * entry holds the given array. makePDFObjects gives each of those dictionaries an object number if
 * it has none and queues it, then queues the tree itself. At write time the tree adds a Names
 * array of alternating name strings and indirect references, then writes itself as an ordinary
 * dictionary.
 */
using System.Collections;
using ibex4.collections;
using ibex4.constants;
using ibex4.destinations.pdf.primitives;
using ibex4.exceptions;
using ibex4.logical;
using ibex4.renderer;

namespace ibex4.destinations.pdf {
	internal class PDFNameTree : PDFDictionary {
		private GenericMap _names;
		private PrimitiveArrayExpandable pairs_;
		private DocumentBase document_;

		public PDFNameTree(DocumentBase doc) : base(0) {
			document_ = doc;
		}

		public void makePDFObjects(RenderingContext rc, GenericList objs) {
			if (!GenericMap.empty(_names)) {
				PDFObject obj;

				foreach (DictionaryEntry entry in _names) {
					string name = (string) entry.Key;
					obj = (PDFObject) entry.Value;

					obj.setNumberIfZero(rc.getObjectNumberer());
					objs.push_back(new RenderedObject(rc, obj));
				}
			}

			objs.push_back(new RenderedObject(rc, this));
		}

		public void addEntry(string name, PrimitiveArrayExpandable array) {
			if (_names == null) { _names = new GenericMap(); }
			var dict = new PDFDictionary();
			dict.addEntry(Names.D, (Primitive) array);
			// Adding a name that is already present replaces its earlier dictionary.
			_names[name] = dict;
		}

		public override void writeAsPDF(RenderingContext rc) {
			if (_names != null) {
				if (pairs_ == null) { pairs_ = new PrimitiveArrayExpandable(); }
				addEntry(Names.NAMES, (Primitive) pairs_);

				foreach (DictionaryEntry entry in _names) {
					string name = (string) entry.Key;
					PDFDictionary dict = (PDFDictionary) entry.Value;

					pairs_.add(PrimitiveFactory.makeString(name, document_, this));
					// The reference points at the dictionary that makePDFObjects numbered, so that
					// call has to come before writing.
					pairs_.add(new IndirectReference(dict));
				}
			}

			base.writeAsPDF(rc);
		}
	}
}
