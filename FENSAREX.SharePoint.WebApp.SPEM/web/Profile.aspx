<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Profile" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelInput" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLoginName" runat="server" />
    <dxe:ASPxLabel ID="DxTextLoginName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelControlsOneError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDisplayName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextDisplayName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelControlsTwoError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDefaultTreeExpandLevel" runat="server" />
    <dxe:ASPxComboBox ID="DxListDefaultTreeExpandLevel" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDefaultGridRowsPrePage" runat="server" />
    <dxe:ASPxComboBox ID="DxListDefaultGridRowsPrePage" runat="server" />
    <dxe:ASPxButton ID="DxButtonSave" runat="server" OnClick="DxButtonSave_Click" />
    <dxe:ASPxButton ID="DxButtonCancel" runat="server" OnClick="DxButtonCancel_Click" />
</asp:Content>
