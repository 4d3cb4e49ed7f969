<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.SecurityAudit" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTabControl" TagPrefix="dxtc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeList" TagPrefix="dxwtl" %>
<%@ Register Src="~/Controls/ScopeSelectionTreeView/CtrlScopeSelectionTreeView.ascx" TagName="CtrlScopeSelectionTreeView" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxrp:ASPxRoundPanel ID="DxRoundPanelAuditSections" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAuditSection" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionSecuritySettingsCheckBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionPermissionLevelsCheckBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionSecurityGroupMembershipCheckBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionSharePointGroupMembershipCheckBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionSiteCollectionAdministratorsCheckBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionWebApplicationPoliciesCheckBox" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelFarmTree" runat="server" />
    <spem:CtrlScopeSelectionTreeView ID="ScopeSelectionTreeView" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelMain" runat="server" OnCallback="DxCallbackPanelMain_Callback" />
    <asp:Panel ID="PanelNoSite" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelNoSite" runat="server" />
    <asp:Panel ID="PanelSite" runat="server" />
    <dxm:ASPxMenu ID="DxToolbarSite" runat="server" OnItemClick="DxToolbarSite_ItemClick">
        <Items>
            <dxm:MenuItem Name="ExportCSV" Text="ExportCSV" />
            <dxm:MenuItem Name="ExportPDF" Text="ExportPDF" />
            <dxm:MenuItem Name="ExportRTF" Text="ExportRTF" />
            <dxm:MenuItem Name="ExportXLS" Text="ExportXLS" />
            <dxm:MenuItem Name="DxToolbarButtonSiteSettings" Text="DxToolbarButtonSiteSettings" />
            <dxm:MenuItem Name="DxToolbarButtonSiteAudit" Text="DxToolbarButtonSiteAudit" />
            <dxm:MenuItem Name="DxToolbarButtonSitePermissions" Text="DxToolbarButtonSitePermissions" />
            <dxm:MenuItem Name="DxToolbarButtonPeopleGroups" Text="DxToolbarButtonPeopleGroups" />
            <dxm:MenuItem Name="DxToolbarButtonAllPeople" Text="DxToolbarButtonAllPeople" />
            <dxm:MenuItem Name="DxToolbarButtonGroups" Text="DxToolbarButtonGroups" />
            <dxm:MenuItem Name="DxToolbarButtonSCAdmins" Text="DxToolbarButtonSCAdmins" />
            <dxm:MenuItem Name="DxToolbarButtonViewAllSiteContent" Text="DxToolbarButtonViewAllSiteContent" />
            <dxm:MenuItem Name="DxToolbarButtonCreateList" Text="DxToolbarButtonCreateList" />
            <dxm:MenuItem Name="DxToolbarButtonCreateSiteColumn" Text="DxToolbarButtonCreateSiteColumn" />
            <dxm:MenuItem Name="DxToolbarButtonManageSiteColumns" Text="DxToolbarButtonManageSiteColumns" />
            <dxm:MenuItem Name="DxToolbarButtonCreateSiteContentTypes" Text="DxToolbarButtonCreateSiteContentTypes" />
            <dxm:MenuItem Name="DxToolbarButtonManageSiteContentTypes" Text="DxToolbarButtonManageSiteContentTypes" />
            <dxm:MenuItem Name="DxToolbarButtonManageSiteAlerts" Text="DxToolbarButtonManageSiteAlerts" />
            <dxm:MenuItem Name="DxToolbarButtonManageSiteFeatures" Text="DxToolbarButtonManageSiteFeatures" />
        </Items>
    </dxm:ASPxMenu>
    <dxrp:ASPxRoundPanel ID="DxRoundPanelSite" runat="server" />
    <dxe:ASPxImage ID="DxImageSiteIcon" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkSiteName" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkSiteUrl" runat="server" />
    <dxtc:ASPxPageControl ID="DxPageControlMain" runat="server">
        <TabPages>
            <dxtc:TabPage Name="DxTabPage0" Text="DxTabPage0" />
            <dxtc:TabPage Name="DxTabPage1" Text="DxTabPage1" />
        </TabPages>
    </dxtc:ASPxPageControl>
    <dxwgv:ASPxGridView ID="DxGridViewSiteLists" runat="server">
        <Columns>
            <dxwgv:GridViewCommandColumn>
                <CustomButtons>
                    <dxwgv:GridViewCommandColumnCustomButton ID="ButtonViewListItems" Text="ButtonViewListItems" />
                </CustomButtons>
            </dxwgv:GridViewCommandColumn>
        </Columns>
    </dxwgv:ASPxGridView>
    <dxm:ASPxMenu ID="DxMenuListItems" runat="server" />
    <dxwtl:ASPxTreeList ID="DxTreeListItems" runat="server" />
</asp:Content>
