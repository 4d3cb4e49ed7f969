/*
 * Title formatting object with nothing beyond its base constructor.
 */
using ibex4.renderer;
using ibex4.logical;

namespace ibex4.formattingobjects {
internal class FOTitle : FormattingObject {

	public FOTitle(RenderingContext rc) : base(rc) {
	}
    
}//class
}//pkg
