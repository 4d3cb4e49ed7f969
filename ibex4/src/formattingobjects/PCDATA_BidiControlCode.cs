using ibex4.renderer;

namespace ibex4.formattingobjects {
/**
 * PCDATA for a bidi control code (ISO 10646 addendum 2, approved WD 3.00)
 */
class PCDATA_BidiControlCode : PCDATA_ZeroWidthElement
{
	#region Constructors

	public PCDATA_BidiControlCode(RenderingContext rc)
		: base(rc)
	{
	}
	#endregion

	/// <summary>
	/// Its presence requires a bidi pass over the line.
	/// </summary>
	public override bool getRequiresBidi()
	{
		return true;
	}

	/// <summary>
	/// Never treated as whitespace, so it is not collapsed or stretched.
	/// </summary>
	public override bool getIsWhitespace()
	{
		return false;
	}
} // class PCDATA_BidiControlCode
}
