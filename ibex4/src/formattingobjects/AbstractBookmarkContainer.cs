/*
 * Base for bookmark-tree and bookmark: keeps child FOBookmark entries in insertion order, added by
 * push_back.
 */
using ibex4.renderer;
using ibex4.logical;
using ibex4.collections;

namespace ibex4.formattingobjects {
// Used by fo:bookmark-tree and fo:bookmark
internal abstract class AbstractBookmarkContainer : FormattingObject {

	private GenericList _bookmarks = new GenericList();

	public AbstractBookmarkContainer(RenderingContext rc) : base(rc) {
	}

	public void push_back(FOBookmark b) {
		_bookmarks.push_back(b);
	}

	/// <summary>
	/// Returns the stored list itself, so changes made through it affect this container.
	/// </summary>
	public GenericList getBookmarks() {
		return _bookmarks;
	}
        
}//class
}//pkg
