/*
 * Turns citations into digit text: each citation class fills its characters with "9999" when
 * built, and updateDynamicContent later replaces them with a real number. Page citations look up
 * their ref-id through the rendering context, for the first or the last page. Custom citations
 * read a CustomNumber from the context and may advance its value. Every update ends by passing the
 * number to setTextFromNumber.
 */
using ibex4.bidi;
using ibex4.renderer;
using ibex4.utils.helpers;
using ibex4.interfaces;

namespace ibex4.formattingobjects {
/**
 * <p><code>PageNumberCitationBase</code> is the basis of the page number citation and last objects.</p>
 */
class PageNumberCitationBase : FOBaseForNumbering, IsWordWhichShouldBeDeferred
{
	protected const short REF_ID = 219;

	#region Constructors
	public PageNumberCitationBase(RenderingContext rc) : base(rc)
	{
	}
	#endregion

	/// <summary>
	/// Formats the number with the page-sequence number format for refid, or with "1" when rc is
	/// null. It then clears the current characters and appends each character of the result with
	/// the type the context's bidi resolver gives it, so the new text replaces the earlier digits
	/// completely.
	/// </summary>
	protected void setTextFromNumber(RenderingContext rc, string refid, int number)
	{
		string format = "1";
		if (rc != null) {
			format = rc.getNumberFormatForPageSequence(refid);
		}

		string s = IntHelper.formatNumberMaybeRoman(format, number);
		clearchars();

		// Now add in these specific strings. Do we have an allocated BidiTypeResolver?

		BidiTypeResolver bidiRes = rc.getBidiTypeResolver();
		for (int i = 0; i < s.Length; i++) {
			appendCharacter(s[i], bidiRes.getType(s[i]));
		}

	} // setTextFromNumber

	/// <summary>
	/// Always false, whatever characters the number text holds.
	/// </summary>
	public override bool getIsWhitespace()
	{
		return false;
	}

} // class PageNumberCitationBase

/**
 * <p>A fo:page-number-citation object.</p>
 */
class FOPageNumberCitation : PageNumberCitationBase, ibex4.interfaces.IUpdateWhenDeferredLineWritten
{
	#region Constructors

	public FOPageNumberCitation(RenderingContext rc) : base(rc)
	{
		this.setHasDynamicContent(false);  // false

		// These four digits stay in the text until updateDynamicContent replaces them; clearchars
		// first drops any characters the base constructor may have added.
		string defaultReplacementText = "9999";

		clearchars();

		// Now add in dummy text for the number
		BidiTypeResolver bidiRes = rc.getBidiTypeResolver();
		for (int i = 0; i < defaultReplacementText.Length; i++) {
			appendCharacter(defaultReplacementText[i], bidiRes);
		}
	}
	#endregion

	public override void updateDynamicContent(RenderingContext rc)
	{
		// A missing ref-id leaves the current text, such as the initial "9999", unchanged.
		string id = @get(REF_ID).getString(this);

		if (id == null) {
			return;
		}

		// Uses the first page the id appears on; FOPageNumberCitationLast differs only in asking
		// for the last page.
		int number = rc.getFirstPageNumberForId(id);

		setTextFromNumber(rc, id, number);
	}
} // class FOPageNumberCitation


/**
 * <p>A fo:page-number-citation-last object.</p>
 */
class FOPageNumberCitationLast : PageNumberCitationBase, ibex4.interfaces.IUpdateWhenDeferredLineWritten
{
	#region Constructors

	public FOPageNumberCitationLast(RenderingContext rc) : base(rc)
	{
		this.setHasDynamicContent(false);  // false

		string defaultReplacementText = "9999";

		clearchars();

		// Now add in dummy text for the number
		BidiTypeResolver bidiRes = rc.getBidiTypeResolver();
		for (int i = 0; i < defaultReplacementText.Length; i++) {
			appendCharacter(defaultReplacementText[i], bidiRes);
		}
	}
	#endregion
	public override void updateDynamicContent(RenderingContext rc)
	{
		string id = @get(REF_ID).getString(this);
		if (id == null) {
			return;
		}

		int number = rc.getLastPageNumberForId(id);
		setTextFromNumber(rc, id, number);
	}
} // class FOPageNumberCitationLast


/**
 * <p>A scaling value citation object.</p>
 */
class FOScalingValueCitation : PageNumberCitationBase,ibex4.interfaces.IUpdateWhenDeferredLineWritten
{
	#region Constructors

	public FOScalingValueCitation(RenderingContext rc) : base(rc)
	{
		this.setHasDynamicContent(false);  // false

		string defaultReplacementText = "9999";

		clearchars();

		// Now add in dummy text for the number
		BidiTypeResolver bidiRes = rc.getBidiTypeResolver();
		for (int i = 0; i < defaultReplacementText.Length; i++) {
			appendCharacter(defaultReplacementText[i], bidiRes);
		}
	}
	#endregion

	public override void updateDynamicContent(RenderingContext rc)
	{
		string id = @get(REF_ID).getString(this);
		if (id == null) {
			return;
		}

		int number = rc.getFirstPageNumberForId(id);
		number = 100;
		setTextFromNumber(rc, id, number);
	}

} // class FOScalingValueCitation

/**
 * <p>The basis of the custom number citation objects.</p>
 */
abstract class CustomPageNumberCitationBase : PageNumberCitationBase, IsWordWhichShouldBeDeferred
{
	#region Constructors
	public CustomPageNumberCitationBase(RenderingContext rc) : base(rc)
	{
		// Flags on the shared rendering context that at least one custom number citation exists.
		rc.setCustomNumbersUsed(true);

		// false
		setHasDynamicContent(false);

		string defaultReplacementText = "9999";

		clearchars();

		// Now add in dummy text for the number
		BidiTypeResolver bidiRes = rc.getBidiTypeResolver();
		for (int i = 0; i < defaultReplacementText.Length; i++) {
			appendCharacter(defaultReplacementText[i], bidiRes);
		}
	} // ctor
	#endregion
} // class CustomPageNumberCitationBase

class FOCustomPageNumberCitation_InsertCurrentValue : CustomPageNumberCitationBase
{
	#region Constructors
	public FOCustomPageNumberCitation_InsertCurrentValue(RenderingContext rc) : base(rc)
	{
	}
	#endregion

	public override void updateDynamicContent(RenderingContext rc)
	{
		// The CustomNumber comes from the context; a null result leaves the text as it was.
		CustomNumber custNum = rc.getCustomNumber(this);
		if (custNum == null) {
			return;
		}

		// The order is pre-increment, write, record max, post-increment. For example, value 3 with
		// only pre_increment writes 4 and leaves value at 4; with only post_increment it writes 3,
		// records 3 and leaves value at 4.
		if (custNum.pre_increment) {
			custNum.value++;
		}

		setTextFromNumber(custNum.value);

		// Records the value that was written, not the post-incremented one, so
		// FOCustomPageNumberCitation_InsertMaxValue prints the last number actually shown.
		custNum.max_value_written = custNum.value;

		if (custNum.post_increment) {
			custNum.value++;
		}
	}
} // class FOCustomPageNumberCitation_InsertCurrentValue

class FOCustomPageNumberCitation_InsertMaxValue : CustomPageNumberCitationBase
{
	#region Constructors
	public FOCustomPageNumberCitation_InsertMaxValue(RenderingContext rc) : base(rc)
	{
	}
	#endregion

	public override void updateDynamicContent(RenderingContext rc)
	{
		CustomNumber custNum = rc.getCustomNumber(this);
		if (custNum == null) {
			return;
		}

		// Reads the CustomNumber but never changes it, so this shows whatever value was last
		// recorded in max_value_written.
		setTextFromNumber(custNum.max_value_written);
	}
} // class FOCustomPageNumberCitation_InsertMaxValue
}
