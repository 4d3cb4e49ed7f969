using ibex4.renderer;

namespace ibex4.formattingobjects {
/**
 * PCDATA for a zero width space.
 */
class PCDATA_ZeroWidthSpace : PCDATA_ZeroWidthElement
{
	#region Constructors

	/// <summary>
	/// Behaviour comes entirely from the zero-width base class.
	/// </summary>
	public PCDATA_ZeroWidthSpace(RenderingContext rc) : base(rc)
	{
	}
	#endregion
} // class PCDATA_ZeroWidthSpace
}
