<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.EnvInfo" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxe:ASPxLabel ID="DxLabeCurrentFarmKey" runat="server" />
    <dxe:ASPxLabel ID="DxTextCurrentFarmKey" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLicenseEnvKey" runat="server" />
    <dxe:ASPxLabel ID="DxTextLicenseEnvKey" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLicenseWFECount" runat="server" />
    <dxe:ASPxLabel ID="DxTextLicenseWFECount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLicenseProdExpDate" runat="server" />
    <dxe:ASPxLabel ID="DxTextLicenseProdExpDate" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDBConnectionString" runat="server" />
    <dxe:ASPxLabel ID="DxTextDBConnectionString" runat="server" />
    <dxe:ASPxLabel ID="DxLabelTextSiteUrl" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteUrl" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextUserCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelFeatureCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextFeatureCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelErrorCount" runat="server" />
    <dxe:ASPxLabel ID="DxTextErrorCount" runat="server" />
</asp:Content>
