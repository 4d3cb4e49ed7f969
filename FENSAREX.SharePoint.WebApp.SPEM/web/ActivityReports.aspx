<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.ActivityReports" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPanel" TagPrefix="dxp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Src="~/Controls/CtrlFeatureScheduler.ascx" TagName="CtrlFeatureScheduler" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowUserSearch" runat="server" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControl1" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelUserSearch" runat="server" OnCallback="DxCallbackPanelUserSearch_Callback" />
    <dxp:PanelContent ID="PanelContent1" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSearchFilter" runat="server" />
    <dxe:ASPxTextBox ID="DxTextUserSearchFilter" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserSearch" runat="server" />
    <dxe:ASPxListBox ID="DxListBoxSearchResults" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSearchError" runat="server" />
    <dxe:ASPxTextBox ID="DxTextSelectedUserName" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserSearchClose" runat="server" />
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <spem:CtrlFeatureScheduler ID="CtrlFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
    <asp:Panel ID="PanelInput" runat="server" />
    <dxe:ASPxLabel ID="DxLabelReportTypeDescr" runat="server" />
    <dxe:ASPxLabel ID="DxLabelReportType" runat="server" />
    <dxe:ASPxComboBox ID="DxListReportTypes" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateRange" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateRangeBetween" runat="server" />
    <dxe:ASPxDateEdit ID="DxDateStart" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateRangeAnd" runat="server" />
    <dxe:ASPxDateEdit ID="DxDateEnd" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextUserName" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserSearchPopup" runat="server" />
    <dxe:ASPxLabel ID="DxLabelControlsOneError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteCollections" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelControlsTwoError" runat="server" />
    <dxe:ASPxButton ID="DxButtonRun" runat="server" OnClick="DxButtonRun_Click" />
    <dxe:ASPxButton ID="DxButtonCancel" runat="server" OnClick="DxButtonCancel_Click" />
    <asp:Panel ID="PanelReport" runat="server" />
    <dxm:ASPxMenu ID="DxMenuMain" runat="server" OnItemClick="DxMenuMain_ItemClick">
        <Items>
            <dxm:MenuItem Name="ExportCSV" Text="ExportCSV" />
            <dxm:MenuItem Name="ExportPDF" Text="ExportPDF" />
            <dxm:MenuItem Name="ExportRTF" Text="ExportRTF" />
            <dxm:MenuItem Name="ExportXLS" Text="ExportXLS" />
            <dxm:MenuItem Name="New" Text="New" />
            <dxm:MenuItem Name="Cancel" Text="Cancel" />
        </Items>
    </dxm:ASPxMenu>
    <dxe:ASPxLabel ID="DxLabelReportTime" runat="server" />
    <dxe:ASPxLabel ID="DxLabelProcessTime" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewResults" runat="server" />
</asp:Content>
