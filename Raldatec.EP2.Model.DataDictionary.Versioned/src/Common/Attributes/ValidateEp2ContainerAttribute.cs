/*
 * Validates a property holding a container, or a list of containers, by running DataAnnotations
 * validation over every property of the held object and nesting any failures in
 * CompositeValidationResult objects. IsValid lets null pass, sends lists to ValidateList and
 * single objects to ValidateSingleItem. ValidateList calls ValidateSingleItem for each element,
 * wraps each failure under an indexed member name, then wraps all of them under the property name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
    public class ValidateEp2ContainerAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value == null)
            {
                return ValidationResult.Success;
            }
            if (value.IsIList<Ep2Container>())
            {
                return ValidateList(value as System.Collections.IList, validationContext);
            }
            return ValidateSingleItem(value, validationContext);
        }

        private ValidationResult ValidateSingleItem(object item, ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();
            // A fresh context targets the item itself while passing on the parent's Items
            // dictionary, so shared state reaches nested validation.
            var itemContext = new ValidationContext(item, null, validationContext.Items);
            // Passing true checks the attributes of every property, not just Required ones.
            Validator.TryValidateObject(item, itemContext, results, true);
            if (!results.Any())
            {
                return ValidationResult.Success;
            }
            return new CompositeValidationResult($"{validationContext.DisplayName} invalid", new[] { validationContext.DisplayName }, results);
        }

        private ValidationResult ValidateList(System.Collections.IList items, ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();
            for (int i = 0; i < items.Count; i++)
            {
                var result = ValidateSingleItem(items[i], validationContext);
                // Reference comparison works because ValidateSingleItem returns the
                // ValidationResult.Success instance itself when nothing failed.
                if (result != ValidationResult.Success)
                {
                    var inner = new List<ValidationResult> { result };
                    // For DisplayName "Cards" and a failing third element this yields the message
                    // "Cards[2] invalid" with member name "Cards[2]".
                    results.Add(new CompositeValidationResult($"{validationContext.DisplayName}[{i}] invalid", new[] { $"{validationContext.DisplayName}[{i}]" }, inner));
                }
            }
            if (results.Any())
            {
                return new CompositeValidationResult($"{validationContext.DisplayName} invalid", new[] { $"{validationContext.DisplayName}" }, results);
            }
            return ValidationResult.Success;
        }
    }
}
