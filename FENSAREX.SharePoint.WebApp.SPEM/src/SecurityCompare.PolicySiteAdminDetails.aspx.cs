/*
 * Fills two DevExpress callback panels on the security comparison page with the details of one
 * compared item picked on the client. Each handler turns the callback parameter into a Guid and
 * looks the item up in the PermCompare data held by the session object. It then sets four status
 * images and the source and target text fields. Source and target fields are filled only for the
 * sides the item has, so a missing side's controls are not touched. The two handlers are
 * independent and share only the session comparison data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Resources;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SecurityCompare : FeatureBasePage
    {
        #region Call-back Panel Events

        /// <summary>
        /// Runs when the client asks for the policy details panel, and expects the parameter to be
        /// a policy's Guid in string form.
        /// </summary>
        protected void DxCallbackPanelPolicyDetails_Callback(object source, CallbackEventArgsBase e)
        {
            try
            {

                // new Guid throws for a null or malformed parameter, and that ends the handler
                // before any control on the panel is set.
                Guid policyId = new Guid(e.Parameter);

                Core.SPEM.Data.PolicyCompareData policy = this.SessionDataObject.PermCompare.GetPolicy(policyId);

                // An id with no matching policy in the session comparison data leaves the panel
                // unchanged.
                if (policy != null)
                {

                    // The four images are set whether or not a source or target side exists,
                    // because their URLs come from the comparison item itself.
                    DxCallbackPanelPolicyDetails.SetImageValue("DxImagePolicyUserName", policy.ImageUrlUserName);
                    DxCallbackPanelPolicyDetails.SetImageValue("DxImagePolicyDisplayName", policy.ImageUrlDisplayName);
                    DxCallbackPanelPolicyDetails.SetImageValue("DxImagePolicyIsSystemUser", policy.ImageUrlIsSystemUser);
                    DxCallbackPanelPolicyDetails.SetImageValue("DxImagePolicyPermissions", policy.ImageUrlPermissions);

                    // Source and target are checked separately, so a policy found on only one side
                    // still shows that side's values.
                    if (policy.HasSource)
                    {

                        DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicySourceUserName", policy.SourcePolicy.UserName);
                        DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicySourceDisplayName", policy.SourcePolicy.DisplayName);
                        DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicySourceIsSystemUser", policy.SourcePolicy.IsSystemUser.ToString());
                        DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicySourcePermissions", policy.SourcePolicy.Permissions);

                    }

                    // Target values go to their own controls, apart from the source controls set
                    // above.
                    if (policy.HasTarget)
                    {

                        DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicyTargetUserName", policy.TargetPolicy.UserName);
                        DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicyTargetDisplayName", policy.TargetPolicy.DisplayName);
                        DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicyTargetIsSystemUser", policy.TargetPolicy.IsSystemUser.ToString());
                        DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicyTargetPermissions", policy.TargetPolicy.Permissions);

                    }

                }

            }
            catch { }
        }

        /// <summary>
        /// Follows the same steps as the policy handler, but for a site administrator looked up by
        /// Guid, and shows each email as a link.
        /// </summary>
        protected void DxCallbackPanelSiteAdminDetails_Callback(object source, CallbackEventArgsBase e)
        {
            try
            {

                // A parameter that is not a valid Guid throws here, so no controls are set.
                Guid siteAdminId = new Guid(e.Parameter);

                Core.SPEM.Data.UserCompareData siteAdmin = this.SessionDataObject.PermCompare.GetSiteAdministrator(siteAdminId);

                if (siteAdmin != null)
                {

                    DxCallbackPanelSiteAdminDetails.SetImageValue("DxImageSiteAdminLoginName", siteAdmin.ImageUrlLoginName);
                    DxCallbackPanelSiteAdminDetails.SetImageValue("DxImageSiteAdminName", siteAdmin.ImageUrlName);
                    DxCallbackPanelSiteAdminDetails.SetImageValue("DxImageSiteAdminEmail", siteAdmin.ImageUrlEmail);
                    DxCallbackPanelSiteAdminDetails.SetImageValue("DxImageSiteAdminNotes", siteAdmin.ImageUrlNotes);

                    if (siteAdmin.HasSource)
                    {

                        DxCallbackPanelSiteAdminDetails.SetLabelValue("DxTextSiteAdminSourceLoginName", siteAdmin.SourceUser.LoginName);
                        DxCallbackPanelSiteAdminDetails.SetLabelValue("DxTextSiteAdminSourceName", siteAdmin.SourceUser.Name);
                        // The link text is the raw address, and the link target puts mailto: in
                        // front of it, so an address x gives the URL mailto:x.
                        DxCallbackPanelSiteAdminDetails.SetHyperLinkValue("DxLinkSiteAdminSourceEmail", siteAdmin.SourceUser.Email, string.Format("mailto:{0}", siteAdmin.SourceUser.Email));
                        DxCallbackPanelSiteAdminDetails.SetLabelValue("DxTextSiteAdminSourceNotes", siteAdmin.SourceUser.Notes);

                    }

                    // This is checked apart from HasSource, so an administrator present only on
                    // the target side still fills the target controls.
                    if (siteAdmin.HasTarget)
                    {

                        DxCallbackPanelSiteAdminDetails.SetLabelValue("DxTextSiteAdminTargetLoginName", siteAdmin.TargetUser.LoginName);
                        DxCallbackPanelSiteAdminDetails.SetLabelValue("DxTextSiteAdminTargetName", siteAdmin.TargetUser.Name);
                        DxCallbackPanelSiteAdminDetails.SetHyperLinkValue("DxLinkSiteAdminTargetEmail", siteAdmin.TargetUser.Email, string.Format("mailto:{0}", siteAdmin.TargetUser.Email));
                        DxCallbackPanelSiteAdminDetails.SetLabelValue("DxTextSiteAdminTargetNotes", siteAdmin.TargetUser.Notes);

                    }

                }

            }
            catch { }
        }

        #endregion Call-back Panel Events

    }
}
