/*
 * Builds the layout objects for lists and marginalia, and gives each one a SolutionHelperAdaptor
 * so the shared SolutionHelper can compute partial solutions and split it across regions. A list
 * block stacks its items vertically, so its height is the sum of theirs, and it uses the helper's
 * vertical routines. A list item places its label and body side by side. It takes the taller of
 * the two as its height and uses the horizontal routines, so both parts are considered together
 * when splitting. Labels, bodies and marginalia are ordinary block containers that split
 * vertically. A list item positions its label and then its body, mirrors them for right-to-left
 * text if needed, merges their spacing, and then recalculates its own height.
 */
namespace ibex4.formattingobjects {
	#region Using Directives

	using System;
	using ibex4.collections;
	using ibex4.destinations.pdf.writers;
	using ibex4.interfaces;
	using ibex4.layout;
	using ibex4.logging;
	using ibex4.logical;
	using ibex4.properties;
	using ibex4.regions;
	using ibex4.renderer;
	using ibex4.utils;
	using ibex4.utils.columnwidthcalcs;

	#endregion

	/// <summary>
	/// List block whose valid children are list items and wrapper placeholders, laid out one above
	/// another.
	/// </summary>
	internal class FOListBlock : BlockWithBlockLevelChildren, ICloneable, IPDFWritable, IVisitable, SupportsPartialSolutions, System.Collections.IEnumerable {
		/// <summary>
		/// Property ids passed to get() so checkDimensionsAreValid can read the start and end
		/// indents when it reports a bad width.
		/// </summary>
		private const short PROPERTY_START_INDENT = 217;
		private const short PROPERTY_END_INDENT = 218;

		public FOListBlock (RenderingContext rc) : base(rc) {
		}

		/// <summary>
		/// FOListBlock adds no instance fields, so the base clone is simply cast and returned.
		/// </summary>
		public override object Clone() {
			return (FOListBlock)base.Clone();
		}

		/// <summary>
		/// Appends the item after all existing ones and makes this block its parent, which keeps
		/// parent links in step with _children.
		/// </summary>
		public void add(FOListItem item) {
			_children.push_back(item);
			item.setParent(this);
		}

		/// <summary>
		/// Same as add, but inserts at index 0, so the item comes before all existing items.
		/// </summary>
		private void addFirst(FOListItem item) {
			_children.Insert(0, item);
			item.setParent(this);
		}

		/// <summary>
		/// When either the allocation or the content inline dimension is zero or negative, both are
		/// forced to 5000 and a warning is logged. The start and end indents are then read, and a
		/// second warning is logged if start is not below end. When both widths are already
		/// positive, nothing changes and the indent check does not run.
		/// </summary>
		private void checkDimensionsAreValid() {
			if (allocation_inline_progression_dimension <= 0
				|| content_inline_progression_dimension <= 0) {
				// Both widths get the same fallback, so content and allocation stay equal after
				// the reset.
				content_inline_progression_dimension = allocation_inline_progression_dimension = 5000;
						/* provide some sensible default */
				Logger.getLogger().warning("A list-block has width < 0 ");

				Property end = get(PROPERTY_END_INDENT);
				Property start = get(PROPERTY_START_INDENT);
				if (start.getMps(this) >= end.getMps(this)) {
					Logger.getLogger()
							.warning("The " + PROPERTY_START_INDENT
									+ " '" + start.getString(this)
									+ "' should be less than the " + PROPERTY_END_INDENT
									+ " '" + end.getString(this) + "'");
				}
			}
		}

		public override string getDescriptionForErrorMessages() {
			return "list-block";
		}

		/// <summary>
		/// True only if every child keeps with next within the page or column. An empty list gives
		/// true, because no child is there to reject it.
		/// </summary>
		public bool allChildrenHaveKeepWithNext() {
			foreach (ObjectWithAttributes child in _children){
				if (!child.getHasKeepWithNextWithinPageOrColumn()) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The whole child list is handed to the splitting logic as the set of parts involved in a
		/// split.
		/// </summary>
		public override object getHorizontalChildrenWhichWouldNeedToSplitForThisToSplit() {
			return _children;
		}

		/// <summary>
		/// Height is borders and padding plus, for each item, its space-before, space-after and
		/// allocated height. Example: padding 2000 and two items of 1000 before, 0 after and 5000
		/// high give 2000 + 6000 + 6000 = 14000. setBlockProgressionDimensionIfSpecified runs only
		/// after the sum is complete.
		/// </summary>
		public override void recalcOwnBPDAfterLockCheck(RenderingContext rc)
		{
			allocation_block_progression_dimension = getBordersAndPaddingBlockProgressionDimension();
			foreach (FOListItem lb_obj in _children)
			{
				allocation_block_progression_dimension += lb_obj.space_before;
				allocation_block_progression_dimension += lb_obj.space_after;
				allocation_block_progression_dimension += lb_obj.allocation_block_progression_dimension;
			}

			setBlockProgressionDimensionIfSpecified(false);
		}

		public override IPDFWriter getWriter() {
			return new PDFFOListBlockWriter();
		}

		/// <summary>
		/// This block's own relative positioning is applied first, then each list item handles
		/// itself and its content.
		/// </summary>
		public override void performPostLayoutExpansionAndAlignment(RenderingContext rc)
		{
			applyAnyRelativePositioning();
			if (_children != null)
			{
				foreach (FOListItem bl in _children)
				{
					bl.performPostLayoutExpansionAndAlignment(rc);
				}
			}
		}

		/// <summary>
		/// Push, visit, and descend into the children only while the visitor is not finished; pop
		/// always runs so pushes and pops stay balanced.
		/// </summary>
		public override void accept(IVisitor visitor) {
			visitor.push(this);
			visitor.visit(this);
			if (!visitor.getFinished() && _children != null) {
				_children.accept(visitor);
			}
			visitor.pop();
		}

		/// <summary>
		/// Items stack top to bottom, so the vertical-layout routine is used, with an adaptor
		/// wrapping this block.
		/// </summary>
		public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, Solution sol, GetAreaContext context, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOListBlock(this);
			SolutionHelper h = new SolutionHelper();
			h.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, s, current_column_number);
		}
		/// <summary>
		/// Uses the same adaptor type and vertical routine as getPartialSolutionsImpl, so splitting
		/// works on the same view of the children.
		/// </summary>
		public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, Solution best, GenericList regionUnpositionedBlocks, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOListBlock(this);
			SolutionHelper h = new SolutionHelper();
			return h.splitForVerticalLayout(rc, stack, region, best, s, regionUnpositionedBlocks, current_column_number);
		}

		/// <summary>
		/// Only block-level wrapper placeholders, inline wrappers and list items are accepted;
		/// every other object is rejected as a child.
		/// </summary>
		protected override bool getIsAValidChild(object possible) {
			if (possible is FOWrapper_Placeholder_BlockLevel) {
				return true;
			}
			if (possible is ibex4.formattingobjects.inline.FOWrapper) {
				return true;
			}
			if (possible is FOListItem) {
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Exposes a list item to the helper as a two-part container whose children are its label and
	/// its body.
	/// </summary>
	internal class SolutionHelperAdaptor_FOListItem : SolutionHelperAdaptor {
		private FOListItem _listitem;

		public SolutionHelperAdaptor_FOListItem(FOListItem block) : base(block) {
			_listitem = block;
		}

		/// <summary>
		/// Labels and bodies each get their own splitting-solution type; any other child yields
		/// null.
		/// </summary>
		public override Solution getClassSpecificSolutionForChild(BlockLevelNode child) {
			if (child is FOListItemLabel) {
				return new ListItemLabelSplittingSolution((FOListItemLabel)child);
			} else if (child is FOListItemBody) {
				return new ListItemBodySplittingSolution((FOListItemBody)child);
			} else {
				return null;
			}
		}

		public override void preprocess() {
		}

		public override bool empty() {
			return _listitem.empty();
		}

		/// <summary>
		/// first and remove_first both return null. The children are exposed instead through
		/// getChildElementsSize and getChildElementAt, which index the label-then-body list built
		/// by getChildElements.
		/// </summary>
		public override ObjectWithAttributes remove_first() {
			return null;
		}

		public override ObjectWithAttributes first() {
			return null;
		}

		public override int getChildElementsSize() {
			return _listitem.getChildElements().size();
		}

		public override ObjectWithAttributes getChildElementAt(int index) {
			return (ObjectWithAttributes)_listitem.getChildElements().getAt(index);
		}

		public override bool getAllElementsCanBeSplit(RenderingContext rc, GetAreaContext context) {
			return _listitem.getAllElementsCanBeSplit(rc, context);
		}

		/// <summary>
		/// Creates an empty FOListItem, which addChildElementToHeadElement can then fill with a
		/// label and a body.
		/// </summary>
		public override BlockLevelNode createObjectOfSameClass(RenderingContext rc) {
			return new FOListItem(rc);
		}

		/// <summary>
		/// Does nothing unless the head is a list item and the child is a label or a body.
		/// Otherwise the child replaces the head's existing label or body, and the head becomes its
		/// parent.
		/// </summary>
		public override void addChildElementToHeadElement(BlockLevelNode head, ObjectWithAttributes child) {
			if (!(head is FOListItem)) {
				return ;
			}
			if (!(child is FOListItemLabel) && !(child is FOListItemBody)) {
				return ;
			}
			FOListItem castHead = (FOListItem)head;
			if (child is FOListItemLabel) {
				castHead.setLabel((FOListItemLabel)child);
			} else if (child is FOListItemBody) {
				castHead.setBody((FOListItemBody)child);
			}
		}

		/// <summary>
		/// The adaptor's block is cast back to FOListItem for the item-level splitting solution.
		/// </summary>
		public override Solution getClassSpecificSolution() {
			return new ListItemSplittingSolution((FOListItem)getBlock());
		}
	}

	/**
	 * <h2>List items</h2>
	 * <p>
	 * List items consist of a xsl:fo:list-item-label and a xsl:fo:list-item-body.
	 * This is because the DTD here says sero or one label and sero or one body.
	 */
	internal class FOListItem : BlockLevelNode, ICloneable, IPDFWritable, IVisitable, ibex4.interfaces.IHorizontalChildren, SupportsPartialSolutions, System.Collections.IEnumerable {
		/// <summary>
		/// Either may be null, meaning the item has no label or no body; empty() is true only when
		/// both are null.
		/// </summary>
		private FOListItemLabel _label;
		private FOListItemBody _body;

		public FOListItem (RenderingContext rc) : base(rc) {
		}

		/// <summary>
		/// Label and body are each cloned separately and assigned to the result, but only when
		/// present.
		/// </summary>
		public override object Clone()
		{
			FOListItem result = (FOListItem)base.Clone();
			if (_label != null)
			{
				result._label = (FOListItemLabel)_label.Clone();
			}
			if (_body != null)
			{
				result._body = (FOListItemBody)_body.Clone();
			}
			return result;
		}

		/// <summary>
		/// Stores the label and makes this item its parent, so later traversal from the label
		/// reaches this item.
		/// </summary>
		public void setLabel(FOListItemLabel l) {
			_label = l;
			_label.setParent(this);
		}

		public FOListItemLabel getLabel() {
			return _label;
		}

		public void setBody(FOListItemBody b) {
			_body = b;
			_body.setParent(this);
		}

		public FOListItemBody getBody() {
			return _body;
		}

		/// <summary>
		/// Positions the label and then the body, both from the same starting block offset
		/// (label_block_progression_dimension_remaining stays 0), so they sit side by side rather
		/// than one below the other. The body works on its own clone of the spacing, so positioning
		/// the label does not change the spacing the body starts from. Always returns true.
		/// </summary>
		public override bool positionChildElementsImpl(RenderingContext rc, AreaStack stack, int bpd_limit, bool discardOverflow, Spacing spacing, int current_column_number_zerobased) {
			int label_block_progression_dimension_remaining = 0;
			Spacing spacingBody = (Spacing)spacing.Clone();

			Spacing childSpacing = spacing.spawnChild(_label);
			Spacing childSpacingBody = spacingBody.spawnChild(_body);

			if (_label != null)
			{
				// Traits are calculated first because the next two calls read the label's limit
				// and discard-overflow setting.
				_label.calcTraits();
				LayoutManager.positionChildBlock(rc, stack, _label, label_block_progression_dimension_remaining, current_column_number_zerobased);
				_label.positionChildBlocks(rc, stack, _label.getBlockProgressionDimensionLimit(), _label.getDiscardOverflow(rc), childSpacing, current_column_number_zerobased);
			}
			if (_body != null)
			{
				_body.calcTraits();
				LayoutManager.positionChildBlock(rc, stack, _body, label_block_progression_dimension_remaining, current_column_number_zerobased);
				_body.positionChildBlocks(rc, stack, _body.getBlockProgressionDimensionLimit(), _body.getDiscardOverflow(rc), childSpacingBody, current_column_number_zerobased);
			}

			// In right-to-left mode, the label's children are moved to the right edge and the
			// body's children to offset 0.
			if (traits_rtl)
			{
				changeToRTL();
			}

			// Both child spacings are passed so that the item's space-after reflects both its
			// label and its body.
			spacing.absorbSpaceAfterFromLastChild(rc, childSpacing, childSpacingBody,
					_label, _body);

			// Height is recalculated last, after both parts have their final sizes.
			recalcOwnBPD(rc);
			return true;
		}

		/// <summary>
		/// Label and body must split together; they are returned as a two-object list, including
		/// any null part.
		/// </summary>
		public override object getHorizontalChildrenWhichWouldNeedToSplitForThisToSplit() {
			return GenericList.make2ObjectList(_label, _body);
		}

		/// <summary>
		/// Height is borders and padding plus the larger of (body space-before + body height) and
		/// (label space-before + label height); space-after is not counted, and a missing part
		/// counts as 0. Example: padding 500, label 0 + 3000 and body 1000 + 8000 give 500 + 9000 =
		/// 9500.
		/// </summary>
		public override void recalcOwnBPDAfterLockCheck(RenderingContext rc)
		{
			int bodyHeight = 0;
			if (_body != null)
			{
				bodyHeight += _body.space_before;
				bodyHeight += _body.allocation_block_progression_dimension;
			}

			int labelHeight = 0;
			if (_label != null)
			{
				labelHeight += _label.space_before;
				labelHeight += _label.allocation_block_progression_dimension;
			}

			allocation_block_progression_dimension = getBordersAndPaddingBlockProgressionDimension();
			allocation_block_progression_dimension += Math.Max(bodyHeight, labelHeight);

			setBlockProgressionDimensionIfSpecified(false);
		}

		public IPDFWriter getWriter() {
			return new PDFFOListItemWriter();
		}

		/// <summary>
		/// Applies this item's relative positioning, then each present part's.
		/// </summary>
		public override void performPostLayoutExpansionAndAlignment(RenderingContext rc) {
			applyAnyRelativePositioning();
			if (_label != null) {
				_label.performPostLayoutExpansionAndAlignment(rc);
			}
			if (_body != null) {
				_body.performPostLayoutExpansionAndAlignment(rc);
			}
		}

		/// <summary>
		/// Same push/visit/pop pattern as the list block, with the label visited before the body.
		/// </summary>
		public override void accept(IVisitor visitor) {
			visitor.push(this);
			visitor.visit(this);
			if (!visitor.getFinished()) {
				if (_label != null) {
					_label.accept(visitor);
				}
				if (_body != null) {
					_body.accept(visitor);
				}
			}
			visitor.pop();
		}

		/// <summary>
		/// Builds a new list on each call, holding the label then the body and skipping any null
		/// part.
		/// </summary>
		public GenericList getHorizontalChildren() {
			GenericList l = new GenericList();
			if (_label != null) {
				l.push_back(_label);
			}
			if (_body != null) {
				l.push_back(_body);
			}
			return l;
		}

		/// <summary>
		/// Label and body sit side by side, so the horizontal-layout split routine is used instead
		/// of the vertical one.
		/// </summary>
		public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, Solution best, GenericList regionUnpositionedBlocks, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOListItem(this);
			SolutionHelper h = new SolutionHelper();
			return h.splitForHorizontalLayout(rc, stack, region, best, s, regionUnpositionedBlocks, current_column_number);
		}

		public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, Solution sol, GetAreaContext context, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOListItem(this);
			SolutionHelper h = new SolutionHelper();
			h.createPartialSolutionsForHorizontalLayout(rc, stack, sol, context, s, current_column_number);
		}

		public override bool empty() {
			return _label == null && _body == null;
		}

		/// <summary>
		/// Same content and order as getHorizontalChildren, allocated with room for two.
		/// </summary>
		public GenericList getChildElements() {
			GenericList l = new GenericList(2);
			if (_label != null) {
				l.push_back(_label);
			}
			if (_body != null) {
				l.push_back(_body);
			}
			return l;
		}

		/// <summary>
		/// At the top of a page, splitting is always allowed. Elsewhere, each part that is present
		/// must be splittable; a missing part never blocks splitting.
		/// </summary>
		public bool getAllElementsCanBeSplit(RenderingContext rc, GetAreaContext context) {
			if (context.getAtTopOfPage()) {
				return true;
			}
			if (_label != null && !_label.getCanBeSplit(rc, context)) {
				return false;
			}
			if (_body != null && !_body.getCanBeSplit(rc, context)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Enumerates the label and then the body through a freshly built list.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator() {
			GenericList l = getChildElements();
			if (l != null) {
				return l.GetEnumerator();
			}
			return null;
		}

		public override string getDescriptionForErrorMessages() {
			return "list-item";
		}

		/// <summary>
		/// Always true, since the label and body form more than one block across.
		/// </summary>
		public override bool getHasMoreThanOneBlockHorizontally() {
			return true;
		}

		/// <summary>
		/// If checkForSpecifiedWidths reports true, the result it filled is returned straight away.
		/// Otherwise, this item's inline border and padding is added to the label's and the body's
		/// longest word, and each measure is merged into a grid by taking the maximum.
		/// </summary>
		public override AutoData getCalculateAutoDataImpl(RenderingContext rc, int depth) {
			AutoData result = new AutoData();
			if (checkForSpecifiedWidths(result)) {
				return result;
			}
			GenericMap grid = new GenericMap();
			GenericList l = new GenericList();
			if (_label != null) {
				l.push_back(_label);
			}
			if (_body != null) {
				l.push_back(_body);
			}
			foreach (BlockOrInlineLevelNode bb in l){
				AutoData ad = bb.getCalculateAutoDataImpl(rc, depth);
				int border_and_padding_offset = getBorderAndPaddingInline();
				ad.longest_word_mps += border_and_padding_offset;
				if (ad != null) {
					// Only cell 0 is used, so the label and body share one cell and the larger
					// value of each measure wins. Example: longest words 4000 and 6000 with 500 of
					// border and padding give 6500.
					for (int cell_number = 0; cell_number <= 0; cell_number++) {
						AutoData q = (AutoData)grid.getObject(cell_number);
						if (q == null) {
							q = new AutoData();
							grid.setObject(cell_number, q);
						}
						q.all_words_mps = Math.Max(q.all_words_mps, ad.all_words_mps);
						q.longest_word_mps = Math.Max(q.longest_word_mps, ad.longest_word_mps);
						q.maximum_width_specified = Math.Max(q.maximum_width_specified, ad.maximum_width_specified);
						q.minimum_width_specified = Math.Max(q.minimum_width_specified, ad.minimum_width_specified);
					}
				}
			}
			AutoData r = new AutoData();
			// Sums each measure over the grid cells; with only cell 0 present, the result equals
			// that cell.
			foreach (System.Collections.DictionaryEntry e in grid) {
				AutoData v = (AutoData)e.Value;
				r.all_words_mps += v.all_words_mps;
				r.longest_word_mps += v.longest_word_mps;
				r.maximum_width_specified += v.maximum_width_specified;
				r.minimum_width_specified += v.minimum_width_specified;
			}
			return r;
		}

		/// <summary>
		/// Depends only on whether this item is completely loaded; the child is not examined.
		/// </summary>
		public override bool getShouldBreakAfterOnThisObjectBePromoted(ObjectWithAttributes child) {
			return getCompletelyLoaded();
		}

		/// <summary>
		/// Each label child's left offset becomes the content width minus the child's own width,
		/// for example 20000 - 3000 = 17000, which pushes it to the right edge. Each body child's
		/// offset becomes 0. Parts that are null or empty are skipped.
		/// </summary>
		private void changeToRTL(){
			if (_label != null && !_label.empty()) {
				foreach (ObjectWithAttributes lbfo in _label){
					lbfo.allocation_offset_left_edge = content_inline_progression_dimension - lbfo.allocation_inline_progression_dimension;
				}
			}
			if (_body != null && !_body.empty()) {
				foreach (ObjectWithAttributes blfo in _body){
					blfo.allocation_offset_left_edge = 0;
				}
			}
		}
	}

	/// <summary>
	/// Adaptor for splitting a list-item body vertically, using its block-with-children base and
	/// returning a body-specific splitting solution.
	/// </summary>
	internal class SolutionHelperAdaptor_FOListItemBody : SolutionHelperAdaptor_BlockWithBlockLevelChildren {
		private FOListItemBody _body;

		public SolutionHelperAdaptor_FOListItemBody(FOListItemBody cell) : base(cell){
			_body = cell;
		}

		/// <summary>
		/// Creates an empty body, which receives the blocks that are split off.
		/// </summary>
		public override BlockLevelNode createObjectOfSameClass(RenderingContext rc) {
			return new FOListItemBody(rc);
		}

		/// <summary>
		/// Appends the child only when the head is a body and the child is block-level; otherwise
		/// it does nothing.
		/// </summary>
		public override void addChildElementToHeadElement(BlockLevelNode head, ObjectWithAttributes child) {
			if (!(head is FOListItemBody)) {
				return ;
			}
			if (!(child is BlockLevelNode)) {
				return ;
			}
			FOListItemBody castHead = (FOListItemBody)head;
			castHead.push_back((BlockLevelNode)child);
		}

		public override Solution getClassSpecificSolution() {
			return new ListItemBodySplittingSolution(_body);
		}
	}

	/// <summary>
	/// Body column of a list item. It splits vertically like a block container and generates no
	/// areas of its own beyond its children.
	/// </summary>
	internal class FOListItemBody : BlockWithBlockLevelChildren {
		public FOListItemBody(RenderingContext rc) : base(rc) {
		}

		/// <summary>
		/// All children are returned as the parts that must split for this body to split.
		/// </summary>
		public override object getHorizontalChildrenWhichWouldNeedToSplitForThisToSplit() {
			return _children;
		}

		public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, Solution sol, GetAreaContext context, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOListItemBody(this);
			SolutionHelper h = new SolutionHelper();
			h.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, s, current_column_number);
		}

		public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, Solution best, GenericList regionUnpositionedBlocks, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOListItemBody(this);
			SolutionHelper h = new SolutionHelper();
			return h.splitForVerticalLayout(rc, stack, region, best, s, regionUnpositionedBlocks, current_column_number);
		}

		public override string getDescriptionForErrorMessages() {
			return "list-item-body";
		}

		public override bool getGeneratesAnyAreasOtherThanChildren() {
			return false;
		}
	}

	/// <summary>
	/// Same as the body adaptor, but for labels, returning a label splitting solution.
	/// </summary>
	internal class SolutionHelperAdaptor_FOListItemLabel : SolutionHelperAdaptor_BlockWithBlockLevelChildren {
		private FOListItemLabel _cell;

		public SolutionHelperAdaptor_FOListItemLabel(FOListItemLabel cell) : base(cell){
			_cell = cell;
		}

		public override BlockLevelNode createObjectOfSameClass(RenderingContext rc) {
			return new FOListItemLabel(rc);
		}

		/// <summary>
		/// Appends the child only when the head is a label and the child is block-level; otherwise
		/// it does nothing.
		/// </summary>
		public override void addChildElementToHeadElement(BlockLevelNode head, ObjectWithAttributes child) {
			if (!(head is FOListItemLabel)) {
				return ;
			}
			if (!(child is BlockLevelNode)) {
				return ;
			}
			FOListItemLabel castHead = (FOListItemLabel)head;
			castHead.push_back((BlockLevelNode)child);
		}

		public override Solution getClassSpecificSolution() {
			return new ListItemLabelSplittingSolution(_cell);
		}
	}

	/// <summary>
	/// Label column of a list item. It uses the same vertical partial-solution and split routines
	/// as the body and generates no areas of its own.
	/// </summary>
	internal class FOListItemLabel : BlockWithBlockLevelChildren {
		public FOListItemLabel(RenderingContext rc) : base(rc) {
		}

		public override bool getGeneratesAnyAreasOtherThanChildren() {
			return false;
		}

		public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, Solution sol, GetAreaContext context, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOListItemLabel(this);
			SolutionHelper h = new SolutionHelper();
			h.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, s, current_column_number);
		}

		public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, Solution best, GenericList regionUnpositionedBlocks, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOListItemLabel(this);
			SolutionHelper h = new SolutionHelper();
			return h.splitForVerticalLayout(rc, stack, region, best, s, regionUnpositionedBlocks, current_column_number);
		}

		public override string getDescriptionForErrorMessages() {
			return "list-item-label";
		}
	}

	/// <summary>
	/// Adaptor for a marginalia block. A head accepts only FOMarginaliaBody children, and the
	/// footnote splitting solution is used.
	/// </summary>
	internal class SolutionHelperAdaptor_FOMarginalia : SolutionHelperAdaptor_BlockWithBlockLevelChildren {
		private FOMarginalia _marginalia;

		public SolutionHelperAdaptor_FOMarginalia(FOMarginalia footnote) : base(footnote){
			_marginalia = footnote;
		}

		public override BlockLevelNode createObjectOfSameClass(RenderingContext rc) {
			return new FOMarginalia(rc);
		}

		public override void addChildElementToHeadElement(BlockLevelNode head, ObjectWithAttributes child) {
			if (!(head is FOMarginalia)) {
				return ;
			}
			if (!(child is FOMarginaliaBody)) {
				return ;
			}
			FOMarginalia castHead = (FOMarginalia)head;
			castHead.push_back((BlockLevelNode)child);
		}

		public override Solution getClassSpecificSolution() {
			return new FootnoteSplittingSolution(_marginalia);
		}
	}

	/// <summary>
	/// Adaptor for a marginalia body. A head accepts any block-level child, and the footnote-body
	/// splitting solution is used.
	/// </summary>
	internal class SolutionHelperAdaptor_FOMarginaliaBody : SolutionHelperAdaptor_BlockWithBlockLevelChildren {
		private FOMarginaliaBody _body;

		public SolutionHelperAdaptor_FOMarginaliaBody(FOMarginaliaBody cell) : base(cell){
			_body = cell;
		}

		public override BlockLevelNode createObjectOfSameClass(RenderingContext rc) {
			return new FOMarginaliaBody(rc);
		}

		public override void addChildElementToHeadElement(BlockLevelNode head, ObjectWithAttributes child) {
			if (!(head is FOMarginaliaBody)) {
				return ;
			}
			if (!(child is BlockLevelNode)) {
				return ;
			}
			FOMarginaliaBody castHead = (FOMarginaliaBody)head;
			castHead.push_back((BlockLevelNode)child);
		}

		public override Solution getClassSpecificSolution() {
			return new FootnoteBodySplittingSolution(_body);
		}
	}

	/// <summary>
	/// Content of a marginalia, laid out and split vertically through its own adaptor.
	/// </summary>
	internal class FOMarginaliaBody : BlockWithBlockLevelChildren, SupportsPartialSolutions {
		public FOMarginaliaBody(RenderingContext rc) : base(rc) {
		}

		public override string getDescriptionForErrorMessages() {
			return "marginalia-body";
		}

		public override void performPostLayoutExpansionAndAlignment(RenderingContext rc) {
			applyAnyRelativePositioning();
			performPostLayoutExpansionAndAlignmentOfChildren(rc);
		}

		/// <summary>
		/// Returns only the first child, or null when there are no children.
		/// </summary>
		public override object getHorizontalChildrenWhichWouldNeedToSplitForThisToSplit() {
			if (empty()) {
				return null;
			}
			return _children.first();
		}

		public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, Solution sol, GetAreaContext context, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOMarginaliaBody(this);
			SolutionHelper h = new SolutionHelper();
			h.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, s, current_column_number);
		}

		public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, Solution best, GenericList regionUnpositionedBlocks, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOMarginaliaBody(this);
			SolutionHelper h = new SolutionHelper();
			return h.splitForVerticalLayout(rc, stack, region, best, s, regionUnpositionedBlocks, current_column_number);
		}
	}

	/// <summary>
	/// Marginalia block whose text goes in the parent block. It carries a sequence number plus
	/// flags saying whether its anchor has been rendered and whether it is pending from the
	/// previous page. Error messages call it a footnote.
	/// </summary>
	internal class FOMarginalia : BlockWithBlockLevelChildren, ITextGoesInParentBlock {
		/// <summary>
		/// Null until setClosestAncestorListBlock is called.
		/// </summary>
		private FOListBlock _closest_ancestor_list_block;
		private int _number;
		private bool _pending;
		private bool _anchorHasBeenRendered = false;

		public FOMarginalia(RenderingContext rc) : base(rc){
			// Each new instance takes the next number in the context's footnote sequence;
			// setNumber can replace that number later.
			_number = rc.getNextFootnoteSequence();
		}

		public void setNumber(int number) {
			_number = number;
		}

		public int getNumber() {
			return _number;
		}

		/// <summary>
		/// Returns this so the call can be chained.
		/// </summary>
		public FOMarginalia setClosestAncestorListBlock(FOListBlock block) {
			_closest_ancestor_list_block = block;
			return this;
		}

		public FOListBlock getClosestAncestorListBlock() {
			return _closest_ancestor_list_block;
		}

		public override void performPostLayoutExpansionAndAlignment(RenderingContext rc) {
			applyAnyRelativePositioning();
			performPostLayoutExpansionAndAlignmentOfChildren(rc);
		}

		// called after a footnote reference has been placed.
		public void setAnchorHasBeenRendered(bool arg) {
			_anchorHasBeenRendered = arg;
		}
		
		public bool getAnchorHasBeenRendered() {
			return _anchorHasBeenRendered;
		}

		/// <summary>
		/// Records whether this marginalia carries over from the previous page;
		/// getPendingFromPreviousPage reads the flag back.
		/// </summary>
		public void setPendingFromPreviousPageFlag(bool arg) {
			_pending = arg;
		}
		public bool getPendingFromPreviousPage() {
			return _pending;
		}

		/// <summary>
		/// Returns the same field as getNumber.
		/// </summary>
		public int getMarginaliaNumber() {
			return _number;
		}

		/// <summary>
		/// The body is added as an ordinary child through add rather than stored in its own field.
		/// </summary>
		public void setBody(FOMarginaliaBody f) {
			this.add(f);
		}

		/// <summary>
		/// Returns the first child, or null when the child list is null.
		/// </summary>
		public override object getHorizontalChildrenWhichWouldNeedToSplitForThisToSplit() {
			if (_children == null) {
				return null;
			} else {
				return _children.first();
			}
		}

		public override string getDescriptionForErrorMessages() {
			return "footnote";
		}

		/// <summary>
		/// Uses the same adaptor type and vertical routine as splitImpl below.
		/// </summary>
		public override void getPartialSolutionsImpl(RenderingContext rc, AreaStack stack, Solution sol, GetAreaContext context, int current_column_number)
		{
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOMarginalia(this);
			SolutionHelper h = new SolutionHelper();
			h.createPartialSolutionsForVerticalLayout(rc, stack, sol, context, s, current_column_number);
		}

		public override BlockLevelNode splitImpl(RenderingContext rc, AreaStack stack, FORegion region, Solution best, GenericList regionUnpositionedBlocks, int current_column_number) {
			SolutionHelperAdaptor s = new SolutionHelperAdaptor_FOMarginalia(this);
			SolutionHelper h = new SolutionHelper();
			return h.splitForVerticalLayout(rc, stack, region, best, s, regionUnpositionedBlocks, current_column_number);
		}

	}
}
