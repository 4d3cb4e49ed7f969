/*
 * A bookmark entry that inherits the child bookmark list from its base and adds a single title.
 */
using ibex4.renderer;
using ibex4.logical;
using ibex4.formattingobjects.inline;

namespace ibex4.formattingobjects {
internal class FOBookmark : AbstractBookmarkContainer {

	/// <summary>
	/// Null until setTitle is called.
	/// </summary>
	FOBookmarkTitle _title;

	public FOBookmark(RenderingContext rc) : base(rc) {
	}

	public void setTitle(FOBookmarkTitle t) {
		_title = t;
	}

	public FOBookmarkTitle getTitle() {
		return _title;
	}
        
}//class
}//pkg
