/*
 * Error-style page that reports the feature key "Expired" and does nothing in its load step.
 */
using System;
using FENSAREX.SharePoint.WebApp.SPEM;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class Expired : ErrorBasePage
    {
		public override String FeatureKey
        {
			get { return "Expired"; }
        }

        public override void BasePageLoad()
        {
            
        }
    }
}
