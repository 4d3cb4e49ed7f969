/*
 * Pairs a correlation type with a key and compares instances by value, so two separately created
 * objects with the same strings count as equal.
 */
namespace Raldatec.LogFramework.Client
{
  public class CorrelationObject
  {
    public string CorrelationType { get; private set;}
    public string CorrelationKey { get; private set;}


    public CorrelationObject(string correlationType, string correlationKey)
    {
      this.CorrelationType = correlationType;
      this.CorrelationKey = correlationKey;
    }

    /// <summary>
    /// Equality uses ordinal string comparison on both properties, and an object of another type is
    /// never equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null) { return false; }
      CorrelationObject o = obj as CorrelationObject;
      if (o == null) { return false; }

      return this.CorrelationType == o.CorrelationType && this.CorrelationKey == o.CorrelationKey;
    }

    public override int GetHashCode()
    {
      // Equal objects have equal strings, so XOR of their string hashes gives them equal hash
      // codes.
      return this.CorrelationType.GetHashCode() ^ this.CorrelationKey.GetHashCode();
    }
  }
}
