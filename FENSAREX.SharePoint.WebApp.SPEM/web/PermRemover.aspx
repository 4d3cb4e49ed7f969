<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.PermRemover" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelStep1Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubName" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelStep1Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep1Cancel" runat="server" OnClick="DxButtonStep1Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep1Next" runat="server" OnClick="DxButtonStep1Next_Click" />
    <asp:Panel ID="PanelStep2Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2SubName" runat="server" />
    <asp:TextBox ID="TextSearch" runat="server" />
    <dxe:ASPxButton ID="DxButtonSearch" runat="server" OnClick="DxButtonSearch_Click" />
    <asp:GridView ID="GridViewWizard2" runat="server" OnRowDataBound="GridViewWizard2_RowDataBound" OnPageIndexChanging="GridViewWizard2_PageIndexChanging" OnSorting="GridViewWizard2_Sorting" />
    <dxe:ASPxLabel ID="DxLabelStep2Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep2Cancel" runat="server" OnClick="DxButtonStep2Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Previous" runat="server" OnClick="DxButtonStep2Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Next" runat="server" OnClick="DxButtonStep2Next_Click" />
    <asp:Panel ID="PanelPreProcessWizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubName" runat="server" />
    <asp:Label ID="LabelPreProcessCount" runat="server" />
    <asp:DropDownList ID="ListPreProcessPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ListPreProcessPageSize_SelectedIndexChanged" />
    <asp:GridView ID="GridViewPreProcess" runat="server" OnPageIndexChanging="GridViewPreProcess_PageIndexChanging" OnSorting="GridViewPreProcess_Sorting" />
    <dxe:ASPxButton ID="DxButtonPreProcessCancel" runat="server" OnClick="DxButtonPreProcessCancel_Click" />
    <dxe:ASPxButton ID="DxButtonStepPreProcessPrevious" runat="server" OnClick="DxButtonStepPreProcessPrevious_Click" />
    <dxe:ASPxButton ID="DxButtonStepPreProcessRun" runat="server" OnClick="DxButtonStepPreProcessRun_Click" />
    <asp:Panel ID="PanelPostProcessWizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubName" runat="server" />
    <asp:Label ID="LabelPostProcessCount" runat="server" />
    <asp:DropDownList ID="ListPostProcessPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ListPostProcessPageSize_SelectedIndexChanged" />
    <asp:GridView ID="GridViewPostProcess" runat="server" OnPageIndexChanging="GridViewPostProcess_PageIndexChanging" OnSorting="GridViewPostProcess_Sorting" />
    <dxe:ASPxButton ID="DxButtonPostProcessNew" runat="server" OnClick="DxButtonPostProcessNew_Click" />
    <dxe:ASPxButton ID="DxButtonPostProcessExit" runat="server" OnClick="DxButtonPostProcessExit_Click" />
</asp:Content>
