<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.PermReplicator" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelStep1Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubName" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMainSource" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelStep1Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep1Cancel" runat="server" OnClick="DxButtonStep1Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep1Next" runat="server" OnClick="DxButtonStep1Next_Click" />
    <asp:Panel ID="PanelStep2Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2SubName" runat="server" />
    <asp:GridView ID="GridViewWizard2" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep2Cancel" runat="server" OnClick="DxButtonStep2Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Previous" runat="server" OnClick="DxButtonStep2Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Next" runat="server" OnClick="DxButtonStep2Next_Click" />
    <asp:Panel ID="PanelStep3Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubName" runat="server" />
    <asp:Label ID="LabelSourceRoleName" runat="server" />
    <asp:Label ID="LabelSourceRoleDescription" runat="server" />
    <asp:Panel ID="PanelSourceRoleDefinition" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep3Cancel" runat="server" OnClick="DxButtonStep3Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep3Previous" runat="server" OnClick="DxButtonStep3Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep3Next" runat="server" OnClick="DxButtonStep3Next_Click" />
    <asp:Panel ID="PanelStep4Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubName" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMainTarget" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelStep4Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep4Cancel" runat="server" OnClick="DxButtonStep4Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep4Previous" runat="server" OnClick="DxButtonStep4Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep4Next" runat="server" OnClick="DxButtonStep4Next_Click" />
    <asp:Panel ID="PanelStep5Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep5MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep5MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep5SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep5SubName" runat="server" />
    <asp:GridView ID="GridViewWizard5" runat="server" OnRowDataBound="GridViewWizard5_RowDataBound" OnPageIndexChanging="GridViewWizard5_PageIndexChanging" OnSorting="GridViewWizard5_Sorting" />
    <dxe:ASPxButton ID="DxButtonStep5Cancel" runat="server" OnClick="DxButtonStep5Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep5Previous" runat="server" OnClick="DxButtonStep5Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep5Next" runat="server" OnClick="DxButtonStep5Next_Click" />
    <asp:Panel ID="PanelPreProcessWizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep6MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep6MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep6SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep6SubName" runat="server" />
    <asp:Label ID="LabelPreProcessSourceRoleName" runat="server" />
    <asp:Label ID="LabelPreProcessSourceRoleDescription" runat="server" />
    <asp:Panel ID="PanelPreProcessRolesSummary" runat="server" />
    <asp:GridView ID="GridViewWizardPreProcess" runat="server" OnPageIndexChanging="GridViewWizardPreProcess_PageIndexChanging" OnSorting="GridViewWizardPreProcess_Sorting" />
    <dxe:ASPxLabel ID="DxLabelStep6Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonPreProcessCancel" runat="server" OnClick="DxButtonPreProcessCancel_Click" />
    <dxe:ASPxButton ID="DxButtonStepPreProcessPrevious" runat="server" OnClick="DxButtonStepPreProcessPrevious_Click" />
    <dxe:ASPxButton ID="DxButtonStepPreProcessRun" runat="server" OnClick="DxButtonStepPreProcessRun_Click" />
    <asp:Panel ID="PanelPostProcessWizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep7MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep7MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep7SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep7SubName" runat="server" />
    <asp:Label ID="LabelPostProcessCount" runat="server" />
    <asp:DropDownList ID="ListPostProcessPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ListPostProcessPageSize_SelectedIndexChanged" />
    <asp:GridView ID="GridViewWizardPostProcess" runat="server" OnPageIndexChanging="GridViewWizardPostProcess_PageIndexChanging" OnSorting="GridViewWizardPostProcess_Sorting" />
    <dxe:ASPxButton ID="DxButtonPostProcessNew" runat="server" OnClick="DxButtonPostProcessNew_Click" />
    <dxe:ASPxButton ID="DxButtonPostProcessExit" runat="server" OnClick="DxButtonPostProcessExit_Click" />
</asp:Content>
