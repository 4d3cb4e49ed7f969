/*
 * Adapts the shared partial-solution and split logic to tables whose headers and footers vary by
 * fragment. It reports headers as not fixed and asks for the split code every time; the
 * border-specific subclasses supply postSplitProcessing.
 */
using ibex4.collections;
using ibex4.layout;
using ibex4.logging;
using ibex4.regions;
using ibex4.renderer;


namespace ibex4.formattingobjects {
/**
 * <p><code>SolutionHelperAdaptor_FOTable_Variable</code> contains the basic partial solution
 * generate/split logic for fo:table with variable headers.</p>
 */
class SolutionHelperAdaptor_FOTable_Variable : SolutionHelperAdaptor_FOTable
{
	#region Fields

	/// <summary>
	/// The same table handed to the base constructor, kept here with its variable-header type.
	/// </summary>
	protected FOTableWithVariableHeaders _var_table;
	#endregion

	#region Constructors

	public SolutionHelperAdaptor_FOTable_Variable(FOTableWithVariableHeaders block) : base(block)
	{
		_var_table = block;
	}
	#endregion

	#region Public methods

	public override bool getHeadersAreFixed()
	{
		return false;
	}
	
	public override bool getAlwaysUseSplitCode()
	{
		return true;
	}
	#endregion

} // class SolutionHelperAdaptor_FOTable_Variable
}
