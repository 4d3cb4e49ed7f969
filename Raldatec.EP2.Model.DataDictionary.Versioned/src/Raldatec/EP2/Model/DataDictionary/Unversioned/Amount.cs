using System;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned
{
    /// <summary>
    /// Encapsulates a monetary amount value. This object is basically a modified clone of the AmountLibrary found 
    /// in Raldatec.Common. AmountLibrary is not merged into Raldatec.EP2.Common to prevent a EP2 Model Unresolved
    /// Dependency warning upon code generation.
    /// </summary>    
    public class Amount
    {
        /// <summary>
        /// Currency code is expressed in ISO 4217 currency codes.
        /// For example: 840 = USD, 978 = EUR, 826 = GBP, etc.
        /// Details here: https://www.iso.org/iso-4217-currency-codes.html
        /// </summary>        
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Currency exponent is used as
        /// a type of precision indicator. Exponent is a number between
        /// 0-18 which states how many digits are to be shown after
        /// decimal point.        
        /// </summary>
        public byte CurrencyExponent { get; set; }

        /// <summary>
        /// Because transactions are expressed in as long as possible
        /// due to multiple currencies, we cannot use .NET representation of decimal number
        /// which by itself wouild be ideal.
        /// Eg. We have 1.1 USD
        /// Internal representation: 
        /// [1_100] (value) [840] (currency code) [2] (exponent)
        /// </summary>
        public long Value { get; set; }

        /// <summary>
        /// The parameterless constructor leaves Value, CurrencyCode and CurrencyExponent at zero.
        /// </summary>
        public Amount() { }

        public Amount(long value, short currencyCode, byte currencyExponent) : this()
        {
            Value = value;
            CurrencyCode = currencyCode;
            CurrencyExponent = currencyExponent;
        }

        /// <summary>
        /// Override Equals because we have RHS/LHS multiple compare functions
        /// with differing return signatures used in Compare
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            var a = obj as Amount;
            if (a is null)
            {
                return false;
            }

            // Compare throws ArgumentException for different currency codes, so those are
            // reported as not equal before calling it.
            if (CurrencyCode != a.CurrencyCode)
            {
                return false;
            }

            return Compare(this, a) == 0;
        }

        /// <summary>
        /// Override GetHashCode for proper equality checks due to the above Equals override
        /// </summary>
        public override int GetHashCode()
        {
            var v = Value;
            var e = CurrencyExponent;
            while (e > 0 && v % 10 == 0)
            {
                v /= 10;
                e--;
            }

            return v.GetHashCode() ^ CurrencyCode.GetHashCode() ^ e.GetHashCode();
        }

        /// <summary>
        /// Clone Amount object so that RHS/LHS for Compare can be safely changed
        /// without altering original object, since Amount is ref type
        /// </summary>
        public Amount Clone()
        {
            return new Amount(Value, CurrencyCode, CurrencyExponent);
        }

        /// <summary>
        /// This is the primary RHS/LHS Comparer
        /// </summary>
        public static int Compare(Amount left, Amount right)
        {
            // The same instance, or two nulls, compares as 0 before the null check.
            if (System.Object.ReferenceEquals(left, right))
            {
                return 0;
            }

            if (left is null || right is null)
            {
                throw new ArgumentNullException();
            }

            var l = left.Clone();
            var r = right.Clone();

            // AlignExponents rewrites Value and CurrencyExponent on both arguments, so it works on
            // the clones and the caller's objects stay unchanged.
            AlignExponents(l, r);

            return l.Value.CompareTo(r.Value);
        }

        /// <summary>
        /// Used to prior to any comparison or addition/substraction operation
        /// so that operand uses same currency denomination
        /// </summary>
        public static void AlignExponents(Amount left, Amount right)
        {
            // The currency check runs before the equal-exponent shortcut, so mismatched currencies
            // always throw, even when the exponents match.
            if (left.CurrencyCode != right.CurrencyCode)
            {
                throw new ArgumentException("CurrencyCodes do not match");
            }

            if (left.CurrencyExponent == right.CurrencyExponent)
            {
                return;
            }

            // Only the operand with the smaller exponent is scaled up, so no digits are dropped.
            // Scaling can throw ArgumentOutOfRangeException when the result would not fit in a
            // long.
            if (left.CurrencyExponent > right.CurrencyExponent)
            {
                var v = IntegerLogarithm10(right.Value, left.CurrencyExponent - right.CurrencyExponent);
                right.Value = v;
                right.CurrencyExponent = left.CurrencyExponent;
            }
            else
            {
                var v = IntegerLogarithm10(left.Value, right.CurrencyExponent - left.CurrencyExponent);
                left.Value = v;
                left.CurrencyExponent = right.CurrencyExponent;
            }
        }

        public static bool operator ==(Amount left, Amount right)
        {
            if (System.Object.ReferenceEquals(left, right))
            {
                return true;
            }

            // Exactly one null operand gives false here, while the ordering operators throw
            // ArgumentNullException for it.
            if (left is null || right is null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(Amount left, Amount right)
        {
            return !(left == right);
        }

        public static bool operator >(Amount left, Amount right)
        {
            return Compare(left, right) > 0;
        }

        public static bool operator <(Amount left, Amount right)
        {
            return Compare(left, right) < 0;
        }

        public static bool operator >=(Amount left, Amount right)
        {
            return Compare(left, right) >= 0;
        }

        public static bool operator <=(Amount left, Amount right)
        {
            return Compare(left, right) <= 0;
        }

        public static Amount operator +(Amount left, Amount right)
        {
            // A null operand fails here on the Clone call.
            var l = left.Clone();
            var r = right.Clone();

            AlignExponents(l, r);
            l.Value += r.Value;

            return l;
        }

        public static Amount operator -(Amount left, Amount right)
        {
            var l = left.Clone();
            var r = right.Clone();

            AlignExponents(l, r);
            l.Value -= r.Value;

            return l;
        }

        public static long IntegerLogarithm10(long number, int power)
        {
            var expMul = Raldatec.EP2.Model.Common.ExtensionMethods.IntegerLogarithm(10, power);

            // Comparing against MaxValue divided by the multiplier keeps this check from
            // overflowing itself. A number of long.MinValue makes Math.Abs throw OverflowException
            // before this check applies.
            if (Math.Abs(number) > long.MaxValue / expMul)
            {
                throw new ArgumentOutOfRangeException();
            }

            return number * expMul;
        }
    }
}
