<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.AccountCleaner" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelStep1Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLoginName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextLoginName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDisplayName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextDisplayName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelEmailAddress" runat="server" />
    <dxe:ASPxTextBox ID="DxTextEmailAddress" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1FilterPropertiesError" runat="server" />
    <asp:CheckBox ID="CheckDeleted" runat="server" />
    <asp:CheckBox ID="CheckDisabled" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SettingsError" runat="server" />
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
    <asp:Panel ID="PanelInnerStep2Wizard" runat="server" />
    <dxm:ASPxMenu ID="DxMenuStep2Main" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewStep2" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep2Cancel" runat="server" OnClick="DxButtonStep2Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Previous" runat="server" OnClick="DxButtonStep2Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Next" runat="server" OnClick="DxButtonStep2Next_Click" />
    <asp:Panel ID="PanelStep3Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubName" runat="server" />
    <asp:Panel ID="PanelInnerStep3Wizard" runat="server" />
    <dxm:ASPxMenu ID="DxMenuStep3Main" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewStep3" runat="server" />
    <asp:Label ID="LabelWizardSummaryCount" runat="server" />
    <dxe:ASPxButton ID="DxButtonPreProcessCancel" runat="server" OnClick="DxButtonPreProcessCancel_Click" />
    <dxe:ASPxButton ID="DxButtonStepPreProcessPrevious" runat="server" OnClick="DxButtonStepPreProcessPrevious_Click" />
    <dxe:ASPxButton ID="DxButtonStepPreProcessRun" runat="server" OnClick="DxButtonStepPreProcessRun_Click" />
    <asp:Panel ID="PanelStep4Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubName" runat="server" />
    <dxm:ASPxMenu ID="DxMenuResultsMain" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewResults" runat="server" />
    <dxe:ASPxButton ID="DxButtonPostProcessNew" runat="server" OnClick="DxButtonPostProcessNew_Click" />
    <dxe:ASPxButton ID="DxButtonPostProcessExit" runat="server" OnClick="DxButtonPostProcessExit_Click" />
</asp:Content>
