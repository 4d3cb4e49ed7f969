using System;
using ibex4.destinations.visitors;
using ibex4.renderer;

namespace ibex4.formattingobjects {

/*
 * Inlines produce start and end markers either side of their content. There are 2 sorts of
 * start and end markers: those which are a start (or end) of where the border and padding is drawn,
 * and those which are not (containers). When the containing inline is broken across lines, containers
 * produce continuations (new border and padding), whereas the one marking the real beginning of the
 * inline continuing does not repeat the border and padding. So to model this, we have two sorts of
 * marks - those which are the start (or end) of a border drawn marker, and those which are not. Start
 * (and end) markers are a special sort of inline, subclasses are designed for this purpose.
 */
abstract class InlineStartOrEndMarker : InlineLevelNode
{
	private const short FORMAT_START_BORDER = 40;
	private const short FORMAT_END_BORDER = 43;
	private const int ID_CONDITIONALITY = 284;
	private const short SPACE_START_CONDITIONALITY = 89;
	private const short FORMAT_SPACE_BEFORE = 82;
	private const short SPACE_END_CONDITIONALITY = 88;
	private const short FORMAT_SPACE_AFTER = 83;

	protected bool _retain_start_border;
	protected bool _retain_end_border;
	protected FOInline _owner;

	/**
	 * The seed of this marks parent, allowing them to be linked.
	 */
	private long _parent_inline_id;

	/// <summary>
	/// The owner may be null, in which case the z-index, the parent id and the
	/// border-conditionality lookup are all skipped.
	/// </summary>
	public InlineStartOrEndMarker(RenderingContext rc, FOInline owner) : base(rc)
	{
		_owner = owner;

		if (owner != null) {
			_parent_inline_id = owner.getInlineId();
		}

		// we need the z_index for the root element of an fo:float
		// it's lucky that it doesn't break anything else!
		if (_owner != null) {
			z_index = owner.z_index;
		}

		/*
		 * Determines whether or not this continuation will contain
		 * replacement borders for the parent inline.
		 */
		if (getAlwaysRetainStartBorder()) {
			_retain_start_border = true;
		}else if (_owner != null && _owner.getHasProperty(FORMAT_START_BORDER)) {
			string border_conditionality = _owner.@get(
				FORMAT_START_BORDER).get(
					ID_CONDITIONALITY).getSpecifiedWithUnits();
			if ("retain".Equals(border_conditionality)) {
				_retain_start_border = true;
			}
		}

		/*
		 * The end one is not so important but without it you'll confuse
		 * the algorithm for intelligent borders, paddings inside inlines.
		 */
		if (getAlwaysRetainEndBorder()) {
			_retain_end_border = true;
		}else if (_owner != null && _owner.getHasProperty(FORMAT_END_BORDER)) {
			string end_border_conditionality = _owner.@get(
				FORMAT_END_BORDER).get(
					ID_CONDITIONALITY).getSpecifiedWithUnits();
			if ("retain".Equals(end_border_conditionality)) {
				_retain_end_border = true;
			}
		}
	}

	/**
	 * Overwritten by subclasses which have to override it.
	 */
	protected virtual bool getAlwaysRetainStartBorder()
	{
		return false; // subclasses of this object with this turned on
		// draw a border after a split.
	}

	/**
	 * Overwritten by subclasses which have to override it.
	 */
	protected virtual bool getAlwaysRetainEndBorder()
	{
		return false; // subclasses of this object with this turned on
		// draw a border after a split.
	}

	#region Getters and Setters

	public bool getRetainStartBorder()
	{
		return _retain_start_border;
	}

	public bool getRetainEndBorder()
	{
		return _retain_end_border;
	}

	public void setParentInlineId(long id)
	{
		_parent_inline_id = id;
	}

	public long getParentInlineId()
	{
		return _parent_inline_id;
	}
	#endregion


	public override void accept(ibex4.interfaces.IVisitor visitor)
	{
		visitor.visit(this);
	}

	/// <summary>
	/// A marker draws only if it has a background, any border, or a nonzero raw space at either
	/// end. Otherwise it can be dropped from output.
	/// </summary>
	public override bool getMakesMarks()
	{
		if (getHasBackgroundColorOrImage()) {
			return true;
		}

		if (getHasAnyBorders()) {
			return true;
		}

		if (inline_raw_space_start != 0 || inline_raw_space_end != 0) {
			return true;
		}
		return false;
	}

	/**
	 * Remove any space start attributes which may be defined
	 * as we cannot yet deal with them since the macro tools
	 * don't support it.
	 */
	public InlineStartOrEndMarker removeSpaceStartAttributes()
	{
		if (getHasProperty(SPACE_START_CONDITIONALITY)) {
			setAttributeNull(SPACE_START_CONDITIONALITY);
		}
		if (getHasProperty(FORMAT_SPACE_BEFORE)) {
			setAttributeNull(FORMAT_SPACE_BEFORE);
		}
		return this;
	}

	/**
	 * Remove any space end attributes which may be defined
	 * as we cannot yet deal with them since the macro tools does
	 * not support it.
	 */
	public InlineStartOrEndMarker removeSpaceEndAttributes()
	{
		if (getHasProperty(SPACE_END_CONDITIONALITY)) {
			setAttributeNull(SPACE_END_CONDITIONALITY);
		}
		if (getHasProperty(FORMAT_SPACE_AFTER)) {
			setAttributeNull(FORMAT_SPACE_AFTER);
		}
		return this;
	}
} // class
}
