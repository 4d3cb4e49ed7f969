/*
 * Extends a DataAnnotations validation result with a list of child results, so one failure can
 * carry the nested failures beneath it as a tree.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    public class CompositeValidationResult : ValidationResult
    {
        public IList<ValidationResult> Results { get; private set; }

        public CompositeValidationResult(string errorMessage, IEnumerable<string> memberNames, IList<ValidationResult> results) : base(errorMessage, memberNames)
        {
            Results = results;
        }
    }
}
