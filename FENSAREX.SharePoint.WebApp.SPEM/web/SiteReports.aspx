<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.SiteReports" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraCharts.Web" TagPrefix="dxchartsui" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Src="~/Controls/CtrlFeatureScheduler.ascx" TagName="CtrlFeatureScheduler" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <spem:CtrlFeatureScheduler ID="CtrlFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelFarmTree" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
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
            <dxm:MenuItem Name="Schedule" Text="Schedule" />
            <dxm:MenuItem Name="Export" Text="Export" />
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
    <dxe:ASPxComboBox ID="DxListSiteReports" runat="server" />
    <dxe:ASPxComboBox ID="DxListWebReports" runat="server" />
    <asp:Panel ID="PanelSCSiteCollectionOverview" runat="server" />
    <asp:Label ID="LabelReportNameSCSiteCollectionOverview" runat="server" />
    <asp:Label ID="LabelReportTimeSCSiteCollectionOverview" runat="server" />
    <asp:Label ID="TextSCName" runat="server" />
    <asp:Label ID="TextSCDateCreated" runat="server" />
    <asp:Label ID="TextSCWebAppName" runat="server" />
    <asp:Label ID="TextSCDatabaseName" runat="server" />
    <asp:Label ID="TextSCQuotaName" runat="server" />
    <asp:Label ID="TextSCQuoteSize" runat="server" />
    <asp:Label ID="TextSCSPEMSize" runat="server" />
    <asp:Label ID="TextSCBandwidth" runat="server" />
    <asp:Label ID="TextSCUserCount" runat="server" />
    <asp:Label ID="TextSCGroupCount" runat="server" />
    <asp:Label ID="TextSCSPGroupCount" runat="server" />
    <asp:Label ID="TextSCSitesCount" runat="server" />
    <asp:Label ID="TextSCListsCount" runat="server" />
    <asp:Label ID="TextSCRecycleBinEndUserCount" runat="server" />
    <asp:Label ID="TextSCDocumentsCount" runat="server" />
    <asp:Label ID="TextSCRecycleBinSiteCollectionCount" runat="server" />
    <asp:Label ID="TextSCListItemsCount" runat="server" />
    <asp:Label ID="TextSCAlertsCount" runat="server" />
    <asp:Panel ID="PanelSCTotalSitesCount" runat="server" />
    <asp:Label ID="LabelReportNameSCTotalSitesCount" runat="server" />
    <asp:Label ID="LabelReportTimeSCTotalSitesCount" runat="server" />
    <dxchartsui:WebChartControl ID="DxChartSCTotalSitesCount" runat="server" />
    <asp:Panel ID="PanelSCSitesComposition" runat="server" />
    <asp:Label ID="LabelReportNameSCSitesComposition" runat="server" />
    <asp:Label ID="LabelReportTimeSCSitesComposition" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSCSitesComposition" runat="server" />
    <asp:Panel ID="PanelSCDocComposition" runat="server" />
    <asp:Label ID="LabelReportNameSCDocComposition" runat="server" />
    <asp:Label ID="LabelReportTimeSCDocComposition" runat="server" />
    <asp:Label ID="TextNotSureSCDocComposition" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSCDocComposition" runat="server" />
    <asp:Panel ID="PanelSCDocGroupSizing" runat="server" />
    <asp:Label ID="LabelReportNameSCDocGroupSizing" runat="server" />
    <asp:Label ID="LabelReportTimeSCDocGroupSizing" runat="server" />
    <dxchartsui:WebChartControl ID="DxChartSCDocGroupSizing" runat="server" />
    <asp:Panel ID="PanelSSSiteOverview" runat="server" />
    <asp:Label ID="LabelReportNameSSSiteOverview" runat="server" />
    <asp:Label ID="LabelReportTimeSSSiteOverview" runat="server" />
    <asp:Label ID="TextSSSiteName" runat="server" />
    <asp:Label ID="TextSSDateCreated" runat="server" />
    <asp:Label ID="TextSSSiteCollectionName" runat="server" />
    <asp:Label ID="TextSSWebAppName" runat="server" />
    <asp:Label ID="TextSSDatabaseName" runat="server" />
    <asp:Label ID="TextSSSPEMSize" runat="server" />
    <asp:Label ID="TextSSUserCount" runat="server" />
    <asp:Label ID="TextSSGroupCount" runat="server" />
    <asp:Label ID="TextSSSPGroupCount" runat="server" />
    <asp:Label ID="TextSSListsCount" runat="server" />
    <asp:Label ID="TextSSRecycleBinEndUserCount" runat="server" />
    <asp:Label ID="TextSSDocumentsCount" runat="server" />
    <asp:Label ID="TextSSRecycleBinSiteCollectionCount" runat="server" />
    <asp:Label ID="TextSSListItemsCount" runat="server" />
    <asp:Label ID="TextSSAlertsCount" runat="server" />
    <asp:Panel ID="PanelSSDocComposition" runat="server" />
    <asp:Label ID="LabelReportNameSSDocComposition" runat="server" />
    <asp:Label ID="LabelReportTimeSSDocComposition" runat="server" />
    <asp:Label ID="TextNotSureSSDocComposition" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSSDocComposition" runat="server" />
    <asp:Panel ID="PanelSSDocGroupSizing" runat="server" />
    <asp:Label ID="LabelReportNameSSDocGroupSizing" runat="server" />
    <asp:Label ID="LabelReportTimeSSDocGroupSizing" runat="server" />
    <dxchartsui:WebChartControl ID="DxChartSSDocGroupSizing" runat="server" />
</asp:Content>
