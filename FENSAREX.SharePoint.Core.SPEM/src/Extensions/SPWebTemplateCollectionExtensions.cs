/*
 * Converts a web template collection into a dictionary of Data.WebTemplate objects keyed by
 * template ID, copying each template's ID, Name and Title.
 */
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class SPWebTemplateCollectionExtensions
    {
        //-----======_____XxX_____======-----
        public static System.Collections.Generic.Dictionary<int, Data.WebTemplate> GetWebTemplates(this SPWebTemplateCollection listWebTemplates)
        {
            System.Collections.Generic.Dictionary<int, Data.WebTemplate> webTemplates = new System.Collections.Generic.Dictionary<int, Data.WebTemplate>();
            foreach (SPWebTemplate spWebTemplate in listWebTemplates)
            {
                // When several templates share an ID, the first one seen is kept and later ones
                // are dropped, so Name and Title come from whichever appears first in the
                // collection.
                if (!webTemplates.ContainsKey(spWebTemplate.ID))
                {
                    Data.WebTemplate webTemplate = new Data.WebTemplate();
                    webTemplate.TemplateID = spWebTemplate.ID;
                    webTemplate.Name = spWebTemplate.Name;
                    webTemplate.Title = spWebTemplate.Title;
                    webTemplates.Add(webTemplate.TemplateID, webTemplate);
                }
            }
            return webTemplates;
        }
    }
}
