/*
 * Runs DataAnnotations validation over a whole ep2 container and, when anything fails, adds one
 * InvalidDataElementException listing every error message, with messages from composite results
 * indented by tabs.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Validation
{
    public class GenericEp2Validator
    {
        internal static void Validate(Ep2Container model, ref List<InvalidDataElementException> invalidElements, params object[] additionalValidationInfoItems)
        {
            // Extra items reach validation attributes through ValidationContext.Items, keyed by
            // their type's full name; null items are dropped, and two items of the same type make
            // ToDictionary throw ArgumentException.
            var context = PrepareValidationContextItems(additionalValidationInfoItems);
            List<ValidationResult> validationResults = new List<ValidationResult>();
            // validateAllProperties: true runs every validation attribute on the properties, not
            // only Required.
            var isValid = Validator.TryValidateObject(model, new ValidationContext(model, serviceProvider: null, items: (System.Collections.Generic.IDictionary<object, object>)context), validationResults, validateAllProperties: true);
            if (!isValid)
            {
                var message = "The following properties in the ep2 Container Model are invalid:";
                PrintErrors(validationResults, ref message);
                // All failures form one entry flagged as not missing, so Ep2ErrorExceptionHelper
                // turns such a list into E_GENERIC.
                invalidElements.Add(new InvalidDataElementException(message, elementMissing: false));
            }
        }

        private static void PrintErrors(IList<ValidationResult> errors, ref string message, int intendation = 0)
        {
            foreach (var e in errors)
            {
                // Each nesting level adds one tab: top-level messages get none, and messages
                // inside a CompositeValidationResult get one more tab than their parent.
                var tab = intendation == 0 ? string.Empty : new string('\t', intendation);
                message += Environment.NewLine + tab + e.ErrorMessage;
                CompositeValidationResult composite = e as CompositeValidationResult;
                if (composite != null)
                {
                    PrintErrors(composite.Results, ref message, intendation + 1);
                }
            }
        }

        private static Dictionary<object, object> PrepareValidationContextItems(object[] items)
        {
            return items.Where(i => i != null).ToDictionary(i => (object)i.GetType().FullName, i => i);
        }
    }
}
