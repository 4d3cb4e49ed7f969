<%@ Page Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Expired" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
<form id="FormMain" runat="server">
    <dxrp:ASPxRoundPanel ID="DxRoundPanelMessage" runat="server" HeaderText="License" />
    <dxe:ASPxLabel ID="DxLabelErrorTitle" runat="server" Text="The license has expired" />
    <dxe:ASPxLabel ID="DxLabelFooter" runat="server" Text="The product license of this farm has expired. Please contact your administrator to renew it." />
    <dxe:ASPxHyperLink ID="DxHyperLinkSupport" runat="server" Text="License manager" NavigateUrl="~/Admin/LicenseManager.aspx" />
</form>
</body>
</html>
