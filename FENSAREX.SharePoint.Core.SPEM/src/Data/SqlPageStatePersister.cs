/*
 * Page state persister that stores view state and control state through the application's database
 * manager, keyed by user login and page type name. The constructor works out user, page and user
 * id once; Load fills ViewState and ControlState from the stored Pair, and Save writes them back
 * as BinaryFormatter bytes under the same key, choosing the same primary or alternate store.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Runtime.Serialization.Formatters.Binary;
using FENSAREX.SharePoint.Core.SPEM;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public class SqlPageStatePersister : PageStatePersister
    {
        public int CurrentUserID { get; set; }
        public string CurrentUserLogin { get; set; }
        public Page CurrentPage { get; set; }
        public string CurrentPageName { get; set; }
        public ApplicationManager CurrentApplicationManager { get; set; }

        public SqlPageStatePersister(Page page)
            : base(page)
        {
            // get current page info
            CurrentPage = page;
            // The page object's ToString returns its type name, which becomes the page part of the
            // storage key.
            CurrentPageName = CurrentPage.ToString();

            // get current user info
            try
            {
                CurrentUserLogin = CurrentPage.User.Identity.Name;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and CurrentUserLogin stays null, which then flows
                // into the user id lookup and the storage keys.
                ErrorManager.LogError("Error Getting Current User: " + ex.Message);
            }

            // get current app settings
            CurrentApplicationManager = new ApplicationManager();

            // get user id
            CurrentUserID = CurrentApplicationManager.SPEMDatabaseManager.GetUserID(CurrentUserLogin);
        }

        public override void Load()
        {
            object stateObj = null;

            // Pages whose type name ends in "rpt_aspx" read the alternate stored state and all
            // other pages read the primary one. The state is stored under the user and the page
            // name, so each user keeps one saved state per page.
            if (CurrentPageName.EndsWith("rpt_aspx"))
                stateObj = CurrentApplicationManager.SPEMDatabaseManager.GetAltViewState(CurrentUserLogin + "|" + CurrentPageName);
            else
                stateObj = CurrentApplicationManager.SPEMDatabaseManager.GetPriViewState(CurrentUserLogin + "|" + CurrentPageName);

            // Anything stored that is not a Pair is ignored, and ViewState and ControlState keep
            // their current values.
            if (stateObj != null && stateObj is Pair)
            {
                Pair statePair = (Pair)stateObj;
                this.ViewState = statePair.First;
                this.ControlState = statePair.Second;
            }
        }

        public override void Save()
        {
            try
            {
                // Nothing is written unless both parts are present, so a page with only one of
                // them keeps whatever was stored before.
                if (this.ViewState != null && this.ControlState != null)
                {
                    Pair statePair = new Pair(this.ViewState, this.ControlState);

                    using (MemoryStream memStream = new MemoryStream())
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(memStream, statePair);
                        byte[] stateByteArray = memStream.ToArray();

                        // Uses the same key and the same rpt_aspx split as Load, so the next Load
                        // reads back what is written here.
                        if (CurrentPageName.EndsWith("rpt_aspx"))
                            CurrentApplicationManager.SPEMDatabaseManager.UpdateAltViewState(CurrentUserLogin + "|" + CurrentPageName, stateByteArray);
                        else
                            CurrentApplicationManager.SPEMDatabaseManager.UpdatePriViewState(CurrentUserLogin + "|" + CurrentPageName, stateByteArray);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
