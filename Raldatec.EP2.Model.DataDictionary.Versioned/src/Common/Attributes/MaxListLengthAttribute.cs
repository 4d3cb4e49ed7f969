/*
 * Limits how many items a list property may hold, with the limit fixed at construction. IsValid
 * delegates to the public ValidateLength and turns a false result into a message stating the
 * actual count and the limit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class MaxListLengthAttribute : ValidationAttribute
    {
        private readonly int length;

        public MaxListLengthAttribute(int length)
        {
            this.length = length;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (ValidateLength(value, out var count))
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(string.Format("List contains {0} items. This is more than the maximum number of items allowed ({1}).", count, length),
                new[] { validationContext.DisplayName });
        }

        public bool ValidateLength(object value, out int listCount)
        {
            listCount = 0;
            // Any value that is not an IList, including null, passes with a count of 0. Example:
            // with a limit of 3, a list of 4 gives 4 <= 3 false and the message "List contains 4
            // items".
            IList list = value as IList;
            if (list == null)
            {
                return true;
            }

            listCount = list.Count;
            return listCount <= length;
        }
    }
}
