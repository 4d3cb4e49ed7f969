/*
 * A RangeAttribute that applies only under certain deviation flags, so one property can carry
 * several ranges. The active flags are read from the validation context's Items under the full
 * name of the Deviations type. A rule without deviations is the default range and stands down when
 * another range on the same property matches the active flags. A final HasFlag check gates each
 * rule on its own flags.
 */
using Raldatec.EP2.Model.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
    public class RangeDeviationAttribute : RangeAttribute, IDeviationAttribute
    {
        /// <summary>
        /// A distinct TypeId per instance keeps several of these on one property from being merged
        /// as duplicates.
        /// </summary>
        private readonly object typeId = new object();

        public RangeDeviationAttribute(int minimum, int maximum) : base(minimum, maximum)
        {
            Deviations = Deviations.None;
        }

        public RangeDeviationAttribute(double minimum, double maximum) : base(minimum, maximum)
        {
            Deviations = Deviations.None;
        }

        public RangeDeviationAttribute(Type type, string minimum, string maximum) : base(type, minimum, maximum)
        {
            Deviations = Deviations.None;
        }

        public RangeDeviationAttribute(int minimum, int maximum, Deviations deviations) : base(minimum, maximum)
        {
            Deviations = deviations;
        }

        public RangeDeviationAttribute(double minimum, double maximum, Deviations deviations) : base(minimum, maximum)
        {
            Deviations = deviations;
        }

        public RangeDeviationAttribute(Type type, string minimum, string maximum, Deviations deviations) : base(type, minimum, maximum)
        {
            Deviations = deviations;
        }

        public override object TypeId => typeId;

        /// <summary>
        /// Required because IsValid reads Items, ObjectType and MemberName from the context.
        /// </summary>
        public override bool RequiresValidationContext => true;

        public Deviations Deviations { get; private set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool validateValue = true;
            Deviations activeDeviations = GetActiveDeviations(validationContext);

            if (Deviations == Deviations.None)
            {
                // Example: a property has [1,10] without deviations and [1,20] for flag A. With A
                // active, the default rule finds the matching sibling and skips, so only the
                // [1,20] rule validates.
                validateValue = !validationContext.ObjectType.GetProperty(validationContext.MemberName).GetCustomAttributes(GetType(), false).Cast<RangeDeviationAttribute>().Any(
                    d => d.Deviations != Deviations.None && activeDeviations.HasFlag(d.Deviations));
            }

            validateValue = validateValue && activeDeviations.HasFlag(Deviations);

            // A skipped rule returns null, which DataAnnotations treats as success.
            return validateValue ? base.IsValid(value, validationContext) : null;
        }

        private Deviations GetActiveDeviations(ValidationContext validationContext)
        {
            string key = typeof(Deviations).FullName;
            if (!validationContext.Items.ContainsKey(key))
            {
                return Deviations.None;
            }

            // Missing keys and null stored values both give the default flags.
            return ((Deviations?)validationContext.Items[key]).GetValueOrDefault();
        }
    }
}
