/*
 * Validates each extension element in a dictionary property by running full DataAnnotations
 * validation on the element's instance. Failures are nested in CompositeValidationResult trees.
 * IsValid wraps each failing entry in a node named after the instance's type and XML namespace.
 * ValidateSingleItem runs the nested validation. CreateCompositeResults rebuilds each failure
 * recursively, prefixing its message with its member name. The property gets either one composite
 * holding all failing entries or Success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class Ep2ExtensionsValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // A value that is not this dictionary type, including null, passes.
            IDictionary<string, DataDictionary.Versioned.Common.Ep2ExtensionElement> exts = value as IDictionary<string, DataDictionary.Versioned.Common.Ep2ExtensionElement>;

            if (exts == null)
            {
                return ValidationResult.Success;
            }

            List<ValidationResult> results = new List<ValidationResult>();

            foreach (var ext in exts)
            {
                ValidationResult result = ValidateSingleItem(ext.Value, validationContext);
                // Success is null in DataAnnotations, so this is a null test.
                if (result != ValidationResult.Success)
                {
                    List<ValidationResult> subResults = new List<ValidationResult>() { result };
                    // Resulting depth: property node, then entry node, then ValidateSingleItem's
                    // composite, then one node per nested failure and its own children.
                    results.Add(new CompositeValidationResult($"{validationContext.DisplayName}[{ext.Value.Instance.GetType().FullName} ({ext.Value.XmlNamespace})] invalid", new []{ $"{validationContext.DisplayName}[{ext.Value.Instance.GetType().FullName} ({ext.Value.XmlNamespace})]" }, subResults));
                }
            }

            if (results.Any())
            {
                return new CompositeValidationResult($"{validationContext.DisplayName} invalid", new []{ $"{validationContext.DisplayName}" }, results);
            }

            return ValidationResult.Success;
        }

        private ValidationResult ValidateSingleItem(DataDictionary.Versioned.Common.Ep2ExtensionElement extension, ValidationContext validationContext)
        {
            // An entry without an instance has nothing to validate and passes.
            if (extension.Instance == null)
            {
                return ValidationResult.Success;
            }

            List<ValidationResult> result = new List<ValidationResult>();
            // Carries the caller's Items entries, such as active deviation flags, into the nested
            // validation.
            ValidationContext extensionValidationContext = new ValidationContext(extension.Instance, null, validationContext.Items);

            // Passing true checks every validation attribute on the instance, not only Required.
            Validator.TryValidateObject(extension.Instance, extensionValidationContext, result, true);
            if (!result.Any())
            {
                return ValidationResult.Success;
            }

            IList<ValidationResult> resultsWithDetailedMessages = new List<ValidationResult>();
            result.ForEach(r => resultsWithDetailedMessages.Add(CreateCompositeResults(r)));

            return new CompositeValidationResult($"{validationContext.DisplayName} invalid",
                new[] { validationContext.DisplayName }, resultsWithDetailedMessages);
        }

        private CompositeValidationResult CreateCompositeResults(ValidationResult validationResult)
        {
            IList<CompositeValidationResult> childResults = new List<CompositeValidationResult>();

            CompositeValidationResult validationResultAsComposite = validationResult as CompositeValidationResult;
            if (validationResultAsComposite != null)
            {
                // Recursion follows the child tree of composite results, so nested extension
                // failures keep their full depth.
                validationResultAsComposite.Results.ToList().ForEach(r => childResults.Add(CreateCompositeResults(r)));
            }

            // The message becomes "member: original message", using the first member name, or a
            // fixed placeholder when the result has none.
            return new CompositeValidationResult($"{(validationResult.MemberNames.Any() ? validationResult.MemberNames.ToList()[0] : "<unknown property")}: {validationResult.ErrorMessage}", validationResult.MemberNames, new List<ValidationResult>(childResults));
        }
    }
}
