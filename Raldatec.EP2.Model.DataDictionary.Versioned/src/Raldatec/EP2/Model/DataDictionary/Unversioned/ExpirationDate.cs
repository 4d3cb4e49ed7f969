/*
 * Holds a card expiration date as a month and year with an optional day. Equals compares all three
 * fields, and two null days count as equal. ToString formats it with dots, and ToDateTime converts
 * it only when a day is present.
 */
using System;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned
{
  public class ExpirationDate
  {
    public short? Day { get; set; }
    public short Month { get; set; }
    public short Year { get; set; }

    public override bool Equals(object obj)
    {
      var other = obj as ExpirationDate;
      if (other == null)
        return false;

      if (other.Day != Day)
        return false;

      if (other.Month != Month)
        return false;

      if (other.Year != Year)
        return false;

      return true;
    }

    public override int GetHashCode()
    {
      // Plain XOR of the parts, so different dates can collide; for example Year 3, Month 1 and
      // Year 1, Month 3 both give 2.
      if (Day.HasValue)
        return Year ^ Month ^ Day.Value;
      else
        return Year ^ Month;
    }

    public override string ToString()
    {
      if (Day.HasValue)
      {
        // Gives day and month as two digits and year as four, separated by dots; with no day, only
        // month and year are printed.
        return String.Format("{0:D2}.{1:D2}.{2:D4}", Day.Value, Month, Year);
      }
      else
      {
        return String.Format("{0:D2}.{1:D4}", Month, Year);
      }
    }

    public DateTime ToDateTime()
    {
      if (Day == null)
      {
        throw new InvalidOperationException("Expiration can't be converted to DateTime because Day is null.");
      }

      // Builds a yyyyMMdd string and parses it with the invariant culture, so an impossible
      // combination such as Month 13 throws a FormatException.
      return DateTime.ParseExact(
            String.Format("{0:0000}{1:00}{2:00}", Year, Month, Day), "yyyyMMdd",
            System.Globalization.CultureInfo.InvariantCulture,
            System.Globalization.DateTimeStyles.None);
    }
  }
}
