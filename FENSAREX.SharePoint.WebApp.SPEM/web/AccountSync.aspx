<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.AccountSync" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPanel" TagPrefix="dxp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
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
    <asp:Panel ID="PanelStep1Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1ControlTitle" runat="server" />
    <dxe:ASPxTextBox ID="DxTextAccountName" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserSearchPopup" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountExample" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1AccountError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteCollections" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelStep1SitesError" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep1Cancel" runat="server" OnClick="DxButtonStep1Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep1Next" runat="server" OnClick="DxButtonStep1Next_Click" />
    <asp:Panel ID="PanelStep2Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2SubName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2ControlTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2AccountPropsDisplayName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextDisplayName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2AccountPropsEmailAddress" runat="server" />
    <dxe:ASPxTextBox ID="DxTextEmail" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep2Cancel" runat="server" OnClick="DxButtonStep2Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Previous" runat="server" OnClick="DxButtonStep2Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Next" runat="server" OnClick="DxButtonStep2Next_Click" />
    <asp:Panel ID="PanelPreProcessWizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubName" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewPreProcess" runat="server" />
    <dxe:ASPxButton ID="DxButtonPreProcessCancel" runat="server" OnClick="DxButtonPreProcessCancel_Click" />
    <dxe:ASPxButton ID="DxButtonStepPreProcessPrevious" runat="server" OnClick="DxButtonStepPreProcessPrevious_Click" />
    <dxe:ASPxButton ID="DxButtonStepPreProcessRun" runat="server" OnClick="DxButtonStepPreProcessRun_Click" />
    <asp:Panel ID="PanelStep4Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubName" runat="server" />
    <asp:Panel ID="PanelInnerStep4Wizard" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewPostProcess" runat="server" />
    <dxe:ASPxButton ID="DxButtonPostProcessNew" runat="server" OnClick="DxButtonPostProcessNew_Click" />
    <dxe:ASPxButton ID="DxButtonPostProcessExit" runat="server" OnClick="DxButtonPostProcessExit_Click" />
    <asp:CheckBox ID="CheckHeaderActive" runat="server" AutoPostBack="true" OnCheckedChanged="CheckHeaderActive_CheckedChanged" />
    <asp:GridView ID="GridViewSummary" runat="server" OnPageIndexChanging="GridViewSummary_PageIndexChanging" OnSorting="GridViewSummary_Sorting" />
    <asp:GridView ID="GridViewResults" runat="server" OnRowDataBound="GridViewResults_RowDataBound" OnPageIndexChanging="GridViewResults_PageIndexChanging" OnSorting="GridViewResults_Sorting" />
</asp:Content>
