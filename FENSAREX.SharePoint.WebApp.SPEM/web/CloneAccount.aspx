<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.CloneAccount" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPanel" TagPrefix="dxp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Src="~/Controls/CtrlAccountPicker.ascx" TagName="CtrlAccountPicker" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowUserSearch" runat="server" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControl1" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelUserSearch" runat="server" OnCallback="DxCallbackPanelUserSearch_Callback" />
    <dxp:PanelContent ID="PanelContent1" runat="server" />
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
    <dxe:ASPxLabel ID="DxLabelSourceTitle" runat="server" />
    <dxe:ASPxTextBox ID="DxTextSourceAccountName" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserSearchPopup" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSourceAccountExample" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SourceAccountError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTargetTitle" runat="server" />
    <spem:CtrlAccountPicker ID="CtrlAccountPickerMain" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1TargetAccountError" runat="server" />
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
    <dxtv:ASPxTreeView ID="DxTreeViewResults" runat="server" OnVirtualModeCreateChildren="DxTreeViewResults_VirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelStep2SitesError" runat="server" />
    <asp:CheckBox ID="CheckADGroupReport" runat="server" />
    <asp:CheckBox ID="CheckWebAppsReport" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2ADGroupReportError" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep2Cancel" runat="server" OnClick="DxButtonStep2Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Previous" runat="server" OnClick="DxButtonStep2Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Next" runat="server" OnClick="DxButtonStep2Next_Click" />
    <asp:Panel ID="PanelStep3Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubName" runat="server" />
    <asp:Panel ID="PanelInnerStep3Wizard" runat="server" />
    <asp:Label ID="LabelPreProcessCount" runat="server" />
    <asp:DropDownList ID="DropDownListWizard3PageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownListWizard3PageSize_SelectedIndexChanged" />
    <asp:GridView ID="GridViewPreProcess" runat="server" OnPageIndexChanging="GridViewPreProcess_PageIndexChanging" OnSorting="GridViewPreProcess_Sorting" />
    <dxe:ASPxButton ID="DxButtonPreProcessCancel" runat="server" OnClick="DxButtonPreProcessCancel_Click" />
    <dxe:ASPxButton ID="DxButtonStepPreProcessPrevious" runat="server" OnClick="DxButtonStepPreProcessPrevious_Click" />
    <dxe:ASPxButton ID="DxButtonStepPreProcessRun" runat="server" OnClick="DxButtonStepPreProcessRun_Click" />
    <asp:Panel ID="PanelStep4Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubName" runat="server" />
    <asp:Panel ID="PanelInnerStep4Wizard" runat="server" />
    <asp:Label ID="LabelWizardSummaryCount" runat="server" />
    <asp:DropDownList ID="DropDownListWizardSummaryPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownListWizardSummaryPageSize_SelectedIndexChanged" />
    <asp:GridView ID="GridViewWizardSummary" runat="server" OnPageIndexChanging="GridViewWizardSummary_PageIndexChanging" OnSorting="GridViewWizardSummary_Sorting" />
    <asp:Panel ID="PanelSecurityGroupsNone" runat="server" />
    <asp:Panel ID="PanelSecurityGroups" runat="server" />
    <asp:Label ID="LabelSecurityAccount" runat="server" />
    <asp:GridView ID="GridViewSecurityGroups" runat="server" />
    <asp:Panel ID="PanelWebAppPoliciesNone" runat="server" />
    <asp:Panel ID="PanelWebAppPolicies" runat="server" />
    <asp:GridView ID="GridViewWebAppPolicies" runat="server" />
    <dxe:ASPxButton ID="DxButtonPostProcessNew" runat="server" OnClick="DxButtonPostProcessNew_Click" />
    <dxe:ASPxButton ID="DxButtonPostProcessExit" runat="server" OnClick="DxButtonPostProcessExit_Click" />
    <dxtv:ASPxTreeView ID="DxTreeViewAccountSites" runat="server" OnNodeDataBound="DxTreeViewAccountSites_NodeDataBound" />
</asp:Content>
