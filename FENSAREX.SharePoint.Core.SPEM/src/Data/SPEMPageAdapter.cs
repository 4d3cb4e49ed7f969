/*
 * Makes pages that use this adapter load and save their view state and control state through
 * SqlPageStatePersister.
 */
using System.Web.UI.Adapters;
using System.Web.UI;
using FENSAREX.SharePoint.Core.SPEM;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Summary description for SPEMPageAdapter.
    /// </summary>
    public class SPEMPageAdapter : System.Web.UI.Adapters.PageAdapter
    {
        public override System.Web.UI.PageStatePersister GetStatePersister()
        {
            return new SqlPageStatePersister(Page);
        }
    }
}
