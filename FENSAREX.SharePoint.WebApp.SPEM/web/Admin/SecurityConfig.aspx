<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.SecurityConfig" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxe:ASPxButton ID="DxButtonAddNewLocalDomain" runat="server" />
    <dxe:ASPxButton ID="DxButtonImportNewLocalDomain" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewDomains" runat="server" OnRowDeleting="DxGridViewDomains_RowDeleting" OnRowInserting="DxGridViewDomains_RowInserting" OnRowUpdating="DxGridViewDomains_RowUpdating" />
    <dxe:ASPxLabel ID="DxLabelDomainError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextUserName" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserSearch" runat="server" OnClick="DxButtonUserSearch_Click" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelSearchResultsError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSearchErrorText" runat="server" />
    <dxe:ASPxLabel ID="DxTextSearchErrorText" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSearchErrorMessage" runat="server" />
    <dxe:ASPxLabel ID="DxTextSearchErrorMessage" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSearchErrorStackTrace" runat="server" />
    <dxe:ASPxLabel ID="DxTextSearchErrorStackTrace" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelSearchResultsData" runat="server" />
    <dxe:ASPxLabel ID="DxLabelConnectedServer" runat="server" />
    <dxe:ASPxLabel ID="DxTextConnectedServer" runat="server" />
    <dxe:ASPxLabel ID="DxLabelContainer" runat="server" />
    <dxe:ASPxLabel ID="DxTextContainer" runat="server" />
    <dxe:ASPxLabel ID="DxLabelContextName" runat="server" />
    <dxe:ASPxLabel ID="DxTextContextName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDescription" runat="server" />
    <dxe:ASPxLabel ID="DxTextDescription" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDisplayName" runat="server" />
    <dxe:ASPxLabel ID="DxTextDisplayName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDistinguishedName" runat="server" />
    <dxe:ASPxLabel ID="DxTextDistinguishedName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDomainName" runat="server" />
    <dxe:ASPxLabel ID="DxTextDomainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelGuid" runat="server" />
    <dxe:ASPxLabel ID="DxTextGuid" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLogin" runat="server" />
    <dxe:ASPxLabel ID="DxTextLogin" runat="server" />
    <dxe:ASPxLabel ID="DxLabelName" runat="server" />
    <dxe:ASPxLabel ID="DxTextName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSamAccountName" runat="server" />
    <dxe:ASPxLabel ID="DxTextSamAccountName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserPrincipalName" runat="server" />
    <dxe:ASPxLabel ID="DxTextUserPrincipalName" runat="server" />
    <dxe:ASPxButton ID="DxButtonAddNewDomain" runat="server" OnClick="DxButtonAddNewDomain_Click" />
    <dxe:ASPxButton ID="DxButtonDiscoverDomain" runat="server" OnClick="DxButtonDiscoverDomain_Click" />
</asp:Content>
