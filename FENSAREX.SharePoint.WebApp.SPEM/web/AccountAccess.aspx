<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.AccountAccess" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPanel" TagPrefix="dxp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxHiddenField" TagPrefix="dxhf" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTabControl" TagPrefix="dxtc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Src="~/Controls/CtrlFeatureScheduler.ascx" TagName="CtrlFeatureScheduler" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowUserSearch" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelUserSearch" runat="server" OnCallback="DxCallbackPanelUserSearch_Callback" />
    <dxp:PanelContent ID="PanelContentUserSearch" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSearchLogin" runat="server" />
    <dxe:ASPxTextBox ID="DxTextUserSearchLogin" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSearchTitle" runat="server" />
    <dxe:ASPxTextBox ID="DxTextUserSearchTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSearchEmail" runat="server" />
    <dxe:ASPxTextBox ID="DxTextUserSearchEmail" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserSearch" runat="server" />
    <dxe:ASPxListBox ID="DxListBoxSearchResults" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSearchError" runat="server" />
    <dxe:ASPxTextBox ID="DxTextSelectedUserName" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserSearchClose" runat="server" />
    <dxpc:ASPxPopupControl ID="DxPopupWindowSPGroupSearch" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelSPGroupSearch" runat="server" OnCallback="DxCallbackPanelSPGroupSearch_Callback" />
    <dxp:PanelContent ID="PanelContentSPGroupSearch" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSPGroupSearchName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextSPGroupSearchName" runat="server" />
    <dxe:ASPxButton ID="DxButtonSPGroupSearch" runat="server" />
    <dxe:ASPxListBox ID="DxListBoxSPGroupSearchResults" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSPGroupSearchError" runat="server" />
    <dxe:ASPxTextBox ID="DxTextSelectedSPGroupName" runat="server" />
    <dxe:ASPxButton ID="DxButtonSPGroupSearchClose" runat="server" />
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <dxhf:ASPxHiddenField ID="DxScheduleExportTypeHiddenField" runat="server" />
    <spem:CtrlFeatureScheduler ID="CtrlFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
    <asp:Panel ID="PanelInput" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountType" runat="server" />
    <dxe:ASPxRadioButtonList ID="DxListAccount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccount" runat="server" />
    <dxe:ASPxTextBox ID="DxTextAccountName" runat="server" />
    <dxe:ASPxButton ID="DxButtonSearchPopup" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountExample" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountError" runat="server" />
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
            <dxm:MenuItem Name="ExportAll" Text="ExportAll" />
        </Items>
    </dxm:ASPxMenu>
    <dxrp:ASPxRoundPanel ID="DxRoundPanelDetails" runat="server" />
    <dxe:ASPxImage ID="DxImageAccount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountDescr" runat="server" />
    <dxe:ASPxLabel ID="DxLabelReportTime" runat="server" />
    <dxe:ASPxLabel ID="DxLabelProcessTime" runat="server" />
    <asp:Panel ID="PanelSecurityAccountResults" runat="server" />
    <dxtc:ASPxPageControl ID="DxPageControlSecurityAccount" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewAccountADMembers" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewAccountSPGroupPermissions" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewAccountDirectPermissions" runat="server" />
    <asp:Panel ID="PanelSharePointGroupResults" runat="server" />
    <dxtc:ASPxPageControl ID="DxPageControlSharePointGroup" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSPGroupMembers" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewSPGroupPermissions" runat="server" />
</asp:Content>
