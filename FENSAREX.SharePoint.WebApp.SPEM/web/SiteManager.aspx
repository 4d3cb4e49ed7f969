<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.SiteManager" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTabControl" TagPrefix="dxtc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeList" TagPrefix="dxwtl" %>
<%@ Register Src="~/Controls/CtrlFeatureScheduler.ascx" TagName="CtrlFeatureScheduler" TagPrefix="spem" %>
<%@ Register Src="~/Controls/ScopeSelectionTreeView/CtrlScopeSelectionTreeView.ascx" TagName="CtrlScopeSelectionTreeView" TagPrefix="spem" %>
<%@ Register Src="~/Controls/CtrlSiteInfoGeneralDetails.ascx" TagName="CtrlSiteInfoGeneralDetails" TagPrefix="spem" %>
<%@ Register Src="~/Controls/CtrlSiteInfoCollectionDetails.ascx" TagName="CtrlSiteInfoCollectionDetails" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <spem:CtrlFeatureScheduler ID="CtrlFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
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
    <dxtc:ASPxPageControl ID="DxPageControlMain" runat="server" />
    <dxtc:ASPxPageControl ID="DxPageControlInfo" runat="server" />
    <spem:CtrlSiteInfoGeneralDetails ID="CtrlSiteInfoGeneralDetailsMain" runat="server" />
    <spem:CtrlSiteInfoCollectionDetails ID="CtrlSiteInfoCollectionDetailsMain" runat="server" />
    <dxtc:ASPxPageControl ID="DxPageControlPermissions" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSecurityUsers" runat="server">
        <Columns>
            <dxwgv:GridViewCommandColumn>
                <CustomButtons>
                    <dxwgv:GridViewCommandColumnCustomButton ID="ButtonViewListItems" Text="ButtonViewListItems" />
                </CustomButtons>
            </dxwgv:GridViewCommandColumn>
        </Columns>
    </dxwgv:ASPxGridView>
    <dxwgv:ASPxGridView ID="DxGridViewSecurityGroups" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSPGroups" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewRoles" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSCAdmins" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewWAPolicies" runat="server" />
    <dxtc:ASPxPageControl ID="DxPageControlSiteListsItems" runat="server">
        <TabPages>
            <dxtc:TabPage Name="DxTabPage0" Text="DxTabPage0" />
            <dxtc:TabPage Name="DxTabPage1" Text="DxTabPage1" />
        </TabPages>
    </dxtc:ASPxPageControl>
    <dxwgv:ASPxGridView ID="DxGridViewSiteLists" runat="server" />
    <dxwtl:ASPxTreeList ID="DxTreeListItems" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSiteColumns" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSiteContentTypes" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSiteAlerts" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSiteFeatures" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSiteEvents" runat="server" />
</asp:Content>
