/*
 * Shows details of the site collection behind a given web in four round panels (general, usage,
 * database and technical) and copies every displayed string into a display model readable through
 * DisplayModel. LoadData fills each section in its own try block, so a failure puts the message
 * into that section's panel header and the following sections still load. The owner, secondary
 * contact and system account each have their own inner try block as well.
 */
using System;
using System.Web.UI;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Controls.Models;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlSiteInfoCollectionDetails : BaseControl
    {
        /// <summary>
        /// Holds only what LoadData wrote. Fields in a section that failed partway keep whatever
        /// they held before.
        /// </summary>
        private readonly CtrlSiteInfoCollectionDetailsDisplayModel _displayModel = new CtrlSiteInfoCollectionDetailsDisplayModel();
        
        public CtrlSiteInfoCollectionDetailsDisplayModel DisplayModel
        {
            get { return _displayModel; }
        }

        public override void BaseControlLoad()
        {
        }

        /// <summary>
        /// oWeb must not be null, since its Site is read before any try block.
        /// </summary>
        public void LoadData(SPWeb oWeb)
        {
            var oSite = oWeb.Site;

            try
            {
                // Each chained assignment gives the label and the model the same string.
                DxTextUrl.Text = _displayModel.Url = oSite.Url;
                DxTextReadOnly.Text = _displayModel.ReadOnly = oSite.ReadOnly.ToStringYn();
                DxTextAllowRssFeeds.Text = _displayModel.AllowRssFeeds = oSite.AllowRssFeeds.ToStringYn();
                DxTextLastContentModifiedDate.Text = _displayModel.LastContentModifiedDate = oSite.LastContentModifiedDate.ToString(@"G");
                DxTextLastSecurityModifiedDate.Text = _displayModel.LastSecurityModifiedDate = oSite.LastSecurityModifiedDate.ToString(@"G");
                DxTextTotalSiteCount.Text = _displayModel.TotalSiteCount = oSite.AllWebs.Count.ToString(@"N0");

                // An error reading the owner fills the owner field with the message and lets the
                // rest of the general section continue.
                try
                {
                    if (oSite.Owner != null)
                    {
                        DxTextPrimaryOwner.Text = _displayModel.PrimaryOwner = oSite.Owner.Name;
                    }
                    else
                    {
                        DxTextPrimaryOwner.Text = _displayModel.PrimaryOwner = string.Empty;
                    }
                }
                catch(Exception oDetailsException)
                {
                    DxTextPrimaryOwner.Text = _displayModel.PrimaryOwner = string.Format("Error: {0}", oDetailsException.Message);
                }

                try
                {
                    if (oSite.SecondaryContact != null)
                    {
                        DxTextSecondaryOwner.Text = _displayModel.SecondaryOwner = oSite.SecondaryContact.Name;
                    }
                    else
                    {
                        DxTextSecondaryOwner.Text = _displayModel.SecondaryOwner = string.Empty;
                    }
                }
                catch (Exception oDetailsException)
                {
                    DxTextSecondaryOwner.Text = _displayModel.SecondaryOwner = string.Format("Error: {0}", oDetailsException.Message);
                }

                try
                {
                    DxTextSystemAccount.Text = _displayModel.SystemAccount = oSite.SystemAccount.Name;
                }
                catch (Exception oDetailsException)
                {
                    DxTextSystemAccount.Text = _displayModel.SystemAccount = string.Format("Error: {0}", oDetailsException.Message);
                }
            }
            catch(Exception oException)
            {
                // Errors outside the inner blocks replace the panel header text; fields set before
                // the failure stay filled.
                DxRoundPanelGeneral.HeaderText = string.Format("Error: {0}", oException.Message);
            }

            try
            {
                // N0 formats with the current culture's group separator and no decimals, so
                // 1234567 shows as 1,234,567 in an English culture.
                DxTextHits.Text = _displayModel.Hits = oSite.Usage.Hits.ToString(@"N0");
                DxTextVisits.Text = _displayModel.Visits = oSite.Usage.Visits.ToString(@"N0");
                DxTextBandwidth.Text = _displayModel.Bandwidth = oSite.Usage.Bandwidth.ToString(@"N0");
                
                DxTextStorage.Text = _displayModel.Storage = string.Format("{0} bytes", oSite.Usage.Storage.ToString(@"N0"));
                DxTextDiscussionStorage.Text = _displayModel.DiscussionStorage = string.Format("{0} bytes", oSite.Usage.DiscussionStorage.ToString(@"N0"));

                var lngStorageValue = oSite.Quota.StorageMaximumLevel;
                // A quota level of 0 is shown as Not Set. Any other value, say 1073741824, shows
                // as 1,073,741,824 bytes in an English culture.
                if (0 == lngStorageValue)
                {
                    DxTextMaxStorage.Text = _displayModel.MaxStorage = "Not Set";
                }
                else
                {
                    DxTextMaxStorage.Text = _displayModel.MaxStorage = string.Format(@"{0:N0} bytes", lngStorageValue);
                }

                // The warning level follows the same rule as the maximum.
                lngStorageValue = oSite.Quota.StorageWarningLevel;
                if (0 == lngStorageValue)
                {
                    DxTextWarningStorage.Text = _displayModel.WarningStorage = "Not Set";
                }
                else
                {
                    DxTextWarningStorage.Text = _displayModel.WarningStorage = string.Format(@"{0:N0} bytes", lngStorageValue);
                }
            }
            catch (Exception oException)
            {
                DxRoundPanelUsage.HeaderText = string.Format("Error: {0}", oException.Message);
            }

            try
            {
                // A failure on any of these database values stops the rest of this section.
                DxTextContentDatabase.Text = _displayModel.ContentDatabase = oSite.ContentDatabase.DisplayName;
                DxTextName.Text = _displayModel.Name = oSite.ContentDatabase.Name;
                DxTextServer.Text = _displayModel.Server = oSite.ContentDatabase.Server;
                DxTextStatus.Text = _displayModel.Status = oSite.ContentDatabase.Status.ToString();
                DxTextCurrentSiteCount.Text = _displayModel.CurrentSiteCount = oSite.ContentDatabase.CurrentSiteCount.ToString(@"N0");
                DxTextMaximumSiteCount.Text = _displayModel.MaximumSiteCount = oSite.ContentDatabase.MaximumSiteCount.ToString(@"N0");
                DxTextDiskSizeRequired.Text = _displayModel.DiskSizeRequired = string.Format("{0} bytes", oSite.ContentDatabase.DiskSizeRequired.ToString(@"N0"));
            }
            catch (Exception oException)
            {
                DxRoundPanelDatabase.HeaderText = string.Format("Error: {0}", oException.Message);
            }

            try
            {
                // The B format wraps the GUID in braces, and ToUpper makes its hex digits upper
                // case.
                DxTextGuid.Text = _displayModel.Guid = oSite.ID.ToString(@"B").ToUpper();
                DxTextServerRelativeUrl.Text = _displayModel.ServerRelativeUrl = oSite.ServerRelativeUrl;
                DxTextPort.Text = _displayModel.Port = oSite.Port.ToString(@"G");
                DxTextHostName.Text = _displayModel.HostName = oSite.HostName;
                DxTextHostHeaderIsSiteName.Text = _displayModel.HostHeaderIsSiteName = oSite.HostHeaderIsSiteName.ToStringYn();
            }
            catch (Exception oException)
            {
                DxRoundPanelTechnical.HeaderText = string.Format("Error: {0}", oException.Message);
            }
        }
    }
}
