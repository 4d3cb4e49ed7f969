/*
 * Holds a currency as a code and an exponent. Two instances are equal only when both fields match,
 * and GetHashCode XORs the two field hashes, so equal instances always hash alike.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned
{
  public class Currency
  {
    public short CurrencyCode { get; set; }
    public byte CurrencyExponent { get; set; }

    public override bool Equals(object obj)
    {
      var other = obj as Currency;
      if (other == null) return false;

      if (other.CurrencyCode != CurrencyCode)
        return false;

      if (other.CurrencyExponent != CurrencyExponent)
        return false;

      return true;
    }

    public override int GetHashCode()
    {
      return CurrencyCode.GetHashCode() ^ CurrencyExponent.GetHashCode();
    }
  }
}
