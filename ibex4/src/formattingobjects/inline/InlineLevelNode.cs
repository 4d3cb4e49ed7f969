using System;
using ibex4.renderer;
using ibex4.collections;
using ibex4.constants;
using ibex4.destinations.pdf;
using ibex4.logical;
using ibex4.layout;
using ibex4.utils;

using ibex4.interfaces;

namespace ibex4.formattingobjects.inline {
internal abstract class InlineLevelNode : FONodeWithDynamicContent, AnObjectWithBorders {

	/// <summary>
	/// Property ids for attribute lookups; they must match the attribute table.
	/// </summary>
	private const short BACKGROUND_COLOR = 27;
	private const short LINE_HEIGHT = 66;
	private const short ALIGNMENT_BASELINE = 92;
	private const short WILL_RENDER_IF_NO_CHARS = 216;

    /// <summary>
    /// Public mutable layout state that line building and rendering read and write directly.
    /// </summary>
    public int num_times_formatted;
    public bool suppressed;

    // inline edges are handled on this level since there we deal with individual (indivisible) units of inline content.  At a higher level we would not know that which FOInline is further split by being part of a Wordbase.

    // IDEA: the task is to render the edges at the edges of the line. So I need to know which of the FOInline edges
    // the line currently has. ie The leading edge of the first inline, the trailing edge of the last inline.
    // the other elements would not have any edges set. And don't draw in
    // an edge until you are starting to render that word.
	
    /// <summary>
    /// Edges needed for FOInlines attached to the start/end of this area.
    /// </summary>
    public Edge leading_edge;
    /// <summary>
    /// Edges needed for FOInlines attached to the start/end of this area.
    /// </summary>
    public Edge trailing_edge;
    /// <summary>
    /// Position among siblings, counted without inline markers.
    /// </summary>
    public int sequence_number_ignoring_inline_markers;
    private bool _first_child_we_are;
    /// <summary>
    /// For example, if you have fo:inline elements A, B, that are composed of MULTIPLE WordBases
    /// W1, W2, W3, then the second WordBase ('W2') created to break the lines should know that its
    /// not the first word base.
    /// inline_is_split_by_block tells us that we need to draw in the trailing edge
    /// (things like backgrounds etc.)
    /// </summary>
	private bool _inline_is_split_by_block;
	
	/// <summary>
	/// Space and precedence values for the start and end of this unit, used when resolving spaces
	/// across line edges.
	/// </summary>
	public int inline_raw_space_start;
	public int inline_raw_space_end;
	public bool inline_retain_space_start;
	public bool inline_retain_space_end;
	public int inline_precedence_left;
	public bool inline_precedence_left_is_forced;
    public int textarea_precedence_right;
    public bool textarea_precedence_right_is_forced;

	private bool _pending;

	// these fields end up being populated in the TextObjectCalc class
	// from which we transfer the values to the FO, so we can use them in layout exactly.
	// (otherwise we are just guessing as our values are rough on a per font basis!!)
	private eBaseline _alignment_baseline;
	/// <summary>
	/// Font metrics filled in from text measurement; until then they stay at zero.
	/// </summary>
	public int ascender;
	public int baseline_shift;
	public bool consider_baseline_shift;
	public int descender;
	public int half_leading;
	private float _fontsSize;
	private short _font_handle;

	/// <summary>
	/// previousOnLine gives the unit before this one on the same line, for width rules that depend
	/// on a neighbour.
	/// </summary>
	public abstract void calculateWidth(RenderingContext rc, InlineLevelNode previousOnLine);

    public InlineLevelNode(RenderingContext rc) : base(rc) {
    }

	public virtual int getLetterCount() {
		return 0;
	}

    public virtual bool getHasAnyLetters() {
		return false;
    }
	public float getFontSize() {
		return _fontsSize;
	}
    /// <summary>
    /// Returns this so the setters can be chained.
    /// </summary>
    public InlineLevelNode setFontSize(float size) {
		_fontsSize = size;
		return this;
    }
    public InlineLevelNode setFontHandle(short font_handle) {
		_font_handle = font_handle;
		return this;
    }
	public short getFontHandle() {
		return _font_handle;
	}
	public virtual bool getNeedsBidi(RenderingContext rc) {
		return false;
	}
	/// <summary>
	/// By default the node counts as one neutral (ON) character, written as a space, so bidi
	/// analysis keeps its place.
	/// </summary>
	public virtual void appendBidiTypes(RenderingContext rc, GenericList types, GenericList chars) {
		// default
		types.push_back(BidiType.ON);
		chars.push_back(' ');
	}
    /// <summary>
    /// Creates a clone of the source InlineLevelNode
    /// </summary>
    public override object Clone() {
	    return (FormattingObject)base.Clone();
    }
	public virtual bool getIsWhitespace() {
		return false;
	}
	public virtual bool getTryAndForceOntoLine() {
		return false; // If we are a space, and possibly need to be forced on to a line, return true.
	}

	/// <summary>
	/// Any unrecognised value, including "baseline", falls back to the dominant baseline; the
	/// result is also cached for getAlignmentBaseline.
	/// </summary>
	public eBaseline calculateAlignmentBaseline() {
	    string ab = get(ALIGNMENT_BASELINE).getString(this);
	    _alignment_baseline =  eBaseline.dominant;
	    if ("before-edge".Equals(ab)) {
		_alignment_baseline = eBaseline.before_edge;
	    } else if ("text-before-edge".Equals(ab)) {
		_alignment_baseline = eBaseline.text_before_edge;
	    } else if ("after-edge".Equals(ab)) {
		_alignment_baseline = eBaseline.after_edge;
	    } else if ("text-after-edge".Equals(ab)) {
		_alignment_baseline = eBaseline.text_after_edge;
	    } else if ("middle".Equals(ab)) {
		_alignment_baseline = eBaseline.middle;
	    }
	    return _alignment_baseline;
	}
    /// <summary>
    /// Returns the default value until calculateAlignmentBaseline has run.
    /// </summary>
    public eBaseline getAlignmentBaseline() {
		return _alignment_baseline;
    }

// For determining how line height works.
	public virtual height_source getHeightSource() {
		return height_source.font_size;
	}

    // first step in calculating block dimension (which is the adjacent dimension to the inline layout progression dimension).
    // to finish the calc, we need to align the lines in the paragraph such that the baseline of the alignment-baseline of the all
    // aligned lines are along a single baseline.
    public virtual int recalculateBlockProgressionDimension() {
		// The line height comes from the line-height property alone; the real height is settled
		// later when the line is aligned.
		allocation_block_progression_dimension = get(LINE_HEIGHT).getMps(this);
		return allocation_block_progression_dimension;
    }

	public bool getPending() {
		return _pending;
	}
	public void setPending(bool pending) {
		_pending = pending;
	}

    public virtual int recalculateWidth() {
		return allocation_inline_progression_dimension;
    }

    public virtual int expandFirstCharBy(int increase) {
		return 0;
    }
    /// <summary>
    /// Returns the part of the increase that was not used, so the default returns 0.
    /// </summary>
    public virtual int increaseWidthOfEachCharExceptFirst(int increase) {
		return 0;
		// the return value is whatever it did not manage to use (ie the zero).
		// if ret==increase then there were no points at which the increase could be used.
    }

    public virtual bool addAssociatedFloatToContainingNRA(AreaStack stack) {
		return false;
    }

    public virtual void OnRepositioned(int old_allocation_offset_start_edge, int old_allocation_offset_before_edge) {
	    // no implementation by default
    }

    public virtual int getContentWidthEstimate() {
		return 0;
    }

    public virtual bool getRequiresBidiOrShaping() {
		return false;
    }

	// We override setParent here to help with hyphenation-inheritance for FOInline. Hyphenation is an inherited property
	// and hyphenation can occur accross FOInlines. We need some representation of this at the WordBase level
	// so that we can check it in WordMLB and insert an inline marker in the word if the language/hyphenate enabled flag
	// changes (such as when crossing an fo:inline with a new language).
	//
	// Note: getHyphenationEnabled only called in full layout!
	// Note: In the constructor, setParent will be called with null, hence the check.
	// Note: According to XSL 1.1 7.7.4 steps 3-4, an inline may change the language; we only
	// take this into account if the parent of the WordBase is an FOLine, so we don't get infinite
	// recursion.
    public override ObjectWithAttributes setParent(ObjectWithAttributes new_parent) {
		// Inherited objects are copied only when the node is moved under an FOLine from a non-line
		// parent, so moving it a second time does not copy them again.
		if (new_parent is FOLine) {
		    ObjectWithAttributes oldparent = getParent();
		    if (oldparent!=null && !(oldparent is FOLine)) {
				// Copy inherited objects from FOInline; remove any inherited from above the line.
				GenericList inlines = new GenericList();
				// Collects the chain of inline ancestors, innermost first, and stops at the first
				// block.
				for (ObjectWithAttributes iterate = getParent(); iterate!=null; iterate = iterate.getParent()) {
				    if (iterate is BlockLevelNode) {
						// We break at blocks since we are only interested in fake objects added by
						// doFakeInlineLayout, and they go around the line (consider a reference area rotation:
						// they draw fake inlines round the block).
						break;
				    }
				    inlines.push_back(iterate);
				}//for
				copyInheritedObjectsFrom(inlines);
		    }//if
		}//if

		// The base call happens last because the loop above has to walk the old parent chain.
		return base.setParent(new_parent);
    }

    public virtual bool getRenderEvenIfEmpty() {
		// The property only has to be present; its value is never read.
		if (getHasProperty(WILL_RENDER_IF_NO_CHARS)) return true;
		return false;
    }

    public virtual void truncateToLength(int max_length) {
    }

    ///////// ACCESSORS

    // IMPORTANT NOTE: Setting the parent does not automatically copy over inherited objects, unless the parent (new_parent)
    // is an FOLine -- see the setting of this method at WordMLB. This is because the default assumption is that (this) was
    // just created and it may have had its inheritance set explicitly.

	///<summary>
	/// This lets us know that we are not the first inline part to be layed out after
	/// being split in some way by a block.
	///</summary>
	public InlineLevelNode setInlineSplitByBlock(bool arg) {
		_inline_is_split_by_block = arg;
		return this;
	}
	public bool getSplitByBlock() {
		return _inline_is_split_by_block;
	}

    public bool getFirstChildWeAre() {
		return _first_child_we_are;
    }
    public void setFirstChildWeAre(bool value) {
		_first_child_we_are = value;
    }
    public void getOwnBackgroundFromNested() {
		//must do it in order innermost to outermost.
		if (_prevailing_inlines == null) return;
		// A background colour set on the node itself always takes priority over a nested one.
		if (getHasProperty(BACKGROUND_COLOR)) return;
		// Walks from the innermost inline outwards; the first inline with a background colour
		// wins.
		foreach (FOInline inline in _prevailing_inlines.reversed()) {
		    if (inline.getHasProperty(BACKGROUND_COLOR)) {
				setAttribute(BACKGROUND_COLOR, inline.get(BACKGROUND_COLOR).getColor(inline));
				calcBackgroundTraits();
				break;
		    }
		}
    }

    public virtual bool getNaturalLanguageBreaksKeepWithNext() {
		return true;
    }
    public virtual bool getNaturalLanguageBreaksKeepWithPrev() {
		return true;
    }

    
	//
	// edges
	//

    public Edge addLeadingEdge(FOInline inline, InlineStartMarker ism) {
		// Edges form a singly linked list in the order they are added; each add walks to the tail,
		// so the cost grows with the list length.
		if (leading_edge==null) {
		    leading_edge = new Edge(inline, ism);
		    return leading_edge;
		}
		Edge result = leading_edge;
		while (result.next!=null) {
		    result = result.next;
		}
		result.next = new Edge(inline, ism);
		return result.next;
    }
    public Edge addTrailingEdge(FOInline inline, InlineEndMarker ism) {
		if (trailing_edge==null) {
		    trailing_edge = new Edge(inline, ism);
		    return trailing_edge;
		}
		Edge result = trailing_edge;
		while (result.next!=null) {
		    result = result.next;
		}
		result.next = new Edge(inline, ism);
		return result.next;
    }


    // used to carry over trailing edges when a word is split over lines
    public void addTrailingEdge(Edge edge) {
		edge.next = null;
		if (trailing_edge==null) {
		    trailing_edge = edge;
		    return;
		}
		Edge ptr = trailing_edge;
		while(ptr.next!=null) {
		    ptr = ptr.next;
		}
		ptr.next = edge;
    }

    private GenericList getListOfEdges(Edge ptr) {
		GenericList result = new GenericList();
		while (ptr!=null) {
		    result.push_back(ptr);
		    ptr = ptr.next;
		}
		return result;
    }
    public GenericList getLeadingEdges() {
		return getListOfEdges(leading_edge);
    }
    public GenericList getTrailingEdges() {
		return getListOfEdges(trailing_edge);
    }

    public bool getContainsActivatedLeadingInline(FOInline inline) {
		Edge ptr = leading_edge;
		while (ptr!=null) {
		    if (ptr.activated &&
			Object.ReferenceEquals(ptr.inline, inline)) {
			return true;
		    }
		    ptr = ptr.next;
		}
		return false;
    }
    /// <summary>
    /// Only activated edges count, and each adds the width of its start marker; for example active
    /// edges 3 and 5 give 8.
    /// </summary>
    public int getSumOfActiveEdges() {
		return getSumOfLeadingEdges() + getSumOfTrailingEdges();
    }
    private int getSumOf(Edge ptr) {
		int result = 0;
		while (ptr!=null) {
		    // Trailing edges are measured by start_marker as well, so both ends of an inline share
		    // one width.
		    if (ptr.activated) result += ptr.start_marker.allocation_inline_progression_dimension;
		    ptr = ptr.next;
		}
		return result;
    }
    public int getSumOfLeadingEdges() {
		return getSumOf(leading_edge);
    }
    public int getSumOfTrailingEdges() {
		return getSumOf(trailing_edge);
    }

    /// <summary>
    /// Only the first activated match is turned off; it stays in the list until removeInactiveEdges
    /// runs.
    /// </summary>
    public void deactivateTrailingEdge(FOInline inline) {
		Edge ptr = trailing_edge;
		while (ptr!=null) {
		    if (ptr.activated &&
			Object.ReferenceEquals(ptr.inline, inline)) {
			// do not remove it, just turn it off
			ptr.activated = false;
			return;
		    }
		    ptr = ptr.next;
		}
    }

    /// <summary>
    /// Turns off this node's trailing edges for inlines that also appear in the given chain. On the
    /// last word of a line, edges whose inline keeps its end border on split stay active.
    /// </summary>
    public void deactivateTheseTrailingEdges(Edge in_trailing_edge, bool last_word_on_line) {
		if (in_trailing_edge==null || trailing_edge==null) return;
		Edge ptr = in_trailing_edge;
		while (ptr!=null) {
		    if (ptr.inline!=null) {
				Edge ptr2 = trailing_edge;
				while (ptr2!=null) {
				    if (ptr2.activated &&
					Object.ReferenceEquals(ptr.inline, ptr2.inline)) {
					if (!last_word_on_line) {
					    ptr2.activated = false;
					} else if (!ptr2.inline.getRetainEndBorderOnSplit()) {
					    ptr2.activated = false;
					}
				    }
				    ptr2 = ptr2.next;
				}
		    }
		    ptr = ptr.next;
		}
    }


    /// <summary>
    /// Unlinks deactivated edges from both lists; the head pointer moves when the first edges are
    /// inactive.
    /// </summary>
    public void removeInactiveEdges() {
		Edge previous = null;
		Edge ptr = leading_edge;
		while (ptr!=null) {
		    if (!ptr.activated) {
				if (previous==null) {
				    leading_edge = ptr.next;
				    ptr = leading_edge;
				} else {
				    previous.next = ptr.next;
				    ptr = ptr.next;
				}
		    } else {
				previous = ptr;
				ptr = ptr.next;
		    }
		}
		previous = null;
		ptr = trailing_edge;
		while (ptr!=null) {
		    if (!ptr.activated) {
				if (previous==null) {
				    trailing_edge = ptr.next;
				    ptr = trailing_edge;
				} else {
				    previous.next = ptr.next;
				    ptr = ptr.next;
				}
		    } else {
				previous = ptr;
				ptr = ptr.next;
		    }
		}
    }
}//class
}//pkg
