/*
 * Root of the bookmarks; all bookmark storage comes from AbstractBookmarkContainer, with nothing
 * added here.
 */
using ibex4.renderer;
using ibex4.logical;
using ibex4.collections;

namespace ibex4.formattingobjects {
internal class FOBookmarkTree : AbstractBookmarkContainer {

	public FOBookmarkTree(RenderingContext rc) : base(rc) {
	}
    
}//class
}//pkg
