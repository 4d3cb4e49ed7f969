/*
 * Picks an icon URL under /_layouts/spem/assets/images for a web template from its numeric ID and
 * the integer after '#' in its name. Fixed ID lists map to team-site, meeting, portal and
 * portal-home icons, and any other ID falls through to the custom-site icon.
 */
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class SPWebTemplateExtensions
    {
        //-----======_____XxX_____======-----
        public static string GetImageUrl(this SPWebTemplate webTemplate)
        {
            string url = "/_layouts/spem/assets/images/blank.png";

            string[] nameWord = webTemplate.Name.Split(new char[] { '#' });
            int templateId = webTemplate.ID;
            // The name should contain a '#' followed by an integer; without one the
            // configuration stays 0.
            int configuration = 0;
            // For a name of "NAME#2", Split gives ["NAME", "2"] and configuration becomes 2. For
            // "NAME#x", TryParse fails and sets it to 0.
            if (nameWord.Length > 1) int.TryParse(nameWord[1], out configuration);

            #region Team Site
            // Within this ID list only configuration 2 changes the icon, and every other value,
            // including 0, gets siteunique.png.
            if ((templateId == 0) || (templateId == 1) || (templateId == 3) || (templateId == 4) ||
                (templateId == 9) || (templateId == 15) || (templateId == 16) || (templateId == 2764) ||
                (templateId == 40) || (templateId == 3100) || (templateId == 21) || (templateId == 22) ||
                (templateId == 34) || (templateId == 54) || (templateId == 61))
            {
                if (configuration == 2)//WSS Site with Shared Docs (Shared Documents)
                {
                    url = "/_layouts/spem/assets/images/sitedocunique.png";
                }
                else//WSS Site row [0]
                {
                    url = "/_layouts/spem/assets/images/siteunique.png";
                }
            }
            #endregion

            #region Meeting Site
            //Meeting Site
            else if (templateId == 2)
            {
                url = "/_layouts/spem/assets/images/sitemeetingunique.png";
            }
            #endregion

            #region Portal Site
            else if ((templateId == 7) || (templateId == 14483) || (templateId == 3200) ||
                (templateId == 30) || (templateId == 31) || (templateId == 32) || (templateId == 39) ||
                (templateId == 53) || (templateId == 33) || (templateId == 36) || (templateId == 38) ||
                (templateId == 50) || (templateId == 51) || (templateId == 52) || (templateId == 56) ||
                (templateId == 90) || (templateId == 2000))
            {
                url = "/_layouts/spem/assets/images/siteportalunique.png";
            }
            else if ((templateId == 20) || (templateId == 47))
            {
                // IDs 20 and 47 get the portal-home icon rather than the portal-unique one.
                url = "/_layouts/spem/assets/images/siteportalhome.png";
            }
            #endregion

            #region Mixed
            else
            {
                // Any ID not listed above, such as 10000, ends here with sitecustomunique.png.
                url = "/_layouts/spem/assets/images/sitecustomunique.png";
            }
            #endregion

            return url;
        }
    }
}
