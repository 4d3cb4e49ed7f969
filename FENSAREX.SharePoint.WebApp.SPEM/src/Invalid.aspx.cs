/*
 * Error-style page that reports the feature key "Invalid" and does nothing in its load step.
 */
using System;
using FENSAREX.SharePoint.WebApp.SPEM;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class Invalid : ErrorBasePage
    {
		public override String FeatureKey
        {
			get { return "Invalid"; }
        }

        public override void BasePageLoad()
        {
            
        }
    }
}
