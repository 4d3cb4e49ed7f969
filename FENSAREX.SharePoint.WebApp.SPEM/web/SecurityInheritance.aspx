<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.SecurityInheritance" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTabControl" TagPrefix="dxtc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Src="~/Controls/CtrlFeatureScheduler.ascx" TagName="CtrlFeatureScheduler" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <spem:CtrlFeatureScheduler ID="CtrlFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
    <dxpc:ASPxPopupControl ID="DxPopupWindowReset" runat="server" OnWindowCallback="DxPopupWindowReset_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlReset" runat="server" />
    <asp:Label ID="LabelSelectionCount" runat="server" />
    <dxe:ASPxButton ID="DxButtonResetRun" runat="server" OnClick="DxButtonResetRun_Click" />
    <dxe:ASPxButton ID="DxButtonResetClose" runat="server" />
    <asp:Panel ID="PanelError" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelErrorMessage" runat="server" />
    <asp:Panel ID="PanelInput" runat="server" />
    <dxe:ASPxLabel ID="DxLabelType" runat="server" />
    <dxe:ASPxImage ID="DxImageTypeInherit" runat="server" />
    <dxe:ASPxRadioButton ID="DxRadioTypeInherit" runat="server" />
    <dxe:ASPxImage ID="DxImageTypeUnique" runat="server" />
    <dxe:ASPxRadioButton ID="DxRadioTypeUnique" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTypeError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLevel" runat="server" />
    <dxe:ASPxImage ID="DxImageLevelSites" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckLevelSites" runat="server" />
    <dxe:ASPxImage ID="DxImageLevelLists" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckLevelLists" runat="server" />
    <dxe:ASPxImage ID="DxImageLevelItems" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckLevelItems" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLevelError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelFilter" runat="server" />
    <dxe:ASPxImage ID="DxImageFilterSites" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckFilterSites" runat="server" />
    <dxe:ASPxImage ID="DxImageFilterLists" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckFilterLists" runat="server" />
    <dxe:ASPxLabel ID="DxLabelFilterError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteCollections" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelSitesError" runat="server" />
    <dxe:ASPxButton ID="DxButtonRun" runat="server" OnClick="DxButtonRun_Click" />
    <dxe:ASPxButton ID="DxButtonCancel" runat="server" OnClick="DxButtonCancel_Click" />
    <asp:Panel ID="PanelReport" runat="server" />
    <dxm:ASPxMenu ID="DxMenuMain" runat="server" OnItemClick="DxMenuMain_ItemClick">
        <Items>
            <dxm:MenuItem Name="New" Text="New" />
            <dxm:MenuItem Name="Cancel" Text="Cancel" />
            <dxm:MenuItem Name="ExportCSV" Text="ExportCSV" />
            <dxm:MenuItem Name="ExportPDF" Text="ExportPDF" />
            <dxm:MenuItem Name="ExportRTF" Text="ExportRTF" />
            <dxm:MenuItem Name="ExportXLS" Text="ExportXLS" />
            <dxm:MenuItem Name="Reset" Text="Reset" />
            <dxm:MenuItem Name="Schedule" Text="Schedule" />
        </Items>
    </dxm:ASPxMenu>
    <dxe:ASPxLabel ID="DxLabelReportTime" runat="server" />
    <dxe:ASPxLabel ID="DxLabelProcessTime" runat="server" />
    <asp:Panel ID="PanelMainReport" runat="server" />
    <dxtc:ASPxPageControl ID="DxPageControlMain" runat="server">
        <TabPages>
            <dxtc:TabPage Name="DxTabPage0" Text="DxTabPage0" />
            <dxtc:TabPage Name="DxTabPage1" Text="DxTabPage1" />
            <dxtc:TabPage Name="DxTabPage2" Text="DxTabPage2" />
        </TabPages>
    </dxtc:ASPxPageControl>
    <dxwgv:ASPxGridView ID="DxGridViewResultsMain" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewResultsSucceeded" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewResultsFailed" runat="server" />
</asp:Content>
