<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.LicenseManager" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxUploadControl" TagPrefix="dxuc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelNoLicense" runat="server" />
    <asp:Panel ID="PanelInvalidWFEServerCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelEnvironmentKey" runat="server" />
    <dxe:ASPxLabel ID="DxTextEnvironmentKey" runat="server" />
    <dxe:ASPxLabel ID="ASPxLabelWFEServerCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextWFEServerCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLicenseKey" runat="server" />
    <dxe:ASPxLabel ID="DxTextLicenseKey" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLicenseWFEServerCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextLicenseWFEServerCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelProdExpDate" runat="server" />
    <dxe:ASPxLabel ID="DxTextLicenseProdExpDate" runat="server" />
    <dxe:ASPxRadioButton ID="DxRadioFile" runat="server" OnCheckedChanged="DxRadioFile_CheckedChanged" />
    <dxe:ASPxRadioButton ID="DxRadioText" runat="server" OnCheckedChanged="DxRadioText_CheckedChanged" />
    <asp:Panel ID="PanelFile" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLicenseFile" runat="server" />
    <dxuc:ASPxUploadControl ID="DxUploadControlLicenseFile" runat="server" />
    <dxe:ASPxLabel ID="DxLabelFileError" runat="server" />
    <dxe:ASPxButton ID="DxButtonImport" runat="server" OnClick="DxButtonImport_Click" />
    <dxe:ASPxLabel ID="DxLabelImportError" runat="server" />
    <asp:Panel ID="PanelText" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLicenseText" runat="server" />
    <asp:TextBox ID="TextLicenseKey" runat="server" />
    <dxe:ASPxButton ID="DxButtonValidate" runat="server" OnClick="DxButtonValidate_Click" />
    <dxe:ASPxLabel ID="DxLabelValidateError" runat="server" />
    <asp:Panel ID="PanelImportLicense" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelLicenseDetails" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTempEnvKey" runat="server" />
    <dxe:ASPxLabel ID="DxLabelImportedEnvKey" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTempServerCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelImportedServerCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTempEmail" runat="server" />
    <dxe:ASPxLabel ID="DxLabelImportedEmail" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTempMaintExpDate" runat="server" />
    <dxe:ASPxLabel ID="DxLabelImportedMaintExpDate" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTempProdExpDate" runat="server" />
    <dxe:ASPxLabel ID="DxLabelImportedProdExpDate" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSaveError" runat="server" />
    <dxe:ASPxButton ID="DxButtonSave" runat="server" OnClick="DxButtonSave_Click" />
    <dxe:ASPxButton ID="DxButtonCancel" runat="server" OnClick="DxButtonCancel_Click" />
</asp:Content>
