/*
 * A FOBlock that also carries the AReferenceArea marker interface and otherwise behaves as
 * FOBlock.
 */
using ibex4.renderer;
using ibex4.collections;
using ibex4.logical;
using ibex4.constants;
using ibex4.layout;
using ibex4.utils;


using ibex4.interfaces;

namespace ibex4.formattingobjects {
internal class BlockLevelAspect : FOBlock, AReferenceArea {
	public BlockLevelAspect(RenderingContext rc) : base(rc) {
	}
	/// <summary>
	/// Overridden so objects created through this factory stay BlockLevelAspect instead of plain
	/// FOBlock.
	/// </summary>
	public override FOBlock createObjectOfSameClass(RenderingContext rc) {
		return new BlockLevelAspect(rc);
	}

}//class
}//pkg
