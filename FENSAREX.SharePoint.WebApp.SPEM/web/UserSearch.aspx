<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.UserSearch" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Src="~/Controls/CtrlFeatureScheduler.ascx" TagName="CtrlFeatureScheduler" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <spem:CtrlFeatureScheduler ID="CtrlFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
    <asp:Panel ID="PanelError" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelErrorMessage" runat="server" />
    <asp:Panel ID="PanelInput" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLoginName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextLoginName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDisplayName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextDisplayName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelEmailAddress" runat="server" />
    <dxe:ASPxTextBox ID="DxTextEmailAddress" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSearchPropertiesError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteCollections" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelSitesError" runat="server" />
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
