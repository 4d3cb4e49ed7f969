/*
 * Gives two tokens the same units before they are combined. A token whose units are unknown or
 * scalar takes the other's units without converting its number; otherwise the second token is
 * converted to the first token's units. Null tokens and tokens that already match are left
 * unchanged.
 */
using ibex4.formattingobjects;
using ibex4.collections;
using ibex4.properties;
using ibex4.properties.datatypes;
using ibex4.properties.constraints;
using ibex4.constants;

namespace ibex4.parser2
{
	internal class ParserHelper
	{
		private ParserHelper() { }

		public static void makeUnitsSame(Token first, Token second)
		{
			if (first == null || second == null)
			{
				return;
			}

			if (first.units == second.units)
			{
				return;
			}

			if (first.units == eUnits.eUnknown || first.units == eUnits.SCALAR)
			{
				first.units = second.units;
			}
			else if (second.units == eUnits.eUnknown || second.units == eUnits.SCALAR)
			{
				second.units = first.units;
			}
			else
			{
				second.convertUnitsTo(first.units);
			}
		}

	}
}
