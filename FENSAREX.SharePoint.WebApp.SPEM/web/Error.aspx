<%@ Page Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Error" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
<form id="FormMain" runat="server">
    <dxrp:ASPxRoundPanel ID="DxRoundPanelMessage" runat="server" HeaderText="Error" />
    <dxe:ASPxLabel ID="DxLabelErrorTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelErrorMessage" runat="server" />
    <dxe:ASPxLabel ID="DxLabelFooter" runat="server" Text="If the problem persists, please contact your administrator." />
    <dxe:ASPxHyperLink ID="DxHyperLinkSupport" runat="server" Text="Back to the start page" NavigateUrl="~/Default.aspx" />
</form>
</body>
</html>
