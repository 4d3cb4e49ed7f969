<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.GeneralConfig" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxe:ASPxCheckBox ID="DxCheckCentralAdminSite" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckShowSSPSite" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckShowMySiteHostSite" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckShowPersonalSites" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDefaultTreeExpandLevel" runat="server" />
    <dxe:ASPxComboBox ID="DxListDefaultTreeExpandLevel" runat="server" />
    <dxe:ASPxLabel ID="DxTreeViewPageSizeLabel" runat="server" />
    <dxe:ASPxTextBox ID="DxTreeViewPageSizeTextBox" runat="server" />
    <asp:RangeValidator ID="TreeViewPageSizeRangeValidator" runat="server" ControlToValidate="DxTreeViewPageSizeTextBox" Type="Integer" MinimumValue="1" MaximumValue="2147483647" />
    <dxe:ASPxLabel ID="DxLabelDefaultObjectPermissionsReportTimeout" runat="server" />
    <dxe:ASPxTextBox ID="DxTextBoxDefaultObjectPermissionsReportTimeout" runat="server" />
    <asp:RangeValidator ID="RVDefaultObjectPermissionsReportTimeout" runat="server" ControlToValidate="DxTextBoxDefaultObjectPermissionsReportTimeout" Type="Integer" MinimumValue="1" MaximumValue="2147483647" />
    <dxe:ASPxTextBox ID="DxTextSnapshotLocation" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSnapshotLibraryError" runat="server" />
    <dxe:ASPxButton ID="DxButtonSave" runat="server" OnClick="DxButtonSave_Click" />
    <dxe:ASPxButton ID="DxButtonCancel" runat="server" OnClick="DxButtonCancel_Click" />
</asp:Content>
