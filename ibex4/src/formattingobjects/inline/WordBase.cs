using ibex4.renderer;
using ibex4.collections;
using ibex4.layout;
using ibex4.utils.columnwidthcalcs;
using ibex4.interfaces;
using ibex4.destinations.pdf;
using ibex4.destinations.pdf.writers;
using ibex4.logical;

namespace ibex4.formattingobjects.inline {
internal abstract class WordBase : InlineLevelNode {
	
	protected GenericList _text_objects_created_by_this_word;

    public WordBase(RenderingContext rc) : base(rc) {
    }
	
    /// <summary>
    /// The page argument is not used here; only the font size is stored.
    /// </summary>
    public WordBase(RenderingContext rc, float fs, ibex4.logical.LogicalPage page) : base(rc) {
		setFontSize(fs);
    }
	

	
	
    /// <summary>
    /// Width is recalculated only when the word has no children.
    /// </summary>
    public override void calculateWidth(RenderingContext rc, InlineLevelNode previousOnLine) {
		// get the width
		if (empty()) recalculateWidth();
    }
	

    // default is true, unless (eg) we are creating a copy of the WordBase for inline processing purposes
    // eg for (eg) multiple bidi breakdown runs, while we reuse the text_objects for (eg) figuring out the mbr sizes
    // of the word. By default, a mlb creates a text object when getNextChar() is called (producing a ruleset if not inline processing).
    public virtual bool getShouldCreateTextObject() {
		return true;
    }

    public virtual IPDFWriter getWriter() {
		return WriterFactory.wordWriter;
    }


    /// <summary>
    /// Each run becomes one placement record on the annotation; the list is then cleared, so a
    /// second call adds nothing.
    /// </summary>
    public virtual void generatePlacementRecords(RenderingContext rc, Annotation anno) {
		if (anno == null) return;
		if (GenericList.empty(_text_objects_created_by_this_word)) {
			return;
		}
		foreach (Run o in _text_objects_created_by_this_word) {
		    PlacementRecord pr = new PlacementRecord(
					o.getLocalSpaceStartOffset(),
					o.getLocalSpaceBeforeOffset(),
					o.getCachedFontSize(),
					o.getSourceAreaWidthMps(),
					o.getSourceAreaHeightMps()-o.getLocalSpaceBeforeOffset(),
					o.getTransformToStartOfRun());
		    anno.addPlacementRecord(pr);
		}
		_text_objects_created_by_this_word.clear(); // we cache the placements on the annotation element
	}




    /// <summary>
    /// Both paths return the same AutoData; the check may fill it in with a specified width.
    /// </summary>
    public override AutoData getCalculateAutoDataImpl(RenderingContext rc, int depth) {
		AutoData result = new AutoData();
		if (checkForSpecifiedWidths(result)) {
		    return result; // working values: using a specified width
		}
		return result; // default to have no width...
    }

    /// <summary>
    /// The push and pop around visit let the visitor track the current node.
    /// </summary>
    public override void accept(IVisitor visitor) {
		visitor.push(this);
		visitor.visit(this);
		visitor.pop();
    }
    
}//class
}//pkg
