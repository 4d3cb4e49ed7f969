<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.AddAccount" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Src="~/Controls/CtrlAccountPicker.ascx" TagName="CtrlAccountPicker" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelStep1Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubName" runat="server" />
    <spem:CtrlAccountPicker ID="CtrlAccountPickerMain" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1AccountsError" runat="server" />
    <asp:RadioButton ID="RadioAddToSharePointGroups" runat="server" />
    <asp:RadioButton ID="RadioAddDirectPermissions" runat="server" />
    <asp:RadioButton ID="RadioSamePermissions" runat="server" />
    <asp:RadioButton ID="RadioDifferentPermissions" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelStep1SitesError" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep1Cancel" runat="server" OnClick="DxButtonStep1Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep1Next" runat="server" OnClick="DxButtonStep1Next_Click" />
    <asp:Panel ID="PanelStep2Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2SubName" runat="server" />
    <asp:Label ID="LabelPermTypeTitle" runat="server" />
    <asp:Label ID="LabelPermTypeDescription" runat="server" />
    <asp:Label ID="LabelWizard2Count" runat="server" />
    <asp:DropDownList ID="DropDownListWizard2PageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownListWizard2PageSize_SelectedIndexChanged" />
    <asp:GridView ID="GridViewWizard2" runat="server" OnRowDataBound="GridViewWizard2_RowDataBound" OnPageIndexChanging="GridViewWizard2_PageIndexChanging" OnSorting="GridViewWizard2_Sorting" />
    <dxe:ASPxButton ID="DxButtonStep2Cancel" runat="server" OnClick="DxButtonStep2Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Previous" runat="server" OnClick="DxButtonStep2Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Next" runat="server" OnClick="DxButtonStep2Next_Click" />
    <asp:Panel ID="PanelStep3Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubName" runat="server" />
    <asp:Panel ID="PanelInnerStep3Wizard" runat="server" />
    <asp:Label ID="LabelWizardSummaryCount" runat="server" />
    <asp:DropDownList ID="DropDownListSummaryPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownListSummaryPageSize_SelectedIndexChanged" />
    <asp:GridView ID="GridViewWizardSummary" runat="server" OnRowDataBound="GridViewWizardSummary_RowDataBound" OnPageIndexChanging="GridViewWizardSummary_PageIndexChanging" OnSorting="GridViewWizardSummary_Sorting" />
    <dxe:ASPxButton ID="DxButtonStep3Cancel" runat="server" OnClick="DxButtonStep3Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep3Previous" runat="server" OnClick="DxButtonStep3Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep3Run" runat="server" OnClick="DxButtonStep3Run_Click" />
    <asp:Panel ID="PanelStep4Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubName" runat="server" />
    <asp:Panel ID="Panel1" runat="server" />
    <asp:Label ID="LabelWizardCompleteCount" runat="server" />
    <asp:DropDownList ID="DropDownListCompletePageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownListCompletePageSize_SelectedIndexChanged" />
    <asp:GridView ID="GridViewWizardComplete" runat="server" OnRowDataBound="GridViewWizardComplete_RowDataBound" OnPageIndexChanging="GridViewWizardComplete_PageIndexChanging" OnSorting="GridViewWizardComplete_Sorting" />
    <dxe:ASPxButton ID="DxButtonStep4New" runat="server" OnClick="DxButtonStep4New_Click" />
    <dxe:ASPxButton ID="DxButtonStep4Exit" runat="server" OnClick="DxButtonStep4Exit_Click" />
</asp:Content>
