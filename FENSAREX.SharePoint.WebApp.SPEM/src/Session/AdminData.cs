/*
 * Session state for the admin pages; it adds only a protected internal constructor to
 * BaseSessionData.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session {
    [Serializable()]
    public class AdminData : BaseSessionData {
        #region Protected Internal Methods
        protected internal AdminData() { }
        #endregion
    }
}
