<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.FarmReports" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeList" TagPrefix="dxwtl" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraCharts.Web" TagPrefix="dxchartsui" %>
<%@ Register Src="~/Controls/CtrlFeatureScheduler.ascx" TagName="CtrlFeatureScheduler" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <spem:CtrlFeatureScheduler ID="CtrlFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
    <asp:ImageButton ID="ImgRptEnvOverview" runat="server" />
    <asp:LinkButton ID="LinkRptEnvOverview" runat="server" OnClick="RptEnvOverview_Click" />
    <asp:ImageButton ID="ImgRptWebAppSizes" runat="server" />
    <asp:LinkButton ID="LinkRptWebAppSizes" runat="server" OnClick="RptWebAppSizes_Click" />
    <asp:ImageButton ID="ImgRptDatabaseSizes" runat="server" />
    <asp:LinkButton ID="LinkRptDatabaseSizes" runat="server" OnClick="RptDatabaseSizes_Click" />
    <asp:ImageButton ID="ImgRptTotalSitesCount" runat="server" />
    <asp:LinkButton ID="LinkRptTotalSitesCount" runat="server" OnClick="RptTotalSitesCount_Click" />
    <asp:ImageButton ID="ImgRptNewSitesCount" runat="server" />
    <asp:LinkButton ID="LinkRptNewSitesCount" runat="server" OnClick="RptNewSitesCount_Click" />
    <asp:ImageButton ID="ImgRptSiteComp" runat="server" />
    <asp:LinkButton ID="LinkRptSiteComp" runat="server" OnClick="RptSiteComp_Click" />
    <asp:ImageButton ID="ImgRptDocComp" runat="server" />
    <asp:LinkButton ID="LinkRptDocComp" runat="server" OnClick="RptDocComp_Click" />
    <asp:ImageButton ID="ImgRptDocSizes" runat="server" />
    <asp:LinkButton ID="LinkRptDocSizes" runat="server" OnClick="RptDocSizes_Click" />
    <asp:Panel ID="PanelEmpty" runat="server" />
    <asp:Panel ID="PanelMenu" runat="server" />
    <dxm:ASPxMenu ID="DxToolbarFarm" runat="server" OnItemClick="DxToolbarFarm_ItemClick" />
    <asp:Panel ID="PanelEnvOverview" runat="server" />
    <asp:Label ID="LabelReportNameEnvOverview" runat="server" />
    <asp:Label ID="LabelReportTimeEnvOverview" runat="server" />
    <asp:Label ID="TextFarmBorn" runat="server" />
    <asp:Label ID="TextFarmAge" runat="server" />
    <asp:Label ID="TextFarmSize" runat="server" />
    <asp:Label ID="TextWebAppCount" runat="server" />
    <asp:Label ID="TextListsCount" runat="server" />
    <asp:Label ID="TextRecycleBinEndUserCount" runat="server" />
    <asp:Label ID="TextDatabasesCount" runat="server" />
    <asp:Label ID="TextDocumentsCount" runat="server" />
    <asp:Label ID="TextRecycleBinSiteCollectionCount" runat="server" />
    <asp:Label ID="TextManagedPathCount" runat="server" />
    <asp:Label ID="TextListItemsCount" runat="server" />
    <asp:Label ID="TextSiteCollectionsCount" runat="server" />
    <asp:Label ID="TextAlertsCount" runat="server" />
    <asp:Label ID="TextSitesCount" runat="server" />
    <asp:Panel ID="PanelWebAppSizing" runat="server" />
    <asp:Label ID="LabelReportNameWebAppSizing" runat="server" />
    <asp:Label ID="LabelReportTimeWebAppSizing" runat="server" />
    <asp:Label ID="TextWebAppCountSummary" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewWebAppSizing" runat="server" />
    <asp:Panel ID="PanelDatabaseSizing" runat="server" />
    <asp:Label ID="LabelReportNameDatabaseSizing" runat="server" />
    <asp:Label ID="LabelReportTimeDatabaseSizing" runat="server" />
    <asp:Label ID="TextDatabaseCount" runat="server" />
    <dxwtl:ASPxTreeList ID="DxTreeListDatabaseSizing" runat="server" OnHtmlRowPrepared="DxTreeListDatabaseSizing_HtmlRowPrepared" />
    <asp:Panel ID="PanelTotalSiteCounts" runat="server" />
    <asp:Label ID="LabelReportNameTotalSiteCounts" runat="server" />
    <asp:Label ID="LabelReportTimeTotalSiteCounts" runat="server" />
    <dxchartsui:WebChartControl ID="DxChartTotalSiteCounts" runat="server" />
    <asp:Panel ID="PanelNewSitesCounts" runat="server" />
    <asp:Label ID="LabelReportNameNewSitesCounts" runat="server" />
    <asp:Label ID="LabelReportTimeNewSitesCounts" runat="server" />
    <dxchartsui:WebChartControl ID="DxChartNewSitesCounts" runat="server" />
    <asp:Panel ID="PanelSitesComposition" runat="server" />
    <asp:Label ID="LabelReportNameSitesComposition" runat="server" />
    <asp:Label ID="LabelReportTimeSitesComposition" runat="server" />
    <asp:Label ID="TextSitesCompositionCount" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSitesComposition" runat="server" />
    <asp:Panel ID="PanelDocCompSizing" runat="server" />
    <asp:Label ID="LabelReportNameDocCompSizing" runat="server" />
    <asp:Label ID="LabelReportTimeDocCompSizing" runat="server" />
    <asp:Label ID="TextDocCompSizingCount" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewDocCompSizing" runat="server" />
    <asp:Panel ID="PanelDocSizeGroupings" runat="server" />
    <asp:Label ID="LabelReportNameDocSizeGroupings" runat="server" />
    <asp:Label ID="LabelReportTimeDocSizeGroupings" runat="server" />
    <dxchartsui:WebChartControl ID="DxChartDocSizeGroupings" runat="server" />
</asp:Content>
