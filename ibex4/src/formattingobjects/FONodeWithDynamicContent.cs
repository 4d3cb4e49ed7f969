using ibex4.renderer;
using ibex4.collections;
using ibex4.constants;
using ibex4.logical;
using ibex4.layout;

using ibex4.interfaces;

namespace ibex4.formattingobjects {
// Abstract base class for those FOs that have (or may have) content generated
// based on runtime (or just anywhere on page too) information.
internal abstract class FONodeWithDynamicContent : BlockOrInlineLevelNode {

	// used in setting to determine whether layout cache is clean (should probably be in FOInline)
	private bool _objectHasDynamicContent;

	/// <summary>
	/// Starts with the dynamic-content flag false.
	/// </summary>
	public FONodeWithDynamicContent(RenderingContext rc) : base(rc) {
	}

	/// <summary>
	/// Subclasses may override this to report dynamic content without using the flag.
	/// </summary>
	public virtual bool getHasDynamicContent() {
		return _objectHasDynamicContent;
	}
	public virtual void setHasDynamicContent(bool value) {
		_objectHasDynamicContent = value;
	}

    public override object Clone() {
        return (FormattingObject) base.Clone();
    }

	// Default implementation does nothing.
	public virtual void updateDynamicContent(RenderingContext rc) {
	}
    
}//class
}//pkg
