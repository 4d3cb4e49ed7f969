<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.SiteLookup" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelSiteUrl" runat="server" OnCallback="DxCallbackPanelSiteUrl_Callback" />
    <dxe:ASPxLabel ID="DxLabelSiteUrl" runat="server" />
    <dxe:ASPxTextBox ID="DxTextSiteUrl" runat="server" />
    <dxe:ASPxButton ID="DxButtonLookupSiteByUrl" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelSiteUrlLookupResults" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteUrlResultsSiteGuid" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteUrlResultsSiteGuid" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteUrlResultsWebGuid" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteUrlResultsWebGuid" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteUrlResultsSiteTitle" runat="server" />
    <dxe:ASPxHyperLink ID="DxTextSiteUrlResultsSiteTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteUrlResultsSiteUrl" runat="server" />
    <dxe:ASPxHyperLink ID="DxTextSiteUrlResultsSiteUrl" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteUrlResultsError" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelSiteGuid" runat="server" OnCallback="DxCallbackPanelSiteGuid_Callback" />
    <dxe:ASPxLabel ID="DxLabelSiteGuid" runat="server" />
    <dxe:ASPxTextBox ID="DxTextSiteGuid" runat="server" />
    <dxe:ASPxLabel ID="DxLabelWebGuid" runat="server" />
    <dxe:ASPxTextBox ID="DxTextWebGuid" runat="server" />
    <dxe:ASPxButton ID="DxButtonLookupSiteByGuid" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelSiteGuidLookupResults" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteGuidResultsSiteGuid" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteGuidResultsSiteGuid" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteGuidResultsWebGuid" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteGuidResultsWebGuid" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteGuidResultsSiteTitle" runat="server" />
    <dxe:ASPxHyperLink ID="DxTextSiteGuidResultsSiteTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteGuidResultsSiteUrl" runat="server" />
    <dxe:ASPxHyperLink ID="DxTextSiteGuidResultsSiteUrl" runat="server" />
    <dxe:ASPxLabel ID="DxTextSiteGuidResultsError" runat="server" />
</asp:Content>
