<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.SecurityAuditRpt" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxHiddenField" TagPrefix="dxhf" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTabControl" TagPrefix="dxtc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Src="~/Controls/CtrlFeatureScheduler.ascx" TagName="CtrlFeatureScheduler" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <dxhf:ASPxHiddenField ID="DxScheduleExportTypeHiddenField" runat="server" />
    <spem:CtrlFeatureScheduler ID="CtrlFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelGeneral" runat="server" />
    <asp:Panel ID="PanelSiteGeneral" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteName" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkSiteName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteUrl" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkSiteUrl" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteTemplate" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteTemplate" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSitePrimaryOwner" runat="server" />
    <dxe:ASPxLabel ID="DxTextSitePrimaryOwnerName" runat="server" />
    <dxe:ASPxLabel ID="DxTextSitePrimaryOwnerLogin" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkSitePrimaryOwnerEmail" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteSecondaryOwner" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteSecondaryOwnerName" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteSecondaryOwnerLogin" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkSiteSecondaryOwnerEmail" runat="server" />
    <asp:Panel ID="PanelListItemGeneral" runat="server" />
    <dxe:ASPxLabel ID="DxLabelListItemName" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkListItemName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelListItemUrl" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkListItemUrl" runat="server" />
    <dxe:ASPxLabel ID="DxLabelListItemVersion" runat="server" />
    <dxe:ASPxLabel ID="DxTextListItemVersion" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelSettings" runat="server" />
    <asp:Panel ID="PanelSiteSettings" runat="server" />
    <dxe:ASPxLabel ID="DxLabelInheritSecurity" runat="server" />
    <dxe:ASPxLabel ID="DxTextInheritSecurity" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteInheritTitle" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteInheritTitle" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkSiteInheritUrl" runat="server" />
    <dxe:ASPxLabel ID="DxLabelInheritPermissions" runat="server" />
    <dxe:ASPxLabel ID="DxTextInheritPermissions" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTotalListsCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextTotalListsCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTotalSubSitesCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextTotalSubSitesCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAnonymousAccess" runat="server" />
    <dxe:ASPxLabel ID="DxTextAnonymousAccess" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTotalListsInheritCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextTotalListsInheritCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTotalSubSitesInheritCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextTotalSubSitesInheritCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTotalListsUniqueCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextTotalListsUniqueCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTotalSubSitesUniqueCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextTotalSubSitesUniqueCount" runat="server" />
    <asp:Panel ID="PanelListItemSettings" runat="server" />
    <dxe:ASPxLabel ID="DxLabelListItemInheritsSecurity" runat="server" />
    <dxe:ASPxLabel ID="DxTextListItemInheritsSecurity" runat="server" />
    <dxe:ASPxLabel ID="DxLabelListItemInheritTitle" runat="server" />
    <dxe:ASPxLabel ID="DxTextListItemInheritTitle" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkListItemInheritUrl" runat="server" />
    <dxm:ASPxMenu ID="DxToolbarSite" runat="server" OnItemClick="DxToolbarSite_ItemClick">
        <Items>
            <dxm:MenuItem Name="ExportCSV" Text="ExportCSV" />
            <dxm:MenuItem Name="ExportPDF" Text="ExportPDF" />
            <dxm:MenuItem Name="ExportRTF" Text="ExportRTF" />
            <dxm:MenuItem Name="ExportXLS" Text="ExportXLS" />
            <dxm:MenuItem Name="ExportAll" Text="ExportAll" />
        </Items>
    </dxm:ASPxMenu>
    <dxtc:ASPxPageControl ID="DxPageControlMain" runat="server">
        <TabPages>
            <dxtc:TabPage Name="DxTabPageSecuritySettings" Text="DxTabPageSecuritySettings" />
            <dxtc:TabPage Name="DxTabPageRoles" Text="DxTabPageRoles" />
            <dxtc:TabPage Name="DxTabPageSecurityGroupMembership" Text="DxTabPageSecurityGroupMembership" />
            <dxtc:TabPage Name="DxTabPageSPGroupMembership" Text="DxTabPageSPGroupMembership" />
            <dxtc:TabPage Name="DxTabPageSCAdmins" Text="DxTabPageSCAdmins" />
            <dxtc:TabPage Name="DxTabPageWSPolicies" Text="DxTabPageWSPolicies" />
        </TabPages>
    </dxtc:ASPxPageControl>
    <dxtc:ASPxPageControl ID="DxPageControlSecurity" runat="server">
        <TabPages>
            <dxtc:TabPage Name="DxTabPage0" Text="DxTabPage0" />
            <dxtc:TabPage Name="DxTabPage1" Text="DxTabPage1" />
            <dxtc:TabPage Name="DxTabPage2" Text="DxTabPage2" />
        </TabPages>
    </dxtc:ASPxPageControl>
    <dxwgv:ASPxGridView ID="DxGridViewSecurityUsers" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSecurityGroups" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSPGroups" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelRoles" runat="server" OnCallback="DxCallbackPanelRoles_Callback" />
    <dxe:ASPxLabel ID="DxLabelListRoles" runat="server" />
    <dxe:ASPxComboBox ID="DxListRoles" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewRoles" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelSecurityGroups" runat="server" OnCallback="DxCallbackPanelSecurityGroups_Callback" />
    <dxe:ASPxLabel ID="DxLabelListSecurityGroups" runat="server" />
    <dxe:ASPxComboBox ID="DxListSecurityGroups" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSecurityGroupMembership" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelSPGroups" runat="server" OnCallback="DxCallbackPanelSPGroups_Callback" />
    <dxe:ASPxLabel ID="DxLabelListSPGroups" runat="server" />
    <dxe:ASPxComboBox ID="DxListSPGroups" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSPGroupMembership" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSCAdmins" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewWAPolicies" runat="server" />
</asp:Content>
