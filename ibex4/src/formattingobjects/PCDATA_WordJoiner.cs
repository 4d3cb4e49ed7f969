using ibex4.renderer;

namespace ibex4.formattingobjects {
/**
 * PCDATA for a WORD JOINER.
 */
class PCDATA_WordJoiner : PCDATA_ZeroWidthElement
{
	#region Constructors

	public PCDATA_WordJoiner(RenderingContext rc) : base(rc)
	{
	}
	#endregion
	/// <summary>
	/// Reported as non-whitespace so that justification never widens it.
	/// </summary>
	public override bool getIsWhitespace()
	{
		// pretend it isn't so that no-one tries to expand it
		return false;
	}
} // class PCDATA_WordJoiner
}
