using System;
using System.Globalization;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// A farm feature definition as listed by the feature pages; Scope holds the SPFeatureScope
    /// name.
    /// </summary>
    public class FeatureDefinitionData
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string Scope { get; set; }
        public bool Hidden { get; set; }

        public FeatureDefinitionData(SPFeatureDefinition definition)
        {
            Id = definition.Id;
            Title = definition.GetTitle(CultureInfo.CurrentUICulture);
            Scope = definition.Scope.ToString();
            Hidden = definition.Hidden;
        }
    }
}
